using System;
using System.Collections;
using System.Collections.Generic;

namespace Braletor.GSP.Core
{
    /// <summary>A value read through a conversion (result of EvalExpr).</summary>
    public interface IGEPData
    {
        bool IsNull { get; }
        int AsInteger { get; }
        double AsFloat { get; }
        string AsString { get; }
        bool AsBoolean { get; }
        DateTime AsDateTime { get; }
        object AsVariant { get; }
    }

    /// <summary>One field of a record.</summary>
    public interface IGSPField : IGEPData
    {
        IGSPRecord Record { get; }
        IGSPRecord Owner { get; }
        string FieldName { get; }
        IGSPFieldSchema FieldSchema { get; }
        TGSPDataType DataType { get; }
        TGSPFieldKind FieldKind { get; }
        bool Readonly { get; }
        new bool IsNull { get; set; }
        bool DataIsNull { get; }
        new int AsInteger { get; set; }
        new double AsFloat { get; set; }
        new string AsString { get; set; }
        new bool AsBoolean { get; set; }
        new DateTime AsDateTime { get; set; }
        new object AsVariant { get; set; }
        object Value { get; set; }
        /// <summary>The record this foreign-key field points to (null when not a key or not found).</summary>
        IGSPRecord MasterRecord { get; }
        void SetAsVariant(object AValue);
        void Assign(IGSPField ASource);
        TGSPCompareResult Compare(object AValue);
    }

    /// <summary>A row of a table.</summary>
    public interface IGSPRecord
    {
        int ID { get; set; }
        IGSPTable Table { get; }
        object Tag { get; set; }
        int FieldCount { get; }
        IGSPField this[int AIndex] { get; }
        IGSPField this[string AFieldName] { get; }
        IGSPField FindField(string AFieldName);
        IGSPField GetFieldByName(string AFieldName);
        IGSPField GetFields(int AIndex);
        IGSPField[] GetFields();
        bool GetIsNull(string AFieldName);
        bool GetDataIsNull(string AFieldName);
        int GetAsInteger(string AFieldName);
        double GetAsFloat(string AFieldName);
        string GetAsString(string AFieldName);
        bool GetAsBoolean(string AFieldName);
        object GetValue(string AFieldName);
        object GetValueOf(int AIndex);
        bool GetIsNullOf(int AIndex);
        void SetIsNull(string AFieldName, bool AIsNull);
        void SetDataIsNull(string AFieldName, bool AIsNull);
        void SetAsInteger(string AFieldName, int AValue);
        void SetAsFloat(string AFieldName, double AValue);
        void SetAsString(string AFieldName, string AValue);
        void SetAsBoolean(string AFieldName, bool AValue);
        void SetValue(string AFieldName, object AValue);
        /// <summary>Makes the field a formula field computed from AExpr.</summary>
        void SetExpression(string AFieldName, string AExpr);
        IGEPData EvalExpr(string AExpr);
        /// <summary>The record that the foreign-key path ("~FK" or "~FK1.~FK2") points to.</summary>
        IGSPRecord GetMasterRecord(string APath);
        /// <summary>Records of ATableName whose key path (default: its foreign key to this table) points to this record; ARecursive takes children of children too.</summary>
        IGSPRecordList GetDetailRecords(string ATableName, string APath = "", bool ARecursive = false);
        bool HasDetailRecord(bool ARecursive = false);
        int Level(string AParentField = "");
        bool IsLeaf(string AParentField = "");
        bool IsAlone();
        void Delete();
    }

    /// <summary>A list of records (not owning them).</summary>
    public interface IGSPRecordList : IList<IGSPRecord>
    {
        /// <summary>Removes the entry at AIndex from the list (the record stays in its table).</summary>
        void Delete(int AIndex);
    }

