/*
 * Reads and writes record fields, follows ~FK master links, finds tables and snapshots their
 * records, maps field types between the data engine and the expression language, builds result
 * tables for SQL selects, tests tree ancestry and resolves Table.CONST names. Values read pass
 * through GSPExprValues.Norm, and values written are normalized the same way before SetValue, with
 * a record replaced by its ID. The pseudo-field names ID, Level, IsLeaf and HasChildren are served
 * only when the record has no real field of that name. The record readers take a null record and
 * give null, false or Unknown instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>Every read and write the expression language makes on the data engine, through its interfaces.</summary>
    internal static class GSPExprData
    {
        /// <summary>
        /// Upper bound on the parent steps that IsUnder and IsAbove take, so a parent chain that
        /// loops back on itself ends after this many steps with false instead of running forever.
        /// </summary>
        private const int CMaxDepth = 1000;

        /// <summary>
        /// Adds the leading '~' when it is missing, so "Dept" and "~Dept" reach the same master
        /// record.
        /// </summary>
        public static IGSPRecord Master(IGSPRecord ARecord, string ASegment)
        {
            return ARecord.GetMasterRecord(ASegment.StartsWith("~") ? ASegment : "~" + ASegment);
        }

        /// <summary>Follows ~FK steps from ARecord; the last segment is a field (its value) or a ~FK (the record).</summary>
        public static object Walk(IGSPRecord ARecord, string[] ASegments, int AStart)
        {
            // Each segment but the last moves ARecord to its master, and the last one decides the
            // result; with AStart at or past the end the loop does not run and ARecord itself is
            // returned. Example: segments ~Dept, ~Head, Name from 0 give the Name value of the
            // Dept master's Head master.
            for (int i = AStart; i < ASegments.Length; i++)
            {
                // A broken link at any step (a null master) makes the whole path null rather than
                // throwing.
                if (ARecord == null) return null;
                if (i == ASegments.Length - 1)
                    return ASegments[i].StartsWith("~") ? Master(ARecord, ASegments[i]) : FieldValue(ARecord, ASegments[i]);
                ARecord = Master(ARecord, ASegments[i]);
            }
            return ARecord;
        }

        /// <summary>Value of a field, or of a record property the language names like a field (ID, Level, IsLeaf, HasChildren).</summary>
        public static object FieldValue(IGSPRecord ARecord, string AField)
        {
            object LValue;
            TryFieldValue(ARecord, AField, out LValue);
            return LValue;
        }

        /// <summary>False when ARecord is null or has no such field.</summary>
        public static bool TryFieldValue(IGSPRecord ARecord, string AField, out object AValue)
        {
            AValue = null;
            if (ARecord == null) return false;
            // A real field of that name wins over the pseudo-field names below, so a table with
            // its own LEVEL field reads that field. A field that exists but is null still returns
            // true with a null value, unlike a missing field.
            IGSPField LField = ARecord.FindField(AField);
            if (LField != null)
            {
                AValue = LField.IsNull ? null : GSPExprValues.Norm(LField.Value);
                return true;
            }
            // Pseudo-field names match case-insensitively, and HasChildren is just the negation of
            // IsLeaf.
            switch (AField.ToUpperInvariant())
            {
                case "ID": AValue = ARecord.ID; return true;
                case "LEVEL": AValue = ARecord.Level(); return true;
                case "ISLEAF": AValue = ARecord.IsLeaf(); return true;
                case "HASCHILDREN": AValue = !ARecord.IsLeaf(); return true;
            }
            return false;
        }

        public static void SetField(IGSPRecord ARecord, string AField, object AValue)
        {
            // Normalizing comes first, and a record value is then written as its ID, so assigning
            // a master record to a foreign-key field stores the key; a null sets the field's null
            // flag instead of writing a value.
            AValue = GSPExprValues.Norm(AValue);
            if (AValue is IGSPRecord) AValue = ((IGSPRecord)AValue).ID;
            if (AValue == null) ARecord.SetIsNull(AField, true);
            else ARecord.SetValue(AField, AValue);
        }

        /// <summary>
        /// The model is looked for in the env first, then in the env table's model, then in the
        /// current record's table's model. When the model has no such table, the env's own table is
        /// still matched by name case-insensitively, so a table kept outside the model can be found
        /// by its own name.
        /// </summary>
        public static IGSPTable FindTable(GSPExprEnv AEnv, string AName)
        {
            IGSPModel LModel = AEnv.Model;
            if (LModel == null && AEnv.Table != null) LModel = AEnv.Table.Model;
            if (LModel == null && AEnv.Record != null && AEnv.Record.Table != null) LModel = AEnv.Record.Table.Model;
            IGSPTable LTable = LModel != null ? LModel.FindTable(AName) : null;
            if (LTable == null && AEnv.Table != null && string.Equals(AEnv.Table.Name, AName, StringComparison.OrdinalIgnoreCase))
                LTable = AEnv.Table;
            return LTable;
        }

        /// <summary>The table's records as a list taken now (so statements may change the table).</summary>
        public static List<IGSPRecord> Records(IGSPTable ATable)
        {
            // The count is read once before copying, and an empty table gives an empty list.
            int LCount = ATable.RecordCount;
            List<IGSPRecord> LList = new List<IGSPRecord>(LCount);
            for (int i = 0; i < LCount; i++) LList.Add(ATable.GetRecords(i));
            return LList;
        }

        public static List<string> FieldNames(IGSPTable ATable)
        {
            List<string> LNames = new List<string>();
            // Names come in schema order, one for each field schema.
            foreach (IGSPFieldSchema LField in ATable.TableSchema.FieldSchemas) LNames.Add(LField.FieldName);
            return LNames;
        }

        public static TGSPExprType FieldType(IGSPRecord ARecord, string AField)
        {
            if (ARecord == null) return TGSPExprType.Unknown;
            IGSPField LField = ARecord.FindField(AField);
            // Only ID has a pseudo-field type here (Integer); Level, IsLeaf and HasChildren give
            // Unknown even though TryFieldValue serves them.
            return LField != null ? TypeOf(LField.DataType) : AField.Equals("ID", StringComparison.OrdinalIgnoreCase) ? TGSPExprType.Integer : TGSPExprType.Unknown;
        }

        public static TGSPExprType FieldType(IGSPTable ATable, string AField)
        {
            // Unlike the record overload this reads only the schema, so a name missing from it
            // gives Unknown, and so does a table with no schema.
            IGSPFieldSchema LField = ATable.TableSchema != null ? ATable.TableSchema.FindFieldSchema(AField) : null;
            return LField != null ? TypeOf(LField.DataType) : TGSPExprType.Unknown;
        }

        /// <summary>
        /// Engine types with no expression counterpart map to Unknown.
        /// </summary>
        private static TGSPExprType TypeOf(TGSPDataType AType)
        {
            switch (AType)
            {
                case TGSPDataType.dtInteger: return TGSPExprType.Integer;
                case TGSPDataType.dtFloat: return TGSPExprType.Float;
                case TGSPDataType.dtString: return TGSPExprType.String;
                case TGSPDataType.dtDateTime: return TGSPExprType.DateTime;
                case TGSPDataType.dtBoolean: return TGSPExprType.Boolean;
                default: return TGSPExprType.Unknown;
            }
        }

        /// <summary>
        /// Unknown and String both become dtString, so a column whose type cannot be found is
        /// stored as text.
        /// </summary>
        private static TGSPDataType DataTypeOf(TGSPExprType AType)
        {
            switch (AType)
            {
                case TGSPExprType.Integer: return TGSPDataType.dtInteger;
                case TGSPExprType.Float: return TGSPDataType.dtFloat;
                case TGSPExprType.DateTime: return TGSPDataType.dtDateTime;
                case TGSPExprType.Boolean: return TGSPDataType.dtBoolean;
                default: return TGSPDataType.dtString;
            }
        }

        private static TGSPExprType TypeOfValue(object AValue)
        {
            // A record counts as Integer because SetField stores a record as its ID.
            if (AValue is int || AValue is IGSPRecord) return TGSPExprType.Integer;
            if (AValue is double) return TGSPExprType.Float;
            if (AValue is bool) return TGSPExprType.Boolean;
            // Null gives Unknown, which keeps CreateResult scanning later rows; any other non-null
            // value types as String.
            return AValue == null ? TGSPExprType.Unknown : TGSPExprType.String;
        }

        /// <summary>Type of an annotation DataType=N (field type codes: 1 text, 2-4 integer, 5 boolean, 6-8 float, 9-11 date) or a type name.</summary>
        public static TGSPExprType TypeOfCode(string ACode)
        {
            int LCode;
            // Numeric text is tried first, so a number is read as a field type code and never as
            // an enum ordinal; a code outside the listed ranges gives Unknown.
            if (int.TryParse(ACode, out LCode))
            {
                if (LCode == 1) return TGSPExprType.String;
                if (LCode >= 2 && LCode <= 4) return TGSPExprType.Integer;
                if (LCode == 5) return TGSPExprType.Boolean;
                if (LCode >= 6 && LCode <= 8) return TGSPExprType.Float;
                if (LCode >= 9 && LCode <= 11) return TGSPExprType.DateTime;
                return TGSPExprType.Unknown;
            }
            TGSPDataType LType;
            // Other text is an engine type name matched case-insensitively, so dtFloat gives
            // Float; text that does not parse gives Unknown.
            return Enum.TryParse(ACode, true, out LType) ? TypeOf(LType) : TGSPExprType.Unknown;
        }

        /// <summary>A new client-only table holding the rows, named after the one table they were selected from and kept
        /// out of the model's tables (so it replaces none); a row taken from one source record keeps that record's ID; the
        /// rows of "select ID from T" are T's own records.</summary>
        public static IGSPTable CreateResult(IGSPModel AModel, GSPSqlRowSet ARows)
        {
            // The name comes from the single source table when there is one, else a fixed name.
            // OwnerModel ties the table to the model without adding it to the model's table list,
            // and a model not of type GSPMemModel leaves it null.
            GSPMemTable LTable = (GSPMemTable)GSPEngine.Instance().CreateTempTable(ARows.Source != null ? ARows.Source.Name : "SQLResult", null, null);
            LTable.OwnerModel = AModel as GSPMemModel;
            // Own rows skip all column handling: each listed ID is looked up in the source, and
            // that record is added at the end, in list order.
            if (ARows.Own)
            {
                foreach (int LID in ARows.IDs) LTable.AddRecord(LTable.RecordCount, (GSPMemRecord)ARows.Source.FindByID(LID));
                return LTable;
            }
            int LIDColumn = -1;
            // Columns whose names the new table's schema already holds get no new field schema;
            // the ID column among them is remembered so its values can set record IDs.
            for (int c = 0; c < ARows.Columns.Count; c++)
            {
                GSPSqlColumn LColumn = ARows.Columns[c];
                if (LTable.TableSchema.FindFieldSchema(LColumn.Name) != null)
                {
                    if (string.Equals(LColumn.Name, "ID", StringComparison.OrdinalIgnoreCase)) LIDColumn = c;
                    continue;
                }
                TGSPExprType LType = LColumn.Type;
                // The declared column type wins. When it is Unknown the first non-null row value
                // decides, and a column of nulls only stays Unknown and becomes a text field.
                for (int r = 0; r < ARows.Rows.Count && LType == TGSPExprType.Unknown; r++) LType = TypeOfValue(GSPExprValues.Norm(ARows.Rows[r][c]));
                IGSPFieldSchema LField = LTable.TableSchema.FieldSchemas.Add(TGSPFieldKind.Normal);
                LField.FieldName = LColumn.Name;
                LField.DataType = DataTypeOf(LType);
                string LValue;
                int LPrecision;
                // Precision, IsIndexField and DigitType column properties are carried over when
                // present; a Precision that is not an integer is ignored, and DigitType is set
                // only when the field has extension property definitions.
                if (LColumn.Props.TryGetValue("Precision", out LValue) && int.TryParse(LValue, out LPrecision)) LField.Precision = LPrecision;
                if (LColumn.Props.TryGetValue("IsIndexField", out LValue)) LField.IsIndexField = string.Equals(LValue, "True", StringComparison.OrdinalIgnoreCase);
                if (LColumn.Props.TryGetValue("DigitType", out LValue) && LField.ExtPropDefs != null) LField.ExtPropDefs.AsString = "DigitType=" + LValue;
            }
            for (int r = 0; r < ARows.Rows.Count; r++)
            {
                object[] LRow = ARows.Rows[r];
                IGSPRecord LRecord = LTable.NewRecord();
                // IDs come from the ID column converted through double (12.0 gives 12); with no ID
                // column they come from the row set's IDs by position while these last. A row
                // whose ID cell is null gets no explicit ID.
                if (LIDColumn >= 0 && LRow[LIDColumn] != null) LRecord.ID = (int)GSPExprValues.ToDouble(LRow[LIDColumn]);
                else if (LIDColumn < 0 && r < ARows.IDs.Count) LRecord.ID = ARows.IDs[r];
                for (int c = 0; c < ARows.Columns.Count; c++)
                    if (c != LIDColumn && LRow[c] != null) SetField(LRecord, ARows.Columns[c].Name, LRow[c]);
                LTable.Append(LRecord);
            }
            return LTable;
        }

        /// <summary>True when ARecord lies under the record AID in the tree linked by its parent field AField.</summary>
        public static bool IsUnder(IGSPRecord ARecord, string AField, double AID)
        {
            // A record with no table cannot look up its parents, so it lies under nothing.
            if (ARecord.Table == null) return false;
            object LParent = FieldValue(ARecord, AField);
            // The walk starts at ARecord's parent, so a record is never under itself. Example:
            // record 7 has parent 3 and record 3 has parent 1; IsUnder(7, F, 1) sees 3, looks up
            // record 3, reads 1 and returns true.
            for (int i = 0; LParent != null && i < CMaxDepth; i++)
            {
                if (GSPExprValues.ToDouble(LParent) == AID) return true;
                // A parent ID that finds no record gives a null node; FieldValue then gives null
                // and the loop ends with false.
                IGSPRecord LNode = ARecord.Table.FindByID((int)GSPExprValues.ToDouble(LParent));
                LParent = FieldValue(LNode, AField);
            }
            return false;
        }

        /// <summary>True when the record AID lies under ARecord in the tree linked by the parent field AField.</summary>
        public static bool IsAbove(IGSPRecord ARecord, string AField, double AID)
        {
            if (ARecord.Table == null) return false;
            // This mirrors IsUnder: the walk starts from the record AID and climbs its parents
            // until one has ARecord's ID, so AID equal to ARecord's own ID is not counted.
            IGSPRecord LNode = ARecord.Table.FindByID((int)AID);
            object LParent = FieldValue(LNode, AField);
            for (int i = 0; LParent != null && i < CMaxDepth; i++)
            {
                if (GSPExprValues.ToDouble(LParent) == ARecord.ID) return true;
                LNode = ARecord.Table.FindByID((int)GSPExprValues.ToDouble(LParent));
                LParent = FieldValue(LNode, AField);
            }
            return false;
        }

        /// <summary>Table.CONST: a constant registered in <see cref="GSPExprEngine.Constants"/>, else the GEPSModelTypes
        /// field Table_CONST (for HZDW_LS.LX_GYJG also HZDW_LX_GYJG: the table name up to its first '_').</summary>
        public static object Constant(GSPExprEnv AEnv, string ATable, string AName)
        {
            object LValue;
            // A registered constant wins over the reflected fields.
            if (GSPExprEngine.Constants.TryGetValue(ATable + "." + AName, out LValue)) return GSPExprValues.Norm(LValue);
            // The constants type is looked up by name in this assembly; when it is absent no
            // reflected name is tried and the lookup ends in the error below.
            Type LTypes = typeof(GSPExprData).Assembly.GetType("Braletor.GEPS.Common.GEPSModelTypes");
            int LUnderscore = ATable.IndexOf('_');
            // Two candidate static fields are tried in order, ignoring case: ORDER_HEAD.KIND tries
            // ORDER_HEAD_KIND, then ORDER_KIND. A table name with no '_', or one starting with it,
            // has no second candidate.
            foreach (string LName in new[] { ATable + "_" + AName, LUnderscore > 0 ? ATable.Substring(0, LUnderscore) + "_" + AName : null })
            {
                System.Reflection.FieldInfo LField = LName == null || LTypes == null ? null
                    : LTypes.GetField(LName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase);
                if (LField != null) return GSPExprValues.Norm(LField.GetValue(null));
            }
            // A name that neither source knows is an error, not a null value.
            throw new GSPExprException(string.Format("Unknown constant {0}.{1}", ATable, AName));
        }
    }
}
