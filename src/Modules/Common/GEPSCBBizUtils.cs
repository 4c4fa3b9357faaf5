/*
 * Computes accounting-period end and start dates from the system options CBZZQ and CBZLW, and
 * finds the period a date belongs to. GetKSRQ and GetCurrentZQYearAndMonth both build on GetJSRQ,
 * so changing the end-date rule shifts all three.
 */
using System;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using System.Windows.Forms;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.Common
{
    public class GEPSCBBizUtils
    {
        /// <summary>
        /// 获取会计期结束日期
        /// </summary>
        /// <param name="AYear">会计期年</param>
        /// <param name="AMonth">会计期月</param>

        public static DateTime GetJSRQ(int AYear, int AMonth)
        {
            //会计期指定的结束日期
            int ZZQEndDay = GEPSClientRuntime.Session.SystemOption.GetAsInteger("CBZZQ");
            // With CBZLW set, December closes on the 31st. Otherwise the period ends on day CBZZQ,
            // which AddMonths clamps for short months, for example to April 30 when CBZZQ is 31.
            if(AMonth==12 && GEPSClientRuntime.Session.SystemOption.GetAsBoolean("CBZLW"))
            {
                return new DateTime(AYear, 12, 31);
            }
            return new DateTime(AYear, 1, ZZQEndDay).AddMonths(AMonth - 1);
        }

        /// <summary>
        /// AMonth月的第一天，如AMonth==1，则返回AYear-1年12月的最后一天。否则返回AYear年AMonth-1的结束日期的下一天
        /// </summary>
        /// <param name="AYear">会计年</param>
        /// <param name="AMonth">会计月</param>
        /// <returns></returns>
        public static DateTime GetKSRQ(int AYear, int AMonth)
        {
            if (AMonth == 1)
            {
                DateTime _JSRQ = GEPSCBBizUtils.GetJSRQ(AYear-1,12);
                return _JSRQ.AddDays(1);
            }

            // Each period starts the day after the previous period ends, and month 1 uses December
            // of AYear-1.
            return GEPSCBBizUtils.GetJSRQ(AYear, AMonth - 1).AddDays(1);
        }

        /// <summary>
        /// 获取当前会计期
        /// 规则：如果当前日期小于当前期的结束日期，则为当前期，否则为下期
        /// </summary>
        /// <param name="ADateTime">当前日期</param>
        /// <returns></returns>
        public static ZQYearAndMonth GetCurrentZQYearAndMonth(DateTime ADateTime)
        {
            ZQYearAndMonth _Result = new ZQYearAndMonth();
            // A date after the period end of its calendar month belongs to the next period, and
            // December wraps into January of the next year. With CBZZQ 25, March 26 falls in
            // period 4.
            if (ADateTime.Date <= GetJSRQ(ADateTime.Year, ADateTime.Month))
            {
                _Result.Year = ADateTime.Year;
                _Result.Month = ADateTime.Month;
            }
            else
            {
                if (ADateTime.Month == 12)
                {
                    _Result.Year = ADateTime.Year + 1;
                    _Result.Month = 1;
                }
                else
                {
                    _Result.Year = ADateTime.Year;
                    _Result.Month = ADateTime.Month + 1;
                }
            }
            return _Result;
        }
    }
}
