/*
 * Exercises the C1XLBook workbook API in two ways. The first test writes a two-sheet book to a
 * temporary .xls file and reads it back. It checks that text, numbers, alignment, row outline
 * level and height, and the sheet's OutlinesBelow flag survive the trip. The second test contrasts
 * the sheet indexer, which creates cells, with GetCell, which only looks them up. The tests share
 * no state, and the file test deletes its file in a finally block.
 */
using System;
using System.IO;
using C1.C1Excel;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The C1.C1Excel stand-in: .xls round trip through NPOI and cell lookup.</summary>
    public class ExcelTests
    {
        [Fact]
        public void SavedBookLoadsBackWithValuesAndStyle()
        {
            // A GUID file name in the temp folder keeps repeated or parallel runs from writing to
            // the same file.
            string LFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                C1XLBook LBook = new C1XLBook();
                XLSheet LSheet = LBook.Sheets[0];
                LSheet.OutlinesBelow = false;
                LSheet[0, 0].Value = "编码";
                LSheet[0, 0].Style = new XLStyle(LBook);
                LSheet[0, 0].Style.AlignHorz = XLAlignHorzEnum.Center;
                LSheet[0, 0].Style.AlignVert = XLAlignVertEnum.Top;
                // Row 1 stays empty, yet the loaded sheet still reports 3 rows (indices 0 to 2),
                // as asserted below.
                LSheet[2, 1].Value = 12;
                LSheet.Rows[2].OutlineLevel = 2;
                LSheet.Rows[2].Height = 600;
                // Sheets.Add returns the new sheet, so its cell can be written in the same
                // expression.
                LBook.Sheets.Add()[0, 0].Value = "二";
                LBook.Save(LFile);

                C1XLBook LLoaded = new C1XLBook();
                LLoaded.Load(LFile);
                XLSheet LFirst = LLoaded.Sheets[0];
                Assert.Equal(2, LLoaded.Sheets.Count);
                Assert.Equal("编码", LFirst[0, 0].Value);
                Assert.Equal(XLAlignHorzEnum.Center, LFirst[0, 0].Style.AlignHorz);
                Assert.Equal(XLAlignVertEnum.Top, LFirst[0, 0].Style.AlignVert);
                // An int written as 12 comes back as the double 12.0, while Text formats it as
                // "12".
                Assert.Equal(12.0, LFirst[2, 1].Value);
                Assert.Equal("12", LFirst[2, 1].Text);
                // Only the cell that was given an XLStyle keeps one; a cell never styled loads
                // with a null Style.
                Assert.Null(LFirst[2, 1].Style);
                Assert.Equal(3, LFirst.Rows.Count);
                Assert.Equal(2, LFirst.Rows[2].OutlineLevel);
                Assert.Equal(600, LFirst.Rows[2].Height);
                Assert.False(LFirst.OutlinesBelow);
                Assert.Equal("二", LLoaded.Sheets[1][0, 0].Text);
            }
            finally
            {
                // Runs even when an assertion fails, so no temporary file is left behind.
                File.Delete(LFile);
            }
        }

        [Fact]
        public void IndexerCreatesMissingCellGetCellReturnsNull()
        {
            XLSheet LSheet = new C1XLBook().Sheets[0];
            // GetCell only looks up: for a missing cell it returns null and adds no rows.
            Assert.Null(LSheet.GetCell(3, 2));
            Assert.Equal(0, LSheet.Rows.Count);
            // The indexer creates the cell and grows the sheet so that (3, 2) exists: 4 rows and 3
            // columns.
            XLCell LCell = LSheet[3, 2];
            Assert.Null(LCell.Value);
            Assert.Same(LCell, LSheet.GetCell(3, 2));
            Assert.Equal(4, LSheet.Rows.Count);
            Assert.Equal(3, LSheet.Columns.Count);
            Assert.Null(LSheet.GetCell(3, 1));
            // Removing row 0 shifts the later rows up, so the same cell object is now found at (2,
            // 2).
            LSheet.Rows.RemoveAt(0);
            Assert.Same(LCell, LSheet.GetCell(2, 2));
        }
    }
}
