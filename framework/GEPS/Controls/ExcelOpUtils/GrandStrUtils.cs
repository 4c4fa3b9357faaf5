using System;

namespace Braletor.GEPS.Controls.ExcelOpUtils
{
    /// <summary>String helpers of the Excel importers (those of Braletor.Common.GrandStrUtils).</summary>
    public static class GrandStrUtils
    {
        public static DateTime ChsStrToDateTime(string AValue)
        {
            return Braletor.Common.GrandStrUtils.ChsStrToDateTime(AValue);
        }

        public static string QuotedStr(string AValue, char AQuote)
        {
            return Braletor.Common.GrandStrUtils.QuotedStr(AValue, AQuote);
        }
    }
}
