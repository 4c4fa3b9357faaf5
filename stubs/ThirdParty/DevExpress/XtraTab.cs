// Stand-in for DevExpress.XtraTab: XtraTabControl (pages with a painted header strip at the top, bottom,
// left or right, or none), XtraTabPage, the page collection, the page events and their arguments, the enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public enum TabButtonShowMode { Default, Always, Never, WhenNeeded }

    public enum TabOrientation { Default, Horizontal, Vertical }

    /// <summary>Arguments of SelectedPageChanged: the page left and the page selected.</summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage APrevPage, XtraTabPage APage)
        {
            PrevPage = APrevPage;
            Page = APage;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    /// <summary>Arguments of SelectedPageChanging; Cancel keeps the current page.</summary>
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage APrevPage, XtraTabPage APage) : base(APrevPage, APage)
        {
        }

        public bool Cancel { get; set; }
    }

    /// <summary>Arguments of Selected: the page selected.</summary>
    public class TabPageEventArgs : EventArgs
    {
        public TabPageEventArgs(XtraTabPage APage)
        {
            Page = APage;
        }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);

    /// <summary>Appearance of page headers and page client areas.</summary>
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        /// <summary>
        /// This stub never reads PageClient, while DevExpress applies it to the page area.
        /// </summary>
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A page of an XtraTabControl; PageVisible=false hides its tab but keeps it in TabPages.</summary>
    public class XtraTabPage : Panel
    {
        private bool FPageVisible = true;

        public XtraTabPage()
        {
            Visible = false;
        }

        /// <summary>The control the page belongs to (null when not in one).</summary>
        public XtraTabControl TabControl { get; internal set; }

        public bool PageVisible
        {
            get { return FPageVisible; }
            set
            {
                if (FPageVisible == value)
                    return;
                FPageVisible = value;
                TabControl?.OnPageVisibleChanged(this);
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; TabControl?.Invalidate(); }
        }
    }

    /// <summary>Pages of an XtraTabControl in tab order.</summary>
    public class XtraTabPageCollection : CollectionBase
    {
        private readonly XtraTabControl FOwner;

        internal XtraTabPageCollection(XtraTabControl AOwner)
        {
            FOwner = AOwner;
        }

        public XtraTabPage this[int AIndex]
        {
            get { return (XtraTabPage)List[AIndex]; }
        }

        public void Add(XtraTabPage APage)
        {
            List.Add(APage);
        }

        public XtraTabPage Add(string AText)
        {
            XtraTabPage LPage = new XtraTabPage();
            LPage.Text = AText;
            Add(LPage);
            return LPage;
        }

        public void AddRange(XtraTabPage[] APages)
        {
            foreach (XtraTabPage LPage in APages)
                Add(LPage);
        }

        public void Insert(int AIndex, XtraTabPage APage)
        {
            List.Insert(AIndex, APage);
        }

        public void Remove(XtraTabPage APage)
        {
            if (List.Contains(APage))
                List.Remove(APage);
        }

        public int IndexOf(XtraTabPage APage)
        {
            return List.IndexOf(APage);
        }

        public bool Contains(XtraTabPage APage)
        {
            return List.Contains(APage);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            FOwner.OnPageAdded((XtraTabPage)value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            FOwner.OnPageRemoved((XtraTabPage)value, index);
        }

        protected override void OnClear()
        {
            while (Count > 0)
                RemoveAt(Count - 1);
        }
    }

    /// <summary>Shows one page at a time; clicking a tab (or setting SelectedTabPage/SelectedTabPageIndex)
    /// raises SelectedPageChanging (cancelable), then SelectedPageChanged and Selected.</summary>
    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly List<KeyValuePair<XtraTabPage, Rectangle>> FHeaders = new List<KeyValuePair<XtraTabPage, Rectangle>>();
        private XtraTabPage FSelected;
        private XtraTabPage FPending;
        private TabHeaderLocation FHeaderLocation;
        private DefaultBoolean FShowTabHeader = DefaultBoolean.Default;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageEventHandler Selected;

        public XtraTabPageCollection TabPages { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        /// <summary>
        /// HeaderButtonsShowMode, HeaderAutoFill, ShowHeaderFocus, MultiLine, HeaderOrientation,
        /// BorderStyle, BorderStylePage and PaintStyleName are only stored in this stub: layout and
        /// painting never read them. In DevExpress they change how headers, header buttons and
        /// borders are drawn.
        /// </summary>
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }
        public DefaultBoolean HeaderAutoFill { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowHeaderFocus { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean MultiLine { get; set; } = DefaultBoolean.Default;
        public TabOrientation HeaderOrientation { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public string PaintStyleName { get; set; }

        public TabHeaderLocation HeaderLocation
        {
            get { return FHeaderLocation; }
            set { FHeaderLocation = value; PerformLayout(); Invalidate(); }
        }

        /// <summary>False hides the header strip (the control is then a page switcher).</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return FShowTabHeader; }
            set { FShowTabHeader = value; PerformLayout(); Invalidate(); }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return FSelected; }
            set { SelectPage(value); }
        }

        public int SelectedTabPageIndex
        {
            get { return FSelected == null ? -1 : TabPages.IndexOf(FSelected); }
            set
            {
                if (value >= 0 && value < TabPages.Count)
                    SelectPage(TabPages[value]);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
        }

        /// <summary>Selects APage when it is a visible page of this control; false when refused or canceled.
        /// A page not yet added is remembered and selected when it is added.</summary>
        private bool SelectPage(XtraTabPage APage)
        {
            if (APage == FSelected)
                return true;
            if (APage != null && !TabPages.Contains(APage))
            {
                FPending = APage;
                return false;
            }
            if (APage != null && !APage.PageVisible)
                return false;
            TabPageChangingEventArgs LChanging = new TabPageChangingEventArgs(FSelected, APage);
            SelectedPageChanging?.Invoke(this, LChanging);
            if (LChanging.Cancel)
                return false;
            XtraTabPage LPrev = FSelected;
            FSelected = APage;
            PerformLayout();
            Invalidate();
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(LPrev, APage));
            if (APage != null)
                Selected?.Invoke(this, new TabPageEventArgs(APage));
            return true;
        }

        /// <summary>Selects the first visible page from AStart on, else the last visible one before it.</summary>
        private void SelectNear(int AStart)
        {
            for (int i = AStart; i < TabPages.Count; i++)
                if (TabPages[i].PageVisible && SelectPage(TabPages[i]))
                    return;
            for (int i = Math.Min(AStart, TabPages.Count) - 1; i >= 0; i--)
                if (TabPages[i].PageVisible && SelectPage(TabPages[i]))
                    return;
            SelectPage(null);
        }

        internal void OnPageAdded(XtraTabPage APage)
        {
            APage.TabControl = this;
            APage.Visible = false;
            Controls.Add(APage);
            if (APage == FPending || FSelected == null)
            {
                if (APage == FPending)
                    FPending = null;
                SelectPage(APage);
            }
            PerformLayout();
            Invalidate();
        }

        internal void OnPageRemoved(XtraTabPage APage, int AIndex)
        {
            Controls.Remove(APage);
            APage.TabControl = null;
            if (APage == FSelected)
            {
                SelectNear(AIndex);
                if (FSelected == APage)
                    FSelected = null;
            }
            PerformLayout();
            Invalidate();
        }

        internal void OnPageVisibleChanged(XtraTabPage APage)
        {
            if (!APage.PageVisible && APage == FSelected)
                SelectNear(TabPages.IndexOf(APage) + 1);
            else if (APage.PageVisible && FSelected == null)
                SelectPage(APage);
            PerformLayout();
            Invalidate();
        }

        private bool HeaderShown
        {
            get { return FShowTabHeader != DefaultBoolean.False; }
        }

        /// <summary>Places the tab headers and gives the selected page the rest of the control.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            Rectangle LClient = ClientRectangle;
            FHeaders.Clear();
            if (HeaderShown)
            {
                bool LVertical = FHeaderLocation == TabHeaderLocation.Left || FHeaderLocation == TabHeaderLocation.Right;
                int LBand = Font.Height + 8;
                if (LVertical)
                    foreach (XtraTabPage LPage in TabPages)
                        if (LPage.PageVisible)
                            LBand = Math.Max(LBand, TextRenderer.MeasureText(LPage.Text ?? "", Font).Width + 16);
                int LPos = 2, LRows = 0;
                foreach (XtraTabPage LPage in TabPages)
                {
                    if (!LPage.PageVisible)
                        continue;
                    Rectangle LRect;
                    if (LVertical)
                    {
                        int LX = FHeaderLocation == TabHeaderLocation.Left ? 0 : LClient.Width - LBand;
                        LRect = new Rectangle(LX, LPos, LBand, Font.Height + 8);
                        LPos += LRect.Height;
                    }
                    else
                    {
                        // a header that does not fit in the width starts a further row
                        int LWidth = TextRenderer.MeasureText(LPage.Text ?? "", Font).Width + 16;
                        // Headers here always wrap into further rows, whatever MultiLine holds. In
                        // DevExpress they wrap only when MultiLine is on; otherwise they stay on
                        // one row.
                        if (LPos > 2 && LPos + LWidth > LClient.Width)
                        {
                            LPos = 2;
                            LRows++;
                        }
                        LRect = new Rectangle(LPos, LRows * LBand, LWidth, LBand);
                        LPos += LRect.Width;
                    }
                    FHeaders.Add(new KeyValuePair<XtraTabPage, Rectangle>(LPage, LRect));
                }
                if (!LVertical)
                {
                    int LShift = FHeaderLocation == TabHeaderLocation.Bottom ? LClient.Height - (LRows + 1) * LBand : 0;
                    LBand *= LRows + 1;
                    for (int i = 0; i < FHeaders.Count; i++)
                        FHeaders[i] = new KeyValuePair<XtraTabPage, Rectangle>(FHeaders[i].Key, new Rectangle(FHeaders[i].Value.X, FHeaders[i].Value.Y + LShift, FHeaders[i].Value.Width, FHeaders[i].Value.Height));
                }
                switch (FHeaderLocation)
                {
                    case TabHeaderLocation.Top: LClient = new Rectangle(0, LBand, LClient.Width, LClient.Height - LBand); break;
                    case TabHeaderLocation.Bottom: LClient = new Rectangle(0, 0, LClient.Width, LClient.Height - LBand); break;
                    case TabHeaderLocation.Left: LClient = new Rectangle(LBand, 0, LClient.Width - LBand, LClient.Height); break;
                    default: LClient = new Rectangle(0, 0, LClient.Width - LBand, LClient.Height); break;
                }
                LClient.Inflate(-1, -1);
            }
            foreach (XtraTabPage LPage in TabPages)
            {
                if (LPage == FSelected)
                    LPage.Bounds = LClient;
                LPage.Visible = LPage == FSelected;
            }
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Appearance.Options.UseBackColor)
                using (Brush LBack = new SolidBrush(Appearance.BackColor))
                    e.Graphics.FillRectangle(LBack, ClientRectangle);
            foreach (KeyValuePair<XtraTabPage, Rectangle> LHeader in FHeaders)
            {
                bool LActive = LHeader.Key == FSelected;
                AppearanceObject LLook = LActive ? AppearancePage.HeaderActive : AppearancePage.Header;
                Color LColor = LLook.Options.UseBackColor ? LLook.BackColor : LActive ? SystemColors.Window : SystemColors.Control;
                // Active and inactive headers both take Header's fore colour in this stub.
                // DevExpress draws the selected tab with HeaderActive's fore colour when that is
                // set.
                Color LFore = AppearancePage.Header.Options.UseForeColor ? AppearancePage.Header.ForeColor : ForeColor;
                Rectangle LRect = LHeader.Value;
                using (Brush LBrush = new SolidBrush(LColor))
                    e.Graphics.FillRectangle(LBrush, LRect);
                // This stub draws each header as a flat rectangle with a one-pixel border and no
                // header buttons, unlike DevExpress, whose look comes from the paint style.
                e.Graphics.DrawRectangle(SystemPens.ControlDark, LRect.X, LRect.Y, LRect.Width - 1, LRect.Height - 1);
                TextRenderer.DrawText(e.Graphics, LHeader.Key.Text, Font, LRect, LFore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (KeyValuePair<XtraTabPage, Rectangle> LHeader in FHeaders)
                if (LHeader.Value.Contains(e.Location))
                {
                    SelectPage(LHeader.Key);
                    return;
                }
        }
    }
}
