/*
 * Provides a bill-editing frame whose actions open field editors that fill JXID on the current
 * bill-list record. One action picks between two editors depending on whether GZHTID is set, and
 * its caption is refreshed to match. After data loads, the frame adds a trigger that links GZHTID
 * and GYSID, and hooks itself in before either field is updated. That hook asks for confirmation
 * before letting a change go ahead, and clears the selected machine fields when the user confirms.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using System;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.JXYSD
{
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSJXYSDFrame")]
    public partial class GEPSJXYSDFrame : GEPSBillFrame, IGSPBeforeUpdateFieldEvent
    {
        public GEPSJXYSDFrame()
        {
            InitializeComponent();
        }

        public void acCKGZSQJXExecute(object Sender, EventArgs e)
        {
            ActivateModifyFieldEditor("edtrSelectGZSQJX", tblBillList.ViewIntf, dsBillList.CurrentRecord, "JXID");
        }

        public void acCKWBDRJXExecute(object Sender, EventArgs e)
        {
            ActivateModifyFieldEditor("edtrSelectWBDRJX", tblBillList.ViewIntf, dsBillList.CurrentRecord, "JXID");
        }

        public void acCKZDJXExecute(object Sender, EventArgs e)
        {
            string editorName;
            // A null GZHTID selects the One editor and any other value selects the Two editor;
            // both editors write JXID on the current list record.
            if (CurrentBill.DataRecord.GetIsNull("GZHTID"))
                editorName = "edtrSelectJXSBBMOne";
            else
                editorName = "edtrSelectJXSBBMTwo";
            ActivateModifyFieldEditor(editorName, tblBillList.ViewIntf, dsBillList.CurrentRecord, "JXID");
        }

        public void acCKZDJXUpdate(object Sender, EventArgs e)
        {
            // Keeps the caption in step with the editor choice; having no current record is
            // treated the same as a null GZHTID.
            if (dsBillList.CurrentRecord != null && !dsBillList.GetIsNull("GZHTID"))
                acCKZDJX.Text = "选择购置合同机械设备";
            else
                acCKZDJX.Text = "选择字典机械设备";
        }


        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.ModelTriggers.Add(new GEPSLinkHT_GYSTrigger(tblBillList.TableIntf, "GZHTID", "GYSID", "", ""));
            // The field list and the listener here must match the ones passed to
            // DetachBeforeUpdateFieldTrigger in OnDetachTriggers.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillList, new string[] { "GZHTID", "GYSID" }, this, false, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillList, new string[] { "GZHTID", "GYSID" }, this,  true);
            base.OnDetachTriggers();
        }

        void IGSPBeforeUpdateFieldEvent.OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            // When no JXID has been chosen, the edit goes through with no prompt.
            if (AField.Record.GetIsNull("JXID"))
                return;
            // Yes clears JXID and DZDMXID and accepts the new value; No sets ACanChange to false,
            // which rejects the edit.
            if (MsgBox.ConfirmDlgYesNo("修改[供应商]或[合同]字段将删除已选择机械，是否继续？") == DialogResult.Yes)
            {
                AField.Record.SetIsNull("JXID", true);
                AField.Record.SetIsNull("DZDMXID", true);
            }
            else
                ACanChange = false;
        }
    }
}
