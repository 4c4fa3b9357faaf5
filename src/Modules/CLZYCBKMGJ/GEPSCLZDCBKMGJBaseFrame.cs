/*
 * Ties a category tree (LBDetailFrame and its own sub-model) to a data grid over CL_CLZD and keeps
 * a CBKMID value per row consistent across both, plus one companion table for categories and one
 * for data rows, scoped by BZJGID to the current org. After-update triggers on the CBKMID columns
 * first copy CB_CBKMZD from the category model into BizModel, then delete or write the edited
 * row's companion record, then push the new value down to child categories and data rows that
 * still held the old value. A before-update trigger stores that old value in
 * FOldCBKMID/FOldCBKMMC, and the cascade compares against it. Two reset actions load
 * smGetParentData and copy its values back onto the selected rows. Save, cancel and change
 * detection also cover the category sub-model's separate command log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Helpers;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.CLZYCBKMGJ
{
    public class GEPSCLZDCBKMGJBaseFrame : GEPSModuleFrame
    {
        /// <summary>
        /// Arguments are key field name, ID list and org ID; for example ("CLLBID", ids, 7) gives
        /// "(CLLBID in ids) and (BZJGID = 7)", where ids is the text returned by
        /// GEPSCLHelper.GetIDs.
        /// </summary>
        private const string CDeleteFilterExpr = "({0} in {1}) and (BZJGID = {2})";
        /// <summary>
        /// Selects the companion record for one key in the current org; for example ("CLLBID", 12,
        /// 7) gives "(CLLBID = 12) and (BZJGID = 7)".
        /// </summary>
        private const string CSelfRecordFilterExpr = "({0} = {1}) and (BZJGID = {2})";
        #region Component Designer generated code
        /// <summary>
        /// CBKMID of a category before its edit, with -1 standing for null. The cascade treats a
        /// child whose CBKMID and CBKMMC equal FOldCBKMID/FOldCBKMMC as still inheriting from the
        /// edited category. DoBeforeUpdateLBCBKMID and ResetLBZDRecords set these fields.
        /// </summary>
        private int FOldCBKMID;
        private string FOldCBKMMC;
        /// <summary>
        /// Handler delegates are kept in fields so that detach and attach calls receive the same
        /// instances; IniTriggers fills any that are still null.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateDataCBKMIDHandler = null;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateLBCBKMIDHandler = null;
        private TGSPBeforeUpdateFieldHandler _DoBeforeUpdateLBCBKMIDHandler = null;
        private IContainer components;

        protected internal System.Windows.Forms.SplitContainer splitContainer1;
        protected internal GEPSCLZYCBKMGJ_LBDetailFrame LBDetailFrame;
        protected internal GEPSSubModel smGetParentData;
        protected internal GSPTable tblData;
        protected internal GSPView vwData;
        protected internal GEPSDataSource dsData;
        protected internal GSPAction acFocus;
        protected internal GEPSToolbarDock tbxDockData;
        protected internal GEPSToolBar tbxData;
        protected internal C1CommandLink c1btnFocus;
        protected internal C1CommandLink c1btnReset;
        protected internal C1Command c1CommandReset;
        protected internal GSPAction acReset;
        protected internal GEPSGrid ggData;
        protected internal C1Command c1CommandFocus;
        protected internal GSPViewProviderItem vpiData;
        private GSPDBParam gspdbCLLBIDParam;

        #endregion

        /// <summary>
        /// Only the designer controls are built here; the field triggers are attached later, in
        /// OnAfterLoadData.
        /// </summary>
        public GEPSCLZDCBKMGJBaseFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty virtual hook; InitializeComponent wires it to acFocus.Executing, so a derived
        /// frame supplies the locate behaviour.
        /// </summary>
        protected virtual void acFocus_Executing(object sender, EventArgs e)
        {
        }

        protected virtual void dLB_RecordChange(object sender, IGSPRecord ARecord, EventArgs e)
        {
        }

        protected virtual void dLB_RecordChanging(object sender, IGSPRecord AOldRecord, IGSPRecord ANewRecord, bool AllowChange, EventArgs e)
        {
        }

        /// <summary>
        /// This and the other name getters return null here, so every TableByName, Locate and
        /// filter string built from them depends on a derived frame overriding them.
        /// </summary>
        protected virtual string GetLBTableName()
        {
            return null;
        }

        protected virtual string GetLBKeyIDName()
        {
            return null;
        }

        protected virtual string GetDataKeyIDName()
        {
            return null;
        }

        protected virtual string GetDataGJTableName()
        {
            return null;
        }

        protected virtual string GetLBForeignKeyIDName()
        {
            return null;
        }

        protected virtual string GetLBGJTableName()
        {
            return null;
        }

        protected virtual string GetDataTableName()
        {
            return null;
        }

        protected virtual string GetLBPIDName()
        {
            return null;
        }

        /// <summary>
        /// Runs after a data row's CBKMID changes. CB_CBKMZD is synced first so that BizModel holds
        /// the current list. The row's companion record is then either removed, when the row equals
        /// its category, or written by SyncGJTableAfterUpdate.
        /// </summary>
        private void DoAfterUpdateDataCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            SyncCBKMZDTable();

            if (DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(AField))
            {
                SyncGJTableAfterUpdate(AField, GetDataGJTableName(), GetDataKeyIDName());
            }
        }

        /// <summary>
        /// Upserts the companion record for the edited row in the current org. An existing record
        /// takes the new CBKMID (or null) and has IsFromParentOrg cleared; otherwise a new record
        /// is appended with org, CBKMID and key. In both branches the edited row is marked IsSelf
        /// and the change is logged so it can be undone.
        /// </summary>
        private void SyncGJTableAfterUpdate(IGSPField AField, string AGJTableName, string AKeyIDName)
        {
            IGSPTable lGJTable = BizModel.TableByName(AGJTableName);
            IGSPRecord lGJRecord = lGJTable.LocateEx(string.Format(CSelfRecordFilterExpr, AKeyIDName, AField.Record.GetAsInteger(AKeyIDName), ModuleContext.OrgID));
            if (lGJRecord != null)
            {
                if (AField.IsNull)
                {
                    lGJRecord.SetIsNull("CBKMID", true);
                } 
                else
                {
                    lGJRecord.SetAsInteger("CBKMID", AField.AsInteger);
                }
                lGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), false);
                AField.Record.SetAsBoolean("IsSelf", true);
                BizModel.LogCommand();
            }
            else
            {
                lGJRecord = lGJTable.NewRecord();
                lGJRecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
                if (AField.IsNull)
                {
                    lGJRecord.SetIsNull("CBKMID", true);
                }
                else
                {
                    lGJRecord.SetAsInteger("CBKMID", AField.AsInteger);
                }
                lGJRecord.SetAsInteger(AKeyIDName, AField.Record.GetAsInteger(AKeyIDName));
                lGJTable.Append(lGJRecord);
                AField.Record.SetAsBoolean("IsSelf", true);
                BizModel.LogCommand();
            }
        }

        private string GetIsFromParentOrgFieldName()
        {
            return "IsFromParentOrg";
        }

        /// <summary>
        /// Copies the whole CB_CBKMZD table ("*" fields) from the category sub-model into BizModel
        /// as a standard-table sync.
        /// </summary>
        private void SyncCBKMZDTable()
        {
            GEPSClientUtils.SyncTable(GetLBGSPModel().TableByName("CB_CBKMZD"), BizModel.TableByName("CB_CBKMZD"), TSyncType.sytStandardTable, "*");
        }

        /// <summary>
        /// Returns false after deleting the row's companion record when the row now matches a
        /// category that is IsSelf; the caller then skips the upsert. For example, category IsSelf
        /// with 5/"A" and a row set to 5/"A" gives a delete and false; a row set to 6 gives true.
        /// </summary>
        private bool DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
        {
            IGSPRecordList lNeedDelGJRecords = GSPEngine.Instance().CreateRecordList();
            // The category is found by the row's category key in the category model; if none is
            // found, NeedDelGJRecordAfterUpdate returns false and the upsert runs.
            IGSPRecord lLBRecord = GetLBTable().Locate(GetLBKeyIDName(), AField.Record.GetAsInteger(GetLBKeyIDName()));
            bool lNeedDelGJRecord = NeedDelGJRecordAfterUpdate(AField.Record, lLBRecord);
            if (lNeedDelGJRecord)
            {
                lNeedDelGJRecords.Add(AField.Record);
                DeleteDataGJRecords(lNeedDelGJRecords);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes, in one batch, the companion records whose data key is among the given rows'
        /// keys, within the current org. One log entry is written only when something matched.
        /// </summary>
        private void DeleteDataGJRecords(IGSPRecordList ADataRecords)
        {
            string lIDs = GEPSCLHelper.GetIDs(ADataRecords, GetDataKeyIDName());
            IGSPRecordList lDelGJRecords = GetDataGJTable().CreateRecordList(string.Format(CDeleteFilterExpr, GetDataKeyIDName(), lIDs, ModuleContext.OrgID));
            if (lDelGJRecords.Count > 0)
            {
                BizModel.ModelIntf.BatchRemoveRecord(lDelGJRecords);
                BizModel.LogCommand();
            }
        }

        private IGSPTable GetDataGJTable()
        {
            IGSPTable lResult = BizModel.TableByName(GetDataGJTableName());
            return lResult;
        }

        /// <summary>
        /// True only when the category exists, is IsSelf, and has the same CBKMID and the same
        /// CBKMMC text as the row. Any other case keeps or writes the row's own companion record.
        /// </summary>
        private bool NeedDelGJRecordAfterUpdate(IGSPRecord ARecord, IGSPRecord ALBRecord)
        {
            if (ALBRecord != null && ALBRecord.GetAsBoolean("IsSelf"))
            {
                if (ALBRecord.GetAsInteger("CBKMID").Equals(ARecord.GetAsInteger("CBKMID"))
                    && (ALBRecord.GetAsString(GetCBKMMCFieldName()) == ARecord.GetAsString(GetCBKMMCFieldName())))
                {
                    return true;
                }
            }
            return false;
        }

        private string GetCBKMMCFieldName()
        {
            return "CBKMMC";
        }

        protected IGSPTable GetLBTable()
        {
            IGSPTable result = GetLBGSPModel().TableByName(GetLBTableName());
            return result;
        }

        /// <summary>
        /// Category tables live in LBDetailFrame's sub-model rather than in BizModel, so category
        /// lookups go through here while the companion tables are read from BizModel.
        /// </summary>
        protected GEPSSubModel GetLBGSPModel()
        {
            return this.LBDetailFrame.smCLLBModule;
        }

        protected override string GetMainTableName()
        {
            return tblData.TableName;
        }

        /// <summary>
        /// The category grid is activated only if it is not already active; the data grid is
        /// activated in every case.
        /// </summary>
        protected override void  OnLoadData()
        {
             base.OnLoadData();

            if (!LBDetailFrame.ggLB.Actived)
            {
                LBDetailFrame.ggLB.Active = true;
            }

            ggData.Active = true;
        }

        /// <summary>
        /// Triggers are detached before being attached, so that reloading does not leave the
        /// handlers installed twice on the same fields.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            DeleteFieldTriggers();
            AddFieldTriggers();
        }

        /// <summary>
        /// Creates each handler delegate only once; later calls reuse the instances so that
        /// detaching matches what was attached.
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

        protected void DeleteFieldTriggers()
        {
            IniTriggers();
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoBeforeUpdateLBCBKMIDHandler, true);
        }

        protected void AddFieldTriggers()
        {
            IniTriggers();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoBeforeUpdateLBCBKMIDHandler, true, true);
        }

        /// <summary>
        /// The base cancel covers the main model only. The category sub-model keeps its own command
        /// log, so it is undone to its save point here. Observers are locked while undoing and
        /// unlocked in finally, even if the undo throws. An error is reported first if the
        /// sub-model still holds commands that were not logged.
        /// </summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            if (LBDetailFrame.smCLLBModule.HasCommand())
            {
                GEPSException.GEPSError("模型中还有未取出的命令，某些操作未记录命名日志");
            }
            GetLBGSPModel().BeginLockObservers();
            try
            {
                if (LBDetailFrame.clCLLBModule.CommandLog.CanUndo)
                {
                    LBDetailFrame.clCLLBModule.CommandLog.UndoToSavePoint();
                }
            }
            finally
            {
                GetLBGSPModel().EndLockObservers();
            }
        }

        protected override IGEPSArguments OnSave(GEPSArguments arguments)
        {
            IGEPSArguments result = base.OnSave(arguments);
            // The category log's save point is set after the base save, so a later cancel reverts
            // only changes made after saving and HasDataChanged stops counting the saved ones.
            LBDetailFrame.clCLLBModule.CommandLog.MakeSavePoint();
            return result;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the result is the base result, or else true
        /// when the category sub-model exists, is active, and its log position differs from its
        /// save point.
        /// </summary>
        public override bool HasDataChanged()
        {
            IGSPCommandLog lCommandLog = LBDetailFrame.clCLLBModule.CommandLog;
            return  
                   base.HasDataChanged()
                || LBDetailFrame.smCLLBModule != null
                    && GetLBGSPModel().Actived
                    && !((lCommandLog as GSPCommandLog).Position == (lCommandLog as GSPCommandLog).SavePoint);
        }

        /// <summary>
        /// The persistent value becomes ConfigPath plus ".GetParentData", for example
        /// "X.GetParentData". Parameters are cleared before OrgID is added, so repeated init does
        /// not stack filters.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            smGetParentData.PersistentValue = string.Format("{0}.{1}", ConfigPath, "GetParentData");
            smGetParentData.Parameters.Clear();
            GEPSDBUtils.AddIntegerFilterParameter(smGetParentData, "OrgID", ModuleContext.OrgID, true);
        }

        /// <summary>
        /// Runs after a category's CBKMID changes. After the CB_CBKMZD sync and the
        /// companion-record decision for the category, the new value is pushed to this category's
        /// data rows and then to its child categories in update mode (true).
        /// </summary>
        private void DoAfterUpdateLBCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            SyncCBKMZDTable();

            if (DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(AField))
            {
                SyncGJTableAfterUpdate(AField, GetLBGJTableName(), GetLBKeyIDName());
            }

          SyncDataZDTable(AField, AField.Record.GetAsInteger(GetLBKeyIDName()), true);
            SyncLBZDTable(AField, true);
            //更新类别表以后，需要对下级的资料库进行处理
        }

        /// <summary>
        /// Companion records of children that now equal the category are deleted first. The
        /// category trigger is then detached while the children are rewritten, so those writes do
        /// not re-enter DoAfterUpdateLBCBKMID, and finally reattaches it even when an exception is
        /// thrown.
        /// </summary>
        private void SyncLBZDTable(IGSPField AField, bool AIsUpdate)
        {
            SyncLBZDTable_DelCBKMEqualRecords(AField.Record);
          
            if (_DoAfterUpdateLBCBKMIDHandler == null)
            {
                _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true);//解除触发器
            try
            {
                SyncLBZDTable_UpdateChildLBRecord(AField.Record, AIsUpdate);
            }
            finally
            {
                //重新贴触发器
                TriggerInstaller.AttachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true, true);
            }
        }

        protected virtual string GetLBCBKMIDName()
        {
            return "CBKMID";
        }

        /// <summary>
        /// Walks direct children (LBPID equal to this category's key) and recurses into those it
        /// updates. A child equal to the old values takes the new CBKMID, IsSelf set to AIsUpdate,
        /// and has its data rows synced. In update mode, a non-matching child that is not IsSelf
        /// gets a companion record flagged IsFromParentOrg. Example: a parent changed from 5 to 8
        /// with CBKMMC "A" sets a child holding 5/"A" to 8; a child holding 6/"A" keeps 6.
        /// </summary>
        private void SyncLBZDTable_UpdateChildLBRecord(IGSPRecord ALBRecord, bool AIsUpdate)
        {
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(string.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));
            for (int i = 0; i < childLBRecords.Count; i++)
            {
                if (childLBRecords[i].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC 
                    && ((FOldCBKMID == childLBRecords[i].GetAsInteger("CBKMID")) 
                    || (FOldCBKMID == -1 && childLBRecords[i].GetIsNull("CBKMID"))))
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
                    GetLBGSPModel().LogCommand();
                    
                    SyncDataZDTable(ALBRecord.FindField("CBKMID"), childLBRecords[i].GetAsInteger(GetLBKeyIDName()), AIsUpdate);
                    SyncLBZDTable_UpdateChildLBRecord(childLBRecords[i], AIsUpdate);
                }
                else
                {
                    if (AIsUpdate)
                    {
                        if (!childLBRecords[i].GetAsBoolean("IsSelf"))
                        {
                            UpdateGJRecord(childLBRecords[i], GetLBGJTable(), GetLBKeyIDName());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects direct children whose CBKMMC and CBKMID already equal the category's current
        /// values and deletes their companion records in one batch.
        /// </summary>
        private void SyncLBZDTable_DelCBKMEqualRecords(IGSPRecord ALBRecord)
        {
            IGSPRecordList delRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(string.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));

            for (int i = 0; i < childLBRecords.Count; i++)
            {
                if ((childLBRecords[i].GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName())) && (childLBRecords[i].GetAsInteger("CBKMID") == ALBRecord.GetAsInteger("CBKMID")))
                {
                    delRecords.Add(childLBRecords[i]);
                }
            }
            if (delRecords.Count > 0)
            {
                DeleteLBGJRecords(delRecords);
            }
        }

        /// <summary>
        /// Updates data rows whose category key equals ALBKeyID. In reset mode (AIsUpdate false),
        /// rows that are not IsSelf are queued up front for companion deletion. Rows equal to the
        /// old values take AField's value, IsSelf set to AIsUpdate, and are queued for deletion. In
        /// update mode, other rows that are not IsSelf get a flagged companion record. The data
        /// trigger is detached while writing so that these changes do not run
        /// DoAfterUpdateDataCBKMID.
        /// </summary>
        private void SyncDataZDTable(IGSPField AField, int ALBKeyID, bool AIsUpdate)
        {
            // Data rows are filtered by the category key field name, for example "(CLLBID=12)", so
            // the data table must carry a column with that same name.
            IGSPRecordList childDataRecords = GetDataTable().CreateRecordList(string.Format("({0}={1})", GetLBKeyIDName(), ALBKeyID));
            IGSPRecordList delGJRecords = GSPEngine.Instance().CreateRecordList();
            if (!AIsUpdate)
            {
                SyncDataZDTable_GetDataGJRecords(childDataRecords, delGJRecords);
            }

            if (_DoAfterUpdateDataCBKMIDHandler == null)
            {
                _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true);
            try
            {
                for (int i = 0; i < childDataRecords.Count; i++)
                {
                    if ((childDataRecords[i].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC)
                    && ((FOldCBKMID == childDataRecords[i].GetAsInteger("CBKMID"))
                    || (FOldCBKMID == -1 && childDataRecords[i].GetIsNull("CBKMID"))))
                    {
                        if (AField.IsNull)
                        {
                            childDataRecords[i].SetIsNull("CBKMID", true);
                        } 
                        else
                        {
                            childDataRecords[i].SetAsInteger("CBKMID", AField.AsInteger);
                        }
                        childDataRecords[i].SetAsBoolean("IsSelf", AIsUpdate);
                        BizModel.LogCommand();
                        delGJRecords.Add(childDataRecords[i]);
                    }
                    else
                    {
                        if (AIsUpdate)
                        {
                            if (!childDataRecords[i].GetAsBoolean("IsSelf"))
                            {
                                UpdateGJRecord(childDataRecords[i], GetDataGJTable(), GetDataKeyIDName());
                            }
                        }
                    }

                    if (delGJRecords.Count > 0)
                    {
                         DeleteDataGJRecords(delGJRecords);
                    }
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true, true);
            }
        }

        /// <summary>
        /// Marks the companion record for this key as IsFromParentOrg. If none exists, one is
        /// created with org, CBKMID (null kept as null), key and the flag set. An existing record's
        /// CBKMID is left as it is.
        /// </summary>
        private void UpdateGJRecord(IGSPRecord ARecord, IGSPTable AGJTable, string AKeyIDName)
        {
            IGSPRecord lGJRecord = AGJTable.LocateEx(string.Format(CSelfRecordFilterExpr, AKeyIDName, ARecord.GetAsInteger(AKeyIDName), ModuleContext.OrgID));
            if (lGJRecord != null)
            {
                lGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
                BizModel.LogCommand();
            }
            else
            {
                lGJRecord = AGJTable.NewRecord();
                lGJRecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
                if (ARecord.GetIsNull("CBKMID"))
                {
                    lGJRecord.SetIsNull("CBKMID", true);
                }
                else
                {
                    lGJRecord.SetAsInteger("CBKMID", ARecord.GetAsInteger("CBKMID"));
                }
                lGJRecord.SetAsInteger(AKeyIDName, ARecord.GetAsInteger(AKeyIDName));
                lGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
                AGJTable.Append(lGJRecord);
                BizModel.LogCommand();
            }
        }

        protected virtual string GetDataCBKMIDName()
        {
            return "CBKMID";
        }
        /// <summary>
        /// Queues every data row that is not IsSelf; rows that are IsSelf keep their companion
        /// records.
        /// </summary>
        private void SyncDataZDTable_GetDataGJRecords(IGSPRecordList ADataRecords, IGSPRecordList ADelRecords)
        {
            for (int i = 0; i < ADataRecords.Count; i++)
            {
                if (!ADataRecords[i].GetAsBoolean("IsSelf"))
                {
                    ADelRecords.Add(ADataRecords[i]);
                }
            }
        }

        private IGSPTable GetDataTable()
        {
            IGSPTable lResult = BizModel.TableByName(GetDataTableName());
            return lResult;
        }

        /// <summary>
        /// Category counterpart of DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable. The comparison is
        /// against the master record reached through GetLBForeignKeyIDName, not against a Locate in
        /// the category table.
        /// </summary>
        private bool DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
        {
            IGSPRecordList lNeedDelGJRecords = GSPEngine.Instance().CreateRecordList();
            bool lNeedDelGJRecord = NeedDelGJRecordAfterUpdate(AField.Record, AField.Record.GetMasterRecord(GetLBForeignKeyIDName()));
            if (lNeedDelGJRecord)
            {
                lNeedDelGJRecords.Add(AField.Record);
                DeleteLBGJRecords(lNeedDelGJRecords);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same batch delete as DeleteDataGJRecords, but on the category companion table and keyed
        /// by the category key.
        /// </summary>
        private void DeleteLBGJRecords(IGSPRecordList ALBRecords)
        {
            string lIDs = GEPSCLHelper.GetIDs(ALBRecords, GetLBKeyIDName());
            IGSPRecordList lDelGJRecords = GetLBGJTable().CreateRecordList(string.Format(CDeleteFilterExpr, GetLBKeyIDName(), lIDs,
                ModuleContext.OrgID));
            if (lDelGJRecords.Count > 0)
            {
                BizModel.ModelIntf.BatchRemoveRecord(lDelGJRecords);
                BizModel.LogCommand();
            }
        }

        private IGSPTable GetLBGJTable()
        {
            IGSPTable lResult = BizModel.TableByName(GetLBGJTableName());
            return lResult;
        }

        /// <summary>
        /// Saves the CBKMID (null as -1) and CBKMMC held before the edit, for the after-update
        /// cascade. ANewValue and ACanChange are not touched, so the edit always proceeds.
        /// </summary>
        private void DoBeforeUpdateLBCBKMID(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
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

        /// <summary>
        /// For each selected category also found in smGetParentData, copies the parent's CBKMID,
        /// clears IsSelf and logs the change. Its companion record is then queued for deletion or
        /// written flagged, and the value is cascaded with AIsUpdate false. Non-IsSelf descendants
        /// are also queued, and all queued records are deleted in one batch at the end. Selected
        /// categories missing from the parent data are skipped.
        /// </summary>
        private void ResetLBZDRecords()
        {
            IGSPRecordList lDelGJRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList selectedRecords = LBDetailFrame.ggLB.GetSelectedRecords();

            if (_DoAfterUpdateLBCBKMIDHandler == null)
            {
                _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true);
            try
            {
                for (int i = 0; i < selectedRecords.Count; i++)
                {
                    IGSPRecord parentLBRecord = GetParentLBTable().Locate(GetLBKeyIDName(), selectedRecords[i].GetAsInteger(GetLBKeyIDName()));
                    if (parentLBRecord != null)
                    {
                        // The old values are captured here because the category trigger is
                        // detached, so DoBeforeUpdateLBCBKMID does not run for this write.
                        FOldCBKMID = selectedRecords[i].GetAsInteger("CBKMID");
                        FOldCBKMMC = selectedRecords[i].GetAsString(GetCBKMMCFieldName());
                        if (parentLBRecord.GetIsNull("CBKMID"))
                        {
                            selectedRecords[i].SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            selectedRecords[i].SetAsInteger("CBKMID", parentLBRecord.GetAsInteger("CBKMID"));
                        }
                        selectedRecords[i].SetAsBoolean("IsSelf", false);
                        GetLBGSPModel().LogCommand();

                        if (!ResetLBZDRecords_IsEqualToLBPID(selectedRecords[i], lDelGJRecords))
                        {
                            UpdateGJRecord(selectedRecords[i], GetLBGJTable(), GetLBKeyIDName());
                        }

                        SyncDataZDTable(selectedRecords[i].FindField("CBKMID"), selectedRecords[i].GetAsInteger(GetLBKeyIDName()), false);
                        SyncLBZDTable(selectedRecords[i].FindField("CBKMID"), false);
                        TriggerInstaller.DetachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true);
                        ResetLBZDRecords_GetLBGJRecords(selectedRecords[i], lDelGJRecords);
                    }
                }
                if (lDelGJRecords.Count > 0)
                {
                    DeleteLBGJRecords(lDelGJRecords);
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(LBDetailFrame.tblLB, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true, true);
            }

        }

        /// <summary>
        /// Category table from smGetParentData, which acReset_Executing_GetParentDataModel rebuilds
        /// before each reset.
        /// </summary>
        private IGSPTable GetParentLBTable()
        {
            IGSPTable result = smGetParentData.TableByName(GetLBTableName());
            return result;
        }

        /// <summary>
        /// Recurses through the whole subtree below ALBRecord and queues every descendant that is
        /// not IsSelf.
        /// </summary>
        private void ResetLBZDRecords_GetLBGJRecords(IGSPRecord ALBRecord, IGSPRecordList ADelRecords)
        {
            IGSPRecordList childrenRecords = GetLBTable().CreateRecordList(string.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));
            for (int i = 0; i < childrenRecords.Count; i++)
            {
                if (!childrenRecords[i].GetAsBoolean("IsSelf"))
                {
                    ADelRecords.Add(childrenRecords[i]);
                }
                ResetLBZDRecords_GetLBGJRecords(childrenRecords[i], ADelRecords);
            }
        }

        /// <summary>
        /// Queues the category and returns true when it has no master category, when the master is
        /// not IsSelf, or when the master has the same CBKMID and CBKMMC; the caller then skips
        /// UpdateGJRecord.
        /// </summary>
        private bool ResetLBZDRecords_IsEqualToLBPID(IGSPRecord ALBRecord, IGSPRecordList ADelRecords)
        {
            IGSPRecord lLBPIDRecord = ALBRecord.GetMasterRecord(GetLBForeignKeyIDName());
            if ((lLBPIDRecord == null) || (!lLBPIDRecord.GetAsBoolean("IsSelf")) || ((lLBPIDRecord.GetAsInteger("CBKMID") == ALBRecord.GetAsInteger("CBKMID")) && (lLBPIDRecord.GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName()))))
            {
                ADelRecords.Add(ALBRecord);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Resets each selected data row, then either queues its companion record for deletion or
        /// writes one flagged IsFromParentOrg, and deletes all queued records in one batch.
        /// </summary>
        private void ResetDataZDRecords() 
        {
            IGSPRecordList lDelGJRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList selectedRecords = ggData.GetSelectedRecords();

            for (int i = 0; i < selectedRecords.Count; i++)
            {
                ResetDataZDRecords_ResetDataZDRecord(selectedRecords[i]);
                if (!ResetDataZDRecords_IsEqualToLB(selectedRecords[i], lDelGJRecords))
                {
                    UpdateGJRecord(selectedRecords[i], GetDataGJTable(), GetDataKeyIDName());
                }
            }
            if (lDelGJRecords.Count > 0)
            {
                DeleteDataGJRecords(lDelGJRecords);
            }
        }

        /// <summary>
        /// Acts only when the row exists in both parent tables. If the parent category and the
        /// parent row share a CBKMID, the row follows its local category's value and IsSelf;
        /// otherwise it takes the parent row's value with IsSelf false. Example: parent category 5,
        /// parent row 5, local category 8 (IsSelf) gives 8 with IsSelf true; a parent row of 6
        /// gives 6 with IsSelf false.
        /// </summary>
        private void ResetDataZDRecords_ResetDataZDRecord(IGSPRecord ARecord)
        {
            IGSPRecord parentDataRecord, parentLBRecord, LBRecord;

            parentDataRecord = GetParentDataTable().Locate(GetDataKeyIDName(), ARecord.GetAsInteger(GetDataKeyIDName()));
            parentLBRecord = GetParentLBTable().Locate(GetLBKeyIDName(), ARecord.GetAsInteger(GetLBKeyIDName()));
            LBRecord = GetLBTable().Locate(GetLBKeyIDName(), ARecord.GetAsInteger(GetLBKeyIDName()));

            if (_DoAfterUpdateDataCBKMIDHandler == null)
            {
                _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            }

            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true);
            try
            {
                if (parentDataRecord != null && parentLBRecord != null)
                {
                    if (parentLBRecord.GetAsInteger("CBKMID") == parentDataRecord.GetAsInteger("CBKMID"))
                    {
                        if (LBRecord.GetIsNull("CBKMID"))
                        {
                            ARecord.SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            ARecord.SetAsInteger("CBKMID", LBRecord.GetAsInteger("CBKMID"));
                        }
                        ARecord.SetAsBoolean("IsSelf", LBRecord.GetAsBoolean("IsSelf"));
                    }
                    else
                    {
                        if (parentDataRecord.GetIsNull("CBKMID"))
                        {
                            ARecord.SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            ARecord.SetAsInteger("CBKMID", parentDataRecord.GetAsInteger("CBKMID"));
                        }
                        ARecord.SetAsBoolean("IsSelf", false);
                    }
                    BizModel.LogCommand();
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true, true);
            }
        }

        /// <summary>
        /// The master category is reached by the key name with a "~" prefix and then located again
        /// in the category model, so IsSelf, CBKMID and CBKMMC are read from that model's current
        /// values. The deletion rule matches ResetLBZDRecords_IsEqualToLBPID.
        /// </summary>
        private bool ResetDataZDRecords_IsEqualToLB(IGSPRecord ADataRecord, IGSPRecordList ADelRecords)
        {
            IGSPRecord lLBRecord = null;
            IGSPRecord lMasterLBRecord = ADataRecord.GetMasterRecord("~" + GetLBKeyIDName());
            if (lMasterLBRecord != null)
            {
                lLBRecord = GetLBTable().Locate(GetLBKeyIDName(), lMasterLBRecord.GetAsInteger(GetLBKeyIDName()));
            }

            //根据与类别表的关系删除
            if (lLBRecord == null || !lLBRecord.GetAsBoolean("IsSelf")
                || ((lLBRecord.GetAsInteger("CBKMID") == ADataRecord.GetAsInteger("CBKMID"))
                && ((lLBRecord.GetAsString(GetCBKMMCFieldName()) == ADataRecord.GetAsString(GetCBKMMCFieldName())))))
            {
                ADelRecords.Add(ADataRecord);
                return true;
            }

            return false;
        }

        private IGSPTable GetParentDataTable()
        {
            IGSPTable result = smGetParentData.TableByName(GetDataTableName());
            return result;
        }

        /// <summary>
        /// Page navigation is placed in the right-hand panel, beside the data grid.
        /// </summary>
        protected override Control GetPageNavParent()
        {
            return splitContainer1.Panel2;
        }

        /// <summary>
        /// Rebuilds the parent data for the current category before resetting the selected data
        /// rows.
        /// </summary>
        private void acReset_Executing(object sender, EventArgs e)
        {
            acReset_Executing_GetParentDataModel();
            ResetDataZDRecords();
        }

        /// <summary>
        /// Wired to LBDetailFrame.acLBReset; resets the selected categories against freshly rebuilt
        /// parent data.
        /// </summary>
        private void acLBReset_Executing(object sender, EventArgs e)
        {
            acReset_Executing_GetParentDataModel();
            ResetLBZDRecords();
        }

        private void acReset_Executing_GetParentDataModel()
        {
            GEPSDBUtils.AddIntegerFilterParameter(smGetParentData, "CLLBID", "@LBDetailFrame.dsLB.CLLBID");
            GEPSModuleUtils.RebuildModel(smGetParentData);
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLZDCBKMGJBaseFrame));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.LBDetailFrame = new Braletor.GEPS.Business.Modules.CLZYCBKMGJ.GEPSCLZYCBKMGJ_LBDetailFrame();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsData = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwData = new Braletor.GSP.WinForm.GSPView();
            this.tblData = new Braletor.GSP.WinForm.GSPTable();
            this.tbxDockData = new Braletor.GEPS.Controls.GEPSToolbarDock();
            this.tbxData = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnFocus = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandFocus = new C1.Win.C1Command.C1Command();
            this.c1btnReset = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandReset = new C1.Win.C1Command.C1Command();
            this.smGetParentData = new Braletor.GEPS.Data.GEPSSubModel();
            this.acFocus = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acReset = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.gspdbCLLBIDParam = new Braletor.GSP.WinForm.GSPDBParam();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxDockData)).BeginInit();
            this.tbxDockData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFocus);
            this.c1CommandHolder1.Commands.Add(this.c1CommandReset);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // gepsActionList1
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1DistributeFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeFlowMenu.Image")));
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            this.smModule.Parameters.Add(this.gspdbCLLBIDParam);
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            this.alModule.Actions.Add(this.acFocus);
            this.alModule.Actions.Add(this.acReset);
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            this.c1CancelDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1CancelDistribute.Image")));
            this.c1Distribute.Image = ((System.Drawing.Image)(resources.GetObject("c1Distribute.Image")));
            this.c1DistributeHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeHistory.Image")));
            this.c1BatchReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReportNext.Image")));
            this.c1BatchReject.Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReject.Image")));
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 48);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.LBDetailFrame);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ggData);
            this.splitContainer1.Panel2.Controls.Add(this.tbxDockData);
            this.splitContainer1.Size = new System.Drawing.Size(766, 402);
            this.splitContainer1.SplitterDistance = 255;
            this.splitContainer1.TabIndex = 1;
            // 
            // LBDetailFrame
            // 
            this.LBDetailFrame.Caption = "";
            this.LBDetailFrame.ConfigPath = null;
            this.LBDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.LBDetailFrame.Name = "LBDetailFrame";
            this.LBDetailFrame.Owner = this;
            this.LBDetailFrame.Size = new System.Drawing.Size(255, 402);
            this.LBDetailFrame.TabIndex = 0;
            // 
            // ggData
            // 
            this.ggData.AutoClipbrd = true;
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsData;
            this.ggData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new System.Drawing.Point(0, 32);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psAllowed;
            this.ggData.PersistentValue = "Data.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(507, 370);
            this.ggData.TabIndex = 1;
            this.ggData.Text = "gepsGrid1";
            this.ggData.VisibleExpr = null;
            // 
            // dsData
            // 
            this.dsData.Name = "dsData";
            this.dsData.Owner = this;
            this.dsData.ViewProviders.Insert(0, this.vpiData);
            // 
            // vpiData
            // 
            this.vpiData.Filter = "";
            this.vpiData.ForeignKeyFieldName = "";
            this.vpiData.MasterPrimaryKeyFieldName = "";
            this.vpiData.Name = "vpiData";
            this.vpiData.Owner = this.dsData.ViewProviders;
            this.vpiData.ParentKeyFieldName = "";
            this.vpiData.PrimaryKeyFieldName = "";
            this.vpiData.ViewProvider = this.vwData;
            // 
            // vwData
            // 
            this.vwData.Filter = "";
            this.vwData.Name = "vwData";
            this.vwData.Owner = this;
            this.vwData.Table = this.tblData;
            // 
            // tblData
            // 
            this.tblData.Database = this.dbModule;
            this.tblData.Name = "tblData";
            this.tblData.Owner = this;
            this.tblData.TableName = "CL_CLZD";
            // 
            // tbxDockData
            // 
            this.tbxDockData.AllowFloat = false;
            this.tbxDockData.AutoDockBottom = false;
            this.tbxDockData.AutoDockRight = false;
            this.tbxDockData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxDockData.BackgroundImage")));
            this.tbxDockData.Controls.Add(this.tbxData);
            this.tbxDockData.Id = 2;
            this.tbxDockData.Location = new System.Drawing.Point(0, 0);
            this.tbxDockData.Name = "tbxDockData";
            this.tbxDockData.Size = new System.Drawing.Size(507, 32);
            // 
            // tbxData
            // 
            this.tbxData.AccessibleName = "Tool Bar";
            this.tbxData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxData.BackgroundImage")));
            this.tbxData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxData.Border.BottomEdge = false;
            this.tbxData.Border.LeftEdge = false;
            this.tbxData.Border.RightEdge = false;
            this.tbxData.Border.TopEdge = false;
            this.tbxData.Border.Width = 0;
            this.tbxData.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxData.CommandHolder = this.c1CommandHolder1;
            this.tbxData.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnFocus,
            this.c1btnReset});
            this.tbxData.Location = new System.Drawing.Point(0, 0);
            this.tbxData.Margin = new System.Windows.Forms.Padding(0);
            this.tbxData.Movable = false;
            this.tbxData.Name = "tbxData";
            this.tbxData.Size = new System.Drawing.Size(155, 24);
            this.tbxData.Text = "gepsToolBar1";
            this.tbxData.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxData.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1btnFocus
            // 
            this.c1btnFocus.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image));
            this.c1btnFocus.Command = this.c1CommandFocus;
            this.c1btnFocus.OwnerDraw = true;
            this.alModule.SetAction(this.c1CommandFocus, this.acFocus);
            this.c1CommandFocus.Name = "c1CommandFocus";
            this.c1CommandFocus.Text = "定位";
            // 
            // c1btnReset
            // 
            this.c1btnReset.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image));
            this.c1btnReset.Command = this.c1CommandReset;
            this.c1btnReset.OwnerDraw = true;
            this.c1btnReset.SortOrder = 1;
            this.alModule.SetAction(this.c1CommandReset, this.acReset);
            this.c1CommandReset.Name = "c1CommandReset";
            this.c1CommandReset.Text = "恢复默认值";
            // 
            // smGetParentData
            // 
            this.smGetParentData.ModuleCode = null;
            this.smGetParentData.Name = "d46f2811-99d0-4214-956b-45d9265b00b9";
            this.smGetParentData.Owner = this;
            this.smGetParentData.PersistentValue = null;
            // 
            // acFocus
            // 
            this.acFocus.EnableExpr = null;
            this.acFocus.ImageIndex = 36;
            this.acFocus.Name = "acFocus";
            this.acFocus.Owner = this;
            this.acFocus.Text = "定位";
            this.acFocus.VisibleExpr = null;
            this.acFocus.Executing += new System.EventHandler(this.acFocus_Executing);
            // 
            // acReset
            // 
            this.acReset.EnableExpr = "@dsModule.CanModify";
            this.acReset.ImageIndex = 35;
            this.acReset.Name = "acReset";
            this.acReset.Owner = this;
            this.acReset.Text = "恢复材料默认值";
            this.acReset.VisibleExpr = "not @dsModule.EntGroup";
            this.acReset.Executing += new System.EventHandler(this.acReset_Executing);
            // 
            // LBDetailFrame.acLBReset
            // 
            this.LBDetailFrame.acLBReset.EnableExpr = null;
            this.LBDetailFrame.acLBReset.Name = "acLBReset";
            this.LBDetailFrame.acLBReset.Owner = this;
            this.LBDetailFrame.acLBReset.Text = "恢复类别默认值";
            this.LBDetailFrame.acLBReset.VisibleExpr = "not @dsModule.EntGroup";
            this.LBDetailFrame.acLBReset.Executing += new System.EventHandler(this.acLBReset_Executing);
            // 
            // gspdbCLLBIDParam
            // 
            this.gspdbCLLBIDParam.Code = "CLLBID";
            this.gspdbCLLBIDParam.GEPDataType = Braletor.GSP.Core.GEPDataType.dtInteger;
            this.gspdbCLLBIDParam.Name = "gspdbCLLBIDParam";
            this.gspdbCLLBIDParam.Owner = this;
            this.gspdbCLLBIDParam.Value = "@LBDetailFrame.dsLB.CLLBID";
            // 
            // GEPSCLZDCBKMGJBaseFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "GEPSCLZDCBKMGJBaseFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxDockData)).EndInit();
            this.tbxDockData.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
