/*
 * Runs the client modules end to end against a local server built over a per-test copy of the
 * Config folder. Each test seeds rows with a ChangeList saved through GEPSServiceAgent.Server,
 * opens a module frame for an organisation context, works its pages and actions, and saves. Many
 * tests then call Restart to reconnect to the same folders, reopen the module and check what was
 * kept. Modal dialogs are answered by short-lived handlers on GEPSEditor.FormShown or
 * Application.Idle, and message boxes through MsgBox.Hook; all of these are static, so handlers
 * are removed in finally blocks and the hook is cleared in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GEPS.Business.Modules.YS;
using Braletor.GEPS.Business.Modules.YS.BZ.CS;
using Braletor.GEPS.Business.Modules.GCJS;
using Braletor.GEPS.Business.Modules.GCZLJL;
using Braletor.GEPS.Business.Modules.HSTZ;
using Braletor.GEPS.Business.Modules.HSTZ.YS;
using Braletor.GEPS.Business.Modules.SRFTD;
using Braletor.GEPS.Business.Modules.SRYSHSTZ;
using Braletor.GEPS.Business.Modules.SGHT;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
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
    /// <summary>Budgets: the settlement bill (GCJS) with its budget page, budgets added through the page, saved and
    /// found after reopening; the page's own rules.</summary>
    [Collection("Server")]
    public class BudgetTests : IDisposable
    {
        /// <summary>
        /// A fresh folder under the temp path per instance. xUnit builds a new instance for every
        /// test, so each test works on its own copy of the config and its own data, and Dispose
        /// deletes that folder afterwards.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-budget-" + Guid.NewGuid().ToString("N"));

        public BudgetTests()
        {
            string LConfig = Path.Combine(FRoot, "Config");
            // The server reads its config from this copy, so the Seed.xml edit below affects only
            // this test and leaves the Config folder next to the test binaries untouched.
            CopyDir(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), LConfig);
            // The second cost account type (材料费) is estimated by named materials.
            XDocument LSeed = XDocument.Load(Path.Combine(LConfig, "Seed.xml"));
            // First throws if the seed has no CBLXCSFSOption with CBKMLXID 2.
            // BudgetWithItsCostItemsIsThereAfterReopening expects the material grid when it
            // switches to type 2, which depends on this CSFS value.
            LSeed.Root.Elements("CBLXCSFSOption").First(e => (string)e.Attribute("CBKMLXID") == "2").SetAttributeValue("CSFS", "3");
            LSeed.Save(Path.Combine(LConfig, "Seed.xml"));
            // Connects only after the seed has been edited, so the server starts from the changed
            // file.
            Restart();
        }

        /// <summary>
        /// Copies a directory tree recursively. File.Copy does not overwrite, but the target lies
        /// under the new FRoot, so no file exists there yet.
        /// </summary>
        private static void CopyDir(string ASource, string ATarget)
        {
            Directory.CreateDirectory(ATarget);
            foreach (string LFile in Directory.GetFiles(ASource))
                File.Copy(LFile, Path.Combine(ATarget, Path.GetFileName(LFile)));
            foreach (string LDir in Directory.GetDirectories(ASource))
                CopyDir(LDir, Path.Combine(ATarget, Path.GetFileName(LDir)));
        }

        /// <summary>
        /// Runs after every test. It resets the static service agent connection and the message box
        /// hook so that no later test in the collection inherits them, then removes the folder with
        /// its config and data.
        /// </summary>
        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// Connects the static agent to a new LocalServer over the same Config and Data folders, so
        /// the new server starts from whatever was saved before the call. Sign-in is repeated for
        /// each new connection. Tests call this between Save and reopening to check what was kept.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static GEPSGCJSFrame OpenGCJS()
        {
            // Opens the settlement module in context 3, the organisation that the seeded rows give
            // as BZJGID 3.
            return (GEPSGCJSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCJS", new GEPSModuleContext(3));
        }

        [Fact]
        public void SettlementBudgetAddedOnItsPageIsThereAfterReopening()
        {
            // Seeds a contract bill (DJ 900002, organisation 3) with its SR_SGHT row 900001, which
            // is the record the contract picker must offer when the settlement bill is created.
            ChangeList LContract = new ChangeList();
            LContract.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900002 }, { "BZJGID", 3 }, { "DJLX", "SGHT" } });
            LContract.Table("SR_SGHT").Inserts.Add(new ServerRow { { "SGHTID", 900001 }, { "DJID", 900002 } });
            GEPSServiceAgent.Server.Save(LContract);
            GEPSGCJSFrame LFrame = OpenGCJS();
            // The budget page is looked up by class name before the bill exists. The same page
            // object is used after the bill has been made current.
            GEPSGCJSYSSDetailFrame LPage = (GEPSGCJSYSSDetailFrame)LFrame.DetailFrameOfClass("GEPSGCJSYSSDetailFrame");
            // New asks for the contract (edtrSelectSGHT).
            EventHandler LShown = (s, e) =>
            {
                // Assumes the only editor shown during NewBill is the contract picker. It makes
                // contract 900001 current in the popup and confirms.
                GEPSModuleGridPopupFrame LPopup = (GEPSModuleGridPopupFrame)((GEPSEditor)s).Frame;
                LPopup.dsDataPopup.CurrentRecord = LPopup.TblDataPopup.TableIntf.FindByID(900001);
                ((GEPSEditor)s).Ok();
            };
            // FormShown is a static event. The handler is attached just around NewBill and removed
            // in finally, even if NewBill throws, so it cannot answer dialogs from later steps or
            // later tests.
            GEPSEditor.FormShown += LShown;
            IGSPRecord LBill;
            try
            {
                LBill = LFrame.NewBill();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // The picked contract must land on the new bill's header.
            Assert.Equal(900001, LBill.GetAsInteger("SGHTID"));
            // Rebuilds the bill list so that it holds the new bill, then makes that bill current
            // so the budget page works on it.
            LFrame.dsBillList.Rebuild();
            LFrame.dsBillList.CurrentRecord = LBill;
            LPage.Active();
            // A single add must give exactly one detail row, and its budget, reached through
            // ~YSID, must be of the settlement type JSYS.
            LPage.acAddYS.Execute();
            Assert.Equal(1, LPage.vwBillDetail.RecordCount);
            IGSPRecord LRow = LPage.vwBillDetail[0];
            Assert.Equal(GEPSModelTypes.YS_LX_JSYS, LRow.GetMasterRecord("~YSID").GetAsInteger("LX"));
            // The budget is a bill of the budget module, which opens it for editing.
            Assert.Equal("SRYS", LRow.GetMasterRecord("~YSID").GetMasterRecord("~DJID").GetAsString("DJLX"));
            // The budget's ID is kept so it can be compared with the row shown after the restart.
            int LYSID = LRow.GetAsInteger("YSID");
            Assert.True(LFrame.Save(null));

            // After reconnecting, the reopened frame must start on the saved bill, and the page
            // must show that same single budget.
            Restart();
            LFrame = OpenGCJS();
            LPage = (GEPSGCJSYSSDetailFrame)LFrame.DetailFrameOfClass("GEPSGCJSYSSDetailFrame");
            LPage.Active();
            Assert.Equal(LBill.ID, LFrame.CurrentBill.ID);
            Assert.Equal(1, LPage.vwBillDetail.RecordCount);
            Assert.Equal(LYSID, LPage.vwBillDetail[0].GetAsInteger("YSID"));
        }

        [Fact]
        public void ExistingBudgetPickedOnThePageIsLinkedAsTheOriginalBudget()
        {
            // 选择已有预算 (edtrSelectYYYS) of the contract's 中标预算 (LX 1): the row is linked to it in SR_GCJS_YYSMX.
            ChangeList LContract = new ChangeList();
            // Seeds the same contract as the first test, plus budget 900003 of type ZBYS under
            // contract 900001 (BillID). This is the budget the budget picker must offer.
            LContract.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900002 }, { "BZJGID", 3 }, { "DJLX", "SGHT" } });
            LContract.Table("SR_SGHT").Inserts.Add(new ServerRow { { "SGHTID", 900001 }, { "DJID", 900002 } });
            LContract.Table("YS").Inserts.Add(new ServerRow { { "YSID", 900003 }, { "BillID", 900001 }, { "LX", GEPSModelTypes.YS_LX_ZBYS } });
            GEPSServiceAgent.Server.Save(LContract);
            GEPSGCJSFrame LFrame = OpenGCJS();
            GEPSGCJSYSSDetailFrame LPage = (GEPSGCJSYSSDetailFrame)LFrame.DetailFrameOfClass("GEPSGCJSYSSDetailFrame");
            // Two dialogs come up on this path. The contract picker, a grid popup, gets contract
            // 900001 made current. Any other editor is taken to be the budget picker, and its
            // multi-select detail frame gets budget 900003 moved into its selection. Both dialogs
            // are confirmed with Ok.
            EventHandler LShown = (s, e) =>
            {
                if (((GEPSEditor)s).Frame is GEPSModuleGridPopupFrame)
                {
                    GEPSModuleGridPopupFrame LContracts = (GEPSModuleGridPopupFrame)((GEPSEditor)s).Frame;
                    LContracts.dsDataPopup.CurrentRecord = LContracts.TblDataPopup.TableIntf.FindByID(900001);
                }
                else
                {
                    var LBudgets = (GEPSMultiSelectDetailFrame)((Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame).PopupSelectDetailFrame;
                    IGSPRecord LPicked = null;
                    // Locate finds the budget by YSID in the picker's view. LPicked starts as null
                    // and is passed by ref, as the method signature requires.
                    LBudgets.MoveInRecord(LBudgets.DataView.ViewIntf.Locate("YSID", 900003), ref LPicked);
                }
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                LFrame.dsBillList.Rebuild();
                LFrame.dsBillList.CurrentRecord = LBill;
                LPage.Active();
                // acSelectYS is found by name in the page's action list; First throws if there is
                // no such action.
                LPage.alModuleDetail.Actions.First(a => a.Name == "acSelectYS").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // The picked budget must appear on the page. SR_GCJS_YYSMX must then hold exactly one
            // link for that detail row (GCJSYSMXID equal to the row's ID), pointing at budget
            // 900003.
            IGSPRecord LRow = LPage.vwBillDetail.ViewIntf.Locate("YSID", 900003);
            Assert.NotNull(LRow);
            Assert.Equal(new[] { 900003 }, LFrame.BizModel.TableByName("SR_GCJS_YYSMX").CreateRecordList("GCJSYSMXID = " + LRow.ID).Cast<IGSPRecord>().Select(r => r.GetAsInteger("YSID")));
            Assert.True(LFrame.Save(null));
        }
    
        [Fact]
        public void SettlementContractPickerOffersTheOrganisationsContracts()
        {
            // 示范项目 (3)'s construction contract HT-X, 第一分公司 (2)'s HT-F: at 2 GCJS's and GCKSQ's pickers offer 2's, which
            // the header's 施工合同 (row 2) keeps, taking no other (HT-X); the saved bill keeps it.
            ChangeList LData = new ChangeList();
            // Seeds two contracts: DJ 900201 at organisation 3 for HT 900221 (HT-X), and DJ 900202
            // at organisation 2 for HT 900222 (HT-F). SR_SGHT rows 900211 and 900212 tie each bill
            // to its contract.
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 900201 }, { "BZJGID", 3 }, { "DJLX", "SGHT" } },
                new ServerRow { { "DJID", 900202 }, { "BZJGID", 2 }, { "DJLX", "SGHT" } } });
            LData.Table("HT").Inserts.AddRange(new[] { new ServerRow { { "HTID", 900221 }, { "MC", "HT-X" } }, new ServerRow { { "HTID", 900222 }, { "MC", "HT-F" } } });
            LData.Table("SR_SGHT").Inserts.AddRange(new[] { new ServerRow { { "SGHTID", 900211 }, { "DJID", 900201 }, { "HTID", 900221 } },
                new ServerRow { { "SGHTID", 900212 }, { "DJID", 900202 }, { "HTID", 900222 } } });
            GEPSServiceAgent.Server.Save(LData);
            // Both modules run on the same seeded data. The second pass starts after the first
            // pass's Restart, with the first module's saved bill already stored.
            foreach (string LCode in new[] { "MODULE.GCJS", "MODULE.GCKSQ" })
            {
                GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, LCode, new GEPSModuleContext(2));
                int[] LOffered = null;
                EventHandler LShown = (s, e) =>
                {
                    // Records the IDs of the records the picker offers, then confirms the picker.
                    LOffered = ((GEPSEditor)s).EditorFrame.GetSourceRecords().Select(r => r.ID).ToArray();
                    ((GEPSEditor)s).Ok();
                };
                GEPSEditor.FormShown += LShown;
                try
                {
                    LFrame.NewBill();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
                // Only organisation 2's contract 900212 may be offered, not 900211, which belongs
                // to organisation 3.
                Assert.Equal(new[] { 900212 }, LOffered);
                // The header grid is rebound before its cell is edited.
                LFrame.grgBillInfo.ReBind(false, true);
                // Typing HT-X, organisation 3's contract, into header cell (1, 2) must be refused,
                // so SetCellText returns false and the bill keeps 900212.
                Assert.False(LFrame.grgBillInfo.SetCellText(1, 2, "HT-X"));
                Assert.True(LFrame.Save(null));
                Restart();
                LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, LCode, new GEPSModuleContext(2));
                // After the restart, the reopened bill must still point at SR_SGHT 900212.
                Assert.Equal(900212, LFrame.CurrentBill.DataRecord.GetAsInteger("SGHTID"));
            }
        }

        [Fact]
        public void SettlementListShowsTheOrganisationsBillsOfItsMode()
        {
            // 第一分公司 (2)'s settlement and summary; 示范项目 (3)'s settlement, not reported to it.
            ChangeList LData = new ChangeList();
            // Seeds bill 900111 (organisation 2, HZBZ false), bill 900112 (organisation 2, HZBZ
            // true) and bill 900113 (organisation 3, HZBZ not set).
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 900101 }, { "BZJGID", 2 }, { "DJLX", "GCJS" } },
                new ServerRow { { "DJID", 900102 }, { "BZJGID", 2 }, { "DJLX", "GCJS" } }, new ServerRow { { "DJID", 900103 }, { "BZJGID", 3 }, { "DJLX", "GCJS" } } });
            LData.Table("SR_GCJS").Inserts.AddRange(new[] { new ServerRow { { "GCJSID", 900111 }, { "DJID", 900101 }, { "BZJGID", 2 }, { "HZBZ", false } },
                new ServerRow { { "GCJSID", 900112 }, { "DJID", 900102 }, { "BZJGID", 2 }, { "HZBZ", true } }, new ServerRow { { "GCJSID", 900113 }, { "DJID", 900103 }, { "BZJGID", 3 } } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSGCJSFrame LFrame = (GEPSGCJSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCJS", new GEPSModuleContext(2));
            // In its opening mode at organisation 2, the list holds 900111 only. 900112 is left
            // out by its HZBZ flag and 900113 by its organisation.
            Assert.Equal(new[] { 900111 }, LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf.ID));
            // 汇总, and the idle pass after the click.
            typeof(GEPSGCJSFrame).GetMethod("acDJHZExecute", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LFrame, new object[] { null, EventArgs.Empty });
            typeof(GEPSGCJSFrame).GetMethod("OnIdleProcess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LFrame, null);
            // In summary mode the list swaps to 900112 alone.
            Assert.Equal(new[] { 900112 }, LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf.ID));
        }

        [Fact]
        public void BudgetWithItsCostItemsIsThereAfterReopening()
        {
            // Creates a new budget bill of the SRYS module at organisation 3; the cost item page
            // starts on cost account type 1 and its grid.
            GEPSYSBZFrame LFrame = (GEPSYSBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYS", new GEPSModuleContext(3));
            GEPSCSMXDetailFrameEx LPage = (GEPSCSMXDetailFrameEx)LFrame.DetailFrameOfClass("GEPSCSMXDetailFrameEx");
            IGSPRecord LBudget = LFrame.NewBill();
            LPage.Active();
            // Type 1 (no method set: unit price and quantity page), a category with one item under it (增加明细, on the page's toolbar).
            Assert.Same(LPage.ggCSFYX, LPage.CurGrid);
            // Intersect keeps the toolbar's order, so this checks that both commands are on the
            // toolbar with 增加明细 before 删除.
            Assert.Equal(new[] { "增加明细", "删除" }, LPage.tbDetail.CommandLinks.Cast<C1.Win.C1Command.C1CommandLink>().Select(l => l.Command.Text).Intersect(new[] { "增加明细", "删除" }));
            // acAddFL adds the category and acAdd adds the item that the reopened check finds
            // under it through ~PID. The setters edit whichever row is current after each action.
            LPage.acAddFL.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "土方");
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "挖土");
            LPage.dsBillDetail.CurrentRecord.SetAsFloat("JE", 1200);
            // Type 2 is estimated by named materials: its own page, where the first type's rows don't show.
            LPage.dsCBKMLX.CurrentRecord = LPage.tblCBKMLX.TableIntf.FindByID(2);
            Assert.Same(LPage.ggDJSLCLZDFS, LPage.CurGrid);
            Assert.Equal(0, LPage.vwDJSLCLZDFS.RecordCount);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = (GEPSYSBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYS", new GEPSModuleContext(3));
            LPage = (GEPSCSMXDetailFrameEx)LFrame.DetailFrameOfClass("GEPSCSMXDetailFrameEx");
            LPage.Active();
            Assert.Equal(LBudget.ID, LFrame.CurrentBill.ID);
            // After reopening, the page is back on type 1 and shows both rows, the category and
            // the item.
            Assert.Equal(1, LPage.dsCBKMLX.CurrentRecord.ID);
            Assert.Equal(2, LPage.vwBillDetail.RecordCount);
            // The item is found by its name, not by its position in the view.
            IGSPRecord LItem = LPage.vwBillDetail.ViewIntf.CreateRecordList("MC = '挖土'", null)[0];
            Assert.Equal("土方", LItem.GetMasterRecord("~PID").GetAsString("MC"));
            Assert.Equal(1200, LItem.GetAsFloat("JE"));
        }
    
        [Fact]
        public void ContractBudgetsAreAddedByTypeAndTheListShowsBidAndCheckedBudgetsOnly()
        {
            // Opens the contract module at organisation 2 with a new bill.
            GEPSSGHTFrame LFrame = (GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(2));
            GEPSSGHTYSSLBDetailFrame LPage = (GEPSSGHTYSSLBDetailFrame)LFrame.DetailFrameOfClass("GEPSSGHTYSSLBDetailFrame");
            IGSPRecord LBill = LFrame.NewBill();
            LPage.Active();
            string LMessage = null;
            // The hook replaces the message box: it stores the text and answers OK, so the refusal
            // can be checked without a dialog.
            MsgBox.Hook = (c, t, b, i) => { LMessage = t; return System.Windows.Forms.DialogResult.OK; };
            // With no project (SGXMID) on the bill, adding a budget must be refused with that
            // message and must add no row.
            LPage.acAddYS.Execute();
            Assert.Equal("请先选择项目名称后再增加预算！", LMessage);
            Assert.Equal(0, LPage.vwBillDetail.RecordCount);
            // With project 3 set, two budgets are added by acAddYS and one by acAddHLYS. The
            // sorted types 1, 1, 2 checked below tie acAddYS to type 1 and acAddHLYS to type 2.
            LBill.SetAsInteger("SGXMID", 3);
            LPage.acAddYS.Execute();
            LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddHLYS").Execute();
            LPage.acAddYS.Execute();
            // A settlement budget of the contract is kept but not listed here.
            IGSPRecord LJSYS = LPage.tblBillDetail.TableIntf.NewRecord();
            LJSYS.SetAsInteger("BillID", LBill.ID);
            LJSYS.SetAsInteger("LX", GEPSModelTypes.YS_LX_JSYS);
            LPage.tblBillDetail.TableIntf.Append(LJSYS);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = (GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(2));
            LPage = (GEPSSGHTYSSLBDetailFrame)LFrame.DetailFrameOfClass("GEPSSGHTYSSLBDetailFrame");
            LPage.Active();
            Assert.Equal(LBill.ID, LFrame.CurrentBill.ID);
            // The sorted types of the listed rows must be 1, 1, 2. The three added budgets appear,
            // and the JSYS row does not.
            Assert.Equal(new[] { 1, 1, 2 }, Enumerable.Range(0, LPage.vwBillDetail.RecordCount).Select(i => LPage.vwBillDetail[i].GetAsInteger("LX")).OrderBy(x => x));
        }
    
        /// <summary>A budget added on the contract's 预算书 gets its bill number, as the budget module numbers its bills.</summary>
        [Fact]
        public void ContractBudgetGetsItsBillNumber()
        {
            // The frame is disposed when the block ends.
            using (GEPSSGHTFrame LFrame = (GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3)))
            {
                GEPSSGHTYSSLBDetailFrame LPage = (GEPSSGHTYSSLBDetailFrame)LFrame.DetailFrameOfClass("GEPSSGHTYSSLBDetailFrame");
                LFrame.NewBill();
                LPage.Active();
                LPage.acAddYS.Execute();
                LPage.acAddYS.Execute();
                // Two budgets added on organisation 3's new contract must get numbers 001 and 002
                // after SRYS- and the year and month of DateTime.Today. Each number is read
                // through ~DJID.DJBH on its row, and the numbers are sorted before the comparison.
                Assert.Equal(new[] { "001", "002" }.Select(n => string.Format("SRYS-{0:yyyyMM}-{1}", DateTime.Today, n)),
                    Enumerable.Range(0, LPage.vwBillDetail.RecordCount).Select(i => LPage.vwBillDetail[i].EvalExpr("~DJID.DJBH").AsString).OrderBy(x => x));
            }
        }

        [Fact]
        public void NewProcessDocumentRecordCreatesTheCompletionVolumesOfItsUnitWorks()
        {
            // Opens the process document module at organisation 2 and creates a bill on unit work
            // 7 with DBGFID 1; saving is the step that creates the volumes.
            GEPSGCZLJLFrame LFrame = (GEPSGCZLJLFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCZLJL", new GEPSModuleContext(2));
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsInteger("DWGCID", 7);
            LBill.SetAsInteger("DBGFID", 1);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // One volume per archive kind (builder, supervisor, owner, city archive).
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, GEPSServiceAgent.Server.LoadTable("JG_ZLZJ").Rows.Where(r => (int?)r.Get("DWGCID") == 7 && r.Get("ZLLX") != null)
                .Select(r => (int?)r.Get("ZLLX")).OrderBy(x => x));
        }

        /// <summary>A cost ledger of 2026/12 (CBZID 900090): 61 on object 5, and 62 to apportion (its line and its part).</summary>
        private static void StoreCostLedger()
        {
            // Callers create their bills for 2026/12 at organisation 3, which matches NF, YF and
            // BZJGID here.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900091 }, { "ModuleCode", "MODULE.CBZ" }, { "BZJGID", 3 } });
            LData.Table("CB_CBZ").Inserts.Add(new ServerRow { { "CBZID", 900090 }, { "DJID", 900091 }, { "NF", 2026 }, { "YF", 12 } });
            LData.Table("CB_CBZ_DTMX").Inserts.Add(new ServerRow { { "CBZDTMXID", 900094 }, { "BillID", 900090 }, { "CBKMID", 62 }, { "BZSL", 5.0 }, { "JE", 1000.0 } });
            LData.Table("CB_CBZ_MX").Inserts.Add(new ServerRow { { "CBZMXID", 900092 }, { "BillID", 900090 }, { "CBKMID", 61 }, { "HSDXID", 5 }, { "BZSL", 20.0 }, { "JE", 6240.0 } });
            LData.Table("CB_CBZ_MX").Inserts.Add(new ServerRow { { "CBZMXID", 900093 }, { "BillID", 900090 }, { "CBKMID", 62 }, { "HSDXID", 5 }, { "BZSL", 5.0 }, { "JE", 1000.0 }, { "CBZDTMXID", 900094 } });
            GEPSServiceAgent.Server.Save(LData);
        }

        /// <summary>
        /// Creates a new bill on a frame whose NewBill asks for a period, and answers December 2026
        /// to match StoreCostLedger's rows.
        /// </summary>
        private static IGSPRecord NewOfDecember(GEPSBillFrame AFrame)
        {
            // NewBill shows the period form modally, and the modal message loop raises
            // Application.Idle. This handler fills in Year and Month and sets DialogResult to OK
            // so the form closes.
            EventHandler LAnswer = (s, e) =>
            {
                // ToList takes a snapshot, so the loop does not enumerate the live OpenForms
                // collection while forms are being closed.
                foreach (GEPSSelectCycleForm LForm in Application.OpenForms.OfType<GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2026;
                    LForm.Month = 12;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            // Idle is a static event, so the handler is removed in finally whether or not NewBill
            // throws.
            Application.Idle += LAnswer;
            try
            {
                return AFrame.NewBill();
            }
            finally
            {
                Application.Idle -= LAnswer;
            }
        }

        /// <summary>The 总账 page lists the subjects with amounts on the new ledger before and right after Save.</summary>
        [Theory]
        [InlineData("MODULE.SJHSTZ")]
        [InlineData("MODULE.JHCBHS")]
        public void LedgerGeneralPageListsTheNewLedgersSubjectsAfterSave(string AModuleCode)
        {
            StoreCostLedger();
            // Every prompt during NewBill and Save is answered Yes.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            using (GEPSHSTZFrame LFrame = (GEPSHSTZFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3)))
            {
                // Single throws unless the frame has exactly one general page.
                GEPSHSTZBillMirrorGridDetailFrame LGeneral = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSHSTZBillMirrorGridDetailFrame>().Single();
                NewOfDecember(LFrame);
                // Both subjects of the seeded cost ledger, 61 and 62, must be listed as soon as
                // the bill is created and again after Save.
                Assert.Equal(new[] { 61, 62 }, LGeneral.dsData.RowNodes.Select(n => n.RecordIntf.GetAsInteger("CBKMID")).OrderBy(i => i));
                Assert.True(LFrame.Save(null));
                Assert.Equal(new[] { 61, 62 }, LGeneral.dsData.RowNodes.Select(n => n.RecordIntf.GetAsInteger("CBKMID")).OrderBy(i => i));
            }
        }

        /// <summary>A new target cost ledger (MBZRCBHS, on the plan ledger's frame) of 2026/12 takes the month's cost rows as the
        /// plan ledger does; saved, after a restart the project cost analysis shows them in 目标责任成本 (per m2 of the project's
        /// 350 m2) while 计划成本 keeps November's plan ledger.</summary>
        [Fact]
        public void TargetCostLedgerOfDecemberShowsInTheProjectCostAnalysis()
        {
            StoreCostLedger();
            // Adds a November plan ledger at organisation 3 with subject 61 at 3500, which the
            // analysis must show as 计划成本.
            ChangeList LPlan = new ChangeList();
            LPlan.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900081 }, { "ModuleCode", "MODULE.JHCBHS" }, { "DJLX", "JHCBHS" }, { "BZJGID", 3 } });
            LPlan.Table("CB_HSTZ").Inserts.Add(new ServerRow { { "CBHSTZID", 900082 }, { "DJID", 900081 }, { "NF", 2026 }, { "YF", 11 } });
            LPlan.Table("CB_HSTZ_MX").Inserts.Add(new ServerRow { { "HSTZMXID", 900083 }, { "BillID", 900082 }, { "CBKMID", 61 }, { "JE", 3500.0 } });
            GEPSServiceAgent.Server.Save(LPlan);
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            using (GEPSHSTZFrame LFrame = (GEPSHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.MBZRCBHS", new GEPSModuleContext(3)))
            {
                // The December ledger is created and saved, and its frame is disposed before the
                // restart.
                NewOfDecember(LFrame);
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (var LFrame = (Braletor.GEPS.Business.GEPSQueryFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMCBZBFX", new GEPSModuleContext(3)))
            {
                // OnFilter runs the query. The pivot page is then read from the frame's private
                // DetailFrame field.
                LFrame.OnFilter();
                var LPage = (Braletor.GEPS.ClientFramework.Templates.Module.GEPSQueryPivotGridDetailFrame)LFrame.GetType().GetField("DetailFrame", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                // Groups the rows by KM1 and joins each group's target and plan sums, rounded to 2
                // places, in ordinal order. With 350 m2, 6240 / 350 = 17.828... gives 17.83 and
                // 3500 / 350 = 10 for 材料费. 1000 / 350 = 2.857... gives 2.86 for 人工费, which has no
                // plan cost.
                Assert.Equal("人工费:2.86:0 材料费:17.83:10", string.Join(" ", LPage.tblData.TableIntf.CreateRecordList("").Cast<IGSPRecord>().GroupBy(r => r.GetAsString("KM1"))
                    .Select(g => g.Key + ":" + Math.Round(g.Sum(r => r.GetAsFloat("MBZRCB")), 2) + ":" + Math.Round(g.Sum(r => r.GetAsFloat("JHCB")), 2)).OrderBy(t => t, StringComparer.Ordinal)));
            }
        }

        /// <summary>JGCSSZ 手工编制目标责任成本核算台帐 ticked for 示范项目 and saved: after a restart the target cost ledger is made
        /// by hand (查看全部核算单据 hidden, a new ledger of 2026/12 takes no lines), the plan ledger is not.</summary>
        [Fact]
        public void TargetCostLedgerIsMadeByHandWhereTheOrganisationTicksIt()
        {
            StoreCostLedger();
            // Ticks SGBZMBZRCBHSTZ on organisation 3's OrgOption row in the options module and
            // saves. The options page is activated first, and LogCommand runs before Save.
            using (var LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(3)))
            {
                GEPSDetailFrame.FramesOf(LOptions).OfType<Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZDetailFrame>().Single().Active();
                LOptions.BizModel.TableByName("OrgOption", "").Locate("OrgID", 3).SetAsBoolean("SGBZMBZRCBHSTZ", true);
                LOptions.LogCommand();
                Assert.True(LOptions.Save(null));
            }
            // After the restart, the modules below start from the saved option.
            Restart();
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            using (GEPSYSHSTZFrame LFrame = (GEPSYSHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.MBZRCBHS", new GEPSModuleContext(3)))
            {
                // acCKSJHSDJ is a private field read by reflection. Update is called so that the
                // action's state is current before Visible is checked.
                var LAll = (Braletor.GSP.WinForm.Actions.Action)typeof(GEPSYSHSTZFrame).GetField("acCKSJHSDJ", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                LAll.Update();
                Assert.False(LAll.Visible);
                NewOfDecember(LFrame);
                // In manual mode, the new December ledger takes none of the cost ledger's rows, so
                // its general page is empty.
                Assert.Empty(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSHSTZBillMirrorGridDetailFrame>().Single().dsData.RowNodes);
            }
            // The plan ledger module at the same organisation must not be in manual mode.
            using (GEPSYSHSTZFrame LFrame = (GEPSYSHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JHCBHS", new GEPSModuleContext(3)))
                Assert.False(LFrame.ManualMode);
        }

        /// <summary>A new income budget ledger of 2026/12 takes the cost rows (not the parts of the line to apportion)
        /// and the line to apportion, which goes whole to the one accounting object; saved and read back after a restart,
        /// the income allocation of the month starts from that line. Each page lists its lines once saved.</summary>
        [Fact]
        public void IncomeBudgetLedgerApportionsItsLineToTheOneObject()
        {
            StoreCostLedger();
            string LMessages = "";
            // Every message text is appended and every prompt is answered Yes. The collected text
            // is the failure message of the Save asserts and must be empty at the end.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.Yes; };
            // Formats each stored row as CBKMID:HSDXID:JE:BL, adding :part when R_DTMXID is set,
            // then sorts and space-joins the rows. A null value concatenates as an empty string,
            // so 61:5:6240: means subject 61 on object 5 at 6240 with no BL.
            Func<string, string> LStored = ATable => string.Join(" ", GEPSServiceAgent.Server.LoadTable(ATable).Rows
                .Select(r => r.Get("CBKMID") + ":" + r.Get("HSDXID") + ":" + r.Get("JE") + ":" + r.Get("BL") + (r.Get("R_DTMXID") == null ? "" : ":part")).OrderBy(t => t));
            using (GEPSSRYSHSTZFrame LFrame = (GEPSSRYSHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYSHSTZ", new GEPSModuleContext(3)))
            {
                NewOfDecember(LFrame);
                Assert.True(LFrame.Save(null), LMessages);
                // 本期分摊 lists the line to apportion.
                GEPSYSHS_FTMXDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSYSHS_FTMXDetailFrame>().Single();
                // Level 0 keeps only the tree's top-level nodes, so parts listed under the line
                // are not counted.
                Assert.Equal(new[] { "62:1000" }, LPage.dsData.RowNodes.Where(n => n.Level == 0).Select(n => n.RecordIntf.GetAsInteger("CBKMID") + ":" + n.RecordIntf.GetAsFloat("JE")));
            }
            Restart();
            // CB_HSTZ_MX must hold subject 61 on object 5 at 6240, and the part of 62 on object 5
            // at 1000 with BL 100, the whole line. R_CB_HSTZ_DTMX must hold the line itself: 62 at
            // 1000, with no object and no BL.
            Assert.Equal("61:5:6240: 62:5:1000:100:part", LStored("CB_HSTZ_MX"));
            Assert.Equal("62::1000:", LStored("R_CB_HSTZ_DTMX"));
            // A new December income allocation at organisation 3 must start from that one line, 62
            // at 1000, and the page must list it after Save.
            using (GEPSSRFTDFrame LFrame = (GEPSSRFTDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
            {
                NewOfDecember(LFrame);
                Assert.Equal(new[] { "62:1000" }, LFrame.BizModel.TableByName("CB_SRFTD_MX", "").CreateRecordList("").Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE")));
                Assert.True(LFrame.Save(null), LMessages);
                Assert.Equal(new[] { 62 }, GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSRFTDDetailFrame>().Single().dsData.RowNodes.Where(n => n.Level == 0).Select(n => n.RecordIntf.GetAsInteger("CBKMID")));
            }
            Assert.Equal("", LMessages);
        }
    

        /// <summary>本期分摊's 删除 of a line picked with its part takes the line to apportion and its parts once.</summary>
        [Fact]
        public void IncomeBudgetLedgerDeletesALinePickedWithItsPart()
        {
            StoreCostLedger();
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            using (GEPSSRYSHSTZFrame LFrame = (GEPSSRYSHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRYSHSTZ", new GEPSModuleContext(3)))
            {
                NewOfDecember(LFrame);
                Assert.True(LFrame.Save(null));
                GEPSYSHS_FTMXDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSYSHS_FTMXDetailFrame>().Single();
                LPage.Active();
                // Selecting all rows picks the line and its part, 2 records. Deleting must remove
                // the line from R_CB_HSTZ_DTMX without failing on the part that goes with it.
                LPage.ggData.SelectAll();
                Assert.Equal(2, LPage.ggData.GetSelectedRecords().Count);
                LPage.acDelete.Execute();
                Assert.Equal(0, LFrame.BizModel.TableByName("R_CB_HSTZ_DTMX", "").RecordCount);
            }
        }

        /// <summary>A new income allocation takes the lines of its own organisation's income budget ledger of the month,
        /// not another organisation's.</summary>
        [Fact]
        public void IncomeAllocationTakesItsOrganisationsLedgerOnly()
        {
            ChangeList LData = new ChangeList();
            // For organisations 3 and 2, the IDs are offset by the organisation: ledger DJ 900303
            // and 900302, CB_HSTZ 900313 and 900312. Each gets a line of subject 62 at 100 times
            // the organisation, so 300 and 200.
            foreach (int LOrg in new[] { 3, 2 })
            {
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900300 + LOrg }, { "ModuleCode", "MODULE.SRYSHSTZ" }, { "BZJGID", LOrg } });
                LData.Table("CB_HSTZ").Inserts.Add(new ServerRow { { "CBHSTZID", 900310 + LOrg }, { "DJID", 900300 + LOrg }, { "NF", 2026 }, { "YF", 12 } });
                LData.Table("R_CB_HSTZ_DTMX").Inserts.Add(new ServerRow { { "DTMXID", 900320 + LOrg }, { "BillID", 900310 + LOrg }, { "CBKMID", 62 }, { "JE", 100.0 * LOrg } });
            }
            GEPSServiceAgent.Server.Save(LData);
            using (GEPSSRFTDFrame LFrame = (GEPSSRFTDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
            {
                NewOfDecember(LFrame);
                // At organisation 3, only the 300 line is taken, and the 200 of organisation 2 is
                // not.
                Assert.Equal(new[] { 300.0 }, LFrame.BizModel.TableByName("CB_SRFTD_MX", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsFloat("JE")));
            }
        }

        /// <summary>An income allocation's line of 0.3 split into parts of 0.1 and 0.2 (a sum of 0.30000000000000004 as
        /// floats) balances, so Save goes through.</summary>
        [Fact]
        public void IncomeAllocationSplitIntoDecimalPartsSaves()
        {
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900303 }, { "ModuleCode", "MODULE.SRYSHSTZ" }, { "BZJGID", 3 } });
            LData.Table("CB_HSTZ").Inserts.Add(new ServerRow { { "CBHSTZID", 900313 }, { "DJID", 900303 }, { "NF", 2026 }, { "YF", 12 } });
            // Seeds one line of 0.3 on subject 62 in organisation 3's December ledger.
            LData.Table("R_CB_HSTZ_DTMX").Inserts.Add(new ServerRow { { "DTMXID", 900323 }, { "BillID", 900313 }, { "CBKMID", 62 }, { "JE", 0.3 } });
            GEPSServiceAgent.Server.Save(LData);
            string LMessages = "";
            // Messages are collected and answered OK; the text becomes the Save assert's failure
            // message.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t + ";"; return DialogResult.OK; };
            using (GEPSSRFTDFrame LFrame = (GEPSSRFTDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SRFTD", new GEPSModuleContext(3)))
            {
                NewOfDecember(LFrame);
                IGSPTable LParts = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSRFTDDetailFrame>().Single().smData.TableByName("CB_SRFTD_FTMX");
                // The new allocation carries a part holding the whole 0.3. It is located by that
                // amount and cut to 0.1.
                LParts.Locate("JE", 0.3).SetAsFloat("JE", 0.1);
                // A second part for object 6 is created under the allocation's subject-62 line
                // with SRFTDMXID and HSDXID set, appended, then given 0.2. Its double sum with the
                // first part does not equal 0.3 exactly, yet Save must pass.
                IGSPRecord LPart = LParts.NewRecord("SRFTDMXID;HSDXID", new object[] { LFrame.BizModel.TableByName("CB_SRFTD_MX", "").Locate("CBKMID", 62).ID, 6 });
                LParts.Append(LPart);
                LPart.SetAsFloat("JE", 0.2);
                Assert.True(LFrame.Save(null), LMessages);
            }
        }
    }
}
