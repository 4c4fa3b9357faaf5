using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>
    /// Export of a master view and its details to one sheet: a title row, then per master record one row with
    /// its cells and its first detail records (each detail from its StartColNo), and a row, one outline level
    /// deeper, for each further detail record. Details belong to a master by MasterIDFieldName (the master's
    /// field of that name, else its ID); they are taken from the detail view's table (a detail view shows the
    /// current master's rows only), or from ExportView where given.
    /// </summary>
    public class GEPSMasterDetailExcelExporter
    {
        protected C1XLBook FXLS = new C1XLBook();
        protected XLSheet FSheet;
        protected GEPSExcelTableInfo FExcelTableInfo;
        protected List<GEPSDetailExportInfo> FDetailExportInfos = new List<GEPSDetailExportInfo>();

        /// <summary>Subclasses fill FDetailExportInfos (one per detail table info, in order).</summary>
        protected virtual void InitDetailExportInfos(List<GEPSExcelTableInfo> ADetailExcelTableInfos)
        {
            FDetailExportInfos.Clear();
        }

        /// <summary>Asks for the file (unless AFileName is given) and exports with a T.</summary>
        public static void DoExecute<T>(GEPSExcelTableInfo AExcelTableInfo, List<GEPSExcelTableInfo> ADetailExcelTableInfos, string AFileName = "")
            where T : GEPSMasterDetailExcelExporter, new()
        {
            if (string.IsNullOrEmpty(AFileName) && !ExcelOpUtils.SelectExportExcelFile(out AFileName))
                return;
            AExcelTableInfo.Compile();
            foreach (GEPSExcelTableInfo LInfo in ADetailExcelTableInfos)
                LInfo.Compile();
            T LExporter = new T();
            LExporter.FExcelTableInfo = AExcelTableInfo;
            LExporter.InitDetailExportInfos(ADetailExcelTableInfos);
            LExporter.DoExport(AFileName);
            MsgBox.PromptDlg("导出到Excel文件完成");
        }

        protected virtual void DoExport(string AFileName)
        {
            FSheet = FXLS.Sheets[0];
            FSheet.OutlinesBelow = false;
            WriteTitles(FExcelTableInfo, 0);
            foreach (GEPSDetailExportInfo LInfo in FDetailExportInfos)
                WriteTitles(LInfo.ExcelTableInfo, LInfo.StartColNo);
            int LRow = 1;
            IGSPView LView = FExcelTableInfo.FView;
            for (int m = 0; m < LView.RecordCount; m++)
            {
                IGSPRecord LMaster = LView.GetRecords(m);
                WriteRecord(FExcelTableInfo, LMaster, 0, LRow);
                int LRows = 1;
                foreach (GEPSDetailExportInfo LInfo in FDetailExportInfos)
                {
                    IGSPRecordSet LDetails = LInfo.ExportView ?? (IGSPRecordSet)LInfo.ExcelTableInfo.FView.Table;
                    int LKey = LMaster.FindField(LInfo.MasterIDFieldName) != null ? LMaster.GetAsInteger(LInfo.MasterIDFieldName) : LMaster.ID;
                    int LCount = 0;
                    for (int d = 0; d < LDetails.RecordCount; d++)
                        if (LDetails.GetRecords(d).GetAsInteger(LInfo.MasterIDFieldName) == LKey)
                        {
                            WriteRecord(LInfo.ExcelTableInfo, LDetails.GetRecords(d), LInfo.StartColNo, LRow + LCount);
                            if (LCount > 0)
                                FSheet.Rows[LRow + LCount].OutlineLevel = 1;
                            LCount++;
                        }
                    LRows = Math.Max(LRows, LCount);
                }
                LRow += LRows;
            }
            try
            {
                FXLS.Save(AFileName);
            }
            catch (Exception LException)
            {
                throw new Exception("文件无法保存，可能该文件已经被打开，或正在被使用，请先关闭文件，然后重试。", LException);
            }
        }

        private void WriteTitles(GEPSExcelTableInfo AInfo, int AStartCol)
        {
            for (int i = 0; i < AInfo.GetExcelColCount(); i++)
            {
                XLCell LCell = FSheet[0, AStartCol + i];
                LCell.Value = AInfo.GetExcelTitleName(i);
                LCell.Style = new XLStyle(FXLS) { AlignHorz = XLAlignHorzEnum.Center, AlignVert = XLAlignVertEnum.Center };
                FSheet.Columns[AStartCol + i].Width = AInfo.GetExcelColWidths(i);
            }
        }

        private void WriteRecord(GEPSExcelTableInfo AInfo, IGSPRecord ARecord, int AStartCol, int ARow)
        {
            int LSpan = 0;
            for (int i = 0; i < AInfo.GetExcelColCount(); i++)
            {
                object LValue = AInfo.GetExcelValue(i, ARecord, ref LSpan);
                if (LValue != null)
                    FSheet[ARow, AStartCol + i].Value = LValue;
            }
        }
    }
}
