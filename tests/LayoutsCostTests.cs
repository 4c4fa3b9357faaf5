/*
 * Each test either seeds bills with a ChangeList of ServerRows saved through
 * GEPSServiceAgent.Server.Save, or enters rows through a frame and saves them. It then opens a
 * module, points the bill list at a seeded ID, reloads the page and compares Shown output with the
 * expected captions and cells. Pickers are opened by executing a frame's action while a
 * GEPSEditor.FormShown handler reads the popup grid and then confirms or cancels it. Every handler
 * is detached in finally, and several tests call Restart so that the assertions read saved data.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm.Grids;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The cost, ledger and budget screens' pages show their columns by name (their grid settings under
    /// Config/Module), read after starting again.</summary>
    [Collection("Server")]
    public class LayoutsCostTests : OwnServerTests
    {
        /// <summary>The grid's captions, then each row's cells, "|"-joined.</summary>
        private static string Shown(GSPDBGrid AGrid)
        {
            // Captions come from the columns' HeaderText, not from a row. The output is the
            // captions joined with "|", then ";", then each row's cells joined with "|" and the
            // rows joined with ";". For example, "科目编码|科目名称|金额;01|材料费|1000" is one row, and an
            // empty grid gives "a|b;" with a trailing ";".
            return string.Join("|", AGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) + ";" + string.Join(";",
                Enumerable.Range(0, AGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, AGrid.ColumnCount).Select(c => AGrid.GetCellText(c, r)))));
        }

        private static GSPDBGrid Grid(Control APage, string AName)
        {
            // Find searches all nested controls. Single throws if no control or more than one
            // control carries AName, and the cast throws if it is not a GSPDBGrid.
            return (GSPDBGrid)APage.Controls.Find(AName, true).Single();
        }

        [Fact]
        public void LedgerApportionPageShowsSubjectsAndObjectsByName()
        {
            // A 消耗材料成本账 of 2026/12 with a line of 材料费 (1000) apportioned to the object of 材料费 (HSDX 5): its
            // 成本分摊 page lists the subject and under it the object by name, 汇总 the subject's sum.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9401 }, { "DJLX", "XHCLCBZ" }, { "ModuleCode", "MODULE.XHCLCBZ" }, { "BZJGID", 3 } });
            LData.Table("CB_CBZ").Inserts.Add(new ServerRow { { "CBZID", 9400 }, { "DJID", 9401 }, { "NF", 2026 }, { "YF", 12 } });
            LData.Table("CB_CBZ_DTMX").Inserts.Add(new ServerRow { { "CBZDTMXID", 9402 }, { "BillID", 9400 }, { "CBZID", 9400 }, { "CBKMID", 61 }, { "BZSL", 2.0 }, { "JE", 1000.0 } });
            LData.Table("CB_CBZ_MX").Inserts.Add(new ServerRow { { "CBZMXID", 9403 }, { "BillID", 9400 }, { "CBZID", 9400 }, { "CBZDTMXID", 9402 }, { "CBKMID", 61 }, { "HSDXID", 5 }, { "BZSL", 2.0 }, { "JE", 1000.0 }, { "BL", 100.0 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XHCLCBZ", new GEPSModuleContext(3));
            // The bill is selected by its CB_CBZ ID 9400, not by the DJ row's 9401.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9400);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZ_FTDetailFrame>().Single();
            // The page is reloaded so that it shows the detail rows of the bill just made current.
            LPage.ReloadMirrorModel();
            // The subject row shows code 01, name, quantity 2 and amount 1000 with an empty ratio.
            // The object row under it shows its name in the first column, with the same 2 and 1000
            // and a ratio of 100.
            Assert.Equal("科目编码/核算对象|科目名称|单位|数量|金额|分摊比例(%);01|材料费||2|1000|;材料费|||2|1000|100", Shown(LPage.ggData));
            var LSum = ((Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame)LFrame).HZDetailFrame;
            LSum.ReloadMirrorModel();
            Assert.Equal("科目编码|科目名称|金额;01|材料费|1000", Shown(LSum.ggData));
        }
    

        [Fact]
        public void LabourLedgerApportionPageNamesTheMaterialObject()
        {
            // A 劳务分包成本账 with only a line of 人工费 (3000) apportioned to the object of 材料费 (HSDX 5): the object is named.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9411 }, { "DJLX", "LWFBCBZ" }, { "ModuleCode", "MODULE.LWFBCBZ" }, { "BZJGID", 3 } });
            LData.Table("CB_CBZ").Inserts.Add(new ServerRow { { "CBZID", 9410 }, { "DJID", 9411 }, { "NF", 2026 }, { "YF", 12 } });
            // No BZSL is seeded here, so the expected quantity cells are empty: "02|人工费|||3000|".
            LData.Table("CB_CBZ_DTMX").Inserts.Add(new ServerRow { { "CBZDTMXID", 9412 }, { "BillID", 9410 }, { "CBZID", 9410 }, { "CBKMID", 62 }, { "JE", 3000.0 } });
            LData.Table("CB_CBZ_MX").Inserts.Add(new ServerRow { { "CBZMXID", 9413 }, { "BillID", 9410 }, { "CBZID", 9410 }, { "CBZDTMXID", 9412 }, { "CBKMID", 62 }, { "HSDXID", 5 }, { "JE", 3000.0 }, { "BL", 100.0 } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBCBZ", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9410);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZ_FTDetailFrame>().Single();
            LPage.ReloadMirrorModel();
            Assert.Equal("科目编码/核算对象|科目名称|单位|数量|金额|分摊比例(%);02|人工费|||3000|;材料费||||3000|100", Shown(LPage.ggData));
        }

        [Fact]
        public void IncomeBudgetLedgerApportionPageNamesTheMaterialObject()
        {
            // An income budget ledger with only a line of 人工费 (3000) apportioned to the object of 材料费 (HSDX 5): the object is named.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9421 }, { "DJLX", "SRYSHSTZ" }, { "ModuleCode", "MODULE.SRYSHSTZ" }, { "BZJGID", 3 } });
            LData.Table("CB_HSTZ").Inserts.Add(new ServerRow { { "CBHSTZID", 9420 }, { "DJID", 9421 }, { "NF", 2026 }, { "YF", 12 } });
            LData.Table("R_CB_HSTZ_DTMX").Inserts.Add(new ServerRow { { "DTMXID", 9422 }, { "BillID", 9420 }, { "CBKMID", 62 }, { "JE", 3000.0 } });
            // In this ledger the apportion row points at its detail line through R_DTMXID and at
            // its bill through CBHSTZID.
            LData.Table("CB_HSTZ_MX").Inserts.Add(new ServerRow { { "HSTZMXID", 9423 }, { "BillID", 9420 }, { "CBHSTZID", 9420 }, { "R_DTMXID", 9422 }, { "CBKMID", 62 }, { "HSDXID", 5 }, { "JE", 3000.0 }, { "BL", 100.0 } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYSHSTZ", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9420);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.SRYSHSTZ.GEPSYSHS_FTMXDetailFrame>().Single();
            LPage.ReloadMirrorModel();
            Assert.Equal("科目编码/核算对象|科目名称|单位|数量|金额|分摊比例(%);02|人工费|||3000|;材料费||||3000|100", Shown(LPage.ggData));
        }

        [Fact]
        public void SubcontractBudgetSubjectLinkShowsItsItemsSubject()
        {
            // 专业分包预算成本科目归集: 测算明细's item grid (单价数量方式) shows the subject each item is put under.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZYFBYSCBKMGJ", new GEPSModuleContext(3));
            LFrame.NewBill();
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>().Single();
            LPage.acAddFL.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "钢筋");
            // Subject ID 62 is expected to show in the grid by its name 人工费, matching the other
            // tests in this file.
            LPage.dsBillDetail.CurrentRecord.SetAsInteger("CBKMID", 62);
            Assert.Equal("名称|金额|成本科目;钢筋||人工费", Shown(LPage.ggCSFYX));
            LFrame.Dispose();
        }

        [Fact]
        public void SubcontractBudgetItemMenuOffersExportAndImportOnce()
        {
            // ZYFBYS 测算明细: the item grids' right-click menu shows 导出Excel and 导入Excel, each once.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZYFBYS", new GEPSModuleContext(3));
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>().Single();
            // An exact match on the joined command texts means each of the two commands appears
            // exactly once and nothing else is on the menu.
            Assert.Equal("导出Excel;导入Excel", string.Join(";", LPage.pmBillDetail.CommandLinks.Cast<C1.Win.C1Command.C1CommandLink>().Select(l => l.Command.Text)));
            LFrame.Dispose();
        }

        /// <summary>The rows a select picker opened by AOpen shows (it is cancelled).</summary>
        private static string PickerShown(Func<bool> AOpen)
        {
            // The result stays null if AOpen shows no editor. AOpen's bool result is ignored.
            string LShown = null;
            EventHandler LHandler = (s, e) =>
            {
                // The popup's select page grid "ggData" is read and the editor is cancelled, so
                // nothing is picked into the bill.
                LShown = Shown(Grid(((Braletor.GEPS.Business.GEPSSelectPopupFrame)((GEPSEditor)s).EditorFrame).PopupSelectDetailFrame, "ggData"));
                ((GEPSEditor)s).Cancel();
            };
            GEPSEditor.FormShown += LHandler;
            try
            {
                AOpen();
            }
            finally
            {
                GEPSEditor.FormShown -= LHandler;
            }
            return LShown;
        }

        [Fact]
        public void BudgetMaterialPickerShowsMaterialsByName()
        {
            // SRYS 测算明细's 选择字典材料 (EDITOR.ZDCL.MULTI) lists the dictionary's materials by code, name and category.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYS", new GEPSModuleContext(3));
            LFrame.NewBill();
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>().Single();
            // Execute is passed as a method group, so it must return bool to fit Func<bool>.
            string LShown = PickerShown(LPage.acSelectZDCL.Execute);
            LFrame.Dispose();
            Assert.StartsWith("材料编码|材料名称|规格型号|单位|材料类别;0101|螺纹钢|HRB400 Φ20|吨|钢材;", LShown);
        }

        [Fact]
        public void CostSheetLedgerSubjectPickerShowsSubjectsByName()
        {
            // 费用成本账 (its own settings file, FYCBZ.xml): 成本分摊's 选择成本科目 lists the subjects by code and name.
            var LFrame = (Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FYCBZ", new GEPSModuleContext(3));
            // IsAutoNewTZ has to be set before AutoNewTZ, which creates the December 2026 ledger
            // that the apportion page then belongs to.
            LFrame.IsAutoNewTZ = true;
            Assert.True(LFrame.AutoNewTZ(2026, 12).Success);
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZ_FTDetailFrame>().Single();
            string LShown = null;
            EventHandler LHandler = (s, e) =>
            {
                var LPick = ((Braletor.GEPS.Business.GEPSSelectPopupFrame)((GEPSEditor)s).EditorFrame).PopupSelectDetailFrame;
                LShown = Shown(Grid(LPick, "ggData"));
                ((GEPSEditor)s).Cancel();
            };
            GEPSEditor.FormShown += LHandler;
            try
            {
                // The page's acSelect is taken by name from its action list and opens the subject
                // picker that the handler reads.
                LPage.alModuleDetail.Actions.First(a => a.Name == "acSelect").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LHandler;
            }
            // The picker lists all three subjects with codes 01 to 03 in that order.
            Assert.Equal("科目编码|科目名称;01|材料费;02|人工费;03|机械使用费", LShown);
        }

        [Fact]
        public void CostAnalysisProjectPickerShowsProjectsByName()
        {
            // GSCBZBFX's filter by project: 选择项目 (EDITOR.DW.MULTI) lists the projects by code and name.
            var LFrame = (Control)GEPSModuleUtils.OpenModule(null, "MODULE.GSCBZBFX", new GEPSModuleContext(3));
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            // LAll is declared as null first so the lambda can call itself. Unlike a children-only
            // walk, it yields the root control itself before its descendants.
            LAll = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(LAll));
            var LFilter = LAll(LFrame).OfType<Braletor.GEPS.Business.Filters.GEPSXMFilterDetailFrame>().Single();
            // acSelectXM is a non-public instance field on the filter frame's type, so it is read
            // by reflection and its Execute is handed to PickerShown.
            string LShown = PickerShown(((Braletor.GSP.WinForm.Actions.GSPAction)typeof(Braletor.GEPS.Business.Filters.GEPSXMFilterDetailFrame)
                .GetField("acSelectXM", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LFilter)).Execute);
            Assert.Equal("项目编码|项目名称;XM001|示范项目", LShown);
        }

        [Fact]
        public void CostAnalysisContractPickerShowsContractsByNumberAndName()
        {
            // GSCBZBFX's filter by contract: 选择合同 (EDITOR.HT.MULTI) lists the construction contracts by number (their
            // bill's) and name, and the picked one is listed so.
            ChangeList LData = new ChangeList();
            // The contract number comes from the DJ row's DJBH and the name from the HT row. The
            // picker must show both in one row.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9501 }, { "DJBH", "SGHT-001" }, { "DJLX", "SGHT" }, { "BZJGID", 3 } });
            LData.Table("HT").Inserts.Add(new ServerRow { { "HTID", 9500 }, { "DJID", 9501 }, { "DJLX", "SGHT" }, { "MC", "一号楼施工合同" }, { "BZJGID", 3 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LFrame = (Control)GEPSModuleUtils.OpenModule(null, "MODULE.GSCBZBFX", new GEPSModuleContext(3));
            Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
            LAll = c => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(LAll));
            var LFilter = LAll(LFrame).OfType<Braletor.GEPS.Business.Filters.GEPSHTFilterDetailFrame>().Single();
            string LShown = null;
            EventHandler LHandler = (s, e) =>
            {
                var LPick = (GEPSMultiSelectDetailFrame)((Braletor.GEPS.Business.GEPSSelectPopupFrame)((GEPSEditor)s).EditorFrame).PopupSelectDetailFrame;
                LShown = Shown(LPick.ggData);
                // The seeded contract is made current by its HT ID 9500 and moved into the picked
                // side before Ok. The filter's own grid must then list it with the same number and
                // name.
                LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(9500);
                LPick.acMoveIn.Execute();
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LHandler;
            try
            {
                ((Braletor.GSP.WinForm.Actions.GSPAction)typeof(Braletor.GEPS.Business.Filters.GEPSHTFilterDetailFrame)
                    .GetField("acSelectHT", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LFilter)).Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LHandler;
            }
            Assert.Equal("合同编号|合同名称;SGHT-001|一号楼施工合同", LShown);
            Assert.Equal("合同编号|合同名称;SGHT-001|一号楼施工合同", Shown(Grid(LFilter, "ggGrid")));
        }

        [Fact]
        public void SubcontractSettlementPagesShowBillsAndFeesByName()
        {
            // A 劳务分包结算 (9410) that took a task order (RWD-1, 800): 任务单明细 shows it by its number; two fees typed
            // on 其他费用 (新增费用项) come back by name after starting again.
            ChangeList LData = new ChangeList();
            // Two DJ rows are seeded: the settlement 9411 and the task order 9412 numbered RWD-1.
            // FB_JS 9410 points at the settlement, and its FB_JS_DJMX line points at the task
            // order with 800 as both amounts.
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 9411 }, { "DJLX", "LWFBJS" }, { "ModuleCode", "MODULE.LWFBJS" }, { "BZJGID", 3 } },
                new ServerRow { { "DJID", 9412 }, { "DJLX", "LWFBRWD" }, { "DJBH", "RWD-1" }, { "BZJGID", 3 } } });
            LData.Table("FB_JS").Inserts.Add(new ServerRow { { "JSID", 9410 }, { "DJID", 9411 } });
            LData.Table("FB_JS_DJMX").Inserts.Add(new ServerRow { { "JSDJMXID", 9413 }, { "BillID", 9410 }, { "DJID", 9412 }, { "DJLX", "LWFBRWD" }, { "JE", 800.0 }, { "DJJE", 800.0 } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJS", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9410);
            var LFees = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.JS.FB.GEPSFBJSQTFYDetailFrame>().Single();
            // Each fee holds a name, an amount and a subject ID. The values are boxed, so the
            // unboxing casts need the exact types, which is why the amounts are written as 120.0
            // and 80.0.
            foreach (var LFee in new[] { new object[] { "运输费", 120.0, 61 }, new object[] { "检测费", 80.0, 62 } })
            {
                LFees.acAdd.Execute();
                LFees.dsBillDetail.SetAsString("MC", (string)LFee[0]);
                LFees.dsBillDetail.SetAsFloat("JE", (double)LFee[1]);
                LFees.dsBillDetail.SetAsInteger("CBKMID", (int)LFee[2]);
            }
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJS", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9410);
            var LTasks = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.TJ.FB.GEPSFBJSRWDDetailFrame>().Single();
            Assert.Equal("单据编号|单据日期|单据金额|金额;RWD-1||800|800", Shown(LTasks.ggBillDetail));
            LFees = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.JS.FB.GEPSFBJSQTFYDetailFrame>().Single();
            // Subject IDs 61 and 62 are expected back as 材料费 and 人工费, in the order the fees were
            // added.
            Assert.Equal("费用名称|金额|成本科目;运输费|120|材料费;检测费|80|人工费", Shown(LFees.ggBillDetail));
        }
    

        [Fact]
        public void SystemOptionsPagesShowPaymentTypesAndCostKindsByName()
        {
            // 资金支付类型设置: a payment type added (新增, named 保证金) comes back by name after starting again, beside the six
            // seeded ones and their attributes; 成本测算方式设置 names its cost kinds' and fee items' columns.
            var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(3));
            var LTypes = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_ZJZFLXSZDetailFrame>().Single();
            LTypes.Active();
            // acNew is not a field read here; it is found by name among the components that the
            // page owns.
            Braletor.GSP.WinForm.GSPComponent.OwnedBy(LTypes).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNew").Execute();
            Grid(LTypes, "ggZJZFLX").DataSource.SetAsString("MC", "保证金");
            // Attribute value 5 is expected to show by name as 其他费用 in the new row after Restart.
            Grid(LTypes, "ggZJZFLX").DataSource.SetAsInteger("ZFLXSX", 5);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(3));
            LTypes = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_ZJZFLXSZDetailFrame>().Single();
            LTypes.Active();
            // The six seeded types come first in their seeded order, and the added 保证金 comes last.
            Assert.Equal("支付类型|支付类型属性;材料费|材料费;机械使用费|机械使用费;人工费|人工费;专业分包费|专业分包费;其他费用|其他费用;其他单位|其他单位;保证金|其他费用",
                Shown(Grid(LTypes, "ggZJZFLX")));
            var LWays = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_CBBZCSFSDetailFrame>().Single();
            LWays.Active();
            // The captions of the five grids are joined in array order. Three of the grids each
            // contribute a single 名称, which is why it appears three times.
            Assert.Equal("成本科目类型|名称|名称|名称|分类/材料编码|分类/材料名称|规格型号", string.Join("|", new[] { "ggCBKMLX", "ggDJSLFS", "ggZFFS", "ggFYFS", "ggDJSLCLZDFS" }
                .SelectMany(g => Grid(LWays, g).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText))));
        }
    

        [Fact]
        public void OrganisationOptionPagesShowTheirOptionsByName()
        {
            // JGCSSZ 管控参数设置: 不允许超计划付款 ticked and saved is ticked after starting again, each option by its name;
            // 科目挂接方式设置 names its options too.
            var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(3));
            var LControl = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZ_GKCSSZDetailFrame>().Single();
            LControl.Active();
            // The ticked option is expected to show as "√" in its value cell after Restart.
            LControl.DataSource.SetAsBoolean("BYXCJHFK", true);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(3));
            // The page is activated before its record grid is read, and each row becomes
            // "caption:value".
            Func<GEPSModuleRecordGridDetailFrame, string> LShown = p =>
            {
                p.Active();
                return string.Join(";", Enumerable.Range(0, p.grgDetail.RowCount).Select(r => p.grgDetail.GetCellText(0, r) + ":" + p.grgDetail.GetCellText(1, r)));
            };
            // The leading ";" makes the match start at an option boundary. An unticked option
            // shows an empty value after the ":".
            Assert.Contains(";所有采购材料不允许无合同入库:;不允许超计划付款:√;累计批复金额不能超过累计结算金额:", LShown(GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZ_GKCSSZDetailFrame>().Single()));
            Assert.StartsWith("物资资源直接挂接科目:;物资单据直接挂接科目:;", LShown(GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZ_KMGJFSSZDetailFrame>().Single()));
        }
    

        [Fact]
        public void BillKindListsShowTheKindsByName()
        {
            // 带单据类别的成本账 (its list file from MODULE.CBZ, the path src gives) and 物资成本科目挂接 list their kinds by name.
            foreach (string LCode in new[] { "MODULE.CBZWithLB", "MODULE.DJCBKMGJ" })
                using (var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, LCode, new GEPSModuleContext(3)))
                    Assert.StartsWith("单据类别;", Shown(Grid(LFrame, "ggModuleList")));
            using (var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZWithLB", new GEPSModuleContext(3)))
                Assert.Contains(";消耗材料成本账;", Shown(Grid(LFrame, "ggModuleList")) + ";");
            // 物资成本科目挂接's summary (its hosted MODULE.DJCBKMGJHZ, Data.GSF)
            using (var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DJCBKMGJ", new GEPSModuleContext(3)))
                Assert.Equal("材料名称|规格型号|单位|出库数量|成本科目;", Shown((GSPDBGrid)LFrame.Controls.Find("ggData", true).Single()));
        }
    

        [Fact]
        public void SupplierDirectoriesFilterPanelShowsNoRawFields()
        {
            // The directories' 查询 reads no filter value (the organisation tree filters the list): their 筛选 panel
            // shows no field rather than the schema's BasicFilter by field name.
            foreach (string LCode in new[] { "MODULE.HZDW", "MODULE.LWFBSML", "MODULE.HZDWWithXYHZF" })
                using (var LFrame = (Braletor.GEPS.Data.GEPSFilterListMasterFrame)GEPSModuleUtils.OpenModule(null, LCode, new GEPSModuleContext(3)))
                    Assert.Equal(0, LFrame.FilterFrame.FilterRecordGrid.RowCount);
        }
    

        [Fact]
        public void SettlementPickerShowsItsFilterByNameAndAppliesIt()
        {
            // JSTZD 新增 offers two settlements; its query side shows the filter by name, and 单据编号 A1 leaves one.
            ChangeList LData = new ChangeList();
            // Two settlements are seeded with the numbers JS-A1 and JS-B2.
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 9511 }, { "DJLX", "LWFBJS" }, { "DJBH", "JS-A1" } }, new ServerRow { { "DJID", 9512 }, { "DJLX", "LWFBJS" }, { "DJBH", "JS-B2" } } });
            LData.Table("FB_JS").Inserts.AddRange(new[] { new ServerRow { { "JSID", 9510 }, { "DJID", 9511 } }, new ServerRow { { "JSID", 9513 }, { "DJID", 9512 } } });
            GEPSServiceAgent.Server.Save(LData);
            string LShown = null;
            EventHandler LOpened = (s, e) =>
            {
                var LEditor = (Braletor.GEPS.ClientFramework.Editors.GEPSEditor)s;
                var LPopup = (Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame;
                var LFilter = LPopup.FilterFrame.FilterRecordGrid;
                // The recorded string holds the popup's panel visibility, the filter captions and
                // the source row count, followed by the count after filtering. "A1" matches only
                // JS-A1, so the counts go from 2 to 1.
                LShown = LPopup.spStrech.PanelVisibility + ":" + string.Join(",", Enumerable.Range(0, LFilter.RowCount).Select(r => LFilter.GetCellText(0, r)))
                    + ":" + LPopup.GetSourceRecords().Count;
                LPopup.BasicFilterRecord.SetAsString("DJBH", "A1");
                LPopup.acFilter.Execute();
                LShown += ":" + LPopup.GetSourceRecords().Count;
                LEditor.Cancel();
            };
            Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown += LOpened;
            try
            {
                using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JSTZD", new GEPSModuleContext(3)))
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNewTZD").Execute();
            }
            finally
            {
                Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown -= LOpened;
            }
            Assert.Equal("Both:单据编号,编制人,编制开始日期,编制结束日期,结算开始日期,结算结束日期:2:1", LShown);
        }
    }
}
