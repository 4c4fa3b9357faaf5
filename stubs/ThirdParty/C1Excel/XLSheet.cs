// Stand-in for ComponentOne C1.C1Excel (sheet, rows and columns): plain in-memory objects.
using System.Collections.Generic;

namespace C1.C1Excel
{
    /// <summary>A row of a sheet; holds its cells. Height is in twips, -1 for the default height.</summary>
    public class XLRow
    {
        internal List<XLCell> Cells = new List<XLCell>();

        public XLRow()
        {
            Height = -1;
        }

        public int Height { get; set; }
        public int OutlineLevel { get; set; }
    }

    /// <summary>A column of a sheet. Width is in twips, -1 for the default width.</summary>
    public class XLColumn
    {
        public XLColumn()
        {
            Width = -1;
        }

        public int Width { get; set; }
    }

    /// <summary>Rows of a sheet; reading a row past the end adds rows up to it.</summary>
    public class XLRowCollection
    {
        internal List<XLRow> FItems = new List<XLRow>();

        public int Count { get { return FItems.Count; } }

        public XLRow this[int AIndex]
        {
            get
            {
                while (FItems.Count <= AIndex)
                    FItems.Add(new XLRow());
                return FItems[AIndex];
            }
        }

        public XLRow Add()
        {
            return this[FItems.Count];
        }

        public void Clear()
        {
            FItems.Clear();
        }

        /// <summary>Removes a row; the rows below move up.</summary>
        public void RemoveAt(int AIndex)
        {
            FItems.RemoveAt(AIndex);
        }
    }

    /// <summary>Columns of a sheet; reading a column past the end adds columns up to it.</summary>
    public class XLColumnCollection
    {
        private XLSheet FSheet;
        internal List<XLColumn> FItems = new List<XLColumn>();

        internal XLColumnCollection(XLSheet ASheet)
        {
            FSheet = ASheet;
        }

        public int Count { get { return FItems.Count; } }

        public XLColumn this[int AIndex]
        {
            get
            {
                while (FItems.Count <= AIndex)
                    FItems.Add(new XLColumn());
                return FItems[AIndex];
            }
        }

        public XLColumn Add()
        {
            return this[FItems.Count];
        }

        /// <summary>Removes every column and so every cell.</summary>
        public void Clear()
        {
            FItems.Clear();
            foreach (XLRow LRow in FSheet.Rows.FItems)
                LRow.Cells.Clear();
        }
    }

    /// <summary>A worksheet: a grid of cells with rows, columns and outline settings.</summary>
    public class XLSheet
    {
        private C1XLBook FBook;
        private XLRowCollection FRows = new XLRowCollection();
        private XLColumnCollection FColumns;

        internal XLSheet(C1XLBook ABook, string AName)
        {
            FBook = ABook;
            Name = AName;
            FColumns = new XLColumnCollection(this);
            DefaultRowHeight = 300;
            OutlinesBelow = true;
            OutlinesRight = true;
        }

        public C1XLBook Book { get { return FBook; } }
        public string Name { get; set; }
        public XLRowCollection Rows { get { return FRows; } }
        public XLColumnCollection Columns { get { return FColumns; } }
        /// <summary>Height in twips of rows that have none of their own.</summary>
        public int DefaultRowHeight { get; set; }
        public bool OutlinesBelow { get; set; }
        public bool OutlinesRight { get; set; }

        /// <summary>The cell at a row and column, created (with its row and column) when missing.</summary>
        public XLCell this[int ARow, int ACol]
        {
            get
            {
                List<XLCell> LCells = FRows[ARow].Cells;
                XLColumn LColumn = FColumns[ACol]; // adds missing columns
                while (LCells.Count <= ACol)
                    LCells.Add(null);
                if (LCells[ACol] == null)
                    LCells[ACol] = new XLCell();
                return LCells[ACol];
            }
        }

        /// <summary>The cell at a row and column, or null when there is none.</summary>
        public XLCell GetCell(int ARow, int ACol)
        {
            if (ARow < 0 || ACol < 0 || ARow >= FRows.Count)
                return null;
            List<XLCell> LCells = FRows.FItems[ARow].Cells;
            return ACol < LCells.Count ? LCells[ACol] : null;
        }
    }
}
