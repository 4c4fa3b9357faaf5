/*
 * Spreads a cost evenly over the months from the given period up to the contract date held in the
 * session's project data, and charges one share to the current period.
 */
using System;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSCostBenifitPeriodAmortizer : GEPSCostAmortizer
    {
        int FYear;
        int FMonth;

        public GEPSCostBenifitPeriodAmortizer(int AYear, int AMonth)
        {
            FYear = AYear;
            FMonth = AMonth;
        }

        protected override double GetAmortizeRatio(IGSPRecord ARecord)
        {
            double Result;
            DateTime _ContractDate = DateTime.FromOADate(((GEPSSession)GEPSClientRuntime.Session).dsXM.GetAsFloat("HTJGRQ"));
            // Counts months inclusively: for period 3 and a contract date in month 6 of the same
            // year, i is 4 and the ratio is 0.25. A contract month before the period yields 0.
            int i = _ContractDate.Year * 12 + _ContractDate.Month - FYear * 12 - FMonth + 1;
            if (i <= 0)
            {
                Result = 0;
            }
            else
            {
                Result = 1.0 / i;
            }
            return Result;
        }
    }
}
