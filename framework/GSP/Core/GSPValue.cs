/*
 * Converts field values between their stored forms (int, double, bool, string or null, with dates
 * held as OLE automation doubles) and the types callers read and write. ToStored normalizes an
 * incoming value for a field type, unwrapping DBNull and IGEPData first. ToInt, ToFloat, ToBool
 * and ToStr convert loosely, giving 0, false or "" for null and for text they cannot parse. Same
 * and Compare build equality and ordering on those same conversions. GSPData wraps one value and
 * reads it through the converters, and GSPRecordList adds removal by index to a plain record list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Braletor.GSP.Core
{
    /// <summary>Conversions between the stored value of a field and the types the code reads and writes.</summary>
    public static class GSPValue
    {
        /// <summary>AValue as stored in a field of type AType: int, double (also dates, as OLE automation dates), string, bool or null.</summary>
        public static object ToStored(object AValue, TGSPDataType AType)
        {
            if (AValue == null || AValue is DBNull)
                return null;
            // A wrapped value is unwrapped and converted again, so a GSPData holding "5" stored as
            // dtInteger becomes 5.
            if (AValue is IGEPData LData)
                return LData.IsNull ? null : ToStored(LData.AsVariant, AType);
            // Empty text means null for every type except dtString, where "" stays "" through
            // ToStr.
            if (AValue is string LText && LText.Length == 0 && AType != TGSPDataType.dtString)
                return null;
            switch (AType)
            {
                // a value already of the stored type is kept as the same object (code compares AsVariant by reference)
                case TGSPDataType.dtInteger: return AValue is int ? AValue : ToInt(AValue);
                case TGSPDataType.dtFloat:
                // Dates share the double form: a DateTime reaches ToFloat, which returns its OLE
                // automation number.
                case TGSPDataType.dtDateTime: return AValue is double ? AValue : ToFloat(AValue);
                case TGSPDataType.dtBoolean: return AValue is bool ? AValue : ToBool(AValue);
                case TGSPDataType.dtString: return ToStr(AValue);
                // Types without a case keep the value as given, except that a DateTime becomes its
                // OLE automation double.
                default: return AValue is DateTime LDate ? LDate.ToOADate() : AValue;
            }
        }

        public static int ToInt(object AValue)
        {
            switch (AValue)
            {
                case null: return 0;
                case int LInt: return LInt;
                case bool LBool: return LBool ? 1 : 0;
                // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
                case double LDouble: return (int)Math.Round(LDouble);
                // The cast drops the fraction, which is the time of day, so noon of a date gives
                // that date's day number.
                case DateTime LDate: return (int)LDate.ToOADate();
                case string LText:
                    if (int.TryParse(LText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int LParsed))
                        return LParsed;
                    // Text that is not a plain integer goes through ToFloat, so " 2.6 " gives 3,
                    // date text gives its rounded day number and anything unparseable gives 0.
                    return (int)Math.Round(ToFloat(LText));
                // Covers types such as long or decimal; a value outside the int range makes
                // Convert throw.
                case IConvertible LConv: return Convert.ToInt32(LConv, CultureInfo.InvariantCulture);
                default: return 0;
            }
        }

        public static double ToFloat(object AValue)
        {
            switch (AValue)
            {
                case null: return 0;
                case double LDouble: return LDouble;
                case int LInt: return LInt;
                case bool LBool: return LBool ? 1 : 0;
                case DateTime LDate: return LDate.ToOADate();
                case string LText:
                    LText = LText.Trim();
                    // The invariant culture is tried first, so "1.5" is one and a half in every
                    // locale; only text that fails there is read as a date in the current culture.
                    if (double.TryParse(LText, NumberStyles.Float, CultureInfo.InvariantCulture, out double LParsed))
                        return LParsed;
                    if (DateTime.TryParse(LText, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime LDateParsed))
                        return LDateParsed.ToOADate();
                    return 0;
                case IConvertible LConv: return Convert.ToDouble(LConv, CultureInfo.InvariantCulture);
                default: return 0;
            }
        }

        public static bool ToBool(object AValue)
        {
            switch (AValue)
            {
                case null: return false;
                case bool LBool: return LBool;
                case string LText:
                    LText = LText.Trim();
                    // Only "true" or "T" in any case, "1" and the listed character are true; any
                    // other text, including "0" and "yes", is false.
                    return string.Equals(LText, "true", StringComparison.OrdinalIgnoreCase) || LText == "1"
                        || string.Equals(LText, "T", StringComparison.OrdinalIgnoreCase) || LText == "是";
                // Other values are true when nonzero as numbers: 0.0 is false, 2 is true.
                default: return ToFloat(AValue) != 0;
            }
        }

        public static string ToStr(object AValue)
        {
            switch (AValue)
            {
                case null: return "";
                case string LText: return LText;
                // The invariant culture keeps "." as the decimal separator.
                case double LDouble: return LDouble.ToString(CultureInfo.InvariantCulture);
                case bool LBool: return LBool ? "True" : "False";
                // A string is also IEnumerable, so the string case above must come first or text
                // would come out as its characters joined by commas.
                case IEnumerable LList:
                    List<string> LItems = new List<string>();
                    foreach (object LItem in LList)
                        LItems.Add(ToStr(LItem));
                    return string.Join(",", LItems);
                default: return Convert.ToString(AValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Text of a stored value read as string; dates show as yyyy-MM-dd (with the time when there is one).</summary>
        public static string ToText(object AStored, TGSPDataType AType)
        {
            if (AType == TGSPDataType.dtDateTime && AStored is double LDate)
            {
                DateTime LValue = DateTime.FromOADate(LDate);
                // A value with no time part shows only the date; one with a fraction such as .5
                // also shows 12:00:00.
                return LValue.ToString(LValue.TimeOfDay.Ticks == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return ToStr(AStored);
        }

        /// <summary>Equality of two stored or given values, numbers by value, strings exactly.</summary>
        public static bool Same(object AValue1, object AValue2)
        {
            // Null equals only null.
            if (AValue1 == null || AValue2 == null)
                return AValue1 == null && AValue2 == null;
            // If either side is text, both are compared as text: 1.0 and "1" match, 1.5 and "1.50"
            // do not.
            if (AValue1 is string || AValue2 is string)
                return ToStr(AValue1) == ToStr(AValue2);
            if (AValue1 is bool || AValue2 is bool)
                return ToBool(AValue1) == ToBool(AValue2);
            // Numbers compare by value, so int 1 and double 1.0 are the same.
            if (AValue1 is IConvertible && AValue2 is IConvertible)
                return ToFloat(AValue1) == ToFloat(AValue2);
            return Equals(AValue1, AValue2);
        }

        /// <summary>Orders two stored values; null first.</summary>
        public static int Compare(object AValue1, object AValue2)
        {
            if (AValue1 == null || AValue2 == null)
                return (AValue1 == null ? 0 : 1) - (AValue2 == null ? 0 : 1);
            if (AValue1 is string || AValue2 is string)
                return string.CompareOrdinal(ToStr(AValue1), ToStr(AValue2));
            return ToFloat(AValue1).CompareTo(ToFloat(AValue2));
        }
    }

    /// <summary>A value with conversions (result of EvalExpr).</summary>
    public class GSPData : IGEPData
    {
        private readonly object FValue;

        /// <summary>
        /// DBNull is turned into null here, so IsNull and every converter handle both the same way.
        /// </summary>
        public GSPData(object AValue) { FValue = AValue is DBNull ? null : AValue; }

        public bool IsNull { get { return FValue == null; } }
        public int AsInteger { get { return GSPValue.ToInt(FValue); } }
        public double AsFloat { get { return GSPValue.ToFloat(FValue); } }
        public string AsString { get { return GSPValue.ToStr(FValue); } }
        public bool AsBoolean { get { return GSPValue.ToBool(FValue); } }
        /// <summary>
        /// Null reads as day 0, which DateTime.FromOADate gives as 1899-12-30.
        /// </summary>
        public DateTime AsDateTime { get { return DateTime.FromOADate(AsFloat); } }
        public object AsVariant { get { return FValue; } }
        public override string ToString() { return AsString; }
    }

    /// <summary>A list of records.</summary>
    public class GSPRecordList : List<IGSPRecord>, IGSPRecordList
    {
        public GSPRecordList() { }

        public GSPRecordList(IEnumerable<IGSPRecord> ARecords) : base(ARecords) { }

        /// <summary>
        /// Later records shift down one index.
        /// </summary>
        public void Delete(int AIndex) { RemoveAt(AIndex); }
    }
}
