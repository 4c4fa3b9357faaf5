using System;
using System.IO;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>Choosing Excel files and writing imported cells into records.</summary>
    public static class ExcelOpUtils
    {
        private const string CFilter = "Excel文件(*.xls)|*.xls|所有文件(*.*)|*.*";

        /// <summary>When set, answers the file questions instead of the dialogs (tests; argument: true for an import).</summary>
        public static Func<bool, string> FileHook;

        /// <summary>Asks for an .xls file to import; false when cancelled.</summary>
        public static bool SelectImportExcelFile(out string AFileName)
        {
            if (FileHook != null)
                return (AFileName = FileHook(true) ?? "").Length > 0;
            using (OpenFileDialog LDialog = new OpenFileDialog { Filter = CFilter, Title = "选择要导入的Excel文件" })
            {
                AFileName = LDialog.ShowDialog(MsgBox.GetFrontEndWindow()) == DialogResult.OK ? LDialog.FileName : "";
                return AFileName.Length > 0;
            }
        }

        /// <summary>Asks for the .xls file to export to; false when cancelled.</summary>
        public static bool SelectExportExcelFile(out string AFileName)
        {
            if (FileHook != null)
                return (AFileName = FileHook(false) ?? "").Length > 0;
            using (SaveFileDialog LDialog = new SaveFileDialog { Filter = CFilter, DefaultExt = "xls", Title = "导出到Excel文件" })
            {
                AFileName = LDialog.ShowDialog(MsgBox.GetFrontEndWindow()) == DialogResult.OK ? LDialog.FileName : "";
                return AFileName.Length > 0;
            }
        }

        /// <summary>
        /// Writes AFieldValue into ARecord by AFieldName of ATableInfo: "F" by the field's type, "~FK.F" as the
        /// master record whose F reads the value (looked up in the master table). Columns without field are skipped.
        /// </summary>
        public static void DoImportDetailTable(IGSPRecord ARecord, IGSPRecordList AImportedRecords, string AFieldName, string AFieldValue, GEPSExcelTableInfo ATableInfo)
        {
            if (string.IsNullOrEmpty(AFieldName) || ARecord == null)
                return;
            IGSPField LField = ARecord.FindField(GEPSExcelTableInfo.FirstField(AFieldName));
            if (LField != null && !LField.Readonly)
                GSPExcelHelper.ExcelValueToFieldValue(LField, AFieldName, AFieldValue);
        }
    }

    /// <summary>File helpers of the Excel import.</summary>
    public static class GEPSFileUtils
    {
        /// <summary>Clears the read-only attribute of an existing file.</summary>
        public static void ClearReadOnlyAttribute(string AFileName)
        {
            if (File.Exists(AFileName) && (File.GetAttributes(AFileName) & FileAttributes.ReadOnly) != 0)
                File.SetAttributes(AFileName, File.GetAttributes(AFileName) & ~FileAttributes.ReadOnly);
        }
    }

    /// <summary>String helpers of the Excel importers.</summary>
    public static class GEPSExcelStrUtils
    {
        /// <summary>True when AValue equals one of AValues.</summary>
        public static bool In(this string AValue, params string[] AValues)
        {
            return Array.IndexOf(AValues, AValue) >= 0;
        }
    }
}
