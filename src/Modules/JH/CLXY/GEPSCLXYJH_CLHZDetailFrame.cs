/*
 * Builds a two-level material summary for the current material requirement plan bill: a category
 * tree in tblBillDetail (table CLLB_LBHZ, keyed CLLBID/CLLBPID) with per-material rows in tblCL
 * (table CL_LBHZ) linked beneath it through vpiCL on CLLBID. DoSumCL is the entry point and must
 * run the three steps in order: clear both tables, aggregate the bill's CL_XYJH_MX rows into
 * tblCL, fill related quantities from the smUpdateRelateSL sub-model, then roll tblCL up into
 * categories. Model commands stay paused for the whole rebuild and resume even if a step throws.
 */
namespace Braletor.GEPS.Business.Modules.JH.CLXY
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data.Model.BillSnapshot;
    using Braletor.GEPS.Business.Common;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System.Collections.Generic;

   
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "TGEPSCLXYJH_CLHZDetailFrame", DisplayName = "材料需用计划 - 材料汇总")]
    public class GEPSCLXYJH_CLHZDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// Format strings take the bill ID as {0} and reference a column of CL_XYJH_MX rows in the
        /// material detail frame's dataset, filtered to that bill.
        /// </summary>
        public const string conCLIDParamValue = "=@CLMXDetailFrame.dsBillDetail.CL_XYJH_MX.CLID[BillID={0}]";
        public const string conRWIDParamValue = "=@CLMXDetailFrame.dsBillDetail.CL_XYJH_MX.RWID[BillID={0}]";
        public const string conBWMCParamValue = "=@CLMXDetailFrame.dsBillDetail.CL_XYJH_MX.BWMC[BillID={0}]";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sub-model that returns the CLRelateSL table of related quantities, queried with the
        /// filter parameters set in DoSumCL_DoUpdateRelateSL.
        /// </summary>
        private GEPSSubModel smUpdateRelateSL;
        private GSPViewProviderItem vpiCL;
        private GSPTable tblCL;
        private GSPDBParam gspdbParam1;
        public GEPSCLXYJH_CLHZDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties both summary tables so a repeated DoSumCL starts from nothing instead of
        /// appending onto earlier results.
        /// </summary>
        public void DoSumCL_DoClearHZData()
        {
            tblCL.Clear();
            tblBillDetail.Clear();
        }

        /// <summary>
        /// 更新关联数量
        /// </summary>
        public void DoSumCL_DoUpdateRelateSL()
        {
            int rowIndex = 0;
            IGSPTable table;

            // The bill's detail rows supply the CLID, RWID and BWMC value lists and the
            // organisation used as sub-model filters; mxList[0] assumes at least one row, which
            // DoSumCL checks through NeedDoSumSL before calling.
            IGSPRecordList mxList = BizModel.TableByName("CL_XYJH_MX").CreateRecordList(string.Format("BillID={0}", base.CurrentBill.ID));
            GEPSDBUtils.AddFilterParameter(smUpdateRelateSL, "CLIDs", GEPSCLHelper.GetIDs(mxList, "CLID").ToString(), GEPDataType.ftString, true);
            GEPSDBUtils.AddFilterParameter(smUpdateRelateSL, "RWIDs", GEPSCLHelper.GetIDs(mxList, "RWID").ToString(), GEPDataType.ftString, true);
            GEPSDBUtils.AddFilterParameter(smUpdateRelateSL, "BWMCs", GEPSCLHelper.GetStrFieldValues(mxList, "BWMC").ToString(), GEPDataType.ftWideString, true);
            GEPSDBUtils.AddFilterParameter(smUpdateRelateSL, "BillID", base.CurrentBill.ID.ToString(), GEPDataType.ftInteger, true);
            GEPSDBUtils.AddFilterParameter(smUpdateRelateSL, "OrgID", mxList[0].GetMasterRecord("~XYJHID").GetAsInteger("BZJGID").ToString(), GEPDataType.ftInteger, true);
            // A sub-model that is already active is rebuilt so that it picks up the new parameter
            // values.
            if (smUpdateRelateSL.Actived)
                smUpdateRelateSL.Rebuild();
            else
                smUpdateRelateSL.Active();

            table = smUpdateRelateSL.TableByName("CLRelateSL");
            IGSPRecord record;
            while (rowIndex < table.RecordCount)
            {
                // Each related-quantity row is matched to a material row in tblCL by CLID; rows
                // with no matching material are skipped.
                record = tblCL.Locate("CLID", table.GetRecords(rowIndex).GetAsInteger("CLID"));
                if (record != null)
                {
                    // The accumulated quantity adds this bill's own quantity to the related
                    // figure, e.g. BZSL 10 plus a returned LJJHSL of 25 gives 35; BWJHSL and ZJHSL
                    // are replaced outright.
                    record.SetAsFloat("LJJHSL", record.GetAsFloat("BZSL") + table.GetRecords(rowIndex).GetAsFloat("LJJHSL"));
                    record.SetAsFloat("BWJHSL", table.GetRecords(rowIndex).GetAsFloat("BWJHSL"));
                    record.SetAsFloat("ZJHSL", table.GetRecords(rowIndex).GetAsFloat("ZJHSL"));
                }
                rowIndex++;
            }
        }

        public void DoSumCL_DoBuildCLLBData()
        {
            // For each category, sums the CL_LBHZ (tblCL) rows whose level code begins with or
            // equals the category's level code, so parents include all descendants; categories
            // with no materials are dropped, and CLLBPID is made numeric to act as the tree's
            // parent key.
            tblBillDetail.TableIntf.AppendFrom(BizModel.ExecuteSQL(
                @" select CLLBID, 0 + CLLBPID as CLLBPID: [IsIndexField=True], BM, MC, BCBM, _LevelCode, 
        CL_LBHZ.BZSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as BZSL,
        CL_LBHZ.BWJHSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as BWJHSL, 
        CL_LBHZ.LJJHSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as LJJHSL, 
        CL_LBHZ.ZJHSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as ZJHSL
from CL_CLLBZD 
 where CL_LBHZ.CLID[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Count > 0 "));
        }

        public void DoSumCL()
        {
            // Pausing the bill model's commands keeps the clear-and-append steps from firing
            // commands one table change at a time; the finally block guarantees the pause is
            // ended.
            base.LogCommand();
            BillFrame.BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                DoSumCL_DoClearHZData();
                if (NeedDoSumSL())
                {
                    // Materials are grouped by CLID and CZ with BZSL summed; LJJHSL starts equal
                    // to BZSL and BWJHSL at zero until the related-quantity step overwrites them.
                    IGSPTable table = BizModel.ExecuteSQL(string.Format(
                        @" select CLID, CLLBID, CLBM, CLMC, _LevelCode, CZ,
        JLDW, GGXH,
        sum(BZSL) as BZSL, Sum(LJJHSL) as LJJHSL, BWJHSL
from 
 (
  select CLID, ~CLID.CLLBID as CLLBID, ~CLID.BM as CLBM, ~CLID.MC as CLMC, ~CLID.~CLLBID._LevelCode,
         ~CLID.CZ,
         ~CLID.JLDW, ~CLID.GGXH,
         BZSL, BZSL as LJJHSL, 0 as BWJHSL, 0 as ZJHSL
  from CL_XYJH_MX 
  where (XYJHID={0})
 ) 
group by CLID, CZ", base.CurrentBill.ID));

                    tblCL.TableIntf.AppendFrom(table);
                    DoSumCL_DoUpdateRelateSL();
                    // Must follow the related-quantity update, because the category sums read the
                    // LJJHSL, BWJHSL and ZJHSL values written into tblCL.
                    DoSumCL_DoBuildCLLBData();
                }
            }
            finally
            {
                BillFrame.BizModel.ModelIntf.EndPauseCommand();
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // tblCL is created with no database, so it is bound to the business database here
            // before any SQL is appended into it.
            tblCL.Database = BizDB;
        }
        private bool NeedDoSumSL()
        {
            bool result;
            // False for an empty bill or a bill with no CL_XYJH_MX rows, in which case DoSumCL
            // leaves both tables cleared.
            result = !CurrentBill.IsEmpty && base.BizDB.TableByName("CL_XYJH_MX").CreateRecordList(string.Format("BillID={0}", base.CurrentBill.ID)).Count > 0;
            return result;
        }

        private void ggBillDetail_AfterReBind(object sender, EventArgs e)
        {
            // Re-expands the category tree to level 1 after every rebind, since rebinding rebuilds
            // the grid.
            ggBillDetail.ExpandAll(1);
        }

        public override BillDetailInfo GetModuleDetailSnapshot()
        {
            // This summary frame supplies no detail snapshot.
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gspdbParam1 = new Braletor.GSP.WinForm.GSPDBParam(this.components);
            this.smUpdateRelateSL = new Braletor.GEPS.Data.GEPSSubModel();
            this.vpiCL = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblCL = new Braletor.GSP.WinForm.GSPTable();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CLLB_LBHZ";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(1, this.vpiCL);
            // 
            // vpiBillDetail
            // 
            this.vpiBillDetail.IsDefault = false;
            this.vpiBillDetail.ParentKeyFieldName = "CLLBPID";
            this.vpiBillDetail.PrimaryKeyFieldName = "CLLBID";
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "CLHZ.GSF";
            this.ggBillDetail.AfterReBind += new System.EventHandler(this.ggBillDetail_AfterReBind);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // gspdbParam1
            // 
            this.gspdbParam1.Code = "BillID";
            this.gspdbParam1.GEPDataType = Braletor.GSP.Core.GEPDataType.ftInteger;
            this.gspdbParam1.Name = "gspdbParam1";
            this.gspdbParam1.Owner = this;
            this.gspdbParam1.Value = "@dsBillList.ID";
            // 
            // smUpdateRelateSL
            // 
            this.smUpdateRelateSL.ModuleCode = null;
            this.smUpdateRelateSL.Name = "smUpdateRelateSL";
            this.smUpdateRelateSL.Owner = this;
            this.smUpdateRelateSL.PersistentValue = "MODULE.CLXYJH.RelateSL";
            // 
            // vpiCL
            // 
            this.vpiCL.Filter = "";
            this.vpiCL.ForeignKeyFieldName = "CLLBID";
            this.vpiCL.IsDefault = false;
            this.vpiCL.MasterIndex = 0;
            this.vpiCL.MasterPrimaryKeyFieldName = "CLLBID";
            this.vpiCL.Name = "vpiCL";
            this.vpiCL.Owner = this.dsBillDetail.ViewProviders;
            this.vpiCL.ParentKeyFieldName = "";
            this.vpiCL.PrimaryKeyFieldName = "";
            this.vpiCL.ViewProvider = this.tblCL;
            // 
            // tblCL
            // 
            this.tblCL.Database = null;
            this.tblCL.Name = "tblCL";
            this.tblCL.Owner = this;
            this.tblCL.TableName = "CL_LBHZ";
            // 
            // GEPSCLXYJH_CLHZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLXYJH_CLHZDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
