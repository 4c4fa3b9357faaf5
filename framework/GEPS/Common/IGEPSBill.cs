using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>A bill: the main record of a bill module and its row in the bill table DJ (audit, report and posting state).</summary>
    public interface IGEPSBill
    {
        /// <summary>The bill's main record (null for no bill).</summary>
        IGSPRecord DataRecord { get; }
        /// <summary>The bill's row in DJ (null when the model has no DJ table or row).</summary>
        IGSPRecord XTDJRecord { get; }
        int ID { get; }
        int DJID { get; }
        bool IsEmpty { get; }
        bool CanModify { get; }
        bool CanDelete { get; }
    }
}
