/*
 * Registers a single-deploy frame derived from GEPSCBZFrame that overrides two hooks: the create
 * check passes a fixed set of seven model types to a shared utility, and new-data parameters gain
 * a KMLX filter when one is configured.
 */
namespace Braletor.GEPS.Business.Modules.CBZ
{
    using Braletor.GEPS.Business.Modules.Common.CB;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data;

    [GEPSTypeRegister("TGEPSTXCBZFrame", "摊销成本账", GEPSType.DeploySingle)]
    public class GEPSTXCBZFrame : GEPSCBZFrame
    {
        protected override bool CheckCanCreateTZ(int AYear, int AMonth)
        {
            string[] acbz = new string[] { GEPSModelTypes.DJ_XHCLCBZ, GEPSModelTypes.DJ_ZYZZCLCBZ, GEPSModelTypes.DJ_ZLZZCLCBZ, GEPSModelTypes.DJ_ZYJXCBZ, GEPSModelTypes.DJ_ZLJXCBZ, GEPSModelTypes.DJ_LWFBCBZ, GEPSModelTypes.DJ_ZYFBCBZ };
            // The answer comes entirely from the shared check for these model types, the given
            // period and the current organization.
            return GEPSCBBizUtils.CheckCanCreateTZ(base.ModuleContext.EntDeploy, AYear, AMonth, acbz, base.ModuleContext.OrgID);
        }
        protected override void AddNewDataParameter(GEPSSubModel ASubModel)
        {
            base.AddNewDataParameter(ASubModel);
            // A missing KMLX setting yields -1, which skips the filter so only the base parameters
            // apply.
            int nKMLX = base.GetConfigIntVal("KMLX", -1);
            if (nKMLX != -1)
            {
                GEPSDBUtils.AddIntegerFilterParameter(ASubModel, "KMLX", nKMLX, true);
            }
        }
    }
}
