// Stand-in for ComponentOne C1.Win.C1Command: C1CommandMenu (drop-down/sub-menu command; PerformClick opens it) and
// C1ContextMenu (right-click menu); both are shown as a WinForms ToolStripDropDown built at open time.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    /// <summary>A command that opens a menu of its links; Popup is raised before the menu is built.</summary>
    public class C1CommandMenu : C1Command
    {
        private ContextMenuStrip FStrip;

        public C1CommandMenu()
        {
            CommandLinks = new C1CommandLinks();
        }

        /// <summary>Raised before the menu opens; handlers may change CommandLinks.</summary>
        public event EventHandler Popup;

        public C1CommandLinks CommandLinks { get; private set; }
        /// <summary>On a toolbar: the button runs Click and only the arrow opens the menu.</summary>
        public bool DropDown { get; set; }
        public bool HideNonRecentLinks { get; set; }
        public bool ShowToolTips { get; set; }
        public VisualStyle VisualStyleBase { get; set; }

        /// <summary>The strip the menu opens in on its own (right-click, PerformClick); its items are rebuilt at each opening.</summary>
        internal ContextMenuStrip Strip
        {
            get
            {
                if (FStrip == null)
                {
                    FStrip = new ContextMenuStrip();
                    FStrip.Items.Add(new ToolStripMenuItem());
                    FStrip.Opening += OnStripOpening;
                }
                return FStrip;
            }
        }

        /// <summary>Opens the menu at the mouse pointer (a menu's click opens it; its links run their commands).</summary>
        public override void PerformClick()
        {
            if (Enabled)
                Strip.Show(Cursor.Position);
        }

        protected virtual void OnPopup(EventArgs e)
        {
            Popup?.Invoke(this, e);
        }

        private void OnStripOpening(object sender, CancelEventArgs e)
        {
            FillItems(FStrip.Items);
            if (FStrip.Items.Count == 0)
            {
                FStrip.Items.Add(new ToolStripMenuItem());
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && FStrip != null)
                FStrip.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>Raises Popup, then fills AItems with one menu item per link.</summary>
        internal void FillItems(ToolStripItemCollection AItems)
        {
            OnPopup(EventArgs.Empty);
            AItems.Clear();
            foreach (C1CommandLink LLink in CommandLinks)
            {
                if (!LLink.Visible)
                    continue;
                if (LLink.Delimiter && AItems.Count > 0)
                    AItems.Add(new ToolStripSeparator());
                AItems.Add(CreateMenuItem(LLink));
            }
        }

        private ToolStripMenuItem CreateMenuItem(C1CommandLink ALink)
        {
            C1Command LCommand = ALink.Command;
            ToolStripMenuItem LItem = new ToolStripMenuItem(ALink.DisplayText, ALink.Image);
            LItem.Enabled = ALink.Enabled;
            if (ShowToolTips)
                LItem.ToolTipText = ALink.DisplayToolTip;
            if (LCommand == null)
                return LItem;
            LItem.Checked = LCommand.Checked || LCommand.Pressed;
            C1CommandMenu LSub = LCommand as C1CommandMenu;
            if (LSub != null)
            {
                LItem.DropDownItems.Add(new ToolStripMenuItem());
                LItem.DropDownOpening += (s, e) => LSub.FillItems(LItem.DropDownItems);
            }
            else
                LItem.Click += (s, e) => ALink.PerformClick();
            return LItem;
        }
    }

    /// <summary>Menu opened by right-click on the controls a holder attached it to (SetC1ContextMenu).</summary>
    public class C1ContextMenu : C1CommandMenu
    {
        /// <summary>Opens the menu at APoint (client coordinates of AControl).</summary>
        public void ShowContextMenu(Control AControl, Point APoint)
        {
            Strip.Show(AControl, APoint);
        }
    }
}
