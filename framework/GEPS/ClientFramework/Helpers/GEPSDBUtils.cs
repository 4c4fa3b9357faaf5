using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Helpers
{
    /// <summary>Adds load parameters to model providers. A parameter of the same code is replaced; values are kept
    /// as text (lists comma-separated, dates as OLE automation dates) and typed when the model loads; a value that
    /// starts with '@' is an expression evaluated then.</summary>
    public static class GEPSDBUtils
    {
        /// <summary>Sets the parameter ACode of AModel to AValue with the type AType; returns it.</summary>
        public static GSPDBParam AddFilterParameter(GSPModelProvider AModel, string ACode, object AValue, GEPDataType AType = GEPDataType.String, bool AReplace = true)
        {
            GSPDBParam LParam = AModel.Parameters.Find(ACode);
            if (LParam == null)
            {
                LParam = new GSPDBParam { Code = ACode, Name = ACode };
                AModel.Parameters.Add(LParam);
            }
            LParam.GEPDataType = AType;
            LParam.Value = Text(AValue);
            return LParam;
        }

        public static GSPDBParam AddIntegerFilterParameter(GSPModelProvider AModel, string ACode, object AValue, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValue, GEPDataType.Integer, AReplace);
        }

        /// <summary>A string parameter; AIsExpr is kept for the callers (a value starting with '@' is an expression).</summary>
        public static GSPDBParam AddStringFilterParameter(GSPModelProvider AModel, string ACode, string AValue, bool AIsExpr, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValue, GEPDataType.String, AReplace);
        }

        public static GSPDBParam AddBooleanFilterParameter(GSPModelProvider AModel, string ACode, bool AValue, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValue, GEPDataType.Boolean, AReplace);
        }

        /// <summary>A date parameter: an OLE automation date (double), a DateTime, or text ("NullDatetime" for none).</summary>
        public static GSPDBParam AddDateTimeFilterParameter(GSPModelProvider AModel, string ACode, object AValue, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValue, GEPDataType.DateTime, AReplace);
        }

        public static GSPDBParam AddIntegerListFilterParameter(GSPModelProvider AModel, string ACode, object AValues, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValues, GEPDataType.IntegerList, AReplace);
        }

        public static GSPDBParam AddStringListFilterParameter(GSPModelProvider AModel, string ACode, object AValues, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValues, GEPDataType.StringList, AReplace);
        }

        /// <summary>A set of enum values, sent as an integer list.</summary>
        public static GSPDBParam AddEnumSetFilterParameter(GSPModelProvider AModel, string ACode, object AValues, bool AReplace = true)
        {
            return AddFilterParameter(AModel, ACode, AValues, GEPDataType.IntegerList, AReplace);
        }

        /// <summary>A parameter of type AType with no value.</summary>
        public static GSPDBParam AddNULLFilterParameter(GSPModelProvider AModel, string ACode, GEPDataType AType)
        {
            return AddFilterParameter(AModel, ACode, null, AType, true);
        }

        private static string Text(object AValue)
        {
            if (AValue == null || AValue is string)
                return (string)AValue;
            if (AValue is DateTime)
                return ((DateTime)AValue).ToOADate().ToString("R", CultureInfo.InvariantCulture);
            if (AValue is IEnumerable)
            {
                List<string> LItems = new List<string>();
                foreach (object LItem in (IEnumerable)AValue)
                    LItems.Add(Convert.ToString(LItem is Enum ? Convert.ToInt32(LItem) : LItem, CultureInfo.InvariantCulture));
                return string.Join(",", LItems);
            }
            if (AValue is double)
                return ((double)AValue).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(AValue is Enum ? Convert.ToInt32(AValue) : AValue, CultureInfo.InvariantCulture);
        }
    }
}
