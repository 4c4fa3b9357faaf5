/*
 * Shows the R_JG_ZLZJ_AJ records of the current bill in grid ggAJ and keeps the embedded
 * ZLDetailFrame on whichever of those records is current. Data flows from tblAJ, which gets its
 * database through SetDatabase, through vwAJ (filtered by BillID) and dsAJ into the grid. Records
 * are added by copying externally selected records with new sequence numbers. They are deleted in
 * one batch after a confirmation whose wording depends on whether JG_ZLZJ_ML rows reference them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Report;

namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    [System.ComponentModel.ToolboxItem(true)]
    [GEPSTypeRegister(GEPSType.Detail, DisplayName = "竣工资料组卷-明细", Key = "TGEPSJGZLZJDetailFrame")]
    public partial class GEPSJGZLZJDetailFrame : GEPSBillDetailFrame
    {
        protected internal GEPSJGZLZJMLZLDetailFrame ZLDetailFrame;

        public GEPSJGZLZJDetailFrame()
        {
            InitializeComponent();
        }

        public void SwitchToBill(IGEPSBill bill)
        {
            lblHint.Text = GetHintMessage(bill);
        }

        private static string GetHintMessage(IGEPSBill bill)
        {
            // Produces text such as 【A-B】, where A is the bill's ZLLX value and B is the MC field
            // of its ~DWGCID master record.
            return "【" + bill.DataRecord.GetAsString("ZLLX") + "-" + bill.DataRecord.GetMasterRecord("~DWGCID").GetAsString("MC") + "】";
        }

        public void DoHandleGFLJJYSelectedRecord(IGSPRecordList srcRecords, object AParam)
        {
            // Numbering continues after the bill's highest _SeqNo, so with a maximum of 4, two
            // copied records get 5 and 6.
            int aSeqNo = tblAJ.EvalExpr(string.Format("R_JG_ZLZJ_AJ._SeqNo[BillID={0}].MAX", CurrentBill.ID)).AsInteger;
            foreach (IGSPRecord item in srcRecords)
            {
                // Each copy gets BillID set to the current bill, and its AJTM comes from the
                // source's MC field.
                GEPSMappingFields mappingFields = new GEPSMappingFields(tblAJ.TableSchema, string.Format("BillID={0};AJTM=MC", CurrentBill.ID));
                IGSPRecord record = GEPSClientUtils.CopyRecord(item, vwAJ, mappingFields, false, null);
                record.SetAsInteger("_SeqNo", ++aSeqNo);
            }
            LogCommand();
        }


        protected override string GetDefaultConfigNodePath()
        {
            return "DetailPages/DetailPage[@Caption='案卷明细']";
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            reportDefine.DefineDetailGrid(ggAJ);
        }

        public override void SetDatabase(GSPDatabase database)
        {
            tblAJ.Database = database;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The grid is activated only after the base class has finished loading.
            ggAJ.Active = true;
        }

        private void dsAJ_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // Makes the lower frame follow the row that is current in dsAJ.
            ZLDetailFrame.CurrentAJRecord = e.Record;
        }

        private void acDelete_Executing(object sender, System.EventArgs e)
        {
            IGSPRecordList records = this.ggAJ.GetSelectedRecords();
            if (records.Count == 0)
            {
                // With nothing selected there is no prompt, no removal and no LogCommand.
                return;
            }
            bool hasDetail = CheckDetailRecords(records);

            bool result = CheckCanDelete(hasDetail, "删除选中的记录，会同步删除卷内目录及资料明细记录，是否确认删除？", "确实要删除选中的记录吗？");
            if (result)
            {
                // Events stay paused for the whole batch and are resumed in finally even if the
                // removal throws.
                BizModel.ModelIntf.BeginPauseEvents();
                try
                {
                    BizModel.ModelIntf.BatchRemoveRecord(records);
                }
                finally
                {
                    BizModel.ModelIntf.EndPauseEvents();
                }
            }
            LogCommand();
        }

        private bool CheckCanDelete(bool hasDetail, string HAS_DETAIL_MESSAGE, string NO_DETAIL_MESSAGE)
        {
            bool result;
            if (hasDetail)
            {
                result = MsgBox.ConfirmDlgYesNo(HAS_DETAIL_MESSAGE) == System.Windows.Forms.DialogResult.Yes;
            }
            else
            {
                result = MsgBox.ConfirmDlgYesNo(NO_DETAIL_MESSAGE) == System.Windows.Forms.DialogResult.Yes;
            }
            return result;
        }

        private bool CheckDetailRecords(System.Collections.Generic.IEnumerable<IGSPRecord> deleteRecords)
        {
            bool hasDetailRecords = false;
            foreach (var delateRecord in deleteRecords)
            {
                // Stops at the first selected record that has rows in JG_ZLZJ_ML, so the result is
                // true if any selected record has them.
                hasDetailRecords = (BizModel.TableByName("JG_ZLZJ_ML").Locate("ZLZJAJID", delateRecord.ID) != null);
                if (hasDetailRecords)
                {
                    break;
                }
            }
            return hasDetailRecords;
        }

    }
}
