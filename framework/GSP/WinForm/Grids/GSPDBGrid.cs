using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Braletor.Common.Xml;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids.Settings;
using C1.C1Excel;

namespace Braletor.GSP.WinForm.Grids
{
    /// <summary>Grid of the rows of a data source: one row per record (tree sources show children under their parent,
    /// with expand/collapse), columns from the settings file or, without one, the fields of the view in schema order.
    /// Grid coordinates: Row = DataRowOffset (the title rows) + data row index; Col = column index. A field whose schema names
    /// its values (extra property "Items=A;B": the captions of 0, 1 ...) shows its value's caption where its cell has no
    /// DisplayExpr, and takes a caption typed as that value.</summary>
    public class GSPDBGrid : GSPDBCustomGrid, IGSPActionGrid
    {
        private const int CIndent = 14;
        private readonly GSPDBCustomGridSetting FGridSetting;
        private readonly HashSet<IGSPRecord> FCollapsed = new HashSet<IGSPRecord>();
        private List<GSPRowNode> FRows = new List<GSPRowNode>();
        private GSPDBDataSource FDataSource;
        private bool FSyncing;
        private int FTreeCol = -1;

        public GSPDBGrid()
        {
            FGridSetting = CreateGridSetting();
            GridHandler = new GSPDBGridHandler(this);
            FGridSetting.Changed += (s, e) => { if (Actived) ReBind(false, true); };
            QueryEditHideEvents += TakeItemCaption;
            QueryEditHideEvents += DoRepeatEditHide;
        }

        /// <summary>The captions the field's schema gives its values 0, 1 ... ("Items=A;B"); null when it gives none.</summary>
        public static string[] ItemsOf(IGSPField AField)
        {
            string LProps = AField == null ? null : AField.FieldSchema.ExtPropDefs.AsString;
            return LProps != null && LProps.StartsWith("Items=") ? LProps.Substring(6).Split(';') : null;
        }

        /// <summary>The caption of the field's value where its schema names it (ItemsOf), else null.</summary>
        public static string ItemCaption(IGSPField AField)
        {
            string[] LItems = ItemsOf(AField);
            return LItems == null || AField.IsNull || AField.AsInteger < 0 || AField.AsInteger >= LItems.Length ? null : LItems[AField.AsInteger];
        }

        /// <summary>QueryEditHideEvents handler: a caption of ItemsOf typed in the cell is written as its value.</summary>
        public static void TakeItemCaption(object ASender, GridQueryEditHideEventArgs AArgs)
        {
            string[] LItems = ItemsOf(AArgs.Field);
            int LIndex = LItems == null || string.IsNullOrEmpty(AArgs.EditText) ? -1 : Array.IndexOf(LItems, AArgs.EditText.Trim());
            if (LIndex >= 0)
                AArgs.EditText = LIndex.ToString(CultureInfo.InvariantCulture);
        }

        public override string GetCellText(int ACol, int ARow)
        {
            if (ACol >= 0 && ACol < ColCount && FGridSetting.ColSettings[ACol].Repeat != null) // a repeated column: its Detail row's field
            {
                IGSPRecord LDetail = RepeatDetail(ACol, ARow, false);
                return LDetail == null ? null : Convert.ToString(LDetail.GetValue(FGridSetting.ColSettings[ACol].Repeat.DisplayField));
            }
            GSPDBFieldSetting LSetting = FieldSettingAt(ACol, ARow);
            return (LSetting == null || !string.IsNullOrEmpty(LSetting.DisplayExpr) ? null : ItemCaption(FieldOf(ACol, ARow))) ?? base.GetCellText(ACol, ARow);
        }

        /// <summary>The data source whose rows are shown; the grid's current row follows its CurrentRecord and sets it.</summary>
        public GSPDBDataSource DataSource
        {
            get { return FDataSource; }
            set
            {
                if (FDataSource != null)
                    FDataSource.RecordChanged -= DoRecordChanged;
                FDataSource = value;
                if (FDataSource != null)
                    FDataSource.RecordChanged += DoRecordChanged;
            }
        }

