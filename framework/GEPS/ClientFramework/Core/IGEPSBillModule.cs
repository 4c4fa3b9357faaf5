using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>A module that edits bills (the bill's part of IGEPSModule).</summary>
    public interface IGEPSBillModule
    {
        GSPModelProvider BizModel { get; }
        IGEPSModuleContext ModuleContext { get; }
        GSPTable MainTable { get; }
        Braletor.GEPS.Common.IGEPSBill CurrentBill { get; }
    }
}
