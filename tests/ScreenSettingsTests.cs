/*
 * Drives GEPS screens through their own actions against an in-process LocalServer and checks what
 * each screen shows and what it saves. The constructor copies the Config folder next to the
 * binaries into a fresh temporary root. It then connects and signs in through Restart, and hooks
 * message boxes so that each one is answered and its text is recorded in FMessages. Each test
 * seeds rows by saving a ChangeList straight to the server, opens a module, runs actions, and
 * saves. It then calls Restart before reading tables back, so the checks see what reached the Data
 * folder. Dispose unhooks the message boxes, disconnects and deletes the temporary root.
 */
using System;
using System.IO;
using System.Linq;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;
using MsgBox = Braletor.GSP.WinForm.MsgBox;

namespace Braletor.GEPS.Tests
{
    /// <summary>Screens' actions that rest on their settings (queries, module models, pickers, pages), each reached
    /// from the module as the main window opens it and read back after starting again.</summary>
    [Collection("Server")]
    public class ScreenSettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own root holding its
        /// own Config copy and Data folder, and no test sees another's saved rows.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-screens-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Message box texts are joined with a trailing ";" each. Assert.True passes this string as
        /// its failure message on saves, and refusal tests search it for the expected wording.
        /// </summary>
        private string FMessages = "";

        public ScreenSettingsTests()
        {
            // The copied configuration comes from the Config folder beside the test binaries,
            // searched recursively.
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                // The path relative to the source is the file path minus the source prefix and its
                // separator, so "<base>/Config/sub/a.xml" becomes "<root>/Config/sub/a.xml".
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                // Nested folders must exist before File.Copy can write into them.
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            // The first connection and sign-in happen before the hook is installed.
            Restart();
            // The hook replaces every message box: it appends the text argument to FMessages and
            // answers YesNo boxes with Yes, so confirmations go ahead. Any other button set gets
            // OK.
            MsgBox.Hook = (c, t, b, i) => { FMessages += t + ";"; return b == System.Windows.Forms.MessageBoxButtons.YesNo ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.OK; };
        }

