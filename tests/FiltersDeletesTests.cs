/*
 * Drives real module frames end to end against the server, in the "Server" test collection and
 * through the OwnServerTests base, whose Restart the tests call. Data is seeded with a ChangeList
 * saved through GEPSServiceAgent.Server.Save. Modules are opened with GEPSModuleUtils.OpenModule
 * and driven through their filter grids, bill lists, detail pages and actions. Stored counts rows
 * on the server, and WithPeriod answers the period dialog shown while NewBill runs in the fund
 * plan module. Most tests save, dispose the frame, call Restart and then check again, either in a
 * reopened module or with Stored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.CLCG;
using Braletor.GEPS.Business.Modules.ZJSZJH;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The query filters' organisation rows and the ledger filter's warehouse row by name; deleting the only bill of a
    /// list and a fund plan; pages whose rows are not the user's to add.</summary>
    [Collection("Server")]
    public class FiltersDeletesTests : OwnServerTests
    {
        /// <summary>
        /// Loads ATable from the server into a new, empty GSPMemModel and counts its rows. AFilter
        /// limits the count, and null counts all rows.
        /// </summary>
        private static int Stored(string ATable, string AFilter = null)
        {
            return GEPSServiceAgent.LoadTable(new GSPMemModel(), ATable, AFilter, null).RecordCount;
        }

        /// <summary>Answers the period dialogs with AYear/AMonth while AAction runs.</summary>
        private static void WithPeriod(int AYear, int AMonth, Action AAction)
        {
            // Runs on each Application.Idle. Every open GEPSSelectCycleForm receives the year and
            // month and is closed with OK. ToList copies the open forms first, because closing a
            // form changes Application.OpenForms.
            EventHandler LAnswer = (s, e) =>
            {
                foreach (GEPSSelectCycleForm LForm in Application.OpenForms.OfType<GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = AYear;
                    LForm.Month = AMonth;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            // A modal dialog runs its own message loop, so Idle fires while the dialog waits and
            // the handler can answer it.
            Application.Idle += LAnswer;
            try
            {
                AAction();
            }
            finally
            {
                // Unhooked in finally even if AAction throws, so dialogs opened later are not
                // answered with this period.
                Application.Idle -= LAnswer;
            }
        }

        [Fact]
        public void FilterOrganisationRowPicksTheOrganisationByName()
        {
            // ZYGRFBQK: a worker on site under a labour contract of 示范项目 (3, below 第一分公司), another under one of
            // 集团公司 (1). The filter's 机构 row lists the organisations by name (项目 the projects); 第一分公司 picked
            // there, 查询 shows the first worker only.
            ChangeList LData = new ChangeList();
            LData.Table("HZDW").Inserts.Add(new ServerRow { { "HZDWID", 9501 }, { "MC", "甲劳务公司" } });
            LData.Table("HT").Inserts.AddRange(new[] { new ServerRow { { "HTID", 9502 }, { "BZJGID", 3 }, { "YFID", 9501 } }, new ServerRow { { "HTID", 9503 }, { "BZJGID", 1 }, { "YFID", 9501 } } });
            LData.Table("FB_HT").Inserts.AddRange(new[] { new ServerRow { { "FBHTID", 9504 }, { "HTID", 9502 } }, new ServerRow { { "FBHTID", 9505 }, { "HTID", 9503 } } });
            LData.Table("RY").Inserts.AddRange(new[] { new ServerRow { { "RYID", 9506 }, { "GZID", 231 } }, new ServerRow { { "RYID", 9507 }, { "GZID", 232 } } });
            LData.Table("FB_ZYRY").Inserts.AddRange(new[] { new ServerRow { { "ZYRYID", 9508 }, { "FBHTID", 9504 }, { "RYID", 9506 } }, new ServerRow { { "ZYRYID", 9509 }, { "FBHTID", 9505 }, { "RYID", 9507 } } });
            // Contracts 9502 (organisation 3) and 9503 (organisation 1) each carry one worker,
            // 9506 and 9507, through their FB_HT rows.
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSQueryFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZYGRFBQK", new GEPSModuleContext(1));
            GEPSRecordGrid LGrid = ((GEPSFilterRecordGridDetailFrame)LFrame.FilterFrames.Single()).FilterRecordGrid;
            // Finds a filter row by its caption in column 0. Single fails the test if a caption is
            // missing or repeated.
            Func<string, int> LRow = c => Enumerable.Range(0, LGrid.RowCount).Single(r => LGrid.GetCellText(0, r) == c);
            Assert.Contains("示范项目", LGrid.GetDropDownItems(1, LRow("项目")).Select(i => i.Key));
            var LOrgs = LGrid.GetDropDownItems(1, LRow("机构"));
            // The drop-down keys are names, not IDs. 示范项目部 is removed before comparing, so the
            // test does not depend on it, while the order of the other three does.
            Assert.Equal(new[] { "集团公司", "第一分公司", "示范项目" }, LOrgs.Select(i => i.Key).Where(n => n != "示范项目部"));
            // SetCellText returns whether the typed text was accepted.
            Assert.True(LGrid.SetCellText(1, LRow("机构"), "第一分公司"));
            Assert.Equal("第一分公司", LGrid.GetCellText(1, LRow("机构")));
            LFrame.OnFilter();
            IGSPTable LRows = LFrame.ResultFrames.OfType<GEPSQueryDetailFrame>().Single().smData.TableByName("QueryResult", "");
            // Only worker 9506, on the organisation-3 contract, is expected. Each result row is
            // joined as GZ:RS:DWMC:XMMC.
            Assert.Equal(new[] { "木工:1:甲劳务公司:示范项目" }, Enumerable.Range(0, LRows.RecordCount)
                .Select(i => string.Join(":", new[] { "GZ", "RS", "DWMC", "XMMC" }.Select(f => LRows[i].GetAsString(f)))));
        }

        [Fact]
        public void LedgerFilterWarehouseRowPicksTheWarehouseByName()
        {
            // CLSJZ (材料三级帐, src's GEPSWZTZFrame): the filter's 库房 row (KFID, Filter.GSP) lists the warehouses by name; a
            // number that names none is refused, a name typed picks its warehouse.
            ChangeList LData = new ChangeList();
            LData.Table("CL_KFZD").Inserts.Add(new ServerRow { { "KFID", 9601 }, { "BM", "02" }, { "MC", "二号库" } });
            GEPSServiceAgent.Server.Save(LData);
            using (var LFrame = (GEPSQueryFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLSJZ", new GEPSModuleContext(3)))
            {
                var LFilter = (GEPSFilterRecordGridDetailFrame)LFrame.FilterFrames.Single();
                GEPSRecordGrid LGrid = LFilter.FilterRecordGrid;
                // Row 0, column 1 is the warehouse value. Its list shows names, with the seeded
                // 二号库 after 项目仓库.
                Assert.Equal(new[] { "项目仓库", "二号库" }, LGrid.GetDropDownItems(1, 0).Select(i => i.Key));
                // A number that matches no warehouse name is refused. A valid name is accepted and
                // stores its ID 9601 in the filter record's KFID.
                Assert.False(LGrid.SetCellText(1, 0, "987654"));
                Assert.True(LGrid.SetCellText(1, 0, "二号库"));
                Assert.Equal(9601, LFilter.FilterRecord.GetAsInteger("KFID"));
            }
        }

        [Fact]
        public void DeletingTheOnlyBillOfTheListDeletesIt()
        {
            // JXSZD (设备进场): one bill saved, the module opened again, 删除: the list is empty, also after a restart.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXSZD", new GEPSModuleContext(3));
            // The bill is created and saved, then the frame is disposed and the server restarted,
            // so the reopened list holds exactly that one bill.
            LFrame.NewBill();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXSZD", new GEPSModuleContext(3));
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            // Deleting the list's only bill must empty the list. After another restart, neither
            // its JX_SZD row nor its DJ row with DJLX 'JXSZD' may be stored.
            LFrame.Delete();
            Assert.Empty(LFrame.dsBillList.RowNodes);
            LFrame.Dispose();
            Restart();
            Assert.Equal(0, Stored("JX_SZD"));
            Assert.Equal(0, Stored("DJ", "DJLX = 'JXSZD'"));
        }

        [Fact]
        public void DeletingAFundPlanKeepsThePaymentTypesAndTheOtherPlan()
        {
            // Two plans (November, December), each with a payee on 材料费; 删除 of December's: November's plan and its
            // payee stay, and so do the six payment types, also after a restart.
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            // The loop makes plans for 2026/11 and 2026/12. Each one gets payee 51 through
            // DoHandleSelectedGYS on the first GEPSZJSZJHFGFDetailFrame and is saved.
            foreach (int LMonth in new[] { 11, 12 })
            {
                WithPeriod(2026, LMonth, () => LFrame.NewBill());
                IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
                LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(51));
                GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First().DoHandleSelectedGYS(LPayees, null);
                Assert.True(LFrame.Save(null));
            }
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            // Selects the December plan by filtering the list table on YF = 12; Single requires
            // exactly one such plan.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.CreateRecordList("YF = 12").Cast<IGSPRecord>().Single();
            LFrame.Delete();
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            LFrame.Dispose();
            Restart();
            // Only November's plan remains, with its one payee line, and FGFZFMXBT still holds its
            // six rows.
            Assert.Equal(new[] { 11 }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "ZJ_SZJH", null, null).CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("YF")));
            Assert.Equal(1, Stored("ZJ_SZJH_FGFZFMX"));
            Assert.Equal(6, Stored("FGFZFMXBT"));
        }
        [Fact]
        public void PickedPayeesShowUnderTheirPaymentType()
        {
            // ZJSZJH 分供方明细 of 2027/1: 甲钢铁 and 乙建材 (材料费), 丙劳务 (人工费) picked, 100.5, 68 and 7 typed, saved; after a
            // restart each shows under its type's row, the type summing them.
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            WithPeriod(2027, 1, () => LFrame.NewBill());
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            // Payees 51, 52 and 55 are picked together in a single DoHandleSelectedGYS call.
            foreach (int LID in new[] { 51, 52, 55 })
                LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(LID));
            GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First().DoHandleSelectedGYS(LPayees, null);
            IGSPTable LLines = LFrame.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "");
            // Each payee's line is located by GYSID and given its planned amount JHJE. LogCommand
            // comes after these direct field edits and before Save, as in the other tests that set
            // fields themselves.
            foreach (var LAmount in new[] { Tuple.Create(51, 100.5), Tuple.Create(52, 68.0), Tuple.Create(55, 7.0) })
                LLines.Locate("GYSID", LAmount.Item1).SetAsFloat("JHJE", LAmount.Item2);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            GEPSZJSZJHFGFDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First();
            // Level 0 rows are FGFZFMXBT payment types, showing ZFLX and their total JHFK. Level 1
            // rows are payee lines, showing the supplier name via ~GYSID and JHJE. 材料费 totals
            // 100.5 + 68 = 168.5, 人工费 totals 7, and every other type shows 0.
            Assert.Equal("0 材料费 168.5;1 甲钢铁贸易公司 100.5;1 乙建材公司 68;0 机械使用费 0;0 人工费 7;1 丙劳务公司 7;0 专业分包费 0;0 其他费用 0;0 其他单位 0",
                string.Join(";", LPage.dsBillDetail.RowNodes.Select(n => n.Level + " " + (n.RecordIntf.Table.Name == "FGFZFMXBT" ? n.RecordIntf.GetAsString("ZFLX") + " " +
                n.RecordIntf.GetAsFloat("JHFK") : n.RecordIntf.GetMasterRecord("~GYSID").GetAsString("MC") + " " + n.RecordIntf.GetAsFloat("JHJE")))));
            LFrame.Dispose();
        }

        [Fact]
        public void PickedPayeesContractShowsUnderItAndStaysAsStored()
        {
            // ZJSZJH 分供方明细: 乙建材公司 picked, its contract HtQa (1000, a supplement of 200) shows under it with 1200; the
            // plan saved, the contract keeps its name and amount.
            ChangeList LChanges = new ChangeList();
            // Contract 900020 (1000) has a child 900021 (200) linked through HTPID. The page shows
            // them as one contract line of 1200, but the stored contract must stay at 1000.
            LChanges.Table("HT").Inserts.AddRange(new[] { new ServerRow { { "HTID", 900020 }, { "YFID", 52 }, { "BZJGID", 3 }, { "HTJE", 1000.0 }, { "MC", "HtQa" } },
                new ServerRow { { "HTID", 900021 }, { "HTPID", 900020 }, { "YFID", 52 }, { "BZJGID", 3 }, { "HTJE", 200.0 } } });
            GEPSServiceAgent.Server.Save(LChanges);
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            WithPeriod(2027, 1, () => LFrame.NewBill());
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(52));
            GEPSZJSZJHFGFDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First();
            LPage.DoHandleSelectedGYS(LPayees, null);
            // Level 1 is the payee, with its name via ~GYSID. Level 2 is its contract, with its
            // name via ~HTID and its HTJE.
            Assert.Equal("1 乙建材公司;2 HtQa 1200", string.Join(";", LPage.dsBillDetail.RowNodes.Where(n => n.Level > 0).Select(n => n.Level + " " + (n.Level == 1
                ? n.RecordIntf.GetMasterRecord("~GYSID").GetAsString("MC") : n.RecordIntf.GetMasterRecord("~HTID").GetAsString("MC") + " " + n.RecordIntf.GetAsFloat("HTJE")))));
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            IGSPRecord LStored = GEPSServiceAgent.LoadTable(new GSPMemModel(), "HT", null, null).FindByID(900020);
            Assert.Equal("HtQa 1000", LStored.GetAsString("MC") + " " + LStored.GetAsFloat("HTJE"));
        }

        [Fact]
        public void PickedPayeesDeletedContractIsLeftOut()
        {
            // LWFBHT: LW-1 and LW-2 of 丙劳务公司 saved, LW-2 deleted; ZJSZJH 分供方明细: 丙劳务公司 picked, LW-1 alone shows under it.
            GEPSBillFrame LHT = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBHT", new GEPSModuleContext(3));
            foreach (string LName in new[] { "LW-1", "LW-2" })
            {
                // NewBill returns a record whose ~HTID master is the contract. Its name and payee
                // 55 are set, and LogCommand is called before saving.
                IGSPRecord LContract = LHT.NewBill().GetMasterRecord("~HTID");
                LContract.SetAsString("MC", LName);
                LContract.SetAsInteger("YFID", 55);
                LHT.LogCommand();
                Assert.True(LHT.Save(null));
            }
            // After the loop the bill in the frame is the last one saved, LW-2, so this Delete
            // removes it.
            LHT.Delete();
            LHT.Dispose();
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            WithPeriod(2027, 1, () => LFrame.NewBill());
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(55));
            GEPSZJSZJHFGFDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First();
            LPage.DoHandleSelectedGYS(LPayees, null);
            Assert.Equal("丙劳务公司;LW-1", string.Join(";", LPage.dsBillDetail.RowNodes.Where(n => n.Level > 0).Select(n => n.Level == 1
                ? n.RecordIntf.GetMasterRecord("~GYSID").GetAsString("MC") : n.RecordIntf.GetMasterRecord("~HTID").GetAsString("MC"))));
            LFrame.Dispose();
        }

        [Fact]
        public void PaymentTypesAndSummariesGetNoAddOrDelete()
        {
            // ZJSZJH: a plan of November with a payee on 材料费 (分供方明细), saved. After a restart 支付汇总 lists the six
            // payment types (system rows) without 增加/删除; its own 删除 of the payee deletes the payee's line. CLCGJH's
            // 类别汇总 (a client-only summary) has none either, its 材料明细 keeps its own.
            Func<GEPSBillGridDetailFrame, string[]> LButtons = p => p.tbxDetail.CommandLinks.Cast<C1.Win.C1Command.C1CommandLink>().Select(l => l.Command.Text).ToArray();
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            WithPeriod(2026, 11, () => LFrame.NewBill());
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(51));
            GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First().DoHandleSelectedGYS(LPayees, null);
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            GEPSZJSZJHZFMXDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSZJSZJHZFMXDetailFrame>().Single();
            LPage.Active();
            Assert.Empty(LButtons(LPage));
            Assert.Equal(6, LPage.dsBillDetail.RowNodes.Count);
            // Takes the payment type of the saved payee line and makes that type's row current
            // before acDeleteFGF runs.
            int LType = LFrame.BizModel.TableByName("ZJ_SZJH_FGFZFMX").GetRecords(0).GetAsInteger("ZJZFLXID");
            LPage.dsBillDetail.CurrentRecord = LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf).Single(r => r.GetAsInteger("ZJZFLXID") == LType);
            Braletor.GSP.WinForm.Actions.Action LDelete = LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acDeleteFGF");
            // Update is called before Enabled is read, so the check reflects the current row. The
            // delete must be allowed even though the toolbar shows no commands.
            LDelete.Update();
            Assert.True(LDelete.Enabled);
            LDelete.ConfirmMsg = null; // confirmed
            LDelete.Execute();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            // The payee line is gone from storage, while the six payment types remain.
            Assert.Equal(0, Stored("ZJ_SZJH_FGFZFMX"));
            Assert.Equal(6, Stored("FGFZFMXBT"));
            GEPSBillFrame LPlan = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCGJH", new GEPSModuleContext(3));
            // CLCGJH's summary page has no toolbar commands, while its material lines page keeps
            // 增加材料.
            Assert.Empty(LButtons(LPlan.DetailFrames.OfType<GEPSCLCGJH_CLLBHZDetailFrame>().Single()));
            Assert.Contains("增加材料", LButtons(LPlan.DetailFrames.OfType<GEPSCLCGJH_CLMXDetailFrame>().Single()));
            LPlan.Dispose();
        }

        [Fact]
        public void NeedPlanSummaryIsShownAndNeverSaved()
        {
            // CLXYJH: 螺纹钢 10 and 圆钢 30 saved; showing 材料汇总 (even with a row added there) leaves the bill unchanged
            // and stores no summary rows; after starting again it sums them.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLXYJH", new GEPSModuleContext(3));
            // The new bill's ID is kept so that the same bill can be selected after the restart.
            int LID = LFrame.NewBill().ID;
            var LLines = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料明细");
            // Each pair is a material ID and its quantity BZSL: 21 with 10 and 22 with 30.
            foreach (int[] LRow in new[] { new[] { 21, 10 }, new[] { 22, 30 } })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow[0]);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", LRow[1]);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料汇总");
            ((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料汇总")).acAdd.Execute(); // a row there, as the driver adds one
            // Showing 材料汇总 and adding a row there must leave the bill unchanged, so the next Save
            // has nothing of the summary to store.
            Assert.False(LFrame.HasDataChanged());
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLXYJH", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料汇总");
            Assert.False(LFrame.HasDataChanged());
            // One summary row is expected, 钢材 with 10 + 30 = 40, so both materials are summed
            // under one category.
            Assert.Equal(new[] { "钢材 40" }, LFrame.BizModel.TableByName("CLLB_LBHZ", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + r.GetAsFloat("BZSL")));
            LFrame.Dispose();
            // Neither summary table may have stored rows.
            Assert.Equal(0, Stored("CL_LBHZ") + Stored("CLLB_LBHZ"));
        }
    }
}
