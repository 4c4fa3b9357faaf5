/*
 * Static helpers for material bills. AutoSetMasterCLLBID fills an empty master CLLBID by querying
 * the category dictionary from the detail rows. GetIDs and GetStrFieldValues build bracketed value
 * lists from record fields. DoUpdatePC copies a detail table, several reference tables and one
 * bill-setting table from a source model into a destination model, deleting the bill's rows there
 * first. CheckCLXE rebuilds the change log from the bill model's command log and runs the checker
 * only when the private NeedCheck finds a relevant edit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;



namespace Braletor.GEPS.Business.Common
{
    public class GEPSCLHelper
    {
        /// <summary>
        /// 自动设置单据中的材料类别(MasterTable)
        /// </summary>
        public static void AutoSetMasterCLLBID(IGSPRecord ABillRecord, IGSPTable ADetailTable)
        {
            // Both queries take {0} as the MXCLZDGXCLLBJB option level, {1} as the detail table
            // name and {2} as the bill record ID. For each detail row with a CLID, they take the
            // Max CLLBID in CL_CLLBZD whose Level equals the smaller of {0} and the level of the
            // material's category. That CLLBID must also equal the material's category or meet
            // IsParentRecord with it.
            string LBID1SQL = @" select distinct CL_CLLBZD.CLLBID[(Level = Min({0}, ?~CLID.~CLLBID.Level)) "
                + @" and  (IsParentRecord(CLLBPID, ?~CLID.CLLBID) "
                + @" or (CLLBID = ?~CLID.CLLBID))].Max as CLLBID "
                + @" from {1} "
                + @" where (BillID = {2}) and (CLID <> Null)";

            // Used when the detail table has its own CLLBID column. The union all adds rows that
            // name a category directly, resolved to the same level, and the outer distinct merges
            // both sources.
            string LBID2SQL = @" select distinct CLLBID "
                + @" From "
                + @" (	select CL_CLLBZD.CLLBID[(Level = Min({0}, ?~CLID.~CLLBID.Level)) "
                + @" and  (IsParentRecord(CLLBPID, ?~CLID.CLLBID) "
                + @" or (CLLBID = ?~CLID.CLLBID))].Max as CLLBID "
                + @" from {1} "
                + @" where (BillID = {2}) and (CLID <> Null) "
                + @" union all	"
                + @" select CL_CLLBZD.CLLBID[(Level = Min({0}, ?~CLID.~CLLBID.Level)) "
                + @" and  (IsParentRecord(CLLBPID, ?CLLBID) "
                + @" or (CLLBID = ?CLLBID))].Max as CLLBID "
                + @" from {1} "
                + @" where (BillID = {2}) and (CLLBID <> Null) "
                + @" ) ";

            // The bill is left unchanged when it has no CLLBID field or there are no detail rows
            // to derive a category from.
            if ((ABillRecord == null)
                || ABillRecord.FindField("CLLBID") == null)
            {
                return;
            }

            if (ADetailTable == null
                || ADetailTable.RecordCount == 0)
            {
                return;
            }

            // A category already on the bill is kept, so only an empty CLLBID is ever filled in.
            if (!ABillRecord.GetIsNull("CLLBID"))
            {
                return;
            }
            // An option value of 0 turns the feature off.
            int CheckLevel = FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsInteger("MXCLZDGXCLLBJB");
            if (CheckLevel == 0)
            {
                return;
            }

            // Events stay paused while CLLBID is written and are resumed in the finally block,
            // even when the query throws.
            ABillRecord.Table.Model.BeginPauseEvents();
            try
            {
                IGSPTable AQueryTable;
                string ASQL = null;
                if (ADetailTable.TableSchema.FieldSchemas.Find("CLLBID") != null)
                { //指定了材料类别
                    ASQL = string.Format(LBID2SQL, CheckLevel, ADetailTable.Name, ABillRecord.ID);
                    AQueryTable = ADetailTable.ExecuteSQL(ASQL, false);
                }
                else
                {
                    ASQL = string.Format(LBID1SQL, CheckLevel, ADetailTable.Name, ABillRecord.ID);
                    AQueryTable = ADetailTable.ExecuteSQL(ASQL, false);
                }

                // A category is stored only when exactly one distinct non-null category comes
                // back, meaning every detail row shares it. Example at level 2: rows whose
                // materials sit under the same level-2 category return one row and that ID is
                // stored. Rows under two different level-2 categories return two rows, and CLLBID
                // is set null.
                if (AQueryTable.RecordCount == 1
                    && !AQueryTable.GetRecords(0).GetIsNull("CLLBID"))
                {
                    ABillRecord.SetAsInteger("CLLBID", AQueryTable.GetRecords(0).GetAsInteger("CLLBID"));
                }
                else
                {
                    ABillRecord.SetIsNull("CLLBID", true);
                }
            }
            finally
            {
                ABillRecord.Table.Model.EndPauseEvents();
            }
        }

        /// <summary>
        /// Joins the non-null values of fieldname, unquoted, into a bracketed list. Values 3 and 7
        /// give "[3,7]", and a list with no non-null values gives "[]".
        /// </summary>
        public static string GetIDs(IGSPRecordList records, string fieldname)
        {
            List<string> arr = new List<string>();
            for (int i = 0; i < records.Count; i++)
            {
                IGSPRecord record = records[i];
                if (!record.GetIsNull(fieldname))
                {
                    arr.Add(record.GetAsString(fieldname));
                }
            }
            return "[" + string.Join(",", arr.ToArray()) + "]";
        }

        /// <summary>
        /// 用上市价覆盖临时价格
        /// </summary>
        public static void DoUpdatePC(GSPModelProvider ASrcModel, GSPModelProvider ADstModel, IGSPRecord ACurBillRecord, string AMXTableName, bool AIsZK = true)
        {
            // The table AMXTableName is first synced into ADstModel by SyncModuleModel. Then each
            // source row whose ID is found in the destination is overwritten through UpdateRecord.
            // Source rows with no matching ID are not updated by this loop.
            IGSPTable ASrcMXTable = ASrcModel.TableByName(AMXTableName);
            IGSPTable ADstMXTable = ADstModel.TableByName(AMXTableName);
            //动态数据表同步
            GEPSClientUtils.SyncModuleModel(ADstModel, ADstMXTable, ASrcMXTable.CreateRecordList(), "*");
            //明细材料更新
            IGSPRecord ADstRecord = null;
            for (int i = 0; i < ASrcMXTable.RecordCount; i++)
            {
                ADstRecord = ADstMXTable.FindByID(ASrcMXTable.GetRecords(i).ID);
                if (ADstRecord != null)
                {
                    GEPSClientUtils.UpdateRecord(ASrcMXTable.GetRecords(i), ADstRecord);
                }
            }
            //名称表类
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("HZDW").CreateRecordList(), ADstModel.TableByName("HZDW"), "!HZDWID;*");
            // Like HZDW above, these reference tables are copied with a field spec made of '!'
            // plus the table's ID field, followed by '*'.
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("DJ").CreateRecordList(), ADstModel.TableByName("DJ"), "!DJID;*");
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_CLZD").CreateRecordList(), ADstModel.TableByName("CL_CLZD"), "!CLID;*");
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_DWHSZD").CreateRecordList(), ADstModel.TableByName("CL_DWHSZD"), "!DWHSID;*");
            //单据设置
            string ATableName = AIsZK ? "CL_ZKMX" : "CL_ZCMX";
            // AIsZK picks CL_ZKMX with ZKMXID (the default) or CL_ZCMX with ZCMXID. The
            // destination's rows for the current bill's DJID are deleted before the source rows
            // are copied in and matched rows are updated by ID.
            ADstModel.ExecuteSQL(string.Format("delete from {0} where (DJID={1})", ATableName, ACurBillRecord.GetAsInteger("DJID")));
            ASrcMXTable = ASrcModel.TableByName(ATableName);
            ADstMXTable = ADstModel.TableByName(ATableName);
            string AIDFieldName = AIsZK ? "ZKMXID" : "ZCMXID";
            GEPSClientUtils.CopyRecords(ASrcMXTable.CreateRecordList(), ADstMXTable, string.Format("!{0};*", AIDFieldName));
            for (int i = 0; i < ASrcMXTable.RecordCount; i++)
            {
                ADstRecord = ADstMXTable.FindByID(ASrcMXTable.GetRecords(i).ID);
                if (ADstRecord != null)
                {
                    GEPSClientUtils.UpdateRecord(ASrcMXTable.GetRecords(i), ADstRecord);
                }
            }
        }

        /// <summary>
        /// Returns true for an RWID or BWMC change in the main table, a new detail row, or an
        /// updated detail row whose CLID or ASLFieldName field changed. Other detail change types
        /// fall through the switch and are ignored, and with no current bill the result is false.
        /// </summary>
        private static bool NeedCheck(IGEPSBillModule ABillModule, IGSPView ACLDetailView, string ASLFieldName, GEPSChangeLog AChangeLog)
        {
            if (ABillModule.CurrentBill == null)
            {
                return false;
            }
            GEPSTableChangeLog ATableChangeLog = null;
            ATableChangeLog = AChangeLog.Find(ABillModule.MainTable.TableName);
            // Only the first entry of the main table's log is inspected.
            if (ATableChangeLog != null && ((ATableChangeLog[0].Find("RWID") != null) || ATableChangeLog[0].Find("BWMC") != null))
            {
                return true; //修改RWID/BWMC实际是和修改CLID或SL一个性质的
            }
            //明细
            ATableChangeLog = AChangeLog.Find(ACLDetailView.Table.Name);
            if (ATableChangeLog != null)
            {
                for (int i = 0; i < ATableChangeLog.Count; i++)
                {
                    switch (ATableChangeLog[i].ChangeType)
                    {
                        case GEPSRecordChangeType.New: //新增记录
                            return true;
                        case GEPSRecordChangeType.Update:
                            if (ATableChangeLog[i].Find("CLID") != null
                                || ATableChangeLog[i].Find(ASLFieldName) != null)
                            {
                                return true;
                            }
                            break;
                    }
                }
            }

            return false;
        }

        //判断是否要检查材料消耗明细表
        public static bool CheckCLXE(IGEPSBillModule ABillModule, IGSPView ACLDetailView, string ASLFieldName)
        {
            // The change log is rebuilt from the bill model's command log on every call. When
            // NeedCheck finds nothing relevant the method returns true without running the
            // checker, so a bill without such edits passes.
            GEPSChangeLog AChangeLog = GEPSChangeLogBuilder.BuildFromGSPCommandLog((ABillModule.BizModel as GEPSSubModel).CommandLog.CommandLog);
            if (!NeedCheck(ABillModule, ACLDetailView, ASLFieldName, AChangeLog))
            {
                return true;
            }
            // Otherwise the result comes from GEPSCLXEChecker. It receives the module's OrgID, the
            // bill's DJID, the RWID foreign key value, BWMC, every record of the detail view and
            // ASLFieldName.
            return GEPSCLXEChecker.Execute(ABillModule.ModuleContext.OrgID, ABillModule.CurrentBill.DJID,
                GEPSClientUtils.TryGetFKValue(ABillModule.CurrentBill.DataRecord, "RWID"),
                ABillModule.CurrentBill.DataRecord.GetAsString("BWMC"),
                ACLDetailView.CreateRecordList(),
                ASLFieldName);
        }

        /// <summary>
        /// view名称, FieldName
        /// </summary>
        public static string GetStrFieldValues(IGSPRecordList ARecordList, string AFieldName)
        {
            // Same bracketed form as GetIDs, but each non-null value goes through QuotedStr with a
            // single quote. The trailing comma is cut before ']' is added, and with no values the
            // result is "[]".
            string result = "";
            for (int i = 0; i < ARecordList.Count; i++)
            {
                if (!ARecordList[i].GetIsNull(AFieldName))
                {
                    result = result + Braletor.Common.GrandStrUtils.QuotedStr(ARecordList[i].GetAsString(AFieldName), '\'') + ',';
                }
            }
            if (result == "")
            {
                result = result + ']';
            }
            else
            {
                result = result.Substring(0, result.Length - 1) + ']';
            }
            result = '[' + result;
            return result;
        }

        /// <summary>
        /// 浏览控制基准
        /// </summary>
        public static void BrowseKZJZ(IGEPSModuleContext AModuleContext)
        {
        }


    }
}
