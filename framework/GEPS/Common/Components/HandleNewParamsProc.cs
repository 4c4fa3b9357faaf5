using Braletor.GSP.Core;

namespace Braletor.GEPS.Common.Components
{
    /// <summary>Fills the new bill ANewBillRecord from the parameters the user entered (AParamsRecord) in a new-bill form.</summary>
    public delegate void HandleNewParamsProc(IGSPRecord AParamsRecord, IGSPRecord ANewBillRecord);
}
