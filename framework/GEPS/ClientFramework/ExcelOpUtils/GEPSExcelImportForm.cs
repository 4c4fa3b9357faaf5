using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>
    /// Import of an Excel sheet into a view. Subclasses list in OnInitialize the system fields (the titles the
    /// sheet should have), their import fields, display expressions, match keys and required flags.
    /// SetFileName reads the file and maps each system field to the sheet column whose title matches; the
    /// dialog lets the user change the mapping and the first data row, then DoImport reads the rows.
    /// </summary>
    public class GEPSExcelImportForm : Form
    {
        /// <summary>Which dictionary an import fills.</summary>
        public enum ZDType
        {
            CLZD, CLLBZD, JXZD, JXLBZD
        }

        /// <summary>The dialog that shows the rows in error. Execute returns "OK" (import the good rows), "Ignore"
        /// (write the reasons into an Excel copy, then ask again) or "Cancel".</summary>
        public class ExcelInfo : Form
        {
            public static string Execute(string ASummary, string AErrors)
            {
                if (MsgBox.Hook != null)
                {
                    DialogResult LAnswer = MsgBox.Hook("导入检查", ASummary + Environment.NewLine + AErrors, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
                    return LAnswer == DialogResult.Ignore ? "Ignore" : LAnswer == DialogResult.Abort || LAnswer == DialogResult.Cancel ? "Cancel" : "OK";
                }
                using (ExcelInfo LForm = new ExcelInfo(ASummary, AErrors))
                {
                    DialogResult LResult = LForm.ShowDialog(MsgBox.GetFrontEndWindow());
                    return LResult == DialogResult.OK ? "OK" : LResult == DialogResult.Ignore ? "Ignore" : "Cancel";
                }
            }

            private ExcelInfo(string ASummary, string AErrors)
            {
                Text = "导入检查";
                Size = new Size(560, 400);
                StartPosition = FormStartPosition.CenterParent;
                TextBox LErrors = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = AErrors };
                Label LSummary = new Label { Dock = DockStyle.Top, Height = 28, Text = ASummary, TextAlign = ContentAlignment.MiddleLeft };
                FlowLayoutPanel LButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button LOK = new Button { Text = "导入正确记录", DialogResult = DialogResult.OK, AutoSize = true };
                Button LCancel = new Button { Text = "取消导入", DialogResult = DialogResult.Cancel, AutoSize = true };
                LButtons.Controls.Add(LCancel);
                LButtons.Controls.Add(new Button { Text = "导出错误信息", DialogResult = DialogResult.Ignore, AutoSize = true });
                LButtons.Controls.Add(LOK);
                Controls.Add(LErrors);
                Controls.Add(LSummary);
                Controls.Add(LButtons);
                AcceptButton = LOK;
                CancelButton = LCancel;
                ActiveControl = LOK;
            }
        }

        public IGSPModel FModel;
        public IGSPView FImportView;
        public string FTableName;
        public C1XLBook FXlS;
        public XLSheet FSheet;
        /// <summary>Titles the sheet should have, one per import column.</summary>
        public List<string> FSystemFields = new List<string>();
        /// <summary>Field path each system field is written to ("" for none).</summary>
        public List<string> FImportFields = new List<string>();
        public List<string> FDisplayExprs = new List<string>();
        /// <summary>Sheet titles that match each system field (besides the system field itself).</summary>
        public List<string> FMatchKeys = new List<string>();
        public List<bool> FRequiredFields = new List<bool>();
        /// <summary>Sheet title chosen for each system field ("" for none).</summary>
        public List<string> FExcelFields = new List<string>();
        /// <summary>Sheet titles and their column numbers.</summary>
        public Dictionary<string, int> FDropDownFields = new Dictionary<string, int>();
        public ZDType CurrentZDType;

        private readonly DataGridView FGrid = new DataGridView();
        private readonly NumericUpDown edtFirstRow = new NumericUpDown();
        private readonly ProgressBar pbImport = new ProgressBar();
        private readonly Label lblFile = new Label();

        public GEPSExcelImportForm()
        {
            Text = "从Excel导入";
            Size = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            Panel LTop = new Panel { Dock = DockStyle.Top, Height = 34 };
            lblFile.SetBounds(8, 8, 380, 20);
            Label LFirstRow = new Label { Text = "数据起始行:", TextAlign = ContentAlignment.MiddleRight };
            LFirstRow.SetBounds(400, 6, 110, 22);
            edtFirstRow.SetBounds(516, 6, 100, 22);
            edtFirstRow.Maximum = 65535;
            edtFirstRow.Value = 1;
            LTop.Controls.AddRange(new Control[] { lblFile, LFirstRow, edtFirstRow });
            FGrid.Dock = DockStyle.Fill;
            FGrid.AllowUserToAddRows = false;
            FGrid.AllowUserToDeleteRows = false;
            FGrid.RowHeadersVisible = false;
            FGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            FGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "系统字段", ReadOnly = true });
            FGrid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Excel列", FlatStyle = FlatStyle.Flat });
            FGrid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "必填", ReadOnly = true, FillWeight = 30 });
            FGrid.CellValueChanged += (ASender, AArgs) =>
            {
                if (AArgs.RowIndex >= 0 && AArgs.ColumnIndex == 1 && AArgs.RowIndex < FExcelFields.Count)
                    FExcelFields[AArgs.RowIndex] = Convert.ToString(FGrid[1, AArgs.RowIndex].Value);
            };
            FGrid.CurrentCellDirtyStateChanged += (ASender, AArgs) => FGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            Panel LBottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            pbImport.SetBounds(8, 10, 360, 20);
            pbImport.Visible = false;
            Button LImport = new Button { Text = "导入" };
            LImport.SetBounds(440, 8, 80, 26);
            LImport.Click += (ASender, AArgs) => OnImportClick();
            Button LCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            LCancel.SetBounds(530, 8, 80, 26);
            LBottom.Controls.AddRange(new Control[] { pbImport, LImport, LCancel });
            Controls.Add(FGrid);
            Controls.Add(LTop);
            Controls.Add(LBottom);
            AcceptButton = LImport;
            CancelButton = LCancel;
        }

        public GEPSExcelImportForm(Form AOwner)
            : this()
        {
            if (AOwner != null)
                Owner = AOwner;
            OnInitialize();
        }

        public NumericUpDown GetedtFirstRow
        {
            get { return edtFirstRow; }
        }

        public ProgressBar GetpbImport
        {
            get { return pbImport; }
        }

        /// <summary>Fills the field lists; called by the constructor.</summary>
        protected virtual void OnInitialize()
        {
        }

        /// <summary>Loads the file, reads the titles of its first sheet's first row and maps the system fields.</summary>
        public void SetFileName(string AFileName)
        {
            FXlS = new C1XLBook();
            GEPSClientUtils.LoadExcelFile(FXlS, AFileName);
            FSheet = FXlS.Sheets[0];
            lblFile.Text = AFileName;
            FDropDownFields.Clear();
            for (int c = 0; c < FSheet.Columns.Count; c++)
            {
                string LTitle = CellText(0, c);
                if (LTitle.Length > 0 && !FDropDownFields.ContainsKey(LTitle))
                    FDropDownFields.Add(LTitle, c);
            }
            FExcelFields.Clear();
            for (int i = 0; i < FSystemFields.Count; i++)
            {
                string LMatch = "";
                if (FDropDownFields.ContainsKey(FSystemFields[i]))
                    LMatch = FSystemFields[i];
                else if (i < FMatchKeys.Count && FDropDownFields.ContainsKey(FMatchKeys[i] ?? ""))
                    LMatch = FMatchKeys[i];
                FExcelFields.Add(LMatch);
            }
            FillGrid();
        }

        /// <summary>Number of system fields mapped to a sheet column.</summary>
        public int MatchedFields()
        {
            int LResult = 0;
            foreach (string LField in FExcelFields)
                if (!string.IsNullOrEmpty(LField))
                    LResult++;
            return LResult;
        }

        private void FillGrid()
        {
            FGrid.Rows.Clear();
            DataGridViewComboBoxColumn LColumn = (DataGridViewComboBoxColumn)FGrid.Columns[1];
            LColumn.Items.Clear();
            LColumn.Items.Add("");
            foreach (string LTitle in FDropDownFields.Keys)
                LColumn.Items.Add(LTitle);
            for (int i = 0; i < FSystemFields.Count; i++)
                FGrid.Rows.Add(FSystemFields[i], FExcelFields[i], i < FRequiredFields.Count && FRequiredFields[i]);
        }

        /// <summary>Sheet column of system field AIndex (-1 for none).</summary>
        protected int ExcelColOf(int AIndex)
        {
            int LCol;
            return AIndex < FExcelFields.Count && FDropDownFields.TryGetValue(FExcelFields[AIndex] ?? "", out LCol) ? LCol : -1;
        }

        /// <summary>Trimmed text of a sheet cell ("" for none).</summary>
        protected string CellText(int ARow, int ACol)
        {
            XLCell LCell = ACol < 0 ? null : FSheet.GetCell(ARow, ACol);
            return LCell == null ? "" : LCell.Text.Trim();
        }

        private void OnImportClick()
        {
            for (int i = 0; i < FSystemFields.Count; i++)
                if (i < FRequiredFields.Count && FRequiredFields[i] && ExcelColOf(i) < 0)
                {
                    MsgBox.WarningDlg(string.Format("必填字段[{0}]没有对应的Excel列", FSystemFields[i]));
                    return;
                }
            DoImport();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reads the rows from the first data row into new records of FImportView (found by FTableName when not
        /// given). A row with a required cell empty or a value that can't be written is left out and reported;
        /// the user then imports the good rows, writes the reasons into an Excel copy, or cancels.
        /// </summary>
        protected virtual void DoImport()
        {
            if (FImportView == null)
                FImportView = FModel.TableByName(FTableName, "") as IGSPView;
            IGSPRecordList LRecords = GSPEngine.Instance().CreateRecordList();
            StringBuilder LErrors = new StringBuilder();
            Dictionary<int, string> LRowErrors = new Dictionary<int, string>();
            int LFirst = Convert.ToInt32(edtFirstRow.Value);
            for (int r = LFirst; r < FSheet.Rows.Count; r++)
            {
                IGSPRecord LRecord = FImportView.NewRecord();
                string LError = ImportRow(LRecord, r, 0, FSystemFields.Count - 1, LRecords);
                if (LError == null)
                    continue;
                if (LError.Length > 0)
                {
                    LRowErrors.Add(r, LError);
                    LErrors.AppendLine(string.Format("第{0}行: {1}", r + 1, LError));
                }
                else
                    LRecords.Add(LRecord);
            }
            if (!ConfirmErrors(LRecords.Count + LRowErrors.Count, LRowErrors, LErrors.ToString(), LFirst))
                return;
            FModel.BeginTransaction();
            try
            {
                FImportView.Append(LRecords);
                FModel.EndTransaction();
            }
            catch
            {
                FModel.Rollback();
                throw;
            }
            MsgBox.PromptDlg(string.Format("导入Excel完成，共导入[{0}]条记录", LRecords.Count));
        }

        /// <summary>
        /// Writes the cells of system fields AFrom..ATo of row ARow into ARecord. Returns null for a row whose
        /// cells are all empty, "" when all went well, else the reasons.
        /// </summary>
        protected string ImportRow(IGSPRecord ARecord, int ARow, int AFrom, int ATo, IGSPRecordList AImportedRecords)
        {
            StringBuilder LError = new StringBuilder();
            bool LEmpty = true;
            for (int i = AFrom; i <= ATo && i < FSystemFields.Count; i++)
            {
                string LText = CellText(ARow, ExcelColOf(i));
                LEmpty = LEmpty && LText.Length == 0;
                if (LText.Length == 0 && i < FRequiredFields.Count && FRequiredFields[i])
                    LError.AppendFormat("[{0}]不能为空;", FSystemFields[i]);
                string LFieldName = i < FImportFields.Count ? FImportFields[i] : "";
                if (string.IsNullOrEmpty(LFieldName) || ExcelColOf(i) < 0)
                    continue;
                try
                {
                    WriteImportField(ARecord, LFieldName, i < FDisplayExprs.Count && !string.IsNullOrEmpty(FDisplayExprs[i]) ? FDisplayExprs[i] : LFieldName, LText);
                    DoImportRecord(ARecord, AImportedRecords, LFieldName, LText);
                }
                catch (Exception LException)
                {
                    LError.AppendFormat("[{0}]{1};", FSystemFields[i], LException.Message);
                }
            }
            return LEmpty ? null : LError.ToString();
        }

        /// <summary>Writes AText into the field AFieldName ("F" or "~FK.F") of ARecord.</summary>
        protected virtual void WriteImportField(IGSPRecord ARecord, string AFieldName, string ADisplayExpr, string AText)
        {
            IGSPField LField = ARecord.FindField(GEPSExcelTableInfo.FirstField(AFieldName));
            if (LField != null && !LField.Readonly)
                GSPExcelHelper.ExcelValueToFieldValue(LField, ADisplayExpr, AText);
        }

        /// <summary>With rows in error, shows them; "Ignore" writes the reasons into an Excel copy and asks again.
        /// True to import the good rows.</summary>
        protected bool ConfirmErrors(int ACount, Dictionary<int, string> ARowErrors, string AErrors, int AFirstRow)
        {
            if (ARowErrors.Count == 0)
                return true;
            string LSummary = string.Format("符合条件的记录共有 {0} 条，其中问题记录 {1} 条。", ACount, ARowErrors.Count);
            string LAnswer = ExcelInfo.Execute(LSummary, AErrors);
            while (LAnswer == "Ignore")
            {
                GEPSReWriteExcelExporter.Execute(FSheet, ARowErrors, AFirstRow);
                LAnswer = ExcelInfo.Execute(LSummary, AErrors);
            }
            return LAnswer == "OK";
        }

        /// <summary>Called after each field of a row was written (AFieldName, the cell text AFieldValue).</summary>
        protected virtual void DoImportRecord(IGSPRecord ARecord, IGSPRecordList AImportedRecords, string AFieldName, string AFieldValue)
        {
        }
    }
}
