/*
 * Builds and maintains the detail rows of plan bills for a statistics cycle. The bills come in a
 * month variant and a quarter variant. The base class derives every table name from
 * GetMasterTableName: it appends _MX, _JGMX and _CZMX. It keeps the current bill ID in the PKID
 * value of the CurState property table. It sets Visible on OrgShow rows for the bill's BZJGID and
 * copies the visible orgs into the _JGMX table. Field triggers on _MX roll changed amounts up into
 * _JGMX rows and then up through parent orgs. ModelProvider, ModuleContext and CurrentBill must be
 * set before the methods that read them are called.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    /// <summary>
    /// 进度计划/施工量统计周期策略基类（目前包括月度统计周期）实现类
    /// </summary>
    public abstract class GEPSSCTJZQStrategy
    {
        /// <summary>
        /// Formatted as table, field, master key field and key value, then evaluated on a parent
        /// _JGMX record. It sums the field over the rows of the same bill whose JGID has that
        /// record's JGID as OrgPID.
        /// </summary>
        private const string cSQL_CalcSumJE = "{0}.{1}[(~JGID.OrgPID=?JGID) and ({2} = {3})].SUM";
        /// <summary>
        /// Formatted as detail table, field, XMID value and an extra condition. It sums the field
        /// over detail rows whose DWGCID record has that XMID.
        /// </summary>
        private const string cSQL_CalcSumValueByXMID = "{0}.{1}[(~DWGCID.XMID={2}) and ({3})].SUM";
        /// <summary>
        /// Holds CurState.PKID from DoBeforeSyncModuleModel until DoAfterSyncModuleModel writes it
        /// back.
        /// </summary>
        private int _PKID;

        /// <summary>
        /// 取得是否周期主要模式
        /// </summary>
        protected abstract bool GetCZQFZYMode();
        /// <summary>
        /// 取得编委态及工程任务的计算字段
        /// </summary>
        protected abstract string GetBWGCFields();
        /// <summary>
        /// 取得工程任务进度的计算字段
        /// </summary>
        protected abstract string GetGCZTFields();
        /// <summary>
        /// 取得统计周期字段名
        /// </summary>
        protected abstract string GetTJZQFieldName();

        #region GEPSSCTJZQStrategy 接口方法
        /// <summary>统计频率</summary>
        public abstract GEPSTJZQFS GetTJFS();
        /// <summary>根据统计周期取得统计日期</summary>
        public abstract DateTime GetTJRQ();

        /// <summary>
        /// The names of the _MX, _JGMX and _CZMX tables are built from this name, so "SC_YDSCJH"
        /// yields "SC_YDSCJH_MX".
        /// </summary>
        public abstract string GetMasterTableName();

        public abstract string GetJGMXJEFields();
        public abstract string GetMXUpdateFields();
        /// <summary>
        /// Gives a semicolon-separated list of detail fields. GetListenSRJEFields returns this list
        /// when the CZQFZY mode is off, and triggers are then attached to each field.
        /// </summary>
        public abstract string GetMXSRJEFields();

        public abstract bool CanSave();

        public abstract string GetConfigPath();
        #endregion

        #region 自定义函数

        /// <summary>模型提供者</summary>
        public GSPModelProvider ModelProvider { get; set; }

        /// <summary>设置概要视图模块上下文信息</summary>
        public IGEPSModuleContext ModuleContext { get; set; }

        /// <summary>当前编辑的概要视图单据</summary>
        public IGEPSBill CurrentBill { get; set; }

        /// <summary>概要相关模型</summary>
        public IGSPModel Model { get { return (ModelProvider != null) ? ModelProvider.ModelIntf : null; } }

        /// <summary>
        /// 更新进度计划量所属上级机构金额字段
        /// </summary>
        /// <param name="AJGTable">据实统计总金额机构表</param>
        /// <param name="AJGRecord">已经更新过机构金额的据实统计总金额机构记录</param>
        /// <param name="AMasterFKFieldName">概要表主键字段名</param>
        /// <param name="AUpdateFieldName">更新字段名</param>
        /// <param name="AMasterFKFieldKeyValue">概要表主键值</param>
        /// <remarks>目前主要用于（月度进度计划，阶段进度计划，施工量统计月度/阶段）据实统计总金额更新</remarks>
        private void UpdateParentJGMJJEFields(IGSPTable AJGTable, IGSPRecord AJGRecord, string AMasterFKFieldName, string AUpdateFieldName, int AMasterFKFieldKeyValue)
        {
            // The recursion stops at an org that has no OrgPID, which is the top of the org chain.
            if (AJGRecord.EvalExpr("~JGID.OrgPID").IsNull) return;
            // Locate takes the compound key "masterFK;JGID" with its values in the same order.
            IGSPRecord parentRecord = AJGTable.Locate(AMasterFKFieldName + ";JGID", new object[] { AMasterFKFieldKeyValue, AJGRecord.EvalExpr("~JGID.OrgPID").AsInteger });
            if (parentRecord == null) return;
            // The parent's field becomes the sum over its direct children within the same bill, so
            // any earlier value of the parent's field is overwritten.
            parentRecord.SetAsFloat(AUpdateFieldName, parentRecord.EvalExpr(string.Format(cSQL_CalcSumJE, AJGTable.Name, AUpdateFieldName, AMasterFKFieldName, AMasterFKFieldKeyValue)).AsFloat);
            // Walks upward one level per call. For a chain 1→2→3, updating org 3 recomputes 2,
            // then 1, and stops because org 1 has no OrgPID.
            UpdateParentJGMJJEFields(AJGTable, parentRecord, AMasterFKFieldName, AUpdateFieldName, AMasterFKFieldKeyValue);
        }
        /// <summary>
        /// 修改据实统计后强屏统计周期项目机构
        /// </summary>
        /// <param name="AField">强屏完成周期数量的字段</param>
        /// <param name="AIsExprUpdate">是否是表达式修改完成周期数量</param>
        private void DoAfterUpdateDetailTableCZFields(IGSPField AField, bool AIsExprUpdate)
        {
            // Runs after a listened _MX field changes and pushes the new total into the org's
            // _JGMX row.
            IGSPTable jgTable = Model.TableByName(GetDetailJGTableName());
            IGSPTable orgShowTable = Model.TableByName("OrgShow");
            int orgID = AField.Record.GetAsInteger("OrgID");
            IGSPRecord jgMXRecord = jgTable.Locate("BillID;JGID", new object[] { CurrentBill.ID, orgID });
            // If the detail row's OrgID has no _JGMX row for this bill, nothing is rolled up.
            if (jgMXRecord == null) return;

            // Turns a detail field name into the org field name by removing every "SR": "SRJE"
            // becomes "JE" and "SRJE2" becomes "JE2". Listened fields without "SR", such as "JZMJ"
            // and "JE", keep their name.
            string updateFieldName = AField.FieldName.Replace("SR", "");
            // The org value is the sum of the changed field over all of this bill's detail rows
            // whose DWGCID has the same XMID, not just the one edited row.
            jgMXRecord.SetAsFloat(updateFieldName, AField.Record.EvalExpr(string.Format(cSQL_CalcSumValueByXMID,
                GetDetailTableName(), AField.FieldName, AField.Record.GetAsInteger("XMID"), GetMasterFKName() + "=" + CurrentBill.ID.ToString())).AsFloat);
            UpdateParentJGMJJEFields(jgTable, jgMXRecord, GetMasterFKName(), updateFieldName, CurrentBill.ID);
        }
        /// <summary>
        /// 修改进度计划责任人后需要修改其他无责机构责任人
        /// </summary>
        /// <param name="AField">进度计划责任人字段</param>
        /// <param name="AIsExprUpdate">是否是表达式修改责任人</param>
        private void DoAfterUpdateFZR(IGSPField AField, bool AIsExprUpdate)
        {
            string MasterFKName = GetMasterFKName();
            IGSPRecord masterRecord = CurrentBill.DataRecord;
            // Collects every master-table record under the same DJID record as the edited bill.
            var djjhRecords = masterRecord.GetMasterRecord("~DJID").GetDetailRecords(GetMasterTableName());
            for (int i = 0; i < djjhRecords.Count; i++)
            {
                // The edited bill is skipped; every sibling bill gets the new FZR.
                if (djjhRecords[i].GetAsInteger(MasterFKName) == masterRecord.GetAsInteger(MasterFKName)) continue;
                djjhRecords[i].SetAsString("FZR", AField.AsString);
            }
        }
        /// <summary>
        /// After-insert handler for _CZMX. It finds the _CZMX foreign key into _MX from the schema,
        /// then copies XMID and OrgID from that parent detail row, each only where the inserted
        /// record has that field.
        /// </summary>
        private void UpdateCZMXRecord(IGSPRecord ARecord)
        {
            string detailForeignKeyName = ((IGSPFieldSchema)Model.TableByName(GetCZMXTableName()).TableSchema.FindForeignKey(GetDetailTableName())).FieldName;
            IGSPRecord normalMXRecord = ARecord.GetMasterRecord(string.Format("~{0}", detailForeignKeyName));
            if (ARecord.FindField("XMID") != null)
                ARecord.SetAsInteger("XMID", normalMXRecord.GetAsInteger("XMID"));
            if (ARecord.FindField("OrgID") != null)
                ARecord.SetAsInteger("OrgID", normalMXRecord.GetAsInteger("OrgID"));
        }

        /// <summary>
        /// Accepts a DWGC when its JGRQ is null or falls after the cycle date. Then comes the scope
        /// check. In an EntProject context, XMID must equal EntID. Otherwise option JHTJHZFS
        /// decides: 2 accepts all, 1 accepts only rows whose IsChildProject is false, and any other
        /// value rejects. For example, with JHTJHZFS=1 a child project is rejected.
        /// </summary>
        protected virtual bool CanAddDWGC(IGSPRecord AMasterRecord, IGSPRecord ADWGCRecord)
        {
            bool res = true;
            DateTime tjrq = GetTJRQ();
            DateTime dwgcJGRQ = DateTime.FromOADate(ADWGCRecord.GetAsFloat("JGRQ"));
            res = ADWGCRecord.GetIsNull("JGRQ") || tjrq < dwgcJGRQ;
            res = res && ((ModuleContext.EntProject &&
                ADWGCRecord.GetAsInteger("XMID") == ModuleContext.EntID) || 
                (!ModuleContext.EntProject && 
                (GEPSClientRuntime.Session.SystemOption.GetAsInteger("JHTJHZFS") == 2 ||
                (GEPSClientRuntime.Session.SystemOption.GetAsInteger("JHTJHZFS") == 1 && !ADWGCRecord.GetAsBoolean("IsChildProject")))));
            return res;
        }

        /// <summary>
        /// AddDefaultDetail reads Count from this result, so a strategy that uses AddDefaultDetail
        /// supplies a list here. GEPSSCJHStrategy does so.
        /// </summary>
        protected virtual IGSPRecordList GetAvalibleDWGCList()
        {
            return null;
        }

        protected virtual string GetListenSRJEFields()
        {
            // The same list drives both AttachMJCZTriggers and DetachMJCZTriggers, so detach
            // matches attach only while the CZQFZY option stays unchanged.
            return !GetCZQFZYMode() ? GetMXSRJEFields() : "JZMJ;JE";
        }
        #endregion

        public string GetGCZTRQFilter()
        {
            // With primary key "ID" and DJID 12, the result is "~ID.DJID=12". CanSave passes it to
            // CheckJHGCZT.
            string pkfield = CurrentBill.DataRecord.Table.TableSchema.PrimaryKey;
            return string.Format("~{0}.DJID={1}", pkfield, CurrentBill.DJID);
        }

        /// <summary>取得当前统计周期编辑的年份</summary>
        public virtual int GetNF()
        {
            // Gives 0 when no bill is loaded.
            if (CurrentBill == null) return 0;
            return CurrentBill.DataRecord.GetAsInteger("NF");
        }

        /// <summary>取得当前统计周期编辑的月份/季度</summary>
        public int GetZQ()
        {
            // Gives 0 when there is no bill or the strategy names no cycle field.
            if (CurrentBill != null && !String.IsNullOrEmpty(GetTJZQFieldName()))
                return CurrentBill.DataRecord.GetAsInteger(GetTJZQFieldName());
            return 0;
        }

        /// <summary>取得当前统计周期明细表与概要表连接的外键字段名</summary>
        public string GetMasterFKName()
        {
            // Reads the foreign key that the detail table's schema declares toward the master
            // table.
            return ((IGSPFieldSchema)Model.TableByName(GetDetailTableName()).TableSchema.FindForeignKey(GetMasterTableName())).FieldName;
        }

        /// <summary>取得计划单明细表名</summary>
        public string GetDetailTableName()
        {
            return GetMasterTableName() + "_MX";
        }

        /// <summary>取得计划单机构明细表名</summary>
        public string GetDetailJGTableName()
        {
            return GetMasterTableName() + "_JGMX";
        }

        /// <summary>取得强度明细表名</summary>
        public string GetCZMXTableName()
        {
            return GetMasterTableName() + "_CZMX";
        }

        /// <summary>取得计划单成本明细表中统计计算字段</summary>
        public virtual string GetHZCZMXJEFields()
        {
            // The quarter strategy overrides this with "JE1;JE2;JE3".
            return "JE";
        }

        /// <summary>
        /// The default returns false and leaves ANF and ATJZQ unchanged.
        /// </summary>
        public virtual bool SelectCycle(ref int ANF, ref int ATJZQ, IGEPSModule AModule)
        {
            return false;
        } //通过对话框选择统计年月 / 统计年季(用于周期计划单维护模块使用)

        #region DoRefreshModel
        /// <summary>增加默认明细记录</summary>
        public virtual void AddDefaultDetail(IGSPRecord AMasterRecord, IGSPTable ADetailTable)
        {
            IGSPTable detailTable = ADetailTable;
#region 概要图明细部分
            // New rows are collected first and then inserted in one BatchInsertRecord call.
            IGSPRecordList defaultMXRecords = GEPSUtils.CreateRecordList();
            IGSPRecordList dwgcRecords = GetAvalibleDWGCList();

            for (int i = 0; i < dwgcRecords.Count; ++i)
            {
                IGSPRecord dwgcRecord = dwgcRecords[i];
                // Each DWGC that passes CanAddDWGC gets one detail row carrying the bill key,
                // DWGCID and a copy of its JZMJ.
                if (!CanAddDWGC(AMasterRecord, dwgcRecord))
                    continue;
                IGSPRecord newRecord = detailTable.NewRecord();
                newRecord.SetAsInteger(GetMasterFKName(), AMasterRecord.ID);
                newRecord.SetAsInteger("DWGCID", dwgcRecord.ID);
                newRecord.SetAsFloat("JZMJ", dwgcRecord.GetAsFloat("JZMJ"));
                defaultMXRecords.Add(newRecord);
            }
           Model.BatchInsertRecord(defaultMXRecords, null);
#endregion

#region 据实统计部分
            // PKID becomes the bill ID, or -1 when there is no bill or it is empty.
            IGSPPropTable p = Model.TableByName("CurState") as IGSPPropTable;
            if (CurrentBill != null && !CurrentBill.IsEmpty)
                p.SetAsInteger("PKID", CurrentBill.ID);
            else
                p.SetAsInteger("PKID", -1);
            int orgID;
            if (CurrentBill != null && !CurrentBill.IsEmpty && CurrentBill.XTDJRecord != null)
                orgID = CurrentBill.XTDJRecord.GetAsInteger("BZJGID");
            else
                orgID = -1;
            // Marks an OrgShow row visible in two cases. The first is a row that is orgID or lies
            // below it, provided that row or a row under it has children. The second is a row that
            // is an ancestor of orgID.
            Model.ExecuteSQL(string.Format(
@" Update OrgShow Set Visible =   
        ((IsChildRecord(OrgPID, {0}) or (OrgID = {0})) and OrgShow.OrgID[(IsChildRecord(OrgPID, ?OrgID) or (OrgID = ?OrgID)) and HasChildren].Exist) 
        or IsParentRecord(OrgPID, {0}) 
", orgID, GetDetailTableName()), false);

            IGSPTable jgTable = Model.TableByName(GetDetailJGTableName());
            IGSPTable jgSMTable = Model.TableByName("OrgShow");
            // Selects visible orgs whose XMID appears in the detail table, or that have a
            // descendant with such an XMID. Orgs that already have a _JGMX row for this bill are
            // left out, so repeated calls add only missing orgs.
            IGSPRecordList jgRecords = jgSMTable.CreateRecordList(string.Format(
                @" Visible and ((XMID in {0}.XMID[]) or OrgShow.OrgID[IsChildRecord(OrgPID, ?OrgID) and (XMID in {0}.XMID[])].Exist)
   and not {1}.ID[(BillID = {2}) and (JGID = ?OrgID)].Exist ", GetDetailTableName(), GetDetailJGTableName(), CurrentBill.ID));
            if (jgRecords.Count > 0)
            {
                // Each new _JGMX row takes its JGID from the org's OrgID.
                GEPSClientUtils.CopyRecords(jgRecords, jgTable, "JGID=OrgID", null);
            }
            // The org totals are recomputed after the copy, so new and existing _JGMX rows match
            // the current details.
            GEPSSCJHTJUtils.ReCalcJGMJField(null, jgTable, GetMasterFKName(), GetDetailTableName(), CurrentBill.ID);
#endregion
        }

        /// <summary>
        /// 由于单位工程是独立于进度计划模型的模型，所以增加了单位工程之后需要同步修改对应的模型表
        /// </summary>
        /// <param name="ADWGCRecords">被加入进度计划的单位工程记录</param>
        private void SyncModelTablesAfterAddDWGC(IGSPRecordList ADWGCRecords)
        {
            object keyValue;
            IGSPTable orgExtTable = GEPSClientRuntime.Session.OrgTable;
            IGSPTable orgShowTable = Model.TableByName("OrgShow");
            for (int i = 0; i < ADWGCRecords.Count; ++i)
            {
                // Fetches the Org rows on the path between the DWGC's org and the module's org:
                // ancestors of the DWGC org that lie below the module org, plus both endpoints.
                IGSPRecordList orgRecordList = orgExtTable.ExecuteSQL(string.Format(
@" Select OrgID, XMID, DeployID, Name, Type, _LevelCode, _SeqNo  
 from Org  
 where (IsParentRecord(OrgPID, {0}) and IsChildRecord(OrgPID, {1})) or (OrgID = {0}) or (OrgID = {1}) 
", ADWGCRecords[i].GetAsInteger("OrgID"), ModuleContext.OrgID), false).CreateRecordList("");
                for (int j = 0; j < orgRecordList.Count; ++j)
                {
                    keyValue = orgRecordList[j].GetAsInteger("OrgID");
                    // Only orgs missing from OrgShow are appended, so DWGCs that share a path add
                    // each org once.
                    if (orgShowTable.Locate("OrgID", keyValue) == null)
                    {
                        IGSPRecord dstRecord = orgShowTable.NewRecord();
                        // The OrgShow record keeps the Org record's ID.
                        dstRecord.ID = orgRecordList[j].ID;
                        GEPSClientUtils.UpdateRecord(orgRecordList[j], dstRecord);
                        orgShowTable.Append(dstRecord);
                    }
                }
            }
            // Rebuilds parent links over all of OrgShow. Suppose the chain is 1→3→5, with 1 as the
            // module org and 5 as the DWGC org. Then 3 and 5 get their OrgPID copied, while 1's
            // parent is not in OrgShow, so its OrgPID becomes null and it becomes a root.
            for (int i = 0; i < orgShowTable.RecordCount; ++i)
            {
                IGSPRecord srcRecord = orgShowTable.GetRecords(i);
                keyValue = srcRecord.GetAsInteger("OrgID");
                IGSPRecord dstRecord = orgExtTable.Locate("OrgID", keyValue);
                if (dstRecord != null)
                {
                    keyValue = dstRecord.GetAsInteger("OrgPID");
                    if (orgShowTable.Locate("OrgID", keyValue) != null)
                        GEPSClientUtils.UpdateRecord(dstRecord, srcRecord, "OrgPID");
                    else
                        srcRecord.SetIsNull("OrgPID", true);
                }
            }
        }

        /// <summary>
        /// Does the same _JGMX fill and recalculation as the end of AddDefaultDetail.
        /// </summary>
        private void BuildJGDetailTable()
        {
            IGSPTable jgTable = Model.TableByName(GetDetailJGTableName());
            IGSPRecordList jgRecords = Model.TableByName("OrgShow").CreateRecordList(string.Format(
                @" Visible and ((XMID in {0}.XMID[]) or OrgShow.OrgID[IsChildRecord(OrgPID, ?OrgID) and (XMID in {0}.XMID[])].Exist)
   and not {1}.ID[(BillID = {2}) and (JGID = ?OrgID)].Exist ", GetDetailTableName(), GetDetailJGTableName(), CurrentBill.ID));
            if (jgRecords.Count > 0)
            {
                GEPSClientUtils.CopyRecords(jgRecords, jgTable, "JGID=OrgID", null);
            }
            GEPSSCJHTJUtils.ReCalcJGMJField(null, jgTable, GetMasterFKName(), GetDetailTableName(), CurrentBill.ID);
        }

        public virtual void AddNewDWGC(IGSPRecordList ADWGCRecords)
        {
            // OrgShow gains the new orgs first, so the visibility update and BuildJGDetailTable
            // can see them.
            SyncModelTablesAfterAddDWGC(ADWGCRecords);
            if (Model != null)
            {
                Model.ExecuteSQL(string.Format(
@" Update OrgShow Set Visible =   
        ((IsChildRecord(OrgPID, {0}) or (OrgID = {0})) and OrgShow.OrgID[(IsChildRecord(OrgPID, ?OrgID) or (OrgID = ?OrgID)) and HasChildren].Exist) 
        or IsParentRecord(OrgPID, {0}) 
", (CurrentBill != null && !CurrentBill.IsEmpty) ? CurrentBill.XTDJRecord.GetAsInteger("BZJGID") : -1, GetDetailTableName()), false);
            }
            BuildJGDetailTable();
        }
        #endregion

        #region 原生计划开出时修改单位工程数量，根据业态数量同步
        private void AttachMJCZTriggers()
        {
            //当修改后要处理的字段值有变化时触发事件
            string m = GetListenSRJEFields();
            // Attaches one after-update trigger on the detail table for each name in the semicolon
            // list. For example, "JZMJ;JE" attaches two.
            string[] fields = m.Split(new char[] { ';' });
            for (int i = 0; i < fields.Length; i++)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(Model.TableByName(GetDetailTableName()), fields[i], new TGSPAfterUpdateFieldHandler(DoAfterUpdateDetailTableCZFields), true, true);
            }
        }

        public virtual void AttachTriggers()
        {
            // A change to FZR on the master table copies the value to sibling bills through
            // DoAfterUpdateFZR.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(Model.TableByName(GetMasterTableName()), "FZR", new TGSPAfterUpdateFieldHandler(DoAfterUpdateFZR), true, true);
            AttachMJCZTriggers();
        }

        private void DetachMJCZTriggers()
        {
            string m = GetListenSRJEFields();
            string[] fields = m.Split(new char[] { ';' });
            for (int i = 0; i < fields.Length; i++)
            {
                // Mirrors AttachMJCZTriggers with the same field list and handler.
                TriggerInstaller.DetachAfterUpdateFieldTrigger(Model.TableByName(GetDetailTableName()), fields[i], new TGSPAfterUpdateFieldHandler(DoAfterUpdateDetailTableCZFields), true);
            }
        }

        public virtual void DetachTriggers()
        {
            // Removes what AttachTriggers added, in the same pairing.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(Model.TableByName(GetMasterTableName()), "FZR", new TGSPAfterUpdateFieldHandler(DoAfterUpdateFZR), true);
            DetachMJCZTriggers();
        }

        public virtual void AttachInTransTriggers()
        {
            if (!string.IsNullOrEmpty(GetCZMXTableName()))
            {
                // Inserted _CZMX rows get XMID and OrgID from their parent _MX row through
                // UpdateCZMXRecord.
                TriggerInstaller.AttachAfterInsertRecordTrigger(Model.TableByName(GetCZMXTableName()), new TGSPAfterInsertRecordHandler(UpdateCZMXRecord), true, true);
            }
        }
        #endregion

        public virtual void DoBillChange(IGSPRecord ARecord, DataState ADataState)
        {
            // The finally blocks end the command pause and the observer lock even when the SQL
            // throws, and they end them in reverse order of starting.
            Model.BeginPauseCommand();
            try
            {
                IGSPPropTable p = Model.TableByName("CurState") as IGSPPropTable;
                int orgID;
                if (ARecord != null)
                {
                    // PKID becomes the record's ID and visibility follows its BZJGID; with no
                    // record both are -1.
                    p.SetAsInteger("PKID", ARecord.ID);
                    orgID = ARecord.GetAsInteger("BZJGID");
                }
                else
                {
                    p.SetAsInteger("PKID", -1);
                    orgID = -1;
                }
                if (Model != null)
                {
                    Model.BeginLockObservers();
                    try
                    {
                        Model.ExecuteSQL(string.Format(
@" Update OrgShow Set Visible =   
        ((IsChildRecord(OrgPID, {0}) or (OrgID = {0})) and OrgShow.OrgID[(IsChildRecord(OrgPID, ?OrgID) or (OrgID = ?OrgID)) and HasChildren].Exist) 
        or IsParentRecord(OrgPID, {0}) 
", orgID, GetDetailTableName()), false);
                    }
                    finally
                    {
                        Model.EndLockObservers();
                    }
                }
            }
            finally
            {
                Model.EndPauseCommand();
            }
        }

        /// <summary>同步模型之前</summary>
        public virtual void DoBeforeSyncModuleModel(IGSPModel ASyncModel)
        {
            if (Model == null) return;
            IGSPPropTable p = Model.TableByName("CurState") as IGSPPropTable;
            // If PKID is 42 before the sync, DoAfterSyncModuleModel writes 42 back, whatever the
            // sync left there.
            _PKID = p.GetAsInteger("PKID");
        }

        /// <summary>同步模型之后</summary>
        public virtual void DoAfterSyncModuleModel()
        {
            if (Model == null) return;
            IGSPPropTable p = Model.TableByName("CurState") as IGSPPropTable;
            p.SetAsInteger("PKID", _PKID);
        }

        /// <summary>计划单维护模块增删改前判断并填概要的统计期号</summary>
        public virtual void DoBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert, int ATJZQ)
        {
            // Only the cycle field is written; ACanInsert and AIndex are left as they came.
            string fieldname = GetTJZQFieldName();
            if (!String.IsNullOrEmpty(fieldname))
                ARecord.SetAsInteger(fieldname, ATJZQ);
        }
    }

    /// <summary>
    /// Adds the DWGC source and the copying of previous-cycle status data after details are added,
    /// and bases CanSave on the status check.
    /// </summary>
    public abstract class GEPSSCJHStrategy : GEPSSCTJZQStrategy
    {
        /// <summary>取得进度计划前置单的编委态、完成状态和编委态关联工程字段名</summary>
        protected abstract void GetMXPrevFields(ref string ABWFieldName, ref string AZTFieldName, ref string AGCFieldName);

        //根据责任目标计划引用前置单的编委态数据
        private void SyncPrevTJDataAfterAddDWGC()
        {
            // Loads a separate sub-model filtered to the previous cycle and the bill's BZJGID. It
            // then copies data from each previous-cycle detail row onto the current bill's detail
            // row with the same DWGCID.
            int tjnf = 0, tjzq = 0;
            string fields = null;
            string BWFieldName = null;
            string ZTFieldName = null;
            string GCFieldName = null;
            object[] keyvalues = new object[] { null, null };
            GEPSSubModel model = new GEPSSubModel();
            try
            {
                model.PersistentValue = "MODULE.SC.COMMON.PrevTJData";
                //根据当前统计频率计算当前统计频率的上月最后一天的统计期号
                GEPSSCJHTJUtils.CalcPrevYDTJZQ(GetTJFS(), GetNF(), GetZQ(), ref tjnf, ref tjzq);
                // The year and period are passed as string parameters, and BZJGID is passed as an
                // integer.
                GEPSDBUtils.AddFilterParameter(model, "TJNF", tjnf.ToString(), GEPDataType.gedtString, true);
                GEPSDBUtils.AddFilterParameter(model, "TJZQ", tjzq.ToString(), GEPDataType.gedtString, true);
                GEPSDBUtils.AddIntegerFilterParameter(model, "BZJGID", CurrentBill.XTDJRecord.GetAsInteger("BZJGID"), true);
                model.Active();
                GetMXPrevFields(ref BWFieldName, ref ZTFieldName, ref GCFieldName);

                IGSPTable prevTJTable = model.TableByName("SC_YDSCTJ_MX");
                IGSPTable detailTable = Model.TableByName(GetDetailTableName());
                for (int i = 0; i < prevTJTable.RecordCount; ++i)
                {
                    keyvalues[0] = CurrentBill.ID;
                    keyvalues[1] = prevTJTable.GetRecords(i).GetAsInteger("DWGCID");
                    // Previous-cycle rows whose DWGCID has no detail row in this bill are skipped.
                    IGSPRecord sourceRecord = detailTable.Locate("BillID;DWGCID", keyvalues);
                    if (sourceRecord == null) continue;
                    //先把工程任务引用下来加载模型
                    if (!prevTJTable.GetRecords(i).GetIsNull("BYMBWGCID"))
                    {
                        GEPSClientUtils.SyncModuleModel(ModelProvider, ModelProvider.TableByName("ZY_SXZD"), prevTJTable.GetRecords(i).GetMasterRecord("~BYMBWGCID"), "SXID", true);
                    }
                    // The left side of each pair names the field on the current detail row. A
                    // status of 3 or 4 is copied as is, and 1 or 2 is written as 3. Any other
                    // status is not copied. In the month strategy, a status of 2 gives
                    // "SYMJHBW=BYSJDD;SYMGCZT=3;SYMBWGCID=BYMBWGCID".
                    if (prevTJTable.GetRecords(i).GetAsInteger("BYMGCZT") == 3
                        || prevTJTable.GetRecords(i).GetAsInteger("BYMGCZT") == 4)
                    {
                        fields = string.Format("{0}=BYSJDD;{1}=BYMGCZT;{2}=BYMBWGCID", BWFieldName, ZTFieldName, GCFieldName);
                    }
                    else if (prevTJTable.GetRecords(i).GetAsInteger("BYMGCZT") == 1
                        || prevTJTable.GetRecords(i).GetAsInteger("BYMGCZT") == 2)
                    {
                        fields = string.Format("{0}=BYSJDD;{1}={2};{3}=BYMBWGCID", BWFieldName, ZTFieldName, 3, GCFieldName);
                    }
                    else
                    {
                        fields = string.Format("{0}=BYSJDD;{1}=BYMBWGCID", BWFieldName, GCFieldName);
                    }
                    GEPSClientUtils.UpdateRecord(prevTJTable.GetRecords(i), sourceRecord, fields);
                }
            }
            finally
            {
                // The sub-model is disposed even when loading or copying throws.
                model.Dispose();
            }
        }

        protected override IGSPRecordList GetAvalibleDWGCList()
        {
            // Returns every XM_DWGC row; CanAddDWGC in AddDefaultDetail does the filtering.
            return Model.TableByName("XM_DWGC").CreateRecordList("");
        }
        public override void AddDefaultDetail(IGSPRecord AMasterRecord, IGSPTable ADetailTable)
        {
            base.AddDefaultDetail(AMasterRecord, ADetailTable);
            //因为明细记录中的引用字段需要等到打开进度计划操作模型之后才会引用到对应的工程任务模型
            //所以添加完明细之后重新引用前置表的编委态等信息到进度计划单明细
            SyncPrevTJDataAfterAddDWGC(); 
        }

        public override void AddNewDWGC(IGSPRecordList ADWGCRecords)
        {
            base.AddNewDWGC(ADWGCRecords);
            // Refreshes every detail row that has a previous-cycle match, not only the newly added
            // ones.
            SyncPrevTJDataAfterAddDWGC();
        }

        public override bool CanSave()
        {
            // Uses this strategy's status and BWGC field lists against the detail rows selected by
            // GetGCZTRQFilter.
            return GEPSSCJHTJUtils.CheckJHGCZT(Model, GetGCZTRQFilter(), GetDetailTableName(), GetGCZTFields(), GetBWGCFields());
        }
    }

    /// <summary>
    /// 月度进度计划统计周期策略类
    /// </summary>
    public class GEPSYDSCJHStrategy : GEPSSCJHStrategy
    {
        protected override void GetMXPrevFields(ref string ABWFieldName, ref string AZTFieldName, ref String AGCFieldName)
        {
            // Names the month fields that receive the previous-cycle values in
            // SyncPrevTJDataAfterAddDWGC.
            ABWFieldName = "SYMJHBW"; AZTFieldName = "SYMGCZT"; AGCFieldName = "SYMBWGCID";
        }

        protected override string GetGCZTFields()
        {
            return "SYMGCZT;BYMGCZT";
        }

        protected override string GetBWGCFields()
        {
            return "SYMBWGCID;BYMBWGCID";
        }

        protected override string GetTJZQFieldName()
        {
            return "YF";
        }

        protected override bool GetCZQFZYMode()
        {
            // When this option is on, the detail triggers listen on "JZMJ;JE" instead of "SRJE".
            return GEPSClientRuntime.Session.SystemOption.GetAsBoolean("YDSCJHCZQFZY");
        }

        public override string GetConfigPath()
        {
            return "MODULE.YDSCJH";
        }
        public override string GetMasterTableName()
        {
            return "SC_YDSCJH";
        }

        public override string GetMXUpdateFields()
        {
            // The status fields come first, followed by the SR fields from GetMXSRJEFields.
            return "SYMJHBW;SYMGCZT;SYMBWGCID;BYMJHBW;BYMGCZT;BYMBWGCID;" + GetMXSRJEFields();
        }

        public override string GetMXSRJEFields()
        {
            return "SRJE";
        }

        public override string GetJGMXJEFields()
        {
            return "JE";
        }

        public override GEPSTJZQFS GetTJFS()
        {
            return GEPSTJZQFS.zqY;
        }

        public override DateTime GetTJRQ()
        {
            // Day 1 of month YF in year NF is passed to EncodeJHTJZQ with zqY. That date is what
            // CanAddDWGC compares JGRQ against.
            return GEPSSCJHTJUtils.EncodeJHTJZQ(new DateTime(GetNF(), GetZQ(), 1), GEPSTJZQFS.zqY);
        }

        public override bool SelectCycle(ref int ANF, ref int ATJZQ, IGEPSModule AModule)
        {
            using (GEPSSelectCycleForm selCycleForm = new GEPSSelectCycleForm(null, AModule))
            {
                // The dialog proposes the month after the current one. The refs are set only when
                // the user confirms with OK.
                DateTime t = DateTime.Now.AddMonths(1);
                selCycleForm.Year = t.Year;
                selCycleForm.Month = t.Month;
                if (selCycleForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ANF = selCycleForm.Year;
                    ATJZQ = selCycleForm.Month;
                    return true;
                }
                else return false;
            }
        }
    }

    /// <summary>
    /// 季度进度计划统计周期策略
    /// </summary>
    public class GEPSJDSCJHStrategy : GEPSSCJHStrategy
    {
        protected override void GetMXPrevFields(ref string ABWFieldName, ref string AZTFieldName, ref String AGCFieldName)
        {
            ABWFieldName = "SJMJHBW"; AZTFieldName = "SJMGCZT"; AGCFieldName = "SJMBWGCID";
        }

        protected override string GetGCZTFields()
        {
            // The quarter strategy checks four status fields, while the month strategy checks two.
            return "SJMGCZT;GCZT1;GCZT2;BJMGCZT";
        }

        protected override string GetBWGCFields()
        {
            return "SJMBWGCID;BJMBWGCID";
        }

        protected override string GetTJZQFieldName()
        {
            return "JD";
        }

        protected override bool GetCZQFZYMode()
        {
            return GEPSClientRuntime.Session.SystemOption.GetAsBoolean("JDSCJHCZQFZY");
        }

        public override string GetConfigPath()
        {
            return "MODULE.JDSCJH";
        }

        public override string GetHZCZMXJEFields()
        {
            return "JE1;JE2;JE3";
        }

        public override string GetMasterTableName()
        {
            return "SC_JDSCJH";
        }

        public override string GetMXUpdateFields()
        {
            return "SJMJHBW;SJMGCZT;SJMBWGCID;JHBW1;GCZT1;JHBW2;GCZT2;BJMJHBW;BJMGCZT;BJMBWGCID;" + GetMXSRJEFields();
        }

        public override string GetMXSRJEFields()
        {
            // Through the "SR" removal, these fields roll up into JE1, JE2 and JE3, which match
            // GetJGMXJEFields.
            return "SRJE1;SRJE2;SRJE3";
        }

        public override string GetJGMXJEFields()
        {
            return "JE1;JE2;JE3";
        }

        public override GEPSTJZQFS GetTJFS()
        {
            return GEPSTJZQFS.zqJ;
        }

        public override DateTime GetTJRQ()
        {
            // Quarter Q maps to day 1 of month Q*3, so quarter 2 gives month 6.
            return GEPSSCJHTJUtils.EncodeJHTJZQ(new DateTime(GetNF(), GetZQ() * 3, 1), GEPSTJZQFS.zqJ);
        }

        public override bool SelectCycle(ref int ANF, ref int ATJZQ, IGEPSModule AModule)
        {
            using (GEPSSelectQuarterForm slctQuarterFrm = new GEPSSelectQuarterForm(null, AModule))
            {
                // The dialog proposes the quarter of the date three months ahead. From month 11
                // that date falls in month 2 of the next year, so the quarter is (2-1)/3+1=1.
                DateTime t = DateTime.Now.AddMonths(3);
                slctQuarterFrm.Year = t.Year;
                slctQuarterFrm.Quarter = (t.Month - 1) / 3 + 1;
                if (slctQuarterFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ANF = slctQuarterFrm.Year;
                    ATJZQ = slctQuarterFrm.Quarter;
                    return true;
                }
                else return false;
            }
        }
    }
}
