/*
 * Integration tests that open client module frames against a server and compare what their grids
 * show, as joined text, with expected strings. Some tests type data in through a frame's actions
 * and records, save, dispose the frame, call Restart and reopen the module, so the grids are
 * filled from saved data rather than from the records typed in memory. Other tests write rows
 * straight to the server with a ChangeList through GEPSServiceAgent.Server.Save, then Restart
 * before opening a module. The lease tests all build on the contract, exit bill and repair item
 * that SeedLeaseRepairs writes, and several save two settlements in a row and then read the
 * frame's in-memory tables. xUnit does not run tests of the "Server" collection in parallel with
 * each other, so they take turns with the shared server.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.ZD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The material, machine, dictionary, schedule and rental screens' pages show their columns by name (their
    /// grid settings under Config/Module), read after starting again.</summary>
    [Collection("Server")]
    public class LayoutsMaterialsTests : OwnServerTests
    {
        /// <summary>The grid's captions, then each row's cells, "|"-joined.</summary>
        private static string Shown(GSPDBGrid AGrid)
        {
            // Captions are joined by "|", then ";" and the rows follow, each row's cells joined by
            // "|" and rows joined by ";". Two captions A and B with one row x, y give "A|B;x|y";
            // with no rows the result is "A|B;" with a trailing ";". An empty cell leaves two
            // separators side by side.
            return string.Join("|", AGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) + ";" + string.Join(";",
                Enumerable.Range(0, AGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, AGrid.ColumnCount).Select(c => AGrid.GetCellText(c, r)))));
        }

        /// <summary>
        /// Searches the page and all its child controls by name; Single throws when no control or
        /// more than one control has that name.
        /// </summary>
        private static GSPDBGrid Grid(Control APage, string AName)
        {
            return (GSPDBGrid)APage.Controls.Find(AName, true).Single();
        }

        /// <summary>
        /// Reads a non-public instance field declared on GEPSCLJXZDBaseFrame by reflection, so
        /// AFrame must be that type or derive from it. If no such field exists, GetField returns
        /// null and GetValue throws NullReferenceException.
        /// </summary>
        private static T Member<T>(object AFrame, string AName)
        {
            return (T)typeof(GEPSCLJXZDBaseFrame).GetField(AName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AFrame);
        }

        /// <summary>
        /// The frame keeps its category and data sources and its new action in non-public fields,
        /// so the test reaches them through Member.
        /// </summary>
        [Fact]
        public void MaterialDictionaryShowsCategoriesAndMaterialsByName()
        {
            // 材料字典: two materials typed under 钢材 come back by code, name and unit after starting again.
            var LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            // The category record with ID 11 is made current before acNew runs, so the new
            // materials are entered while that category is selected.
            Member<GSPDBDataSource>(LFrame, "dsLB").CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
            // Each entry splits on its space: "0103 角钢" puts 0103 into BM and 角钢 into MC.
            foreach (string LName in new[] { "0103 角钢", "0104 扁钢" })
            {
                Member<GSPInsertAction>(LFrame, "acNew").Execute();
                var LRecord = Member<GSPDBDataSource>(LFrame, "dsData").CurrentRecord;
                LRecord.SetAsString("BM", LName.Split(' ')[0]);
                LRecord.SetAsString("MC", LName.Split(' ')[1]);
                LRecord.SetAsString("JLDW", "吨");
            }
            LFrame.LogCommand();
            // Save returns false when saving fails, and the assertion then stops the test before
            // Restart.
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            // The frame opened after Restart is a new instance, so the same category is selected
            // again before its grids are read.
            Member<GSPDBDataSource>(LFrame, "dsLB").CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
            // StartsWith pins only the captions and the first category row; any further categories
            // may follow.
            Assert.StartsWith("编码|名称;01|钢材;", Shown(Grid(LFrame, "ggLB")));
            // The two materials with codes 0101 and 0102 are already in the data, and the two
            // added ones follow them. Fields that were not typed in show as empty cells, so 0103
            // ends with "||吨|||".
            Assert.Equal("编码|名称|规格型号|单位|材质|成本科目|备注;0101|螺纹钢|HRB400 Φ20|吨|||;0102|圆钢|HPB300 Φ8|吨|||;0103|角钢||吨|||;0104|扁钢||吨|||",
                Shown(Grid(LFrame, "ggData")));
            // With no rows Shown ends in ";", and TrimEnd removes it. An exact match with the
            // captions alone therefore also asserts that the grid has no rows.
            Assert.Equal("换算单位|换算系数|标准单位", Shown(Grid(LFrame, "ggHSDW")).TrimEnd(';'));
            LFrame.Dispose();
        }
        [Fact]
        public void GridDictionaryShowsItsRowsByName()
        {
            // 用途字典 (a module grid page, Data.GSF): two uses typed in come back by code and name after starting again.
            var LFrame = (GEPSModuleGridFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YTZD", new GEPSModuleContext(1));
            foreach (string LName in new[] { "01 基础", "02 主体" })
            {
                // GEPSModuleGridFrame exposes acInsert, dsData and ggData publicly, so no
                // reflection is needed here.
                LFrame.acInsert.Execute();
                LFrame.dsData.CurrentRecord.SetAsString("BM", LName.Split(' ')[0]);
                LFrame.dsData.CurrentRecord.SetAsString("MC", LName.Split(' ')[1]);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSModuleGridFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YTZD", new GEPSModuleContext(1));
            // The untyped last column 成本科目 leaves each row ending in "|".
            Assert.Equal("编码|名称|成本科目;01|基础|;02|主体|", Shown(LFrame.ggData));
            LFrame.Dispose();
        }
        [Fact]
        public void RentalSummaryShowsTheMachinesByName()
        {
            // 机械设备租赁结算单 9500 with a rental line of 汽车起重机 (file number ZL-001, 5000): its 租赁汇总明细 lists it
            // by name after starting again.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9501 }, { "DJLX", "JXZLJSD" }, { "ModuleCode", "MODULE.JXZLJSD" }, { "BZJGID", 3 } });
            LData.Table("ZL_JXJSD").Inserts.Add(new ServerRow { { "JXJSDID", 9500 }, { "DJID", 9501 } });
            LData.Table("JX_JCD_MX").Inserts.Add(new ServerRow { { "JCDMXID", 9502 }, { "JXID", 73 }, { "GLBH", "ZL-001" } });
            // JE 5000 is JSGZL 2 times JSDJ 2500; it is the 5000 the summary page shows under 租赁费.
            LData.Table("JX_ZLJSD_ZLMX").Inserts.Add(new ServerRow { { "ZLJSDZLMXID", 9503 }, { "BillID", 9500 }, { "ZLJSDID", 9500 }, { "JCDMXID", 9502 }, { "JXID", 73 }, { "JSGZL", 2.0 }, { "JSDJ", 2500.0 }, { "JE", 5000.0 } });
            // The rows are saved through the server without any frame, so Restart is what makes
            // the module open with them.
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZLJSD", new GEPSModuleContext(3));
            // Making bill 9500 current in the bill list is what loads its detail pages.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9500);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.JXZLJSD.GEPSZLJXJSD_ZLHZMXFrame>().Single();
            // The page's non-public LoadTempData is called directly by reflection before its grid
            // is read. If the method does not exist, GetMethod returns null and Invoke throws
            // NullReferenceException.
            LPage.GetType().GetMethod("LoadTempData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(LPage, null);
            // ZL-001 comes from the entry line's GLBH, and the machine columns are filled from
            // JXID 73 on the rental line.
            Assert.StartsWith("管理编号|机械编码|机械名称|规格型号|单位|租赁费|赔偿费|进出场费|进场费其他费|其他费|合计;ZL-001|0102|汽车起重机|25t|台|5000|",
                Shown(Grid(LPage, "ggBillDetail")));
            LFrame.Dispose();
        }

        [Fact]
        public void MachinePurchaseRequestShowsItsMachinesByName()
        {
            // 机械购置申请: two machines (塔式起重机 ×1, 汽车起重机 ×2) come back by name after starting again.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXGZSQ", new GEPSModuleContext(3));
            // The new bill's ID is kept so that the same bill can be selected in the list after
            // Restart.
            int LID = LFrame.NewBill().ID;
            // Single asserts that the module has exactly one grid detail page.
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().Single();
            foreach (int LMachine in new[] { 72, 73 })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("JXID", LMachine);
                // SL is LMachine minus 71, so machine 72 gets quantity 1 and machine 73 gets
                // quantity 2, matching the expected rows.
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("SL", LMachine - 71);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXGZSQ", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().Single();
            // Rows come back in the order they were added, and the name, spec and unit shown come
            // from each JXID.
            Assert.Equal("机械名称|规格型号|单位|数量|机械编码;塔式起重机|QTZ80|台|1|0101;汽车起重机|25t|台|2|0102", Shown(LPage.ggBillDetail));
            LFrame.Dispose();
        }
        [Fact]
        public void DictionaryMaterialPickerShowsTheCategoriesByName()
        {
            // CLJDJH 选择字典材料: the picker's category tree (Editor.LBCL/CLLB.GSF) names its columns and categories.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLJDJH", new GEPSModuleContext(3));
            LFrame.NewBill();
            string LShown = null;
            // GEPSEditor.FormShown is raised for the picker. The handler captures the category
            // grid from the editor's frame and then cancels the editor, so that Execute can
            // return.
            EventHandler LOnShown = (s, e) =>
            {
                LShown = Shown(Grid((Control)((GEPSEditor)s).EditorFrame, "ggKind"));
                ((GEPSEditor)s).Cancel();
            };
            // FormShown is a static event, so the handler is removed in finally; otherwise it
            // would stay attached for later tests even when Execute throws.
            GEPSEditor.FormShown += LOnShown;
            try
            {
                var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First();
                // Single picks the one action on the page whose text is 选择字典材料, and throws if
                // there is none or more than one.
                GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择字典材料").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LOnShown;
                LFrame.Dispose();
            }
            // If the editor never showed, LShown is still null and this assertion fails.
            Assert.StartsWith("编码|名称;01|钢材;", LShown);
        }
        [Fact]
        public void MachineEntryBillHeaderShowsItsSupplierAndDateByName()
        {
            // JXJCD's bill info and bill list: a new bill's type (外租), the supplier and entry date typed in come back by name after starting again.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXJCD", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            int LID = LBill.ID;
            LBill.SetAsInteger("GYSID", 52);
            // JCRQ is stored as an OLE Automation date number, so the date is converted with
            // ToOADate and shown back in yyyy-MM-dd form.
            LBill.SetAsFloat("JCRQ", new DateTime(2026, 12, 1).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXJCD", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            // Rows 0 and 1 of the bill info grid are skipped, and each remaining row is read as
            // its column-0 label and column-1 value. The five expected pairs therefore require
            // RowCount to be 7.
            Assert.Equal("进场类型:外租;供应商:乙建材公司;进场日期:2026-12-01;租赁合同:;购置合同:", string.Join(";", Enumerable.Range(2, LFrame.grgBillInfo.RowCount - 2)
                .Select(r => LFrame.grgBillInfo.GetCellText(0, r) + ":" + LFrame.grgBillInfo.GetCellText(1, r))));
            // Contains is used because other columns of the bill list surround the supplier and
            // date cells.
            Assert.Contains("|乙建材公司|2026-12-01|", Shown(LFrame.ggBillList));
            LFrame.Dispose();
        }
        [Fact]
        public void AssetLedgerShowsItsMachinesAndTransferInfoByName()
        {
            // 资产台账: a machine on the ledger (ZC-001, 塔式起重机, owned by 集团公司) is listed by name; 调拨信息 names it too.
            ChangeList LData = new ChangeList();
            // The ledger row is written straight to the server, and the names in the grid come
            // from JXID, SSJGID and CQDWID.
            LData.Table("JX_TZ").Inserts.Add(new ServerRow { { "TZID", 9600 }, { "JXID", 72 }, { "ZCBH", "ZC-001" }, { "GLBH", "GL-1" }, { "SSJGID", 3 }, { "CQDWID", 1 }, { "BZJGID", 3 }, { "DQZCZK", true }, { "XYBZ", true }, { "SYZT", 1 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZCTZ", new GEPSModuleContext(3));
            Assert.Contains("ZC-001|GL-1|塔式起重机|QTZ80|", Shown(Grid(LFrame, "ggList")));
            // The transfer detail frame is found by its control name anywhere under the module
            // frame; Single throws unless exactly one control matches.
            var LTransfer = (GEPSModuleRecordGridDetailFrame)LFrame.Controls.Find("DBXXDetailFrame", true).Single();
            // Only the first four rows of the detail grid are read, each as a label and value
            // pair.
            Assert.Equal("资产编号:ZC-001;机械名称:塔式起重机;所属机构:示范项目;产权单位:集团公司", string.Join(";", Enumerable.Range(0, 4).Select(r => LTransfer.grgDetail.GetCellText(0, r) + ":" + LTransfer.grgDetail.GetCellText(1, r))));
            LFrame.Dispose();
        }
        [Fact]
        public void LeaseSettlementStopAndFeeRowsShowByName()
        {
            // 周转材料租赁结算单: two stop rows (钢管, 螺纹钢) on 停租明细 and two fees on 进出场费用明细 come back by name.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLJSD", new GEPSModuleContext(3));
            int LID = LFrame.NewBill().ID;
            // Each detail page is looked up by its page caption.
            var LStops = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("停租明细");
            var LFees = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("进出场费用明细");
            // The loop adds one stop row and one fee row for each material, 24 first and then 21.
            foreach (int LMaterial in new[] { 24, 21 })
            {
                LStops.acAdd.Execute();
                LStops.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LMaterial);
                // The start day is LMaterial minus 12, giving day 12 for material 24 and day 9 for
                // material 21. TZSL and JSSL are LMaterial minus 20, giving 4 and 1.
                LStops.dsBillDetail.CurrentRecord.SetAsFloat("KSRQ", new DateTime(2026, 11, LMaterial - 12).ToOADate());
                LStops.dsBillDetail.CurrentRecord.SetAsFloat("TZSL", LMaterial - 20);
                LStops.dsBillDetail.CurrentRecord.SetAsFloat("JSDJ", 0.5);
                LFees.acAdd.Execute();
                // Material 24 gets the fee 进场运费 and material 21 gets 出场运费, the names the fee page
                // asserts.
                LFees.dsBillDetail.CurrentRecord.SetAsString("MC", LMaterial == 24 ? "进场运费" : "出场运费");
                LFees.dsBillDetail.CurrentRecord.SetAsFloat("JSSL", LMaterial - 20);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLJSD", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            // Cells that were not typed in, such as the unit, end date and stop price, show as
            // empty, while the settlement price 0.5 is shown as typed.
            Assert.Equal("材料名称|规格型号|单位|开始日期|结束日期|停租数量|停租单价|结算天数|结算单价|成本科目;钢管|Φ48×3.5||2026-11-12||4|||0.5|;"
                + "螺纹钢|HRB400 Φ20||2026-11-09||1|||0.5|", Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("停租明细")).ggBillDetail));
            Assert.Equal("费用名称|结算数量|结算单价|成本科目;进场运费|4||;出场运费|1||", Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("进出场费用明细")).ggBillDetail));
            LFrame.Dispose();
        }
        [Fact]
        public void FilledLeaseSettlementRentalRowsShowByName()
        {
            // 周转材料租赁结算单(填报) 租赁明细: two rows typed in (钢管, 螺纹钢) come back by name; the bill's repair row (LX 1)
            // stays on 维修明细, with the contract's repair item put under it.
            SeedLeaseRepairs();
            // SeedLeaseRepairs has already saved the contract and its repair item 9702 and called
            // Restart before this module opens.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZLZZCLJSDTB", new GEPSModuleContext(3));
            int LID = LFrame.NewBill().ID;
            // NewRecord fills the fields in the given field list, in order, from the values: the
            // new bill's ID, repair item 9702 and price 15.
            var LItem = LFrame.BizModel.TableByName("CL_ZLJSD_WXXMX_TB", "").NewRecord("BillID; ZLHTWXXMXID; DJ", new object[] { LID, 9702, 15.0 });
            // The new bill's single rental row with LX = 1 is looked up, and the item is put under
            // it through ZLJSDZLMXTBID. Single throws unless exactly one such row exists.
            LItem.SetAsInteger("ZLJSDZLMXTBID", LFrame.BizModel.TableByName("CL_ZLJSD_ZLMX_TB", "").CreateRecordList("LX = 1", null).Single().ID);
            // The item is appended to its table only after it points to its row, so it is saved
            // with that link.
            LFrame.BizModel.TableByName("CL_ZLJSD_WXXMX_TB", "").Append(LItem);
            var LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
            foreach (int LMaterial in new[] { 24, 21 })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LMaterial);
                // ZLSL is LMaterial times 2, giving 48 for material 24 and 42 for material 21.
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("ZLSL", LMaterial * 2);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("ZLDJ", 0.5);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZLZZCLJSDTB", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            Assert.Equal("材料名称|规格型号|单位|开始日期|结束日期|租赁数量|计费时间|租赁单价;钢管|Φ48×3.5||||48||0.5;螺纹钢|HRB400 Φ20||||42||0.5",
                Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细")).ggBillDetail));
            // The LX 1 row shows as 维修及其他 with empty cells, and the item is listed after it with
            // the contract item's name, number and unit and the price 15.
            Assert.Equal("维修项名称|编号|单位|单价;维修及其他|||;钢管维修|W1|米|15", Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("维修明细")).ggBillDetail));
            LFrame.Dispose();
        }

        /// <summary>A lease contract HT-1 (9700) with the repair item 钢管维修 (9702), an exit bill of it of 2026-11-20 (9703)
        /// whose repair row (LX 1) took that item for 30.</summary>
        private void SeedLeaseRepairs()
        {
            // The records chain together by ID: document 9701 numbered HT-1 belongs to contract
            // 9700, and repair item 9702 belongs to that contract. Exit bill 9703 refers to the
            // contract, its row 9704 has LX 1, and repair entry 9705 under that row uses item 9702
            // with an amount of 30.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9701 }, { "DJBH", "HT-1" }, { "ModuleCode", "MODULE.CLZLHT" }, { "BZJGID", 3 } });
            LData.Table("CL_ZLHT").Inserts.Add(new ServerRow { { "CLZLHTID", 9700 }, { "DJID", 9701 } });
            LData.Table("CL_ZLHT_WXXMX").Inserts.Add(new ServerRow { { "ZLHTWXXMXID", 9702 }, { "BillID", 9700 }, { "MC", "钢管维修" }, { "BH", "W1" }, { "JLDW", "米" }, { "DJ", 15.0 } });
            LData.Table("CL_ZLCCD").Inserts.Add(new ServerRow { { "ZLCCDID", 9703 }, { "ZLHTID", 9700 }, { "CCRQ", new DateTime(2026, 11, 20).ToOADate() } });
            LData.Table("CL_ZLCCD_MX").Inserts.Add(new ServerRow { { "ZLCCDMXID", 9704 }, { "BillID", 9703 }, { "ZLCCDID", 9703 }, { "LX", 1 } });
            LData.Table("CL_ZLCCD_WXXMX").Inserts.Add(new ServerRow { { "ZLCCDWXXMXID", 9705 }, { "ZLCCDMXID", 9704 }, { "ZLHTWXXMXID", 9702 }, { "DJ", 15.0 }, { "_WXJE", 30.0 } });
            GEPSServiceAgent.Server.Save(LData);
            // Restart lets callers open modules against this data. Callers that add more rows
            // afterwards save them and call Restart again.
            Restart();
        }

        [Fact]
        public void LeaseSettlementLeavesTheExitBillsAnEarlierOneTook()
        {
            // 周转材料租赁结算单 of HT-1 to 2026-11-30 takes the exit bill of 11-20; a second one to 12-31 does not take it again.
            SeedLeaseRepairs();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLJSD", new GEPSModuleContext(3));
            // Both settlements are created and saved in the same frame, the second with the later
            // end date. ToArray makes the lambda run at this point, once per date, in order.
            var LIDs = new[] { new DateTime(2026, 11, 30), new DateTime(2026, 12, 31) }.Select(d =>
            {
                var LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", 9700);
                LBill.SetAsFloat("JSRQ", d.ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                return LBill.ID;
            }).ToArray();
            // An empty filter lists every repair row in the frame's in-memory table after both
            // saves.
            var LRepairs = LFrame.BizModel.TableByName("CL_ZLJSD_WXMX", "").CreateRecordList("", null);
            // Only the first settlement's ID may appear, so the exit bill's repair row went to the
            // first settlement and not again to the second.
            Assert.Equal(new[] { LIDs[0] }, Enumerable.Range(0, LRepairs.Count).Select(i => LRepairs[i].GetAsInteger("BillID")));
            LFrame.Dispose();
        }

        /// <summary>
        /// Each case pairs a settlement module with the table its rental rows are read from.
        /// </summary>
        [Theory]
        [InlineData("MODULE.CLZLJSD", "CL_ZLJSD_CCMX")]
        [InlineData("MODULE.CZZZCLJSD", "CL_CZJSD_FCMX")]
        public void LeaseSettlementRentsFromTheEarlierOnesDate(string ACode, string ARows)
        {
            // HT-1 rents 钢管 from 2026-11-01: its (lease-out) settlement to 11-30 bills 30 days, a second one to 12-31 the 31 days after it.
            SeedLeaseRepairs();
            ChangeList LData = new ChangeList();
            LData.Table("CL_ZLHT_CLMX").Inserts.Add(new ServerRow { { "ZLHTCLMXID", 9706 }, { "BillID", 9700 }, { "CLID", 24 }, { "SL", 10.0 },
                { "RZDJ", 0.5 }, { "JCRQ", new DateTime(2026, 11, 1).ToOADate() } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, ACode, new GEPSModuleContext(3));
            foreach (var d in new[] { new DateTime(2026, 11, 30), new DateTime(2026, 12, 31) })
            {
                var LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", 9700);
                LBill.SetAsFloat("JSRQ", d.ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            var LRows = LFrame.BizModel.TableByName(ARows, "").CreateRecordList("", null);
            // The first row runs from the 1st to the 30th inclusive, which is 30 days. The second
            // starts the day after the first settlement's end date and runs to the 31st of the
            // next month, which is 31 days. The float day count prints as "30" or "31", so a
            // fractional count would not match.
            Assert.Equal(new[] { "2026-11-01 30", "2026-12-01 31" }, Enumerable.Range(0, LRows.Count).Select(i =>
                DateTime.FromOADate(LRows[i].GetAsFloat("KSRQ")).ToString("yyyy-MM-dd") + " " + LRows[i].GetAsFloat("JFSJ")));
            LFrame.Dispose();
        }

        [Theory]
        [InlineData("MODULE.CLZLJSD", "CL_ZLJSD_TZMX")]
        [InlineData("MODULE.CZZZCLJSD", "CL_CZJSD_TZMX")]
        public void LeaseSettlementStopsFromTheEarlierOnesDate(string ACode, string ARows)
        {
            // HT-1's stop notice from 2026-11-21, still open, of its line on site since 11-01: a settlement to 11-30 takes 10 stop
            // days, a second one to 12-31 the 31 after it.
            SeedLeaseRepairs();
            ChangeList LData = new ChangeList();
            // This line has a stop price TZDJ of 0.2 and is on site from the 1st; the stop notice
            // 9707 below starts on the 21st.
            LData.Table("CL_ZLHT_CLMX").Inserts.Add(new ServerRow { { "ZLHTCLMXID", 9708 }, { "BillID", 9700 }, { "CLID", 21 }, { "SL", 10.0 },
                { "TZDJ", 0.2 }, { "JCRQ", new DateTime(2026, 11, 1).ToOADate() } });
            LData.Table("ZL_ZZCLTZD").Inserts.Add(new ServerRow { { "ZZCLTID", 9707 }, { "ZLHTID", 9700 }, { "FSRQ", new DateTime(2026, 11, 21).ToOADate() } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, ACode, new GEPSModuleContext(3));
            foreach (var d in new[] { new DateTime(2026, 11, 30), new DateTime(2026, 12, 31) })
            {
                var LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", 9700);
                LBill.SetAsFloat("JSRQ", d.ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            var LRows = LFrame.BizModel.TableByName(ARows, "").CreateRecordList("", null);
            // From the 21st to the 30th inclusive is 10 stop days. The second settlement starts
            // the next day and counts the 31 days of the following month, read from JSSJ.
            Assert.Equal(new[] { "2026-11-21 10", "2026-12-01 31" }, Enumerable.Range(0, LRows.Count).Select(i =>
                DateTime.FromOADate(LRows[i].GetAsFloat("KSRQ")).ToString("yyyy-MM-dd") + " " + LRows[i].GetAsFloat("JSSJ")));
            LFrame.Dispose();
        }

        [Fact]
        public void LeaseSettlementRedatedKeepsOneNewMaterialRow()
        {
            // HT-1's exit bill of 11-20 took out 5 螺纹钢, which the contract has no line of: its settlement to 11-30, saved
            // and re-dated to 11-29, lists it once in 报损明细's 查看现场生成材料 (src clears them before copying again).
            SeedLeaseRepairs();
            ChangeList LData = new ChangeList();
            // The added exit row takes out 5 of material 21 under exit bill 9703, and the contract
            // has no line for that material.
            LData.Table("CL_ZLCCD_MX").Inserts.Add(new ServerRow { { "ZLCCDMXID", 9706 }, { "BillID", 9703 }, { "ZLCCDID", 9703 }, { "CLID", 21 }, { "CCSL", 5.0 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLJSD", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            LBill.SetAsInteger("ZLHTID", 9700);
            LBill.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // The end date is changed only on the in-memory bill after saving, so the action below
            // works on the re-dated bill.
            LFrame.CurrentBill.DataRecord.SetAsFloat("JSRQ", new DateTime(2026, 11, 29).ToOADate());
            string LShown = null;
            // The handler runs whenever the thread's message loop goes idle. It looks for the open
            // form by name, captures its ggData and closes it, and does nothing while the form is
            // not open.
            EventHandler LIdle = (s, e) =>
            {
                Form LForm = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Name == "GEPSZLZZCLJSD_NewCLForm");
                if (LForm != null) { LShown = Shown(Grid(LForm, "ggData")); LForm.Close(); }
            };
            // The handler is removed in finally so it does not keep running for later tests.
            Application.Idle += LIdle;
            try { GSPComponent.OwnedBy(LFrame.DetailFrameOfPage("报损明细")).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "查看现场生成材料").Execute(); }
            finally { Application.Idle -= LIdle; }
            // Exactly one row for the 5 units of 螺纹钢 is expected, even though the list was built
            // again for the new date.
            Assert.Equal("材料名称|规格型号|单位|出场数量;螺纹钢|HRB400 Φ20|吨|5", LShown);
            LFrame.Dispose();
        }

        [Fact]
        public void LeaseSettlementRepairsShowByName()
        {
            // 周转材料出租出场单 offers the lease contract HT-1 by number; 周转材料租赁结算单 of it to 2026-11-30 takes the exit
            // bill's repair row and item: 维修明细 names them after starting again.
            SeedLeaseRepairs();
            var LExit = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLCCD", new GEPSModuleContext(3));
            LExit.NewBill();
            // Single finds the one bill info row labelled 租赁合同; column 1 of that row holds the
            // contract drop-down.
            int LRow = Enumerable.Range(0, LExit.grgBillInfo.RowCount).Single(r => LExit.grgBillInfo.GetCellText(0, r) == "租赁合同");
            // The contract is offered as its document number HT-1 with CLZLHTID 9700 as the value.
            Assert.Contains(new System.Collections.Generic.KeyValuePair<string, int>("HT-1", 9700), LExit.grgBillInfo.GetDropDownItems(1, LRow));
            LExit.Dispose();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLJSD", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            LBill.SetAsInteger("ZLHTID", 9700);
            LBill.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZLJSD", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBill.ID);
            // The exit bill's LX 1 row shows as 维修及其他 with amount 30 and the exit bill's date. The
            // item row carries the contract item's W1, 米 and price 15, together with the repair
            // entry's amount of 30.
            Assert.Equal("维修项名称|编号|单位|单价|维修金额|出场日期;维修及其他||||30|2026-11-20;钢管维修|W1|米|15|30|",
                Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("维修明细")).ggBillDetail));
            LFrame.Dispose();
        }

        [Fact]
        public void LeaseOutSettlementPagesShowByName()
        {
            // 周转材料出租结算单 of HT-1 to 2026-11-30 takes the return bill FC-1's repair row and item (钢管维修, 45); two losses
            // typed in (钢管, 螺纹钢): 报损明细 and 维修明细 name them after starting again.
            SeedLeaseRepairs();
            ChangeList LData = new ChangeList();
            // Return bill FC-1 is dated the 25th, before the settlement's end date on the 30th,
            // and its repair entry 9713 uses the same contract item 9702 with an amount of 45.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9711 }, { "DJBH", "FC-1" }, { "ModuleCode", "MODULE.CLCZFCD" }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 11, 25).ToOADate() } });
            LData.Table("CL_CZFCD").Inserts.Add(new ServerRow { { "CZFCDID", 9710 }, { "DJID", 9711 } });
            LData.Table("CL_CZFCD_MX").Inserts.Add(new ServerRow { { "CZFCDMXID", 9712 }, { "BillID", 9710 }, { "CZFCDID", 9710 }, { "LX", 1 } });
            LData.Table("CL_CZFCD_WXXMX").Inserts.Add(new ServerRow { { "CZFCDWXXMXID", 9713 }, { "CZFCDMXID", 9712 }, { "ZLHTWXXMXID", 9702 }, { "DJ", 15.0 }, { "_WXJE", 45.0 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CZZZCLJSD", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            LBill.SetAsInteger("ZLHTID", 9700);
            LBill.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            // The loss page is found here by its frame type; after Restart it is read by its page
            // caption instead.
            var LLosses = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.CLCZJSD.GEPSCZZZCLJSD_BSMXFrame>().Single();
            foreach (int LMaterial in new[] { 24, 21 })
            {
                LLosses.acAdd.Execute();
                LLosses.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LMaterial);
                // BSSL is LMaterial minus 20, giving 4 and 1.
                LLosses.dsBillDetail.CurrentRecord.SetAsFloat("BSSL", LMaterial - 20);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CZZZCLJSD", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBill.ID);
            Assert.Equal("材料名称|规格型号|单位|报损数量|赔偿单价|结算数量|结算单价;钢管|Φ48×3.5||4|||;螺纹钢|HRB400 Φ20||1|||",
                Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("报损明细")).ggBillDetail));
            // On this settlement the last column names the return bill FC-1, and both the row and
            // the item show amount 45.
            Assert.Equal("维修项名称|编号|单位|单价|维修金额|返场单;维修及其他||||45|FC-1;钢管维修|W1|米|15|45|",
                Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("维修明细")).ggBillDetail));
            // Only the captions of the stop page are checked; its rows are not compared.
            Assert.StartsWith("材料名称|规格型号|单位|开始日期|结束日期|停租数量|", Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("停租明细")).ggBillDetail));
            LFrame.Dispose();
        }
    }
}
