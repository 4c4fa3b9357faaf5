using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Controls
{
    /// <summary>Form-style grid: for each data source of DataSourceList, the fields of its current record as rows of a
    /// caption cell and a value cell. Fields come from the .RGF settings file (a Record element per data source) or,
    /// without one, from the data source's view in schema order. A field whose schema names its values (GSPDBGrid.ItemsOf)
    /// shows the caption of its value and takes a caption typed as that value. A Cell element of the file (Col, Row, Caption)
    /// puts a fixed caption at that cell beside the rows (GKCSSZ.RGF's 设置受控材料 cells); a column without one is hidden.
    /// The caption column fits its longest caption (at least 120 px). A bool field shows as a check box.</summary>
    public class GEPSRecordGrid : GSPDBCustomGrid
    {
        private readonly GEPSRecordGridSetting FGridSetting = new GEPSRecordGridSetting();
        private readonly List<KeyValuePair<DataSourceItem, GSPDBRecordFieldSetting>> FRows = new List<KeyValuePair<DataSourceItem, GSPDBRecordFieldSetting>>();
        private readonly List<GSPDBRecordGridRules> FRowRules = new List<GSPDBRecordGridRules>();
        private readonly Dictionary<Point, string> FCells = new Dictionary<Point, string>();

        public GEPSRecordGrid()
        {
            DataSourceList = new DataSourceCollection();
            ColumnHeadersVisible = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            QueryEditHideEvents += GSPDBGrid.TakeItemCaption;
        }

        public DataSourceCollection DataSourceList { get; private set; }

        public GEPSRecordGridSettingFileType FileType { get; set; }

        public GEPSRecordGridSetting GridSetting
        {
            get { return FGridSetting; }
        }

        public override GSPDBGridSetting CustomGridSetting
        {
            get { return FGridSetting; }
        }

        /// <summary>Sets the width of column ACol (0: captions, 1: values).</summary>
        public void SetColWidths(int ACol, int AWidth)
        {
            if (ACol >= 0 && ACol < ColumnCount)
                Columns[ACol].Width = AWidth;
        }

        public string GetCellValue(int ACol, int ARow)
        {
            return GetCellText(ACol, ARow);
        }

        protected override void LoadSetting()
        {
            string LFile = FindSettingFile();
            if (LFile != null)
                GSPDBRecordGridSettingXMLReader.Read(LFile, FGridSetting);
            FCells.Clear();
            if (LFile != null)
                foreach (System.Xml.Linq.XElement LCell in System.Xml.Linq.XElement.Load(LFile).Elements("Cell"))
                    FCells[new Point((int)LCell.Attribute("Col"), (int)LCell.Attribute("Row"))] = (string)LCell.Attribute("Caption");
        }

        protected override void BuildColumns()
        {
            RowCount = 0;
            Columns.Clear();
            Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, MinimumWidth = 120, AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, SortMode = DataGridViewColumnSortMode.NotSortable,
                DefaultCellStyle = new DataGridViewCellStyle { BackColor = SystemColors.Control, SelectionBackColor = SystemColors.Control, SelectionForeColor = SystemColors.ControlText } });
            Columns.Add(new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable });
            foreach (Point LCell in FCells.Keys)
                while (Columns.Count <= LCell.X)
                    Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, Visible = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells, SortMode = DataGridViewColumnSortMode.NotSortable });
            foreach (Point LCell in FCells.Keys)
                Columns[LCell.X].Visible = true;
            FRows.Clear();
            FRowRules.Clear();
            foreach (DataSourceItem LItem in DataSourceList)
            {
                GSPDBRecordSetting LSetting = SettingOf(LItem);
                if (LSetting != null)
                    foreach (GSPDBRecordFieldSetting LField in LSetting.FieldSettings)
                    {
                        FRows.Add(new KeyValuePair<DataSourceItem, GSPDBRecordFieldSetting>(LItem, LField));
                        FRowRules.Add(LSetting.Rules);
                    }
            }
        }

        /// <summary>The record setting of the data source: the one named after it, else the one at its position, else
        /// the fields of its view.</summary>
        private GSPDBRecordSetting SettingOf(DataSourceItem AItem)
        {
            int LIndex = DataSourceList.IndexOf(AItem);
            foreach (GSPDBRecordSetting LSetting in FGridSetting.RecordSettings)
                if (AItem.DataSource != null && string.Equals(LSetting.DataSourceName, AItem.DataSource.Name, StringComparison.OrdinalIgnoreCase))
                    return LSetting;
            if (LIndex < FGridSetting.RecordSettings.Count && string.IsNullOrEmpty(FGridSetting.RecordSettings[LIndex].DataSourceName))
                return FGridSetting.RecordSettings[LIndex];
            IGSPTableSchema LSchema = SchemaOf(AItem);
            if (LSchema == null)
                return null;
            GSPDBRecordSetting LDefault = new GSPDBRecordSetting();
            foreach (IGSPFieldSchema LField in LSchema.FieldSchemas)
                if (!string.Equals(LField.FieldName, LSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase))
                    LDefault.FieldSettings.Add(new GSPDBRecordFieldSetting { Caption = string.IsNullOrEmpty(LField.DisplayName) ? LField.FieldName : LField.DisplayName, EditFieldName = LField.FieldName });
            return LDefault;
        }

        private static IGSPTableSchema SchemaOf(DataSourceItem AItem)
        {
            GSPViewProviderItem LView = AItem.DataSource == null ? null : AItem.DataSource.ItemOf(null);
            return LView == null || LView.ViewProvider == null ? null : LView.ViewProvider.TableSchema;
        }

        public override void RefreshRows()
        {
            if (FRows.Count == 0 && IsReady())
                BuildColumns();
            if (ColumnCount > 0 && RowCount != FRows.Count)
            {
                RowCount = FRows.Count;
                for (int i = 0; i < FRows.Count; i++) // a bool field's value cell is a check box
                    if (SchemaOf(FRows[i].Key)?.FindFieldSchema(FRows[i].Value.EditFieldName ?? "")?.DataType == TGSPDataType.dtBoolean)
                        Rows[i].Cells[1] = new DataGridViewCheckBoxCell();
            }
            Invalidate();
            UpdateState();
        }

        protected override IGSPRecord RecordAt(int ARow)
        {
            if (ARow < 0 || ARow >= FRows.Count)
                return null;
            GSPDBDataSource LSource = FRows[ARow].Key.DataSource;
            return LSource == null ? null : LSource.CurrentRecord;
        }

        protected override GSPDBFieldSetting FieldSettingAt(int ACol, int ARow)
        {
            return ACol == 1 && ARow >= 0 && ARow < FRows.Count ? FRows[ARow].Value : null;
        }

        /// <summary>Field setting of a cell (column 1: the value cell of row ARow); an empty setting elsewhere.</summary>
        public GSPDBFieldSetting GetFieldSetting(int ACol, int ARow)
        {
            return FieldSettingAt(ACol, ARow) ?? new GSPDBFieldSetting();
        }

        protected override GSPDBGridRules RulesAt(int ARow)
        {
            return ARow >= 0 && ARow < FRowRules.Count ? FRowRules[ARow] : null;
        }

        public override string GetCellText(int ACol, int ARow)
        {
            if (ACol == 0)
                return ARow >= 0 && ARow < FRows.Count ? FRows[ARow].Value.Caption : null;
            string LText;
            if (ACol > 1)
                return FCells.TryGetValue(new Point(ACol, ARow), out LText) ? LText : null;
            string LCaption = string.IsNullOrEmpty(GetFieldSetting(ACol, ARow).DisplayExpr) ? GSPDBGrid.ItemCaption(FieldOf(ACol, ARow)) : null;
            return LCaption ?? base.GetCellText(ACol, ARow);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (Rows.SharedRow(e.RowIndex).Cells[e.ColumnIndex] is DataGridViewCheckBoxCell)
            {
                IGSPField LField = FieldOf(e.ColumnIndex, e.RowIndex);
                e.Value = LField != null && !LField.IsNull && LField.AsBoolean;
            }
        }

        protected override bool IsReady()
        {
            foreach (DataSourceItem LItem in DataSourceList)
                if (LItem.DataSource != null && LItem.DataSource.Actived)
                    return true;
            return false;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (CurrentCell != null)
                DoMoveCurrent(new Point(CurrentCell.ColumnIndex, CurrentCell.RowIndex), MouseButtons != MouseButtons.None ? TMoveReason.mrMouse : TMoveReason.mrKey);
        }
    }
}
