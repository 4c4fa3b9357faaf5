/*
 * Writes a view's records to an .xls sheet. Each visible grid column past the fixed ones becomes
 * one sheet column, with the header text in row 0 and the records' values, read through the field
 * path that column edits, in the rows below. The overload without a file name asks for the file
 * first and does nothing when that is cancelled.
 */
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>Export of a view's records by the visible columns of a grid (titles and the fields they edit).</summary>
    public static class GEPSCommonExcelExporter
    {
        public static void Execute(IGSPView AView, GSPDBGrid AGrid)
        {
            string LFileName;
            if (ExcelOpUtils.SelectExportExcelFile(out LFileName))
                Execute(AView, AGrid, LFileName);
        }

        public static void Execute(IGSPView AView, GSPDBGrid AGrid, string AFileName)
        {
            C1XLBook LBook = new C1XLBook();
            XLSheet LSheet = LBook.Sheets[0];
            int LCol = 0;
            for (int c = AGrid.FixedCols; c < AGrid.ColumnCount; c++)
            {
                if (!AGrid.Columns[c].Visible)
                    continue;
                // With no table settings the path is null; otherwise the column setting's index
                // picks the field setting whose edit field supplies the values.
                string LField = AGrid.GridSetting.TableSettings.Count == 0 ? null
                    : AGrid.GridSetting.TableSettings[0].FieldSettings[AGrid.GetColSetting(c).Index].EditFieldName;
                LSheet[0, LCol].Value = AGrid.Columns[c].HeaderText;
                LSheet.Columns[LCol].Width = AGrid.Columns[c].Width * 15;
                // Records start at sheet row 1 because row 0 holds the titles, so record 0 goes to
                // row 1.
                for (int r = 0; r < AView.RecordCount; r++)
                    LSheet[r + 1, LCol].Value = GEPSExcelTableInfo.ReadPath(AView.GetRecords(r), LField);
                // LCol advances only for written columns, so hidden grid columns leave no gap in
                // the sheet.
                LCol++;
            }
            LBook.Save(AFileName);
            MsgBox.PromptDlg("导出到Excel文件完成");
        }
    }
}
