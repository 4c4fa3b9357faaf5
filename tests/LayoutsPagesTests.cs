/*
 * Each test opens a module by code, sometimes after seeding rows through a ChangeList saved on the
 * server, then edits and saves through the frame and disposes it. It then calls Restart, reopens
 * the module and compares the text its grid shows against a literal. Shown flattens a grid into
 * one string so that a whole layout can be checked in a single assertion. Grid and Open find a
 * named grid anywhere under a control and open a module as a GEPSFrame. The save and dispose must
 * come before Restart so that the reopened frame can only show what was stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Business.Modules.GKCS;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Pages that read their grid settings from their module's folder (or the one src names) show their columns
    /// by caption and their rows by name, after starting again.</summary>
    [Collection("Server")]
    public class LayoutsPagesTests : OwnServerTests
    {
        /// <summary>The grid's captions, then each row's cells, "|"-joined.</summary>
        private static string Shown(GSPDBGrid AGrid)
        {
            // Captions come first, joined by "|", then ";" and the rows, each row's cells joined
            // by "|" and the rows by ";". For example, columns A and B with one row x, y give
            // "A|B;x|y". A grid with no rows still ends in ";" ("A|B;"), as the ledger test
            // expects.
            return string.Join("|", AGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) + ";" + string.Join(";",
                Enumerable.Range(0, AGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, AGrid.ColumnCount).Select(c => AGrid.GetCellText(c, r)))));
        }

        private static GSPDBGrid Grid(Control APage, string AName)
        {
            // The search goes through all nested children; Single throws when the name matches no
            // control or more than one.
            return (GSPDBGrid)APage.Controls.Find(AName, true).Single();
        }

        private static GEPSFrame Open(string ACode)
        {
            // The cast throws InvalidCastException if the module's frame is not a GEPSFrame.
            return (GEPSFrame)GEPSModuleUtils.OpenModule(null, ACode, new GEPSModuleContext(3));
        }

        /// <summary>
        /// The expected text is one column captioned 成本科目类型 with two rows, 人工费 and 材料费; Single
        /// fails if a budget has no such detail frame or more than one.
        /// </summary>
        [Fact]
        public void SubcontractBudgetsListTheirCostKindsByName()
        {
            // 测算明细 of the four subcontract budgets reads CSCBKMLX.GSF from the budget's own folder.
            foreach (string LCode in new[] { "MODULE.LWFBYS", "MODULE.ZYFBYS", "MODULE.LWFBYSCBKMGJ", "MODULE.ZYFBYSCBKMGJ" })
                using (GEPSFrame LFrame = Open(LCode))
                    Assert.Equal("成本科目类型;人工费;材料费", Shown(GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>().Single().ggCBKMLX));
        }

        [Fact]
        public void NeedPlanSummaryShowsCategoriesAndMaterialsByName()
        {
            // CLXYJH: 螺纹钢 10 and 普通硅酸盐水泥 20 on 材料明细; after starting again 材料汇总 lists each category, its material below it.
            var LFrame = (GEPSBillFrame)Open("MODULE.CLXYJH");
            // The new bill's ID is kept so that the same bill can be selected again once the
            // module reopens.
            int LID = LFrame.NewBill().ID;
            var LLines = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料明细");
            // Each pair is a material ID and its quantity: material 21 with 10, material 23 with
            // 20.
            foreach (int[] LRow in new[] { new[] { 21, 10 }, new[] { 23, 20 } })
            {
                // The line is added before its fields are set, so CLID and BZSL go to the record
                // that acAdd has just made current.
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow[0]);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", LRow[1]);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)Open("MODULE.CLXYJH");
            // FindByID selects the bill saved above; the detail pages follow the current list
            // record.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            // Single throws if no tab has this caption, so a renamed tab fails here and not in the
            // assertion.
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料汇总");
            // The quantities typed above, 10 and 20, appear both in 需用数量 and in 累计需用计划量 of each
            // material row, and again in its category row (01 above 0101, 02 above 0201).
            Assert.Equal("编码|名称|规格型号|单位|需用数量|累计需用计划量|累计部位计划量|累计总量计划量;01|钢材|||10|10|0|0;0101|螺纹钢|HRB400 Φ20|吨|10|10|0|0;"
                + "02|水泥|||20|20|0|0;0201|普通硅酸盐水泥|P.O 42.5|吨|20|20|0|0", Shown(((GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("材料汇总")).ggBillDetail));
        }

        [Fact]
        public void RentalOutSettlementLinesShowTheirMachinesByName()
        {
            // CZJXJSD 租赁明细: two lines of rental-out exit rows (no screen makes those); the second's amount changed to 900 comes back
            // after starting again, and the page's Excel export carries its columns.
            ChangeList LData = new ChangeList();
            // Bill header DJ 9601 is linked to settlement 9600 through DJID.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9601 }, { "DJLX", "CZJXJSD" }, { "ModuleCode", "MODULE.CZJXJSD" }, { "BZJGID", 3 } });
            LData.Table("CZJXJSD").Inserts.Add(new ServerRow { { "CZJXJSDID", 9600 }, { "DJID", 9601 } });
            // Two exit rows, 9602 and 9603, carry the management numbers CZ-01 and CZ-02 that the
            // grid later shows in its first column.
            LData.Table("JX_CZCCD_MX").Inserts.AddRange(new[] { new ServerRow { { "CZCCDMXID", 9602 }, { "JXID", 72 }, { "GLBH", "CZ-01" } },
                new ServerRow { { "CZCCDMXID", 9603 }, { "JXID", 73 }, { "GLBH", "CZ-02" } } });
            // Each settlement line points to its exit row through CZCCDMXID and to settlement 9600
            // through both BillID and CZJSDID; their amounts are 1200 and 800.
            LData.Table("JX_CZJSD_ZLMX").Inserts.AddRange(new[] {
                new ServerRow { { "CZJSDZLMXID", 9604 }, { "CZCCDMXID", 9602 }, { "BillID", 9600 }, { "CZJSDID", 9600 }, { "JXID", 72 }, { "JE", 1200.0 } },
                new ServerRow { { "CZJSDZLMXID", 9605 }, { "CZCCDMXID", 9603 }, { "BillID", 9600 }, { "CZJSDID", 9600 }, { "JXID", 73 }, { "JE", 800.0 } } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSBillFrame)Open("MODULE.CZJXJSD");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9600);
            var LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
            // Index 1 is the second line, so the 800 becomes 900 while the first line keeps 1200.
            LPage.dsBillDetail.CurrentRecord = LPage.vwBillDetail[1];
            LPage.dsBillDetail.SetAsFloat("JE", 900);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)Open("MODULE.CZJXJSD");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9600);
            LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
            Assert.Equal("管理编号|机械设备名称|规格型号|租赁金额;CZ-01|塔式起重机|QTZ80|1200;CZ-02|汽车起重机|25t|900", Shown(LPage.ggBillDetail));
            // The export file is written under FRoot, the folder the base class provides.
            string LFile = Path.Combine(FRoot, "租赁明细.xls");
            // The hook returns LFile whatever its argument, so the export writes to a known path.
            ExcelOpUtils.FileHook = AImport => LFile;
            try
            {
                LPage.acExportExcel.Execute();
            }
            finally
            {
                // FileHook is static, so it is cleared in finally to keep it from reaching later
                // tests even when the export throws.
                ExcelOpUtils.FileHook = null;
            }
            C1XLBook LBook = new C1XLBook();
            LBook.Load(LFile);
            // Only sheet rows 0 and 2 are compared, columns 0 to 3: the header and the changed
            // CZ-02 line with its 900.
            Assert.Equal("管理编号|机械设备名称|规格型号|租赁金额;CZ-02|汽车起重机|25t|900", string.Join(";", new[] { 0, 2 }.Select(r =>
                string.Join("|", Enumerable.Range(0, 4).Select(c => LBook.Sheets[0][r, c].Text)))));
        }

        [Fact]
        public void CalendarShowsItsRowsByName()
        {
            // SBGLGZRL: two exceptions typed in.
            GEPSModuleGridFrame LCalendar = (GEPSModuleGridFrame)Open("MODULE.SBGLGZRL");
            // The two exceptions begin on these dates and end one day later.
            foreach (DateTime LStart in new[] { new DateTime(2026, 10, 1), new DateTime(2026, 12, 26) })
            {
                // The dates are stored as OLE Automation numbers through SetAsFloat and read back
                // as yyyy-MM-dd text in the expected grid.
                Braletor.GSP.Core.IGSPRecord LRow = LCalendar.tblData.TableIntf.NewRecord();
                LRow.SetAsFloat("KSRQ", LStart.ToOADate());
                LRow.SetAsFloat("JSRQ", LStart.AddDays(1).ToOADate());
                LCalendar.tblData.TableIntf.Append(LRow);
            }
            Assert.True(LCalendar.Save(null));
            LCalendar.Dispose();

            Restart();
            using (GEPSFrame LFrame = Open("MODULE.SBGLGZRL"))
                Assert.Equal("开始日期|结束日期;2026-10-01|2026-10-02;2026-12-26|2026-12-27", Shown(Grid(LFrame, "ggData")));
        }

        [Fact]
        public void ControlledMaterialDeletedLeavesTheListNotTheDictionary()
        {
            // GKCS_SKCL: 螺纹钢 and 普通硅酸盐水泥 picked, 螺纹钢 deleted; after starting again the list holds the cement only
            // (by code, name and category), the dictionary both.
            var LFrame = (GEPSGKCS_SKCLFrame)Open("MODULE.GKCS_SKCL");
            // Loading materials 21 and 23 and passing them as a record list to the selection
            // handler stands in for picking them in the dictionary popup.
            IGSPTable LPicked = GEPSServiceAgent.LoadTable(GSPEngine.Instance().CreateModel(), "CL_CLZD", "CLID in [21, 23]", null);
            LFrame.DoHandleCLZDSelectedRecords(LPicked.CreateRecordList("", null), null);
            GSPDBGrid LGrid = Grid(LFrame, "ggData");
            // Locating CLID 21 makes 螺纹钢 the current row, so the delete below removes it and not
            // the cement.
            LGrid.DataSource.CurrentRecord = LFrame.smModule.TableByName("CL_CLZD").Locate("CLID", 21);
            ((GSPAction)typeof(GEPSGKCS_SKCLFrame).GetField("acDelete", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame)).Execute();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            using (GEPSFrame LList = Open("MODULE.GKCS_SKCL"))
                Assert.Equal("材料编码|材料名称|规格型号|材质|单位|材料类别;0201|普通硅酸盐水泥|P.O 42.5||吨|水泥", Shown(Grid(LList, "ggData")));
            // The dictionary query still finds both materials (RecordCount 2), so deleting from
            // the list removed no dictionary rows.
            Assert.Equal(2, GEPSServiceAgent.LoadTable(GSPEngine.Instance().CreateModel(), "CL_CLZD", "CLID in [21, 23]", null).RecordCount);
        }

        [Fact]
        public void ControlledMaterialsShowTheirCategoryToTheLevelTyped()
        {
            // GKCS_SKCL: 带肋钢筋 of 钢材 > 钢筋 > 螺纹类 controlled; its category shows to the level in the toolbar's box (src's
            // width, 48): 钢筋 at 2, 钢材 at 1 and 螺纹类 at 3 typed there and 查询.
            ChangeList LData = new ChangeList();
            // 9702 sits under category 11 and 9703 under 9702; the level codes grow by three
            // digits per level, "001001" then "001001001".
            foreach (object[] LRow in new[] { new object[] { 9702, 11, "钢筋", "001001" }, new object[] { 9703, 9702, "螺纹类", "001001001" } })
                LData.Table("CL_CLLBZD").Inserts.Add(new ServerRow { { "CLLBID", LRow[0] }, { "CLLBPID", LRow[1] }, { "MC", LRow[2] }, { "_LevelCode", LRow[3] } });
            LData.Table("CL_CLZD").Inserts.Add(new ServerRow { { "CLID", 9704 }, { "CLLBID", 9703 }, { "BM", "0103" }, { "MC", "带肋钢筋" } });
            // This row puts material 9704 under organisation 3, which makes it a controlled
            // material of the list opened below.
            LData.Table("DesSZJG").Inserts.Add(new ServerRow { { "DesSZJGID", 9705 }, { "CLID", 9704 }, { "OrgID", 3 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            using (GEPSFrame LFrame = Open("MODULE.GKCS_SKCL"))
            {
                var LBox = (NumericUpDown)LFrame.Controls.Find("gseCLLB", true).Single();
                Assert.Equal(48, LBox.Width);
                GSPDBGrid LGrid = Grid(LFrame, "ggData");
                // The levels are typed in the order 2, 1, 3 rather than rising, so every query
                // must recompute the category instead of keeping the last one.
                foreach (var LLevel in new[] { new { Typed = 2, Shown = "钢筋" }, new { Typed = 1, Shown = "钢材" }, new { Typed = 3, Shown = "螺纹类" } })
                {
                    LBox.Value = LLevel.Typed;
                    ((GSPAction)typeof(GEPSGKCS_SKCLFrame).GetField("acQuery", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame)).Execute();
                    // Columns 0, 1 and 5 are code, name and 材料类别 in this list's column order
                    // (材料编码, 材料名称, 规格型号, 材质, 单位, 材料类别).
                    Assert.Equal("0103|带肋钢筋|" + LLevel.Shown, LGrid.GetCellText(0, 0) + "|" + LGrid.GetCellText(1, 0) + "|" + LGrid.GetCellText(5, 0));
                }
            }
        }

        [Fact]
        public void ControlSettingsCellsKeepEachKindsControlledMaterials()
        {
            // JGCSSZ 管控参数设置: 设置受控材料 beside 部位计划 (cell 3,5) picks 螺纹钢 and 普通硅酸盐水泥, beside 总量计划 (3,4) 圆钢;
            // after starting again each list holds its own.
            Func<int, GEPSGKCS_SKCLFrame> LPopup = y =>
            {
                // Each call opens the settings module afresh and checks that column 3 of row y
                // holds the button text. It then invokes the private DoSelectSKCL(3, y) by
                // reflection and disposes the settings frame.
                var LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(1));
                var LPage = GEPSDetailFrame.FramesOf(LOptions).OfType<Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZ_GKCSSZDetailFrame>().Single();
                LPage.Active();
                Assert.Equal("设置受控材料", LPage.grgDetail.GetCellText(3, y));
                typeof(Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZ_GKCSSZDetailFrame).GetMethod("DoSelectSKCL", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LPage, new object[] { 3, y });
                LOptions.Dispose();
                // Only direct children of each open form are searched, and the last match is
                // taken; each popup is closed after use, so the next call finds the new one.
                return Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<GEPSGKCS_SKCLFrame>()).Last();
            };
            // Row 5 gets materials 21 and 23, row 4 gets material 22, so a mix-up between the two
            // cells shows up after reopening.
            foreach (var LPick in new[] { new { Row = 5, CLIDs = "21, 23" }, new { Row = 4, CLIDs = "22" } })
            {
                GEPSGKCS_SKCLFrame LFrame = LPopup(LPick.Row);
                LFrame.DoHandleCLZDSelectedRecords(GEPSServiceAgent.LoadTable(GSPEngine.Instance().CreateModel(), "CL_CLZD", "CLID in [" + LPick.CLIDs + "]", null).CreateRecordList("", null), null);
                Assert.True(LFrame.Save(null));
                LFrame.FindForm().Close();
            }

            Restart();
            foreach (var LList in new[] { new { Row = 5, Shown = "0101|螺纹钢;0201|普通硅酸盐水泥" }, new { Row = 4, Shown = "0102|圆钢" } })
            {
                GEPSGKCS_SKCLFrame LFrame = LPopup(LList.Row);
                GSPDBGrid LGrid = Grid(LFrame, "ggData");
                // Columns 0 and 1 hold code and name; the rows are joined by ";", giving
                // "0101|螺纹钢;0201|普通硅酸盐水泥" for row 5.
                Assert.Equal(LList.Shown, string.Join(";", Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid.GetCellText(0, r) + "|" + LGrid.GetCellText(1, r))));
                LFrame.FindForm().Close();
            }
        }

        [Fact]
        public void QueryScreensShowTheirColumnsByName()
        {
            // GEPSHTWeb (合同查询模板): two contracts by name, organisation and party B; ZYZZCLTZ's 明细账 names its columns.
            ChangeList LData = new ChangeList();
            // Each entry is contract ID, name, party B ID and amount; its header DJID is the
            // contract ID plus 10, so 9621 and 9622.
            foreach (object[] LContract in new[] { new object[] { 9611, "Contract A", 51, 1000.0 }, new object[] { 9612, "Contract B", 52, 2500.0 } })
            {
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", (int)LContract[0] + 10 }, { "DJLX", "QTZCHT" }, { "BZJGID", 1 } });
                LData.Table("HT").Inserts.Add(new ServerRow { { "HTID", LContract[0] }, { "DJID", (int)LContract[0] + 10 }, { "MC", LContract[1] },
                    { "YFID", LContract[2] }, { "BZJGID", 1 }, { "HTJE", LContract[3] } });
            }
            // Header 9631 and ledger 9630 give organisation 3 a ledger for year 2026, period 12.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9631 }, { "BZJGID", 3 } });
            LData.Table("CL_ZYZZCLTZ").Inserts.Add(new ServerRow { { "ZYZZCLTZID", 9630 }, { "DJID", 9631 }, { "NF", 2026 }, { "ZQ", 12 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            // With no changes, settlements or payments seeded, each contract's changed amount
            // equals its HTJE and the last two columns are 0.
            using (GEPSFrame LFrame = Open("MODULE.GEPSHTWeb"))
                Assert.Equal("合同名称|机构|乙方|合同金额|变更后合同金额|结算金额|已支付金额;Contract A|集团公司|甲钢铁贸易公司|1000|1000|0|0;"
                    + "Contract B|集团公司|乙建材公司|2500|2500|0|0", Shown(Grid(LFrame, "ggPage")));
            using (GEPSFrame LFrame = Open("MODULE.ZYZZCLTZ"))
            {
                // the ledger of 2026/12, then its category 钢材 in the tree
                TreeView LTree = (TreeView)LFrame.Controls.Find("tvTZTree", true).Single();
                // The tree is walked one level per assignment: the first node under the root, then
                // its first child, whose text is checked below.
                LTree.SelectedNode = LTree.Nodes[0].Nodes[0];
                LTree.SelectedNode = LTree.Nodes[0].Nodes[0].Nodes[0];
                Control LPage = LFrame.Controls.Find("tsDetail", true).Single();
                // Both grids have no rows, so each Shown ends in ";", and the "|" joins the
                // master's text to the detail's.
                Assert.Equal("钢材:材料编码|材料名称|规格型号|单位|期初数量|期初金额;|单据编号|日期|单价|增加数量|增加金额|减少数量|减少金额|结存数量|结存金额;",
                    LTree.SelectedNode.Text + ":" + Shown(Grid(LPage, "ggMaster")) + "|" + Shown(Grid(LPage, "ggDetail")));
            }
        }

        [Fact]
        public void CountsViewButtonsShowWholeBesideTheBill()
        {
            // CLKFPDD at the branch: src's 单据明细/单据汇总 column (buttons 27 x 71 in a 33-wide dock at the left) shows each button whole.
            using (Form LForm = new Form { Size = new System.Drawing.Size(1000, 600) })
            {
                // The frame fills a 1000 x 600 form, which is shown, and DoEvents lets layout run
                // before any bounds are read.
                GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLKFPDD", new GEPSModuleContext(2));
                LFrame.Dock = DockStyle.Fill;
                LForm.Controls.Add(LFrame);
                LForm.Show();
                Application.DoEvents();
                // The indexer looks only at the frame's direct children and returns null if no
                // control has that name.
                Control LDock = LFrame.Controls["dkBillView"];
                foreach (string LName in new[] { "btnViewDJMX", "btnViewDJHZ" })
                {
                    Control LButton = LFrame.Controls.Find(LName, true).Single();
                    // The button's client area is mapped through screen coordinates into the
                    // dock's client coordinates, so both rectangles are compared in one space.
                    System.Drawing.Rectangle LShown = LDock.RectangleToClient(LButton.RectangleToScreen(LButton.ClientRectangle));
                    // Each button must lie wholly inside the dock and be at least 71 high; the
                    // message names the button and its mapped rectangle.
                    Assert.True(LDock.ClientRectangle.Contains(LShown) && LShown.Height >= 71, LName + " " + LShown);
                }
            }
        }
    }
}
