// Stand-in for ComponentOne C1.Win.C1Command: C1ToolBar (a row or column of command-link buttons,
// drawn by an inner WinForms ToolStrip), its Border settings, and C1CommandDock (the strip holding toolbars).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    /// <summary>Border settings of a toolbar (kept; the stand-in draws no border of its own).</summary>
    public class C1ToolBarBorder
    {
        public float Width { get; set; }
        public bool LeftEdge { get; set; } = true;
        public bool RightEdge { get; set; } = true;
        public bool TopEdge { get; set; } = true;
        public bool BottomEdge { get; set; } = true;
    }

    /// <summary>Shows its CommandLinks as buttons (drop-down buttons for menus, hosted controls for
    /// C1CommandControl, after the link's text when its ButtonLook names Text); a click runs the link's command. Hidden commands are left out, disabled ones greyed.</summary>
    public class C1ToolBar : Control
    {
        private readonly ToolStrip FStrip;
        private readonly Dictionary<C1CommandLink, ToolStripItem> FItems = new Dictionary<C1CommandLink, ToolStripItem>();
        private readonly Dictionary<C1CommandLink, ToolStripSeparator> FSeparators = new Dictionary<C1CommandLink, ToolStripSeparator>();
        private readonly Dictionary<C1CommandLink, ToolStripLabel> FLabels = new Dictionary<C1CommandLink, ToolStripLabel>();
        private bool FHorizontal = true;
        private bool FWrap;

        public C1ToolBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Border = new C1ToolBarBorder();
            CommandLinks = new C1CommandLinks();
            CommandLinks.Changed += OnLinksChanged;
            FStrip = new ToolStrip();
            FStrip.Dock = DockStyle.Fill;
            FStrip.GripStyle = ToolStripGripStyle.Hidden;
            FStrip.ShowItemToolTips = true;
            Controls.Add(FStrip);
            AutoSize = true;
        }

        /// <summary>Mono gives every drop-down a window at once and leaves it alive when its item goes: the
        /// drop-downs go with the toolbar.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStripItem LItem in FItems.Values)
                    if (LItem is ToolStripDropDownItem)
                        ((ToolStripDropDownItem)LItem).DropDown.Dispose();
                FStrip.OverflowButton.DropDown.Dispose();
            }
            base.Dispose(disposing);
        }

        public C1CommandLinks CommandLinks { get; private set; }
        public C1ToolBarBorder Border { get; private set; }
        public C1CommandHolder CommandHolder { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }
        public bool Movable { get; set; }
        public StringAlignment ButtonAlign { get; set; }

        /// <summary>false lays the links out top to bottom.</summary>
        public bool Horizontal
        {
            get { return FHorizontal; }
            set { FHorizontal = value; UpdateLayoutStyle(); }
        }

        /// <summary>true wraps the links onto more rows when they do not fit.</summary>
        public bool Wrap
        {
            get { return FWrap; }
            set { FWrap = value; UpdateLayoutStyle(); }
        }

        /// <summary>A row placed in a dock (not docked itself) keeps within the dock's width: the links past it overflow.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            Size LSize = FStrip.GetPreferredSize(proposedSize);
            if (Parent is C1CommandDock && Dock == DockStyle.None && FHorizontal && !FWrap)
                LSize.Width = Math.Max(0, Math.Min(LSize.Width, Parent.ClientSize.Width - Left));
            return LSize;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            FStrip.BackColor = BackColor;
        }

        /// <summary>A hosted control added to the toolbar after its link was built goes back into its host.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            foreach (KeyValuePair<C1CommandLink, ToolStripItem> LPair in FItems)
                if (Equals(LPair.Value.Tag, e.Control))
                {
                    FItems.Remove(LPair.Key);
                    Rebuild();
                    return;
                }
        }

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            FitSize();
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            FitSize();
        }

        private void UpdateLayoutStyle()
        {
            FStrip.LayoutStyle = !FHorizontal ? ToolStripLayoutStyle.VerticalStackWithOverflow
                : FWrap ? ToolStripLayoutStyle.Flow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            FitSize();
        }

        /// <summary>With AutoSize, takes the size of the buttons (across the docked side only).</summary>
        internal void FitSize()
        {
            if (!AutoSize || Dock == DockStyle.Fill)
                return;
            Size LSize = GetPreferredSize(Size.Empty);
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = LSize.Height;
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = LSize.Width;
            else
                Size = LSize;
        }

        private void OnLinksChanged(C1CommandLink ALink)
        {
            ToolStripItem LItem;
            if (ALink == null || !FItems.TryGetValue(ALink, out LItem) || !Equals(LItem.Tag, KindOf(ALink)))
            {
                Rebuild();
                return;
            }
            UpdateItem(ALink);
            FStrip.PerformLayout();
            FitSize();
        }

        /// <summary>Puts one separator and one item per link on the strip, reusing items of kept links.</summary>
        private void Rebuild()
        {
            FStrip.SuspendLayout();
            FStrip.Items.Clear();
            foreach (C1CommandLink LLink in new List<C1CommandLink>(FItems.Keys))
                if (!CommandLinks.Contains(LLink))
                {
                    FItems.Remove(LLink);
                    FSeparators.Remove(LLink);
                    FLabels.Remove(LLink);
                }
            foreach (C1CommandLink LLink in CommandLinks)
            {
                ToolStripItem LItem;
                object LKind = KindOf(LLink);
                if (!FItems.TryGetValue(LLink, out LItem) || !Equals(LItem.Tag, LKind))
                {
                    LItem = CreateItem(LLink);
                    LItem.Tag = LKind;
                    if (LItem is ToolStripControlHost) // a hosted control sized after its link was made (CLKFPDD's 单据明细) fits the toolbar again
                        ((ToolStripControlHost)LItem).Control.SizeChanged += (s, e) => FitSize();
                    ToolStripDropDownItem LDrop = LItem as ToolStripDropDownItem;
                    if (LDrop != null) // Mono leaves the overflow open when a menu opened from it closes on a pick or a click elsewhere
                        LDrop.DropDown.Closed += (s, e) => { if (LDrop.IsOnOverflow && e.CloseReason != ToolStripDropDownCloseReason.Keyboard) FStrip.OverflowButton.HideDropDown(); };
                    FItems[LLink] = LItem;
                }
                if (!FSeparators.ContainsKey(LLink))
                    FSeparators[LLink] = new ToolStripSeparator();
                FStrip.Items.Add(FSeparators[LLink]);
                if (LItem is ToolStripControlHost) // its text goes before the control (GYSWithLB's 评价状态:, its box placed at x 70)
                {
                    if (!FLabels.ContainsKey(LLink))
                        FLabels[LLink] = new ToolStripLabel { Font = ((ToolStripControlHost)LItem).Control.Font };
                    FStrip.Items.Add(FLabels[LLink]);
                }
                FStrip.Items.Add(LItem);
                UpdateItem(LLink);
            }
            FStrip.ResumeLayout();
            FitSize();
        }

        /// <summary>What sort of item a link needs: its hosted control, "split", "menu" or "button".</summary>
        private static object KindOf(C1CommandLink ALink)
        {
            C1CommandControl LHost = ALink.Command as C1CommandControl;
            if (LHost != null && LHost.Control != null)
                return LHost.Control;
            C1CommandMenu LMenu = ALink.Command as C1CommandMenu;
            if (LMenu != null)
                return LMenu.DropDown ? "split" : "menu";
            return "button";
        }

        private static ToolStripItem CreateItem(C1CommandLink ALink)
        {
            C1CommandControl LHost = ALink.Command as C1CommandControl;
            if (LHost != null && LHost.Control != null)
            {
                bool LKeepsWidth = LHost.Control is TextBoxBase; // a text box's AutoSize is its height's: it keeps its width (定位)
                if (LHost.Control.AutoSize && !LKeepsWidth)
                    LHost.Control.Size = LHost.Control.PreferredSize;
                Font LFont = LHost.Control.Font;
                // Mono's finalizer of a host disposes its control, which outlives a host the toolbar drops
                ToolStripControlHost LHostItem = new ControlHost(LHost.Control) { AutoSize = !LKeepsWidth };
                GC.SuppressFinalize(LHostItem);
                LHostItem.Font = LFont; // the control keeps its font, not the strip's larger one
                return LHostItem;
            }
            C1CommandMenu LMenu = ALink.Command as C1CommandMenu;
            if (LMenu != null)
            {
                ToolStripDropDownItem LDrop;
                if (LMenu.DropDown)
                {
                    ToolStripSplitButton LSplit = new ToolStripSplitButton();
                    LSplit.ButtonClick += (s, e) => ALink.PerformClick();
                    LDrop = LSplit;
                }
                else
                    LDrop = new ToolStripDropDownButton();
                LDrop.DropDownItems.Add(new ToolStripMenuItem());
                LDrop.DropDownOpening += (s, e) => LMenu.FillItems(LDrop.DropDownItems);
                return LDrop;
            }
            ToolStripButton LButton = new ToolStripButton();
            LButton.Click += (s, e) => ALink.PerformClick();
            return LButton;
        }

        /// <summary>Mono lays a host out at its control's preferred size (a text box's is 4 px wide, a spin box's 20 x 4): a host
        /// or control not AutoSize keeps its size (GKCS_SKCL's 材料类别显示层次); in a column, the control's own (CLKFPDD's 27 x 71 单据明细).</summary>
        private class ControlHost : ToolStripControlHost
        {
            public ControlHost(Control AControl) : base(AControl)
            {
                // Mono paints a see-through control's strip over it out of place (HTSY's 自适应大小 showed 装载图片): it takes the strip's colour
                EventHandler LOpaque = (s, e) => { if (AControl.BackColor.A < 255) AControl.BackColor = Color.Empty; };
                AControl.BackColorChanged += LOpaque;
                LOpaque(null, null);
            }
            public override Size GetPreferredSize(Size AConstrainingSize) { return AutoSize && Control.AutoSize ? base.GetPreferredSize(AConstrainingSize) : AutoSize && Owner != null && Owner.Orientation == Orientation.Vertical ? Control.Size : Size; }
        }

        /// <summary>Copies the link's text, image, look, state and tooltip to its item.</summary>
        private void UpdateItem(C1CommandLink ALink)
        {
            ToolStripItem LItem = FItems[ALink];
            bool LVisible = ALink.Visible;
            LItem.Available = LVisible;
            FSeparators[ALink].Available = LVisible && ALink.Delimiter && CommandLinks.IndexOf(ALink) > 0;
            ButtonLookFlags LLook = ALink.ButtonLook;
            if (LItem is ToolStripControlHost)
            {
                FLabels[ALink].Text = ALink.DisplayText;
                FLabels[ALink].Available = LVisible && LLook != ButtonLookFlags.Default && (LLook & ButtonLookFlags.Text) != 0;
                return;
            }
            Image LImage = ALink.Image;
            bool LShowImage = LImage != null && (LLook == ButtonLookFlags.Default || (LLook & (ButtonLookFlags.Image | ButtonLookFlags.Icon | ButtonLookFlags.SmallIcon)) != 0);
            bool LShowText = LLook == ButtonLookFlags.Default || (LLook & ButtonLookFlags.Text) != 0 || !LShowImage;
            LItem.Text = ALink.DisplayText;
            LItem.Image = LShowImage ? LImage : null;
            LItem.DisplayStyle = LShowImage && LShowText ? ToolStripItemDisplayStyle.ImageAndText
                : LShowImage ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            LItem.Enabled = ALink.Enabled;
            LItem.ToolTipText = ALink.DisplayToolTip;
            ToolStripButton LButton = LItem as ToolStripButton;
            if (LButton != null && ALink.Command != null)
                LButton.Checked = ALink.Command.Checked || ALink.Command.Pressed;
        }
    }

    /// <summary>Panel that holds toolbars; docked to the top by default.</summary>
    public class C1CommandDock : Panel, ISupportInitialize
    {
        public C1CommandDock()
        {
            Dock = DockStyle.Top;
        }

        public int Id { get; set; }
        public bool AllowFloat { get; set; }
        public bool AutoDockTop { get; set; }
        public bool AutoDockBottom { get; set; }
        public bool AutoDockLeft { get; set; }
        public bool AutoDockRight { get; set; }

        /// <summary>Its toolbars fit its new width.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (Control LControl in Controls)
                (LControl as C1ToolBar)?.FitSize();
        }

        /// <summary>As C1's dock, a hidden toolbar takes no room: a toolbar placed below it moves up (never down).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int LBottom = 0;
            foreach (C1ToolBar LBar in Controls.OfType<C1ToolBar>().Where(t => t.Visible && t.Dock == DockStyle.None).OrderBy(t => t.Top).ToList())
            {
                if (LBar.Top > LBottom)
                    LBar.Top = LBottom;
                LBottom = Math.Max(LBottom, LBar.Bottom);
            }
            // shown, it grows to hold its rows, and takes no room when nothing in it shows
            if (Visible && Dock == DockStyle.Top && (LBottom > Height || Controls.Count > 0 && !Controls.Cast<Control>().Any(c => c.Visible)))
                Height = LBottom;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
