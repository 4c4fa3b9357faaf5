/*
 * Shows a dialog that maps an Excel book onto a grid's import: the user picks a sheet and the
 * first data row, and each grid column is matched to a sheet column. Execute stores the grid and
 * book, then fills the sheet list; selecting a sheet runs FillMap, which rebuilds the column
 * choices and one map row per grid column. On OK, Execute turns each row's choice back into a
 * zero-based sheet column index, in grid column order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;

namespace Braletor.GSP.WinForm
{
    /// <summary>
    /// Dialog of a grid's Excel import: the sheet, the first data row and, for each editable grid column, the
    /// sheet column it is read from (found by title first).
    /// </summary>
    public class GSPGirdExcelImportForm : Form
    {
        private readonly ComboBox FSheets = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown FFirstRow = new NumericUpDown { Maximum = 65535 };
        /// <summary>
        /// Second column is a combo whose items are a blank entry plus one per sheet column, so a
        /// choice's item index minus one is the sheet column.
        /// </summary>
        private readonly DataGridView FMap = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private C1XLBook FBook;
        private GSPDBGrid FGrid;

        public GSPGirdExcelImportForm()
        {
            Text = "从Excel导入";
            Size = new Size(520, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Panel LTop = new Panel { Dock = DockStyle.Top, Height = 34 };
            FSheets.SetBounds(8, 6, 200, 22);
            FSheets.SelectedIndexChanged += (ASender, AArgs) => FillMap();
            Label LFirstRow = new Label { Text = "数据起始行:", TextAlign = ContentAlignment.MiddleRight };
            LFirstRow.SetBounds(220, 6, 100, 22);
            FFirstRow.SetBounds(326, 6, 80, 22);
            LTop.Controls.AddRange(new Control[] { FSheets, LFirstRow, FFirstRow });
            FMap.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "表格列", ReadOnly = true });
            FMap.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Excel列", FlatStyle = FlatStyle.Flat });
            FlowLayoutPanel LButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft };
            LButtons.Controls.Add(new Button { Text = "取消", DialogResult = DialogResult.Cancel });
            LButtons.Controls.Add(new Button { Text = "导入", DialogResult = DialogResult.OK });
            // FMap is added before the two panels so that, docked last, it fills only the space
            // they leave.
            Controls.Add(FMap);
            Controls.Add(LTop);
            Controls.Add(LButtons);
        }

        /// <summary>Shows the dialog for AGrid over ABook; on OK gives the sheet, the sheet column of each editable
        /// grid column (-1: none) and the first data row.</summary>
        public bool Execute(GSPDBGrid AGrid, C1XLBook ABook, ref int ASheetIndex, ref List<int> ASheetColsIndex, string AFileName, ref int AStartRowIndex)
        {
            // FGrid and FBook must be set before the sheet selection below, because that selection
            // raises SelectedIndexChanged and FillMap reads both.
            FGrid = AGrid;
            FBook = ABook;
            Text = "从Excel导入 - " + AFileName;
            // AStartRowIndex must lie within 0..65535, or setting Value throws.
            FFirstRow.Value = AStartRowIndex;
            foreach (XLSheet LSheet in ABook.Sheets)
                FSheets.Items.Add(LSheet.Name);
            // Clamps the remembered sheet to the book: for example 5 with three sheets selects
            // index 2.
            FSheets.SelectedIndex = Math.Min(Math.Max(ASheetIndex, 0), ABook.Sheets.Count - 1);
            if (ShowDialog(MsgBox.GetFrontEndWindow()) != DialogResult.OK)
                return false;
            ASheetIndex = FSheets.SelectedIndex;
            AStartRowIndex = (int)FFirstRow.Value;
            ASheetColsIndex = new List<int>();
            foreach (DataGridViewRow LRow in FMap.Rows)
                ASheetColsIndex.Add(((DataGridViewComboBoxCell)LRow.Cells[1]).Items.IndexOf(LRow.Cells[1].Value) - 1);
            return true;
        }

        private void FillMap()
        {
            XLSheet LSheet = FBook.Sheets[FSheets.SelectedIndex];
            DataGridViewComboBoxColumn LColumn = (DataGridViewComboBoxColumn)FMap.Columns[1];
            LColumn.Items.Clear();
            LColumn.Items.Add("");
            for (int c = 0; c < LSheet.Columns.Count; c++)
                LColumn.Items.Add(string.Format("{0}: {1}", c + 1, LSheet.GetCell(0, c) == null ? "" : LSheet.GetCell(0, c).Text));
            FMap.Rows.Clear();
            for (int c = FGrid.FixedCols - FGrid.FixedEditCols; c < FGrid.ColCount; c++)
            {
                // The grid title is taken from the last title row.
                string LTitle = FGrid.GetCellValue(c, FGrid.TitleRowCount - 1);
                int LMatch = 0;
                // Takes the first sheet column whose trimmed row-0 text equals the title; LMatch
                // is that column plus one, and stays 0 (the blank item) when none matches.
                for (int x = 0; x < LSheet.Columns.Count && LMatch == 0; x++)
                    if (LSheet.GetCell(0, x) != null && LSheet.GetCell(0, x).Text.Trim() == LTitle)
                        LMatch = x + 1;
                FMap.Rows.Add(LTitle, LColumn.Items[LMatch]);
            }
        }
    }
}
