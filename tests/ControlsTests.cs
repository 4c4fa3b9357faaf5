/*
 * Builds DevExpress and C1 controls in memory, drives each one through its public members and
 * events, and checks what a user would see. No form is shown and the facts share no state, so they
 * can run in any order.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTab;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Stand-ins of the C1 command bars and the DevExpress tab, split and pivot controls.</summary>
    public class ControlsTests
    {
        /// <summary>
        /// Returns the ToolStrip that the toolbar holds as its first child control. The facts look
        /// there for the items that command links produce, and the cast throws if the first child
        /// is of another type.
        /// </summary>
        private static ToolStrip StripOf(C1ToolBar ABar)
        {
            return (ToolStrip)ABar.Controls[0];
        }

        /// <summary>
        /// A command link yields one ToolStripButton that copies the command's text and raises the
        /// command's Click with the command itself as sender. The button then follows later
        /// changes: a disabled command disables it, and a hidden one makes it not Available.
        /// </summary>
        [Fact]
        public void ToolbarButtonRunsCommandAndFollowsItsState()
        {
            C1Command LSave = new C1Command { Text = "保存" };
            C1ToolBar LBar = new C1ToolBar();
            LBar.CommandLinks.Add(new C1CommandLink { Command = LSave });
            object LSender = null;
            LSave.Click += (s, e) => LSender = s;
            ToolStripItem LButton = StripOf(LBar).Items.OfType<ToolStripButton>().Single();
            Assert.Equal("保存", LButton.Text);
            LButton.PerformClick();
            Assert.Same(LSave, LSender);
            LSave.Enabled = false;
            LSave.Visible = false;
            Assert.False(LButton.Enabled);
            Assert.False(LButton.Available);
        }

        /// <summary>
        /// Items are read only after ShowDropDown, once Popup has run. The handler clears the links
        /// before adding one, so opening the menu a second time still leaves a single item.
        /// </summary>
        [Fact]
        public void MenuPopupRunsBeforeItsLinksAreShown()
        {
            C1CommandMenu LMenu = new C1CommandMenu { Text = "模板" };
            C1Command LAdded = new C1Command { Text = "范本A" };
            LMenu.Popup += (s, e) => { LMenu.CommandLinks.ClearAll(); LMenu.CommandLinks.Add(new C1CommandLink { Command = LAdded }); };
            C1ToolBar LBar = new C1ToolBar();
            LBar.CommandLinks.Add(new C1CommandLink { Command = LMenu });
            bool LClicked = false;
            LAdded.Click += (s, e) => LClicked = true;
            ToolStripDropDownButton LDrop = StripOf(LBar).Items.OfType<ToolStripDropDownButton>().Single();
            LDrop.ShowDropDown();
            ToolStripItem LItem = LDrop.DropDownItems.Cast<ToolStripItem>().Single();
            LDrop.HideDropDown();
            Assert.Equal("范本A", LItem.Text);
            LItem.PerformClick();
            Assert.True(LClicked);
        }

        /// <summary>
        /// A page selected before the pages are added stays selected once they are. The first
        /// switch is cancelled, so it logs only "changing" and leaves 信息 selected. The second
        /// switch logs "changing" and then "changed" with the previous page. Hiding the selected
        /// page moves the selection to 信息, but the hidden page stays in TabPages, so the count is
        /// still 3.
        /// </summary>
        [Fact]
        public void TabControlSelectsAndRaisesChangingThenChanged()
        {
            XtraTabControl LTabs = new XtraTabControl();
            XtraTabPage LList = new XtraTabPage { Text = "列表" }, LInfo = new XtraTabPage { Text = "信息" }, LSum = new XtraTabPage { Text = "汇总" };
            LTabs.SelectedTabPage = LInfo;
            LTabs.TabPages.AddRange(new[] { LList, LInfo, LSum });
            Assert.Same(LInfo, LTabs.SelectedTabPage);
            List<string> LLog = new List<string>();
            bool LCancel = true;
            LTabs.SelectedPageChanging += (s, e) => { LLog.Add("changing " + e.Page.Text); e.Cancel = LCancel; };
            LTabs.SelectedPageChanged += (s, e) => LLog.Add("changed " + e.PrevPage.Text + ">" + e.Page.Text);
            LTabs.SelectedTabPageIndex = 2;
            Assert.Same(LInfo, LTabs.SelectedTabPage);
            LCancel = false;
            LTabs.SelectedTabPage = LSum;
            Assert.Equal(new[] { "changing 汇总", "changing 汇总", "changed 信息>汇总" }, LLog);
            LSum.PageVisible = false;
            Assert.Same(LInfo, LTabs.SelectedTabPage);
            Assert.Equal(3, LTabs.TabPages.Count);
        }

        [Fact]
        public void SplitterPositionIsKeptUntilTheControlIsLargeEnough()
        {
            // A SplitterPosition of 300 on a 100-pixel control is kept as asked and becomes the
            // splitter distance unchanged once the control grows to 800. Showing only Panel2
            // collapses Panel1.
            SplitContainerControl LSplit = new SplitContainerControl { Size = new Size(100, 100) };
            LSplit.SplitterPosition = 300;
            LSplit.Size = new Size(800, 400);
            Assert.Equal(300, LSplit.SplitterDistance);
            LSplit.PanelVisibility = SplitPanelVisibility.Panel2;
            Assert.True(LSplit.Panel1Collapsed);
        }

        /// <summary>
        /// Worked sums: A has 10.5 + 1.0 = 11.50 in month 1 and 3.00 in month 2, a row total of
        /// 14.50. B has only 7.00 in month 2, so its month-1 cell is empty. The 总计 row adds the
        /// columns to 11.50, 10.00 and 21.50, each with the "0.00" format.
        /// </summary>
        [Fact]
        public void PivotSumsDataFieldByRowAndColumnFields()
        {
            DataTable LTable = new DataTable("T");
            LTable.Columns.Add("XM");
            LTable.Columns.Add("YF", typeof(int));
            LTable.Columns.Add("JE", typeof(double));
            LTable.Rows.Add("A", 1, 10.5);
            LTable.Rows.Add("A", 2, 3.0);
            LTable.Rows.Add("A", 1, 1.0);
            LTable.Rows.Add("B", 2, 7.0);
            PivotGridControl LPivot = new PivotGridControl();
            LPivot.Fields.AddRange(new[]
            {
                new PivotGridField { FieldName = "XM", Area = PivotArea.RowArea },
                new PivotGridField { FieldName = "YF", Area = PivotArea.ColumnArea },
                new PivotGridField { FieldName = "JE", Area = PivotArea.DataArea }
            });
            LPivot.Fields[2].CellFormat.FormatString = "0.00";
            LPivot.DataSource = LTable;
            DataGridView LGrid = (DataGridView)LPivot.Controls[0];
            string[] LRows = LGrid.Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
            Assert.Equal(new[] { "A|11.50|3.00|14.50", "B||7.00|7.00", "总计|11.50|10.00|21.50" }, LRows);
        }
    }
}
