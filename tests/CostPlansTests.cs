/*
 * Drives the cost, budget, production-plan and fund-plan modules end to end against a LocalServer
 * whose Config and Data folders sit in a temporary folder of their own for each instance. The
 * constructor copies the shipped Config tree, adds seed rows (an extra organisation, two
 * contracts, November ledgers and a cost ledger that carried a receipt), and connects through
 * Restart. Restart connects again to the same folders, so a fact can prove that a value was stored
 * and did not just stay in an open frame. Facts open modules with GEPSModuleUtils.OpenModule,
 * answer modal dialogs from Application.Idle or GEPSEditor.FormShown, and collect MsgBox text
 * through MsgBox.Hook. Dispose puts the shared static hooks and connection back and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GEPS.Business.Modules.YS;
using Braletor.GEPS.Business.Modules.HazardRectification;
using Braletor.GEPS.Business.Modules.SRFTD;
using Braletor.GEPS.Business.Modules.ZJSZJH;
using Braletor.GEPS.Business.Modules.JYJH;
using Braletor.GEPS.Business.Modules.JGZLZJ;
using Braletor.GEPS.Business.Filters;
using Braletor.GEPS.Business.Modules.GSCBZBFX;
using Braletor.GEPS.Business.Modules.YS.BZ.CS;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Cost, budgets and plans: the production plans and statistics, the cost-subject links and the ledgers.</summary>
    [Collection("Server")]
    public class CostPlansTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each fact, so each fact gets its own copy of the
        /// configuration and an empty Data folder. The Server collection keeps these facts from
        /// running in parallel with each other, which matters because GEPSServiceAgent, MsgBox.Hook
        /// and FrameworkAuthorization are static and shared.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-costplans-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The seed is edited and saved into the copied Config folder before Restart connects the
        /// LocalServer to it, so the connection starts from the edited file.
        /// </summary>
        public CostPlansTests()
        {
            // The program's config with a department in the seeded project and plans
            // gathering every project.
            string LConfig = Path.Combine(FRoot, "Config");
            Directory.CreateDirectory(LConfig);
            // This copies only the files directly in Config. The Module subfolders are copied one
            // level deep by the next loop, and nothing below that level is copied.
            foreach (string LFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config")))
                File.Copy(LFile, Path.Combine(LConfig, Path.GetFileName(LFile)));
            foreach (string LDir in Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Module")))
            {
                string LTarget = Path.Combine(LConfig, "Module", Path.GetFileName(LDir));
                // The target subfolder is created before its files are copied, because File.Copy
                // does not create missing folders.
                Directory.CreateDirectory(LTarget);
                foreach (string LFile in Directory.GetFiles(LDir))
                    File.Copy(LFile, Path.Combine(LTarget, Path.GetFileName(LFile)));
            }
            XDocument LSeed = XDocument.Load(Path.Combine(LConfig, "Seed.xml"));
            // JHTJHZFS is set as an attribute of the first SystemOption element. Element returns
            // null when the seed has no such element, and the call then throws a
            // NullReferenceException.
            LSeed.Root.Element("SystemOption").SetAttributeValue("JHTJHZFS", "2");
            // Organisation 4, named 项目部, has OrgPID 3. The business-plan fact opens modules at
            // context 4 and expects 项目部 to be offered under organisation 3, so it depends on this
            // row.
            LSeed.Root.Add(XElement.Parse("<Org OrgID='4' OrgPID='3' Code='01010101' Name='项目部' Type='5' _LevelCode='001001001001' Visible='1'/>"));
            // Both contracts belong to organisation 3. Contract 51 is the one the cost analysis
            // offers in its contract filter, and the only one that accounting objects (HSDX 55)
            // and the actual-cost line point to.
            LSeed.Root.Add(XElement.Parse("<HT HTID='51' DJLX='SGHT' MC='一号楼施工合同' BZJGID='3'/>"), XElement.Parse("<HT HTID='52' DJLX='QTZCHT' MC='租赁合同' BZJGID='3'/>"));
            // November's income budget ledger with two lines.
            LSeed.Root.Add(XElement.Parse("<DJ DJID='71' ModuleCode='MODULE.SRYSHSTZ' DJLX='SRYSHSTZ' BZJGID='3'/>"), XElement.Parse("<CB_HSTZ CBHSTZID='70' DJID='71' NF='2026' YF='11'/>"),
                XElement.Parse("<R_CB_HSTZ_DTMX DTMXID='72' BillID='70' CBKMID='61' JE='500' BZSL='2' JLDW='项'/>"),
                XElement.Parse("<R_CB_HSTZ_DTMX DTMXID='73' BillID='70' CBKMID='62' JE='300' BZSL='1' JLDW='项'/>"));
            // Ledger lines of November: the income budget's (project 1) on the contracts 51 and 52, an actual cost ledger's
            // of the branch (no project) on contract 51.
            LSeed.Root.Add(XElement.Parse("<CB_HSDX HSDXID='55' HTID='51'/>"), XElement.Parse("<CB_HSDX HSDXID='56' HTID='52'/>"),
                XElement.Parse("<CB_HSTZ_MX HSTZMXID='57' BillID='70' CBKMID='61' HSDXID='55' JE='500'/>"),
                XElement.Parse("<CB_HSTZ_MX HSTZMXID='58' BillID='70' CBKMID='62' HSDXID='56' JE='300'/>"),
                XElement.Parse("<DJ DJID='66' ModuleCode='MODULE.SJHSTZ' DJLX='SJHSTZ' BZJGID='2'/>"), XElement.Parse("<CB_HSTZ CBHSTZID='67' DJID='66' NF='2026' YF='11'/>"),
                XElement.Parse("<CB_HSTZ_MX HSTZMXID='68' BillID='67' CBKMID='61' HSDXID='55' JE='1000'/>"));
            // A cost ledger (CBZID 80, September) that carried a receipt of November.
            LSeed.Root.Add(XElement.Parse("<DJ DJID='81' ModuleCode='MODULE.CBZ' BZJGID='3'/>"), XElement.Parse("<CB_CBZ CBZID='80' DJID='81' NF='2026' YF='9'/>"),
                XElement.Parse("<DJ DJID='82' DJBH='RK-001' ModuleCode='MODULE.CLRK' BZJGID='3' CBZJZBZ='1' BZRQ='46331'/>"), XElement.Parse("<DJJZMX DJJZMXID='83' DJID='82' JZDJID='81'/>"));
            // Surcharge 90 is seeded at organisation 1. The subject-link fact opens it at
            // organisation 3 and expects the saved link row to carry BZJGID 3.
            LSeed.Root.Add(XElement.Parse("<CL_SHFJFZD SHFJFID='90' BM='01' MC='泵送费' BZJGID='1'/>"));
            LSeed.Save(Path.Combine(LConfig, "Seed.xml"));
            // Restart is both the first connection and the later reconnection, so every fact
            // starts from exactly the state written above.
            Restart();
        }

        /// <summary>
        /// Signs in again before connecting the agent to no server, and clears MsgBox.Hook so the
        /// next fact starts without this fact's handler. The folder is deleted last, after nothing
        /// is connected to it.
        /// </summary>
        public void Dispose()
        {
            FrameworkAuthorization.SignIn();
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// Creates a new LocalServer over the same Config and Data folders and signs in again.
        /// Facts dispose their frames before calling Restart and reopen modules afterwards, so the
        /// values they check come back from the Data folder.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>The group's annual plan module with a new plan of 2027 (the year dialog answered).</summary>
        private static GEPSNDSCJHFrame NewAnnualPlan()
        {
            // The annual plan is opened at organisation 1. The cast throws if that module code
            // opens a frame of another type.
            GEPSNDSCJHFrame LFrame = (GEPSNDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.NDSCJH", new GEPSModuleContext(1));
            // NewBill shows the year dialog modally and waits, so the answer has to come from
            // inside that dialog's message loop. Application.Idle fires there once the queued
            // messages have been handled.
            EventHandler LAnswer = (s, e) =>
            {
                // ToList takes a copy, because setting DialogResult on a modal form closes it and
                // would change Application.OpenForms during the loop.
                foreach (GEPSSelectYearForm LForm in Application.OpenForms.OfType<GEPSSelectYearForm>().ToList())
                {
                    LForm.Year = 2027;
                    // Setting DialogResult ends the form's ShowDialog with OK, and NewBill then
                    // goes on with the year 2027.
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LAnswer;
            try
            {
                LFrame.NewBill();
            }
            finally
            {
                // The handler is removed in finally, so a NewBill that throws does not leave
                // behind a handler that would answer the dialogs of later facts.
                Application.Idle -= LAnswer;
            }
            return LFrame;
        }

        /// <summary>The group's annual plan: New (year asked) takes every unit work with its area and gives each
        /// organisation up the tree the sum of the areas below it; quarter amounts typed on the unit works are summed
        /// into the organisations (GEPSSCTJZQStrategy); an amount typed on an organisation goes in ten-thousands to its
        /// row and its parent's (GEPSJTNDSCJHStrategy); all is there after a restart.</summary>
        [Fact]
        public void AnnualPlanSumsUnitWorksIntoOrganisations()
        {
            string LMessages = "";
            // Each message text is appended with a ";" and answered OK. When Save is refused, the
            // collected text becomes the assertion message and shows what the module said.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSNDSCJHFrame LFrame = NewAnnualPlan();
            // The bill ID is kept so that the row filters below count only this plan's rows of the
            // shared tables.
            int LBillID = LFrame.CurrentBill.ID;
            Assert.Equal(2027, LFrame.CurrentBill.DataRecord.GetAsInteger("NF"));
            IGSPTable LMX = LFrame.BizModel.TableByName("SC_NDSCJH_MX", ""), LJG = LFrame.BizModel.TableByName("SC_NDSCJH_JGMX", "");
            // Formats each organisation row as JGID:area:JE1 in JGID order. It reads the table
            // again on every call, so it shows the effect of the edits made between calls.
            Func<string> LJGRows = () => string.Join(" ", LJG.CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>()
                .OrderBy(r => r.GetAsInteger("JGID")).Select(r => r.GetAsInteger("JGID") + ":" + r.GetAsFloat("JZMJ") + ":" + r.GetAsFloat("JE1")));
            // Unit work 1 has 100 m2 and unit work 2 has 250 m2. Each organisation row then holds
            // their sum, 100 + 250 = 350.
            Assert.Equal(new[] { "1:100", "2:250" }, LMX.CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("DWGCID") + ":" + r.GetAsFloat("JZMJ")).OrderBy(t => t));
            Assert.Equal("1:350:0 2:350:0 3:350:0 5:350:0", LJGRows());

            LMX.Locate("BillID;DWGCID", new object[] { LBillID, 1 }).SetAsFloat("SRJE1", 30);
            LMX.Locate("BillID;DWGCID", new object[] { LBillID, 2 }).SetAsFloat("SRJE1", 20);
            // The quarter amounts 30 and 20 typed on the two unit works show up as 30 + 20 = 50 on
            // all four organisation rows at once, before any save.
            Assert.Equal("1:350:50 2:350:50 3:350:50 5:350:50", LJGRows());
            LFrame.BizModel.TableByName("OrgShow", "").Locate("OrgID", 3).SetAsFloat("JE1", 1.5);
            // Typing 1.5 on organisation 3's OrgShow row gives 1.5 × 10000 = 15000 on rows 3 and
            // 5. Rows 1 and 2 keep the 50 summed from the unit works.
            Assert.Equal("1:350:50 2:350:50 3:350:15000 5:350:15000", LJGRows());
            Assert.True(LFrame.Save(null), LMessages);
            // The frame is disposed before Restart, so the module opened next reads its rows from
            // the restarted server.
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSNDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.NDSCJH", new GEPSModuleContext(1));
            LJG = LFrame.BizModel.TableByName("SC_NDSCJH_JGMX", "");
            // After the restart the same four rows come back with the 50s and the 15000s. Both the
            // summed amounts and the amount typed on the organisation were stored.
            Assert.Equal("1:350:50 2:350:50 3:350:15000 5:350:15000", LJGRows());
            LFrame.Dispose();
        }

        /// <summary>The group's annual plan: 一季度产值 typed on 示范项目's row of the plan's grid goes to its organisation row and
        /// its parent's (GEPSJTNDSCJHStrategy); after a restart the organisation rows show their stored area and amounts.</summary>
        [Fact]
        public void AnnualPlanOrganisationRowsShowTheirAmountsAfterRestart()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSNDSCJHFrame LFrame = NewAnnualPlan();
            // Returns the grid and the grid row of an organisation's OrgShow record. ExpandAll(-1)
            // first opens every level of the tree, so that row is in the grid when FindRow looks
            // for it.
            Func<GEPSNDSCJHFrame, int, int, Tuple<Braletor.GEPS.Controls.GEPSGrid, int>> LCell = (AFrame, AOrgID, ACol) =>
            {
                Braletor.GEPS.Controls.GEPSGrid LGrid = GEPSDetailFrame.FramesOf(AFrame).OfType<GEPSSCJHTJDetailFrame>().Single().BillDetailGrid;
                LGrid.ExpandAll(-1);
                return Tuple.Create(LGrid, LGrid.FindRow(AFrame.BizModel.TableByName("OrgShow", "").Locate("OrgID", AOrgID)));
            };
            var LProject = LCell(LFrame, 3, 2);
            // FieldOf takes a data-row index, so DataRowOffset is taken off the grid row that
            // FindRow returned. The 1.5 goes into column 2 of organisation 3's row.
            LProject.Item1.FieldOf(2, LProject.Item2 - LProject.Item1.DataRowOffset).AsFloat = 1.5;
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null), LMessages);
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSNDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.NDSCJH", new GEPSModuleContext(1));
            try
            {
                // In the reopened frame, columns 0, 1 and 2 of organisations 3 and 5 are read: the
                // name, the area 350 and the 1.5 typed before the restart, the same on both rows.
                Assert.Equal(new[] { "示范项目 350 1.5", "示范项目部 350 1.5" }, new[] { 3, 5 }.Select(o => LCell(LFrame, o, 0))
                    .Select(c => string.Join(" ", new[] { 0, 1, 2 }.Select(k => c.Item1.GetCellValue(k, c.Item2)))));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        /// <summary>The monthly plan's organisation rows show their rows of the bill (SC_YDSCJH_JGMX): area and planned output.</summary>
        [Fact]
        public void MonthPlanOrganisationRowsShowTheirTotals()
        {
            // The using block disposes the frame even when an assertion fails.
            using (GEPSYDSCJHFrame LPlan = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", new GEPSModuleContext(3)))
            {
                // WithPeriod answers the month dialog with 2026/5. Nothing is saved, so the sums
                // below come from the open bill alone.
                WithPeriod(2026, 5, () => LPlan.NewBill());
                LPlan.BizModel.TableByName("SC_YDSCJH_MX", "").Locate("DWGCID", 1).SetAsFloat("SRJE", 30);
                Braletor.GEPS.Controls.GEPSGrid LGrid = GEPSDetailFrame.FramesOf(LPlan).OfType<GEPSSCJHTJDetailFrame>().Single().BillDetailGrid;
                LGrid.ExpandAll(-1);
                // Columns 0, 1 and 4 of organisations 3 and 2 are read: the name, 100 + 250 = 350
                // m2, and the 30 typed on unit work 1.
                Assert.Equal(new[] { "示范项目 350 30", "第一分公司 350 30" }, new[] { 3, 2 }.Select(o => LGrid.FindRow(LPlan.BizModel.TableByName("OrgShow", "").Locate("OrgID", o)))
                    .Select(r => string.Join(" ", new[] { 0, 1, 4 }.Select(k => LGrid.GetCellValue(k, r)))));
            }
        }

        /// <summary>The project's monthly plan: a unit work's status typed in its grid needs its stage (本月部位, picked from
        /// the stages), and the check names the fields; the month's statistics then take the unit work the plan gave a status.</summary>
        [Fact]
        public void MonthlyPlanStageLetsTheStatisticsTakeTheUnitWork()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSYDSCJHFrame LPlan = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", new GEPSModuleContext(3));
            WithPeriod(2026, 5, () => LPlan.NewBill());
            Braletor.GEPS.Controls.GEPSGrid LGrid = GEPSDetailFrame.FramesOf(LPlan).OfType<GEPSSCJHTJDetailFrame>().Single().BillDetailGrid;
            LGrid.ExpandAll(-1);
            int LRow = LGrid.FindRow(LPlan.BizModel.TableByName("SC_YDSCJH_MX", "").Locate("DWGCID", 1)) - LGrid.DataRowOffset;
            // Status 3 in column 2, with no status in the month before, is refused on Save. The
            // message names unit work 一号楼 and the statuses allowed.
            LGrid.FieldOf(2, LRow).AsInteger = 3;
            LPlan.LogCommand();
            Assert.False(LPlan.Save(null));
            Assert.Equal("单位工程'一号楼'中:上月状态为空,本月状态应为新开/空！;", LMessages);
            LGrid.FieldOf(2, LRow).AsInteger = 1;
            // Status 1 with stage 871 in column 3 passes the check, and the plan saves.
            LGrid.FieldOf(3, LRow).AsInteger = 871;
            LPlan.LogCommand();
            Assert.True(LPlan.Save(null), LMessages);
            // The plan is saved and disposed before the statistics open, so the statistics of
            // 2026/5 see the saved plan.
            LPlan.Dispose();
            using (GEPSYDSCTJFrame LStat = (GEPSYDSCTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCTJ", new GEPSModuleContext(3)))
            {
                WithPeriod(2026, 5, () => LStat.NewBill());
                // CreateRecordList("") returns every row of the table. The single DWGCID 1 means
                // the new statistics took only the unit work that the plan gave a status.
                Assert.Equal(new[] { 1 }, LStat.BizModel.TableByName("SC_YDSCTJ_MX", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("DWGCID")));
            }
        }

        /// <summary>The project's monthly statistics made on its screen and reported (上报) are what the branch's
        /// 汇总下级上报数据 takes: the unit work with its output and its stage.</summary>
        [Fact]
        public void BranchSummaryTakesTheProjectsReportedStatistics()
        {
            // The helper returns the branch's new statistics unsaved. This fact only reads the
            // rows and disposes the frame.
            using (GEPSYDSCTJFrame LFrame = BranchSummaryOfReportedStatistics())
            {
                // Each row is read as DWGCID:output:stage. The expected 1:440:871 is the project's
                // reported output together with the stage that NewStatistics gives every row.
                Assert.Equal(new[] { "1:440:871" }, LFrame.BizModel.TableByName("SC_YDSCTJ_MX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID)
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("DWGCID") + ":" + r.GetAsFloat("SRZXWCCZ") + ":" + r.GetAsInteger("BYMBWGCID")));
            }
        }

        /// <summary>The branch's statistics made of the project's reported ones (汇总下级上报数据) and saved leave the
        /// comparison (GEPSCZJHSJDBFX) at the branch with the project's output once, not again for the branch's copy.</summary>
        [Fact]
        public void ComparisonCountsTheProjectsOutputOnceBesideTheBranchsSummary()
        {
            using (GEPSYDSCTJFrame LFrame = BranchSummaryOfReportedStatistics())
            {
                LFrame.LogCommand();
                // The branch saves its summary here, and the comparison still has to show the
                // project's 440 just once.
                Assert.True(LFrame.Save(null));
            }
            // The comparison is opened at organisation 2. Its single row 3:5:440 is organisation
            // 3, month 5, output 440, with no second row for the branch's copy.
            using (GEPSModuleFrame LCompare = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSCZJHSJDBFX", new GEPSModuleContext(2)))
                Assert.Equal(new[] { "3:5:440" }, LCompare.BizModel.TableByName("QueryResult", "").CreateRecordList("").Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("OrgID") + ":" + r.GetAsInteger("YF") + ":" + r.GetAsFloat("SJCZ")));
        }

        /// <summary>The project's monthly statistics reported (上报) are in the branch's list after a restart, beside the branch's
        /// own: the module's model is a named query, which loads the report rows (ReportFlowTrack) too.</summary>
        [Fact]
        public void ReportedStatisticsReachTheBranchsList()
        {
            // Every question is answered Yes, so reporting goes through without stopping at a
            // confirmation.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            GEPSYDSCTJFrame LFrame = NewStatistics(2026, 5, 440);
            int LID = LFrame.CurrentBill.ID;
            // Update refreshes the action's state before Execute, and the facts do this for each
            // action they run.
            LFrame.acReportNext.Update();
            LFrame.acReportNext.Execute();
            LFrame.Dispose();
            // The branch's own statistics of the same month are made at organisation 2 and
            // disposed at once.
            NewStatistics(2026, 5, 10, 2).Dispose();
            Restart();
            // Each bill-list node's ~DJID master record gives the bill's organisation. After
            // ordering, 2 and 3 are expected once each: the branch's own bill and the project's
            // reported one.
            using (LFrame = (GEPSYDSCTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCTJ", new GEPSModuleContext(2)))
                Assert.Equal(new[] { "2", "3" }, Enumerable.Range(0, LFrame.dsBillList.RowNodes.Count)
                    .Select(i => LFrame.dsBillList.RowNodes[i].RecordIntf.GetMasterRecord("~DJID").GetAsString("BZJGID")).OrderBy(o => o));
        }

        /// <summary>The branch hands the project's reported monthly plan back (退回): the plan's check runs on the save, the plan
        /// leaves the branch's list and, after a restart, is the project's to change again.</summary>
        [Fact]
        public void BranchHandsTheProjectsReportedPlanBack()
        {
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            int LID;
            using (GEPSYDSCJHFrame LPlan = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", new GEPSModuleContext(3)))
            {
                WithPeriod(2026, 5, () => LPlan.NewBill());
                LPlan.LogCommand();
                // The plan is saved first, and its ID is kept so the branch can find it and the
                // project can reopen it.
                Assert.True(LPlan.Save(null));
                LID = LPlan.CurrentBill.ID;
                LPlan.acReportNext.Update();
                LPlan.acReportNext.Execute();
            }
            using (GEPSYDSCJHFrame LBranch = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", new GEPSModuleContext(2)))
            {
                // The branch makes the reported plan current by its ID before acReject runs, so
                // the rejection applies to that bill.
                LBranch.LocateBillRecord(LBranch.tblBillList.TableIntf.FindByID(LID));
                LBranch.acReject.Update();
                LBranch.acReject.Execute();
                Assert.Equal(0, LBranch.dsBillList.RowNodes.Count);
            }
            Restart();
            using (GEPSYDSCJHFrame LPlan = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", new GEPSModuleContext(3)))
            {
                // After the restart the project's frame opens on the handed-back plan, and
                // CanModify is true again.
                Assert.Equal(LID, LPlan.CurrentBill.ID);
                Assert.True(LPlan.CanModify());
            }
        }

        /// <summary>A new monthly plan's unit works take 上月状态/上月部位 from the statistics of the month before only
        /// (MODULE.SC.COMMON.PrevTJData, the period src computes): December's statistics give January's plan, not November's;
        /// the project's own, not the branch's copy of the unit work 停工 at 装饰装修.</summary>
        [Fact]
        public void MonthPlanTakesLastMonthsStatusFromThatMonthsStatistics()
        {
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            // The project's December statistics come first. The branch then makes its own of
            // December and changes its copy of unit work 1 to status 4 at stage 873, so a plan
            // that read the branch would show those values.
            NewStatistics(2026, 12, 10).Dispose();
            using (GEPSYDSCTJFrame LBranch = NewStatistics(2026, 12, 10, 2))
            {
                IGSPRecord LCopy = LBranch.BizModel.TableByName("SC_YDSCTJ_MX", "").Locate("BillID;DWGCID", new object[] { LBranch.CurrentBill.ID, 1 });
                LCopy.SetAsInteger("BYMGCZT", 4);
                LCopy.SetAsInteger("BYMBWGCID", 873);
                LBranch.LogCommand();
                Assert.True(LBranch.Save(null));
            }
            // November's plan has no October statistics, so both fields stay empty and the row
            // reads ":". January 2027 takes December 2026 across the year boundary and reads
            // 3:871: the project's stage 871, not the branch's 873.
            foreach (int LMonth in new[] { 11, 1 })
                using (GEPSYDSCJHFrame LPlan = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", new GEPSModuleContext(3)))
                {
                    WithPeriod(LMonth == 1 ? 2027 : 2026, LMonth, () => LPlan.NewBill());
                    IGSPRecord LRow = LPlan.BizModel.TableByName("SC_YDSCJH_MX", "").Locate("DWGCID", 1);
                    Assert.Equal(LMonth == 1 ? "3:871" : ":", LRow.GetAsString("SYMGCZT") + ":" + LRow.GetAsString("SYMBWGCID"));
                }
        }

        /// <summary>The project's quarterly plan takes 上季末状态 (在施) from December's statistics: the check names the fields;
        /// the months' statuses and 本季末部位 typed in its grid, the plan saves.</summary>
        [Fact]
        public void QuarterPlanTakesTheMonthsStatusesAndStage()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // December statistics of 2026 give unit work 1 the status that the quarter plan's
            // check takes as the end of the last quarter.
            NewStatistics(2026, 12, 10).Dispose();
            using (GEPSJDSCJHFrame LPlan = (GEPSJDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JDSCJH", new GEPSModuleContext(3)))
            {
                // Month 1 gives quarter 1 through WithPeriod's (AMonth + 2) / 3.
                WithPeriod(2027, 1, () => LPlan.NewBill());
                Braletor.GEPS.Controls.GEPSGrid LGrid = GEPSDetailFrame.FramesOf(LPlan).OfType<GEPSSCJHTJDetailFrame>().Single().BillDetailGrid;
                LGrid.ExpandAll(-1);
                int LRow = LGrid.FindRow(LPlan.BizModel.TableByName("SC_JDSCJH_MX", "").Locate("DWGCID", 1)) - LGrid.DataRowOffset;
                // Saved untouched, the plan is refused, because the first month's status has to
                // follow on from 在施.
                Assert.False(LPlan.Save(null));
                Assert.Equal("单位工程'一号楼'中:上季末状态为在施,第一月状态应为在施/停工/竣工！;", LMessages);
                foreach (int LCol in new[] { 5, 6, 7 })
                    Assert.True(LGrid.SetCellText(LCol, LRow, "在施")); // by the name the check gives it
                // Column 8 takes the stage 872 as an ID, and the plan then saves.
                LGrid.FieldOf(8, LRow).AsInteger = 872;
                LPlan.LogCommand();
                Assert.True(LPlan.Save(null), LMessages);
            }
        }

        /// <summary>The project's (or organisation AOrgID's) monthly statistics of AYear/AMonth saved with unit work 1 新开 at 基础 and its output.</summary>
        /// <summary>The project's statistics of 440 for 2026/5 reported (上报), and the branch's new statistics of that month made
        /// of them (汇总下级上报数据).</summary>
        private static GEPSYDSCTJFrame BranchSummaryOfReportedStatistics()
        {
            // Reports the project's 440 of 2026/5, then opens the branch's statistics at
            // organisation 2 and makes a new bill of the same month. Running acGenerateHZData
            // fills that bill from the report. The frame is returned open and unsaved, and callers
            // dispose it.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            GEPSYDSCTJFrame LFrame = NewStatistics(2026, 5, 440);
            LFrame.acReportNext.Update();
            LFrame.acReportNext.Execute();
            LFrame.Dispose();
            LFrame = (GEPSYDSCTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCTJ", new GEPSModuleContext(2));
            WithPeriod(2026, 5, () => LFrame.NewBill());
            // The action is found by name among the components the detail frame owns. First throws
            // if no action has that name.
            Braletor.GSP.WinForm.GSPComponent.OwnedBy(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSCJHTJDetailFrames>().Single())
                .OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acGenerateHZData").Execute();
            return LFrame;
        }

        /// <summary>
        /// Adds one row to a new bill of the period: unit work 1, the given output, status 1, stage
        /// 871, and a status date of the 5th of the month. It saves the bill and returns the frame
        /// still open, and callers dispose it.
        /// </summary>
        private static GEPSYDSCTJFrame NewStatistics(int AYear, int AMonth, double AOutput, int AOrgID = 3)
        {
            GEPSYDSCTJFrame LFrame = (GEPSYDSCTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCTJ", new GEPSModuleContext(AOrgID));
            WithPeriod(AYear, AMonth, () => LFrame.NewBill());
            IGSPRecord LRow = LFrame.BizModel.TableByName("SC_YDSCTJ_MX", "").NewRecord();
            // The new row is tied to the current bill through BillID before it is appended to the
            // table.
            LRow.SetAsInteger("BillID", LFrame.CurrentBill.ID);
            LRow.SetAsInteger("DWGCID", 1);
            LRow.SetAsFloat("SRZXWCCZ", AOutput);
            LRow.SetAsInteger("BYMGCZT", 1);
            LRow.SetAsInteger("BYMBWGCID", 871);
            // ToOADate turns the date into the OLE Automation double that the float field stores.
            LRow.SetAsFloat("GCZTRQ", new DateTime(AYear, AMonth, 5).ToOADate());
            LFrame.BizModel.TableByName("SC_YDSCTJ_MX", "").Append(LRow);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            return LFrame;
        }

        /// <summary>Answers the period dialogs with AYear/AMonth while AAction runs.</summary>
        private static void WithPeriod(int AYear, int AMonth, Action AAction)
        {
            // Every year dialog open at idle time gets the year. A cycle dialog also gets the
            // month and a quarter dialog the quarter, so one helper answers yearly, monthly and
            // quarterly periods.
            EventHandler LAnswer = (s, e) =>
            {
                foreach (GEPSSelectYearForm LForm in Application.OpenForms.OfType<GEPSSelectYearForm>().ToList())
                {
                    LForm.Year = AYear;
                    if (LForm is GEPSSelectCycleForm)
                        ((GEPSSelectCycleForm)LForm).Month = AMonth;
                    if (LForm is GEPSSelectQuarterForm)
                        ((GEPSSelectQuarterForm)LForm).Quarter = (AMonth + 2) / 3;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LAnswer;
            try
            {
                AAction();
            }
            finally
            {
                // The handler is removed in finally, so a failing AAction leaves no handler to
                // answer the dialogs of later facts.
                Application.Idle -= LAnswer;
            }
        }

        /// <summary>The amortised ledger: New asks for the period (its settings' edtrSelectCycle) and starts the month's
        /// ledger as the cost ledger does. The ledger by bill category lists the ledger modules and shows the first;
        /// 统一新增 asks for the period (its ZQ row) and makes the month's ledger in each category that has none; one that
        /// has it already is reported (the server refuses a second ledger of the month).</summary>
        [Fact]
        public void AmortisedLedgerAndLedgerByCategory()
        {
            string LMessages = "";
            // YesNo boxes get Yes and any other box gets OK, so ledger creation is confirmed
            // wherever the modules ask.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return b == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK; };
            const string LQuestion = "消耗材料成本账，自有周转材料成本账，租赁周转材料成本账，自有机械成本账，租赁机械成本账，劳务分包成本账，专业分包成本账未生成，确定要建帐么";
            GEPSTXCBZFrame LTX = (GEPSTXCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.TXCBZ", new GEPSModuleContext(3));
            WithPeriod(2026, 10, () => LTX.NewBill());
            // The amortised ledger takes 2026/10 from the cycle dialog that New shows.
            Assert.Equal("2026/10", LTX.CurrentBill.DataRecord.GetAsInteger("NF") + "/" + LTX.CurrentBill.DataRecord.GetAsInteger("YF"));
            Assert.True(LTX.Save(null), LMessages);
            LTX.Dispose();

            GEPSCBZWithLBFrame LFrame = (GEPSCBZWithLBFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZWithLB", new GEPSModuleContext(3));
            IGSPTable LList = LFrame.BizModel.TableByName("ModuleList", "");
            // Twelve ledger module codes are compared after ordering by code.
            Assert.Equal(new[] { "MODULE.AQWSCBZ", "MODULE.CBZ", "MODULE.FYCBZ", "MODULE.LSSSCBZ", "MODULE.LWFBCBZ", "MODULE.TXCBZ", "MODULE.XHCLCBZ", "MODULE.ZLJXCBZ",
                "MODULE.ZLZZCLCBZ", "MODULE.ZYFBCBZ", "MODULE.ZYJXCBZ", "MODULE.ZYZZCLCBZ" }, LList.CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("ModuleCode")).OrderBy(c => c));
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            // LAll walks the control tree depth first, each control before its children. It is
            // declared null first so that the lambda can call itself.
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            Assert.Single(LAll(LFrame).OfType<GEPSCBZFrame>());
            Braletor.GSP.WinForm.Actions.Action LAddAll = Braletor.GSP.WinForm.GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddAll");
            try
            {
                // 统一新增 over three of the categories shown (each makes its ledger; the run stays short)
                GSP.WinForm.GSPComponent.OwnedBy(LFrame).OfType<GSP.WinForm.GSPDataSource>().First(d => d.Name == "dsModuleList").ViewProviders[0].Filter =
                    "ModuleCode in ['MODULE.CBZ', 'MODULE.TXCBZ', 'MODULE.XHCLCBZ']";
                // The filter on dsModuleList limits 统一新增 to three modules. The cycle dialog it
                // shows is answered with 2026/10.
                WithPeriod(2026, 10, () => LAddAll.Execute());
                // the ledger module shown is opened anew: it lists the new ledger of October
                GEPSCBZFrame LShown = LAll(LFrame).OfType<GEPSCBZFrame>().Single();
                Assert.Contains("2026/10", LShown.dsBillList.RowNodes.Select(n => n.RecordIntf.GetAsInteger("NF") + "/" + n.RecordIntf.GetAsInteger("YF")));
            }
            finally
            {
                LFrame.Dispose();
            }
            // the amortised ledger asks (answered Yes) on New and in 统一新增, where the cost-sheet types' ledgers are made after it
            Assert.Equal(LQuestion + ";" + LQuestion + ";成本账:建帐成功\r\n摊销成本账:2026年10月已建帐\r\n消耗材料成本账:建帐成功\r\n;", LMessages);
            // The messages show the amortised ledger's question twice, then one line per module:
            // 成本账 made, 摊销成本账 already made for October by New, 消耗材料成本账 made. A new model loaded
            // with MODULE.CBZ then shows the seeded September ledger and the two October ledgers
            // of CBZ and TXCBZ.
            GSPMemModel LModel = new GSPMemModel();
            GEPSServiceAgent.LoadModel(LModel, null, "MODULE.CBZ", null);
            Assert.Equal(new[] { "MODULE.CBZ 2026/10", "MODULE.CBZ 2026/9", "MODULE.TXCBZ 2026/10" }, LModel.TableByName("CB_CBZ", "").CreateRecordList("~DJID.ModuleCode in ['MODULE.CBZ', 'MODULE.TXCBZ']").Cast<IGSPRecord>()
                .Select(r => r.EvalExpr("~DJID.ModuleCode").AsString + " " + r.GetAsInteger("NF") + "/" + r.GetAsInteger("YF")).OrderBy(t => t));
        }

        /// <summary>
        /// The estimate method is set at organisation 1 in the system options and saved. The income
        /// budget at organisation 3 then shows the page of that method.
        /// </summary>
        [Fact]
        public void EstimateMethodSetInSystemOptionsShowsItsBudgetPage()
        {
            // XTCSSZ 成本测算方式设置 offers the methods in the order of its pages; 材料费 set to 单价数量方式（可选材料字典）, its
            // second, shows that method's page there and is the page SRYS shows for it.
            GEPSFrame LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(1));
            Control LWays = GEPSDetailFrame.FramesOf(LOptions).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_CBBZCSFSDetailFrame>().Single();
            ((GEPSDetailFrame)LWays).Active();
            var LKinds = ((Braletor.GSP.WinForm.Grids.GSPDBGrid)LWays.Controls.Find("ggCBKMLX", true).Single()).DataSource;
            // Record 2 of the subject-type grid is made current, and the method checked below
            // applies to that type.
            LKinds.CurrentRecord = LKinds.CurrentRecord.Table.FindByID(2);
            var LMethod = (Braletor.GSP.WinForm.GSPDBRadioGroup)LWays.Controls.Find("grgCSFS", true).Single();
            // Four methods are offered, and Items[1] is the second of them.
            Assert.Equal(4, LMethod.Items.Count);
            LMethod.Items[1].Checked = true;
            // Checking the radio item switches tcCSFS to tpDJSLCLZDFS at once, before any save.
            Assert.Equal("tpDJSLCLZDFS", ((DevExpress.XtraTab.XtraTabControl)LWays.Controls.Find("tcCSFS", true).Single()).SelectedTabPage.Name);
            LOptions.LogCommand();
            Assert.True(LOptions.Save(null));
            LOptions.Dispose();
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYS", new GEPSModuleContext(3));
            LFrame.NewBill();
            GEPSCSMXDetailFrameEx LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCSMXDetailFrameEx>().Single();
            // Making subject type 2 current on the budget page selects the page of the method
            // saved for that type.
            LPage.dsCBKMLX.CurrentRecord = LPage.tblCBKMLX.TableIntf.FindByID(2);
            Assert.Same(LPage.tpDJSLCLZDFS, LPage.tcFYXMX.SelectedTabPage);
            LFrame.Dispose();
        }

        /// <summary>The income budget's 选择材料类别 (EDITOR.CLLB.CHECKANDSYNC) offers the material categories; those
        /// ticked become budget lines of the page.</summary>
        [Fact]
        public void BudgetPicksMaterialCategories()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYS", new GEPSModuleContext(3));
            LFrame.NewBill();
            GEPSCSMXDetailFrameEx LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCSMXDetailFrameEx>().Single();
            int LOffered = -1;
            // Runs when the editor's form is shown. It counts the rows offered, ticks all of them
            // through the Checked field and confirms with Ok.
            EventHandler LShown = (s, e) =>
            {
                GEPSModuleGridCheckBoxPopupFrame LPopup = (GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame;
                IGSPTable LRows = LPopup.tblData.TableIntf;
                LOffered = LRows.RecordCount;
                for (int i = 0; i < LRows.RecordCount; i++)
                    LRows[i].SetAsBoolean("Checked", true);
                ((GEPSEditor)s).Ok();
            };
            // FormShown is reached through the type name, so it is shared by every editor. The
            // handler is removed in finally so that it answers no editor of another fact.
            GEPSEditor.FormShown += LShown;
            try
            {
                // acSelectCLLB is found among the page's components and run directly. It shows the
                // editor that the FormShown handler answers.
                Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectCLLB").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // Three categories are offered. The assertion below looks only for categories 11 and
            // 12 among the budget lines.
            Assert.Equal(3, LOffered);
            Assert.Equal("", LMessages);
            Assert.Equal(new[] { "11:钢材", "12:水泥" }, LFrame.BizModel.TableByName("YSFYX", "").CreateRecordList("CLLBID in [11, 12]").Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("CLLBID") + ":" + r.GetAsString("MC")).OrderBy(t => t));
            LFrame.Dispose();
        }

        /// <summary>The company cost analysis: its project filter (EDITOR.DW.MULTI) offers the projects and its contract
        /// filter (EDITOR.HT.MULTI) the construction contracts; 查询 by project gives the ledger lines of the picked
        /// project, by contract those of the picked contract, each amount (per m2 of the project) as its ledger's kind. The
        /// project analysis by a contract made on SGHT shows the line booked to that contract's object.</summary>
        [Fact]
        public void CostAnalysisFiltersPickProjectsAndContracts()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            GEPSGSCBZBFXFrame LFrame = (GEPSGSCBZBFXFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GSCBZBFX", new GEPSModuleContext(1));
            try
            {
                string LOffered = "";
                // The project filter and the contract filter each run their acSelectHT action
                // below, and the same handler answers both popups.
                Control[] LFilters = { LAll(LFrame).OfType<GEPSXMFilterDetailFrame>().First(), LAll(LFrame).OfType<GEPSHTFilterDetailFrame>().First() };
                EventHandler LShown = (s, e) =>
                {
                    Business.GEPSSelectPopupFrame LPopup = (Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame;
                    GSP.WinForm.GSPView LRows = LPopup.PopupSelectDetailFrame.DataView;
                    // A row is named by MC where the view has that field and by Name otherwise, so
                    // one handler reads both popups. Each popup adds its sorted names and a ";".
                    LOffered += string.Join(",", Enumerable.Range(0, LRows.RecordCount).Select(i => LRows[i].GetAsString(LRows[i].FindField("MC") != null ? "MC" : "Name")).OrderBy(t => t)) + ";";
                    IGSPRecord LPicked = null;
                    ((GEPSMultiSelectDetailFrame)LPopup.PopupSelectDetailFrame).MoveInRecord(LRows[0], ref LPicked);
                    ((GEPSEditor)s).Ok();
                };
                GEPSEditor.FormShown += LShown;
                try
                {
                    foreach (Control LFilter in LFilters)
                        Braletor.GSP.WinForm.GSPComponent.OwnedBy(LFilter).OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectHT").Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
                Assert.Equal("", LMessages);
                // The project popup offers only 示范项目 and the contract popup only contract 51, not
                // the 租赁合同 of type QTZCHT.
                Assert.Equal("示范项目;一号楼施工合同;", LOffered);
                // each picked list holds the one picked row; the query dimension offers 项目 (1) and 合同 (2)
                Assert.All(LFilters, f => Assert.Single(Braletor.GSP.WinForm.GSPComponent.OwnedBy(f).OfType<Braletor.GSP.WinForm.GSPDataSource>().Single().RowNodes));
                // The query dimension is the radio group bound to CXWD. Its first item has empty
                // text, so 项目 is item 1 and 合同 is item 2.
                var LDimension = LAll(LFrame).OfType<Braletor.GSP.WinForm.GSPDBRadioGroup>().Single(g => g.FieldName == "CXWD");
                Assert.Equal(",项目,合同", string.Join(",", LDimension.Items.Select(i => i.Text)));
                // The organisation-dimension grid lists a single row, 机构.
                Assert.Equal("机构", LAll(LAll(LFrame).OfType<GEPSCBGSCXWDFilterDetailFrame>().Single()).OfType<Braletor.GEPS.Controls.GEPSRecordGrid>().Select(g => string.Join(",", Enumerable.Range(0, g.RowCount).Select(i => g.GetCellText(0, i)))).Single());
                // Checks the dimension item for the column asked, runs OnFilter and reads the
                // visible pivot page's data. Each row becomes name:subject:SRYS:SJCB with both
                // amounts rounded to two places.
                Func<string, string> LQuery = AWay =>
                {
                    LDimension.Items[AWay == "XMMC" ? 1 : 2].Checked = true;
                    LFrame.OnFilter();
                    var LPage = LAll(LFrame).OfType<Braletor.GEPS.ClientFramework.Templates.Module.GEPSQueryPivotGridDetailFrame>().Single(f => f.Visible);
                    return string.Join(" ", LPage.tblData.TableIntf.CreateRecordList("").Cast<IGSPRecord>().Select(r =>
                        r.GetAsString(AWay) + ":" + r.GetAsString("KM1") + ":" + Math.Round(r.GetAsFloat("SRYS"), 2) + ":" + Math.Round(r.GetAsFloat("SJCB"), 2)).OrderBy(t => t));
                };
                // per m2 of the line's project's unit works (350 m2); the branch's line has no project area
                Assert.Equal("示范项目:人工费:0.86:0 示范项目:材料费:1.43:0", LQuery("XMMC"));
                // By project, ledger 70's lines give 500 / 350 = 1.43 and 300 / 350 = 0.86. By
                // contract 51, the 500 line gives 1.43, and the branch's 1000 actual-cost line on
                // the same object gives 0, since its ledger has no project area.
                Assert.Equal("一号楼施工合同:材料费:0:0 一号楼施工合同:材料费:1.43:0", LQuery("HTMC"));
                Assert.Equal("", LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
            // The project cost analysis by a construction contract made on SGHT (its accounting object made on saving) with
            // November's income budget line of 700 booked to that object: that line alone, per m2 of the project's 350 m2.
            IGSPRecord LContract;
            // A new SGHT contract named 二号楼施工 is made at organisation 3. Saving it is expected to
            // make its accounting object, which is found below by HTID.
            using (var LHT = (Braletor.GEPS.Business.Modules.SGHT.GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3)))
            {
                (LContract = LHT.NewBill().GetMasterRecord("~HTID")).SetAsString("MC", "二号楼施工");
                LHT.LogCommand();
                Assert.True(LHT.Save(null));
            }
            ChangeList LLine = new ChangeList();
            LLine.Table("CB_HSTZ_MX").Inserts.Add(new ServerRow { { "HSTZMXID", 59 }, { "BillID", 70 }, { "CBKMID", 61 }, { "JE", 700.0 },
                { "HSDXID", GEPSServiceAgent.LoadTable(new GSPMemModel(), "CB_HSDX", null, null).CreateRecordList("HTID = " + LContract.ID).Cast<IGSPRecord>().Single().ID } });
            GEPSServiceAgent.Server.Save(LLine);
            using (var LXM = (Braletor.GEPS.Business.GEPSQueryFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMCBZBFX", new GEPSModuleContext(3)))
            {
                // The contract picker moves in only the row named 二号楼施工.
                EventHandler LPick = (s, e) =>
                {
                    var LPopup = (GEPSMultiSelectDetailFrame)((Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame).PopupSelectDetailFrame;
                    IGSPRecord LPicked = null;
                    LPopup.MoveInRecord(LPopup.DataView.Locate("MC", "二号楼施工"), ref LPicked);
                    ((GEPSEditor)s).Ok();
                };
                GEPSEditor.FormShown += LPick;
                try
                {
                    Braletor.GSP.WinForm.GSPComponent.OwnedBy(LAll(LXM).OfType<GEPSHTFilterDetailFrame>().Single()).OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectHT").Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LPick;
                }
                LXM.OnFilter();
                var LPage = LAll(LXM).OfType<Braletor.GEPS.ClientFramework.Templates.Module.GEPSQueryPivotGridDetailFrame>().Single();
                // 700 / 350 = 2 per m2. SRYSBL is 100, as this one line is all of the income
                // budget booked to that contract's object.
                Assert.Equal("材料费:2:100", string.Join(" ", LPage.tblData.TableIntf.CreateRecordList("").Cast<IGSPRecord>().Select(r =>
                    r.GetAsString("KM1") + ":" + Math.Round(r.GetAsFloat("SRYS"), 2) + ":" + Math.Round(r.GetAsFloat("SRYSBL"), 2))));
            }
            Assert.Equal("", LMessages);
        }

        /// <summary>A new income allocation of November (period asked) starts with the lines of November's income budget
        /// ledger, each allotted whole to the one accounting object. A part changed or added on its page (the mirror) goes
        /// to the bill with its quantity in the line's proportion; Save refuses while a line's parts do not sum to its
        /// amount, then saves them, read back after a restart.</summary>
        [Fact]
        public void IncomeAllocationStartsWithTheMonthsBudgetLedgerLines()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSSRFTDFrame LFrame = (GEPSSRFTDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3));
            // Formats allocation parts as subject (taken from the parent line through ~SRFTDMXID),
            // object, amount and quantity, sorted.
            Func<IGSPTable, string> LRows = ATable => string.Join(" ", ATable.CreateRecordList("").Cast<IGSPRecord>().Select(r =>
                r.EvalExpr("~SRFTDMXID.CBKMID").AsInteger + ":" + r.GetAsInteger("HSDXID") + ":" + r.GetAsFloat("JE") + ":" + r.GetAsFloat("SL")).OrderBy(t => t));
            try
            {
                WithPeriod(2026, 11, () => LFrame.NewBill());
                Assert.Equal("", LMessages);
                IGSPTable LLines = LFrame.BizModel.TableByName("CB_SRFTD_MX", "");
                // The lines are copied from ledger 70: subject 61 at 500 with quantity 2, and
                // subject 62 at 300 with quantity 1.
                Assert.Equal(new[] { "61:500:2", "62:300:1" }, LLines.CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE") + ":" + r.GetAsFloat("SL")).OrderBy(t => t));
                // The parts table of the page's own model, smData. Edits made there reach the bill
                // model's table, which the assertions read.
                IGSPTable LParts = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSRFTDDetailFrame>().Single().smData.TableByName("CB_SRFTD_FTMX");
                // Each line starts with one part on object 5 for its whole amount and quantity.
                Assert.Equal("61:5:500:2 62:5:300:1", LRows(LFrame.BizModel.TableByName("CB_SRFTD_FTMX", "")));
                LParts.Locate("JE", 500.0).SetAsFloat("JE", 200);
                Assert.False(LFrame.Save(null));
                Assert.Equal("待分摊金额和已分摊金额不等，不能保存;", LMessages);
                IGSPRecord LPart = LParts.NewRecord("SRFTDMXID;HSDXID", new object[] { LLines.Locate("CBKMID", 61).ID, 6 });
                LParts.Append(LPart);
                LPart.SetAsFloat("JE", 300);
                Assert.True(LFrame.Save(null), LMessages);
                // 分摊明细 lists the allocation's subjects with their amounts
                GEPSSRFTDDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSRFTDDetailFrame>().Single();
                Assert.Equal(new[] { "61:500", "62:300" }, LPage.dsData.RowNodes.Where(n => n.Level == 0).Select(n => n.RecordIntf.GetAsInteger("CBKMID") + ":" + n.RecordIntf.GetAsFloat("JE")).OrderBy(t => t));
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            GSPMemModel LModel = new GSPMemModel();
            // CB_SRFTD_MX is loaded first into the same model, so the ~SRFTDMXID lookup in LRows
            // can find each part's line.
            GEPSServiceAgent.LoadTable(LModel, "CB_SRFTD_MX", null, null);
            Assert.Equal("61:5:200:0.8 61:6:300:1.2 62:5:300:1", LRows(GEPSServiceAgent.LoadTable(LModel, "CB_SRFTD_FTMX", null, null)));
        }

        /// <summary>分摊明细 shows under each subject its parts per accounting object (CB_SRFTD_FTMX); a part's amount changed
        /// there goes to the bill with its quantity in the line's proportion, and Save refuses while the parts do not sum.</summary>
        [Fact]
        public void IncomeAllocationPageShowsAndChangesThePartsPerObject()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            using (GEPSSRFTDFrame LFrame = (GEPSSRFTDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
            {
                WithPeriod(2026, 11, () => LFrame.NewBill());
                Assert.True(LFrame.Save(null), LMessages);
                GEPSSRFTDDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSRFTDDetailFrame>().Single();
                // Nodes alternate between levels: level 0 is a subject with its amount, and level
                // 1 is that subject's part on object 5.
                Assert.Equal("0:61:500 1:5:500 0:62:300 1:5:300", string.Join(" ", LPage.dsData.RowNodes.Select(n => n.Level + ":" +
                    n.RecordIntf.GetAsInteger(n.Level == 0 ? "CBKMID" : "HSDXID") + ":" + n.RecordIntf.GetAsFloat("JE"))));
                LPage.dsData.RowNodes[1].RecordIntf.SetAsFloat("JE", 200);
                IGSPRecord LPart = LFrame.BizModel.TableByName("CB_SRFTD_FTMX", "").FindByID(LPage.dsData.RowNodes[1].RecordIntf.ID);
                // Node 1 is subject 61's part. Setting 200 there gives the bill's part 200 with
                // quantity 200 / 500 × 2 = 0.8.
                Assert.Equal("200:0.8", LPart.GetAsFloat("JE") + ":" + LPart.GetAsFloat("SL"));
                Assert.False(LFrame.Save(null));
                Assert.Equal("待分摊金额和已分摊金额不等，不能保存;", LMessages);
            }
        }

        /// <summary>The hazard rectification bill has its 附件 page; its hazard date is not taken from the bill date; a
        /// hazard date entered is there after a restart.</summary>
        [Fact]
        public void HazardRectificationHasAttachmentsAndItsOwnDate()
        {
            GEPSHazardRectificationReviewFrame LFrame = (GEPSHazardRectificationReviewFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YHZGJFC", new GEPSModuleContext(3));
            Assert.Single(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSDJFJDetailFrame>());
            IGSPRecord LBill = LFrame.NewBill();
            Assert.True(LBill.GetIsNull("FSRQ"));
            // The date is stored as an OLE Automation double and converted back with FromOADate
            // after the restart.
            LBill.SetAsFloat("FSRQ", new DateTime(2026, 11, 3).ToOADate());
            Assert.True(LFrame.Save(null));
            int LID = LBill.ID;
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSHazardRectificationReviewFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YHZGJFC", new GEPSModuleContext(3));
            Assert.Equal(new DateTime(2026, 11, 3), DateTime.FromOADate(LFrame.BizModel.TableByName("YHZGJFC", "").FindByID(LID).GetAsFloat("FSRQ")));
            LFrame.Dispose();
        }

        /// <summary>The ledgers' 查看全部核算单据: the cost ledger's page lists the bills carried into it, the actual-cost
        /// ledger's page the bills of the month carried into ledgers.</summary>
        [Fact]
        public void LedgersShowTheirAccountingBills()
        {
            // Opens a module as a popup at organisation 3 and sets each named property to the
            // value at the same position in the value list. It then activates the module and
            // returns the DJBH of its Result rows, joined by commas.
            Func<string, string, string, string> LBills = (ACode, AProp, AValue) =>
            {
                Braletor.GEPS.Business.Modules.GEPSWebModuleFrame LPage = (Braletor.GEPS.Business.Modules.GEPSWebModuleFrame)
                    GEPSModuleUtils.CreatePopupModule(ACode, new GEPSModuleContext(3), "查看全部核算单据", false).Module;
                foreach (string LProp in AProp.Split(';'))
                    LPage.SetModulePropStrValue(LProp, AValue.Split(';')[Array.IndexOf(AProp.Split(';'), LProp)]);
                LPage.Active();
                string LResult = string.Join(",", LPage.BizModel.TableByName("Result", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("DJBH")));
                LPage.Dispose();
                return LResult;
            };
            // Cost ledger 80 carried receipt RK-001 through the seed's DJJZMX row, which points to
            // the ledger's bill 81.
            Assert.Equal("RK-001", LBills("MODULE.CKCBZHSDJ", "CBZID", "80"));
            Assert.Equal("RK-001", LBills("MODULE.CKSJHSDJ", "CXYDType_KSNF;CXYDType_JSNF;CXKSYF;CXJSYF", "2026;2026;11;11"));
            // The same receipt is listed for November and not for October, so the query goes by
            // the month of the bill.
            Assert.Equal("", LBills("MODULE.CKSJHSDJ", "CXYDType_KSNF;CXYDType_JSNF;CXKSYF;CXJSYF", "2026;2026;10;10"));
        }

        /// <summary>SJHSTZ's 查看当前科目核算单据 (MODULE.CKSJHSDJ with the subject CBKMID and, on a cost ledger's page, its
        /// kind YWCBZ) lists the month's booked bills with a cost line of that subject, carried into a ledger of that kind.</summary>
        [Fact]
        public void LedgerShowsTheAccountingBillsOfTheCurrentSubject()
        {
            ChangeList LData = new ChangeList();
            // Bills 91 and 92 are ledger bills that carry only their kind: XHCLCBZ for 91 and
            // ZLJXCBZ for 92.
            foreach (string LLedger in new[] { "1:XHCLCBZ", "2:ZLJXCBZ" })
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 90 + int.Parse(LLedger.Split(':')[0]) }, { "DJLX", LLedger.Split(':')[1] } });
            foreach (int i in new[] { 1, 2, 3 })
            {
                // Three booked bills of organisation 3, XP-001 to XP-003, carry the seed receipt's
                // BZRQ, which the November query above finds.
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 83 + i }, { "DJBH", "XP-00" + i }, { "BZJGID", 3 }, { "CBZJZBZ", true }, { "BZRQ", 46331.0 } });
                LData.Table("CL_SHXP").Inserts.Add(new ServerRow { { "SHXPID", 86 + i }, { "DJID", 83 + i }, { "CBKMID", i == 1 ? 61 : 62 } });
                // XP-001 has subject 61 and the others have 62. XP-003 is carried into ledger 92,
                // and the first two into ledger 91.
                LData.Table("DJJZMX").Inserts.Add(new ServerRow { { "DJJZMXID", 93 + i }, { "DJID", 83 + i }, { "JZDJID", i == 3 ? 92 : 91 } });
            }
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LPage = (Braletor.GEPS.Business.Modules.GEPSWebModuleFrame)GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", new GEPSModuleContext(3), "查看当前科目核算单据", false).Module;
            foreach (string LProp in new[] { "CXYDType_KSNF=2026", "CXYDType_JSNF=2026", "CXKSYF=11", "CXJSYF=11", "CBKMID=62", "YWCBZ=XHCLCBZ" })
                LPage.SetModulePropStrValue(LProp.Split('=')[0], LProp.Split('=')[1]);
            LPage.Active();
            // With subject 62 and kind XHCLCBZ, XP-001 is left out for its subject and XP-003 for
            // its ledger's kind, so only XP-002 is listed.
            Assert.Equal("XP-002", string.Join(",", LPage.BizModel.TableByName("Result", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("DJBH"))));
            LPage.Dispose();
        }

        /// <summary>The concrete surcharges' cost subject links: a subject and a remark set on a surcharge become the
        /// organisation's link row, which is there after a restart.</summary>
        [Fact]
        public void SurchargeCostSubjectLinkKeepsSubjectAndRemark()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SPHNTFJFZDCBKMGJ", new GEPSModuleContext(3));
            // Surcharge 90, seeded at organisation 1, is changed here through the module opened at
            // organisation 3.
            IGSPRecord LRow = LFrame.BizModel.TableByName("CL_SHFJFZD", "").FindByID(90);
            LRow.SetAsInteger("CBKMID", 61);
            LRow.SetAsString("KMGJBZ", "按方量计");
            Assert.True(LFrame.Save(null), LMessages);
            LFrame.Dispose();
            Restart();
            GSPMemModel LModel = new GSPMemModel();
            GEPSServiceAgent.LoadTable(LModel, "SHFJFZDCBKMGJ", null, null);
            // The link row is expected to hold surcharge 90, organisation 3, subject 61, and the
            // remark in BZ, although the module's field is KMGJBZ.
            Assert.Equal(new[] { "90:3:61:按方量计" }, LModel.TableByName("SHFJFZDCBKMGJ", "").CreateRecordList("").Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("SHFJFID") + ":" + r.GetAsInteger("BZJGID") + ":" + r.GetAsInteger("CBKMID") + ":" + r.GetAsString("BZ")));
        }

        /// <summary>Project information tracking: choosing the category 铁路 clears the building's fields and keeps the
        /// railway's length. 合同实施 on the saved lead makes its project and marks the lead carried out (the action is then
        /// disabled), as read back after a restart.</summary>
        [Fact]
        public void ProjectTrackingCategoryDecidesTheFieldsKept()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMXXGZ", new GEPSModuleContext(3));
            int LID;
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                LBill.SetAsString("XMMC", "Lead A");
                LBill.SetAsFloat("JZMJ", 1200);
                LBill.SetAsString("BDQC", "15km");
                LBill.SetAsInteger("GCLBID", 1);
                // Category 1 clears the JZMJ typed just before it and keeps BDQC.
                Assert.True(LBill.GetIsNull("JZMJ"));
                Assert.Equal("15km", LBill.GetAsString("BDQC"));
                Assert.True(LFrame.Save(null), LMessages);
                // acHTSS is found by name among the module's actions. It is enabled on the saved
                // lead, and after it runs, Update disables it.
                Braletor.GSP.WinForm.Actions.Action LHTSS = LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acHTSS");
                LHTSS.Update();
                Assert.True(LHTSS.Enabled);
                LHTSS.Execute();
                Assert.True(LFrame.CurrentBill.DataRecord.GetAsBoolean("YHTSS"));
                LHTSS.Update();
                Assert.False(LHTSS.Enabled);
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            GSPMemModel LModel = new GSPMemModel();
            Assert.True(GEPSServiceAgent.LoadTable(LModel, "XM_XXGZ", null, null).FindByID(LID).GetAsBoolean("YHTSS"));
            // The project is found by its XXGZID. It carries the lead's name and length, and the
            // lead's category 1 as GCXZID.
            Assert.Equal(new[] { "Lead A 15km 1" }, GEPSServiceAgent.LoadTable(LModel, "XM", null, null).CreateRecordList("XXGZID = " + LID).Cast<IGSPRecord>().Select(r => r.GetAsString("XMMC") + " " + r.GetAsString("BDQC") + " " + r.GetAsInteger("GCXZID")));
            Assert.Equal("", LMessages);
        }

        /// <summary>The fund plan shows its pages (部门支出, 分供方明细, 收支汇总细表, 收支汇总, 支付汇总); a payee chosen on
        /// 分供方明细 gets its row; a plan of November is saved.</summary>
        [Fact]
        public void FundPlanHasItsPages()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            // The five detail frames are compared by type name after sorting.
            Assert.Equal(new[] { "GEPSZJSZJHBMZCDetailFrame", "GEPSZJSZJHFGFDetailFrame", "GEPSZJSZJHSZHZDetailFrame", "GEPSZJSZJHSZHZFrame",
                "GEPSZJSZJHZFMXDetailFrame" }, GEPSDetailFrame.FramesOf(LFrame).Select(f => f.GetType().Name).OrderBy(n => n));
            WithPeriod(2026, 11, () => LFrame.NewBill());
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            // Payee 51 is taken from the bill model when loaded there, and otherwise from a fresh
            // load of HZDW.
            LPayees.Add(LFrame.BizModel.TableByName("HZDW", "").FindByID(51) ?? GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(51));
            // The list is handed straight to the page's handler, so no picker is shown.
            GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First().DoHandleSelectedGYS(LPayees, null);
            Assert.Equal(new[] { 51 }, LFrame.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("GYSID")));
            Assert.True(LFrame.Save(null), LMessages);
            LFrame.Dispose();
        }

        /// <summary>A fund plan's payee picked on 分供方明细 (its line names its type by BTID only) is what the payment request of
        /// the month to that payee and type plans (本月计划 BYJHJE) and what 查看资金计划 shows, less the requests made.</summary>
        [Fact]
        public void PaymentRequestReadsTheFundPlanOfItsPayee()
        {
            string LMessages = "";
            // Every box is answered Yes.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.Yes; };
            GEPSZJSZJHFrame LPlan = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            WithPeriod(2026, 11, () => LPlan.NewBill());
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            foreach (int LID in new[] { 51, 55 })
                LPayees.Add(LPlan.BizModel.TableByName("HZDW", "").FindByID(LID) ?? GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(LID));
            GEPSDetailFrame.FramesOf(LPlan).OfType<GEPSZJSZJHFGFDetailFrame>().First().DoHandleSelectedGYS(LPayees, null);
            IGSPTable LLines = LPlan.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "");
            LLines.Locate("GYSID", 55).SetAsFloat("JHJE", 80000);
            // 80000 is planned for payee 55 and 20000 for payee 51.
            LLines.Locate("GYSID", 51).SetAsFloat("JHJE", 20000);
            LPlan.LogCommand();
            Assert.True(LPlan.Save(null), LMessages);
            LPlan.Dispose();
            var LFrame = (Braletor.GEPS.Business.Modules.FKSQD.GEPSFKSQDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FKSQD", new GEPSModuleContext(3));
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZJZFLXID", 3);
                LBill.SetAsFloat("SQRQ", new DateTime(2026, 11, 20).ToOADate());
                LBill.SetAsInteger("SKDWID", 55);
                // Payment type 3, a date in November and payee 55 give BYJHJE 80000: payee 55's
                // plan alone, without payee 51's 20000.
                Assert.Equal(80000, LBill.GetAsFloat("BYJHJE"));
                LBill.SetAsFloat("SQJE", 50000);
                LBill.SetAsFloat("FKJE", 50000);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), LMessages);
                double[] LPlanned = null;
                // The 查看资金计划 form's tblCKZJJH is read through reflection, searched as an instance
                // field that may be public or non-public. Closing the form lets the action return.
                EventHandler LIdle = (s, e) =>
                {
                    foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Text == "查看资金计划").ToList())
                    {
                        IGSPRecord LRow = ((Braletor.GSP.WinForm.GSPTable)LForm.GetType().GetField("tblCKZJJH", System.Reflection.BindingFlags.Instance
                            | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(LForm)).TableIntf[0];
                        LPlanned = new[] { LRow.GetAsFloat("JHJE"), LRow.GetAsFloat("PFJE"), LRow.GetAsFloat("SYJE") };
                        LForm.Close();
                    }
                };
                Application.Idle += LIdle;
                try
                {
                    // UpdateActions refreshes the state of every action before acCKZJJH runs.
                    LFrame.alModule.UpdateActions();
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acCKZJJH").Execute();
                }
                finally
                {
                    Application.Idle -= LIdle;
                }
                // 80000 planned, 50000 requested, and 80000 − 50000 = 30000 left.
                Assert.Equal(new[] { 80000.0, 50000.0, 30000.0 }, LPlanned);
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        /// <summary>On the fund plan's payment page, 选择费用项目 of the other-cost payment type (其他费用) offers the fee items; the two
        /// ticked (each listed once) become lines of the bill and type the page shows, as does 新增费用项; the amounts keep once saved.</summary>
        [Fact]
        public void FundPlanPicksFeeItems()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            ChangeList LItems = new ChangeList();
            // Three fee items are written to the server before the module opens, so the picker
            // offers exactly these three.
            LItems.Table("CB_FYXM").Inserts.AddRange(new[] { new ServerRow { { "FYXMID", 900101 }, { "BM", "01" }, { "MC", "差旅费" } },
                new ServerRow { { "FYXMID", 900102 }, { "BM", "02" }, { "MC", "办公费" } }, new ServerRow { { "FYXMID", 900103 }, { "BM", "03" }, { "MC", "招待费" } } });
            GEPSServiceAgent.Server.Save(LItems);
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            EventHandler LShown = (s, e) =>
            {
                Braletor.GEPS.Business.Editors.FYXM.GEPSFYXMMultiCheckPopupFrame LPopup = (Braletor.GEPS.Business.Editors.FYXM.GEPSFYXMMultiCheckPopupFrame)((GEPSEditor)s).Frame;
                IGSPTable LOffered = LPopup.tblFYXM.TableIntf;
                Assert.Equal(3, LPopup.dsData.RowNodes.Count);
                // Items 900101 and 900103 are ticked, and 900102 is left.
                LOffered.FindByID(900101).SetAsBoolean("Checked", true);
                LOffered.FindByID(900103).SetAsBoolean("Checked", true);
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                IGSPRecord LBill = null;
                // NewBill runs inside WithPeriod, and the lambda keeps the bill it returns.
                WithPeriod(2026, 11, () => LBill = LFrame.NewBill());
                GEPSZJSZJHZFMXDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHZFMXDetailFrame>().First();
                LPage.Active();
                // The header row with ZFLXSX 5 is made current, and the fee lines picked under it
                // get ZJZFLXID 5.
                LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("FGFZFMXBT", "").Locate("ZFLXSX", 5);
                LPage.alModuleDetail.Actions.First(a => a.Name == "acSelectFYXMZD").Execute();
                IGSPRecord[] LLines = LFrame.BizModel.TableByName("ZJ_SZJH_QTFYZFMX", "").CreateRecordList("").Cast<IGSPRecord>().ToArray();
                Assert.Equal(new[] { "900101 " + LBill.ID + " 5", "900103 " + LBill.ID + " 5" },
                    LLines.Select(r => r.GetAsInteger("FYXMID") + " " + r.GetAsInteger("BillID") + " " + r.GetAsInteger("ZJZFLXID")).OrderBy(t => t));
                LPage.alModuleDetail.Actions.First(a => a.Name == "acAddFYX").Execute();
                // Except against the earlier lines leaves only the line that 新增费用项 added.
                IGSPRecord LAdded = LFrame.BizModel.TableByName("ZJ_SZJH_QTFYZFMX", "").CreateRecordList("").Cast<IGSPRecord>().Except(LLines).Single();
                Assert.Equal(LBill.ID + " 5", LAdded.GetAsInteger("BillID") + " " + LAdded.GetAsInteger("ZJZFLXID"));
                LLines[0].SetAsFloat("JHJE", 1200);
                LLines[1].SetAsFloat("JHJE", 300);
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                LFrame.Dispose();
            }
            GSPMemModel LModel = new GSPMemModel();
            GEPSServiceAgent.LoadModel(LModel, null, "MODULE.ZJSZJH", null);
            // 1200 + 300 = 1500. The line that 新增费用项 added was given no JHJE, and the sum covers
            // every saved line of the module.
            Assert.Equal(1500, LModel.TableByName("ZJ_SZJH_QTFYZFMX", "").CreateRecordList("").Cast<IGSPRecord>().Sum(r => r.GetAsFloat("JHJE")));
        }

        /// <summary>The project image bill shows its photo page (nothing to preview without a picture); a new photo is of
        /// the module's kind, and the name given to its attachment becomes the photo's name, read back after a restart.</summary>
        [Fact]
        public void ProjectImageHasItsPhotoPage()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            Braletor.GEPS.Business.Modules.XMYXGL.GEPSXMYXGLFrame LFrame = (Braletor.GEPS.Business.Modules.XMYXGL.GEPSXMYXGLFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMYXGL", new GEPSModuleContext(3));
            try
            {
                Assert.Single(LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.XMYXGL.GEPSXMYXGLDetailFrame>());
                IGSPRecord LPhoto = LFrame.NewBill();
                Assert.Equal("项目影像管理模块", LPhoto.GetAsString("ZPLX"));
                // Attachments live in the attachment frame's own model. A row there belongs to the
                // photo through its DJID.
                IGSPTable LFiles = ((GEPSDetailFrame)LFrame.FJDetailFrame).BizModel.TableByName("DJ_FJ", "");
                IGSPRecord LFile = LFiles.NewRecord("DJID", new object[] { LPhoto.GetAsInteger("DJID") });
                LFiles.Append(LFile);
                LFile.SetAsString("MC", "东立面");
                // Naming the attachment sets the photo's ZPMC at once, before Save.
                Assert.Equal("东立面", LPhoto.GetAsString("ZPMC"));
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            GSPMemModel LModel = new GSPMemModel();
            GEPSServiceAgent.LoadModel(LModel, null, "MODULE.XMYXGL", null);
            Assert.Equal("东立面", LModel.TableByName("SC_XMYXGL", "").CreateRecordList("").Cast<IGSPRecord>().Single().GetAsString("ZPMC"));
            Assert.Equal("", LMessages);
        }

        /// <summary>The annual business plan shows its organisation page; a new plan of 2026 has a row for the module's
        /// organisation and each one under it, linked to its parent organisation's row; 选择下级机构 offers those under it and
        /// adds the one picked. 同步下级 brings each lower
        /// organisation's own figures from its own plan of the year, once reported, and sums the lower rows into the organisation's.</summary>
        [Fact]
        public void BusinessPlanHasARowPerOrganisation()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // Organisation 4 first makes and saves its own plan of 2026 with 100 and 200, and does
            // not report it yet.
            GEPSNDJYJHFrame LFrame = (GEPSNDJYJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.NDJYJH", new GEPSModuleContext(4));
            try
            {
                WithPeriod(2026, 11, () => LFrame.NewBill());
                IGSPRecord LOwn = LFrame.BizModel.TableByName("NDJYJH_MX", "").CreateRecordList("").Cast<IGSPRecord>().Single();
                Assert.Equal(4, LOwn.GetAsInteger("OrgID"));
                LOwn.SetAsFloat("XQHTE", 100);
                LOwn.SetAsFloat("JHCZ", 200);
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
            LFrame = (GEPSNDJYJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.NDJYJH", new GEPSModuleContext(3));
            try
            {
                GEPSJYJHDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSJYJHDetailFrame>().Single();
                WithPeriod(2026, 11, () => LFrame.NewBill());
                IGSPTable LRows = LFrame.BizModel.TableByName("NDJYJH_MX", "");
                // Each row of the current bill is formatted as OrgID, the parent row's OrgID (or
                // "-" when PID is null), and _XQHTE/_JHCZ, sorted. PID holds the parent row's ID,
                // which FindByID maps back to its organisation.
                Func<string> LPlan = () => string.Join(",", LRows.CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>().Select(r => r.GetAsInteger("OrgID") + ":"
                    + (r.GetIsNull("PID") ? "-" : LRows.FindByID(r.GetAsInteger("PID")).GetAsInteger("OrgID").ToString()) + ":" + r.GetAsFloat("_XQHTE") + "/" + r.GetAsFloat("_JHCZ")).OrderBy(t => t));
                Assert.Equal("3:-:0/0,4:3:0/0", LPlan());
                // Deleting organisation 4's row lets 选择下级机构 offer that organisation again.
                LRows.Locate("BillID;OrgID", new object[] { LFrame.CurrentBill.ID, 4 }).Delete();
                string LOffered = "";
                EventHandler LShown = (s, e) =>
                {
                    GSP.WinForm.GSPView LOrgs = ((Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame).PopupSelectDetailFrame.DataView;
                    LOffered = string.Join(",", Enumerable.Range(0, LOrgs.RecordCount).Select(i => LOrgs[i].GetAsString("Name")));
                    IGSPRecord LPicked = null;
                    ((GEPSMultiSelectDetailFrame)((Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame).PopupSelectDetailFrame).MoveInRecord(LOrgs[0], ref LPicked);
                    ((GEPSEditor)s).Ok();
                };
                GEPSEditor.FormShown += LShown;
                try
                {
                    GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectOrg").Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
                // Only 项目部 is offered. Once picked, its row comes back under organisation 3.
                Assert.Equal("项目部", LOffered);
                Assert.Equal("3:-:0/0,4:3:0/0", LPlan());
                IGSPRecord LLower = LRows.Locate("BillID;OrgID", new object[] { LFrame.CurrentBill.ID, 4 });
                LLower.SetAsFloat("XQHTE", 80);
                LLower.SetAsFloat("JHCZ", 90);
                GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSyncChildren").Execute();
                // Organisation 4's 80/90 is typed on its row and summed into organisation 3's row,
                // while row 4's own figures stay 0/0.
                Assert.Equal("3:-:80/90,4:3:0/0", LPlan()); // the lower plan is not reported yet
                // Organisation 4 reports its saved plan from its own frame.
                using (GEPSNDJYJHFrame LLowerPlan = (GEPSNDJYJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.NDJYJH", new GEPSModuleContext(4)))
                {
                    LLowerPlan.acReportNext.Update();
                    LLowerPlan.acReportNext.Execute();
                }
                GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSyncChildren").Execute();
                // After the report, sync brings 100/200 from organisation 4's own plan into its
                // row. Organisation 3's row keeps the 80/90 summed before.
                Assert.Equal("3:-:80/90,4:3:100/200", LPlan());
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        /// <summary>The material cost subject links: the category page's model (MODULE.CLZYCBKMGJ.CLLBData) is loaded with
        /// the cost subjects; a subject set on a category goes to its materials, one set on a material stays its own;
        /// saved as the organisation's links and read back after a restart.</summary>
        [Fact]
        public void MaterialCostSubjectLinksFollowTheCategory()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // Reads category 11's subject from the category page's own CL_CLLBZD table, and the
            // subjects of materials 21 and 22 from the bill model.
            Func<GEPSFrame, string> LLinks = AFrame =>
            {
                IGSPTable LCategories = GSP.WinForm.GSPComponent.OwnedBy(GEPSDetailFrame.FramesOf(AFrame).OfType<Braletor.GEPS.Business.Modules.CLZYCBKMGJ.GEPSCLZYCBKMGJ_LBDetailFrame>().Single())
                    .OfType<GSP.WinForm.GSPTable>().First(t => t.TableName == "CL_CLLBZD").TableIntf;
                IGSPTable LMaterials = AFrame.BizModel.TableByName("CL_CLZD", "");
                return "11:" + LCategories.FindByID(11).GetAsInteger("CBKMID") + " 21:" + LMaterials.FindByID(21).GetAsInteger("CBKMID") + " 22:" + LMaterials.FindByID(22).GetAsInteger("CBKMID");
            };
            GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZYCBKMGJ", new GEPSModuleContext(3));
            try
            {
                IGSPTable LCategories = GSP.WinForm.GSPComponent.OwnedBy(GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.CLZYCBKMGJ.GEPSCLZYCBKMGJ_LBDetailFrame>().Single())
                    .OfType<GSP.WinForm.GSPTable>().First(t => t.TableName == "CL_CLLBZD").TableIntf;
                LCategories.FindByID(11).SetAsInteger("CBKMID", 61);
                LFrame.LogCommand();
                LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22).SetAsInteger("CBKMID", 63);
                LFrame.LogCommand();
                // Subject 61 set on category 11 reaches material 21. Material 22 keeps the 63 set
                // on it after the category.
                Assert.Equal("11:61 21:61 22:63", LLinks(LFrame));
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZYCBKMGJ", new GEPSModuleContext(3));
            try
            {
                Assert.Equal("11:61 21:61 22:63", LLinks(LFrame));
            }
            finally
            {
                LFrame.Dispose();
            }
            Assert.Equal("", LMessages);
        }

        /// <summary>The branch's material link (MODULE.CLZYCBKMGJ) is its own: the group's 材料字典 keeps the material's subject.</summary>
        [Fact]
        public void MaterialLinkOfTheBranchLeavesTheGroupsDictionary()
        {
            // Any message box throws with its text, so an unexpected message fails the fact at
            // once.
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            Func<string, int, int> LSubject = (AModule, AOrgID) =>
            {
                using (GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, AModule, new GEPSModuleContext(AOrgID)))
                    return LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22).GetAsInteger("CBKMID");
            };
            using (GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZYCBKMGJ", new GEPSModuleContext(2)))
            {
                LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22).SetAsInteger("CBKMID", 63);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            Assert.Equal(63, LSubject("MODULE.CLZYCBKMGJ", 2));
            // After the restart the branch reads 63, while the dictionary at organisation 1 reads
            // 0 for material 22.
            Assert.Equal(0, LSubject("MODULE.CLZD", 1));
        }

        /// <summary>The bills' cost subject links open on their filter (this month's bills not yet entered) and list the bill
        /// module they host; the summary mode shows the summary module, 分单据挂接 the bill module.</summary>
        [Fact]
        public void BillCostSubjectLinksHostTheirModules()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJFrame LFrame = (Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DJCBKMGJ", new GEPSModuleContext(3));
            try
            {
                Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
                LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
                Assert.Equal(new[] { "MODULE.CLCKDCBKMGJ" }, LFrame.BizModel.TableByName("ModuleList", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("ModuleCode")));
                IGSPRecord LFilter = GSP.WinForm.GSPComponent.OwnedBy(LFrame).OfType<GSP.WinForm.GSPDataSource>().First(d => d.Name == "dsFilter").CurrentRecord;
                // The filter starts with RZBZ 2.
                Assert.Equal(2, LFilter.GetAsInteger("RZBZ"));
                Assert.Single(LAll(LFrame).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJHZFrame>());
                // Clicking 分单据挂接 replaces the summary frame with the bill frame, and the tree then
                // holds only the bill frame.
                LAll(LFrame).OfType<RadioButton>().First(b => b.Text == "分单据挂接").PerformClick();
                Assert.Single(LAll(LFrame).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJBillFrame>());
                Assert.Empty(LAll(LFrame).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJHZFrame>());
                Assert.Equal("", LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        /// <summary>The completion archive: the process records' call (CreateJGZLZJ) makes the unit works' archive bills;
        /// switched to its volumes the bill names its kind and unit works, 新增案卷 adds a volume, whose title is saved.</summary>
        [Fact]
        public void CompletionArchiveAddsVolumes()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GSPMemModel LSource = new GSPMemModel();
            IGSPRecord LRecord = GEPSServiceAgent.LoadTable(LSource, "XM_DWGC", null, null).FindByID(1);
            // GCZLJL is loaded with the condition "False" and a record is made in it. That record
            // is not saved; it is handed to CreateJGZLZJ.
            IGSPTable LJL = GEPSServiceAgent.LoadTable(LSource, "GCZLJL", "False", null);
            IGSPRecord LProcess = LJL.NewRecord();
            LProcess.SetAsInteger("BZJGID", 3);
            LProcess.SetAsInteger("DWGCID", LRecord.ID);
            // CreateJGZLZJ makes the archive bill, and the module opened next starts on it,
            // expected for unit work 1.
            GEPSJGZLZJFrame.CreateJGZLZJ(LProcess, new GEPSModuleContext(3));
            GEPSJGZLZJFrame LFrame = (GEPSJGZLZJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGZLZJ", new GEPSModuleContext(3));
            int LBillID;
            try
            {
                LBillID = LFrame.CurrentBill.ID;
                Assert.Equal(1, LFrame.CurrentBill.DataRecord.GetAsInteger("DWGCID"));
                GEPSJGZLZJDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSJGZLZJDetailFrame>().Single();
                LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSwitch").Execute();
                Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
                LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
                // Once switched to volumes, the hint names unit work 1 as 【1-一号楼】.
                Assert.Equal("【1-一号楼】", LAll(LPage).OfType<Label>().First(l => l.Name == "lblHint").Text);
                GSP.WinForm.Actions.Action LAdd = GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == "acAdd");
                LAdd.Update();
                Assert.True(LAdd.Enabled);
                // acAdd is enabled after Update. Running it adds the bill's single volume, which
                // is then given a title.
                LAdd.Execute();
                IGSPRecord LVolume = LFrame.BizModel.TableByName("R_JG_ZLZJ_AJ", "").CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>().Single();
                LVolume.SetAsString("AJTM", "施工文件");
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            // After the restart the volume's title 施工文件 is read back by the bill's ID.
            Assert.Equal(new[] { "施工文件" }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "R_JG_ZLZJ_AJ", null, null).CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>().Select(r => r.GetAsString("AJTM")));
        }

        /// <summary>The completion archive's pickers over its standard (DBGFID): 参考规范立卷建议 offers the standard's
        /// suggested categories and adds a volume titled after each ticked one; the volume's 选择规范表单 offers the
        /// standard's directories and forms and makes catalogue entries of the forms only; read back after a restart.</summary>
        [Fact]
        public void CompletionArchivePickersTakeTheStandardsSuggestionsAndForms()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // Builds a standard in an engine model: a directory, a form catalogue, a form under
            // the directory in that catalogue, and one suggested volume 施工文件 of LX 0.
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            int LStandard = GEPSServiceAgent.FetchNewRecordID();
            Func<string, string, IGSPRecord> LRow = (t, v) =>
            {
                IGSPTable LTable = GEPSServiceAgent.LoadTable(LModel, t, "False", null);
                IGSPRecord LNew = LTable.NewRecord();
                // Each row takes its ID from the server before saving, so the later rows can refer
                // to the earlier ones.
                LNew.ID = GEPSServiceAgent.FetchNewRecordID();
                foreach (string LPair in v.Split(';'))
                    LNew.SetAsString(LPair.Split('=')[0], LPair.Split('=')[1]);
                LTable.Append(LNew);
                return LNew;
            };
            IGSPRecord LDirectory = LRow("JG_DBGF_FLMX", "DBGFID=" + LStandard + ";MC=施工管理资料");
            IGSPRecord LStyle = LRow("JG_DBGF_ZJML", "DBGFID=" + LStandard + ";MC=表单目录");
            IGSPRecord LForm = LRow("JG_DBGF_FLZL", "DBGFFLMXID=" + LDirectory.ID + ";MC=开工报告;ZJMLID=" + LStyle.ID);
            LRow("JG_DBGF_ZJMB", "BillID=" + LStandard + ";MC=施工文件;LX=0");
            LModel.LogCommand();
            GEPSServiceAgent.Save(LModel);
            IGSPRecord LProcess = GEPSServiceAgent.LoadTable(new GSPMemModel(), "GCZLJL", "False", null).NewRecord();
            LProcess.SetAsInteger("BZJGID", 3);
            LProcess.SetAsInteger("DWGCID", 1);
            LProcess.SetAsInteger("DBGFID", LStandard);
            GEPSJGZLZJFrame.CreateJGZLZJ(LProcess, new GEPSModuleContext(3));
            GEPSJGZLZJFrame LFrame = (GEPSJGZLZJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGZLZJ", new GEPSModuleContext(3));
            int LOffered = 0;
            EventHandler LShown = (s, e) =>
            {
                IGSPTable LRows = ((GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame).tblData.TableIntf;
                LOffered = LRows.RecordCount;
                for (int i = 0; i < LRows.RecordCount; i++)
                    LRows[i].SetAsBoolean("Checked", true);
                ((GEPSEditor)s).Ok();
            };
            Func<GEPSDetailFrame, string, GSP.WinForm.Actions.Action> LAction = (f, n) =>
                GSP.WinForm.GSPComponent.OwnedBy(f).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == n);
            int LBillID;
            GEPSEditor.FormShown += LShown;
            try
            {
                LBillID = LFrame.CurrentBill.ID;
                LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSwitch").Execute();
                LAction(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSJGZLZJDetailFrame>().Single(), "acSelect").Execute();
                // One suggestion is offered, 施工文件, and it becomes the volume.
                Assert.Equal(1, LOffered);
                LOffered = 0;
                Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
                LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
                LAction(LAll(LFrame).OfType<GEPSJGZLZJMLDetailFrame>().Single(), "acSelect").Execute();
                // Two rows are offered, the directory and the form. Only the form becomes a
                // catalogue entry.
                Assert.Equal(2, LOffered);
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                LFrame.Dispose();
            }
            Restart();
            IGSPRecord LVolume = GEPSServiceAgent.LoadTable(new GSPMemModel(), "R_JG_ZLZJ_AJ", null, null).CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>().Single();
            Assert.Equal("施工文件", LVolume.GetAsString("AJTM"));
            IGSPRecord LEntry = GEPSServiceAgent.LoadTable(new GSPMemModel(), "JG_ZLZJ_ML", null, null).CreateRecordList("ZLZJAJID = " + LVolume.ID).Cast<IGSPRecord>().Single();
            // The entry carries the form's title, the source 规范表单 and the form's ID.
            Assert.Equal("开工报告|规范表单|" + LForm.ID, LEntry.GetAsString("ZLTM") + "|" + LEntry.GetAsString("LY") + "|" + LEntry.GetAsInteger("DBGFFLZLID"));
            Assert.Equal("", LMessages);
        }

        // The required cost sheets, the bills' summary cost subject links, the subcontract statistics.

        /// <summary>The amortised ledger's New asks for the cost-sheet types (deployed ledger modules) that have no ledger
        /// of the month at the organisation; answered No, no ledger is made; a type whose ledger exists is not named.</summary>
        [Fact]
        public void AmortisedLedgerAsksForMissingCostSheets()
        {
            string LMessages = "";
            // YesNo boxes get No, so the amortised ledger is not made.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return b == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.OK; };
            GEPSCBZFrame LSheet = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XHCLCBZ", new GEPSModuleContext(3));
            try
            {
                // The December XHCLCBZ ledger is made first, so its kind is missing from the
                // question below.
                WithPeriod(2026, 12, () => LSheet.NewBill());
                Assert.True(LSheet.Save(null), LMessages);
            }
            finally
            {
                LSheet.Dispose();
            }
            Assert.Equal("", LMessages);
            GEPSTXCBZFrame LTX = (GEPSTXCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.TXCBZ", new GEPSModuleContext(3));
            try
            {
                WithPeriod(2026, 12, () => LTX.NewBill());
                Assert.Equal("自有周转材料成本账，租赁周转材料成本账，自有机械成本账，租赁机械成本账，劳务分包成本账，专业分包成本账未生成，确定要建帐么;", LMessages);
                // The question names the six kinds still without a ledger. Answered No, the frame
                // holds no changes.
                Assert.False(LTX.HasDataChanged());
            }
            finally
            {
                LTX.Dispose();
            }
            LMessages = "";
            Assert.True(Braletor.GEPS.Business.Modules.Common.CB.GEPSCBBizUtils.CheckCanCreateTZ(0, 2026, 12, new[] { "XHCLCBZ" }, 3));
            // CheckCanCreateTZ asks only where a kind lacks a ledger of the month. At organisation
            // 3 it returns true without a message. At organisation 2 it asks about 消耗材料成本账 and
            // returns false on No.
            Assert.False(Braletor.GEPS.Business.Modules.Common.CB.GEPSCBBizUtils.CheckCanCreateTZ(0, 2026, 12, new[] { "XHCLCBZ" }, 2));
            Assert.Equal("消耗材料成本账未生成，确定要建帐么;", LMessages);
        }

        /// <summary>The bills' summary cost subject links: a row per material and subject of this month's issue bills not
        /// entered in a cost ledger; a subject set on a row and saved from the host reaches those bills' items of that
        /// material and old subject (the server's posting), not an entered bill's, and is there after a restart; the filter's
        /// 入账标记 已入账 lists the entered bill.</summary>
        [Fact]
        public void SummaryCostSubjectLinkReachesTheBillsItems()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // Today's date puts both bills in the current month, which is what the filter opens
            // on.
            double LToday = DateTime.Today.ToOADate();
            ChangeList LBills = new ChangeList();
            // Bill 900201 is not entered. Bill 900202 is marked as entered in a cost ledger
            // (CBZJZBZ).
            LBills.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 900201 }, { "DJLX", "CLCKD" }, { "BZJGID", 3 }, { "BZRQ", LToday } },
                new ServerRow { { "DJID", 900202 }, { "DJLX", "CLCKD" }, { "BZJGID", 3 }, { "BZRQ", LToday }, { "CBZJZBZ", true } } });
            LBills.Table("CL_CKD").Inserts.AddRange(new[] { new ServerRow { { "CKDID", 900211 }, { "DJID", 900201 } }, new ServerRow { { "CKDID", 900212 }, { "DJID", 900202 } } });
            LBills.Table("CL_CKD_MX").Inserts.AddRange(new[] { new ServerRow { { "CKDMXID", 900221 }, { "CKDID", 900211 }, { "CLID", 21 }, { "CKSL", 2.0 } },
                new ServerRow { { "CKDMXID", 900222 }, { "CKDID", 900211 }, { "CLID", 21 }, { "CKSL", 3.0 } },
                new ServerRow { { "CKDMXID", 900223 }, { "CKDID", 900211 }, { "CLID", 22 }, { "CBKMID", 61 }, { "CKSL", 1.0 } },
                new ServerRow { { "CKDMXID", 900224 }, { "CKDID", 900212 }, { "CLID", 21 }, { "CKSL", 4.0 } } });
            GEPSServiceAgent.Server.Save(LBills);
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            Func<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJFrame, IGSPRecord[]> LRows = f => LAll(f).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJHZFrame>()
                .Single().BizModel.TableByName("DJCBKMGJHZ", "").CreateRecordList("").Cast<IGSPRecord>().OrderBy(r => r.GetAsInteger("CLID")).ToArray();
            Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJFrame LFrame = (Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DJCBKMGJ", new GEPSModuleContext(3));
            try
            {
                IGSPRecord[] LSummary = LRows(LFrame);
                // Material 21's items of 900201 sum to 2 + 3 = 5 with no subject, and material
                // 22's item has 1 with subject 61. The 4 of the entered bill 900202 is left out.
                Assert.Equal("螺纹钢/0/5,圆钢/61/1", string.Join(",", LSummary.Select(r => r.GetAsString("CLMC") + "/" + r.GetAsInteger("CBKMID") + "/" + r.GetAsFloat("CKSL"))));
                LSummary[0].SetAsInteger("CBKMID", 62);
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            // Items 900221 and 900222 took 62, 900223 kept 61, and 900224 of the entered bill kept
            // none.
            Assert.Equal("62,62,61,0", string.Join(",", GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_CKD_MX", null, null).CreateRecordList("CKDMXID >= 900221")
                .Cast<IGSPRecord>().OrderBy(r => r.ID).Select(r => r.GetAsInteger("CBKMID"))));
            LFrame = (Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DJCBKMGJ", new GEPSModuleContext(3));
            try
            {
                // After the restart the rows group as 5 under 人工费 and 1 under 材料费.
                Assert.Equal("人工费/5,材料费/1", string.Join(",", LRows(LFrame).Select(r => r.GetAsString("CBKMMC") + "/" + r.GetAsFloat("CKSL"))));
                // bill by bill (分单据挂接): the bill not entered, its items' subjects; one changed there is saved too
                LAll(LFrame).OfType<RadioButton>().First(b => b.Text == "分单据挂接").PerformClick();
                GEPSBillFrame LBillFrame = LAll(LFrame).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJBillFrame>().Single();
                Assert.Equal(new[] { 900211 }, LBillFrame.dsBillList.RowNodes.Select(n => n.RecordIntf.ID));
                IGSPTable LItems = LBillFrame.BizModel.TableByName("CL_CKD_MX", "");
                Assert.Equal("62,62,61", string.Join(",", LItems.CreateRecordList("CKDID = 900211").Cast<IGSPRecord>().OrderBy(r => r.ID).Select(r => r.GetAsInteger("CBKMID"))));
                LItems.FindByID(900223).SetAsInteger("CBKMID", 63);
                Assert.True(LFrame.Save(null), LMessages);
                // Saving from the host writes the bill frame's change to the server.
                Assert.Equal(63, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_CKD_MX", null, null).FindByID(900223).GetAsInteger("CBKMID"));
                // the filter bar's 入账标记 offers its values: 已入账 and 查询 list the entered bill
                GSP.WinForm.GSPDBComboBox LEntered = LAll(LFrame).OfType<GSP.WinForm.GSPDBComboBox>().First();
                Assert.Equal(",已入账,未入账", string.Join(",", LEntered.Items.Cast<string>()));
                // Item 1 is 已入账. After acFilter runs, the bill list holds only 900202.
                LEntered.SelectedIndex = 1;
                GSP.WinForm.GSPComponent.OwnedBy(LFrame).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == "acFilter").Execute();
                Assert.Equal(new[] { 900212 }, LAll(LFrame).OfType<Braletor.GEPS.Business.Modules.CBKMGJ.GEPSDJCBKMGJBillFrame>().Single().dsBillList.RowNodes.Select(n => n.RecordIntf.ID));
            }
            finally
            {
                LFrame.Dispose();
            }
            Assert.Equal("", LMessages);
        }

        /// <summary>A subcontract budget's save computes its statistics (GEPSFBYSCBKMGJModuleHandler): its items' amounts by
        /// cost subject type and subject, and item by item, stored for the budget and replaced on the next save.</summary>
        [Fact]
        public void SubcontractBudgetStatisticsSumItsItems()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBYS", new GEPSModuleContext(3));
            // Formats every stored row with the given fields, ordered by JE and then by CBKMID.
            Func<string, string, string> LStored = (t, f) => string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), t, null, null).CreateRecordList("")
                .Cast<IGSPRecord>().OrderBy(r => r.GetAsFloat("JE")).ThenBy(r => r.GetAsInteger("CBKMID")).Select(r => string.Join(" ", f.Split(' ').Select(x => r.GetAsString(x)))));
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                // src's 测算明细 (GEPSCSMXDetailFrameEx): the items under a category
                var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>().First();
                LPage.acAddFL.Execute();
                IGSPRecord LCategory = LPage.dsBillDetail.CurrentRecord;
                IGSPRecord[] LItems = new IGSPRecord[3];
                for (int i = 0; i < 3; i++)
                {
                    // The category is made current again before each acAdd, so every item goes
                    // under it rather than under the item added last.
                    LPage.dsBillDetail.CurrentRecord = LCategory;
                    LPage.acAdd.Update();
                    LPage.acAdd.Execute();
                    LItems[i] = LPage.dsBillDetail.CurrentRecord;
                    LItems[i].SetAsString("MC", "项" + i);
                    LItems[i].SetAsInteger("CBKMLXID", 1);
                    LItems[i].SetAsInteger("CBKMID", i == 2 ? 61 : 62);
                    LItems[i].SetAsFloat("JE", 100 * (i + 1));
                }
                Assert.True(LFrame.Save(null), LMessages);
                // First save: subject 61 has 300, and subject 62 has 100 + 200 = 300.
                Assert.Equal("1 61 300 LWFBYJS;1 62 300 LWFBYJS", LStored("YS_KMTJ", "CBKMLXID CBKMID JE DJLX"));
                LItems[0].SetAsFloat("JE", 500);
                Assert.True(LFrame.Save(null), LMessages);
                // After 项0 changes to 500, subject 62 has 500 + 200 = 700. There are still two
                // rows, so the second save replaced the rows and added none.
                Assert.Equal(LBill.ID + " 1 61 300;" + LBill.ID + " 1 62 700", LStored("YS_KMTJ", "YSID CBKMLXID CBKMID JE"));
                // The per-item rows are ordered by amount: 项1 200, 项2 300, 项0 500.
                Assert.Equal("项1 62 200;项2 61 300;项0 62 500", LStored("YS_DXTJ", "MC CBKMID JE"));
            }
            finally
            {
                LFrame.Dispose();
            }
            Assert.Equal("", LMessages);
        }

        // The fund plan's payment types and payees, the plan and analysis pickers.

        /// <summary>The fund plan's payment page (支付汇总): each payment type src names has its header row; 选择分供方 of a
        /// type offers that type's payees and takes their contracts with the amounts up to the month before the plan;
        /// each header row sums its payees' contract rows (arrears: settled less paid) and planned payments (fee items
        /// for 其他费用); switching to the page fills the plan's payment summary; all kept after a restart.</summary>
        [Fact]
        public void FundPlanPaymentTypesSumTheirPayees()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // Turns a date into the OLE Automation double that the date fields store.
            Func<int, int, int, double> LDay = (y, m, d) => new DateTime(y, m, d).ToOADate();
            ChangeList LRows = new ChangeList();
            // Contract 610 of payee 51 has the child contract 611, and 620 belongs to payee 55.
            // The November plan counts dealings up to October.
            LRows.Table("HT").Inserts.AddRange(new[] { new ServerRow { { "HTID", 610 }, { "YFID", 51 }, { "HTJE", 1000.0 }, { "BZJGID", 3 }, { "MC", "钢材采购" } },
                new ServerRow { { "HTID", 611 }, { "HTPID", 610 }, { "YFID", 51 }, { "HTJE", 200.0 }, { "BZJGID", 3 } },
                new ServerRow { { "HTID", 620 }, { "YFID", 55 }, { "HTJE", 500.0 }, { "BZJGID", 3 }, { "MC", "劳务分包" } } });
            LRows.Table("FB_HT").Inserts.AddRange(new[] { new ServerRow { { "FBHTID", 612 }, { "HTID", 610 } }, new ServerRow { { "FBHTID", 621 }, { "HTID", 620 } } });
            LRows.Table("FB_YJS").Inserts.Add(new ServerRow { { "YJSID", 613 }, { "FBHTID", 612 }, { "JSRQ", LDay(2026, 9, 15) }, { "JE", 400.0 } });
            LRows.Table("FB_JS").Inserts.AddRange(new[] { new ServerRow { { "JSID", 614 }, { "FBHTID", 612 }, { "JSRQ", LDay(2026, 10, 1) }, { "JE", 700.0 } },
                new ServerRow { { "JSID", 615 }, { "FBHTID", 612 }, { "JSRQ", LDay(2026, 11, 5) }, { "JE", 50.0 } },
                new ServerRow { { "JSID", 622 }, { "FBHTID", 621 }, { "JSRQ", LDay(2026, 8, 1) }, { "JE", 300.0 } } });
            LRows.Table("QT_FKSQD").Inserts.AddRange(new[] { new ServerRow { { "FKSQDID", 616 }, { "HTID", 610 }, { "FKJE", 250.0 }, { "YZF", true }, { "FKRQ", LDay(2026, 10, 10) } },
                new ServerRow { { "FKSQDID", 623 }, { "HTID", 620 }, { "FKJE", 100.0 }, { "YZF", true }, { "FKRQ", LDay(2026, 9, 10) } } });
            GEPSServiceAgent.Server.Save(LRows);
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            string LOffered = "";
            EventHandler LShown = (s, e) =>
            {
                Business.GEPSSelectPopupFrame LPopup = (Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame;
                GSP.WinForm.GSPView LPayees = LPopup.PopupSelectDetailFrame.DataView;
                LOffered += string.Join(",", Enumerable.Range(0, LPayees.RecordCount).Select(i => LPayees[i].GetAsString("MC"))) + ";";
                IGSPRecord LPicked = null;
                ((GEPSMultiSelectDetailFrame)LPopup.PopupSelectDetailFrame).MoveInRecord(LPayees[0], ref LPicked);
                ((GEPSEditor)s).Ok();
            };
            // Keeps header rows that have a planned payment or payments made, and reads six fields
            // of each.
            Func<IGSPModel, string> LHeaders = m => string.Join(";", m.TableByName("FGFZFMXBT", "").CreateRecordList("").Cast<IGSPRecord>().Where(r => r.GetAsFloat("JHFK") != 0 || r.GetAsFloat("LJZFJE") != 0)
                .Select(r => string.Join(" ", new[] { "ZFLX", "LJGJJE", "LJJSJE", "LJZFJE", "AHTQKJE", "JHFK" }.Select(f => r.GetAsString(f)))));
            // 材料费: estimate 400 of September, settlement 700 of October (the 50 of November left
            // out), paid 250, arrears 700 − 250 = 450, planned 900. 人工费: settled 300, paid 100,
            // arrears 200, planned 60. 其他费用: the fee line's 15.
            const string LExpected = "材料费 400 700 250 450 900;人工费 0 300 100 200 60;其他费用 0 0 0 0 15";
            GEPSEditor.FormShown += LShown;
            try
            {
                IGSPRecord LBill = null;
                WithPeriod(2026, 11, () => LBill = LFrame.NewBill());
                // The six payment types are listed in this order.
                Assert.Equal("材料费;机械使用费;人工费;专业分包费;其他费用;其他单位", string.Join(";", LFrame.BizModel.TableByName("FGFZFMXBT", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("ZFLX"))));
                GEPSZJSZJHZFMXDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHZFMXDetailFrame>().First();
                LPage.Active();
                foreach (string LType in new[] { "1 CL", "3 RGF" })
                {
                    // Header IDs 1 and 3 are paired with the suffixes of their picker actions.
                    LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("FGFZFMXBT", "").FindByID(int.Parse(LType.Split(' ')[0]));
                    LPage.alModuleDetail.Actions.First(a => a.Name == "acSelectFGF_" + LType.Split(' ')[1]).Execute();
                }
                Assert.Equal("甲钢铁贸易公司,乙建材公司;丙劳务公司;", LOffered);
                IGSPTable LLines = LFrame.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "");
                LLines.Locate("GYSID", 51).SetAsFloat("JHJE", 900);
                LLines.Locate("GYSID", 55).SetAsFloat("JHJE", 60);
                IGSPRecord LFee = LFrame.BizModel.TableByName("ZJ_SZJH_QTFYZFMX", "").NewRecord();
                LFee.SetAsInteger("BillID", LBill.ID);
                LFee.SetAsInteger("ZJZFLXID", 5);
                LFee.SetAsFloat("JHJE", 15);
                LFrame.BizModel.TableByName("ZJ_SZJH_QTFYZFMX", "").Append(LFee);
                Assert.Equal(LExpected, LHeaders(LFrame.BizModel.ModelIntf));
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                LFrame.Dispose();
            }
            Restart();
            LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            try
            {
                Assert.Equal(LExpected, LHeaders(LFrame.BizModel.ModelIntf));
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(t => t.Text == "支付汇总");
                // On 支付汇总 the row with JHFK 900 carries 400, 250 paid, 450 arrears and the 900
                // planned.
                Assert.Equal("材料费 400 250 450 900", string.Join(";", LFrame.BizModel.TableByName("ZJSZJHZFHZ", "").CreateRecordList("JHFK = 900").Cast<IGSPRecord>()
                    .Select(r => string.Join(" ", new[] { "MC", "LJFSJE", "LJZFJE", "QKJE", "JHFK" }.Select(f => r.GetAsString(f))))));
            }
            finally
            {
                LFrame.Dispose();
            }
            Assert.Equal("", LMessages);
        }

        /// <summary>A volume's 选择过程资料分类 offers the process-documents catalogue rows of its unit project that hold
        /// documents, named by their standard forms; the ticked rows become catalogue entries of the volume with their
        /// documents (来源 过程资料); an entry's 选择过程资料 offers its row's documents, those already taken marked; kept after a
        /// restart.</summary>
        [Fact]
        public void CompletionArchivePicksProcessDocuments()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            ChangeList LRows = new ChangeList();
            LRows.Table("JG_DBGF_FLZL").Inserts.AddRange(new[] { new ServerRow { { "DBGFFLZLID", 701 }, { "MC", "开工报告" } },
                new ServerRow { { "DBGFFLZLID", 702 }, { "MC", "施工日志" } }, new ServerRow { { "DBGFFLZLID", 703 }, { "MC", "隐蔽验收" } } });
            LRows.Table("JG_DBGF_ZJML").Inserts.Add(new ServerRow { { "ZJMLID", 704 }, { "MC", "表单目录" }, { "JMPZ", "<GridSetting/>" } });
            LRows.Table("GCZLJL").Inserts.Add(new ServerRow { { "GCZLJLID", 710 }, { "BZJGID", 3 }, { "DWGCID", 1 } });
            // Catalogue rows 711 to 713 belong to process record 710. Only 711 and 712 hold
            // documents: 721 and 722 under 711, and 723 under 712.
            LRows.Table("JG_ZLDJ_MX").Inserts.AddRange(new[] { new ServerRow { { "ZLDJMXID", 711 }, { "BillID", 710 }, { "LX", 1 }, { "DBGFFLZLID", 701 }, { "ZJMLID", 704 } },
                new ServerRow { { "ZLDJMXID", 712 }, { "BillID", 710 }, { "LX", 1 }, { "DBGFFLZLID", 702 }, { "ZJMLID", 704 } },
                new ServerRow { { "ZLDJMXID", 713 }, { "BillID", 710 }, { "LX", 1 }, { "DBGFFLZLID", 703 }, { "ZJMLID", 704 } } });
            LRows.Table("JG_ZLDJ_ZL").Inserts.AddRange(new[] { new ServerRow { { "ZLDJZLID", 721 }, { "ZLDJMXID", 711 }, { "MC", "开工报告-一号楼" } },
                new ServerRow { { "ZLDJZLID", 722 }, { "ZLDJMXID", 711 }, { "MC", "开工报告-附件" } },
                new ServerRow { { "ZLDJZLID", 723 }, { "ZLDJMXID", 712 }, { "MC", "施工日志-三月" } } });
            GEPSServiceAgent.Server.Save(LRows);
            IGSPRecord LProcess = GEPSServiceAgent.LoadTable(new GSPMemModel(), "GCZLJL", null, null).FindByID(710);
            GEPSJGZLZJFrame.CreateJGZLZJ(LProcess, new GEPSModuleContext(3));
            GEPSJGZLZJFrame LFrame = (GEPSJGZLZJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGZLZJ", new GEPSModuleContext(3));
            string LOffered = "";
            EventHandler LShown = (s, e) =>
            {
                IGSPTable LData = ((GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame).tblData.TableIntf;
                // Marks rows already taken with "*" and ticks only the rows not taken yet.
                LOffered += string.Join(",", Enumerable.Range(0, LData.RecordCount).Select(i => LData[i].GetAsString("MC") + (LData[i].GetAsBoolean("HasSelected") ? "*" : ""))) + ";";
                for (int i = 0; i < LData.RecordCount; i++)
                    LData[i].SetAsBoolean("Checked", !LData[i].GetAsBoolean("HasSelected"));
                ((GEPSEditor)s).Ok();
            };
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            Func<Control, string, GSP.WinForm.Actions.Action> LAction = (f, n) =>
                GSP.WinForm.GSPComponent.OwnedBy(f).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == n);
            int LBillID;
            GEPSEditor.FormShown += LShown;
            try
            {
                LBillID = LFrame.CurrentBill.ID;
                LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSwitch").Execute();
                LAction(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSJGZLZJDetailFrame>().Single(), "acAdd").Execute();
                GEPSJGZLZJMLDetailFrame LCatalogue = LAll(LFrame).OfType<GEPSJGZLZJMLDetailFrame>().Single();
                LAction(LCatalogue, "acSelectGCZL").Execute();
                // Row 713 holds no document, so two rows are offered, and each becomes an entry
                // from 过程资料.
                Assert.Equal("开工报告,施工日志;", LOffered);
                Assert.Equal("开工报告|过程资料|711;施工日志|过程资料|712", string.Join(";", LCatalogue.DataSourcedsBillDetail.ViewProviders[0].ViewProvider.ViewIntf.CreateRecordList("", null)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("ZLTM") + "|" + r.GetAsString("LY") + "|" + r.GetAsInteger("ZLDJMXID"))));
                LOffered = "";
                LCatalogue.DataSourcedsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("JG_ZLZJ_ML", "").Locate("ZLDJMXID", 711);
                LAction(LAll(LFrame).OfType<GEPSJGZLZJZLDetailFrame>().Single(), "acSelectGCZL").Execute();
                // Both documents of 711 come marked, because the catalogue pick already took them.
                Assert.Equal("开工报告-一号楼*,开工报告-附件*;", LOffered);
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                LFrame.Dispose();
            }
            Restart();
            // Three documents are kept: the two of 711 and 723 of 712.
            Assert.Equal("开工报告-一号楼|过程资料;开工报告-附件|过程资料;施工日志-三月|过程资料", string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), "JG_ZLZJ_ZL", null, null)
                .CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + "|" + r.GetAsString("LY")).OrderBy(t => t)));
            Assert.Equal("", LMessages);
        }
    

        /// <summary>The module's state as src reads it (DataState): MODULE.CLCGJSD with AutoCreateCLJGTCD makes the price
        /// adjustment bill (MODULE.CLJGDCD) of a new settlement; saving the settlement edited keeps that bill.</summary>
        [Fact]
        public void EditedSettlementKeepsItsPriceAdjustment()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            // The option is set on the current session's SystemOption before the module opens.
            FrameworkAuthorization.GetCurrentSession().SystemOption.SetAsBoolean("AutoCreateCLJGTCD", true);
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCGJSD", new GEPSModuleContext(3));
            Func<string> LAdjustments = () => string.Join(",", GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_JGTCD", null, null)
                .CreateRecordList("CGJSDID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>().Select(r => r.ID));
            try
            {
                LFrame.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 11, 20).ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), LMessages);
                string LMade = LAdjustments();
                // The first save makes one adjustment bill, whose ID is kept.
                Assert.Matches("^[0-9]+$", LMade);
                LFrame.CurrentBill.DataRecord.SetAsFloat("JSRQ", new DateTime(2026, 11, 21).ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), LMessages);
                // Saving the edited settlement leaves the same adjustment IDs.
                Assert.Equal(LMade, LAdjustments());
            }
            finally
            {
                LFrame.Dispose();
            }
            Assert.Equal("", LMessages);
        }
    

        /// <summary>A plan's save runs its strategy's check of the unit works' statuses (the module's state is set when
        /// saving): a status after an empty one is refused with its message; the row mended, the plan saves.</summary>
        [Fact]
        public void PlanSaveChecksTheUnitWorksStatuses()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            GEPSNDSCJHFrame LFrame = NewAnnualPlan();
            try
            {
                IGSPRecord LRow = LFrame.BizModel.TableByName("SC_NDSCJH_MX", "").Locate("BillID;DWGCID", new object[] { LFrame.CurrentBill.ID, 1 });
                // GCZT1 3 after an empty status is refused. The regular expression allows any
                // field names in the message.
                LRow.SetAsInteger("GCZT1", 3);
                LFrame.LogCommand();
                Assert.False(LFrame.Save(null));
                Assert.Matches("^单位工程'一号楼'中:.*为空,.*应为新开/空！;$", LMessages);
                // GCZT1 0 mends the row, and the plan saves.
                LRow.SetAsInteger("GCZT1", 0);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), LMessages);
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        /// <summary>At the project (its user signed in) a month's plan starts with the project's unit works; 选择项目/单位工程
        /// offers those not in it (GEPSDWGCMultiSelectPopupFrame) and adds the picked; the units' amounts sum into the
        /// project's row. The month's statistics start with the plan's unit works; after a restart the plan reads back
        /// and the comparison (GEPSCZJHSJDBFX) sets the project's statistics against its plan.</summary>
        [Fact]
        public void ProjectMonthPlanPicksUnitWorksAndMeetsItsStatistics()
        {
            string LMessages = "";
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            Func<IGSPTable, string, string> LRows = (t, f) => string.Join(" ", t.CreateRecordList("").Cast<IGSPRecord>()
                .OrderBy(r => r.GetAsInteger(f.Split(';')[0])).Select(r => string.Join(":", f.Split(';').Select(x => r.GetAsString(x)))));
            // Signs in as user xm and uses that user's organisation for every module. Restart
            // signs in again, so this is repeated after it.
            GEPSModuleContext LContext = new GEPSModuleContext(FrameworkAuthorization.SignIn("xm").OrgID);
            GEPSYDSCJHFrame LFrame = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", LContext);
            WithPeriod(2027, 1, () => LFrame.NewBill());
            IGSPTable LMX = LFrame.BizModel.TableByName("SC_YDSCJH_MX", ""), LJG = LFrame.BizModel.TableByName("SC_YDSCJH_JGMX", "");
            Assert.Equal("1:100 2:250", LRows(LMX, "DWGCID;JZMJ"));
            // Unit work 2 is deleted so that the picker offers it.
            LMX.Locate("DWGCID", 2).Delete();
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                IGSPTable LUnits = ((GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame).tblData.TableIntf;
                LOffered = LRows(LUnits, "DWGCID;MC");
                // This picker ticks through a Selected field, not Checked.
                LUnits[0].SetAsBoolean("Selected", true);
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                Braletor.GSP.WinForm.GSPComponent.OwnedBy(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSCJHTJDetailFrames>().Single())
                    .OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddDWGC").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Assert.Equal("2:二号楼", LOffered);
            foreach (object[] LRow in new[] { new object[] { 1, 30.0 }, new object[] { 2, 20.0 } })
            {
                LMX.Locate("DWGCID", LRow[0]).SetAsFloat("SRJE", (double)LRow[1]);
                LMX.Locate("DWGCID", LRow[0]).SetAsInteger("BYMGCZT", 0);
            }
            // 30 + 20 = 50 on organisation 3's row.
            Assert.Equal("50", LJG.Locate("JGID", 3).GetAsString("JE"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null), LMessages);
            LFrame.Dispose();

            GEPSYDSCTJFrame LStat = (GEPSYDSCTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCTJ", LContext);
            WithPeriod(2027, 1, () => LStat.NewBill());
            LMX = LStat.BizModel.TableByName("SC_YDSCTJ_MX", "");
            // The statistics start with both of the plan's unit works.
            Assert.Equal("1:100 2:250", LRows(LMX, "DWGCID;JZMJ"));
            LMX.Locate("DWGCID", 1).SetAsFloat("SRZXWCCZ", 25);
            LMX.Locate("DWGCID", 2).SetAsFloat("SRZXWCCZ", 15);
            LMX.Locate("DWGCID", 2).SetAsFloat("SRBQTZ", 2);
            LStat.LogCommand();
            Assert.True(LStat.Save(null), LMessages);
            LStat.Dispose();

            Restart();
            LContext = new GEPSModuleContext(FrameworkAuthorization.SignIn("xm").OrgID);
            LFrame = (GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", LContext);
            Assert.Equal("1:30 2:20", LRows(LFrame.BizModel.TableByName("SC_YDSCJH_MX", ""), "DWGCID;SRJE"));
            LFrame.Dispose();
            // Plan 30 + 20 = 50. Statistics 25 + 15 plus unit work 2's adjustment of 2 give 42. 42
            // / 50 = 84 percent.
            using (GEPSModuleFrame LCompare = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSCZJHSJDBFX", LContext))
                Assert.Equal("3:示范项目:2027:1:50:42:84", LRows(LCompare.BizModel.TableByName("QueryResult", ""), "OrgID;JGMC;NF;YF;JHCZ;SJCZ;WCBL"));
        }
    }
}
