// Stand-in for DevExpress.XtraPivotGrid: PivotGridControl (a cross-tab of its data source shown in a
// read-only DataGridView), PivotGridField with its options and cell format, the field collection, the enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    [Flags]
    public enum PivotGridAllowedAreas { None = 0, RowArea = 1, ColumnArea = 2, FilterArea = 4, DataArea = 8, All = 15 }

    public enum PivotKPIGraphic { None, ServerDefined, Shapes, TrafficLights, RoadSigns, Gauge, ReversedGauge, Thermometer, ReversedThermometer, Cylinder, ReversedCylinder, Faces, VarianceArrow, StandardArrow, StatusArrow, ReversedStatusArrow }

    public enum PivotSortMode { Default, Value, DisplayText, Custom, None }

    /// <summary>User options of a field (kept as settings).</summary>
    public class PivotGridFieldOptions
    {
        public DefaultBoolean AllowDrag { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDragInCustomizationForm { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowExpand { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowFilter { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSortBySummary { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean IsFilterRadioMode { get; set; } = DefaultBoolean.Default;
        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
        /// <summary>
        /// These total options are only kept: RefreshData adds the grand-total row and column
        /// whatever they say, while DevExpress hides totals when they are false.
        /// </summary>
        public bool ShowCustomTotals { get; set; } = true;
        public bool ShowGrandTotal { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInPrefilter { get; set; } = true;
        public bool ShowTotals { get; set; } = true;
        public bool ShowValues { get; set; } = true;
    }

    /// <summary>A data field placed in the row, column, data or (by default) filter area (AreaIndex orders fields in an
    /// area); the filter area shows nothing here.</summary>
    public class PivotGridField : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; } = PivotArea.FilterArea;
        public int AreaIndex { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 100;
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public PivotGridAllowedAreas AllowedAreas { get; set; } = PivotGridAllowedAreas.All;
        public bool ExpandedInFieldsGroup { get; set; } = true;
        public PivotKPIGraphic KPIGraphic { get; set; }
        /// <summary>
        /// SortMode and KPIGraphic are only kept; rows and columns are always ordered by
        /// KeyComparer, while DevExpress sorts by SortMode.
        /// </summary>
        public PivotSortMode SortMode { get; set; }

        internal string DisplayCaption
        {
            get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        }
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        public void AddRange(PivotGridField[] AFields)
        {
            foreach (PivotGridField LField in AFields)
                Add(LField);
        }
    }

    public class PivotGridOptionsCustomization
    {
        public bool AllowPrefilter { get; set; } = true;
        public bool AllowSortBySummary { get; set; } = true;
    }

    public class PivotGridAppearances
    {
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
    }

    /// <summary>Cross-tab of DataSource/DataMember: one row per combination of the visible row-area fields,
    /// one column per combination of the column-area fields and data field, cells summing the data fields,
    /// with grand totals. RefreshData re-reads the source.</summary>
    public class PivotGridControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The cross-tab is shown as plain text in a read-only DataGridView, so there are no field
        /// headers, expand buttons or drag and drop as in the DevExpress control.
        /// </summary>
        private readonly DataGridView FGrid;
        private object FDataSource;
        private string FDataMember;

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection();
            FGrid = new DataGridView();
            FGrid.Dock = DockStyle.Fill;
            FGrid.ReadOnly = true;
            FGrid.AllowUserToAddRows = false;
            FGrid.AllowUserToDeleteRows = false;
            FGrid.RowHeadersVisible = false;
            Controls.Add(FGrid);
        }

        public PivotGridFieldCollection Fields { get; private set; }
        /// <summary>
        /// OptionsCustomization and Appearance are never read by RefreshData, so changing them has
        /// no visible effect, unlike in DevExpress.
        /// </summary>
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();

        public object DataSource
        {
            get { return FDataSource; }
            set { FDataSource = value; RefreshData(); }
        }

        public string DataMember
        {
            get { return FDataMember; }
            set { FDataMember = value; RefreshData(); }
        }

        /// <summary>
        /// BeginInit does nothing here, so each DataSource or DataMember set before EndInit
        /// rebuilds the grid at once instead of waiting for EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshData();
        }

        /// <summary>Rows of the source; override to read a source the binding helper cannot list.</summary>
        protected virtual IEnumerable GetRows()
        {
            if (FDataSource == null)
                return null;
            try
            {
                return ListBindingHelper.GetList(FDataSource, FDataMember ?? "") as IEnumerable;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>Value of field AFieldName in ARow.</summary>
        protected virtual object GetValue(object ARow, string AFieldName)
        {
            DataRowView LView = ARow as DataRowView;
            if (LView != null)
                return LView.Row.Table.Columns.Contains(AFieldName) ? LView[AFieldName] : null;
            IDictionary LDictionary = ARow as IDictionary;
            if (LDictionary != null)
                return LDictionary[AFieldName];
            PropertyDescriptor LProperty = TypeDescriptor.GetProperties(ARow).Find(AFieldName, true);
            return LProperty?.GetValue(ARow);
        }

        private List<PivotGridField> AreaFields(PivotArea AArea)
        {
            return Fields.Where(f => f.Visible && f.Area == AArea).OrderBy(f => f.AreaIndex).ToList();
        }

        /// <summary>Re-reads the source and rebuilds the cross-tab.</summary>
        public void RefreshData()
        {
            FGrid.Columns.Clear();
            IEnumerable LRows = GetRows();
            if (LRows == null)
                return;
            List<PivotGridField> LRowFields = AreaFields(PivotArea.RowArea);
            List<PivotGridField> LColFields = AreaFields(PivotArea.ColumnArea);
            List<PivotGridField> LDataFields = AreaFields(PivotArea.DataArea);
            // Sums per row key, column key and data field ("" = total over that axis).
            Dictionary<string, object[]> LRowKeys = new Dictionary<string, object[]>();
            Dictionary<string, object[]> LColKeys = new Dictionary<string, object[]>();
            Dictionary<string, double> LSums = new Dictionary<string, double>();
            foreach (object LRow in LRows)
            {
                object[] LRowKey = LRowFields.Select(f => GetValue(LRow, f.FieldName)).ToArray();
                object[] LColKey = LColFields.Select(f => GetValue(LRow, f.FieldName)).ToArray();
                string LR = KeyText(LRowKey), LC = KeyText(LColKey);
                LRowKeys[LR] = LRowKey;
                LColKeys[LC] = LColKey;
                for (int i = 0; i < LDataFields.Count; i++)
                {
                    double LValue;
                    // Every data field is summed, and values that cannot be converted to double
                    // are skipped; the stub has no SummaryType, through which DevExpress fields
                    // can also count, average or take other summaries.
                    if (!TryDouble(GetValue(LRow, LDataFields[i].FieldName), out LValue))
                        continue;
                    foreach (string LKey in new[] { LR + "\n" + LC, LR + "\n\t", "\t\n" + LC, "\t\n\t" })
                    {
                        double LOld;
                        LSums.TryGetValue(LKey + "\n" + i, out LOld);
                        LSums[LKey + "\n" + i] = LOld + LValue;
                    }
                }
            }
            List<string> LRowOrder = LRowKeys.Keys.OrderBy(k => LRowKeys[k], new KeyComparer()).ToList();
            List<string> LColOrder = LColKeys.Keys.OrderBy(k => LColKeys[k], new KeyComparer()).ToList();
            if (LColFields.Count > 0)
                LColOrder.Add("\t");
            foreach (PivotGridField LField in LRowFields)
                FGrid.Columns.Add(LField.Name ?? LField.FieldName, LField.DisplayCaption);
            foreach (string LC in LColOrder)
                foreach (PivotGridField LField in LDataFields)
                {
                    string LHeader = LC == "\t" ? "总计" : LC.Replace("\r", " | ");
                    if (LDataFields.Count > 1 || LColFields.Count == 0)
                        LHeader = LColFields.Count == 0 ? LField.DisplayCaption : LHeader + " - " + LField.DisplayCaption;
                    int LIndex = FGrid.Columns.Add("c" + FGrid.Columns.Count, LHeader);
                    FGrid.Columns[LIndex].Width = LField.Width;
                }
            if (LRowFields.Count > 0)
                LRowOrder.Add("\t");
            foreach (string LR in LRowOrder)
            {
                List<object> LCells = new List<object>();
                for (int i = 0; i < LRowFields.Count; i++)
                    LCells.Add(LR == "\t" ? (i == 0 ? "总计" : "") : (object)LRowFields[i].CellFormat.Format(LRowKeys[LR][i]));
                foreach (string LC in LColOrder)
                    for (int i = 0; i < LDataFields.Count; i++)
                    {
                        double LSum;
                        LCells.Add(LSums.TryGetValue(LR + "\n" + LC + "\n" + i, out LSum) ? LDataFields[i].CellFormat.Format(LSum) : "");
                    }
                FGrid.Rows.Add(LCells.ToArray());
            }
        }

        private static string KeyText(object[] AKey)
        {
            return string.Join("\r", AKey.Select(v => Convert.ToString(v)));
        }

        private static bool TryDouble(object AValue, out double AResult)
        {
            AResult = 0;
            if (AValue == null || AValue is DBNull)
                return false;
            try
            {
                AResult = Convert.ToDouble(AValue);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Orders keys field by field: numbers as numbers, the rest as text.</summary>
        private class KeyComparer : IComparer<object[]>
        {
            public int Compare(object[] x, object[] y)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    double LX, LY;
                    int LResult = TryDouble(x[i], out LX) && TryDouble(y[i], out LY) && !(x[i] is string)
                        ? LX.CompareTo(LY) : string.CompareOrdinal(Convert.ToString(x[i]), Convert.ToString(y[i]));
                    if (LResult != 0)
                        return LResult;
                }
                return 0;
            }
        }
    }
}
