/*
 * Computes accounting-period boundaries from two system options: CBZZQ, the end day of each
 * period, and CBZLW, which makes December close on the 31st. It also checks, before a ledger is
 * created, that the required items exist. GetJSRQ gives a period's end, and GetKSRQ derives the
 * period's start as the day after the previous period's end. GetCurrentZQYearAndMonth picks the
 * period a date falls in by comparing the date with the end of its calendar month's period.
 * CheckCanCreateTZ runs a check model and asks the user to confirm when that model reports missing
 * items.
 */
using System;
using System.Text;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using System.Windows.Forms;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    public class GEPSCBBizUtils
    {
        /// <summary>
        /// 获取当前会计期
        /// 规则：如果当前日期小于当前期的结束日期，则为当前期，否则为下期
        /// </summary>
        /// <param name="ADateTime"></param>
        public static TZQYearAndMonth GetCurrentZQYearAndMonth(DateTime ADateTime)
        {
            TZQYearAndMonth Result;
            // With CBZZQ 25 and CBZLW off, March 25 stays in period 3, March 26 moves to period 4,
            // and December 26 moves to period 1 of the next year.
            if (ADateTime.Date <= GetJSRQ(ADateTime.Year, ADateTime.Month))
            {
                Result.Year = ADateTime.Year;
                Result.Month = ADateTime.Month;
            }
            else
            {
                if (ADateTime.Month == 12)
                {
                    Result.Year = ADateTime.Year + 1;
                    Result.Month = 1;
                }
                else
                {
                    Result.Year = ADateTime.Year;
                    Result.Month = ADateTime.Month + 1;
                }
            }
            return Result;
        }
        /// <summary>
        /// 获取会计期结束日期
        /// </summary>
        /// <param name="AYear">会计期年</param>
        /// <param name="AMonth">会计期月</param>
        public static DateTime GetJSRQ(int AYear, int AMonth)
        {
            DateTime Result;
            //会计期指定的结束日期
            int ZZQEndDay = ((GEPSSession)GEPSClientRuntime.Session).dsSystemOption.GetAsInteger("CBZZQ");
            // When CBZLW is set, December ends on the 31st whatever CBZZQ says.
            if(AMonth==12 && ((GEPSSession)GEPSClientRuntime.Session).dsSystemOption.GetAsBoolean("CBZLW"))
            {
                Result = new DateTime(AYear, 12, 31);
            }else
            {
                // The day is built in January and shifted by months, and AddMonths clamps it to
                // the month's last day, so CBZZQ 31 gives February 28 or 29 and April 30. A CBZZQ
                // outside 1 to 31 makes the DateTime constructor throw.
                Result = new DateTime(AYear, 1, ZZQEndDay).AddMonths(AMonth - 1);
            }
            return Result;
        }

        /// <summary>
        /// AMonth月的第一天，如AMonth==1，则返回AYear-1年12月的最后一天。否则返回AYear年AMonth-1的结束日期的下一天
        /// </summary>
        /// <param name="AYear">会计年</param>
        /// <param name="AMonth">会计月</param>
        /// <returns></returns>
        public static DateTime GetKSRQ(int AYear, int AMonth)
        {
            DateTime Result;
            // January looks back to December of the previous year, so the start of period 1 falls
            // in the prior calendar year, for example December 26 when CBZZQ is 25.
            if (AMonth == 1)
            {
                DateTime _JSRQ = GEPSCBBizUtils.GetJSRQ(AYear-1,12);
                Result = _JSRQ.AddDays(1);
            }
            else
            {
                Result = GEPSCBBizUtils.GetJSRQ(AYear, AMonth - 1).AddDays(1);
            }
            return Result;
        }

        /// <summary>
        /// 检查是否可以生成台账
        /// </summary>
        /// <param name="AEntDeploy"></param>
        /// <param name="AYear"></param>
        /// <param name="AMonth"></param>
        /// <param name="ARequiredCBZDJLXs"></param>
        /// <param name="AOrgID"></param>
        public static GEPSSubModel CheckCanCreateTZ_LoadCheckModel(int AEntDeploy,int AYear, int AMonth, string[] ARequiredCBZDJLXs, int AOrgID)
        {
            GEPSSubModel _Model = new GEPSSubModel();
            _Model.PersistentValue = "MODULE.CB.CheckRequiredCBZ";
            GEPSDBUtils.AddIntegerFilterParameter(_Model, "NF", AYear, true);
            GEPSDBUtils.AddIntegerFilterParameter(_Model, "YF", AMonth, true);
            GEPSDBUtils.AddIntegerFilterParameter(_Model, "EntDeploy", AEntDeploy, true);
            GEPSDBUtils.AddStringListFilterParameter(_Model, "RequiredDJLXs", ARequiredCBZDJLXs, true);
            GEPSDBUtils.AddIntegerFilterParameter(_Model, "OrgID", AOrgID, true);
            _Model.Active();
            return _Model;
        }

        public static bool CheckCanCreateTZ(int AEntDeploy, int AYear, int AMonth, string[] ARequiredCBZDJLXs, int AOrgID)
        {
            bool Result;
            int i;
            StringBuilder _Builder = null;
            IGSPTable _ResultTable;
            GEPSSubModel _Model = CheckCanCreateTZ_LoadCheckModel(AEntDeploy, AYear, AMonth, ARequiredCBZDJLXs, AOrgID);
            _Builder = new StringBuilder();
            _ResultTable = _Model.TableByName("Result", "");
            // Each row in the Result table names one required item that the check found missing.
            // No rows means creation proceeds without asking.
            if (_ResultTable.RecordCount == 0)
            {
                Result = true;
            }
            else
            {
                _Builder.Append( _ResultTable.GetRecords(0).GetAsString("Name"));
                for (i = 1; i < _ResultTable.RecordCount; i++)
                {
                    _Builder.Append("，");
                    _Builder.Append(_ResultTable.GetRecords(i).GetAsString("Name"));
                }

                // The names are joined with a full-width comma into the confirmation prompt, and
                // only a Yes answer returns true.
                Result = MsgBox.ConfirmDlgYesNo(String.Format("{0}未生成，确定要建帐么",_Builder)) == DialogResult.Yes;
            }
            return Result;
        }

    }
}
