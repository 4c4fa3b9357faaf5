/*
 * Draws the toolbar background picture once, on the first read of the property, and returns that
 * same image on every later read.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Braletor.GEPS.Business.Properties
{
    /// <summary>Pictures the screens share.</summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the first get; after that it holds the one drawn bitmap.
        /// </summary>
        private static Image FToolbarBackgroud;

        /// <summary>Background of detail toolbars: a light top-down gradient, stretched or tiled across the bar.</summary>
        internal static Image toolbarBackgroud
        {
            get
            {
                if (FToolbarBackgroud == null)
                {
                    // Only 8 pixels wide, so callers stretch or tile it; the vertical gradient
                    // spans all 26 rows, from near-white at the top to light blue at the bottom.
                    Bitmap LBitmap = new Bitmap(8, 26);
                    using (Graphics LGraphics = Graphics.FromImage(LBitmap))
                    using (LinearGradientBrush LBrush = new LinearGradientBrush(new Rectangle(0, 0, 8, 26),
                        Color.FromArgb(250, 252, 255), Color.FromArgb(214, 228, 245), LinearGradientMode.Vertical))
                        LGraphics.FillRectangle(LBrush, 0, 0, 8, 26);
                    FToolbarBackgroud = LBitmap;
                }
                return FToolbarBackgroud;
            }
        }
    }
}
