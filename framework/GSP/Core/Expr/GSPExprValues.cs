/*
 * Defines the value rules of the expression language. Norm folds .NET values into null, int,
 * double, string, bool or records; the other methods convert, test truth, compare, compute and
 * match like patterns on those values. Compare turns bools and records into numbers and mixes
 * numbers with numeric text; Equal and the SQL code's ordering build on it.
 */
using System;
using System.Globalization;

namespace Braletor.GSP.Core
{
    /// <summary>Value rules of the expression language: null, int, double, string, bool, IGSPRecord.</summary>
    internal static class GSPExprValues
    {
        /// <summary>
        /// Turns DBNull into null and DateTime into an OLE Automation date double. Longs inside the
        /// int range become int (5L gives 5), larger ones become double, char becomes a
        /// one-character string and enums become int. Unlisted types pass through unchanged.
        /// </summary>
        public static object Norm(object AValue)
        {
            if (AValue == null || AValue is DBNull) return null;
            if (AValue is int || AValue is double || AValue is string || AValue is bool || AValue is IGSPRecord) return AValue;
            if (AValue is DateTime) return ((DateTime)AValue).ToOADate();
            if (AValue is short || AValue is byte || AValue is sbyte || AValue is ushort) return Convert.ToInt32(AValue);
            if (AValue is long || AValue is uint || AValue is ulong)
            {
                long LValue = Convert.ToInt64(AValue);
                return LValue >= int.MinValue && LValue <= int.MaxValue ? (object)(int)LValue : (double)LValue;
            }
            if (AValue is float || AValue is decimal) return Convert.ToDouble(AValue);
            if (AValue is char) return AValue.ToString();
            if (AValue is Enum) return Convert.ToInt32(AValue);
            return AValue;
        }

        public static bool IsNumber(object AValue)
        {
            return AValue is int || AValue is double;
        }

