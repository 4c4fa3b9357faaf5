/*
 * Copies the machine-rental detail records a user picks into the current settlement bill's detail
 * tables, and removes them again. The selection editor is opened from the select action, and
 * DoHandleSelectJXs takes the chosen records. It remembers their model in FSubModel and then runs
 * SynMX once per source table. SynMX asks a CanInsert callback about each source row and copies
 * the rows it accepts through a field mapping. The callbacks read FSubModel, so it must be set
 * before any SynMX call. OnDelete removes rows in four related tables that share the current bill
 * and the selected detail's CZCCDMXID.
 */
using System;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.JXCZJSD
{
    [GEPSTypeRegister(GEPSType.TModuleFrame, Key = "TGEPSCZJXJSD_ZLMXFrame", DisplayName = "单据细表-带Grid和工具条")]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class GEPSCZJXJSD_ZLMXFrame : GEPSBillGridDetailFrame
    {
        #region Const定义
        /// <summary>
                 /// 删除提示.
                 /// </summary>
        private const string SDeletePrompt = "确实要删除选中的记录吗？";
        /// <summary>
        /// Counts destination rows matching the bill, the CZCCDMXID link, the dates, the contract
        /// price, XZ and the quoted JFDW text; CanInsertZLMX accepts a row only when the count is
        /// 0.
        /// </summary>
        private const string CFilterCCMX = "CZCCDMXID[(CZJSDID={0}) and (CZCCDMXID={1}) and (KSRQ={2}) and (JSRQ={3}) and (HTDJ={4}) and (XZ={5}) and (JFDW='{6}')].Count";
        private const string CFilterJBMX = "not CZCCDMXID[(CZJSDID={0}) and (CZCCDMXID={1}) and (KSRQ={2}) and (JSRQ={3})].Exist";
        private const string CFilterTZMX = "not CZCCDMXID[(CZJSDID={0}) and (CZCCDMXID={1}) and (KSRQ={2}) and (JSRQ={3})].Exist";
        /// <summary>
        /// The three optional link IDs are placed unquoted, so the text GEPSUtils.VarToStrNULL
        /// returns becomes part of the expression.
        /// </summary>
        private const string CFilterDJMX = "not CZCCDMXID[(CZJSDID={0}) and (CZCCDMXID={1})  and (CZFCDMXID={2})  and (CZTZDMXID={3}) and (CZSYDMXID={4})].Exist";

        /// <summary>
        /// 字段映射
        /// </summary>
        private const string CZLMXMappingFields = "JXID; CZCCDMXID; KSRQ; JSRQ; TJGZL; HTDJ=ZLDJ; JFDW; XZ; JSGZL=TJGZL; JSDJ=ZLDJ";
        private const string CJBMXMappingFields = "JXID; CZCCDMXID; KSRQ; JSRQ; TJGZL; JSGZL=TJGZL; JSDJ=0";
        /// <summary>
        /// Day counts are inclusive: if KSRQ rounds to 100 and JSRQ to 109, JSTS and TJTS are
        /// 109-100+1 = 10.
        /// </summary>
        private const string CTZMXMappingFields = "JXID; CZCCDMXID; KSRQ; JSRQ; TZDJ=DJ; JSTS=(Round(JSRQ)-Round(KSRQ)+1); JSDJ=DJ; TJTS=Round(JSRQ)-Round(KSRQ)+1";
        /// <summary>
        /// Same mapping as TZKJ but with negated day counts, so the example range gives -10.
        /// </summary>
        private const string CTZBCMappingFields = "JXID; CZCCDMXID; KSRQ; JSRQ; TZDJ=DJ; JSTS=-(Round(JSRQ)-Round(KSRQ)+1); JSDJ=DJ; TJTS=-(Round(JSRQ)-Round(KSRQ)+1)";
        private const string CDJMXMappingFields = "CZCCDMXID; CZFCDMXID; CZTZDMXID; CZSYDMXID";

        #endregion


        /// <summary>
        /// Shared signature of the CanInsert* checks that SynMX calls for each source row; AJSDID
        /// is the current bill ID.
        /// </summary>
        private delegate bool GEPSHandleCanInsert(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID);

        public GEPSCZJXJSD_ZLMXFrame()
        {
            InitializeComponent();
        }

        //机械选择按钮
        protected void acSelect_Executing(object sender, EventArgs e)
        {
            // The using block disposes the editor as soon as Activate returns.
            using (GEPSEditor mFrame = CreateEditor("edtrSelectCZJX", tblBillDetail.ViewIntf))
            {
                if (mFrame != null)
                {
                    mFrame.Activate();
                }
            }
        }
        //综合租赁明细用于过滤的Model
        IGSPModel FSubModel = null;
        /// <summary>
        /// Accepts a ZLMX row only if its CZCCDMXID is present in FSubModel's Result table and no
        /// identical rental line already exists on this bill.
        /// </summary>
        private bool CanInsertZLMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            //过滤租赁明细
            String mZLFilter = @String.Format(CFilterCCMX, 
                new Object[]{
                    AJSDID,
                    ASrcRecord.GetAsInteger("CZCCDMXID"),
                    ASrcRecord.GetAsFloat("KSRQ"),
                    ASrcRecord.GetAsFloat("JSRQ"),
                    ASrcRecord.GetAsFloat("ZLDJ"),
                    ASrcRecord.GetAsInteger("XZ"),
                    ASrcRecord.GetAsString("JFDW")
                });
            IGSPTable mSourceTable = FSubModel.GetDatabases(0).TableByName("Result");
            // Both conditions must hold; the Locate check uses FSubModel, so this throws if
            // FSubModel was never set.
            return (mSourceTable.Locate("CZCCDMXID", ASrcRecord.GetAsInteger("CZCCDMXID")) != null) &&
                (ADesTable.EvalExpr(mZLFilter).AsInteger == 0);
        }

        //折旧明细
        private bool CanInsertDJMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            //过滤明细
            string mJBFilter = string.Format(CFilterDJMX,
                new object[]{
                            AJSDID,
                            ASrcRecord.GetAsInteger("CZCCDMXID"),
                            GEPSUtils.VarToStrNULL(ASrcRecord.GetValue("CZFCDMXID")),
                            GEPSUtils.VarToStrNULL(ASrcRecord.GetValue("CZTZDMXID")),
                            GEPSUtils.VarToStrNULL(ASrcRecord.GetValue("CZSYDMXID"))
                });
            IGSPTable mSourceTable = FSubModel.GetDatabases(0).TableByName("Result");
            // Unlike CanInsertZLMX, this filter yields a boolean through its not ... Exist form.
            return (mSourceTable.Locate("CZCCDMXID", ASrcRecord.GetAsInteger("CZCCDMXID")) != null) &&
                (ADesTable.EvalExpr(mJBFilter).AsBoolean);
        }

        private bool CanInsertJBMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            //过滤明细
            string mJBFilter = String.Format("not CZCCDMXID[(CZJSDID={0}) and (CZCCDMXID={1}) and (KSRQ={2}) and (JSRQ={3})].Exist",
                AJSDID,
                ASrcRecord.GetAsInteger("CZCCDMXID"),
                ASrcRecord.GetAsFloat("KSRQ"),
                ASrcRecord.GetAsFloat("JSRQ"));
            IGSPTable mSourceTable = FSubModel.GetDatabases(0).TableByName("Result");
            // A third condition checks JSJB through the bill header's ZLHTID; when it is false, no
            // JBMX rows are added.
            return (mSourceTable.Locate("CZCCDMXID", ASrcRecord.GetAsInteger("CZCCDMXID")) != null) &&
                (ADesTable.EvalExpr(mJBFilter).AsBoolean) &&
                (BillFrame.CurrentBill.DataRecord.EvalExpr("~ZLHTID.JSJB").AsBoolean);
        }

        private bool CanInsertTZMX(IGSPRecord ASrcRecord, IGSPTable ADesTable, int AJSDID)
        {
            //过滤明细
            string mTZFilter = String.Format("not CZCCDMXID[(CZJSDID={0}) and (CZCCDMXID={1}) and (KSRQ={2}) and (JSRQ={3})].Exist",
                AJSDID,
                ASrcRecord.GetAsInteger("CZCCDMXID"),
                ASrcRecord.GetAsFloat("KSRQ"),
                ASrcRecord.GetAsFloat("JSRQ"));
            IGSPTable mSourceTable = FSubModel.GetDatabases(0).TableByName("Result");
            // TZKJ and TZBC rows both go into JX_CZJSD_TZMX through this check, so a later row is
            // skipped when one with the same CZCCDMXID and dates is already there.
            return (mSourceTable.Locate("CZCCDMXID", ASrcRecord.GetAsInteger("CZCCDMXID")) != null) && (ADesTable.EvalExpr(mTZFilter).AsBoolean);
        }

        /// <summary>
        /// 删除表中符合过滤条件的记录
        /// </summary>
        /// <param name="AFilter"></param>
        protected void DeleteRelateTable(string ATableName,string AFilter)
        {
            IGSPTable mTable = BizDB.TableByName(ATableName);
            IGSPRecordList mList = mTable.CreateRecordList(AFilter, null);
            // Removes every matching record in a single batch; an empty list has no rows to
            // remove.
            BizModel.ModelIntf.BatchRemoveRecord(mList);
        }

        protected override void OnDelete()
        {
            //删除相应的明细记录
            string mFilter = String.Format("(CZJSDID={0}) and (CZCCDMXID={1})", BillFrame.CurrentBill.ID, dsBillDetail.CurrentRecord.GetAsInteger("CZCCDMXID"));
            DeleteRelateTable("JX_CZJSD_DJMX", mFilter);
            DeleteRelateTable("JX_CZJSD_TZMX", mFilter);
            DeleteRelateTable("JX_CZJSD_JBMX", mFilter);
            // The ZLMX table shown in this grid is cleared last, after its dependent rows in the
            // other three tables.
            DeleteRelateTable("JX_CZJSD_ZLMX", mFilter); 
            // LogCommand runs after all four tables have been trimmed.
            LogCommand();
        }

        private void SynMX(String ASourceTableName, String ATargetTableName, string AMappingFields, GEPSHandleCanInsert ACallBack)
        {
            IGSPTable mSourceTable = FSubModel.GetDatabases(0).TableByName(ASourceTableName);
            IGSPTable mDesTable = BizDB.TableByName(ATargetTableName);
            for (Int32 i = 0; i < mSourceTable.RecordCount; i++)
            {
                // The callback checks each source row against the destination table as it stands
                // at that moment.
                if (ACallBack(mSourceTable.GetRecords(i), mDesTable, BillFrame.CurrentBill.ID))
                {
                    IGSPRecord mTargetRecord = GEPSClientUtils.CopyRecord(mSourceTable.GetRecords(i), mDesTable, AMappingFields, null);
                    // The new record is stamped with the current bill ID, which the CanInsert
                    // filters match as CZJSDID.
                    mTargetRecord.SetAsInteger("CZJSDID", BillFrame.CurrentBill.ID);
                }
            }
        }

        protected virtual void DoHandleSelectJXs(IGSPRecordList ARecords, object AParam)
        {
            // An empty selection returns early, before FSubModel is touched; ARecords[0] below
            // needs at least one record.
            if (ARecords.Count == 0)
                return;
            // Brings the selected records into the bill's JX_CZCCD_MX table, matching them by
            // CZCCDMXID.
            GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName("JX_CZCCD_MX", ""), ARecords, "CZCCDMXID", true);
            // FSubModel is taken from the first selected record's model, and the CanInsert checks
            // all read it.
            FSubModel = ARecords[0].Table.Model;
            SynMX("ZLMX", "JX_CZJSD_ZLMX", CZLMXMappingFields, this.CanInsertZLMX);
            SynMX("JBMX", "JX_CZJSD_JBMX", CJBMXMappingFields, this.CanInsertJBMX);
            // TZKJ must run before TZBC because both write JX_CZJSD_TZMX and share the same
            // duplicate check.
            SynMX("TZKJ", "JX_CZJSD_TZMX", CTZMXMappingFields, this.CanInsertTZMX);
            SynMX("TZBC", "JX_CZJSD_TZMX", CTZBCMappingFields, this.CanInsertTZMX);
            SynMX("DJMX", "JX_CZJSD_DJMX", CDJMXMappingFields, this.CanInsertDJMX);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            tblDJMX.Database = BizDB;//增加这句的原因是：当机械案例中有可被折旧的机械，而当前结算单表格中没有折旧明细时，会存在DB不同步的情况，会报错
            // Activates the view after tblDJMX has been given BizDB, so the view's filter runs
            // against the bill's database.
            vwDJMX.Active();            
        }
    }
}
