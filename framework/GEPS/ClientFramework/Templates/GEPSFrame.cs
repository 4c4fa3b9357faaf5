using System.Windows.Forms;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>SCRATCH (frames owns this file).</summary>
    public class GEPSFrame : UserControl
    {
    }
}