        /// <summary>
        /// Text that parses as a number is true when nonzero, so "0" and " 0.0 " are false. Other
        /// text is true when it is non-empty and not "false" in any case. Records and any other
        /// objects are true.
        /// </summary>
        public static bool Truth(object AValue)
        {
            if (AValue == null) return false;
            if (AValue is bool) return (bool)AValue;
            if (AValue is int) return (int)AValue != 0;
            if (AValue is double) return (double)AValue != 0;
            if (AValue is string)
            {
                string LText = ((string)AValue).Trim();
                double LNumber;
                if (double.TryParse(LText, NumberStyles.Float, CultureInfo.InvariantCulture, out LNumber)) return LNumber != 0;
                return LText.Length > 0 && !string.Equals(LText, "false", StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }

        /// <summary>Number of a value; records give their ID, null gives 0.</summary>
        public static double ToDouble(object AValue)
        {
            if (AValue == null) return 0;
            if (AValue is int) return (int)AValue;
            if (AValue is double) return (double)AValue;
            if (AValue is bool) return (bool)AValue ? 1 : 0;
            if (AValue is IGSPRecord) return ((IGSPRecord)AValue).ID;
            double LNumber;
            // Other values are parsed as text in the invariant culture; anything unparseable gives
            // 0.
            return double.TryParse(AValue.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out LNumber) ? LNumber : 0;
        }

        public static string ToStr(object AValue)
        {
            if (AValue == null) return "";
            // "R" keeps a round-trippable form, so distinct doubles give distinct strings; this
            // matters for the SQL group and distinct keys.
            if (AValue is double) return ((double)AValue).ToString("R", CultureInfo.InvariantCulture);
            if (AValue is bool) return (bool)AValue ? "True" : "False";
            if (AValue is IGSPRecord) return ((IGSPRecord)AValue).ID.ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(AValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Bools become 1/0 and records their ID, so both compare and compute as ints.
        /// </summary>
        private static object Numeric(object AValue)
        {
            if (AValue is bool) return (bool)AValue ? 1 : 0;
            if (AValue is IGSPRecord) return ((IGSPRecord)AValue).ID;
            return AValue;
        }

        /// <summary>Equality: null equals only null.</summary>
        public static bool Equal(object A, object B)
        {
            if (A == null || B == null) return A == null && B == null;
            // Two records are equal when they are the same object or share an ID; other pairs go
            // through Compare, so 1 equals "1.0" and true equals 1.
            if (A is IGSPRecord && B is IGSPRecord) return ReferenceEquals(A, B) || ((IGSPRecord)A).ID == ((IGSPRecord)B).ID;
            int? LResult = Compare(A, B);
            return LResult == 0;
        }

        /// <summary>Order of two non-null values; null when they can't be compared.</summary>
        public static int? Compare(object A, object B)
        {
            // Two strings compare ordinally ("10" sorts before "9"), but a number against numeric
            // text compares by value, so 10 is greater than "9". Pairs that fit no case compare by
            // their text.
            if (A == null || B == null) return null;
            A = Numeric(A);
            B = Numeric(B);
            if (A is int && B is int) return ((int)A).CompareTo((int)B);
            if (IsNumber(A) && IsNumber(B)) return ToDouble(A).CompareTo(ToDouble(B));
            if (A is string && B is string) return string.CompareOrdinal((string)A, (string)B);
            double LNumber;
            if (IsNumber(A) && double.TryParse(((string)B).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out LNumber))
                return ToDouble(A).CompareTo(LNumber);
            if (IsNumber(B) && double.TryParse(((string)A).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out LNumber))
                return LNumber.CompareTo(ToDouble(B));
            return string.CompareOrdinal(ToStr(A), ToStr(B));
        }

        /// <summary>+ - * /: a null operand counts as 0 ('' for text) unless both are null.</summary>
        public static object Arith(char AOp, object A, object B)
        {
            // Both null gives null; + with any string operand concatenates, with null as "".
            // Examples: null + 5 gives 5, and "a" + null gives "a".
            if (A == null && B == null) return null;
            if (AOp == '+' && (A is string || B is string)) return ToStr(A) + ToStr(B);
            A = A == null ? 0 : Numeric(A);
            B = B == null ? 0 : Numeric(B);
            // Text operands in arithmetic are parsed as doubles, so "3" * 2 gives 6.0 and
            // unparseable text counts as 0.
            if (A is string) A = ToDouble(A);
            if (B is string) B = ToDouble(B);
            // Int operations other than division are done in long and fall back to double on
            // overflow. Int % 0 gives 0 while the double % by 0 gives null; division always uses
            // doubles, so 7/2 gives 3.5 and division by 0 gives null.
            if (A is int && B is int && AOp != '/')
            {
                long LA = (int)A, LB = (int)B;
                long LResult = AOp == '+' ? LA + LB : AOp == '-' ? LA - LB : AOp == '*' ? LA * LB : (LB == 0 ? 0 : LA % LB);
                return LResult >= int.MinValue && LResult <= int.MaxValue ? (object)(int)LResult : (double)LResult;
            }
            double LX = ToDouble(A), LY = ToDouble(B);
            switch (AOp)
            {
                case '+': return LX + LY;
                case '-': return LX - LY;
                case '*': return LX * LY;
                case '%': return LY == 0 ? null : (object)(LX % LY);
                default: return LY == 0 ? null : (object)(LX / LY);
            }
        }

        /// <summary>SQL like with % and _, case-insensitive.</summary>
        public static bool Like(string AText, string APattern)
        {
            // Both sides are upper-cased first, which makes the match case-insensitive.
            return Like(AText.ToUpperInvariant(), 0, APattern.ToUpperInvariant(), 0);
        }

        /// <summary>
        /// '%' tries every remaining text position, including the end, against the rest of the
        /// pattern, and '_' consumes any one character. A match must use up the whole text, so
        /// "ABC" matches "A%C" but not "A_".
        /// </summary>
        private static bool Like(string AText, int ATextPos, string APattern, int APatternPos)
        {
            while (APatternPos < APattern.Length)
            {
                if (APattern[APatternPos] == '%')
                {
                    for (int LPos = ATextPos; LPos <= AText.Length; LPos++)
                        if (Like(AText, LPos, APattern, APatternPos + 1)) return true;
                    return false;
                }
                if (ATextPos >= AText.Length || (APattern[APatternPos] != '_' && APattern[APatternPos] != AText[ATextPos])) return false;
                ATextPos++;
                APatternPos++;
            }
            return ATextPos == AText.Length;
        }
    }
}
