/*
 * Supplies its own selection frame, a GEPSBGSHCLSelectFrame, which it fills with the editor's
 * CLBM, the bill record's own ID as SHHTID, and two values read from the master record reached
 * through "~HTID".
 */
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSBGSHCLSelectEditor", GEPSType.Editor)]

    public class GEPSBGSHCLSelectEditor : GEPSCLSelectEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSBGSHCLSelectFrame
            {
                CLBM = CLBM,
                HTID = GEPSClientUtils.TryGetFKValue(BillRecord.GetMasterRecord("~HTID"), "HTPID"),
                SHHTID = BillRecord.ID,
                HTRQ = GEPSUtils.TryGetDatetimeValue(BillRecord.GetMasterRecord("~HTID"), "QYRQ")
            };
        }

    }
}
