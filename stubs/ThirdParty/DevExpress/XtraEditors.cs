// Stand-in for DevExpress.XtraEditors: SplitContainerControl (on a WinForms SplitContainer), SplitterControl,
// PanelControl, SplitCollapsePanel, SplitPanelVisibility, and DevExpress.XtraEditors.Controls.BorderStyles.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
}

namespace DevExpress.XtraEditors
{
    /// <summary>The panel a split container can collapse.</summary>
    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    /// <summary>Which panels of a split container are shown.</summary>
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>Two panels with a movable splitter: side by side (Horizontal, the default) or stacked.
    /// SplitterPosition is Panel1's width (height), kept as asked and fitted into the control's size.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private int FPosition = -1;
        private bool FApplying;
        private bool FCollapsed;
        private SplitPanelVisibility FPanelVisibility;

        public SplitContainerControl()
        {
            FixedPanel = FixedPanel.Panel1;
            SplitterMoved += OnMoved;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SplitCollapsePanel CollapsePanel { get; set; }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); }
        }

        public int SplitterPosition
        {
            get { return FPosition < 0 ? SplitterDistance : FPosition; }
            set { FPosition = value; ApplyPosition(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return FPanelVisibility; }
            set
            {
                FPanelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        /// <summary>true hides CollapsePanel.</summary>
        public bool Collapsed
        {
            get { return FCollapsed; }
            set
            {
                FCollapsed = value;
                PanelVisibility = !value || CollapsePanel == SplitCollapsePanel.None ? SplitPanelVisibility.Both
                    : CollapsePanel == SplitCollapsePanel.Panel1 ? SplitPanelVisibility.Panel2 : SplitPanelVisibility.Panel1;
            }
        }

        public new void BeginInit()
        {
        }

        public new void EndInit()
        {
            ApplyPosition();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplyPosition();
        }

        private void OnMoved(object sender, SplitterEventArgs e)
        {
            if (!FApplying && FPosition >= 0)
                FPosition = SplitterDistance;
        }

        /// <summary>Sets the splitter to the asked position, fitted between the panels' minimum sizes.</summary>
        private void ApplyPosition()
        {
            if (FPosition < 0)
                return;
            int LMax = (Horizontal ? Width : Height) - SplitterWidth - Panel2MinSize;
            if (LMax < Panel1MinSize)
                return;
            int LValue = Math.Max(Panel1MinSize, Math.Min(FPosition, LMax));
            if (LValue == SplitterDistance)
                return;
            FApplying = true;
            try
            {
                SplitterDistance = LValue;
            }
            catch (ArgumentException)
            {
            }
            finally
            {
                FApplying = false;
            }
        }
    }

    /// <summary>A splitter bar between docked controls.</summary>
    public class SplitterControl : Splitter
    {
    }

    /// <summary>A plain panel.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
