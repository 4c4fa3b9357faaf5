using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>SCRATCH (frames owns this file).</summary>
    public interface IGEPSBillModule
    {
        GSPModelProvider BizModel { get; }
        IGEPSModuleContext ModuleContext { get; }
        GSPTable MainTable { get; }
        IGEPSBill CurrentBill { get; }
    }
}
