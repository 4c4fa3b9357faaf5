/*
 * Builds a grid detail page in code: table, view, data source, grid, and actions whose commands
 * sit on a toolbar and a context menu. The owner drives the page through the detail-frame life
 * cycle. OnInit fills in defaults. OnLoadData gives a temp table already used by an earlier page a
 * copy of its own, then activates the chain. OnAfterLoadData hooks an insert trigger on the table,
 * and OnDetachTriggers removes it. ShowSummary totals number columns from the fields the cells
 * display.
 */
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using System.Linq;
using System.Windows.Forms;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Grid detail page of a module frame: tblModuleDetail (in the owner's database), the rows for the
    /// owner's current record (vwModuleDetail.Filter, set by the subclass), add/delete/Excel actions.</summary>
    public class GEPSModuleGridDetailFrame : GEPSModuleDetailFrame
    {
        /// <summary>
        /// Created once and kept, so the instance OnDetachTriggers removes is the same one
        /// OnAfterLoadData added.
        /// </summary>
        private readonly TGSPBeforeInsertRecordHandler FBeforeInsertHandler;
        /// <summary>
        /// The table the handler went onto. It is kept because OnLoadData may move tblModuleDetail
        /// to another database afterwards.
        /// </summary>
        private IGSPTable FTriggerTable;

        public GSPTable tblModuleDetail;
        public GSPView vwModuleDetail;
        public GSPViewProviderItem vpiModuleDetail;
        public GEPSDataSource dsModuleDetail;
        public GEPSGrid ggModuleDetail;
        public GEPSToolBar tbxDetailToolbar;
        public Braletor.C1Extension.C1ContextMenuPlus tbxDetailPopupMenu;
        public GSPInsertAction acAdd;
        public GEPSGridDeleteAction acDelete;
        public GSPGridExportExcelAction acExportExcel;
        public GSPGridImportExcelAction acImportExcel;
        public GSPAction acSummary;
        public C1Command c1CommandAdd, c1CommandDelete, c1CommandExportExcel, c1CommandImportExcel, c1CommandSummary;
        public C1CommandLink c1CommandLinkAdd, c1CommandLinkDelete, c1CommandLinkExportExcel, c1CommandLinkImportExcel, c1CommandLinkSummary;

        public GEPSModuleGridDetailFrame()
        {
            FBeforeInsertHandler = new TGSPBeforeInsertRecordHandler(OnBeforeInsertRecord);
            // Paired with EndInit and ResumeLayout at the end of the constructor.
            alModuleDetail.BeginInit();
            SuspendLayout();
            tblModuleDetail = new GSPTable { Name = "tblModuleDetail", Owner = this };
            vwModuleDetail = new GSPView { Name = "vwModuleDetail", Owner = this, Table = tblModuleDetail };
            dsModuleDetail = new GEPSDataSource { Name = "dsModuleDetail", Owner = this };
            vpiModuleDetail = new GSPViewProviderItem { Name = "vpiModuleDetail", ViewProvider = vwModuleDetail, Owner = dsModuleDetail.ViewProviders };
            // Inserting at index 0 makes vwModuleDetail the data source's first view.
            dsModuleDetail.ViewProviders.Insert(0, vpiModuleDetail);
            ggModuleDetail = new GEPSGrid { Name = "ggModuleDetail", Dock = DockStyle.Fill, Owner = this, DataSource = dsModuleDetail };
            tbxDetailToolbar = new GEPSToolBar { Name = "tbxDetailToolbar", Dock = DockStyle.Top, CommandHolder = c1chModuleDetail };
            tbxDetailPopupMenu = new Braletor.C1Extension.C1ContextMenuPlus { Name = "tbxDetailPopupMenu" };
            c1chModuleDetail.Commands.Add(tbxDetailPopupMenu);
            c1chModuleDetail.SetC1ContextMenu(ggModuleDetail, tbxDetailPopupMenu);
            // Add and import depend on the owner's CanModify. Delete also needs a current detail
            // row.
            acAdd = new GSPInsertAction { Name = "acAdd", Owner = this, DataSource = dsModuleDetail, ViewProvider = vwModuleDetail, Text = "增加", ToolTipText = "增加", EnableExpr = "@dsModule.CanModify" };
            acDelete = new GEPSGridDeleteAction { Name = "acDelete", Owner = this, Grid = ggModuleDetail, DataSource = dsModuleDetail, Text = "删除", ToolTipText = "删除", EnableExpr = "@dsModule.CanModify and not IsNull(@dsModuleDetail)" };
            acExportExcel = new GSPGridExportExcelAction { Name = "acExportExcel", Owner = this, Grid = ggModuleDetail, Text = "导出Excel", ToolTipText = "导出Excel" };
            acImportExcel = new GSPGridImportExcelAction { Name = "acImportExcel", Owner = this, Grid = ggModuleDetail, Text = "导入Excel", ToolTipText = "导入Excel", EnableExpr = "@dsModule.CanModify" };
            // Each action gets a command and, through out, its link; toolbar and menu list links.
            c1CommandAdd = NewCommand(alModuleDetail, c1chModuleDetail, acAdd, out c1CommandLinkAdd);
            c1CommandDelete = NewCommand(alModuleDetail, c1chModuleDetail, acDelete, out c1CommandLinkDelete);
            c1CommandExportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acExportExcel, out c1CommandLinkExportExcel);
            c1CommandImportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acImportExcel, out c1CommandLinkImportExcel);
            acSummary = new GSPAction { Name = "acSummary", Owner = this, Text = "查看汇总", ToolTipText = "查看汇总" };
            acSummary.Executing += (s, e) => ShowSummary();
            c1CommandSummary = NewCommand(alModuleDetail, c1chModuleDetail, acSummary, out c1CommandLinkSummary);
            // The context menu holds only export and summary. The toolbar links come in OnInit.
            tbxDetailPopupMenu.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkExportExcel, c1CommandLinkSummary });
            Controls.Add(ggModuleDetail);
            // Added after the grid, the toolbar docks Top first and the Fill grid takes the space
            // below it.
            Controls.Add(tbxDetailToolbar);
            alModuleDetail.EndInit();
            ResumeLayout(false);
        }

        /// <summary>Shows the totals of the grid's number columns over its rows.</summary>
        private void ShowSummary()
        {
            System.Text.StringBuilder LText = new System.Text.StringBuilder();
            for (int c = 0; c < ggModuleDetail.ColumnCount; c++)
            {
                // Row 0 decides a column's type. With no rows every column is skipped and the
                // prompt reports nothing to total.
                IGSPField LField = ggModuleDetail.RowCount == 0 ? null : ShownField(c, 0);
                // Hidden columns, fields that are not integer or float, and reference fields (with
                // a MasterTableName) are skipped.
                if (!ggModuleDetail.Columns[c].Visible || LField == null || (LField.DataType != TGSPDataType.dtInteger && LField.DataType != TGSPDataType.dtFloat)
                    || !string.IsNullOrEmpty(((IGSPForeignKeyFieldSchema)LField.FieldSchema).MasterTableName)) // a reference cell's key is no number
                    continue;
                double LSum = 0;
                // Null cells add nothing, so 3, null and 4.5 give 7.5.
                for (int r = 0; r < ggModuleDetail.RowCount; r++)
                {
                    IGSPField LCell = ShownField(c, r);
                    if (LCell != null && !LCell.IsNull)
                        LSum += LCell.AsFloat;
                }
                LText.AppendLine(ggModuleDetail.Columns[c].HeaderText + ": " + LSum);
            }
            MsgBox.PromptDlg(LText.Length == 0 ? "没有可汇总的数值列" : LText.ToString());
        }

        /// <summary>The field a cell shows: the row's field its DisplayExpr names (the wage items' 金额 edits BDS, shows JE),
        /// else the field it edits.</summary>
        private IGSPField ShownField(int ACol, int ARow)
        {
            IGSPField LField = ggModuleDetail.FieldOf(ACol, ARow);
            // FieldOf takes the data-row index, while GetFieldSetting takes it shifted by
            // DataRowOffset.
            string LExpr = LField == null ? null : ggModuleDetail.GetFieldSetting(ACol, ARow + ggModuleDetail.DataRowOffset).DisplayExpr;
            // DisplayExpr is looked up as a field name on the same record.
            return string.IsNullOrEmpty(LExpr) ? LField : LField.Record.FindField(LExpr);
        }

        /// <summary>Order in which the owner activates its detail pages.</summary>
        public int ActiveOrder { get; set; }

        /// <summary>Text of the setting AName of this page's own DetailPage element (by its caption), else of the module
        /// (ADefault when missing; ARequired: missing raises).</summary>
        public string GetConfigNodeText(string AName, bool ARequired, string ADefault)
        {
            Braletor.Common.Xml.IXMLNode LPages = GetConfigNode("DetailPages", false), LNode = null;
            // The first DetailPage with this page's Caption that has an AName child wins. Later
            // matches are ignored once LNode is set.
            if (LPages != null)
                foreach (Braletor.Common.Xml.IXMLNode LPage in LPages.Childs)
                    if (LNode == null && LPage.GetAttribute("Caption", "") == Caption)
                        LNode = LPage.FindSingleChildByName(AName);
            // The module-level setting is read only when no page supplied one, and ARequired
            // applies only there.
            LNode = LNode ?? GetConfigNode(AName, ARequired);
            return LNode == null ? ADefault : LNode.Text;
        }

        protected internal override void OnInit()
        {
            base.OnInit();
            if (tblModuleDetail.Database == null)
                tblModuleDetail.Database = BizDB;
            // Example: a table named T gives "T.GSF".
            if (string.IsNullOrEmpty(ggModuleDetail.PersistentValue) && !string.IsNullOrEmpty(tblModuleDetail.TableName))
                ggModuleDetail.PersistentValue = tblModuleDetail.TableName + ".GSF"; // a page whose code names no settings file reads its table's
            // Only add and delete are linked by default.
            if (tbxDetailToolbar.CommandLinks.Count == 0) // a page's designer lists the whole toolbar
                tbxDetailToolbar.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkAdd, c1CommandLinkDelete });
            // a page with an add of its own (OnAdd overridden) adds through it
            if (!acAdd.HasExecutingHandler && GetType().GetMethod("OnAdd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null, System.Type.EmptyTypes, null).DeclaringType != typeof(GEPSModuleGridDetailFrame))
            {
                acAdd.AutoExecuteTarget = false;
                acAdd.Executing += (s, e) => OnAdd();
            }
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            // a page on the same client-only table as an earlier page of the owner (CLZLCCD's 出场汇总 and 报损汇总) keeps its rows
            // in a table of its own
            IGSPTable LTable = tblModuleDetail.TableIntf;
            // TakeWhile stops at this page, so only earlier pages count. The first page on the
            // table keeps the shared one.
            if (LTable != null && LTable.TableKind == TGSPTableKind.dtkTemp && MasterFrame != null && FramesOf(MasterFrame).TakeWhile(f => f != this)
                .OfType<GEPSModuleGridDetailFrame>().Any(f => f.tblModuleDetail.TableIntf == LTable))
            {
                // The new database sits on the same model and takes the page's Caption as its
                // name. The schema is added under that name too.
                tblModuleDetail.Database = new GSPDatabase { Model = BizDB.Model, DatabaseName = Caption };
                ((GSPMemModel)LTable.Model).AddTable((GSPTableSchema)LTable.TableSchema, Caption, true); // with its definition and triggers
            }
            // The view is rebuilt on the current table before the source, grid and actions
            // activate, so they follow any table swapped in above.
            vwModuleDetail.Rebuild();
            dsModuleDetail.Active();
            ggModuleDetail.Active = true;
            alModuleDetail.Active();
        }

        /// <summary>Attaches OnBeforeInsertRecord to the detail table.</summary>
        protected internal override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Read after OnLoadData, so this is the page's own table when one was made.
            FTriggerTable = tblModuleDetail.TableIntf;
            if (FTriggerTable != null)
                FTriggerTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Add(FBeforeInsertHandler);
        }

        protected internal override void OnDetachTriggers()
        {
            if (FTriggerTable != null)
                FTriggerTable.TableSchema.RecordEventContainer.BeforeInsertEventList.Remove(FBeforeInsertHandler);
            // Cleared so a second detach does nothing, and the next OnAfterLoadData hooks afresh.
            FTriggerTable = null;
            base.OnDetachTriggers();
        }

        /// <summary>Before a row goes into the detail table (subclasses give it the master's key).</summary>
        protected virtual void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
        }

        /// <summary>Adds a row (acAdd).</summary>
        protected virtual void OnAdd()
        {
            // When the owner cannot modify, acAdd is disabled and nothing is added.
            if (acAdd.Enabled)
                acAdd.Execute();
        }

        public override void OnCancel()
        {
            base.OnCancel();
            // Rebuilt after the base cancel so the grid shows the rows as they are after the
            // cancel.
            dsModuleDetail.Rebuild();
        }
    }
}
