/*
 * These tests drive the program's module frames through their actions, grids and detail frames on
 * the private server from OwnServerTests. Most tests seed or create data, call LogCommand and
 * assert that Save succeeds, then call Restart and read the stored rows back, either from a
 * reopened frame or from a table loaded through the service agent. Some tests answer popups or
 * file dialogs through the static GEPSEditor.FormShown event, the ExcelOpUtils.FileHook or
 * Application.Idle. Those hooks are removed in finally blocks so that later tests in the "Server"
 * collection don't inherit them.
 */
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.JD;
using Braletor.GEPS.Business.Modules.JXZHJCZG;
using Braletor.GEPS.Business.Modules.JXZLJSD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>JDJH's second plan, amounts filled from a formula, JXZHJCZG's 新增.</summary>
    [Collection("Server")]
    public class PlansFormulasTests : OwnServerTests
    {
        /// <summary>
        /// Opens a module with the organisation given by AOrgID (3 unless a caller passes another)
        /// and casts the frame, so a module whose frame isn't a T fails here with an
        /// InvalidCastException.
        /// </summary>
        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : GEPSFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>JXZLJSD's 加班明细: an amount (JE = JSGZL * JSDJ) follows its quantity typed again; src's 租赁汇总明细
        /// sums it after a restart.</summary>
        [Fact]
        public void LeaseSettlementAmountFollowsItsQuantity()
        {
            // The contract row 9500, with JSJB set, is saved straight through the server before
            // the module opens, so the new bill below can point at it by ZLHTID.
            ChangeList LContract = new ChangeList();
            LContract.Table("JX_ZLHT").Inserts.Add(new ServerRow { { "ZLHTID", 9500 }, { "JSJB", true } });
            GEPSServiceAgent.Server.Save(LContract);
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                // Ties the new bill to the contract seeded above.
                LFrame.NewBill().SetAsInteger("ZLHTID", 9500);
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("加班明细");
                LPage.Active();
                // Each triple is typed as quantity (column 5), price (column 6), then a second
                // quantity (column 5) over the first. The amount must follow the second quantity:
                // 20*50 + 6*10 = 1060. If it kept the first one, the total would be 31*50 + 4*10 =
                // 1590.
                foreach (string[] LRow in new[] { new[] { "31", "50", "20" }, new[] { "4", "10", "6" } })
                {
                    LPage.acAdd.Execute();
                    // acAdd appends, so the new row is the last one and its index is RowCount - 1.
                    int LIndex = LPage.ggBillDetail.RowCount - 1;
                    Assert.True(LPage.ggBillDetail.SetCellText(5, LIndex, LRow[0]));
                    Assert.True(LPage.ggBillDetail.SetCellText(6, LIndex, LRow[1]));
                    // Typing over the quantity after the price is set is the step under test,
                    // because JE must be worked out again from the new JSGZL.
                    Assert.True(LPage.ggBillDetail.SetCellText(5, LIndex, LRow[2]));
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                // Selects the 租赁汇总明细 tab by its caption before its detail frame is fetched. First
                // throws if no tab has that text.
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LPage = LFrame.DetailFrameOfPage("租赁汇总明细");
                // The summary table sits in the page's non-public field tblHZSQL and is read by
                // reflection. If that field is renamed, GetField returns null and the test fails
                // here.
                IGSPTable LHZ = ((Braletor.GSP.WinForm.GSPTempTable)LPage.GetType().GetField("tblHZSQL", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LPage)).TableIntf;
                // Worked total from the rows typed above: 20*50 + 6*10 = 1060.
                Assert.Equal(1060.0, LHZ[0].GetAsFloat("ZLF"));
            }
        }

        /// <summary>JXZHJCZG: a bill made by 新增 has its document row, so typing 名称 runs src's DoAfterUpdateMC (the
        /// header's name onto the row); both bills' names read back after a restart.</summary>
        [Fact]
        public void InspectionFixNewBillTakesItsName()
        {
            using (GEPSJXZHJCZGFrame LFrame = Open<GEPSJXZHJCZGFrame>("MODULE.JXZHJCZG"))
            {
                // Two bills are made in one frame, one per name, each saved before the next 新增.
                foreach (string LName in new[] { "Crane fix", "Hoist fix" })
                {
                    LFrame.acNew.Execute();
                    // The bill-info grid is rebound after 新增 so that cell (1, 2), the 名称 cell,
                    // belongs to the new bill before it is typed into.
                    LFrame.grgBillInfo.ReBind(true, true);
                    Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, LName));
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            }
            Restart();
            using (GEPSJXZHJCZGFrame LFrame = Open<GEPSJXZHJCZGFrame>("MODULE.JXZHJCZG"))
            {
                // ZDYDJ holds the bills and DJ_FJ their document rows, and they are linked by
                // DJID.
                IGSPTable LBills = LFrame.BizModel.TableByName("ZDYDJ"), LRows = LFrame.BizModel.TableByName("DJ_FJ");
                // Names are sorted before joining, so the check does not depend on the order the
                // rows load in.
                Assert.Equal("Crane fix;Hoist fix", string.Join(";", Enumerable.Range(0, LBills.RecordCount).Select(i => LBills[i].GetAsString("MC")).OrderBy(t => t)));
                // For each bill, its DJ_FJ row is found by the bill's DJID, and that row's MC must
                // equal the name typed into the header.
                Assert.Equal("Crane fix;Hoist fix", string.Join(";", Enumerable.Range(0, LBills.RecordCount)
                    .Select(i => LRows.Locate("DJID", LBills[i].GetAsInteger("DJID")).GetAsString("MC")).OrderBy(t => t)));
            }
        }
        /// <summary>JXZHJCZG 新增, 名称, then src's 选择检查项 (a JXZHJC check saved first) fills the new bill's one
        /// document row, which keeps the name; read back after a restart.</summary>
        [Fact]
        public void InspectionFixPickFillsTheNewBillsRow()
        {
            // IDs are kept outside the using blocks because they are checked after the restart.
            int LCheck, LBill;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
            {
                // The JXZXJC detail frame is activated before NewBill, and the check item JCXM is
                // written straight onto the bill's record.
                LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame").Active();
                LCheck = LFrame.NewBill().ID;
                LFrame.CurrentBill.DataRecord.SetAsString("JCXM", "制动器");
                Assert.True(LFrame.Save(null));
            }
            // Answers the select popup without a user. When an editor form is shown, this moves
            // the check saved above into the multi-select list and presses Ok.
            System.EventHandler LPick = (o, e) =>
            {
                var LEditor = (Braletor.GEPS.ClientFramework.Editors.GEPSEditor)o;
                var LList = (GEPSMultiSelectDetailFrame)((Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                // MoveInRecord takes a ref argument; LMoved is not read afterwards.
                IGSPRecord LMoved = null;
                LList.MoveInRecord(LList.tblData.TableIntf.FindByID(LCheck), ref LMoved);
                LEditor.Ok();
            };
            // FormShown is static, so the handler is attached only around the module's use and
            // removed in the finally block below.
            Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown += LPick;
            try
            {
                using (GEPSJXZHJCZGFrame LFrame = Open<GEPSJXZHJCZGFrame>("MODULE.JXZHJCZG"))
                {
                    LFrame.acNew.Execute();
                    // The bill's ID is kept so the same bill can be found with FindByID after the
                    // restart.
                    LBill = LFrame.CurrentBill.DataRecord.ID;
                    LFrame.grgBillInfo.ReBind(true, true);
                    Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, "塔吊整改"));
                    GEPSDJFJDetailFrame LPage = (GEPSDJFJDetailFrame)LFrame.DetailFrameOfClass("MechanicalEquipmentInspectionDetailFrame");
                    LPage.Active();
                    // The 选择检查项 action is looked up by its name, acSelect. Running it shows the
                    // popup that LPick answers.
                    LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            }
            finally
            {
                // Detaches LPick even when an assert failed, so editors in later tests open
                // normally.
                Braletor.GEPS.ClientFramework.Editors.GEPSEditor.FormShown -= LPick;
            }
            Restart();
            using (GEPSJXZHJCZGFrame LFrame = Open<GEPSJXZHJCZGFrame>("MODULE.JXZHJCZG"))
            {
                IGSPRecord LRecord = LFrame.BizModel.TableByName("ZDYDJ").FindByID(LBill);
                // AQJCID on the bill must be the picked check's ID, which proves the pick reached
                // the bill.
                Assert.Equal(LCheck, LRecord.GetAsInteger("AQJCID"));
                // Joining with ";" makes an extra DJ_FJ row visible: exactly one row, still named
                // 塔吊整改, must belong to the bill.
                Assert.Equal("塔吊整改", string.Join(";", LFrame.BizModel.TableByName("DJ_FJ").CreateRecordList("DJID = " + LRecord.GetAsInteger("DJID"), null)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("MC"))));
            }
        }

        /// <summary>A bill of another machine (JXZXJC, found by BrowseBill) or of another category (带类别的供应商初评) is the
        /// one shown once the tree moved to its machine or category, which loads the list again.</summary>
        [Fact]
        public void LocatedBillOfAnotherKindStaysCurrent()
        {
            // Seeds two JX_AQJCJX rows, 9700 and 9701, for machine JXID 72 and organisation 3,
            // then restarts so the module opens on a server started with them on file.
            ChangeList LData = new ChangeList();
            foreach (int LID in new[] { 9700, 9701 })
                LData.Table("JX_AQJCJX").Inserts.Add(new ServerRow { { "AQJCJXID", LID }, { "JXID", 72 }, { "BZJGID", 3 }, { "JCJXBZJGID", 3 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            using (var LFrame = Open<Braletor.GEPS.ClientFramework.Triggers.GEPSZDYFLWDDJFrame>("MODULE.JXZXJC"))
            {
                var LPage = (GEPSDJFJDetailFrame)LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame");
                LPage.Active();
                // Tree nodes 0, 1, 1 give one bill under the first node and two under the second.
                // The last bill saved is under node 1.
                foreach (int LKind in new[] { 0, 1, 1 })
                {
                    LFrame.dsKind.CurrentRecord = LFrame.dsKind.RowNodes[LKind].RecordIntf;
                    LFrame.NewBill();
                    LPage.acAddEmpty.Execute();
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
                // The last bill saved belongs to node 1.
                int LLast = LFrame.CurrentBill.ID;
                // Moving the tree back to node 0 shows another kind's list. BrowseBill must then
                // bring the node-1 bill back and keep it current.
                LFrame.dsKind.CurrentRecord = LFrame.dsKind.RowNodes[0].RecordIntf;
                Assert.True(LFrame.BrowseBill(new System.Collections.Generic.List<int> { LLast }, true, false));
                Assert.Equal(LLast, LFrame.CurrentBill.ID);
            }
            // Creates supplier category 0101 钢材供应商 as a child row in GYSLBZD, so the category test
            // below has a node to move to.
            using (GEPSModuleGridFrame LLBZD = Open<GEPSModuleGridFrame>("MODULE.GYSLBZD"))
            {
                ((Braletor.GEPS.Business.Modules.GEPSModuleTreeGridFrame)LLBZD).c1CommandGridInsertChild.PerformClick();
                LLBZD.dsData.SetAsString("BM", "0101");
                LLBZD.dsData.SetAsString("MC", "钢材供应商");
                LLBZD.LogCommand();
                Assert.True(LLBZD.Save(null));
            }
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GYSCPWithLB"))
            {
                System.Reflection.BindingFlags LFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                // The category data source and tree table are non-public fields of
                // GEPSGYSCPWithLBFrame and are reached by reflection.
                var LLB = (Braletor.GSP.WinForm.GSPDataSource)typeof(Braletor.GEPS.Business.Modules.GEPSGYSCPWithLBFrame).GetField("dsGYSLB", LFlags).GetValue(LFrame);
                var LTree = (Braletor.GSP.WinForm.GSPTable)typeof(Braletor.GEPS.Business.Modules.GEPSGYSCPWithLBFrame).GetField("tblGYSLB", LFlags).GetValue(LFrame);
                foreach (string LBM in new[] { "C1", "C2" })
                {
                    // Each new bill's supplier record is reached through the master record keyed
                    // "~HZDWCPID" and given a code and a name.
                    IGSPRecord LCP = LFrame.NewBill().GetMasterRecord("~HZDWCPID");
                    LCP.SetAsString("BM", LBM);
                    LCP.SetAsString("MC", LBM + "公司");
                    Assert.True(LFrame.Save());
                }
                // The bill for C2 is the last one saved and is the one to locate.
                IGSPRecord LBill = LFrame.CurrentBill.DataRecord;
                // Moves the category tree to 0101, which loads the list again, and then locates
                // the earlier bill, which must stay current.
                LLB.CurrentRecord = LTree.TableIntf.Locate("BM", "0101");
                LFrame.LocateBillRecord(LBill);
                Assert.Equal(LBill.ID, LFrame.CurrentBill.ID);
            }
        }

        /// <summary>JXZHJC: 新增 then 检查项目 names the bill's document row (src's DoAfterUpdateJCXMField fills a row without a
        /// name), read back after a restart.</summary>
        [Fact]
        public void ComprehensiveCheckNewBillRowTakesItsItem()
        {
            int LDJID;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
            {
                LFrame.acNew.Execute();
                // DJID links the bill to its DJ_FJ rows and is used as the filter after the
                // restart.
                LDJID = LFrame.CurrentBill.DataRecord.GetAsInteger("DJID");
                LFrame.grgBillInfo.ReBind(true, true);
                // Cell (1, 2) of the bill-info grid is 检查项目. Setting it is what names the document
                // row that 新增 created.
                Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, "限位器"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            // Exactly one DJ_FJ row, named 限位器, is expected; a second row would add ";" to the
            // joined text.
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
                Assert.Equal("限位器", string.Join(";", LFrame.BizModel.TableByName("DJ_FJ").CreateRecordList("DJID = " + LDJID, null)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("MC"))));
        }

        /// <summary>JXZHJC: 新增 then 添加检查项 → 从磁盘增加 puts the file into the bill's one row (the one 新增 made), named by
        /// the file, read back after a restart.</summary>
        [Fact]
        public void ComprehensiveCheckNewBillFileFillsItsRow()
        {
            int LDJID;
            // The file is written under FRoot, so Dispose deletes it along with the test's data.
            string LFile = System.IO.Path.Combine(FRoot, "钢丝绳.txt");
            System.IO.File.WriteAllText(LFile, "钢丝绳");
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
            {
                LFrame.acNew.Execute();
                LDJID = LFrame.CurrentBill.DataRecord.GetAsInteger("DJID");
                ((GEPSDJFJDetailFrame)LFrame.FJDetailFrame).AddAttachment(LFile);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            // The row takes the file's name without its extension, and FileID is not null, so the
            // text is "钢丝绳 True". The join also shows that only one row exists.
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
                Assert.Equal("钢丝绳 True", string.Join(";", LFrame.BizModel.TableByName("DJ_FJ").CreateRecordList("DJID = " + LDJID, null)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + !r.GetIsNull("FileID"))));
        }

        /// <summary>JXZHJC 新增, 检查项目 (src's trigger names the bill's row), then 添加检查项 → 从磁盘增加: the file
        /// goes into that one row, which keeps the item's name, read back after a restart.</summary>
        [Fact]
        public void ComprehensiveCheckNamedRowTakesTheFile()
        {
            int LDJID;
            string LFile = System.IO.Path.Combine(FRoot, "Rope.txt");
            System.IO.File.WriteAllText(LFile, "Rope");
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
            {
                LFrame.acNew.Execute();
                LDJID = LFrame.CurrentBill.DataRecord.GetAsInteger("DJID");
                LFrame.grgBillInfo.ReBind(true, true);
                // The name is typed before the file is added. The file must then go into the
                // already-named row rather than a new one, so that row keeps "Rope check".
                Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, "Rope check"));
                ((GEPSDJFJDetailFrame)LFrame.FJDetailFrame).AddAttachment(LFile);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZHJC"))
                Assert.Equal("Rope check True", string.Join(";", LFrame.BizModel.TableByName("DJ_FJ").CreateRecordList("DJID = " + LDJID, null)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + !r.GetIsNull("FileID"))));
        }

        /// <summary>JDJH: after a plan with tasks was shown, 新增 then 增加 (src's GEPSJDDetailFrame) gives the new plan's
        /// tasks their outline codes 1, 2 as the first plan's, read back after a restart.</summary>
        [Fact]
        public void SecondScheduleGetsItsOutlineCodes()
        {
            // Each plan is made on a freshly restarted server, so the second plan is created after
            // the first plan and its tasks were loaded and shown.
            for (int p = 0; p < 2; p++)
            {
                Restart();
                using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JDJH"))
                {
                    GEPSJDDetailFrame LPage = (GEPSJDDetailFrame)LFrame.DetailFrames.Single();
                    LPage.Active();
                    // DoEvents lets queued window messages run after activating the page and after
                    // 新增, before the tasks are added.
                    Application.DoEvents();
                    LFrame.acNew.Execute();
                    Application.DoEvents();
                    foreach (string LName in new[] { "Dig", "Pour" })
                    {
                        LPage.acAdd.Execute();
                        // Task names carry the pass number (Dig0, Dig1 and so on), so the two
                        // plans' rows can be told apart after loading.
                        LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName + p);
                    }
                    Assert.True(LFrame.Save(null));
                }
            }
            Restart();
            // Loads JD_RW through the service agent into a new GSPMemModel, independent of any
            // frame, and reads every plan's tasks together.
            IGSPTable LTasks = GEPSServiceAgent.LoadTable(new GSPMemModel(), "JD_RW", null, null);
            // Each line is MC, DGH, BSH, sorted. Both plans must number Dig as 1 and Pour as 2, so
            // the second plan does not continue from the first plan's codes.
            Assert.Equal("Dig0 1 1;Dig1 1 1;Pour0 2 2;Pour1 2 2", string.Join(";", Enumerable.Range(0, LTasks.RecordCount)
                .Select(i => LTasks[i].GetAsString("MC") + " " + LTasks[i].GetAsString("DGH") + " " + LTasks[i].GetAsString("BSH")).OrderBy(t => t)));
        }

        /// <summary>JDJH: a plan's task 基础 with 挖土 and 垫层 under it, written by its page's 导出Excel and read by 导入Excel
        /// into a new plan, comes back as the same tree after a restart.</summary>
        [Fact]
        public void ScheduleImportedFromItsOwnExportKeepsItsTree()
        {
            string LFile = System.IO.Path.Combine(FRoot, "进度计划.xls");
            // The hook returns the same path for export and import and ignores AImport, so 导入Excel
            // reads exactly the file that 导出Excel wrote.
            Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = AImport => LFile;
            int LID;
            try
            {
                using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JDJH"))
                {
                    GEPSJDDetailFrame LPage = (GEPSJDDetailFrame)LFrame.DetailFrames.Single();
                    LPage.Active();
                    LFrame.acNew.Execute();
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "基础");
                    // acAddChild puts 挖土 under 基础. The acAdd that follows adds 垫层 beside 挖土, so it
                    // is also under 基础.
                    LPage.acAddChild.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "挖土");
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "垫层");
                    LPage.acExportExcel.Execute();
                    // A second new bill receives the import. Its ID is kept to filter the tasks
                    // after the restart.
                    LFrame.acNew.Execute();
                    LID = LFrame.CurrentBill.ID;
                    // Update refreshes the action's enabled state for the new bill before Execute
                    // runs it.
                    LPage.acImportExcel.Update();
                    LPage.acImportExcel.Execute();
                    Assert.True(LFrame.Save(null));
                }
            }
            finally
            {
                // Clears the static hook so later tests get the normal file dialog.
                Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = null;
            }
            Restart();
            IGSPTable LTasks = GEPSServiceAgent.LoadTable(new GSPMemModel(), "JD_RW", null, null);
            // Each line is a task's name and its parent's name, with nothing after the space for
            // the root. The expected text "垫层 基础;基础 ;挖土 基础" is the same tree as the export. The
            // ordinal comparer keeps the order of the Chinese names independent of culture.
            Assert.Equal("垫层 基础;基础 ;挖土 基础", string.Join(";", LTasks.CreateRecordList("BillID = " + LID).Cast<IGSPRecord>()
                .Select(r => r.GetAsString("MC") + " " + (r.GetIsNull("PID") ? "" : LTasks.FindByID(r.GetAsInteger("PID")).GetAsString("MC"))).OrderBy(t => t, System.StringComparer.Ordinal)));
        }

        /// <summary>NDSCJH: 导入Excel of its own 导出Excel (organisations over unit works) leaves the page's tree as it was (the
        /// imported rows took keys of the shown organisations and looped as parents) and the plan saves.</summary>
        [Fact]
        public void AnnualPlanImportsItsOwnExportKeepingItsTree()
        {
            // Both export and import use 年度计划.xls under FRoot, which Dispose removes.
            Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = AImport => System.IO.Path.Combine(FRoot, "年度计划.xls");
            // On each idle pass, any open year-selection form is closed with OK, so the modal year
            // prompt does not block the test.
            System.EventHandler LYear = (s, e) => { foreach (Form LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectYearForm>().ToList()) LForm.DialogResult = DialogResult.OK; };
            Application.Idle += LYear;
            try
            {
                // This module is opened for organisation 1, not the default 3.
                using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.NDSCJH", 1))
                {
                    LFrame.NewBill();
                    Braletor.GEPS.Business.Modules.SC.JHTJ.GEPSSCJHTJDetailFrame LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.SC.JHTJ.GEPSSCJHTJDetailFrame>().Single();
                    // Expands every node and joins column 0 of all rows, so the text captures the
                    // whole tree in display order.
                    System.Func<string> LTree = () => { LPage.BillDetailGrid.ExpandAll(-1); return string.Join(" ", Enumerable.Range(0, LPage.BillDetailGrid.RowCount).Select(r => LPage.BillDetailGrid.GetCellValue(0, r))); };
                    string LShown = LTree();
                    LPage.acExportExcel.Execute();
                    LPage.acImportExcel.Update();
                    LPage.acImportExcel.Execute();
                    // After importing its own export, the page must show the same rows in the same
                    // order.
                    Assert.Equal(LShown, LTree());
                    // The organisation 第一分公司 must appear directly before 示范项目部, which confirms the
                    // captured tree is not empty or flat.
                    Assert.Contains("第一分公司 示范项目部", LShown);
                    Assert.True(LFrame.Save(null));
                }
            }
            finally
            {
                // Both hooks are removed even if an assert failed, so no later idle pass closes a
                // year form and no later import reads this file.
                Application.Idle -= LYear;
                Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = null;
            }
        }
    }
}
