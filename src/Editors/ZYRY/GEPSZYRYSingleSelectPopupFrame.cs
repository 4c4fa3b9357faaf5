/*
 * Shows a check box grid of RY records from the editor host's model for choosing a single person.
 * After loading, every check is cleared. The view is filtered to rows with the same SFZH but a
 * different ID, and the current row is checked. Checking a row clears the checks on all other rows
 * in the filtered view, so at most one row stays checked.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Editors.ZYRY
{
    [GEPSTypeRegister(GEPSType.EDITOR_POPUPFORM, Key = "TGEPSZYRYSingleSelectPopupFrame", DisplayName = "带Check框的选择自有人员弹出窗体")]
    class GEPSZYRYSingleSelectPopupFrame : GEPSModuleGridCheckBoxPopupFrame
    {
        private string FSFZH;
        private int FRYID;

        public GEPSZYRYSingleSelectPopupFrame(Control AOwner, GEPSEditor AEditor, string ACheckFieldName,string ASFZH,int ARYID)
        {
            this.Parent = AOwner;
            this.Editor = AEditor;
            this.CheckFieldName = ACheckFieldName;

            this.FSFZH = ASFZH;
            this.FRYID = ARYID;
        }

        protected override void OnInit()
        {
            this.ModuleCode = "EDITOR.ZYRY.SINGLE";
            this.tblData.TableName = "RY";
            base.Caption = "选择人员";
            // The grid reads the model of the editor's host instead of loading data of its own.
            this.dbModule.Model = this.Editor.EditorHost.EditModel;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Every loaded record starts unchecked, so no earlier check remains.
            for (int i = 0; i < this.tblData.RecordCount; i++)
            {
                this.tblData[i].SetAsBoolean(base.CheckFieldName, false);
            }

            // Single quotes are doubled and null becomes empty. For example, SFZH O'B with ID 5
            // gives (SFZH = 'O''B') AND (ID <> 5).
            vpiData.Filter = string.Format("(SFZH = '{0}') AND (ID <> {1})", (FSFZH ?? string.Empty).Replace("'", "''"), FRYID);
            // If the filtered view has a current record, that row is checked by default.
            if (this.dsData.CurrentRecord != null)
            {
                this.dsData.SetAsBoolean(base.CheckFieldName, true);
            }
        }

        protected override void DoCheckFieldAfterUpdate(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPModel model = this.tblData.TableIntf.Model;
            base.DoCheckFieldAfterUpdate(AField, AIsExprUpdate);
            // The single-check rule is applied only when the model is in DEFAULT_MODE.
            if (model.DoCommandMode != TGSPDoCommandMode.DEFAULT_MODE)
            {
                return;
            }
            if (AField.AsBoolean)
            {
                // Events are paused while the rows are cleared one by one, so each clear does not
                // raise further field updates.
                model.BeginPauseEvents();
                try
                {
                    // Only rows visible through the filtered view are cleared.
                    for (int i = 0; i < this.vpiData.ViewProvider.RecordCount; i++)
                    {
                        this.vpiData.ViewProvider[i].SetAsBoolean(base.CheckFieldName, false);
                    }
                    // The loop also cleared the row that was just checked, so its check is set
                    // again here.
                    AField.AsBoolean = true;
                }
                finally
                {
                    // Placed in finally so events resume even if a clear throws.
                    model.EndPauseEvents();
                }
            }
        }
    }
}
