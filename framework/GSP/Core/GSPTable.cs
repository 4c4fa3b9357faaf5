/*
 * Keeps records in memory as ordered lists and lets callers search, filter, sort and create them.
 * An abstract base builds every operation on the ordered list a subclass returns from RecordArray.
 * A table owns its list and adds and removes records through before- and after-handlers, then logs
 * each change to its model, bumps version counters and sends a notification. A view filters the
 * table's list lazily and caches the result until the model's version (or the table's, with no
 * model) moves. The shared static Stamp orders view creation against inserts, so a view made
 * before an insert hides the new record while that record's after-insert handlers run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Braletor.GSP.Core
{
    /// <summary>What tables and views share: search, lists, views, sorting, adding records.</summary>
    public abstract class GSPMemRecordSet : IGSPRecordSet
    {
        public abstract IGSPTable Table { get; }
        /// <summary>
        /// Table must be a GSPMemTable here and in the other casts below, or an
        /// InvalidCastException follows.
        /// </summary>
        public IGSPModel Model { get { return ((GSPMemTable)Table).OwnerModel; } }
        /// <summary>The records in order.</summary>
        public abstract IList<GSPMemRecord> RecordArray();
        /// <summary>
        /// Each of these members calls RecordArray again; on a view that call checks the version
        /// and may re-filter.
        /// </summary>
        public int RecordCount { get { return RecordArray().Count; } }
        public IGSPRecord this[int AIndex] { get { return RecordArray()[AIndex]; } }
        public IGSPRecord GetRecords(int AIndex) { return RecordArray()[AIndex]; }
        /// <summary>
        /// A record of another implementation is never searched for and reads as absent (-1).
        /// </summary>
        public int IndexOf(IGSPRecord ARecord) { return ARecord is GSPMemRecord LRecord ? RecordArray().IndexOf(LRecord) : -1; }

        /// <summary>
        /// Expressions run against the given record (null for set-level expressions), with Table
        /// set so field names resolve in this set's table.
        /// </summary>
        internal GSPExprContext Context(IGSPRecord ARecord) { return new GSPExprContext(ARecord, null, Model) { Table = Table }; }

        /// <summary>
        /// Returns the first record in RecordArray order whose named fields all equal the values
        /// given by position, or null; with no field names the first record (if any) matches.
        /// </summary>
        public IGSPRecord Locate(string AFieldNames, params object[] AValues)
        {
            string[] LNames = (AFieldNames ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // With several names, a single array argument is spread over them: a double[] {1, 2}
            // for "A;B" becomes the values 1.0 and 2.0; with one name the array stays one value.
            if (AValues != null && AValues.Length == 1 && AValues[0] is Array LInner && LNames.Length > 1) // also a double[] of values
                AValues = LInner.Cast<object>().ToArray();
            GSPFieldSchemas LSchemas = ((GSPMemTable)Table).TableSchema.FieldSchemas;
            int[] LIndexes = new int[LNames.Length];
            for (int LIndex = 0; LIndex < LNames.Length; LIndex++)
            {
                // An unknown field throws before any record is scanned.
                LIndexes[LIndex] = LSchemas.IndexOf(LNames[LIndex].Trim());
                if (LIndexes[LIndex] < 0)
                    throw new GSPException(string.Format("Field '{0}' not found in table '{1}'", LNames[LIndex].Trim(), Table.Name));
            }
            foreach (GSPMemRecord LRecord in RecordArray())
            {
                bool LMatch = true;
                for (int LIndex = 0; LIndex < LIndexes.Length && LMatch; LIndex++)
                {
                    // Fields past the given values are compared with null, so Locate("A;B", 5)
                    // also needs B empty.
                    object LValue = AValues != null && LIndex < AValues.Length ? AValues[LIndex] : null;
                    // The wanted value is converted to the field's stored form so both sides
                    // compare alike; a null stored value and "" also count as equal.
                    object LStored = LRecord.GetStored(LIndexes[LIndex]), LWanted = GSPValue.ToStored(LValue, LSchemas.At(LIndexes[LIndex]).DataType);
                    // an empty text field reads as '' (GetAsString), as in expressions: GEPSLSJXJSDMXBuilder finds its row of no 工作内容 by ''
                    LMatch = GSPValue.Same(LStored, LWanted) || (LStored ?? LWanted) as string == "" && (LWanted ?? LStored) as string == "";
                }
                // The first match wins, so duplicate keys give the earliest record.
                if (LMatch)
                    return LRecord;
            }
            return null;
        }

        /// <summary>
        /// Scans from AStart (a negative start counts as 0) and returns the first record the filter
        /// holds for; pass a found index plus one to find the next.
        /// </summary>
        public IGSPRecord LocateEx(string AFilter, int AStart = 0)
        {
            IList<GSPMemRecord> LRecords = RecordArray();
            for (int LIndex = Math.Max(0, AStart); LIndex < LRecords.Count; LIndex++)
                if (GSPExprEngine.EvaluateBool(AFilter, Context(LRecords[LIndex])))
                    return LRecords[LIndex];
            return null;
        }

        /// <summary>
        /// The position argument is not used: the search always starts at the first record.
        /// </summary>
        public IGSPRecord LocateEx(string AFilter, ALocatePosition APosition) { return LocateEx(AFilter, 0); }

        /// <summary>The records for which the filter and the filter event hold.</summary>
        internal List<GSPMemRecord> Select(IEnumerable<GSPMemRecord> ARecords, string AFilter, GSPFilterRecordEvent AFilterEvent)
        {
            // An empty filter lets every record pass; the filter event runs only for records the
            // filter let through, and the input order is kept.
            List<GSPMemRecord> LResult = new List<GSPMemRecord>();
            foreach (GSPMemRecord LRecord in ARecords)
                if ((string.IsNullOrEmpty(AFilter) || GSPExprEngine.EvaluateBool(AFilter, Context(LRecord)))
                    && (AFilterEvent == null || AFilterEvent(LRecord)))
                    LResult.Add(LRecord);
            return LResult;
        }

        public IGSPRecordList CreateRecordList() { return new GSPRecordList(RecordArray()); }

        public IGSPRecordList CreateRecordList(string AFilter, GSPFilterRecordEvent AFilterEvent = null)
        {
            // The filter runs once, into a new list that doesn't follow later changes of the
            // table.
            return new GSPRecordList(Select(RecordArray(), AFilter, AFilterEvent));
        }

        public IGSPView CreateView(string AFilter, GSPFilterRecordEvent AFilterEvent = null)
        {
            // The view covers the whole table with AFilter alone, even when called on a view, and
            // re-filters when data changes.
            return new GSPMemView((GSPMemTable)Table, AFilter, AFilterEvent, null);
        }

        public IGSPView CreateStaticView(string AFilter, GSPFilterRecordEvent AFilterEvent = null)
        {
            // The records are chosen now, from this set's records; later the view only drops
            // records that left the table, and new records never join it.
            return new GSPMemView((GSPMemTable)Table, AFilter, AFilterEvent, Select(RecordArray(), AFilter, AFilterEvent));
        }

        /// <summary>Orders records by "F", "F1;F2", "F desc", "_SeqNo" or "@Tag" (the record's Tag).</summary>
        internal static void SortList(List<GSPMemRecord> ARecords, string ASortFields)
        {
            List<KeyValuePair<string, bool>> LKeys = new List<KeyValuePair<string, bool>>();
            // Parts split on ';' or ','; in each, the first word is the key and a second word
            // "desc" (any case) makes it descending, e.g. "Code desc, @Tag" gives (Code,
            // descending), (@Tag, ascending).
            foreach (string LPart in (ASortFields ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] LWords = LPart.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                LKeys.Add(new KeyValuePair<string, bool>(LWords[0], LWords.Length > 1 && LWords[1].Equals("desc", StringComparison.OrdinalIgnoreCase)));
            }
            // An empty or blank spec leaves the order as it is.
            if (LKeys.Count == 0)
                return;
            // List.Sort is not stable, so ties on every key fall back to the records' positions in
            // this copy, keeping equal records in their old order.
            List<GSPMemRecord> LOriginal = new List<GSPMemRecord>(ARecords);
            ARecords.Sort((LA, LB) =>
            {
                foreach (KeyValuePair<string, bool> LKey in LKeys)
                {
                    // The first key that differs decides; a descending key flips its result.
                    int LResult = GSPValue.Compare(SortValue(LA, LKey.Key), SortValue(LB, LKey.Key));
                    if (LResult != 0)
                        return LKey.Value ? -LResult : LResult;
                }
                return LOriginal.IndexOf(LA).CompareTo(LOriginal.IndexOf(LB));
            });
        }

        private static object SortValue(GSPMemRecord ARecord, string AKey)
        {
            // "@Tag" is matched in any case and sorts by the record's Tag, not by a field.
            if (AKey.Equals("@Tag", StringComparison.OrdinalIgnoreCase))
                return ARecord.Tag;
            // A key that is no field gives null for every record, so it ties everywhere and leaves
            // the order to the other keys.
            int LIndex = ARecord.OwnerTable.TableSchema.FieldSchemas.IndexOf(AKey);
            return LIndex < 0 ? null : ARecord.GetStored(LIndex);
        }

        public abstract void Sort(string ASortFields);

        /// <summary>
        /// The record is detached: it joins the table only through Append or Insert.
        /// </summary>
        public virtual IGSPRecord NewRecord() { return ((GSPMemTable)Table).MakeRecord(); }

        public IGSPRecord NewRecord(string AFieldNames, object[] AValues)
        {
            // MakeRecord is called directly, so a view's override of NewRecord() (its filter's
            // values) does not apply here.
            GSPMemRecord LRecord = ((GSPMemTable)Table).MakeRecord();
            string[] LNames = (AFieldNames ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Names and values pair by position; extra names or extra values are ignored.
            for (int LIndex = 0; LIndex < LNames.Length && AValues != null && LIndex < AValues.Length; LIndex++)
                LRecord.SetValue(LNames[LIndex].Trim(), AValues[LIndex]);
            return LRecord;
        }

        /// <summary>
        /// Always appends at the end of the whole table, even on a view, through Insert so handlers
        /// and logging apply.
        /// </summary>
        public void Append(IGSPRecord ARecord) { ((GSPMemTable)Table).Insert(Table.RecordCount, ARecord); }

        public void Append(IEnumerable<IGSPRecord> ARecords)
        {
            // The sequence is copied first, so changes made while appending don't disturb its
            // enumeration.
            foreach (IGSPRecord LRecord in new List<IGSPRecord>(ARecords))
                Append(LRecord);
        }

        public abstract void Clear();

        /// <summary>
        /// The expression is evaluated with no current record.
        /// </summary>
        public IGEPData EvalExpr(string AExpr) { return new GSPData(GSPExprEngine.Evaluate(AExpr, Context(null))); }
    }

    /// <summary>A table of records inside a model's database.</summary>
    public class GSPMemTable : GSPMemRecordSet, IGSPTable, Braletor.GEPS.ClientFramework.Helpers.IGSPPropTable
    {
        /// <summary>
        /// The table's record order; RecordArray hands out this list itself.
        /// </summary>
        private readonly List<GSPMemRecord> FRecords = new List<GSPMemRecord>();
        /// <summary>
        /// ID-to-record index, built by FindByID on demand and dropped by Touch(true) whenever
        /// membership changes.
        /// </summary>
        private Dictionary<int, GSPMemRecord> FByID;
        /// <summary>
        /// Nesting count of BeginPauseEvents; this table's handlers run only while it is 0 and the
        /// model isn't paused.
        /// </summary>
        private int FPauseEvents;

        public GSPMemTable(GSPTableSchema ASchema, GSPMemModel AModel, GSPMemDatabase ADatabase)
        {
            TableSchema = ASchema;
            // The schema points back to this table; Remove reaches detail tables through their
            // schemas' Table.
            ASchema.Table = this;
            OwnerModel = AModel;
            OwnerDatabase = ADatabase;
        }

        public override IGSPTable Table { get { return this; } }

        /// <summary>Option tables keep one record: the first record's values.</summary>
        public bool GetAsBoolean(string AFieldName) { return RecordCount > 0 && GetRecords(0).GetAsBoolean(AFieldName); }
        /// <summary>
        /// An empty option table reads false and 0.
        /// </summary>
        public int GetAsInteger(string AFieldName) { return RecordCount > 0 ? GetRecords(0).GetAsInteger(AFieldName) : 0; }

        public void SetAsInteger(string AFieldName, int AValue)
        {
            // An empty option table first gets its one record, appended like any other record.
            if (RecordCount == 0)
                Append(NewRecord());
            GetRecords(0).SetAsInteger(AFieldName, AValue);
        }
        public GSPMemModel OwnerModel { get; internal set; }
        public GSPMemDatabase OwnerDatabase { get; internal set; }
        public string Name { get { return TableSchema.Name; } }
        /// <summary>
        /// "Database.Table", or only the table name when there is no database.
        /// </summary>
        public string FullName { get { return OwnerDatabase == null ? Name : OwnerDatabase.Name + "." + Name; } }
        public IGSPDatabase Database { get { return OwnerDatabase; } }
        public GSPTableSchema TableSchema { get; private set; }
        IGSPTableSchema IGSPTable.TableSchema { get { return TableSchema; } }
        public IGSPRecordList Records { get { return new GSPRecordList(FRecords); } }
        public TGSPMode Mode { get; set; }
        public TGSPTableKind TableKind { get; set; }
        /// <summary>Grows on every change; views re-filter when it moved.</summary>
        public int Version { get; private set; }
        /// <summary>
        /// Counts only this table's pauses; Firing also checks the model.
        /// </summary>
        internal bool EventsPaused { get { return FPauseEvents > 0; } }

        public override IList<GSPMemRecord> RecordArray() { return FRecords; }

        /// <summary>A table seen as a view has no filter (a filtered view is made by CreateView).</summary>
        string IGSPView.Filter
        {
            get { return ""; }
            // Null or "" is accepted; any other filter throws.
            set { if (!string.IsNullOrEmpty(value)) throw new NotSupportedException("Table " + Name + " takes no filter; use CreateView"); }
        }

        void IGSPView.Rebuild() { }

        /// <summary>
        /// Every view of a model's table compares against the model's Version, so a change in any
        /// of the model's tables makes all of them re-filter; Sort passes false because the set of
        /// IDs stays the same.
        /// </summary>
        internal void Touch(bool AKeyChanged)
        {
            Version++;
            if (OwnerModel != null)
                OwnerModel.Version++;
            if (AKeyChanged)
                FByID = null;
        }

        /// <summary>
        /// The index is rebuilt from the list after any membership change; with duplicate IDs the
        /// earliest record wins, and an unknown ID gives null.
        /// </summary>
        public IGSPRecord FindByID(int AID)
        {
            if (FByID == null)
            {
                FByID = new Dictionary<int, GSPMemRecord>();
                foreach (GSPMemRecord LRecord in FRecords)
                    if (!FByID.ContainsKey(LRecord.ID))
                        FByID[LRecord.ID] = LRecord;
            }
            return FByID.TryGetValue(AID, out GSPMemRecord LResult) ? LResult : null;
        }

        public object Lookup(string AKeyField, object AValue, string AResultField)
        {
            // Null both when no record matches and when the result field itself holds null.
            IGSPRecord LRecord = Locate(AKeyField, AValue);
            return LRecord == null ? null : LRecord.GetValue(AResultField);
        }

        /// <summary>A new detached record with a new ID and the fields' defaults.</summary>
        internal GSPMemRecord MakeRecord()
        {
            GSPMemRecord LRecord = new GSPMemRecord(this);
            GSPFieldSchemas LSchemas = TableSchema.FieldSchemas;
            for (int LIndex = 0; LIndex < LSchemas.Count; LIndex++)
            {
                // Defaults are evaluated in field order with the new record as context, so earlier
                // fields already hold their defaults; a default that fails leaves its field null.
                string LDefault = LSchemas.At(LIndex).DefaultExpr;
                if (string.IsNullOrEmpty(LDefault))
                    continue;
                try
                {
                    LRecord.PutData(LIndex, GSPValue.ToStored(GSPExprEngine.Evaluate(LDefault, Context(LRecord)), LSchemas.At(LIndex).DataType));
                }
                catch (Exception)
                {
                    // a default that can't be evaluated here (e.g. a variable with no data source) leaves the field null
                }
            }
            // The key is set after the defaults and replaces any default on it: temp tables take a
            // temp ID, others the model's NewIDSource if set, else a new engine ID; with no key
            // field no ID is set.
            if (LSchemas.IndexOf(TableSchema.PrimaryKey) >= 0)
                LRecord.PutData(LSchemas.IndexOf(TableSchema.PrimaryKey), TableKind == TGSPTableKind.dtkTemp ? GSPEngine.NewTempID() : OwnerModel != null && OwnerModel.NewIDSource != null ? OwnerModel.NewIDSource() : GSPEngine.NewID());
            return LRecord;
        }

        /// <summary>Adds a record read from storage: no events, not logged.</summary>
        public GSPMemRecord LoadRecord(IDictionary<string, object> AValues)
        {
            // Only the given values are stored: no defaults, no new ID, and names that aren't
            // fields are skipped; the record is appended without handlers, log or notification,
            // though Touch still makes views re-filter.
            GSPMemRecord LRecord = new GSPMemRecord(this);
            foreach (KeyValuePair<string, object> LPair in AValues)
            {
                int LIndex = TableSchema.FieldSchemas.IndexOf(LPair.Key);
                if (LIndex >= 0)
                    LRecord.PutData(LIndex, GSPValue.ToStored(LPair.Value, TableSchema.FieldSchemas.At(LIndex).DataType));
            }
            AddRecord(FRecords.Count, LRecord);
            return LRecord;
        }

        internal void AddRecord(int AIndex, GSPMemRecord ARecord)
        {
            // The position is clamped: -3 inserts first, 10 on a table of 4 records appends as the
            // fifth.
            FRecords.Insert(Math.Max(0, Math.Min(AIndex, FRecords.Count)), ARecord);
            ARecord.Attached = true;
            Touch(true);
        }

        internal int TakeRecord(GSPMemRecord ARecord)
        {
            // Returns the record's old position, or -1 with nothing changed when it isn't in the
            // list.
            int LIndex = FRecords.IndexOf(ARecord);
            if (LIndex >= 0)
            {
                FRecords.RemoveAt(LIndex);
                ARecord.Attached = false;
                Touch(true);
            }
            return LIndex;
        }

        /// <summary>
        /// Read anew before each phase of Insert and Remove, so a pause begun by a handler holds
        /// for the later phases.
        /// </summary>
        private bool Firing { get { return FPauseEvents == 0 && (OwnerModel == null || !OwnerModel.EventsPaused); } }

        /// <summary>Counts views made and inserts begun: a view made before an insert learns of the new record once the
        /// record's after-insert handlers ran (a view made by a handler sees it).</summary>
        internal static long Stamp;

        /// <summary>The record whose after-insert handlers run, and the stamp of its insert.</summary>
        internal GSPMemRecord Inserting { get; private set; }
        internal long InsertingStamp { get; private set; }

        /// <summary>
        /// A null or foreign-implementation record and an already attached one are ignored; a
        /// record made by another table throws.
        /// </summary>
        public void Insert(int AIndex, IGSPRecord ARecord)
        {
            GSPMemRecord LRecord = ARecord as GSPMemRecord;
            if (LRecord == null || LRecord.Attached)
                return;
            if (LRecord.OwnerTable != this)
                throw new GSPException(string.Format("Record of table '{0}' can't be added to table '{1}'", LRecord.OwnerTable.Name, Name));
            if (Firing)
                foreach (IGSPBeforeInsertRecordEvent LHandler in new List<IGSPBeforeInsertRecordEvent>(TableSchema.BeforeInsertEventList))
                {
                    bool LCanInsert = true;
                    LHandler.OnBeforeInsertRecord(AIndex, LRecord, ref LCanInsert);
                    if (!LCanInsert)
                        return;
                }
            AddRecord(AIndex, LRecord);
            // The logged index is the clamped position, e.g. Insert(99, r) on 3 records logs 3.
            if (OwnerModel != null)
                OwnerModel.Log(new GSPCommandItem(GSPChangeType.Insert, LRecord, FRecords.IndexOf(LRecord), -1, null, null));
            if (Firing)
            {
                // An insert made by an after-insert handler saves and restores the outer insert's
                // record and stamp, so the outer handlers still see their own state.
                GSPMemRecord LOuter = Inserting;
                long LOuterStamp = InsertingStamp;
                Inserting = LRecord;
                // The new stamp is above every view made so far; those views hide this record
                // until the finally block clears it, while views made by the handlers see it.
                InsertingStamp = ++Stamp;
                try
                {
                    foreach (IGSPAfterInsertRecordEvent LHandler in new List<IGSPAfterInsertRecordEvent>(TableSchema.AfterInsertEventList))
                        LHandler.OnAfterInsertRecord(LRecord);
                }
                finally
                {
                    Inserting = LOuter;
                    InsertingStamp = LOuterStamp;
                }
            }
            // Fill(-1) runs only after all after-insert handlers finished.
            if (Firing)
                LRecord.Fill(-1);
            // Notifies even while events are paused.
            Notify(LRecord);
        }

        public void Remove(IGSPRecord ARecord)
        {
            GSPMemRecord LRecord = ARecord as GSPMemRecord;
            // A record of another table, or one already removed, is ignored.
            if (LRecord == null || LRecord.OwnerTable != this || !LRecord.Attached)
                return;
            if (Firing)
                foreach (IGSPBeforeDeleteRecordEvent LHandler in new List<IGSPBeforeDeleteRecordEvent>(TableSchema.BeforeDeleteEventList))
                {
                    bool LCanDelete = true;
                    LHandler.OnBeforeDeleteRecord(LRecord, ref LCanDelete);
                    if (!LCanDelete)
                        return;
                }
            // The old position is logged so the removal can be placed back at that position.
            int LIndex = TakeRecord(LRecord);
            if (OwnerModel != null)
                OwnerModel.Log(new GSPCommandItem(GSPChangeType.Delete, LRecord, LIndex, -1, null, null));
            if (Firing)
                foreach (IGSPAfterDeleteRecordEvent LHandler in new List<IGSPAfterDeleteRecordEvent>(TableSchema.AfterDeleteEventList))
                    LHandler.OnAfterDeleteRecord(LRecord);
            // Cascades run even while events are paused: each detail record (list copied first)
            // whose non-null key field equals this record's ID is deleted.
            foreach (IGSPForeignKeyFieldSchema LKey in TableSchema.DirectDetailTableForeignKeys)
                if (((GSPFieldSchema)LKey).CascadeDelete) // the detail records it owns go with it
                    foreach (GSPMemRecord LDetail in new List<GSPMemRecord>(((GSPTableSchema)LKey.TableSchema).Table.RecordArray()))
                        if (LDetail.Attached && !LDetail.GetIsNull(LKey.FieldName) && LDetail.GetAsInteger(LKey.FieldName) == LRecord.ID)
                            LDetail.Delete();
            Notify(null);
        }

        /// <summary>Empties the table (a reload): no events, not logged.</summary>
        public override void Clear()
        {
            // Records are marked detached so they can be inserted again; no handlers run and
            // nothing is logged.
            foreach (GSPMemRecord LRecord in FRecords)
                LRecord.Attached = false;
            FRecords.Clear();
            Touch(true);
            Notify(null);
        }

        /// <summary>Raised on a change of a table of no model (a page's temporary table); a model's table tells its model.</summary>
        public event GSPDataChangedEvent DataChanged;

        /// <summary>
        /// A model's table reports to its model; a table of no model raises DataChanged, if
        /// anything subscribed.
        /// </summary>
        private void Notify(IGSPRecord ARecord)
        {
            if (OwnerModel != null)
                OwnerModel.Notify(this, ARecord);
            else if (DataChanged != null)
                DataChanged(this, ARecord);
        }

        public override void Sort(string ASortFields)
        {
            // Reorders the live list; Touch(false) keeps the ID index because no record came or
            // went, and the sort is not logged.
            SortList(FRecords, ASortFields);
            Touch(false);
            Notify(null);
        }

        /// <summary>
        /// A null source appends nothing.
        /// </summary>
        public void AppendFrom(IGSPTable ASource) { AppendFrom(ASource == null ? null : ASource.CreateRecordList()); }

        /// <summary>Appends a copy of each record, field by field name; the copy gets a new ID unless the source has the key field (not as its own key of a client-only table).</summary>
        public void AppendFrom(IEnumerable ARecords)
        {
            if (ARecords == null)
                return;
            // Items that aren't GSPMemRecord are skipped; each copy starts from MakeRecord
            // (defaults, new ID), takes the fields that share a name, converted to this table's
            // types, and is added by Append with handlers and logging.
            foreach (object LItem in ARecords)
            {
                GSPMemRecord LSource = LItem as GSPMemRecord;
                if (LSource == null)
                    continue;
                GSPMemRecord LRecord = MakeRecord();
                GSPFieldSchemas LSchemas = LSource.OwnerTable.TableSchema.FieldSchemas;
                for (int LIndex = 0; LIndex < LSchemas.Count; LIndex++)
                {
                    string LName = LSchemas.At(LIndex).FieldName;
                    int LTarget = TableSchema.FieldSchemas.IndexOf(LName);
                    // From a temp table whose key is "ID" into a table keyed "ID", the new ID
                    // stays; from any other table the source's "ID" overwrites it.
                    bool LTempKey = LSource.OwnerTable.TableKind == TGSPTableKind.dtkTemp && string.Equals(LName, LSource.OwnerTable.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase);
                    if (LTarget >= 0 && !(LTempKey && string.Equals(LName, TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase)))
                        LRecord.PutData(LTarget, GSPValue.ToStored(LSource.GetStored(LIndex), TableSchema.FieldSchemas.At(LTarget).DataType));
                }
                Append(LRecord);
            }
        }

        public IGSPTable ExecuteSQL(string ASQL, bool AFlag = false)
        {
            // AFlag is not used; the SQL runs against the model with no current record.
            return GSPExprEngine.ExecuteSQL(OwnerModel, ASQL, Context(null));
        }

        public IGSPExprEvaluator RegisterExpr(string AExpr) { return new GSPExprEvaluator(AExpr, OwnerModel); }

        public void BeginPauseEvents() { FPauseEvents++; }

        /// <summary>
        /// Extra End calls are ignored, so the count never drops below 0.
        /// </summary>
        public void EndPauseEvents() { if (FPauseEvents > 0) FPauseEvents--; }

        public override string ToString() { return Name; }
    }

    /// <summary>A view over a table: its filter is re-evaluated when the model's data changed and on Rebuild (a static view keeps the records it was made with).</summary>
    public class GSPMemView : GSPMemRecordSet, IGSPView
    {
        private readonly GSPMemTable FTable;
        private readonly GSPFilterRecordEvent FFilterEvent;
        /// <summary>
        /// Non-null makes the view static: these records, minus removed ones, are its whole
        /// content.
        /// </summary>
        private readonly List<GSPMemRecord> FStatic;
        private List<GSPMemRecord> FCache;
        /// <summary>
        /// -1 matches no version, so the next RecordArray rebuilds the cache.
        /// </summary>
        private int FCacheVersion = -1;
        private string FFilter;
        private string FSort;
        /// <summary>
        /// Taken at construction from the counter inserts also advance, so RecordArray can tell
        /// whether this view predates a running insert.
        /// </summary>
        private readonly long FMade = ++GSPMemTable.Stamp;

        public GSPMemView(GSPMemTable ATable, string AFilter, GSPFilterRecordEvent AFilterEvent, List<GSPMemRecord> AStaticRecords)
        {
            FTable = ATable;
            FFilter = AFilter;
            FFilterEvent = AFilterEvent;
            FStatic = AStaticRecords;
        }

        public override IGSPTable Table { get { return FTable; } }

        public string Filter
        {
            get { return FFilter; }
            // A new filter takes effect on the next read.
            set { FFilter = value; FCacheVersion = -1; }
        }

        public override IList<GSPMemRecord> RecordArray()
        {
            // While after-insert handlers of this table run, a dynamic view made before that
            // insert returns a fresh, uncached, sorted selection without the inserting record.
            if (FTable.Inserting != null && FStatic == null && FMade < FTable.InsertingStamp)
            {
                List<GSPMemRecord> LRecords = Select(FTable.RecordArray(), FFilter, FFilterEvent);
                LRecords.Remove(FTable.Inserting);
                SortList(LRecords, FSort);
                return LRecords;
            }
            // A model's table uses the model's version, so changes in any of its tables invalidate
            // this cache.
            int LVersion = FTable.OwnerModel != null ? FTable.OwnerModel.Version : FTable.Version;
            if (FCache == null || FCacheVersion != LVersion)
            {
                // A static view keeps its original records that are still attached; a dynamic one
                // filters the table again.
                FCache = FStatic != null ? FStatic.FindAll(LR => LR.Attached) : Select(FTable.RecordArray(), FFilter, FFilterEvent);
                SortList(FCache, FSort);
                FCacheVersion = LVersion;
            }
            return FCache;
        }

        /// <summary>
        /// The next read re-filters.
        /// </summary>
        public void Rebuild() { FCacheVersion = -1; }

        /// <summary>A new record holding the whole numbers the filter's "F = n" terms (joined by and) ask of its records.</summary>
        public override IGSPRecord NewRecord()
        {
            IGSPRecord LRecord = base.NewRecord();
            // A filter containing "or" or "not" as words sets nothing. Otherwise each field =
            // integer term found at the start, after "(" or after "and", and followed by ")",
            // "and" or the end is set: "Kind = 2 and (Level=-1)" sets Kind 2 and Level -1, while
            // "Price = 2.5" and "Name = 'x'" set nothing.
            if (!System.Text.RegularExpressions.Regex.IsMatch(FFilter ?? "", @"\b(or|not)\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                foreach (System.Text.RegularExpressions.Match LTerm in System.Text.RegularExpressions.Regex.Matches(FFilter ?? "",
                    @"(?<=(^|\(|\band)\s*)(\w+)\s*=\s*(-?\d+)(?=\s*(\)|\band\b|$))", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    LRecord.SetValue(LTerm.Groups[2].Value, int.Parse(LTerm.Groups[3].Value));
            return LRecord;
        }

        public override void Sort(string ASortFields)
        {
            // Only the keys are stored; the table's own order is untouched and the sort applies on
            // the next read.
            FSort = ASortFields;
            FCacheVersion = -1;
        }

        /// <summary>Deletes the view's records from the table.</summary>
        public override void Clear()
        {
            // The records are copied first because each removal changes the view's result; each
            // goes through Remove, so vetoed records stay and cascades apply.
            foreach (GSPMemRecord LRecord in new List<GSPMemRecord>(RecordArray()))
                FTable.Remove(LRecord);
        }
    }
}
