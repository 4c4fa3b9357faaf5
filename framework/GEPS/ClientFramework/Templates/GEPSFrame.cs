using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using GSPCommandLog = Braletor.GSP.WinForm.GSPCommandLog;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Common base of module and bill frames: the module (code, config, context, deploy record), its model
    /// (smModule/dbModule), module state (dsModule: CanModify, CanAdd, DataChanged...), the standard toolbar with its
    /// actions, the life cycle (init, load, save, cancel, undo/redo, close) and config access.</summary>
    public partial class GEPSFrame : GSPUserControl, IGEPSModule, IGEPSFrame, IGEPSEditorHost, IGSPDataListener
    {
        private class StateField
        {
            public string Name;
            public string Default;
            public TGSPDataType DataType;
        }

        private readonly List<StateField> FStateFields = new List<StateField>();
        private readonly Dictionary<string, object> FPendingState = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private IGSPTable FStateTable;
        private bool FUpdatingState;
        private IXMLNode FConfigNode;
        private bool FConfigLoaded;
        private bool FInitialized;
        private bool FClosed;
        private List<IGEPSModuleHandler> FHandlers;
        private int FModuleDeployID;
        private bool FIdleHooked;
        private ViewMode FViewMode;

        public GEPSFrame()
        {
            InitializeComponent();
            ModelTriggers = new List<object>();
            ViewMode = ViewMode.Normal;
            GSPDataEvents.Listen(this);
            acReport.Executing += acReport_Executing;
        }

        /// <summary>Names the grids the report shows (none by default; the detail frames add theirs after).</summary>
        protected virtual void OnDefineReport(GEPSReportDefine AReportDefine)
        {
        }

        private void acReport_Executing(object ASender, EventArgs AArgs)
        {
            GEPSReportDefine LDefine = new GEPSReportDefine();
            OnDefineReport(LDefine);
            foreach (GEPSDetailFrame LFrame in GEPSDetailFrame.FramesOf(this))
                LFrame.DefineReport(LDefine);
            LDefine.Execute();
        }

        #region Module

        public string ModuleCode { get; set; }
        public string ModuleName { get; set; }
        /// <summary>Folder of the module's settings under Config/Module (also the prefix of its sub-model names).</summary>
        public string ConfigPath { get; set; }
        public IGEPSModuleContext ModuleContext { get; set; }
        /// <summary>The module's deploy record (session's module list).</summary>
        public IGSPRecord ModuleRecord { get; set; }
        public ViewMode ViewMode
        {
            get { return FViewMode; }
            set
            {
                FViewMode = value;
                UpdateModuleState();
            }
        }
        /// <summary>The bill table DJ of the module's model (a bill's audit, report and posting state).</summary>
        public IGSPTable XTDJTable
        {
            get { return BizDB == null ? null : BizDB.TableByName("DJ"); }
        }

        /// <summary>The frame that opened this one (when embedded or popped up).</summary>
        public object Owner { get; set; }
        public string Caption { get; set; }
        public IGEPSModule Module
        {
            get { return this; }
        }
        public object Component
        {
            get { return this; }
        }
        public int ModuleID
        {
            get { return ModuleRecord == null ? 0 : ModuleRecord.ID; }
        }
        public int ModuleDeployID
        {
            get { return FModuleDeployID != 0 ? FModuleDeployID : ModuleID; }
            set
            {
                FModuleDeployID = value;
                // A frame made in code by its deploy ID reads the module's deploy record (main table, settings folder).
                if (ModuleRecord == null && FrameworkAuthorization.CurrentSessionOrNull != null)
                    ModuleRecord = FrameworkAuthorization.CurrentSessionOrNull.ModuleDeployTable.FindByID(value);
                if (ModuleRecord != null && ConfigPath == null)
                    ConfigPath = ModuleRecord.GetAsString("ConfigPath");
            }
        }
        public string BizType
        {
            get { return ReadModuleRecord("BizTypeCode"); }
        }
        public int BizTypeID
        {
            get
            {
                int LValue;
                return int.TryParse(ReadModuleRecord("BizTypeID"), out LValue) ? LValue : 0;
            }
        }
        public GEPSArguments Arguments
        {
            get { return smModule.Arguments; }
        }
        public virtual GSPModelProvider BizModel
        {
            get { return smModule; }
        }
        public virtual GSPDatabase BizDB
        {
            get { return dbModule; }
        }
        public GSPDatabase DBModule
        {
            get { return dbModule; }
        }
        /// <summary>The model editors of this frame edit.</summary>
        public virtual GSPModelProvider EditModel
        {
            get { return smModule; }
        }
        object IGEPSEditorHost.Component
        {
            get { return this; }
        }
        GEPSSubModel IGEPSEditorHost.EditModel
        {
            get { return EditModel as GEPSSubModel ?? smModule; }
        }
        /// <summary>Main table of the module (bill frames: the bill table).</summary>
        public virtual GSPTable MainTable
        {
            get { return null; }
        }
        /// <summary>The buttons of the frame's toolbar (tbModule).</summary>
        public IGEPSToolbar Toolbar
        {
            get { return new GEPSToolbarExtend(tbModule); }
        }

        /// <summary>The bill detail frames the frame shows (found among its controls).</summary>
        public IList<GEPSBillGridDetailFrame> ModuleDetails
        {
            get
            {
                List<GEPSBillGridDetailFrame> LFrames = new List<GEPSBillGridDetailFrame>();
                FindDetails(this, LFrames);
                return LFrames;
            }
        }

        private static void FindDetails(Control AParent, List<GEPSBillGridDetailFrame> AFrames)
        {
            foreach (Control LControl in AParent.Controls)
            {
                if (LControl is GEPSBillGridDetailFrame)
                    AFrames.Add((GEPSBillGridDetailFrame)LControl);
                else if (!(LControl is GEPSFrame))
                    FindDetails(LControl, AFrames);
            }
        }

        /// <summary>The frame's main grid (none by default).</summary>
        public virtual Braletor.GEPS.Controls.GEPSGrid Grid
        {
            get { return null; }
        }
        /// <summary>Shows the bills ABillIDList (bill frames); false when the frame shows no bills.</summary>
        public virtual bool BrowseBill(List<int> ABillIDList, bool ACanEdit, bool ASingleBill, string ABillContext = "", bool AForceToolbar = false)
        {
            return false;
        }
        /// <summary>Triggers the frame attached to its model (GEPSTableTrigger and the like).</summary>
        public List<object> ModelTriggers { get; private set; }
        public DataState dataStateModule { get; set; }
        public DataState DataStateModulePream { get; set; }
        /// <summary>True once the data is loaded (Active).</summary>
        public bool Actived { get; private set; }
        /// <summary>Organisation option record of the module's organisation.</summary>
        public IGSPRecord OrgOption
        {
            get
            {
                return ModuleContext == null ? null : FrameworkAuthorization.GetCurrentSession().GetOrgOption(ModuleContext.OrgID);
            }
        }

        private string ReadModuleRecord(string AFieldName)
        {
            return ModuleRecord != null && ModuleRecord.FindField(AFieldName) != null ? ModuleRecord.GetAsString(AFieldName) : "";
        }

        /// <summary>Sub-model ID of a module sub-model: ConfigPath.AName.</summary>
        public string ModuleSubModelID(string AName)
        {
            return string.Format("{0}.{1}", ConfigPath, AName);
        }

        /// <summary>Gives the frame its module: code, settings folder, context and deploy record.</summary>
        public virtual void SetModule(string AModuleCode, string AConfigPath, IGEPSModuleContext AModuleContext, IGSPRecord AModuleRecord)
        {
            ModuleCode = AModuleCode;
            ConfigPath = string.IsNullOrEmpty(AConfigPath) ? AModuleCode : AConfigPath;
            ModuleContext = AModuleContext;
            ModuleRecord = AModuleRecord;
            ModuleName = AModuleRecord != null && AModuleRecord.FindField("Name") != null ? AModuleRecord.GetAsString("Name") : AModuleCode;
            if (string.IsNullOrEmpty(Caption))
                Caption = ModuleName;
            FConfigLoaded = false;
        }

        public void SetModuleContext(IGEPSModuleContext AModuleContext)
        {
            ModuleContext = AModuleContext;
        }

        #endregion

        #region Life cycle

        /// <summary>Runs the set-up once: OnInitialize (parts and names), OnLoadConfig, OnInit (reads both), BuildModuleState.</summary>
        public void Init()
        {
            if (FInitialized)
                return;
            FInitialized = true;
            if (string.IsNullOrEmpty(smModule.PersistentValue) && string.IsNullOrEmpty(smModule.ModuleCode))
                smModule.ModuleCode = ModuleCode;
            OnInitialize();
            OnLoadConfig();
            OnInit();
            LinkActionEditors();
            FHandlers = GEPSModuleHandlers.Create(this);
            FStateFields.Clear();
            BuildModuleState();
            BuildStateTable(null);
            if (tbModule.CommandLinks.Count == 0)
                AddDefaultLinks();
        }

        /// <summary>Each action acX of the frame without its own Executing handler opens the editor edtrX of the module's
        /// Editors (hosted by the frame).</summary>
        private void LinkActionEditors()
        {
            IXMLNode LEditors = GetConfigNode("Editors");
            foreach (Braletor.GSP.WinForm.Actions.Action LAction in alModule.Actions)
            {
                string LName = LAction.Name ?? "";
                IXMLNode LNode = LEditors == null || !LName.StartsWith("ac") || LAction.HasExecutingHandler ? null : LEditors.FindSingleChildByName("edtr" + LName.Substring(2));
                if (LNode != null)
                    LAction.Executing += (ASender, AArgs) =>
                    {
                        using (GEPSEditor LEditor = GEPSEditor.CreateEditor(this, this, LNode, null))
                            LEditor.Activate();
                    };
            }
        }

        /// <summary>Loads the data (first time) after Init: OnBeforeLoadData, OnLoadData, OnAfterLoadData.</summary>
        public void Active()
        {
            Init();
            if (Actived)
                return;
            LoadData();
        }

        /// <summary>Loads the data again (refresh); a data source of the frame whose current row was loaded again shows
        /// that row again, when it is still there, and tells its followers of it (CBZWithLB's category list opens its ledger module anew).</summary>
        public void Rebuild()
        {
            if (!FInitialized)
            {
                Active();
                return;
            }
            OnRebuild();
        }

        private bool FRebuilding;

        private void LoadData()
        {
            Cursor LCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                OnBeforeLoadData();
                OnLoadData();
                Actived = true;
                try
                {
                    OnAfterLoadData();
                    Triggers.GEPSTriggers.InstallConfigTriggers(this);
                    GEPSModuleHandlers.AfterLoadData(FHandlers);
                }
                catch
                {
                    Actived = false;
                    throw;
                }
                Log.MakeSavePoint();
            }
            finally
            {
                Cursor.Current = LCursor;
            }
            UpdateModuleState();
            alModule.Active();
            if (!FIdleHooked)
            {
                FIdleHooked = true;
                if (FIdleFrames.Count == 0)
                    Application.Idle += Application_Idle;
                FIdleFrames.Add(new WeakReference(this));
            }
        }

        /// <summary>The activated frames the idle processing serves; weak, so a frame nobody holds is let go.</summary>
        private static readonly List<WeakReference> FIdleFrames = new List<WeakReference>();

        private static void Application_Idle(object ASender, EventArgs AArgs)
        {
            FIdleFrames.RemoveAll(r => !(r.Target is GEPSFrame) || ((GEPSFrame)r.Target).IsDisposed || ((GEPSFrame)r.Target).FClosed);
            foreach (WeakReference LRef in FIdleFrames.ToArray())
            {
                GEPSFrame LFrame = LRef.Target as GEPSFrame;
                if (LFrame == null || !LFrame.Actived || !LFrame.Visible)
                    continue;
                LFrame.OnIdleProcess();
                ((IGSPDataListener)LFrame).DataChanged(LFrame);
            }
            if (FIdleFrames.Count == 0)
                Application.Idle -= Application_Idle;
        }

        /// <summary>A frame set up but not yet loaded loads its data once it is first shown (after the code that
        /// showed it had its turn to set parameters and call Active itself).</summary>
        protected override void OnLoad(EventArgs AArgs)
        {
            base.OnLoad(AArgs);
            if (FInitialized && !Actived && IsHandleCreated)
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (Actived || IsDisposed || FClosed)
                        return;
                    try
                    {
                        Active();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(this, e.Message, ModuleName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void OnLoadConfig()
        {
        }

        protected virtual void OnInitialize()
        {
        }

        protected virtual void OnBeforeLoadData()
        {
        }

        /// <summary>Loads smModule (the module's model) from the server and shows the module state.</summary>
        protected virtual void OnLoadData()
        {
            if (smModule.Actived)
                smModule.Rebuild();
            else
                smModule.Active();
            dsModule.Active();
        }

        protected virtual void OnAfterLoadData()
        {
        }

        /// <summary>The reload of Rebuild: a subclass sets its load parameters before base.OnRebuild and reads the rows after it.</summary>
        protected virtual void OnRebuild()
        {
            OnDetachTriggers();
            bool LOuter = !FRebuilding;
            GSPDataSource[] LSources = LOuter ? GSPComponent.OwnedBy(this).OfType<GSPDataSource>().Where(d => d.Actived).ToArray() : new GSPDataSource[0];
            IGSPRecord[] LShown = LSources.Select(d => d.CurrentRecord).ToArray();
            LoadData();
            FRebuilding = true; // a follower that refreshes the frame again is not told again
            try
            {
                for (int i = 0; i < LSources.Length; i++)
                    if (LShown[i] != null && LSources[i].CurrentRecord != null && LSources[i].CurrentRecord != LShown[i])
                        LSources[i].MoveTo(LSources[i].RowNodes.Select(n => n.RecordIntf)
                            .FirstOrDefault(r => r.ID == LShown[i].ID && r.Table.Name == LShown[i].Table.Name) ?? LSources[i].CurrentRecord);
            }
            finally
            {
                FRebuilding = !LOuter;
            }
        }

        /// <summary>Detaches what OnAfterLoadData attached (before a reload and when the frame closes).</summary>
        protected virtual void OnDetachTriggers()
        {
        }

        /// <summary>Last call before the frame closes.</summary>
        protected virtual void OnDone()
        {
        }

        protected virtual void OnIdleProcess()
        {
        }

        /// <summary>Reloads the data (refresh action).</summary>
        protected virtual void DoRefresh()
        {
            if (HasDataChanged() && ConfirmSave() == false)
                return;
            Rebuild();
        }

        /// <summary>Asks whether to save unsaved changes; false when the user cancels (changes saved or dropped otherwise).</summary>
        protected virtual bool ConfirmSave()
        {
            if (!HasDataChanged())
                return true;
            switch (Braletor.GSP.WinForm.MsgBox.ConfirmDlgYesNoCancel("数据已修改，是否保存？"))
            {
                case DialogResult.Yes:
                    return Save(null);
                case DialogResult.No:
                    Cancel();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Control under which the page navigator is placed (none by default).</summary>
        protected virtual Control GetPageNavParent()
        {
            return null;
        }

        #endregion

        #region Save, cancel, undo

        /// <summary>Command log of smModule (undo, redo, save point).</summary>
        private GSPCommandLog Log
        {
            get { return smModule.CommandLog.CommandLog; }
        }

        /// <summary>Closes the current group of changes as one undo step.</summary>
        public void LogCommand()
        {
            smModule.LogCommand();
            UpdateModuleState();
        }

        /// <summary>Forgets the changes not yet logged: they stay and are not saved (the rows a screen reads in again after its
        /// save, GEPSCLCKDDetailFrame.OnAfterSave).</summary>
        public void DiscardCommand()
        {
            GSPMemCommandLog LLog = smModule.ModelIntf.CommandLog as GSPMemCommandLog;
            if (LLog != null)
                LLog.Forget();
            else
                smModule.DiscardCommand();
            UpdateModuleState();
        }

        /// <summary>True when the model has changes since the last save.</summary>
        public virtual bool HasDataChanged()
        {
            return smModule.Actived && (smModule.ModelIntf.CommandLog.IsDirty || smModule.ModelIntf.HasCommand());
        }

        /// <summary>The first step of a save: runs OnBeforeSave; overrides call the base first.</summary>
        protected virtual void DoBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            OnBeforeSave(AArguments, ref ACanSave);
        }

        protected virtual void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
        }

        /// <summary>Sends the changes of smModule to the server; returns the server's answer.</summary>
        protected virtual IGEPSArguments OnSave(GEPSArguments AArguments)
        {
            return smModule.Save(dataStateModule, AArguments);
        }

        protected virtual void OnAfterSave(IGEPSArguments AResponseArguments)
        {
        }

        /// <summary>Saves the module's changes: DoBeforeSave (may refuse), OnSave, OnAfterSave; false when refused or failed.</summary>
        public bool Save(GEPSArguments AArguments = null)
        {
            return Save(AArguments, false);
        }

        /// <summary>Save; a refusal of the server is shown (false), or thrown to the caller when AThrow (the save action:
        /// code that executes it learns of the refusal).</summary>
        private bool Save(GEPSArguments AArguments, bool AThrow)
        {
            if (!Actived)
                return true;
            GEPSFilterDetailFrame.EndEdit(this); // a value still in a cell's editor is saved as it shows
            if (smModule.ModelIntf.HasCommand())
                smModule.LogCommand();
            GEPSArguments LArguments = AArguments ?? new GEPSArguments();
            bool LCanSave = true;
            DoBeforeSave(LArguments, ref LCanSave);
            if (!LCanSave)
                return false;
            IGEPSArguments LResult;
            try
            {
                LResult = OnSave(LArguments);
            }
            catch (GEPSServerException e) when (!AThrow)
            {
                MsgBox.ErrorDlg(e.Message);
                return false;
            }
            Log.MakeSavePoint();
            OnAfterSave(LResult);
            GEPSModuleHandlers.AfterSave(FHandlers, LResult);
            dataStateModule = DataStateModulePream = DataState.dsBrowse;
            UpdateModuleState();
            return true;
        }

        protected virtual void OnCancel()
        {
        }

        /// <summary>Drops the changes since the last save.</summary>
        public void Cancel()
        {
            if (!Actived)
                return;
            smModule.ModelIntf.DiscardCommand();
            Log.UndoToSavePoint();
            dataStateModule = DataStateModulePream = DataState.dsBrowse;
            OnCancel();
            dsModule.Rebuild();
            UpdateModuleState();
        }

        protected virtual void Undo()
        {
            if (smModule.ModelIntf.HasCommand())
                smModule.LogCommand();
            if (Log.CanUndo)
                Log.Undo();
            UpdateModuleState();
        }

        protected virtual void Redo()
        {
            if (Log.CanRedo)
                Log.Redo();
            UpdateModuleState();
        }

        #endregion

        #region Close

        /// <summary>True when the frame may close (unsaved changes saved or dropped).</summary>
        public bool CanClose()
        {
            return FClosed || ConfirmSave();
        }

        /// <summary>Closes the frame: detaches triggers, OnDone, removes it from its parent (or closes its form).</summary>
        public void Close()
        {
            if (FClosed || !CanClose())
                return;
            FClosed = true;
            if (Actived)
                OnDetachTriggers();
            OnDone();
            GEPSModuleHandlers.Done(FHandlers);
            alModule.Deactive();
            Form LForm = Parent as Form;
            if (LForm != null && LForm.Controls.Cast<Control>().Count(c => !(c is ListBox)) == 1) // (a grid's drop-down list sits on the form: GSPDBCustomGrid)
                LForm.Close();
            else if (Parent != null)
                Parent.Controls.Remove(this);
            Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Raised after Close.</summary>
        public event EventHandler Closed;

        #endregion

        #region Rights

        /// <summary>The module's data may be changed (not read-only, not browse).</summary>
        public virtual bool CanModify()
        {
            return ViewMode != ViewMode.Read && ViewMode != ViewMode.BrowseMode && ViewMode != ViewMode.Query;
        }

        public virtual bool CanModuleModify()
        {
            return CanModify();
        }

        /// <summary>A record may be added: the module's rights and view state (what this class's CanModify checks), not the
        /// current record's rules that a subclass's CanModify adds (the first record has none to ask).</summary>
        public virtual bool CanAdd()
        {
            return ViewMode != ViewMode.Read && ViewMode != ViewMode.BrowseMode && ViewMode != ViewMode.Query;
        }

        public virtual bool CanDelete()
        {
            return CanModify();
        }

        protected virtual bool CanSave()
        {
            return CanModify() && HasDataChanged();
        }

        #endregion

        #region Module state

        /// <summary>Brings the rights the calculator holds for module AModuleCode up to date before they are asked; the
        /// stand-in sign-in keeps no per-module right records (every operation is allowed), so there is nothing to reload.</summary>
        protected void UpdateModuleRightRecord(string AModuleCode)
        {
        }

        /// <summary>Declares the module state fields (override: call base, then AddModuleStateField).</summary>
        protected virtual void BuildModuleState()
        {
            AddModuleStateField("CanModify", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("CanModuleModify", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("CanAdd", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("CanDelete", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("CanSave", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("DataChanged", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("IsPopupModule", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("HasModifyRight", "True", TGSPDataType.dtBoolean);
            AddModuleStateField("OrgID", Convert.ToString(ModuleContext == null ? 0 : ModuleContext.OrgID), TGSPDataType.dtInteger);
            AddModuleStateField("FilterOrgID", Convert.ToString(ModuleContext == null ? 0 : ModuleContext.OrgID), TGSPDataType.dtInteger);
            AddModuleStateField("FilterIncludeChild", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("EntGroup", Convert.ToString(ModuleContext != null && ModuleContext.EntGroup), TGSPDataType.dtBoolean);
            AddModuleStateField("EntCorp", Convert.ToString(ModuleContext != null && ModuleContext.EntCorp), TGSPDataType.dtBoolean);
            AddModuleStateField("EntProject", Convert.ToString(ModuleContext != null && ModuleContext.EntProject), TGSPDataType.dtBoolean);
            AddModuleStateField("EntParentProject", Convert.ToString(ModuleContext != null && ModuleContext.EntParentProject), TGSPDataType.dtBoolean);
            AddModuleStateField("EntChildProject", Convert.ToString(ModuleContext != null && ModuleContext.EntChildProject), TGSPDataType.dtBoolean);
        }

        /// <summary>Adds a module state field (read as @dsModule.AName) with its default value given as text.</summary>
        public void AddModuleStateField(string AName, string ADefault, TGSPDataType ADataType = TGSPDataType.dtString)
        {
            StateField LField = FStateFields.Find(f => string.Equals(f.Name, AName, StringComparison.OrdinalIgnoreCase));
            if (LField == null)
                FStateFields.Add(LField = new StateField { Name = AName });
            LField.Default = ADefault;
            LField.DataType = ADataType;
            if (FStateTable == null)
                return;
            Dictionary<string, object> LValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            IGSPRecord LRecord = FStateTable[0];
            foreach (StateField LOld in FStateFields)
                if (LOld != LField && LRecord.FindField(LOld.Name) != null && !LRecord.GetIsNull(LOld.Name))
                    LValues[LOld.Name] = LRecord.GetValue(LOld.Name);
            BuildStateTable(LValues);
        }

        /// <summary>The module state table (one record).</summary>
        public IGSPTable ModuleState
        {
            get { return FStateTable; }
        }

        public object GetModuleStateValue(string AName)
        {
            IGSPRecord LRecord = FStateTable == null ? null : FStateTable[0];
            if (LRecord == null || LRecord.FindField(AName) == null)
                throw new ArgumentException("No module state field " + AName);
            return LRecord.GetIsNull(AName) ? null : LRecord.GetValue(AName);
        }

        public void SetModuleStateValue(string AName, object AValue)
        {
            if (FStateTable == null)
            {
                FPendingState[AName] = AValue;
                return;
            }
            IGSPRecord LRecord = FStateTable[0];
            if (LRecord == null || LRecord.FindField(AName) == null)
                throw new ArgumentException("No module state field " + AName);
            if (Equals(LRecord.GetIsNull(AName) ? null : LRecord.GetValue(AName), AValue))
                return;
            if (AValue == null)
                LRecord.SetIsNull(AName, true);
            else
                LRecord.SetValue(AName, AValue);
            OnModuleStateChanged(LRecord.FindField(AName));
            GSPDataEvents.Notify(dsModule);
        }

        /// <summary>A module state field got a new value through SetModuleStateValue.</summary>
        protected virtual void OnModuleStateChanged(IGSPField AField)
        {
        }

        private void BuildStateTable(Dictionary<string, object> AValues)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            LModel.Name = "ModuleState";
            LModel.AllowLogCommand = false;
            IGSPTable LTable = GSPEngine.Instance().CreateTempTable("ModuleState", LModel, null);
            foreach (StateField LField in FStateFields)
            {
                IGSPFieldSchema LSchema = LTable.TableSchema.FieldSchemas.Add();
                LSchema.FieldName = LField.Name;
                LSchema.DataType = LField.DataType;
            }
            IGSPRecord LRecord = LTable.NewRecord();
            foreach (StateField LField in FStateFields)
            {
                object LValue;
                if ((AValues == null || !AValues.TryGetValue(LField.Name, out LValue)) && !FPendingState.TryGetValue(LField.Name, out LValue))
                    LValue = ParseStateValue(LField.Default, LField.DataType);
                if (LValue != null)
                    LRecord.SetValue(LField.Name, LValue);
            }
            LTable.Append(LRecord);
            FPendingState.Clear();
            FStateTable = LTable;
            dsModule.ViewProviders.Clear();
            dsModule.ViewProviders.Add(new GSPViewProviderItem { View = LTable.CreateView("") });
            dsModule.Deactive();
            dsModule.Active();
        }

        private static object ParseStateValue(string AText, TGSPDataType ADataType)
        {
            if (string.IsNullOrEmpty(AText))
                return ADataType == TGSPDataType.dtString ? AText : null;
            switch (ADataType)
            {
                case TGSPDataType.dtBoolean:
                    return AText == "1" || AText == "-1" || string.Equals(AText, "true", StringComparison.OrdinalIgnoreCase);
                case TGSPDataType.dtInteger:
                    return int.Parse(AText);
                case TGSPDataType.dtFloat:
                    return double.Parse(AText, System.Globalization.CultureInfo.InvariantCulture);
                default:
                    return AText;
            }
        }

        /// <summary>Writes CanModify, CanAdd, CanDelete, DataChanged... into the module state.</summary>
        public void UpdateModuleState()
        {
            if (FStateTable == null || FUpdatingState || FClosed)
                return;
            FUpdatingState = true;
            try
            {
                SetModuleStateValue("CanModify", CanModify());
                SetModuleStateValue("CanModuleModify", CanModuleModify());
                SetModuleStateValue("CanAdd", CanAdd());
                SetModuleStateValue("CanDelete", CanDelete());
                SetModuleStateValue("DataChanged", HasDataChanged());
                SetModuleStateValue("CanSave", CanSave());
            }
            finally
            {
                FUpdatingState = false;
            }
        }

        /// <summary>True when ASender (a data source, model, action...) belongs to this frame or its child controls,
        /// or works on this frame's model.</summary>
        private bool IsOwnData(object ASender)
        {
            if (ASender == smModule || ASender == this)
                return true;
            GSPComponent LComponent = ASender as GSPComponent;
            GSPDBDataSource LSource = ASender as GSPDBDataSource;
            if (LSource != null && LSource.ModelProvider == smModule)
                return true;
            for (object LOwner = LComponent == null ? ASender : LComponent.Owner; LOwner != null; )
            {
                if (LOwner == this)
                    return true;
                if (LOwner is GEPSFrame)
                    return false;
                LOwner = LOwner is Control ? (object)((Control)LOwner).Parent : LOwner is GSPComponent ? ((GSPComponent)LOwner).Owner : null;
            }
            return false;
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            if (ASender == dsModule || !Actived || IsDisposed || !IsOwnData(ASender))
                return;
            try
            {
                UpdateModuleState();
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(ModuleCode + ": module state: " + e.Message);
            }
        }

        #endregion

        #region Config

        /// <summary>Root of the module's settings (Config/Module/ConfigPath/ConfigFile or Module.xml); null when there are none.</summary>
        public IXMLNode ConfigNode
        {
            get
            {
                if (!FConfigLoaded)
                {
                    FConfigLoaded = true;
                    FConfigNode = null;
                    string LFile = ConfigFileName;
                    if (LFile != null && File.Exists(LFile))
                        FConfigNode = XMLUtils.LoadFromFile(LFile).DocumentElement;
                }
                return FConfigNode;
            }
        }

        /// <summary>Path of the module's settings file.</summary>
        public string ConfigFileName
        {
            get
            {
                if (string.IsNullOrEmpty(ConfigPath))
                    return null;
                string LName = ReadModuleRecord("ConfigFile");
                string LFolder = Path.Combine(GEPSServiceAgent.Server.ConfigFolder, "Module", ConfigPath);
                return Path.Combine(LFolder, string.IsNullOrEmpty(LName) ? "Module.xml" : LName);
            }
        }

        /// <summary>The setting element AName (or an attribute of that name of the root); ARequired: missing raises.</summary>
        public IXMLNode GetConfigNode(string AName, bool ARequired = false)
        {
            IXMLNode LNode = ConfigNode == null ? null : ConfigNode.FindSingleChildByName(AName) ?? ConfigNode.Attributes[AName];
            if (LNode == null && ARequired)
                throw new GEPSModuleConfigException(string.Format("{0}: missing setting {1}", ModuleCode, AName));
            return LNode;
        }

        public string GetConfigStrVal(string AName)
        {
            return GetConfigStrVal(AName, "");
        }

        public string GetConfigStrVal(string AName, string ADefault)
        {
            IXMLNode LNode = GetConfigNode(AName, false);
            return LNode == null ? ADefault : LNode.AsString;
        }

        public bool GetConfigBoolVal(string AName, bool ADefault = false)
        {
            IXMLNode LNode = GetConfigNode(AName, false);
            return LNode == null || string.IsNullOrEmpty(LNode.AsString) ? ADefault : LNode.AsBoolean;
        }

        public int GetConfigIntVal(string AName, int ADefault = 0)
        {
            int LValue;
            return int.TryParse(GetConfigStrVal(AName, null), out LValue) ? LValue : ADefault;
        }

        /// <summary>An enumerated setting given as its number (0 when missing).</summary>
        public int GetConfigEnumVal(string AName)
        {
            return GetConfigIntVal(AName, 0);
        }

        #endregion

        #region Editors

        /// <summary>The editor AName (an editor code or registration key) of this module, editing AModifyView.</summary>
        public GEPSEditor CreateEditor(string AName, IGSPView AModifyView = null)
        {
            return GEPSEditor.CreateEditor(this, this, AName, AModifyView);
        }

        public object CreateEditorObject(string AName, IGSPView AModifyView)
        {
            return CreateEditor(AName, AModifyView);
        }

        #endregion

        #region Commands

        /// <summary>Toolbar buttons of a frame whose designer put none on tbModule.</summary>
        protected virtual void AddDefaultLinks()
        {
            tbModule.CommandLinks.AddRange(new C1CommandLink[] { tbnUndo, tbnRedo, tbnSave, tbnCancel, tbnRefresh, tbnClose });
        }

        private void acSave_Executing(object ASender, EventArgs AArgs)
        {
            Save(null, true);
        }

        private void acCancel_Executing(object ASender, EventArgs AArgs)
        {
            Cancel();
        }

        private void acRefresh_Executing(object ASender, EventArgs AArgs)
        {
            DoRefresh();
        }

        private void acUndo_Executing(object ASender, EventArgs AArgs)
        {
            Undo();
        }

        private void acRedo_Executing(object ASender, EventArgs AArgs)
        {
            Redo();
        }

        private void acClose_Executing(object ASender, EventArgs AArgs)
        {
            Close();
        }

        private void acUndo_Updating(object ASender, EventArgs AArgs)
        {
            acUndo.Enabled = Actived && CanModuleModify() && (smModule.ModelIntf.HasCommand() || Log.Position > Log.SavePoint);
        }

        private void acRedo_Updating(object ASender, EventArgs AArgs)
        {
            acRedo.Enabled = Actived && CanModuleModify() && Log.CanRedo;
        }

        #endregion
    }

    /// <summary>A module's settings are missing or wrong.</summary>
    public class GEPSModuleConfigException : Exception
    {
        public GEPSModuleConfigException(string AMessage) : base(AMessage)
        {
        }
    }
}
