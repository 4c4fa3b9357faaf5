/*
 * Runs bill modules end to end against the server provided by OwnServerTests. Rows are seeded
 * straight through GEPSServiceAgent.Server.Save with a ChangeList, and a module is opened with
 * GEPSModuleUtils.OpenModule for an organisation's GEPSModuleContext. The test then drives the
 * module through its actions, grids and popups, saves, calls Restart() and opens it again to
 * compare what reads back. Handlers on the static GEPSEditor.FormShown event and on
 * Application.Idle answer the dialogs that actions open; each test removes them in a finally block
 * so they cannot answer another test's dialogs. Shown turns a whole grid into one string for a
 * single assertion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.Business.Modules.CLKFPDD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The stock count's summary (CLKFPDD) and the settlement notices (JSTZD), read back after starting again.</summary>
    [Collection("Server")]
    public class StockCountNoticesTests : OwnServerTests
    {
        /// <summary>The grid's captions, then each row's cells, "|"-joined.</summary>
        /// <summary>The project's November concrete ticket line of 80 on 材料费, for its cost ledger to apportion.</summary>
        private static void AddNovemberTicketLine()
        {
            // Adds one SHXP bill head at org 3 with a single CL_SHXP line of 1 × 80 on CBKMID 61;
            // BZRQ is stored as an OLE Automation date number.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9671 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 11, 5).ToOADate() } });
            LData.Table("CL_SHXP").Inserts.Add(new ServerRow { { "SHXPID", 9672 }, { "DJID", 9671 }, { "CBKMID", 61 }, { "SL", 1.0 }, { "DJ", 80.0 } });
            GEPSServiceAgent.Server.Save(LData);
        }

        /// <summary>The project (SGHT at xm) saves construction contract AFirst, deletes it and saves ASecond.</summary>
        private static void SaveContractDeletingTheFirst(string AFirst, string ASecond)
        {
            // One frame serves both passes. On the second pass, Delete removes the bill saved on
            // the first pass before the new bill is made.
            using (var LHT = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3)))
                foreach (string LName in new[] { AFirst, ASecond })
                {
                    if (LName == ASecond)
                        LHT.Delete();
                    // The contract's name is set on the master record with alias ~HTID.
                    LHT.NewBill().GetMasterRecord("~HTID").SetAsString("MC", LName);
                    LHT.LogCommand();
                    Assert.True(LHT.Save(null));
                }
        }

        private static string Shown(GSPDBGrid AGrid)
        {
            // Captions come first, then ";" and each row's cells joined by "|", with rows
            // separated by ";". For columns A and B and one row x, y the result is "A|B;x|y"; an
            // empty grid ends with a bare ";".
            return string.Join("|", AGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) + ";" + string.Join(";",
                Enumerable.Range(0, AGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, AGrid.ColumnCount).Select(c => AGrid.GetCellText(c, r)))));
        }

        private static void Press(Control AControl, Keys AKey)
        {
            Message LMessage = Message.Create(AControl.Handle, 0x100, (IntPtr)(int)AKey, IntPtr.Zero); // WM_KEYDOWN
            // PreProcessMessage runs the control's command-key and dialog-key handling at once,
            // without a message loop; this is how Down and Enter reach the grid's editing control.
            AControl.PreProcessMessage(ref LMessage);
        }

        /// <summary>
        /// Opens the stock count at org 2 and switches it to its summary view through the
        /// acViewDJHZ action.
        /// </summary>
        private static GEPSBillFrame OpenSummary()
        {
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLKFPDD", new GEPSModuleContext(2));
            // Single throws unless exactly one action has this name.
            LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acViewDJHZ").Execute();
            return LFrame;
        }

        [Fact]
        public void StockCountListShowsTheOrganisationsOwnCounts()
        {
            // 第一分公司 (2)'s detail count and 示范项目 (3)'s, not reported to it: fgs's 单据明细 lists its own only.
            ChangeList LData = new ChangeList();
            // Both counts are detail counts (MXBZ true), one made by org 2 and one by org 3.
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 900201 }, { "BZJGID", 2 }, { "DJLX", "CLKFPDD" } },
                new ServerRow { { "DJID", 900202 }, { "BZJGID", 3 }, { "DJLX", "CLKFPDD" } } });
            LData.Table("CL_PDD").Inserts.AddRange(new[] { new ServerRow { { "PDDID", 900211 }, { "DJID", 900201 }, { "BZJGID", 2 }, { "MXBZ", true } },
                new ServerRow { { "PDDID", 900212 }, { "DJID", 900202 }, { "BZJGID", 3 }, { "MXBZ", true } } });
            GEPSServiceAgent.Server.Save(LData);
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLKFPDD", new GEPSModuleContext(2)))
                Assert.Equal(new[] { 900211 }, LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf.ID));
        }

        [Fact]
        public void StockCountSummarySumsItsLinesByMaterial()
        {
            // fgs's summary count: 汇总明细 螺纹钢 10@4000 counted 9@4000, 螺纹钢 5@4100 counted 6@4100, 圆钢 20@450
            // counted 20@450; after starting again 材料汇总 gives one row a material, its prices the amounts over the quantities
            // (not rounded: src's IIF(BZZMSL = 0, 0, ZMJE/BZZMSL) is a float column).
            int LBillID;
            using (GEPSBillFrame LFrame = OpenSummary())
            {
                // The new bill's ID is kept so the same bill can be found again after Restart.
                LBillID = LFrame.NewBill().ID;
                var LPage = LFrame.DetailFrames.OfType<GEPSCLKFPDD_HZCLDetailFrame>().Single();
                LPage.Active();
                // Each array holds CLID, ZMSL, ZMDJ, SJSL and SJDJ. The double literal at the end
                // makes every array a double[], which is why CLID is cast back to int.
                foreach (double[] LRow in new[] { new[] { 21, 10, 4000, 9, 4000.0 }, new[] { 21, 5, 4100, 6, 4100.0 }, new[] { 22, 20, 450, 20, 450.0 } })
                {
                    // acAdd appends a line and makes it the current record of dsBillDetail, which
                    // the next lines fill in.
                    LPage.acAdd.Execute();
                    IGSPRecord LRecord = LPage.dsBillDetail.CurrentRecord;
                    LRecord.SetAsInteger("CLID", (int)LRow[0]);
                    LRecord.SetAsFloat("ZMSL", LRow[1]);
                    LRecord.SetAsFloat("ZMDJ", LRow[2]);
                    LRecord.SetAsFloat("SJSL", LRow[3]);
                    LRecord.SetAsFloat("SJDJ", LRow[4]);
                }
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSBillFrame LFrame = OpenSummary())
            {
                // Making the saved bill current in the list loads its lines into the detail pages.
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
                var LLines = LFrame.DetailFrames.OfType<GEPSCLKFPDD_HZCLDetailFrame>().Single();
                LLines.Active();
                Assert.Equal("材料名称|规格型号|账面数量|账面单价|实盘数量|实盘单价|单位|材料编码|盘点机构|备注;螺纹钢|HRB400 Φ20|10|4000|9|4000|吨|0101||;"
                    + "螺纹钢|HRB400 Φ20|5|4100|6|4100|吨|0101||;圆钢|HPB300 Φ8|20|450|20|450|吨|0102||", Shown(LLines.ggBillDetail));
                var LSum = LFrame.DetailFrames.OfType<GEPSCLKFPDD_CLHZMXDetailFrame>().Single();
                LSum.Active();
                // DoSumCL groups the lines by material. For 螺纹钢 the book amount is 10 × 4000 + 5 ×
                // 4100 = 60500 over 15, which gives 4033.333…; the counted amount is 9 × 4000 + 6
                // × 4100 = 60600 over 15, which gives 4040. The difference is 0 in quantity and
                // 100 in amount. For 圆钢 both sides are 20 × 450 = 9000.
                LSum.DoSumCL();
                // Building the summary must not mark the bill as changed.
                Assert.False(LFrame.HasDataChanged());
                Assert.Equal("材料编码|材料名称|规格型号|单位|账面数量|账面单价|账面金额|实盘数量|实盘单价|实盘金额|盈亏数量|盈亏金额;"
                    + "0101|螺纹钢|HRB400 Φ20|吨|15|4033.33333333333|60500|15|4040|60600|0|100;0102|圆钢|HPB300 Φ8|吨|20|450|9000|20|450|9000|0|0", Shown(LSum.ggBillDetail));
            }
        }

        [Fact]
        public void NoticeTakesItsSettlementsDate()
        {
            // Two subcontract settlements, of 2026-12-05 and 2026-11-20: 新增 picks both; after starting again each
            // notice's 结算日期 is its settlement's.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 9611 }, { "DJLX", "LWFBJS" }, { "DJBH", "JS-1" } },
                new ServerRow { { "DJID", 9612 }, { "DJLX", "LWFBJS" }, { "DJBH", "JS-2" } } });
            LData.Table("FB_JS").Inserts.AddRange(new[] { new ServerRow { { "JSID", 9610 }, { "DJID", 9611 }, { "JSRQ", new DateTime(2026, 12, 5).ToOADate() } },
                new ServerRow { { "JSID", 9613 }, { "DJID", 9612 }, { "JSRQ", new DateTime(2026, 11, 20).ToOADate() } } });
            GEPSServiceAgent.Server.Save(LData);
            // Runs when 新增's selection popup shows: moves both settlements into the selection by
            // DJID, then confirms.
            EventHandler LShown = (s, e) =>
            {
                var LEditor = (GEPSEditor)s;
                var LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                foreach (int LID in new[] { 9611, 9612 })
                {
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.Locate("DJID", LID);
                    LPick.acMoveIn.Execute();
                }
                LEditor.Ok();
            };
            // FormShown is static, so the handler is removed in finally even when an assertion
            // fails.
            GEPSEditor.FormShown += LShown;
            try
            {
                // acNewTZD makes the notices from the picked settlements; Save is not called here,
                // yet the notices read back after Restart.
                using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JSTZD", new GEPSModuleContext(3)))
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNewTZD").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }

            Restart();
            // Columns 2 and 3 of each list row hold the settlement number and the date; the
            // expected string fixes both how they pair and the order of the rows.
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JSTZD", new GEPSModuleContext(3)))
                Assert.Equal("JS-2|2026-11-20;JS-1|2026-12-05", string.Join(";", Enumerable.Range(0, LFrame.ggBillList.RowCount)
                    .Select(r => LFrame.ggBillList.GetCellText(2, r) + "|" + LFrame.ggBillList.GetCellText(3, r))));
        }

        [Fact]
        public void NoticeLinesPickTheirSubjectByName()
        {
            // A notice's two lines of object 5 (调整明细): 成本科目 offers the subjects by name; 人工费 and 机械使用费 are
            // picked and shown by name after starting again.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9621 }, { "DJLX", "JSTZD" }, { "ModuleCode", "MODULE.JSTZD" }, { "BZJGID", 3 } });
            LData.Table("CB_JSTZD").Inserts.Add(new ServerRow { { "JSTID", 9620 }, { "DJID", 9621 } });
            LData.Table("CB_JSTZD_MX").Inserts.AddRange(new[] { new ServerRow { { "JSTZDMXID", 9622 }, { "BillID", 9620 }, { "HSDXID", 5 }, { "TZJE", 100.0 } },
                new ServerRow { { "JSTZDMXID", 9623 }, { "BillID", 9620 }, { "HSDXID", 5 }, { "TZJE", 200.0 } } });
            GEPSServiceAgent.Server.Save(LData);
            // Run 0 picks the subjects and saves. Run 1 comes after Restart, only reads and
            // checks, then leaves the loop.
            for (int LRun = 0; LRun < 2; LRun++)
            {
                if (LRun == 1)
                    Restart();
                // The frame sits in a shown form so the grid has a window handle and BeginEdit can
                // create an editing control; disposing the form disposes the frame with it.
                using (var LForm = new Form { Width = 1000, Height = 700 })
                {
                    var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JSTZD", new GEPSModuleContext(3));
                    LFrame.Dock = DockStyle.Fill;
                    LForm.Controls.Add(LFrame);
                    LForm.Show();
                    LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9620);
                    var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.JSTZD.GEPSJSTZDWithHSDXDetailFrame>().Single();
                    LPage.Active();
                    GSPDBGrid LGrid = LPage.ggBillDetail;
                    if (LRun == 1)
                    {
                        // After restart the subject column shows the names, and the amounts 100
                        // and 200 stay in the last column.
                        Assert.Equal("成本科目|单位|发生数量|发生金额|结算数量|结算金额|调整数量|调整金额;人工费|||||||100;机械使用费|||||||200", Shown(LGrid));
                        break;
                    }
                    foreach (string LName in new[] { "人工费", "机械使用费" })
                    {
                        int LRow = LName == "人工费" ? 0 : 1;
                        // Row 0 takes 人工费 and row 1 takes 机械使用费, both in subject column 0.
                        LGrid.CurrentCell = LGrid[0, LRow];
                        Assert.True(LGrid.BeginEdit(true), "edit");
                        // The item's position in the cell's drop-down list decides the key
                        // presses. Down is pressed LIndex + 1 times, so an item at index 1 takes
                        // two presses, and Enter commits the choice.
                        int LIndex = LGrid.GetDropDownItems(0, LRow).FindIndex(i => i.Key == LName);
                        for (int i = 0; i <= LIndex; i++)
                            Press(LGrid.EditingControl, Keys.Down);
                        Press(LGrid.EditingControl, Keys.Enter);
                    }
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            }
        }

        [Fact]
        public void TickedProjectShowsItsUnitWorksTicked()
        {
            // xm's month plan (2027/1) without 二号楼: 选择项目/单位工程, a click on 示范项目's box ticks 二号楼's at once;
            // 确定 adds it; after starting again the plan has both unit works.
            Braletor.GEPS.Business.Modules.SC.JHTJ.GEPSYDSCJHFrame LFrame = null;
            // When the application goes idle, any open cycle form is given the plan's year and
            // month and closed by setting DialogResult. ToList copies Application.OpenForms first
            // because closing a form changes that collection.
            EventHandler LPeriod = (s, e) =>
            {
                foreach (var LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2027;
                    LForm.Month = 1;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            string LShown = null;
            // In the unit picker, finds the column bound to Selected and clicks the centre of its
            // box in row 0, the project, by calling DataGridView's protected mouse handlers
            // through reflection. It then records every row's Selected value and confirms.
            EventHandler LPick = (s, e) =>
            {
                var LPicker = (GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame;
                DataGridView LGrid = LPicker.ggData;
                int LCol = Enumerable.Range(0, LGrid.ColumnCount).First(c => LPicker.ggData.FieldOf(c, 0).FieldName == "Selected");
                System.Drawing.Rectangle LBox = LGrid.GetCellDisplayRectangle(LCol, 0, false);
                var LArgs = new MouseEventArgs(MouseButtons.Left, 1, LBox.Left + LBox.Width / 2, LBox.Top + LBox.Height / 2, 0);
                foreach (string LName in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    typeof(DataGridView).GetMethod(LName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(LGrid, new object[] { LArgs });
                LShown = string.Join(",", Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid[LCol, r].FormattedValue));
                ((GEPSEditor)s).Ok();
            };
            Application.Idle += LPeriod;
            GEPSEditor.FormShown += LPick;
            try
            {
                LFrame = (Braletor.GEPS.Business.Modules.SC.JHTJ.GEPSYDSCJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH",
                    new GEPSModuleContext(FrameworkAuthorization.SignIn("xm").OrgID));
                LFrame.NewBill();
                // The new plan holds unit works 1 and 2; removing 2 makes the picker offer it.
                LFrame.BizModel.TableByName("SC_YDSCJH_MX", "").Locate("DWGCID", 2).Delete();
                // acAddDWGC is found among the components owned by the plan's detail frame, and it
                // opens the picker that LPick answers.
                Braletor.GSP.WinForm.GSPComponent.OwnedBy(GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.SC.JHTJ.GEPSSCJHTJDetailFrames>().Single())
                    .OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddDWGC").Execute();
                // Both rows read True after one click, so ticking the project also ticked 二号楼.
                Assert.Equal("True,True", LShown);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                Application.Idle -= LPeriod;
                GEPSEditor.FormShown -= LPick;
                // Disposed here only if OpenModule returned a frame.
                if (LFrame != null)
                    LFrame.Dispose();
            }

            Restart();
            // After restart the plan's lines hold DWGCID 1 and 2, sorted before they are compared.
            Assert.Equal("1,2", string.Join(",", GEPSServiceAgent.LoadTable(new GSPMemModel(), "SC_YDSCJH_MX", null, null)
                .CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("DWGCID")).OrderBy(i => i)));
        }

        [Fact]
        public void IncomeAllocationPageShowsTheNewBillsSubjects()
        {
            // February 2027's income budget ledger lines 材料费 700 and 机械使用费 400: a new allocation's 分摊明细 shows
            // them, each with its part for the one object, before it is saved; after starting again it shows them alike.
            ChangeList LData = new ChangeList();
            // The seeded ledger head's NF and YF match the year and month that the period hook
            // answers with.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9631 }, { "ModuleCode", "MODULE.SRYSHSTZ" }, { "DJLX", "SRYSHSTZ" }, { "BZJGID", 3 } });
            LData.Table("CB_HSTZ").Inserts.Add(new ServerRow { { "CBHSTZID", 9630 }, { "DJID", 9631 }, { "NF", 2027 }, { "YF", 2 } });
            LData.Table("R_CB_HSTZ_DTMX").Inserts.AddRange(new[] { new ServerRow { { "DTMXID", 9632 }, { "BillID", 9630 }, { "CBKMID", 61 }, { "JE", 700.0 }, { "BZSL", 7.0 } },
                new ServerRow { { "DTMXID", 9633 }, { "BillID", 9630 }, { "CBKMID", 63 }, { "JE", 400.0 }, { "BZSL", 2.0 } } });
            GEPSServiceAgent.Server.Save(LData);
            // Lists dsData's row nodes in order as level:ID:JE, reading CBKMID on level-0 subject
            // rows and HSDXID on level-1 object rows.
            Func<GEPSBillFrame, string> LShown = AFrame => string.Join(" ", GEPSDetailFrame.FramesOf(AFrame).OfType<Braletor.GEPS.Business.Modules.SRFTD.GEPSSRFTDDetailFrame>()
                .Single().dsData.RowNodes.Select(n => n.Level + ":" + n.RecordIntf.GetAsInteger(n.Level == 0 ? "CBKMID" : "HSDXID") + ":" + n.RecordIntf.GetAsFloat("JE")));
            EventHandler LPeriod = (s, e) =>
            {
                foreach (var LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2027;
                    LForm.Month = 2;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            int LBillID;
            Application.Idle += LPeriod;
            try
            {
                using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
                {
                    LBillID = LFrame.NewBill().ID;
                    // Each subject is followed by one part for object 5 that carries the whole
                    // amount, 700 and 400, before the bill is saved.
                    Assert.Equal("0:61:700 1:5:700 0:63:400 1:5:400", LShown(LFrame));
                    Assert.True(LFrame.Save(null));
                }
            }
            finally
            {
                Application.Idle -= LPeriod;
            }

            Restart();
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
            {
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
                // The same nodes and amounts come back after Restart.
                Assert.Equal("0:61:700 1:5:700 0:63:400 1:5:400", LShown(LFrame));
            }
        }

        [Fact]
        public void IncomeAllocationPartsShowTheirObjectByName()
        {
            // March 2027's income budget ledger line 材料费 500: a new allocation's part for the one object (5, of subject
            // 材料费) shows the object by name, which its cell offers to pick; saved, and after starting again, alike.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9651 }, { "ModuleCode", "MODULE.SRYSHSTZ" }, { "DJLX", "SRYSHSTZ" }, { "BZJGID", 3 } });
            LData.Table("CB_HSTZ").Inserts.Add(new ServerRow { { "CBHSTZID", 9650 }, { "DJID", 9651 }, { "NF", 2027 }, { "YF", 3 } });
            LData.Table("R_CB_HSTZ_DTMX").Inserts.Add(new ServerRow { { "DTMXID", 9652 }, { "BillID", 9650 }, { "CBKMID", 61 }, { "JE", 500.0 }, { "BZSL", 5.0 } });
            GEPSServiceAgent.Server.Save(LData);
            Func<GEPSBillFrame, GSPDBGrid> LGrid = AFrame => GEPSDetailFrame.FramesOf(AFrame).OfType<Braletor.GEPS.Business.Modules.SRFTD.GEPSSRFTDDetailFrame>().Single().ggData;
            // Answers the cycle form with the seeded head's NF and YF.
            EventHandler LPeriod = (s, e) =>
            {
                foreach (var LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2027;
                    LForm.Month = 3;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            int LBillID;
            Application.Idle += LPeriod;
            try
            {
                using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
                {
                    LBillID = LFrame.NewBill().ID;
                    // The object row shows 材料费 by name, with quantity 5 taken from the ledger
                    // line's BZSL and the full 500.
                    Assert.Equal("科目编码/核算对象|科目名称|数量|金额;01|材料费||500;材料费||5|500", Shown(LGrid(LFrame)));
                    // The cell's drop-down list pairs the shown name 材料费, as key, with object ID
                    // 5, as value.
                    Assert.Equal("材料费:5", string.Join(" ", LGrid(LFrame).GetDropDownItems(0, 1).Select(i => i.Key + ":" + i.Value)));
                    Assert.True(LFrame.Save(null));
                }
            }
            finally
            {
                Application.Idle -= LPeriod;
            }

            Restart();
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
            {
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
                Assert.Equal("科目编码/核算对象|科目名称|数量|金额;01|材料费||500;材料费||5|500", Shown(LGrid(LFrame)));
            }
        }

        [Fact]
        public void UnitPickerLocatesAUnitByName()
        {
            // January 2027's plan of the project without its two unit works: in 选择项目/单位工程, 二号楼 typed in 定位 makes
            // its row current; ticked and saved, the plan reads back with it after starting again.
            GEPSModuleContext LContext = new GEPSModuleContext(FrameworkAuthorization.SignIn("xm").OrgID);
            // Answers the cycle form with the plan's year and month, as in the tick test above.
            EventHandler LPeriod = (s, e) =>
            {
                foreach (var LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2027;
                    LForm.Month = 1;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            EventHandler LShown = (s, e) =>
            {
                var LPicker = (GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame;
                // Text typed into the focus box, followed by acFocus, makes 二号楼's row current;
                // that row is ticked and the picker is confirmed.
                LPicker.c1CommandControlFocus.Control.Text = "二号楼";
                LPicker.acFocus.Execute();
                LPicker.dsData.CurrentRecord.SetAsBoolean("Selected", true);
                ((GEPSEditor)s).Ok();
            };
            int LBillID;
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YDSCJH", LContext))
            {
                // The hooks are attached after the module opens, so only NewBill and acAddDWGC
                // meet them.
                Application.Idle += LPeriod;
                GEPSEditor.FormShown += LShown;
                try
                {
                    LBillID = LFrame.NewBill().ID;
                    IGSPTable LMX = LFrame.BizModel.TableByName("SC_YDSCJH_MX", "");
                    // Both unit works are removed, so the picker offers both and only the located
                    // one is added back.
                    LMX.Locate("DWGCID", 1).Delete();
                    LMX.Locate("DWGCID", 2).Delete();
                    Braletor.GSP.WinForm.GSPComponent.OwnedBy(GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.SC.JHTJ.GEPSSCJHTJDetailFrames>().Single())
                        .OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddDWGC").Execute();
                }
                finally
                {
                    Application.Idle -= LPeriod;
                    GEPSEditor.FormShown -= LShown;
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // The filter keeps this bill's lines only, and DWGCID 2 is the only one expected.
            Assert.Equal("2", string.Join(",", GEPSServiceAgent.LoadTable(new GSPMemModel(), "SC_YDSCJH_MX", null, null)
                .CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>().Select(r => r.GetAsInteger("DWGCID"))));
        }

        [Fact]
        public void CostLedgerPartsShowTheirObjectByItsContract()
        {
            // A November 材料费 ticket line of 80 to apportion, and the project's construction contract made on SGHT, which is
            // then its one object: the cost ledger's 成本分摊 part for it shows it by the contract's name, which its cell offers
            // to pick; saved, and after starting again, alike.
            using (var LHT = (Braletor.GEPS.Business.Modules.SGHT.GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3)))
            {
                LHT.NewBill().GetMasterRecord("~HTID").SetAsString("MC", "一号楼施工");
                LHT.LogCommand();
                Assert.True(LHT.Save(null));
            }
            AddNovemberTicketLine();
            Func<GEPSCBZFrame, GSPDBGrid> LGrid = AFrame => GEPSDetailFrame.FramesOf(AFrame).OfType<GEPSCBZ_FTDetailFrame>().Single().ggData;
            // The subject row 01 材料费 holds the ticket line's 1 × 80, and the one part, shown under
            // the contract's name, takes all 80 at 100%.
            const string LShown = "科目编码/核算对象|科目名称|单位|数量|金额|分摊比例(%);01|材料费||1|80|;一号楼施工|||1|80|100";
            int LBillID;
            using (var LFrame = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3)))
            {
                // With IsAutoNewTZ set, AutoNewTZ receives the ticket line's year and month and
                // builds the ledger from that period.
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                LBillID = LFrame.CurrentBill.ID;
                Assert.Equal(LShown, Shown(LGrid(LFrame)));
                // The part's cell offers only the contract's name.
                Assert.Equal("一号楼施工", string.Join(" ", LGrid(LFrame).GetDropDownItems(0, 1).Select(i => i.Key)));
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (var LFrame = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3)))
            {
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
                Assert.Equal(LShown, Shown(LGrid(LFrame)));
            }
        }

        [Fact]
        public void DeletedContractIsNoLongerItsProjectsObject()
        {
            // The project saves construction contract HT90X, deletes it and saves HT90Y: its November cost ledger apportions
            // the ticket line of 80 at 100% on HT90Y alone and saves it; after starting again and deleting HT90Y, it shows it alike.
            SaveContractDeletingTheFirst("HT90X", "HT90Y");
            AddNovemberTicketLine();
            Func<GEPSCBZFrame, GSPDBGrid> LGrid = AFrame => GEPSDetailFrame.FramesOf(AFrame).OfType<GEPSCBZ_FTDetailFrame>().Single().ggData;
            // Only HT90Y, the contract that was not deleted, takes the 80 at 100%.
            const string LShown = "科目编码/核算对象|科目名称|单位|数量|金额|分摊比例(%);01|材料费||1|80|;HT90Y|||1|80|100";
            using (var LFrame = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3)))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                Assert.Equal(LShown, Shown(LGrid(LFrame)));
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // The deletion comes after the ledger was saved, and the saved part still shows HT90Y
            // afterwards.
            using (var LHT = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3)))
                LHT.Delete();
            using (var LFrame = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3)))
                Assert.Equal(LShown, Shown(LGrid(LFrame)));
        }

        [Fact]
        public void DeletedContractIsNotOfferedToEvaluate()
        {
            // The project saves construction contract HT94X, deletes it and saves HT94K: after starting again, a new 合同评价's
            // 合同名称 (bill info row 2) offers HT94K alone.
            SaveContractDeletingTheFirst("HT94X", "HT94K");
            Restart();
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.HTPJ", new GEPSModuleContext(3)))
            {
                LFrame.NewBill();
                // Only the contract that was not deleted is offered.
                Assert.Equal(new[] { "HT94K" }, LFrame.grgBillInfo.GetDropDownItems(1, 2).Select(i => i.Key));
            }
        }

        [Fact]
        public void DeletedContractIsLeftOutOfTheContractQueries()
        {
            // The project saves construction contract HT95X, deletes it and saves HT95K: after starting again, 合同查询
            // (GEPSHTWeb) and 结算支付情况 (GEPSJSZFQKCX) list HT95K alone.
            SaveContractDeletingTheFirst("HT95X", "HT95K");
            Restart();
            // Each pair names a query module and the table its model reads. The module code is put
            // in front of both strings so a failure shows which query failed.
            foreach (string[] LQuery in new[] { new[] { "MODULE.GEPSHTWeb", "HT" }, new[] { "MODULE.GEPSJSZFQKCX", "JSZF" } })
                using (var LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, LQuery[0], new GEPSModuleContext(3)))
                    Assert.Equal(LQuery[0] + ":HT95K", LQuery[0] + ":" + string.Join(";", LFrame.BizModel.TableByName(LQuery[1], "")
                        .CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("MC"))));
        }

        [Fact]
        public void DeletedAgreementIsLeftOutOfTheChangedAmount()
        {
            // The project saves construction contract HT96 of 1000 and its supplementary agreement (新增补充协议) of 200, deletes
            // the agreement: after starting again, 合同查询 and 结算支付情况 show HT96's 变更后合同金额 1000.
            using (var LHT = (Business.Modules.SGHT.GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3)))
            {
                // The first pass saves contract HT96 with JE 1000; the second makes a
                // supplementary agreement on it with acNewHTBG and sets its JE to 200.
                foreach (double LJE in new[] { 1000.0, 200 })
                {
                    if (LJE == 200)
                        LHT.acNewHTBG.Execute();
                    else
                        LHT.NewBill().GetMasterRecord("~HTID").SetAsString("MC", "HT96");
                    // CurrentBill is the contract on the first pass and the agreement on the
                    // second.
                    LHT.CurrentBill.DataRecord.SetAsFloat("JE", LJE);
                    LHT.LogCommand();
                    Assert.True(LHT.Save(null));
                    // Refreshes which actions are enabled after the save, so acNewHTBG can run on
                    // the next pass.
                    LHT.alModule.UpdateActions();
                }
                // Deletes the current bill, which is the agreement.
                LHT.Delete();
            }
            Restart();
            foreach (string[] LQuery in new[] { new[] { "MODULE.GEPSHTWeb", "HT" }, new[] { "MODULE.GEPSJSZFQKCX", "JSZF" } })
                using (var LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, LQuery[0], new GEPSModuleContext(3)))
                    Assert.Equal(LQuery[0] + ":HT96:1000", LQuery[0] + ":" + string.Join(";", LFrame.BizModel.TableByName(LQuery[1], "")
                        .CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + ":" + r.GetAsFloat("BGHHTJE"))));
        }
    }
}
