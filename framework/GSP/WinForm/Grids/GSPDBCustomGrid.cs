using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids.Settings;
using C1.Win.C1Command;

namespace Braletor.GSP.WinForm.Grids
{
    /// <summary>Base of the data-aware grids, on a DataGridView in virtual mode: cells show the fields (or display
    /// expressions) that the subclass maps to them; edits are written to the record fields through the data engine,
    /// after the grid's ReadonlyExpr, the column, field and read-only rules allow them.</summary>
    public abstract class GSPDBCustomGrid : DataGridView, IGSPDataListener
    {
        public delegate void GSPGridNotifyHandler(object sender, EventArgs e);
        public delegate void GSPGridQueryEditHideHandler(object sender, GridQueryEditHideEventArgs e);
        public delegate void GSPGridQueryEditorModeHandler(object sender, GridQueryEditorModeEventArgs e);
        public delegate void GSPGridUpdateRowExpandedHandler(object sender, GridUpdateRowExpandedEventArgs e);
        public delegate void GSPGridQueryFillChangedHandler(object sender, GridQueryFillChangedArgs e);
        public delegate void GSPGridDropDownListSelectedHandler(object sender, GridDropDownListSelectedEventArgs e);
        public delegate void GSPGridMoveCurrentHandler(object sender, GridMoveCurrentEventArgs e);
        public delegate void GSPGridLogCommandHandler(object sender, GridLogCommandEventArgs e);

        private static string FConfigRoot;
        private bool FActive;
        private bool FInUpdate;
        private int FUpdateCount;

        protected GSPDBCustomGrid()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersWidth = 40;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            BackgroundColor = SystemColors.Window;
            GSPDataEvents.Listen(this);
            FDropDown = new DropDownList { IntegralHeight = false, TabStop = false, Visible = false }; // added here: Mono's grid moves its current cell when a control is added
            FDropDown.MouseClick += (s, a) => PickDropDownItem(FDropDown.IndexFromPoint(a.Location));
            Controls.Add(FDropDown);
            // Mono's grid shows first the column at the scroll bar's value in pixels, a range short of the columns it scrolls
            // off (none where the first column is wider than the range): the range is spread evenly over them, the nearest first
            MethodInfo LScroll = typeof(DataGridView).GetMethod("OnHScrollBarScroll", BindingFlags.Instance | BindingFlags.NonPublic);
            HorizontalScrollBar.Scroll += (s, a) =>
            {
                int LRange = HorizontalScrollBar.Maximum - HorizontalScrollBar.LargeChange + 1, LLeft = 0;
                for (int i = 0; LRange > 0 && i < (a.NewValue * (ColumnCount - DisplayedColumnCount(false)) * 2 + LRange) / (2 * LRange); i++)
                    LLeft += Columns[i].Width;
                if (LScroll != null && LRange > 0)
                    LScroll.Invoke(this, new object[] { s, new ScrollEventArgs(a.Type, a.OldValue, LLeft, ScrollOrientation.HorizontalScroll) });
            };
        }

