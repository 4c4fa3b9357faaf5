using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Action = Braletor.GSP.WinForm.Actions.Action;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Detail page of a bill frame: a grid over one detail table of the bill's model (tblBillDetail in the
    /// owner's database), showing the current bill's rows (vwBillDetail: BillID = @dsBillList.ID); acAdd appends a row
    /// for the current bill, acDelete deletes the selected rows, the Excel actions export and import. The rows are saved
    /// with the bill.</summary>
    [GEPSTypeRegister(GEPSType.gtDetailFrame, Key = "TGEPSBillGridDetailFrame", DisplayName = "单据细表")]
    public partial class GEPSBillGridDetailFrame : GEPSDetailFrame
    {
        private readonly TGSPBeforeInsertRecordHandler FBeforeInsertHandler;
        private readonly Dictionary<string, object> FFieldEditors = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private IGSPTable FTriggerTable;
        private readonly TGSPAfterUpdateFieldHandler FBillFieldHandler;
        private IGSPTable FBillTable;

        public GEPSBillGridDetailFrame()
        {
            FBeforeInsertHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsert);
            FBillFieldHandler = new TGSPAfterUpdateFieldHandler(DoBillFieldUpdated);
            InitializeGridDetailComponent();
            ggBillDetail.QueryFillChangedEvents += ggBillDetail_QueryFillChangedEvents;
            ggBillDetail.DoubleClickEvents += DoGridDoubleClick;
            // the page's handlers bind its field editors as the grid binds (before them: added first), so each bind starts
            // with none (JXJCD binds a machine picker for 购置机械 only)
            ggBillDetail.BeginBindEvents += (s, e) => FFieldEditors.Clear();
        }

        #region Owner and data


        /// <summary>The buttons of the detail's toolbar (tbxDetail).</summary>
        public Braletor.GSP.WinForm.Actions.IGEPSToolbar Toolbar
        {
            get { return new Braletor.GSP.WinForm.Actions.GEPSToolbarExtend(tbxDetail); }
        }

        public GEPSBillFrame BillFrame
        {
            get { return MasterFrame as GEPSBillFrame; }
        }

        public GEPSFrame ModuleFrame
        {
            get { return MasterFrame; }
        }

        /// <summary>The owner's module (the owning frame).</summary>
        public GEPSFrame Module
        {
            get { return MasterFrame; }
        }

        public IGEPSBill CurrentBill
        {
            get { return BillFrame == null ? null : BillFrame.CurrentBill; }
        }

        public bool CanModify
        {
            get { return MasterFrame != null && MasterFrame.CanModify(); }
        }

        public List<object> ModelTriggers
        {
            get { return MasterFrame.ModelTriggers; }
        }

        public GSPTable TblBillDetail
        {
            get { return tblBillDetail; }
        }

        public GSPTable BillDetail
        {
            get { return tblBillDetail; }
        }

        /// <summary>The current bill's rows.</summary>
        public IGSPView DetailView
        {
            get { return vwBillDetail.ViewIntf; }
        }

        public GSPDBGrid Grid
        {
            get { return ggBillDetail; }
        }

        /// <summary>Help text shown with the page (setting Instructions).</summary>
        public string Instructions { get; set; }

        /// <summary>Registration key of the Excel import helper.</summary>
        public string ExcelImportHelperName { get; set; }

        public bool IsShown
        {
            get { return Visible; }
        }

        public void LogCommand()
        {
            MasterFrame.LogCommand();
        }

        public string ModuleSubModelID(string AName)
        {
            return MasterFrame.ModuleSubModelID(AName);
        }

        /// <summary>Action editors add to the current bill's rows.</summary>
        protected override IGSPView DefaultModifyView()
        {
            return DetailView;
        }

        #endregion

        #region Field editors

        /// <summary>The fields (separated by ';') whose cells run AAction on double click.</summary>
        public void BindFieldEditor(string AFieldNames, Action AAction)
        {
            BindFields(AFieldNames, AAction);
        }

        /// <summary>The fields (separated by ';') whose cells open the editor registered as AEditorKey on double click.</summary>
        public void BindFieldEditor(string AFieldNames, string AEditorKey)
        {
            BindFields(AFieldNames, AEditorKey);
        }

        private void BindFields(string AFieldNames, object AEditor)
        {
            foreach (string LName in (AFieldNames ?? "").Split(';'))
                if (LName.Trim().Length > 0)
                    FFieldEditors[LName.Trim()] = AEditor;
        }

        private void DoGridDoubleClick(object ASender, EventArgs AArgs)
        {
            IGSPField LField = ggBillDetail.GetCurField();
            object LEditor;
            if (LField == null || !FFieldEditors.TryGetValue(LField.FieldName, out LEditor))
                return;
            ggBillDetail.EndEdit(); // the double click began an edit of the cell: the grid shows the rows the editor adds once it ends
            Action LAction = LEditor as Action;
            if (LAction != null)
            {
                if (LAction.Enabled)
                    LAction.Execute();
            }
            else if (MasterFrame != null && CanModify)
                using (Editors.GEPSEditor LFieldEditor = MasterFrame.CreateEditor((string)LEditor, vwBillDetail.ViewIntf))
                {
                    // the editor changes the double-clicked cell's record (a field editor, TGEPSModifyFieldEditor)
                    LFieldEditor.EditRecord = LField.Record;
                    LFieldEditor.EditField = LField;
                    LFieldEditor.Activate();
                }
        }

        #endregion

        #region Life cycle

        /// <summary>The detail table lives in the owner's database (and is the module's detail table when none is named).</summary>
        protected internal override void OnInit()
        {
            base.OnInit();
            // a page src puts inside another page with a toolbar of its own (the production plans' 产值规模明细 in
            // GEPSSCJHTJDetailFrames, whose 选择单位工程 and 删除单位工程 add and delete its rows) shows that toolbar only
            Control LHost = Parent;
            while (LHost != null && !(LHost is GEPSDetailFrame) && !(LHost is GEPSFrame))
                LHost = LHost.Parent;
            if (tbxDetail.CommandLinks.Count == 0 && !(LHost is GEPSDetailFrame && LHost.Controls.OfType<C1ToolBar>().Any(t => t.CommandLinks.Count > 0)))
            {
                // (not those src's designer puts on another toolbar of the page: 测算明细's 增加明细 and 删除 on its tbDetail)
                tbxDetail.CommandLinks.AddRange(DefaultLinks.Where(l => !OnOtherToolBar(l)).ToArray());
                // the page's own actions that no command shows get buttons of their own; one with a default button's
                // caption takes that button (CLWXD 材料明细's acDetailDel, which keeps the default repair item, is its 删除)
                foreach (Action LAction in new List<Action>(alModuleDetail.Actions))
                    if (!alModuleDetail.IsShown(LAction))
                    {
                        C1CommandLink LLink = DefaultLinks.Find(l => tbxDetail.CommandLinks.Contains(l) && l.Command.Text == LAction.Text);
                        if (LLink != null)
                        {
                            alModuleDetail.SetAction(LLink.Command, LAction);
                            continue;
                        }
                        NewCommand(alModuleDetail, c1chModuleDetail, LAction, out LLink);
                        tbxDetail.CommandLinks.Add(LLink);
                    }
            }
            // a page with an add of its own (OnAdd overridden) adds through it
            if (!acAdd.HasExecutingHandler && GetType().GetMethod("OnAdd", Type.EmptyTypes).DeclaringType != typeof(GEPSBillGridDetailFrame))
            {
                acAdd.AutoExecuteTarget = false;
                acAdd.Executing += (s, e) => OnAdd();
            }
            if (tblBillDetail.Database == null)
                tblBillDetail.Database = BizDB;
            // so are the tables of the other views its grid shows (a tree page's master rows, GEPSXMFXFXDetailFrame.vwMaster;
            // ZJSZJH 分供方明细's payees' contracts, GEPSZJSZJHFGFDetailFrame.tblHTDetail)
            foreach (GSPViewProviderItem LItem in dsBillDetail.ViewProviders)
                if (LItem.ViewProvider is GSPView && ((GSPView)LItem.ViewProvider).Table != null && ((GSPView)LItem.ViewProvider).Table.Database == null)
                    ((GSPView)LItem.ViewProvider).Table.Database = BizDB;
                else if (LItem.ViewProvider is GSPTable && LItem.ViewProvider.Database == null)
                    LItem.ViewProvider.Database = BizDB;
            if (string.IsNullOrEmpty(tblBillDetail.TableName))
                tblBillDetail.TableName = DefaultTableName();
            // a page over the bill table shows the bill's own row: bills are added and deleted by the bill frame
            if (BillFrame != null && string.Equals(tblBillDetail.TableName, BillFrame.tblBillList.TableName, StringComparison.OrdinalIgnoreCase))
                acAdd.EnableExpr = acDelete.EnableExpr = "false";
        }

        /// <summary>Whether ALink is on a toolbar of this page other than tbxDetail.</summary>
        private bool OnOtherToolBar(C1CommandLink ALink)
        {
            Stack<Control> LControls = new Stack<Control>(Controls.Cast<Control>());
            while (LControls.Count > 0)
            {
                Control LControl = LControls.Pop();
                if (LControl != tbxDetail && LControl is C1ToolBar && ((C1ToolBar)LControl).CommandLinks.Contains(ALink))
                    return true;
                foreach (Control LChild in LControl.Controls)
                    LControls.Push(LChild);
            }
            return false;
        }

        /// <summary>The module's detail table at this frame's place among the owner's detail frames.</summary>
        private string DefaultTableName()
        {
            string[] LTables = ModuleDetailTables();
            int LIndex = FramesOf(MasterFrame).FindAll(f => f is GEPSBillGridDetailFrame).IndexOf(this);
            return LIndex >= 0 && LIndex < LTables.Length ? LTables[LIndex].Trim() : null;
        }

        /// <summary>The module's detail tables (its DetailTables), none without a module.</summary>
        private string[] ModuleDetailTables()
        {
            return MasterFrame == null || MasterFrame.ModuleRecord == null || MasterFrame.ModuleRecord.FindField("DetailTables") == null ? new string[0]
                : MasterFrame.ModuleRecord.GetAsString("DetailTables").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The page's own element of the module's settings may name its Excel import helper (ExcelImportHelper)
        /// and the filter of its rows (Filter).</summary>
        protected internal override void OnLoadConfig()
        {
            base.OnLoadConfig();
            Braletor.Common.Xml.IXMLNode LOwn = GetConfigNode(GetDefaultConfigNodePath());
            if (LOwn != null && LOwn.GetAttribute("ExcelImportHelper") != null)
                ExcelImportHelperName = LOwn.GetAttribute("ExcelImportHelper");
            if (LOwn != null && LOwn.GetAttribute("Filter") != null)
                vwBillDetail.Filter = LOwn.GetAttribute("Filter");
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            // rows not the user's to add: a client-only table, or a view src leaves unfiltered (not the bill's lines: the
            // summaries of CLKFPDD and CLXYJH, ZJSZJH's payment types); such a page gets no 增加/删除
            if (tblBillDetail.TableIntf != null && tblBillDetail.TableIntf.TableKind == TGSPTableKind.dtkTemp || string.IsNullOrEmpty(vwBillDetail.Filter))
                foreach (C1CommandLink LLink in DefaultLinks)
                    tbxDetail.CommandLinks.Remove(LLink);
            // the page's other views that src leaves unfiltered over the module's lines (CLWXJSD's 维修明细 items): the
            // server serves a bill's model with the shown bill's lines only, so they show the current bill's rows
            string[] LLines = ModuleDetailTables();
            foreach (GSPView LView in dsBillDetail.ViewProviders.Select(i => i.ViewProvider).OfType<GSPView>())
                if (LView != vwBillDetail && string.IsNullOrEmpty(LView.Filter) && LLines.Contains(LView.TableName, StringComparer.OrdinalIgnoreCase)
                    && LView.TableIntf != null && LView.TableIntf.TableSchema.FindFieldSchema("BillID") != null)
                    LView.Filter = "BillID = @dsBillList.ID";
            vwBillDetail.Rebuild();
            dsBillDetail.Active();
            ggBillDetail.Active = true;
            alModuleDetail.Active();
        }

        /// <summary>Attaches DoBeforeInsertRecord to the detail table and DoBillFieldUpdated to the bill table.</summary>
        protected internal override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            FTriggerTable = tblBillDetail.TableIntf;
            if (FTriggerTable != null)
                FTriggerTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Add(FBeforeInsertHandler);
            FBillTable = BillFrame == null ? null : BillFrame.tblBillList.TableIntf;
            if (FBillTable != null)
                Triggers.TriggerInstaller.AttachAfterUpdateFieldTrigger(FBillTable, "", FBillFieldHandler, false);
        }

        /// <summary>A field of the shown bill changed: the grid binds again (once the UI is idle, not while a cell is edited), so
        /// the page's bind handlers see the bill as it is now (JXJCD's 购置机械 cell picker follows the header's contract and supplier).</summary>
        private void DoBillFieldUpdated(IGSPField AField, bool AIsExprUpdate)
        {
            if (CurrentBill != null && AField.Record == CurrentBill.DataRecord)
                GSPDataEvents.Later(FBillFieldHandler, () => { if (!IsDisposed && ggBillDetail.Actived && !ggBillDetail.IsCurrentCellInEditMode) ggBillDetail.ReBind(false, true); });
        }

        protected internal override void OnDetachTriggers()
        {
            if (FTriggerTable != null)
                FTriggerTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Remove(FBeforeInsertHandler);
            FTriggerTable = null;
            if (FBillTable != null)
                Triggers.TriggerInstaller.DetachAfterUpdateFieldTrigger(FBillTable, "", FBillFieldHandler);
            FBillTable = null;
            base.OnDetachTriggers();
        }

        /// <summary>Shows the new bill's rows: the grid binds them again (its AfterReBind, on which src's pages follow the
        /// rows, e.g. JDJH's Gantt).</summary>
        protected internal override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            vwBillDetail.Rebuild();
            dsBillDetail.Rebuild();
            if (ggBillDetail.Actived)
                ggBillDetail.ReBind(false, true);
        }

        /// <summary>Before a row goes into the detail table (any bill's); ACanInsert false refuses it.</summary>
        protected virtual void DoBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
        }

        /// <summary>A row put into the detail table without a bill (e.g. by an editor's handler) gets the current bill's
        /// ID in BillID, so the page shows it; then DoBeforeInsertRecord.</summary>
        private void DoBeforeInsert(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (ARecord.FindField("BillID") != null && ARecord.GetIsNull("BillID") && CurrentBill != null && !CurrentBill.IsEmpty)
                ARecord.SetAsInteger("BillID", CurrentBill.ID);
            DoBeforeInsertRecord(AIndex, ARecord, ref ACanInsert);
        }

        /// <summary>Adds a row to the current bill (acAdd).</summary>
        public virtual void OnAdd()
        {
            if (acAdd.Enabled)
                acAdd.Execute();
        }

        /// <summary>Deletes the selected rows (acDelete).</summary>
        protected virtual void OnDelete()
        {
            if (acDelete.Enabled)
                acDelete.Execute();
        }

        protected virtual void OnNew()
        {
        }

        /// <summary>The page became visible (its tab selected, or its owner shown) with its data loaded.</summary>
        protected virtual void OnShow()
        {
        }

        protected override void OnVisibleChanged(EventArgs AArgs)
        {
            base.OnVisibleChanged(AArgs);
            if (Visible && Actived && BillFrame != null)
                OnShow();
        }

        /// <summary>Imports an Excel sheet into the page (acImportExcel): through the helper registered as
        /// ExcelImportHelperName when the page names one, else the grid's plain import.</summary>
        protected virtual void OnImportExcel()
        {
            GEPSExcelImportHelper LHelper = GEPSRegisterGroup.CreateInstance(ExcelImportHelperName) as GEPSExcelImportHelper;
            string LFileName;
            if (LHelper == null)
                acImportExcel.ExecuteTarget(acImportExcel);
            else if (ExcelOpUtils.ExcelOpUtils.SelectImportExcelFile(out LFileName))
            {
                LHelper.Execute(ggBillDetail, BizModel as GEPSSubModel, CurrentBill, LFileName, acImportExcel_ExecuteInsertRecord);
                dsBillDetail.Rebuild();
            }
        }

        /// <summary>Before the owner deletes the bills ARecords.</summary>
        protected virtual void OnBeforeDeleteBill(IGSPRecordList ARecords)
        {
        }

        /// <summary>An Excel row was imported into ARgs.Record (the import gives it the current bill's ID first).</summary>
        protected virtual void acImportExcel_ExecuteInsertRecord(object ASender, GSPExecuteInsertExcelRecordEventArgs AArgs)
        {
            if (AArgs.Record != null && AArgs.Record.FindField("BillID") != null && CurrentBill != null && !CurrentBill.IsEmpty && AArgs.Record.GetIsNull("BillID"))
                AArgs.Record.SetAsInteger("BillID", CurrentBill.ID);
        }

        /// <summary>Snapshot of the current bill's rows of this page (null: the page takes no part in bill snapshots).</summary>
        public virtual Braletor.GEPS.Data.Model.BillSnapshot.BillDetailInfo GetModuleDetailSnapshot()
        {
            List<IGSPRecord> LRows = new List<IGSPRecord>();
            for (int i = 0; DetailView != null && i < DetailView.RecordCount; i++)
                LRows.Add(DetailView.GetRecords(i));
            return new Braletor.GEPS.Data.Model.BillSnapshot.BillDetailInfo(tblBillDetail.TableName, LRows);
        }

        /// <summary>Cells are filled down or right in the grid; AArgs.CanFill false refuses.</summary>
        public virtual void ggBillDetail_QueryFillChangedEvents(object ASender, GridQueryFillChangedArgs AArgs)
        {
        }

        #endregion
    }
}
