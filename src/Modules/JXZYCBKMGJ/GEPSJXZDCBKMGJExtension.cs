/*
 * Keeps the CBKMID field of two editable tables, a flat data table and a tree of LB rows linked
 * through JXLBPID, in step with two GJ tables that hold one override row per record for the
 * current organisation (BZJGID = OrgID). Once OnAfterLoadData has attached the field triggers, the
 * before-update trigger on an LB row saves its old CBKMID and CBKMMC. The after-update triggers
 * then write or delete the matching GJ row and pass the new value down to child LB rows and to
 * data rows that still carried the old value. The Reset methods copy values back from a snapshot
 * of the parent organisation that the GetParentData sub model loads. Every change ends with
 * BizModel.LogCommand.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.JXZYCBKMGJ
{/// <summary>
 /// 劳动工日.机械台班.单位直属企业成本科目信息扩展.
 /// </summary>
    public class GEPSJXZDCBKMGJExtension
    {
        #region const_values

        /// <summary>
        /// Filled as (key name, id list or id, OrgID); for example key JXID, id 12 and OrgID 5 give
        /// "(JXID = 12) and (BZJGID = 5)", so lookups and deletes only reach GJ rows of the current
        /// organisation.
        /// </summary>
        private const string CDeleteFilterExpr = "({0} in {1}) and (BZJGID = {2})";
        private const string CSelfRecordFilterExpr = "({0} = {1}) and (BZJGID = {2})";

        #endregion
        # region FOldValue
        /// <summary>
        /// Old CBKMID and CBKMMC of the LB row being changed, shared between the before-update
        /// trigger and the cascades; -1 stands for a null CBKMID in the comparisons.
        /// </summary>
        private int FOldCBKMID;
        private string FOldCBKMMC;
        #endregion
        #region protected_members

        /// <summary>
        /// References handed in by the constructor; the sub model supplies the parent
        /// organisation's snapshot tables to the Reset methods.
        /// </summary>
        private IGEPSModule _module;
        private GSPTable _tblData;
        private GSPTable _tblLB;
        private GEPSGrid _ggData;
        private GEPSGrid _ggLB;
        private GEPSSubModel _smGetParentData;

        /// <summary>
        /// Held in fields so that detaching uses the same delegate instance that was attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateDataCBKMIDHandler;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateLBCBKMIDHandler;
        private TGSPBeforeUpdateFieldHandler _DoBeforeUpdateLBCBKMIDHandler;
        #endregion

        #region 槽位名称

        /// <summary>
        /// Table and field names used to build lookups and filter strings; GJ tables are looked up
        /// by name in the module's BizModel.
        /// </summary>
        protected string GetDataGJTableName()
        {
            return "JX_JXKMGJ";
        }

        protected string GetDataKeyIDName()
        {
            return "JXID";
        }

        protected string GetDataTableName()
        {
            return "JX_JXZD";
        }

        protected string GetLBGJTableName()
        {
            return "JX_LBKMGJ";
        }

        protected string GetLBKeyIDName()
        {
            return "JXLBID";
        }

        protected string GetLBTableName()
        {
            return "JX_JXLBZD";
        }

        /// <summary>
        /// The "~"-prefixed name is passed to GetMasterRecord to reach an LB row's parent row,
        /// while JXLBPID below is used in filter text.
        /// </summary>
        protected string GetLBForeignKeyIDName()
        {
            return "~JXLBPID";
        }

        protected string GetLBPIDName()
        {
            return "JXLBPID";
        }

        #endregion

        /// <summary>
        /// Both resets make sure the parent snapshot is loaded before they work on the grid's
        /// selected rows.
        /// </summary>
        public void DataReset()
        {
            acReset_Executing_GetParentDataModel();
            ResetDataZDRecords();
        }

        public void LBReset()
        {
            acReset_Executing_GetParentDataModel();
            ResetLBZDRecords();
        }

        /// <summary>
        /// The sub model is loaded once, with OrgID as its integer filter parameter; while it stays
        /// active, later resets reuse the loaded snapshot.
        /// </summary>
        private void acReset_Executing_GetParentDataModel()
        {
            if (!_smGetParentData.Actived)
            {
                _smGetParentData.PersistentValue = string.Format("{0}.{1}", "Module.JXZYCBKMGJ", "GetParentData");
                _smGetParentData.Parameters.Clear();
                GEPSDBUtils.AddIntegerFilterParameter(_smGetParentData, "OrgID", _module.ModuleContext.OrgID, true);
                _smGetParentData.Active();
            }
        }

        /// <summary>
        /// Only stores references; no triggers are attached until OnAfterLoadData is called.
        /// </summary>
        public GEPSJXZDCBKMGJExtension(GSPTable ADataTable, GSPTable ALBTable, GEPSGrid ADataGrid, GEPSGrid ALBGrid, IGEPSModule AModule, GEPSSubModel AGetParentDataSubModel)
        {
            _tblData = ADataTable;
            _tblLB = ALBTable;
            _ggData = ADataGrid;
            _ggLB = ALBGrid;
            _module = AModule;
            _smGetParentData = AGetParentDataSubModel;
        }

        //数据.专业承包科目id.触发事件afterupdatefield
        private void DoAfterUpdateDataCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            // A data row's CBKMID changed: the GJ row is written only when the new value differs
            // from what its LB row gives; otherwise the check has already deleted the GJ row.
            if (DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(AField))
            {
                SyncGJTableAfterUpdate(AField, GetDataGJTableName(), GetDataKeyIDName());
            }
        }

        /// <summary>
        /// Looks up the current organisation's GJ row for the record's key; if one exists it is
        /// updated in place, otherwise a new one is appended. In both cases the source record is
        /// marked IsSelf, meaning its value is its own and not inherited.
        /// </summary>
        private void SyncGJTableAfterUpdate(IGSPField AField, string AGJTableName, string AKeyIDName)
        {
            IGSPTable dataGJTable = _module.BizModel.TableByName(AGJTableName);

            //查找gj表中是否有本地成本科目的记录。若有，修改gj表中相应记录的成本科目id。
            IGSPRecord recordGJ = dataGJTable.LocateEx(string.Format(CSelfRecordFilterExpr,
                AKeyIDName, AField.Record.GetAsInteger(AKeyIDName), _module.ModuleContext.OrgID));
            // An existing row is taken back from parent inheritance by clearing IsFromParentOrg; a
            // null CBKMID is copied as null, not as a number.
            if (recordGJ != null)
            {
                if (AField.IsNull)
                {
                    recordGJ.SetIsNull("CBKMID", true);
                }
                else
                {
                    recordGJ.SetAsInteger("CBKMID", AField.AsInteger);
                }
                recordGJ.SetAsBoolean(GetIsFromParentOrgFieldName(), false);
                AField.Record.SetAsBoolean("IsSelf", true);
                _module.BizModel.LogCommand();
                return;
            }

            //若gj表中没有本地成本科目的记录。则
            recordGJ = dataGJTable.NewRecord();
            recordGJ.SetAsInteger("BZJGID", _module.ModuleContext.OrgID);
            if (AField.IsNull)
            {
                recordGJ.SetIsNull("CBKMID", true);
            }
            else
            {
                recordGJ.SetAsInteger("CBKMID", AField.AsInteger);
            }
            recordGJ.SetAsInteger(AKeyIDName, AField.Record.GetAsInteger(AKeyIDName));
            dataGJTable.Append(recordGJ);
            AField.Record.SetAsBoolean("IsSelf", true);
            _module.BizModel.LogCommand();
        }

        private string GetIsFromParentOrgFieldName()
        {
            return "IsFromParentOrg";
        }

        private bool DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
        {
            // The LB row is found by the JXLBID that the data row carries. When the data row
            // repeats that row's own value, its GJ row is deleted and false stops the write.
            IGSPRecordList qsxmRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecord recordLB = GetLBTable().Locate(GetLBKeyIDName(),
                new object[] { AField.Record.GetAsInteger(GetLBKeyIDName()) });
            bool needDel = NeedDelGJRecordAfterUpdate(AField.Record, recordLB);
            if (needDel == true)
            {
                qsxmRecords.Add(AField.Record);
                DeleteDataGJRecords(qsxmRecords);
                return false;
            }
            else
            {
                return true;
            }
        }

        private void DeleteDataGJRecords(IGSPRecordList ADataGJRecords)
        {
            // GetIDs builds the id list for the "in" part of CDeleteFilterExpr; when no GJ row
            // matches, nothing is removed and nothing is logged.
            string dataIDs = GEPSCLHelper.GetIDs(ADataGJRecords, GetDataKeyIDName());
            IGSPRecordList dataGJRecords = GetDataGJTable().CreateRecordList(string.Format(CDeleteFilterExpr,
                GetDataKeyIDName(), dataIDs, _module.ModuleContext.OrgID));
            if (dataGJRecords.Count > 0)
            {
                _module.BizModel.ModelIntf.BatchRemoveRecord(dataGJRecords);
                _module.BizModel.LogCommand();
            }
        }

        private IGSPTable GetDataGJTable()
        {
            IGSPTable dataGJTable = _module.BizModel.TableByName(GetDataGJTableName());
            return dataGJTable;
        }

        /// <summary>
        /// True only when the LB row exists, holds its own value (IsSelf) and has the same CBKMID
        /// and CBKMMC as the record, so a separate GJ row would add nothing.
        /// </summary>
        private bool NeedDelGJRecordAfterUpdate(IGSPRecord ARecord, IGSPRecord ALBRecord)
        {
            if (ALBRecord != null && ALBRecord.GetAsBoolean("IsSelf")
                && ALBRecord.GetAsInteger("CBKMID") == ARecord.GetAsInteger("CBKMID")
                && ALBRecord.GetAsString(GetCBKMMCFieldName()) == ARecord.GetAsString(GetCBKMMCFieldName()))
            {
                return true;
            }
            return false;
        }

        private string GetCBKMMCFieldName()
        {
            return "CBKMMC";
        }

        private IGSPTable GetLBTable()
        {
            IGSPTable lbTable = _module.BizModel.TableByName(GetLBTableName());
            return lbTable;
        }

        //分部分项.专业承包科目id.触发事件afterupdatefield
        private void DoAfterUpdateLBCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            // An LB row changed: after its own GJ row, the new value is passed to the data rows
            // under it (JXLBID) and then down to its child LB rows.
            if (DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(AField) == true)
            {
                SyncGJTableAfterUpdate(AField, GetLBGJTableName(), GetLBKeyIDName());
            }
            SyncDataZDTable(AField, AField.Record.GetAsInteger(GetLBKeyIDName()), true);
            SyncLBZDTable(AField, true);
        }

        private void SyncLBZDTable(IGSPField AField, bool AIsUpdate)
        {
            // Child GJ rows whose CBKMMC and CBKMID now equal the edited row's are deleted first,
            // before the cascade starts.
            SyncLBZDTable_DelCBKMEqualRecords(AField.Record);

            if (_DoAfterUpdateLBCBKMIDHandler == null)
            {
                _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            // The trigger is detached while child rows are written, so those writes do not start
            // the handler again. It is re-attached in finally, even if the cascade throws.
            // On a reset the caller has already detached it for the whole run.
            if (AIsUpdate)
            {
                TriggerInstaller.DetachAfterUpdateFieldTrigger(_tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
            }
            try
            {
                SyncLBZDTable_UpdateChildLBRecord(AField.Record, AIsUpdate);
            }
            finally
            {
                if (AIsUpdate)
                {
                    TriggerInstaller.AttachAfterUpdateFieldTrigger(_tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
                }
            }
        }

        //分部分项.成本科目改变之前
        private void DoBeforeUpdateLBCBKMID(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            // Runs before the value changes, so FOldCBKMID and FOldCBKMMC hold what children and
            // data rows must match to be treated as inheriting.
            if (AField.IsNull)
            {
                FOldCBKMID = -1;
            }
            else
            {
                FOldCBKMID = AField.AsInteger;
            }
            FOldCBKMMC = AField.Record.GetAsString(GetCBKMMCFieldName());
        }

        private void SyncLBZDTable_UpdateChildLBRecord(IGSPRecord ALBRecord, bool AIsUpdate)
        {
            // Children are rows whose JXLBPID equals this row's JXLBID.
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(string.Format("{0}={1}",
                GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));

            for (int i = 0; i < childLBRecords.Count; i++)
            {
                // A child is treated as inheriting when its CBKMMC equals FOldCBKMMC and its
                // CBKMID equals FOldCBKMID, or both are null (-1 case). It then takes the new
                // CBKMID, gets IsSelf = AIsUpdate, passes the value to its data rows and recurses.
                // The FOld values stay the same at every depth.
                if (childLBRecords[i].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC)
                {
                    if (FOldCBKMID == childLBRecords[i].GetAsInteger("CBKMID")
                        || (FOldCBKMID == -1 && childLBRecords[i].GetIsNull("CBKMID")))
                    {
                        if (ALBRecord.GetIsNull("CBKMID"))
                        {
                            childLBRecords[i].SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            childLBRecords[i].SetAsInteger("CBKMID", ALBRecord.GetAsInteger("CBKMID"));
                        }
                        childLBRecords[i].SetAsBoolean("IsSelf", AIsUpdate);
                        _module.BizModel.LogCommand();
                        // The field passed is the top row's CBKMID field, whose value the child
                        // has just copied.
                        SyncDataZDTable(ALBRecord.FindField("CBKMID"), childLBRecords[i].GetAsInteger(GetLBKeyIDName()), AIsUpdate);
                        SyncLBZDTable_UpdateChildLBRecord(childLBRecords[i], AIsUpdate);
                        continue;
                    }
                }
                // On an edit, a child that kept a different, non-own value gets a GJ row flagged
                // as coming from the parent organisation.
                if (AIsUpdate && !childLBRecords[i].GetAsBoolean("IsSelf"))
                {
                    UpdateGJRecord(childLBRecords[i], GetLBGJTable(), GetLBKeyIDName());
                }
            }
        }

        protected string GetLBCBKMIDName()
        {
            return "CBKMID";
        }

        private void SyncLBZDTable_DelCBKMEqualRecords(IGSPRecord ALBRecord)
        {
            // Collects the children that now match the edited row so that their LB GJ rows are
            // deleted together.
            IGSPRecordList qsxmRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(string.Format("{0}={1}",
                GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));

            for (int i = 0; i < childLBRecords.Count; i++)
            {
                if (childLBRecords[i].GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName())
                    && childLBRecords[i].GetAsInteger("CBKMID") == ALBRecord.GetAsInteger("CBKMID"))
                {
                    qsxmRecords.Add(childLBRecords[i]);
                }
            }
            if (qsxmRecords.Count > 0)
            {
                DeleteLBGJRecords(qsxmRecords);
            }
        }

        private void SyncDataZDTable(IGSPField AField, int ALBKeyID, bool AIsUpdate)
        {
            // Data rows are selected by the LB key they carry, for example "(JXLBID=7)". On a
            // reset, every row that is not IsSelf is queued first so that its GJ row is deleted.
            IGSPRecordList dataRecords = GetDataTable().CreateRecordList(string.Format("({0}={1})", GetLBKeyIDName(), ALBKeyID));
            IGSPRecordList dataGJRecords = GSPEngine.Instance().CreateRecordList();
            if (!AIsUpdate)
            {
                SyncDataZDTable_GetDataGJRecords(dataRecords, dataGJRecords);
            }
            if (_DoAfterUpdateDataCBKMIDHandler == null)
            {
                _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            // The data trigger is detached while these rows are written, so the writes do not run
            // DoAfterUpdateDataCBKMID; finally attaches it again.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(_tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
            try
            {
                for (int i = 0; i < dataRecords.Count; i++)
                {
                    // Same inheritance test as for child LB rows: the row takes the new value and
                    // its GJ row is deleted right away.
                    if (dataRecords[i].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC)
                    {
                        if (FOldCBKMID == dataRecords[i].GetAsInteger("CBKMID")
                            || (FOldCBKMID == -1 && dataRecords[i].GetIsNull("CBKMID")))
                        {
                            if (AField.IsNull)
                            {
                                dataRecords[i].SetIsNull("CBKMID", true);
                            }
                            else
                            {
                                dataRecords[i].SetAsInteger("CBKMID", AField.AsInteger);
                            }
                            dataRecords[i].SetAsBoolean("IsSelf", AIsUpdate);
                            _module.BizModel.LogCommand();
                            dataGJRecords.Add(dataRecords[i]);
                            DeleteDataGJRecords(dataGJRecords);
                            continue;
                        }
                    }
                    if (AIsUpdate && !dataRecords[i].GetAsBoolean("IsSelf"))
                    {
                        UpdateGJRecord(dataRecords[i], GetDataGJTable(), GetDataKeyIDName());
                    }
                    // Deletes the GJ rows of every row queued so far; after a row whose GJ rows
                    // are already gone, the call finds nothing to remove.
                    if (dataGJRecords.Count > 0)
                    {
                        DeleteDataGJRecords(dataGJRecords);
                    }
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(_tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
            }
        }

        /// <summary>
        /// An existing GJ row for the key and organisation only gets IsFromParentOrg set and keeps
        /// its CBKMID; otherwise a new row copies the record's CBKMID (null stays null) and is
        /// flagged IsFromParentOrg.
        /// </summary>
        private void UpdateGJRecord(IGSPRecord ARecord, IGSPTable AGJTable, string AKeyIDName)
        {
            IGSPRecord recordGJ = AGJTable.LocateEx(string.Format(CSelfRecordFilterExpr, AKeyIDName,
                ARecord.GetAsInteger(AKeyIDName), _module.ModuleContext.OrgID));
            if (recordGJ != null)
            {
                recordGJ.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
                _module.BizModel.LogCommand();
                return;
            }

            recordGJ = AGJTable.NewRecord();
            recordGJ.SetAsInteger("BZJGID", _module.ModuleContext.OrgID);
            if (ARecord.GetIsNull("CBKMID"))
            {
                recordGJ.SetIsNull("CBKMID", true);
            }
            else
            {
                recordGJ.SetAsInteger("CBKMID", ARecord.GetAsInteger("CBKMID"));
            }
            recordGJ.SetAsInteger(AKeyIDName, ARecord.GetAsInteger(AKeyIDName));
            recordGJ.SetAsBoolean(GetIsFromParentOrgFieldName(), true);

            AGJTable.Append(recordGJ);
            _module.BizModel.LogCommand();
        }

        protected string GetDataCBKMIDName()
        {
            return "CBKMID";
        }

        private IGSPTable GetDataTable()
        {
            IGSPTable dataTable = _module.BizModel.TableByName(GetDataTableName());
            return dataTable;
        }

        private void SyncDataZDTable_GetDataGJRecords(IGSPRecordList ADataRecords, IGSPRecordList ADelRecords)
        {
            // Only rows without their own value (IsSelf false) are queued, so data rows whose
            // value is their own keep their GJ rows on a reset.
            for (int i = 0; i < ADataRecords.Count; i++)
            {
                if (!ADataRecords[i].GetAsBoolean("IsSelf"))
                {
                    ADelRecords.Add(ADataRecords[i]);
                }
            }
        }

        private bool DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
        {
            IGSPRecordList qsxmRecords = GSPEngine.Instance().CreateRecordList();
            // Compared with the parent LB row, found through the "~JXLBPID" master link; a
            // top-level row has no parent, so the GJ row is written.
            bool needDel = NeedDelGJRecordAfterUpdate(AField.Record, AField.Record.GetMasterRecord(GetLBForeignKeyIDName()));
            if (needDel == true)
            {
                qsxmRecords.Add(AField.Record);
                DeleteLBGJRecords(qsxmRecords);
                return false;
            }
            else
            {
                return true;
            }
        }

        private void DeleteLBGJRecords(IGSPRecordList ALBRecords)
        {
            string lbIDs = GEPSCLHelper.GetIDs(ALBRecords, GetLBKeyIDName());
            IGSPRecordList lbGJRecords = GetLBGJTable().CreateRecordList(string.Format(CDeleteFilterExpr,
                GetLBKeyIDName(), lbIDs, _module.ModuleContext.OrgID));
            if (lbGJRecords.Count > 0)
            {
                _module.BizModel.ModelIntf.BatchRemoveRecord(lbGJRecords);
                _module.BizModel.LogCommand();
            }
        }

        private IGSPTable GetLBGJTable()
        {
            IGSPTable lbGJTable = _module.BizModel.TableByName(GetLBGJTableName());
            return lbGJTable;
        }

        private void ResetLBZDRecords()
        {
            // Runs with the LB after-update trigger detached for the whole loop. Each selected row
            // found by JXLBID in the parent snapshot takes the snapshot's CBKMID with IsSelf
            // false. GJ rows that are no longer needed are collected in qsxmRecords and removed
            // together at the end.
            IGSPRecordList qsxmRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList resetRecords = _ggLB.GetSelectedRecords();
            if (_DoAfterUpdateLBCBKMIDHandler == null)
            {
                _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(_tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
            try
            {
                for (int i = 0; i < resetRecords.Count; i++)
                {
                    IGSPRecord parentRecord = GetParentLBTable().Locate(GetLBKeyIDName(),
                        new object[] { resetRecords[i].GetAsInteger(GetLBKeyIDName()) });
                    if (parentRecord != null)
                    {
                        // The values before the reset are saved so that the cascades below change
                        // only the descendants and data rows that carried them.
                        FOldCBKMID = resetRecords[i].GetAsInteger("CBKMID");
                        FOldCBKMMC = resetRecords[i].GetAsString(GetCBKMMCFieldName());
                        if (parentRecord.GetIsNull("CBKMID"))
                        {
                            resetRecords[i].SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            resetRecords[i].SetAsInteger("CBKMID", parentRecord.GetAsInteger("CBKMID"));
                        }
                        resetRecords[i].SetAsBoolean("IsSelf", false);
                        _module.BizModel.LogCommand();
                        //gj分部分项科目
                        if (!ResetLBZDRecords_IsEqualToLBPID(resetRecords[i], qsxmRecords))
                        {
                            UpdateGJRecord(resetRecords[i], GetLBGJTable(), GetLBKeyIDName());
                        }
                        //数据科目
                        SyncDataZDTable(resetRecords[i].FindField("CBKMID"), resetRecords[i].GetAsInteger(GetLBKeyIDName()), false);
                        SyncLBZDTable(resetRecords[i].FindField("CBKMID"), false);

                        //gj分部分项科目
                        ResetLBZDRecords_GetLBGJRecords(resetRecords[i], qsxmRecords);
                    }
                }
                if (qsxmRecords.Count > 0)
                {
                    DeleteLBGJRecords(qsxmRecords);
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(_tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
            }
        }

        private IGSPTable GetParentLBTable()
        {
            IGSPTable parentLBTable = _smGetParentData.TableByName(GetLBTableName());
            return parentLBTable;
        }

        /// <summary>
        /// True, and the row is added to ADelRecords, when there is no parent row, the parent has
        /// no own value, or the parent has the same CBKMID and CBKMMC.
        /// </summary>
        private bool ResetLBZDRecords_IsEqualToLBPID(IGSPRecord ALBRecord, IGSPRecordList ADelRecords)
        {

            IGSPRecord pidLBRecord = ALBRecord.GetMasterRecord(GetLBForeignKeyIDName());
            if (pidLBRecord == null || !pidLBRecord.GetAsBoolean("IsSelf") || (pidLBRecord.GetAsInteger("CBKMID") == ALBRecord.GetAsInteger("CBKMID")
                && pidLBRecord.GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName())))
            {
                ADelRecords.Add(ALBRecord);
                return true;
            }
            return false;
        }

        private void ResetLBZDRecords_GetLBGJRecords(IGSPRecord ALBRecord, IGSPRecordList ADelRecords)
        {
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(string.Format("{0}={1}",
                GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));
            for (int i = 0; i < childLBRecords.Count; i++)
            {
                if (!childLBRecords[i].GetAsBoolean("IsSelf"))
                {
                    ADelRecords.Add(childLBRecords[i]);
                }
                ResetLBZDRecords_GetLBGJRecords(childLBRecords[i], ADelRecords);
            }
        }

        private void ResetDataZDRecords()
        {
            // Only selected rows whose BZJGID differs from the current OrgID are reset; rows of
            // the current organisation are left as they are.
            IGSPRecordList qsxmRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList resetRecords = _ggData.GetSelectedRecords();
            for (int i = 0; i < resetRecords.Count; i++)
            {
                if (resetRecords[i].GetAsInteger("BZJGID") != _module.ModuleContext.OrgID)
                {
                    ResetDataZDRecords_ResetDataZDRecord(resetRecords[i]);
                    if (!ResetDataZDRecords_IsEqualToLB(resetRecords[i], qsxmRecords))
                    {
                        UpdateGJRecord(resetRecords[i], GetDataGJTable(), GetDataKeyIDName());
                    }
                }
            }
            if (qsxmRecords.Count > 0)
            {
                DeleteDataGJRecords(qsxmRecords);
            }
        }

        private void ResetDataZDRecords_ResetDataZDRecord(IGSPRecord ARecord)
        {
            // recordLB and recordDataParent come from the parent snapshot, and recordData is the
            // local LB row with the same JXLBID.
            IGSPRecord recordLB = GetParentLBTable().Locate(GetLBKeyIDName(), new object[] { ARecord.GetAsInteger(GetLBKeyIDName()) });
            IGSPRecord recordDataParent = GetParentDataTable().Locate(GetDataKeyIDName(), new object[] { ARecord.GetAsInteger(GetDataKeyIDName()) });
            IGSPRecord recordData = GetLBTable().Locate(GetLBKeyIDName(), new object[] { ARecord.GetAsInteger(GetLBKeyIDName()) });

            if (_DoAfterUpdateDataCBKMIDHandler == null)
            {
                _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(_tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
            try
            {
                // If the parent's data row had the same CBKMID as the parent's LB row, it followed
                // that row, so the local LB row's CBKMID and IsSelf are copied. Otherwise the
                // parent's data value is copied with IsSelf false. Nothing changes when either
                // snapshot row is missing.
                if (recordDataParent != null && recordLB != null)
                {
                    if (recordLB.GetAsInteger("CBKMID") == recordDataParent.GetAsInteger("CBKMID"))
                    {
                        if (recordData.GetIsNull("CBKMID"))
                        {
                            ARecord.SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            ARecord.SetAsInteger("CBKMID", recordData.GetAsInteger("CBKMID"));
                        }
                        ARecord.SetAsBoolean("IsSelf", recordData.GetAsBoolean("IsSelf"));
                    }
                    else
                    {
                        if (recordDataParent.GetIsNull("CBKMID"))
                        {
                            ARecord.SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            ARecord.SetAsInteger("CBKMID", recordDataParent.GetAsInteger("CBKMID"));
                        }
                        ARecord.SetAsBoolean("IsSelf", false);
                    }
                    _module.BizModel.LogCommand();
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(_tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
            }
        }

        /// <summary>
        /// The LB row is reached through the "~JXLBID" master link and then found again in the LB
        /// table by its id; the delete rule is the same as for LB rows and their parents.
        /// </summary>
        private bool ResetDataZDRecords_IsEqualToLB(IGSPRecord ADataRecord, IGSPRecordList ADelRecords)
        {
            IGSPRecord recordLB = null;

            IGSPRecord lbRecord = ADataRecord.GetMasterRecord("~" + GetLBKeyIDName());
            if (lbRecord != null)
            {
                recordLB = GetLBTable().Locate(GetLBKeyIDName(), new object[] { lbRecord.GetAsInteger(GetLBKeyIDName()) });
            }

            if (recordLB == null || !recordLB.GetAsBoolean("IsSelf") || (recordLB.GetAsInteger("CBKMID") == ADataRecord.GetAsInteger("CBKMID")
                && recordLB.GetAsString(GetCBKMMCFieldName()) == ADataRecord.GetAsString(GetCBKMMCFieldName())))
            {
                ADelRecords.Add(ADataRecord);
                return true;
            }
            return false;
        }

        private IGSPTable GetParentDataTable()
        {
            IGSPTable parentDataTable = _smGetParentData.TableByName(GetDataTableName());
            return parentDataTable;
        }

        /// <summary>
        /// Must be called after the data is loaded; until then no trigger is attached and field
        /// edits do not reach the GJ tables.
        /// </summary>
        public void OnAfterLoadData()
        {
            AddFieldTriggers();
        }

        #region trigger#region_ 1.trigger of tables_

        /// <summary>
        /// Creates each handler only if none exists yet, so handlers created earlier by the sync
        /// methods are kept.
        /// </summary>
        private void IniTriggers()
        {
            if (_DoAfterUpdateDataCBKMIDHandler == null)
            {
                _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            if (_DoAfterUpdateLBCBKMIDHandler == null)
            {
                _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBCBKMID);
            }
            if (_DoBeforeUpdateLBCBKMIDHandler == null)
            {
                _DoBeforeUpdateLBCBKMIDHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateLBCBKMID);
            }
        }

        protected void AddFieldTriggers()
        {
            // 绑定trigger触发方法
            IniTriggers();

            // Attaches the after-update triggers for the data and LB tables and the before-update
            // trigger for the LB table, all on the CBKMID field.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(_tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(_tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(_tblLB, GetLBCBKMIDName(), _DoBeforeUpdateLBCBKMIDHandler);
        }
        #endregion
    }
}
