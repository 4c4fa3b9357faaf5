using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTab;

namespace Braletor.GEPS.Controls
{
    /// <summary>Where a record grid keeps its settings.</summary>
    public enum GEPSRecordGridSettingFileType { Gsf, Lef, InPath, Personal, DefaultUserData, Csv, DBF, ftExcel }

    /// <summary>How a bill frame shows its bill.</summary>
    public enum GEPSBillShowType { Normal, Browse, New, Edit }

    /// <summary>Raised by the search control's button with the text to search for.</summary>
    public delegate void ControlSearchHandle(object sender, SearchEventArgs e);

    public class SearchEventArgs : EventArgs
    {
        public SearchEventArgs(string AFilter)
        {
            Filter = AFilter;
        }

        public string Filter { get; private set; }
    }

    /// <summary>Marks module frames whose main part is a grid.</summary>
    public interface IGEPSModuleGridFrame
    {
    }

    /// <summary>Toolbar of the frames (the C1 toolbar).</summary>
    public class GEPSToolBar : C1ToolBar
    {
    }

    /// <summary>Dock area that holds the frames' toolbars.</summary>
    public class GEPSToolbarDock : C1CommandDock
    {
        /// <summary>The panel under the toolbars that holds the frame's work space (set by the frame).</summary>
        public Control ContentPanel { get; set; }

        /// <summary>While the work space lies outside the dock, a height meant for toolbars and work space together
        /// leaves the dock as high as its toolbars.</summary>
        protected override void SetBoundsCore(int AX, int AY, int AWidth, int AHeight, BoundsSpecified ASpecified)
        {
            if (ContentPanel != null && !Contains(ContentPanel))
                AHeight = Height;
            base.SetBoundsCore(AX, AY, AWidth, AHeight, ASpecified);
        }
    }

    /// <summary>Tab control of the frames (the DevExpress tab control).</summary>
    public class GEPSTabControl : XtraTabControl
    {
    }

    /// <summary>A panel that may host one control.</summary>
    public class GEPSPanel : PanelControl
    {
        private Control FControl;

        /// <summary>The control shown filling the panel.</summary>
        public Control Control
        {
            get { return FControl; }
            set
            {
                if (FControl != null)
                    Controls.Remove(FControl);
                FControl = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    Controls.Add(value);
                }
            }
        }
    }

    /// <summary>Pivot grid over a data source (its rows), a data set (the records of its view provider) or any list.</summary>
    public class GEPSPivotGrid : PivotGridControl
    {
        protected override IEnumerable GetRows()
        {
            GSPDataSource LSource = DataSource as GSPDataSource;
            if (LSource != null)
            {
                List<IGSPRecord> LRecords = new List<IGSPRecord>();
                if (LSource.Actived)
                    foreach (GSPRowNode LNode in LSource.RowNodes)
                        LRecords.Add(LNode.RecordIntf);
                return LRecords;
            }
            GSPDataSet LSet = DataSource as GSPDataSet;
            if (LSet != null)
            {
                List<IGSPRecord> LRecords = new List<IGSPRecord>();
                if (LSet.ViewProvider != null && LSet.ViewProvider.Actived)
                    for (int i = 0; i < LSet.ViewProvider.RecordCount; i++)
                        LRecords.Add(LSet.ViewProvider[i]);
                return LRecords;
            }
            return base.GetRows();
        }

        protected override object GetValue(object ARow, string AFieldName)
        {
            IGSPRecord LRecord = ARow as IGSPRecord;
            if (LRecord == null)
                return base.GetValue(ARow, AFieldName);
            return LRecord.FindField(AFieldName) == null || LRecord.GetIsNull(AFieldName) ? null : LRecord.GetValue(AFieldName);
        }
    }

    /// <summary>A search box with a button; the button (or Enter) raises SearchControlBtnClicked with the text.</summary>
    public class GEPSSearchControl : UserControl
    {
        private readonly TextBox FText = new TextBox();
        private readonly Button FButton = new Button();

        public GEPSSearchControl()
        {
            FButton.Text = "查找";
            FButton.Dock = DockStyle.Right;
            FButton.Width = 48;
            FText.Dock = DockStyle.Fill;
            Controls.Add(FText);
            Controls.Add(FButton);
            Height = 24;
            FButton.Click += (s, e) => DoSearch();
            FText.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) DoSearch(); };
        }

        public event ControlSearchHandle SearchControlBtnClicked;

        public Control Owner { get; set; }

        public override string Text
        {
            get { return FText.Text; }
            set { FText.Text = value; }
        }

        private void DoSearch()
        {
            SearchControlBtnClicked?.Invoke(this, new SearchEventArgs(FText.Text.Trim()));
        }
    }

    /// <summary>Web browser that shows the module's pages.</summary>
    public class GEPSWebBrowser : WebBrowser
    {
    }

    /// <summary>Drop-down list with a check box per item; CheckedListBox holds the items after Ready().</summary>
    public class CheckComboBox : ComboBox
    {
        private readonly ToolStripDropDown FDropDown = new ToolStripDropDown();

        public CheckComboBox(System.ComponentModel.IContainer AContainer) : this()
        {
            AContainer?.Add(this);
        }

        public CheckComboBox()
        {
            CheckedListBox = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
            FDropDown.Items.Add(new ToolStripControlHost(CheckedListBox) { AutoSize = false });
            CheckedListBox.ItemCheck += (s, e) => { if (IsHandleCreated) BeginInvoke((Action)ShowChecked); };
        }

        public CheckedListBox CheckedListBox { get; private set; }

        /// <summary>Moves the items into the checked list.</summary>
        public void Ready()
        {
            CheckedListBox.Items.Clear();
            foreach (object LItem in Items)
                CheckedListBox.Items.Add(LItem);
            ShowChecked();
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke((Action)(() =>
            {
                DroppedDown = false;
                FDropDown.Items[0].Font = Font; // the list's rows in the box's font, as tall as they are counted
                CheckedListBox.Size = new Size(Width, Math.Min(200, Math.Max(CheckedListBox.Items.Count, 1) * CheckedListBox.ItemHeight + 4));
                FDropDown.Items[0].Size = CheckedListBox.Size;
                FDropDown.Show(this, 0, Height);
            }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowChecked();
        }

        private void ShowChecked()
        {
            List<string> LTexts = new List<string>();
            foreach (object LItem in CheckedListBox.CheckedItems)
                LTexts.Add(Convert.ToString(LItem));
            Text = string.Join(",", LTexts.ToArray());
        }
    }
}
