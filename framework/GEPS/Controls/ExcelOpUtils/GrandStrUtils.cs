namespace Braletor.GEPS.Controls.ExcelOpUtils
{
    /// <summary>
    /// Same helpers as Braletor.Common.GrandStrUtils, for the Excel importers that import this namespace only.
    /// </summary>
    public sealed class GrandStrUtils : Braletor.Common.GrandStrUtils
    {
        private GrandStrUtils()
        {
        }
    }
}
