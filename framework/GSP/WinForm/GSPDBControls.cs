/*
 * Data-bound WinForms editors built on a shared link object, plus a tree view of a data source's
 * rows. Each editor creates a GSPDBLink with a callback that puts a value into the control. On any
 * data event the link queues Refresh, which reads the current record's field or DisplayExpr, runs
 * the callback with a showing flag raised, and then applies the Enabled, Visible and read-only
 * expressions. The editors' change events call Write, which is ignored while that flag is up, so
 * filling a control never writes back. The tree view listens for data events itself and rebuilds
 * its nodes from RowNodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm
{
    /// <summary>Binds a control to the field FieldName of a data source's current record: shows the value when the
    /// record or data changes, writes the user's edits back, and sets Enabled/Visible/read-only by expressions.</summary>
    public class GSPDBLink : IGSPDataListener
    {
        /// <summary>
        /// The control the link fills and enables; its Parent is the fallback scope for
        /// expressions.
        /// </summary>
        private readonly Control FControl;
        private readonly Action<object> FShow;
        private readonly Action<bool> FReadOnly;
        /// <summary>
        /// Raised by Refresh around the show callback; Write checks it so the change events a
        /// control fires while being filled do not write the value back.
        /// </summary>
        private bool FShowing;

        public GSPDBLink(Control AControl, Action<object> AShow, Action<bool> AReadOnly = null)
        {
            FControl = AControl;
            FShow = AShow;
            FReadOnly = AReadOnly;
            // The link receives data events from construction on, before DataSource is set;
            // DataChanged ignores them until a data source is assigned.
            GSPDataEvents.Listen(this);
        }

        public GSPDBDataSource DataSource { get; set; }
        public string FieldName { get; set; }
        public string EnableExpr { get; set; }
        public string VisibleExpr { get; set; }
        public string ReadOnlyExpr { get; set; }
        public string DisplayExpr { get; set; }

        public IGSPRecord Record
        {
            get { return DataSource == null ? null : DataSource.CurrentRecord; }
        }

        /// <summary>True while the control is being filled from the record (its change events must not write back).</summary>
        public bool Showing
        {
            get { return FShowing; }
        }

        /// <summary>Evaluates AExpr (empty: ADefault) with the current record and the control's form as scope.</summary>
        public bool Evaluate(string AExpr, bool ADefault)
        {
            if (string.IsNullOrWhiteSpace(AExpr))
                return ADefault;
            try
            {
                // A throwing expression yields false even where the default is true, so a failing
                // EnableExpr disables the control.
                return GSPExprEngine.EvaluateBool(AExpr, new GSPScopeContext(Scope, Record, null));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private object Scope
        {
            // Expressions resolve names against the data source's owner when there is one, else
            // against the control's parent.
            get { return DataSource != null && DataSource.Owner != null ? DataSource.Owner : FControl.Parent; }
        }

        /// <summary>Shows the current value and state.</summary>
        public void Refresh()
        {
            if (FControl.IsDisposed)
                return;
            IGSPRecord LRecord = Record;
            FShowing = true;
            try
            {
                object LValue = null;
                // DisplayExpr wins over FieldName; a missing field or a null value is passed as
                // null, which each callback turns into its empty state.
                if (LRecord != null && !string.IsNullOrWhiteSpace(DisplayExpr))
                    LValue = GSPExprEngine.Evaluate(DisplayExpr, new GSPScopeContext(Scope, LRecord, null));
                else if (LRecord != null && !string.IsNullOrEmpty(FieldName) && LRecord.FindField(FieldName) != null && !LRecord.GetIsNull(FieldName))
                    LValue = LRecord.GetValue(FieldName);
                FShow(LValue);
            }
            finally
            {
                FShowing = false;
            }
            // Enabled is set only for bound controls, and with no current record they are disabled
            // whatever EnableExpr says.
            if (DataSource != null)
                FControl.Enabled = LRecord != null && Evaluate(EnableExpr, true);
            // Without a VisibleExpr, Visible is left untouched, so a control hidden elsewhere
            // stays hidden.
            if (!string.IsNullOrWhiteSpace(VisibleExpr))
                FControl.Visible = Evaluate(VisibleExpr, true);
            // Controls built without a read-only callback (check box, radio button, radio group,
            // combo box, date picker) skip ReadOnlyExpr.
            if (FReadOnly != null)
                FReadOnly(Evaluate(ReadOnlyExpr, false));
        }

        /// <summary>Writes AValue (null: empty) to the field of the current record.</summary>
        public void Write(object AValue)
        {
            IGSPRecord LRecord = Record;
            // Nothing is written while showing, without a current record or without a field name;
            // since Record needs a data source, DataSource is non-null below.
            if (FShowing || LRecord == null || string.IsNullOrEmpty(FieldName))
                return;
            // Null clears the field to null rather than storing a default.
            if (AValue == null)
                LRecord.SetIsNull(FieldName, true);
            else
                LRecord.SetValue(FieldName, AValue);
            // The edit is logged as an undo command when there is a model provider, then passed to
            // GSPDataEvents.Notify with the data source as sender.
            GSPModelProvider LModel = DataSource.ModelProvider;
            if (LModel != null)
                LModel.LogCommand();
            GSPDataEvents.Notify(DataSource);
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            // Any data event, whatever its sender, queues Refresh through GSPDataEvents.Later
            // instead of refreshing at once; unbound links ignore events.
            if (DataSource != null)
                GSPDataEvents.Later(this, Refresh);
        }
    }

    /// <summary>A text box bound to a field.</summary>
    public class GSPDBTextBox : TextBox
    {
        private readonly GSPDBLink FLink;

        public GSPDBTextBox()
        {
            // a date field shows as a date (DJCBKMGJ's 开始日期/结束日期), not as its stored number
            FLink = new GSPDBLink(this, v => Text = v == null ? "" : v is double && FLink.Record.FindField(FieldName ?? "") != null
                && FLink.Record.FindField(FieldName).DataType == TGSPDataType.dtDateTime ? DateTime.FromOADate((double)v).ToString("yyyy-MM-dd") : Convert.ToString(v), r => ReadOnly = r);
        }

        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }
        public string ReadOnlyExpr { get { return FLink.ReadOnlyExpr; } set { FLink.ReadOnlyExpr = value; } }
        public string DisplayExpr { get { return FLink.DisplayExpr; } set { FLink.DisplayExpr = value; } }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            // Written on validation, not per keystroke; a read-only box or one showing a computed
            // DisplayExpr never writes, and empty text clears the field to null.
            if (!ReadOnly && string.IsNullOrWhiteSpace(DisplayExpr))
                FLink.Write(Text.Length == 0 ? null : Text);
        }
    }

    /// <summary>A number box bound to an integer field.</summary>
    public class GSPDBSpinEdit : NumericUpDown
    {
        private readonly GSPDBLink FLink;

        public GSPDBSpinEdit()
        {
            // Field values are clamped into Minimum..Maximum: with Maximum 100 a stored 250 shows
            // as 100, and the ValueChanged this raises does not write back because the link is
            // showing.
            FLink = new GSPDBLink(this, v => Value = Math.Max(Minimum, Math.Min(Maximum, v == null ? 0 : Convert.ToDecimal(v))), r => ReadOnly = r);
        }

        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }
        public string ReadOnlyExpr { get { return FLink.ReadOnlyExpr; } set { FLink.ReadOnlyExpr = value; } }
        public string DisplayExpr { get { return FLink.DisplayExpr; } set { FLink.DisplayExpr = value; } }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // The value is cast to int, dropping any fraction, before it is written.
            FLink.Write((int)Value);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            // Commits text typed into the box when focus leaves, which raises ValueChanged, and so
            // the write, when the value differs.
            ValidateEditText();
        }
    }

    /// <summary>A check box bound to a boolean field.</summary>
    public class GSPDBCheckBox : CheckBox
    {
        private readonly GSPDBLink FLink;

        public GSPDBCheckBox()
        {
            FLink = new GSPDBLink(this, v => Checked = v != null && Convert.ToBoolean(v));
        }

        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Any toggle outside a refresh writes true or false at once.
            FLink.Write(Checked);
        }
    }

    /// <summary>A radio button that writes CheckedFieldValue to the field when checked.</summary>
    public class GSPDBRadioButton : RadioButton
    {
        private readonly GSPDBLink FLink;

        public GSPDBRadioButton()
        {
            // Checked when the field's text equals CheckedFieldValue ignoring case, so "Yes"
            // matches "yes".
            FLink = new GSPDBLink(this, v => Checked = v != null && string.Equals(Convert.ToString(v), CheckedFieldValue, StringComparison.OrdinalIgnoreCase));
        }

        public string CheckedFieldValue { get; set; }
        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Only the button becoming checked writes; the one losing its check writes nothing, so
            // the field ends with the new button's value.
            if (Checked)
                FLink.Write(CheckedFieldValue);
        }
    }

    /// <summary>An option of a radio group.</summary>
    public class RadioGroupItem : RadioButton
    {
    }

    /// <summary>A group of options bound to an integer field: the field holds the index of the checked option.</summary>
    public class GSPDBRadioGroup : GroupBox, ISupportInitialize
    {
        private readonly GSPDBLink FLink;
        private int FSelectedIndex = -1;
        /// <summary>
        /// Stored value of each option by index, filled only from the schema's Items list; while
        /// empty, the option index is itself the stored value.
        /// </summary>
        private readonly List<int> FValues = new List<int>();

        public GSPDBRadioGroup()
        {
            FLink = new GSPDBLink(this, Show);
            Items = new CollectionBase<RadioGroupItem>();
        }

        /// <summary>Without options of its own the group takes those its field's schema lists (extra property
        /// "Items=A;B": the captions of the values 0, 1 ...; an empty caption is a value it does not offer; "A=3" gives its
        /// option the value 3, so the options can stand in another order than their values).</summary>
        private void Show(object AValue)
        {
            // Options come from the schema only when the designer gave none and a record exists;
            // once built, Items is no longer empty, so later calls skip this.
            IGSPField LField = Items.Count > 0 || FLink.Record == null ? null : FLink.Record.FindField(FieldName);
            string LProps = LField == null ? null : LField.FieldSchema.ExtPropDefs.AsString;
            if (LProps != null && LProps.StartsWith("Items="))
            {
                int LShown = 0;
                foreach (string LItem in LProps.Substring(6).Split(';'))
                {
                    string LCaption = LItem.Split('=')[0];
                    // Example: "Items=A;;C=5" gives values 0, 1 and 5; the empty middle entry
                    // becomes a hidden option.
                    FValues.Add(LItem.Contains("=") ? int.Parse(LItem.Split('=')[1]) : FValues.Count);
                    // Shown options are laid out in ColumnCount columns across the box width less
                    // margins, 22 pixels per row, counting only visible captions, so C above takes
                    // the second slot.
                    Items.Add(new RadioGroupItem { Text = LCaption, AutoSize = true, Visible = LCaption.Length > 0,
                        Location = new Point(8 + LShown % ColumnCount * (Width - 16) / ColumnCount, 20 + LShown / ColumnCount * 22) });
                    LShown += LCaption.Length > 0 ? 1 : 0;
                }
                // Adds the new options to the box and hooks their clicks.
                EndInit();
            }
            // The stored value is mapped back to an option index (5 to index 2 above); a value not
            // in the list gives -1, and without a list the value is the index.
            SelectedIndex = AValue == null ? -1 : FValues.Count > 0 ? FValues.IndexOf(Convert.ToInt32(AValue)) : Convert.ToInt32(AValue);
        }

        public event EventHandler SelectedIndexChanged;

        public CollectionBase<RadioGroupItem> Items { get; private set; }
        public int ColumnCount { get; set; } = 1;
        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }

        public int SelectedIndex
        {
            get { return FSelectedIndex; }
            set
            {
                // This check also ends the loop where checking an option below fires ItemChecked,
                // which sets this property again with the same index.
                if (FSelectedIndex == value)
                    return;
                FSelectedIndex = value;
                for (int i = 0; i < Items.Count; i++)
                    Items[i].Checked = i == value;
                // Index 2 writes FValues[2], 5 in the example; an index past the list writes
                // itself; -1 clears the field. During Show the link ignores this write.
                FLink.Write(value < 0 ? (object)null : FValues.Count > value ? FValues[value] : value);
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>Places the options and follows their clicks.</summary>
        public void EndInit()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                RadioGroupItem LItem = Items[i];
                if (!Controls.Contains(LItem))
                    Controls.Add(LItem);
                // Removing before adding keeps one handler per option when EndInit runs again.
                LItem.CheckedChanged -= ItemChecked;
                LItem.CheckedChanged += ItemChecked;
                // An option checked in the designer sets the index directly, without writing to
                // the field.
                if (LItem.Checked)
                    FSelectedIndex = i;
            }
        }

        private void ItemChecked(object ASender, EventArgs AArgs)
        {
            // Unchecking the previous option fires this too; only the newly checked one counts.
            if (((RadioGroupItem)ASender).Checked)
                SelectedIndex = Items.IndexOf((RadioGroupItem)ASender);
        }
    }

    /// <summary>A combo box bound to a field: with items, the field holds the item index; else the text.</summary>
    public class GSPDBComboBox : ComboBox
    {
        private readonly GSPDBLink FLink;

        public GSPDBComboBox()
        {
            FLink = new GSPDBLink(this, Show);
        }

        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }
        public bool AutoComplete { get; set; }
        /// <summary>Text shown grey while nothing is chosen.</summary>
        public string StartHint { get; set; }
        public Color StartHintFontColor { get; set; }
        /// <summary>Told after the control wrote the field.</summary>
        public IGSPAfterUpdateFieldEvent AfterUpdateField { get; set; }

        private void Show(object AValue)
        {
            // With items the field is an index clamped to the last item (7 with three items
            // selects index 2); without items the field's text goes into the edit box.
            if (Items.Count > 0)
                SelectedIndex = AValue == null ? -1 : Math.Min(Convert.ToInt32(AValue), Items.Count - 1);
            else
                Text = AValue == null ? "" : Convert.ToString(AValue);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Skipped while showing, so filling the box neither writes nor tells AfterUpdateField.
            if (Items.Count > 0 && !FLink.Showing)
                Written(SelectedIndex < 0 ? (object)null : SelectedIndex);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            // In text mode the value is written on leaving the box, empty text as null.
            if (Items.Count == 0)
                Written(Text.Length == 0 ? null : Text);
        }

        private void Written(object AValue)
        {
            FLink.Write(AValue);
            IGSPRecord LRecord = FLink.Record;
            // Told only when the current record has the field; the second argument is false here.
            if (AfterUpdateField != null && LRecord != null && LRecord.FindField(FieldName) != null)
                AfterUpdateField.OnAfterUpdateField(LRecord.FindField(FieldName), false);
        }
    }

    /// <summary>A date picker bound to a date field (OLE automation date); ValueNull shows an empty date as unchecked.</summary>
    public class GSPDBDatetimePicker : DateTimePicker
    {
        private readonly GSPDBLink FLink;

        public GSPDBDatetimePicker()
        {
            FLink = new GSPDBLink(this, Show);
        }

        public GSPDBDataSource DataSource { get { return FLink.DataSource; } set { FLink.DataSource = value; } }
        public string FieldName { get { return FLink.FieldName; } set { FLink.FieldName = value; } }
        public string EnableExpr { get { return FLink.EnableExpr; } set { FLink.EnableExpr = value; } }
        public string VisibleExpr { get { return FLink.VisibleExpr; } set { FLink.VisibleExpr = value; } }
        public string DisplayExpr { get { return FLink.DisplayExpr; } set { FLink.DisplayExpr = value; } }
        /// <summary>Write only the date part.</summary>
        public bool IgnoreTime { get; set; }
        /// <summary>False: the field is never left empty (an empty one takes the date shown).</summary>
        public bool ValueNull { get; set; } = true;

        private void Show(object AValue)
        {
            // Values arrive as DateTime or as a number read as an OLE automation date. With
            // ValueNull false, an empty field gets the shown date through SetValue directly, since
            // Write is ignored while showing; that store is neither logged nor notified.
            if (AValue != null)
                Value = AValue is DateTime ? (DateTime)AValue : DateTime.FromOADate(Convert.ToDouble(AValue));
            else if (!ValueNull && FLink.Record != null && FLink.Record.FindField(FieldName) != null)
                FLink.Record.SetValue(FieldName, (IgnoreTime ? Value.Date : Value).ToOADate());
            // With a check box, an empty field shows unchecked.
            if (ShowCheckBox)
                Checked = AValue != null;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            // IgnoreTime drops the time of day before storing; an unchecked check box stores null.
            DateTime LValue = IgnoreTime ? Value.Date : Value;
            FLink.Write(ShowCheckBox && !Checked ? (object)null : LValue.ToOADate());
        }
    }

    /// <summary>How a tree view shows a record: text and image index expressions.</summary>
    public class GSPTreeViewDisplayExprItem
    {
        public string DisplayExpr { get; set; }
        public string ImageIndexExpr { get; set; }
        public string SelectedImageIndexExpr { get; set; }
        public object Owner { get; set; }
    }

    /// <summary>A tree of the data source's rows (RowNodes levels); selecting a node makes its record current.</summary>
    public class GSPDBTreeView : TreeView, IGSPDataListener
    {
        /// <summary>
        /// True while Active rebuilds the nodes, so selecting a node during the fill does not
        /// change the current record.
        /// </summary>
        private bool FFilling;
        /// <summary>
        /// Set by the first Active call; data events rebuild the tree only after it.
        /// </summary>
        private bool FActived;

        public GSPDBTreeView()
        {
            GSPDataEvents.Listen(this);
        }

        public GSPDBDataSource DataSource { get; set; }
        public CollectionBase<GSPTreeViewDisplayExprItem> DisplayExprList { get; } = new CollectionBase<GSPTreeViewDisplayExprItem>();
        public string EnableExpr { get; set; }
        public string VisibleExpr { get; set; }
        public string ReadonlyExpr { get; set; }
        /// <summary>Text of a root node above all rows (none when empty).</summary>
        public string RootNodeName { get; set; }

        /// <summary>Fills the tree from the data source.</summary>
        public void Active()
        {
            if (DataSource == null)
                return;
            // Loads the data source first if it is not active yet.
            if (!DataSource.Actived)
                DataSource.Active();
            FActived = true;
            FFilling = true;
            BeginUpdate();
            try
            {
                Nodes.Clear();
                // With RootNodeName, all top-level rows hang under one extra node.
                TreeNodeCollection LRoots = string.IsNullOrEmpty(RootNodeName) ? Nodes : Nodes.Add(RootNodeName).Nodes;
                List<TreeNode> LNodes = new List<TreeNode>();
                foreach (GSPRowNode LRow in DataSource.RowNodes)
                {
                    // A row's parent is found by ParentRowIndex among the nodes built so far, so
                    // RowNodes must list each parent before its children; a negative index makes
                    // the row top-level.
                    TreeNode LNode = new TreeNode(Display(LRow.RecordIntf)) { Tag = LRow.RecordIntf };
                    (LRow.ParentRowIndex >= 0 ? LNodes[LRow.ParentRowIndex].Nodes : LRoots).Add(LNode);
                    LNodes.Add(LNode);
                    // The current record's node becomes selected; FFilling keeps this from setting
                    // the record again.
                    if (LRow.RecordIntf == DataSource.CurrentRecord)
                        SelectedNode = LNode;
                }
            }
            finally
            {
                EndUpdate();
                FFilling = false;
            }
        }

        /// <summary>Expands the nodes above ALevel.</summary>
        public void ExpandToLevel(int ALevel)
        {
            // Levels count from the top, including the root node when there is one:
            // ExpandToLevel(2) expands the top nodes and their children, showing grandchildren.
            Expand(Nodes, 0, ALevel);
        }

        private static void Expand(TreeNodeCollection ANodes, int ALevel, int AMax)
        {
            foreach (TreeNode LNode in ANodes)
                if (ALevel < AMax)
                {
                    LNode.Expand();
                    Expand(LNode.Nodes, ALevel + 1, AMax);
                }
        }

        private string Display(IGSPRecord ARecord)
        {
            // Only the first item's DisplayExpr is used; without one the node shows the record ID.
            string LExpr = DisplayExprList.Count > 0 ? DisplayExprList[0].DisplayExpr : null;
            if (string.IsNullOrWhiteSpace(LExpr))
                return Convert.ToString(ARecord.ID);
            return Convert.ToString(GSPExprEngine.Evaluate(LExpr, new GSPScopeContext(DataSource.Owner, ARecord, null)));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            // A node the user selects makes its record current; nodes without a record tag, such
            // as the root node, are ignored.
            if (!FFilling && DataSource != null && e.Node != null && e.Node.Tag is IGSPRecord)
                DataSource.CurrentRecord = (IGSPRecord)e.Node.Tag;
        }

        void IGSPDataListener.DataChanged(object ASender)
        {
            // Rebuilds only for events sent by a model provider, not by its own data source, and
            // only after Active has run and while the source is active.
            if (ASender != DataSource && !IsDisposed && DataSource != null && DataSource.Actived && FActived && ASender is GSPModelProvider)
                Active();
        }
    }
}
