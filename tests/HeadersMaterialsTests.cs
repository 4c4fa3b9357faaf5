/*
 * Saves bills, ledger rows and inspection bills through module frames opened at context 3, calls
 * Restart, reopens them and asserts the text their header grid (grgBillInfo) or detail grids show.
 * Each field must come back as a caption and a display name rather than an id. Data goes in either
 * through a frame's NewBill, detail actions and Save, or straight to the server as a ChangeList of
 * ServerRows. Reopen selects a saved bill in a freshly opened frame's list by ID, and the
 * inspection tests share SeedInspectedMachines. Two tests answer a picker through the static
 * GEPSEditor.FormShown event and unhook it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The material bills' headers (BillInfo.LEF) and material pages show their fields by name, read after starting again.</summary>
    [Collection("Server")]
    public class HeadersMaterialsTests : OwnServerTests
    {
        /// <summary>
        /// Opens AModule afresh and makes the bill with ID AID the current record of its bill list,
        /// which is what the header grid and detail pages then show. AID has to be a bill saved
        /// before Restart for FindByID to land on it. The caller disposes the returned frame.
        /// </summary>
        private static GEPSBillFrame Reopen(string AModule, int AID)
        {
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModule, new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(AID);
            return LFrame;
        }

        [Fact]
        public void DirectBillHeaderShowsItsUnitByName()
        {
            // 直入直出单: the receiving unit picked and the part typed come back by name after starting again.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZRZCD", new GEPSModuleContext(3));
            // The ID is kept now because this frame is disposed and the server restarted before
            // the bill is looked up again.
            var LBill = LFrame.NewBill();
            int LID = LBill.ID;
            LBill.SetAsInteger("LYDWID", 52);
            LBill.SetAsString("BWMC", "3#");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = Reopen("MODULE.CLZRZCD", LID);
            // Rows 0 and 1 (单据编号, 编制日期) are compared by caption only, leaving their values out.
            // From row 2 on, each row is caption:value, so LYDWID 52 must read back as a unit name
            // and BWMC as typed.
            Assert.Equal("单据编号;编制日期;领用单位:乙建材公司;部位名称:3#", string.Join(";", Enumerable.Range(0, LFrame.grgBillInfo.RowCount)
                .Select(r => LFrame.grgBillInfo.GetCellText(0, r) + (r < 2 ? "" : ":" + LFrame.grgBillInfo.GetCellText(1, r)))));
            LFrame.Dispose();
        }

        [Fact]
        public void PurchaseSettlementMaterialPageShowsTheMaterialName()
        {
            // 材料采购结算单 材料明细: a row's material shows by name, not empty, after starting again.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCGJSD", new GEPSModuleContext(3));
            // The new bill's ID is taken at once, and the detail row added next belongs to this
            // current bill.
            int LID = LFrame.NewBill().ID;
            // The page is found by its caption and activated before its add action runs, the order
            // every page in these tests follows.
            var LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料明细");
            LPage.Active();
            LPage.acAdd.Execute();
            // acAdd appends the new row at the end, so RecordCount - 1 addresses it. Only CLID is
            // set, so the name and spec read later must be looked up from that id.
            LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsInteger("CLID", 21);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = Reopen("MODULE.CLCGJSD", LID);
            LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料明细");
            LPage.Active();
            // Cells 0 and 1 of row 0 hold the material's name and spec. An empty name would break
            // the joined text.
            Assert.Equal("螺纹钢|HRB400 Φ20", LPage.ggBillDetail.GetCellText(0, 0) + "|" + LPage.ggBillDetail.GetCellText(1, 0));
            LFrame.Dispose();
        }

        [Fact]
        public void LedgerSealingPageShowsItsRowsByName()
        {
            // 资产台账 封存/启封信息: two rows (封存 then 启封, set by the page) with their dates and reasons come back by name.
            ChangeList LData = new ChangeList();
            // The ledger row is written straight to the server so the module has a machine for the
            // sealing rows. Its asset number ZC-001 is what the grid's first column must show on
            // each sealing row.
            LData.Table("JX_TZ").Inserts.Add(new ServerRow { { "TZID", 9600 }, { "JXID", 72 }, { "ZCBH", "ZC-001" }, { "SSJGID", 3 }, { "BZJGID", 3 }, { "DQZCZK", true }, { "XYBZ", true }, { "SYZT", 2 } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZCTZ", new GEPSModuleContext(3));
            // Find searches the whole control tree (true), and Single requires exactly one
            // FQXXDetailFrame.
            var LPage = (GEPSModuleGridDetailFrame)LFrame.Controls.Find("FQXXDetailFrame", true).Single();
            // Each pass adds one row. The type column is never set here, so 封存 on the first row
            // and 启封 on the second must come from the page itself.
            foreach (string LReason in new[] { "雨季停用", "复工" })
            {
                LPage.acAdd.Execute();
                // The day is the reason's length: 雨季停用 has four characters and 复工 two. The rows
                // therefore get days 04 and 02, which the asserted dates check.
                LPage.vwModuleDetail[LPage.vwModuleDetail.RecordCount - 1].SetAsFloat("RQ", new DateTime(2026, 12, LReason.Length).ToOADate());
                LPage.vwModuleDetail[LPage.vwModuleDetail.RecordCount - 1].SetAsString("YY", LReason);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZCTZ", new GEPSModuleContext(3));
            var LGrid = ((GEPSModuleGridDetailFrame)LFrame.Controls.Find("FQXXDetailFrame", true).Single()).ggModuleDetail;
            // The expected text is the header captions joined by | followed by each row's first
            // four cells, so column order, row order and the date format all count.
            Assert.Equal("资产编号|类型|日期|原因;ZC-001|封存|2026-12-04|雨季停用;ZC-001|启封|2026-12-02|复工", string.Join("|", LGrid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Select(c => c.HeaderText))
                + ";" + string.Join(";", Enumerable.Range(0, LGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, 4).Select(c => LGrid.GetCellText(c, r))))));
            LFrame.Dispose();
        }

        [Fact]
        public void SpecialInspectionMachinesShowByName()
        {
            // 机械专项检查 and its 整改: the inspected ledger machines are listed by asset number, name and spec.
            SeedInspectedMachines();
            // The inspection module and its rectification module are checked against the same
            // expected grid, because both list the two seeded machines in ggKind.
            foreach (string LModule in new[] { "MODULE.JXZXJC", "MODULE.JXZXJCZG" })
            {
                var LFrame = (Braletor.GEPS.ClientFramework.Triggers.GEPSZDYFLWDDJFrame)GEPSModuleUtils.OpenModule(null, LModule, new GEPSModuleContext(3));
                // Only the first three columns are compared. The seeded rows carry no name or
                // spec, so 塔式起重机 and QTZ80 must be reached through each row's JXID.
                Assert.Equal("资产编号|机械名称|规格型号;ZC-001|塔式起重机|QTZ80;ZC-002|汽车起重机|25t", string.Join("|", LFrame.ggKind.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Select(c => c.HeaderText))
                    + ";" + string.Join(";", Enumerable.Range(0, LFrame.ggKind.RowCount).Select(r => string.Join("|", Enumerable.Range(0, 3).Select(c => LFrame.ggKind.GetCellText(c, r))))));
                LFrame.Dispose();
            }
        }

        /// <summary>Two ledger machines (ZC-001 塔式起重机, ZC-002 汽车起重机) taken into 机械专项检查.</summary>
        private void SeedInspectedMachines()
        {
            // Both ledger rows and both JX_AQJCJX rows go in one ChangeList and one Save. Each
            // JX_AQJCJX row points back to its ledger row through TZID and repeats that row's
            // JXID.
            ChangeList LData = new ChangeList();
            LData.Table("JX_TZ").Inserts.Add(new ServerRow { { "TZID", 9600 }, { "JXID", 72 }, { "ZCBH", "ZC-001" }, { "BZJGID", 3 } });
            LData.Table("JX_TZ").Inserts.Add(new ServerRow { { "TZID", 9601 }, { "JXID", 73 }, { "ZCBH", "ZC-002" }, { "BZJGID", 3 } });
            LData.Table("JX_AQJCJX").Inserts.Add(new ServerRow { { "AQJCJXID", 9700 }, { "TZID", 9600 }, { "JXID", 72 }, { "BZJGID", 3 }, { "JCJXBZJGID", 3 } });
            LData.Table("JX_AQJCJX").Inserts.Add(new ServerRow { { "AQJCJXID", 9701 }, { "TZID", 9601 }, { "JXID", 73 }, { "BZJGID", 3 }, { "JCJXBZJGID", 3 } });
            GEPSServiceAgent.Server.Save(LData);
            // Restart follows the save, so callers open their modules on the stored data.
            Restart();
        }

        [Fact]
        public void SpecialInspectionBillsAreMadeByAddingTheirDocument()
        {
            // 机械专项检查 hides New: 增加检查项 makes the bill under the current machine; 整改's 选择检查项 makes its own (under its
            // start machine, the second).
            SeedInspectedMachines();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZXJC", new GEPSModuleContext(3));
            // The page is found by class name rather than caption. acAddEmpty is then how a bill
            // gets made, since the module hides New.
            var LPage = (GEPSDJFJDetailFrame)LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame");
            LPage.Active();
            // Update refreshes the action's Enabled state, which is asserted before Execute so a
            // disabled action fails the test here.
            LPage.acAddEmpty.Update();
            Assert.True(LPage.acAddEmpty.Enabled);
            LPage.acAddEmpty.Execute();
            // After acAddEmpty the new bill is CurrentBill, and JCXM is set on its record
            // directly.
            LFrame.CurrentBill.DataRecord.SetAsString("JCXM", "制动器");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            // Answers the picker that acSelect opens: it moves the source list's first record into
            // the selection and presses Ok. The record the move returns through LMoved is not
            // used.
            EventHandler LPick = (o, e) =>
            {
                var LEditor = (Braletor.GEPS.ClientFramework.Editors.GEPSEditor)o;
                Braletor.GSP.Core.IGSPRecord LMoved = null;
                ((GEPSMultiSelectDetailFrame)((Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).MoveInRecord(LEditor.EditorFrame.GetSourceRecords()[0], ref LMoved);
                LEditor.Ok();
            };
            // FormShown is static, so the handler is removed in finally; left attached, it would
            // answer every later editor in the run.
            Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown += LPick;
            try
            {
                LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZXJCZG", new GEPSModuleContext(3));
                LPage = (GEPSDJFJDetailFrame)LFrame.DetailFrameOfClass("MechanicalEquipmentInspectionDetailFrame");
                LPage.Active();
                // acSelect is looked up by name in the page's action list. Executing it shows the
                // editor that LPick answers, and that pick makes the rectification bill.
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                LFrame.Dispose();
            }
            finally
            {
                Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown -= LPick;
            }

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZXJCZG", new GEPSModuleContext(3));
            // Header rows 3 and 4 must read the inspection item 制动器 and the second seeded
            // machine's name, 汽车起重机.
            Assert.Equal("检查项目:制动器;机械名称:汽车起重机", string.Join(";", Enumerable.Range(3, 2).Select(r => LFrame.grgBillInfo.GetCellText(0, r) + ":" + LFrame.grgBillInfo.GetCellText(1, r))));
            LFrame.Dispose();
        }

        [Fact]
        public void ComprehensiveInspectionIsPickedByName()
        {
            // 综合检查整改's 选择检查项 (EDITOR.JXZHJC: the bills of 综合检查, each on its ledger machine) offers them by name; the
            // picked one comes back in the rectification's header after starting again.
            SeedInspectedMachines();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZHJC", new GEPSModuleContext(3));
            var LPage = (GEPSDJFJDetailFrame)LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame");
            LPage.Active();
            // Each tuple pairs an inspection item with a ledger row id: 制动器 goes on 9600 (ZC-001)
            // and 吊钩 on 9601 (ZC-002).
            foreach (var LItem in new[] { Tuple.Create("制动器", 9600), Tuple.Create("吊钩", 9601) })
            {
                // Each pass runs NewBill, then acAddEmpty, then sets the fields and saves, giving
                // two saved 综合检查 bills.
                LFrame.NewBill();
                LPage.acAddEmpty.Execute();
                LFrame.CurrentBill.DataRecord.SetAsString("JCXM", LItem.Item1);
                LFrame.CurrentBill.DataRecord.SetAsInteger("TZID", LItem.Item2);
                Assert.True(LFrame.Save(null));
            }
            LFrame.Dispose();

            string LOffered = null;
            EventHandler LPick = (o, e) =>
            {
                var LEditor = (Braletor.GEPS.ClientFramework.Editors.GEPSEditor)o;
                var LList = (GEPSMultiSelectDetailFrame)((Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                // Records what the picker offers before choosing. Column 0 is skipped in the
                // header, and cells 1 to 3 of each row are read, matching the three expected
                // captions.
                LOffered = string.Join("|", LList.ggData.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Skip(1).Select(c => c.HeaderText)) + ";" + string.Join(";",
                    Enumerable.Range(0, LList.ggData.RowCount).Select(r => string.Join("|", Enumerable.Range(1, 3).Select(c => LList.ggData.GetCellText(c, r)))));
                Braletor.GSP.Core.IGSPRecord LMoved = null;
                // Locate finds the 吊钩 row by JCXM, so the pick does not depend on the list's
                // order.
                LList.MoveInRecord(LList.tblData.TableIntf.Locate("JCXM", "吊钩"), ref LMoved);
                LEditor.Ok();
            };
            Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown += LPick;
            try
            {
                LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZHJCZG", new GEPSModuleContext(3));
                LPage = (GEPSDJFJDetailFrame)LFrame.DetailFrameOfClass("MechanicalEquipmentInspectionDetailFrame");
                LPage.Active();
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                Assert.True(LFrame.Save(null));
                LFrame.Dispose();
            }
            finally
            {
                Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown -= LPick;
            }
            // Checked only after the editor has closed, because LOffered is filled inside the
            // handler. A null value here would mean the picker never showed.
            Assert.Equal("检查项目|资产编号|机械名称;制动器|ZC-001|塔式起重机;吊钩|ZC-002|汽车起重机", LOffered);

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZHJCZG", new GEPSModuleContext(3));
            // Header rows 3 and 4 again: the picked 吊钩 bill sits on ZC-002, so its machine reads
            // 汽车起重机.
            Assert.Equal("检查项目:吊钩;机械名称:汽车起重机", string.Join(";", Enumerable.Range(3, 2).Select(r => LFrame.grgBillInfo.GetCellText(0, r) + ":" + LFrame.grgBillInfo.GetCellText(1, r))));
            LFrame.Dispose();
        }

        [Fact]
        public void IssueBatchesNameTheirReceipts()
        {
            // 出库单 批次明细 (first in, first out): an issue of 15 takes 10 from one receipt and 5 from a second; each batch names
            // its receipt (入库批次) by number after starting again.
            var LReceipt = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLRK", new GEPSModuleContext(3));
            // FramesOf collects every detail frame of the receipt. The one whose BillDetail table
            // is CL_RKD_MX holds the receipt lines.
            var LRows = GEPSDetailFrame.FramesOf(LReceipt).OfType<GEPSBillGridDetailFrame>().First(p => p.BillDetail.TableName == "CL_RKD_MX");
            var LNumbers = new System.Collections.Generic.List<string>();
            // Two receipts of 10 each, at prices 100 and 110, are saved in that order, so the
            // first is the older batch that the issue draws from first.
            foreach (double LPrice in new[] { 100.0, 110 })
            {
                LReceipt.NewBill();
                LRows.acAdd.Execute();
                LRows.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                LRows.dsBillDetail.CurrentRecord.SetAsFloat("SL", 10);
                LRows.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LPrice);
                LReceipt.LogCommand();
                Assert.True(LReceipt.Save(null));
                // The saved receipt's number is read through the DJID reference, since the
                // expected batch text names receipts by number.
                LNumbers.Add(LReceipt.CurrentBill.DataRecord.EvalExpr("~DJID.DJBH").AsString);
            }
            LReceipt.Dispose();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCKD", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            LBill.SetAsInteger("JJFS", 2);
            var LLines = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.GEPSCLCKDDetailFrame>().Single();
            LLines.Active();
            LLines.acAdd.Execute();
            LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            // 15 exceeds one receipt's 10, so the issue must span both receipts: 10 from the first
            // and 5 from the second.
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("CKSL", 15);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = Reopen("MODULE.CLCKD", LBill.ID);
            var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.GEPSCLCKPCMXDetailFrame>().Single();
            LPage.Active();
            // Column 2 is read as the quantity and column 4 as the receipt number. The first row
            // must read 15 with no receipt, then one row per batch, giving 15:,10:<first
            // number>,5:<second number>.
            Assert.Equal("15:,10:" + LNumbers[0] + ",5:" + LNumbers[1], string.Join(",", Enumerable.Range(0, LPage.ggBillDetail.RowCount).Select(r => LPage.ggBillDetail.GetCellText(2, r) + ":" + LPage.ggBillDetail.GetCellText(4, r))));
            LFrame.Dispose();
        }
    }
}
