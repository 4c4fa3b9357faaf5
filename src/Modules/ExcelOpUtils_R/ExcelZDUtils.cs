/*
 * Builds GEPSExcelTableInfo column layouts for material and machinery items and categories from
 * the parallel arrays in ExcelZDConsts. Each method creates a table info for the given view, then
 * adds one column per caption. Each call passes the caption, the field path at the same index
 * twice, and the matching width.
 */
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    public class ExcelZDUtils
    {
        public static GEPSExcelTableInfo CreateCLExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo aTableInfo = new GEPSExcelTableInfo(AView);
            // The loop bound comes from CCLSystemFields (eleven), so a shorter import or width
            // array would throw IndexOutOfRangeException.
            for (int i = 0; i <= ExcelZDConsts.CCLSystemFields.Length - 1; i++)
            {
                aTableInfo.AddCol(ExcelZDConsts.CCLSystemFields[i], ExcelZDConsts.CCLImportFields[i], ExcelZDConsts.CCLImportFields[i], ExcelZDConsts.CCLFieldWidths[i]);
            }
            return aTableInfo;
        }

        public static GEPSExcelTableInfo CreateCLLBExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo aTableInfo = new GEPSExcelTableInfo(AView);
            // Uses the material captions with the category paths. Columns whose path is empty in
            // CCLLBImportFields, such as 单位 at index 2, are still added, but with an empty field.
            for (int i = 0; i <= ExcelZDConsts.CCLSystemFields.Length - 1; i++)
            {
                aTableInfo.AddCol(ExcelZDConsts.CCLSystemFields[i], ExcelZDConsts.CCLLBImportFields[i], ExcelZDConsts.CCLLBImportFields[i], ExcelZDConsts.CCLFieldWidths[i]);
            }
            return aTableInfo;
        }

        public static GEPSExcelTableInfo CreateJXExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo aTableInfo = new GEPSExcelTableInfo(AView);
            for (int i = 0; i <= ExcelZDConsts.CJXSystemFields.Length - 1; i++)
            {
                aTableInfo.AddCol(ExcelZDConsts.CJXSystemFields[i], ExcelZDConsts.CJXImportFields[i], ExcelZDConsts.CJXImportFields[i], ExcelZDConsts.CJXFieldWidths[i]);
            }
            return aTableInfo;
        }

        public static GEPSExcelTableInfo CreateJXLBExcelTableInfo(IGSPView AView)
        {
            GEPSExcelTableInfo aTableInfo = new GEPSExcelTableInfo(AView);
            // Uses the same five machinery captions and widths as CreateJXExcelTableInfo. Indexes
            // 2 and 3 (单位, 规格型号) get empty paths.
            for (int i = 0; i <= ExcelZDConsts.CJXSystemFields.Length - 1; i++)
            {
                aTableInfo.AddCol(ExcelZDConsts.CJXSystemFields[i], ExcelZDConsts.CJXLBImportFields[i], ExcelZDConsts.CJXLBImportFields[i], ExcelZDConsts.CJXFieldWidths[i]);
            }
            return aTableInfo;
        }
    }
}
