using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Concrete tickets (MODULE.SHXP) and what takes them: the surcharges' cost subject links of an organisation,
    /// a ticket's amounts, and the pickers of the statement (SHDZD) and the settlements (SHJSD, SHDBJSD).</summary>
    [Collection("Server")]
    public class ConcreteTicketsTests : OwnServerTests
    {
        private readonly List<Control> FOpened = new List<Control>();
        private int FContract; // the 商混合同 of the last tickets made (Tickets)

        private GEPSFrame Open(string AModuleCode, int AOrgID = 3)
        {
            GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
            FOpened.Add(LFrame);
            return LFrame;
        }

        private new void Restart()
        {
            FOpened.ForEach(f => f.Dispose());
            FOpened.Clear();
            base.Restart();
        }

        private static T Page<T>(GEPSBillFrame AFrame) where T : GEPSDetailFrame
        {
            T LPage = GEPSDetailFrame.FramesOf(AFrame).OfType<T>().Single();
            LPage.Active();
            return LPage;
        }

        /// <summary>Runs the page's 选择单据 (acSelectBill); its picker's offered IDs come back, those of AIDs are picked (OK).</summary>
        private static int[] Pick(Control APage, params int[] AIDs)
        {
            return Pick("acSelectBill", APage, AIDs);
        }

        /// <summary>Runs the page's select action AAction (as Pick).</summary>
        private static int[] Pick(string AAction, Control APage, params int[] AIDs)
        {
            int[] LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                LOffered = LPick.GetSourceRecords().Select(r => r.ID).OrderBy(i => i).ToArray();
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
                GSP.WinForm.Actions.Action LAction = GSPComponent.OwnedBy(APage).OfType<GSP.WinForm.Actions.Action>().Single(a => a.Name == AAction);
                LAction.Update();
                LAction.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            return LOffered;
        }

        private static string Rows(IGSPTable ATable, string AFields, string AFilter = "")
        {
            return string.Join(",", ATable.CreateRecordList(AFilter, null).Cast<IGSPRecord>()
                .Select(r => string.Join(" ", AFields.Split(' ').Select(f => r.EvalExpr(f).AsString))).OrderBy(x => x));
        }

        /// <summary>admin's surcharge dictionary (MODULE.SPHNTFJFZD): 泵送费 and 超时费, both on the group's subject 材料费 (61).</summary>
        private int[] Surcharges()
        {
            GEPSModuleGridFrame LFrame = (GEPSModuleGridFrame)Open("MODULE.SPHNTFJFZD", 1);
            foreach (string LName in new[] { "泵送费", "超时费" })
            {
                LFrame.c1CommandInsert.PerformClick();
                LFrame.dsData.SetAsString("BM", LName == "泵送费" ? "01" : "02");
                LFrame.dsData.SetAsString("MC", LName);
                LFrame.dsData.SetAsInteger("CBKMID", 61);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            return new[] { "泵送费", "超时费" }.Select(n => LFrame.tblData.TableIntf.LocateEx("MC = '" + n + "'", 0).ID).ToArray();
        }

        /// <summary>xm's concrete supply contract (MODULE.SHGYHT): 普通硅酸盐水泥 at 300 and the given surcharges at their prices
        /// (ASurcharges: surcharge ID, price); then a ticket (MODULE.SHXP) for each quantity on that line with each surcharge line,
        /// dated 2026-12-05 (src's DoSyncDJ prices them); the tickets' IDs, their contract in FContract.</summary>
        private int[] Tickets(double[] AQuantities, params double[] ASurcharges)
        {
            GEPSBillFrame LContract = (GEPSBillFrame)Open("MODULE.SHGYHT");
            GEPSBillCLDetailFrame[] LPages = LContract.DetailFrames.OfType<GEPSBillCLDetailFrame>().ToArray();
            LContract.NewBill();
            LPages[0].Active();
            LPages[0].acAdd.Execute();
            LPages[0].dsBillDetail.CurrentRecord.SetAsInteger("CLID", 23);
            LPages[0].dsBillDetail.CurrentRecord.SetAsFloat("HTDJ", 300);
            int LLine = LPages[0].dsBillDetail.CurrentRecord.ID;
            FContract = LPages[0].dsBillDetail.CurrentRecord.GetAsInteger("BillID");
            List<int> LFJF = new List<int>();
            LPages[1].Active();
            for (int i = 0; i < ASurcharges.Length; i += 2)
            {
                LPages[1].acAdd.Execute();
                LPages[1].dsBillDetail.CurrentRecord.SetAsInteger("SHFJFID", (int)ASurcharges[i]);
                LPages[1].dsBillDetail.CurrentRecord.SetAsFloat("HTDJ", ASurcharges[i + 1]);
                LFJF.Add(LPages[1].dsBillDetail.CurrentRecord.ID);
            }
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            GEPSBillFrame LTickets = (GEPSBillFrame)Open("MODULE.SHXP");
            IGSPTable LTicketFJF = LTickets.BizModel.TableByName("CL_SHXP_SHFJF");
            int[] LIDs = new int[AQuantities.Length];
            for (int i = 0; i < AQuantities.Length; i++)
            {
                IGSPRecord LBill = LTickets.NewBill();
                LBill.SetAsInteger("SHHTID", FContract);
                LBill.SetAsInteger("SHHTMXID", LLine);
                foreach (int LID in LFJF)
                {
                    IGSPRecord LRow = LTicketFJF.NewRecord();
                    LRow.SetAsInteger("SHXPID", LBill.ID);
                    LRow.SetAsInteger("SHHTFJFID", LID);
                    LTicketFJF.Append(LRow);
                }
                LBill.SetAsFloat("SL", AQuantities[i]);
                LBill.SetAsFloat("JCRQ", new DateTime(2026, 12, 5).ToOADate());
                LIDs[i] = LBill.ID;
                LTickets.LogCommand();
                Assert.True(LTickets.Save(null));
            }
            return LIDs;
        }

        /// <summary>Each picker offers the tickets its bill can still take: a ticket on a statement (SHDZD), one settled by
        /// SHJSD and one an audited settlement (SHDBJSD) took are offered by none of the others.</summary>
        [Fact]
        public void EachTicketPickerOffersWhatNoOtherBillTook()
        {
            int[] LTickets = Tickets(new[] { 8.0, 4.0, 12.0, 5.0 });
            Restart();
            GEPSBillFrame LStatement = (GEPSBillFrame)Open("MODULE.SHDZD");
            GEPSDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>(LStatement);
            LStatement.NewBill();
            Assert.Equal(LTickets, Pick(LPage, LTickets[0]));
            LStatement.LogCommand();
            Assert.True(LStatement.Save(null));
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            LPage = Page<GEPSSHJSD_SHXPMXFrame>(LSettlement);
            LSettlement.NewBill().SetAsInteger("SHHTID", FContract);
            Assert.Equal(LTickets.Skip(1), Pick(LPage, LTickets[1]));
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            GEPSBillFrame LAudited = (GEPSBillFrame)Open("MODULE.SHDBJSD");
            LPage = Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LAudited);
            LAudited.NewBill();
            Assert.Equal(LTickets.Skip(2), Pick(LPage, LTickets[2]));
            LAudited.LogCommand();
            Assert.True(LAudited.Save(null));
            Restart();
            LStatement = (GEPSBillFrame)Open("MODULE.SHDZD");
            LStatement.NewBill();
            Assert.Equal(LTickets.Skip(3), Pick(Page<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>(LStatement)));
            LAudited = (GEPSBillFrame)Open("MODULE.SHDBJSD");
            LAudited.NewBill();
            Assert.Equal(LTickets.Skip(3), Pick(Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LAudited)));
        }

        /// <summary>A ticket a statement (SHDZD) or an audited settlement (SHDBJSD) took is not deleted on SHXP (src's
        /// GEPSSHXPBill: Referred); one no bill took is.</summary>
        [Fact]
        public void TicketTakenByAStatementOrSettlementIsNotDeleted()
        {
            int[] LTickets = Tickets(new[] { 8.0, 4.0, 6.0 });
            GEPSBillFrame LStatement = (GEPSBillFrame)Open("MODULE.SHDZD");
            LStatement.NewBill();
            Pick(Page<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>(LStatement), LTickets[0]);
            LStatement.LogCommand();
            Assert.True(LStatement.Save(null));
            GEPSBillFrame LAudited = (GEPSBillFrame)Open("MODULE.SHDBJSD");
            LAudited.NewBill();
            Pick(Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LAudited), LTickets[1]);
            LAudited.LogCommand();
            Assert.True(LAudited.Save(null));
            Restart();
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            Assert.Equal(new[] { false, false, true }, LTickets.Select(t =>
            {
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(t);
                return LFrame.CurrentBill.CanDelete;
            }));
        }

        /// <summary>A ticket of xm's and one of fgs's: fgs's statement (SHDZD 选择单据, EDITOR.SHDZD.XP) and audited settlement
        /// (SHDBJSD 选择单据, EDITOR.SHDBJSD.XP) offer fgs's only.</summary>
        [Fact]
        public void TicketPickersOfferTheirOrganisationsTickets()
        {
            Tickets(new[] { 6.0 });
            GEPSBillFrame LTickets = (GEPSBillFrame)Open("MODULE.SHXP", 2);
            int LTicket = LTickets.NewBill().ID;
            LTickets.LogCommand();
            Assert.True(LTickets.Save(null));
            GEPSBillFrame LStatement = (GEPSBillFrame)Open("MODULE.SHDZD", 2);
            LStatement.NewBill();
            Assert.Equal(new[] { LTicket }, Pick(Page<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>(LStatement)));
            GEPSBillFrame LAudited = (GEPSBillFrame)Open("MODULE.SHDBJSD", 2);
            LAudited.NewBill();
            Assert.Equal(new[] { LTicket }, Pick(Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LAudited)));
        }

        /// <summary>A ticket of 6 at 300 with surcharges at 20 and 15 (src's DoSyncDJ prices them) shows its concrete, surcharge
        /// and total amounts on SHXP and on the settlement's ticket page (SHJSD).</summary>
        [Fact]
        public void TicketAmountsShowOnTheTicketTheSettlementAndTheLedger()
        {
            int[] LSurcharges = Surcharges();
            int LTicket = Tickets(new[] { 6.0 }, LSurcharges[0], 20, LSurcharges[1], 15)[0];
            Restart();
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            IGSPRecord LRecord = LFrame.BizModel.TableByName("CL_SHXP").FindByID(LTicket);
            Assert.Equal("300 35 1800 210 2010", string.Join(" ", "DJ FJFDJ SHJE FJFJE JE".Split(' ').Select(f => LRecord.GetAsString(f))));
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            GEPSSHJSD_SHXPMXFrame LPage = Page<GEPSSHJSD_SHXPMXFrame>(LSettlement);
            LSettlement.NewBill().SetAsInteger("SHHTID", FContract);
            Pick(LPage, LTicket);
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            Restart();
            LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            Assert.Equal("普通硅酸盐水泥 6 300 35 1800 210 2010", Rows(LSettlement.BizModel.TableByName("CL_SHJSD_SHXPMX"),
                "~SHXPID.~SHHTMXID.~CLID.MC SL HTDJ FJFDJ ~SHXPID.SHJE ~SHXPID.FJFJE ~SHXPID.JE"));
        }

        /// <summary>A ticket's 合同材料 (bill info) and 合同附加费 (附加费明细, FJF.GSF) list the lines of its own contract (SHHTID): on the second
        /// contract's ticket the typed 泵送费 picks that contract's line, which prices it (30, not the first contract's 10).</summary>
        [Fact]
        public void TicketSurchargeCellListsItsOwnContractsLines()
        {
            int[] LSurcharges = Surcharges();
            Tickets(new double[0], LSurcharges[0], 10, LSurcharges[1], 20);
            Tickets(new double[0], LSurcharges[0], 30);
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsInteger("SHHTID", LFrame.BizModel.TableByName("CL_SHHT_FJF").LocateEx("HTDJ = 30", 0).GetAsInteger("BillID"));
            Assert.Equal(new[] { LBill.GetAsInteger("SHHTID") }, LFrame.grgBillInfo.GetDropDownItems(1, 4)
                .Select(i => LFrame.BizModel.TableByName("CL_SHHT_MX").FindByID(i.Value).GetAsInteger("BillID")));
            LPage.acAdd.Execute();
            Assert.Equal(new[] { "泵送费" }, LPage.ggBillDetail.GetDropDownItems(0, 0).Select(i => i.Key));
            Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "泵送费"));
            LBill.SetAsFloat("JCRQ", new DateTime(2026, 12, 5).ToOADate());
            Assert.Equal(30, LBill.GetDetailRecords("CL_SHXP_SHFJF", "", false)[0].GetAsFloat("DJ"));
        }

        /// <summary>The month's cost ledger (MODULE.CBZ) takes two tickets of 6 and 4 at 300 on 材料费 (61), surcharges 20 and 15,
        /// the first settled by SHJSD, whose surcharge rows take xm's links (泵送费 材料费, 超时费 人工费): each ticket's concrete
        /// once and the settled surcharges once, a row per subject (成本分摊 and 汇总 too, before the new ledger is saved), kept after a restart.</summary>
        [Fact]
        public void CostLedgerTakesEachConcreteAndSurchargeAmountOnce()
        {
            int[] LSurcharges = Surcharges();
            GEPSModuleGridFrame LLinks = (GEPSModuleGridFrame)Open("MODULE.SPHNTFJFZDCBKMGJ");
            LLinks.tblData.TableIntf.FindByID(LSurcharges[0]).SetAsInteger("CBKMID", 61);
            LLinks.tblData.TableIntf.FindByID(LSurcharges[1]).SetAsInteger("CBKMID", 62);
            LLinks.LogCommand();
            Assert.True(LLinks.Save(null));
            int[] LTickets = Tickets(new[] { 6.0, 4.0 }, LSurcharges[0], 20, LSurcharges[1], 15);
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            foreach (int LID in LTickets)
                LFrame.BizModel.TableByName("CL_SHXP").FindByID(LID).SetAsInteger("CBKMID", 61);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            GEPSSHJSD_SHXPMXFrame LPage = Page<GEPSSHJSD_SHXPMXFrame>(LSettlement);
            LSettlement.NewBill().SetAsInteger("SHHTID", FContract);
            Pick(LPage, LTickets[0]);
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            Restart();

            GEPSCBZFrame LLedger = (GEPSCBZFrame)Open("MODULE.CBZ");
            GEPSCBZ_FTDetailFrame LFT = Page<GEPSCBZ_FTDetailFrame>(LLedger);
            EventHandler LCycle = (s, e) => Application.OpenForms.OfType<GEPSSelectCycleForm>().ToList()
                .ForEach(f => { f.Year = 2026; f.Month = 12; f.DialogResult = DialogResult.OK; });
            Application.Idle += LCycle;
            try
            {
                LLedger.NewBill();
            }
            finally
            {
                Application.Idle -= LCycle;
            }
            Assert.Equal("01 材料费 3120,02 人工费 90", Rows(LFT.smData.TableByName("CB_CBKMZD", ""), "BM MC JE"));
            LLedger.HZDetailFrame.Active();
            Assert.Equal("01 材料费 3120,02 人工费 90", Rows(LLedger.HZDetailFrame.smData.TableByName("CB_CBKMZD", ""), "BM MC JE"));
            Assert.True(LLedger.Save(null));
            Restart();
            LLedger = (GEPSCBZFrame)Open("MODULE.CBZ");
            Assert.Equal("61 3120,62 90", Rows(LLedger.BizModel.TableByName("CB_CBZ_DTMX"), "CBKMID JE", "BillID = " + LLedger.CurrentBill.ID));
            LLedger.HZDetailFrame.Active();
            Assert.Equal("01 材料费 3120,02 人工费 90", Rows(LLedger.HZDetailFrame.smData.TableByName("CB_CBKMZD", ""), "BM MC JE"));
        }

        /// <summary>SHJSD settles two tickets of 6 and 4 with surcharges at 20 and 15 (xm's links 泵送费 材料费, 超时费 人工费): its
        /// 附加费明细 (FJFMX.GSF) shows the surcharge rows by name with their subjects; 超时费 takes 机械使用费 there, kept after a restart.</summary>
        [Fact]
        public void SettlementSurchargePageShowsRowsAndTakesAnotherSubject()
        {
            int[] LSurcharges = Surcharges();
            GEPSModuleGridFrame LLinks = (GEPSModuleGridFrame)Open("MODULE.SPHNTFJFZDCBKMGJ");
            LLinks.tblData.TableIntf.FindByID(LSurcharges[0]).SetAsInteger("CBKMID", 61);
            LLinks.tblData.TableIntf.FindByID(LSurcharges[1]).SetAsInteger("CBKMID", 62);
            LLinks.LogCommand();
            Assert.True(LLinks.Save(null));
            int[] LTickets = Tickets(new[] { 6.0, 4.0 }, LSurcharges[0], 20, LSurcharges[1], 15);
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            LSettlement.NewBill().SetAsInteger("SHHTID", FContract);
            Pick(Page<GEPSSHJSD_SHXPMXFrame>(LSettlement), LTickets);
            Func<GEPSBillGridDetailFrame> LFJF = () => GEPSDetailFrame.FramesOf(LSettlement).OfType<GEPSBillGridDetailFrame>().Single(f => f.Caption == "附加费明细");
            GEPSBillGridDetailFrame LPage = LFJF();
            LPage.Active();
            Func<string> LShown = () => string.Join(",", Enumerable.Range(0, LPage.ggBillDetail.RowCount)
                .Select(r => string.Join(" ", Enumerable.Range(0, 5).Select(c => LPage.ggBillDetail.GetCellText(c, r)))).OrderBy(t => t));
            Assert.Equal("泵送费 10 20 200 材料费,超时费 10 15 150 人工费", LShown());
            int LRow = Enumerable.Range(0, LPage.ggBillDetail.RowCount).Single(r => LPage.ggBillDetail.GetCellText(0, r) == "超时费");
            Assert.True(LPage.ggBillDetail.SetCellText(4, LRow, "机械使用费"));
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            Restart();
            LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            LPage = LFJF();
            LPage.Active();
            Assert.Equal("泵送费 10 20 200 材料费,超时费 10 15 150 机械使用费", LShown());
        }

        /// <summary>SHJSD settles two tickets of 6 and 4 at 300: its 材料明细 (CLMX.GSF) shows src's material row of them, kept after a restart.</summary>
        [Fact]
        public void SettlementMaterialPageSumsTheTickets()
        {
            int[] LTickets = Tickets(new[] { 6.0, 4.0 });
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            LSettlement.NewBill().SetAsInteger("SHHTID", FContract);
            Pick(Page<GEPSSHJSD_SHXPMXFrame>(LSettlement), LTickets);
            Func<string> LShown = () =>
            {
                GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LSettlement).OfType<GEPSBillGridDetailFrame>().Single(f => f.Caption == "材料明细");
                LPage.Active();
                return string.Join(",", Enumerable.Range(0, LPage.ggBillDetail.RowCount)
                    .Select(r => string.Join(" ", Enumerable.Range(0, 6).Select(c => LPage.ggBillDetail.GetCellText(c, r)))));
            };
            Assert.Equal("普通硅酸盐水泥 P.O 42.5 300 10 10 300", LShown());
            LSettlement.LogCommand();
            Assert.True(LSettlement.Save(null));
            Restart();
            LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            Assert.Equal("普通硅酸盐水泥 P.O 42.5 300 10 10 300", LShown());
        }

        /// <summary>The branch's use links (MODULE.YTCBKMGJ) are its own: the group's 用途字典 keeps the subject it gave the use.</summary>
        [Fact]
        public void UseLinksOfTheBranchLeaveTheGroupsDictionary()
        {
            GEPSModuleGridFrame LUses = (GEPSModuleGridFrame)Open("MODULE.YTZD", 1);
            LUses.c1CommandInsert.PerformClick();
            LUses.dsData.SetAsString("BM", "Y1");
            LUses.dsData.SetAsString("MC", "墙体浇筑");
            LUses.dsData.SetAsInteger("CBKMID", 61);
            int LUse = LUses.dsData.GetAsInteger("YTID");
            LUses.LogCommand();
            Assert.True(LUses.Save(null));
            GEPSModuleGridFrame LLinks = (GEPSModuleGridFrame)Open("MODULE.YTCBKMGJ", 2);
            LLinks.tblData.TableIntf.FindByID(LUse).SetAsInteger("CBKMID", 62);
            LLinks.LogCommand();
            Assert.True(LLinks.Save(null));
            Restart();
            Assert.Equal("墙体浇筑 人工费", Rows(((GEPSModuleGridFrame)Open("MODULE.YTCBKMGJ", 2)).tblData.TableIntf, "MC ~CBKMID.MC"));
            Assert.Equal("墙体浇筑 材料费", Rows(((GEPSModuleGridFrame)Open("MODULE.YTZD", 1)).tblData.TableIntf, "MC ~CBKMID.MC"));
        }

        /// <summary>xm's surcharge links (MODULE.SPHNTFJFZDCBKMGJ) are its own, and the settlements' surcharge rows take them (SHJSD, SHDBJSD).</summary>
        [Fact]
        public void SurchargeLinksAreTheOrganisationsOwnAndTheSettlementTakesThem()
        {
            int[] LSurcharges = Surcharges();
            // xm's links (ConcreteSurchargeCostMappingFrame): none yet, though the group's dictionary names 61
            GEPSModuleGridFrame LLinks = (GEPSModuleGridFrame)Open("MODULE.SPHNTFJFZDCBKMGJ");
            Assert.Equal(",", Rows(LLinks.tblData.TableIntf, "CBKMID"));
            LLinks.tblData.TableIntf.FindByID(LSurcharges[0]).SetAsInteger("CBKMID", 63);
            LLinks.tblData.TableIntf.FindByID(LSurcharges[1]).SetAsInteger("CBKMID", 62);
            LLinks.LogCommand();
            Assert.True(LLinks.Save(null));
            Restart();
            LLinks = (GEPSModuleGridFrame)Open("MODULE.SPHNTFJFZDCBKMGJ");
            Assert.Equal("泵送费 机械使用费,超时费 人工费", Rows(LLinks.tblData.TableIntf, "MC ~CBKMID.MC"));
            Assert.Equal("泵送费 材料费,超时费 材料费", Rows(((GEPSModuleGridFrame)Open("MODULE.SPHNTFJFZDCBKMGJ", 1)).tblData.TableIntf, "MC ~CBKMID.MC"));

            // SHJSD (xm): a surcharge row takes the organisation's link (GEPSSHJSD_SHXPMXFrame.DoSyncCBKMIDAfterInsertBill)
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            Page<GEPSSHJSD_SHXPMXFrame>(LSettlement);
            int LBill = LSettlement.NewBill().ID;
            IGSPTable LFJF = LSettlement.BizModel.TableByName("CL_SHJSD_SHFJF");
            foreach (int LID in LSurcharges)
            {
                IGSPRecord LRow = LFJF.NewRecord();
                LRow.SetAsInteger("SHJSDID", LBill);
                LRow.SetAsInteger("SHFJFID", LID);
                LFJF.Append(LRow);
            }
            Assert.Equal("泵送费 63,超时费 62", Rows(LFJF, "~SHFJFID.MC CBKMID"));

            // SHDBJSD (xm): a picked ticket's surcharges are summed with the organisation's links (MODULE.SHDBJSD.Sum)
            int LTicket = Tickets(new[] { 6.0 }, LSurcharges[0], 20, LSurcharges[1], 15)[0];
            GEPSBillFrame LAudited = (GEPSBillFrame)Open("MODULE.SHDBJSD");
            LAudited.NewBill();
            Pick(Page<Braletor.GEPS.Business.Modules.JSD.SHDB.GEPSSHDBJSD_DJMXFrame>(LAudited), LTicket);
            Assert.Equal("泵送费 63 6,超时费 62 6", Rows(LAudited.BizModel.TableByName("CL_SHDBJSD_SHFJF"), "~SHFJFID.MC CBKMID JSSL"));
        }

        /// <summary>The month's cost ledger (MODULE.CBZ) lists a ticket with no cost subject in 检查成本科目挂接; its 打开单据挂接科目
        /// opens that ticket in its own module (MODULE.SHXP, found by the ticket's bill type).</summary>
        [Fact]
        public void UnlinkedTicketOpensFromTheLedgersCheckList()
        {
            int LTicket = Tickets(new[] { 6.0 })[0];
            Restart();
            GEPSCBZFrame LLedger = (GEPSCBZFrame)Open("MODULE.CBZ");
            string LShown = null;
            bool LBrowsed = false;
            EventHandler LIdle = (s, e) =>
            {
                Application.OpenForms.OfType<GEPSSelectCycleForm>().ToList().ForEach(f => { f.Year = 2026; f.Month = 12; f.DialogResult = DialogResult.OK; });
                Form LPopup = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<GEPSBillFrame>().Any());
                if (LPopup != null)
                {
                    GEPSBillFrame LBill = LPopup.Controls.OfType<GEPSBillFrame>().Single();
                    LShown = LBill.ModuleCode + " " + LBill.CurrentBill.ID;
                    LPopup.Close();
                    return;
                }
                GEPSCheckCBKMGJForm LForm = Application.OpenForms.OfType<GEPSCheckCBKMGJForm>().FirstOrDefault();
                if (LForm == null || LBrowsed)
                    return;
                LBrowsed = true;
                ((GSP.WinForm.Actions.GSPAction)typeof(GEPSCheckCBKMGJForm).GetField("acBrowseBill", System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.NonPublic).GetValue(LForm)).Execute();
                LForm.DialogResult = DialogResult.Cancel;
            };
            Application.Idle += LIdle;
            try
            {
                LLedger.NewBill();
            }
            finally
            {
                Application.Idle -= LIdle;
            }
            Assert.Equal("MODULE.SHXP " + LTicket, LShown);
        }

        /// <summary>A ticket's 发车时间 (bill info, FCSJ) takes 16:20:30, kept after a restart; 25:61:00 is refused with
        /// src's message (GEPSSHXPFrame's check of the four times).</summary>
        [Fact]
        public void TicketTakesItsTimesAndRefusesAWrongOne()
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            int LTicket = LFrame.NewBill().ID;
            LFrame.grgBillInfo.CurrentCell = LFrame.grgBillInfo[1, 6];
            Assert.True(LFrame.grgBillInfo.SetCellText(1, 6, "16:20:30"));
            string LMessage = null;
            EventHandler LIdle = (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f =>
            {
                LMessage = (string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f);
                f.Close();
            });
            Application.Idle += LIdle;
            try
            {
                Assert.False(LFrame.grgBillInfo.SetCellText(1, 6, "25:61:00"));
            }
            finally
            {
                Application.Idle -= LIdle;
            }
            Assert.StartsWith("时间格式非法，请重新输入！", LMessage);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            Assert.Equal("16:20:30", LFrame.BizModel.TableByName("CL_SHXP").FindByID(LTicket).GetAsString("FCSJ"));
        }

        /// <summary>25:61:00 typed in 发车时间's editor and Enter: src's check refuses it (CanHide false), so the editor stays open
        /// on that cell with the text.</summary>
        [Fact]
        public void RefusedTimeKeepsTheEditorOpen()
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            LFrame.NewBill();
            LFrame.grgBillInfo.CurrentCell = LFrame.grgBillInfo[1, 6];
            Assert.True(LFrame.grgBillInfo.BeginEdit(true));
            LFrame.grgBillInfo.EditingControl.Text = "25:61:00";
            Message LEnter = Message.Create(LFrame.grgBillInfo.EditingControl.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero); // WM_KEYDOWN
            EventHandler LIdle = (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
            Application.Idle += LIdle;
            try
            {
                LFrame.grgBillInfo.EditingControl.PreProcessMessage(ref LEnter);
            }
            finally
            {
                Application.Idle -= LIdle;
            }
            Assert.True(LFrame.grgBillInfo.IsCurrentCellInEditMode);
            Assert.Equal(6, LFrame.grgBillInfo.CurrentCell.RowIndex);
            Assert.Equal("25:61:00", LFrame.grgBillInfo.EditingControl.Text);
        }

        /// <summary>SHJSD's 选择商混小票 offers the tickets of its own 商混合同 (SHHTID): on the second of two contracts only its ticket.</summary>
        [Fact]
        public void SettlementPickerOffersItsOwnContractsTickets()
        {
            Tickets(new[] { 6.0 });
            int[] LTickets = Tickets(new[] { 4.0 });
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            GEPSDetailFrame LPage = Page<GEPSSHJSD_SHXPMXFrame>(LSettlement);
            LSettlement.NewBill().SetAsInteger("SHHTID", FContract);
            Assert.Equal(LTickets, Pick(LPage));
        }

        /// <summary>SHJSD's bill info offers 使用对账单 (SYDZD, src's flag): ticked there, src's 商砼对账单明细 page shows.</summary>
        [Fact]
        public void SettlementTicksUseOfStatementsInItsHeader()
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHJSD");
            LFrame.NewBill();
            int LRow = Enumerable.Range(0, LFrame.grgBillInfo.RowCount).Single(r => LFrame.grgBillInfo.GetCellText(0, r) == "使用对账单");
            Assert.True(LFrame.grgBillInfo.SetCellText(1, LRow, "1"));
            Assert.True(LFrame.CurrentBill.DataRecord.GetAsBoolean("SYDZD"));
            Assert.Equal("商砼对账单明细", LFrame.pcBillDetail.SelectedTabPage.Text);
        }

        /// <summary>A statement removed from SHJSD's 商砼对账单明细 (删除单据) takes the tickets it brought to 商混小票明细 with it
        /// (src clears their settled flags).</summary>
        [Fact]
        public void StatementRemovedFromTheSettlementTakesItsTickets()
        {
            int LTicket = Tickets(new[] { 6.0 })[0];
            GEPSBillFrame LStatement = (GEPSBillFrame)Open("MODULE.SHDZD");
            LStatement.NewBill();
            Pick(Page<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>(LStatement), LTicket);
            LStatement.LogCommand();
            Assert.True(LStatement.Save(null));
            GEPSBillFrame LSettlement = (GEPSBillFrame)Open("MODULE.SHJSD");
            IGSPRecord LBill = LSettlement.NewBill();
            LBill.SetAsInteger("SHHTID", FContract);
            LBill.SetAsBoolean("SYDZD", true);
            GEPSSHJSD_SHDZDMXFrame LPage = Page<GEPSSHJSD_SHDZDMXFrame>(LSettlement);
            Pick("acSelect", LPage, LStatement.CurrentBill.ID);
            IGSPTable LTickets = LSettlement.BizModel.TableByName("CL_SHJSD_SHXPMX");
            Assert.Equal(LTicket.ToString(), Rows(LTickets, "SHXPID", "SHJSDID = " + LBill.ID));
            LPage.acDelete.Execute();
            Assert.Equal("", Rows(LTickets, "SHXPID", "SHJSDID = " + LBill.ID));
        }

        /// <summary>复制新增 copies a ticket of 8 at 300 (src pauses the events and leaves JE out): the copy's 金额 is 2400 after a restart.</summary>
        [Fact]
        public void ClonedTicketTakesItsAmount()
        {
            int LTicket = Tickets(new[] { 8.0 })[0];
            GEPSBillFrame LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LTicket);
            GSP.WinForm.Actions.Action LClone = GSPComponent.OwnedBy(LFrame).OfType<GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNewByClone");
            LClone.Update();
            LClone.Execute();
            int LCopy = LFrame.CurrentBill.ID;
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = (GEPSBillFrame)Open("MODULE.SHXP");
            Assert.Equal("8 2400", Rows(LFrame.BizModel.TableByName("CL_SHXP"), "SL JE", "SHXPID = " + LCopy));
        }
    }
}
