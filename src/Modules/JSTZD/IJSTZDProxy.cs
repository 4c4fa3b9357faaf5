using System.Collections.Generic;

namespace Braletor.GEPS.Business.Modules.JSTZD
{
    /// <summary>A settlement adjustment module that creates and removes its adjustment slips for a ledger.</summary>
    public interface IJSTZDProxy
    {
        /// <summary>Set before the module loads: it loads for creating slips automatically.</summary>
        bool IsAutoNewTZD { get; set; }

        /// <summary>Creates the slips dated ATZRQ (OLE date) for the ledger of bill type AMasterModuleBizType; their IDs.</summary>
        List<int> AutoNewJSTZD(double ATZRQ, string AMasterModuleBizType);

        /// <summary>Deletes every slip the module has loaded and saves.</summary>
        void ClearAllTZD();
    }
}