        protected virtual GSPDBCustomGridSetting CreateGridSetting()
        {
            return new GSPDBCustomGridSetting();
        }

        public GSPDBCustomGridSetting GridSetting
        {
            get { return FGridSetting; }
        }

        public override GSPDBGridSetting CustomGridSetting
        {
            get { return FGridSetting; }
        }

        public GSPDBGridHandler GridHandler { get; private set; }

        public int DataRowOffset
        {
            get { return Math.Max(1, FGridSetting.TitleRows.Count); }
        }

        public int TitleRowCount
        {
            get { return DataRowOffset; }
        }

        /// <summary>Number of frozen leading columns.</summary>
        public int FixedCols { get; set; }
        public int FixedEditCols { get; set; }

        public int ColCount
        {
            get { return FGridSetting.ColSettings.Count; }
        }

        /// <summary>Current grid row (DataRowOffset + data row index); -1 when no row is current.</summary>
        public int Row
        {
            get { return CurrentCell == null ? -1 : DataRowOffset + CurrentCell.RowIndex; }
            set { MoveToRow(value - DataRowOffset); }
        }

        public int Col
        {
            get { return CurrentCell == null ? -1 : CurrentCell.ColumnIndex; }
            set
            {
                if (CurrentCell != null && value >= 0 && value < ColumnCount && Columns[value].Visible)
                    CurrentCell = this[value, CurrentCell.RowIndex];
            }
        }

        /// <summary>First shown grid row.</summary>
        public int TopRow
        {
            get { return DataRowOffset + Math.Max(0, FirstDisplayedScrollingRowIndex); }
            set
            {
                int LIndex = value - DataRowOffset;
                if (LIndex >= 0 && LIndex < RowCount)
                    FirstDisplayedScrollingRowIndex = LIndex;
            }
        }

        public bool HasRecord
        {
            get { return FRows.Count > 0; }
        }

        /// <summary>Selected grid rows.</summary>
        public List<int> Selections
        {
            get
            {
                List<int> LRows = new List<int>();
                foreach (int LRow in SelectedDataRows())
                    LRows.Add(DataRowOffset + LRow);
                return LRows;
            }
        }

        /// <summary>The rows shown, in order.</summary>
        public IList<GSPRowNode> RowNodes
        {
            get { return FRows; }
        }

        /// <summary>Index of the field setting (and title cell) shown in column ACol.</summary>
        private int FieldIndex(int ACol)
        {
            return ACol >= 0 && ACol < FGridSetting.ColSettings.Count ? FGridSetting.ColSettings[ACol].Index : -1;
        }

        public GSPDBColSetting GetColSetting(int ACol)
        {
            return FGridSetting.ColSettings[ACol];
        }

        /// <summary>Field setting of the cell in grid coordinates.</summary>
        public GSPDBCustomFieldSetting GetFieldSetting(int ACol, int ARow)
        {
            return (GSPDBCustomFieldSetting)FieldSettingAt(ACol, ARow - DataRowOffset);
        }

        /// <summary>Text shown in the cell (grid coordinates; in a title row the column's caption there).</summary>
        public string GetCellValue(int ACol, int ARow)
        {
            if (ARow >= 0 && ARow < FGridSetting.TitleRows.Count)
            {
                int LIndex = FieldIndex(ACol);
                return LIndex >= 0 && LIndex < FGridSetting.TitleRows[ARow].Cells.Count ? FGridSetting.TitleRows[ARow].Cells[LIndex].Caption : null;
            }
            return GetCellText(ACol, ARow - DataRowOffset);
        }

        /// <summary>Grid row of the record; -1 when not shown.</summary>
        public int FindRow(IGSPRecord ARecord)
        {
            int LIndex = IndexOfRecord(ARecord);
            return LIndex < 0 ? -1 : DataRowOffset + LIndex;
        }

        /// <summary>Records of the selected rows (the current record when nothing else is selected).</summary>
        public IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            if (FCurrentBehind && FDataSource.CurrentRecord != null)
            {
                LList.Add(FDataSource.CurrentRecord);
                return LList;
            }
            foreach (int LRow in SelectedDataRows())
                LList.Add(FRows[LRow].RecordIntf);
            if (LList.Count == 0 && GetCurRecord() != null)
                LList.Add(GetCurRecord());
            return LList;
        }

