/*
 * Keeps one table row in memory and makes every read and write go through the table's schema. A
 * read of a field first runs any formula for it (a per-record one, else the schema's) and
 * otherwise returns the stored value; GSPMemField handles only forward to these record methods. A
 * write goes through SetFieldValue, which converts the value, lets before-update listeners change
 * or cancel it, stores it, logs it to the model, calls after-update listeners and then runs the
 * fill formulas. Foreign-key fields and the tree parent field are followed by name, up to master
 * records and down to detail records.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Braletor.GSP.Core
{
    /// <summary>A row of a table: typed values by field index, a formula per field where set.</summary>
    public class GSPMemRecord : IGSPRecord
    {
        /// <summary>
        /// Stored values by field index, sized to the field count when the record is made; an index
        /// past its end reads as null.
        /// </summary>
        private object[] FValues;
        /// <summary>
        /// Per-record formulas keyed by field index; created on first SetExpression, and they win
        /// over the schema's Expression.
        /// </summary>
        private Dictionary<int, string> FFormulas;
        /// <summary>
        /// Serves as ID only when the table has no field named by the primary key.
        /// </summary>
        private int FLocalID;

        public GSPMemRecord(GSPMemTable ATable)
        {
            OwnerTable = ATable;
            FValues = new object[ATable.TableSchema.FieldSchemas.Count];
        }

        public GSPMemTable OwnerTable { get; private set; }
        /// <summary>True while the record is in its table's list.</summary>
        public bool Attached { get; internal set; }
        public IGSPTable Table { get { return OwnerTable; } }
        public object Tag { get; set; }
        private GSPFieldSchemas Schemas { get { return OwnerTable.TableSchema.FieldSchemas; } }
        public int FieldCount { get { return Schemas.Count; } }

        public int ID
        {
            get
            {
                // LIndex is below 0 only when the schema has no fields or names a primary key it
                // lacks, since PrimaryKey otherwise returns an existing field.
                int LIndex = Schemas.IndexOf(OwnerTable.TableSchema.PrimaryKey);
                return LIndex < 0 ? FLocalID : GSPValue.ToInt(GetStored(LIndex));
            }
            set
            {
                int LIndex = Schemas.IndexOf(OwnerTable.TableSchema.PrimaryKey);
                if (LIndex < 0)
                    FLocalID = value;
                else
                    SetFieldValue(LIndex, value, false);
            }
        }

        /// <summary>Index of the field; throws a GSPException when the table has no such field.</summary>
        public int IndexOf(string AFieldName)
        {
            int LIndex = Schemas.IndexOf(AFieldName);
            if (LIndex < 0)
                throw new GSPException(string.Format("Field '{0}' not found in table '{1}'", AFieldName, OwnerTable.Name));
            return LIndex;
        }

        /// <summary>The raw stored value (a formula field computes it).</summary>
        public object GetStored(int AIndex)
        {
            // A formula takes priority over the stored value, so a formula field ignores FValues
            // entirely.
            string LExpr = GetFormula(AIndex);
            if (LExpr != null)
            {
                try
                {
                    return GSPValue.ToStored(GSPExprEngine.Evaluate(LExpr, new GSPExprContext(this, null, OwnerTable.Model)), Schemas.At(AIndex).DataType);
                }
                catch (Exception)
                {
                    // Any failure in evaluating or converting the formula reads as null rather
                    // than reaching the caller.
                    return null;
                }
            }
            return AIndex < FValues.Length ? FValues[AIndex] : null;
        }

        internal object GetData(int AIndex) { return AIndex < FValues.Length ? FValues[AIndex] : null; }

        /// <summary>Stores a value with no events and no logging (loading, undo, redo).</summary>
        internal void PutData(int AIndex, object AValue)
        {
            // Fields added to the schema after the record was made are reached here, so the array
            // is grown to the current field count first.
            if (AIndex >= FValues.Length)
                Array.Resize(ref FValues, Schemas.Count);
            FValues[AIndex] = AValue;
            // Tells the table about the change, passing whether the changed field is the primary
            // key.
            OwnerTable.Touch(ID_IsKey(AIndex));
        }

        private bool ID_IsKey(int AIndex) { return string.Equals(Schemas.At(AIndex).FieldName, OwnerTable.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase); }

        private string GetFormula(int AIndex)
        {
            // A record's own formula is looked up first; only then does the schema's Expression
            // apply, with an empty one meaning none.
            if (FFormulas != null && FFormulas.TryGetValue(AIndex, out string LExpr))
                return LExpr;
            string LSchemaExpr = Schemas.At(AIndex).Expression;
            return string.IsNullOrEmpty(LSchemaExpr) ? null : LSchemaExpr;
        }

        /// <summary>Sets a field the way the code does: converts, asks the before-update listeners, logs the change, tells the after-update listeners.</summary>
        public void SetFieldValue(int AIndex, object AValue, bool AIsExpr)
        {
            GSPFieldSchema LSchema = Schemas.At(AIndex);
            object LNew = GSPValue.ToStored(AValue, LSchema.DataType);
            object LOld = GetData(AIndex);
            // Returns early only when Same reports equal and both values are null or both are not,
            // so a change between null and a value always goes on.
            if (GSPValue.Same(LOld, LNew) && (LOld == null) == (LNew == null))
                return;
            GSPMemModel LModel = OwnerTable.Model as GSPMemModel;
            // Listeners run only for a record in its table, and only when neither the model nor
            // the table has events paused.
            bool LEvents = Attached && (LModel == null || !LModel.EventsPaused) && !OwnerTable.EventsPaused;
            if (LEvents)
            {
                GSPMemField LField = new GSPMemField(this, AIndex);
                // Each handler gets the value as left by the previous one; any handler that clears
                // LCanChange ends the whole update, so nothing is stored, logged or announced.
                foreach (IGSPBeforeUpdateFieldEvent LHandler in OwnerTable.TableSchema.BeforeUpdateEventList.For(LSchema.FieldName, AIsExpr))
                {
                    object LValue = LNew;
                    bool LCanChange = true;
                    LHandler.OnBeforeUpdateField(LField, ref LValue, AIsExpr, ref LCanChange);
                    if (!LCanChange)
                        return;
                    LNew = GSPValue.ToStored(LValue, LSchema.DataType);
                }
            }
            // The change is compared against LOld, read before the handlers ran, so a handler's
            // replacement value is stored even when it equals the old one.
            PutData(AIndex, LNew);
            // Logged whenever the record is attached to a model, even while events are paused,
            // with old and new values.
            if (Attached && LModel != null)
                LModel.Log(new GSPCommandItem(GSPChangeType.Update, this, -1, AIndex, LOld, LNew));
            if (LEvents)
            {
                GSPMemField LField = new GSPMemField(this, AIndex);
                foreach (IGSPAfterUpdateFieldEvent LHandler in OwnerTable.TableSchema.AfterUpdateEventList.For(LSchema.FieldName, AIsExpr))
                    LHandler.OnAfterUpdateField(LField, AIsExpr);
            }
            if (Attached && LModel != null)
                LModel.Notify(OwnerTable, this);
            // Runs the fill formulas against the field just changed; while the model pauses events
            // the record is collected in FSetWhilePaused instead, and a pause on the table alone
            // does neither.
            if (LEvents)
                Fill(AIndex);
            else if (Attached && LModel != null && LModel.EventsPaused)
                LModel.FSetWhilePaused.Add(this);
        }

        /// <summary>Fills each empty field whose schema gives a fill formula, once the formula has a value (after a field
        /// changed, and when the record goes into its table, AChanged -1). An amount (a float field) follows its formula:
        /// it is computed again when a field of the row the formula names changes.</summary>
        internal void Fill(int AChanged)
        {
            // Each filled value is written with SetFieldValue, which calls Fill again for that
            // field, so fill formulas that depend on one another cascade.
            for (int LIndex = 0; LIndex < Schemas.Count; LIndex++)
            {
                string LExpr = Schemas.At(LIndex).FillExpr;
                // AChanged is tested first so Schemas.At is never called with -1. The pattern
                // matches the field name only as a whole word not after a dot: with AChanged
                // naming Qty, "Qty*Price" follows, while "Item.Qty" and "QtyMax" do not.
                bool LFollow = !string.IsNullOrEmpty(LExpr) && AChanged >= 0 && Schemas.At(LIndex).DataType == TGSPDataType.dtFloat
                    && Regex.IsMatch(LExpr, @"(?<![\w.])" + Regex.Escape(Schemas.At(AChanged).FieldName) + @"(?!\w)", RegexOptions.IgnoreCase);
                if (!string.IsNullOrEmpty(LExpr) && (GetData(LIndex) == null || LFollow))
                {
                    // Unlike GetStored, an error from the formula is not caught here and reaches
                    // the caller.
                    object LValue = GSPValue.ToStored(GSPExprEngine.Evaluate(LExpr, new GSPExprContext(this, null, OwnerTable.Model)), Schemas.At(LIndex).DataType);
                    // A following amount is written even when its formula yields null, which
                    // clears it; an empty field is only filled with a value.
                    if (LValue != null || LFollow)
                        SetFieldValue(LIndex, LValue, false);
                }
            }
        }

        /// <summary>
        /// The string indexer throws for an unknown name; FindField returns null instead.
        /// </summary>
        public IGSPField this[int AIndex] { get { return new GSPMemField(this, AIndex); } }
        public IGSPField this[string AFieldName] { get { return new GSPMemField(this, IndexOf(AFieldName)); } }

        public IGSPField FindField(string AFieldName)
        {
            int LIndex = Schemas.IndexOf(AFieldName);
            return LIndex < 0 ? null : new GSPMemField(this, LIndex);
        }

        public IGSPField GetFieldByName(string AFieldName) { return this[AFieldName]; }
        public IGSPField GetFields(int AIndex) { return new GSPMemField(this, AIndex); }

        public IGSPField[] GetFields()
        {
            IGSPField[] LResult = new IGSPField[FieldCount];
            for (int LIndex = 0; LIndex < LResult.Length; LIndex++)
                LResult[LIndex] = new GSPMemField(this, LIndex);
            return LResult;
        }

        /// <summary>
        /// GetIsNull sees formula results, while GetDataIsNull looks only at the stored value.
        /// </summary>
        public bool GetIsNull(string AFieldName) { return GetStored(IndexOf(AFieldName)) == null; }
        public bool GetDataIsNull(string AFieldName) { return GetData(IndexOf(AFieldName)) == null; }
        public int GetAsInteger(string AFieldName) { return GSPValue.ToInt(GetStored(IndexOf(AFieldName))); }
        public double GetAsFloat(string AFieldName) { return GSPValue.ToFloat(GetStored(IndexOf(AFieldName))); }
        public bool GetAsBoolean(string AFieldName) { return GSPValue.ToBool(GetStored(IndexOf(AFieldName))); }
        public object GetValue(string AFieldName) { return GetStored(IndexOf(AFieldName)); }
        public object GetValueOf(int AIndex) { return GetStored(AIndex); }
        public bool GetIsNullOf(int AIndex) { return GetStored(AIndex) == null; }

        public string GetAsString(string AFieldName)
        {
            int LIndex = IndexOf(AFieldName);
            return GSPValue.ToText(GetStored(LIndex), Schemas.At(LIndex).DataType);
        }

        public void SetIsNull(string AFieldName, bool AIsNull)
        {
            // Passing false does nothing; a field is only cleared here, never given a value.
            if (AIsNull)
                SetFieldValue(IndexOf(AFieldName), null, false);
        }

        public void SetDataIsNull(string AFieldName, bool AIsNull) { SetIsNull(AFieldName, AIsNull); }
        public void SetAsInteger(string AFieldName, int AValue) { SetFieldValue(IndexOf(AFieldName), AValue, false); }
        public void SetAsFloat(string AFieldName, double AValue) { SetFieldValue(IndexOf(AFieldName), AValue, false); }
        public void SetAsString(string AFieldName, string AValue) { SetFieldValue(IndexOf(AFieldName), AValue, false); }
        public void SetAsBoolean(string AFieldName, bool AValue) { SetFieldValue(IndexOf(AFieldName), AValue, false); }
        public void SetValue(string AFieldName, object AValue) { SetFieldValue(IndexOf(AFieldName), AValue, false); }

        /// <summary>
        /// Sets or, for an empty text, removes the record's own formula; this stores nothing and
        /// fires no listeners or logging, and after a removal the schema's Expression applies
        /// again.
        /// </summary>
        public void SetExpression(string AFieldName, string AExpr)
        {
            int LIndex = IndexOf(AFieldName);
            if (FFormulas == null)
                FFormulas = new Dictionary<int, string>();
            if (string.IsNullOrEmpty(AExpr))
                FFormulas.Remove(LIndex);
            else
                FFormulas[LIndex] = AExpr;
        }

        public IGEPData EvalExpr(string AExpr)
        {
            return new GSPData(GSPExprEngine.Evaluate(AExpr, new GSPExprContext(this, null, OwnerTable.Model)));
        }

        /// <summary>The table a foreign-key field points to: its MasterTableName, the table itself for the tree parent field, else the field name less "ID".</summary>
        internal GSPMemTable MasterTableOf(int AIndex)
        {
            GSPFieldSchema LSchema = Schemas.At(AIndex);
            string LName = LSchema.MasterTableName;
            if (string.IsNullOrEmpty(LName))
            {
                string LField = LSchema.FieldName;
                if (string.Equals(LField, OwnerTable.TableSchema.ParentKey, StringComparison.OrdinalIgnoreCase) || string.Equals(LField, "PID", StringComparison.OrdinalIgnoreCase))
                    return OwnerTable;
                if (LField.Length > 2 && LField.EndsWith("ID", StringComparison.OrdinalIgnoreCase))
                    LName = LField.Substring(0, LField.Length - 2);
            }
            if (string.IsNullOrEmpty(LName))
                return null;
            // The record's own table is returned without asking the model.
            if (string.Equals(LName, OwnerTable.Name, StringComparison.OrdinalIgnoreCase))
                return OwnerTable;
            return OwnerTable.Model == null ? null : OwnerTable.Model.FindTable(LName) as GSPMemTable;
        }

        internal IGSPRecord MasterRecordOf(int AIndex)
        {
            // An empty key means no master record; otherwise the key is read as an integer ID and
            // looked up in the master table.
            object LKey = GetStored(AIndex);
            if (LKey == null)
                return null;
            GSPMemTable LMaster = MasterTableOf(AIndex);
            return LMaster == null ? null : LMaster.FindByID(GSPValue.ToInt(LKey));
        }

        /// <summary>
        /// Each dot-separated step names a foreign-key field of the record reached so far, as in
        /// "OrderID.CustomerID"; a leading '~' and empty steps are skipped, so an empty or null
        /// path returns this record. An unknown field name throws, and an empty link anywhere
        /// returns null.
        /// </summary>
        public IGSPRecord GetMasterRecord(string APath)
        {
            GSPMemRecord LRecord = this;
            foreach (string LStep in (APath ?? "").Split('.'))
            {
                string LName = LStep.Trim().TrimStart('~');
                if (LName.Length == 0)
                    continue;
                LRecord = LRecord.MasterRecordOf(LRecord.IndexOf(LName)) as GSPMemRecord;
                if (LRecord == null)
                    return null;
            }
            return LRecord;
        }

        public IGSPRecordList GetDetailRecords(string ATableName, string APath = "", bool ARecursive = false)
        {
            GSPRecordList LResult = new GSPRecordList();
            // With no model the record's own table is used, whatever name is given.
            GSPMemTable LDetail = string.Equals(ATableName, OwnerTable.Name, StringComparison.OrdinalIgnoreCase) || OwnerTable.Model == null
                ? OwnerTable : OwnerTable.Model.FindTable(ATableName) as GSPMemTable;
            if (LDetail == null)
                return LResult;
            string LKey = (APath ?? "").Trim().TrimStart('~');
            if (LKey == "")
            {
                IGSPForeignKeyFieldSchema LFK = LDetail.TableSchema.FindForeignKey(OwnerTable.Name);
                // The link field defaults to the detail table's foreign key to this table (the
                // parent field when it is this table), else "PID" for this table, else this
                // table's primary-key name.
                LKey = LFK != null ? LFK.FieldName : LDetail == OwnerTable ? "PID" : OwnerTable.TableSchema.PrimaryKey;
            }
            int LIndex = LDetail.TableSchema.FieldSchemas.IndexOf(LKey);
            if (LIndex < 0)
                return LResult;
            CollectDetails(LDetail, LIndex, ID, ARecursive, LResult);
            return LResult;
        }

        /// <summary>
        /// Collects every record of ADetail whose field AIndex holds AID; with ARecursive it goes
        /// on depth-first with each found record's ID, which follows a tree down through its
        /// descendants. The Contains check keeps each record once and stops a cycle in the links
        /// from recursing forever.
        /// </summary>
        private static void CollectDetails(GSPMemTable ADetail, int AIndex, int AID, bool ARecursive, GSPRecordList AResult)
        {
            foreach (GSPMemRecord LRecord in ADetail.RecordArray())
            {
                object LKey = LRecord.GetStored(AIndex);
                if (LKey == null || GSPValue.ToInt(LKey) != AID || AResult.Contains(LRecord))
                    continue;
                AResult.Add(LRecord);
                if (ARecursive)
                    CollectDetails(ADetail, AIndex, LRecord.ID, true, AResult);
            }
        }

        /// <summary>
        /// True when any table pointing at this one has a record linked to it, or, in a tree table,
        /// when this record has a child.
        /// </summary>
        public bool HasDetailRecord(bool ARecursive = false)
        {
            foreach (IGSPForeignKeyFieldSchema LFK in OwnerTable.TableSchema.DirectDetailTableForeignKeys)
                if (GetDetailRecords(LFK.TableSchema.Name, LFK.FieldName).Count > 0)
                    return true;
            return OwnerTable.TableSchema.ParentKey != "" && !IsLeaf();
        }

        private string ParentField(string AParentField)
        {
            // An explicit field wins, then the schema's ParentKey, then "PID".
            return string.IsNullOrEmpty(AParentField) ? (OwnerTable.TableSchema.ParentKey != "" ? OwnerTable.TableSchema.ParentKey : "PID") : AParentField;
        }

        /// <summary>Depth of the record in its tree: 1 for a root, 2 for its children ...; 0 when the table has no parent field.</summary>
        public int Level(string AParentField = "")
        {
            string LField = ParentField(AParentField);
            if (Schemas.IndexOf(LField) < 0)
                return 0;
            int LLevel = 1;
            IGSPRecord LRecord = this;
            // Each step reads the parent ID and looks it up in the same table; the walk ends at an
            // empty parent field or a parent not found, and stops at 1000 so a cycle in the links
            // cannot loop forever.
            while ((LRecord = LRecord.GetIsNull(LField) ? null : OwnerTable.FindByID(LRecord.GetAsInteger(LField))) != null && LLevel < 1000)
                LLevel++;
            return LLevel;
        }

        public bool IsLeaf(string AParentField = "")
        {
            string LField = ParentField(AParentField);
            // With no parent field every record counts as a leaf.
            return Schemas.IndexOf(LField) < 0 || GetDetailRecords(OwnerTable.Name, LField).Count == 0;
        }

        public bool IsAlone()
        {
            string LField = ParentField("");
            // Without a tree the record is alone when the table holds at most one record;
            // otherwise it is alone when no other record has the same parent value.
            if (Schemas.IndexOf(LField) < 0)
                return OwnerTable.RecordCount <= 1;
            object LParent = GetStored(IndexOf(LField));
            foreach (GSPMemRecord LRecord in OwnerTable.RecordArray())
                if (LRecord != this && GSPValue.Same(LRecord.GetStored(IndexOf(LField)), LParent))
                    return false;
            return true;
        }

        public void Delete() { OwnerTable.Remove(this); }

        public override string ToString() { return OwnerTable.Name + "#" + ID; }
    }

    /// <summary>One field of a record (a light handle; values live in the record).</summary>
    public class GSPMemField : IGSPField
    {
        private readonly GSPMemRecord FRecord;
        private readonly int FIndex;

        public GSPMemField(GSPMemRecord ARecord, int AIndex)
        {
            FRecord = ARecord;
            FIndex = AIndex;
        }

        private GSPFieldSchema Schema { get { return FRecord.OwnerTable.TableSchema.FieldSchemas.At(FIndex); } }
        private object Stored { get { return FRecord.GetStored(FIndex); } }
        public IGSPRecord Record { get { return FRecord; } }
        public IGSPRecord Owner { get { return FRecord; } }
        public string FieldName { get { return Schema.FieldName; } }
        public IGSPFieldSchema FieldSchema { get { return Schema; } }
        public TGSPDataType DataType { get { return Schema.DataType; } }
        public TGSPFieldKind FieldKind { get { return Schema.FieldKind; } }
        public bool Readonly { get { return Schema.Readonly; } }
        /// <summary>
        /// Looks at the stored value only, while IsNull also sees a formula's result.
        /// </summary>
        public bool DataIsNull { get { return FRecord.GetData(FIndex) == null; } }
        public IGSPRecord MasterRecord { get { return FRecord.MasterRecordOf(FIndex); } }

        public bool IsNull
        {
            get { return Stored == null; }
            set { if (value) Set(null); }
        }

        public int AsInteger { get { return GSPValue.ToInt(Stored); } set { Set(value); } }
        public double AsFloat { get { return GSPValue.ToFloat(Stored); } set { Set(value); } }
        public string AsString { get { return GSPValue.ToText(Stored, DataType); } set { Set(value); } }
        public bool AsBoolean { get { return GSPValue.ToBool(Stored); } set { Set(value); } }
        /// <summary>
        /// Dates are kept as OLE Automation dates, the double that DateTime.FromOADate and ToOADate
        /// convert.
        /// </summary>
        public DateTime AsDateTime { get { return DateTime.FromOADate(AsFloat); } set { Set(value.ToOADate()); } }
        public object AsVariant { get { return Stored; } set { Set(value); } }
        public object Value { get { return Stored; } set { Set(value); } }

        private void Set(object AValue) { FRecord.SetFieldValue(FIndex, AValue, false); }

        public void SetAsVariant(object AValue) { Set(AValue); }

        public void Assign(IGSPField ASource) { Set(ASource == null ? null : ASource.AsVariant); }

        public TGSPCompareResult Compare(object AValue)
        {
            // The argument is first converted to the field's data type so both sides compare as
            // the same kind of value.
            int LResult = GSPValue.Compare(Stored, GSPValue.ToStored(AValue, DataType));
            return LResult < 0 ? TGSPCompareResult.crLess : LResult > 0 ? TGSPCompareResult.crGreater : TGSPCompareResult.crEqual;
        }

        /// <summary>
        /// Two handles are equal when they point at the same record object and the same field
        /// index.
        /// </summary>
        public override bool Equals(object AObj) { return AObj is GSPMemField LF && LF.FRecord == FRecord && LF.FIndex == FIndex; }
        public override int GetHashCode() { return FRecord.GetHashCode() ^ FIndex; }
        public override string ToString() { return AsString; }
    }
}
