using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.TALRELIN
{
    /// <summary>Bill grid detail page of the TALRELIN modules (the same page as GEPSBillGridDetailFrame).</summary>
    public class TALRELINBillGridDetailFrame : GEPSBillGridDetailFrame
    {
    }
}
