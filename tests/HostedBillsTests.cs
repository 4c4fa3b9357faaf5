using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Modules.CLDBJS;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The bills whose screen is the plain bill frame with src's pages (Module.xml): each takes its rows through
    /// its pages' own actions and pickers, saves, and reads them back after a restart; from a fresh data folder.</summary>
    [Collection("Server")]
    public class HostedBillsTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-hosted-" + Guid.NewGuid().ToString("N"));
        private readonly List<Control> FOpened = new List<Control>();

        public HostedBillsTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            Restart();
        }

        public void Dispose()
        {
            CloseAll();
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void CloseAll()
        {
            foreach (Control LFrame in FOpened)
                LFrame.Dispose();
            FOpened.Clear();
        }

        private void Restart()
        {
            CloseAll();
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private GEPSBillFrame Open(string AModuleCode, int AOrgID = 3)
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
            FOpened.Add(LFrame);
            return LFrame;
        }

        private static T Page<T>(GEPSBillFrame AFrame) where T : GEPSDetailFrame
        {
            T LPage = AFrame.DetailFrames.OfType<T>().Single();
            LPage.Active();
            return LPage;
        }

        private static Braletor.GSP.WinForm.Actions.Action ActionOf(Control APage, string AText)
        {
            return GSPComponent.OwnedBy(APage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText);
        }

        /// <summary>Runs the page action named AText; its picker offers records (returned as AShow gives them), moves
        /// those with the given IDs into the picked list and is closed with OK (Cancel when none are given).</summary>
        private static string[] Pick(Control APage, string AText, Func<IGSPRecord, string> AShow, params int[] AIDs)
        {
            string[] LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSSelectDetailFrame LFrame = ((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                LOffered = LFrame.GetSourceRecords().Select(AShow).OrderBy(x => x).ToArray();
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)LFrame;
                foreach (int LID in AIDs)
                {
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(LID);
                    LPick.acMoveIn.Execute();
                }
                if (AIDs.Length > 0)
                    LEditor.Ok();
                else
                    LEditor.Cancel();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                Braletor.GSP.WinForm.Actions.Action LAction = ActionOf(APage, AText);
                LAction.Update();
                Assert.True(LAction.Enabled, AText);
                LAction.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            return LOffered;
        }

        private static string RowsOf(GEPSBillFrame AFrame, string ATable, string AFields, string AFilter = "")
        {
            return string.Join(",", AFrame.BizModel.TableByName(ATable, "").CreateRecordList(AFilter, null)
                .Select(r => string.Join(" ", AFields.Split(' ').Select(f => r.EvalExpr(f).AsString))).OrderBy(x => x));
        }

        /// <summary>A receipt of 10 螺纹钢 at 4000 and 30 圆钢 at 450 (MODULE.CLRK, 选择字典材料), then an issue bill
        /// (MODULE.CLCKD, 选择在库材料) of all of it with the subject 材料费 on the steel; the issue rows' IDs.</summary>
        private int[] IssueSteelAndRoundBar()
        {
            GEPSBillFrame LReceipts = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReceipts);
            LReceipts.NewBill();
            Pick(LLines, "选择字典材料", r => "", 21, 22);
            foreach (IGSPRecord LRow in LLines.dsBillDetail.RowNodes.Select(n => n.RecordIntf))
            {
                LRow.SetAsFloat("SL", LRow.GetAsInteger("CLID") == 21 ? 10 : 30);
                LRow.SetAsFloat("DJ", LRow.GetAsInteger("CLID") == 21 ? 4000 : 450);
            }
            LReceipts.LogCommand();
            Assert.True(LReceipts.Save(null));
            int[] LStock = LLines.dsBillDetail.RowNodes.Select(n => n.RecordIntf.ID).ToArray();
            GEPSBillFrame LIssues = Open("MODULE.CLCKD");
            GEPSCLCKDDetailFrame LIssue = Page<GEPSCLCKDDetailFrame>(LIssues);
            LIssues.NewBill();
            Pick(LIssue, "选择在库材料", r => "", LStock);
            IGSPRecord[] LRows = LIssue.dsBillDetail.RowNodes.Select(n => n.RecordIntf).OrderBy(r => r.GetAsInteger("CLID")).ToArray();
            LRows[0].SetAsInteger("CBKMID", 61);
            LIssues.LogCommand();
            Assert.True(LIssues.Save(null));
            return LRows.Select(r => r.ID).ToArray();
        }

        [Fact]
        public void RepairSettlementTakesTheRepairBillsItemsAndFlagsThemSettled()
        {
            // MODULE.CLWXD: two repair bills, each with its material row and a repair item of 200 and of 150 (its page's 增加)
            GEPSBillFrame LRepairs = Open("MODULE.CLWXD");
            Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame LItems = Page<Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame>(LRepairs);
            int[] LBills = new int[2];
            for (int i = 0; i < 2; i++)
            {
                IGSPRecord LBill = LRepairs.NewBill();
                LBills[i] = LBill.ID;
                LBill.SetAsFloat("WXRQ", new DateTime(2026, 11, 20).ToOADate());
                LItems.dsBillDetail.CurrentRecord = LRepairs.BizModel.TableByName("CL_WXD_MX", "").CreateRecordList("WXDID = " + LBill.ID, null).Single();
                LItems.acAdd.Execute();
                LRepairs.BizModel.TableByName("CL_WXD_MX_WXMX", "").CreateRecordList("BillID = " + LBill.ID, null).Single().SetAsFloat("JE", i == 0 ? 200 : 150);
                LRepairs.LogCommand();
                Assert.True(LRepairs.Save(null));
            }
            Restart();

            // MODULE.CLWXJSD (维修结算单): 选择单据 (edtrSelectWXDJ) offers both; picked, their material rows and items come in
            // (TGEPSCLWXJSD_DJMXFrame, TGEPSCLWXJSD_WXMXFrame) and the bills are flagged settled (DJ.JSBZ)
            GEPSBillFrame LFrame = Open("MODULE.CLWXJSD");
            Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_DJMXFrame LPage = Page<Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_DJMXFrame>(LFrame);
            LFrame.NewBill();
            Assert.Equal(LBills.Select(i => i.ToString()), Pick(LPage, "选择单据", r => r.GetAsString("WXDID"), LBills));
            Assert.Equal("150,200", RowsOf(LFrame, "CL_WXJSD_WXXMX", "JE"));
            Assert.Equal(2, LFrame.BizModel.TableByName("CL_WXJSD_WXMX", "").RecordCount);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLWXJSD");
            Assert.Equal("150,200", RowsOf(LFrame, "CL_WXJSD_WXXMX", "JE"));
            Assert.Equal("True,True", RowsOf(LFrame, "DJ", "JSBZ", "DJLX = 'CLWXD'"));
            LPage = Page<Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_DJMXFrame>(LFrame);
            LFrame.NewBill();
            Assert.Empty(Pick(LPage, "选择单据", r => r.GetAsString("WXDID")));
        }

        [Fact]
        public void FreightSettlementTakesTheRecordsFeesAndFlagsThemSettled()
        {
            // MODULE.CLYZFJLD (运杂费记录单, the plain grid page src's handler names): two records, fees of 500 and 300 + 120
            GEPSBillFrame LRecords = Open("MODULE.CLYZFJLD");
            GEPSBillGridDetailFrame LFees = Page<GEPSBillGridDetailFrame>(LRecords);
            int[] LBills = new int[2];
            foreach (double[] LAmounts in new[] { new[] { 500.0 }, new[] { 300.0, 120.0 } })
            {
                LBills[LAmounts.Length - 1] = LRecords.NewBill().ID;
                foreach (double LAmount in LAmounts)
                {
                    LFees.acAdd.Execute();
                    LFees.dsBillDetail.CurrentRecord.SetAsString("MC", "运费");
                    LFees.dsBillDetail.CurrentRecord.SetAsFloat("JE", LAmount);
                }
                LRecords.LogCommand();
                Assert.True(LRecords.Save(null));
            }
            Restart();

            // MODULE.CLYZFJSD (运杂费结算单): 选择单据 (edtrSelectYZFDJ) offers both; picked, their fees are its fee rows and the
            // records are flagged settled (DJ.JSBZ)
            GEPSBillFrame LFrame = Open("MODULE.CLYZFJSD");
            Braletor.GEPS.Business.Modules.CLYZFJSD.GEPSCLYZFJSD_DJMXFrame LPage = Page<Braletor.GEPS.Business.Modules.CLYZFJSD.GEPSCLYZFJSD_DJMXFrame>(LFrame);
            LFrame.NewBill();
            Assert.Equal(new[] { "420", "500" }, Pick(LPage, "选择单据", r => r.GetAsString("JE"), LBills));
            Assert.Equal("120,300,500", RowsOf(LFrame, "CL_YZFJSD_FYMX", "JE"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLYZFJSD");
            Assert.Equal("120,300,500", RowsOf(LFrame, "CL_YZFJSD_FYMX", "JE"));
            Assert.Equal("True,True", RowsOf(LFrame, "DJ", "JSBZ", "DJLX = 'CLYZFJLD'"));
        }

        [Fact]
        public void FreightSettlementOffersItsOrganisationsRecords()
        {
            // a freight record of xm's (500) and of fgs's (300): fgs's settlement (选择单据, EDITOR.CLYZFJSD.YZFDJ) is offered fgs's
            foreach (int LOrg in new[] { 3, 2 })
            {
                GEPSBillFrame LRecords = Open("MODULE.CLYZFJLD", LOrg);
                GEPSBillGridDetailFrame LFees = Page<GEPSBillGridDetailFrame>(LRecords);
                LRecords.NewBill();
                LFees.acAdd.Execute();
                LFees.dsBillDetail.CurrentRecord.SetAsFloat("JE", LOrg == 3 ? 500 : 300);
                LRecords.LogCommand();
                Assert.True(LRecords.Save(null));
            }
            GEPSBillFrame LFrame = Open("MODULE.CLYZFJSD", 2);
            LFrame.NewBill();
            Assert.Equal(new[] { "300" }, Pick(Page<Braletor.GEPS.Business.Modules.CLYZFJSD.GEPSCLYZFJSD_DJMXFrame>(LFrame), "选择单据", r => r.GetAsString("JE")));
        }

        /// <summary>A new bill of the module saved at xm (3) and at fgs (2); their IDs by organisation.</summary>
        private int[] BillAtEachOrganisation(string AModule)
        {
            int[] LBills = new int[4];
            foreach (int LOrg in new[] { 3, 2 })
            {
                GEPSBillFrame LFrame = Open(AModule, LOrg);
                LBills[LOrg] = LFrame.NewBill().ID;
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            return LBills;
        }

        [Fact]
        public void RepairSettlementOffersItsOrganisationsBills()
        {
            // a repair bill of xm's and of fgs's: fgs's repair settlement (选择单据, EDITOR.CLWXJSD.WXDJ) is offered fgs's
            int[] LBills = BillAtEachOrganisation("MODULE.CLWXD");
            GEPSBillFrame LFrame = Open("MODULE.CLWXJSD", 2);
            LFrame.NewBill();
            Assert.Equal(new[] { LBills[2].ToString() }, Pick(Page<Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_DJMXFrame>(LFrame), "选择单据", r => r.GetAsString("WXDID")));
        }

        [Fact]
        public void RepairSettlementsItemsPageShowsItsOwnBillsItems()
        {
            // a repair bill with an item of 20 at xm and of 30 at fgs (MODULE.CLWXD), each settled there (选择单据): after a
            // restart, each settlement's 维修明细 lists its own repaired row and item only
            foreach (int LOrg in new[] { 3, 2 })
            {
                GEPSBillFrame LRepairs = Open("MODULE.CLWXD", LOrg);
                Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame LItems = Page<Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame>(LRepairs);
                IGSPRecord LBill = LRepairs.NewBill();
                LBill.SetAsFloat("WXRQ", new DateTime(2026, 11, 20).ToOADate());
                LItems.dsBillDetail.CurrentRecord = LRepairs.BizModel.TableByName("CL_WXD_MX", "").CreateRecordList("WXDID = " + LBill.ID, null).Single();
                LItems.acAdd.Execute();
                LRepairs.BizModel.TableByName("CL_WXD_MX_WXMX", "").CreateRecordList("BillID = " + LBill.ID, null).Single().SetAsFloat("JE", LOrg == 3 ? 20 : 30);
                LRepairs.LogCommand();
                Assert.True(LRepairs.Save(null));
                GEPSBillFrame LFrame = Open("MODULE.CLWXJSD", LOrg);
                LFrame.NewBill();
                Pick(Page<Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_DJMXFrame>(LFrame), "选择单据", r => "", LBill.ID);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            foreach (int LOrg in new[] { 3, 2 })
            {
                var LPage = Page<Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_WXMXFrame>(Open("MODULE.CLWXJSD", LOrg));
                Assert.Equal(LOrg == 3 ? "20;20" : "30;30", string.Join(";", Enumerable.Range(0, LPage.ggBillDetail.RowCount).Select(r => LPage.ggBillDetail.GetCellText(2, r))));
            }
        }

        [Fact]
        public void TemporaryMachineSettlementOffersItsOrganisationsUseBills()
        {
            // a use bill of xm's and of fgs's: fgs's temporary machine settlement (选择单据, EDITOR.LSJXJSD.SYD) is offered fgs's
            int[] LBills = BillAtEachOrganisation("MODULE.LSJXSYD");
            GEPSBillFrame LFrame = Open("MODULE.LSJXJSD", 2);
            LFrame.NewBill();
            Assert.Equal(new[] { LBills[2].ToString() }, Pick(Page<Braletor.GEPS.Business.Modules.LSJXJSD.GEPSLSJXJSDDJMXFrame>(LFrame), "选择单据", r => r.GetAsString("LSSYDID")));
        }

        [Fact]
        public void TemporaryMachineSettlementSumsTheUseBillsWorkByMachineAndPrice()
        {
            // MODULE.LSJXSYD (临时机械设备使用单, the plain grid pages src's handler names): a bill of 3 台班 吊装 of the tower crane
            // at 1200, 2 of the truck crane at 900 (no 工作内容, 计费单位) and an entry fee of 500; a second of 1 台班 of the tower
            // crane at 1200 and 1 of the truck crane at 900
            GEPSBillFrame LUses = Open("MODULE.LSJXSYD");
            GEPSBillGridDetailFrame[] LPages = LUses.DetailFrames.OfType<GEPSBillGridDetailFrame>().ToArray();
            int[] LBills = new int[2];
            foreach (double[][] LLines in new[] { new[] { new[] { 72, 3, 1200.0 }, new[] { 73, 2, 900.0 } }, new[] { new[] { 72, 1, 1200.0 }, new[] { 73, 1, 900.0 } } })
            {
                LBills[LLines[0][1] == 3 ? 0 : 1] = LUses.NewBill().ID;
                LPages[0].Active();
                foreach (double[] LLine in LLines)
                {
                    LPages[0].acAdd.Execute();
                    IGSPRecord LRow = LPages[0].dsBillDetail.CurrentRecord;
                    LRow.SetAsInteger("JXID", (int)LLine[0]);
                    if (LLine[0] == 72)
                    {
                        LRow.SetAsString("GZNR", "吊装");
                        LRow.SetAsString("JFDW", "台班");
                    }
                    LRow.SetAsFloat("GZL", LLine[1]);
                    LRow.SetAsFloat("DJ", LLine[2]);
                }
                if (LLines[0][1] == 3)
                {
                    LPages[1].Active();
                    LPages[1].acAdd.Execute();
                    LPages[1].dsBillDetail.CurrentRecord.SetAsString("MC", "进出场费");
                    LPages[1].dsBillDetail.CurrentRecord.SetAsFloat("JE", 500);
                }
                LUses.LogCommand();
                Assert.True(LUses.Save(null));
            }
            Restart();

            // MODULE.LSJXJSD (临时机械设备结算单): 选择单据 (edtrSelectBill) offers both; picked (GEPSLSJXJSDMXBuilder), the work is
            // summed by machine, content, unit and price, the fee copied, and the use bills flagged settled (DJ.JSBZ)
            GEPSBillFrame LFrame = Open("MODULE.LSJXJSD");
            Braletor.GEPS.Business.Modules.LSJXJSD.GEPSLSJXJSDDJMXFrame LPage = Page<Braletor.GEPS.Business.Modules.LSJXJSD.GEPSLSJXJSDDJMXFrame>(LFrame);
            LFrame.NewBill();
            Assert.Equal(LBills.Select(i => i.ToString()).OrderBy(x => x), Pick(LPage, "选择单据", r => r.GetAsString("LSSYDID"), LBills));
            Assert.Equal("72 1200 4 4,73 900 3 3", RowsOf(LFrame, "JX_LSJSD_JXMX", "JXID DJ TJGZL JSGZL"));
            Assert.Equal("进出场费 500", RowsOf(LFrame, "JX_LSJSD_QTFYMX", "MC JE"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.LSJXJSD");
            Assert.Equal("72 1200 4 4,73 900 3 3", RowsOf(LFrame, "JX_LSJSD_JXMX", "JXID DJ TJGZL JSGZL"));
            Assert.Equal("True,True", RowsOf(LFrame, "DJ", "JSBZ", "DJLX = 'LSJXSYD'"));
        }

        [Fact]
        public void TemporaryMachineSettlementBooksOnlyWhatItsUseBillsDoNot()
        {
            // MODULE.LSJXSYD: a use bill of the tower crane's 1000 and a fee of 150, both on 机械使用费 (63), one of the truck
            // crane's 400, the tower crane's 1000 and a fee of 200 without a subject (ALines: machine or 0 for a fee, price, subject or 0).
            GEPSBillFrame LUses = Open("MODULE.LSJXSYD");
            GEPSBillGridDetailFrame[] LPages = LUses.DetailFrames.OfType<GEPSBillGridDetailFrame>().ToArray();
            int[] LBills = new[] { new[] { new[] { 72, 1000, 63.0 }, new[] { 0, 150, 63.0 } }, new[] { new[] { 73, 400, 0.0 }, new[] { 72, 1000, 0.0 }, new[] { 0, 200, 0.0 } } }.Select(ALines =>
            {
                int LID = LUses.NewBill().ID;
                foreach (double[] LLine in ALines)
                {
                    GEPSBillGridDetailFrame LPage = LPages[LLine[0] == 0 ? 1 : 0];
                    LPage.Active();
                    LPage.acAdd.Execute();
                    IGSPRecord LRow = LPage.dsBillDetail.CurrentRecord;
                    if (LLine[0] != 0)
                    {
                        LRow.SetAsInteger("JXID", (int)LLine[0]);
                        LRow.SetAsString("GZNR", "吊装");
                        LRow.SetAsString("JFDW", "台班");
                    }
                    LRow.SetAsFloat(LLine[0] == 0 ? "SL" : "GZL", 1);
                    LRow.SetAsFloat("DJ", LLine[1]);
                    if (LLine[2] != 0)
                        LRow.SetAsInteger("CBKMID", (int)LLine[2]);
                }
                LUses.LogCommand();
                Assert.True(LUses.Save(null));
                return LID;
            }).ToArray();
            // MODULE.LSJXJSD takes both in, its machine and fee rows all given 人工费 (62).
            GEPSBillFrame LSettlement = Open("MODULE.LSJXJSD");
            LSettlement.NewBill();
            Pick(Page<Braletor.GEPS.Business.Modules.LSJXJSD.GEPSLSJXJSDDJMXFrame>(LSettlement), "选择单据", r => r.GetAsString("LSSYDID"), LBills);
            foreach (string LTable in new[] { "JX_LSJSD_JXMX", "JX_LSJSD_QTFYMX" })
                foreach (IGSPRecord LRow in LSettlement.BizModel.TableByName(LTable, "").CreateRecordList("", null))
                    LRow.SetAsInteger("CBKMID", 62);
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            // A new 租赁机械成本账 of the month takes the first bill's rows and the settlement's rows of the second, each once (the
            // tower crane's row of both less the first's 1000), and books the first bill and the settlement.
            var LLedger = (Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame)Open("MODULE.ZLJXCBZ");
            LLedger.IsAutoNewTZ = true;
            Assert.True(LLedger.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
            Assert.Equal("62 3 1600,63 2 1150", RowsOf(LLedger, "CB_CBZ_DTMX", "CBKMID BZSL JE", "BillID = " + LLedger.CurrentBill.ID));
            Assert.Equal(new[] { "LSJXJSD", "LSJXSYD" }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ")))
                .Select(r => (string)r.Get("DJLX")).OrderBy(x => x));
        }

        [Fact]
        public void RiskAnalysisNumbersCategoriesAndTheirItems()
        {
            // MODULE.XMFXFX (项目风险分析, TGEPSXMFXFXDetailFrame): 增加风险分类 twice numbers 1, 2; on the first, 增加评估内容
            // twice numbers its items 1, 2, and from an item a third item of the same category is 3
            GEPSBillFrame LFrame = Open("MODULE.XMFXFX");
            Braletor.GEPS.Business.Modules.XMFXFX.GEPSXMFXFXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.XMFXFX.GEPSXMFXFXDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            Braletor.GSP.WinForm.Actions.Action LAdd = LPage.acAdd, LItem = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>()
                .Single(a => a.Name == "acInsertChild");
            IGSPRecord[] LCategories = new IGSPRecord[2];
            for (int i = 0; i < 2; i++)
            {
                LAdd.Execute();
                LCategories[i] = LPage.dsBillDetail.CurrentRecord;
                LCategories[i].SetAsString("MC", i == 0 ? "技术风险" : "经济风险");
            }
            LPage.dsBillDetail.CurrentRecord = LCategories[0];
            for (int i = 0; i < 2; i++)
            {
                LItem.Update();
                LItem.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "评估" + i);
                LPage.dsBillDetail.CurrentRecord = LCategories[0];
            }
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("XM_FXFX_MX", "").CreateRecordList("MC = '评估1'", null).Single();
            LItem.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "评估2");
            string LTree = "技术风险 1 ,经济风险 2 ,评估0 1 技术风险,评估1 2 技术风险,评估2 3 技术风险";
            Assert.Equal(LTree, RowsOf(LFrame, "XM_FXFX_MX", "MC XH ~XM_FXFX_MXPID.MC", "BillID = " + LBill));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.XMFXFX");
            Assert.Equal(LTree, RowsOf(LFrame, "XM_FXFX_MX", "MC XH ~XM_FXFX_MXPID.MC", "BillID = " + LBill));
        }

        [Fact]
        public void RiskAnalysisItemTakesNoNameFromItsCategory()
        {
            // MODULE.XMFXFX: 增加评估内容 on the category 技术风险 adds an item under it with a name of its own, empty
            GEPSBillFrame LFrame = Open("MODULE.XMFXFX");
            Braletor.GEPS.Business.Modules.XMFXFX.GEPSXMFXFXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.XMFXFX.GEPSXMFXFXDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "技术风险");
            Braletor.GSP.WinForm.Actions.Action LItem = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acInsertChild");
            LItem.Update();
            LItem.Execute();
            Assert.Equal(" 1 技术风险,技术风险 1 ", RowsOf(LFrame, "XM_FXFX_MX", "MC XH ~XM_FXFX_MXPID.MC", "BillID = " + LBill));
        }

        [Fact]
        public void BackgroundSurveyCopiesTheOwnerToTheCustomerDirectory()
        {
            // MODULE.XMBJQKDC (项目背景情况调查): the owner's particulars on 业主基本情况 (the bill's record), saved; 同步到客户名录
            // adds the owner to the customer directory (HZDWModuleCode: MODULE.GYSWithLB) under the category 客户
            GEPSBillFrame LFrame = Open("MODULE.XMBJQKDC");
            Braletor.GEPS.Business.Modules.XMBJQKDC.GEPSXMBJQKDCYZQKDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.XMBJQKDC.GEPSXMBJQKDCYZQKDetailFrame>(LFrame);
            IGSPRecord LBill = LFrame.NewBill();
            foreach (string LPair in new[] { "DWBM=K001", "DWMC=丁置业公司", "FRDB=张三", "LXDH=0571-1234567", "JSDWQYXZ=民营" })
                LBill.SetAsString(LPair.Split('=')[0], LPair.Split('=')[1]);
            LBill.SetAsInteger("HZDWLBID", 444);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            string LAsked = null;
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.OK; };
            LPage.grgDetail.CurrentCell = LPage.grgDetail[1, 0];  // a cell of the owner's record
            Braletor.GSP.WinForm.Actions.Action LSync = ActionOf(LPage, "同步到客户名录");
            LSync.Update();
            Assert.True(LSync.Enabled);
            LSync.Execute();
            Assert.Equal("已同步到客户名录", LAsked);
            Restart();
            LFrame = Open("MODULE.XMBJQKDC");
            Assert.Equal("K001 丁置业公司 张三 444", RowsOf(LFrame, "XM_BJQKDC", "DWBM DWMC FRDB HZDWLBID"));
            ServerRow LOwner = GEPSServiceAgent.Server.LoadTable("HZDW").Rows.Single(r => "丁置业公司".Equals(r.Get("MC")));
            Assert.Equal("K001 张三 民营", string.Join(" ", new[] { "BM", "FZR", "QYXZ" }.Select(f => LOwner.Get(f))));
            Assert.Equal(444, GEPSServiceAgent.Server.LoadTable("HZDW_LB").Rows.Single(r => LOwner.Get("HZDWID").Equals(r.Get("HZDWID"))).Get("HZDWLBID"));
        }

        [Fact]
        public void LeaseRequestPicksDictionaryMachinesAndANewLeaseModeClearsTheLessor()
        {
            // MODULE.JXZLSQ (租赁申请单, TGEPSJXZLSQDetailFrame): 选择字典机械设备 (TGEPSJXMultiSelectEditor) picks two machines;
            // a line's lessor goes when its lease mode changes
            GEPSBillFrame LFrame = Open("MODULE.JXZLSQ");
            Braletor.GEPS.Business.Modules.JXZLSQ.GEPSJXZLSQDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.JXZLSQ.GEPSJXZLSQDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            Pick(LPage, "选择字典机械设备", r => "", 72, 73);
            IGSPRecord LCrane = LFrame.BizModel.TableByName("JX_ZLSQ_MX", "").CreateRecordList("JXID = 72", null).Single();
            LCrane.SetAsFloat("SL", 1);
            LCrane.SetAsInteger("ZLDWID", 51);
            LCrane.SetAsInteger("ZLFS", 1);
            Assert.True(LCrane.GetIsNull("ZLDWID"));
            LCrane.SetAsInteger("ZLDWID", 52);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.JXZLSQ");
            Assert.Equal("72 1 52,73  ", RowsOf(LFrame, "JX_ZLSQ_MX", "JXID SL ZLDWID", "BillID = " + LBill));
        }

        [Fact]
        public void LeaseRequestLinesComeBackFromTheirOwnExcelExport()
        {
            // JXZLSQ's 机械明细 导出Excel shows the machine by name and 租赁方式 by its caption; 导入Excel of it on a new bill
            // gives each line its machine, lease mode and lessor (src's ZLFS trigger clears ZLDWID) as they went out
            string LFile = Path.Combine(FRoot, "租赁.xls");
            Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = AImport => LFile;
            GEPSBillFrame LFrame = Open("MODULE.JXZLSQ");
            Braletor.GEPS.Business.Modules.JXZLSQ.GEPSJXZLSQDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.JXZLSQ.GEPSJXZLSQDetailFrame>(LFrame);
            LFrame.NewBill();
            Pick(LPage, "选择字典机械设备", r => "", 72, 73);
            foreach (IGSPRecord LLine in LFrame.BizModel.TableByName("JX_ZLSQ_MX", "").CreateRecordList())
            {
                LLine.SetAsFloat("SL", LLine.GetAsInteger("JXID") - 70);
                LLine.SetAsInteger("ZLFS", LLine.GetAsInteger("JXID") - 71);
                LLine.SetAsInteger("ZLDWID", LLine.GetAsInteger("JXID") - 21);
            }
            LPage.acExportExcel.Execute();
            int LBill = LFrame.NewBill().ID;
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.JXZLSQ");
            Assert.Equal("72 2 1 51,73 3 2 52", RowsOf(LFrame, "JX_ZLSQ_MX", "JXID SL ZLFS ZLDWID", "BillID = " + LBill));
        }

        [Fact]
        public void LeaseRequestLineOffersItsLeaseModes()
        {
            // JXZLSQ's 机械明细: a line's 租赁方式 (ZLFS, column 3) lists 内租 and 外租; 外租 picked is src's JX_ZLSQ_MX_ZLFS_WZ
            GEPSBillFrame LFrame = Open("MODULE.JXZLSQ");
            Braletor.GEPS.Business.Modules.JXZLSQ.GEPSJXZLSQDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.JXZLSQ.GEPSJXZLSQDetailFrame>(LFrame);
            LFrame.NewBill();
            LPage.acAdd.Execute();
            Assert.Equal(new[] { "内租", "外租" }, LPage.ggBillDetail.GetDropDownItems(3, 0).Select(i => i.Key));
            Assert.True(LPage.ggBillDetail.SetCellText(3, 0, "外租"));
            Assert.Equal(GEPSModelTypes.JX_ZLSQ_MX_ZLFS_WZ, LPage.dsBillDetail.CurrentRecord.GetAsInteger("ZLFS"));
        }

        [Fact]
        public void TestEquipmentTakesItsUserFromTransfersAndItsParticularsFromTheLatestCheck()
        {
            // MODULE.JYSYSBGL (检验试验设备管理): 调拨明细 takes no row while the last has no receiving unit; a row sends from the
            // organisation (the first) or from the unit the row before it received, which is its previous row; the bill's user
            // is the last one's receiving unit
            string LAsked = null;
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.OK; };
            GEPSBillFrame LFrame = Open("MODULE.JYSYSBGL");
            Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_DBDetailFrame LTransfers = Page<Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_DBDetailFrame>(LFrame);
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsString("MC", "万能试验机");
            LTransfers.acAdd.Execute();
            LTransfers.acAdd.Execute();
            Assert.Equal("上一条的记录没有选择“调入单位/部门”！不能添加新记录！", LAsked);
            LTransfers.dsBillDetail.CurrentRecord.SetAsFloat("DBRQ", new DateTime(2026, 11, 1).ToOADate());
            LTransfers.dsBillDetail.CurrentRecord.SetAsInteger("DRDWID", 2);
            Assert.Equal(2, LBill.GetAsInteger("SYDWID"));
            IGSPRecord LFirst = LTransfers.dsBillDetail.CurrentRecord;
            Assert.Equal(LFrame.ModuleContext.OrgID, LFirst.GetAsInteger("DCDWID"));
            LTransfers.acAdd.Execute();
            Assert.Equal(LFirst.ID + " 2", LTransfers.dsBillDetail.CurrentRecord.GetAsInteger("JYSYSBGLDBMXPID") + " "
                + LTransfers.dsBillDetail.CurrentRecord.GetAsInteger("DCDWID"));
            LTransfers.dsBillDetail.CurrentRecord.SetAsFloat("DBRQ", new DateTime(2026, 11, 20).ToOADate());
            LTransfers.dsBillDetail.CurrentRecord.SetAsInteger("DRDWID", 5);
            Assert.Equal(5, LBill.GetAsInteger("SYDWID"));

            // 封存/启封: only the last row can be deleted
            Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_FCQFDetailFrame LSeals = Page<Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_FCQFDetailFrame>(LFrame);
            for (int i = 0; i < 2; i++)
            {
                LSeals.acAdd.Execute();
                LSeals.dsBillDetail.CurrentRecord.SetAsInteger("LX", i);
            }
            LSeals.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("ZL_JYSYSBGLFCQFMX", "").CreateRecordList("LX = 0", null).Single();
            LAsked = null;
            LSeals.acDelete.Execute();
            Assert.Equal("存在后期数据，不能删除！", LAsked);
            Assert.Equal(2, LFrame.BizModel.TableByName("ZL_JYSYSBGLFCQFMX", "").RecordCount);

            // 检/校明细: the latest check's particulars are the equipment's
            Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_JXDetailFrame LChecks = Page<Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_JXDetailFrame>(LFrame);
            foreach (int LDay in new[] { 5, 25 })
            {
                LChecks.OnAdd();
                IGSPRecord LCheck = LFrame.BizModel.TableByName("ZL_JYSYSBGLJJMX", "").CreateRecordList("ZSBH is null", null).Single();
                LCheck.SetAsString("ZSBH", "JX-" + LDay);
                LCheck.SetAsFloat("BCJXRQ", new DateTime(2026, 11, LDay).ToOADate());
            }
            Assert.Equal("JX-25", LBill.GetAsString("ZSBH"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.JYSYSBGL");
            Assert.Equal("万能试验机 5 JX-25", RowsOf(LFrame, "ZL_JYSYSBGL", "MC SYDWID ZSBH"));
            Assert.Equal("JX-25,JX-5", RowsOf(LFrame, "ZL_JYSYSBGLJJMX", "ZSBH"));
            Assert.Equal("2 5,3 2", RowsOf(LFrame, "ZL_JYSYSBGLDBMX", "DCDWID DRDWID"));
        }

        [Fact]
        public void TestEquipmentDeletesItsLastTransferWhileAnotherBillHasLaterOnes()
        {
            // MODULE.JYSYSBGL: 调拨明细 and 封存/启封 delete the last row of the bill shown, though a bill made after it has rows
            string LAsked = null;
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.Yes; };
            GEPSBillFrame LFrame = Open("MODULE.JYSYSBGL");
            Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_DBDetailFrame LTransfers = Page<Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_DBDetailFrame>(LFrame);
            Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_FCQFDetailFrame LSeals = Page<Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_FCQFDetailFrame>(LFrame);
            IGSPRecord LFirst = null;
            foreach (string LName in new[] { "万能试验机", "压力试验机" })
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsString("MC", LName);
                LFirst = LFirst ?? LBill;
                LTransfers.acAdd.Execute();
                LTransfers.dsBillDetail.CurrentRecord.SetAsInteger("DRDWID", LBill == LFirst ? 2 : 5);
                LSeals.acAdd.Execute();
                LSeals.dsBillDetail.CurrentRecord.SetAsInteger("LX", LBill == LFirst ? 0 : 1);
            }
            LFrame.LocateBillRecord(LFirst);
            LTransfers.Active();
            LTransfers.acDelete.Execute();
            LSeals.Active();
            LSeals.acDelete.Execute();
            Assert.NotEqual("存在后期数据，不能删除！", LAsked);
            Assert.Equal("5", RowsOf(LFrame, "ZL_JYSYSBGLDBMX", "DRDWID"));
            Assert.Equal("1", RowsOf(LFrame, "ZL_JYSYSBGLFCQFMX", "LX"));
        }

        [Fact]
        public void TestEquipmentTransfersComeBackFromTheirOwnExcelExport()
        {
            // MODULE.JYSYSBGL: 调拨明细's 导出Excel shows both units by name; 导入Excel of that file into another bill gives each
            // line its own sending and receiving unit (the first's 集团公司 too, which src's insert trigger resets to the organisation)
            string LFile = Path.Combine(FRoot, "调拨.xls");
            Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = AImport => LFile;
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSBillFrame LFrame = Open("MODULE.JYSYSBGL");
            Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_DBDetailFrame LTransfers = Page<Braletor.GEPS.Business.Modules.JYSYSBGL.GEPSJYSYSBGL_DBDetailFrame>(LFrame);
            LFrame.NewBill().SetAsString("MC", "万能试验机");
            foreach (int LUnit in new[] { 2, 5 })
            {
                LTransfers.acAdd.Execute();
                LTransfers.dsBillDetail.CurrentRecord.SetAsInteger("DRDWID", LUnit);
            }
            LTransfers.vwBillDetail.ViewIntf[0].SetAsInteger("DCDWID", 1);
            LTransfers.acExportExcel.Execute();
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsString("MC", "万能试验机");
            LTransfers.acImportExcel.Update();
            LTransfers.acImportExcel.Execute();
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.JYSYSBGL");
            Assert.Equal("1 2,2 5", RowsOf(LFrame, "ZL_JYSYSBGLDBMX", "DCDWID DRDWID", "BillID = " + LBill.ID));
        }

        [Fact]
        public void PrequalificationTakesTheUnitsLatestEvaluationGrade()
        {
            // MODULE.GEPSFBGYSPJ: two evaluations of 丙劳务公司 (55), graded B then A
            GEPSBillFrame LRatings = Open("MODULE.GEPSFBGYSPJ");
            foreach (int LMonth in new[] { 10, 11 })
            {
                IGSPRecord LRating = LRatings.NewBill().GetMasterRecord("~HZDWPJID");
                LRating.SetAsFloat("PJRQ", new DateTime(2026, LMonth, 1).ToOADate());
                LRating.SetAsInteger("HZDWID", 55);
                LRating.SetAsString("ZZPDDJ", LMonth == 10 ? "B" : "A");
                LRatings.LogCommand();
                Assert.True(LRatings.Save(null));
            }
            Restart();

            // MODULE.FBTBZGYS (投标资格预审, TGEPSFBTBZGYSDetailFrame): 选择单位 offers the subcontractors (LX 3, 4: 55, not the
            // material suppliers nor the organisations' units) and picks 55; its row takes the unit's latest evaluation date and grade
            GEPSBillFrame LFrame = Open("MODULE.FBTBZGYS");
            Braletor.GEPS.Business.Modules.FBTBZGYS.GEPSFBTBZGYSDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.FBTBZGYS.GEPSFBTBZGYSDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            Assert.Equal(new[] { "55" }, Pick(LPage, "选择单位", r => r.ID.ToString(), 55));
            string LRows = "55 " + new DateTime(2026, 11, 1).ToOADate() + " A";
            Assert.Equal(LRows, RowsOf(LFrame, "FB_TBZGYS_MX", "GYSID ZHPJRQ PDDJ", "BillID = " + LBill));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.FBTBZGYS");
            Assert.Equal(LRows, RowsOf(LFrame, "FB_TBZGYS_MX", "GYSID ZHPJRQ PDDJ", "BillID = " + LBill));
        }

        [Fact]
        public void SubstitutionBillPutsSubstitutesUnderTheRestrictedPlanLine()
        {
            // MODULE.CLXYJH: a need plan of 10 螺纹钢 and 30 圆钢 (选择字典材料)
            GEPSBillFrame LPlans = Open("MODULE.CLXYJH");
            Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame LPlan = Page<Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame>(LPlans);
            LPlans.NewBill();
            Pick(LPlan, "选择字典材料", r => "", 21, 22);
            int[] LLines = LPlan.dsBillDetail.RowNodes.Select(n => n.RecordIntf).OrderBy(r => r.GetAsInteger("CLID")).Select(r => r.ID).ToArray();
            LPlans.LogCommand();
            Assert.True(LPlans.Save(null));
            Restart();

            // MODULE.CLDYD (材料代用单): the steel line restricted (受限材料); on it, 选择代用材料 of TGEPSCLDYD_CLMXDetailFrame
            // picks 圆钢 and 普通硅酸盐水泥, which go under the restricted line (DYDXYMXID)
            GEPSBillFrame LFrame = Open("MODULE.CLDYD");
            GEPSBillGridDetailFrame LRestricted = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single(f => f.Caption == "受限材料");
            LRestricted.Active();
            int LBill = LFrame.NewBill().ID;
            LRestricted.acAdd.Execute();
            IGSPRecord LLine = LRestricted.dsBillDetail.CurrentRecord;
            LLine.SetAsInteger("XYJHMXID", LLines[0]);
            Braletor.GEPS.Business.Modules.CLDYD.GEPSCLDYD_CLMXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.CLDYD.GEPSCLDYD_CLMXDetailFrame>(LFrame);
            LPage.dsBillDetail.CurrentRecord = LLine;
            Pick(LPage, "选择代用材料", r => "", 22, 23);
            Assert.Equal("22 " + LLine.ID + ",23 " + LLine.ID, RowsOf(LFrame, "CL_DYD_MX", "CLID DYDXYMXID", "BillID = " + LBill));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLDYD");
            Assert.Equal("21 22,21 23", RowsOf(LFrame, "CL_DYD_MX", "~DYDXYMXID.~XYJHMXID.CLID CLID", "BillID = " + LBill));
        }

        /// <summary>A concrete supply contract (MODULE.SHGYHT, its 材料明细) of 普通硅酸盐水泥 at 300 and at 320, and tickets
        /// (MODULE.SHXP) of the given quantities on its lines (ALines: the line of each); the tickets' IDs.</summary>
        private int[] ConcreteTickets(double[] AQuantities, int[] ALines)
        {
            GEPSBillFrame LContract = Open("MODULE.SHGYHT");
            GEPSBillCLDetailFrame LLines = LContract.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single(f => f.Caption == "材料明细");
            LLines.Active();
            LContract.NewBill();
            foreach (double LPrice in new[] { 300.0, 320.0 })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 23);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("HTDJ", LPrice);
            }
            int[] LLine = LLines.dsBillDetail.RowNodes.Select(n => n.RecordIntf.ID).ToArray();
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            GEPSBillFrame LTickets = Open("MODULE.SHXP");
            int[] LIDs = new int[AQuantities.Length];
            for (int i = 0; i < AQuantities.Length; i++)
            {
                IGSPRecord LBill = LTickets.NewBill();
                LBill.SetAsInteger("SHHTMXID", LLine[ALines[i]]);
                LBill.SetAsFloat("SL", AQuantities[i]);
                LBill.SetAsFloat("JCRQ", new DateTime(2026, 11, 20).ToOADate());
                LIDs[i] = LBill.ID;
                LTickets.LogCommand();
                Assert.True(LTickets.Save(null));
            }
            return LIDs;
        }

        [Fact]
        public void ConcreteStatementSumsItsTicketsAndTheSettlementTakesAndFlagsIt()
        {
            int[] LTickets = ConcreteTickets(new[] { 8.0, 4.0, 12.0 }, new[] { 0, 0, 1 });
            Restart();

            // MODULE.SHDZD (商混对账单): 选择单据 (edtrSelectSHXP) picks the three tickets; the material rows hold each price's quantity
            GEPSBillFrame LFrame = Open("MODULE.SHDZD");
            Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>(LFrame);
            IGSPRecord LStatement = LFrame.NewBill();
            Pick(LPage, "选择单据", r => "", LTickets);
            Assert.Equal("23 300 12,23 320 12", RowsOf(LFrame, "CL_SHDZD_CLMX", "CLID HTDJ TJSL"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.SHDZD");
            Assert.Equal("23 300 12,23 320 12", RowsOf(LFrame, "CL_SHDZD_CLMX", "CLID HTDJ TJSL"));
            Assert.Equal(3, LFrame.BizModel.TableByName("CL_SHDZD_DJMX", "").RecordCount);

            // MODULE.SHJSD: with 使用对账单 (SYDZD) its 商砼对账单明细 page shows; 选择单据 offers the statement; picked, its
            // tickets become the settlement's ticket rows and the statement and its tickets are flagged settled (DJ.JSBZ)
            GEPSBillFrame LSettlement = Open("MODULE.SHJSD");
            GEPSSHJSD_SHDZDMXFrame LStatements = Page<GEPSSHJSD_SHDZDMXFrame>(LSettlement);
            int LBill = LSettlement.NewBill().ID;
            LSettlement.CurrentBill.DataRecord.SetAsBoolean("SYDZD", true);
            Assert.Equal(new[] { LStatement.ID.ToString() }, Pick(LStatements, "选择单据", r => r.GetAsString("SHDZDID"), LStatement.ID));
            Assert.Equal(string.Join(",", LTickets.OrderBy(i => i.ToString())), RowsOf(LSettlement, "CL_SHJSD_SHXPMX", "SHXPID", "SHJSDID = " + LBill));
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            Restart();
            LSettlement = Open("MODULE.SHJSD");
            Assert.Equal("True,True,True,True", RowsOf(LSettlement, "DJ", "JSBZ", "DJLX in ['SHDZD', 'SHXP']"));
            LStatements = Page<GEPSSHJSD_SHDZDMXFrame>(LSettlement);
            LSettlement.NewBill();
            Assert.Empty(Pick(LStatements, "选择单据", r => r.GetAsString("SHDZDID")));
        }

        [Fact]
        public void ConcreteSettlementOffersItsOrganisationsStatements()
        {
            // a statement of xm's and of fgs's: fgs's concrete settlement (商砼对账单明细 选择单据, EDITOR.SHJSD.DZDJ) is offered fgs's
            int[] LBills = BillAtEachOrganisation("MODULE.SHDZD");
            GEPSBillFrame LFrame = Open("MODULE.SHJSD", 2);
            LFrame.NewBill().SetAsBoolean("SYDZD", true);
            Assert.Equal(new[] { LBills[2].ToString() }, Pick(Page<GEPSSHJSD_SHDZDMXFrame>(LFrame), "选择单据", r => r.GetAsString("SHDZDID")));
        }

        [Fact]
        public void AuditedConcreteSettlementSumsItsTicketsAndTakesBackARemovedOne()
        {
            int[] LTickets = ConcreteTickets(new[] { 8.0, 4.0, 12.0 }, new[] { 0, 0, 1 });
            Restart();

            // MODULE.SHDBJSD (审核定标结算单, TGEPSSHDBJSD_DJMXFrame): 选择单据 (edtrSelectDBDJ) offers the three tickets; picked,
            // the material rows hold each price's quantity (MODULE.SHDBJSD.Sum); removing the 4 takes it off the 300 row
            GEPSBillFrame LFrame = Open("MODULE.SHDBJSD");
            Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame LPage = Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            Assert.Equal(LTickets.Select(i => i.ToString()).OrderBy(x => x), Pick(LPage, "选择单据", r => r.GetAsString("SHXPID"), LTickets));
            Assert.Equal("23 300 12 12,23 320 12 12", RowsOf(LFrame, "CL_SHDBJSD_CLMX", "CLID HTDJ TJSL JSSL"));
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_SHDBJSD_DJMX", "").CreateRecordList("SHXPID = " + LTickets[1], null).Single();
            LPage.dsBillDetail.CurrentRecord.Delete();
            Assert.Equal("23 300 8 8,23 320 12 12", RowsOf(LFrame, "CL_SHDBJSD_CLMX", "CLID HTDJ TJSL JSSL"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.SHDBJSD");
            Assert.Equal("23 300 8 8,23 320 12 12", RowsOf(LFrame, "CL_SHDBJSD_CLMX", "CLID HTDJ TJSL JSSL", "BillID = " + LBill));
            LPage = Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LFrame);
            LFrame.NewBill();
            Assert.Equal(new[] { LTickets[1].ToString() }, Pick(LPage, "选择单据", r => r.GetAsString("SHXPID")));
        }

        [Fact]
        public void AuditedConcreteSettlementTakesARemovedTicketsSurchargeOffItsPrice()
        {
            // two tickets, each with 泵送费 (its ticket line at 20 and at 25): picked into MODULE.SHDBJSD, the surcharge rows
            // hold each price's quantity; removing the second ticket takes its 4 off the 25 row, not off the 20 one
            int[] LTickets = ConcreteTickets(new[] { 8.0, 4.0 }, new[] { 0, 0 });
            ChangeList LData = new ChangeList();
            LData.Table("CL_SHFJFZD").Inserts.Add(new ServerRow { { "SHFJFID", 9800 }, { "BM", "01" }, { "MC", "泵送费" } });
            LData.Table("CL_SHXP_SHFJF").Inserts.Add(new ServerRow { { "SHXPSHFJFID", 9801 }, { "SHXPID", LTickets[0] }, { "SHFJFID", 9800 }, { "DJ", 20.0 } });
            LData.Table("CL_SHXP_SHFJF").Inserts.Add(new ServerRow { { "SHXPSHFJFID", 9802 }, { "SHXPID", LTickets[1] }, { "SHFJFID", 9800 }, { "DJ", 25.0 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.SHDBJSD");
            Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame LPage = Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LFrame);
            LFrame.NewBill();
            Pick(LPage, "选择单据", r => "", LTickets);
            Assert.Equal("9800 20 8 8,9800 25 4 4", RowsOf(LFrame, "CL_SHDBJSD_SHFJF", "SHFJFID HTDJ TJSL JSSL"));
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_SHDBJSD_DJMX", "").CreateRecordList("SHXPID = " + LTickets[1], null).Single();
            LPage.dsBillDetail.CurrentRecord.Delete();
            Assert.Equal("9800 20 8 8", RowsOf(LFrame, "CL_SHDBJSD_SHFJF", "SHFJFID HTDJ TJSL JSSL"));
        }

        [Fact]
        public void ReturnBillTakesIssuedRowsWithTheirSubjectAndOffersWhatIsLeft()
        {
            int[] LIssued = IssueSteelAndRoundBar();
            Restart();

            // MODULE.CLTKD (材料退库单, TGEPSCLTKD_CLMXDetailFrame): 选择字典材料 opens the on-site picker, which offers the
            // issued rows; both picked, 4 of the steel returned: its row takes the issue row's subject (src's default subject).
            GEPSBillFrame LFrame = Open("MODULE.CLTKD");
            GEPSCLTKD_CLMXDetailFrame LPage = Page<GEPSCLTKD_CLMXDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            Assert.Equal(new[] { "21 10", "22 30" }, Pick(LPage, "选择字典材料", r => r.GetAsInteger("CLID") + " " + r.GetAsFloat("BZSL"), LIssued));
            IGSPRecord LSteel = LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf).Single(r => r.GetAsInteger("CLID") == 21);
            LSteel.SetAsFloat("SL", 4);
            Assert.Equal("21 4 61 " + LIssued[0] + " " + LBill + ",22 30  " + LIssued[1] + " " + LBill, RowsOf(LFrame, "CL_TKD_MX", "CLID SL CBKMID ZCMXID TKDID"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();

            LFrame = Open("MODULE.CLTKD");
            Assert.Equal("21 4 61,22 30 ", RowsOf(LFrame, "CL_TKD_MX", "CLID SL CBKMID"));
            // a second return is offered the 6 of steel the first left
            LPage = Page<GEPSCLTKD_CLMXDetailFrame>(LFrame);
            LFrame.NewBill();
            Assert.Equal(new[] { "21 6" }, Pick(LPage, "选择字典材料", r => r.GetAsInteger("CLID") + " " + r.GetAsFloat("BZSL")));

            // MODULE.CLDBJSD's 选择单据 offers the return bill (src's GetDJMXModuleCode names MODULE.CLTKD); picked, its rows are the lines
            LFrame = Open("MODULE.CLDBJSD");
            GEPSDBJSD_DJMXFrame LBills = Page<GEPSDBJSD_DJMXFrame>(LFrame);
            int LSettlement = LFrame.NewBill().ID;
            Assert.Equal(new[] { " " + LBill }, Pick(LBills, "选择单据", r => r.GetAsString("DBDID") + " " + r.GetAsString("TKDID"), LBill));
            Assert.Equal("21 4,22 30", RowsOf(LFrame, "CL_DBJSD_CLMX", "CLID JSSL", "BillID = " + LSettlement));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
        }

        /// <summary>CLDBJSD settled by material (JSFS 1) over two return bills (MODULE.CLTKD) of the issued 螺纹钢, 4 and 6, on
        /// one line of 10: 删除单据 on the first takes its 4 off the line (src's DeleteHZCLMX: a return bill's rows, sFormat2).</summary>
        [Fact]
        public void SettlementByMaterialDropsARemovedReturnBillsQuantity()
        {
            int[] LIssued = IssueSteelAndRoundBar();
            Restart();
            GEPSBillFrame LReturns = Open("MODULE.CLTKD");
            GEPSCLTKD_CLMXDetailFrame LLines = Page<GEPSCLTKD_CLMXDetailFrame>(LReturns);
            List<int> LBills = new List<int>();
            foreach (double LQuantity in new[] { 4.0, 6.0 })
            {
                LBills.Add(LReturns.NewBill().ID);
                Pick(LLines, "选择字典材料", r => "", LIssued[0]);
                LLines.dsBillDetail.RowNodes.Select(n => n.RecordIntf).Single().SetAsFloat("SL", LQuantity);
                LReturns.LogCommand();
                Assert.True(LReturns.Save(null));
            }
            GEPSBillFrame LFrame = Open("MODULE.CLDBJSD");
            GEPSDBJSD_DJMXFrame LPage = Page<GEPSDBJSD_DJMXFrame>(LFrame);
            int LSettlement = LFrame.NewBill().ID;
            LFrame.CurrentBill.DataRecord.SetAsInteger("JSFS", 1);
            Pick(LPage, "选择单据", r => "", LBills.ToArray());
            Assert.Equal("21 10", RowsOf(LFrame, "CL_DBJSD_CLMX", "CLID JSSL", "BillID = " + LSettlement));
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_DBJSD_DJMX", "").CreateRecordList("TKDID = " + LBills[0], null).Single();
            Braletor.GSP.WinForm.Actions.Action LDelete = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acDelete");
            LDelete.Update();
            LDelete.Execute();
            Assert.Equal("21 6", RowsOf(LFrame, "CL_DBJSD_CLMX", "CLID JSSL", "BillID = " + LSettlement));
        }

        [Fact]
        public void LeadTakesTheStatusOfTheEntryDatedNewest()
        {
            // MODULE.XMXXGZ's 跟踪进展: the lead takes the status of its newest entry, also when an older entry's date is moved
            // past the others (its stamp PXZD renewed first)
            GEPSBillFrame LFrame = Open("MODULE.XMXXGZ");
            var LPage = Page<Braletor.TALRELIN.Business.Modules.XMXXGZ.GEPSXMXXGZDetailFrame>(LFrame);
            LFrame.NewBill();
            foreach (var LEntry in new[] { new { JZQK = 869, Day = 1 }, new { JZQK = 870, Day = 5 } })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("GZSJ", new DateTime(2026, 3, LEntry.Day).ToOADate());
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("JZQKID", LEntry.JZQK);
            }
            Assert.Equal(870, LFrame.CurrentBill.DataRecord.GetAsInteger("JZQKID"));
            LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf).Single(r => r.GetAsInteger("JZQKID") == 869).SetAsFloat("GZSJ", new DateTime(2026, 3, 9).ToOADate());
            Assert.Equal(869, LFrame.CurrentBill.DataRecord.GetAsInteger("JZQKID"));
        }
    }
}
