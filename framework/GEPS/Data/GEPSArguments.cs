using System;
using System.Collections.Generic;

namespace Braletor.GEPS.Data
{
    /// <summary>Named values sent with a load or save and returned by the server.</summary>
    public interface IGEPSArguments
    {
        object this[string AName] { get; set; }
        bool Exists(string AName);
        bool GetIsNull(string AName);
        T GetValue<T>(string AName);
        void SetValue<T>(string AName, T AValue);
        IEnumerable<string> Names { get; }
    }

    /// <summary>Named values (case-insensitive names); a missing or null value reads as default(T).</summary>
    public class GEPSArguments : IGEPSArguments
    {
        private readonly Dictionary<string, object> FValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string AName]
        {
            get { object LValue; return FValues.TryGetValue(AName, out LValue) ? LValue : null; }
            set { FValues[AName] = value; }
        }

        public IEnumerable<string> Names
        {
            get { return FValues.Keys; }
        }

        public bool Exists(string AName)
        {
            return FValues.ContainsKey(AName);
        }

        public bool GetIsNull(string AName)
        {
            return this[AName] == null;
        }

        public T GetValue<T>(string AName)
        {
            object LValue = this[AName];
            if (LValue == null)
                return default(T);
            if (LValue is T)
                return (T)LValue;
            return (T)Convert.ChangeType(LValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public void SetValue<T>(string AName, T AValue)
        {
            FValues[AName] = AValue;
        }
    }

    /// <summary>State of a module or of the data a save sends; the spellings src uses for one state are one value
    /// (browsing, a new bill, an edited bill, deleting).</summary>
    public enum DataState
    {
        None, Browse, dsBrowse = Browse, DataStateBrowse = Browse, dsView = Browse, Insert, dsInsert = Insert,
        Inserted = Insert, Edit, Inedit = Edit, dsEntry = Edit, Delete, dsDelete = Delete, Deleted = Delete, Pream = Delete, Draft,
        Output, dsCopyData, MultiCheck, MultiOperate, Expand
    }
}
