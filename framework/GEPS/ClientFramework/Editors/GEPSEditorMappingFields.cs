using System.Collections.Generic;
using System.Linq;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.ClientFramework.Editors
{
    /// <summary>An editor's field mapping: items "T=S" separated by ';' (see GEPSMappingFields for the forms);
    /// converts to its text, which the copy helpers take.</summary>
    public class GEPSEditorMappingFields : List<GEPSMappingField>
    {
        /// <summary>The mapping as text; setting it replaces the items.</summary>
        public string AsString
        {
            get
            {
                return string.Join(";", this.Select(f => (f.IsKey ? "!" : "") + (f.IsOptional ? "?" : "")
                    + (f.TargetFieldName == f.SourceExpr ? f.TargetFieldName : f.TargetFieldName + "=" + f.SourceExpr)));
            }
            set
            {
                Clear();
                if (!string.IsNullOrEmpty(value))
                    AddRange(new GEPSMappingFields((Braletor.GSP.Core.IGSPTableSchema)null, value));
            }
        }

        public void Add(string ATargetFieldName, string ASourceExpr)
        {
            Add(ATargetFieldName, ASourceExpr, false, false, false);
        }

        public void Add(string ATargetFieldName, string ASourceExpr, bool AIsKey, bool AIsOptional, bool AReserved)
        {
            Add(new GEPSMappingField { TargetFieldName = ATargetFieldName, SourceExpr = ASourceExpr, IsKey = AIsKey, IsOptional = AIsOptional });
        }

        public static implicit operator string(GEPSEditorMappingFields AFields)
        {
            return AFields == null || AFields.Count == 0 ? "*" : AFields.AsString;
        }
    }
}
