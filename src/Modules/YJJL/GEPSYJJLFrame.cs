/*
 * Bill frame that stamps and guards field I1 of the ZY_KZB table whenever that table is present.
 * OnInit builds two handler delegates. After each load, OnAfterLoadData attaches the after-insert
 * handler whenever ZY_KZB exists, and attaches the before-update handler only when its schema also
 * has I1. A newly inserted ZY_KZB record gets I1 set to the current organisation ID. Changing I1
 * on an existing bill whose I2 and I3 are both filled asks the user to confirm, then either clears
 * I2 and I3 or rejects the change. IsNewRecord is set around bill insertion and lets the check
 * skip bills being inserted.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using C1.Win.C1Command;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.YJJL
{
    /// <summary>
    /// 应急记录 Frame
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSYJJLFrame", DisplayName = "应急记录")]
    public class GEPSYJJLFrame : GEPSBillFrame
    {
        /// <summary>
        /// True only between OnBeforeInsertBill allowing an insert and OnAfterInsertBill; while it
        /// is true, the I1 confirmation is skipped.
        /// </summary>
        bool IsNewRecord = false;
        private TGSPAfterInsertRecordHandler _afterInsertRecordHandler = null;
        private TGSPBeforeUpdateFieldHandler _beforeupdateFieldHandler = null;

        public GEPSYJJLFrame()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Created once here, so that attach and detach use the same delegate instances.
            _afterInsertRecordHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertMasterRecord);
            _beforeupdateFieldHandler = new TGSPBeforeUpdateFieldHandler(OnBeforeUpdateYLDWField);
        }

        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            base.OnBeforeInsertBill(index, record, ref canInsert);
            // Mirrors canInsert after the base class has decided, so a vetoed insert leaves the
            // flag false.
            IsNewRecord = canInsert;
        }

        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            // Reset once insertion finishes, so later I1 edits on this bill ask for confirmation
            // again.
            IsNewRecord = false;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Both triggers are conditional: the table must exist in BizDB, and the field trigger
            // also needs I1 in its schema.
            if (((IGEPSFrame)Module).BizDB.FindTable("ZY_KZB") != null)
            {

                TriggerInstaller.AttachAfterInsertRecordTrigger(((IGEPSFrame)Module).BizModel.TableByName("ZY_KZB", ""), _afterInsertRecordHandler, true, true);
                if (((IGEPSFrame)Module).BizDB.TableByName("ZY_KZB").TableSchema.FieldSchemas.Find("I1") != null)
                {
                    TriggerInstaller.AttachBeforeUpdateFieldTrigger(((IGEPSFrame)Module).BizModel.TableByName("ZY_KZB", ""), "I1", _beforeupdateFieldHandler, true, true);
                }
            }
        }

        protected override void OnDetachTriggers()
        {
            // Uses the same condition as the attach of the I1 trigger, so detaching targets a
            // trigger that was actually installed.
            if (((IGEPSFrame)Module).BizDB.FindTable("ZY_KZB") != null && ((IGEPSFrame)Module).BizDB.TableByName("ZY_KZB").TableSchema.FieldSchemas.Find("I1") != null)
            {
                TriggerInstaller.DetachBeforeUpdateFieldTrigger(((IGEPSFrame)Module).BizModel.TableByName("ZY_KZB", ""), "I1", _beforeupdateFieldHandler, true);
            }
            base.OnDetachTriggers();
        }

        private void OnBeforeUpdateYLDWField(IGSPField aField, ref object aNewValue, bool aIsExprUpdate, ref bool aCanChange)
        {
            // Confirmation applies only to an existing bill where both I2 and I3 hold values; in
            // every other case aCanChange is left as it came in.
            if (!IsNewRecord && !aField.Owner.FindField("I2").IsNull && !aField.Owner.FindField("I3").IsNull)
            {
                // The prompt warns that I2 and I3 will be cleared and asks whether to continue.
                if (MsgBox.ConfirmDlgYesNo("该操作会清空预案编号、预案名称，是否继续？") == System.Windows.Forms.DialogResult.Yes)
                {
                    // I2 and I3 are cleared on the same record as the edited field, before the new
                    // I1 value is written.
                    aField.Owner.SetIsNull("I2", true);
                    aField.Owner.SetIsNull("I3", true);
                    aCanChange = true;
                }
                else
                {
                    // Answering No leaves I1, I2 and I3 unchanged.
                    aCanChange = false;
                }
            }
        }

        private void DoAfterInsertMasterRecord(IGSPRecord ARecord)
        {
            // Checked again because the after-insert trigger is attached whenever ZY_KZB exists,
            // even if the table lacks I1.
            if (((IGEPSFrame)Module).BizDB.TableByName("ZY_KZB").TableSchema.FieldSchemas.Find("I1") != null)
            {
                ARecord.SetAsInteger("I1", this.Module.ModuleContext.OrgID);
            }
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base frame disposes its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #endregion
    }
}
