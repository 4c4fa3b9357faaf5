using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Base of the bill screens: the list tab shows the module's bills (main table of the module, filtered by
    /// the context's org through the bill's DJ row), the bill tab its header and the detail frames. New, delete, save,
    /// cancel, undo, redo, navigation, refresh and close run through the actions; the On* methods are the hooks of
    /// the bill life cycle (a new bill gets its ID and its DJ row; OnBeforeSave may refuse a save).</summary>
    public partial class GEPSBillFrame : GEPSFrame, IGEPSBillModule
    {
        private readonly TGSPBeforeInsertRecordHandler FBeforeInsertHandler;
        private readonly TGSPAfterInsertRecordHandler FAfterInsertHandler;
        private readonly TGSPBeforeDeleteRecordHandler FBeforeDeleteHandler;
        private readonly List<Control> FDetailFrames = new List<Control>();
        private GSPModelProvider FStateModel;
        private IGSPTable FStateTable;
        private IGEPSBill FCurrentBill;
        private IGSPTable FTriggerTable;
        private IGSPRecord FInsertingDJ;
        private bool FSaving;

        public GEPSBillFrame()
        {
            FBeforeInsertHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertBill);
            FAfterInsertHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertBill);
            FBeforeDeleteHandler = new TGSPBeforeDeleteRecordHandler(DoBeforeDeleteBill);
            InitializeBillFrameComponent();
            acNew.Executing += (s, e) => NewBill();
            acDelete.Executing += (s, e) => Delete();
            acSave.Executing += (s, e) => Save(new GEPSArguments());
            acCancel.Executing += (s, e) => Cancel();
            acUndo.Executing += (s, e) => Undo();
            acRedo.Executing += (s, e) => Redo();
            acRefresh.Executing += (s, e) => DoRefresh();
            acClose.Executing += (s, e) => Close();
            acSwitch.Executing += (s, e) => wpWorkSpace.SelectedTab = wpWorkSpace.SelectedTab == tsBillList ? tsBillInfo : tsBillList;
            acNew.EnableExpr = "@dsModule.CanAdd";
            acDelete.EnableExpr = "@dsModule.CanDelete and not IsNull(@dsBillList)";
            acSave.EnableExpr = "@dsModule.DataChanged";
            acCancel.EnableExpr = "@dsModule.DataChanged";
            acUndo.EnableExpr = "@dsModule.CanUndo";
            acRedo.EnableExpr = "@dsModule.CanRedo";
            dsBillList.RecordChanged += (s, e) => SetCurrentRecord(e.Record);
            ggBillList.DoubleClickEvents += (s, e) => ShowBillInfo();
        }

        #region Module

        public string ModuleCode { get; set; }
        public string ModuleName { get; set; }
        public string ConfigPath { get; set; }
        public IGEPSModuleContext ModuleContext { get; private set; }
        /// <summary>The module's deploy record (Code, Name, MainTable, BizTypeCode, CanAudit...).</summary>
        public IGSPRecord DeployRecord { get; private set; }
        public string ReadonlyExpr { get; set; }

        public int ModuleDeployID
        {
            get { return DeployRecord == null ? 0 : DeployRecord.ID; }
        }

        /// <summary>The bill type (DJ.DJLX) of the module's bills.</summary>
        public string BizType
        {
            get { return DeployString("BizTypeCode") ?? ModuleCode; }
        }

        private string DeployString(string AField)
        {
            return DeployRecord == null || DeployRecord.FindField(AField) == null || DeployRecord.GetIsNull(AField) ? null : DeployRecord.GetAsString(AField);
        }

        public GSPModelProvider BizModel
        {
            get { return smModule; }
        }

        public GSPDatabase BizDB
        {
            get { return dbModule; }
        }

        public GSPTable MainTable
        {
            get { return tblBillList; }
        }

        public GSPTable BillList
        {
            get { return tblBillList; }
        }

        public GEPSDataSource DataSource
        {
            get { return dsBillList; }
        }

        public GEPSDataSource DataSourceBillList
        {
            get { return dsBillList; }
        }

        public GEPSTabControl PageControl
        {
            get { return pcBillDetail; }
        }

        /// <summary>The org option record of the context's org (OrgOption table of the session).</summary>
        public IGSPRecord OrgOption
        {
            get
            {
                GEPSSession LSession = FrameworkAuthorization.GetCurrentSession();
                return LSession == null || ModuleContext == null ? null : LSession.GetOrgOption(ModuleContext.OrgID);
            }
        }

        public int EntOrgID
        {
            get { return ModuleContext == null ? 0 : ModuleContext.OrgID; }
        }

        public int EntDeploy
        {
            get { return ModuleContext == null ? 0 : ModuleContext.EntDeploy; }
        }

        /// <summary>State of the module while saving: dsInsert for a new bill, dsEntry for an edited one, dsBrowse otherwise.</summary>
        public DataState DataStateModulePream { get; set; } = DataState.dsBrowse;

        public IGEPSBill CurrentBill
        {
            get { return FCurrentBill ?? (FCurrentBill = CreateBill(null)); }
        }

        /// <summary>The detail frames on the pages of pcBillDetail.</summary>
        public List<Control> DetailFrames
        {
            get { return FDetailFrames; }
        }

        /// <summary>Opens the module: sets its code, context and deploy record, builds the frame and loads the bills.</summary>
        public void OpenModule(string AModuleCode, IGEPSModuleContext AContext, IGSPRecord ADeployRecord)
        {
            ModuleCode = AModuleCode;
            ModuleContext = AContext;
            DeployRecord = ADeployRecord;
            ModuleName = DeployString("Name") ?? AModuleCode;
            ConfigPath = ConfigPath ?? AModuleCode;
            OnInit();
            OnLoadConfig();
            OnInitialize();
            BuildModuleState();
            OnBeforeLoadData();
            OnLoadData();
            OnAfterLoadData();
        }

        public void SetModuleContext(IGEPSModuleContext AContext)
        {
            ModuleContext = AContext;
        }

        #endregion

        #region Life cycle hooks

        /// <summary>Finds the detail frames and sets up the bill list data source.</summary>
        protected virtual void OnInit()
        {
            DetectDetailFrames();
            smModule.ModuleCode = ModuleCode;
            if (string.IsNullOrEmpty(smModule.PersistentValue))
                smModule.PersistentValue = ModuleCode;
        }

        protected virtual void OnLoadConfig()
        {
        }

        /// <summary>The bill list table is the module's main table unless the frame named one.</summary>
        protected virtual void OnInitialize()
        {
            if (string.IsNullOrEmpty(tblBillList.TableName))
                tblBillList.TableName = DeployString("MainTable");
        }

        /// <summary>Adds the module's own state fields (AddModuleStateField) to the standard ones.</summary>
        protected virtual void BuildModuleState()
        {
        }

        protected virtual void OnBeforeLoadData()
        {
        }

        /// <summary>Loads the module model and shows the bills of the context's org.</summary>
        protected virtual void OnLoadData()
        {
            smModule.Rebuild();
            OnLoadDataBeforeRecordChanged();
            if (string.IsNullOrEmpty(vpiBillList.Filter) && ModuleContext != null && tblBillList.TableIntf != null
                && tblBillList.TableIntf.TableSchema.FieldSchemas.Find("DJID") != null && smModule.FindTable("", "DJ") != null)
                vpiBillList.Filter = string.Format("(~DJID.BZJGID = {0}) or IsNull(DJID)", ModuleContext.OrgID);
            dsBillList.Active();
            ggBillList.Active = true;
            grgBillInfo.Active = true;
            alModule.Active();
            dsBillList.First();
            SetCurrentRecord(dsBillList.CurrentRecord);
        }

        protected virtual void OnLoadDataBeforeRecordChanged()
        {
        }

        /// <summary>Attaches the bill triggers (new bill, delete bill) to the bill table.</summary>
        protected virtual void OnAfterLoadData()
        {
            AttachBillTriggers();
            UpdateModuleState();
        }

        /// <summary>Detaches what OnAfterLoadData attached.</summary>
        protected virtual void OnDetachTriggers()
        {
            if (FTriggerTable == null)
                return;
            IGSPRecordEventContainer LEvents = FTriggerTable.TableSchema.RecordEventContainer;
            LEvents.BeforeInsertEventList.Remove(FBeforeInsertHandler);
            LEvents.AfterInsertEventList.Remove(FAfterInsertHandler);
            LEvents.BeforeDeleteEventList.Remove(FBeforeDeleteHandler);
            FTriggerTable = null;
        }

        private void AttachBillTriggers()
        {
            OnDetachTriggers();
            FTriggerTable = tblBillList.TableIntf;
            if (FTriggerTable == null)
                return;
            IGSPRecordEventContainer LEvents = FTriggerTable.TableSchema.RecordEventContainer;
            LEvents.BeforeInsertEventList.Add(FBeforeInsertHandler);
            LEvents.AfterInsertEventList.Add(FAfterInsertHandler);
            LEvents.BeforeDeleteEventList.Add(FBeforeDeleteHandler);
        }

        /// <summary>Before a new bill record goes into the bill table: the base gives it its DJ row (type, number, org,
        /// author, date, audit state not audited); an override may refuse (ACanInsert false) before or after the base.</summary>
        protected virtual void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (!ACanInsert || ARecord.FindField("DJID") == null || !ARecord.GetIsNull("DJID") && ARecord.GetAsInteger("DJID") != 0)
                return;
            IGSPTable LDJ = smModule.FindTable("", "DJ");
            if (LDJ == null)
                return;
            IGSPRecord LRecord = LDJ.NewRecord();
            LRecord.SetAsString("DJLX", BizType);
            LRecord.SetAsString("ModuleCode", ModuleCode);
            LRecord.SetAsString("DJBH", NewBillNumber(LDJ));
            if (ModuleContext != null)
            {
                LRecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
                LRecord.SetAsInteger("SSJGID", ModuleContext.OrgID);
            }
            GEPSSession LSession = FrameworkAuthorization.GetCurrentSession();
            if (LSession != null)
                LRecord.SetAsInteger("BZRID", LSession.UserID);
            LRecord.SetAsFloat("BZRQ", DateTime.Today.ToOADate());
            LRecord.SetAsInteger("SHBZ", GEPSBill.SHBZ_WSP);
            LDJ.Append(LRecord);
            FInsertingDJ = LRecord;
            ARecord.SetAsInteger("DJID", LRecord.ID);
        }

        /// <summary>The next bill number of the module: BizType-yyyyMM-nnn.</summary>
        private string NewBillNumber(IGSPTable ADJ)
        {
            string LPrefix = string.Format("{0}-{1:yyyyMM}-", BizType, DateTime.Today);
            int LMax = 0;
            for (int i = 0; i < ADJ.RecordCount; i++)
            {
                string LNo = ADJ[i].GetAsString("DJBH");
                int LValue;
                if (LNo.StartsWith(LPrefix) && int.TryParse(LNo.Substring(LPrefix.Length), out LValue))
                    LMax = Math.Max(LMax, LValue);
            }
            return LPrefix + (LMax + 1).ToString("000");
        }

        /// <summary>After a new bill record went into the bill table.</summary>
        protected virtual void OnAfterInsertBill(IGSPRecord ARecord)
        {
        }

        private void DoBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            FInsertingDJ = null;
            OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
            if (!ACanInsert && FInsertingDJ != null)
                FInsertingDJ.Table.Remove(FInsertingDJ);
            FInsertingDJ = null;
        }

        private void DoAfterInsertBill(IGSPRecord ARecord)
        {
            SetCurrentRecord(ARecord);
            OnAfterInsertBill(ARecord);
        }

        private void DoBeforeDeleteBill(IGSPRecord ARecord, ref bool ACanDelete)
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            LList.Add(ARecord);
            OnBeforeDelete(LList, ref ACanDelete);
        }

        protected virtual void OnBillChanging(IGSPRecord AOldRecord, IGSPRecord ANewRecord, ref bool ACanChange, bool AForce)
        {
        }

        /// <summary>The current bill changed (ARecord is its main record, null for none); detail frames follow it.</summary>
        protected virtual void OnBillChanged(IGSPRecord ARecord)
        {
        }

        protected virtual void OnNew()
        {
        }

        protected virtual void OnDone()
        {
        }

        protected virtual void OnCancel()
        {
        }

        protected virtual void OnDelete(IGSPRecordList ASelectedRecords)
        {
        }

        /// <summary>Before the records are deleted; ACanDelete false refuses.</summary>
        protected virtual void OnBeforeDelete(IGSPRecordList ADeleteRecords, ref bool ACanDelete)
        {
        }

        /// <summary>Before a save; ACanSave false refuses it (a refusal stands: overrides only clear it).</summary>
        protected virtual void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
        }

        protected virtual void DoBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
        }

        /// <summary>Sends the change list of the module model; returns the server's answer.</summary>
        protected virtual IGEPSArguments OnSave(GEPSArguments AArguments)
        {
            return smModule.Save(DataStateModulePream, AArguments);
        }

        protected virtual void OnAfterSave(IGEPSArguments AResponseArguments)
        {
        }

        protected virtual void OnIdleProcess()
        {
        }

        /// <summary>Asks whether to save changed data before it is left; false when the user cancels.</summary>
        protected virtual bool ConfirmSave()
        {
            if (!HasDataChanged())
                return true;
            DialogResult LResult = MessageBox.Show("数据已修改，是否保存？", ModuleName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (LResult == DialogResult.Cancel)
                return false;
            if (LResult == DialogResult.Yes)
                return Save(new GEPSArguments());
            Cancel();
            return true;
        }

        #endregion

        #region Bills

        /// <summary>The bill object of a main record (null: no bill).</summary>
        protected virtual IGEPSBill CreateBill(IGSPRecord ABillRecord)
        {
            return new GEPSBill(this, ABillRecord);
        }

        /// <summary>Makes ARecord the current bill and tells the frame and the detail frames.</summary>
        private void SetCurrentRecord(IGSPRecord ARecord)
        {
            if (FCurrentBill != null && FCurrentBill.DataRecord == ARecord)
                return;
            FCurrentBill = CreateBill(ARecord);
            if (ARecord != null && dsBillList.CurrentRecord != ARecord && dsBillList.IndexOf(ARecord) >= 0)
                dsBillList.CurrentRecord = ARecord;
            OnBillChanged(ARecord);
            UpdateModuleState();
        }

        public virtual bool CanNewBill()
        {
            return CanModuleModify() && tblBillList.TableIntf != null;
        }

        /// <summary>Inserts a new bill (its ID from the server, its DJ row from OnBeforeInsertBill) and shows it.</summary>
        public IGSPRecord NewBill()
        {
            if (!CanNewBill())
                return null;
            OnNew();
            IGSPTable LTable = tblBillList.TableIntf;
            IGSPRecord LRecord = LTable.NewRecord();
            int LCount = LTable.RecordCount;
            LTable.Append(LRecord);
            if (LTable.RecordCount == LCount)
            {
                smModule.DiscardCommand();
                return null;
            }
            LogCommand();
            dsBillList.Rebuild();
            SetCurrentRecord(LRecord);
            dsBillList.CurrentRecord = LRecord;
            ShowBillInfo();
            OnDone();
            return LRecord;
        }

        public virtual bool CanDelete()
        {
            return !CurrentBill.IsEmpty && CurrentBill.CanDelete && CanDeleteBill();
        }

        protected virtual bool CanDeleteBill()
        {
            return CanModuleModify();
        }

        /// <summary>Deletes the selected bills with their DJ rows and saves.</summary>
        public void Delete()
        {
            if (!CanDelete())
                return;
            IGSPRecordList LRecords = GetSelectedRecords();
            if (LRecords.Count == 0)
                return;
            bool LCanDelete = true;
            OnBeforeDelete(LRecords, ref LCanDelete);
            if (!LCanDelete)
                return;
            OnDelete(LRecords);
            List<IGSPRecord> LDJ = new List<IGSPRecord>();
            foreach (IGSPRecord LRecord in LRecords)
            {
                IGSPRecord LBillDJ = CreateBill(LRecord).XTDJRecord;
                if (LBillDJ != null)
                    LDJ.Add(LBillDJ);
            }
            FTriggerTable?.TableSchema.RecordEventContainer.BeforeDeleteEventList.Remove(FBeforeDeleteHandler);
            try
            {
                foreach (IGSPRecord LRecord in LRecords)
                    LRecord.Delete();
                foreach (IGSPRecord LRecord in LDJ)
                    LRecord.Delete();
            }
            finally
            {
                if (FTriggerTable != null)
                    FTriggerTable.TableSchema.RecordEventContainer.BeforeDeleteEventList.Add(FBeforeDeleteHandler);
            }
            LogCommand();
            dsBillList.Rebuild();
            FCurrentBill = null;
            SetCurrentRecord(dsBillList.CurrentRecord);
            Save(new GEPSArguments());
        }

        /// <summary>The bills selected in the list (the current bill when none is).</summary>
        protected virtual IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList LList = ggBillList.GetSelectedRecords();
            if (LList.Count == 0 && !CurrentBill.IsEmpty)
                LList.Add(CurrentBill.DataRecord);
            return LList;
        }

        public bool CanSave()
        {
            return HasDataChanged();
        }

        /// <summary>Runs the save life cycle: OnBeforeSave (may refuse), DoBeforeSave, OnSave (sends the change list),
        /// OnAfterSave. False when refused or failed; the changes then stay.</summary>
        public bool Save(GEPSArguments AArguments)
        {
            if (FSaving || !HasDataChanged())
                return !FSaving;
            FSaving = true;
            try
            {
                if (DataStateModulePream == DataState.dsBrowse)
                    DataStateModulePream = CurrentBill.IsEmpty ? DataState.dsDelete : DataState.dsEntry;
                bool LCanSave = true;
                OnBeforeSave(AArguments, ref LCanSave);
                if (LCanSave)
                    DoBeforeSave(AArguments, ref LCanSave);
                if (!LCanSave)
                    return false;
                if (smModule.HasCommand())
                    LogCommand();
                IGEPSArguments LResponse;
                try
                {
                    LResponse = OnSave(AArguments);
                }
                catch (GEPSException e)
                {
                    MsgBox.ErrorDlg(e.Message);
                    return false;
                }
                catch (Braletor.GEPS.ServiceAgent.GEPSServerException e)
                {
                    MsgBox.ErrorDlg(e.Message);
                    return false;
                }
                DataStateModulePream = DataState.dsBrowse;
                OnAfterSave(LResponse);
                return true;
            }
            finally
            {
                FSaving = false;
                UpdateModuleState();
            }
        }

        /// <summary>Drops the changes since the last save.</summary>
        public void Cancel()
        {
            IGSPRecord LCurrent = CurrentBill.DataRecord;
            int LID = LCurrent == null ? 0 : LCurrent.ID;
            smModule.ModelIntf.CommandLog.UndoToSavePoint();
            DataStateModulePream = DataState.dsBrowse;
            OnCancel();
            AfterModelMoved(LID);
        }

        public virtual void Undo()
        {
            int LID = CurrentBill.ID;
            if (smModule.HasCommand())
                LogCommand();
            smModule.ModelIntf.CommandLog.Undo();
            AfterModelMoved(LID);
        }

        public virtual void Redo()
        {
            int LID = CurrentBill.ID;
            smModule.ModelIntf.CommandLog.Redo();
            AfterModelMoved(LID);
        }

        private void AfterModelMoved(int ACurrentID)
        {
            dsBillList.Rebuild();
            IGSPTable LTable = tblBillList.TableIntf;
            IGSPRecord LRecord = LTable == null ? null : LTable.FindByID(ACurrentID);
            FCurrentBill = null;
            SetCurrentRecord(LRecord != null && dsBillList.IndexOf(LRecord) >= 0 ? LRecord : dsBillList.CurrentRecord);
            GSPDataEvents.Notify(smModule);
        }

        /// <summary>Loads the bills again (asking to save changes first).</summary>
        protected virtual void DoRefresh()
        {
            if (!ConfirmSave())
                return;
            int LID = CurrentBill.ID;
            smModule.Rebuild();
            AttachBillTriggers();
            AfterModelMoved(LID);
        }

        public void Rebuild()
        {
            DoRefresh();
        }

        public void Close()
        {
            if (!ConfirmSave())
                return;
            OnDetachTriggers();
            Form LForm = FindForm();
            if (Parent != null)
                Parent.Controls.Remove(this);
            if (LForm != null && LForm.Controls.Count == 0)
                LForm.Close();
        }

        public bool HasDataChanged()
        {
            return smModule.Actived && (smModule.HasCommand() || smModule.ModelIntf.CommandLog.IsDirty);
        }

        /// <summary>Closes the current step of changes (one undo step).</summary>
        public void LogCommand()
        {
            smModule.LogCommand();
            if (DataStateModulePream == DataState.dsBrowse)
                DataStateModulePream = DataState.dsEntry;
            UpdateModuleState();
        }

        public void DiscardCommand()
        {
            smModule.DiscardCommand();
        }

        /// <summary>Shows the bill tab.</summary>
        public void ShowBillInfo()
        {
            wpWorkSpace.SelectedTab = tsBillInfo;
        }

        /// <summary>Makes the bill ARecord current (in the list) and shows it.</summary>
        public virtual void LocateBillRecord(IGSPRecord ARecord)
        {
            if (ARecord == null)
                return;
            dsBillList.CurrentRecord = ARecord;
            SetCurrentRecord(ARecord);
        }

        /// <summary>Shows the bills of ABillIDList (DJIDs or main record IDs); the first becomes current.</summary>
        public virtual bool BrowseBill(List<int> ABillIDList, bool ACanEdit, bool ASingleBill, string ABillContext = "", bool AForceToolbar = false)
        {
            IGSPTable LTable = tblBillList.TableIntf;
            if (LTable == null || ABillIDList == null || ABillIDList.Count == 0)
                return false;
            bool LHasDJ = LTable.TableSchema.FieldSchemas.Find("DJID") != null;
            IGSPRecord LRecord = (LHasDJ ? LTable.Locate("DJID", ABillIDList[0]) : null) ?? LTable.FindByID(ABillIDList[0]);
            if (LRecord == null)
                return false;
            LocateBillRecord(LRecord);
            ShowBillInfo();
            return true;
        }

        #endregion

        #region Module state and rights

        /// <summary>The module may be edited (rights of the deploy record; all allowed here).</summary>
        public virtual bool CanModuleModify()
        {
            return string.IsNullOrEmpty(ReadonlyExpr) || !GSPExprEngine.EvaluateBool(ReadonlyExpr, new GSPScopeContext(this, CurrentBill.DataRecord, null));
        }

        /// <summary>The current bill may be edited.</summary>
        public virtual bool CanModify()
        {
            return CanModuleModify() && CurrentBill.CanModify;
        }

        protected virtual bool HasAuditRight()
        {
            return DeployRecord != null && DeployRecord.FindField("CanAudit") != null && DeployRecord.GetAsBoolean("CanAudit");
        }

        protected virtual bool CanReport() { return !CurrentBill.IsEmpty && BillSHBZ != GEPSBill.SHBZ_SPTG; }
        protected virtual bool CanReportNext() { return CanReport(); }
        protected virtual bool CanReportFlowMenu() { return CanReport(); }
        protected virtual bool CanReject() { return !CurrentBill.IsEmpty && HasAuditRight(); }
        protected virtual bool CanDistribute() { return !CurrentBill.IsEmpty; }

        private int BillSHBZ
        {
            get
            {
                IGSPRecord LDJ = CurrentBill.XTDJRecord;
                return LDJ == null || LDJ.GetIsNull("SHBZ") ? GEPSBill.SHBZ_WSP : LDJ.GetAsInteger("SHBZ");
            }
        }

        /// <summary>Adds a field to the module state record (read as @dsModule.AName), its value parsed from ADefault.</summary>
        public void AddModuleStateField(string AName, string ADefault, TGSPDataType ADataType)
        {
            EnsureModuleState();
            if (FStateTable.TableSchema.FieldSchemas.Find(AName) == null)
            {
                IGSPFieldSchema LField = FStateTable.TableSchema.FieldSchemas.Add();
                LField.FieldName = AName;
                LField.DataType = ADataType;
            }
            if (!string.IsNullOrEmpty(ADefault))
                FStateTable[0].SetAsString(AName, ADefault);
        }

        public void AddModuleStateField(string AName, TGSPDataType ADataType)
        {
            AddModuleStateField(AName, null, ADataType);
        }

        public object GetModuleStateValue(string AName)
        {
            EnsureModuleState();
            return FStateTable[0].GetValue(AName);
        }

        public void SetModuleStateValue(string AName, object AValue)
        {
            EnsureModuleState();
            if (!Equals(FStateTable[0].GetValue(AName), AValue))
            {
                FStateTable[0].SetValue(AName, AValue);
                GSPDataEvents.Notify(dsModule);
            }
        }

        /// <summary>The module state table (one record) and its data source dsModule.</summary>
        public IGSPTable ModuleState
        {
            get { EnsureModuleState(); return FStateTable; }
        }

        private void EnsureModuleState()
        {
            if (FStateTable != null)
                return;
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            GSPTableSchema LSchema = new GSPTableSchema("ModuleState");
            foreach (string LName in new[] { "CanModify", "CanAdd", "CanDelete", "CanModuleModify", "DataChanged", "CanUndo", "CanRedo", "CanAudit" })
            {
                IGSPFieldSchema LField = LSchema.FieldSchemas.Add();
                LField.FieldName = LName;
                LField.DataType = TGSPDataType.dtBoolean;
            }
            FStateTable = GSPEngine.Instance().CreateTempTable("ModuleState", LModel, LSchema);
            FStateTable.Append(FStateTable.NewRecord());
            FStateModel = new GSPModelProvider { Name = "smModuleState", Owner = this, ModelIntf = LModel };
            GSPTable LTable = new GSPTable { Owner = this, Database = new GSPDatabase { Owner = this, Model = FStateModel }, TableName = "ModuleState" };
            GSPViewProviderItem LItem = new GSPViewProviderItem { ViewProvider = LTable, Owner = dsModule.ViewProviders };
            dsModule.ViewProviders.Insert(0, LItem);
            dsModule.Active();
            dsModule.CurrentRecord = FStateTable[0];
        }

        /// <summary>Sets the standard state fields from the rights, the current bill and the command log.</summary>
        protected void UpdateModuleState()
        {
            EnsureModuleState();
            IGSPRecord LState = FStateTable[0];
            IGSPCommandLog LLog = smModule.Actived ? smModule.ModelIntf.CommandLog : null;
            bool LModule = CanModuleModify();
            LState.SetAsBoolean("CanModuleModify", LModule);
            LState.SetAsBoolean("CanAdd", CanNewBill());
            LState.SetAsBoolean("CanModify", CanModify());
            LState.SetAsBoolean("CanDelete", LModule && !CurrentBill.IsEmpty && CurrentBill.CanDelete);
            LState.SetAsBoolean("DataChanged", HasDataChanged());
            LState.SetAsBoolean("CanUndo", LLog != null && (LLog.CanUndo || smModule.HasCommand()));
            LState.SetAsBoolean("CanRedo", LLog != null && LLog.CanRedo);
            LState.SetAsBoolean("CanAudit", HasAuditRight());
            lblBillState.Text = CurrentBill.IsEmpty ? "" : BillSHBZ == GEPSBill.SHBZ_SPTG ? "已审批" : CurrentBill.CanModify ? "" : "只读";
            GSPDataEvents.Notify(dsModule);
        }

        #endregion

        #region Detail frames

        /// <summary>Collects the detail frames on the pages of pcBillDetail (the first control of each page).</summary>
        public virtual void DetectDetailFrames()
        {
            FDetailFrames.Clear();
            foreach (DevExpress.XtraTab.XtraTabPage LPage in pcBillDetail.TabPages)
                foreach (Control LControl in LPage.Controls)
                    if (LControl is UserControl)
                        FDetailFrames.Add(LControl);
        }

        /// <summary>The detail frame on the page titled APageText.</summary>
        public Control DetailFrameOfPage(string APageText)
        {
            foreach (Control LFrame in FDetailFrames)
                if (LFrame.Parent != null && LFrame.Parent.Text == APageText)
                    return LFrame;
            return null;
        }

        /// <summary>The first detail frame of type AType (or derived).</summary>
        public Control DetailFrameOfClass(Type AType)
        {
            return FDetailFrames.Find(f => AType.IsInstanceOfType(f));
        }

        #endregion

        protected override void Dispose(bool ADisposing)
        {
            if (ADisposing)
            {
                OnDetachTriggers();
                components?.Dispose();
            }
            base.Dispose(ADisposing);
        }
    }
}
