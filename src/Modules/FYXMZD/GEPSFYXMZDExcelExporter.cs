/*
 * Writes expense categories, each followed by its linked expense items, into a one-sheet Excel
 * workbook with grouped outline rows. Execute builds the column layouts for both views from
 * FYXMZDExcelOpConsts using the organisation option. DoExecute then asks for a target file,
 * compiles both layouts and runs DoExport on a fresh instance of T. DoExport writes a title row,
 * then each category row followed by its item rows, and saves the book. FOrgOption must be set
 * before the layouts or the sheet are built, because column counts and widths are read through it.
 */
using System;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;

using C1.C1Excel;
using Braletor.C1Extension;


namespace Braletor.GEPS.Business.Modules.FYXMZD
{
    public class GEPSFYXMZDExcelExporter
    {

        #region "属性定义"
        /// <summary>
        /// Workbook created by the constructor; all output goes to its first sheet, held in FSheet.
        /// </summary>
        protected C1XLBook FXLS;
        protected XLSheet FSheet;

        protected GEPSDetailExportInfo FDetailExportInfo;
        protected GEPSExcelTableInfo FExcelTableInfo;

        /// <summary>
        /// Organisation option record passed to FYXMZDExcelOpConsts when choosing columns and
        /// widths; Execute sets it, and DoExport sets it again on the exporting instance.
        /// </summary>
        private IGSPRecord FOrgOption;
        #endregion

        #region "辅助函数"

        private void InitDetailExportInfos(GEPSExcelTableInfo ADetailExcelTableInfo)
        {
            // MasterIDFieldName is the item field DoExport filters on, so a category's items are
            // those with FYFLID equal to the category's ID.
            FDetailExportInfo                   = new GEPSDetailExportInfo();
            FDetailExportInfo.ExcelTableInfo    = ADetailExcelTableInfo;

            FDetailExportInfo.TableName         = ADetailExcelTableInfo.FView.Table.Name;
            FDetailExportInfo.MasterIDFieldName = "FYFLID";
            FDetailExportInfo.ExportView        = ADetailExcelTableInfo.FView;
        }


        public GEPSFYXMZDExcelExporter()
        {
            FXLS = new C1XLBook();
            // Makes sure a sheet exists at index 0 before FSheet takes it.
            if (FXLS.Sheets.Count == 0) FXLS.Sheets.Add();
            FSheet = FXLS.Sheets[0];
            FDetailExportInfo = new GEPSDetailExportInfo();
        }

        private int GetExcelColCount()
        {
            return FExcelTableInfo.GetExcelColCount();
        } 
        
        private void InitSheet()
        {
            FSheet.OutlinesBelow                 = false;
            FSheet.OutlinesRight                 = false;
            // Drops earlier content and leaves one row for the titles; widths come from the
            // category width list, so that list needs at least as many entries as the layout has
            // columns.
            FSheet.Rows.Clear();
            FSheet.Columns.Clear();
            FSheet.Rows.Add();
            FSheet.Rows[0].Height = FSheet.DefaultRowHeight;

            for (int i = 0; i <= GetExcelColCount() - 1; i++)
            {
                FSheet.Columns.Add();
            }

            for (int i = 0; i <= FExcelTableInfo.GetExcelColCount() - 1; i++)
            {
                FSheet.Columns[i].Width = FYXMZDExcelOpConsts.GetCFLExcelColWidth(FOrgOption)[i];  
            }
        }

        /// <summary>
        /// Writes one record across the layout's columns, starting at column AOffset; cells that
        /// get a value are top-aligned, with a style created when the cell has none.
        /// </summary>
        private void SetCellValue(GEPSExcelTableInfo AExcelTableInfo, IGSPRecord ARecord, int AOffset, int ARowIndex)
        {
            int oType = 0;

            for (int i = 0; i <  AExcelTableInfo.GetExcelColCount(); i++)
            {
                FSheet[ARowIndex, i + AOffset].Value = AExcelTableInfo.GetExcelValue(i, ARecord, ref oType);
                if (FSheet[ARowIndex, i].Value != null)
                {
                    if (FSheet[ARowIndex, i].Style == null) FSheet[ARowIndex, i].Style = new XLStyle(FXLS);
                    FSheet[ARowIndex, i].Style.AlignVert = XLAlignVertEnum.Top;
                }
            }
        }

        /// <summary>
        /// Appends the new row as the index moves, so the row at the new index exists before
        /// anything is written to it.
        /// </summary>
        public void IncRowIndex(ref int ARowIndex)
        {
            ARowIndex = ARowIndex + 1;
            FSheet.Rows.Add();
            FSheet.Rows[ARowIndex].Height = FSheet.DefaultRowHeight;
        }

