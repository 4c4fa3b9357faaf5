/*
 * Each test builds a fresh Frame: a memory model with table Bill holding two records, bound
 * through a GSPDatabase, a GSPTable, a view provider item and a data source to a GEPSGrid shown in
 * its own form. The test then drives the grid by reading headers and cells, editing and undoing,
 * applying a settings file with a read-only rule, moving the current row, collapsing a tree or
 * clicking the horizontal scroll bar, and checks the table or the grid. GSPDBCustomGrid.ConfigRoot
 * is static, so the one test that sets it restores it in a finally block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Xunit;
using GSPTable = Braletor.GSP.WinForm.GSPTable;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;

namespace Braletor.GEPS.Tests
{
    /// <summary>Grids over data sources (framework/GSP/WinForm/Grids, framework/GEPS/Controls).</summary>
    public class GridsTests
    {
        /// <summary>A frame showing table Bill (ID, PID, JE; JE = 10, 20) in grid ggData over dsData; as a tree (ATree)
        /// record 2 is the child of record 1.</summary>
        private sealed class Frame
        {
            public readonly Form Owner = new Form();
            public readonly GEPSSubModel Model = new GEPSSubModel();
            public readonly GEPSDataSource Data = new GEPSDataSource();
            public readonly GEPSGrid Grid = new GEPSGrid();
            /// <summary>
            /// The model's Bill table itself, which tests read and write directly while the grid
            /// shows the same records through Data.
            /// </summary>
            public readonly IGSPTable Table;

            public Frame(string APersistentValue = null, bool ATree = false)
            {
                // The counter starts at 100, so IDs handed out by the model for new records begin
                // at 101, clear of the IDs 1 and 2 set below.
                int LLastID = 100;
                GSPMemModel LModel = new GSPMemModel { NewIDSource = () => ++LLastID };
                GSPTableSchema LSchema = new GSPTableSchema("Bill");
                LSchema.AddField("ID", TGSPDataType.dtInteger);
                LSchema.AddField("PID", TGSPDataType.dtInteger);
                LSchema.AddField("JE", TGSPDataType.dtInteger);
                LModel.AddTable(LSchema, "Business");
                Model.ModelIntf = LModel;
                Table = LModel.TableByName("Bill");
                GSPDatabase LDatabase = new GSPDatabase { Name = "dbModule", Owner = Owner, Model = Model };
                GSPTable LTable = new GSPTable { Name = "tblData", Owner = Owner, Database = LDatabase, TableName = "Bill" };
                GSPViewProviderItem LItem = new GSPViewProviderItem { ViewProvider = LTable, Filter = "" };
                // In tree mode PID refers to ID, so record 2 (PID 1) nests under record 1, whose
                // PID stays null.
                if (ATree)
                {
                    LItem.PrimaryKeyFieldName = "ID";
                    LItem.ParentKeyFieldName = "PID";
                }
                Data.Name = "dsData";
                Data.Owner = Owner;
                Data.ViewProviders.Insert(0, LItem);
                // Seeds ID 1 with JE 10 and ID 2 with JE 20 and PID 1; tests rely on these exact
                // values.
                for (int i = 1; i <= 2; i++)
                {
                    IGSPRecord LRecord = Table.NewRecord();
                    LRecord.ID = i;
                    LRecord.SetAsInteger("JE", i * 10);
                    if (i == 2)
                        LRecord.SetAsInteger("PID", 1);
                    Table.Append(LRecord);
                }
                // Logging and the save point come after the seed records, so the command log count
                // a test takes starts from this seeded state.
                LModel.LogCommand();
                LModel.CommandLog.MakeSavePoint();
                Model.Active();
                Grid.Owner = Owner;
                Grid.ConfigPath = "T";
                // Null means no settings file, so the columns follow the schema fields.
                Grid.PersistentValue = APersistentValue;
                Grid.DataSource = Data;
                Grid.Dock = DockStyle.Fill;
                Owner.Controls.Add(Grid);
                Owner.Show();
                Grid.Active = true;
            }

            /// <summary>
            /// JE is the last column: index 2 with the schema columns, or 0 under a settings file
            /// that defines a single column.
            /// </summary>
            public int JECol
            {
                get { return Grid.Columns.Count - 1; }
            }
        }

        [Fact]
        public void NoSettingsFileShowsSchemaFields()
        {
            Frame LFrame = new Frame();
            List<string> LHeaders = new List<string>();
            foreach (DataGridViewColumn LColumn in LFrame.Grid.Columns)
                LHeaders.Add(LColumn.HeaderText);
            // Headers come from the schema in field order when no settings file is given.
            Assert.Equal(new List<string> { "ID", "PID", "JE" }, LHeaders);
            Assert.Equal(2, LFrame.Grid.RowCount);
            Assert.Equal("20", LFrame.Grid.GetCellText(LFrame.JECol, 1));
        }

        [Fact]
        public void CellEditWritesFieldAndIsUndoable()
        {
            Frame LFrame = new Frame();
            GEPSGrid LGrid = LFrame.Grid;
            IGSPCommandLog LLog = LFrame.Model.ModelIntf.CommandLog;
            int LCount = LLog.Count;
            // The edit goes through the cell's editing control, so EndEdit must write the field,
            // adding exactly one logged command that Undo reverts from 25 back to 10.
            LGrid.CurrentCell = LGrid[LFrame.JECol, 0];
            Assert.True(LGrid.BeginEdit(true), "edit");
            LGrid.EditingControl.Text = "25";
            Assert.True(LGrid.EndEdit(), "end");
            IGSPRecord LRecord = LFrame.Table.FindByID(1);
            Assert.Equal(25, LRecord.GetAsInteger("JE"));
            Assert.Equal(LCount + 1, LLog.Count);
            LLog.Undo();
            Assert.Equal(10, LRecord.GetAsInteger("JE"));
        }

        [Fact]
        public void ReadonlyRuleRecordConditionBlocksEdit()
        {
            // A unique temporary root holds Module/T, where T matches the grid's ConfigPath.
            string LRoot = Path.Combine(Path.GetTempPath(), "GridsTests" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(LRoot, "Module", "T"));
            File.WriteAllText(Path.Combine(LRoot, "Module", "T", "bill.gsf"),
                "<GridSetting><Col Width=\"80\"/><TitleRow><Cell Caption=\"金额\"/></TitleRow>"
                + "<Table Table=\"Bill\"><Field EditFieldName=\"JE\"/><ReadonlyRule Name=\"r\" RecordCondition=\"JE &gt; 15\"/></Table></GridSetting>");
            // ConfigRoot is static, so the finally block resets it and deletes the folder even
            // when an assertion fails.
            GSPDBCustomGrid.ConfigRoot = LRoot;
            try
            {
                Frame LFrame = new Frame("Bill.GSF");
                Assert.Equal("金额", LFrame.Grid.Columns[0].HeaderText);
                // Record 2 has JE 20, and 20 > 15 meets the rule's RecordCondition, so the write
                // is refused and JE stays 20; record 1 (JE 10) accepts 12.
                Assert.False(LFrame.Grid.SetCellText(0, 1, "30"));
                Assert.Equal(20, LFrame.Table.FindByID(2).GetAsInteger("JE"));
                Assert.True(LFrame.Grid.SetCellText(0, 0, "12"));
                Assert.Equal(12, LFrame.Table.FindByID(1).GetAsInteger("JE"));
            }
            finally
            {
                GSPDBCustomGrid.ConfigRoot = null;
                Directory.Delete(LRoot, true);
            }
        }

        [Fact]
        public void CurrentRowFollowsDataSourceAndSetsIt()
        {
            Frame LFrame = new Frame();
            // Both directions are checked: the data source's current record moves the grid to row
            // 1, and the grid's current cell moves the data source back to ID 1.
            LFrame.Data.CurrentRecord = LFrame.Table.FindByID(2);
            Assert.Equal(1, LFrame.Grid.CurrentCell.RowIndex);
            LFrame.Grid.CurrentCell = LFrame.Grid[LFrame.JECol, 0];
            Assert.Equal(1, LFrame.Data.CurrentRecord.ID);
        }

        [Fact]
        public void TreeGridCollapsesAndExpandsChildren()
        {
            Frame LFrame = new Frame(null, true);
            Assert.Equal(2, LFrame.Grid.RowCount);
            // Collapsing hides child record 2, leaving one visible row; DataRowOffset is the grid
            // index of the first data row.
            LFrame.Grid.CollapseAll(0);
            Assert.Equal(1, LFrame.Grid.RowCount);
            Assert.False(LFrame.Grid.GetRowExpanded(LFrame.Grid.DataRowOffset));
            LFrame.Grid.SetRowExpanded(LFrame.Grid.DataRowOffset, true);
            Assert.Equal(2, LFrame.Grid.RowCount);
        }

        [Fact]
        public void ScrollBarArrowScrollsOffAFirstColumnWiderThanTheBarsRange()
        {
            // ID 300 wide, PID and JE 100 in a client 400 wide (the bar's range about 200): a click on the bar's right
            // arrow shows JE whole, ID off
            Frame LFrame = new Frame();
            // Columns total 300 + 100 + 100 = 500 against a 400-wide client, so the bar must
            // scroll about 100 to show JE whole.
            LFrame.Owner.ClientSize = new System.Drawing.Size(400, 200);
            LFrame.Grid.Columns[0].Width = 300;
            LFrame.Grid.Columns[1].Width = 100;
            LFrame.Grid.Columns[2].Width = 100;
            LFrame.Grid.Refresh();
            HScrollBar LBar = LFrame.Grid.Controls.OfType<HScrollBar>().Single();
            MethodInfo LWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            // WndProc is protected, so it is called by reflection; wParam 1 on button down is the
            // left-button flag.
            foreach (int LMessage in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP on the right arrow
                LWndProc.Invoke(LBar, new object[] { Message.Create(LBar.Handle, LMessage, (System.IntPtr)(LMessage == 0x201 ? 1 : 0), (System.IntPtr)(LBar.Height / 2 << 16 | LBar.Width - 5)) });
            // A zero display width means the 300-wide ID column has scrolled entirely out of view.
            Assert.Equal(0, LFrame.Grid.GetColumnDisplayRectangle(0, false).Width);
            Assert.True(LFrame.Grid.GetColumnDisplayRectangle(LFrame.JECol, false).Right <= LBar.Right, "JE whole");
        }
    }
}