        /// <summary>Folder of the settings files (Config beside the program by default).</summary>
        public static string ConfigRoot
        {
            get { return FConfigRoot ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
            set { FConfigRoot = value; }
        }

        public event GSPGridNotifyHandler BeginBindEvents;
        public event EventHandler AfterReBind;
        public event GSPGridNotifyHandler DoubleClickEvents;
        public event GSPGridQueryEditHideHandler QueryEditHideEvents;
        public event GSPGridQueryEditorModeHandler QueryEditorModeEvents;
        public event GSPGridUpdateRowExpandedHandler UpdateRowExpandedEvents;
        public event GSPGridQueryFillChangedHandler QueryFillChangedEvents;
        public event GSPGridDropDownListSelectedHandler DropDownListSelectedEvents;
        public event GSPGridMoveCurrentHandler MoveCurrentEvents;
        public event GSPGridLogCommandHandler LogCommandEvent;
        public event EventHandler TopLeftChangedEvents;
        public event EventHandler<GridGetEditMaskArgs> GetEditMaskEvents;

        /// <summary>The frame or form the grid belongs to: expressions read its @variables, and its ConfigPath
        /// locates the settings file when the grid has none.</summary>
        public object Owner { get; set; }
        public string ConfigPath { get; set; }
        public PersistentStyle PersistentStyle { get; set; }
        /// <summary>Name of the settings file (.GSF/.RGF) in Config/Module/&lt;ConfigPath&gt;/.</summary>
        public string PersistentValue { get; set; }
        public string GridName { get; set; }
        public string EnableExpr { get; set; }
        public string ReadonlyExpr { get; set; }
        public string VisibleExpr { get; set; }
        public ImageList imageList { get; set; }
        public object ExtendObject { get; set; }
        public bool InLoadRowState { get; set; }
        public bool AutoClipbrd { get; set; }

        /// <summary>True while a cell editor is open.</summary>
        public bool EditorMode
        {
            get { return IsCurrentCellInEditMode; }
            set
            {
                if (value)
                    BeginEdit(true);
                else if (IsCurrentCellInEditMode)
                    EndEdit();
            }
        }

        /// <summary>Setting it true loads the settings and shows the data (at once when the data source is active,
        /// else as soon as it is).</summary>
        public bool Active
        {
            get { return FActive; }
            set
            {
                FActive = value;
                if (value && !IsInDesign)
                    ActivateData();
                if (value && !IsInDesign && IsReady())
                    ReBind(true, true);
            }
        }

        /// <summary>Loads the data the grid shows when it is made active (its data source, with its models).</summary>
        protected virtual void ActivateData()
        {
        }

        public bool Actived { get; protected set; }

        /// <summary>The layout shown (the subclass's GridSetting).</summary>
        public abstract GSPDBGridSetting CustomGridSetting { get; }

        private bool IsInDesign
        {
            get { return Site != null && Site.DesignMode; }
        }

        /// <summary>Loads the settings again (AReloadSetting) and rebuilds rows and columns.</summary>
        public void ReBind(bool AReloadSetting, bool AReloadData)
        {
            if (FInUpdate)
                return;
            FInUpdate = true;
            try
            {
                bool LReload = AReloadSetting || !Actived;
                if (LReload)
                {
                    LoadSetting();
                    CustomGridSetting.PersistentValue = PersistentValue ?? ""; // handlers compare it with setting names
                }
                BeginBindEvents?.Invoke(this, EventArgs.Empty); // after the settings are read: handlers add to them
                if (LReload)
                    CustomGridSetting.DoAfterActive();
                Actived = true;
                BuildColumns();
                RefreshRows();
            }
            finally
            {
                FInUpdate = false;
            }
            AfterReBind?.Invoke(this, EventArgs.Empty);
        }

        public void BeginUpdate()
        {
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            if (--FUpdateCount <= 0)
            {
                FUpdateCount = 0;
                if (Actived)
                    RefreshRows();
            }
        }

        /// <summary>Full path of the settings file Config/Module/&lt;ConfigPath&gt;/&lt;PersistentValue&gt; (names match
        /// without regard to case; ConfigPath is the grid's or its owner's), null when there is none.</summary>
        protected string FindSettingFile()
        {
            if (string.IsNullOrEmpty(PersistentValue))
                return null;
            if (Path.IsPathRooted(PersistentValue)) // a file the code found itself (GEPSClientUtils.GetConfigFile)
                return File.Exists(PersistentValue) ? PersistentValue : null;
            string LPath = ConfigPath;
            for (Control LControl = Owner as Control ?? Parent; string.IsNullOrEmpty(LPath) && LControl != null; LControl = LControl.Parent)
            {
                PropertyInfo LProperty = LControl.GetType().GetProperty("ConfigPath", BindingFlags.Instance | BindingFlags.Public);
                if (LProperty != null && LProperty.PropertyType == typeof(string))
                    LPath = (string)LProperty.GetValue(LControl, null);
            }
            string LFile = ConfigRoot;
            foreach (string LPart in ("Module/" + (LPath ?? "") + "/" + PersistentValue).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
                LFile = MatchEntry(LFile, LPart);
            return File.Exists(LFile) ? LFile : null;
        }

        /// <summary>AFolder/AName, spelled as the existing entry that matches without regard to case.</summary>
        private static string MatchEntry(string AFolder, string AName)
        {
            string LPath = Path.Combine(AFolder, AName);
            if (File.Exists(LPath) || Directory.Exists(LPath) || !Directory.Exists(AFolder))
                return LPath;
            foreach (string LEntry in Directory.GetFileSystemEntries(AFolder))
                if (string.Equals(Path.GetFileName(LEntry), AName, StringComparison.OrdinalIgnoreCase))
                    return LEntry;
            return LPath;
        }

        /// <summary>Reads the settings file into the setting, or builds the default layout.</summary>
        protected abstract void LoadSetting();

        /// <summary>Applies the setting to the DataGridView columns.</summary>
        protected abstract void BuildColumns();

        /// <summary>Rebuilds the rows from the data and moves to the data source's current record.</summary>
        public abstract void RefreshRows();

        /// <summary>Record shown in data row ARow (DataGridView index); null when none.</summary>
        protected abstract IGSPRecord RecordAt(int ARow);

        /// <summary>Field setting of the cell (DataGridView indexes); null when the cell shows nothing.</summary>
        protected abstract GSPDBFieldSetting FieldSettingAt(int ACol, int ARow);

        /// <summary>Rules for the record of data row ARow.</summary>
        protected abstract GSPDBGridRules RulesAt(int ARow);

        /// <summary>Grid index of the column (for FieldCondition's ColNo).</summary>
        protected virtual int ColNoOf(int ACol)
        {
            return ACol;
        }

        /// <summary>Cell-level access: FocusCell.</summary>
        public GSPNativeGrid NativeGrid
        {
            get { return new GSPNativeGrid(this); }
        }

        /// <summary>Whether the open editor may close with its text (QueryEditHideEvents may refuse it).</summary>
        public bool CanEditHide()
        {
            if (!IsCurrentCellInEditMode || QueryEditHideEvents == null)
                return true;
            GridQueryEditHideEventArgs LArgs = new GridQueryEditHideEventArgs { Col = CurrentCell.ColumnIndex, Row = CurrentCell.RowIndex,
                Field = GetCurField(), Record = GetCurRecord(), EditText = Convert.ToString(CurrentCell.EditedFormattedValue) };
            QueryEditHideEvents(this, LArgs);
            return LArgs.CanHide;
        }

        /// <summary>The record of the current row.</summary>
        public IGSPRecord GetCurRecord()
        {
            return CurrentCell == null ? null : RecordAt(CurrentCell.RowIndex);
        }

        /// <summary>The field of the current cell; null when it shows no field.</summary>
        public IGSPField GetCurField()
        {
            return CurrentCell == null ? null : FieldOf(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
        }

        /// <summary>Whether a ~FK.Field cell writes into the row FK points to (a bill's lines do not: GEPSGrid).</summary>
        protected virtual bool WritesReferredRows
        {
            get { return true; }
        }

        /// <summary>Field edited in the cell (DataGridView indexes); a ~FK.Field path edits the field of the record FK points to,
        /// or, where the grid writes no referred row, a ~FK.MC or ~FK.BM cell (naming that row) picks the row by FK.</summary>
        public IGSPField FieldOf(int ACol, int ARow)
        {
            IGSPRecord LRecord = RecordAt(ARow);
            GSPDBFieldSetting LSetting = FieldSettingAt(ACol, ARow);
            if (LRecord == null || LSetting == null || string.IsNullOrEmpty(LSetting.EditFieldName))
                return null;
            string LName = LSetting.EditFieldName;
            int LDot = LName.LastIndexOf('.');
            IGSPField LKey = LName.StartsWith("~") && LDot > 0 && !WritesReferredRows ? LRecord.FindField(LName.Substring(1, LDot - 1)) : null;
            if (LKey != null && GSPExcelHelper.MasterTable(LKey) != null && Regex.IsMatch(LName.Substring(LDot + 1), "^(MC|BM)$", RegexOptions.IgnoreCase))
                return LKey;
            if (LName.StartsWith("~") && LDot > 0)
            {
                LRecord = LRecord.GetMasterRecord(LName.Substring(0, LDot));
                LName = LName.Substring(LDot + 1);
            }
            return LRecord == null ? null : LRecord.FindField(LName);
        }

        /// <summary>Text shown in the cell.</summary>
        public virtual string GetCellText(int ACol, int ARow)
        {
            IGSPRecord LRecord = RecordAt(ARow);
            GSPDBFieldSetting LSetting = FieldSettingAt(ACol, ARow);
            if (LRecord == null || LSetting == null)
                return null;
            if (!string.IsNullOrEmpty(LSetting.DisplayExpr))
            {
                string LExpr = LSetting.DisplayExpr.StartsWith("=") ? LSetting.DisplayExpr.Substring(1) : LSetting.DisplayExpr;
                if (string.Equals(LExpr.Trim(), "@RowNo", StringComparison.OrdinalIgnoreCase))
                    return (ARow + 1).ToString();
                if (LExpr.Length > 0 && LExpr[0] != '\'')
                    return FormatValue(Evaluate(LExpr, LRecord), PathField(LRecord, LExpr), LSetting.DisplayFormat);
                return LExpr.Trim('\'');
            }
            string LName = LSetting.EditFieldName ?? "";
            if (LName.StartsWith("~") || LName.IndexOf('.') > 0)
                return FormatValue(Evaluate(LName, LRecord), FieldOf(ACol, ARow), LSetting.DisplayFormat);
            IGSPField LField = FieldOf(ACol, ARow);
            return LField == null || LField.IsNull ? null : FormatValue(LField.AsVariant, LField, LSetting.DisplayFormat);
        }

        /// <summary>The field a path ~FK.~FK2.F, or a field name F of the row itself, reaches from ARecord (shown as that
        /// field is: a date as a date); null for other expressions.</summary>
        private static IGSPField PathField(IGSPRecord ARecord, string AExpr)
        {
            Match LMatch = Regex.Match(AExpr.Trim(), @"^((?:~\w+\.)*)(\w+)$");
            IGSPRecord LMaster = !LMatch.Success ? null : LMatch.Groups[1].Length == 0 ? ARecord : ARecord.GetMasterRecord(LMatch.Groups[1].Value.TrimEnd('.'));
            return LMaster == null ? null : LMaster.FindField(LMatch.Groups[2].Value);
        }

        private static string FormatValue(object AValue, IGSPField AField, string AFormat)
        {
            if (AValue == null)
                return null;
            if (AField != null && AField.DataType == TGSPDataType.dtDateTime && AValue is IConvertible)
            {
                double LDate = Convert.ToDouble(AValue, CultureInfo.InvariantCulture);
                return LDate == 0 ? null : DateTime.FromOADate(LDate).ToString(string.IsNullOrEmpty(AFormat) ? "yyyy-MM-dd" : AFormat);
            }
            if (AField != null && AField.DataType == TGSPDataType.dtBoolean)
                return Convert.ToBoolean(AValue) ? "√" : "";
            if (!string.IsNullOrEmpty(AFormat) && AValue is IFormattable)
                return ((IFormattable)AValue).ToString(AFormat, CultureInfo.CurrentCulture);
            return Convert.ToString(AValue, CultureInfo.CurrentCulture);
        }

        /// <summary>Evaluates AExpr on ARecord with the owner's @variables.</summary>
        protected object Evaluate(string AExpr, IGSPRecord ARecord)
        {
            try
            {
                return GSPExprEngine.Evaluate(AExpr, new GSPScopeContext(Owner, ARecord, null));
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("{0}: {1}: {2}", Name, AExpr, e.Message));
                return null;
            }
        }

        /// <summary>Evaluates the condition; false when it cannot be evaluated.</summary>
        protected bool EvaluateBool(string AExpr, IGSPRecord ARecord)
        {
            try
            {
                return GSPExprEngine.EvaluateBool(AExpr, new GSPScopeContext(Owner, ARecord, null));
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("{0}: {1}: {2}", Name, AExpr, e.Message));
                return false;
            }
        }

        /// <summary>Whether the cell (DataGridView indexes) may be edited: the grid is not read-only (ReadonlyExpr), the
        /// column is enabled, the cell edits a writable field, the field setting's ReadonlyExpr is false and the first
        /// matching read-only rule allows it, or with none the grid is enabled (EnableExpr: a rule may reopen a cell of a
        /// disabled grid, the cost subject of a posted bill).</summary>
        public virtual bool CanEditCell(int ACol, int ARow)
        {
            IGSPField LField = FieldOf(ACol, ARow);
            if (LField == null || LField.Readonly || LField.FieldKind == TGSPFieldKind.fkCalculated || ReadOnly)
                return false;
            IGSPRecord LRecord = RecordAt(ARow);
            if (LField.Record != LRecord && !WritesReferredRows) // a bill's line changes no dictionary or other bill
                return false;
            if (!string.IsNullOrEmpty(ReadonlyExpr) && EvaluateBool(ReadonlyExpr, LRecord))
                return false;
            GSPDBFieldSetting LSetting = FieldSettingAt(ACol, ARow);
            if (!string.IsNullOrEmpty(LSetting.ReadonlyExpr) && EvaluateBool(LSetting.ReadonlyExpr, LRecord))
                return false;
            GSPDBGridRules LRules = RulesAt(ARow);
            if (LRules != null)
                foreach (GSPDBGridRule LRule in LRules)
                    if (LRule is GSPDBReadonlyRule && RuleMatches(LRule, LRecord, LField.FieldName, ColNoOf(ACol)))
                        return !((GSPDBReadonlyRule)LRule).Readonly;
            return string.IsNullOrEmpty(EnableExpr) || EvaluateBool(EnableExpr, LRecord);
        }

        /// <summary>Whether the settings leave the column ACol (of field setting ASetting, rules ARules) read-only for ARecord:
        /// the field setting's ReadonlyExpr or a read-only rule (an import writes no such cell).</summary>
        public bool IsReadonlySetting(GSPDBGridRules ARules, GSPDBFieldSetting ASetting, IGSPRecord ARecord, int ACol)
        {
            if (!string.IsNullOrEmpty(ASetting.ReadonlyExpr) && EvaluateBool(ASetting.ReadonlyExpr, ARecord))
                return true;
            if (ARules != null)
                foreach (GSPDBGridRule LRule in ARules)
                    if (LRule is GSPDBReadonlyRule && RuleMatches(LRule, ARecord, ASetting.EditFieldName, ColNoOf(ACol)))
                        return ((GSPDBReadonlyRule)LRule).Readonly;
            return false;
        }

        /// <summary>Whether the rule applies to the cell: RecordCondition on the record, FieldCondition with FieldName
        /// (or EditFieldName) and ColNo standing for the cell's field name and column.</summary>
        protected bool RuleMatches(GSPDBGridRule ARule, IGSPRecord ARecord, string AFieldName, int AColNo)
        {
            if (!string.IsNullOrEmpty(ARule.FieldCondition))
            {
                string LCondition = Regex.Replace(ARule.FieldCondition, @"\b(Edit)?FieldName\b", "'" + (AFieldName ?? "") + "'", RegexOptions.IgnoreCase);
                LCondition = Regex.Replace(LCondition, @"\bColNo\b", AColNo.ToString(CultureInfo.InvariantCulture), RegexOptions.IgnoreCase);
                if (!EvaluateBool(LCondition, ARecord))
                    return false;
            }
            return string.IsNullOrEmpty(ARule.RecordCondition) || EvaluateBool(ARule.RecordCondition, ARecord);
        }

        /// <summary>Writes AText to the cell's field: QueryEditHideEvents may refuse or take the edit; the value is
        /// set through the field (the engine logs it and runs triggers), then LogCommandEvent ends the step.</summary>
        public bool SetCellText(int ACol, int ARow, string AText)
        {
            if (!CanEditCell(ACol, ARow))
                return false;
            IGSPField LField = FieldOf(ACol, ARow);
            List<KeyValuePair<string, int>> LItems = GetDropDownItems(ACol, ARow); // a reference cell takes a row's name as its key
            bool LPicked = AText != null && AText == FPickedKey; // the key of the row picked from the list
            int LItem = LPicked || LItems == null || string.IsNullOrEmpty(AText) ? -1 : LItems.FindIndex(i => i.Key == AText); // an emptied cell holds no key
            if (LItem >= 0)
                AText = LItems[LItem].Value.ToString(CultureInfo.InvariantCulture);
            else if (LItems != null && !string.IsNullOrEmpty(AText) && !LPicked && GSPDBGrid.ItemsOf(LField) == null)
                return false; // a text naming no row (a typed number too) picks none: the cell keeps the row it had (a named value's number is taken)
            GridQueryEditHideEventArgs LArgs = new GridQueryEditHideEventArgs { Col = ACol, Row = ARow, Field = LField, Record = RecordAt(ARow), EditText = AText };
            QueryEditHideEvents?.Invoke(this, LArgs);
            FEditRefused = !LArgs.CanHide;
            if (!LArgs.CanHide)
                return false;
            if (!LArgs.Handled)
                WriteField(LField, LArgs.EditText);
            if (LogCommandEvent != null)
                LogCommandEvent(this, new GridLogCommandEventArgs());
            else
                LogCommand(LField);
            GSPDataEvents.Notify(this);
            return true;
        }

        /// <summary>Ends the edit step in the model's command log.</summary>
        protected virtual void LogCommand(IGSPField AField)
        {
            IGSPTable LTable = AField.Record == null ? null : AField.Record.Table;
            IGSPModel LModel = LTable == null || LTable.Database == null ? null : LTable.Database.Model;
            if (LModel != null)
                LModel.LogCommand();
        }

        /// <summary>Writes a cell text to the field by its data type (empty: null; a float ending in % is a percentage).</summary>
        public static void WriteField(IGSPField AField, string AText)
        {
            if (string.IsNullOrEmpty(AText))
            {
                AField.IsNull = true;
                return;
            }
            switch (AField.DataType)
            {
                case TGSPDataType.dtInteger:
                    AField.AsInteger = int.Parse(AText.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture);
                    break;
                case TGSPDataType.dtFloat:
                    // a rate typed as a percentage ("80%") is its fraction
                    string LText = AText.Trim();
                    AField.AsFloat = LText.EndsWith("%") ? double.Parse(LText.TrimEnd('%'), NumberStyles.Any, CultureInfo.CurrentCulture) / 100
                        : double.Parse(LText, NumberStyles.Any, CultureInfo.CurrentCulture);
                    break;
                case TGSPDataType.dtDateTime:
                    AField.AsFloat = DateTime.Parse(AText.Trim(), CultureInfo.CurrentCulture).ToOADate();
                    break;
                case TGSPDataType.dtBoolean:
                    AField.AsBoolean = AText == "√" || AText == "1" || string.Equals(AText, "true", StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    AField.AsString = AText;
                    break;
            }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                IGSPField LField = FieldOf(e.ColumnIndex, e.RowIndex);
                e.Value = LField != null && !LField.IsNull && LField.AsBoolean;
            }
            else
                e.Value = GetCellText(e.ColumnIndex, e.RowIndex);
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            try
            {
                FEditRefused = false;
                SetCellText(e.ColumnIndex, e.RowIndex, e.Value is bool ? ((bool)e.Value ? "1" : "0") : e.Value == null ? null : e.Value.ToString());
                if (FEditRefused)
                    throw new OperationCanceledException(); // CommitEdit fails: the editor stays open with the text refused
            }
            catch (FormatException LException)
            {
                MessageBox.Show(LException.Message);
            }
            catch (GSPException LException)
            {
                MessageBox.Show(LException.Message);
            }
            base.OnCellValuePushed(e);
        }

        /// <summary>A check box writes its field at the click (Mono's check box cell reports no dirty change).</summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (CurrentCell is DataGridViewCheckBoxCell)
                EndEdit();
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            bool LCan = CanEditCell(e.ColumnIndex, e.RowIndex);
            if (LCan && QueryEditorModeEvents != null)
            {
                GridQueryEditorModeEventArgs LArgs = new GridQueryEditorModeEventArgs(FieldOf(e.ColumnIndex, e.RowIndex));
                QueryEditorModeEvents(this, LArgs);
                LCan = LArgs.CanShow;
            }
            if (LCan && GetEditMaskEvents != null)
                GetEditMaskEvents(this, new GridGetEditMaskArgs { Col = e.ColumnIndex, Row = e.RowIndex });
            e.Cancel = !LCan;
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !CanEditCell(e.ColumnIndex, e.RowIndex))
                e.CellStyle.BackColor = Color.FromArgb(240, 240, 240);
            base.OnCellFormatting(e);
        }

        /// <summary>A click focuses the grid, so keys typed next edit the clicked cell (Mono focuses a clicked control only
        /// while its form holds the focus, and with no window manager none does after a dialog such as a picker closes).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!ContainsFocus)
                Focus();
            HitTestInfo LHit = HitTest(e.X, e.Y);
            FLastDownCell = new Point(LHit.ColumnIndex, LHit.RowIndex);
            FLastDownTime = Environment.TickCount;
            base.OnMouseDown(e);
        }

        /// <summary>The cell the last button went down on in the grid, and when (Environment.TickCount).</summary>
        private Point FLastDownCell = new Point(-1, -1);
        private int FLastDownTime;

        /// <summary>A click on the current cell begins its edit, so the second click of a double click there goes to the
        /// cell's editor and the grid sees no double click: the editor's click soon after the grid's one on that cell is one.</summary>
        private void EditorMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CurrentCell != null && FLastDownCell == new Point(CurrentCell.ColumnIndex, CurrentCell.RowIndex)
                && unchecked(Environment.TickCount - FLastDownTime) <= SystemInformation.DoubleClickTime)
            {
                FLastDownCell = new Point(-1, -1);
                OnCellDoubleClick(new DataGridViewCellEventArgs(CurrentCell.ColumnIndex, CurrentCell.RowIndex));
            }
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0)
                DoubleClickEvents?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            TopLeftChangedEvents?.Invoke(this, EventArgs.Empty);
        }

        protected void DoMoveCurrent(Point ACell, TMoveReason AReason)
        {
            MoveCurrentEvents?.Invoke(this, new GridMoveCurrentEventArgs { NewCurrent = ACell, MoveReason = AReason });
        }

        protected void DoUpdateRowExpanded(int ARow, bool AExpanded)
        {
            UpdateRowExpandedEvents?.Invoke(this, new GridUpdateRowExpandedEventArgs(ARow, AExpanded));
        }

        protected bool DoQueryFillChanged(GridQueryFillChangedArgs AArgs)
        {
            QueryFillChangedEvents?.Invoke(this, AArgs);
            return AArgs.CanFill;
        }

        protected void DoDropDownListSelected(IGSPField AField, object AItem)
        {
            DropDownListSelectedEvents?.Invoke(this, new GridDropDownListSelectedEventArgs { Field = AField, Record = AField == null ? null : AField.Record, SelItem = AItem });
        }

        private readonly ListBox FDropDown;

        /// <summary>The list takes no focus from the cell's editor (a click on it would end the edit).</summary>
        private class DropDownList : ListBox
        {
            public DropDownList()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }
        private List<KeyValuePair<string, int>> FDropDownItems = new List<KeyValuePair<string, int>>();
        /// <summary>The key the editor holds for the row picked from the list, which SetCellText takes as it is.</summary>
        private string FPickedKey;

        /// <summary>Whether QueryEditHideEvents refused the last text (CanHide false).</summary>
        private bool FEditRefused;

        /// <summary>The captions and values of a field whose schema names them (Items), or names and keys of the rows a reference cell offers: the rows the model holds of the table its field
        /// refers to (on a bill's line, those agreeing with the line on the keys both have to one table: a unit of its material;
        /// of another bill's lines, in any grid, those of the bill it names, OfNamedBill: a ticket's 合同材料 its contract's),
        /// each named by the cell's DisplayExpr, or its EditFieldName when it has none (holding a path ~Field.X or
        /// ~Field.~FK.X: X read on the row or on the record its FK points to); null for other cells.</summary>
        public List<KeyValuePair<string, int>> GetDropDownItems(int ACol, int ARow)
        {
            List<KeyValuePair<string, int>> LItems = new List<KeyValuePair<string, int>>();
            IGSPField LField = FieldOf(ACol, ARow);
            IGSPTable LTable = LField == null ? null : GSPExcelHelper.MasterTable(LField);
            string[] LCaptions = LTable == null && string.IsNullOrEmpty(FieldSettingAt(ACol, ARow)?.DisplayExpr) ? GSPDBGrid.ItemsOf(LField) : null;
            for (int i = 0; LCaptions != null && i < LCaptions.Length; i++) // a field whose schema names its values offers them
                if (LCaptions[i].Length > 0)
                    LItems.Add(new KeyValuePair<string, int>(LCaptions[i], i));
            if (LCaptions != null)
                return LItems;
            GSPDBFieldSetting LSetting = LTable == null ? null : FieldSettingAt(ACol, ARow);
            Match LMatch = LTable == null ? Match.Empty : Regex.Match(string.IsNullOrEmpty(LSetting.DisplayExpr) ? LSetting.EditFieldName : LSetting.DisplayExpr,
                @"~" + LField.FieldName + @"\.((?:~\w+\.)*)(\w+)", RegexOptions.IgnoreCase);
            if (!LMatch.Success)
                return null;
            foreach (IGSPRecord LRecord in LTable.CreateRecordList())
            {
                if ((!WritesReferredRows && !SharesKeys(LRecord, LField.Record)) || !OfNamedBill(LRecord, LField))
                    continue;
                IGSPRecord LNamed = LMatch.Groups[1].Length == 0 ? LRecord : LRecord.GetMasterRecord(LMatch.Groups[1].Value.TrimEnd('.'));
                LItems.Add(new KeyValuePair<string, int>(LNamed == null ? "" : LNamed.GetAsString(LMatch.Groups[2].Value), LRecord.ID));
            }
            return LItems;
        }

        /// <summary>Whether ARecord holds, in each key it has to a table that ALine also points to by that field, ALine's row
        /// (a bill's line, BillID, is offered by its bill, OfNamedBill: a form of a standard whatever its style).</summary>
        private static bool SharesKeys(IGSPRecord ARecord, IGSPRecord ALine)
        {
            if (KeysTo(ARecord, null).Exists(k => k.FieldName == "BillID"))
                return true;
            foreach (IGSPFieldSchema LSchema in ARecord.Table.TableSchema.FieldSchemas)
            {
                string LMaster = LSchema is IGSPForeignKeyFieldSchema ? ((IGSPForeignKeyFieldSchema)LSchema).MasterTableName : null;
                IGSPField LLine = string.IsNullOrEmpty(LMaster) ? null : ALine.FindField(LSchema.FieldName);
                if (LLine != null && LLine.FieldSchema is IGSPForeignKeyFieldSchema && string.Equals(((IGSPForeignKeyFieldSchema)LLine.FieldSchema).MasterTableName, LMaster,
                    StringComparison.OrdinalIgnoreCase) && !LLine.IsNull && !ARecord.GetIsNull(LSchema.FieldName) && ARecord.GetAsInteger(LSchema.FieldName) != LLine.AsInteger)
                    return false;
            }
            return true;
        }

        /// <summary>Whether ARecord, where it is a bill's line (BillID), is a line of the bill named in the keys to that bill's
        /// table of AField's record, NamedKeys (a ticket's surcharge row offers the surcharge lines of its ticket's contract,
        /// none while the ticket names no contract).</summary>
        private static bool OfNamedBill(IGSPRecord ARecord, IGSPField AField)
        {
            IGSPField LBill = ARecord.FindField("BillID");
            string LTable = LBill != null && LBill.FieldSchema is IGSPForeignKeyFieldSchema ? ((IGSPForeignKeyFieldSchema)LBill.FieldSchema).MasterTableName : null;
            if (string.IsNullOrEmpty(LTable))
                return true;
            return NamedKeys(AField.Record, LTable, AField.FieldName, true).TrueForAll(k => !k.IsNull && k.AsInteger == LBill.AsInteger);
        }

        /// <summary>ARecord's keys to table AMaster or, where it holds none, those of its bill (BillID) or, with AOthers and no
        /// bill, of the records its other keys but ASkip point to, and so on up their bills (a repair item's: its material line's
        /// bill's contract; a process record's form row's: its bill's standard, not its style's).</summary>
        private static List<IGSPField> NamedKeys(IGSPRecord ARecord, string AMaster, string ASkip, bool AOthers)
        {
            List<IGSPField> LKeys = KeysTo(ARecord, AMaster), LUp = KeysTo(ARecord, null);
            if (!AOthers || LUp.Exists(k => k.FieldName == "BillID"))
                LUp = LUp.FindAll(k => k.FieldName == "BillID");
            if (LKeys.Count == 0)
                foreach (IGSPField LKey in LUp)
                    if (LKey.FieldName != ASkip && LKey.MasterRecord != null)
                        LKeys.AddRange(NamedKeys(LKey.MasterRecord, AMaster, null, false));
            return LKeys;
        }

        /// <summary>ARecord's keys to table AMaster (null: to any table).</summary>
        private static List<IGSPField> KeysTo(IGSPRecord ARecord, string AMaster)
        {
            List<IGSPField> LKeys = new List<IGSPField>();
            foreach (IGSPFieldSchema LSchema in ARecord.Table.TableSchema.FieldSchemas)
            {
                string LMaster = LSchema is IGSPForeignKeyFieldSchema ? ((IGSPForeignKeyFieldSchema)LSchema).MasterTableName : null;
                if (!string.IsNullOrEmpty(LMaster) && (AMaster == null || string.Equals(LMaster, AMaster, StringComparison.OrdinalIgnoreCase)))
                    LKeys.Add(ARecord.FindField(LSchema.FieldName));
            }
            return LKeys;
        }

        /// <summary>A reference cell's editor opens with the list of its rows under it (Up/Down choose, Enter or a click picks).</summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            e.Control.TextChanged -= EditorTextChanged;
            e.Control.TextChanged += EditorTextChanged;
            e.Control.MouseDown -= EditorMouseDown;
            e.Control.MouseDown += EditorMouseDown;
            FDropDownItems = GetDropDownItems(CurrentCell.ColumnIndex, CurrentCell.RowIndex) ?? new List<KeyValuePair<string, int>>();
            if (FDropDownItems.Count == 0)
                return;
            FDropDown.Items.Clear();
            foreach (KeyValuePair<string, int> LItem in FDropDownItems)
                FDropDown.Items.Add(LItem.Key);
            Control LHost = TopLevelControl ?? this; // on the form, so a small grid does not clip the list
            if (FDropDown.Parent != LHost)
                LHost.Controls.Add(FDropDown);
            Rectangle LCell = LHost.RectangleToClient(RectangleToScreen(GetCellDisplayRectangle(CurrentCell.ColumnIndex, CurrentCell.RowIndex, false)));
            int LHeight = Math.Min(FDropDownItems.Count, 8) * FDropDown.ItemHeight + 4, LBelow = LHost.ClientSize.Height - LCell.Bottom;
            bool LUp = LBelow < LHeight && LCell.Top > LBelow; // above the cell where there is more room
            LHeight = Math.Min(LHeight, LUp ? LCell.Top : LBelow);
            FDropDown.SetBounds(LCell.Left, LUp ? LCell.Top - LHeight : LCell.Bottom, Math.Max(LCell.Width, 160), LHeight);
            FDropDown.Visible = true;
            FDropDown.BringToFront();
        }

        /// <summary>Typing takes the highlight off the list: Enter then takes the typed text.</summary>
        private void EditorTextChanged(object sender, EventArgs e)
        {
            FDropDown.SelectedIndex = -1;
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            FDropDown.Visible = false;
            FPickedKey = null;
            base.OnCellEndEdit(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                FDropDown.Dispose();
            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                FDropDown.Visible = false; // the edit is cancelled (no CellEndEdit under Mono)
            if (FDropDown.Visible && IsCurrentCellInEditMode)
            {
                if (keyData == Keys.Down || keyData == Keys.Up)
                {
                    FDropDown.SelectedIndex = Math.Max(0, Math.Min(FDropDown.Items.Count - 1, FDropDown.SelectedIndex + (keyData == Keys.Down ? 1 : -1)));
                    return true;
                }
                int LIndex = FDropDown.SelectedIndex >= 0 ? FDropDown.SelectedIndex : EditingControl.Text.Length == 0 ? -1 : FDropDown.Items.IndexOf(EditingControl.Text); // a name typed
                if (keyData == Keys.Enter && LIndex >= 0)
                {
                    PickDropDownItem(LIndex);
                    return true;
                }
                string LText = EditingControl.Text.Trim(); // a text naming no row picks none: the cell keeps the row it had
                if (keyData == Keys.Enter && LText.Length > 0)
                    return EndEdit(); // SetCellText refuses the text
            }
            if (keyData == Keys.Down && IsCurrentCellInEditMode && CurrentCell.RowIndex == RowCount - 1)
                return EndEdit(); // Down in the last row ends the edit, as Enter does (the grid would keep it)
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Picks item AIndex of the open list: DropDownListSelectedEvents gets its key (the field still holding
        /// the old one), then the key is written as if typed.</summary>
        private void PickDropDownItem(int AIndex)
        {
            if (AIndex < 0 || AIndex >= FDropDownItems.Count || !IsCurrentCellInEditMode)
                return;
            string LKey = FDropDownItems[AIndex].Value.ToString(CultureInfo.InvariantCulture);
            DoDropDownListSelected(GetCurField(), LKey);
            EditingControl.Text = FPickedKey = LKey;
            EndEdit();
        }

        /// <summary>Refreshes on data changes (records inserted, deleted or changed; current record moved).</summary>
        void IGSPDataListener.DataChanged(object ASender)
        {
            if (ASender == this || IsDisposed)
                return;
            if (!Actived)
            {
                if (IsReady())
                    ReBind(true, true);
                return;
            }
            if (FUpdateCount == 0 && !FInUpdate && (!IsCurrentCellInEditMode || LeftEditedRecord()))
                RefreshRows();
        }

        /// <summary>The data source moved off the record whose cell is being edited (a toolbar click leaves the edit
        /// open, and DBGFML's 新增表单 then showed no new form until saved): the edit ends and the rows are shown again.</summary>
        protected virtual bool LeftEditedRecord()
        {
            return false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!Actived && IsReady())
                ReBind(true, true);
        }

        /// <summary>Whether the data to bind to is there (the grid binds when it is).</summary>
        protected abstract bool IsReady();

        /// <summary>Evaluates VisibleExpr and EnableExpr (on the current record).</summary>
        protected void UpdateState()
        {
            IGSPRecord LRecord = GetCurRecord();
            if (!string.IsNullOrEmpty(VisibleExpr))
                Visible = EvaluateBool(VisibleExpr, LRecord);
        }
    }

    /// <summary>Cell-level access to a grid (DataGridView indexes).</summary>
    public class GSPNativeGrid
    {
        private readonly DataGridView FGrid;

        public GSPNativeGrid(DataGridView AGrid)
        {
            FGrid = AGrid;
        }

        /// <summary>Makes the cell current (and selected when ASelect).</summary>
        public void FocusCell(int ACol, int ARow, bool ASelect)
        {
            if (ACol < 0 || ACol >= FGrid.ColumnCount || ARow < 0 || ARow >= FGrid.RowCount || !FGrid.Columns[ACol].Visible)
                return;
            FGrid.CurrentCell = FGrid[ACol, ARow];
            if (ASelect)
                FGrid.CurrentCell.Selected = true;
        }
    }
}
