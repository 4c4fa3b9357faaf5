/*
 * Adds rental machinery detail rows to a settlement bill and removes them again. The select action
 * opens an editor, and DoHandleSelectJXs takes the chosen records. It syncs the module model on
 * JCDMXID, keeps the chosen records' model in FSubModel, and copies rows from five of its tables
 * into four bill tables through SynMX. For each table, a CanInsert callback decides which rows are
 * new. The delete action removes the current row's JCDMXID rows for this bill from four tables.
 * FSubModel stays null until a selection is handled, so the CanInsert methods and SynMX work only
 * after that.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    [GEPSTypeRegister(GEPSType.clfrmBizFrame, Key = "TGEPSZLJXJSD_ZLMXFrame", DisplayName = "租赁明细")]
    [ToolboxItem(false)]
    public partial class GEPSZLJXJSD_ZLMXFrame : GEPSBillGridDetailFrame
    {
        #region  工具栏

        private const string SDeletePrompt = "确实要删除选中的记录吗？";

        /// <summary>
        /// Signature of the per-row insert check that SynMX calls with the source record, the
        /// target table and the current bill ID; returning false skips that row.
        /// </summary>
        private delegate bool GEPSHandleCanInsert(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID);

        /// <summary>
        /// 子模块Model
        /// </summary>
        private IGSPModel FSubModel = null;
        private GSPAction acSelect;
        private C1Command c1CommandSelect;
        private C1Command c1CommandDelete;
        private C1CommandLink c1btnSelect;
        private C1CommandLink c1btnDelete;

        /// <summary>
        /// Templates for expressions evaluated on a target table: {0} is the bill ID, {1} JCDMXID,
        /// {2} and {3} KSRQ and JSRQ as floats, or for DJMX the three source detail IDs. CCMX
        /// yields a count that must be zero; the others yield true when no matching row exists.
        /// </summary>
        private const string CFilterCCMX = "JCDMXID[(ZLJSDID={0}) and (JCDMXID={1}) and (KSRQ={2}) and (JSRQ={3}) and (ZLDJ={4}) and (XZ={5}) and (JFDW='{6}')].Count";
        private const string CFilterJBMX = "not JCDMXID[(ZLJSDID={0}) and (JCDMXID={1}) and (KSRQ={2}) and (JSRQ={3})].Exist";
        private const string CFilterTZMX = "not JCDMXID[(ZLJSDID={0}) and (JCDMXID={1}) and (KSRQ={2}) and (JSRQ={3})].Exist";
        private const string CFilterDJMX = "not JCDMXID[(ZLJSDID={0}) and (JCDMXID={1}) and (CCDMXID={2}) and (ZLTZDMXID={3}) and (ZLSYDMXID={4})].Exist";
        private const string CDeletePrompt = "确实要删除选中的记录吗？";

        public GEPSZLJXJSD_ZLMXFrame()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择租赁机械设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acSelect_Executing(object sender, System.EventArgs e)
        {
            // The editor is disposed when the block ends, so Activate must complete the whole
            // selection while it is still open.
            using (GEPSEditor edtr = CreateEditor("edtrSelectZCJX", tblBillDetail.ViewIntf))
            {
                if (edtr != null)
                {
                    edtr.Activate();
                }
            }

        }

        /// <summary>
        /// 是否能插入租赁明细
        /// </summary>
        /// <param name="ASrcRecord"></param>
        /// <param name="ADesTable"></param>
        /// <param name="AJSDID"></param>
        /// <returns></returns>
        private bool CanInsertZLMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            // Each check first requires the source JCDMXID to be present in the sub-model's Result
            // table. It then rejects a row whose rental key (bill, JCDMXID, dates, price, XZ and
            // JFDW) already exists in the target.
            IGSPTable LMxTable = FSubModel.GetDatabases(0).TableByName("Result");

            if (LMxTable.Locate("JCDMXID", ASrcRecord.GetAsInteger("JCDMXID")) != null)
            {
                return ADesTable.EvalExpr(string.Format(CFilterCCMX, AJSDID, ASrcRecord.GetAsInteger("JCDMXID"), ASrcRecord.GetAsFloat("KSRQ"), ASrcRecord.GetAsFloat("JSRQ"), ASrcRecord.GetAsFloat("ZLDJ"), ASrcRecord.GetAsInteger("XZ"), ASrcRecord.GetAsString("JFDW"))).AsInteger == 0;
            }
            else
            {
                return false;
            }
        }

        private bool CanInsertDJMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            // Both results are computed before LRes is tested, so the filter is evaluated even
            // when the Locate fails. The three ID fields pass through VarToStrNULL before being
            // formatted into the filter.
            IGSPTable LMxTable = FSubModel.GetDatabases(0).TableByName("Result");
            bool LRes = (LMxTable.Locate("JCDMXID", ASrcRecord.GetAsInteger("JCDMXID")) != null);
            string LFilter = string.Format(CFilterDJMX, AJSDID, ASrcRecord.GetAsInteger("JCDMXID"), GEPSUtils.VarToStrNULL(ASrcRecord.GetValue("CCDMXID")), GEPSUtils.VarToStrNULL(ASrcRecord.GetValue("ZLTZDMXID")), GEPSUtils.VarToStrNULL(ASrcRecord.GetValue("ZLSYDMXID")));
            bool LRes2 = ADesTable.EvalExpr(LFilter).AsBoolean;
            if (LRes)
            {
                return LRes2;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Besides the Result and duplicate checks, the row is added only when the current bill's
        /// ~ZLHTID.JSJB expression is true.
        /// </summary>
        private bool CanInsertJBMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            IGSPTable LMxTable = FSubModel.GetDatabases(0).TableByName("Result");
            if (LMxTable.Locate("JCDMXID", ASrcRecord.GetAsInteger("JCDMXID")) != null)
            {
                if (ADesTable.EvalExpr(string.Format(CFilterJBMX, AJSDID, ASrcRecord.GetAsInteger("JCDMXID"), ASrcRecord.GetAsFloat("KSRQ"), ASrcRecord.GetAsFloat("JSRQ"))).AsBoolean)
                {
                    return BillFrame.CurrentBill.DataRecord.EvalExpr("~ZLHTID.JSJB").AsBoolean;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// TZKJ and TZBC rows both go through this check into JX_ZLJSD_TZMX with the same key. A
        /// row from either source is skipped if another row with that JCDMXID, KSRQ and JSRQ
        /// already exists in the target.
        /// </summary>
        private bool CanInsertTZMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            IGSPTable LMxTable = FSubModel.GetDatabases(0).TableByName("Result");
            if (LMxTable.Locate("JCDMXID", ASrcRecord.GetAsInteger("JCDMXID")) != null)
            {
                return ADesTable.EvalExpr(string.Format(CFilterTZMX, AJSDID, ASrcRecord.GetAsInteger("JCDMXID"), ASrcRecord.GetAsFloat("KSRQ"), ASrcRecord.GetAsFloat("JSRQ"))).AsBoolean;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Selects the rows of a BizDB table that match AFilter and removes them in one batch
        /// through the module model.
        /// </summary>
        protected void DeleteRelateTable(string ATableName, string AFilter)
        {
            IGSPTable LMxTable = BizDB.TableByName(ATableName);
            IGSPRecordList lList = LMxTable.CreateRecordList(AFilter, null);
            BizModel.ModelIntf.BatchRemoveRecord(lList);
        }


        /// <summary>
        /// Does nothing. Deleting is done by acDeleteExecuting, which the designer attaches to
        /// acDelete with AutoExecuteTarget turned off.
        /// </summary>
        protected override void OnDelete()
        {
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The designer leaves tblDJMX without a database, so it is bound here before vwDJMX is
            // activated. The view's filter then limits it to rows whose BillID matches the current
            // bill list entry.
            tblDJMX.Database = BizDB;
            vwDJMX.Active();
        }

        private void SynMX(string ASourceTableName, string ATargetTableName, string AMappingFields, GEPSHandleCanInsert ACallBack)
        {
            IGSPTable LGrid = FSubModel.GetDatabases(0).TableByName(ASourceTableName);
            IGSPTable LMx = BizDB.TableByName(ATargetTableName);
            // 同步明细
            for (int I = 0; I < LGrid.RecordCount; I++)
            {
                // Every source row is offered to the callback. Accepted rows are copied using the
                // field mapping and then stamped with the current bill ID in ZLJSDID.
                if (ACallBack(LGrid.GetRecords(I), LMx, BillFrame.CurrentBill.ID))
                {
                    IGSPRecord lNew = GEPSClientUtils.CopyRecord(LGrid.GetRecords(I), LMx, AMappingFields);
                    lNew.SetAsInteger("ZLJSDID", BillFrame.CurrentBill.ID);
                }
            }
        }

        /// <summary>
        /// Returns at once on an empty selection, so FSubModel keeps its previous value. Otherwise
        /// it is taken from the first record's table, which assumes all records share one model.
        /// </summary>
        protected virtual void DoHandleSelectJXs(IGSPRecordList ARecords, object AParam)
        {
            if (ARecords.Count == 0)
            {
                return;
            }

            // 同步子模块
            GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName("JX_JCD_MX", ""), ARecords, "JCDMXID", true);
            FSubModel = ARecords[0].Table.Model;

            SynMX("ZLMX", "JX_ZLJSD_ZLMX", "JXID; JCDMXID=JCDMXID; KSRQ; JSRQ; TJGZL; ZLDJ; JFDW; XZ; JSGZL=TJGZL; JSDJ=ZLDJ", new GEPSHandleCanInsert(CanInsertZLMX));

            SynMX("JBMX", "JX_ZLJSD_JBMX", "JXID; JCDMXID=JCDMXID; KSRQ; JSRQ; TJGZL; JSGZL=TJGZL; JSDJ=0", new GEPSHandleCanInsert(CanInsertJBMX));

            // Inclusive day count: KSRQ day 10 and JSRQ day 14 give 14-10+1 = 5 for JSTS and TJTS.
            // The TZBC mapping below stores the same count negated, here -5.
            SynMX("TZKJ", "JX_ZLJSD_TZMX", "JXID; JCDMXID=JCDMXID; KSRQ; JSRQ; TZDJ=DJ; JSTS=(Round(JSRQ)-Round(KSRQ)+1); JSDJ=DJ; TJTS=Round(JSRQ)-Round(KSRQ)+1", new GEPSHandleCanInsert(CanInsertTZMX));

            SynMX("TZBC", "JX_ZLJSD_TZMX", "JXID; JCDMXID=JCDMXID; KSRQ; JSRQ; TZDJ=DJ; JSTS=-(Round(JSRQ)-Round(KSRQ)+1); JSDJ=DJ; TJTS=-(Round(JSRQ)-Round(KSRQ)+1)", new GEPSHandleCanInsert(CanInsertTZMX));

            SynMX("DJMX", "JX_ZLJSD_DJMX", "JCDMXID=JCDMXID; CCDMXID; ZLTZDMXID; ZLSYDMXID", new GEPSHandleCanInsert(CanInsertDJMX));


            // 提交工作
            LogCommand();
        }

        private void acDeleteExecuting(object sender, System.EventArgs e)
        {
            if (MsgBox.ConfirmDlgYesNo(SDeletePrompt) == DialogResult.Yes)
            {
                string lFilter;
                IGSPRecord lRecord = dsBillDetail.CurrentRecord;
                // The filter pairs the bill ID with the selected row's JCDMXID, so every row for
                // that machine in this bill is removed, not only the selected one. The four
                // deletes run before a single LogCommand.
                lFilter = string.Format("(ZLJSDID={0}) and (JCDMXID={1})", BillFrame.CurrentBill.ID, lRecord.GetAsInteger("JCDMXID"));
                DeleteRelateTable("JX_ZLJSD_DJMX", lFilter);
                DeleteRelateTable("JX_ZLJSD_TZMX", lFilter);
                DeleteRelateTable("JX_ZLJSD_JBMX", lFilter);
                DeleteRelateTable("JX_ZLJSD_ZLMX", lFilter);
                LogCommand();
            }
        }
        #endregion
    }
}