        private List<int> SelectedDataRows()
        {
            SortedSet<int> LRows = new SortedSet<int>();
            foreach (DataGridViewCell LCell in SelectedCells)
                if (LCell.RowIndex >= 0 && LCell.RowIndex < FRows.Count)
                    LRows.Add(LCell.RowIndex);
            return new List<int>(LRows);
        }

        /// <summary>Reads the settings from a config node (same form as a .GSF file) and shows them.</summary>
        public void LoadGridSettingFromXML(IXMLNode ANode)
        {
            if (ANode == null)
                return;
            GSPDBGridSettingXMLReader.Read(ANode, FGridSetting);
            BindTables();
            if (Actived)
                ReBind(false, true);
        }

        protected override void LoadSetting()
        {
            string LFile = PersistentStyle == PersistentStyle.UseRegistryValue ? null : FindSettingFile();
            if (PersistentStyle == PersistentStyle.UseRegistryValue && !string.IsNullOrEmpty(PersistentValue)) // the setting itself (a form style's JMPZ)
                GSPDBGridSettingXMLReader.Read(System.Xml.Linq.XElement.Parse(PersistentValue), FGridSetting);
            else if (LFile != null)
                GSPDBGridSettingXMLReader.Read(LFile, FGridSetting);
            if (FGridSetting.ColSettings.Count == 0)
                BuildDefaultSetting();
            BindTables();
            foreach (GSPDBRepeatColSetting LRepeat in FGridSetting.RepeatCols)
                AddRepeatCols(LRepeat);
        }

