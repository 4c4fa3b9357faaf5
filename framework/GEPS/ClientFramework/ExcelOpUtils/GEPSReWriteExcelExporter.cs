using System.Collections.Generic;
using Braletor.GSP.Core;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>Saves an imported sheet with the reasons of its rows in error in a last column "错误原因".</summary>
    public static class GEPSReWriteExcelExporter
    {
        private const string CTitle = "错误原因";

        /// <summary>ACWXXInfo has a row per imported sheet row: ExcelID (the sheet row) and CWYY (the reasons).</summary>
        public static void Execute(XLSheet ASheet, IGSPTable ACWXXInfo, int AFirstRow)
        {
            Dictionary<int, string> LErrors = new Dictionary<int, string>();
            for (int i = 0; i < ACWXXInfo.RecordCount; i++)
            {
                IGSPRecord LRecord = ACWXXInfo.GetRecords(i);
                if (!string.IsNullOrEmpty(LRecord.GetAsString("CWYY")))
                    LErrors[LRecord.GetAsInteger("ExcelID")] = LRecord.GetAsString("CWYY");
            }
            Execute(ASheet, LErrors, AFirstRow);
        }

        /// <summary>AErrors: reasons by sheet row. Asks for the file to save to.</summary>
        public static void Execute(XLSheet ASheet, Dictionary<int, string> AErrors, int AFirstRow)
        {
            string LFileName;
            if (!ExcelOpUtils.SelectExportExcelFile(out LFileName))
                return;
            Write(ASheet, AErrors, AFirstRow);
            ASheet.Book.Save(LFileName);
        }

        /// <summary>Writes the reasons into the sheet's "错误原因" column (added after the last one when missing).</summary>
        public static void Write(XLSheet ASheet, Dictionary<int, string> AErrors, int AFirstRow)
        {
            int LCol = ASheet.Columns.Count;
            for (int c = 0; c < ASheet.Columns.Count; c++)
                if (ASheet.GetCell(0, c) != null && ASheet.GetCell(0, c).Text == CTitle)
                    LCol = c;
            ASheet[0, LCol].Value = CTitle;
            for (int r = AFirstRow; r < ASheet.Rows.Count; r++)
            {
                string LError;
                ASheet[r, LCol].Value = AErrors.TryGetValue(r, out LError) ? LError : null;
            }
        }
    }
}
