/*
 * Holds the select popups an editor uses to pick records, and a drop-down frame.
 * GEPSSelectPopupFrame builds its layout in code: a query tab beside the select detail frame in a
 * split container, and OK and Cancel at the bottom. It creates the filter frame and the detail
 * frame on first use and passes the selected, source and has-selection questions to that detail
 * frame. Subclasses choose the detail frame by overriding CreateSelectDetailFrame.
 * GEPSSelectWithKindPopupFrame adds a kind tab whose current row, or the chosen tab, sets the
 * filter on the detail frame's view. GEPSModuleTreeDropDownFrame offers tblData's rows in a grid
 * and returns the current one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.Business
{
    /// <summary>
    /// Select popup: a query page (pcQuery/tsQuery: filter panel and filter button) beside the select detail frame
    /// (CreateSelectDetailFrame, shown in pnlSelectDetailFrame over smModule), OK and Cancel. The picked records are
    /// the detail frame's.
    /// </summary>
    public class GEPSSelectPopupFrame : GEPSPopupFrame
    {
        /// <summary>
        /// Each action is made by NewAction, so it is already in alModule. The constructor then
        /// binds it to its button with SetAction.
        /// </summary>
        public GSPAction acOK, acCancel, acFilter;
        public C1CommandHolder c1CommandHolder1;
        public SplitContainerControl spStrech;
        public XtraTabControl pcQuery;
        public XtraTabPage tsQuery;
        public Panel pnlQuery, pnlFilter, pnlSelectDetailFrame, panel1, panel2;
        public Button btnOk, btnCancel, btnFilter;
        /// <summary>
        /// This stays null until PopupSelectDetailFrame is first read. ApplyKindFilter tests the
        /// field directly so that it does not create the frame.
        /// </summary>
        protected GEPSSelectDetailFrame selectDetailFrame;
        private GEPSFilterRecordGridDetailFrame FFilterFrame;

        public GEPSSelectPopupFrame()
        {
            // OK commits through DoOK(true); Cancel goes through DoCancel.
            acOK = NewAction("acOK", "确定", (s, e) => DoOK(true));
            acCancel = NewAction("acCancel", "取消", (s, e) => DoCancel());
            acFilter = NewAction("acFilter", "查询", acFilter_Executing);
            c1CommandHolder1 = new C1CommandHolder { Owner = this };
            SuspendLayout();
            btnFilter = new Button { Name = "btnFilter", Text = "查询", Dock = DockStyle.Bottom };
            pnlFilter = new Panel { Name = "pnlFilter", Dock = DockStyle.Fill };
            pnlQuery = new Panel { Name = "pnlQuery", Dock = DockStyle.Fill };
            pnlQuery.Controls.Add(pnlFilter);
            // btnFilter is added after pnlFilter, so it docks to the bottom first and pnlFilter
            // fills the space above it.
            pnlQuery.Controls.Add(btnFilter);
            tsQuery = new XtraTabPage { Name = "tsQuery", Text = "查询" };
            tsQuery.Controls.Add(pnlQuery);
            pcQuery = new XtraTabControl { Name = "pcQuery", Dock = DockStyle.Fill };
            pcQuery.TabPages.Add(tsQuery);
            pnlSelectDetailFrame = new Panel { Name = "pnlSelectDetailFrame", Dock = DockStyle.Fill };
            // Panel1 holds the query tabs and Panel2 the select detail frame; the splitter starts
            // 200 pixels in.
            spStrech = new SplitContainerControl { Name = "spStrech", Dock = DockStyle.Fill, Horizontal = true, SplitterPosition = 200 };
            spStrech.Panel1.Controls.Add(pcQuery);
            spStrech.Panel2.Controls.Add(pnlSelectDetailFrame);
            btnOk = new Button { Name = "btnOk", Text = "确定", Location = new System.Drawing.Point(5, 6) };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(88, 6) };
            // panel2 keeps OK (x 5) and Cancel (x 88) on the right of the 36-pixel bottom strip
            // panel1.
            panel2 = new Panel { Name = "panel2", Dock = DockStyle.Right, Width = 170 };
            panel2.Controls.AddRange(new Control[] { btnOk, btnCancel });
            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Bottom, Height = 36 };
            panel1.Controls.Add(panel2);
            Controls.Add(spStrech);
            Controls.Add(panel1);
            alModule.SetAction(btnOk, acOK);
            alModule.SetAction(btnCancel, acCancel);
            alModule.SetAction(btnFilter, acFilter);
            Size = new System.Drawing.Size(800, 520);
            ResumeLayout(false);
        }

        /// <summary>
        /// The action is created in the components container and added to alModule.Actions. Callers
        /// still have to bind it to a control themselves.
        /// </summary>
        protected GSPAction NewAction(string AName, string AText, EventHandler AExecuting)
        {
            GSPAction LAction = new GSPAction(components) { Name = AName, Owner = this, Text = AText };
            LAction.Executing += AExecuting;
            alModule.Actions.Add(LAction);
            return LAction;
        }

        /// <summary>The filter of the query page (its BasicFilter record; settings Filter.GSP under ConfigPath), made on first use,
        /// on the query panel (pnlQuery), where designers order it.</summary>
        public GEPSFilterRecordGridDetailFrame FilterFrame
        {
            get
            {
                // The frame is built on first read with the popup's ConfigPath as it stands then,
                // and added to pnlQuery.
                if (FFilterFrame == null)
                {
                    FFilterFrame = new GEPSFilterRecordGridDetailFrame { ConfigPath = ConfigPath, Name = "FilterFrame", Owner = this, Dock = DockStyle.Fill };
                    pnlQuery.Controls.Add(FFilterFrame);
                    // BringToFront puts the frame above pnlFilter, which also fills pnlQuery, so
                    // the filter frame is the one seen over the filter button.
                    FFilterFrame.BringToFront();
                }
                return FFilterFrame;
            }
        }

        /// <summary>The filter record (parameters the query reads as @FilterFrame.dsFilter.X).</summary>
        public IGSPRecord BasicFilterRecord
        {
            get
            {
                // Reading this property activates the filter frame first, so the returned record
                // is that of an active frame.
                ActivateFilter();
                return FilterFrame.FilterRecord;
            }
        }

        private void ActivateFilter()
        {
            // This fills in ConfigPath when the popup's own path was still empty at the time the
            // filter frame was created.
            if (string.IsNullOrEmpty(FilterFrame.ConfigPath))
                FilterFrame.ConfigPath = ConfigPath;
            FilterFrame.Active();
        }

        /// <summary>The select detail frame.</summary>
        public GEPSSelectDetailFrame PopupSelectDetailFrame
        {
            get
            {
                // The first read creates the frame and gives it this popup as Owner and smModule
                // as its model; later reads return the same instance.
                if (selectDetailFrame == null)
                {
                    selectDetailFrame = CreateSelectDetailFrame();
                    selectDetailFrame.Owner = this;
                    selectDetailFrame.BizModel = smModule;
                    selectDetailFrame.Dock = DockStyle.Fill;
                    pnlSelectDetailFrame.Controls.Add(selectDetailFrame);
                }
                return selectDetailFrame;
            }
        }

        /// <summary>The detail frame registered under AKey (a registration key), or null.</summary>
        public static GEPSSelectDetailFrame GetSelectDetailFrame(string AKey)
        {
            // The as-cast means a key registered for a type that is not a select detail frame also
            // yields null.
            return Braletor.GEPS.ClientFramework.Core.GEPSRegisterGroup.CreateInstance(AKey) as GEPSSelectDetailFrame;
        }

        /// <summary>Default: the frame named by the setting SelectDetailFrame (registration key), else a multi-select frame.</summary>
        protected virtual GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            string LKey = GetConfigStrVal("SelectDetailFrame", "");
            // An empty or unknown SelectDetailFrame setting falls back to a multi-select frame.
            // The setting "TGEPSSingleSelectDetailFrame", registered below, gives a single-select
            // frame.
            return (LKey.Length > 0 ? GetSelectDetailFrame(LKey) : null) ?? new GEPSMultiSelectDetailFrame();
        }

        /// <summary>The page navigator is shown under the list.</summary>
        protected virtual bool NeedPageNavFrame
        {
            get { return false; }
        }

        /// <summary>OK is possible (a record is picked).</summary>
        public bool CanOK
        {
            // Reading CanOK creates the detail frame if it does not exist yet.
            get { return HasSelectedRecords(); }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // An empty ModuleCode is taken from the ModuleCode setting, which defaults to the
            // editor's code, or "" without an editor.
            if (string.IsNullOrEmpty(ModuleCode))
                ModuleCode = GetConfigStrVal("ModuleCode", Editor != null ? Editor.EditorCode : "");
            // The sub-model ID comes from the SubModelID setting only when none has been set.
            if (string.IsNullOrEmpty(smModule.PersistentValue))
                smModule.PersistentValue = GetConfigStrVal("SubModelID", "");
        }

        protected override void OnLoadData()
        {
            // The first parameter whose value mentions "@FilterFrame." (ignoring case) activates
            // the filter frame and ends the scan. This happens before base.OnLoadData loads the
            // model.
            foreach (GSPDBParam LParam in smModule.Parameters)
                if (LParam.Value != null && LParam.Value.IndexOf("@FilterFrame.", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    ActivateFilter();
                    break;
                }
            // Pending edits in an existing filter frame are committed here, so the load sees the
            // values just typed.
            if (FFilterFrame != null)
                FFilterFrame.EndEdit();
            base.OnLoadData();
            // The detail frame is created if needed and activated after the model has loaded.
            PopupSelectDetailFrame.Active();
            // With no filter controls, no filter frame and only the query tab, the left panel is
            // hidden. The kind popup adds a second tab, so its left panel stays.
            if (pnlFilter.Controls.Count == 0 && FFilterFrame == null && pcQuery.TabPages.Count == 1)
                spStrech.PanelVisibility = SplitPanelVisibility.Panel2;
        }

        /// <summary>
        /// acFilter reaches here through acFilter_Executing; by default the whole popup is rebuilt.
        /// </summary>
        protected virtual void OnFilter()
        {
            Rebuild();
        }

        protected virtual void acFilter_Executing(object sender, EventArgs e)
        {
            OnFilter();
        }

        /// <summary>
        /// This and the two overrides below create the detail frame if needed and pass the call on
        /// to it.
        /// </summary>
        public override IGSPRecordList GetSelectedRecords()
        {
            return PopupSelectDetailFrame.GetSelectedRecords();
        }

        public override IGSPRecordList GetSourceRecords()
        {
            return PopupSelectDetailFrame.GetSourceRecords();
        }

        public override bool HasSelectedRecords()
        {
            return PopupSelectDetailFrame.HasSelectedRecords();
        }
    }

    /// <summary>
    /// Select popup with a kind page (tsKind: tblKind in ggKind): the offered records are those of the current kind
    /// (KindFilter on the detail frame's view); smRemoteData holds extra data merged in OnMergeRemoteData.
    /// </summary>
    public class GEPSSelectWithKindPopupFrame : GEPSSelectPopupFrame
    {
        /// <summary>
        /// By default nothing is merged from smRemoteData, because OnMergeRemoteData is empty.
        /// </summary>
        public GEPSSubModel smRemoteData;
        public GSPTable tblKind;
        public GSPViewProviderItem vpiKind;
        public GEPSDataSource dsKind;
        public GEPSGrid ggKind;
        public GEPSToolBar gtbKind;
        public XtraTabPage tsKind;
        public Panel pnlKind;
        public Button btnEdit;
        public GSPAction acEdit;
        public GEPSSearchControl gepsSearchControlKind;

        public GEPSSelectWithKindPopupFrame()
        {
            smRemoteData = new GEPSSubModel(components) { Name = "smRemoteData", Owner = this };
            // The kind table sits in a database named "Kind" on smModule's model, the same name
            // CopyKindTable looks up.
            tblKind = new GSPTable(components) { Name = "tblKind", Owner = this, Database = new GSPDatabase(components) { Name = "dbKind", Owner = this, Model = smModule, DatabaseName = "Kind" } };
            vpiKind = new GSPViewProviderItem { ViewProvider = tblKind, Filter = "" };
            dsKind = new GEPSDataSource(components) { Name = "dsKind", Owner = this };
            dsKind.ViewProviders.Add(vpiKind);
            // Moving to another kind row re-applies the filter on the offered records.
            dsKind.RecordChanged += dsKind_RecordChanged;
            // Edit runs OnEdit and then OnAfterEdit, both empty by default; btnEdit starts hidden.
            acEdit = NewAction("acEdit", "编辑", (s, e) =>
            {
                OnEdit();
                OnAfterEdit();
            });
            SuspendLayout();
            ggKind = new GEPSGrid { Name = "ggKind", Owner = this, DataSource = dsKind, Dock = DockStyle.Fill };
            gtbKind = new GEPSToolBar { Name = "gtbKind", Dock = DockStyle.Top, Visible = false };
            btnEdit = new Button { Name = "btnEdit", Text = "编辑", Visible = false };
            pnlKind = new Panel { Name = "pnlKind", Dock = DockStyle.Fill };
            pnlKind.Controls.Add(ggKind);
            pnlKind.Controls.Add(gtbKind);
            // Added last, the search control docks to the top first and sits above gtbKind; both
            // start hidden.
            gepsSearchControlKind = new GEPSSearchControl { Name = "gepsSearchControlKind", Dock = DockStyle.Top, Visible = false };
            pnlKind.Controls.Add(gepsSearchControlKind);
            tsKind = new XtraTabPage { Name = "tsKind", Text = "类别" };
            tsKind.Controls.Add(pnlKind);
            // The kind tab is inserted before the query tab and selected, so KindFilter applies
            // until the query tab is chosen.
            pcQuery.TabPages.Insert(0, tsKind);
            pcQuery.SelectedTabPage = tsKind;
            alModule.SetAction(btnEdit, acEdit);
            ResumeLayout(false);
        }

        /// <summary>Filter of the offered records for the current kind (e.g. "LBID = @dsKind.ID"; empty: all).</summary>
        protected virtual string KindFilter
        {
            get { return GetConfigStrVal("KindFilter", ""); }
        }

        /// <summary>Filter of the offered records on the query page.</summary>
        protected virtual string QueryFilter
        {
            get { return GetConfigStrVal("QueryFilter", ""); }
        }

        /// <summary>Key field of the kind table that the offered records point to.</summary>
        protected virtual string ParentTableKeyName
        {
            get { return "ID"; }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // The kind table name comes from the KindTableName setting only when none is set.
            if (string.IsNullOrEmpty(tblKind.TableName))
                tblKind.TableName = GetConfigStrVal("KindTableName", "");
        }

        /// <summary>
        /// The kind rows are copied and remote data merged before dsKind and the grid are switched
        /// on. The filter is applied last.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            CopyKindTable();
            OnMergeRemoteData();
            dsKind.Active();
            ggKind.Active = true;
            ApplyKindFilter();
        }

        /// <summary>The kinds are a table of their own (database Kind of the model) holding the rows of the module's table of
        /// that name, so a subclass may clear it and fill it again from any table (GEPSJHJXSelectPopupFrame: that very one).</summary>
        private void CopyKindTable()
        {
            // Without a memory model, or without a matching source table, the kind data is left as
            // it is.
            GSPMemModel LModel = smModule.ModelIntf as GSPMemModel;
            IGSPDatabase LKinds = LModel == null ? null : LModel.GetDatabases("Kind");
            // The source is the first table with the kind table's name in any database other than
            // Kind.
            IGSPTable LSource = LModel == null || string.IsNullOrEmpty(tblKind.TableName) ? null
                : LModel.Databases.Where(d => d != LKinds).Select(d => d.FindTable(tblKind.TableName)).FirstOrDefault(t => t != null);
            if (LSource == null)
                return;
            // An existing table in Kind is reused; otherwise one is added there with the source's
            // schema.
            IGSPTable LKind = (LKinds == null ? null : LKinds.FindTable(tblKind.TableName))
                ?? LModel.AddTable(Braletor.GEPS.ServiceAgent.GEPSServiceAgent.CreateTableSchema(LSource.Name), "Kind", true);
            // The finally block ends the pause even when the clear or the copy throws.
            LModel.BeginPauseCommand();
            try
            {
                // Clearing first makes a repeated load replace the kind rows instead of adding
                // them again.
                LKind.Clear();
                LKind.AppendFrom(LSource);
            }
            finally
            {
                LModel.EndPauseCommand();
            }
        }

        /// <summary>Brings extra data (smRemoteData) into the model.</summary>
        protected virtual void OnMergeRemoteData()
        {
        }

        protected virtual void dsKind_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            ApplyKindFilter();
        }

        private void ApplyKindFilter()
        {
            // Before the detail frame exists and is Actived there is no view to filter, so this
            // returns without creating one.
            if (selectDetailFrame == null || !selectDetailFrame.Actived)
                return;
            // With the query tab current QueryFilter applies, otherwise KindFilter; an empty
            // setting leaves the view unfiltered.
            string LFilter = pcQuery.SelectedTabPage == tsQuery ? QueryFilter : KindFilter;
            // Null and "" count as equal, and the filter is set only when it changes, so the view
            // is not refiltered for nothing.
            if (!string.Equals(PopupSelectDetailFrame.DataView.Filter ?? "", LFilter ?? ""))
                PopupSelectDetailFrame.DataView.Filter = LFilter;
        }

        protected virtual void OnEdit()
        {
        }

        protected virtual void OnAfterEdit()
        {
        }
    }

    /// <summary>Select popup of the bill (DJ) select editors: several bills picked in a multi-select detail frame.</summary>
    public class GEPSDJMultiSelectPopupFrame : GEPSSelectPopupFrame
    {
        public GEPSMultiSelectDetailFrame SelectDetailFrameMulti
        {
            // A typed view of the detail frame, which CreateSelectDetailFrame makes a multi-select
            // one.
            get { return PopupSelectDetailFrame as GEPSMultiSelectDetailFrame; }
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            // Unlike the base default, this ignores the SelectDetailFrame setting.
            return new GEPSMultiSelectDetailFrame();
        }
    }

    /// <summary>Select popup of modify-field editors picking several records (with a filter page).</summary>
    public class GEPSMultiSelectPopupFrame : GEPSSelectPopupFrame
    {
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSMultiSelectDetailFrame();
        }
    }

    /// <summary>Select popup picking one record (the current row of a single-select detail frame).</summary>
    public class GEPSSingleSelectPopupFrame : GEPSSelectPopupFrame
    {
        public GEPSSingleSelectDetailFrame SingSelectDetailFrame
        {
            get { return PopupSelectDetailFrame as GEPSSingleSelectDetailFrame; }
        }

        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSSingleSelectDetailFrame();
        }

        /// <summary>The picked record can be opened for editing.</summary>
        protected virtual bool EditEnabled
        {
            get { return false; }
        }

        /// <summary>The data is loaded again after an edit.</summary>
        protected virtual bool NeedReLoadData
        {
            get { return false; }
        }

        protected virtual void OnEdit()
        {
        }
    }

    /// <summary>Select detail frame for one record: the current row.</summary>
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister(Braletor.GEPS.ClientFramework.Core.GEPSType.SubFrame, Key = "TGEPSSingleSelectDetailFrame", DisplayName = "单选明细")]
    public class GEPSSingleSelectDetailFrame : GEPSSelectDetailFrame
    {
    }

    /// <summary>Drop-down frame with the records of tblData (tree when the table has a parent key): the picked record is
    /// the current one; CurrentID is made current on load.</summary>
    public class GEPSModuleTreeDropDownFrame : GEPSPopupFrame
    {
        public GSPTable tblData;
        public GSPViewProviderItem vpiData;
        public GEPSDataSource dsData;
        public GEPSGrid ggData;

        public GEPSModuleTreeDropDownFrame()
        {
            tblData = new GSPTable(components) { Name = "tblData", Owner = this, Database = dbModule };
            vpiData = new GSPViewProviderItem { ViewProvider = tblData, Filter = "" };
            dsData = new GEPSDataSource(components) { Name = "dsData", Owner = this };
            dsData.ViewProviders.Add(vpiData);
            ggData = new GEPSGrid { Name = "ggData", Owner = this, DataSource = dsData, Dock = DockStyle.Fill };
            // Double-clicking a row commits the popup with that row as the pick.
            ggData.DoubleClick += (s, e) => DoOK(true);
            Controls.Add(ggData);
            Size = new System.Drawing.Size(360, 320);
        }

        /// <summary>
        /// With 0 or a negative ID, nothing is made current on load.
        /// </summary>
        public int CurrentID { get; set; }
        public string DisplayExpr { get; private set; }

        public void SetDisplayExpr(string AExpr)
        {
            DisplayExpr = AExpr;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Nothing is moved when the table has no interface yet or no row has that ID.
            IGSPRecord LRecord = CurrentID > 0 && tblData.TableIntf != null ? tblData.TableIntf.FindByID(CurrentID) : null;
            if (LRecord != null)
                dsData.CurrentRecord = LRecord;
        }

        public override IGSPRecordList GetSelectedRecords()
        {
            // The list is empty without a current record, otherwise it holds just that one.
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            if (dsData.CurrentRecord != null)
                LList.Add(dsData.CurrentRecord);
            return LList;
        }
    }
}