    /// <summary>What tables and views share: a sequence of records that can be searched and added to.</summary>
    public interface IGSPRecordSet
    {
        IGSPTable Table { get; }
        IGSPModel Model { get; }
        int RecordCount { get; }
        IGSPRecord this[int AIndex] { get; }
        IGSPRecord GetRecords(int AIndex);
        int IndexOf(IGSPRecord ARecord);
        /// <summary>First record whose fields ("A" or "A;B") equal the values.</summary>
        IGSPRecord Locate(string AFieldNames, params object[] AValues);
        /// <summary>First record (from AStart) for which the filter expression holds.</summary>
        IGSPRecord LocateEx(string AFilter, int AStart = 0);
        IGSPRecord LocateEx(string AFilter, ALocatePosition APosition);
        IGSPRecordList CreateRecordList();
        IGSPRecordList CreateRecordList(string AFilter, GSPFilterRecordEvent AFilterEvent = null);
        IGSPView CreateView(string AFilter, GSPFilterRecordEvent AFilterEvent = null);
        IGSPView CreateStaticView(string AFilter, GSPFilterRecordEvent AFilterEvent = null);
        /// <summary>Sorts by "F", "F1;F2", "F desc", "_SeqNo" or "@Tag".</summary>
        void Sort(string ASortFields);
        /// <summary>A new detached record of the table, defaults set.</summary>
        IGSPRecord NewRecord();
        IGSPRecord NewRecord(string AFieldNames, object[] AValues);
        void Append(IGSPRecord ARecord);
        void Append(IEnumerable<IGSPRecord> ARecords);
        void Clear();
        IGEPData EvalExpr(string AExpr);
    }

    /// <summary>A table of records in a model; as a view it shows all its records.</summary>
    public interface IGSPTable : IGSPView
    {
        string Name { get; }
        string FullName { get; }
        IGSPDatabase Database { get; }
        IGSPTableSchema TableSchema { get; }
        IGSPRecordList Records { get; }
        TGSPMode Mode { get; set; }
        TGSPTableKind TableKind { get; set; }
        IGSPRecord FindByID(int AID);
        object Lookup(string AKeyField, object AValue, string AResultField);
        void Insert(int AIndex, IGSPRecord ARecord);
        void Remove(IGSPRecord ARecord);
        void AppendFrom(IGSPTable ASource);
        void AppendFrom(IEnumerable ARecords);
        IGSPTable ExecuteSQL(string ASQL, bool AFlag = false);
        IGSPExprEvaluator RegisterExpr(string AExpr);
        void BeginPauseEvents();
        void EndPauseEvents();
    }

    /// <summary>A filtered, sorted view over a table.</summary>
    public interface IGSPView : IGSPRecordSet
    {
        string Filter { get; set; }
        void Rebuild();
    }

    /// <summary>A named set of tables inside a model ("Business", "DB", "Filter").</summary>
    public interface IGSPDatabase
    {
        string Name { get; }
        IGSPModel Model { get; }
        IList<IGSPTable> Tables { get; }
        IGSPTable TableByName(string AName);
        IGSPTable FindTable(string AName);
        IGEPData EvalExpr(string AExpr);
    }

    /// <summary>A set of tables with events, commands and local SQL.</summary>
    public interface IGSPModel
    {
        string Name { get; set; }
        object Tag { get; set; }
        TGSPMode Mode { get; set; }
        TGSPDoCommandMode DoCommandMode { get; }
        IGSPCommandLog CommandLog { get; }
        bool AllowLogCommand { get; set; }
        IList<IGSPDatabase> Databases { get; }
        IGSPDatabase GetDatabases(object AIndexOrName);
        /// <summary>Resolves @variables of expressions evaluated by the engine (set by the data-source layer).</summary>
        Func<string, object> VariableResolver { get; set; }
        /// <summary>Raised after data changed (ARecord null: many records or the whole table), unless observers are locked.</summary>
        event GSPDataChangedEvent DataChanged;
        /// <summary>Table by name (case-insensitive), in the database ADatabaseName ("" = any); throws when missing.</summary>
        IGSPTable TableByName(string AName, string ADatabaseName = "");
        /// <summary>Like TableByName but null when missing; FindTable(db, name) or FindTable(name).</summary>
        IGSPTable FindTable(string ADatabaseName, string AName);
        IGSPTable FindTable(string AName);
        IGSPTable ExecuteSQL(string ASQL, bool AFlag = false);
        IGEPData EvalExpr(string AExpr);
        void BatchInsertRecord(IEnumerable ARecords, ICollection<int> AIndexes = null);
        void BatchRemoveRecord(IEnumerable ARecords);
        /// <summary>Closes the current group of changes as one undo step.</summary>
        void LogCommand();
        bool HasCommand();
        void FetchCommand();
        /// <summary>Undoes and drops the changes not yet closed by LogCommand.</summary>
        void DiscardCommand();
        void BeginPauseCommand();
        void EndPauseCommand();
        void BeginPauseEvents();
        void EndPauseEvents();
        void BeginLockObservers();
        void EndLockObservers();
        void BeginUpdate();
        void EndUpdate();
        void CancelUpdate();
        void BeginTransaction();
        void EndTransaction();
        void Rollback();
        void BeginIgnoreFieldConstraint();
        void EndIgnoreFieldConstraint();
    }

