using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>
    /// Helpers for filters, lists, dates and records.
    /// </summary>
    public static class GEPSUtils
    {
        public static IGSPRecordList CreateRecordList()
        {
            return GSPEngine.Instance().CreateRecordList();
        }

        /// <summary>New record of ATarget filled from ASource by AMappingFields (see GEPSMappingFields), appended.</summary>
        public static IGSPRecord CopyRecord(IGSPRecord ASource, IGSPRecordSet ATarget, string AMappingFields)
        {
            GEPSMappingFields LMapping = new GEPSMappingFields(ATarget.Table.TableSchema, AMappingFields);
            IGSPRecord LRecord = ATarget.NewRecord();
            LMapping.Apply(ASource, LRecord, true);
            ATarget.Append(LRecord);
            return LRecord;
        }

        /// <summary>"(A) and (B)"; either one alone when the other is empty.</summary>
        public static string MergeAndStr(string A, string B)
        {
            return Merge(A, B, "and");
        }

        /// <summary>"(A) or (B)"; either one alone when the other is empty.</summary>
        public static string MergeOrStr(string A, string B)
        {
            return Merge(A, B, "or");
        }

        private static string Merge(string A, string B, string AOperator)
        {
            if (string.IsNullOrWhiteSpace(A))
                return B ?? "";
            if (string.IsNullOrWhiteSpace(B))
                return A;
            return string.Format("({0}) {1} ({2})", A, AOperator, B);
        }

        /// <summary>Value as filter text: "Null" for no value.</summary>
        public static string VarToStrNULL(object AValue)
        {
            if (AValue == null || AValue is DBNull)
                return "Null";
            return Convert.ToString(AValue, CultureInfo.InvariantCulture);
        }

        /// <summary>The integers in AText separated by ASeparator (blank items skipped).</summary>
        public static List<int> StrToIntArray(string AText, char ASeparator)
        {
            List<int> LResult = new List<int>();
            foreach (string LItem in StrToStrArray(AText, ASeparator))
                LResult.Add(int.Parse(LItem, CultureInfo.InvariantCulture));
            return LResult;
        }

        /// <summary>The trimmed, non-blank items of AText separated by ASeparator.</summary>
        public static List<string> StrToStrArray(string AText, char ASeparator)
        {
            List<string> LResult = new List<string>();
            foreach (string LItem in (AText ?? "").Split(ASeparator))
                if (LItem.Trim().Length > 0)
                    LResult.Add(LItem.Trim());
            return LResult;
        }

        /// <summary>List literal of the values: [1,2,3].</summary>
        public static string IntArrayToSet(IEnumerable AValues)
        {
            List<string> LItems = new List<string>();
            foreach (object LValue in AValues)
                LItems.Add(Convert.ToString(LValue, CultureInfo.InvariantCulture));
            return "[" + string.Join(",", LItems.ToArray()) + "]";
        }

        /// <summary>The date as quoted text for a filter: 'yyyy-MM-dd HH:mm:ss'.</summary>
        public static string QuoteDatetime(DateTime AValue)
        {
            return "'" + AValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>A date given as text (or as an OLE date number) quoted for a filter; "NullDatetime" when empty.</summary>
        public static string QuoteDatetimeStr(string AValue)
        {
            if (string.IsNullOrWhiteSpace(AValue))
                return "NullDatetime";
            double LDate;
            if (double.TryParse(AValue, NumberStyles.Float, CultureInfo.InvariantCulture, out LDate))
                return QuoteDatetime(DateTime.FromOADate(LDate));
            return QuoteDatetime(DateTime.Parse(AValue.Trim().Trim('\'', '#'), CultureInfo.InvariantCulture));
        }

        /// <summary>The date in field AFieldName of ARecord; null when there is no record or no value.</summary>
        public static DateTime? TryGetDatetimeValue(IGSPRecord ARecord, string AFieldName)
        {
            if (ARecord == null || ARecord.FindField(AFieldName) == null || ARecord.GetIsNull(AFieldName))
                return null;
            return DateTime.FromOADate(ARecord.GetAsFloat(AFieldName));
        }

        /// <summary>
        /// Cut-off date of the cost period AYear/AMonth as an OLE date: day ACBZZQ of that month (the
        /// month's last day when it is shorter, the 1st when ACBZZQ is 0 or less); with ACBZLW a December
        /// cut-off is the 31st.
        /// </summary>
        public static double GetCBZTJRQ(int AYear, int AMonth, int ACBZZQ, bool ACBZLW)
        {
            int LDay = Math.Max(1, Math.Min(ACBZZQ, DateTime.DaysInMonth(AYear, AMonth)));
            if (AMonth == 12 && ACBZLW)
                LDay = 31;
            return new DateTime(AYear, AMonth, LDay).ToOADate();
        }

        /// <summary>Splits "Folder\File.ext" (or "A.B.File.ext") into the config path and the file name.</summary>
        public static void ExtractConfigFile(string AValue, ref string APath, ref string AFileName)
        {
            string LValue = (AValue ?? "").Trim();
            int LSlash = LValue.LastIndexOfAny(new[] { '\\', '/' });
            if (LSlash >= 0)
            {
                APath = LValue.Substring(0, LSlash);
                AFileName = LValue.Substring(LSlash + 1);
                return;
            }
            string[] LParts = LValue.Split('.');
            APath = LParts.Length > 2 ? string.Join(".", LParts, 0, LParts.Length - 2) : "";
            AFileName = LParts.Length > 2 ? LParts[LParts.Length - 2] + "." + LParts[LParts.Length - 1] : LValue;
        }

        /// <summary>Sets the public property APropName (any case) of AObject from text; false when there is no such writable property or the text does not convert.</summary>
        public static bool SetObjectPropStrValue(object AObject, string APropName, string AValue)
        {
            PropertyInfo LProperty = AObject == null ? null
                : AObject.GetType().GetProperty(APropName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (LProperty == null || !LProperty.CanWrite)
                return false;
            try
            {
                object LValue = LProperty.PropertyType == typeof(string) ? AValue
                    : TypeDescriptor.GetConverter(LProperty.PropertyType).ConvertFromInvariantString(AValue);
                LProperty.SetValue(AObject, LValue, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
