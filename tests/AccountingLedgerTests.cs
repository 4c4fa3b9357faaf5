/*
 * Seeds cost ledgers straight into the server, then drives the MODULE.SJHSTZ frame through a new
 * bill and a save, restarts, and checks the grids on that bill's per-ledger detail pages. Two
 * hooks answer the UI while the first frame is open: an Application.Idle handler fills in any open
 * cycle form with 2026/12, and MsgBox.Hook answers every message box with Yes. A finally block
 * removes both, so later tests in the shared "Server" collection don't inherit them. The saved
 * bill's ID is the only value carried across the restart.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.HSTZ;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The actual-cost accounting ledger (SJHSTZ) shows a page per cost ledger of its month.</summary>
    [Collection("Server")]
    public class AccountingLedgerTests : OwnServerTests
    {
        [Fact]
        public void LedgerShowsEachCostLedgerOfItsMonthBySubject()
        {
            // Org 3's 消耗材料成本账 (材料费 1200, 机械使用费 300) and 劳务分包成本账 (人工费 800) of 2026/12, and a 消耗材料成本账 of
            // 2026/11; a new SJHSTZ of 2026/12, saved and read after starting again, shows each of the month's on its page.
            ChangeList LData = new ChangeList();
            // Each triple is DJID, CBZID and month (YF). Only 9603 becomes LWFBCBZ; the rest are
            // XHCLCBZ. Ledger 9604 is in month 11, so it must not show on the December bill.
            foreach (int[] LLedger in new[] { new[] { 9601, 9600, 12 }, new[] { 9603, 9602, 12 }, new[] { 9605, 9604, 11 } })
            {
                string LType = LLedger[0] == 9603 ? "LWFBCBZ" : "XHCLCBZ";
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", LLedger[0] }, { "DJLX", LType }, { "ModuleCode", "MODULE." + LType }, { "BZJGID", 3 } });
                LData.Table("CB_CBZ").Inserts.Add(new ServerRow { { "CBZID", LLedger[1] }, { "DJID", LLedger[0] }, { "NF", 2026 }, { "YF", LLedger[2] } });
            }
            foreach (object[] LLine in new[] { new object[] { 9606, 9600, 61, 1200.0 }, new object[] { 9607, 9600, 63, 300.0 }, new object[] { 9608, 9602, 62, 800.0 }, new object[] { 9609, 9604, 61, 50.0 } })
                LData.Table("CB_CBZ_MX").Inserts.Add(new ServerRow { { "CBZMXID", LLine[0] }, { "BillID", LLine[1] }, { "CBZID", LLine[1] }, { "CBKMID", LLine[2] }, { "HSDXID", 5 }, { "JE", LLine[3] } });
            // One Save commits the DJ, CB_CBZ and CB_CBZ_MX inserts together.
            GEPSServiceAgent.Server.Save(LData);
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes; // going on without the month's other cost sheets
            // Whenever the UI goes idle while a GEPSSelectCycleForm is open, this handler sets it
            // to 2026/12 and closes it with OK, so the steps below never wait for a user.
            EventHandler LIdle = (s, e) =>
            {
                GEPSSelectCycleForm LForm = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                if (LForm != null) { LForm.Year = 2026; LForm.Month = 12; LForm.DialogResult = DialogResult.OK; }
            };
            Application.Idle += LIdle;
            int LBillID;
            try
            {
                using (var LFrame = (GEPSSJCBHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SJHSTZ", new GEPSModuleContext(3)))
                {
                    LFrame.NewBill();
                    Assert.True(LFrame.Save(null));
                    // The ID is the only way to find the bill again once Restart has dropped this
                    // connection.
                    LBillID = LFrame.CurrentBill.ID;
                }
            }
            finally
            {
                Application.Idle -= LIdle;
                MsgBox.Hook = null;
            }

            // The inherited Restart reconnects, so everything read below comes from what was
            // saved.
            Restart();
            using (var LFrame = (GEPSSJCBHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SJHSTZ", new GEPSModuleContext(3)))
            {
                // Making the saved bill the list's current record is what fills its detail pages.
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
                // ToDictionary throws on a repeated caption, so the ten pages must have distinct
                // captions.
                var LPages = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSJHSTZ_CBZMXDetailFrame>().ToDictionary(p => p.Caption);
                Assert.Equal(10, LPages.Count);
                // Renders a page as header texts joined by "|", then ";", then each row's cell
                // texts joined by "|", with rows separated by ";". For example:
                // "科目编码|科目名称|金额;01|材料费|1200".
                Func<string, string> LShown = c =>
                {
                    var LGrid = LPages[c].ggData;
                    return string.Join("|", LGrid.Columns.Cast<DataGridViewColumn>().Select(col => col.HeaderText)) + ";" + string.Join(";",
                        Enumerable.Range(0, LGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, LGrid.ColumnCount).Select(col => LGrid.GetCellText(col, r)))));
                };
                // Both December lines of ledger 9600 appear, 1200 and 300, and the November 50
                // does not.
                Assert.Equal("科目编码|科目名称|金额;01|材料费|1200;03|机械使用费|300", LShown("消耗材料成本账"));
                Assert.Equal("科目编码|科目名称|金额;02|人工费|800", LShown("劳务分包成本账"));
                // A page with no rows renders as its header followed by a trailing ";".
                Assert.Equal("科目编码|科目名称|金额;", LShown("费用成本账"));
            }
        }
    }
}
