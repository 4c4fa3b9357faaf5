using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>Base of the custom document bills (inspection and photo records): a bill frame whose bills are
    /// documents with attachments; the attachment page is always shown.</summary>
    public class GEPSZDYWDDJFrame : GEPSBillFrame, IGSPVariableScope
    {
        /// <summary>Document bills always have their attachment page.</summary>
        protected override bool NeedFJDetailFrame()
        {
            return true;
        }

        /// <summary>Bills not grouped by kinds are each their own kind: @dsKind (which the attachment pages' rules read)
        /// is the bill list; the grouped frame (GEPSZDYFLWDDJFrame) has its own dsKind.</summary>
        public bool TryGetVariable(string AName, out object AValue)
        {
            AValue = dsBillList;
            return !(this is GEPSZDYFLWDDJFrame) && string.Equals(AName, "dsKind", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
