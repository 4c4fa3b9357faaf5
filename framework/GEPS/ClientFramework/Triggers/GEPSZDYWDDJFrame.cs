using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>Base of the custom document bills (inspection and photo records): a bill frame whose bills are
    /// documents with attachments; the attachment page is always shown.</summary>
    public class GEPSZDYWDDJFrame : GEPSBillFrame
    {
        /// <summary>Document bills always have their attachment page.</summary>
        protected override bool NeedFJDetailFrame()
        {
            return true;
        }
    }
}