        /// <summary>A column for each row of the repeated column's table (in the model of the grid's first table).</summary>
        private void AddRepeatCols(GSPDBRepeatColSetting ARepeat)
        {
            IGSPTable LFirst = FGridSetting.TableSettings.Count == 0 ? null : FGridSetting.TableSettings[0].Table;
            IGSPTable LTable = LFirst == null ? null : LFirst.Database.Model.FindTable(ARepeat.Table);
            if (LTable == null)
                return;
            List<IGSPRecord> LRows = new List<IGSPRecord>();
            foreach (IGSPRecord LRecord in LTable.CreateRecordList(ARepeat.Condition ?? ""))
                LRows.Add(LRecord);
            if (!string.IsNullOrEmpty(ARepeat.Order))
                LRows = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(LRows, r => Convert.ToDouble(Evaluate(ARepeat.Order, r))));
            foreach (IGSPRecord LRecord in LRows)
            {
                int LCol = FGridSetting.ColSettings.Count;
                FGridSetting.ColSettings.SetCount(LCol + 1);
                FGridSetting.ColSettings[LCol].DisplayWidth = ARepeat.DisplayWidth;
                FGridSetting.ColSettings[LCol].Repeat = ARepeat;
                FGridSetting.ColSettings[LCol].RepeatRecord = LRecord;
                for (int t = 0; t < FGridSetting.TitleRows.Count && t < ARepeat.Captions.Count; t++)
                    FGridSetting.TitleRows[t].Cells[LCol].Caption = Convert.ToString(Evaluate(ARepeat.Captions[t], LRecord));
            }
        }

        /// <summary>The Detail row of a repeated column's cell (appended when AAppend and there is none); null for other cells.</summary>
        private IGSPRecord RepeatDetail(int ACol, int ARow, bool AAppend)
        {
            GSPDBRepeatColSetting LRepeat = ACol >= 0 && ACol < ColCount ? FGridSetting.ColSettings[ACol].Repeat : null;
            IGSPRecord LRecord = RecordAt(ARow);
            IGSPTable LDetail = LRepeat == null || LRecord == null ? null : LRecord.Table.Database.Model.FindTable(LRepeat.Detail);
            if (LDetail == null)
                return null;
            string LKeys = LRepeat.RowKey + ";" + LRepeat.ColKey;
            object[] LValues = { LRecord.ID, FGridSetting.ColSettings[ACol].RepeatRecord.ID };
            IGSPRecord LResult = LDetail.Locate(LKeys, LValues);
            if (LResult == null && AAppend)
            {
                LResult = LDetail.NewRecord(LKeys, LValues);
                LDetail.Append(LResult);
            }
            return LResult;
        }

        private bool FPushing;

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            FPushing = true;
            try
            {
                base.OnCellValuePushed(e);
            }
            finally
            {
                FPushing = false;
            }
        }

        /// <summary>Typing in a repeated column writes its Detail row's EditFieldName.</summary>
        private void DoRepeatEditHide(object ASender, GridQueryEditHideEventArgs AArgs)
        {
            if (AArgs.Col < 0 || AArgs.Col >= ColCount || FGridSetting.ColSettings[AArgs.Col].Repeat == null)
                return;
            WriteField(RepeatDetail(AArgs.Col, AArgs.Row, true).FindField(FGridSetting.ColSettings[AArgs.Col].Repeat.EditFieldName), AArgs.EditText);
            AArgs.Handled = true;
        }

        /// <summary>Without a settings file: a column per field of the default view, in schema order.</summary>
        private void BuildDefaultSetting()
        {
            GSPViewProviderItem LItem = DefaultItem();
            IGSPTableSchema LSchema = LItem == null || LItem.ViewProvider == null ? null : LItem.ViewProvider.TableSchema;
            if (LSchema == null)
                return;
            FGridSetting.Clear();
            FGridSetting.TableSettings.Add(new GSPDBTableSetting(FGridSetting.TableSettings));
            FGridSetting.ColSettings.SetCount(LSchema.FieldSchemas.Count);
            for (int i = 0; i < LSchema.FieldSchemas.Count; i++)
            {
                IGSPFieldSchema LField = LSchema.FieldSchemas[i];
                FGridSetting.TitleRows[0].Cells[i].Caption = string.IsNullOrEmpty(LField.DisplayName) ? LField.FieldName : LField.DisplayName;
                FGridSetting.TableSettings[0].FieldSettings[i].EditFieldName = LField.FieldName;
            }
        }

        /// <summary>The data source's default view provider item, else the first whose provider has a table.</summary>
        private GSPViewProviderItem DefaultItem()
        {
            GSPViewProviderItem LItem = FDataSource == null ? null : FDataSource.ItemOf(null);
            return LItem == null || LItem.ViewProvider == null || LItem.ViewProvider.TableSchema != null ? LItem
                : System.Linq.Enumerable.FirstOrDefault(FDataSource.ViewProviders, i => i.ViewProvider != null && i.ViewProvider.TableSchema != null) ?? LItem;
        }

        private void BindTables()
        {
            if (FDataSource == null)
                return;
            for (int i = 0; i < FGridSetting.TableSettings.Count && i < FDataSource.ViewProviders.Count; i++)
            {
                GSPViewProvider LProvider = FDataSource.ViewProviders[i].ViewProvider;
                FGridSetting.TableSettings[i].Table = LProvider == null ? null : LProvider.TableIntf ?? (DefaultItem().ViewProvider == null ? null : DefaultItem().ViewProvider.TableIntf);
            }
        }

        protected override void BuildColumns()
        {
            FSyncing = true;
            try
            {
                // a rebind while a typed value goes in (its page fills the grid again) keeps the same columns and their rows,
                // which the grid's own key handling goes on with
                bool LKeep = FPushing && ColumnCount == FGridSetting.ColSettings.Count;
                for (int i = 0; LKeep && i < ColumnCount; i++)
                    LKeep = Columns[i].HeaderText == Caption(i) && Columns[i] is DataGridViewCheckBoxColumn == IsBoolean(i);
                if (!LKeep)
                {
                    RowCount = 0;
                    Columns.Clear();
                }
                FTreeCol = -1;
                for (int i = 0; i < FGridSetting.ColSettings.Count; i++)
                {
                    GSPDBColSetting LSetting = FGridSetting.ColSettings[i];
                    DataGridViewColumn LColumn = LKeep ? Columns[i] : IsBoolean(i) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    LColumn.HeaderText = Caption(i);
                    LColumn.Width = Math.Max(LSetting.DisplayWidth, 20);
                    LColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    LColumn.ReadOnly = !LSetting.Enabled;
                    LColumn.Frozen = i < FixedCols;
                    if (LSetting.CellSuitType == GSPCellSuitType.AutoAdaptWidth)
                        LColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    LColumn.Visible = LSetting.Visible && (string.IsNullOrEmpty(LSetting.VisibleCondition) || EvaluateBool(LSetting.VisibleCondition, null));
                    if (!LKeep)
                        Columns.Add(LColumn);
                    if (LColumn.Visible && FTreeCol < 0)
                        FTreeCol = i;
                }
            }
            finally
            {
                FSyncing = false;
            }
        }

        /// <summary>Whether column ACol edits a boolean field of the first table (shown as a check box).</summary>
        private bool IsBoolean(int ACol)
        {
            GSPDBTableSetting LTable = FGridSetting.TableSettings.Count == 0 ? null : FGridSetting.TableSettings[0];
            int LIndex = FieldIndex(ACol);
            if (LTable == null || LTable.TableSchema == null || LIndex < 0 || LIndex >= LTable.FieldSettings.Count)
                return false;
            IGSPFieldSchema LField = LTable.TableSchema.FindFieldSchema(LTable.FieldSettings[LIndex].EditFieldName ?? "");
            return LField != null && LField.DataType == TGSPDataType.dtBoolean;
        }

        private string Caption(int ACol)
        {
            string LCaption = null;
            int LIndex = FieldIndex(ACol);
            foreach (GSPDBTitleRow LRow in FGridSetting.TitleRows)
            {
                string LCell = LIndex >= 0 && LIndex < LRow.Cells.Count ? LRow.Cells[LIndex].Caption : null;
                if (!string.IsNullOrEmpty(LCell) && LCell != LCaption)
                    LCaption = LCaption == null ? LCell : LCaption + "/" + LCell;
            }
            return LCaption;
        }

        public override void RefreshRows()
        {
            List<GSPRowNode> LAll = FDataSource == null || !FDataSource.Actived ? new List<GSPRowNode>() : FDataSource.RowNodes;
            List<GSPRowNode> LRows = new List<GSPRowNode>();
            for (int i = 0; i < LAll.Count; i++)
                if (!IsHidden(LAll, i))
                    LRows.Add(LAll[i]);
            FSyncing = true;
            try
            {
                FRows = LRows;
                if (ColumnCount > 0)
                {
                    if (RowCount != LRows.Count)
                        RowCount = LRows.Count;
                    Invalidate();
                }
                SyncCurrent();
            }
            finally
            {
                FSyncing = false;
            }
            UpdateState();
        }

        protected override bool LeftEditedRecord()
        {
            return !FSyncing && FDataSource != null && FDataSource.CurrentRecord != null && FDataSource.CurrentRecord != GetCurRecord() && EndEdit();
        }

        private bool IsHidden(List<GSPRowNode> AAll, int AIndex)
        {
            for (int p = AAll[AIndex].ParentRowIndex; p >= 0 && p < AAll.Count; p = AAll[p].ParentRowIndex)
                if (FCollapsed.Contains(AAll[p].RecordIntf))
                    return true;
            return false;
        }

        private bool HasChildren(int ARow)
        {
            if (FDataSource == null)
                return false;
            List<GSPRowNode> LAll = FDataSource.RowNodes;
            int LIndex = LAll.FindIndex(n => n.RecordIntf == FRows[ARow].RecordIntf); // the source builds its rows anew after an edit
            return LIndex >= 0 && LIndex + 1 < LAll.Count && LAll[LIndex + 1].ParentRowIndex == LIndex;
        }

        private int IndexOfRecord(IGSPRecord ARecord)
        {
            for (int i = 0; i < FRows.Count; i++)
                if (FRows[i].RecordIntf == ARecord)
                    return i;
            return -1;
        }

        private bool FCurrentBehind;

        private void SyncCurrent()
        {
            IGSPRecord LRecord = FDataSource == null ? null : FDataSource.CurrentRecord;
            int LIndex = LRecord == null ? -1 : IndexOfRecord(LRecord);
            if (LIndex < 0 || FTreeCol < 0 || LIndex >= RowCount)
                return;
            // Mono's DataGridView scrolls a row into view from the last row it shows whole: none there, none made
            // current (the selection then stands for the data source's current record)
            FCurrentBehind = DisplayedRowCount(false) == 0 && (CurrentCell == null || CurrentCell.RowIndex != LIndex);
            if (DisplayedRowCount(false) == 0)
                return;
            if (CurrentCell == null || CurrentCell.RowIndex != LIndex)
            {
                int LCol = CurrentCell != null && Columns[CurrentCell.ColumnIndex].Visible ? CurrentCell.ColumnIndex : FTreeCol;
                bool LOld = FSyncing;
                FSyncing = true;
                try
                {
                    CurrentCell = this[LCol, LIndex];
                }
                finally
                {
                    FSyncing = LOld;
                }
            }
        }

        private void DoRecordChanged(object ASender, RecordChangeEventArgs AArgs)
        {
            if (!FSyncing && Actived)
                SyncCurrent();
        }

        private void MoveToRow(int AIndex)
        {
            if (AIndex >= 0 && AIndex < RowCount && FTreeCol >= 0)
                CurrentCell = this[CurrentCell != null ? CurrentCell.ColumnIndex : FTreeCol, AIndex];
        }

        /// <summary>The DataGridView's binding (when its window is made) puts its current cell on the first row; the
        /// data source keeps its current record and the grid follows it.</summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            bool LOld = FSyncing;
            FSyncing = true;
            try
            {
                base.OnBindingContextChanged(e);
            }
            finally
            {
                FSyncing = LOld;
            }
            if (!FSyncing && Actived)
                SyncCurrent();
        }

        /// <summary>Mono's DataGridView keeps the scroll it made for a current row while hidden at its first size (a page
        /// not shown yet) though its first row shows; shown, the current cell is set anew and scrolled into view.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible || CurrentCell == null || VerticalScrollingOffset == 0 || FirstDisplayedScrollingRowIndex != 0)
                return;
            DataGridViewCell LCell = CurrentCell;
            bool LOld = FSyncing;
            FSyncing = true;
            try
            {
                CurrentCell = null;
                CurrentCell = LCell;
            }
            finally
            {
                FSyncing = LOld;
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (FSyncing || CurrentCell == null)
                return;
            FCurrentBehind = false;
            IGSPRecord LRecord = RecordAt(CurrentCell.RowIndex);
            if (FDataSource != null && LRecord != null && FDataSource.CurrentRecord != LRecord)
            {
                FDataSource.CurrentRecord = LRecord;
                if (FDataSource.CurrentRecord != LRecord)
                {
                    SyncCurrent();
                    return;
                }
            }
            DoMoveCurrent(new Point(Col, Row), MouseButtons != MouseButtons.None ? TMoveReason.mrMouse : TMoveReason.mrKey);
        }

        protected override void LogCommand(IGSPField AField)
        {
            if (FDataSource != null && FDataSource.ModelProvider != null)
                FDataSource.ModelProvider.LogCommand();
            else if (AField != null) // none for a repeated column's cell (its row's step is logged by its model)
                base.LogCommand(AField);
        }

        protected override IGSPRecord RecordAt(int ARow)
        {
            return ARow >= 0 && ARow < FRows.Count ? FRows[ARow].RecordIntf : null;
        }

        protected override GSPDBFieldSetting FieldSettingAt(int ACol, int ARow)
        {
            GSPDBTableSetting LTable = TableSettingAt(ARow);
            int LIndex = FieldIndex(ACol);
            return LTable == null || LIndex < 0 || LIndex >= LTable.FieldSettings.Count ? null : LTable.FieldSettings[LIndex];
        }

        protected override GSPDBGridRules RulesAt(int ARow)
        {
            GSPDBTableSetting LTable = TableSettingAt(ARow);
            return LTable == null ? null : LTable.Rules;
        }

        /// <summary>Table setting of the row's view provider item (the first when there are fewer settings).</summary>
        internal GSPDBTableSetting TableSettingAt(int ARow)
        {
            if (ARow < 0 || ARow >= FRows.Count || FGridSetting.TableSettings.Count == 0)
                return null;
            int LIndex = FDataSource.ViewProviders.IndexOf(FRows[ARow].ViewProviderItem);
            return FGridSetting.TableSettings[LIndex >= 0 && LIndex < FGridSetting.TableSettings.Count ? LIndex : 0];
        }

        public override bool CanEditCell(int ACol, int ARow)
        {
            if (ACol >= 0 && ACol < ColCount && FGridSetting.ColSettings[ACol].Repeat != null) // a repeated column: as the grid allows
                return FGridSetting.ColSettings[ACol].Enabled && RecordAt(ARow) != null && !ReadOnly && (string.IsNullOrEmpty(ReadonlyExpr)
                    || !EvaluateBool(ReadonlyExpr, RecordAt(ARow))) && (string.IsNullOrEmpty(EnableExpr) || EvaluateBool(EnableExpr, RecordAt(ARow)));
            return ACol >= 0 && ACol < ColCount && FGridSetting.ColSettings[ACol].Enabled && base.CanEditCell(ACol, ARow);
        }

        protected override bool IsReady()
        {
            return FDataSource != null && FDataSource.Actived;
        }

        protected override void ActivateData()
        {
            if (FDataSource != null && !FDataSource.Actived)
                FDataSource.Active();
        }

        /// <summary>Whether the tree row (grid coordinates) shows its children.</summary>
        public bool GetRowExpanded(int ARow)
        {
            int LIndex = ARow - DataRowOffset;
            return LIndex >= 0 && LIndex < FRows.Count && !FCollapsed.Contains(FRows[LIndex].RecordIntf);
        }

        public void SetRowExpanded(int ARow, bool AExpanded)
        {
            int LIndex = ARow - DataRowOffset;
            if (LIndex < 0 || LIndex >= FRows.Count || GetRowExpanded(ARow) == AExpanded)
                return;
            if (AExpanded)
                FCollapsed.Remove(FRows[LIndex].RecordIntf);
            else
                FCollapsed.Add(FRows[LIndex].RecordIntf);
            RefreshRows();
            DoUpdateRowExpanded(ARow, AExpanded);
        }

        /// <summary>Expands the tree rows above level ALevel (all rows when ALevel &lt; 0) and collapses the others.</summary>
        public void ExpandAll(int ALevel)
        {
            SetLevels(ALevel < 0 ? int.MaxValue : ALevel);
        }

        /// <summary>Collapses the tree rows of level ALevel and deeper.</summary>
        public void CollapseAll(int ALevel)
        {
            SetLevels(Math.Max(ALevel, 0));
        }

        private void SetLevels(int ALevel)
        {
            FCollapsed.Clear();
            if (FDataSource != null && FDataSource.Actived)
                foreach (GSPRowNode LNode in FDataSource.RowNodes)
                    if (LNode.Level >= ALevel)
                        FCollapsed.Add(LNode.RecordIntf);
            if (Actived)
                RefreshRows();
        }

        /// <summary>Expands all tree rows, those above the first level, or the current row.</summary>
        public void Expand(GSPExpandType AType)
        {
            if (AType == GSPExpandType.InCurDT)
                SetRowExpanded(Row, true);
            else
                ExpandAll(AType == GSPExpandType.Level ? 1 : -1);
        }

        /// <summary>Collapses all tree rows, those below the first level, or the current row.</summary>
        public void Collapse(GSPCollapseType AType)
        {
            if (AType == GSPCollapseType.InCurDT)
                SetRowExpanded(Row, false);
            else
                CollapseAll(AType == GSPCollapseType.Level ? 1 : 0);
        }

        /// <summary>Writes the visible columns of every row, folded or not, after a title row, to an .xls file; each row's tree
        /// level is its sheet row's outline level.</summary>
        public void ExportToExcel(string AFileName)
        {
            List<GSPRowNode> LShown = FRows;
            FRows = FDataSource == null || !FDataSource.Actived ? LShown : FDataSource.RowNodes;
            C1XLBook LBook = new C1XLBook();
            XLSheet LSheet = LBook.Sheets[0];
            int LCol = 0;
            for (int c = 0; c < ColumnCount; c++)
            {
                if (!Columns[c].Visible)
                    continue;
                // a title row a row of the sheet (one title row: the column's header, as shown)
                for (int t = 0; t < DataRowOffset; t++)
                    LSheet[t, LCol].Value = DataRowOffset == 1 ? Columns[c].HeaderText : GetCellValue(c, t);
                for (int r = 0; r < FRows.Count; r++)
                    LSheet[r + DataRowOffset, LCol].Value = GetCellText(c, r);
                LCol++;
            }
            for (int r = 0; r < FRows.Count; r++)
                LSheet.Rows[r + DataRowOffset].OutlineLevel = FRows[r].Level; // a tree's row keeps its level (the import reads it back)
            FRows = LShown;
            LBook.Save(AFileName);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == FTreeCol && e.RowIndex >= 0 && e.RowIndex < FRows.Count && IsTree)
                e.CellStyle.Padding = new Padding(FRows[e.RowIndex].Level * CIndent + CIndent, 0, 0, 0);
            base.OnCellFormatting(e);
        }

        private bool IsTree
        {
            get
            {
                foreach (GSPRowNode LNode in FDataSource.RowNodes) // a folded row's children count too
                    if (LNode.Level > 0)
                        return true;
                return FGridSetting.ShowAsTree;
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.ColumnIndex != FTreeCol || e.RowIndex < 0 || e.RowIndex >= FRows.Count || !HasChildren(e.RowIndex))
                return;
            e.Paint(e.CellBounds, DataGridViewPaintParts.All);
            Rectangle LBox = new Rectangle(e.CellBounds.Left + FRows[e.RowIndex].Level * CIndent + 2, e.CellBounds.Top + (e.CellBounds.Height - 9) / 2, 8, 8);
            e.Graphics.FillRectangle(Brushes.White, LBox);
            e.Graphics.DrawRectangle(Pens.Gray, LBox);
            e.Graphics.DrawLine(Pens.Black, LBox.Left + 2, LBox.Top + 4, LBox.Right - 2, LBox.Top + 4);
            if (FCollapsed.Contains(FRows[e.RowIndex].RecordIntf))
                e.Graphics.DrawLine(Pens.Black, LBox.Left + 4, LBox.Top + 2, LBox.Left + 4, LBox.Bottom - 2);
            e.Handled = true;
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.Button == MouseButtons.Left && e.ColumnIndex == FTreeCol && e.RowIndex >= 0 && e.RowIndex < FRows.Count && HasChildren(e.RowIndex)
                && e.X < (FRows[e.RowIndex].Level + 1) * CIndent)
                SetRowExpanded(DataRowOffset + e.RowIndex, !GetRowExpanded(DataRowOffset + e.RowIndex));
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            string LText = RowNoText(e.RowIndex);
            TextRenderer.DrawText(e.Graphics, LText, Font, new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height),
                ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        /// <summary>Number shown in the row header of data row ARow.</summary>
        protected virtual string RowNoText(int ARow)
        {
            return (ARow + 1).ToString();
        }
    }

    /// <summary>Cell access of a grid in grid coordinates.</summary>
    public class GSPDBGridHandler
    {
        private readonly GSPDBGrid FGrid;

        public GSPDBGridHandler(GSPDBGrid AGrid)
        {
            FGrid = AGrid;
        }

        /// <summary>Field edited in cell (ACol, ARow); null when none.</summary>
        public IGSPField GetField(int ACol, int ARow)
        {
            return FGrid.FieldOf(ACol, ARow - FGrid.DataRowOffset);
        }

        public IGSPRecord GetRecord(int ARow)
        {
            int LIndex = ARow - FGrid.DataRowOffset;
            return LIndex >= 0 && LIndex < FGrid.RowNodes.Count ? FGrid.RowNodes[LIndex].RecordIntf : null;
        }
    }
}
