/*
 * Static helpers for planning and statistics bills. They cover period date arithmetic, save-time
 * checks of status codes and date fields on detail rows, copying detail results into a tracking
 * table, adding org rows to the OrgShow tree after details are appended, and rolling area and
 * amount fields up the org hierarchy. The check methods report through MsgBox and stop at the
 * first failing record. The roll-up entry points start from project-level rows of one bill and
 * climb through each org's OrgPID. At each level they create any missing parent row and re-sum it
 * from its direct children. Several methods read options and tables from
 * GEPSClientRuntime.Session.
 */
using System;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business;


namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSSCJHTJUtils
    {
        #region 统计周期计算相关
        /// <summary>
        /// Returns a date one period before ATJZQ. It moves to day 1, shifts back 12, 3 or 1 months
        /// by mode (any other mode does not shift), then moves to day CBZZQ of that month, lowered
        /// until that day still falls in the month. Example: monthly mode, ATJZQ on the 15th of
        /// March, CBZZQ = 31. First of March becomes first of February, and 31 is lowered until day
        /// CBZZQ stays in February, giving February's last day.
        /// </summary>
        public static DateTime EncodeJHTJZQ(DateTime ATJZQ, GEPSTJZQFS ATJZQFS)
        {
            int aAddedMonth = 0;
            switch (ATJZQFS)
            {
                case GEPSTJZQFS.zqN:
                    aAddedMonth = -12;
                    break;
                case GEPSTJZQFS.zqJ:
                    aAddedMonth = -3;
                    break;
                case GEPSTJZQFS.zqY:
                    aAddedMonth = -1;
                    break;
            }
            // When CBZZQ is zero or negative, the loop does not run and the result stays on day 1.
            int vCBZZQ = GEPSClientRuntime.Session.SystemOption.GetAsInteger("CBZZQ");
            DateTime vCurDate = ATJZQ.AddDays(-(ATJZQ.Day - 1));
            vCurDate = vCurDate.AddMonths(aAddedMonth);
            while ((vCurDate.AddDays(vCBZZQ - 1).Month != vCurDate.Month) && (vCBZZQ > 0))
            {
                vCBZZQ--;
            }
            if (vCBZZQ > 0)
            {
                vCurDate = vCurDate.AddDays(vCBZZQ - 1);
            }
            // In December, with the boolean option CBZLW set, the result is forced to the 31st
            // whatever CBZZQ gave.
            if ((vCurDate.Month == 12) && (GEPSClientRuntime.Session.SystemOption.GetAsBoolean("CBZLW")))
            {
                vCurDate = vCurDate.AddDays(31 - vCurDate.Day);
            }
            return vCurDate;
        }

        /// <summary>
        /// Returns, through the ref arguments, the year and month just before the current period.
        /// Yearly mode gives month 12 of the previous year. Quarterly mode steps back one month
        /// from the quarter's first month, ACurZQ*3-2, so quarter 1 yields month 12 of the previous
        /// year and quarter 3 yields month 6. Monthly mode treats ACurZQ as the month. Any other
        /// mode leaves both refs unchanged.
        /// </summary>
        public static void CalcPrevYDTJZQ(GEPSTJZQFS ACurTJFS, int ACurNF, int ACurZQ, ref int APrevTJNF, ref int APrevTJZQ)
        {
            DateTime vAnotherDate;
            switch (ACurTJFS)
            {
                case GEPSTJZQFS.zqN:
                    APrevTJNF = ACurNF - 1;
                    APrevTJZQ = 12;
                    return;
                case GEPSTJZQFS.zqJ:
                    // ACurZQ must be 1 to 4; otherwise the month is outside 1 to 12 and the
                    // DateTime constructor throws.
                    vAnotherDate = new DateTime(ACurNF, (ACurZQ * 3) - 2, 1);
                    vAnotherDate = vAnotherDate.AddMonths(-1);
                    APrevTJNF = vAnotherDate.Year;
                    APrevTJZQ = vAnotherDate.Month;
                    return;
                case GEPSTJZQFS.zqY:
                    vAnotherDate = new DateTime(ACurNF, ACurZQ, 1);
                    vAnotherDate = vAnotherDate.AddMonths(-1);
                    APrevTJNF = vAnotherDate.Year;
                    APrevTJZQ = vAnotherDate.Month;
                    return;
            }
        }
        #endregion

        #region 判断进度跟踪保存时的正确性
        /// <summary>
        /// Only shows the message while ACanSave is still true, so one run of checks prompts once
        /// for SetCanSave errors. The flag is cleared every time.
        /// </summary>
        private static void SetCanSave(string AErrorMessage, string ADWGC, string ASQFieldName, string ABQFieldName, ref bool ACanSave)
        {
            if (ACanSave)
                MsgBox.PromptDlg(string.Format(AErrorMessage, ADWGC, ASQFieldName, ABQFieldName));
            ACanSave = false;
        }

        /// <summary>
        /// For each record matching AFilter, compares adjacent status fields from the semicolon
        /// list AZTMappingFields against allowed transitions. It then checks that the first and
        /// last date fields from AGCMappingFields are empty or filled according to the first and
        /// last status. Returns false as soon as a record fails.
        /// </summary>
        public static bool CheckJHGCZT(IGSPModel AModel, string AFilter, string ASCJHTableName, string AZTMappingFields, string AGCMappingFields)
        {
            bool vResult = true;
            string[] vZTMappingFields = AZTMappingFields.Split(';');
            string[] vGCMappingFields = AGCMappingFields.Split(';');
            IGSPRecordList vRecList = AModel.TableByName(ASCJHTableName, "").CreateRecordList(AFilter, null);
            for (int I = 0; I < vRecList.Count; I++)
            {
                bool vHasJGZT = false;
                IGSPRecord vRec = vRecList[I];
                string vDWGC = vRec.GetMasterRecord("~DWGCID").GetAsString("MC");
                // Starting at 1 compares each pair (J-1, J); a list with a single field skips all
                // pair checks.
                for (int J = 1; J < vZTMappingFields.Length; J++)
                {
                    IGSPField vLastField = vRec.FindField(vZTMappingFields[J - 1]);
                    IGSPField vCurField = vRec.FindField(vZTMappingFields[J]);
                    // vHasJGZT latches once any field from index 1 onward holds 5, so a later 1 in
                    // the same record is reported. This prompt is shown directly, not through
                    // SetCanSave.
                    if (vCurField.AsInteger == 5) vHasJGZT = true;
                    if (vCurField.AsInteger == 1) {
                        if (vHasJGZT)  {
                            MsgBox.PromptDlg(String.Format("单位工程'{0}'已竣工,{1}不能新开！", vDWGC, vCurField.FieldSchema.DisplayName));
                            vResult = false;
                        }
                    }
                    // Allowed next codes: after 1, 2 or 3 only 3, 4 or 5; after 4 only 2, 4 or 5;
                    // after 5 only 0; after 0 only 0 or 1. Example: values 3 then 1 fail here with
                    // CZTZSError.
                    if ((vLastField.AsInteger == 1) && ((vCurField.AsInteger != 3) && (vCurField.AsInteger != 4) && (vCurField.AsInteger != 5)))
                        SetCanSave(GEPSSCJHTJConsts.CZTXKError, vDWGC, vLastField.FieldSchema.DisplayName, vCurField.FieldSchema.DisplayName, ref vResult);
                    if ((vLastField.AsInteger == 2) && ((vCurField.AsInteger != 3) && (vCurField.AsInteger != 4) && (vCurField.AsInteger != 5)))
                        SetCanSave(GEPSSCJHTJConsts.CZTFGError, vDWGC, vLastField.FieldSchema.DisplayName, vCurField.FieldSchema.DisplayName, ref vResult);
                    if ((vLastField.AsInteger == 3) && ((vCurField.AsInteger != 3) && (vCurField.AsInteger != 4) && (vCurField.AsInteger != 5)))
                        SetCanSave(GEPSSCJHTJConsts.CZTZSError, vDWGC, vLastField.FieldSchema.DisplayName, vCurField.FieldSchema.DisplayName, ref vResult);
                    if ((vLastField.AsInteger == 4) && ((vCurField.AsInteger != 2) && (vCurField.AsInteger != 4) && (vCurField.AsInteger != 5)))
                        SetCanSave(GEPSSCJHTJConsts.CZTTGError, vDWGC, vLastField.FieldSchema.DisplayName, vCurField.FieldSchema.DisplayName, ref vResult);
                    if ((vLastField.AsInteger == 5) && (vCurField.AsInteger != 0))
                        SetCanSave(GEPSSCJHTJConsts.CZTJGError, vDWGC, vLastField.FieldSchema.DisplayName, vCurField.FieldSchema.DisplayName, ref vResult);
                    if ((vLastField.AsInteger == 0) && (vCurField.AsInteger > 1))
                        SetCanSave(GEPSSCJHTJConsts.CZTEmptyError, vDWGC, vLastField.FieldSchema.DisplayName, vCurField.FieldSchema.DisplayName, ref vResult);

                    // Stops comparing pairs at the first failure; the date checks below still run
                    // but can no longer prompt.
                    if (!vResult) break;
                }              
                // Only the first and last entries of each list are checked here, so middle date
                // fields are not examined. Both lists must be non-empty.
                IGSPField vFirstField = vRec.FindField(vZTMappingFields[0]);
                IGSPField vLastZTField = vRec.FindField(vZTMappingFields[vZTMappingFields.Length - 1]);
                IGSPField vFirstGCField = vRec.FindField(vGCMappingFields[0]);
                IGSPField vLastGCField = vRec.FindField(vGCMappingFields[vGCMappingFields.Length - 1]);
                // 状态为空,日期应为空    
                if (vFirstField.AsInteger == 0)
                {
                    if (!vFirstGCField.IsNull)
                        SetCanSave(GEPSSCJHTJConsts.CSYGCEmptyError, vDWGC, vFirstField.FieldSchema.DisplayName, vFirstGCField.FieldSchema.DisplayName, ref vResult);
                }
                else if (vFirstGCField.IsNull)
                {
                    SetCanSave(GEPSSCJHTJConsts.CGCNotEmptyError, vDWGC, vFirstField.FieldSchema.DisplayName, vFirstGCField.FieldSchema.DisplayName, ref vResult);
                }
                // 状态为空或竣工,日期应为空,反之则不为空
                if ((vLastZTField.AsInteger == 5) || (vLastZTField.AsInteger == 0))
                {
                    if (!vLastGCField.IsNull)
                        SetCanSave(GEPSSCJHTJConsts.CBYGCEmptyError, vDWGC,  vLastZTField.FieldSchema.DisplayName, vLastGCField.FieldSchema.DisplayName, ref vResult);
                }
                else if (vLastGCField.IsNull)
                {
                    SetCanSave(GEPSSCJHTJConsts.CGCNotEmptyJGError, vDWGC, vLastZTField.FieldSchema.DisplayName, vLastGCField.FieldSchema.DisplayName, ref vResult);
                }
                // Stops the outer loop, so at most one record's errors are reported.
                if (!vResult) break;
            }
            return vResult;
        }
        #endregion

        #region 获取公司内部的所有工程ID
        /// <summary>
        /// Returns a comma list that always starts with "-1", followed by the XMID of each XM row
        /// whose OrgID is AOrgID or lies under it. Example: rows 7 and 9 give "-1,7,9"; no rows
        /// give "-1".
        /// </summary>
        public static string GetXMIDsByOrgID(IGSPModel AModel, int AOrgID)
        {
            IGSPTable vOrgTable;
            string vResult = "-1";
            string vFilter = string.Format(" select XMID \n" +
            " from XM \n" +
            " where (OrgID = {0}) or IsChildRecord(~OrgID.OrgPID, {0}) \n" +
            "", AOrgID);
            vOrgTable = AModel.ExecuteSQL(vFilter, false);
            for (int I = 0; I < vOrgTable.RecordCount; I++)
            {
                vResult = vResult + "," + vOrgTable.GetRecords(I).GetAsString("XMID");
            }
            return vResult;
        }
        #endregion

        #region 检验统计月报中的单位工程和日期要求是否正确
        /// <summary>
        /// Single-field version of the date checks; each mapping argument names one field. If
        /// status is 0 or 5, the GC field must be null, otherwise it must be set. If status is 3,
        /// the RQ field must be empty; any other non-zero status needs RQ filled.
        /// </summary>
        public static bool CheckTJYB(IGSPModel AModel, string AFilter, string ATJYBTableName, string AZTMappingFields, string AGCMappingFields, string ARQMappingFields)
        {
            bool vResult = true;
            IGSPRecordList vRecList = AModel.TableByName(ATJYBTableName, "").CreateRecordList(AFilter, null);
            for (int I = 0; I < vRecList.Count; I++)
            {
                IGSPRecord vRecord = vRecList[I];
                string vDWGC = vRecord.GetMasterRecord("~DWGCID").GetAsString("MC");
                IGSPField vZTField = vRecord.FindField(AZTMappingFields);
                IGSPField vRQField = vRecord.FindField(ARQMappingFields);
                IGSPField vGCField = vRecord.FindField(AGCMappingFields);
                //状态为空或竣工,日期应为空,反之则不为空
                if ((vZTField.AsInteger == 5) || (vZTField.AsInteger == 0))
                {
                    if (!vGCField.IsNull)
                        SetCanSave(GEPSSCJHTJConsts.CBYGCEmptyError, vDWGC, vZTField.FieldSchema.DisplayName, vGCField.FieldSchema.DisplayName, ref vResult);
                }
                else
                {
                    if (vGCField.IsNull)
                        SetCanSave(GEPSSCJHTJConsts.CGCNotEmptyJGError, vDWGC, vZTField.FieldSchema.DisplayName, vGCField.FieldSchema.DisplayName, ref vResult);
                }
                //开始日期限制
                if (vZTField.AsInteger == 3)
                {
                    // RQ emptiness is tested on AsString, not IsNull, unlike the GC field above.
                    if (!string.IsNullOrEmpty(vRQField.AsString))
                        SetCanSave(GEPSSCJHTJConsts.CZSRQError, vDWGC, vZTField.FieldSchema.DisplayName, vRQField.FieldSchema.DisplayName, ref vResult);
                }
                else
                {
                    if ((vZTField.AsInteger != 0) && string.IsNullOrEmpty(vRQField.AsString))
                        SetCanSave(GEPSSCJHTJConsts.COtherRQError, vDWGC, vZTField.FieldSchema.DisplayName, vRQField.FieldSchema.DisplayName, ref vResult);
                }                 
                if (!vResult) break;
            }
            return vResult;
        }
        #endregion

        #region 当工程明细表被选择后，要清空跟踪表中的相应工程
        /// <summary>
        /// Sets every listed field to null on every record of the table, whatever its current
        /// value.
        /// </summary>
        public static void ClearEntTableMXFields(IGSPModel AModel, string AEntTableName, string AClearedFields)
        {
            IGSPTable vCurTable = AModel.TableByName(AEntTableName, "");
            string[] vClearedFields = AClearedFields.Split(';');
            for (int I = 0; I < vCurTable.RecordCount; I++)
                for (int J = 0; J < vClearedFields.Length; J++)
                    vCurTable.GetRecords(I).SetIsNull(vClearedFields[J], true);
        }

        #endregion

        #region 在原表上更新结果
        /// <summary>
        /// Copies AUpdatedFields from the current bill's detail rows (~BillID.DJID = DJID) into the
        /// tracking-table row with the same AEntFieldName value. With AIfClearUpdateFields set,
        /// those fields are nulled on tracking rows that no detail row matched. Does nothing when
        /// the bill is null or empty.
        /// </summary>
        public static void UpdateSCMXTable(IGEPSBill ACurrentBill, IGSPModel AModel, string ASCMXTableName, string AEntTableName, string AEntFieldName, string AUpdatedFields, bool AIfClearUpdateFields = false)
        {
            IGSPTable vSrcTable, vDestTable;
            IGSPRecordList vMXRecList;
            IGSPRecord vDestRecord;
            string[] vAllrecKeys, vAllClearFields;
            string vAllKey = string.Empty;

            if ((ACurrentBill != null) && (!ACurrentBill.IsEmpty))
            {
                // 明细表，跟踪表
                vSrcTable = AModel.TableByName(ASCMXTableName, "");
                vDestTable = AModel.TableByName(AEntTableName, "");
                // 在明细表中过滤
                vMXRecList = vSrcTable.CreateRecordList(string.Format("(~BillID.DJID = {0})", ACurrentBill.DJID), null);
                // 单位工程id在进度统计表中定位，并更新进度统计表 
                for (int I = 0; I < vMXRecList.Count; I++)
                {
                    // Detail rows with no matching tracking row are skipped and not added to the
                    // matched-key list.
                    vDestRecord = vDestTable.Locate(AEntFieldName, vMXRecList[I].GetAsInteger(AEntFieldName));
                    if (vDestRecord != null)
                    {
                        GEPSClientUtils.UpdateRecord(vMXRecList[I], vDestRecord, AUpdatedFields);
                        // Builds a ";"-joined key list, e.g. "12;15".
                        if (!string.IsNullOrEmpty(vAllKey))
                            vAllKey = vAllKey + ";" + vMXRecList[I].GetAsString(AEntFieldName);
                        else
                            vAllKey += vMXRecList[I].GetAsString(AEntFieldName); 
                    }
                }
                // 如果设置需要把明细中没有单位工程的干掉
                if (AIfClearUpdateFields)
                {
                    // With no matches, the list splits to one empty string, so every tracking row
                    // with a non-empty key is cleared.
                    vAllrecKeys = vAllKey.Split(';');
                    vAllClearFields = AUpdatedFields.Split(';');
                    for (int I = 0; I < vDestTable.RecordCount; I++)
                    {
                        if (Array.IndexOf(vAllrecKeys, vDestTable.GetRecords(I).GetAsString(AEntFieldName)) == -1) {
                            for (int J = 0; J < vAllClearFields.Length; J++)
                            {
                                // Writes null only where the field is not already null.
                                if (!vDestTable.GetRecords(I).GetIsNull(vAllClearFields[J]))
                                    vDestTable.GetRecords(I).SetIsNull(vAllClearFields[J], true);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 产值计划保存事件相关代码
        //每条产值明细保存后，都需要更新部门代码表的关系
        //分公司无需特别处理
        //二级公司,更新部门代码
        //无上级公司,但有下级公司时,更新下级公司中的所有机构表,公司管理部
        public static void SyncModelTablesAfterAppendEachMX(IGSPRecord AMXRecord, GSPModelProvider ADestModel, int AModuleOrgID)
        {
            // First syncs the detail's unit-project master record into the XM_DWGC table of
            // ADestModel, keyed on DWGCID.
            GEPSClientUtils.SyncModuleModel(
                ADestModel,
                ADestModel.TableByName("XM_DWGC", ""),
                AMXRecord.GetMasterRecord("~DWGCID"),
                "DWGCID", true);
            IGSPTable vOrgTable = GEPSClientRuntime.Session.OrgTable;
            IGSPTable vOrgShowTable = ADestModel.TableByName("OrgShow", "");
            // Reads Org rows related to both the detail's OrgID and AModuleOrgID by the platform's
            // parent and child predicates, plus those two rows themselves.
            IGSPRecordList vAllDestOrgList = GEPSClientRuntime.Session.RightModel.ExecuteSQL(string.Format(
                " Select OrgID, XMID, DeployID, Name, Type, _LevelCode, _SeqNo  \n" +
                " from Org  \n" +
                " where (IsParentRecord(OrgPID, {0}) and IsChildRecord(OrgPID, {1})) or (OrgID = {0}) or (OrgID = {1}) \n" +
                "", AMXRecord.GetAsInteger("OrgID"), AModuleOrgID), false).CreateRecordList("", null);
            IGSPRecordList vAppendOrgList = GEPSUtils.CreateRecordList();
            vOrgShowTable = ADestModel.TableByName("OrgShow", "");
            // Collects only orgs missing from OrgShow, so the append adds no duplicate OrgID.
            for (int I = 0; I < vAllDestOrgList.Count; I++)
            {
                object vOrgID = vAllDestOrgList[I].FindField("OrgID").AsVariant;
                if (vOrgShowTable.Locate("OrgID", vOrgID) == null)
                {
                    vAppendOrgList.Add(vAllDestOrgList[I]);
                }
            }
            if (vAppendOrgList.Count > 0)
            {
                vOrgShowTable.AppendFrom(vAppendOrgList);
                // After appending, every OrgShow row's OrgPID is reset. It is copied from the
                // session org table when that parent also exists in OrgShow; otherwise it is
                // nulled, so the row becomes a root of this tree.
                for (int I = 0; I < vOrgShowTable.RecordCount; I++)
                {
                    IGSPRecord vCurRecord = vOrgShowTable.GetRecords(I);
                    object vOrgID = vCurRecord.FindField("OrgID").AsVariant;
                    IGSPRecord vRecord = vOrgTable.Locate("OrgID", vOrgID);
                    object vParentID = vRecord.FindField("OrgPID").AsVariant;
                    if (vOrgShowTable.Locate("OrgID", vParentID) != null)
                        GEPSClientUtils.UpdateRecord(vRecord, vCurRecord, "OrgPID");
                    else
                        vCurRecord.SetIsNull("OrgPID", true);
                }
            }
        }
        #endregion

        #region 重新计算计划管理表中的建安面积，需要计算的地方是在最后一级单位工程(orgid不为空的)"的附表和"保存后"
        // 首先更新直属
        private static void ReCalcJGMJField_Update(IGSPRecord ADestRecord, IGSPTable ADestJGTable, string AMasterFKFieldName, int AMasterFKFieldKeyValue)
        {
            // Sets JZMJ to the sum of JZMJ over rows of the same table whose org's parent is this
            // row's JGID and whose master key matches. This makes the row the total of its direct
            // children within one bill.
            ADestRecord.SetAsFloat("JZMJ", ADestRecord.EvalExpr(String.Format("{0}.JZMJ[(~JGID.OrgPID=?JGID) and ({1})].SUM",
                ADestJGTable.Name, AMasterFKFieldName + "=" + AMasterFKFieldKeyValue.ToString())).AsFloat);
        }

        // 再递归更新上级
        private static void UpdateParentJGMJField(IGSPTable ASrcJGTable, IGSPTable ADestJGTable, IGSPRecord AJGRecord, string ADetailTableName, string AMasterFKFieldName, int AMasterFKFieldKeyValue)
        {
            IGSPRecordList vSubList;
            IGSPRecord vParentRecord = null;
            IGSPRecord vDestRecord = null;
            IGSPRecord vSubRecord = null;
            IGSPRecord vTempRecord = null;
            object[] vKeyValues = new object[2];

            bool vNeedGatherParent = false;
            // The case is chosen from the org record of this row's JGID, returning if none exists.
            // An org with XMID sums JZMJ from detail rows with OrgID = JGID and the same master
            // key, climbing only if it has a parent. An org without XMID or parent is the top; it
            // sums its direct children, then re-sums every visible project-level OrgShow row under
            // it. Any other org just climbs.
            vParentRecord = AJGRecord.GetMasterRecord("~JGID");
            if (vParentRecord == null)
                return;

            if (!vParentRecord.GetIsNull("XMID"))
            {
                AJGRecord.SetAsFloat("JZMJ", AJGRecord.Table.EvalExpr(String.Format("{0}.JZMJ[(OrgID = {1}) and ({2} = {3})].SUM",
                    ADetailTableName, AJGRecord.GetAsString("JGID"), AMasterFKFieldName, AMasterFKFieldKeyValue)).AsFloat);
                vNeedGatherParent = !vParentRecord.GetIsNull("OrgPID");
            }
            else if (vParentRecord.GetIsNull("OrgPID"))//收缩点上级公司为空,必须更新收缩点直接下级单位工程
            {
                ReCalcJGMJField_Update(AJGRecord, ADestJGTable, AMasterFKFieldName, AMasterFKFieldKeyValue);

                // 最后一级的公司，找其下所有单位工程，更新处理
                vSubList = AJGRecord.Table.Model.TableByName("OrgShow", "").CreateRecordList(
                    string.Format("IsChildRecord(OrgPID, {0}) and not (XMID is Null) and Visible ", AJGRecord.GetAsInteger("JGID")), null);
                for (int I = 0; I < vSubList.Count; I++)
                {
                    vKeyValues[0] = AMasterFKFieldKeyValue;
                    vKeyValues[1] = vSubList[I].GetAsInteger("OrgID");
                    vDestRecord = ADestJGTable.Locate(AMasterFKFieldName + ";JGID", vKeyValues);
                    if (vDestRecord != null)
                        vDestRecord.SetAsFloat("JZMJ", vDestRecord.Table.EvalExpr(String.Format("{0}.JZMJ[(OrgID = {1}) and ({2})].SUM",
                            ADetailTableName, vDestRecord.GetAsString("JGID"), AMasterFKFieldName + "=" + AMasterFKFieldKeyValue.ToString())).AsFloat);
                }
            }
            else
                vNeedGatherParent = true;

            // Locates, or creates and appends, the parent row keyed by master key and parent JGID,
            // re-sums it, then recurses on it. Example chain: project 30 under company 20 under
            // top 10. Row 30 comes from detail, row 20 from its children, then row 10 is summed
            // and ends the climb.
            if (vNeedGatherParent)
            {
                vKeyValues[0] = AMasterFKFieldKeyValue;
                vKeyValues[1] = AJGRecord.EvalExpr("~JGID.OrgPID").AsVariant;

                vTempRecord = ADestJGTable.Locate(AMasterFKFieldName + ";JGID", vKeyValues);
                if (vTempRecord == null)
                {
                    vTempRecord = ADestJGTable.NewRecord();
                    vTempRecord.SetAsInteger(AMasterFKFieldName, AMasterFKFieldKeyValue);
                    vTempRecord.SetAsInteger("JGID", AJGRecord.EvalExpr("~JGID.OrgPID").AsInteger);
                    ADestJGTable.Append(vTempRecord);
                }
                if (ASrcJGTable != null)
                    vSubRecord = ASrcJGTable.Locate("JGID", vTempRecord.GetAsInteger("JGID"));
                // A source row with NeedGather set skips the re-sum at that level, leaving the
                // row's existing value; the climb still continues.
                if ((ASrcJGTable == null) || (vSubRecord == null) || !vSubRecord.GetAsBoolean("NeedGather"))
                    ReCalcJGMJField_Update(vTempRecord, ADestJGTable, AMasterFKFieldName, AMasterFKFieldKeyValue);
                UpdateParentJGMJField(ASrcJGTable, ADestJGTable, vTempRecord, ADetailTableName, AMasterFKFieldName, AMasterFKFieldKeyValue);
            }
        }

        // 主题为计划或统计的执行段，需要同时计算目标表重新统计公司机构明细表的建安完工量字段时用
        public static void ReCalcJGMJField(IGSPTable ASourceJGTable, IGSPTable ATargetJGTable, string AMasterFKName, string ADetailTableName, int ACurBillID)
        {
            // Entry point: every target row of bill ACurBillID whose org has an XMID starts a
            // climb. A parent shared by several projects is re-summed once per project, each time
            // fully from its children.
            IGSPRecordList vRecList = ATargetJGTable.CreateRecordList(
                string.Format("not (~JGID.XMID is Null) and ({0} = {1})", AMasterFKName, ACurBillID), null);
            for (int I = 0; I < vRecList.Count; I++)
            {
                UpdateParentJGMJField(ASourceJGTable, ATargetJGTable, vRecList[I], ADetailTableName, AMasterFKName, ACurBillID);
            }
        }
        #endregion

        #region 进度计划统计上报的下级公司无权限的情况下的处理的代码
        // 先直属
        private static void ReCalcJGJEFields_Update(IGSPRecord ADestRecord, IGSPTable ADestJGTable, string AMasterFKFieldName, string AUpdateFieldName, int AMasterFKFieldKeyValue)
        {
            // Same direct-children sum as for JZMJ, for the field named by AUpdateFieldName.
            ADestRecord.SetAsFloat(AUpdateFieldName, ADestRecord.EvalExpr(String.Format("{0}.{1}[(~JGID.OrgPID=?JGID) and ({2})].SUM",
                ADestJGTable.Name, AUpdateFieldName, AMasterFKFieldName + "=" + AMasterFKFieldKeyValue.ToString())).AsFloat);
        }

        /// <summary>
        /// Same climb as UpdateParentJGMJField for field AUpdateFieldName. Project-level rows sum
        /// the detail field named "SR" plus that name, e.g. X reads SRX. The top node sums only its
        /// direct children and does not re-sum the project rows under it.
        /// </summary>
        private static void UpdateParentJGMJJEFields(IGSPTable ASrcJGTable, IGSPTable ADestJGTable, IGSPRecord AJGRecord, string ADetailTableName, string AMasterFKFieldName, string AUpdateFieldName, int AMasterFKFieldKeyValue)
        {
            IGSPRecord vParentRecord = null;
            IGSPRecord vDestRecord = null;
            IGSPRecord vSubRecord = null;
            bool vNeedGatherParent = false;
            object[] vKeyValues = new object[2];

            vNeedGatherParent = false;
            vParentRecord = AJGRecord.GetMasterRecord("~JGID");
            if (vParentRecord == null)
                return;
            // 如果不为空，直接汇总，如果为空，并且有上级单位，进入继续汇总的流程，否则就是都没有
            if (!vParentRecord.GetIsNull("XMID"))
            {
                AJGRecord.SetAsFloat(AUpdateFieldName, AJGRecord.Table.EvalExpr(String.Format("{0}.{1}[(OrgID = {2}) and ({3})].SUM",
                    ADetailTableName, "SR" + AUpdateFieldName, AJGRecord.GetAsString("JGID"), AMasterFKFieldName + "=" + AMasterFKFieldKeyValue.ToString())).AsFloat);
                vNeedGatherParent = !vParentRecord.GetIsNull("OrgPID");
            }
            else if (vParentRecord.GetIsNull("OrgPID"))  // 收缩点上级公司为空,必须更新收缩点直接下级单位工程
            {
                ReCalcJGJEFields_Update(AJGRecord, ADestJGTable, AMasterFKFieldName, AUpdateFieldName, AMasterFKFieldKeyValue);
            }
            else
                vNeedGatherParent = true;

            if (vNeedGatherParent)
            {
                vKeyValues[0] = AMasterFKFieldKeyValue;
                vKeyValues[1] = AJGRecord.EvalExpr("~JGID.OrgPID").AsInteger;

                vSubRecord = ADestJGTable.Locate(AMasterFKFieldName + ";JGID", vKeyValues);
                if (vSubRecord == null)
                {
                    vSubRecord = ADestJGTable.NewRecord();
                    vSubRecord.SetAsInteger(AMasterFKFieldName, AMasterFKFieldKeyValue);
                    vSubRecord.SetAsInteger("JGID", AJGRecord.EvalExpr("~JGID.OrgPID").AsInteger);
                    ADestJGTable.Append(vSubRecord);
                }
                if (ASrcJGTable != null)
                    vDestRecord = ASrcJGTable.Locate("JGID", vSubRecord.GetAsInteger("JGID"));
                if ((ASrcJGTable == null) || (vDestRecord == null) || !vDestRecord.GetAsBoolean("NeedGather"))
                    ReCalcJGJEFields_Update(vSubRecord, ADestJGTable, AMasterFKFieldName, AUpdateFieldName, AMasterFKFieldKeyValue);
                UpdateParentJGMJJEFields(ASrcJGTable, ADestJGTable, vSubRecord, ADetailTableName, AMasterFKFieldName, AUpdateFieldName, AMasterFKFieldKeyValue);
            }
        }

        // 重新计算计划管理表中的建安面积和完成产值
        public static void ReCalcJGJEFields(IGSPTable ASourceJGTable, IGSPTable ATargetJGTable, string AJGMXJEFields, string AMasterFKName, string ADetailTableName, int ACurBillID)
        {
            IGSPRecordList vRecList;
            string[] vJGMXJEFields = AJGMXJEFields.Split(';');
            // For each project-level row of the bill, each field in the semicolon list runs its
            // own full climb.
            vRecList = ATargetJGTable.CreateRecordList(string.Format("not (~JGID.XMID is Null) and ({0})", AMasterFKName + "=" + ACurBillID.ToString()), null);
            for (int I = 0; I < vRecList.Count; I++)
            {
                for (int J = 0; J < vJGMXJEFields.Length; J++)
                {
                    UpdateParentJGMJJEFields(ASourceJGTable, ATargetJGTable, vRecList[I], ADetailTableName, AMasterFKName, vJGMXJEFields[J], ACurBillID);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns this row's OrgID if CanSB is set. Otherwise it returns the largest OrgID among
        /// OrgShow rows matching IsParentRecord with CanSB, or else the smallest among those
        /// matching IsChildRecord with CanSB. If none match, it returns an empty string.
        /// </summary>
        public static string GetCanSBOrgID(IGSPRecord ACurRecord)
        {
            string vCanSBOrgID = "";
            if (ACurRecord.GetAsBoolean("CanSB"))
                vCanSBOrgID = ACurRecord.GetAsString("OrgID");
            else if (ACurRecord.EvalExpr("OrgShow.OrgID[IsParentRecord(OrgPID, ?OrgID) and CanSB].Exist").AsBoolean)
                vCanSBOrgID = ACurRecord.EvalExpr("OrgShow.OrgID[IsParentRecord(OrgPID, ?OrgID) and CanSB].Max").AsString;
            else if (ACurRecord.EvalExpr("OrgShow.OrgID[IsChildRecord(OrgPID, ?OrgID) and CanSB].Exist").AsBoolean)
                vCanSBOrgID = ACurRecord.EvalExpr("OrgShow.OrgID[IsChildRecord(OrgPID, ?OrgID) and CanSB].Min").AsString;
            return vCanSBOrgID;
        }
    }
}
