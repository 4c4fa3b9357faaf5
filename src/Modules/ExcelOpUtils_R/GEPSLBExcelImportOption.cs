namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    /// <summary>What a category/dictionary Excel import reads: both kinds of rows, dictionary rows only, or category rows only.</summary>
    public enum GEPSLBExcelImportOption
    {
        eiAll, eiCL, eiLB
    }
}
