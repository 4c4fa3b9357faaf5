using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Modules.CLDBJS;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The purchase settlements: each settlement's price adjustment bill, the bills its picker offers,
    /// the settled price and the settlement mode, each through its src class, read back after a restart.</summary>
    [Collection("Server")]
    public class PurchaseSettlementsTests : OwnServerTests
    {
        private static GEPSBillFrame Open(string AModuleCode, int AOrgID = 3)
        {
            return (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        private static T Page<T>(GEPSBillFrame AFrame) where T : GEPSDetailFrame
        {
            T LPage = AFrame.DetailFrames.OfType<T>().Single();
            LPage.Active();
            return LPage;
        }

        /// <summary>Runs the page action AText; its editor shows what it offers (AShow of each), picks the records with the
        /// given IDs (all when null) and closes with OK (Cancel when none is given).</summary>
        private static string Pick(Control APage, string AText, Func<IGSPRecord, string> AShow, params int[] AIDs)
        {
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                LOffered = string.Join(",", LPick.GetSourceRecords().Select(AShow).OrderBy(t => t));
                if (AIDs == null)
                    LPick.acMoveInAll.Execute();
                foreach (int LID in AIDs ?? new int[0])
                {
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(LID);
                    LPick.acMoveIn.Execute();
                }
                if (AIDs == null || AIDs.Length > 0)
                    LEditor.Ok();
                else
                    LEditor.Cancel();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                GSPComponent.OwnedBy(APage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText).Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            return LOffered;
        }

        /// <summary>A receipt (MODULE.CLRK) of the organisation's with the materials, quantities and prices given as (CLID, SL, DJ;
        /// NaN: no price).</summary>
        private static int Receipt(int AOrgID, params double[][] ARows)
        {
            GEPSBillFrame LFrame = Open("MODULE.CLRK", AOrgID);
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LFrame);
            int LID = LFrame.NewBill().ID;
            foreach (double[] LRow in ARows)
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", (int)LRow[0]);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LRow[1]);
                if (!double.IsNaN(LRow[2]))
                    LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LRow[2]);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            return LID;
        }

        /// <summary>The rows of the model's table ATable, each by the values of AFields, sorted.</summary>
        private static string Rows(GEPSBillFrame AFrame, string ATable, params string[] AFields)
        {
            return string.Join(";", AFrame.BizModel.TableByName(ATable, "").CreateRecordList("", null).Select(r => string.Join(" ", AFields.Select(f => r.EvalExpr(f).AsString)))
                .OrderBy(t => t, StringComparer.Ordinal));
        }

        /// <summary>The header row captioned ACaption: its text, after writing AText to it when given.</summary>
        private static string Header(GEPSBillFrame AFrame, string ACaption, string AText = null)
        {
            GEPSRecordGrid LGrid = AFrame.grgBillInfo;
            int LRow = Enumerable.Range(0, LGrid.RowCount).Single(r => LGrid.GetCellText(0, r) == ACaption);
            if (AText != null)
                Assert.True(LGrid.SetCellText(1, LRow, AText));
            return LGrid.GetCellText(1, LRow);
        }

        [Fact]
        public void EachSettlementKeepsItsOwnPriceAdjustmentBill()
        {
            // xm: settlement 1 of CLRK 1 (螺纹钢 10@4000 settled at 4100, 圆钢 30@450), settlement 2 of CLRK 2 (水泥 5@300 at 310);
            // each save makes its adjustment bill (GEPSCLCGJSDFrame.OnSave) and leaves the other's.
            int[] LReceipts = { Receipt(3, new[] { 21, 10, 4000.0 }, new[] { 22, 30, 450.0 }), Receipt(3, new[] { 23, 5, 300.0 }) };
            double[] LPrices = { 4100, 310 };
            for (int i = 0; i < 2; i++)
            {
                GEPSBillFrame LFrame = Open("MODULE.CLCGJSD");
                LFrame.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 12, 5).ToOADate());
                Pick(Page<PurchaseSettlementBillDetailFrame>(LFrame), "选择单据", r => r.GetAsString("RKDID"), LReceipts[i]);
                LFrame.BizModel.TableByName("CL_CGJSD_CLMX", "").Locate("CLID", i == 0 ? 21 : 23).SetAsFloat("BZRKDJ", LPrices[i]);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                LFrame.Dispose();
            }
            Restart();
            GEPSBillFrame LAdjustments = Open("MODULE.CLJGDCD");
            Assert.Equal("001 圆钢 450;001 螺纹钢 4100;002 普通硅酸盐水泥 310", Rows(LAdjustments, "CL_JGTCD_MX", "Copy(~BillID.~DJID.DJBH, 16, 3)", "~CLID.MC", "SJDJ"));
        }

        [Fact]
        public void SettlementPickerOffersItsOrganisationsBills()
        {
            // fgs's receipt and two of xm's: xm's settlement (选择单据, EDITOR.CGJS.RKDJ) is offered xm's two, and settles them.
            Receipt(2, new[] { 21, 1, 4000.0 });
            int[] LOwn = { Receipt(3, new[] { 21, 10, 4000.0 }), Receipt(3, new[] { 22, 30, 450.0 }) };
            GEPSBillFrame LFrame = Open("MODULE.CLCGJSD");
            LFrame.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 12, 5).ToOADate());
            Assert.Equal(string.Join(",", LOwn), Pick(Page<PurchaseSettlementBillDetailFrame>(LFrame), "选择单据", r => r.GetAsString("RKDID"), LOwn));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLCGJSD");
            Assert.Equal("圆钢 30;螺纹钢 10", Rows(LFrame, "CL_CGJSD_CLMX", "~CLID.MC", "JSSL"));
        }

        [Fact]
        public void SettledPriceIsTypedAndTheAdjustmentShowsTheDirectBillsRows()
        {
            // xm: a direct in/out bill (CLZRZCD) of 螺纹钢 10@4000 and 圆钢 30@450 settled, 螺纹钢's price typed on 材料明细 as 4100;
            // the adjustment bill's 单据明细 shows each row's quantity, price and settled price.
            GEPSBillFrame LFrame = Open("MODULE.CLZRZCD");
            GEPSCLZRZCDDetailFrame LLines = Page<GEPSCLZRZCDDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            foreach (double[] LRow in new[] { new[] { 21, 10, 4000.0 }, new[] { 22, 30, 450.0 } })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", (int)LRow[0]);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", LRow[1]);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LRow[2]);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame = Open("MODULE.CLCGJSD");
            LFrame.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 12, 5).ToOADate());
            Pick(Page<PurchaseSettlementBillDetailFrame>(LFrame), "选择单据", r => r.GetAsString("ZRZCDID"), LBill);
            GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料明细");
            LPage.Active();
            Assert.True(LPage.ggBillDetail.SetCellText(4, Enumerable.Range(0, 2).Single(r => LPage.ggBillDetail.GetCellText(0, r) == "螺纹钢"), "4100"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            GEPSBillGridDetailFrame LAdjustment = Page<GEPSBillGridDetailFrame>(Open("MODULE.CLJGDCD"));
            Assert.Equal("圆钢 30 450 450;螺纹钢 10 4000 4100", string.Join(";", Enumerable.Range(0, 2).Select(r => string.Join(" ",
                new[] { 0, 3, 4, 5 }.Select(c => LAdjustment.ggBillDetail.GetCellText(c, r)))).OrderBy(t => t, StringComparer.Ordinal)));
        }

        [Fact]
        public void SettlementModeIsChosenOnTheHeader()
        {
            // xm: two receipts of 螺纹钢 and 圆钢 (the first's 圆钢 without a price), one settled summed by material (结算方式
            // chosen on the header), one by batch.
            int[] LReceipts = { Receipt(3, new[] { 21, 10, 4000.0 }, new[] { 22, 30, double.NaN }), Receipt(3, new[] { 21, 4, 4000.0 }, new[] { 22, 6, 450.0 }) };
            int[] LBills = new int[2];
            for (int i = 0; i < 2; i++)
            {
                GEPSBillFrame LFrame = Open("MODULE.CLCGJSD");
                LBills[i] = LFrame.NewBill().ID;
                Assert.Equal("按批次结算", Header(LFrame, "结算方式"));
                if (i == 0)
                    Assert.Equal("按材料汇总结算", Header(LFrame, "结算方式", "按材料汇总结算"));
                Pick(Page<PurchaseSettlementBillDetailFrame>(LFrame), "选择单据", r => r.GetAsString("RKDID"), LReceipts[i]);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                LFrame.Dispose();
            }
            Restart();
            GEPSBillFrame LSettlements = Open("MODULE.CLCGJSD");
            Assert.Equal("按批次结算,按材料汇总结算", string.Join(",", Enumerable.Range(0, 2).Select(r => LSettlements.ggBillList.GetCellText(3, r)).OrderBy(t => t)));
            Assert.Equal(string.Format("{0} 按材料汇总结算 圆钢 30 1;{0} 按材料汇总结算 螺纹钢 10 1;{1} 按批次结算 圆钢 6 1;{1} 按批次结算 螺纹钢 4 1", LBills[0], LBills[1]),
                string.Join(";", LBills.SelectMany(b =>
                {
                    LSettlements.dsBillList.CurrentRecord = LSettlements.tblBillList.TableIntf.FindByID(b);
                    string LMode = Header(LSettlements, "结算方式");
                    return LSettlements.BizModel.TableByName("CL_CGJSD_CLMX", "").CreateRecordList("BillID = " + b, null).Select(r => string.Format("{0} {1} {2} {3} {4}",
                        b, LMode, r.EvalExpr("~CLID.MC").AsString, r.GetAsFloat("JSSL"), r.GetDetailRecords("CL_CGJSD_PCMX", "").Count));
                }).OrderBy(t => t, StringComparer.Ordinal)));
        }

        [Fact]
        public void InStockPickerOffersItsOrganisationsStock()
        {
            // fgs's receipt (螺纹钢 7@3900, 圆钢 8@440) and xm's (螺纹钢 10@4000, 圆钢 30@450): xm's transfer bill (CLKFDBD,
            // 选择字典材料 over EDITOR.ZCCL.BATCH.MULTI) is offered xm's stock only, takes it and reads it back.
            Receipt(2, new[] { 21, 7, 3900.0 }, new[] { 22, 8, 440.0 });
            Receipt(3, new[] { 21, 10, 4000.0 }, new[] { 22, 30, 450.0 });
            GEPSBillFrame LFrame = Open("MODULE.CLKFDBD");
            LFrame.NewBill();
            Assert.Equal("21 10 4000,22 30 450", Pick(Page<GEPSBillCLDetailFrame>(LFrame), "选择字典材料", r => r.GetAsString("CLID") + " " + r.GetAsString("BZSL") + " " + r.GetAsString("DJ"), null));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal("圆钢 30 450;螺纹钢 10 4000", Rows(Open("MODULE.CLKFDBD"), "CL_KFDBD_MX", "~CLID.MC", "SL", "DJ"));
        }

        [Fact]
        public void PriceDifferencePickerOffersItsOrganisationsBills()
        {
            // fgs's return bill (CLTHD) and xm's: xm's price difference bill (CLJCTZD 选择单据, MODULE.CLJCTZD.TCDJ) is offered xm's.
            int[] LBills = new int[2];
            foreach (int LOrg in new[] { 2, 3 })
            {
                GEPSBillFrame LReturns = Open("MODULE.CLTHD", LOrg);
                GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReturns);
                LBills[LOrg - 2] = LReturns.NewBill().ID;
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LOrg);
                LReturns.LogCommand();
                Assert.True(LReturns.Save(null));
                LReturns.Dispose();
            }
            GEPSBillFrame LFrame = Open("MODULE.CLJCTZD");
            LFrame.NewBill();
            Assert.Equal(LBills[1].ToString(), Pick(Page<Braletor.GEPS.Business.Modules.CLJCTZD.GEPSCLJCTZD_DJMXDetailFrame>(LFrame), "选择单据", r => r.GetAsString("THDID"), null));
            Assert.Equal("螺纹钢 3", Rows(LFrame, "CL_JCTZD_CLMX", "~CLID.MC", "SL"));
        }

        [Fact]
        public void PriceAdjustmentBooksTheChangeOfItsRowsPrices()
        {
            // A loss bill (CLKFBSD) of 1 螺纹钢 at 100 and 1 at 150 and a return to the supplier (CLTHD) of 3 at 100, on 材料费 (61).
            foreach (string LCode in new[] { "MODULE.CLKFBSD", "MODULE.CLTHD" })
            {
                GEPSBillFrame LBills = Open(LCode);
                GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LBills);
                LBills.NewBill();
                foreach (double LPrice in LCode == "MODULE.CLTHD" ? new[] { 100.0 } : new[] { 100.0, 150.0 })
                {
                    LLines.acAdd.Execute();
                    LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                    LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LCode == "MODULE.CLTHD" ? 3 : 1);
                    LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LPrice);
                    LLines.dsBillDetail.CurrentRecord.SetAsInteger("CBKMID", 61);
                }
                LBills.LogCommand();
                Assert.True(LBills.Save(null));
                LBills.Dispose();
            }
            // A price adjustment (CLJCTZD) takes both: the loss rows' prices stay, the return's becomes 90.
            GEPSBillFrame LFrame = Open("MODULE.CLJCTZD");
            LFrame.NewBill();
            Pick(Page<Braletor.GEPS.Business.Modules.CLJCTZD.GEPSCLJCTZD_DJMXDetailFrame>(LFrame), "选择单据", r => r.GetAsString("DJBH"), null);
            foreach (IGSPRecord LRow in LFrame.BizModel.TableByName("CL_JCTZD_CLMX", "").CreateRecordList("", null))
            {
                LRow.SetAsInteger("CBKMID", 61);
                if (LRow.GetAsFloat("SL") == 3)
                    LRow.SetAsFloat("DJ", 90);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // The consumed-material ledger books the loss (250), the return (-300) and the change of the return's price (+30).
            using (var LLedger = (Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XHCLCBZ", new GEPSModuleContext(3)))
            {
                LLedger.IsAutoNewTZ = true;
                Assert.True(LLedger.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
                Assert.Equal("61:-1:-20", string.Join(" ", LLedger.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LLedger.CurrentBill.ID)
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE"))));
            }
        }
    }
}