        public void Dispose()
        {
            // The hook is static, so clearing it stops this instance's lambda from answering
            // dialogs raised after the test.
            MsgBox.Hook = null;
            // The server is dropped before the folder holding its Config and Data is deleted.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// Reconnects with a new LocalServer over the same Config and Data folders and signs in
        /// again. Reads made after it come from what was saved, not from the previous connection's
        /// objects.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>
        /// Opens a module for organisation AOrgID (3 unless given) with no owner. The cast throws
        /// if the module's frame is not a bill frame.
        /// </summary>
        private static GEPSBillFrame Open(string AModuleCode, int AOrgID = 3)
        {
            return (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>
        /// Loads the whole table, keeps the rows AFilter accepts (all when null), and writes each
        /// row as its listed fields joined by "/". Null values become "". The rows are sorted as
        /// strings and joined by ";". For example, fields "CBZJZMXID,CBKMID,JE" on one row give
        /// "9303/62/500". No rows give "", and the sort is textual, so "10" comes before "9".
        /// </summary>
        private static string Rows(string ATable, string AFields, Func<ServerRow, bool> AFilter = null)
        {
            return string.Join(";", GEPSServiceAgent.Server.LoadTable(ATable).Rows.Where(AFilter ?? (r => true))
                .Select(r => string.Join("/", AFields.Split(',').Select(f => Convert.ToString(r.Get(f))))).OrderBy(s => s));
        }

        [Fact]
        public void CostLedgerCarryForwardPageShowsItsRows()
        {
            // A ledger of 2026/12 with two carry-forward rows (61: 300, 62: 500): 结转 shows them; 删除成本科目 on the first.
            ChangeList LData = new ChangeList();
            // The DJ row is the bill header. The ledger row 9300 points to it through DJID, and
            // both carry-forward rows point to 9300 through BillID.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9301 }, { "DJLX", "CBZ" }, { "ModuleCode", "MODULE.CBZ" }, { "BZJGID", 3 } });
            LData.Table("CB_CBZ").Inserts.Add(new ServerRow { { "CBZID", 9300 }, { "DJID", 9301 }, { "NF", 2026 }, { "YF", 12 } });
            LData.Table("CB_CBZ_JZMX").Inserts.AddRange(new[] { new ServerRow { { "CBZJZMXID", 9302 }, { "BillID", 9300 }, { "CBKMID", 61 }, { "JE", 300.0 } },
                new ServerRow { { "CBZJZMXID", 9303 }, { "BillID", 9300 }, { "CBKMID", 62 }, { "JE", 500.0 } } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.CBZ");
            // Making the seeded ledger current in the bill list is what loads it into the detail
            // pages.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9300);
            // Single fails unless the module has exactly one carry-forward page.
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZ_JZDetailFrame>().Single();
            // Reloads the page's mirror model so that it holds the current ledger's rows before
            // they are read.
            LPage.ReloadMirrorModel();
            IGSPTable LRows = LPage.smData.TableByName("CB_CBKMZD", "");
            // Names come from the configured accounts 61 and 62. Sorting makes the check
            // independent of row order.
            Assert.Equal("9302:材料费:300;9303:人工费:500", string.Join(";", Enumerable.Range(0, LRows.RecordCount)
                .Select(i => LRows[i].GetAsInteger("CBZJZMXID") + ":" + LRows[i].GetAsString("MC") + ":" + LRows[i].GetAsFloat("JE")).OrderBy(t => t)));
            // The delete action works on the current record, so 9302 is made current first.
            LPage.dsData.CurrentRecord = LRows.Locate("CBZJZMXID", 9302);
            // The action is looked up among the components owned by the page and run directly,
            // without a button click.
            Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acDelete").Execute();
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            // After reconnecting, only 9303 with account 62 and 500 should remain in the
            // carry-forward table.
            Restart();
            Assert.Equal("9303/62/500", Rows("CB_CBZ_JZMX", "CBZJZMXID,CBKMID,JE"));
        }

        [Fact]
        public void RepairBillsTakeAMachineOfAPlan()
        {
            // A machine plan (9700) with two ledger machines (9702, 9703): JXWXD 参考维修保养计划 takes the second, JXDXSQ
            // 选择年度大修计划机械设备 the first.
            ChangeList LData = new ChangeList();
            // One plan, two ledger machines of the same machine 73, and two plan rows: 9704 points
            // to 9702 and 9705 points to 9703.
            LData.Table("JXJH").Inserts.Add(new ServerRow { { "JXJHID", 9700 }, { "MC", "2026年计划" } });
            LData.Table("JX_TZ").Inserts.AddRange(new[] { new ServerRow { { "TZID", 9702 }, { "JXID", 73 }, { "ZCBH", "A-1" } }, new ServerRow { { "TZID", 9703 }, { "JXID", 73 }, { "ZCBH", "A-2" } } });
            LData.Table("JXJH_MX").Inserts.AddRange(new[] { new ServerRow { { "MXID", 9704 }, { "JXJHID", 9700 }, { "TZID", 9702 } }, new ServerRow { { "MXID", 9705 }, { "JXJHID", 9700 }, { "TZID", 9703 } } });
            GEPSServiceAgent.Server.Save(LData);
            // Keeps each module's new bill ID, because the rows are checked only after Restart.
            var LBills = new System.Collections.Generic.Dictionary<string, int>();
            // Each case lists the module, the name of its reference action, and the picker row to
            // take. 9705 brings machine 9703 into JXWXD, and 9704 brings machine 9702 into JXDXSQ.
            foreach (string[] LCase in new[] { new[] { "MODULE.JXWXD", "acRefWXBYJH", "9705" }, new[] { "MODULE.JXDXSQ", "acRefNDDXJH", "9704" } })
            {
                GEPSBillFrame LFrame = Open(LCase[0]);
                LBills[LCase[0]] = LFrame.NewBill().ID;
                string LOffered = null;
                // Runs when the picker editor's form shows. It stands in for the user: it records
                // the offered row IDs, makes the case's row current, moves it into the selection,
                // and confirms with Ok.
                EventHandler LShown = (o, e) =>
                {
                    var LEditor = (GEPSEditor)o;
                    var LPick = ((Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                    // IDs are sorted so that the comparison with "9704,9705" does not depend on
                    // source order.
                    LOffered = string.Join(",", LPick.GetSourceRecords().Select(r => r.ID).OrderBy(i => i));
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(int.Parse(LCase[2]));
                    ((GEPSMultiSelectDetailFrame)LPick).acMoveIn.Execute();
                    LEditor.Ok();
                };
                // FormShown is static. The handler is removed in finally so that it cannot fire
                // for the next case or for another test, even when the action throws.
                GEPSEditor.FormShown += LShown;
                try
                {
                    // The reference action is found by name in the module's action list, not on a
                    // page.
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == LCase[1]).Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
                // LOffered stays null if no picker form was shown, so this check also proves the
                // picker opened. Both plan rows are offered in both modules.
                Assert.Equal("9704,9705", LOffered);
                Assert.True(LFrame.Save(null), FMessages);
                LFrame.Dispose();
            }

            Restart();
            // The repair bill's row is matched through its own ID, which equals the bill ID kept
            // above.
            Assert.Equal("9703", Rows("JX_WXD", "TZID", r => Equals(r.Get("WXDID"), LBills["MODULE.JXWXD"])));
            Assert.Equal("9702", Rows("JX_DXSQ", "TZID", r => Equals(r.Get("DXSQID"), LBills["MODULE.JXDXSQ"])));
        }

        /// <summary>新增 on the fund plan AFrame, its period dialog answered with 2026/12; the new plan's ID.</summary>
        private static int NewDecemberPlan(GEPSBillFrame AFrame)
        {
            // Answers every open period dialog with 2026/12 and OK. Setting DialogResult closes a
            // modal form, which lets NewBill return.
            EventHandler LAnswer = (o, e) =>
            {
                foreach (var LForm in System.Windows.Forms.Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2026;
                    LForm.Month = 12;
                    LForm.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            };
            // Application.Idle fires while the modal dialog's message loop waits, which is when
            // the dialog can be answered.
            System.Windows.Forms.Application.Idle += LAnswer;
            try
            {
                return AFrame.NewBill().ID;
            }
            finally
            {
                // Removed in finally so that later dialogs in the same process are not answered
                // for 2026/12.
                System.Windows.Forms.Application.Idle -= LAnswer;
            }
        }

        [Fact]
        public void FundPlanSumsTheLowerUnitsPlans()
        {
            // The project's plan of 2026/12: payees of 材料费 1000 and 机械使用费 500, other fees (其他费用) 200, a department's fee
            // item of 100 and 200 a week. The branch's plan of 2026/12: 收支汇总细表 自动汇总 gives the branch's row and the project's
            // under it, with the project's payments by type and its 部门费用 300 (in 计划支出 and 其他费).
            ChangeList LData = new ChangeList();
            // The seeded plan belongs to organisation 3 (the project). The screen below runs as
            // organisation 2, whose summary is expected to take it in.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9601 }, { "DJLX", "ZJSZJH" }, { "BZJGID", 3 } });
            LData.Table("ZJ_SZJH").Inserts.Add(new ServerRow { { "SZJHID", 9600 }, { "DJID", 9601 }, { "BZJGID", 3 }, { "NF", 2026 }, { "YF", 12 } });
            // Two payee rows on the same plan: BTID 1 with 1000 and BTID 2 with 500.
            LData.Table("ZJ_SZJH_FGFZFMX").Inserts.AddRange(new[] { new ServerRow { { "SZJHFGFZFMXID", 9602 }, { "SZJHID", 9600 }, { "BillID", 9600 }, { "BTID", 1 }, { "JHJE", 1000.0 } },
                new ServerRow { { "SZJHFGFZFMXID", 9603 }, { "SZJHID", 9600 }, { "BillID", 9600 }, { "BTID", 2 }, { "JHJE", 500.0 } } });
            LData.Table("ZJ_SZJH_QTFYZFMX").Inserts.Add(new ServerRow { { "SZJHQTFYZFMXID", 9604 }, { "BillID", 9600 }, { "ZJZFLXID", 5 }, { "JHJE", 200.0 } });
            // The department's weekly figures, 100 and 200, make the 300 expected later in BMFY
            // and in the branch's QTF.
            LData.Table("ZJ_SZJH_BMZC").Inserts.Add(new ServerRow { { "SZJHBMZCID", 9605 }, { "SZJHID", 9600 }, { "BillID", 9600 }, { "Week1", 100.0 }, { "Week2", 200.0 } });
            GEPSServiceAgent.Server.Save(LData);
            // Opening the module for organisation 2 makes the new plan the branch's plan.
            GEPSBillFrame LFrame = Open("MODULE.ZJSZJH", 2);
            int LPlan = NewDecemberPlan(LFrame);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHSZHZFrame>().Single();
            var LSum = Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSum");
            // Update refreshes Enabled from the action's current state. Checking Enabled first
            // shows that the action is available on a fresh December plan.
            LSum.Update();
            Assert.True(LSum.Enabled);
            LSum.Execute();
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            Restart();
            // Only the summary rows of the new plan are taken, selected by its SZJHID.
            var LRows = GEPSServiceAgent.Server.LoadTable("ZJ_SZJH_SZHZ").Rows.Where(r => Equals(r.Get("SZJHID"), LPlan)).ToList();
            ServerRow LBranch = LRows.Single(r => Equals(r.Get("ZZJGID"), 2)), LProject = LRows.Single(r => Equals(r.Get("ZZJGID"), 3));
            // The branch's totals add up the project's figures: 1000 + 500 + 200 + 300 = 2000
            // planned, 1000 in CLF, 500 in SBF, nothing in FBF, and 200 + 300 = 500 in QTF.
            Assert.Equal(new object[] { 2000.0, 1000.0, 500.0, 0.0, 500.0 }, new[] { "JHZCJE", "CLF", "SBF", "FBF", "QTF" }.Select(f => (object)Convert.ToDouble(LBranch.Get(f))));
            // The project's row hangs under the branch's row through PID. It carries the same 2000
            // in total and 300 in BMFY, which is 100 + 200.
            Assert.Equal(new object[] { LBranch.Get("SZJHSZHZID"), 2000.0, 300.0 }, new[] { LProject.Get("PID"), (object)Convert.ToDouble(LProject.Get("JHZCJE")), Convert.ToDouble(LProject.Get("BMFY")) });
            // The project's detail rows give one amount per payment type: 1000 and 500 under types
            // 1 and 2, and 200 under type 5.
            Assert.Equal("1/1000;2/500;5/200", Rows("ZJ_SZJH_SZHZ_MX", "ZJZFLXID,JHFK", r => Equals(r.Get("SZJHSZHZID"), LProject.Get("SZJHSZHZID"))));
        }

        [Fact]
        public void FundPlanSumsAProjectsPlanWithItsSupplementaryPlan()
        {
            // The project's plan of 2026/12 (材料费 1000) and its supplementary plan (新增增补计划, 材料费 100): the branch's
            // 收支汇总细表 自动汇总 gives the project one row, 1100.
            ChangeList LData = new ChangeList();
            // Two plans of organisation 3 for 2026/12. 9620 is the main plan and 9630 the
            // supplementary one. Each DJ row's ID is the plan ID + 1, and each payee row's ID is
            // the plan ID + 2.
            foreach (int LID in new[] { 9620, 9630 })
            {
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", LID + 1 }, { "DJLX", "ZJSZJH" }, { "BZJGID", 3 } });
                // Only the supplementary plan has a PID, and it points to the main plan. The main
                // plan's PID is null.
                LData.Table("ZJ_SZJH").Inserts.Add(new ServerRow { { "SZJHID", LID }, { "DJID", LID + 1 }, { "BZJGID", 3 }, { "NF", 2026 }, { "YF", 12 }, { "PID", LID == 9630 ? (object)9620 : null } });
                LData.Table("ZJ_SZJH_FGFZFMX").Inserts.Add(new ServerRow { { "SZJHFGFZFMXID", LID + 2 }, { "SZJHID", LID }, { "BillID", LID }, { "BTID", 1 }, { "JHJE", LID == 9620 ? 1000.0 : 100.0 } });
            }
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.ZJSZJH", 2);
            NewDecemberPlan(LFrame);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHSZHZFrame>().Single();
            Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSum").Execute();
            // The check reads the page's in-memory business model right after summing. It expects
            // a single row for organisation 3 whose CLF is 1000 + 100 = 1100. Nothing is saved,
            // and the frame is disposed unsaved.
            Assert.Equal(new[] { "3:1100" }, LPage.BizModel.TableByName("ZJ_SZJH_SZHZ").CreateRecordList("ZZJGID = 3", null).Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("ZZJGID") + ":" + r.GetAsFloat("CLF")));
            LFrame.Dispose();
        }

        [Fact]
        public void PaymentRequestCountsItsOrganisationsRequestsToThePayee()
        {
            // 第一分公司's request of 700 to 甲钢铁贸易公司 for material; the project's new request to the same payee and type
            // counts none of it in 累计批复金额 (nor does its 结算支付明细 list it).
            double LDay = new DateTime(2026, 5, 10).ToOADate();
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9641 }, { "DJLX", "FKSQD" }, { "BZJGID", 2 } });
            // The existing request belongs to organisation 2 and is dated the day before. It has
            // the same payee 51 and payment type 1 that the new bill gets.
            LData.Table("QT_FKSQD").Inserts.Add(new ServerRow { { "FKSQDID", 9640 }, { "DJID", 9641 }, { "SKDWID", 51 }, { "LX", 1 }, { "ZJZFLXID", 1 }, { "SQRQ", LDay - 1 }, { "FKJE", 700.0 } });
            GEPSServiceAgent.Server.Save(LData);
            // The new bill is opened under organisation 3, the default of Open.
            GEPSBillFrame LFrame = Open("MODULE.FKSQD");
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsInteger("ZJZFLXID", 1);
            LBill.SetAsFloat("SQRQ", LDay);
            LBill.SetAsInteger("SKDWID", 51);
            // With the type, date and payee set, the organisation-2 request's 700 must not be
            // counted, so LJPFJE stays 0.
            Assert.Equal(0, LBill.GetAsFloat("LJPFJE"));
            LFrame.Dispose();
        }

        [Fact]
        public void FundPlanSummaryPageListsItsOrganisations()
        {
            // The project's plan of 2026/12 (payees 材料费 1000, other fees 200). The branch's plan of 2026/12: 收支汇总 自动汇总
            // gives the branch's row and the project's (1200); a remark typed on the project's row goes to its summary row.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9611 }, { "DJLX", "ZJSZJH" }, { "BZJGID", 3 } });
            LData.Table("ZJ_SZJH").Inserts.Add(new ServerRow { { "SZJHID", 9610 }, { "DJID", 9611 }, { "BZJGID", 3 }, { "NF", 2026 }, { "YF", 12 } });
            LData.Table("ZJ_SZJH_FGFZFMX").Inserts.Add(new ServerRow { { "SZJHFGFZFMXID", 9612 }, { "SZJHID", 9610 }, { "BillID", 9610 }, { "BTID", 1 }, { "JHJE", 1000.0 } });
            LData.Table("ZJ_SZJH_QTFYZFMX").Inserts.Add(new ServerRow { { "SZJHQTFYZFMXID", 9614 }, { "BillID", 9610 }, { "ZJZFLXID", 5 }, { "JHJE", 200.0 } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.ZJSZJH", 2);
            int LPlan = NewDecemberPlan(LFrame);
            // This is the summary page class ending in SZHZDetailFrame, not the SZHZFrame page
            // used by the two sum tests above.
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHSZHZDetailFrame>().Single();
            // This action is matched by its caption text, not by its name.
            var LSum = Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "自动汇总");
            LSum.Update();
            Assert.True(LSum.Enabled);
            LSum.Execute();
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            Restart();
            // The plan is reopened after Restart to check the grid built from the saved rows.
            LFrame = Open("MODULE.ZJSZJH", 2);
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LPlan);
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHSZHZDetailFrame>().Single();
            LPage.ReloadMirrorModel();
            // Renders each grid row as its first five cell texts joined by "/", and the rows
            // joined by ";".
            Func<string> LShown = () => string.Join(";", Enumerable.Range(0, LPage.ggData.RowCount)
                .Select(r => string.Join("/", Enumerable.Range(0, 5).Select(c => LPage.ggData.GetCellText(c, r)))));
            // The branch's row shows zeros. The project's row shows 1000 + 200 = 1200 in column 2
            // and an empty remark in column 4.
            Assert.Equal("第一分公司/0/0/0/;示范项目/0/1200/0/", LShown());
            // The project's row is found as the only row whose column 2 is not "0". Single fails
            // if zero rows or several rows qualify.
            int LRow = Enumerable.Range(0, LPage.ggData.RowCount).Single(r => LPage.ggData.GetCellText(2, r) != "0");
            // SetCellText returns true only when the grid accepts the text.
            Assert.True(LPage.ggData.SetCellText(4, LRow, "项目部"));
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            Restart();
            // The remark reaches the project's saved summary row. The branch's row has an empty
            // remark and a total of 0.
            Assert.Equal("2//0;3/项目部/1200", Rows("ZJ_SZJH_SZHZ", "ZZJGID,BZ,JHZCJE", r => Equals(r.Get("SZJHID"), LPlan)));
        }

        [Fact]
        public void LeaseSettlementPicksTheContractsEntryExitBills()
        {
            // A lease contract (9500) with an entry bill (9510, machine row with entry fee 800) and an exit bill (9520, fee 300);
            // another contract's bill (9530) is not offered. 单据明细 选择单据 takes both, whose rows become the fee rows.
            ChangeList LData = new ChangeList();
            // Two contracts, so that 9530's contract 9501 can be left out by the picker.
            LData.Table("JX_ZLHT").Inserts.AddRange(new[] { new ServerRow { { "ZLHTID", 9500 } }, new ServerRow { { "ZLHTID", 9501 } } });
            // For each bill B, the DJ header is B + 1 and its single machine row is B + 2. 9530
            // belongs to contract 9501, and the other two belong to 9500. 9520 has LX 2 and the
            // others LX 1. Only 9510's row has the fee 800.
            foreach (int LBill in new[] { 9510, 9520, 9530 })
            {
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", LBill + 1 }, { "DJLX", "JXJCD" }, { "DJBH", "JC-" + LBill }, { "BZJGID", 3 } });
                LData.Table("JX_JCD").Inserts.Add(new ServerRow { { "JCDID", LBill }, { "DJID", LBill + 1 }, { "ZLHTID", LBill == 9530 ? 9501 : 9500 }, { "LX", LBill == 9520 ? 2 : 1 } });
                LData.Table("JX_JCD_MX").Inserts.Add(new ServerRow { { "JCDMXID", LBill + 2 }, { "BillID", LBill }, { "JCDID", LBill }, { "JXID", 73 }, { "JCCF", LBill == 9510 ? 800.0 : 300.0 } });
            }
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.JXZLJSD");
            IGSPRecord LBillRow = LFrame.NewBill();
            // The contract is set before the page action runs, so the picker can offer only the
            // bills of contract 9500.
            LBillRow.SetAsInteger("ZLHTID", 9500);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.JXZLJSD.GEPSZLJXJSD_DJMXFrame>().Single();
            string LOffered = null;
            // Records the offered bill numbers, moves every offered record into the selection, and
            // confirms with Ok.
            EventHandler LShown = (o, e) =>
            {
                var LEditor = (Braletor.GEPS.ClientFramework.Editors.GEPSEditor)o;
                var LPick = (GEPSMultiSelectDetailFrame)((Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                LOffered = string.Join(",", LPick.GetSourceRecords().Select(r => r.GetAsString("DJBH")).OrderBy(t => t));
                LPick.acMoveInAll.Execute();
                LEditor.Ok();
            };
            Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown += LShown;
            try
            {
                var LSelect = Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelectBill");
                // Update refreshes the action's Enabled state so that the next assert checks
                // availability on the new bill.
                LSelect.Update();
                Assert.True(LSelect.Enabled);
                LSelect.Execute();
            }
            finally
            {
                Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown -= LShown;
            }
            // Bill JC-9530 of the other contract must be absent from the offer.
            Assert.Equal("JC-9510,JC-9520", LOffered);
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            Restart();
            // Each picked bill gets one link row on the settlement bill.
            Assert.Equal("9510;9520", Rows("JX_ZLJSD_JCCDJ", "ZLJCDID", r => Equals(r.Get("BillID"), LBillRow.ID)));
            // Each picked bill's machine row becomes a fee row keyed by its row ID: 9512 with 800
            // and 9522 with 300.
            Assert.Equal("9512/800;9522/300", Rows("JX_ZLJSD_JCCFMX", "JCDMXID,JSJE", r => Equals(r.Get("ZLJSDID"), LBillRow.ID)));
            // After saving, the DJ headers 9511 and 9521 of the picked bills have JSBZ set to
            // True. The header 9531 of the unpicked bill has no value, which shows as "".
            Assert.Equal("9511/True;9521/True;9531/", Rows("DJ", "DJID,JSBZ", r => (int)r.Get("DJID") > 9500 && (int)r.Get("DJID") < 9540));
        }

        /// <summary>Runs the page action named AAction of the first page of module AModuleCode with a row of its own; returns
        /// the price platform it opened (its rows as "name:price:type") and closes it.</summary>
        private static string PricePlatformOf(string AModuleCode, string AAction)
        {
            // The first grid page of the module is used. A new bill and a new detail row on that
            // page are needed before the action is tested for Enabled.
            GEPSBillFrame LFrame = Open(AModuleCode);
            GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First();
            LFrame.NewBill();
            LPage.acAdd.Execute();
            var LAction = Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == AAction);
            LAction.Update();
            Assert.True(LAction.Enabled);
            LAction.Execute();
            // The form the action opened is taken to be the last entry in Application.OpenForms.
            System.Windows.Forms.Form LForm = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last();
            // Single fails unless the opened form holds exactly one web module frame directly.
            var LPlatform = LForm.Controls.OfType<Braletor.GEPS.Business.Modules.GEPSWebModuleFrame>().Single();
            IGSPTable LRows = LPlatform.BizModel.TableByName("JGPT", "");
            // The result begins with the platform's module code. The rows are sorted so that
            // duplicate names, such as two prices of one machine, compare in a fixed order.
            string LResult = LPlatform.ModuleCode + " " + string.Join(";", Enumerable.Range(0, LRows.RecordCount)
                .Select(i => LRows[i].GetAsString("MC") + ":" + LRows[i].GetAsFloat("DJ") + ":" + LRows[i].GetAsInteger("JGLX")).OrderBy(t => t));
            // The platform form is closed before the frame is disposed, so that no form opened by
            // this helper stays open.
            LForm.Close();
            LFrame.Dispose();
            return LResult;
        }

        [Fact]
        public void PricePagesOpenThePricePlatforms()
        {
            // Two receipt prices of materials and two rental prices of machines of the lease contracts.
            ChangeList LData = new ChangeList();
            // Row 9403 has no price set. The expected list shows prices only for the two priced
            // materials.
            LData.Table("CL_RKD_MX").Inserts.AddRange(new[] { new ServerRow { { "RKDMXID", 9401 }, { "CLID", 21 }, { "DJ", 4200.0 } },
                new ServerRow { { "RKDMXID", 9402 }, { "CLID", 23 }, { "DJ", 520.0 } }, new ServerRow { { "RKDMXID", 9403 }, { "CLID", 22 } } });
            // Both rental prices are for the same machine 73, so the platform lists that machine
            // twice.
            LData.Table("JX_ZLHT_MX").Inserts.AddRange(new[] { new ServerRow { { "ZLHTMXID", 9411 }, { "JXID", 73 }, { "ZLDJ", 1500.0 } },
                new ServerRow { { "ZLHTMXID", 9412 }, { "JXID", 73 }, { "ZLDJ", 1450.0 } } });
            GEPSServiceAgent.Server.Save(LData);
            // Material prices come back with type 0 from the material platform, and machine prices
            // with type 1 from the machine platform.
            Assert.Equal("MODULE.CLJGPT 普通硅酸盐水泥:520:0;螺纹钢:4200:0", PricePlatformOf("MODULE.CLCGJH", "acBrowseJGPT"));
            Assert.Equal("MODULE.JXJGPT 汽车起重机:1450:1;汽车起重机:1500:1", PricePlatformOf("MODULE.JXGZSQ", "acCKJGPT"));
        }

        [Fact]
        public void PriceGuideAnalysisListsItsPrices()
        {
            // FBJGZD 历史价格分析 (its ZDJFXModuleCode) opens the query page of the guide's prices, each with its entry and kind.
            ChangeList LData = new ChangeList();
            // One guide entry with code P01 and two price rows of kinds 1 and 2.
            LData.Table("FB_JGZD").Inserts.Add(new ServerRow { { "FBJGID", 9431 }, { "BM", "P01" }, { "MC", "砌体" } });
            LData.Table("FB_JGZD_JGMX").Inserts.AddRange(new[] { new ServerRow { { "JGMXID", 9432 }, { "FBJGID", 9431 }, { "MC", "人工" }, { "DJ", 150.0 }, { "LX", 1 } },
                new ServerRow { { "JGMXID", 9433 }, { "FBJGID", 9431 }, { "MC", "砂浆" }, { "DJ", 90.0 }, { "LX", 2 } } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (Braletor.GEPS.Business.Modules.FBJGZD.GEPSFBJGZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBJGZD", new GEPSModuleContext(3));
            // The analysis handler is called directly with a null sender, as if the action had
            // fired.
            LFrame.acAnalizeExecute(null, EventArgs.Empty);
            System.Windows.Forms.Form LForm = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last();
            IGSPTable LRows = LForm.Controls.OfType<Braletor.GEPS.Business.Modules.GEPSWebModuleFrame>().Single().BizModel.TableByName("ZDJFX", "");
            // Each row is written as code, entry name, price name, price and kind text. The
            // expected strings show the text used for kinds 1 and 2.
            Assert.Equal("P01 砌体 人工 150 可调价;P01 砌体 砂浆 90 固定价", string.Join(";", Enumerable.Range(0, LRows.RecordCount).Select(i => string.Join(" ",
                new[] { "BM", "XMMC", "MC", "DJ", "JGLX" }.Select(f => LRows[i].GetAsString(f)))).OrderBy(t => t)));
            LForm.Close();
            LFrame.Dispose();
        }

        /// <summary>The captions of every grid in AFrame, by grid name ("name:caption|caption").</summary>
        private static string[] GridTitles(System.Windows.Forms.Control AFrame)
        {
            // The lambda is assigned null first so that the next line's body can call itself
            // recursively.
            Func<System.Windows.Forms.Control, System.Collections.Generic.IEnumerable<System.Windows.Forms.Control>> LAll = null;
            // Returns every descendant control, depth first, with each control listed before its
            // children.
            LAll = c => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            // ReBind builds each grid's columns before they are read. Row 0 is read as the caption
            // row, and each grid is keyed by its PersistentValue.
            return LAll(AFrame).OfType<Braletor.GSP.WinForm.Grids.GSPDBGrid>().Select(g => { g.ReBind(false, false); return g; })
                .Select(g => g.PersistentValue + ":" + string.Join("|", Enumerable.Range(0, g.ColCount).Select(c => g.GetCellValue(c, 0)))).OrderBy(t => t).ToArray();
        }

        [Fact]
        public void RosterAndPriceGuideGridsShowTheirColumns()
        {
            // The roster's list and pages and the price guide's pages name their columns; two price rows of an entry are kept by name.
            GEPSFrame LRoster = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMZYGRMC", new GEPSModuleContext(3));
            // Four grids are expected in the roster, each with its captions in column order. The
            // list is sorted by grid name.
            Assert.Equal(new[] { "JCC.GSF:进场日期|出场日期|备注", "YFGZ.GSF:工资项目|金额", "ZS.GSF:证书编号|证书名称|发证机关|执业证书|发证日期|有效日期|备注",
                "ZYGR.GSF:编号|姓名|性别|身份证号|工种|年龄|籍贯|劳动合同号|健康状况|备注" }, GridTitles(LRoster));
            LRoster.Dispose();
            var LGuide = (Braletor.GEPS.Business.Modules.FBJGZD.GEPSFBJGZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBJGZD", new GEPSModuleContext(3));
            Assert.Equal(new[] { "GDJ.GSF:名称|单位|数量|单价", "JGZD.GSF:编码|名称|单位", "KTJ.GSF:名称|单位|数量|单价", "XMMX.GSF:项目编码|项目名称|单位" }, GridTitles(LGuide));
            // acNew adds a guide entry. Its record is then taken as the first of GetFBJGRecords.
            LGuide.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNew").Execute();
            IGSPRecord LEntry = LGuide.GetFBJGRecords()[0];
            LEntry.SetAsString("MC", "钢筋绑扎");
            // Reads a private instance field of the frame by name through reflection. GetField
            // returns null for a missing name, and the GetValue call then throws.
            Func<string, GEPSModuleGridDetailFrame> LPage = n => (GEPSModuleGridDetailFrame)LGuide.GetType()
                .GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LGuide);
            GEPSModuleGridDetailFrame LItems = LPage("XMMXDetailFrame"), LPrices = LPage("KTJDetailFrame");
            LItems.acAdd.Execute();
            LItems.dsModuleDetail.CurrentRecord.SetAsString("MC", "一层");
            // Both names are two characters long, so each price row gets a DJ of 2 × 10 = 20.
            foreach (string LName in new[] { "人工", "机械" })
            {
                LPrices.acAdd.Execute();
                LPrices.dsModuleDetail.CurrentRecord.SetAsString("MC", LName);
                LPrices.dsModuleDetail.CurrentRecord.SetAsFloat("DJ", LName.Length * 10);
            }
            LGuide.LogCommand();
            Assert.True(LGuide.Save(null), FMessages);
            LGuide.Dispose();

            Restart();
            // The fresh Data folder holds no other guide entries, so the one saved entry is the
            // whole table.
            Assert.Equal("钢筋绑扎", Rows("FB_JGZD", "MC"));
            Assert.Equal("一层", Rows("FB_JGZD_XMMX", "MC", r => Equals(r.Get("FBJGID"), LEntry.ID)));
            // Both price rows were added on the KTJ page and are saved with LX 1, kept apart by
            // name.
            Assert.Equal("1/人工;1/机械", Rows("FB_JGZD_JGMX", "LX,MC", r => Equals(r.Get("FBJGID"), LEntry.ID)));
            // The item-price table is read unfiltered and holds two rows, each priced 20.
            Assert.Equal("20;20", Rows("FB_JGZD_XMJGMX", "DJ"));
        }

        [Fact]
        public void ScheduleTaskNamedByABillStays()
        {
            // A plan with two tasks; an issue bill names the first (RWID). Deleting both is refused with src's message.
            GEPSBillFrame LFrame = Open("MODULE.JDJH");
            // Single fails unless the schedule module has exactly one detail frame. Active is
            // called on it before the bill is created.
            var LPage = (Braletor.GEPS.Business.Modules.JD.GEPSJDDetailFrame)LFrame.DetailFrames.Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            int[] LTasks = new int[2];
            // Two tasks are added, and their IDs are kept so that the issue bill can reference the
            // first and the checks can find both.
            foreach (int i in new[] { 0, 1 })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", new[] { "基础施工", "主体施工" }[i]);
                LTasks[i] = LPage.dsBillDetail.CurrentRecord.ID;
            }
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();
            ChangeList LRows = new ChangeList();
            // The issue bill is seeded only after the save, because it needs the first task's ID.
            LRows.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9201 }, { "DJBH", "CK-001" }, { "ModuleCode", "MODULE.CLCKD" }, { "BZJGID", 3 } });
            LRows.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 9202 }, { "DJID", 9201 }, { "RWID", LTasks[0] } });
            GEPSServiceAgent.Server.Save(LRows);

            Restart();
            LFrame = Open("MODULE.JDJH");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
            LPage = (Braletor.GEPS.Business.Modules.JD.GEPSJDDetailFrame)LFrame.DetailFrames.Single();
            LPage.Active();
            // Both tasks are deleted in the frame's business model, and the deletion is then
            // saved.
            foreach (int LTask in LTasks)
                LFrame.BizModel.TableByName("JD_RW").FindByID(LTask).Delete();
            LFrame.LogCommand();
            // The refusal may come back as an exception or as a message box, so the exception
            // message and FMessages are searched together.
            Exception LError = Record.Exception(() => LFrame.Save(null));
            Assert.Contains("任务\"", (LError == null ? "" : LError.Message) + FMessages);
            Assert.Contains("基础施工\"被出库单引用,单据编号CK-001", (LError == null ? "" : LError.Message) + FMessages);
            LFrame.Dispose();

            // The save was refused: both tasks stay; the second alone deletes.
            Restart();
            // The (int?) cast lets rows whose BillID is null compare as not equal instead of
            // throwing.
            Assert.Equal(LTasks[0] + "/基础施工;" + LTasks[1] + "/主体施工", Rows("JD_RW", "RWID,MC", r => (int?)r.Get("BillID") == LBillID));
            LFrame = Open("MODULE.JDJH");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
            LFrame.DetailFrames.Single().Active();
            // Only the task that the issue bill does not reference is deleted this time, and this
            // save is expected to succeed.
            LFrame.BizModel.TableByName("JD_RW").FindByID(LTasks[1]).Delete();
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            Restart();
            Assert.Equal(LTasks[0] + "/基础施工", Rows("JD_RW", "RWID,MC", r => (int?)r.Get("BillID") == LBillID));
        }

        [Fact]
        public void IssueLineDeletedTakesItsStockRows()
        {
            // A saved issue bill with two lines, each with a stock row (CL_ZKMX.MXID); 删除材料 on the first one.
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First();
            int LBillID = LFrame.NewBill().ID;
            int[] LLines = new int[2];
            for (int i = 0; i < 2; i++)
            {
                LPage.acAdd.Execute();
                // The lines get materials 21 and 22 with quantities 5 and 4.
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21 + i);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("CKSL", 5 - i);
                LLines[i] = LPage.dsBillDetail.CurrentRecord.ID;
            }
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();
            ChangeList LRows = new ChangeList();
            // Each stock row points to one issue line through MXID. The line IDs exist only after
            // the save above.
            LRows.Table("CL_ZKMX").Inserts.AddRange(new[] { new ServerRow { { "ZKMXID", 9101 }, { "MXID", LLines[0] } }, new ServerRow { { "ZKMXID", 9102 }, { "MXID", LLines[1] } } });
            GEPSServiceAgent.Server.Save(LRows);

            Restart();
            LFrame = Open("MODULE.CLCKD");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First();
            // Makes the first line current so that the delete action removes it.
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_CKD_MX").FindByID(LLines[0]);
            // Update refreshes the action's Enabled state before it runs.
            LPage.acDelete.Update();
            LPage.acDelete.Execute();
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();

            Restart();
            // Only the second line remains, with material 22 and quantity 4.
            Assert.Equal(LLines[1] + "/22/4", Rows("CL_CKD_MX", "CKDMXID,CLID,CKSL", r => (int?)r.Get("BillID") == LBillID));
            // The first line's stock row 9101 went with it. 9102 still points to the second line.
            Assert.Equal("9102/" + LLines[1], Rows("CL_ZKMX", "ZKMXID,MXID"));
        }

