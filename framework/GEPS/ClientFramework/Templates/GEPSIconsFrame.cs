/*
 * Instance creates one shared GEPSIconsFrame on first use and returns it after that. Its ImageList
 * starts empty and holds 16×16 images at 32-bit depth. Each frame built with new has a list of its
 * own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Holds the shared image list of action and grid icons (one instance).</summary>
    public class GEPSIconsFrame : UserControl
    {
        private static GEPSIconsFrame FInstance;

        public GEPSIconsFrame()
        {
            ImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
        }

        public static GEPSIconsFrame Instance
        {
            get { return FInstance ?? (FInstance = new GEPSIconsFrame()); }
        }

        public ImageList ImageList { get; private set; }
    }
}
