using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework
{
    /// <summary>Search in a category tree: a filter that keeps the records whose name field holds the searched text,
    /// together with their parents up to the root, so the tree still shows how to reach them.</summary>
    public static class GEPSSearchFunction
    {
        /// <summary>Filter "(AKeyField in (...))" for the records of ATable whose AFieldName holds AText (any case) and
        /// their ancestors by AParentField; "(1=1)" for an empty text. AFound: some record holds the text.</summary>
        public static string SearchWhere(string AText, string AFieldName, GSPTable ATable, string AKeyField, string AParentField, ref bool AFound)
        {
            return SearchWhere(AText, AFieldName, ATable.TableIntf, AKeyField, AParentField, out AFound);
        }

        /// <summary>As above, for the table component's engine table.</summary>
        public static string SearchWhere(string AText, string AFieldName, GSPViewProvider ATable, string AKeyField, string AParentField, out bool AFound)
        {
            return SearchWhere(AText, AFieldName, ATable.TableIntf, AKeyField, AParentField, out AFound);
        }

        /// <summary>As above, for an engine table.</summary>
        public static string SearchWhere(string AText, string AFieldName, IGSPTable ATable, string AKeyField, string AParentField, out bool AFound)
        {
            AFound = false;
            if (string.IsNullOrEmpty(AText) || ATable == null)
                return "(1=1)";
            string LText = AText.ToLowerInvariant();
            HashSet<int> LKeys = new HashSet<int>();
            for (int i = 0; i < ATable.RecordCount; i++)
            {
                IGSPRecord LRecord = ATable.GetRecords(i);
                if (!LRecord.GetAsString(AFieldName).ToLowerInvariant().Contains(LText))
                    continue;
                AFound = true;
                while (LRecord != null && LKeys.Add(LRecord.GetAsInteger(AKeyField)) && !LRecord.GetIsNull(AParentField))
                    LRecord = ATable.Locate(AKeyField, LRecord.GetAsInteger(AParentField));
            }
            if (LKeys.Count == 0)
                return "(1=0)";
            List<string> LList = new List<string>();
            foreach (int LKey in LKeys)
                LList.Add(LKey.ToString());
            return "(" + AKeyField + " in (" + string.Join(",", LList.ToArray()) + "))";
        }
    }
}
