/*
 * Charges the full amount in one period: the ratio is always 1, so each target field receives its
 * source value unchanged.
 */
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSCostOnceAmortizer : GEPSCostAmortizer
    {
        protected override double GetAmortizeRatio(IGSPRecord ARecord)
        {
            double Result;
            Result = 1;
            return Result;
        }


    }
}