    /// <summary>Schema of a table.</summary>
    public interface IGSPTableSchema
    {
        string Name { get; }
        /// <summary>Name of the primary-key field.</summary>
        string PrimaryKey { get; }
        /// <summary>Name of the tree parent field ("" when not a tree).</summary>
        string ParentKey { get; }
        IGSPFieldSchemas FieldSchemas { get; }
        IGSPFieldSchema FindFieldSchema(string AFieldName);
        /// <summary>The foreign key of this table that points to AMasterTableName.</summary>
        IGSPForeignKeyFieldSchema FindForeignKey(string AMasterTableName);
        /// <summary>Foreign keys of other tables that point to this one.</summary>
        IList<IGSPForeignKeyFieldSchema> DirectDetailTableForeignKeys { get; }
        IGSPFieldEventContainer FieldEventContainer { get; }
        IGSPRecordEventContainer RecordEventContainer { get; }
    }

    /// <summary>Schema of a field.</summary>
    public interface IGSPFieldSchema
    {
        IGSPTableSchema TableSchema { get; }
        string FieldName { get; set; }
        string DisplayName { get; set; }
        TGSPDataType DataType { get; set; }
        TGSPFieldKind FieldKind { get; set; }
        string DefaultExpr { get; set; }
        /// <summary>Formula of a calculated field.</summary>
        string Expression { get; set; }
        int Precision { get; set; }
        int Size { get; set; }
        bool Required { get; set; }
        bool IsIndexField { get; set; }
        bool Readonly { get; set; }
        GSPExtPropDefs ExtPropDefs { get; }
    }

    /// <summary>A field that points to a record of a master table.</summary>
    public interface IGSPForeignKeyFieldSchema : IGSPFieldSchema
    {
        string MasterTableName { get; set; }
        int Index { get; }
    }

    /// <summary>The fields of a table schema.</summary>
    public interface IGSPFieldSchemas : IEnumerable<IGSPFieldSchema>
    {
        int Count { get; }
        IGSPFieldSchema this[int AIndex] { get; }
        IGSPFieldSchema Find(string AFieldName);
        int IndexOf(string AFieldName);
        IGSPFieldSchema Add();
        IGSPFieldSchema Add(TGSPFieldKind AKind);
    }

    /// <summary>Field listeners of a table schema.</summary>
    public interface IGSPFieldEventContainer
    {
        IGSPFieldEventList<IGSPAfterUpdateFieldEvent> AfterUpdateEventList { get; }
        IGSPFieldEventList<IGSPBeforeUpdateFieldEvent> BeforeUpdateEventList { get; }
    }

    /// <summary>A list of field listeners, each for some fields ("A;B" or "" for all).</summary>
    public interface IGSPFieldEventList<T>
    {
        void Attach(T AHandler, string AFieldNames, bool AIsExprUpdate);
        void Detach(T AHandler);
        bool Exist(T AHandler);
    }

    /// <summary>The record-level listeners of a table.</summary>
    public interface IGSPRecordEventContainer
    {
        IList<IGSPBeforeInsertRecordEvent> BeforeInsertEventList { get; }
        IList<IGSPAfterInsertRecordEvent> AfterInsertEventList { get; }
        IList<IGSPBeforeDeleteRecordEvent> BeforeDeleteEventList { get; }
        IList<IGSPAfterDeleteRecordEvent> AfterDeleteEventList { get; }
    }

    /// <summary>An expression compiled once and evaluated on many records.</summary>
    public interface IGSPExprEvaluator
    {
        string Expr { get; }
        IGEPData Evaluate(IGSPRecord ARecord);
    }

    /// <summary>Undo/redo log of a model.</summary>
    public interface IGSPCommandLog
    {
        /// <summary>Number of closed commands that are in effect; setting it undoes or redoes to that point.</summary>
        int Position { get; set; }
        int Count { get; }
        int SavePoint { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        /// <summary>True when the position differs from the save point.</summary>
        bool IsDirty { get; }
        void Undo();
        void Redo();
        void MakeSavePoint();
        void UndoToSavePoint();
        void Clear();
        /// <summary>Changes since the save point: per table, per record, inserts, deletes and field old/new values.</summary>
        IList<GSPTableChange> GetChanges();
    }

    /// <summary>Context of the module a frame runs in.</summary>
    public interface IGEPSModuleContext
    {
        int OrgID { get; }
        int EntID { get; }
        int EntDeploy { get; }
        bool EntCorp { get; }
        bool EntGroup { get; }
        bool EntProject { get; }
        bool EntParentProject { get; }
        bool EntChildProject { get; }
        string EntOutlineCode { get; }
    }
}
