/*
 * Checks the work-calendar rows before a save: each start date must not be later than its end
 * date, and no range may overlap an earlier row's range. The first failing row shows a warning and
 * cancels the save.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;

namespace WorkCalendar
{
    /// <summary>
    /// 工作日历
    /// </summary>
    [GEPSTypeRegister(GEPSType.C0x2000, Key = "TGEPSSBGLGZRLFrame", DisplayName = "工作日历")]
    public partial class GEPSSBGLGZRLFrame : GEPSModuleGridFrame
    {
        protected override void DoBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            bool overlapped = false;
            // If the base handler clears ACanSave, the rows are not checked.
            base.OnBeforeSave(AArguments, ref ACanSave);
            if (ACanSave)
            {
                int jxGzbyear = tblData.RecordCount;
                for (int i = 0; i < jxGzbyear; i++)
                {
                    overlapped = false;
                    double ksrq = tblData[i].GetAsFloat("KSRQ");
                    double jsrq = tblData[i].GetAsFloat("JSRQ");
                    // Equal start and end dates pass, so a one-day range is allowed.
                    if (ksrq > jsrq)
                    {
                        MsgBox.WarningDlg("开始日期不能大于结束日期!");
                        ACanSave = false;
                        return;
                    }
                    // Each row is compared only with the rows before it, so each pair is checked
                    // once; for example, 4 rows take 6 comparisons.
                    for (int j = 0; j < i; j++)
                    {
                        double tempKsrq = tblData[j].GetAsFloat("KSRQ");
                        double tempJsrq = tblData[j].GetAsFloat("JSRQ");
                        // The ranges overlap if this start falls inside the earlier range, this
                        // end falls inside it, or this range encloses it. For example, if the
                        // earlier range is 10–20, then 15–25, 5–12 and 5–25 all match, while 21–25
                        // does not. Both ends are inclusive, so 20–25 also matches.
                        if (((ksrq >= tempKsrq) && (ksrq <= tempJsrq)) || ((jsrq >= tempKsrq) && (jsrq <= tempJsrq)) || ((ksrq <= tempKsrq) && (jsrq >= tempJsrq)))
                        {
                            overlapped = true;
                            break;
                        }
                    }
                    if (overlapped)
                    {
                        // The save stops at the first overlapping row, and later rows are not
                        // checked.
                        MsgBox.WarningDlg("日期不能重复!");
                        ACanSave = false;
                        return;
                    }
                }
            }
        }
    }
}
