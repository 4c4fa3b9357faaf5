using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Handlers
{
    /// <summary>
    /// Limits the choices a module offers to the items related to it. The relations are in
    /// Config/ModuleRelation.xml: &lt;Module Code="MODULE.X"&gt;&lt;Item&gt;name&lt;/Item&gt;...&lt;/Module&gt;. A module
    /// with no entry keeps every item.
    /// </summary>
    public static class GEPSRelationHandler
    {
        /// <summary>
        /// Removes from ATable the records whose AFieldName is not an item related to AModule (its
        /// ModuleCode), and from AList the entries whose text is not one.
        /// </summary>
        public static void CheckModuleRelation(object AModule, ref IGSPTable ATable, CheckedListBox AList, string AFieldName)
        {
            List<string> LItems = RelatedItems(ModuleCode(AModule));
            if (LItems == null)
                return;
            Predicate<string> LUnrelated = s => !LItems.Exists(i => string.Equals(i, (s ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            if (ATable != null && !string.IsNullOrEmpty(AFieldName))
            {
                List<IGSPRecord> LRemove = new List<IGSPRecord>();
                for (int LIndex = 0; LIndex < ATable.RecordCount; LIndex++)
                    if (LUnrelated(ATable.GetRecords(LIndex).GetAsString(AFieldName)))
                        LRemove.Add(ATable.GetRecords(LIndex));
                foreach (IGSPRecord LRecord in LRemove)
                    ATable.Remove(LRecord);
            }
            if (AList != null)
                for (int LIndex = AList.Items.Count - 1; LIndex >= 0; LIndex--)
                    if (LUnrelated(AList.GetItemText(AList.Items[LIndex])))
                        AList.Items.RemoveAt(LIndex);
        }

        private static string ModuleCode(object AModule)
        {
            PropertyInfo LProperty = AModule == null ? null : AModule.GetType().GetProperty("ModuleCode");
            return LProperty == null ? null : Convert.ToString(LProperty.GetValue(AModule, null));
        }

        /// <summary>The items related to module ACode; null when the module has no entry.</summary>
        private static List<string> RelatedItems(string ACode)
        {
            string LFile = Path.Combine(GEPSClientUtils.GetConfigPath(), "ModuleRelation.xml");
            if (string.IsNullOrEmpty(ACode) || !File.Exists(LFile))
                return null;
            foreach (IXMLNode LModule in XMLUtils.LoadFromFile(LFile).DocumentElement.Childs)
                if (string.Equals(LModule.GetAttribute("Code"), ACode, StringComparison.OrdinalIgnoreCase))
                {
                    List<string> LItems = new List<string>();
                    foreach (IXMLNode LItem in LModule.Childs)
                        LItems.Add(LItem.AsString);
                    return LItems;
                }
            return null;
        }
    }
}
