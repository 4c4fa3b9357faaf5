using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>
    /// One item of a field mapping: target field, and the source it takes: a source field of the
    /// same or another name, or an expression on the source record (a literal such as 12, 'text' or Null).
    /// </summary>
    public class GEPSMappingField
    {
        public string TargetFieldName { get; set; }
        public string SourceExpr { get; set; }
        /// <summary>"!" item: finds an existing target record (the target's primary key: keeps the source's ID).</summary>
        public bool IsKey { get; set; }
        /// <summary>"?" item or one from "*": skipped when the source has no such field.</summary>
        public bool IsOptional { get; set; }
    }

    /// <summary>
    /// A field mapping read from text: items separated by ';', each "F" (F from F), "T=S" (T from
    /// source field or expression S), "*" (every field of the target schema that the source also has,
    /// except the primary key; "*-[A, B]" also except A and B), "?F" (F only when the source has it),
    /// "!F" or "!T=S" (key: see <see cref="GEPSMappingField.IsKey"/>). Items naming a field the target lacks are left out.
    /// </summary>
    public class GEPSMappingFields : List<GEPSMappingField>
    {
        public GEPSMappingFields(IGSPTableSchema ATargetSchema, string AMapping)
        {
            TargetSchema = ATargetSchema;
            bool LAll = false;
            List<string> LExcept = new List<string>();
            foreach (string LPart in (AMapping ?? "*").Split(';'))
            {
                string LItem = LPart.Trim();
                if (LItem.Length == 0)
                    continue;
                if (LItem == "*" || LItem.StartsWith("*-["))
                {
                    LAll = true;
                    LExcept.AddRange(LItem.TrimStart('*', '-', '[').TrimEnd(']').Split(',').Select(f => f.Trim()));
                    continue;
                }
                GEPSMappingField LField = new GEPSMappingField();
                while (LItem.Length > 0 && (LItem[0] == '!' || LItem[0] == '?'))
                {
                    LField.IsKey |= LItem[0] == '!';
                    LField.IsOptional |= LItem[0] == '?';
                    LItem = LItem.Substring(1).Trim();
                }
                int LEqual = LItem.IndexOf('=');
                LField.TargetFieldName = (LEqual < 0 ? LItem : LItem.Substring(0, LEqual)).Trim();
                LField.SourceExpr = (LEqual < 0 ? LItem : LItem.Substring(LEqual + 1)).Trim();
                if (ATargetSchema == null || ATargetSchema.FindFieldSchema(LField.TargetFieldName) != null)
                    Add(LField);
            }
            if (LAll && ATargetSchema != null)
                foreach (IGSPFieldSchema LSchema in ATargetSchema.FieldSchemas)
                    if (Find(LSchema.FieldName) == null && LSchema.FieldKind != TGSPFieldKind.CalcField
                        && !LExcept.Contains(LSchema.FieldName, StringComparer.OrdinalIgnoreCase)
                        && !string.Equals(LSchema.FieldName, ATargetSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase))
                        Add(new GEPSMappingField { TargetFieldName = LSchema.FieldName, SourceExpr = LSchema.FieldName, IsOptional = true });
        }

        public GEPSMappingFields(IGSPTable ATargetTable, string AMapping)
            : this(ATargetTable == null ? null : ATargetTable.TableSchema, AMapping)
        {
        }

        public IGSPTableSchema TargetSchema { get; private set; }

        /// <summary>The item for target field AName, or null.</summary>
        public GEPSMappingField Find(string AName)
        {
            return Find(LItem => string.Equals(LItem.TargetFieldName, AName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The key items.</summary>
        public List<GEPSMappingField> Keys
        {
            get { return FindAll(LItem => LItem.IsKey); }
        }

        /// <summary>Value of AItem for ASource; false when it has none (its field is missing in the source).</summary>
        public static bool TryGetValue(GEPSMappingField AItem, IGSPRecord ASource, out object AValue)
        {
            string LExpr = AItem.SourceExpr;
            AValue = null;
            if (IsName(LExpr))
            {
                if (ASource != null && ASource.FindField(LExpr) != null)
                {
                    AValue = ASource.GetValue(LExpr);
                    return true;
                }
                if (ASource != null && string.Equals(LExpr, "ID", StringComparison.OrdinalIgnoreCase))
                {
                    AValue = ASource.ID;
                    return true;
                }
                if (string.Equals(LExpr, "Null", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (string.Equals(LExpr, "True", StringComparison.OrdinalIgnoreCase) || string.Equals(LExpr, "False", StringComparison.OrdinalIgnoreCase))
                {
                    AValue = string.Equals(LExpr, "True", StringComparison.OrdinalIgnoreCase);
                    return true;
                }
                return false;
            }
            int LInt;
            double LFloat;
            if (int.TryParse(LExpr, NumberStyles.Integer, CultureInfo.InvariantCulture, out LInt))
                AValue = LInt;
            else if (double.TryParse(LExpr, NumberStyles.Float, CultureInfo.InvariantCulture, out LFloat))
                AValue = LFloat;
            else if (LExpr.Length >= 2 && LExpr[0] == '\'' && LExpr[LExpr.Length - 1] == '\'' && LExpr.IndexOf('\'', 1) == LExpr.Length - 1)
                AValue = LExpr.Substring(1, LExpr.Length - 2);
            else
            {
                IGEPData LData = ASource == null ? null : ASource.EvalExpr(LExpr);
                AValue = LData == null || LData.IsNull ? null : LData.AsVariant;
            }
            return true;
        }

        private static bool IsName(string AText)
        {
            if (string.IsNullOrEmpty(AText) || !(char.IsLetter(AText[0]) || AText[0] == '_'))
                return false;
            foreach (char LChar in AText)
                if (!(char.IsLetterOrDigit(LChar) || LChar == '_'))
                    return false;
            return true;
        }

        /// <summary>
        /// Writes the mapped values of ASource into ATarget (keys too when AWithKeys). Calculated
        /// target fields are left alone; the target's primary key is only set on a record that is
        /// not yet in a table.
        /// </summary>
        public void Apply(IGSPRecord ASource, IGSPRecord ATarget, bool AWithKeys)
        {
            foreach (GEPSMappingField LItem in this)
            {
                if (LItem.IsKey && !AWithKeys)
                    continue;
                IGSPField LField = ATarget.FindField(LItem.TargetFieldName);
                object LValue;
                if (LField == null || LField.FieldKind == TGSPFieldKind.CalcField || !TryGetValue(LItem, ASource, out LValue))
                    continue;
                if (string.Equals(LItem.TargetFieldName, ATarget.Table.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase))
                {
                    if (LValue != null && ATarget.Table.IndexOf(ATarget) < 0)
                        ATarget.ID = Convert.ToInt32(LValue, CultureInfo.InvariantCulture);
                    continue;
                }
                ATarget.SetValue(LItem.TargetFieldName, LValue);
            }
        }
    }
}
