/*
 * A panel whose top is a 20-pixel header strip holding a caption label and a flat 20-pixel close
 * button on the right. Clicking the button hides the whole panel, not only the header. Text is
 * routed to the caption label, so it shows in the header. HeadVisible and CloseButtonVisible
 * switch the header and the button on or off separately.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>A side panel with a head line (its Text) and a close button that hides it (query and list frames' filter area).</summary>
    public class GEPSHeadPanel : Panel
    {
        private readonly Panel FHead = new Panel { Dock = DockStyle.Top, Height = 20, BackColor = SystemColors.ControlLight };
        private readonly Label FCaption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button FClose = new Button { Dock = DockStyle.Right, Width = 20, Text = "×", FlatStyle = FlatStyle.Flat, TabStop = false };

        public GEPSHeadPanel()
        {
            FClose.FlatAppearance.BorderSize = 0;
            FClose.Click += (s, e) => Visible = false;
            FHead.Controls.Add(FCaption);
            // The button is added after the label, so it is lower in z-order and docks first. The
            // Fill label then takes only the width left of it.
            FHead.Controls.Add(FClose);
            Controls.Add(FHead);
        }

        public bool HeadVisible
        {
            get { return FHead.Visible; }
            set { FHead.Visible = value; }
        }

        public bool CloseButtonVisible
        {
            get { return FClose.Visible; }
            set { FClose.Visible = value; }
        }

        public override string Text
        {
            get { return FCaption.Text; }
            set { FCaption.Text = value; }
        }
    }
}
