using System;
using System.Collections.Generic;
using System.Globalization;

namespace Braletor.Common
{
    /// <summary>
    /// String helpers: quoting, case-insensitive compare, number and date parsing.
    /// </summary>
    public class GrandStrUtils
    {
        protected GrandStrUtils()
        {
        }

        /// <summary>"True"/"False" when AUseBoolStrs, else "-1"/"0".</summary>
        public static string BoolToStr(bool AValue, bool AUseBoolStrs = false)
        {
            if (AUseBoolStrs)
                return AValue ? "True" : "False";
            return AValue ? "-1" : "0";
        }

        /// <summary>Parses a date written with 年/月/日 (and 时/分/秒) or in a plain form; throws when it is no date.</summary>
        public static DateTime ChsStrToDateTime(string AValue)
        {
            string LText = (AValue ?? "").Trim().Replace("年", "-").Replace("月", "-").Replace("日", " ")
                .Replace("时", ":").Replace("分", ":").Replace("秒", "").Trim().TrimEnd(':', '-');
            return DateTime.Parse(LText, CultureInfo.InvariantCulture);
        }

        /// <summary>-1, 0 or 1; values closer than AEpsilon are equal (0 = a small relative tolerance).</summary>
        public static int CompareValue(double A, double B, double AEpsilon)
        {
            if (AEpsilon == 0)
                AEpsilon = Math.Max(Math.Min(Math.Abs(A), Math.Abs(B)) * 1E-12, 1E-12);
            if (Math.Abs(A - B) <= AEpsilon)
                return 0;
            return A < B ? -1 : 1;
        }

        public static bool IsNumeric(string AValue)
        {
            double LValue;
            return !string.IsNullOrEmpty(AValue)
                && double.TryParse(AValue.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out LValue);
        }

        /// <summary>Encloses AValue in AQuote, doubling each AQuote inside.</summary>
        public static string QuotedStr(string AValue, char AQuote = '\'')
        {
            string LQuote = AQuote.ToString();
            return LQuote + (AValue ?? "").Replace(LQuote, LQuote + LQuote) + LQuote;
        }

        /// <summary>"[AValue]".</summary>
        public static string QuoteSquareBracket(string AValue)
        {
            return "[" + AValue + "]";
        }

        /// <summary>List literal of quoted strings: ['A','B'].</summary>
        public static string QuoteSquareBracket(string[] AValues)
        {
            List<string> LItems = new List<string>();
            foreach (string LValue in AValues ?? new string[0])
                LItems.Add(QuotedStr(LValue));
            return QuoteSquareBracket(string.Join(",", LItems.ToArray()));
        }

        /// <summary>Compares text, ignoring case unless AIgnoreCase is false; null equals "".</summary>
        public static bool SameText(string A, string B, bool AIgnoreCase = true)
        {
            return string.Equals(A ?? "", B ?? "", AIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        /// <summary>The integer in AValue (blanks around it allowed), else ADefault.</summary>
        public static int StrToIntDef(string AValue, int ADefault)
        {
            int LResult;
            if (AValue != null && int.TryParse(AValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out LResult))
                return LResult;
            return ADefault;
        }

        /// <summary>Each string trimmed; empty ones dropped when ARemoveEmpty.</summary>
        public static string[] TrimSpaceAllToArray(string[] AValues, bool ARemoveEmpty = false)
        {
            List<string> LResult = new List<string>();
            foreach (string LValue in AValues ?? new string[0])
            {
                string LItem = (LValue ?? "").Trim();
                if (!ARemoveEmpty || LItem.Length > 0)
                    LResult.Add(LItem);
            }
            return LResult.ToArray();
        }
    }

    /// <summary>String extension methods the business code calls on text.</summary>
    public static class GrandStrExtensions
    {
        /// <summary>Compares text as GrandStrUtils.SameText does.</summary>
        public static bool SameText(this string A, string B, bool AIgnoreCase = true)
        {
            return GrandStrUtils.SameText(A, B, AIgnoreCase);
        }
    }
}
