// Stand-in for ComponentOne C1.C1Excel (cell, style and alignment types): plain in-memory objects.
using System;

namespace C1.C1Excel
{
    /// <summary>Horizontal alignment of a cell.</summary>
    public enum XLAlignHorzEnum
    {
        General,
        Left,
        Center,
        Right
    }

    /// <summary>Vertical alignment of a cell.</summary>
    public enum XLAlignVertEnum
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>Cell format of a workbook; cells may share one.</summary>
    public class XLStyle
    {
        private C1XLBook FBook;

        public XLStyle(C1XLBook ABook)
        {
            FBook = ABook;
            AlignHorz = XLAlignHorzEnum.General;
            AlignVert = XLAlignVertEnum.Bottom;
        }

        public C1XLBook Book { get { return FBook; } }
        public XLAlignHorzEnum AlignHorz { get; set; }
        public XLAlignVertEnum AlignVert { get; set; }
    }

    /// <summary>One cell of a sheet: a value (string, double, bool, DateTime...) and an optional style.</summary>
    public class XLCell
    {
        public object Value { get; set; }
        public XLStyle Style { get; set; }

        /// <summary>The value as text; empty when there is no value.</summary>
        public string Text
        {
            get { return Value == null ? string.Empty : Convert.ToString(Value); }
        }
    }
}
