/*
 * Writes a two-level view of category rows and item rows into an Excel workbook through C1Excel.
 * DoExecute asks for a target file, compiles the category and item table infos, and runs DoExport.
 * DoExport binds both views into one GSPDataSource and walks its RowNodes in order, writing a
 * header row first and then one row per node. Each row is formatted with the category table info
 * when its record belongs to the category view's table, and with the item table info otherwise.
 * When there are 60000 rows or more, GetTopLevelCounts and GetPagingIndexs pick the rows where new
 * sheets begin, and NeedPaging starts a sheet at each of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braletor.GSP.Core;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using C1.C1Excel;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    #region 材料导出
    public class GEPSLBExcelExporter
    {
        #region 属性
        private C1XLBook FXLS;
        private XLSheet FSheet;
        private GEPSExcelTableInfo FExcelTableInfo;
        private GEPSExcelTableInfo FLBExcelTableInfo;
        private GSPDataSource FDataSource;
        #endregion

        #region 构造

        /// <summary>
        /// Makes sure at least one sheet exists, so that FSheet, which receives every write, starts
        /// as the first sheet.
        /// </summary>
        public GEPSLBExcelExporter()
        {
            FXLS = new C1XLBook();
            if (FXLS.Sheets.Count == 0)
                FXLS.Sheets.Add();
            FSheet = FXLS.Sheets[0];
        }

        private void InitDataSource()
        {
            // DoExport and the paging methods walk the RowNodes of this data source. The category
            // view is added before the item view.
            FDataSource = new GSPDataSource();
            FDataSource.ViewNodes.Add(FLBExcelTableInfo.FView);
            FDataSource.ViewNodes.Add(FExcelTableInfo.FView);
            FDataSource.Bind();
        }

        private void InitSheet(int AFromIndex, int AToIndex)
        {
            FSheet.Rows.Clear();
            FSheet.Columns.Clear();
            //加一行标题
            FSheet.Rows.Add();
            // Adds AToIndex - AFromIndex + 2 rows below the single title row. For rows 0 to 9 that
            // is 11 rows plus the title, 12 in all.
            for (int i = 0; i <= (AToIndex - AFromIndex + 1) ; i++)
                FSheet.Rows.Add();
            for (int i = 0; i <= (GetExcelColCount() - 1) ; i++)
                FSheet.Columns.Add();
            // The column count comes from the item table info. Each column width is the larger of
            // the two infos' widths, so one layout fits both kinds of row.
            for (int i = 0; i <= FExcelTableInfo.GetExcelColCount() - 1; i++)
            {
                FSheet.Columns[i].Width = Math.Max(FLBExcelTableInfo.GetExcelColWidths(i), FExcelTableInfo.GetExcelColWidths(i));
            }
        }
        #endregion

        #region 分页

        /// <summary>
        /// Returns the row count of each top-level group, meaning a level-0 row plus the rows that
        /// follow it. A count is closed at each level-0 row and at the final row. An empty list
        /// means no paging. A group larger than 60000 rows cannot fit on one sheet and raises an
        /// error.
        /// </summary>
        private List<int> GetTopLevelCounts()
        {
            List<int> MResult = new List<int>();
            int temp = 0;
            //如果记录小于60000则不分页
            if (FDataSource.RowNodes.Count < 60000)
                return MResult;
            for (int i = 0; i <= FDataSource.RowNodes.Count - 1; i++)
            {
                if ((FDataSource.RowNodes[i].DisplayLevel == 0) || i == FDataSource.RowNodes.Count - 1)
                {
                    if (temp > 0)
                    {
                        if (temp > 60000)
                            GEPSException.GEPSError("数据分页失败，无法导出");
                        MResult.Add(temp);
                        temp = 0;
                    }
                }
                temp++;
            }
            return MResult;
        }

        /// <summary>
        /// 获取分页索引
        /// </summary>
        /// <returns></returns>
        private List<int> GetPagingIndexs()
        {
            // Packs whole groups onto sheets of at most 60000 rows and returns the row index where
            // each sheet after the first begins. For example, counts 50000, 20000 and 45000 give
            // 50000 (because 50000 + 20000 exceeds the limit) and then 70000 (because 20000 +
            // 45000 exceeds it, and this is added to the previous index). The sheets therefore
            // start at rows 0, 50000 and 70000.
            List<int> MResult = new List<int>();
            int temp = 0;
            List<int> MTopLevelCounts = GetTopLevelCounts();
            //如果记录小于60000则不分页
            if (FDataSource.RowNodes.Count < 60000)
                return MResult;
            for (int i = 0; i <= MTopLevelCounts.Count - 1 ; i++)
            {
                if (temp + MTopLevelCounts[i] > 60000)
                {
                    if ((MResult.Count - 1) >= 0)
                        MResult.Add(temp + MResult[MResult.Count - 1]);
                    else
                        MResult.Add(temp);
                    // The group that overflowed opens the next sheet, so its count becomes the new
                    // running total.
                    temp = MTopLevelCounts[i];
                }
                else
                {
                    temp += MTopLevelCounts[i];
                }
            }
            return MResult;
        }

        /// <summary>
        /// Returns true only for a level-0 row that appears in APagingIndexs. In that case it sets
        /// AToIndex to the row before the next break, or to the last row for the final sheet.
        /// </summary>
        private bool NeedPaging(int AFromIndex, List<int> APagingIndexs, ref int AToIndex)
        {
            if (FDataSource.RowNodes[AFromIndex].DisplayLevel != 0)
                return false;
            if (APagingIndexs == null)
                return false;
            bool MResult = false;
            for (int i = 0; i <= APagingIndexs.Count - 1; i++)
            {
                if (AFromIndex == APagingIndexs[i])
                {
                    MResult = true;
                    if (i < (APagingIndexs.Count - 1))
                    {
                        AToIndex = APagingIndexs[i + 1] - 1;
                    }
                    else
                    {
                        AToIndex = FDataSource.RowNodes.Count - 1;
                    }
                }

            }
            return MResult;
        }
        #endregion

        #region 导出
        private int GetExcelColCount()
        {
            return FExcelTableInfo.GetExcelColCount();
        }

        protected int GetExcelRowCount()
        {
            return FDataSource.RowNodes.Count + 1;//多加一行标题
        }

        /// <summary>
        /// Writes the titles into row 0. It returns 1 as the first data row and 300 as the row
        /// height that every data row on the sheet reuses.
        /// </summary>
        private void DoExportTitle(out int ARowIndex, out int ARowHeight)
        {
            ARowIndex = 0;
            for (int i = 0; i <= FExcelTableInfo.GetExcelColCount() - 1; i++)
            {
                FSheet[ARowIndex, i].Value = FExcelTableInfo.GetExcelTitleName(i);
                if (FSheet[ARowIndex, i].Value != null)
                {
                    if (FSheet[ARowIndex, i].Style == null)
                        FSheet[ARowIndex, i].Style = new XLStyle(FXLS);
                    FSheet[ARowIndex, i].Style.AlignHorz = XLAlignHorzEnum.Center;
                    FSheet[ARowIndex, i].Style.AlignVert = XLAlignVertEnum.Center;
                }
            }
            FSheet.Rows[ARowIndex].Height = 300;
            ARowHeight = FSheet.Rows[ARowIndex].Height;
            ARowIndex = ARowIndex + 1;
        }

        /// <summary>
        /// 分页完成时导出
        /// </summary>
        private void DoExportLevel(int AFromIndex, int AToIndex)
        {
        }

        public void DoExport(string AFileName)
        {
            InitDataSource();
            List<int> MPagingIndexs = GetPagingIndexs();
            int MFromIndex = 0;
            int MToIndex = 0;
            // With no breaks, the first sheet spans every row. Otherwise it ends just before the
            // first break index.
            if (MPagingIndexs == null || MPagingIndexs.Count == 0)
                MToIndex = FDataSource.RowNodes.Count - 1;
            else
                MToIndex = MPagingIndexs[0] - 1;
            InitSheet(MFromIndex, MToIndex);
            int MRowIndex, MRowHeight;
            DoExportTitle(out MRowIndex, out MRowHeight);
            // MColSpan is passed by reference to every GetExcelValue call and is never reset here,
            // so whatever one call leaves in it carries over to the next cell and row.
            int MColSpan = 0;
            for (int i = 0; i <= FDataSource.RowNodes.Count - 1; i++)
            {

                // At a break, a new sheet is added and becomes FSheet. DoExportTitle then resets
                // MRowIndex to 1, so each sheet gets its own header and its data restarts below
                // it.
                if (NeedPaging(i, MPagingIndexs, ref MToIndex))
                {
                    //触发事件
                    DoExportLevel(MFromIndex, MToIndex);
                    MFromIndex = i;
                    MToIndex = MToIndex;
                    FSheet = FXLS.Sheets.Add();
                    InitSheet(MFromIndex, MToIndex);
                    DoExportTitle(out MRowIndex, out MRowHeight);
                }
                for (int j = 0; j <= FExcelTableInfo.GetExcelColCount() - 1; j++)
                {
                    IGSPRecord record = FDataSource.RowNodes[i].RecordIntf;
                    // A record from the category view's table is written with the category table
                    // info. Any other record uses the item table info. Both use the same column
                    // range.
                    if (record.Table == FLBExcelTableInfo.FView.Table)
                    {
                        FSheet[MRowIndex, j].Value = FLBExcelTableInfo.GetExcelValue(j, record, ref MColSpan);
                        if (FSheet[MRowIndex, j].Value != null)
                        {
                            if (FSheet[MRowIndex, j].Style == null)
                                FSheet[MRowIndex, j].Style = new XLStyle(FXLS);
                            FSheet[MRowIndex, j].Style.AlignVert = XLAlignVertEnum.Center;
                        }
                    }
                    else
                    {
                        FSheet[MRowIndex, j].Value = FExcelTableInfo.GetExcelValue(j, record, ref MColSpan);
                        if (FSheet[MRowIndex, j].Value != null)
                        {
                            if (FSheet[MRowIndex, j].Style == null)
                                FSheet[MRowIndex, j].Style = new XLStyle(FXLS);
                            FSheet[MRowIndex, j].Style.AlignVert = XLAlignVertEnum.Center;
                        }
                    }
                }
                FSheet.Rows[MRowIndex].Height = MRowHeight;
                MRowIndex++;
            }
            //触发事件
            DoExportLevel(MFromIndex, MToIndex);
            // Any failure while saving is replaced by a message saying the file may be open
            // elsewhere. The completion prompt appears only after Save returns.
            try
            {
                FXLS.Save(AFileName);
                MsgBox.PromptDlg("导出到Excel文件完成");
            }
            catch
            {
                throw new Exception(string.Format("文件无法保存，可能该文件已经被打开，或正在被使用，请先关闭文件，然后重试。"));
            }
        }
        #endregion
        #region 总入口
        /// <summary>
        /// Returns without exporting when no file is chosen. Both infos are compiled before the
        /// exporter reads them.
        /// </summary>
        public static void DoExecute(GEPSExcelTableInfo ALBExcelTableInfo, GEPSExcelTableInfo AExcelTabelInfo)
        {
            string MFileName;
            //弹出选择文件保存路径窗口
            if (!ExcelOpUtils.SelectExportExcelFile(out MFileName))
                return;
            ALBExcelTableInfo.Compile();
            AExcelTabelInfo.Compile();
            //创建Excel导出类
            GEPSLBExcelExporter MExcelExporter = new GEPSLBExcelExporter();
            MExcelExporter.FLBExcelTableInfo = ALBExcelTableInfo;
            MExcelExporter.FExcelTableInfo = AExcelTabelInfo;
            MExcelExporter.DoExport(MFileName);
        }
        #endregion

    }

    #region 材料
    public class GEPSCLZDExcelExporter : GEPSLBExcelExporter
    {
        /// <summary>
        /// Builds the material category table info and the material table info from the two views,
        /// then runs the shared export with them.
        /// </summary>
        public static void Execute(IGSPView ALBView, IGSPView ACLView)
        {
            GEPSExcelTableInfo MLBExcelTableInfo = ExcelZDUtils.CreateCLLBExcelTableInfo(ALBView);
            GEPSExcelTableInfo MCLExcelTableInfo = ExcelZDUtils.CreateCLExcelTableInfo(ACLView);
            GEPSLBExcelExporter.DoExecute(MLBExcelTableInfo, MCLExcelTableInfo);
        }
    }

    #endregion

    #endregion
}
