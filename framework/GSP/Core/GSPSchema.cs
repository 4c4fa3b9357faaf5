/*
 * Describes tables: each table schema owns an ordered list of field schemas, a primary key, an
 * optional tree parent field and the lists of record and field listeners. Field names are looked
 * up without regard to case, and a field becomes a foreign key by naming its master table, which
 * the schema uses to find the foreign key to a given table or every field in the model that points
 * at this table. GSPFieldEventList keeps field listeners with the fields they watch, and its For
 * method picks the ones a given update must reach.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>Schema of a field; a foreign key when MasterTableName is set.</summary>
    public class GSPFieldSchema : IGSPForeignKeyFieldSchema
    {
        private GSPExtPropDefs FExtPropDefs;

        public GSPFieldSchema(GSPTableSchema ATableSchema, string AFieldName, TGSPDataType ADataType)
        {
            TableSchema = ATableSchema;
            FieldName = AFieldName;
            DataType = ADataType;
        }

        public IGSPTableSchema TableSchema { get; private set; }
        public string FieldName { get; set; }
        public string DisplayName { get; set; }
        public TGSPDataType DataType { get; set; }
        public TGSPFieldKind FieldKind { get; set; }
        public string DefaultExpr { get; set; }
        public string Expression { get; set; }
        /// <summary>Formula a stored field is filled from while it is empty, after each change to its record.</summary>
        public string FillExpr { get; set; }
        public int Precision { get; set; }
        public int Size { get; set; }
        public bool Required { get; set; }
        public bool IsIndexField { get; set; }
        public bool Readonly { get; set; }
        public string MasterTableName { get; set; }
        /// <summary>The record goes with the master record it points to (a detail record it owns).</summary>
        public bool CascadeDelete { get; set; }
        /// <summary>
        /// Found by name, so with two fields of the same name both report the first one's index.
        /// </summary>
        public int Index { get { return ((GSPTableSchema)TableSchema).FieldSchemas.IndexOf(FieldName); } }
        /// <summary>
        /// The definitions are created on first access.
        /// </summary>
        public GSPExtPropDefs ExtPropDefs { get { return FExtPropDefs ?? (FExtPropDefs = new GSPExtPropDefs()); } }
    }

    /// <summary>The fields of a table schema; names are case-insensitive.</summary>
    public class GSPFieldSchemas : IGSPFieldSchemas
    {
        private readonly GSPTableSchema FOwner;
        private readonly List<GSPFieldSchema> FItems = new List<GSPFieldSchema>();

        public GSPFieldSchemas(GSPTableSchema AOwner) { FOwner = AOwner; }

        public int Count { get { return FItems.Count; } }
        public IGSPFieldSchema this[int AIndex] { get { return FItems[AIndex]; } }
        internal GSPFieldSchema At(int AIndex) { return FItems[AIndex]; }

        public IGSPFieldSchema Find(string AFieldName)
        {
            int LIndex = IndexOf(AFieldName);
            return LIndex < 0 ? null : FItems[LIndex];
        }

        public int IndexOf(string AFieldName)
        {
            // A null name matches no field; otherwise the first field whose name matches, ignoring
            // case, wins.
            if (AFieldName == null)
                return -1;
            for (int LIndex = 0; LIndex < FItems.Count; LIndex++)
                if (string.Equals(FItems[LIndex].FieldName, AFieldName, StringComparison.OrdinalIgnoreCase))
                    return LIndex;
            return -1;
        }

        public IGSPFieldSchema Add() { return Add(TGSPFieldKind.Normal); }

        public IGSPFieldSchema Add(TGSPFieldKind AKind)
        {
            // The new field has an empty name and string type until the caller sets them.
            GSPFieldSchema LSchema = new GSPFieldSchema(FOwner, "", TGSPDataType.dtString) { FieldKind = AKind };
            FItems.Add(LSchema);
            return LSchema;
        }

        internal GSPFieldSchema Add(GSPFieldSchema ASchema)
        {
            FItems.Add(ASchema);
            return ASchema;
        }

        public IEnumerator<IGSPFieldSchema> GetEnumerator() { return FItems.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return FItems.GetEnumerator(); }
    }

    /// <summary>Schema of a table: fields, primary key, tree parent field and the listeners of its records.</summary>
    public class GSPTableSchema : IGSPTableSchema, IGSPFieldEventContainer, IGSPRecordEventContainer
    {
        private string FPrimaryKey;

        public GSPTableSchema(string AName)
        {
            Name = AName;
            FieldSchemas = new GSPFieldSchemas(this);
            AfterUpdateEventList = new GSPFieldEventList<IGSPAfterUpdateFieldEvent>();
            BeforeUpdateEventList = new GSPFieldEventList<IGSPBeforeUpdateFieldEvent>();
            BeforeInsertEventList = new List<IGSPBeforeInsertRecordEvent>();
            AfterInsertEventList = new List<IGSPAfterInsertRecordEvent>();
            BeforeDeleteEventList = new List<IGSPBeforeDeleteRecordEvent>();
            AfterDeleteEventList = new List<IGSPAfterDeleteRecordEvent>();
            // An empty ParentKey means the table has no tree parent field; the rest of the code
            // tests for "".
            ParentKey = "";
        }

        /// <summary>The table using this schema (set when the table is made).</summary>
        public GSPMemTable Table { get; internal set; }
        public string Name { get; set; }
        /// <summary>Primary-key field; default: a field named "ID", else the first field.</summary>
        public string PrimaryKey
        {
            get
            {
                if (!string.IsNullOrEmpty(FPrimaryKey))
                    return FPrimaryKey;
                // With no explicit key the default is "ID" when such a field exists or there are
                // no fields at all; for fields Code and Name it is "Code".
                if (FieldSchemas.IndexOf("ID") >= 0 || FieldSchemas.Count == 0)
                    return "ID";
                return FieldSchemas[0].FieldName;
            }
            set { FPrimaryKey = value; }
        }
        public string ParentKey { get; set; }
        public GSPFieldSchemas FieldSchemas { get; private set; }
        IGSPFieldSchemas IGSPTableSchema.FieldSchemas { get { return FieldSchemas; } }
        public IGSPFieldEventContainer FieldEventContainer { get { return this; } }
        public IGSPRecordEventContainer RecordEventContainer { get { return this; } }
        public GSPFieldEventList<IGSPAfterUpdateFieldEvent> AfterUpdateEventList { get; private set; }
        public GSPFieldEventList<IGSPBeforeUpdateFieldEvent> BeforeUpdateEventList { get; private set; }
        IGSPFieldEventList<IGSPAfterUpdateFieldEvent> IGSPFieldEventContainer.AfterUpdateEventList { get { return AfterUpdateEventList; } }
        IGSPFieldEventList<IGSPBeforeUpdateFieldEvent> IGSPFieldEventContainer.BeforeUpdateEventList { get { return BeforeUpdateEventList; } }
        public IList<IGSPBeforeInsertRecordEvent> BeforeInsertEventList { get; private set; }
        public IList<IGSPAfterInsertRecordEvent> AfterInsertEventList { get; private set; }
        public IList<IGSPBeforeDeleteRecordEvent> BeforeDeleteEventList { get; private set; }
        public IList<IGSPAfterDeleteRecordEvent> AfterDeleteEventList { get; private set; }

        /// <summary>Adds a field; AMasterTableName makes it a foreign key to that table.</summary>
        public GSPFieldSchema AddField(string AFieldName, TGSPDataType ADataType, string AMasterTableName = null)
        {
            GSPFieldSchema LSchema = new GSPFieldSchema(this, AFieldName, ADataType) { MasterTableName = AMasterTableName };
            // Only a non-empty master table name makes the field a foreign key; otherwise it keeps
            // the default kind.
            if (!string.IsNullOrEmpty(AMasterTableName))
                LSchema.FieldKind = TGSPFieldKind.ForeignKey;
            return FieldSchemas.Add(LSchema);
        }

        public IGSPFieldSchema FindFieldSchema(string AFieldName) { return FieldSchemas.Find(AFieldName); }

        public IGSPForeignKeyFieldSchema FindForeignKey(string AMasterTableName)
        {
            // Only the part after the last dot is compared: "Sales.Customer" becomes "Customer",
            // and a name with no dot is kept whole because LastIndexOf gives -1.
            AMasterTableName = AMasterTableName.Substring(AMasterTableName.LastIndexOf('.') + 1); // a full name: Database.Table
            // The first field naming that master table wins.
            foreach (GSPFieldSchema LSchema in FieldSchemas)
                if (string.Equals(LSchema.MasterTableName, AMasterTableName, StringComparison.OrdinalIgnoreCase))
                    return LSchema;
            // A table asked for a foreign key to itself falls back to its tree parent field when
            // it has one.
            if (string.Equals(AMasterTableName, Name, StringComparison.OrdinalIgnoreCase) && ParentKey != "")
                return (IGSPForeignKeyFieldSchema)FieldSchemas.Find(ParentKey);
            return null;
        }

        public IList<IGSPForeignKeyFieldSchema> DirectDetailTableForeignKeys
        {
            get
            {
                List<IGSPForeignKeyFieldSchema> LResult = new List<IGSPForeignKeyFieldSchema>();
                // A schema not yet tied to a table in a model has no detail tables.
                if (Table == null || Table.Model == null)
                    return LResult;
                // Every table of the model is scanned, this one included, so a field pointing back
                // at its own table is also listed.
                foreach (GSPMemTable LTable in ((GSPMemModel)Table.Model).AllTables())
                    foreach (GSPFieldSchema LSchema in LTable.TableSchema.FieldSchemas)
                        if (string.Equals(LSchema.MasterTableName, Name, StringComparison.OrdinalIgnoreCase))
                            LResult.Add(LSchema);
                return LResult;
            }
        }
    }

    /// <summary>Field listeners, each with the fields it listens to (empty: all) and whether formula updates reach it.</summary>
    public class GSPFieldEventList<T> : IGSPFieldEventList<T>
    {
        internal class Entry
        {
            /// <summary>
            /// Listener entry: the handler, the field names it watches (empty: every field) and
            /// whether formula updates reach it.
            /// </summary>
            public T Handler;
            public string[] Fields;
            public bool OnExpr;
        }

        internal readonly List<Entry> Entries = new List<Entry>();

        public void Attach(T AHandler, string AFieldNames, bool AIsExprUpdate)
        {
            // Names may be split by ';' or ',' and are trimmed; empty parts are dropped, so null
            // or "" gives an empty list and so the handler watches every field.
            string[] LFields = (AFieldNames ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int LIndex = 0; LIndex < LFields.Length; LIndex++)
                LFields[LIndex] = LFields[LIndex].Trim();
            Entries.Add(new Entry { Handler = AHandler, Fields = LFields, OnExpr = AIsExprUpdate });
        }

        /// <summary>Removes the handler for the given fields ("" or null: every attachment of it).</summary>
        public void Detach(T AHandler, string AFieldNames)
        {
            // The names are rejoined with ';' and stripped of spaces, then compared with the
            // entry's joined names ignoring case, so the order must match: "A, B" removes an entry
            // attached as "A;B" but not one attached as "B;A".
            string LFields = string.Join(";", (AFieldNames ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)).Replace(" ", "");
            Entries.RemoveAll(LE => Equals(LE.Handler, AHandler)
                && (LFields == "" || string.Equals(string.Join(";", LE.Fields), LFields, StringComparison.OrdinalIgnoreCase)));
        }

        public void Detach(T AHandler) { Detach(AHandler, null); }

        public bool Exist(T AHandler) { return Entries.Exists(LE => Equals(LE.Handler, AHandler)); }

        /// <summary>
        /// Returns a new list, so handlers that attach or detach while the caller loops over it do
        /// not disturb the loop.
        /// </summary>
        internal List<T> For(string AFieldName, bool AIsExpr)
        {
            List<T> LResult = new List<T>();
            foreach (Entry LEntry in Entries.ToArray())
                if ((!AIsExpr || LEntry.OnExpr) && (LEntry.Fields.Length == 0
                    || Array.Exists(LEntry.Fields, LF => string.Equals(LF, AFieldName, StringComparison.OrdinalIgnoreCase))))
                    LResult.Add(LEntry.Handler);
            return LResult;
        }
    }
}
