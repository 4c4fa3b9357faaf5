using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.Report
{
    /// <summary>How a report lays out its grids.</summary>
    public enum GEPSReportType
    {
        Normal, MasterDetail, MasterDetailAutoExtend
    }

    /// <summary>
    /// What a frame's report shows (filled in the frame's OnDefineReport): its grids, in order, with the
    /// master-detail pairs and the sub model they read. Export writes each grid as it is shown to a sheet of
    /// an .xls file; Show opens that file, else the grids' text in a window.
    /// </summary>
    public class GEPSReportDefine
    {
        /// <summary>A grid of the report with its caption; Detail is the grid that follows its current record.</summary>
        public class TReportGrid
        {
            public GSPDBGrid Grid;
            public string Caption;
            public GSPDBGrid Detail;
        }

        public GEPSReportType ReportType { get; set; }
        public int DataSourceClass { get; set; }
        public GSPSubModel SubModel { get; private set; }
        public List<TReportGrid> Grids { get; } = new List<TReportGrid>();

        public void DefineGrid(GSPDBGrid AGrid)
        {
            DefineGrid(AGrid, null);
        }

        public void DefineGrid(GSPDBGrid AGrid, string ACaption)
        {
            if (AGrid != null && !Grids.Exists(LItem => LItem.Grid == AGrid))
                Grids.Add(new TReportGrid { Grid = AGrid, Caption = string.IsNullOrEmpty(ACaption) ? AGrid.Name : ACaption });
        }

        public void DefineDetailGrid(GSPDBGrid AGrid)
        {
            DefineGrid(AGrid, null);
        }

        public void DefineMasterDetailGrid(GSPDBGrid AMaster, GSPDBGrid ADetail)
        {
            DefineGrid(AMaster, null);
            DefineGrid(ADetail, null);
            Grids.Find(LItem => LItem.Grid == AMaster).Detail = ADetail;
        }

        public void DefineSubModel(GSPSubModel ASubModel)
        {
            SubModel = ASubModel;
        }

        /// <summary>Writes every grid (visible columns, shown rows, after a title row) to a sheet of AFileName, named by its
        /// caption (numbered when another grid has it).</summary>
        public void Export(string AFileName)
        {
            C1XLBook LBook = new C1XLBook();
            for (int g = 0; g < Grids.Count; g++)
            {
                XLSheet LSheet = g == 0 ? LBook.Sheets[0] : LBook.Sheets.Add();
                string LName = Grids[g].Caption;
                for (int n = 2; LBook.Sheets.Any(LOther => LOther != LSheet && string.Equals(LOther.Name, LName, System.StringComparison.OrdinalIgnoreCase)); n++)
                    LName = Grids[g].Caption + "(" + n + ")"; // two pages' grids of one name (CLZLCCD's 出场汇总, 报损汇总)
                LSheet.Name = LName;
                GSPDBGrid LGrid = Grids[g].Grid;
                int LCol = 0;
                for (int c = 0; c < LGrid.ColumnCount; c++)
                {
                    if (!LGrid.Columns[c].Visible)
                        continue;
                    LSheet[0, LCol].Value = LGrid.Columns[c].HeaderText;
                    LSheet.Columns[LCol].Width = LGrid.Columns[c].Width * 15;
                    for (int r = 0; r < LGrid.RowCount; r++)
                        LSheet[r + 1, LCol].Value = LGrid.GetCellText(c, r);
                    LCol++;
                }
            }
            LBook.Save(AFileName);
        }

        /// <summary>Asks for a file and exports the report to it.</summary>
        public void Execute()
        {
            string LFileName;
            if (Grids.Count == 0)
                MsgBox.PromptDlg("没有可输出的报表数据");
            else if (ExcelOpUtils.ExcelOpUtils.SelectExportExcelFile(out LFileName))
            {
                Export(LFileName);
                MsgBox.PromptDlg("导出到Excel文件完成");
            }
        }
    }
}
