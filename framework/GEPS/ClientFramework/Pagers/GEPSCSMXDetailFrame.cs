/*
 * Runs a budget bill's cost estimate page: a read-only list of cost account types on the left and,
 * on the right, that type's cost items shown on one of four tab pages. Both item views share one
 * table and one filter on the current bill and the current type, so changing either of them
 * rebuilds both views. The page, the grid and the target of the row actions all come from CurCSFS,
 * which reads the current type's estimate method. OnInit, OnBeforeLoadData and OnLoadData must run
 * in that order: they set the table, make sure the tables are in the model, then activate types
 * before items.
 */
using System;
using System.Windows.Forms;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Braletor.GEPS.ClientFramework.Pagers
{
    /// <summary>Cost estimate page of a budget bill (测算明细): the cost account types (CB_CBKMLXZD) on the left; on the
    /// right the bill's cost items (tblBillDetail, module setting FYXTable, YSFYX by default) of the current type, on the
    /// page of the type's estimate method (CBLXCSFSOption.CSFS: 0 unit price and quantity, 1 rent, 2 fee, 3 unit price
    /// and quantity of named materials). Rows are a tree (PID) ordered by _SeqNo; they are saved with the bill.</summary>
    public class GEPSCSMXDetailFrame : GEPSBillGridDetailFrame
    {
        public Panel pnlCBKMLX;
        public GSPTable tblCBKMLX;
        public GEPSDataSource dsCBKMLX;
        public GEPSGrid ggCBKMLX, ggCSFYX, ggZFFS, ggFYFS, ggDJSLCLZDFS;
        public GSPView vwDJSLCLZDFS;
        public GEPSDataSource dsDJSLCLZDFS;
        public SplitContainerControl splitContainerControl1;
        public GEPSPanel gepsPanel1;
        public GEPSToolbarDock tbdDetail;
        public GEPSToolBar tbDetail;
        public GEPSTabControl tcFYXMX;
        public XtraTabPage tpDJSLFS, tpZFFS, tpFYFS, tpDJSLCLZDFS;
        public C1ContextMenuPlus pmLXBillDetail;
        public GSPInsertAction acAddFL, acAddZFL;
        public GSPAction acDeleteSpec, acImportSpec, acSelectCLLB, acSelectZDCL;
        public GSPGridExportExcelAction acLXExportExcel;
        public GSPMoveUpAction acMoveUp;
        public GSPMoveDownAction acMoveDown;
        public GSPLevelUpAction acLevelUp;
        public GSPLevelDownAction acLevelDown;
        public C1Command c1CommandImportExcel, c1CommandAddFL, c1CommandAddZFL, c1CommandMoveUp, c1CommandMoveDown, c1CommandMoveLeft,
            c1CommandMoveRight, c1CommandLXExportExcel, c1CommandacSelectCLLB, c1CommandacSelectZDCL;
        public C1CommandLink c1CommandLinkAddFL, c1CommandLinkAddZFL, c1CommandLinkMoveUp, c1CommandLinkMoveDown, c1CommandLinkMoveLeft,
            c1CommandLinkMoveRight, c1LXCommandLink, c1CommandLinkacSelectCLLB, c1CommandLinkacSelectZDCL, c1ExportCommandLink, c1ImportCommandLink;

        public GEPSCSMXDetailFrame()
        {
            // BeginInit and EndInit bracket all action and command setup so the action list takes
            // the new actions and bindings as one batch.
            alModuleDetail.BeginInit();
            SuspendLayout();
            // One filter serves both item views: a row shows only while its BillID matches the
            // selected bill and its CBKMLXID matches the selected type, so an item row needs both
            // fields set to appear.
            string LFilter = "(BillID = @dsBillList.ID) and (CBKMLXID = @dsCBKMLX.ID)";
            tblCBKMLX = new GSPTable { Name = "tblCBKMLX", Owner = this, TableName = "CB_CBKMLXZD" };
            dsCBKMLX = NewSource("dsCBKMLX", tblCBKMLX);
            vwBillDetail.Filter = LFilter;
            // A second view over the same tblBillDetail lets the named-materials page keep its own
            // current row and rebuild apart from the base view.
            vwDJSLCLZDFS = new GSPView { Name = "vwDJSLCLZDFS", Owner = this, Table = tblBillDetail, Filter = LFilter };
            dsDJSLCLZDFS = NewSource("dsDJSLCLZDFS", vwDJSLCLZDFS);
            ggCBKMLX = new GEPSGrid { Name = "ggCBKMLX", Owner = this, DataSource = dsCBKMLX, Dock = DockStyle.Fill, ReadonlyExpr = "true" };
            ggCSFYX = NewGrid("ggCSFYX", dsBillDetail);
            ggZFFS = NewGrid("ggZFFS", dsBillDetail);
            ggFYFS = NewGrid("ggFYFS", dsBillDetail);
            ggDJSLCLZDFS = NewGrid("ggDJSLCLZDFS", dsDJSLCLZDFS);
            // each method's grid reads its settings file (Config/Module/<module>/) named after its page
            ggCSFYX.PersistentValue = "DJSLFS.GSF";
            ggZFFS.PersistentValue = "ZFFS.GSF";
            ggFYFS.PersistentValue = "FYFS.GSF";
            ggDJSLCLZDFS.PersistentValue = "DJSLCLZDFS.GSF";
            ggCBKMLX.PersistentValue = "CSCBKMLX.GSF"; // the cost kinds, as XTCSSZ's 成本测算方式设置 lists them
            tpDJSLFS = NewPage("tpDJSLFS", "单价数量方式", ggCSFYX);
            tpZFFS = NewPage("tpZFFS", "租费方式", ggZFFS);
            tpFYFS = NewPage("tpFYFS", "费用方式", ggFYFS);
            tpDJSLCLZDFS = NewPage("tpDJSLCLZDFS", "单价数量方式（可选材料字典）", ggDJSLCLZDFS);
            tcFYXMX = new GEPSTabControl { Name = "tcFYXMX", Dock = DockStyle.Fill };
            // The pages are added in method order, so a method value of 0 to 3 is also its page's
            // index in ShowPage.
            tcFYXMX.TabPages.AddRange(new[] { tpDJSLFS, tpZFFS, tpFYFS, tpDJSLCLZDFS });
            // A tab click doesn't choose the method: PageChanged recomputes everything from
            // CurCSFS, so actions keep following the type's method whatever tab the user opens.
            tcFYXMX.SelectedPageChanged += (s, e) => PageChanged();

            acAddFL = NewInsert("acAddFL", "增加分类", GSPInsertKind.Append);
            acAddZFL = NewInsert("acAddZFL", "增加子分类", GSPInsertKind.Child);
            // The base add action now inserts a child of the current row and carries only this
            // page's BillID and CBKMLXID defaults, replacing whatever it held before.
            acAdd.Kind = GSPInsertKind.Child;
            acAdd.Text = acAdd.ToolTipText = "增加明细";
            acAdd.FieldValues.Clear();
            AddFieldValues(acAdd);
            acDeleteSpec = NewAction("acDeleteSpec", "删除", "@dsModule.CanModify", (s, e) => DoDelete());
            // The import passes the current method, but the rows go into whatever grid CurGrid
            // returns when the command runs.
            acImportSpec = NewAction("acImportSpec", "导入Excel", "@dsModule.CanModify and not IsNull(@dsBillList)", (s, e) => OnImportFromExcel(CurCSFS));
            acSelectCLLB = NewAction("acSelectCLLB", "选择材料类别", "@dsModule.CanModify and not IsNull(@dsBillList)", null);
            acSelectZDCL = NewAction("acSelectZDCL", "选择字典材料", "@dsModule.CanModify and not IsNull(@dsBillList)", null);
            acLXExportExcel = new GSPGridExportExcelAction { Name = "acLXExportExcel", Owner = this, Grid = ggCBKMLX, Text = "导出Excel", ToolTipText = "导出Excel" };
            acMoveUp = new GSPMoveUpAction { Name = "acMoveUp", Owner = this, DataSource = dsBillDetail, Text = "上移", ToolTipText = "上移", EnableExpr = "@dsModule.CanModify" };
            acMoveDown = new GSPMoveDownAction { Name = "acMoveDown", Owner = this, DataSource = dsBillDetail, Text = "下移", ToolTipText = "下移", EnableExpr = "@dsModule.CanModify" };
            acLevelUp = new GSPLevelUpAction { Name = "acLevelUp", Owner = this, DataSource = dsBillDetail, Text = "升级", ToolTipText = "升级", EnableExpr = "@dsModule.CanModify" };
            acLevelDown = new GSPLevelDownAction { Name = "acLevelDown", Owner = this, DataSource = dsBillDetail, Text = "降级", ToolTipText = "降级", EnableExpr = "@dsModule.CanModify" };

            c1CommandImportExcel = c1ImportExcel;
            c1CommandAddFL = NewCommand(alModuleDetail, c1chModuleDetail, acAddFL, out c1CommandLinkAddFL);
            c1CommandAddZFL = NewCommand(alModuleDetail, c1chModuleDetail, acAddZFL, out c1CommandLinkAddZFL);
            // The links made for delete and import go into one throwaway variable; those actions
            // are reached through the base commands bound below.
            NewCommand(alModuleDetail, c1chModuleDetail, acDeleteSpec, out C1CommandLink LLink);
            NewCommand(alModuleDetail, c1chModuleDetail, acImportSpec, out LLink);
            c1CommandacSelectCLLB = NewCommand(alModuleDetail, c1chModuleDetail, acSelectCLLB, out c1CommandLinkacSelectCLLB);
            c1CommandacSelectZDCL = NewCommand(alModuleDetail, c1chModuleDetail, acSelectZDCL, out c1CommandLinkacSelectZDCL);
            c1CommandLXExportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acLXExportExcel, out c1LXCommandLink);
            c1CommandMoveUp = NewCommand(alModuleDetail, c1chModuleDetail, acMoveUp, out c1CommandLinkMoveUp);
            c1CommandMoveDown = NewCommand(alModuleDetail, c1chModuleDetail, acMoveDown, out c1CommandLinkMoveDown);
            c1CommandMoveLeft = NewCommand(alModuleDetail, c1chModuleDetail, acLevelUp, out c1CommandLinkMoveLeft);
            c1CommandMoveRight = NewCommand(alModuleDetail, c1chModuleDetail, acLevelDown, out c1CommandLinkMoveRight);
            // Rebinding the base delete and import commands makes the existing menu and toolbar
            // entries run this page's tree delete and typed import in place of the base behaviour.
            alModuleDetail.SetAction(c1CommandDelete, acDeleteSpec);
            alModuleDetail.SetAction(c1CommandImportExcel, acImportSpec);
            c1ExportCommandLink = new C1CommandLink(c1CommandExportExcel);
            c1ImportCommandLink = new C1CommandLink(c1CommandImportExcel);
            pmBillDetail.CommandLinks.Clear(); // the item grids' menu holds this page's two links (src's page lists them), not the base grid's
            pmLXBillDetail = new C1ContextMenuPlus { Name = "pmLXBillDetail" };
            c1chModuleDetail.Commands.Add(pmLXBillDetail);

            tbDetail = new GEPSToolBar { Name = "tbDetail", Dock = DockStyle.Top, CommandHolder = c1chModuleDetail };
            tbdDetail = new GEPSToolbarDock { Name = "tbdDetail", Dock = DockStyle.Top };
            tbdDetail.Controls.Add(tbDetail);
            gepsPanel1 = new GEPSPanel { Name = "gepsPanel1", Dock = DockStyle.Fill };
            gepsPanel1.Controls.Add(tcFYXMX);
            // The toolbar dock is added after the tab control, so WinForms docks it first at the
            // top and the tab control fills only the space left below it.
            gepsPanel1.Controls.Add(tbdDetail);
            pnlCBKMLX = new Panel { Name = "pnlCBKMLX", Dock = DockStyle.Fill };
            pnlCBKMLX.Controls.Add(ggCBKMLX);
            splitContainerControl1 = new SplitContainerControl { Name = "splitContainerControl1", Dock = DockStyle.Fill, SplitterPosition = 240 };
            splitContainerControl1.Panel1.Controls.Add(pnlCBKMLX);
            splitContainerControl1.Panel2.Controls.Add(gepsPanel1);
            // The base detail grid is taken off the frame; the split container with the type list
            // and the tab pages takes its place.
            Controls.Remove(ggBillDetail);
            tbxDetail.Visible = false;
            Controls.Add(splitContainerControl1);
            Name = "GEPSCSMXDetailFrame";
            alModuleDetail.EndInit();
            ResumeLayout(false);
        }

        private GEPSDataSource NewSource(string AName, GSPViewProvider AProvider)
        {
            GEPSDataSource LSource = new GEPSDataSource { Name = AName, Owner = this };
            // The provider goes in at index 0, so it comes before any item already in the list.
            LSource.ViewProviders.Insert(0, new GSPViewProviderItem { Name = "vpi" + AName, ViewProvider = AProvider, Owner = LSource.ViewProviders });
            return LSource;
        }

        private GEPSGrid NewGrid(string AName, GEPSDataSource ASource)
        {
            return new GEPSGrid { Name = AName, Owner = this, DataSource = ASource, Dock = DockStyle.Fill };
        }

        private static XtraTabPage NewPage(string AName, string AText, Control AGrid)
        {
            XtraTabPage LPage = new XtraTabPage { Name = AName, Text = AText };
            LPage.Controls.Add(AGrid);
            return LPage;
        }

        private GSPInsertAction NewInsert(string AName, string AText, GSPInsertKind AKind)
        {
            // Inserts need a current bill and a current type as well as modify rights, because
            // AddFieldValues copies both IDs into the new row.
            GSPInsertAction LAction = new GSPInsertAction { Name = AName, Owner = this, DataSource = dsBillDetail, ViewProvider = vwBillDetail, Kind = AKind,
                Text = AText, ToolTipText = AText, EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillList) and not IsNull(@dsCBKMLX)" };
            AddFieldValues(LAction);
            return LAction;
        }

        private static void AddFieldValues(GSPInsertAction AAction)
        {
            // Both fields are filled from the current bill and type so a new row passes the views'
            // filter and stays visible right after the insert.
            AAction.FieldValues.Add(new GSPFieldValueItem { FieldName = "BillID", FieldVal = "@dsBillList.ID" });
            AAction.FieldValues.Add(new GSPFieldValueItem { FieldName = "CBKMLXID", FieldVal = "@dsCBKMLX.ID" });
        }

        private GSPAction NewAction(string AName, string AText, string AEnableExpr, EventHandler AHandler)
        {
            GSPAction LAction = new GSPAction { Name = AName, Owner = this, Text = AText, ToolTipText = AText, EnableExpr = AEnableExpr };
            // A null handler leaves the action with nothing on Executing; its enable expression
            // still controls its command's state.
            if (AHandler != null)
                LAction.Executing += AHandler;
            return LAction;
        }

        /// <summary>The owner's module.</summary>
        public new IGEPSModule Module
        {
            get { return MasterFrame; }
        }

        /// <summary>Estimate method of the current cost account type (its CBLXCSFSOption row; 0 when it has none).</summary>
        public int CurCSFS
        {
            get
            {
                // Each step yields null when its input is missing: no active type list, no
                // CBLXCSFSOption table in the model, or no option row for the type. Any of these,
                // or a null CSFS, gives 0. Example: a type whose option row has CSFS 2 returns 2;
                // a type with no option row returns 0.
                IGSPRecord LType = dsCBKMLX.Actived ? dsCBKMLX.CurrentRecord : null;
                IGSPTable LOptions = LType == null ? null : LType.Table.Model.FindTable("CBLXCSFSOption");
                IGSPRecord LOption = LOptions == null ? null : LOptions.Locate("CBKMLXID", LType.ID);
                return LOption == null || LOption.GetIsNull("CSFS") ? 0 : LOption.GetAsInteger("CSFS");
            }
        }

        /// <summary>The grid of the page shown.</summary>
        public GSPDBGrid CurGrid
        {
            // Methods 1, 2 and 3 pick the rent, fee and named-materials grids; 0 and every other
            // value fall back to the unit price and quantity grid.
            get { return CurCSFS == 1 ? ggZFFS : CurCSFS == 2 ? ggFYFS : CurCSFS == 3 ? ggDJSLCLZDFS : ggCSFYX; }
        }

        /// <summary>The cost items are read into the bill's model with the types and their estimate methods when its module
        /// doesn't load them.</summary>
        protected internal override void OnInit()
        {
            // The table name has to be set before base.OnInit runs; a name already set, for
            // example by the module, is kept, and only an empty one reads module setting FYXTable,
            // YSFYX when unset.
            if (string.IsNullOrEmpty(tblBillDetail.TableName))
                tblBillDetail.TableName = GetConfigStrVal("FYXTable", "YSFYX");
            base.OnInit();
            // The type table's database is taken from BizDB only after base initialisation has
            // run.
            tblCBKMLX.Database = BizDB;
        }

        protected internal override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // Any of the three tables the page reads that the model doesn't yet hold is loaded
            // into it, so types, options and items all come from one model.
            foreach (string LName in new[] { tblBillDetail.TableName, "CB_CBKMLXZD", "CBLXCSFSOption" })
                if (BizModel.ModelIntf.FindTable(LName) == null)
                    Braletor.GEPS.ServiceAgent.GEPSServiceAgent.LoadTable(BizModel.ModelIntf, LName, null, null);
            foreach (GSPViewProviderItem LItem in new[] { dsBillDetail.ItemOf(null), dsDJSLCLZDFS.ItemOf(null) })
                if (tblBillDetail.TableSchema.FindFieldSchema("PID") != null)
                {
                    LItem.PrimaryKeyFieldName = tblBillDetail.TableSchema.PrimaryKey;
                    LItem.ParentKeyFieldName = "PID";
                }
        }

        protected internal override void OnLoadData()
        {
            // Types are activated before base.OnLoadData so that @dsCBKMLX.ID in the item filter
            // has a current type when the items are first read.
            tblCBKMLX.Active();
            dsCBKMLX.Active();
            ggCBKMLX.Active = true;
            base.OnLoadData();
            vwDJSLCLZDFS.Rebuild();
            dsDJSLCLZDFS.Active();
            foreach (GEPSGrid LGrid in new[] { ggCSFYX, ggZFFS, ggFYFS, ggDJSLCLZDFS })
                LGrid.Active = true;
            // The type handler is attached only after every source is active, so loading doesn't
            // trigger a rebuild; OnDetachTriggers removes it again.
            dsCBKMLX.RecordChanged += DoTypeChanged;
            // Selects the page and binds the actions for the first current type, since no type
            // change has fired yet.
            ShowPage();
        }

        protected internal override void OnDetachTriggers()
        {
            dsCBKMLX.RecordChanged -= DoTypeChanged;
            base.OnDetachTriggers();
        }

        protected internal override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            // The second view's filter also depends on @dsBillList.ID, so it is rebuilt with its
            // source after the bill changes.
            vwDJSLCLZDFS.Rebuild();
            dsDJSLCLZDFS.Rebuild();
        }

        private void DoTypeChanged(object ASender, RecordChangeEventArgs AArgs)
        {
            // Both views filter on @dsCBKMLX.ID, so each view is rebuilt before its source, then
            // the page is switched to the new type's method.
            vwBillDetail.Rebuild();
            dsBillDetail.Rebuild();
            vwDJSLCLZDFS.Rebuild();
            dsDJSLCLZDFS.Rebuild();
            ShowPage();
        }

        /// <summary>Shows the page of the current type's method.</summary>
        private void ShowPage()
        {
            // The index is clamped to the four pages: 0 to 3 map one to one, and a negative value
            // gives 0.
            tcFYXMX.SelectedTabPageIndex = Math.Max(0, Math.Min(3, CurCSFS));
            PageChanged();
        }

        /// <summary>The row actions and the export work on the grid shown; material picking is offered on the named-materials page.</summary>
        private void PageChanged()
        {
            // Only the named-materials grid reads its own source; the other three share
            // dsBillDetail.
            GSPDBDataSource LSource = CurGrid == ggDJSLCLZDFS ? dsDJSLCLZDFS : dsBillDetail;
            // Insert, move and level actions are pointed at the source of the grid in use, so they
            // act on that grid's current row.
            foreach (GSPDataSourceAction LAction in new GSPDataSourceAction[] { acAdd, acAddFL, acAddZFL, acMoveUp, acMoveDown, acLevelUp, acLevelDown })
                LAction.DataSource = LSource;
            foreach (GSPInsertAction LAction in new[] { acAdd, acAddFL, acAddZFL })
                LAction.ViewProvider = LSource == dsDJSLCLZDFS ? (GSPViewProvider)vwDJSLCLZDFS : vwBillDetail;
            acSelectCLLB.Visible = acSelectZDCL.Visible = CurGrid == ggDJSLCLZDFS;
            // The base Excel export writes the grid for the current type's method; acLXExportExcel
            // stays on the type list.
            acExportExcel.Grid = CurGrid;
        }

        /// <summary>The bill is being edited: the changes made so far are logged.</summary>
        public void ChangeMode()
        {
            LogCommand();
        }

        /// <summary>Deletes the selected rows of the grid shown (with their child rows).</summary>
        private void DoDelete()
        {
            // With nothing selected the current row is deleted; with neither a selection nor a
            // current row nothing happens, and the change is still logged.
            IGSPRecordList LRecords = CurGrid.GetSelectedRecords();
            if (LRecords.Count == 0 && CurGrid.DataSource.CurrentRecord != null)
                LRecords.Add(CurGrid.DataSource.CurrentRecord);
            foreach (IGSPRecord LRecord in LRecords)
                if (LRecord.Table != null)
                    DeleteTree(LRecord);
            LogCommand();
        }

        private void DeleteTree(IGSPRecord ARecord)
        {
            // Children are found by the filter "PID = " plus the row's ID and deleted depth first
            // before the row itself. Example: row 7 with children 9 and 10, and 12 under 9,
            // deletes 12, 9, 10, then 7. A table without PID deletes only the row.
            if (ARecord.FindField("PID") != null)
                foreach (IGSPRecord LChild in ARecord.Table.CreateRecordList("PID = " + ARecord.ID, null))
                    DeleteTree(LChild);
            ARecord.Delete();
        }

        /// <summary>Imports the rows of an Excel file into the grid of method ACSFS.</summary>
        protected virtual void OnImportFromExcel(int ACSFS)
        {
            // The import writes into CurGrid, so rows land in the grid of the current type's
            // method; the finishing step runs only when at least one record was appended.
            if (GEPSFYXDBGridFromExcel.Execute(new GEPSFYXDBGridFromExcel(CurGrid), acImportExcel.IncludeTitle, acImportExcel.IncludeFixedCol, null, OnBeforeInsert, OnAfterInsert))
                OnFinisheImport();
        }

        /// <summary>Before an Excel row is imported (AArgs.CanInsert false skips it).</summary>
        protected virtual void OnBeforeInsert(object ASender, GSPBeforeInsertExcelRecordEventArgs AArgs)
        {
            // Rows are skipped unless there is a non-empty current bill and a current type, since
            // OnAfterInsert reads both IDs.
            AArgs.CanInsert = CurrentBill != null && !CurrentBill.IsEmpty && dsCBKMLX.CurrentRecord != null;
        }

        /// <summary>An imported row belongs to the current bill and cost account type.</summary>
        protected virtual void OnAfterInsert(object ASender, GSPExecuteInsertExcelRecordEventArgs AArgs)
        {
            // Both IDs are set so the imported row passes the filter of the view it was appended
            // to.
            AArgs.Record.SetAsInteger("BillID", CurrentBill.ID);
            AArgs.Record.SetAsInteger("CBKMLXID", dsCBKMLX.CurrentRecord.ID);
        }

        /// <summary>After an import: the changes are logged and the rows shown again.</summary>
        protected virtual void OnFinisheImport()
        {
            // The changes are logged first, then the grid's source is rebuilt so the imported rows
            // appear in filter and tree order.
            LogCommand();
            CurGrid.DataSource.Rebuild();
        }
    }
}