        private void DoExport(IGSPRecord AOrgOption, string AFileName)
        {
            FOrgOption = AOrgOption;
            InitSheet();

            // Row 0 holds the layout's column titles, centred both ways.
            int i = 0;
            for (int j = 0; j < FExcelTableInfo.GetExcelColCount(); j++)
            {
                FSheet[i, j].Value = FExcelTableInfo.GetExcelTitleName(j);
                if (FSheet[i, j].Value != null)
                {
                    if (FSheet[i, j].Style == null) FSheet[i, j].Style = new XLStyle(FXLS);
                    FSheet[i, j].Style.AlignHorz = XLAlignHorzEnum.Center;
                    FSheet[i, j].Style.AlignVert = XLAlignVertEnum.Center;
                }
            }
            IncRowIndex(ref i);

            // Each category row is followed directly by its item rows, and the item rows get a
            // deeper outline level so they group under their category.
            for (int iCount = 0; iCount < FExcelTableInfo.FView.RecordCount; iCount++)
            {
                IGSPRecord oRecord = FExcelTableInfo.FView.GetRecords(iCount);
                SetCellValue(FExcelTableInfo, oRecord, 0, i);
                int Level = oRecord.Level();
                FSheet.Rows[i].OutlineLevel = Level;

                // Columns 0 and 1 are overwritten with level and row type, which the importer
                // reads as 级别 and 类型; a category with Level 0 gets 1, and its items get 2.
                FSheet[i, 1].Value = "分类";
                FSheet[i, 0].Value = Level + 1;

                IncRowIndex(ref i);

                // Items are found by filtering the item view on FYFLID equal to this category's
                // ID.
                IGSPRecordList oList = FDetailExportInfo.ExportView.CreateRecordList(String.Format("{0} = {1}", FDetailExportInfo.MasterIDFieldName, oRecord.ID), null);
                for (int j = 0; j < oList.Count; j++)
                {
                    FSheet.Rows[i].OutlineLevel = Level + 1;

                    SetCellValue(FDetailExportInfo.ExcelTableInfo, oList[j], FDetailExportInfo.StartColNo, i);
                    FSheet[i, 1].Value = "项目";
                    FSheet[i, 0].Value = Level + 2;
                    IncRowIndex(ref i);
                }
            }
            // Any save failure is replaced by one message asking the user to close the file and
            // retry; the original exception is not kept.
            try
            {
                FXLS.Save(AFileName);
            }
            catch
            {
                throw new System.Exception("文件无法保存，可能该文件已经被打开，或正在被使用，请先关闭文件，然后重试。");
            } 
        }

        public void DoExecute<T>(IGSPRecord AOrgOption, GEPSExcelTableInfo AExcelTableInfo, GEPSExcelTableInfo ADetailExcelTableInfo)
                 where T:GEPSFYXMZDExcelExporter 
        {
            string FileName;
            // Cancelling file selection ends here, with no export and no prompt.
            if (!ExcelOpUtils.SelectExportExcelFile(out FileName))
            {
                return; 
            }
            // Both layouts are compiled before any value or title is read from them.
            AExcelTableInfo.Compile();
            ADetailExcelTableInfo.Compile();
            
            // The export runs on a new instance of T, which Activator.CreateInstance can only make
            // through a public parameterless constructor; the layouts built here are handed to it.
            GEPSFYXMZDExcelExporter oTemp = Activator.CreateInstance(typeof(T)) as GEPSFYXMZDExcelExporter;
            oTemp.FExcelTableInfo         = AExcelTableInfo;
            oTemp.InitDetailExportInfos(ADetailExcelTableInfo);
            oTemp.DoExport(AOrgOption, FileName);

            MsgBox.PromptDlg("导出到Excel文件完成");
        }

        private GEPSExcelTableInfo CreateFYFLExcelTableInfo(IGSPView AFYFLView)
        {
            GEPSExcelTableInfo AExcelTableInfo = new GEPSExcelTableInfo(AFYFLView);
            for (int i = 0; i < FYXMZDExcelOpConsts.GetCFLColCount(FOrgOption); i++)
            {
                // Entry i of each list describes column i, so the lists must line up and hold at
                // least GetCFLColCount entries.
                AExcelTableInfo.AddCol(FYXMZDExcelOpConsts.GetCFLExcelFields(FOrgOption)[i],
                                       FYXMZDExcelOpConsts.GetCFYFLFields(FOrgOption)[i],
                                       FYXMZDExcelOpConsts.GetCFYFLFields(FOrgOption)[i],
                                       FYXMZDExcelOpConsts.GetCFLExcelColWidth(FOrgOption)[i]);
            }
            return AExcelTableInfo;
        }

        private GEPSExcelTableInfo CreateFYXMZDExcelTableInfo(IGSPView AFYXMView)
        {
            GEPSExcelTableInfo AExcelTableInfo = new GEPSExcelTableInfo(AFYXMView);
            for (int i = 0; i < FYXMZDExcelOpConsts.GetCXMColCount(FOrgOption); i++)
            {
                // Same pattern for items, using the item field, Excel field and width lists.
                AExcelTableInfo.AddCol(FYXMZDExcelOpConsts.GetCXMExcelFields(FOrgOption)[i],
                                       FYXMZDExcelOpConsts.GetCFYXMZDFields(FOrgOption)[i],
                                       FYXMZDExcelOpConsts.GetCFYXMZDFields(FOrgOption)[i],
                                       FYXMZDExcelOpConsts.GetCXMExcelColWidth(FOrgOption)[i]);
            }
            return AExcelTableInfo;
        }

        public void Execute(IGSPRecord AOrgOption, IGSPView AFYFLView, IGSPView AFYXMView)
        {
            // Set first, because both Create methods read FOrgOption.
            FOrgOption = AOrgOption;

            GEPSExcelTableInfo AFYFLExcelTableInfo = CreateFYFLExcelTableInfo(AFYFLView);
            GEPSExcelTableInfo AFYXMExcelTableInfo = CreateFYXMZDExcelTableInfo(AFYXMView);

            DoExecute<GEPSFYXMZDExcelExporter>(AOrgOption, AFYFLExcelTableInfo, AFYXMExcelTableInfo);
        }

        #endregion

    }
}
