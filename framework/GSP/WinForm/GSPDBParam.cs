using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>A parameter of a model provider's load: Code names it, Value is a literal or an @expression
    /// (evaluated when the model loads), GEPDataType gives the type the server receives.</summary>
    public class GSPDBParam : GSPComponent
    {
        public GSPDBParam()
        {
        }

        public GSPDBParam(IContainer AContainer) : base(AContainer)
        {
        }

        public string Code { get; set; }
        public string Value { get; set; }
        public GEPDataType GEPDataType { get; set; }

        /// <summary>The value typed for the server: int, double (dates as OLE automation dates), bool, string, int[]
        /// or string[] ("True"/"False" as 1/0 for integers, lists as "1,3" or "[1,3,]"; a string parameter's list value as
        /// string[]); null for Null* literals and empty values.</summary>
        public object Evaluate(object AScope)
        {
            string LText = Value == null ? null : Value.Trim();
            object LValue = LText;
            if (!string.IsNullOrEmpty(LText) && LText[0] == '@')
                LValue = GSPExprEngine.Evaluate(LText, new GSPScopeContext(AScope, null, null));
            return Convert(LValue, Kind(GEPDataType));
        }

        /// <summary>'i' integer, 'f' float, 'd' date, 'b' boolean, 'I' integer list, 'S' string list, 's' string.</summary>
        public static char Kind(GEPDataType AType)
        {
            int LType = (int)AType;
            return LType >= 1 && LType <= 7 ? "ifsdbIS"[LType - 1] : 's';
        }

        private static object Convert(object AValue, char AKind)
        {
            string LText = AValue as string;
            if (AValue == null || (LText != null && AKind != 's' && (LText.Length == 0 || LText.StartsWith("Null", StringComparison.OrdinalIgnoreCase))))
                return null;
            CultureInfo LInv = CultureInfo.InvariantCulture;
            if (AKind == 's' && LText == null && AValue is IEnumerable)
                AKind = 'S';
            switch (AKind)
            {
                case 'i':
                    bool LBool;
                    if (LText != null && bool.TryParse(LText, out LBool))
                        return LBool ? 1 : 0;
                    return System.Convert.ToInt32(LText != null ? double.Parse(LText, LInv) : System.Convert.ToDouble(AValue, LInv));
                case 'f':
                    return LText != null ? double.Parse(LText, LInv) : System.Convert.ToDouble(AValue, LInv);
                case 'd':
                    double LDate;
                    if (AValue is DateTime)
                        return ((DateTime)AValue).ToOADate();
                    if (LText == null)
                        return System.Convert.ToDouble(AValue, LInv);
                    return double.TryParse(LText, NumberStyles.Float, LInv, out LDate) ? LDate : DateTime.Parse(LText.Trim('\'', '#'), LInv).ToOADate();
                case 'b':
                    return LText != null ? LText == "1" || string.Equals(LText, "True", StringComparison.OrdinalIgnoreCase) : System.Convert.ToBoolean(AValue, LInv);
                case 'I':
                case 'S':
                    List<string> LItems = new List<string>();
                    if (LText != null)
                        LItems.AddRange(LText.Trim().Trim('[', ']').Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries));
                    else
                        foreach (object LItem in (IEnumerable)AValue)
                            LItems.Add(System.Convert.ToString(LItem, LInv));
                    if (AKind == 'S')
                        return LItems.ConvertAll(s => s.Trim().Trim('\'')).ToArray();
                    return LItems.ConvertAll(s => int.Parse(s.Trim(), LInv)).ToArray();
                default:
                    return LText ?? System.Convert.ToString(AValue, LInv);
            }
        }
    }

    /// <summary>The parameters of a model provider.</summary>
    public class GSPDBParams : CollectionBase<GSPDBParam>
    {
        /// <summary>The parameter with that code (case-insensitive), or null.</summary>
        public GSPDBParam Find(string ACode)
        {
            foreach (GSPDBParam LParam in this)
                if (string.Equals(LParam.Code, ACode, StringComparison.OrdinalIgnoreCase))
                    return LParam;
            return null;
        }
    }
}
