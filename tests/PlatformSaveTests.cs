/*
 * xUnit tests that drive module screens against a LocalServer whose data lives in a temp folder
 * for each test instance. Each test saves through a screen or writes rows directly with
 * ChangeList, then calls Restart and reads the stored tables back. Restart connects a fresh
 * LocalServer over the same data folder and signs in again, so later reads see only what was
 * saved. Every message box title is appended to FMessages and answered Yes. WithDialogs answers
 * modal forms from Application.Idle so that calls which show dialogs can return.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Saves that rest on the platform: a bill's delete with its lines, a mirror page's copy of the bill, the
    /// summary cost-subject links; each through the src screen that makes them, read back after a restart.</summary>
    [Collection("Server")]
    public class PlatformSaveTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each test's data apart; Dispose deletes the whole folder.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-save-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Collected titles serve as assert failure messages and are searched by the delete test.
        /// </summary>
        private string FMessages = "";

        public PlatformSaveTests()
        {
            Restart();
            // Answering Yes lets confirmations and save questions go ahead without a user.
            MsgBox.Hook = (c, t, b, i) => { FMessages += t + ";"; return DialogResult.Yes; };
        }

        public void Dispose()
        {
            // Disconnects before the data folder is deleted below.
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            // Config comes from the build output, and Data sits under FRoot, so a restart keeps
            // what was saved.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : class
        {
            // The module opens with no owner, in the context of organisation AOrgID, which
            // defaults to 3.
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>Runs AAction, answering the modal forms it shows (a new bill's period, AMonth of 2026 when given) with OK.</summary>
        private static T WithDialogs<T>(Func<T> AAction, int AMonth = 0)
        {
            // Idle fires while a modal dialog's message loop waits, and setting DialogResult
            // closes that form. ToList copies OpenForms first because closing a form changes that
            // collection.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The period is set only when a month is given, and the year is always 2026.
                    if (AMonth > 0 && LForm is Braletor.GEPS.Data.GEPSSelectCycleForm)
                    {
                        ((Braletor.GEPS.Data.GEPSSelectCycleForm)LForm).Year = 2026;
                        ((Braletor.GEPS.Data.GEPSSelectCycleForm)LForm).Month = AMonth;
                    }
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LIdle;
            try
            {
                return AAction();
            }
            finally
            {
                // Unhooking in finally keeps later dialogs, including those of other tests, from
                // being answered here.
                Application.Idle -= LIdle;
            }
        }

        private static int Count(string ATable, string AFilter)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            // Each count uses a fresh model and returns the number of rows in ATable that match
            // AFilter.
            return GEPSServiceAgent.LoadTable(LModel, ATable, AFilter, null).RecordCount;
        }

        /// <summary>JDJH 删除 of two saved plans of two tasks each, a task of the first named by an issue bill: src's
        /// page refuses the first (its message), which stays listed and stored with both tasks; the second goes with its tasks.</summary>
        [Fact]
        public void PlanDeletesWithItsTasksUnlessOneIsNamed()
        {
            // Plan p owns LTasks[2p] and LTasks[2p+1], so plan 0 has T0 and T1, and plan 1 has T2
            // and T3.
            int[] LPlans = new int[2], LTasks = new int[4];
            for (int p = 0; p < 2; p++)
            {
                GEPSBillFrame LPlan = Open<GEPSBillFrame>("MODULE.JDJH");
                var LPage = (Braletor.GEPS.Business.Modules.JD.GEPSJDDetailFrame)LPlan.DetailFrames.Single();
                LPage.Active();
                LPlans[p] = LPlan.NewBill().ID;
                for (int i = 2 * p; i < 2 * p + 2; i++)
                {
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "T" + i);
                    LTasks[i] = LPage.dsBillDetail.CurrentRecord.ID;
                }
                Assert.True(LPlan.Save(null), FMessages);
                LPlan.Dispose();
            }
            ChangeList LRows = new ChangeList();
            LRows.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9201 }, { "DJBH", "CK-001" }, { "ModuleCode", "MODULE.CLCKD" }, { "BZJGID", 3 } });
            // The issue bill CK-001 names LTasks[1] (T1), which belongs to plan 0, so only that
            // plan's delete should be refused.
            LRows.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 9202 }, { "DJID", 9201 }, { "RWID", LTasks[1] } });
            GEPSServiceAgent.Server.Save(LRows);
            foreach (int LPlan in LPlans)
            {
                // Restarting before each delete makes the screen load the stored rows, not those
                // still held in memory.
                Restart();
                GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JDJH");
                LFrame.DetailFrames.Single().Active();
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LPlan);
                // Any exception the delete throws is captured so that its message joins FMessages
                // for the check below.
                Exception LError = Record.Exception(() => LFrame.Delete());
                FMessages += LError == null ? "" : LError.Message;
                // the refused delete is taken back on the screen too
                Assert.Equal(LPlan == LPlans[0] ? 2 : 1, LFrame.dsBillList.RowNodes.Count);
                LFrame.Dispose();
            }
            Restart();
            Assert.Contains("T1\"被出库单引用,单据编号CK-001", FMessages);
            // "1 2 0 0" means plan 0 and both of its tasks remain, while plan 1 and its tasks are
            // gone.
            Assert.Equal("1 2 0 0", string.Join(" ", Count("JD_JH", "ID = " + LPlans[0]), Count("JD_RW", "BillID = " + LPlans[0]),
                Count("JD_JH", "ID = " + LPlans[1]), Count("JD_RW", "BillID = " + LPlans[1])));
        }

        [Fact]
        public void ProductionPlanDeletesWithItsRows()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JDSCJH");
            IGSPRecord LBill = WithDialogs(() => LFrame.NewBill());
            Assert.True(LFrame.Save(null), FMessages);
            // Counts the detail rows that the new bill saved, so the final check can show how many
            // were there.
            int LRows = Count("SC_JDSCJH_MX", "BillID = " + LBill.ID);
            LFrame.Dispose();
            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.JDSCJH");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBill.ID);
            LFrame.Delete();
            LFrame.Dispose();
            Restart();
            Assert.Equal(0, Count("SC_JDSCJH", "JDSCJHID = " + LBill.ID));
            // LRows stands on both sides, so this asserts only that no detail rows remain; the
            // prefix shows the earlier count if it fails.
            Assert.Equal("0 " + LRows, Count("SC_JDSCJH_MX", "BillID = " + LBill.ID) + " " + LRows);
        }
    
        /// <summary>ZJSZJH as the branch: 收支汇总细表 自动汇总, then 收支汇总 shown and its 自动汇总 on the same plan: that
        /// page works on the rows the first added, so the plan keeps one summary row per organisation (the project's
        /// December plan: payees 1000 and 300).</summary>
        [Fact]
        public void FundPlanSummaryPageReadsTheOtherPagesRows()
        {
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9611 }, { "DJLX", "ZJSZJH" }, { "BZJGID", 3 } });
            // The project's (org 3) plan for December 2026 has two payee rows, 1000 and 300, which
            // total 1300.
            LData.Table("ZJ_SZJH").Inserts.Add(new ServerRow { { "SZJHID", 9610 }, { "DJID", 9611 }, { "BZJGID", 3 }, { "NF", 2026 }, { "YF", 12 } });
            LData.Table("ZJ_SZJH_FGFZFMX").Inserts.AddRange(new[] { new ServerRow { { "SZJHFGFZFMXID", 9612 }, { "SZJHID", 9610 }, { "BillID", 9610 }, { "BTID", 1 }, { "JHJE", 1000.0 } },
                new ServerRow { { "SZJHFGFZFMXID", 9613 }, { "SZJHID", 9610 }, { "BillID", 9610 }, { "BTID", 2 }, { "JHJE", 300.0 } } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZJSZJH", 2);
            int LPlan = WithDialogs(() => LFrame.NewBill(), 12).ID;
            foreach (string LCaption in new[] { "收支汇总细表", "收支汇总" })
            {
                // Tabs are chosen by caption; the detail page is the first control on the selected
                // tab.
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(t => t.Text == LCaption);
                Control LPage = LFrame.pcBillDetail.SelectedTabPage.Controls[0];
                Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "自动汇总").Execute();
            }
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();
            Restart();
            // One row per organisation is expected: the branch with 0 and the project with 1300.
            // Sorting the strings gives a stable order.
            Assert.Equal("2:0 3:1300", string.Join(" ", GEPSServiceAgent.Server.LoadTable("ZJ_SZJH_SZHZ").Rows.Where(r => Equals(r.Get("SZJHID"), LPlan))
                .Select(r => r.Get("ZZJGID") + ":" + r.Get("JHZCJE")).OrderBy(t => t)));
        }
    
        /// <summary>DJCBKMGJ's summary (DJCBKMGJHZ) as the project: a subject set on a material's row reaches the items the
        /// screen lists (this month's issue bills of the project), not those of a bill of the branch or of last year.</summary>
        [Fact]
        public void SummaryCostSubjectLinkReachesOnlyTheListedItems()
        {
            double LToday = DateTime.Today.ToOADate();
            ChangeList LBills = new ChangeList();
            // Bills 9701 to 9704 belong to orgs 3, 3, 2 and 3. The fourth is dated 400 days back,
            // so only the first two should be listed.
            int[] LOrgs = { 3, 3, 2, 3 };
            for (int i = 0; i < 4; i++)
            {
                LBills.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9701 + i }, { "DJLX", "CLCKD" }, { "BZJGID", LOrgs[i] }, { "BZRQ", i == 3 ? LToday - 400 : LToday } });
                LBills.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 9711 + i }, { "DJID", 9701 + i } });
                LBills.Table("CL_CKD_MX").Inserts.Add(new ServerRow { { "CKDMXID", 9721 + i }, { "CKDID", 9711 + i }, { "CLID", 21 }, { "CKSL", 2.0 } });
            }
            GEPSServiceAgent.Server.Save(LBills);
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.DJCBKMGJ");
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            // LAll is declared as null first so that the lambda can call itself while it walks
            // every nested control.
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            IGSPRecord LRow = LAll(LFrame).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJHZFrame>().Single()
                .BizModel.TableByName("DJCBKMGJHZ", "").CreateRecordList("").Cast<IGSPRecord>().Single();
            // The single summary row for material 21 adds up the two listed issue rows, 2 + 2 = 4.
            Assert.Equal(4, LRow.GetAsFloat("CKSL"));
            LRow.SetAsInteger("CBKMID", 62);
            Assert.True(LFrame.Save(null), FMessages);
            LFrame.Dispose();
            Restart();
            // Ordered by ID, rows 9721 and 9722 get subject 62. Row 9723 (the branch's) and row
            // 9724 (last year's) keep 0.
            Assert.Equal("62 62 0 0", string.Join(" ", GEPSServiceAgent.LoadTable(GSPEngine.Instance().CreateModel(), "CL_CKD_MX", "CKDMXID >= 9721", null)
                .Records.Cast<IGSPRecord>().OrderBy(r => r.ID).Select(r => r.GetAsInteger("CBKMID"))));
        }
    }
}
