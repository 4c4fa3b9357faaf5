/*
 * Keeps a model's tables in memory and records every logged change so it can be undone, redone,
 * rolled back or reported. Records pass each change to GSPMemModel.Log as a GSPCommandItem, which
 * joins the log's open group until LogCommand closes that group into a command. Undo and redo move
 * Position and replay commands through GSPMemModel.Replay. Replay switches DoCommandMode, so Log
 * does not record the replayed changes again. Transactions push log marks onto a stack, and
 * GetChanges folds every item between the save point and the current position into per-table,
 * per-record changes. GSPExprContext and GSPExprEvaluator hand GSPExprEngine the record and model
 * an expression reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>A named set of tables in a model.</summary>
    public class GSPMemDatabase : IGSPDatabase
    {
        /// <summary>
        /// Internal so the model's AddTable can replace and add tables directly; Tables returns
        /// this same list, so edits made through it change the database.
        /// </summary>
        internal readonly List<IGSPTable> FTables = new List<IGSPTable>();

        public GSPMemDatabase(GSPMemModel AModel, string AName)
        {
            OwnerModel = AModel;
            // A null name is stored as "", so the case-insensitive lookups in GSPMemModel.Database
            // match it whether they are asked for null or "".
            Name = AName ?? "";
        }

        public GSPMemModel OwnerModel { get; private set; }
        public string Name { get; private set; }
        public IGSPModel Model { get { return OwnerModel; } }
        public IList<IGSPTable> Tables { get { return FTables; } }

        public IGSPTable FindTable(string AName)
        {
            // Returns the first table whose name matches ignoring case ("Orders" finds "ORDERS"),
            // or null when none does.
            return FTables.Find(LT => string.Equals(LT.Name, AName, StringComparison.OrdinalIgnoreCase));
        }

        public IGSPTable TableByName(string AName)
        {
            IGSPTable LTable = FindTable(AName);
            if (LTable == null)
                throw new GSPException(string.Format("Table '{0}' not found in database '{1}'", AName, Name));
            return LTable;
        }

        /// <summary>
        /// A database has no scope of its own; the expression is evaluated with the model's context
        /// and no record.
        /// </summary>
        public IGEPData EvalExpr(string AExpr) { return OwnerModel.EvalExpr(AExpr); }
    }

    /// <summary>One logged change: a record inserted or deleted (at an index), or a field set from an old to a new value.</summary>
    public class GSPCommandItem
    {
        /// <summary>
        /// AIndex is the record's position in its table for inserts and deletes; AField is the
        /// field's index in the table's field schemas for updates.
        /// </summary>
        public GSPCommandItem(GSPChangeType AKind, GSPMemRecord ARecord, int AIndex, int AField, object AOld, object ANew)
        {
            Kind = AKind;
            Record = ARecord;
            Index = AIndex;
            Field = AField;
            OldValue = AOld;
            NewValue = ANew;
        }

        public GSPChangeType Kind { get; private set; }
        public GSPMemRecord Record { get; private set; }
        public int Index { get; private set; }
        public int Field { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }

        /// <summary>The change that takes this one back.</summary>
        internal GSPCommandItem Inverse()
        {
            // Insert and Delete swap, Update stays Update with the values swapped; an update of
            // field 2 from 5 to 7 becomes an update from 7 to 5.
            GSPChangeType LKind = Kind == GSPChangeType.Insert ? GSPChangeType.Delete : Kind == GSPChangeType.Delete ? GSPChangeType.Insert : Kind;
            return new GSPCommandItem(LKind, Record, Index, Field, NewValue, OldValue);
        }

        internal void Apply(bool AUndo)
        {
            GSPMemTable LTable = Record.OwnerTable;
            // Updates write the old value on undo and the new value on redo.
            if (Kind == GSPChangeType.Update)
                Record.PutData(Field, AUndo ? OldValue : NewValue);
            else if ((Kind == GSPChangeType.Insert) == AUndo)
                LTable.TakeRecord(Record);
            else
                LTable.AddRecord(Index, Record);
        }
    }

    /// <summary>Undo/redo log: commands are groups of changes closed by LogCommand; the save point marks what storage holds, and the change list is what differs from it.</summary>
    public class GSPMemCommandLog : IGSPCommandLog
    {
        /// <summary>
        /// The model that replays commands and is notified once each replay ends.
        /// </summary>
        private readonly GSPMemModel FModel;
        /// <summary>
        /// Closed commands; those below FPosition are in effect, and those from FPosition on are
        /// undone and can be redone.
        /// </summary>
        internal readonly List<List<GSPCommandItem>> FCommands = new List<List<GSPCommandItem>>();
        /// <summary>
        /// The group that changes are added to until Close; replaced, never cleared, because Close
        /// stores this list itself as a command.
        /// </summary>
        internal List<GSPCommandItem> FOpen = new List<GSPCommandItem>();
        /// <summary>
        /// Inverses of undone commands that were dropped while they lay between the position and
        /// the save point, so GetChanges still reports them against the saved state.
        /// </summary>
        private readonly List<GSPCommandItem> FBase = new List<GSPCommandItem>();
        private int FPosition;

        public GSPMemCommandLog(GSPMemModel AModel) { FModel = AModel; }

        public int Count { get { return FCommands.Count; } }
        public int SavePoint { get; private set; }
        /// <summary>
        /// The open group counts as undoable because the Position setter closes it before moving.
        /// </summary>
        public bool CanUndo { get { return FOpen.Count > 0 || FPosition > 0; } }
        /// <summary>
        /// Redo needs an empty open group, because closing one would truncate the commands that
        /// redo would replay.
        /// </summary>
        public bool CanRedo { get { return FOpen.Count == 0 && FPosition < FCommands.Count; } }
        /// <summary>
        /// A non-empty FBase keeps the log dirty even when the position is back at the save point.
        /// </summary>
        public bool IsDirty { get { return FOpen.Count > 0 || FPosition != SavePoint || FBase.Count > 0; } }

        /// <summary>Closes the open group (if any) as a command, dropping the commands that were undone.</summary>
        public void Close()
        {
            // An empty group neither makes a command nor truncates, so redo stays available.
            if (FOpen.Count == 0)
                return;
            // A new command after undo drops the redo branch: with 3 commands at position 1,
            // commands 1 and 2 go, the new one becomes index 1 and the position becomes 2.
            Truncate();
            FCommands.Add(FOpen);
            FOpen = new List<GSPCommandItem>();
            FPosition = FCommands.Count;
        }

        public int Position
        {
            // Closes first so the position counts the changes still open.
            get { Close(); return FPosition; }
            set
            {
                Close();
                // The target is clamped to 0..Count; with 5 commands at position 3, setting 1
                // undoes command 2 and then command 1.
                int LTarget = Math.Max(0, Math.Min(value, FCommands.Count));
                while (FPosition > LTarget)
                    Replay(FCommands[--FPosition], true);
                while (FPosition < LTarget)
                    Replay(FCommands[FPosition++], false);
            }
        }

        private void Replay(List<GSPCommandItem> ACommand, bool AUndo)
        {
            // The model's Replay puts DoCommandMode in undo or redo mode, so Log skips the
            // replayed changes, and raises a single DataChanged when done.
            FModel.Replay(AUndo ? TGSPDoCommandMode.dcmUndo : TGSPDoCommandMode.dcmRedo, () =>
            {
                // Undo runs backwards so later changes are taken back first; for a record inserted
                // and then updated, the update is undone before the record is removed.
                if (AUndo)
                    for (int LIndex = ACommand.Count - 1; LIndex >= 0; LIndex--)
                        ACommand[LIndex].Apply(true);
                else
                    foreach (GSPCommandItem LItem in ACommand)
                        LItem.Apply(false);
            });
        }

        /// <summary>Forgets the open group: its changes stay in the data and out of the change list.</summary>
        public void Forget()
        {
            // Nothing is replayed; the dropped items are in neither FCommands nor FBase, so
            // GetChanges never sees them.
            FOpen = new List<GSPCommandItem>();
        }

        /// <summary>Reverts the open group and forgets it.</summary>
        public void Discard()
        {
            // The open group is swapped out before the replay, so the list being undone is
            // separate from the new open group.
            List<GSPCommandItem> LOpen = FOpen;
            FOpen = new List<GSPCommandItem>();
            Replay(LOpen, true);
        }

        /// <summary>Forgets the undone commands; those between here and the save point stay in the change list, taken back.</summary>
        private void Truncate()
        {
            // When the save point lies after the position, the commands about to be removed are
            // part of the saved state. Their inverses go to FBase and the save point moves down.
            // With the save point at 4 and the position at 2, the inverses of commands 3 and then
            // 2 are kept and the save point becomes 2.
            if (SavePoint > FPosition)
            {
                FBase.AddRange(UndoneSinceSavePoint());
                SavePoint = FPosition;
            }
            // Removes every command from the position on.
            FCommands.RemoveRange(FPosition, FCommands.Count - FPosition);
        }

        private List<GSPCommandItem> UndoneSinceSavePoint()
        {
            List<GSPCommandItem> LResult = new List<GSPCommandItem>();
            // Walks from the save point down to the position, items in reverse, giving the
            // inverses in undo order; this is empty when the save point is not after the position.
            for (int LIndex = SavePoint - 1; LIndex >= FPosition; LIndex--)
                for (int LItem = FCommands[LIndex].Count - 1; LItem >= 0; LItem--)
                    LResult.Add(FCommands[LIndex][LItem].Inverse());
            return LResult;
        }

        /// <summary>Undoes back to APosition and forgets the commands after it.</summary>
        internal void Drop(int APosition)
        {
            // The Position setter closes the open group and undoes to APosition; Truncate then
            // drops what followed.
            Position = APosition;
            Truncate();
        }

        /// <summary>The place of the next change (the open group stays open): the position and the open group's size.</summary>
        internal KeyValuePair<int, int> Mark()
        {
            // Key is the command position, Value the number of items in the open group at that
            // moment.
            return new KeyValuePair<int, int>(FPosition, FOpen.Count);
        }

        /// <summary>Reverts and forgets the changes made since AMark (the changes open before it stay).</summary>
        internal void Drop(KeyValuePair<int, int> AMark)
        {
            // The short path runs when no command was closed or undone since the mark and the open
            // group has not shrunk: only the group's tail needs reverting.
            if (FPosition != AMark.Key || FOpen.Count < AMark.Value)
            {
                Close();
                // If a group was open at the mark, its items were later closed as command
                // AMark.Key, so undo stops just after that command; otherwise it stops at the
                // mark.
                Position = AMark.Key + (AMark.Value > 0 ? 1 : 0);
                Truncate();
                // Nothing was open at the mark, so undoing to it and truncating is the whole job.
                if (AMark.Value == 0)
                    return;
                FOpen = FCommands[AMark.Key]; // the group that was open at the mark is open again
                FCommands.RemoveAt(AMark.Key);
                // After Truncate and RemoveAt the command count equals AMark.Key, so the position
                // matches.
                FPosition = AMark.Key;
            }
            // On the short path this drops any undone commands after the position; after the
            // reopen it has nothing to remove.
            Truncate();
            // Items past the mark's count are removed and undone in reverse; those before it stay
            // open. Marked at (2,3) with 5 items open now, the last 2 are reverted.
            List<GSPCommandItem> LAfter = FOpen.GetRange(AMark.Value, FOpen.Count - AMark.Value);
            FOpen.RemoveRange(AMark.Value, LAfter.Count);
            Replay(LAfter, true);
        }

        /// <summary>
        /// The getter closes the open group first, so Undo takes back unclosed changes as one
        /// command.
        /// </summary>
        public void Undo() { Position = Position - 1; }
        public void Redo() { Position = Position + 1; }
        public void MakeSavePoint()
        {
            // Reading Position closes the open group; FBase is cleared because the data now
            // matches what is stored.
            SavePoint = Position;
            FBase.Clear();
        }

        public void UndoToSavePoint() { Position = SavePoint; }

        public void Clear()
        {
            // Forgets the history without touching the data.
            FCommands.Clear();
            FOpen = new List<GSPCommandItem>();
            FBase.Clear();
            FPosition = 0;
            SavePoint = 0;
        }

        public IList<GSPTableChange> GetChanges()
        {
            // Closed first so the open changes are part of what is reported.
            Close();
            List<GSPTableChange> LResult = new List<GSPTableChange>();
            Dictionary<GSPMemRecord, GSPRecordChange> LByRecord = new Dictionary<GSPMemRecord, GSPRecordChange>();
            // FBase comes first, as the oldest changes. Then come either the inverses of commands
            // undone past the save point or the commands redone after it; at most one of those two
            // is non-empty.
            List<GSPCommandItem> LItems = new List<GSPCommandItem>(FBase);
            LItems.AddRange(UndoneSinceSavePoint());
            for (int LIndex = SavePoint; LIndex < FPosition; LIndex++)
                LItems.AddRange(FCommands[LIndex]);
            foreach (GSPCommandItem LItem in LItems)
                Merge(LItem, LResult, LByRecord);
            foreach (GSPTableChange LTable in LResult)
            {
                // Updates whose fields all returned to their old values are dropped; inserts are
                // reported with the record's current data.
                LTable.Records.RemoveAll(LR => LR.ChangeType == GSPChangeType.Update && LR.Fields.Count == 0);
                foreach (GSPRecordChange LRecord in LTable.Records)
                    if (LRecord.ChangeType == GSPChangeType.Insert)
                        FillInsert(LRecord);
            }
            // Tables left with no record changes are not reported.
            LResult.RemoveAll(LT => LT.Records.Count == 0);
            return LResult;
        }

        private static void Merge(GSPCommandItem AItem, List<GSPTableChange> AResult, Dictionary<GSPMemRecord, GSPRecordChange> AByRecord)
        {
            GSPMemRecord LRecord = AItem.Record;
            // The first item seen for a record decides Insert or Update; a delete of a record seen
            // for the first time starts as Update and becomes Delete below.
            if (!AByRecord.TryGetValue(LRecord, out GSPRecordChange LChange))
            {
                GSPTableChange LTable = AResult.Find(LT => string.Equals(LT.TableName, LRecord.OwnerTable.Name, StringComparison.OrdinalIgnoreCase));
                if (LTable == null)
                    AResult.Add(LTable = new GSPTableChange { TableName = LRecord.OwnerTable.Name });
                LChange = new GSPRecordChange { Record = LRecord, RecordID = LRecord.ID, ChangeType = AItem.Kind == GSPChangeType.Insert ? GSPChangeType.Insert : GSPChangeType.Update };
                LTable.Records.Add(LChange);
                AByRecord[LRecord] = LChange;
            }
            if (AItem.Kind == GSPChangeType.Delete)
            {
                if (LChange.ChangeType == GSPChangeType.Insert)
                {
                    // A record inserted and then deleted since the save point nets to nothing; a
                    // later re-insert starts a fresh Insert entry.
                    AResult.Find(LT => LT.Records.Contains(LChange)).Records.Remove(LChange);
                    AByRecord.Remove(LRecord);
                }
                else
                {
                    // A stored record that is deleted needs no field values.
                    LChange.ChangeType = GSPChangeType.Delete;
                    LChange.Fields.Clear();
                }
            }
            else if (AItem.Kind == GSPChangeType.Insert && LChange.ChangeType == GSPChangeType.Delete)
                LChange.ChangeType = GSPChangeType.Update;
            else if (AItem.Kind == GSPChangeType.Update && LChange.ChangeType == GSPChangeType.Update)
            {
                // Updates to a record reported as Insert or Delete are skipped here; FillInsert
                // reads an insert's current values instead.
                string LName = LRecord.OwnerTable.TableSchema.FieldSchemas[AItem.Field].FieldName;
                GSPFieldChange LField = LChange.Find(LName);
                if (LField == null)
                    LChange.Fields.Add(LField = new GSPFieldChange { FieldName = LName, OldValue = AItem.OldValue });
                LField.NewValue = AItem.NewValue;
                if (GSPValue.Same(LField.OldValue, LField.NewValue))
                    LChange.Fields.Remove(LField);
            }
            // Refreshed on each item so the last known ID is reported.
            LChange.RecordID = LRecord.ID;
        }

        private static void FillInsert(GSPRecordChange AChange)
        {
            // Lists only fields whose current data is not null, each with its current value as the
            // new value.
            AChange.Fields.Clear();
            GSPMemRecord LRecord = (GSPMemRecord)AChange.Record;
            GSPFieldSchemas LSchemas = LRecord.OwnerTable.TableSchema.FieldSchemas;
            for (int LIndex = 0; LIndex < LSchemas.Count; LIndex++)
                if (LRecord.GetData(LIndex) != null)
                    AChange.Fields.Add(new GSPFieldChange { FieldName = LSchemas.At(LIndex).FieldName, NewValue = LRecord.GetData(LIndex) });
        }
    }

    /// <summary>A set of tables (in named databases) with events, the command log and local SQL.</summary>
    public class GSPMemModel : IGSPModel
    {
        /// <summary>
        /// FMarks holds the log places pushed by BeginTransaction; the counters let pauses and
        /// locks nest.
        /// </summary>
        private readonly List<IGSPDatabase> FDatabases = new List<IGSPDatabase>();
        private readonly Stack<KeyValuePair<int, int>> FMarks = new Stack<KeyValuePair<int, int>>();
        private int FPauseCommand;
        private int FPauseEvents;
        private int FLockObservers;
        /// <summary>
        /// Set when data changed while observers were locked, so that EndLockObservers raises one
        /// DataChanged.
        /// </summary>
        private bool FChangedWhileLocked;

        public GSPMemModel()
        {
            // Logging is on by default; Log also needs no command pause and normal DoCommandMode.
            Log_ = new GSPMemCommandLog(this);
            AllowLogCommand = true;
        }

        private GSPMemCommandLog Log_;
        public string Name { get; set; }
        public object Tag { get; set; }
        public TGSPMode Mode { get; set; }
        /// <summary>Why data is changing; undo/redo set it while they replay, the save may set cmSave.</summary>
        public TGSPDoCommandMode DoCommandMode { get; set; }
        public IGSPCommandLog CommandLog { get { return Log_; } }
        public bool AllowLogCommand { get; set; }
        public IList<IGSPDatabase> Databases { get { return FDatabases; } }
        public Func<string, object> VariableResolver { get; set; }
        /// <summary>Source of new record IDs for this model's tables; null: <see cref="GSPEngine.NewID"/>.</summary>
        public Func<int> NewIDSource { get; set; }
        public event GSPDataChangedEvent DataChanged;
        internal bool EventsPaused { get { return FPauseEvents > 0; } }
        /// <summary>Grows on every change of the model's data.</summary>
        public int Version { get; internal set; }

        /// <summary>The database of that name, made when missing.</summary>
        public GSPMemDatabase Database(string AName)
        {
            // A null name is treated as ""; a missing database is created with that name and
            // appended.
            GSPMemDatabase LDatabase = (GSPMemDatabase)FDatabases.Find(LD => string.Equals(LD.Name, AName ?? "", StringComparison.OrdinalIgnoreCase));
            if (LDatabase == null)
                FDatabases.Add(LDatabase = new GSPMemDatabase(this, AName));
            return LDatabase;
        }

        /// <summary>Makes a table with the schema in the database ADatabaseName (replacing a table of the same name there).</summary>
        public GSPMemTable AddTable(GSPTableSchema ASchema, string ADatabaseName = "", bool ATemp = false)
        {
            // With no database name, the first database is used when one exists; otherwise
            // Database("") creates a database named "".
            GSPMemDatabase LDatabase = FDatabases.Count > 0 && string.IsNullOrEmpty(ADatabaseName) ? (GSPMemDatabase)FDatabases[0] : Database(ADatabaseName);
            // A table of the same name in that database is replaced; the removed table's records
            // are left as they are.
            LDatabase.FTables.RemoveAll(LT => string.Equals(LT.Name, ASchema.Name, StringComparison.OrdinalIgnoreCase));
            GSPMemTable LTable = new GSPMemTable(ASchema, this, LDatabase);
            // Temp tables are never logged, because Log skips tables whose kind is dtkTemp.
            if (ATemp)
            {
                LTable.Mode = TGSPMode.Temp;
                LTable.TableKind = TGSPTableKind.dtkTemp;
            }
            LDatabase.FTables.Add(LTable);
            return LTable;
        }

        internal IEnumerable<GSPMemTable> AllTables()
        {
            foreach (GSPMemDatabase LDatabase in FDatabases)
                foreach (GSPMemTable LTable in LDatabase.FTables)
                    yield return LTable;
        }

        public IGSPDatabase GetDatabases(object AIndexOrName)
        {
            // A string is looked up by name ignoring case; anything else is converted to an index,
            // and an index out of range gives null.
            if (AIndexOrName is string LName)
                return FDatabases.Find(LD => string.Equals(LD.Name, LName, StringComparison.OrdinalIgnoreCase));
            int LIndex = Convert.ToInt32(AIndexOrName);
            return LIndex >= 0 && LIndex < FDatabases.Count ? FDatabases[LIndex] : null;
        }

        /// <summary>The table AName of database ADatabaseName; a name no database of the model has (e.g. "Business" where
        /// the server loaded everything into the default database) looks in all of them.</summary>
        public IGSPTable FindTable(string ADatabaseName, string AName)
        {
            // When the name is empty or no database has it, every database is searched in order
            // and the first match wins.
            bool LNamed = !string.IsNullOrEmpty(ADatabaseName) && FDatabases.Exists(LD => string.Equals(LD.Name, ADatabaseName, StringComparison.OrdinalIgnoreCase));
            foreach (GSPMemDatabase LDatabase in FDatabases)
                if (!LNamed || string.Equals(LDatabase.Name, ADatabaseName, StringComparison.OrdinalIgnoreCase))
                {
                    IGSPTable LTable = LDatabase.FindTable(AName);
                    if (LTable != null)
                        return LTable;
                }
            return null;
        }

        public IGSPTable FindTable(string AName) { return FindTable("", AName); }

        public IGSPTable TableByName(string AName, string ADatabaseName = "")
        {
            IGSPTable LTable = FindTable(ADatabaseName, AName);
            if (LTable == null)
                throw new GSPException(string.Format("Table '{0}' not found", AName));
            return LTable;
        }

        public IGSPTable ExecuteSQL(string ASQL, bool AFlag = false)
        {
            // AFlag is not used; the SQL runs with a context that has the model and no record.
            return GSPExprEngine.ExecuteSQL(this, ASQL, new GSPExprContext(null, null, this));
        }

        public IGEPData EvalExpr(string AExpr)
        {
            return new GSPData(GSPExprEngine.Evaluate(AExpr, new GSPExprContext(null, null, this)));
        }

        public void BatchInsertRecord(IEnumerable ARecords, ICollection<int> AIndexes = null)
        {
            // Indexes are matched to records by enumeration order. An item that is not a
            // GSPMemRecord still advances the position, so the indexes stay aligned. A record
            // without an index is appended at the table's end.
            List<int> LIndexes = AIndexes == null ? null : new List<int>(AIndexes);
            int LPosition = 0;
            // Copied first so inserting records cannot disturb enumeration of the source
            // collection.
            foreach (object LItem in new ArrayList(ARecords as ICollection ?? new List<object>(Cast(ARecords))))
            {
                GSPMemRecord LRecord = LItem as GSPMemRecord;
                if (LRecord != null)
                    LRecord.OwnerTable.Insert(LIndexes != null && LPosition < LIndexes.Count ? LIndexes[LPosition] : LRecord.OwnerTable.RecordCount, LRecord);
                LPosition++;
            }
        }

        private static IEnumerable<object> Cast(IEnumerable AItems)
        {
            foreach (object LItem in AItems)
                yield return LItem;
        }

        public void BatchRemoveRecord(IEnumerable ARecords)
        {
            // Copied first, so removing records does not change the sequence being enumerated.
            foreach (object LItem in new List<object>(Cast(ARecords)))
                if (LItem is GSPMemRecord LRecord)
                    LRecord.OwnerTable.Remove(LRecord);
        }

        /// <summary>Adds a change to the open command unless commands are paused or logging is off.</summary>
        internal void Log(GSPCommandItem AItem)
        {
            // Changes made while commands are paused, logging is off, undo or redo is replaying,
            // or in temp tables are left out of the log.
            if (FPauseCommand == 0 && AllowLogCommand && DoCommandMode == TGSPDoCommandMode.dcmNormal && AItem.Record.OwnerTable.TableKind != TGSPTableKind.dtkTemp)
                Log_.FOpen.Add(AItem);
        }

        internal void Replay(TGSPDoCommandMode AMode, Action AAction)
        {
            // The previous mode is restored even when the action throws; in that case the
            // exception propagates and Notify is not reached.
            TGSPDoCommandMode LOld = DoCommandMode;
            DoCommandMode = AMode;
            try
            {
                AAction();
            }
            finally
            {
                DoCommandMode = LOld;
            }
            Notify(null, null);
        }

        /// <summary>Raises DataChanged now, or when the observers are unlocked.</summary>
        public void Notify(IGSPTable ATable, IGSPRecord ARecord)
        {
            // While observers are locked only a flag is set, so many changes raise one DataChanged
            // with null table and record when they unlock.
            if (FLockObservers > 0)
                FChangedWhileLocked = true;
            else if (DataChanged != null)
                DataChanged(ATable, ARecord);
        }

        public void LogCommand() { Log_.Close(); }
        /// <summary>Changes not yet closed into a command (LogCommand/FetchCommand close them).</summary>
        public bool HasCommand() { return Log_.FOpen.Count > 0; }
        public void FetchCommand() { Log_.Close(); }
        public void DiscardCommand() { Log_.Discard(); }
        public void BeginPauseCommand() { FPauseCommand++; }
        /// <summary>
        /// Unbalanced End calls leave the counter at zero instead of going negative.
        /// </summary>
        public void EndPauseCommand() { if (FPauseCommand > 0) FPauseCommand--; }
        public void BeginPauseEvents() { FPauseEvents++; }
        /// <summary>Records whose fields were set while the events were paused: their empty fills are made when the
        /// events resume (SHXP's 复制新增 copies SL and DJ paused, and its JE would stay empty).</summary>
        internal readonly HashSet<GSPMemRecord> FSetWhilePaused = new HashSet<GSPMemRecord>();

        public void EndPauseEvents()
        {
            // Fills run only when the outermost pause ends. The set is copied and cleared first,
            // so the loop is not enumerating it when it gets new entries, and records no longer
            // attached are skipped.
            if (FPauseEvents > 0 && --FPauseEvents == 0 && FSetWhilePaused.Count > 0)
            {
                List<GSPMemRecord> LRecords = new List<GSPMemRecord>(FSetWhilePaused);
                FSetWhilePaused.Clear();
                foreach (GSPMemRecord LRecord in LRecords)
                    if (LRecord.Attached)
                        LRecord.Fill(-1);
            }
        }

        public void BeginLockObservers() { FLockObservers++; }

        public void EndLockObservers()
        {
            // Only the outermost unlock raises the deferred notification, and only if something
            // changed while locked.
            if (FLockObservers > 0 && --FLockObservers == 0 && FChangedWhileLocked)
            {
                FChangedWhileLocked = false;
                Notify(null, null);
            }
        }

        /// <summary>Marks the log's place (changes still open stay open); Rollback/CancelUpdate undo to it and forget what follows.</summary>
        public void BeginTransaction() { FMarks.Push(Log_.Mark()); }
        /// <summary>
        /// Ending keeps the changes and only forgets the mark; an End without a Begin does nothing.
        /// </summary>
        public void EndTransaction() { if (FMarks.Count > 0) FMarks.Pop(); }
        /// <summary>
        /// Reverts and forgets everything logged since the newest mark; the commands made before it
        /// stay.
        /// </summary>
        public void Rollback() { if (FMarks.Count > 0) Log_.Drop(FMarks.Pop()); }
        /// <summary>
        /// Update brackets are the same as transactions and share the mark stack.
        /// </summary>
        public void BeginUpdate() { BeginTransaction(); }
        public void EndUpdate() { EndTransaction(); }
        public void CancelUpdate() { Rollback(); }
        /// <summary>
        /// The field-constraint brackets do nothing in this model.
        /// </summary>
        public void BeginIgnoreFieldConstraint() { }
        public void EndIgnoreFieldConstraint() { }
    }

    /// <summary>What an engine-evaluated expression reads: the record, the outer record, the model, and @variables through the model's resolver.</summary>
    public class GSPExprContext : IGSPExprTableContext
    {
        public GSPExprContext(IGSPRecord ARecord, IGSPRecord AOuterRecord, IGSPModel AModel)
        {
            Record = ARecord;
            OuterRecord = AOuterRecord;
            Model = AModel;
        }

        public IGSPRecord Record { get; private set; }
        public IGSPRecord OuterRecord { get; private set; }
        public IGSPModel Model { get; private set; }
        /// <summary>The table that same-table aggregates (<c>F[cond].Max</c>) read when there is no record.</summary>
        public IGSPTable Table { get; set; }

        public object GetVariable(string AName)
        {
            // Null when there is no model or the model has no resolver.
            return Model != null && Model.VariableResolver != null ? Model.VariableResolver(AName) : null;
        }
    }

    /// <summary>An expression registered once and evaluated on records.</summary>
    public class GSPExprEvaluator : IGSPExprEvaluator
    {
        private readonly IGSPModel FModel;

        public GSPExprEvaluator(string AExpr, IGSPModel AModel)
        {
            Expr = AExpr;
            FModel = AModel;
        }

        public string Expr { get; private set; }

        public IGEPData Evaluate(IGSPRecord ARecord)
        {
            // Without a model of its own, the evaluator uses the model of the record's table; with
            // neither, the context has no model and variables read as null.
            return new GSPData(GSPExprEngine.Evaluate(Expr, new GSPExprContext(ARecord, null, FModel ?? (ARecord == null ? null : ARecord.Table.Model))));
        }
    }
}