        [Fact]
        public void ProcessRecordsDeleteUnlessAVolumeTookTheirRows()
        {
            // Two process records (一号楼, 二号楼), each making its unit's four volumes; 一号楼's volume takes a catalogue row of its record.
            GEPSBillFrame LFrame = Open("MODULE.GCZLJL");
            int[] LBills = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // Each record is saved on its own, for units 1 and 2. After both saves the volumes
                // table is expected to hold four rows for each unit.
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("DWGCID", i + 1);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), FMessages);
                LBills[i] = LBill.ID;
            }
            LFrame.Dispose();
            ChangeList LRows = new ChangeList();
            LRows.Table("JG_ZLDJ_MX").Inserts.Add(new ServerRow { { "ZLDJMXID", 9001 }, { "BillID", LBills[0] }, { "LX", 1 } });
            // The catalogue row sits in a volume of unit 1, found among the saved volumes. Through
            // ZLDJMXID 9001 it points to a detail row of the first record.
            LRows.Table("JG_ZLZJ_ML").Inserts.Add(new ServerRow { { "ZLZJMLID", 9002 }, { "ZLDJMXID", 9001 }, { "ZLTM", "开工报告" },
                { "BillID", GEPSServiceAgent.Server.LoadTable("JG_ZLZJ").Rows.First(r => (int?)r.Get("DWGCID") == 1).Get("ZLZJID") } });
            GEPSServiceAgent.Server.Save(LRows);

            Restart();
            LFrame = Open("MODULE.GCZLJL");
            // Both records are selected and deleted in one call.
            LFrame.ggBillList.SelectAll();
            LFrame.Delete();
            // The refusal names the unit whose volume holds the catalogue row.
            Assert.Contains("单位工程[一号楼]对应的竣工资料组卷已存在", FMessages);
            LFrame.Dispose();

            Restart();
            // The first record stays and the second is gone.
            Assert.Equal(LBills[0] + "/1", Rows("GCZLJL", "GCZLJLID,DWGCID"));
            // Only unit 1's four volumes, of types 1 to 4, remain. Unit 2's volumes went with its
            // record.
            Assert.Equal("1/1;1/2;1/3;1/4", Rows("JG_ZLZJ", "DWGCID,ZLLX"));
        }
    }
}
