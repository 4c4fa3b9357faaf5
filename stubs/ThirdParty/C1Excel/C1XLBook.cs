// Stand-in for ComponentOne C1.C1Excel (workbook and sheet collection): an in-memory workbook
// that uses NPOI (HSSF) only to load and save .xls files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace C1.C1Excel
{
    /// <summary>Sheets of a workbook.</summary>
    public class XLSheetCollection : IEnumerable<XLSheet>
    {
        private C1XLBook FBook;
        internal List<XLSheet> FItems = new List<XLSheet>();

        internal XLSheetCollection(C1XLBook ABook)
        {
            FBook = ABook;
        }

        public int Count { get { return FItems.Count; } }
        public XLSheet this[int AIndex] { get { return FItems[AIndex]; } }

        /// <summary>Adds a sheet with a new name ("SheetN").</summary>
        public XLSheet Add()
        {
            int LNo = FItems.Count + 1;
            while (FItems.Exists(s => string.Equals(s.Name, "Sheet" + LNo, StringComparison.OrdinalIgnoreCase)))
                LNo++;
            XLSheet LSheet = new XLSheet(FBook, "Sheet" + LNo);
            FItems.Add(LSheet);
            return LSheet;
        }

        public IEnumerator<XLSheet> GetEnumerator() { return FItems.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return FItems.GetEnumerator(); }
    }

    /// <summary>An Excel workbook held in memory; a new book has one sheet. Loads and saves .xls (BIFF8).</summary>
    public class C1XLBook
    {
        private const int CTwipsPerChar = 105; // one character of the default font: 7 pixels of 15 twips
        private XLSheetCollection FSheets;

        public C1XLBook()
        {
            FSheets = new XLSheetCollection(this);
            FSheets.Add();
        }

        public XLSheetCollection Sheets { get { return FSheets; } }

        /// <summary>Replaces the book's sheets with those of an .xls file.</summary>
        public void Load(string AFileName)
        {
            // Only BIFF8 .xls content can be read here, since HSSFWorkbook rejects .xlsx, which
            // C1Excel can also load.
            IWorkbook LBook;
            using (FileStream LStream = File.OpenRead(AFileName))
                LBook = new HSSFWorkbook(LStream);
            FSheets.FItems.Clear();
            for (int i = 0; i < LBook.NumberOfSheets; i++)
            {
                ISheet LSource = LBook.GetSheetAt(i);
                XLSheet LSheet = FSheets.Add();
                LSheet.Name = LSource.SheetName;
                LSheet.DefaultRowHeight = LSource.DefaultRowHeight;
                LSheet.OutlinesBelow = LSource.RowSumsBelow;
                LSheet.OutlinesRight = LSource.RowSumsRight;
                foreach (IRow LSourceRow in LSource)
                {
                    XLRow LRow = LSheet.Rows[LSourceRow.RowNum];
                    if (LSourceRow.Height != LSource.DefaultRowHeight)
                        LRow.Height = LSourceRow.Height;
                    LRow.OutlineLevel = LSourceRow.OutlineLevel;
                    foreach (ICell LSourceCell in LSourceRow)
                    {
                        // Formula cells keep only their cached result and lose the formula,
                        // whereas C1Excel keeps the formula text on the cell.
                        object LValue = ReadValue(LSourceCell, LSourceCell.CellType);
                        // Of the source style only the alignment is read; fonts, colours, borders
                        // and number formats are dropped, which C1Excel loads into the cell's
                        // XLStyle.
                        ICellStyle LSourceStyle = LSourceCell.CellStyle;
                        bool LAligned = LSourceStyle != null && (LSourceStyle.Alignment != HorizontalAlignment.General
                            || LSourceStyle.VerticalAlignment != VerticalAlignment.Bottom);
                        if (LValue == null && !LAligned)
                            continue;
                        XLCell LCell = LSheet[LSourceRow.RowNum, LSourceCell.ColumnIndex];
                        LCell.Value = LValue;
                        if (LAligned)
                        {
                            LCell.Style = new XLStyle(this);
                            LCell.Style.AlignHorz = ToAlignHorz(LSourceStyle.Alignment);
                            LCell.Style.AlignVert = ToAlignVert(LSourceStyle.VerticalAlignment);
                        }
                    }
                }
                for (int c = 0; c < LSheet.Columns.Count; c++)
                    if (LSource.GetColumnWidth(c) != LSource.DefaultColumnWidth * 256)
                        LSheet.Columns[c].Width = (LSource.GetColumnWidth(c) * CTwipsPerChar + 128) / 256;
            }
            if (FSheets.Count == 0)
                FSheets.Add();
        }

        /// <summary>Writes the book to an .xls file: values, alignment, row heights and outline levels, column widths.</summary>
        public void Save(string AFileName)
        {
            HSSFWorkbook LBook = new HSSFWorkbook();
            Dictionary<string, ICellStyle> LStyles = new Dictionary<string, ICellStyle>();
            foreach (XLSheet LSheet in FSheets)
            {
                ISheet LTarget = LBook.CreateSheet(LSheet.Name);
                LTarget.DefaultRowHeight = (short)LSheet.DefaultRowHeight;
                LTarget.RowSumsBelow = LSheet.OutlinesBelow;
                LTarget.RowSumsRight = LSheet.OutlinesRight;
                for (int c = 0; c < LSheet.Columns.Count; c++)
                    if (LSheet.Columns[c].Width >= 0)
                        LTarget.SetColumnWidth(c, Math.Min(255 * 256, (LSheet.Columns[c].Width * 256 + CTwipsPerChar / 2) / CTwipsPerChar));
                for (int r = 0; r < LSheet.Rows.Count; r++)
                {
                    XLRow LRow = LSheet.Rows[r];
                    IRow LTargetRow = LTarget.CreateRow(r);
                    if (LRow.Height >= 0)
                        LTargetRow.Height = (short)LRow.Height;
                    for (int c = 0; c < LRow.Cells.Count; c++)
                        if (LRow.Cells[c] != null)
                            WriteCell(LBook, LStyles, LTargetRow.CreateCell(c), LRow.Cells[c]);
                }
                // GroupRow raises the level of a run of rows by one, so each level is one pass over the runs.
                for (int LLevel = 1; LLevel <= 7; LLevel++)
                    for (int r = 0; r < LSheet.Rows.Count; r++)
                    {
                        if (LSheet.Rows[r].OutlineLevel < LLevel)
                            continue;
                        int LEnd = r;
                        while (LEnd + 1 < LSheet.Rows.Count && LSheet.Rows[LEnd + 1].OutlineLevel >= LLevel)
                            LEnd++;
                        LTarget.GroupRow(r, LEnd);
                        r = LEnd;
                    }
            }
            using (FileStream LStream = File.Create(AFileName))
                LBook.Write(LStream);
        }

        private static object ReadValue(ICell ACell, CellType AType)
        {
            switch (AType)
            {
                case CellType.String:
                    return ACell.StringCellValue;
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(ACell))
                        return ACell.DateCellValue;
                    return ACell.NumericCellValue;
                case CellType.Boolean:
                    return ACell.BooleanCellValue;
                case CellType.Formula:
                    return ReadValue(ACell, ACell.CachedFormulaResultType);
                default:
                    return null;
            }
        }

        private static void WriteCell(HSSFWorkbook ABook, Dictionary<string, ICellStyle> AStyles, ICell ATarget, XLCell ACell)
        {
            object LValue = ACell.Value;
            bool LDate = LValue is DateTime;
            if (LValue == null)
                ATarget.SetCellType(CellType.Blank);
            else if (LValue is string)
                ATarget.SetCellValue((string)LValue);
            else if (LValue is bool)
                ATarget.SetCellValue((bool)LValue);
            else if (LDate)
                ATarget.SetCellValue((DateTime)LValue);
            else if (LValue is IConvertible && !(LValue is char))
                ATarget.SetCellValue(Convert.ToDouble(LValue));
            else
                ATarget.SetCellValue(LValue.ToString());
            if (ACell.Style == null && !LDate)
                return;
            XLAlignHorzEnum LHorz = ACell.Style == null ? XLAlignHorzEnum.General : ACell.Style.AlignHorz;
            XLAlignVertEnum LVert = ACell.Style == null ? XLAlignVertEnum.Bottom : ACell.Style.AlignVert;
            // One HSSF style per distinct format: an .xls holds at most 4000 of them.
            string LKey = LHorz + "|" + LVert + "|" + LDate;
            ICellStyle LStyle;
            if (!AStyles.TryGetValue(LKey, out LStyle))
            {
                LStyle = ABook.CreateCellStyle();
                LStyle.Alignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), LHorz.ToString());
                LStyle.VerticalAlignment = (VerticalAlignment)Enum.Parse(typeof(VerticalAlignment), LVert.ToString());
                if (LDate)
                    LStyle.DataFormat = ABook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
                AStyles.Add(LKey, LStyle);
            }
            ATarget.CellStyle = LStyle;
        }

        private static XLAlignHorzEnum ToAlignHorz(HorizontalAlignment AValue)
        {
            XLAlignHorzEnum LResult;
            return Enum.TryParse(AValue.ToString(), out LResult) ? LResult : XLAlignHorzEnum.General;
        }

        private static XLAlignVertEnum ToAlignVert(VerticalAlignment AValue)
        {
            XLAlignVertEnum LResult;
            return Enum.TryParse(AValue.ToString(), out LResult) ? LResult : XLAlignVertEnum.Bottom;
        }
    }
}
