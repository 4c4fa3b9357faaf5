using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GSP.WinForm.Grids.Settings
{
    /// <summary>Where a rule image sits in its cell.</summary>
    public enum TCellImageLayout { ilNone, ilLeft, ilRight, ilCenter }

    /// <summary>Kinds of grid rules.</summary>
    public enum GSPGridRuleType { DBReadOnlyRule, DBImageRule }

    /// <summary>Layout of a grid: columns, title rows and, per shown table, field settings and rules. The column count
    /// (ColSettings.SetCount) sizes the title cells and the field settings of every table.</summary>
    public class GSPDBGridSetting : IDisposable
    {
        public GSPDBGridSetting()
        {
            ColSettings = new GSPDBColSettings(this);
            TableSettings = new GSPDBTableSettings(this);
            TitleRows = new GSPDBTitleRows(this);
            TitleRows.Add(new GSPDBTitleRow(TitleRows));
            ExtPropDefs = new GSPDBExtPropDefs();
            RepeatCols = new List<GSPDBRepeatColSetting>();
            AllowSort = true;
        }

        /// <summary>Raised when the setting has been (re)applied to its grid.</summary>
        public event EventHandler AfterActive;

        public GSPDBColSettings ColSettings { get; private set; }
        public GSPDBTableSettings TableSettings { get; private set; }
        public GSPDBTitleRows TitleRows { get; private set; }
        /// <summary>Extra properties of the grid (Code = Value), such as AllowPasteMultiLines.</summary>
        public GSPDBExtPropDefs ExtPropDefs { get; private set; }
        /// <summary>Columns repeated for each row of a table, added after the others when the grid binds.</summary>
        public List<GSPDBRepeatColSetting> RepeatCols { get; private set; }
        /// <summary>Name of the settings file ("" when the grid has none).</summary>
        public string PersistentValue { get { return FPersistentValue ?? ""; } set { FPersistentValue = value; } }
        private string FPersistentValue;
        public bool AllowSort { get; set; }
        public bool CellFilling { get; set; }
        public bool ShowAsTree { get; set; }

        /// <summary>Raised by Rebuild: the grid applies the setting again.</summary>
        internal event EventHandler Changed;

        /// <summary>Applies changed settings to the grid that shows them.</summary>
        public void Rebuild()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void DoAfterActive()
        {
            AfterActive?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Clears every column, table and title row but the first.</summary>
        public void Clear()
        {
            TableSettings.Clear();
            RepeatCols.Clear();
            TitleRows.Clear();
            TitleRows.Add(new GSPDBTitleRow(TitleRows));
            ColSettings.SetCount(0);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>An extra property of a grid setting.</summary>
    public class GSPDBExtPropDef : IGSPExtPropDef
    {
        public string Code { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Extra properties of a grid setting, found by Code (case-insensitive).</summary>
    public class GSPDBExtPropDefs : List<GSPDBExtPropDef>
    {
        public IGSPExtPropDef Find(string ACode)
        {
            return base.Find(d => string.Equals(d.Code, ACode, StringComparison.OrdinalIgnoreCase));
        }

        public void Remove(string ACode)
        {
            RemoveAll(d => string.Equals(d.Code, ACode, StringComparison.OrdinalIgnoreCase));
        }

        public IGSPExtPropDef Add()
        {
            GSPDBExtPropDef LDef = new GSPDBExtPropDef();
            Add(LDef);
            return LDef;
        }

        /// <summary>Value of the property; ADefault when missing.</summary>
        public string ValueOf(string ACode, string ADefault)
        {
            IGSPExtPropDef LDef = Find(ACode);
            return LDef == null ? ADefault : LDef.Value;
        }
    }

    /// <summary>Setting of a form-style grid: per data source, one record setting.</summary>
    public class GSPDBCustomGridSetting : GSPDBGridSetting
    {
    }

    /// <summary>Setting of a record grid (.RGF): label/editor rows of the current records of its data sources.</summary>
    public class GSPDBRecordGridSetting : GSPDBCustomGridSetting
    {
        public GSPDBRecordGridSetting()
        {
            RecordSettings = new List<GSPDBRecordSetting>();
        }

        public List<GSPDBRecordSetting> RecordSettings { get; private set; }

        /// <summary>The field settings of all record settings, in order.</summary>
        public List<GSPDBRecordFieldSetting> FieldSettings
        {
            get
            {
                List<GSPDBRecordFieldSetting> LFields = new List<GSPDBRecordFieldSetting>();
                foreach (GSPDBRecordSetting LSetting in RecordSettings)
                    LFields.AddRange(LSetting.FieldSettings);
                return LFields;
            }
        }
    }

    /// <summary>Fields of one data source in a record grid.</summary>
    public class GSPDBRecordSetting
    {
        public GSPDBRecordSetting()
        {
            FieldSettings = new List<GSPDBRecordFieldSetting>();
            Rules = new GSPDBRecordGridRules();
        }

        public string DataSourceName { get; set; }
        public List<GSPDBRecordFieldSetting> FieldSettings { get; private set; }
        public GSPDBRecordGridRules Rules { get; private set; }
    }

    /// <summary>One label/editor row of a record grid.</summary>
    public class GSPDBRecordFieldSetting : GSPDBCustomFieldSetting
    {
        public string Caption { get; set; }
    }

    /// <summary>A grid column.</summary>
    public class GSPDBColSetting
    {
        public GSPDBColSetting()
        {
            Visible = true;
            Enabled = true;
            DisplayWidth = 80;
            CellSuitType = GSPCellSuitType.GSP_CELLSUIT_CAPTION_FIELD;
        }

        /// <summary>Index of the field setting shown in this column.</summary>
        public int Index { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public string VisibleCondition { get; set; }
        public int DisplayWidth { get; set; }
        public GSPCellSuitType CellSuitType { get; set; }
        /// <summary>The repeated column this one is made from, and the row it stands for (null for other columns).</summary>
        public GSPDBRepeatColSetting Repeat { get; set; }
        public IGSPRecord RepeatRecord { get; set; }
    }

    /// <summary>A column for each row of Table meeting Condition, in Order (an expression on the row): its title cells
    /// the Captions evaluated on the row; its cell shows DisplayField of the Detail row whose RowKey is the grid row and ColKey the column's row,
    /// and typing writes EditFieldName there (appending the Detail row when there is none).</summary>
    public class GSPDBRepeatColSetting
    {
        public GSPDBRepeatColSetting()
        {
            Captions = new List<string>();
        }

        public string Table { get; set; }
        public string Condition { get; set; }
        public string Order { get; set; }
        public int DisplayWidth { get; set; }
        public List<string> Captions { get; private set; }
        public string Detail { get; set; }
        public string RowKey { get; set; }
        public string ColKey { get; set; }
        public string DisplayField { get; set; }
        public string EditFieldName { get; set; }
    }

    /// <summary>The columns; SetCount resizes title cells and field settings with them.</summary>
    public class GSPDBColSettings : List<GSPDBColSetting>
    {
        private readonly GSPDBGridSetting FOwner;

        public GSPDBColSettings(GSPDBGridSetting AOwner)
        {
            FOwner = AOwner;
        }

        public void SetCount(int ACount)
        {
            while (Count > ACount)
                RemoveAt(Count - 1);
            while (Count < ACount)
                Add(new GSPDBColSetting { Index = Count });
            foreach (GSPDBTitleRow LRow in FOwner.TitleRows)
                LRow.Cells.Resize(ACount);
            foreach (GSPDBTableSetting LTable in FOwner.TableSettings)
                LTable.FieldSettings.Resize(ACount);
        }

        /// <summary>The column whose caption (in any title row) is ACaption; null when none.</summary>
        public GSPDBColSetting FindColSetting(string ACaption)
        {
            foreach (GSPDBColSetting LCol in this)
                foreach (GSPDBTitleRow LRow in FOwner.TitleRows)
                    if (LCol.Index < LRow.Cells.Count && string.Equals(LRow.Cells[LCol.Index].Caption, ACaption, StringComparison.OrdinalIgnoreCase))
                        return LCol;
            return null;
        }

        /// <summary>Moves the column to position ATo (its field settings and title cells go with it through Index).</summary>
        public void MoveItemTo(GSPDBColSetting AItem, int ATo)
        {
            Remove(AItem);
            Insert(Math.Min(Math.Max(ATo, 0), Count), AItem);
        }

        public void MoveItemTo(int AFrom, int ATo)
        {
            MoveItemTo(this[AFrom], ATo);
        }
    }

    /// <summary>Title rows of a grid.</summary>
    public class GSPDBTitleRows : List<GSPDBTitleRow>
    {
        public GSPDBTitleRows(GSPDBGridSetting AOwner)
        {
            Owner = AOwner;
        }

        public GSPDBGridSetting Owner { get; private set; }
    }

    /// <summary>One title row: a caption cell per column.</summary>
    public class GSPDBTitleRow
    {
        public GSPDBTitleRow(GSPDBTitleRows AOwner)
        {
            Cells = new GSPDBTitleCells();
            RowHeight = 22;
            if (AOwner != null)
                Cells.Resize(AOwner.Owner.ColSettings.Count);
        }

        public GSPDBTitleCells Cells { get; private set; }
        public int RowHeight { get; set; }
    }

    public class GSPDBTitleCells : List<GSPDBTitleCell>
    {
        internal void Resize(int ACount)
        {
            while (Count > ACount)
                RemoveAt(Count - 1);
            while (Count < ACount)
                Add(new GSPDBTitleCell());
        }
    }

    /// <summary>A title cell; cells of one MergeID are shown as one.</summary>
    public class GSPDBTitleCell
    {
        public string Caption { get; set; }
        public int MergeID { get; set; }
        public string CellFormat { get; set; }
    }

    public class GSPDBTableSettings : List<GSPDBTableSetting>
    {
        public GSPDBTableSettings(GSPDBGridSetting AOwner)
        {
            Owner = AOwner;
        }

        public GSPDBGridSetting Owner { get; private set; }
    }

    /// <summary>Settings of one table shown by the grid: a field setting per column and the rules.</summary>
    public class GSPDBTableSetting
    {
        public GSPDBTableSetting(GSPDBTableSettings AOwner)
        {
            FieldSettings = new GSPDBFieldSettings();
            Rules = new GSPDBCustomGridRules();
            DefRowHeight = 22;
            if (AOwner != null)
                FieldSettings.Resize(AOwner.Owner.ColSettings.Count);
        }

        public string RefDatabaseName { get; set; }
        public string RefTableName { get; set; }
        public GSPDBFieldSettings FieldSettings { get; private set; }
        public GSPDBCustomGridRules Rules { get; private set; }
        public int DefRowHeight { get; set; }
        /// <summary>The table shown (set by the grid when it binds).</summary>
        public IGSPTable Table { get; set; }

        public IGSPTableSchema TableSchema
        {
            get { return Table == null ? null : Table.TableSchema; }
        }
    }

    /// <summary>What a cell shows: the field it edits, or an expression (starting with '=') it displays.</summary>
    public class GSPDBFieldSetting
    {
        public string DisplayExpr { get; set; }
        public string EditFieldName { get; set; }
        public string DisplayFormat { get; set; }
        public string ReadonlyExpr { get; set; }
    }

    public class GSPDBCustomFieldSetting : GSPDBFieldSetting
    {
    }

    public class GSPDBFieldSettings : List<GSPDBFieldSetting>
    {
        public new GSPDBCustomFieldSetting this[int AIndex]
        {
            get { return (GSPDBCustomFieldSetting)base[AIndex]; }
        }

        internal void Resize(int ACount)
        {
            while (Count > ACount)
                RemoveAt(Count - 1);
            while (Count < ACount)
                Add(new GSPDBCustomFieldSetting());
        }
    }

    /// <summary>A rule applied to the records (RecordCondition) and cells (FieldCondition) it matches; empty
    /// conditions match all. FieldCondition may name the field (FieldName = 'X') or the column (ColNo = 1).</summary>
    public abstract class GSPDBGridRule
    {
        public string RuleName { get; set; }
        public string RecordCondition { get; set; }
        public string FieldCondition { get; set; }
        public abstract GSPGridRuleType RuleType { get; }

        /// <summary>Creates an empty rule of the kind.</summary>
        public static GSPDBGridRule Create(GSPGridRuleType AType)
        {
            return AType == GSPGridRuleType.DBImageRule ? (GSPDBGridRule)new GSPDBImageRule() : new GSPDBReadonlyRule();
        }

        public void SaveToStream(Stream AStream)
        {
            byte[] LBytes = Encoding.UTF8.GetBytes(GSPDBGridSettingXMLWriter.RuleToXml(this).ToString());
            AStream.SetLength(0);
            AStream.Write(LBytes, 0, LBytes.Length);
        }

        public void LoadFromStream(Stream AStream)
        {
            using (StreamReader LReader = new StreamReader(AStream, Encoding.UTF8, false, 1024, true))
                GSPDBGridSettingXMLReader.ReadRule(System.Xml.Linq.XElement.Parse(LReader.ReadToEnd()), this);
        }
    }

    /// <summary>Makes the matching cells read-only (or writable when Readonly is false).</summary>
    public class GSPDBReadonlyRule : GSPDBGridRule
    {
        public GSPDBReadonlyRule()
        {
            Readonly = true;
        }

        public bool Readonly { get; set; }

        public override GSPGridRuleType RuleType
        {
            get { return GSPGridRuleType.DBReadOnlyRule; }
        }
    }

    /// <summary>Shows an image of the grid's image list in the matching cells.</summary>
    public class GSPDBImageRule : GSPDBGridRule
    {
        public int ImageIndex { get; set; }
        public TCellImageLayout ImageLayout { get; set; }

        public override GSPGridRuleType RuleType
        {
            get { return GSPGridRuleType.DBImageRule; }
        }
    }

    public class GSPDBGridRules : List<GSPDBGridRule>
    {
        /// <summary>Inserts a new empty rule of the kind at AIndex and returns it.</summary>
        public GSPDBGridRule Insert(int AIndex, GSPGridRuleType AType)
        {
            GSPDBGridRule LRule = GSPDBGridRule.Create(AType);
            if (AIndex < 0)
                Add(LRule);
            else
                Insert(AIndex, LRule);
            return LRule;
        }
    }

    public class GSPDBCustomGridRules : GSPDBGridRules
    {
    }

    public class GSPDBRecordGridRules : GSPDBCustomGridRules
    {
    }

    /// <summary>Arguments of QueryEditorModeEvents: whether the editor of Field may show.</summary>
    public class GridQueryEditorModeEventArgs : EventArgs
    {
        public GridQueryEditorModeEventArgs(IGSPField AField)
        {
            Field = AField;
            CanShow = true;
        }

        public IGSPField Field { get; private set; }
        public bool CanShow { get; set; }
    }

    /// <summary>Arguments of UpdateRowExpandedEvents: a tree row was expanded or collapsed.</summary>
    public class GridUpdateRowExpandedEventArgs : EventArgs
    {
        public GridUpdateRowExpandedEventArgs(int ARow, bool AExpanded)
        {
            Row = ARow;
            Expanded = AExpanded;
        }

        public int Row { get; private set; }
        public bool Expanded { get; private set; }
    }
}
