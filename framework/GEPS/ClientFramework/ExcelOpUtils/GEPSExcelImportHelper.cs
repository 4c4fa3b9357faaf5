using System;
using System.Collections.Generic;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>
    /// Checks the rows of a grid's Excel import against the data (registered by key as gtGEPSExcel, named by
    /// a detail frame's ExcelImportHelperName). Execute reads the sheet, asks GetExcelRecords for the rows to
    /// check, runs CheckSql's query and hands its records to AnalyseResult, then imports the sheet into the grid
    /// calling DoCheckImportExcelRecord for every record, and DoOnImport at the end.
    /// </summary>
    public class GEPSExcelImportHelper
    {
        public GSPDBGrid Grid { get; set; }
        public XLSheet Sheet { get; set; }
        public GEPSSubModel BizModel { get; set; }
        public IGEPSBill CurrentBill { get; set; }

        /// <summary>Imports AFileName into AGrid, AOnInsert (the page's) after each record's check; returns the number of records inserted.</summary>
        public int Execute(GSPDBGrid AGrid, GEPSSubModel ABizModel, IGEPSBill ABill, string AFileName, GSPExecuteInsertExcelRecordEventHandler AOnInsert = null)
        {
            Grid = AGrid;
            BizModel = ABizModel;
            CurrentBill = ABill;
            C1XLBook LBook = new C1XLBook();
            GEPSClientUtils.LoadExcelFile(LBook, AFileName);
            Sheet = LBook.Sheets[0];
            int LFirstCol = Grid.FixedCols - Grid.FixedEditCols;
            List<int> LColIndex = new List<int>();
            for (int c = LFirstCol; c < Grid.ColCount; c++)
            {
                int LMatch = -1;
                for (int x = 0; x < Sheet.Columns.Count && LMatch < 0; x++)
                    for (int r = 0; r < Grid.TitleRowCount && LMatch < 0; r++)
                        if (Sheet.GetCell(r, x) != null && Sheet.GetCell(r, x).Text.Trim() == Grid.GetCellValue(c, Grid.TitleRowCount - 1))
                            LMatch = x;
                LColIndex.Add(LMatch);
            }
            string LSql = CheckSql(GetExcelRecords(LColIndex, Grid.TitleRowCount));
            if (!string.IsNullOrEmpty(LSql))
            {
                IGSPTable LResult = BizModel.ModelIntf.ExecuteSQL(LSql, false);
                AnalyseResult(LResult == null ? GSPEngine.Instance().CreateRecordList() : LResult.CreateRecordList());
            }
            GSPDBGridFromExcel LImport = new GSPDBGridFromExcel(Grid) { IncludeTitle = true };
            int LRow = Grid.TitleRowCount;
            LImport.ExecInsertRecordEvents += (ASender, AArgs) =>
            {
                LRow++;
                TGSPExcelRecord LCheck = new TGSPExcelRecord();
                foreach (TGSPExcelField LField in AArgs.ExcelRecord.list)
                    LCheck.list.Add(new TGSPExcelField { Field = LField.Field, FieldValue = LField.FieldValue + "," + LField.Field.FieldName });
                LCheck.list.Add(new TGSPExcelField { FieldValue = LRow.ToString() });
                GSPExecuteInsertExcelRecordEventArgs LArgs = new GSPExecuteInsertExcelRecordEventArgs { Record = AArgs.Record, ExcelRecord = LCheck };
                DoCheckImportExcelRecord(LArgs);
                AArgs.Handled = LArgs.Handled;
            };
            LImport.ExecInsertRecordEvents += AOnInsert;
            int LCount = LImport.Import(AFileName);
            DoOnImport();
            return LCount;
        }

        /// <summary>The rows to check: by default every row with a cell in an imported column, its cells in order.</summary>
        protected virtual List<TGSPExcelRecord> GetExcelRecords(List<int> colIndex, int firstDataRow)
        {
            List<TGSPExcelRecord> LResult = new List<TGSPExcelRecord>();
            for (int r = firstDataRow; r < Sheet.Rows.Count; r++)
            {
                TGSPExcelRecord LRecord = new TGSPExcelRecord();
                foreach (int LCol in colIndex)
                    if (LCol >= 0)
                        LRecord.list.Add(new TGSPExcelField { FieldValue = GetExcelValue(r, LCol) });
                if (LRecord.list.Exists(LField => LField.FieldValue.Length > 0))
                    LResult.Add(LRecord);
            }
            return LResult;
        }

        /// <summary>Query whose records AnalyseResult gets (empty: none).</summary>
        protected virtual string CheckSql(List<TGSPExcelRecord> ARecords)
        {
            return "";
        }

        protected virtual void AnalyseResult(IGSPRecordList list)
        {
        }

        /// <summary>Checks one record before it is inserted; Handled leaves it out.</summary>
        protected virtual void DoCheckImportExcelRecord(GSPExecuteInsertExcelRecordEventArgs e)
        {
        }

        protected virtual void DoOnImport()
        {
        }

        /// <summary>Trimmed text of a sheet cell ("" for none).</summary>
        public string GetExcelValue(int ARow, int ACol)
        {
            XLCell LCell = Sheet.GetCell(ARow, ACol);
            return LCell == null ? "" : LCell.Text.Trim();
        }

        /// <summary>AValue for a quoted SQL literal: quotes doubled.</summary>
        public string EncodeSqlFieldValue(string AValue)
        {
            return (AValue ?? "").Replace("'", "''");
        }
    }
}
