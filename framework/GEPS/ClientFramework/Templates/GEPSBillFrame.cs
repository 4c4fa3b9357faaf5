using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Base of the bill screens: the list tab shows the module's bills (main table of the module, filtered by
    /// the context's org through the bill's DJ row), the bill tab its header and the detail frames. New, delete, save,
    /// cancel, undo, redo, navigation, refresh and close run through the actions; the On* methods are the hooks of
    /// the bill life cycle (a new bill gets its ID and its DJ row; OnBeforeSave may refuse a save). Registered for the
    /// bills that have no screen of their own: their detail pages come from the module's settings (DetailPages).</summary>
    [GEPSTypeRegister("TGEPSBillFrame", "单据", GEPSType.BillTemplate)]
    public partial class GEPSBillFrame : GEPSModuleFrame, IGEPSBillModule
    {
        private readonly TGSPBeforeInsertRecordHandler FBeforeInsertHandler;
        private readonly TGSPAfterInsertRecordHandler FAfterInsertHandler;
        private readonly TGSPBeforeDeleteRecordHandler FBeforeDeleteHandler;
        private readonly List<GEPSDetailFrame> FDetailFrames = new List<GEPSDetailFrame>();
        private IGEPSBill FCurrentBill;
        private IGSPTable FTriggerTable;
        private readonly List<IGSPTable> FDetailTriggerTables = new List<IGSPTable>();
        private TGSPBeforeInsertRecordHandler FBeforeInsertDetailHandler;
        private IGSPRecord FInsertingDJ;
        private bool FInserted;
        private bool FDeleting;
        private GEPSFileService FFileService;
        private string FListFilter; // the frame's own list filter that the view filter joins ("" when it does not)

        public GEPSBillFrame()
        {
            FBeforeInsertHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertBill);
            FAfterInsertHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertBill);
            FBeforeDeleteHandler = new TGSPBeforeDeleteRecordHandler(DoBeforeDeleteBill);
            InitializeBillFrameComponent();
            acNew.Executing += (s, e) => NewBill();
            acDelete.Executing += (s, e) => Delete();
            acUndo.Executing += (s, e) => AfterModelMoved(FCurrentBill == null ? 0 : FCurrentBill.ID);
            acRedo.Executing += (s, e) => AfterModelMoved(FCurrentBill == null ? 0 : FCurrentBill.ID);
            acSwitch.Executing += (s, e) => wpWorkSpace.SelectedTab = wpWorkSpace.SelectedTab == tsBillList ? tsBillInfo : tsBillList;
            acExportExcel.Executing += (s, e) =>
            {
                string LFileName;
                if (ExcelOpUtils.ExcelOpUtils.SelectExportExcelFile(out LFileName))
                    ggBillList.ExportToExcel(LFileName);
            };
            acNew.EnableExpr = "@dsModule.CanAdd";
            acDelete.EnableExpr = "@dsModule.CanDelete and not IsNull(@dsBillList)";
            acDelete.ConfirmMsg = "确定要删除当前单据吗？";
            acSave.EnableExpr = "@dsModule.CanModuleModify and @dsModule.DataChanged"; // an approved bill's change where a rule opens a cell (its cost subject) is saved
            dsBillList.RecordChanged += (s, e) =>
            {
                if (!FDeleting) // a deleted (or 退回) bill stays the current one while its delete is saved
                    SetCurrentRecord(e.Record);
            };
            dsBillList.RecordChanging += (s, e) =>
            {
                bool LCanChange = e.AllowChange;
                OnBillChanging(s, e.OldRecord, e.NewRecord, ref LCanChange);
                e.AllowChange = LCanChange;
            };
            ggBillList.DoubleClickEvents += (s, e) => ShowBillInfo();
            HookBillStateActions();
        }

        #region Module

        public string ReadonlyExpr { get; set; }

        /// <summary>How the bill frame was opened (normal, or to browse a bill).</summary>
        public GEPSBillShowType ShowType { get; set; }

        /// <summary>The bill table (tblBillList).</summary>
        public override GSPTable MainTable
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

        public int EntOrgID
        {
            get { return ModuleContext == null ? 0 : ModuleContext.OrgID; }
        }

        /// <summary>The main record of the current bill.</summary>
        public IGSPRecord GetMasterRecord()
        {
            return CurrentBill.DataRecord;
        }

        public IGEPSBill CurrentBill
        {
            get { return FCurrentBill ?? (FCurrentBill = CreateBill(null)); }
        }

        /// <summary>Files kept with the module's records (attachments).</summary>
        public GEPSFileService FileService
        {
            get { return FFileService ?? (FFileService = new GEPSFileService(BizModel)); }
        }

        /// <summary>The detail frames of the bill (pages of pcBillDetail).</summary>
        public List<GEPSDetailFrame> DetailFrames
        {
            get { return FDetailFrames; }
        }

        private string ModuleRecordString(string AField)
        {
            return ModuleRecord == null || ModuleRecord.FindField(AField) == null || ModuleRecord.GetIsNull(AField) ? null : ModuleRecord.GetAsString(AField);
        }

        /// <summary>The bill type (DJ.DJLX) of the module's bills.</summary>
        private string BillType
        {
            get { return string.IsNullOrEmpty(BizType) ? ModuleCode : BizType; }
        }

        #endregion

        #region Life cycle hooks

        /// <summary>Sets up the detail frames, once the bill frame itself is set up.</summary>
        protected override void OnInit()
        {
            base.OnInit();
            DetectDetailFrames(); // with the frames a subclass placed in its OnInitialize
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
                LFrame.Init();
            if (string.IsNullOrEmpty(vpiBillList.Filter) && !OwnViewFilter()) // the view filter is the base a subclass's OnInit builds on (CLKFPDD's)
            {
                GEPSDataAccess.Instance.Load(smModule, smModule.ModelIntf, smModule.EvaluateParameters()); // its tables, unshown (OnLoadData loads it anew)
                vpiBillList.Filter = GetCurrentViewFilter();
            }
        }

        /// <summary>The bill list table is the module's main table unless the frame named one; finds the detail frames.</summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (string.IsNullOrEmpty(tblBillList.TableName))
                tblBillList.TableName = ModuleRecordString("MainTable");
            DetectDetailFrames();
            // a frame whose designer lists no items under 流程, 上报 and 下发 (NDJYJH's, BGD's) shows the base's, as the others list them
            if (c1commandFlowMenu.CommandLinks.Count == 0)
                c1commandFlowMenu.CommandLinks.AddRange(new[] { tbnFlowStart, tbnFlowProcess, tbnFlowRollback, tbnFlowMonitor, tbnFlowHistory });
            if (c1commandReportFlowMenu.CommandLinks.Count == 0)
                c1commandReportFlowMenu.CommandLinks.AddRange(new[] { c1tbxReportNext, c1tbxReject, c1CommandLinkBatchReportNext, c1CommandLinkBatchReject,
                    c1tbxSetReportRelation, c1tbxReportHistory });
            if (c1DistributeFlowMenu.CommandLinks.Count == 0)
                c1DistributeFlowMenu.CommandLinks.AddRange(new[] { c1CommandLinkDistribute, c1lCancelDistribute, c1CommandLinkDistributeHistory });
        }

        /// <summary>Loads the module model and shows the bills of the context's org.</summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            AddPageInfo();
            OnLoadDataBeforeRecordChanged();
            ApplyViewFilter();
            if (string.IsNullOrEmpty(vpiBillList.Filter))
                vpiBillList.Filter = GetCurrentViewFilter();
            dsBillList.Deactive();
            dsBillList.Active();
            ggBillList.Active = true;
            grgBillInfo.Active = true;
            int LID = FCurrentBill == null ? 0 : FCurrentBill.ID;
            FCurrentBill = null;
            AfterModelMoved(LID);
        }

        /// <summary>A frame that set its own list filter before loading keeps it alone (AQTR's project, FBWDGL's contract, CLKFPDD's
        /// made on the view filter in OnInit), unless it has its own view filter too (GCJS's 汇总/明细): then both, the view filter read anew at each
        /// load and idle pass. True when the filter changed.</summary>
        private bool ApplyViewFilter()
        {
            if (FListFilter == null)
                FListFilter = OwnViewFilter() ? vpiBillList.Filter ?? "" : "";
            string LFilter = FListFilter == "" ? vpiBillList.Filter : GEPSUtils.MergeAndStr(FListFilter, GetCurrentViewFilter());
            if (LFilter == vpiBillList.Filter)
                return false;
            vpiBillList.Filter = LFilter;
            return true;
        }

        /// <summary>The frame gives its own view filter (GCJS's, the custom bills' by kind).</summary>
        private bool OwnViewFilter()
        {
            return GetType().GetMethod("GetCurrentViewFilter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).DeclaringType != typeof(GEPSBillFrame);
        }

        protected override void OnIdleProcess()
        {
            base.OnIdleProcess();
            if (ApplyViewFilter())
                dsBillList.Rebuild();
        }

        /// <summary>The bill list comes in one page: the module's page info (_PageInfo, where its model has it) gets its
        /// one row, with no children on earlier pages.</summary>
        private void AddPageInfo()
        {
            IGSPModel LModel = smModule.ModelIntf;
            IGSPTable LPageInfo = LModel.FindTable("_PageInfo");
            if (LPageInfo == null || LPageInfo.RecordCount > 0)
                return;
            LModel.BeginPauseCommand();
            try
            {
                LPageInfo.Append(LPageInfo.NewRecord("PreviousPageChildrenCount", new object[] { 0 }));
            }
            finally
            {
                LModel.EndPauseCommand();
            }
        }

        protected virtual void OnLoadDataBeforeRecordChanged()
        {
        }

        /// <summary>Filter of the bill list: the bills of the module's type (DJ.DJLX) whose DJ row belongs to the context's org,
        /// or that a lower unit reported to it (a ReportFlowTrack row of the bill, DataID, for the org, JSJGID).</summary>
        protected virtual string GetCurrentViewFilter()
        {
            if (ModuleContext == null || tblBillList.TableIntf == null || tblBillList.TableIntf.TableSchema.FieldSchemas.Find("DJID") == null
                || smModule.FindTable("", "DJ") == null)
                return "";
            string LReported = smModule.FindTable("", "ReportFlowTrack") == null ? ""
                : string.Format(" or ReportFlowTrack.DataID[(DataID = ?DJID) and (JSJGID = {0})].Exist", ModuleContext.OrgID);
            return string.Format("(((~DJID.BZJGID = {0}){2}) and (~DJID.DJLX = '{1}')) or IsNull(DJID)", ModuleContext.OrgID, BillType, LReported);
        }

        /// <summary>Turns a filter typed by the user into an expression (unchanged here).</summary>
        protected virtual string GetExpression(string AFilter)
        {
            return AFilter;
        }

        /// <summary>The bill list shows an org tree to filter by (tbOrgFilter).</summary>
        protected virtual bool NeedOrgTreeFilter()
        {
            return false;
        }

        /// <summary>Sets up the audit view of the bill (a bill opened to be audited); subclasses hide what an auditor doesn't use.</summary>
        protected virtual void OnInitAuditView()
        {
        }

        /// <summary>Whether the quantities are assigned for review after validation (first stage: by the contract amount).</summary>
        protected virtual bool AssignedAfterValid()
        {
            return true;
        }

        /// <summary>A new bill's occurrence date FSRQ follows its compile date.</summary>
        protected virtual bool NeedSyncFSRQWithBZRQ()
        {
            return true;
        }

        /// <summary>Bills of a contract must meet the contract's rules (none here).</summary>
        protected virtual bool IsSatisfyRelevantHT()
        {
            return true;
        }

        /// <summary>Number of bills around the current one kept loaded (0: all).</summary>
        protected virtual int GetBillOptimalDelta()
        {
            return 0;
        }

        protected virtual GSPDBCustomGrid GetMasterGrid()
        {
            return ggBillList;
        }

        public override GEPSGrid Grid
        {
            get { return ggBillList; }
        }

        /// <summary>The control that hosts the page navigator of the bill list.</summary>
        protected override Control GetPageNavParent()
        {
            return tsBillList;
        }

        protected virtual void OnHandleBillListGridSetting(object ASender, EventArgs AArgs)
        {
        }

        /// <summary>Fields (separated by ';') that stay editable on an audited bill (module setting IgnoreAuditEditFields).</summary>
        protected string FIgnoreAuditEditFields
        {
            get { return GetConfigStrVal("IgnoreAuditEditFields", ""); }
        }

        /// <summary>Table the bills' rights are read from (the bill table DJ) and its key field in the main table.</summary>
        protected virtual string GetParentTableName()
        {
            return "DJ";
        }

        protected virtual string GetParentTableKeyName()
        {
            return "DJID";
        }

        /// <summary>Shows the organisation filter toolbar when the bill list filters by organisation.</summary>
        protected void BuildFilterOrgTree()
        {
            tbOrgFilter.Visible = NeedOrgTreeFilter();
        }

        protected virtual void HookHandleGridRightEvent()
        {
        }

        protected virtual void UnHookHandleGridRightEvent()
        {
        }

        protected virtual void OnBeforeActive(CancelEventArgs AArgs)
        {
        }

        protected virtual void DoBeforeSyncModuleModel(IGSPModel ASyncModel)
        {
        }

        protected virtual void DoAfterSyncModuleModel()
        {
        }

        /// <summary>Attaches the bill triggers (new bill, delete bill) to the bill table.</summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            AttachBillTriggers();
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
            {
                LFrame.Active();
                LFrame.BillChanged(CurrentBill.DataRecord);
            }
        }

        /// <summary>Detaches what OnAfterLoadData attached.</summary>
        protected override void OnDetachTriggers()
        {
            base.OnDetachTriggers();
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
                LFrame.Deactive();
            DetachBillTriggers();
        }

        private void DetachBillTriggers()
        {
            if (FTriggerTable == null)
                return;
            IGSPRecordEventContainer LEvents = FTriggerTable.TableSchema.RecordEventContainer;
            LEvents.BeforeInsertEventList.Remove(FBeforeInsertHandler);
            LEvents.AfterInsertEventList.Remove(FAfterInsertHandler);
            LEvents.BeforeDeleteEventList.Remove(FBeforeDeleteHandler);
            FTriggerTable = null;
            foreach (IGSPTable LTable in FDetailTriggerTables)
                LTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Remove(FBeforeInsertDetailHandler);
            FDetailTriggerTables.Clear();
        }

        private void AttachBillTriggers()
        {
            DetachBillTriggers(); // src may load again without a detach (GYSCPWithLB's category change calls OnAfterLoadData)
            FTriggerTable = tblBillList.TableIntf;
            if (FTriggerTable == null)
                return;
            IGSPRecordEventContainer LEvents = FTriggerTable.TableSchema.RecordEventContainer;
            LEvents.BeforeInsertEventList.Add(FBeforeInsertHandler);
            LEvents.AfterInsertEventList.Insert(0, FAfterInsertHandler); // a new bill is current before its table's other handlers run
            LEvents.BeforeDeleteEventList.Add(FBeforeDeleteHandler);
            AttachDetailTriggers();
        }

        /// <summary>Rows going into a detail table of the module (DetailTables of its deploy record) without a BillID
        /// or a bill key (the bill table's key field, or a field of the row that refers to the bill table) belong to the
        /// current bill.</summary>
        private void AttachDetailTriggers()
        {
            if (FBeforeInsertDetailHandler == null)
                FBeforeInsertDetailHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertDetail);
            string LNames = ModuleRecord != null && ModuleRecord.FindField("DetailTables") != null ? ModuleRecord.GetAsString("DetailTables") : "";
            foreach (string LName in LNames.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                IGSPTable LTable = BizModel.ModelIntf.FindTable(LName.Trim());
                if (LTable == null || LTable == FTriggerTable || LTable.TableSchema.FindFieldSchema("BillID") == null
                    && LTable.TableSchema.FindFieldSchema(FTriggerTable.TableSchema.PrimaryKey) == null && BillKeyFields(LTable).Count == 0
                    || FDetailTriggerTables.Contains(LTable))
                    continue;
                LTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Add(FBeforeInsertDetailHandler);
                FDetailTriggerTables.Add(LTable);
            }
        }

        private void DoBeforeInsertDetail(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (FCurrentBill == null || FCurrentBill.IsEmpty)
                return;
            List<string> LFields = BillKeyFields(ARecord.Table);
            LFields.AddRange(new[] { "BillID", FTriggerTable.TableSchema.PrimaryKey });
            foreach (string LField in LFields)
                if (ARecord.FindField(LField) != null && ARecord.GetIsNull(LField))
                    ARecord.SetAsInteger(LField, FCurrentBill.ID);
        }

        /// <summary>The fields of ATable that refer to the bill table (its rows' bill key under the name src reads).</summary>
        private List<string> BillKeyFields(IGSPTable ATable)
        {
            List<string> LResult = new List<string>();
            foreach (IGSPFieldSchema LField in ATable.TableSchema.FieldSchemas)
                if (LField is IGSPForeignKeyFieldSchema && string.Equals(((IGSPForeignKeyFieldSchema)LField).MasterTableName, FTriggerTable.TableSchema.Name, StringComparison.OrdinalIgnoreCase))
                    LResult.Add(LField.FieldName);
            return LResult;
        }

        /// <summary>Before a new bill record goes into the bill table: the base gives it its DJ row (type, number, org,
        /// author, date, audit state not audited) and its own BZJGID the org; an override may refuse (ACanInsert false)
        /// before or after the base.</summary>
        protected virtual void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (!ACanInsert || ARecord.FindField("DJID") == null || !ARecord.GetIsNull("DJID") && ARecord.GetAsInteger("DJID") != 0)
                return;
            IGSPTable LDJ = smModule.FindTable("", "DJ");
            if (LDJ == null)
                return;
            IGSPRecord LRecord = LDJ.NewRecord();
            LRecord.SetAsString("DJLX", BillType);
            LRecord.SetAsString("ModuleCode", ModuleCode);
            LRecord.SetAsString("DJBH", NewBillNumber(LDJ, BillType));
            if (ModuleContext != null)
            {
                LRecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
                LRecord.SetAsInteger("SSJGID", ModuleContext.OrgID);
                if (ARecord.FindField("BZJGID") != null && ARecord.GetIsNull("BZJGID"))
                    ARecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
            }
            GEPSSession LSession = FrameworkAuthorization.GetCurrentSession();
            if (LSession != null)
                LRecord.SetAsInteger("BZRID", LSession.UserID);
            LRecord.SetAsFloat("BZRQ", DateTime.Today.ToOADate());
            LRecord.SetAsInteger("SHBZ", GEPSBill.SHBZ_WSP);
            LDJ.Append(LRecord);
            FInsertingDJ = LRecord;
            ARecord.SetAsInteger("DJID", LRecord.ID);
            if (NeedSyncFSRQWithBZRQ() && ARecord.FindField("FSRQ") != null && ARecord.GetIsNull("FSRQ"))
                ARecord.SetAsFloat("FSRQ", LRecord.GetAsFloat("BZRQ"));
        }

        /// <summary>The next bill number of bill type ABillType among the bills ADJ holds: BizType-yyyyMM-nnn.</summary>
        public static string NewBillNumber(IGSPTable ADJ, string ABillType)
        {
            string LPrefix = string.Format("{0}-{1:yyyyMM}-", ABillType, DateTime.Today);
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
            FInserted = true;
            ApplyViewFilter(); // a new bill of GCJS's mode chosen just before
            dsBillList.Rebuild();
            if (dsBillList.IndexOf(ARecord) >= 0)
                dsBillList.CurrentRecord = ARecord;
            SetCurrentRecord(ARecord);
            OnAfterInsertBill(ARecord);
        }

        /// <summary>A bill record deleted by other code than Delete (not by undo or redo) goes through OnBeforeDelete too.</summary>
        private void DoBeforeDeleteBill(IGSPRecord ARecord, ref bool ACanDelete)
        {
            if (smModule.ModelIntf.DoCommandMode != TGSPDoCommandMode.None)
                return;
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            LList.Add(ARecord);
            OnBeforeDelete(LList, ref ACanDelete);
        }

        /// <summary>The current bill (or kind) is about to change from AOldRecord to ANewRecord; ACanChange false keeps it.</summary>
        protected virtual void OnBillChanging(object ASender, IGSPRecord AOldRecord, IGSPRecord ANewRecord, ref bool ACanChange)
        {
            ACanChange = true;
        }

        /// <summary>The current bill changed (ARecord is its main record, null for none); detail frames follow it.</summary>
        protected virtual void OnBillChanged(IGSPRecord ARecord)
        {
        }

        /// <summary>A new bill was inserted and is the current bill (before the step is closed): default data.</summary>
        protected virtual void OnNew()
        {
        }

        /// <summary>Last call before the frame closes: the detail frames are done too.</summary>
        protected override void OnDone()
        {
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
                LFrame.Done();
            base.OnDone();
        }

        /// <summary>After Cancel: the bill list and the current bill follow the restored data.</summary>
        protected override void OnCancel()
        {
            base.OnCancel();
            FInserted = false;
            AfterModelMoved(FCurrentBill == null ? 0 : FCurrentBill.ID);
        }

        /// <summary>Deletes ASelectedRecords (bills) with their lines and DJ rows and saves, the deleted bill still the
        /// current one; a refused (or thrown) save takes the delete back. Overrides act before and after.</summary>
        protected virtual void OnDelete(IGSPRecordList ASelectedRecords)
        {
            IGSPRecordList LRecords = ASelectedRecords;
            List<IGSPRecord> LDJ = new List<IGSPRecord>();
            foreach (IGSPRecord LRecord in LRecords)
            {
                IGSPRecord LBillDJ = CreateBill(LRecord).XTDJRecord;
                if (LBillDJ != null)
                    LDJ.Add(LBillDJ);
            }
            List<IGSPRecord> LLines = BillLines(LRecords);
            DataState? LState = null;
            DataState LPream = DataStateModulePream;
            bool LSaved = false;
            FDeleting = true;
            try
            {
                FTriggerTable?.TableSchema.RecordEventContainer.BeforeDeleteEventList.Remove(FBeforeDeleteHandler);
                try
                {
                    for (int i = LLines.Count - 1; i >= 0; i--)
                        LLines[i].Delete();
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
                LState = dataStateModule;
                dataStateModule = DataState.dsDelete;
                LSaved = Save(null);
            }
            finally
            {
                FDeleting = false;
                if (!LSaved && LState != null) // refused or thrown: the delete is taken back
                {
                    dataStateModule = LState.Value;
                    DataStateModulePream = LPream;
                    Undo();
                }
                AfterModelMoved(FCurrentBill == null ? 0 : FCurrentBill.ID);
            }
        }

        /// <summary>The lines of the bills ARecords: rows of the module's detail tables that refer to a bill (by BillID or
        /// a field referring to the bill table; not a field that only bears the bill key's name, as the fund plan's payment
        /// types' SZJHID, the plan shown), and rows of them that refer to such a line, lines first.</summary>
        private List<IGSPRecord> BillLines(IGSPRecordList ARecords)
        {
            List<IGSPRecord> LRows = new List<IGSPRecord>();
            foreach (IGSPRecord LRecord in ARecords)
                LRows.Add(LRecord);
            string LNames = ModuleRecord != null && ModuleRecord.FindField("DetailTables") != null ? ModuleRecord.GetAsString("DetailTables") : "";
            for (int i = 0; i < LRows.Count; i++)
                foreach (string LName in LNames.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    IGSPTable LTable = BizModel.ModelIntf.FindTable(LName.Trim());
                    if (LTable == null)
                        continue;
                    List<string> LFields = new List<string>();
                    foreach (IGSPFieldSchema LField in LTable.TableSchema.FieldSchemas)
                        if (LField is IGSPForeignKeyFieldSchema && string.Equals(((IGSPForeignKeyFieldSchema)LField).MasterTableName, LRows[i].Table.Name, StringComparison.OrdinalIgnoreCase)
                            || i < ARecords.Count && LField.FieldName == "BillID")
                            LFields.Add(LField.FieldName);
                    for (int j = 0; j < LTable.RecordCount && LFields.Count > 0; j++)
                        if (!LRows.Contains(LTable[j]) && LFields.Exists(f => !LTable[j].GetIsNull(f) && LTable[j].GetAsInteger(f) == LRows[i].ID))
                            LRows.Add(LTable[j]);
                }
            return LRows.GetRange(ARecords.Count, LRows.Count - ARecords.Count);
        }

        /// <summary>Before the records are deleted; ACanDelete false refuses.</summary>
        protected virtual void OnBeforeDelete(IGSPRecordList ADeleteRecords, ref bool ACanDelete)
        {
        }

        /// <summary>Before a save; ACanSave false refuses it (a refusal stands: overrides only clear it). The base
        /// sets dataStateModule and DataStateModulePream (dsInsert for a new bill, dsEntry for an edited one, dsDelete
        /// when deleting) and asks the pages.</summary>
        protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            if (dataStateModule == DataState.None || dataStateModule == DataState.dsBrowse)
                dataStateModule = FInserted ? DataState.dsInsert : CurrentBill.IsEmpty ? DataState.dsDelete : DataState.dsEntry;
            DataStateModulePream = dataStateModule;
            base.OnBeforeSave(AArguments, ref ACanSave);
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
                if (ACanSave)
                    LFrame.BeforeSave(AArguments, ref ACanSave);
        }

        protected override void OnAfterSave(IGEPSArguments AResponseArguments)
        {
            base.OnAfterSave(AResponseArguments);
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
                LFrame.AfterSave(AResponseArguments);
            FInserted = false;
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
            foreach (GEPSDetailFrame LFrame in FDetailFrames)
                LFrame.BillChanged(ARecord);
            ShowBillState();
            UpdateModuleState();
        }

        public virtual bool CanNewBill()
        {
            return CanModuleModify() && tblBillList.TableIntf != null;
        }

        /// <summary>Inserts a new bill (its ID from the server, its DJ row from OnBeforeInsertBill; acNew's BeforeInsert and
        /// AfterInsert are raised around it) and shows it.</summary>
        public IGSPRecord NewBill()
        {
            if (!CanNewBill())
                return null;
            IGSPTable LTable = tblBillList.TableIntf;
            IGSPRecord LRecord = LTable.NewRecord();
            acNew.DoBeforeInsert(LRecord);
            int LCount = LTable.RecordCount;
            LTable.Append(LRecord);
            if (LTable.RecordCount == LCount)
            {
                smModule.DiscardCommand();
                return null;
            }
            SetCurrentRecord(LRecord);
            OnNew();
            acNew.DoAfterInsert(LRecord);
            LogCommand();
            ShowBillInfo();
            return LRecord;
        }

        public override bool CanDelete()
        {
            return CanModuleModify() && !CurrentBill.IsEmpty && CurrentBill.CanDelete && CanDeleteBill();
        }

        protected virtual bool CanDeleteBill()
        {
            return true;
        }

        /// <summary>Deletes the selected bills (OnDelete).</summary>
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
        }

        /// <summary>The bills selected in the list (the current bill when none is).</summary>
        protected virtual IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList LList = ggBillList.GetSelectedRecords();
            if (LList.Count == 0 && !CurrentBill.IsEmpty)
                LList.Add(CurrentBill.DataRecord);
            return LList;
        }

        private void AfterModelMoved(int ACurrentID)
        {
            dsBillList.Rebuild();
            IGSPTable LTable = tblBillList.TableIntf;
            IGSPRecord LRecord = LTable == null ? null : LTable.FindByID(ACurrentID);
            if (LRecord == null || dsBillList.IndexOf(LRecord) < 0)
                LRecord = dsBillList.CurrentRecord ?? (dsBillList.RowNodes.Count > 0 ? dsBillList.RowNodes[0].RecordIntf : null);
            FCurrentBill = null;
            SetCurrentRecord(LRecord);
            GSPDataEvents.Notify(smModule);
        }

        /// <summary>The editor AName of the module (from its settings or registration), editing AModifyView; null when none.</summary>
        public GEPSEditor CreateEditorObject(string AName, IGSPView AModifyView)
        {
            return GEPSEditor.CreateEditor(this, this, AName, AModifyView);
        }

        /// <summary>Opens the field editor AName on the field AFieldName of ARecord (rows of AModifyView to pick from);
        /// a confirmed pick is one undo step. False when there is no such editor or the user cancels.</summary>
        public bool ActivateModifyFieldEditor(string AName, IGSPView AModifyView, IGSPRecord ARecord, string AFieldName)
        {
            using (GEPSEditor LEditor = CreateEditorObject(AName, AModifyView))
            {
                if (LEditor == null || ARecord == null)
                    return false;
                LEditor.EditRecord = ARecord;
                LEditor.EditField = ARecord.FindField(AFieldName);
                if (!LEditor.Activate())
                    return false;
                LogCommand();
                return true;
            }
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
        public override bool BrowseBill(List<int> ABillIDList, bool ACanEdit, bool ASingleBill, string ABillContext = "", bool AForceToolbar = false)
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

        /// <summary>The module may be edited: the frame's rights and no read-only rule (ReadonlyExpr) on the bill.</summary>
        public override bool CanModuleModify()
        {
            return base.CanModify() && (string.IsNullOrEmpty(ReadonlyExpr)
                || !GSPExprEngine.EvaluateBool(ReadonlyExpr, new GSPScopeContext(this, CurrentBill.DataRecord, null)));
        }

        /// <summary>The current bill may be edited (not while its delete is saved: the list may show no bill then).</summary>
        public override bool CanModify()
        {
            return !FDeleting && CanModuleModify() && CurrentBill.CanModify;
        }

        public override bool CanAdd()
        {
            return CanNewBill();
        }

        protected virtual bool HasAuditRight()
        {
            return ModuleRecord != null && ModuleRecord.FindField("CanAudit") != null && ModuleRecord.GetAsBoolean("CanAudit");
        }

        protected virtual bool CanReport() { return !CurrentBill.IsEmpty && CurrentBill.XTDJRecord != null && !CurrentBill.XTDJRecord.GetAsBoolean("DJReported"); }
        protected virtual bool CanReportNext() { return CanReport(); }
        protected virtual bool CanReportFlowMenu() { return CanReport(); }
        /// <summary>退回 is the organisation's the bill was reported to: a ReportFlowTrack row of the bill (DataID) for it (JSJGID).</summary>
        protected virtual bool CanReject()
        {
            IGSPTable LTrack = smModule.FindTable("", "ReportFlowTrack");
            return !CurrentBill.IsEmpty && CurrentBill.XTDJRecord != null && CurrentBill.XTDJRecord.GetAsBoolean("DJReported")
                && LTrack != null && LTrack.Locate("DataID;JSJGID", CurrentBill.XTDJRecord.ID, ModuleContext.OrgID) != null;
        }
        protected virtual bool CanDistribute() { return !CurrentBill.IsEmpty && CurrentBill.XTDJRecord != null && !CurrentBill.XTDJRecord.GetAsBoolean("DJDistributed"); }

        private int BillSHBZ
        {
            get
            {
                IGSPRecord LDJ = CurrentBill.XTDJRecord;
                return LDJ == null || LDJ.GetIsNull("SHBZ") ? GEPSBill.SHBZ_WSP : LDJ.GetAsInteger("SHBZ");
            }
        }

        /// <summary>The audit, report and distribute actions set the plain state fields of the bill's DJ row and save:
        /// audit SHBZ (approved / back to not audited / rejected), DJReported, DJDistributed with its date XFRQ.</summary>
        private void HookBillStateActions()
        {
            acFlowNext.Executing += (s, e) => SetBillState(r => { r.SetAsInteger("SHBZ", GEPSBill.SHBZ_SPTG); r.SetAsFloat("LastAuditDate", DateTime.Now.ToOADate()); SetSXBZ(r, true); });
            acFlowRollBack.Executing += (s, e) => SetBillState(r => { r.SetAsInteger("SHBZ", GEPSBill.SHBZ_WSP); SetSXBZ(r, false); });
            acReportNext.Executing += (s, e) => SetBillState(r => { r.SetAsBoolean("DJReported", true); TrackReport(r, true); });
            acReject.Executing += (s, e) =>
            {
                FDeleting = true; // the bill leaves the list of the org it was reported to: it stays the current one while that is saved
                bool LSaved;
                try
                {
                    LSaved = SetBillState(r => { r.SetAsBoolean("DJReported", false); r.SetAsInteger("SHBZ", GEPSBill.SHBZ_SPWTG); SetSXBZ(r, false); TrackReport(r, false); });
                }
                finally
                {
                    FDeleting = false;
                }
                if (LSaved)
                    AfterModelMoved(CurrentBill.ID);
            };
            acDistribute.Executing += (s, e) => SetBillState(r => { r.SetAsBoolean("DJDistributed", true); r.SetAsFloat("XFRQ", GEPSServiceAgent.ServerDateTime.ToOADate()); });
            acCancelDistribute.Executing += (s, e) => SetBillState(r => { r.SetAsBoolean("DJDistributed", false); r.SetIsNull("XFRQ", true); });
            acFlowNext.Updating += (s, e) => acFlowNext.Enabled = IdleBill && BillSHBZ != GEPSBill.SHBZ_SPTG && HasAuditRight();
            acFlowRollBack.Updating += (s, e) => acFlowRollBack.Enabled = IdleBill && BillSHBZ == GEPSBill.SHBZ_SPTG && HasAuditRight();
            acReportNext.Updating += (s, e) => acReportNext.Enabled = IdleBill && CanReportNext();
            acReject.Updating += (s, e) => acReject.Enabled = IdleBill && CanReject();
            acDistribute.Updating += (s, e) => acDistribute.Enabled = IdleBill && CanDistribute();
            acCancelDistribute.Updating += (s, e) => acCancelDistribute.Enabled = !CurrentBill.IsEmpty && CurrentBill.XTDJRecord != null
                && CurrentBill.XTDJRecord.GetAsBoolean("DJDistributed") && IdleBill;
            foreach (GSPAction LAction in new[] { acFlowMenu, acFlowNext, acFlowRollBack, acReportFlowMenu, acReportNext, acReject,
                acDistributeFlowMenu, acDistribute, acCancelDistribute })
                LAction.Visible = true;
        }

        /// <summary>上报 records the org the bill is reported to (ReportFlowTrack: DataID the bill's DJ row, JSJGID the unit
        /// above the context's org, a 项目部 between passed over as the summaries of reported lower units do); 退回 (AReported
        /// false) takes the bill's rows away, back to the unit that reported it.</summary>
        private void TrackReport(IGSPRecord ADJ, bool AReported)
        {
            IGSPTable LTrack = smModule.FindTable("", "ReportFlowTrack");
            if (LTrack == null)
                return;
            if (!AReported)
            {
                foreach (IGSPRecord LRow in LTrack.CreateRecordList("DataID = " + ADJ.ID))
                    LRow.Delete();
                return;
            }
            IGSPTable LOrgs = smModule.FindTable("", "Org");
            IGSPRecord LOrg = LOrgs == null ? null : LOrgs.FindByID(ModuleContext.OrgID);
            IGSPRecord LUp = LOrg == null || LOrg.GetIsNull("OrgPID") ? null : LOrgs.FindByID(LOrg.GetAsInteger("OrgPID"));
            if (LUp != null && LUp.GetAsInteger("Type") == GEPSModelTypes.Org_PROJDEPART && !LUp.GetIsNull("OrgPID"))
                LUp = LOrgs.FindByID(LUp.GetAsInteger("OrgPID"));
            if (LUp != null && LTrack.CreateRecordList(string.Format("(DataID = {0}) and (JSJGID = {1})", ADJ.ID, LUp.ID)).Count == 0)
                LTrack.Append(LTrack.NewRecord("DataID;JSJGID", new object[] { ADJ.ID, LUp.ID }));
        }

        /// <summary>An approved bill is in force: SXBZ of its DJ row, and of its own record where that has the field.</summary>
        private void SetSXBZ(IGSPRecord ADJ, bool AValue)
        {
            ADJ.SetAsBoolean("SXBZ", AValue);
            if (CurrentBill.DataRecord.FindField("SXBZ") != null)
                CurrentBill.DataRecord.SetAsBoolean("SXBZ", AValue);
        }

        /// <summary>Audit state (SHBZ of the DJ row) of the current bill.</summary>
        public int FlowStatus
        {
            get { return CurrentBill.IsEmpty ? GEPSBill.SHBZ_WSP : BillSHBZ; }
        }

        /// <summary>The current bill is reported or distributed (its DJ row says so).</summary>
        public bool HasBillReportedOrDistributed
        {
            get
            {
                IGSPRecord LDJ = CurrentBill.IsEmpty ? null : CurrentBill.XTDJRecord;
                return LDJ != null && (LDJ.GetAsBoolean("DJReported") || LDJ.GetAsBoolean("DJDistributed"));
            }
        }

        /// <summary>Writes again, into each attachment row, whether it stays editable on the audited bill.</summary>
        public void CalculateAuditorFullEditAttachRight()
        {
            GEPSDJFJDetailFrame LFrame = FJDetailFrame as GEPSDJFJDetailFrame;
            if (LFrame != null && !CurrentBill.IsEmpty)
                LFrame.CalculateFullEditAttachRight();
        }

        /// <summary>A sub-form given as owner of a bill detail frame stands for the bill frame that opened it (null
        /// when no bill frame did).</summary>
        public static implicit operator GEPSBillFrame(GEPSSubForm AForm)
        {
            return AForm == null ? null : AForm.OwnerComponent as GEPSBillFrame;
        }

        /// <summary>Shows the audit state of the current bill in lblBillState.</summary>
        protected void ShowBillState()
        {
            IGSPRecord LDJ = CurrentBill.XTDJRecord;
            lblBillState.Text = LDJ == null ? "" : BillSHBZ == GEPSBill.SHBZ_SPTG ? "已审批" : BillSHBZ == GEPSBill.SHBZ_SPWTG ? "审批未通过"
                : LDJ.GetAsBoolean("DJReported") ? "已上报" : "";
        }

        /// <summary>A saved bill with a DJ row.</summary>
        private bool IdleBill
        {
            get { return Actived && !CurrentBill.IsEmpty && CurrentBill.XTDJRecord != null && !HasDataChanged(); }
        }

        /// <summary>Changes the current bill's DJ row by ASet and saves it.</summary>
        protected bool SetBillState(Action<IGSPRecord> ASet)
        {
            IGSPRecord LDJ = CurrentBill.XTDJRecord;
            if (LDJ == null)
                return false;
            ASet(LDJ);
            LogCommand();
            bool LSaved = Save(null);
            ShowBillState();
            return LSaved;
        }

        #endregion

        #region Detail frames

        /// <summary>The attachment detail frame (CreateFJDetailFrame), on a page of its own; null without one.</summary>
        public GEPSModuleDetailFrame FJDetailFrame { get; private set; }

        /// <summary>The bill shows an attachment page (setting NeedFJ; off by default).</summary>
        protected virtual bool NeedFJDetailFrame()
        {
            return GetConfigBoolVal("NeedFJ", false);
        }

        /// <summary>The attachment detail frame (the one registered as GEPSDJFJDetailFrame; none when not registered).</summary>
        protected virtual GEPSModuleDetailFrame CreateFJDetailFrame()
        {
            return GEPSRegisterGroup.CreateInstance("TGEPSDJFJDetailFrame") as GEPSModuleDetailFrame;
        }

        private bool FDetailPagesCreated;

        /// <summary>Collects the detail frames below the bill frame (the pages of pcBillDetail and any others); adds
        /// the attachment page when the bill needs one.</summary>
        public virtual void DetectDetailFrames()
        {
            // pages the module's settings list are shown, also where the designer hides the detail panel (SHXP)
            if (!FDetailPagesCreated && GEPSDetailFrame.CreateDetailPages(this, pcBillDetail).Count > 0 && spStrech.PanelVisibility == DevExpress.XtraEditors.SplitPanelVisibility.Panel1)
                spStrech.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            FDetailPagesCreated = true;
            if (FJDetailFrame == null && NeedFJDetailFrame())
            {
                FJDetailFrame = CreateFJDetailFrame();
                if (FJDetailFrame != null)
                {
                    DevExpress.XtraTab.XtraTabPage LPage = new DevExpress.XtraTab.XtraTabPage { Text = "附件" };
                    FJDetailFrame.Dock = DockStyle.Fill;
                    LPage.Controls.Add(FJDetailFrame);
                    pcBillDetail.TabPages.Add(LPage);
                }
            }
            FDetailFrames.Clear();
            FDetailFrames.AddRange(GEPSDetailFrame.FramesOf(this));
        }

        /// <summary>The detail frame on the page titled APageText.</summary>
        public GEPSDetailFrame DetailFrameOfPage(string APageText)
        {
            return FDetailFrames.Find(f => f.Parent != null && f.Parent.Text == APageText);
        }

        /// <summary>The first detail frame whose class is named AClassName (short or full name).</summary>
        public GEPSDetailFrame DetailFrameOfClass(string AClassName)
        {
            return FDetailFrames.Find(f => f.GetType().Name == AClassName || f.GetType().FullName == AClassName);
        }

        #endregion

        protected override void Dispose(bool ADisposing)
        {
            if (ADisposing && components != null)
                components.Dispose();
            base.Dispose(ADisposing);
        }
    }
}
