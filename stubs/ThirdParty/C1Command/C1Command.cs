// Stand-in for ComponentOne C1.Win.C1Command: C1Command, C1CommandControl, C1CommandTemplate,
// ButtonLookFlags, VisualStyle, ClickEventArgs/ClickEventHandler, GridLogCommandEventArgs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    /// <summary>What a command link shows: text, image or both.</summary>
    [Flags]
    public enum ButtonLookFlags { Default = 0, Text = 1, Image = 2, TextAndImage = 3, Icon = 4, IconAndText = 5, SmallIcon = 8 }

    /// <summary>Visual style of command bars (cosmetic only).</summary>
    public enum VisualStyle { Custom, System, Office2003, Office2003Silver, Office2007Black, Office2007Blue, Office2007Silver, Office2007White, Office2010Black, Office2010Blue, Office2010Silver, Office2013 }

    /// <summary>Arguments of C1Command.Click.</summary>
    public class ClickEventArgs : EventArgs
    {
        public ClickEventArgs(C1CommandLink ACallerLink) { CallerLink = ACallerLink; }
        public C1CommandLink CallerLink { get; private set; }
    }

    public delegate void ClickEventHandler(object sender, ClickEventArgs e);

    /// <summary>Arguments of the grid's log-command event.</summary>
    public class GridLogCommandEventArgs : EventArgs
    {
    }

    /// <summary>A command shown by links on toolbars and menus; Click runs it.</summary>
    public class C1Command : Component
    {
        private string FText;
        private Image FImage;
        private int FImageIndex = -1;
        private bool FVisible = true;
        private bool FEnabled = true;
        private bool FChecked;
        private bool FPressed;
        private string FToolTipText;
        private Shortcut FShortcut = Shortcut.None;

        /// <summary>Raised when a link is clicked, the shortcut pressed, or PerformClick called.</summary>
        public event ClickEventHandler Click;
        /// <summary>Raised when something a link shows changes.</summary>
        internal event EventHandler Changed;

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool ShowShortcut { get; set; } = true;
        public VisualStyle VisualStyle { get; set; }
        /// <summary>Holder the command was added to (supplies the ImageList).</summary>
        public C1CommandHolder CommandHolder { get; internal set; }

        public string Text { get { return FText; } set { if (FText != value) { FText = value; OnChanged(); } } }
        public Image Image
        {
            get
            {
                ImageList LList = CommandHolder?.ImageList;
                if (FImage == null && LList != null && FImageIndex >= 0 && FImageIndex < LList.Images.Count)
                    return LList.Images[FImageIndex];
                return FImage;
            }
            set { if (FImage != value) { FImage = value; OnChanged(); } }
        }
        public int ImageIndex { get { return FImageIndex; } set { if (FImageIndex != value) { FImageIndex = value; OnChanged(); } } }
        public bool Visible { get { return FVisible; } set { if (FVisible != value) { FVisible = value; OnChanged(); } } }
        public bool Enabled { get { return FEnabled; } set { if (FEnabled != value) { FEnabled = value; OnChanged(); } } }
        public bool Checked { get { return FChecked; } set { if (FChecked != value) { FChecked = value; OnChanged(); } } }
        public bool Pressed { get { return FPressed; } set { if (FPressed != value) { FPressed = value; OnChanged(); } } }
        public string ToolTipText { get { return FToolTipText; } set { if (FToolTipText != value) { FToolTipText = value; OnChanged(); } } }
        public Shortcut Shortcut { get { return FShortcut; } set { if (FShortcut != value) { FShortcut = value; OnChanged(); } } }

        /// <summary>Raises Click when the command is enabled.</summary>
        public virtual void PerformClick()
        {
            DoClick(null);
        }

        internal void DoClick(C1CommandLink ALink)
        {
            if (FEnabled)
                OnClick(new ClickEventArgs(ALink));
        }

        protected virtual void OnClick(ClickEventArgs e)
        {
            Click?.Invoke(this, e);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A command whose link hosts a control (check box, combo box...) on the toolbar.</summary>
    public class C1CommandControl : C1Command
    {
        private Control FControl;

        public Control Control { get { return FControl; } set { if (FControl != value) { FControl = value; OnChanged(); } } }
    }

    /// <summary>A command built at run time from a template entry; Tag carries the entry's ID.</summary>
    public class C1CommandTemplate : C1Command
    {
        public new int Tag { get; set; }
    }
}
