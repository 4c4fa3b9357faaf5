/*
 * Supplies the column headers, widths, column counts and source field expressions for exporting
 * expense categories and expense items to a spreadsheet. There are two parallel sets: a six-column
 * set with a cost-subject column and a five-column set without it. Each public getter passes the
 * organization option record to IsZJGJKM and returns the six-column array when it is true,
 * otherwise the five-column one. Within a set, the arrays line up by position: header i, width i
 * and field expression i describe the same column.
 */
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.FYXMZD
{
    public class FYXMZDExcelOpConsts
    {
        #region 列头和列宽数及字段数(有预算成本科目选项)
        /// <summary>
        /// Each count equals the length of its matching arrays (6). Keep them in step when adding
        /// or removing a column.
        /// </summary>
        private static int CFLColCount = 6;
        private static int CXMColCount = 6;

        // 导出费用分类和费用项目字典所需要的属性值
        private static int[] CFLExcelColWidth = new int[] {1000, 1000, 1000, 2000, 1500, 1000};
        private static int[] CXMExcelColWidth = new int[] { 1000, 1000, 1000, 2000, 1500, 1000 };
        private static string[] CFLExcelFields = new string[] { "级别", "类型", "编码", "费用分类/费用项目", "成本科目", "备注" };
        private static string[] CXMExcelFields = new string[] { "级别", "类型", "编码", "费用分类/费用项目", "成本科目", "备注" };
        /// <summary>
        /// The first two entries are empty because the level and type columns have no source field.
        /// The fifth entry yields an empty string when CBKMID is null, otherwise the MC of the
        /// referenced record.
        /// </summary>
        private static string[] CFYFLFields = new string[] { "", "", "BCBM", "MC", "IIF(CBKMID is null, '', ~CBKMID.MC)", "BZ" };
        /// <summary>
        /// This differs from the category list only in the code column: BM here, BCBM there.
        /// </summary>
        private static string[] CFYXMZDFields = new string[] { "", "", "BM", "MC", "IIF(CBKMID is null, '', ~CBKMID.MC)", "BZ" };

        #endregion

        #region 列头和列宽数及字段数(没有预算成本科目选项)
        /// <summary>
        /// Same layout without the cost-subject column, so every array here has 5 entries.
        /// </summary>
        private static int CFLColCount_WithOutKM = 5;
        private static int CXMColCount_WithOutKM = 5;

        // 导出费用分类和费用项目字典所需要的属性值
        private static int[] CFLExcelColWidth_WithOutKM = new int[] { 1000, 1000, 1000, 2000, 1000 };
        private static int[] CXMExcelColWidth_WithOutKM = new int[] { 1000, 1000, 1000, 2000, 1000 };
        private static string[] CFLExcelFields_WithOutKM = new string[] { "级别", "类型", "编码", "费用分类/费用项目", "备注" };
        private static string[] CXMExcelFields_WithOutKM = new string[] { "级别", "类型", "编码", "费用分类/费用项目", "备注" };
        private static string[] CFYFLFields_WithOutKM = new string[] { "", "", "BCBM", "MC", "BZ" };
        private static string[] CFYXMZDFields_WithOutKM = new string[] { "", "", "BM", "MC", "BZ" };
        #endregion

        /// <summary>
        /// Reads the QTZJGJKM_ZY boolean of the option record. True selects the six-column set in
        /// every getter below.
        /// </summary>
        private static bool IsZJGJKM(IGSPRecord AOrgOption)
        {
            return AOrgOption.GetAsBoolean("QTZJGJKM_ZY");
        }

        /// <summary>
        /// Returns the shared static array itself, not a copy, so any write to it changes later
        /// exports. The same holds for the other array getters.
        /// </summary>
        public static string[] GetCFLExcelFields(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CFLExcelFields;
            }
            else
            {
                return CFLExcelFields_WithOutKM;
            }
        }
        public static string[] GetCXMExcelFields(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CXMExcelFields;
            }
            else
            {
                return CXMExcelFields_WithOutKM;
            }
        }
        public static int GetCFLColCount(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CFLColCount;
            }
            else
            {
                return CFLColCount_WithOutKM;
            }
        }

        public static int GetCXMColCount(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CXMColCount;
            }
            else
            {
                return CXMColCount_WithOutKM;
            }
        }

        public static int[] GetCFLExcelColWidth(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CFLExcelColWidth;
            }
            else
            {
                return CFLExcelColWidth_WithOutKM;
            }
        }

        public static int[] GetCXMExcelColWidth(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CXMExcelColWidth;
            }
            else
            {
                return CXMExcelColWidth_WithOutKM;
            }
        }

        /// <summary>
        /// The result aligns with GetCFLExcelFields for the same option record, e.g. header "编码"
        /// pairs with "BCBM".
        /// </summary>
        public static string[] GetCFYFLFields(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CFYFLFields;
            }
            else
            {
                return CFYFLFields_WithOutKM;
            }
        }

        public static string[] GetCFYXMZDFields(IGSPRecord AOrgOption)
        {
            if (IsZJGJKM(AOrgOption))
            {
                return CFYXMZDFields;
            }
            else
            {
                return CFYXMZDFields_WithOutKM;
            }
        }
    }
}
