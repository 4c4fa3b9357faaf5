/*
 * Drives the contract, subcontract, settlement, payment-request, rating and price-guide screens
 * end to end against an in-process LocalServer whose data lives in a per-test temp folder, and
 * checks what each screen computes, offers and saves. The constructor hooks MsgBox so that no
 * message box waits for a user and each text shown is collected in FMessages; it then calls
 * Restart, which connects the server and signs in. Dispose disconnects, unhooks and deletes the
 * folder. Tests seed rows directly with ChangeList inserts through GEPSServiceAgent.Server.Save,
 * open modules with Open, edit bills, call LogCommand before each Save, and call Restart before
 * reopening to prove what was persisted. Modal pickers and dialogs are answered from
 * Application.Idle or GEPSEditor.FormShown handlers, and private fields and methods are reached
 * through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.FBGYSPJ;
using Braletor.GEPS.Business.Modules.FBJGZD;
using Braletor.GEPS.Business.Modules.FKSQD;
using Braletor.GEPS.Business.Modules.GCKSQ;
using Braletor.GEPS.Business.Modules.SGHT;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.Business.Modules.HTFB;
using Braletor.GEPS.Business.Modules.HTFL;
using Braletor.GEPS.Business.Modules.JSTZD;
using Braletor.GEPS.Business.Modules.YS.TJ.Common;
using Braletor.GEPS.Business.Modules.YS.TJ.FB;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Contracts, subcontracts, settlements and payments: each screen through its src class, opened the way the
    /// main window opens it.</summary>
    [Collection("Server")]
    public class ContractsTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID in "N" form (32 hex digits, no hyphens) makes the folder unique to each
        /// test instance. LocalServer uses it as its data root, tests write their own files
        /// (T2.txt, Files/900004) into it, and Dispose deletes it recursively.
        /// </summary>
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-contracts-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Gains one line for each message box shown. Save asserts pass it as their failure
        /// message, so a failed save reports what the screen said, and some tests assert that it is
        /// still empty.
        /// </summary>
        private string FMessages = "";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own hook, folder and
        /// server connection. The [Collection("Server")] attribute makes xUnit run these tests one
        /// after another rather than in parallel, which matters because MsgBox.Hook and the agent's
        /// connection are static.
        /// </summary>
        public ContractsTests()
        {
            // Answers every message box with OK and appends its text t to FMessages; the caption
            // c, buttons b and icon i are ignored. TemplateImportOverItsFileRemovesTheOldFile
            // replaces this hook with one that answers Yes and does not collect.
            MsgBox.Hook = (c, t, b, i) => { FMessages += t + "\n"; return System.Windows.Forms.DialogResult.OK; };
            // Connects and signs in before the test body runs, so every test starts with a live
            // session for organisation-bound screens.
            Restart();
        }

        public void Dispose()
        {
            // The connection and the hook are static, so they are reset here rather than carried
            // into the next test's instance.
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            // The recursive delete removes the server's data and any files the test wrote. The
            // Exists check avoids an exception when nothing was ever created.
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        /// <summary>
        /// Builds a new LocalServer over the Config folder beside the test binaries and over the
        /// same FData folder. Rows saved before a Restart are therefore read back from disk, not
        /// from a screen's memory, which is how several tests prove persistence. SignIn runs after
        /// Connect, on the new connection.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>
        /// Opens a module by code with no owner and a context for organisation AOrgID, then casts
        /// the frame. The organisation defaults to 1; tests also use 2 and 3. If the module's frame
        /// is not a T, the cast throws InvalidCastException.
        /// </summary>
        private static T Open<T>(string AModuleCode, int AOrgID = 1) where T : GEPSFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>
        /// Adds a bill on a contract screen, sets its amount JE and saves it, failing the test if
        /// Save returns false. The returned record is the bill's row; callers read its ID and HTID
        /// afterwards to link requests, settlements and evaluations to it.
        /// </summary>
        private static IGSPRecord NewContract(GEPSHTFrame AFrame, double AJE)
        {
            IGSPRecord LBill = AFrame.NewBill();
            LBill.SetAsFloat("JE", AJE);
            AFrame.LogCommand();
            Assert.True(AFrame.Save(null));
            return LBill;
        }

        /// <summary>
        /// Closes and then disposes a frame. Tests end each screen through it, usually in a finally
        /// block, so a failing assert does not leave the frame open.
        /// </summary>
        private static void Done(GEPSFrame AFrame)
        {
            AFrame.Close();
            AFrame.Dispose();
        }

        /// <summary>
        /// Appends a detail row to table ATable in the statistics frame's model. The row is tied to
        /// the current bill by BillID and carries quantity BZSL and unit price BZDJ; callers then
        /// save through the frame. Called with 10 and 5, it gives a material worth 50, which the
        /// adjustment notice later shows reversed as -50.
        /// </summary>
        private static void AddMaterialRow(GEPSYSTJFrame AFrame, string ATable, double ABZSL, double ABZDJ)
        {
            IGSPTable LTable = AFrame.BizModel.TableByName(ATable, "");
            IGSPRecord LRow = LTable.NewRecord();
            LRow.SetAsInteger("BillID", AFrame.CurrentBill.DataRecord.ID);
            LRow.SetAsFloat("BZSL", ABZSL);
            LRow.SetAsFloat("BZDJ", ABZDJ);
            LTable.Append(LRow);
        }

        private static T Member<T>(object AOwner, string AName)
        {
            // Reads an instance field that is not public by reflection on the runtime type. A
            // private field declared in a base class is not found that way. A missing name makes
            // GetField return null, so GetValue throws NullReferenceException, and a field of
            // another type makes the cast throw InvalidCastException.
            return (T)AOwner.GetType().GetField(AName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(AOwner);
        }

        /// <summary>Runs AAction, answering the file dialog it shows with AFileName (typed into the dialog's name box, then 打开).</summary>
        private static void WithFileDialog(string AFileName, System.Action AAction)
        {
            // Application.Idle fires while the dialog's modal loop waits, so this handler runs
            // during AAction. It scans every modal form's instance fields, public and not, for a
            // FileDialog value.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FileDialog LDialog = LForm.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                        .Select(f => f.GetValue(LForm)).OfType<FileDialog>().FirstOrDefault();
                    // Forms that hold no FileDialog are skipped. For the one that does, its name
                    // combo box (fileNameComboBox) gets the file name and its open/save button
                    // (openSaveButton) is clicked, both read as fields of the FileDialog type.
                    if (LDialog == null)
                        continue;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LDialog)).Text = AFileName;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LDialog)).PerformClick();
                }
            };
            // Subscribed before AAction runs, so the first idle cycle after the dialog appears
            // answers it.
            Application.Idle += LIdle;
            try
            {
                AAction();
            }
            finally
            {
                // Detached even when AAction throws, so no later dialog is answered with this file
                // name.
                Application.Idle -= LIdle;
            }
        }

        /// <summary>
        /// On a fresh database the template screen allows adding but not modifying, and the
        /// category screen opens on a level-1 category where only inserting a child is enabled, not
        /// a sibling.
        /// </summary>
        [Fact]
        public void FirstTemplateAndRootCategoryChildCanBeAdded()
        {
            GEPSHTFBFrame LHTFB = Open<GEPSHTFBFrame>("MODULE.HTFB");
            Assert.False(LHTFB.CanModify());
            Assert.True(LHTFB.CanAdd());
            Done(LHTFB);
            GEPSHTFLFrame LHTFL = Open<GEPSHTFLFrame>("MODULE.HTFL");
            // Level follows the HTFLPID parent chain of the category screen's current record; the
            // assert expects it at level 1.
            Assert.Equal(1, LHTFL.dsData.CurrentRecord.Level("HTFLPID"));
            // Refreshes each action's Enabled from the current record before the two insert
            // actions are read.
            LHTFL.alModule.UpdateActions();
            Assert.True(LHTFL.acInsertChild.Enabled);
            Assert.False(LHTFL.acInsert.Enabled);
            Done(LHTFL);
        }

        /// <summary>合同分类 (GEPSHTFLHandler): on opening, each category of a hidden contract module goes, the last one too.</summary>
        [Fact]
        public void CategoriesOfHiddenModulesAllGo()
        {
            ChangeList LChanges = new ChangeList();
            // Two categories, each tied through its own ZY_HTFLSX row to a business type whose
            // only module has Visible false. For i = 1 the IDs are HTFLSXID 900101, HTFLID 900111,
            // ModuleID 900121 and BizTypeID 9001; for i = 2 they are 900102, 900112, 900122 and
            // 9002.
            for (int i = 1; i <= 2; i++)
            {
                LChanges.Table("ZY_HTFLSX").Inserts.Add(new ServerRow { { "HTFLSXID", 900100 + i }, { "BizTypeID", 9000 + i } });
                LChanges.Table("ZY_HTFL").Inserts.Add(new ServerRow { { "HTFLID", 900110 + i }, { "HTFLPID", 91 }, { "HTFLSXID", 900100 + i }, { "MC", "X" + i } });
                LChanges.Table("Module").Inserts.Add(new ServerRow { { "ModuleID", 900120 + i }, { "Code", "MODULE.X" + i }, { "Name", "X" + i + "登记" }, { "Visible", false }, { "BizTypeID", 9000 + i } });
            }
            // Saved directly to the server, not through a screen, before the category screen is
            // opened.
            GEPSServiceAgent.Server.Save(LChanges);
            GEPSHTFLFrame LHTFL = Open<GEPSHTFLFrame>("MODULE.HTFL");
            // After opening, ZY_HTFL holds only record 91, the parent the two were inserted under.
            // Running the loop to 2 checks that the last hidden category goes as well as the
            // first.
            Assert.Equal(new[] { 91 }, LHTFL.BizModel.TableByName("ZY_HTFL").CreateRecordList().Cast<IGSPRecord>().Select(r => r.ID).ToArray());
            Done(LHTFL);
        }

        [Fact]
        public void NewRequestIsForThePickedContractWithItsRunningTotals()
        {
            // A construction contract of 500000 is saved first, so the request picker has exactly
            // one contract to list.
            GEPSSGHTFrame LHT = Open<GEPSSGHTFrame>("MODULE.SGHT");
            IGSPRecord LContract = LHT.NewBill();
            LContract.SetAsFloat("JE", 500000);
            LHT.LogCommand();
            Assert.True(LHT.Save(null));
            Done(LHT);
            // New asks for the contract (edtrSelectSGHTCycle, its number, name and amount): OK takes the one listed
            string LColumns = null;
            // Answers the picker titled 选择施工合同. It records the header texts of grid ggData, and
            // setting DialogResult to OK closes the modal form and accepts its current row. Single
            // throws if ggData is not found exactly once.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Text == "选择施工合同").ToList())
                {
                    DataGridView LGrid = (DataGridView)LForm.Controls.Find("ggData", true).Single();
                    LColumns = string.Join(";", LGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LIdle;
            // The idle handler is attached before the screen opens, so any picker the screen
            // raises is answered.
            GEPSGCKSQFrame LFrame = Open<GEPSGCKSQFrame>("MODULE.GCKSQ");
            try
            {
                // NewBill shows the contract picker, so the idle handler runs inside this call.
                IGSPRecord LBill = LFrame.NewBill();
                Assert.Equal(LContract.ID, LBill.GetAsInteger("SGHTID"));
                Assert.Equal("合同编号;合同名称;合同金额", LColumns);
                // The request date SQRQ defaults to today, stored as an OLE automation date.
                Assert.Equal(DateTime.Today.ToOADate(), LBill.GetAsFloat("SQRQ"));
                // SQJE follows YFJE while the two are equal: YFJE 100 gives SQJE 100, then YFJE
                // 250 gives SQJE 250.
                LBill.SetAsFloat("YFJE", 100);
                Assert.Equal(100, LBill.GetAsFloat("SQJE"));
                LBill.SetAsFloat("YFJE", 250);
                Assert.Equal(250, LBill.GetAsFloat("SQJE"));
                // Once SQJE is set to 300 it differs from YFJE, so setting YFJE to 400 leaves SQJE
                // at 300.
                LBill.SetAsFloat("SQJE", 300);
                LBill.SetAsFloat("YFJE", 400);
                Assert.Equal(300, LBill.GetAsFloat("SQJE"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                // A second request on the same contract carries the running totals of the saved
                // one: LJSQJE 300 and LJYFJE 400.
                LBill = LFrame.NewBill();
                Assert.Equal(300, LBill.GetAsFloat("LJSQJE"));
                Assert.Equal(400, LBill.GetAsFloat("LJYFJE"));
                // The second request is only inspected, so it is cancelled instead of saved.
                LFrame.Cancel();
            }
            finally
            {
                // Detached before Done, so closing the screen raises no picker answers.
                Application.Idle -= LIdle;
                Done(LFrame);
            }
        }

        [Fact]
        public void StatisticsTakesTheContractsSlipsAndIssuedMaterialsThroughItsPickers()
        {
            // The second argument is the table prefix; the helper appends _DJMX, _CLHSDJMX and
            // _CLHSMX to it for its final reads.
            TakeSlipsAndMaterials("MODULE.LWFBCZTJ", "FB_CZTJ");
        }

        [Fact]
        public void SettlementTakesTheContractsSlipsAndIssuedMaterialsThroughItsPickers()
        {
            TakeSlipsAndMaterials("MODULE.LWFBJS", "FB_JS");
        }

        [Fact]
        public void PreSettlementTakesTheContractsSlipsAndIssuedMaterialsThroughItsPickers()
        {
            TakeSlipsAndMaterials("MODULE.LWFBYJS", "FB_YJS");
        }

        [Fact]
        public void PreSettlementsSelectAllTicksTheIssuedBillsLines()
        {
            // Same run as the pre-settlement case, but the popup's 全选 action ticks the rows
            // instead of ticking them one by one.
            TakeSlipsAndMaterials("MODULE.LWFBYJS", "FB_YJS", true);
        }

        /// <summary>xm and fgs each issue to unit 55, party B of each one's labour subcontract: fgs's pre-settlement on its
        /// contract is offered fgs's issue by 材料核算单据's 选择 (EDITOR.FB_YJS.CLDJ), not xm's.</summary>
        [Fact]
        public void PreSettlementOffersTheContractOrganisationsIssues()
        {
            int LContract = 0;
            foreach (int LOrg in new[] { 3, 2 })
            {
                GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.LWFBHT", LOrg);
                IGSPRecord LBill = LHT.NewBill();
                LBill.GetMasterRecord("~HTID").SetAsInteger("YFID", 55);
                LHT.LogCommand();
                // FMessages is the failure message, so a refused save shows what the screen
                // reported.
                Assert.True(LHT.Save(null), FMessages);
                LContract = LBill.ID;
                Done(LHT);
                ChangeList LData = new ChangeList();
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900500 + LOrg }, { "DJLX", "CLCKD" }, { "BZJGID", LOrg } });
                LData.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 900510 + LOrg }, { "DJID", 900500 + LOrg }, { "LYDWID", 55 } });
                LData.Table("CL_CKD_MX").Inserts.Add(new ServerRow { { "CKDMXID", 900520 + LOrg }, { "BillID", 900510 + LOrg }, { "CLID", 1 }, { "CKSL", 2.0 }, { "DJ", 5.0 } });
                GEPSServiceAgent.Server.Save(LData);
            }
            // The pre-settlement opens for organisation 2 and is built on org 2's contract through
            // HTMasterID and the date TJRQ.
            GEPSYSTJFrame LFrame = Open<GEPSYSTJFrame>("MODULE.LWFBYJS", 2);
            IGSPRecord LParam = LFrame.CreateNewBillParam();
            LParam.SetAsInteger("HTMasterID", LContract);
            LParam.SetAsFloat("TJRQ", DateTime.Today.ToOADate());
            LFrame.NewYSTJBill(LParam);
            string LOffered = null;
            // Lists the DJID of each row the multi-check popup offers, separated by spaces, then
            // cancels the editor so nothing is taken into the bill.
            EventHandler LShown = (s, e) =>
            {
                IGSPTable LRows = ((GEPSModuleGridMultiCheckBoxEditor)s).EditorFrame.tblData.TableIntf;
                LOffered = string.Join(" ", Enumerable.Range(0, LRows.RecordCount).Select(i => LRows[i].GetAsInteger("DJID")));
                ((GEPSEditor)s).Cancel();
            };
            GEPSEditor.FormShown += LShown;
            // acSelect is read as a non-public field of GEPSFBTJDJDetailFrame named through
            // typeof, not through the runtime type, and the page is found by caption. First throws
            // if no page has that caption.
            try
            {
                ((Braletor.GSP.WinForm.Actions.Action)typeof(GEPSFBTJDJDetailFrame).GetField("acSelect", System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.NonPublic).GetValue(LFrame.DetailFrames.First(f => f.Caption == "材料核算单据"))).Execute();
            }
            finally
            {
                // Detached before the frame closes, so no other editor in this test is cancelled
                // by the handler.
                GEPSEditor.FormShown -= LShown;
                Done(LFrame);
            }
            // Only org 2's slip 900502 may be offered. Seeing 900503 as well would mean org 3's
            // issue to the same unit was listed for org 2's contract.
            Assert.Equal("900502", LOffered);
        }

        /// <summary>A labour subcontract of the group's (party B unit 55) with two slips, and the group's issue of two materials and direct issue (its
        /// 数量 BZSL, as CLZRZCD's page writes it) to its unit: the bill's
        /// 选择 on 奖罚单明细 and 材料核算单据 (all ticked, or by 全选) takes them through the pages' handlers; saved, read back.</summary>
        private void TakeSlipsAndMaterials(string AModule, string ATable, bool ASelectAll = false)
        {
            // Sets the session option XYJSLWFBJF to true before any screen opens.
            // SettlementsViewSlipOpensTheSlip sets the same option before opening its settlement.
            FrameworkAuthorization.GetCurrentSession().SystemOption.SetAsBoolean("XYJSLWFBJF", true);
            // The group's labour subcontract: amount 80000, party B unit 55, saved before the
            // slips and issues that reference it are seeded.
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.LWFBHT");
            IGSPRecord LBill = LHT.NewBill();
            LBill.SetAsFloat("JE", 80000);
            LBill.GetMasterRecord("~HTID").SetAsInteger("YFID", 55);
            LHT.LogCommand();
            Assert.True(LHT.Save(null));
            Done(LHT);
            ChangeList LData = new ChangeList();
            // Four bill headers at organisation 1: two reward/penalty slips (LWFBJFD, JF-1 and
            // JF-2), one material issue (CLCKD) and one direct issue (CLZRZCD).
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 900301 }, { "DJLX", "LWFBJFD" }, { "DJBH", "JF-1" } },
                new ServerRow { { "DJID", 900302 }, { "DJLX", "LWFBJFD" }, { "DJBH", "JF-2" } }, new ServerRow { { "DJID", 900303 }, { "DJLX", "CLCKD" }, { "BZJGID", 1 } },
                new ServerRow { { "DJID", 900309 }, { "DJLX", "CLZRZCD" }, { "BZJGID", 1 } } });
            // The slips belong to the new contract through FBHTID and carry signed amounts, -300
            // and 500.
            LData.Table("FB_JFD").Inserts.AddRange(new[] { new ServerRow { { "JFDID", 900304 }, { "DJID", 900301 }, { "FBHTID", LBill.ID }, { "JE", -300.0 } },
                new ServerRow { { "JFDID", 900305 }, { "DJID", 900302 }, { "FBHTID", LBill.ID }, { "JE", 500.0 } } });
            // The issue goes to unit 55, the contract's party B, through LYDWID.
            LData.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 900306 }, { "DJID", 900303 }, { "LYDWID", 55 } });
            // Issue lines: material 1 is 10 at 5 (worth 50) and material 2 is 4 at 20 (worth 80),
            // so the issue totals 130.
            LData.Table("CL_CKD_MX").Inserts.AddRange(new[] { new ServerRow { { "CKDMXID", 900307 }, { "BillID", 900306 }, { "CLID", 1 }, { "CKSL", 10.0 }, { "DJ", 5.0 } },
                new ServerRow { { "CKDMXID", 900308 }, { "BillID", 900306 }, { "CLID", 2 }, { "CKSL", 4.0 }, { "DJ", 20.0 } } });
            // The direct issue, also to unit 55, has one line: material 3 with quantity 3 at 3000,
            // worth 9000. Its quantity is in BZSL rather than CKSL.
            LData.Table("CL_ZRZCD").Inserts.Add(new ServerRow { { "ZRZCDID", 900310 }, { "DJID", 900309 }, { "LYDWID", 55 } });
            LData.Table("CL_ZRZCD_MX").Inserts.Add(new ServerRow { { "ZRZCDMXID", 900311 }, { "BillID", 900310 }, { "CLID", 3 }, { "BZSL", 3.0 }, { "DJ", 3000.0 } });
            GEPSServiceAgent.Server.Save(LData);

            // The same bill-creation path for each module: CreateNewBillParam, then the contract
            // in HTMasterID and today's date in TJRQ, then NewYSTJBill.
            GEPSYSTJFrame LFrame = Open<GEPSYSTJFrame>(AModule);
            IGSPRecord LParam = LFrame.CreateNewBillParam();
            LParam.SetAsInteger("HTMasterID", LBill.ID);
            LParam.SetAsFloat("TJRQ", DateTime.Today.ToOADate());
            LFrame.NewYSTJBill(LParam);
            // Answers each popup the pages' 选择 opens. Without ASelectAll every row's Checked is
            // set to true one by one; with ASelectAll the loop condition stops it before the first
            // row and acSelectAll does the ticking. Ok then takes the ticked rows into the bill.
            EventHandler LShown = (s, e) =>
            {
                GEPSModuleGridMultiCheckBoxPopupFrame LPopup = ((GEPSModuleGridMultiCheckBoxEditor)s).EditorFrame;
                for (int i = 0; i < LPopup.tblData.TableIntf.RecordCount && !ASelectAll; i++)
                    LPopup.tblData.TableIntf[i].SetAsBoolean("Checked", true);
                if (ASelectAll)
                    LPopup.acSelectAll.Execute();
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // The pages run in this order, and each acSelect shows one popup for the FormShown
                // handler to answer.
                foreach (string LPage in new[] { "奖罚单明细", "材料核算单据" })
                    ((Braletor.GSP.WinForm.Actions.Action)typeof(GEPSFBTJDJDetailFrame).GetField("acSelect", System.Reflection.BindingFlags.Instance
                        | System.Reflection.BindingFlags.NonPublic).GetValue(LFrame.DetailFrames.First(f => f.Caption == LPage))).Execute();
            }
            finally
            {
                // Detached before saving, so later editors in this test are not auto-confirmed.
                GEPSEditor.FormShown -= LShown;
            }
            LFrame.LogCommand();
            // The save carries every row taken through both pages.
            Assert.True(LFrame.Save(null), FMessages);
            Done(LFrame);

            // Reconnects, so the reads below come from the saved data, not from the frame that
            // took the rows.
            Restart();
            LFrame = Open<GEPSYSTJFrame>(AModule);
            // Amounts per source bill: the issue is 10×5 + 4×20 = 130, the direct issue is 3×3000
            // = 9000, and the two slips keep their signed amounts -300 and 500. Sorting the
            // strings makes the check independent of the order the rows were taken in.
            Assert.Equal("CLCKD:130 CLZRZCD:9000 LWFBJFD:-300 LWFBJFD:500", string.Join(" ", LFrame.BizModel.TableByName(ATable + "_DJMX", "").CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsString("DJLX") + ":" + r.GetAsFloat("DJJE")).OrderBy(t => t)));
            // Quantity per material: 10 and 4 from the issue lines' CKSL, and 3 from the direct
            // issue's BZSL.
            Assert.Equal("1:10 2:4 3:3", string.Join(" ", LFrame.BizModel.TableByName(ATable + "_CLHSDJMX", "").CreateRecordList("").Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("CLID") + ":" + r.GetAsFloat("BZSL")).OrderBy(t => t)));
            // Unit price CGDJ per material, taken from each source line's DJ: 5, 20 and 3000.
            Assert.Equal("1:5 2:20 3:3000", string.Join(" ", LFrame.BizModel.TableByName(ATable + "_CLHSMX", "").CreateRecordList("").Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("CLID") + ":" + r.GetAsFloat("CGDJ")).OrderBy(t => t)));
            Done(LFrame);
        }

        /// <summary>A labour settlement's 奖罚单明细 查看奖罚单 opens the slip it took (DoViewBill reads the row's OrgID).</summary>
        [Fact]
        public void SettlementsViewSlipOpensTheSlip()
        {
            // Seeds, all at organisation 3: a labour settlement 900401 with its module code, and a
            // slip 900402 of type 2 with amount -700. A DJMX row links settlement 900403 to that
            // slip by DJID, with the same amount.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 900401 }, { "DJLX", "LWFBJS" }, { "ModuleCode", "MODULE.LWFBJS" }, { "BZJGID", 3 } },
                new ServerRow { { "DJID", 900402 }, { "DJLX", "LWFBJFD" }, { "DJBH", "JF-9" }, { "BZJGID", 3 } } });
            LData.Table("FB_JS").Inserts.Add(new ServerRow { { "JSID", 900403 }, { "DJID", 900401 } });
            LData.Table("FB_JFD").Inserts.Add(new ServerRow { { "JFDID", 900404 }, { "DJID", 900402 }, { "JFDLX", 2 }, { "JE", -700.0 } });
            LData.Table("FB_JS_DJMX").Inserts.Add(new ServerRow { { "JSDJMXID", 900405 }, { "BillID", 900403 }, { "DJID", 900402 }, { "DJLX", "LWFBJFD" }, { "JE", -700.0 }, { "DJJE", -700.0 } });
            GEPSServiceAgent.Server.Save(LData);
            FrameworkAuthorization.GetCurrentSession().SystemOption.SetAsBoolean("XYJSLWFBJF", true);
            // Opens organisation 3's settlement screen, whose current bill is the seeded one. The
            // 奖罚单明细 page below holds the seeded row.
            GEPSYSTJFrame LFrame = Open<GEPSYSTJFrame>("MODULE.LWFBJS", 3);
            GEPSFBTJDJDetailFrame LPage = (GEPSFBTJDJDetailFrame)LFrame.DetailFrames.First(f => f.Caption == "奖罚单明细");
            double LJE = 0;
            // Answers the form titled 劳务分包奖罚单: reads JE from its single bill frame's current bill,
            // then closes the form so the action can return.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Text == "劳务分包奖罚单").ToList())
                {
                    LJE = LForm.Controls.OfType<GEPSBillFrame>().Single().CurrentBill.DataRecord.GetAsFloat("JE");
                    LForm.Close();
                }
            };
            // Attached before the action runs, because the slip form opens during Execute.
            Application.Idle += LIdle;
            try
            {
                ((Braletor.GSP.WinForm.Actions.GSPAction)typeof(GEPSFBTJDJDetailFrame).GetField("acViewBill", System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.NonPublic).GetValue(LPage)).Execute();
            }
            finally
            {
                // Detached in finally, so an exception in Execute does not leave it answering
                // later tests' forms.
                Application.Idle -= LIdle;
                Done(LFrame);
            }
            // -700 is the seeded slip's amount, so the form opened on that slip.
            Assert.Equal(-700, LJE);
        }

        [Fact]
        public void SubcontractsAndTheirStatisticsBillsAreMadeThroughTheScreens()
        {
            // Two labour subcontracts (40000 and 25000) and one specialist subcontract (9000). The
            // statistics screen must list only the labour ones.
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.LWFBHT");
            IGSPRecord LContract = NewContract(LHT, 40000);
            // With no other items, the total HJJE equals the amount JE: 40000.
            Assert.Equal(40000, LContract.GetAsFloat("HJJE"));
            NewContract(LHT, 25000);
            Done(LHT);
            LHT = Open<GEPSHTFrame>("MODULE.ZYFBHT");
            NewContract(LHT, 9000);
            Done(LHT);

            GEPSYSTJFrame LFrame = Open<GEPSYSTJFrame>("MODULE.LWFBCZTJ");
            // GetContracts returns the 2 labour contracts and not the specialist one, with the
            // first saved contract listed first.
            IGSPRecordList LContracts = LFrame.GetContracts();
            Assert.Equal(2, LContracts.Count);
            Assert.Equal(LContract.ID, LContracts[0].ID);
            IGSPRecord LParam = LFrame.CreateNewBillParam();
            LParam.SetAsInteger("HTMasterID", LContract.ID);
            // The new statistics bill is for the picked contract through FBHTID.
            Assert.Equal(LContract.ID, LFrame.NewYSTJBill(LParam).GetAsInteger("FBHTID"));
            Assert.Contains(LFrame.DetailFrames, f => f.Caption == "材料核算单据");
            // One material line of 10 at 5, worth 50, saved with the output statistics.
            AddMaterialRow(LFrame, "FB_CZTJ_CLHSDJMX", 10, 5);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Done(LFrame);
            LFrame = Open<GEPSYSTJFrame>("MODULE.LWFBJS");
            // AddDays(1 - Day) moves to the first of this month, AddMonths(1) to the first of next
            // month, and AddDays(-1) back to this month's last day. For example, the 15th of a
            // 30-day month gives the 1st, then the 1st of the next month, then the 30th.
            DateTime LMonthEnd = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1).AddDays(-1);  // the statistics' month
            // LParam still holds the first contract's HTMasterID from the statistics bill, so the
            // settlement is on the same contract, dated at month end.
            LParam.SetAsFloat("TJRQ", LMonthEnd.ToOADate());
            Assert.NotNull(LFrame.NewYSTJBill(LParam));
            // The settlement's period TJZQ is the date given in TJRQ.
            Assert.Equal(LMonthEnd.ToOADate(), LFrame.TJZQ);
            // The settlement's material line is 10 at 6, worth 60.
            AddMaterialRow(LFrame, "FB_JS_CLHSDJMX", 10, 6);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Done(LFrame);

            // Reconnects, so the counts below are read from saved data.
            Restart();
            LHT = Open<GEPSHTFrame>("MODULE.LWFBHT");
            Assert.Equal(2, LHT.dsBillList.RowNodes.Count);
            // The contract's HT master row has type LWFBHT, and its HTJE matches the bill's JE.
            IGSPRecord LHTRecord = LHT.CurrentBill.DataRecord.GetMasterRecord("~HTID");
            Assert.Equal("LWFBHT", LHTRecord.GetAsString("DJLX"));
            Assert.Equal(LHT.CurrentBill.DataRecord.GetAsFloat("JE"), LHTRecord.GetAsFloat("HTJE"));
            Done(LHT);
            LFrame = Open<GEPSYSTJFrame>("MODULE.LWFBCZTJ");
            // One output statistics bill for labour subcontracts, and none on the specialist
            // screen.
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            Done(LFrame);
            LFrame = Open<GEPSYSTJFrame>("MODULE.ZYFBCZTJ");
            Assert.Equal(0, LFrame.dsBillList.RowNodes.Count);
            Done(LFrame);

            // 结算调整单: 新增 offers the settlements (EditModuleCode); each picked one gets its notice
            GEPSJSTZDFrame LTZD = Open<GEPSJSTZDFrame>("MODULE.LWFBJSTZD");
            // Builds the settlement list the notice's 新增 uses: the model named by the screen's
            // EditModuleCode setting, filtered to module business type LWFBJSTZD.
            GEPSSubModel LJSD = new GEPSSubModel { PersistentValue = LTZD.GetConfigStrVal("EditModuleCode") };
            GEPSDBUtils.AddStringFilterParameter(LJSD, "ModuleBizType", "LWFBJSTZD", false, true);
            LJSD.Active();
            IGSPRecordList LSettlements = LJSD.TableByName("JSD").CreateRecordList("");
            // Only the one settlement saved above is listed.
            Assert.Equal(1, LSettlements.Count);
            // Invokes the private DoHandleSelectJSD with the listed settlements and null for its
            // second argument, as picking them in the dialog would.
            typeof(GEPSJSTZDFrame).GetMethod("DoHandleSelectJSD", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(LTZD, new object[] { LSettlements, null });
            // The notice points at the picked settlement's bill through JSDJID.
            Assert.Equal(LSettlements[0].GetAsInteger("DJID"), LTZD.CurrentBill.DataRecord.GetAsInteger("JSDJID"));
            // its lines: the output statistics' material booked up to the notice's date reversed, the settlement's booked
            Assert.Equal(LMonthEnd.ToOADate(), LTZD.CurrentBill.DataRecord.GetAsFloat("JSRQ"));  // its settlement's date
            IGSPRecordList LLines = LTZD.BizModel.TableByName("CB_JSTZD_MX", "").CreateRecordList("BillID = " + LTZD.CurrentBill.DataRecord.ID);
            // -50 is the output statistics' material (10×5) reversed, and 60 is the settlement's
            // material (10×6). They are sorted before comparison.
            Assert.Equal(new[] { -50.0, 60.0 }, LLines.Cast<IGSPRecord>().Select(r => r.GetAsFloat("TZJE")).OrderBy(v => v));
            // Two booking rows (DJJZMX) are made for the notice's bill, matched through JZDJID.
            Assert.Equal(2, LTZD.BizModel.TableByName("DJJZMX", "").CreateRecordList("JZDJID = " + LTZD.CurrentBill.DJID).Count);
            // Nothing is left unsaved after the selection.
            Assert.False(LTZD.HasDataChanged());
            Done(LTZD);
        }

        [Fact]
        public void RatingTakesTheWorstOfThePartnersEarlierRatings()
        {
            // The rating screen has a 评价汇总 page.
            GEPSFBGYSPJFrame LFrame = Open<GEPSFBGYSPJFrame>("MODULE.GEPSFBGYSPJ");
            Assert.Contains(LFrame.DetailFrames, f => f.Caption == "评价汇总");
            // The first rating is for partner 55 on the earlier date. Its result ZZPDZT starts
            // empty and is set to the failing grade HZDW_PDZT_BHG.
            IGSPRecord LFirst = LFrame.NewBill().GetMasterRecord("~HZDWPJID");
            LFirst.SetAsFloat("PJRQ", new DateTime(2026, 10, 1).ToOADate());
            LFirst.SetAsInteger("HZDWID", 55);
            Assert.True(LFirst.GetIsNull("ZZPDZT"));
            LFirst.SetAsInteger("ZZPDZT", GEPSModelTypes.HZDW_PDZT_BHG);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // A later rating of the same partner starts with ZZPDZT already set to the earlier
            // failing grade, without being set in the test.
            IGSPRecord LSecond = LFrame.NewBill().GetMasterRecord("~HZDWPJID");
            LSecond.SetAsFloat("PJRQ", new DateTime(2026, 11, 1).ToOADate());
            LSecond.SetAsInteger("HZDWID", 55);
            Assert.Equal(GEPSModelTypes.HZDW_PDZT_BHG, LSecond.GetAsInteger("ZZPDZT"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Done(LFrame);
        }

        [Fact]
        public void RatingSummaryShowsTheEarlierRatingsNumberAndDate()
        {
            GEPSFBGYSPJFrame LFrame = Open<GEPSFBGYSPJFrame>("MODULE.GEPSFBGYSPJ");
            IGSPRecord LFirst = LFrame.NewBill().GetMasterRecord("~HZDWPJID");
            LFirst.SetAsFloat("PJRQ", new DateTime(2026, 10, 1).ToOADate());
            LFirst.SetAsInteger("HZDWID", 55);
            // The first rating's bill number is read from its DJ master row before saving, for
            // comparison with the summary page.
            string LNumber = LFrame.CurrentBill.DataRecord.GetMasterRecord("~DJID").GetAsString("DJBH");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            IGSPRecord LSecond = LFrame.NewBill().GetMasterRecord("~HZDWPJID");
            LSecond.SetAsFloat("PJRQ", new DateTime(2026, 11, 1).ToOADate());
            LSecond.SetAsInteger("HZDWID", 55);
            // Single throws unless exactly one page is the summary page.
            GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSGYSPJHZDetailFrame>().Single();
            // Activates the page, which fills its grid for the second, unsaved rating.
            LPage.Active();
            // The two cells read hold the earlier rating's bill number and its date in yyyy-MM-dd
            // form.
            Assert.Equal(LNumber + " 2026-10-01", LPage.ggBillDetail.GetCellText(0, 0) + " " + LPage.ggBillDetail.GetCellText(1, 0));
            // The second rating is only inspected, so it is cancelled.
            LFrame.Cancel();
            Done(LFrame);
        }

        [Fact]
        public void PaymentFollowsTheRequestedAmountWhileTheyMatch()
        {
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            IGSPRecord LBill = LFrame.NewBill();
            // FKJE follows SQJE while the two match: SQJE 1000 gives FKJE 1000.
            LBill.SetAsFloat("SQJE", 1000);
            Assert.Equal(1000, LBill.GetAsFloat("FKJE"));
            // After FKJE is set to 800 the two differ, so raising SQJE to 1500 leaves FKJE at 800.
            LBill.SetAsFloat("FKJE", 800);
            LBill.SetAsFloat("SQJE", 1500);
            Assert.Equal(800, LBill.GetAsFloat("FKJE"));
            LFrame.Cancel();
            Done(LFrame);
        }

        /// <summary>Opens the dialog the request's action AAction shows and returns the rows of its tables ATables (AFirst: the
        /// first row of the first).</summary>
        private static int[] DialogRows(GEPSFKSQDFrame AFrame, string AAction, string ACaption, out IGSPRecord AFirst, params string[] ATables)
        {
            // Both stay null if no form with the caption appears. Callers would then fail on the
            // returned array or on the out record.
            int[] LRows = null;
            IGSPRecord LFirst = null;
            // For the form titled ACaption, records the RecordCount of each named private GSPTable
            // field and the first record of the first table, then closes the form so Execute
            // returns.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Text == ACaption).ToList())
                {
                    LRows = ATables.Select(t => Member<GSPTable>(LForm, t).RecordCount).ToArray();
                    // Indexing record 0 assumes the first table has at least one row, which the
                    // callers' row-count asserts also expect.
                    LFirst = Member<GSPTable>(LForm, ATables[0]).TableIntf[0];
                    LForm.Close();
                }
            };
            Application.Idle += LIdle;
            try
            {
                // Refreshes the screen's actions from the current bill before the private action
                // field is read and executed.
                AFrame.alModule.UpdateActions();
                Member<Braletor.GSP.WinForm.Actions.GSPAction>(AFrame, AAction).Execute();
            }
            finally
            {
                Application.Idle -= LIdle;
            }
            // The out value is assigned only after Execute has returned and the handler is
            // detached.
            AFirst = LFirst;
            return LRows;
        }

        [Fact]
        public void RequestShowsItsContractsSettlementsAndRequestsAndTheFundPlan()
        {
            // A fund plan for the current year and month at organisation 1 with one line: 50000
            // planned for supplier 55 under payment type 1.
            ChangeList LPlan = new ChangeList();
            LPlan.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900203 }, { "DJLX", "ZJSZJH" }, { "BZJGID", 1 } });
            LPlan.Table("ZJ_SZJH").Inserts.Add(new ServerRow { { "SZJHID", 900201 }, { "DJID", 900203 }, { "NF", DateTime.Today.Year }, { "YF", DateTime.Today.Month } });
            LPlan.Table("ZJ_SZJH_FGFZFMX").Inserts.Add(new ServerRow { { "SZJHFGFZFMXID", 900202 }, { "BillID", 900201 }, { "SZJHID", 900201 }, { "GYSID", 55 }, { "ZJZFLXID", 1 }, { "JHJE", 50000.0 } });
            GEPSServiceAgent.Server.Save(LPlan);
            // A labour subcontract of 300000, then a settlement of 200000 on it dated yesterday.
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.LWFBHT");
            IGSPRecord LContract = NewContract(LHT, 300000);
            Done(LHT);
            GEPSYSTJFrame LJS = Open<GEPSYSTJFrame>("MODULE.LWFBJS");
            IGSPRecord LParam = LJS.CreateNewBillParam();
            LParam.SetAsInteger("HTMasterID", LContract.ID);
            LParam.SetAsFloat("TJRQ", DateTime.Today.AddDays(-1).ToOADate());
            LJS.NewYSTJBill(LParam).SetAsFloat("JE", 200000);
            LJS.LogCommand();
            Assert.True(LJS.Save(null));
            Done(LJS);
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            try
            {
                // A request to unit 55 on that contract's HTID, dated today, for 30000. It is
                // saved before the dialogs are opened.
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("SKDWID", 55);
                LBill.SetAsInteger("HTID", LContract.GetAsInteger("HTID"));
                LBill.SetAsFloat("SQRQ", DateTime.Today.ToOADate());
                LBill.SetAsFloat("SQJE", 30000);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), FMessages);
                IGSPRecord LSummary;
                // The settlement-and-payment dialog shows one row each for the contract, its
                // settlement and its request.
                Assert.Equal(new[] { 1, 1, 1 }, DialogRows(LFrame, "acBrowseJSZFMX", "结算支付明细", out LSummary, "tbHTMX", "tbJSMX", "tbZFMX"));
                // The contract row carries contract amount 300000, settled 200000 and requested
                // 30000.
                Assert.Equal("300000 200000 30000", LSummary.GetAsFloat("HTJE") + " " + LSummary.GetAsFloat("JSJE") + " " + LSummary.GetAsFloat("PFJE"));
                IGSPRecord LPlanned;
                Assert.Equal(new[] { 1 }, DialogRows(LFrame, "acCKZJJH", "查看资金计划", out LPlanned, "tblCKZJJH"));
                // The fund-plan dialog shows the plan for unit 55: planned 50000, requested 30000,
                // remaining 50000 - 30000 = 20000.
                Assert.Equal("50000 30000 20000", LPlanned.GetAsFloat("JHJE") + " " + LPlanned.GetAsFloat("PFJE") + " " + LPlanned.GetAsFloat("SYJE"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void ConstructionContractIsOfItsTypeAndKeepsItsAmount()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT");
            IGSPRecord LBill = LFrame.NewBill();
            // A bill from the construction-contract screen gets contract type SR_SGHT_LX_SGHT.
            Assert.Equal(GEPSModelTypes.SR_SGHT_LX_SGHT, LBill.GetAsInteger("LX"));
            LBill.SetAsFloat("JE", 500000);
            // The total HJJE follows the amount JE: 500000.
            Assert.Equal(500000, LBill.GetAsFloat("HJJE"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // After saving, the bill's HT master row has type SGHT and amount HTJE 500000.
            Assert.Equal("SGHT", LBill.GetMasterRecord("~HTID").GetAsString("DJLX"));
            Assert.Equal(500000, LBill.GetMasterRecord("~HTID").GetAsFloat("HTJE"));
            // The screen's detail-info module codes include the request screen MODULE.GCKSQ.
            Assert.Contains("MODULE.GCKSQ", LFrame.DetailInfoModuleCodes);
            Done(LFrame);
        }

        [Fact]
        public void NoticesByCategoryListTheSettlementTypesAndMakeTheMissingNotices()
        {
            // A labour subcontract with one settlement dated yesterday: the only settlement
            // without a notice.
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.LWFBHT");
            IGSPRecord LContract = NewContract(LHT, 40000);
            Done(LHT);
            GEPSYSTJFrame LJS = Open<GEPSYSTJFrame>("MODULE.LWFBJS");
            IGSPRecord LParam = LJS.CreateNewBillParam();
            LParam.SetAsInteger("HTMasterID", LContract.ID);
            LParam.SetAsFloat("TJRQ", DateTime.Today.AddDays(-1).ToOADate());
            LJS.NewYSTJBill(LParam);
            LJS.LogCommand();
            Assert.True(LJS.Save(null));
            Done(LJS);

            // The notices-by-category screen opens on the four settlement-notice modules. The
            // first one, LWFBYJSTZD, is current, and its notice screen is the single frame in the
            // right panel.
            GEPSJSTZDWithLBFrame LFrame = Open<GEPSJSTZDWithLBFrame>("MODULE.JSTZDWithLB");
            try
            {
                Assert.Equal(4, Member<GSPTable>(LFrame, "tblModuleList").RecordCount);
                Assert.Equal("MODULE.LWFBYJSTZD", Member<GEPSDataSource>(LFrame, "dsModuleList").CurrentRecord.GetAsString("ModuleCode"));
                GEPSJSTZDFrame LShown = Assert.Single(Member<SplitContainer>(LFrame, "splitContainer1").Panel2.Controls.OfType<GEPSJSTZDFrame>());
                Assert.Equal("MODULE.LWFBYJSTZD", LShown.Module.ModuleCode);
                // 统一新增: each type's settlements of up to today without a notice get one, once
                Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acAllNew").Execute();
                Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acAllNew").Execute();
            }
            finally
            {
                Done(LFrame);
            }
            // No message box was shown during either run.
            Assert.Equal("", FMessages);
            GEPSJSTZDFrame LTZD = Open<GEPSJSTZDFrame>("MODULE.LWFBJSTZD");
            // Exactly one labour-settlement notice, dated today.
            Assert.Equal(1, LTZD.dsBillList.RowNodes.Count);
            Assert.Equal(DateTime.Today.ToOADate(), LTZD.CurrentBill.DataRecord.GetAsFloat("TZRQ"));
            Done(LTZD);
            LTZD = Open<GEPSJSTZDFrame>("MODULE.ZYFBJSTZD");
            // The specialist subcontract screen got no notice, having no settlement.
            Assert.Equal(0, LTZD.dsBillList.RowNodes.Count);
            Done(LTZD);
        }

        [Fact]
        public void SplitContractIsMadeUnderTheContractWithoutItsParties()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT");
            try
            {
                IGSPRecord LContract = LFrame.NewBill();
                // SGXMID is set before saving, and the split action is expected to be enabled on
                // the saved contract.
                LContract.SetAsInteger("SGXMID", 1);
                LContract.SetAsFloat("JE", 500000);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                Braletor.GSP.WinForm.Actions.GSPAction LNewFLHT = Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acNewFLHT");
                // Enabled is refreshed from the saved contract before it is checked.
                LFrame.alModule.UpdateActions();
                Assert.True(LNewFLHT.Enabled);
                // The split contract becomes the screen's current bill, with a new ID.
                LNewFLHT.Execute();
                IGSPRecord LSplit = LFrame.CurrentBill.DataRecord;
                Assert.NotEqual(LContract.ID, LSplit.ID);
                // The split contract has type SR_SGHT_LX_FLHT and sits under the contract: its PID
                // is the contract's ID, and its HT row's HTPID is the contract's HTID.
                Assert.Equal(GEPSModelTypes.SR_SGHT_LX_FLHT, LSplit.GetAsInteger("LX"));
                Assert.Equal(LContract.ID, LSplit.GetAsInteger("PID"));
                Assert.Equal(LContract.GetAsInteger("HTID"), LSplit.GetMasterRecord("~HTID").GetAsInteger("HTPID"));
                // Party B (YFID) is left empty on the split contract instead of being copied from
                // the contract.
                Assert.True(LSplit.GetMasterRecord("~HTID").GetIsNull("YFID"));
                LSplit.SetAsFloat("JE", 200000);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                Done(LFrame);
            }
            // Reconnects, so the list is read from saved data.
            Restart();
            LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT");
            try
            {
                // The contract and the split are both listed, and the split is found by type
                // together with its own amount of 200000.
                Assert.Equal(2, LFrame.tblBillList.RecordCount);
                Assert.NotNull(LFrame.tblBillList.Locate("LX;JE", new object[] { GEPSModelTypes.SR_SGHT_LX_FLHT, 200000.0 }));
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void ConstructionProjectEnteredOnAContractWithAProjectTakesTheProjectsFields()
        {
            GSPMemModel LModel = new GSPMemModel();
            // Loads the XM table into a fresh memory model and appends a project with floor area
            // JZMJ 1200 and KD "24m", saved outside any screen.
            IGSPTable LXM = GEPSServiceAgent.LoadTable(LModel, "XM", "False", null);
            IGSPRecord LProject = LXM.NewRecord();
            LProject.SetAsFloat("JZMJ", 1200);
            LProject.SetAsString("KD", "24m");
            LXM.Append(LProject);
            GEPSServiceAgent.Save(LModel);
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT");
            try
            {
                // the project as 参考施工合同评审 sets it (SyncSGHTFields), then 施工项目
                IGSPRecord LBill = LFrame.NewBill();
                // The project is set first, then SGXMID 3. The floor area 1200 comes from the
                // project.
                LBill.SetAsInteger("XMID", LProject.ID);
                LBill.SetAsInteger("SGXMID", 3);
                Assert.Equal(1200, LBill.GetAsFloat("JZMJ"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                // The split action is enabled on the saved contract.
                LFrame.alModule.UpdateActions();
                Assert.True(Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acNewFLHT").Enabled);
            }
            finally
            {
                Done(LFrame);
            }
            // After reconnecting, the contract's CKD holds the project's KD value "24m".
            Restart();
            LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT");
            Assert.Equal("24m", LFrame.CurrentBill.DataRecord.GetAsString("CKD"));
            Done(LFrame);
        }

        /// <summary>新增补充协议 on a project's contract: the agreement is for the contract's project (施工项目), so its 预算书 can be added.</summary>
        [Fact]
        public void SupplementaryAgreementIsForItsContractsProject()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                IGSPRecord LContract = NewContract(LFrame, 80000);
                LFrame.alModule.UpdateActions();
                // acNewHTBG makes a supplementary agreement on the saved contract and makes it the
                // current bill.
                LFrame.acNewHTBG.Execute();
                IGSPRecord LAgreement = LFrame.CurrentBill.DataRecord;
                Assert.Equal(GEPSModelTypes.SR_SGHT_LX_BCXY, LAgreement.GetAsInteger("LX"));
                // The agreement has type SR_SGHT_LX_BCXY, SGXMID 3 and XMID 1, and its PID is the
                // contract's ID.
                Assert.Equal(new[] { 3, 1 }, new[] { LAgreement.GetAsInteger("SGXMID"), LAgreement.GetAsInteger("XMID") });
                Assert.Equal(LContract.ID, LAgreement.GetAsInteger("PID"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>下发 of a supplementary agreement waits for its contract's: src's check reads the agreement's contract as SGHTPID.</summary>
        [Fact]
        public void AgreementIsDistributedAfterItsContract()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                IGSPRecord LContract = NewContract(LFrame, 80000);
                LFrame.alModule.UpdateActions();
                LFrame.acNewHTBG.Execute();
                IGSPRecord LAgreement = LFrame.CurrentBill.DataRecord;
                // The agreement is saved before its distribution action is checked.
                Assert.True(LFrame.Save(null));
                // 下发 stays disabled for the agreement while its contract has not been distributed.
                LFrame.acDistribute.Update();
                Assert.False(LFrame.acDistribute.Enabled);
                // Moving to the contract and running 下发 there distributes the contract.
                LFrame.dsBillList.CurrentRecord = LContract;
                LFrame.acDistribute.Update();
                LFrame.acDistribute.Execute();
                // Back on the agreement, 下发 is now enabled.
                LFrame.dsBillList.CurrentRecord = LAgreement;
                LFrame.acDistribute.Update();
                Assert.True(LFrame.acDistribute.Enabled);
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>施工合同: the module state's 上报 (IsReport) follows the contract moved to, not the one left.</summary>
        [Fact]
        public void ReportStateFollowsTheContractMovedTo()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            // Two saved contracts. The first one's DJID receives a report-flow track row; the
            // second keeps only its ID for lookup.
            int LReported = NewContract(LFrame, 80000).GetAsInteger("DJID");
            int LOther = NewContract(LFrame, 90000).ID;
            Done(LFrame);
            ChangeList LTrack = new ChangeList();
            // The track row marks the first contract's DJID with receiving organisation 3, the
            // organisation the screen is opened for.
            LTrack.Table("ReportFlowTrack").Inserts.Add(new ServerRow { { "ReportFlowTrackID", 900007 }, { "DataID", LReported }, { "JSJGID", 3 } });
            GEPSServiceAgent.Server.Save(LTrack);
            LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                // The first contract is found by DJID and the second by ID. IsReport is true for
                // the first and false after moving to the second.
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.Locate("DJID", LReported);
                Assert.Equal(true, LFrame.GetModuleStateValue("IsReport"));
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LOther);
                Assert.Equal(false, LFrame.GetModuleStateValue("IsReport"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>下发 of a contract is done once: its 下发 is off then and 取消下发 on; the bill keeps the day it was issued
        /// (DJ.XFRQ, which src's 下发 checks read), after a restart, until 取消下发 clears it.</summary>
        [Fact]
        public void IssuedContractKeepsItsDateAndIsNotIssuedAgain()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            int LID = NewContract(LFrame, 80000).ID;
            // Update refreshes Enabled; after Execute, 下发 is disabled for the same contract.
            LFrame.acDistribute.Update();
            LFrame.acDistribute.Execute();
            LFrame.acDistribute.Update();
            Assert.False(LFrame.acDistribute.Enabled);
            Done(LFrame);
            // Reconnects, so the issue date is read from saved data.
            Restart();
            LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                // The contract is located again by ID, and its system bill row (XTDJRecord) holds
                // the issue date XFRQ.
                LFrame.LocateBillRecord(LFrame.tblBillList.TableIntf.FindByID(LID));
                IGSPRecord LDJ = LFrame.CurrentBill.XTDJRecord;
                // Only the date part is compared, so the time of day at issue does not matter.
                Assert.Equal(DateTime.Today, DateTime.FromOADate(LDJ.GetAsFloat("XFRQ")).Date);
                LFrame.acCancelDistribute.Update();
                // 取消下发 clears XFRQ, and 下发 is enabled again afterwards.
                LFrame.acCancelDistribute.Execute();
                Assert.True(LDJ.GetIsNull("XFRQ"));
                LFrame.acDistribute.Update();
                Assert.True(LFrame.acDistribute.Enabled);
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>新增中标预算 on an agreement, not the list's first bill: the refresh after it (Rebuild) shows the agreement still.</summary>
        [Fact]
        public void BudgetAddedOnAnAgreementKeepsTheAgreementShown()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                NewContract(LFrame, 80000);
                LFrame.alModule.UpdateActions();
                LFrame.acNewHTBG.Execute();
                // The agreement made by acNewHTBG is current, and it is not the first bill in the
                // list.
                int LAgreement = LFrame.CurrentBill.ID;
                // The budget page is found by class name and cast. The cast throws if the page is
                // of another class.
                GEPSSGHTYSSLBDetailFrame LPage = (GEPSSGHTYSSLBDetailFrame)LFrame.DetailFrameOfClass("GEPSSGHTYSSLBDetailFrame");
                LPage.Active();
                // Adds a budget. The screen still shows the agreement afterwards, and the page
                // lists one budget row.
                LPage.acAddYS.Execute();
                Assert.Equal(LAgreement, LFrame.CurrentBill.ID);
                Assert.Equal(1, LPage.vwBillDetail.RecordCount);
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>参考施工合同评审: the picked review's project and building data (建筑面积, 层数 ...) go to the contract.</summary>
        [Fact]
        public void ContractTakesTheReferencedReviewsBuildingData()
        {
            ChangeList LReview = new ChangeList();
            // A contract review 900001 for project 1 with floor area 8000 and storey count CS
            // "12", seeded on the server.
            LReview.Table("GEPSSGHTPS").Inserts.Add(new ServerRow { { "GEPSSGHTPSID", 900001 }, { "XMID", 1 }, { "JZMJ", 8000.0 }, { "CS", "12" } });
            GEPSServiceAgent.Server.Save(LReview);
            // Answers the review picker: moves the first listed review into the selection through
            // MoveInRecord, then confirms with Ok.
            EventHandler LShown = (s, e) =>
            {
                GSP.WinForm.GSPView LReviews = ((Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame).PopupSelectDetailFrame.DataView;
                IGSPRecord LPicked = null;
                ((GEPSMultiSelectDetailFrame)((Business.GEPSSelectPopupFrame)((GEPSEditor)s).Frame).PopupSelectDetailFrame).MoveInRecord(LReviews[0], ref LPicked);
                ((GEPSEditor)s).Ok();
            };
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            GEPSEditor.FormShown += LShown;
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                // acRefSGHTPS opens the picker, which the FormShown handler answers during this
                // call.
                Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acRefSGHTPS").Execute();
                // The bill takes the review's ID as SGHTPSID, along with its project, floor area
                // and storey count, compared as strings.
                Assert.Equal("900001 1 8000 12", string.Join(" ", new[] { "SGHTPSID", "XMID", "JZMJ", "CS" }.Select(f => LBill.GetAsString(f))));
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                Done(LFrame);
            }
        }

        /// <summary>施工合同评审: a new review's picked project brings its building data (建筑面积, 层数).</summary>
        [Fact]
        public void ReviewTakesThePickedProjectsBuildingData()
        {
            ChangeList LProject = new ChangeList();
            // A project 900002 at organisation 3 with floor area 1500 and storey count "20".
            LProject.Table("XM").Inserts.Add(new ServerRow { { "XMID", 900002 }, { "OrgID", 3 }, { "XMMC", "P2" }, { "JZMJ", 1500.0 }, { "CS", "20" } });
            GEPSServiceAgent.Server.Save(LProject);
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GEPSSGHTPS", 3);
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                // Setting the review's project fills JZMJ and CS from it.
                LBill.SetAsInteger("XMID", 900002);
                Assert.Equal("1500 20", LBill.GetAsString("JZMJ") + " " + LBill.GetAsString("CS"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>施工合同's 详细信息 (GEPSHTDetailInfoForm, the contract as CurHTID): its 合同评价 tab lists the current
        /// contract's evaluations, not another contract's.</summary>
        [Fact]
        public void ContractDetailInfoListsThatContractsEvaluations()
        {
            GEPSSGHTFrame LHT = Open<GEPSSGHTFrame>("MODULE.SGHT");
            // Two construction contracts (amounts 1000 and 2000). Their bill IDs and their HTIDs
            // are kept in the same order.
            int[] LContracts = new[] { 1000.0, 2000.0 }.Select(j => NewContract(LHT, j).ID).ToArray();
            int[] LHTIDs = LContracts.Select(id => LHT.tblBillList.TableIntf.FindByID(id).GetAsInteger("HTID")).ToArray();
            Done(LHT);
            GEPSBillFrame LPJ = Open<GEPSBillFrame>("MODULE.HTPJ");
            // One contract evaluation per contract, each saved through the evaluation screen.
            foreach (int LHTID in LHTIDs)
            {
                LPJ.NewBill().SetAsInteger("HTID", LHTID);
                LPJ.LogCommand();
                Assert.True(LPJ.Save(null));
            }
            Done(LPJ);
            string LListed = null;
            // Answers the detail-info form: switches its tab control pcMain to the page at index
            // 1, reads the HTID of each bill its single bill frame lists, and closes the form.
            EventHandler LIdle = (s, e) =>
            {
                foreach (GEPSHTDetailInfoForm LForm in Application.OpenForms.OfType<GEPSHTDetailInfoForm>().ToList())
                {
                    GEPSTabControl LTabs = Member<GEPSTabControl>(LForm, "pcMain");
                    LTabs.SelectedTabPageIndex = 1;
                    GEPSBillFrame LFrame = LTabs.SelectedTabPage.Controls.OfType<GEPSBillFrame>().Single();
                    LListed = string.Join(";", LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf.GetAsInteger("HTID")));
                    LForm.Close();
                }
            };
            LHT = Open<GEPSSGHTFrame>("MODULE.SGHT");
            Application.Idle += LIdle;
            try
            {
                // The first contract is made current, so the detail-info form opens for it.
                LHT.dsBillList.CurrentRecord = LHT.tblBillList.TableIntf.FindByID(LContracts[0]);
                LHT.acViewDetail.Execute();
                // Only the first contract's HTID may be listed. The second contract's evaluation
                // must not appear.
                Assert.Equal(LHTIDs[0].ToString(), LListed);
                // what the dialog's last changes left for the next idle runs now, while the contract screen is open
                typeof(GSPDataEvents).GetMethod("RunPending", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // Detached before the contract screen closes, so no later form is answered.
                Application.Idle -= LIdle;
                Done(LHT);
            }
        }

        /// <summary>合同范本 导入附件 over a template that has a file, overwriting confirmed: the old file goes, so after Save
        /// the server keeps only the new one.</summary>
        [Fact]
        public void TemplateImportOverItsFileRemovesTheOldFile()
        {
            ChangeList LTemplate = new ChangeList();
            // A template 900003 in category 91 at organisation 1 whose file is FileInfo 900004,
            // named T1.txt.
            LTemplate.Table("ZY_HTFB").Inserts.Add(new ServerRow { { "HTFBID", 900003 }, { "HTFLID", 91 }, { "BZJGID", 1 }, { "MC", "T1" }, { "FileID", 900004 } });
            LTemplate.Table("FileInfo").Inserts.Add(new ServerRow { { "FileID", 900004 }, { "MC", "T1.txt" } });
            GEPSServiceAgent.Server.Save(LTemplate);
            // The replacement file is written under FData, so Dispose removes it.
            string LFile = Path.Combine(FData, "T2.txt");
            File.WriteAllText(LFile, "T2");
            // From here on every message box is answered Yes, which confirms the overwrite. Texts
            // are no longer collected in FMessages.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            GEPSHTFBFrame LFrame = Open<GEPSHTFBFrame>("MODULE.HTFB");
            try
            {
                // Makes the seeded template current, so the import replaces its file.
                Member<GSPDBDataSource>(LFrame, "dsHTFB").CurrentRecord = LFrame.BizModel.TableByName("ZY_HTFB", "").FindByID(900003);
                // The file dialog that acImportFJ shows is answered with T2.txt by WithFileDialog.
                WithFileDialog(LFile, () => Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acImportFJ").Execute());
                Assert.True(LFrame.Save(null));
                // After saving, FileInfo holds a single row for T2.txt; T1.txt's row is gone.
                Assert.Equal(new[] { "T2.txt" }, GEPSServiceAgent.Server.LoadTable("FileInfo").Rows.Select(r => (string)r.Get("MC")));
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>A contract's 附件 增加 offers 从范本新增 with the templates (合同范本) of the contract's category; run as
        /// the action, 从范本新增 opens that list, and the template picked there becomes an attachment.</summary>
        [Fact]
        public void ContractAttachmentsOfferTheCategorysTemplates()
        {
            ChangeList LTemplate = new ChangeList();
            // A template T1 in category 91 whose file is FileInfo 900004. The file's content is
            // written at Files/900004 under FData.
            LTemplate.Table("ZY_HTFB").Inserts.Add(new ServerRow { { "HTFBID", 900003 }, { "HTFLID", 91 }, { "MC", "T1" }, { "FileID", 900004 } });
            LTemplate.Table("FileInfo").Inserts.Add(new ServerRow { { "FileID", 900004 }, { "MC", "T1.txt" } });
            GEPSServiceAgent.Server.Save(LTemplate);
            Directory.CreateDirectory(Path.Combine(FData, "Files"));
            File.WriteAllText(Path.Combine(FData, "Files", "900004"), "T1");
            // A material purchase contract at organisation 3, saved and then given category 91 on
            // its HT row.
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT", 3);
            try
            {
                NewContract(LFrame, 10).GetMasterRecord("~HTID").SetAsInteger("HTFLID", 91);
                // FJDetailFrame is the contract's attachment page. acAddByFB is its 从范本新增 action
                // and is enabled here.
                var LPage = (GEPSHTFJDetailFrame)LFrame.FJDetailFrame;
                var LAdd = Member<Braletor.GSP.WinForm.Actions.GSPAction>(LPage, "acAddByFB");
                LAdd.Update();
                Assert.True(LAdd.Enabled);
                // Invokes the private OnAddEmptyPopup with no arguments. Afterwards the menu
                // c1CommandAddByFB lists exactly the category's template T1.
                typeof(GEPSHTFJDetailFrame).GetMethod("OnAddEmptyPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(LPage, null);
                var LMenu = Member<C1.Win.C1Command.C1CommandMenu>(LPage, "c1CommandAddByFB");
                Assert.Equal("T1", string.Join(";", LMenu.CommandLinks.Cast<C1.Win.C1Command.C1CommandLink>().Select(l => l.Text)));
                // Running the action shows the menu's strip, read from the menu's private FStrip
                // field.
                LAdd.Execute();
                var LStrip = (ContextMenuStrip)typeof(C1.Win.C1Command.C1CommandMenu).GetField("FStrip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LMenu);
                Assert.True(LStrip.Visible);
                // Clicking T1 adds an attachment row. Its HTFBID is the template's ID, 900003.
                LStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "T1").PerformClick();
                LStrip.Close();
                Assert.Equal(900003, LPage.TblBillDetail.TableIntf.GetRecords(0).GetAsInteger("HTFBID"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>合同水印: a category's 启用水印 goes to the categories under it.</summary>
        [Fact]
        public void WatermarkEnabledGoesToTheSubcategories()
        {
            ChangeList LCategory = new ChangeList();
            // Two levels under category 91: 900005 directly, and 900006 under 900005.
            LCategory.Table("ZY_HTFL").Inserts.Add(new ServerRow { { "HTFLID", 900005 }, { "HTFLPID", 91 }, { "MC", "Steel" } });
            LCategory.Table("ZY_HTFL").Inserts.Add(new ServerRow { { "HTFLID", 900006 }, { "HTFLPID", 900005 }, { "MC", "Rebar" } });
            GEPSServiceAgent.Server.Save(LCategory);
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.HTSY");
            try
            {
                IGSPTable LTable = LFrame.BizModel.TableByName("ZY_HTFL", "");
                // Category 91 is made current before its watermark flag is set, and 900005 under
                // it is then also enabled.
                Member<GSPDBDataSource>(LFrame, "dsHTSY").CurrentRecord = LTable.FindByID(91);
                LTable.FindByID(91).SetAsBoolean("WatermarkEnabled", true);
                Assert.True(LTable.FindByID(900005).GetAsBoolean("WatermarkEnabled"));
                // Cleared on a category other than the current one (91): that one's subcategories follow it.
                LTable.FindByID(900005).SetAsBoolean("WatermarkEnabled", false);
                Assert.Equal("False False", LTable.FindByID(900005).GetAsBoolean("WatermarkEnabled") + " " + LTable.FindByID(900006).GetAsBoolean("WatermarkEnabled"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>合同水印's picture toolbar: 自适应大小 shows as a radio button of its own on the strip, nothing of the strip over it.</summary>
        [Fact]
        public void WatermarkSizeChoiceShowsOnlyItself()
        {
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.HTSY");
            try
            {
                System.Windows.Forms.RadioButton LRadio = Member<System.Windows.Forms.RadioButton>(LFrame, "rbAdaptiveSize");
                // A standalone radio button with the same text, font, size and enabled state, and
                // the strip's background colour. It is drawn the same way for comparison.
                System.Windows.Forms.RadioButton LAlone = new System.Windows.Forms.RadioButton { Text = LRadio.Text, Font = LRadio.Font, Size = LRadio.Size,
                    BackColor = LRadio.Parent.BackColor, UseVisualStyleBackColor = false, Enabled = LRadio.Enabled };
                // Draws a control into a bitmap of its own size and lists the ARGB value of every
                // pixel, row by row. Index i maps to x = i % Width and y = i / Width; for a width
                // of 10, i = 23 is pixel (3, 2).
                Func<System.Windows.Forms.Control, string> LPixels = c =>
                {
                    using (System.Drawing.Bitmap LBmp = new System.Drawing.Bitmap(c.Width, c.Height))
                    {
                        c.DrawToBitmap(LBmp, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
                        return string.Join(",", Enumerable.Range(0, c.Width * c.Height).Select(i => LBmp.GetPixel(i % c.Width, i / c.Width).ToArgb()));
                    }
                };
                // Equal pixel lists mean that nothing from the strip is drawn over the radio
                // button.
                Assert.True(LPixels(LAlone) == LPixels(LRadio));
                LAlone.Dispose();
            }
            finally
            {
                Done(LFrame);
            }
        }

        /// <summary>施工合同 has the contracts' 附件 page (src's GEPSHTFJDetailFrame, its template adding hidden for SGHT).</summary>
        [Fact]
        public void ConstructionContractHasTheContractAttachmentsPage()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                // acAddByFB's VisibleExpr is the string "false" on the construction contract
                // screen. The cast throws if the attachment page is of another class.
                Assert.Equal("false", Member<Braletor.GSP.WinForm.Actions.GSPAction>((GEPSHTFJDetailFrame)LFrame.FJDetailFrame, "acAddByFB").VisibleExpr);
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void ProjectContractsPartyBIsTheProjectDepartmentsUnit()
        {
            GEPSSGHTFrame LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            // The contract is saved, and the screen is reconnected and reopened before party B is
            // read.
            int LID = NewContract(LFrame, 80000).ID;
            Done(LFrame);
            Restart();
            LFrame = Open<GEPSSGHTFrame>("MODULE.SGHT", 3);
            try
            {
                // Two lookups: the SR_SGHT row by the bill's ID gives its HTID, which locates the
                // HT row. That row's party B (YFID) master record holds the unit's name MC.
                IGSPRecord LContract = LFrame.BizModel.TableByName("HT", "").Locate("HTID", LFrame.BizModel.TableByName("SR_SGHT", "").FindByID(LID).GetAsInteger("HTID"));
                // Party B is the unit of the project department, with the name given here.
                Assert.Equal("示范项目部", LContract.GetMasterRecord("~YFID").GetAsString("MC"));
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void RequestOnAnOtherExpenseContractShowsTheContractsPaymentPlan()
        {
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.HT");
            IGSPRecord LContract = NewContract(LHT, 5000);
            Done(LHT);
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            try
            {
                // A request on an other-expense contract (MODULE.HT) of 5000.
                LFrame.NewBill().SetAsInteger("HTID", LContract.GetAsInteger("HTID"));
                LFrame.alModule.UpdateActions();
                // acViewHTZFTK opens a form titled 其他支出合同. Single throws unless exactly one such
                // form is open.
                Member<Braletor.GSP.WinForm.Actions.GSPAction>(LFrame, "acViewHTZFTK").Execute();
                Form LForm = Application.OpenForms.Cast<Form>().Single(f => f.Text == "其他支出合同");
                GEPSHTFrame LShown = LForm.Controls.OfType<GEPSHTFrame>().Single();
                // The form's contract screen shows the request's contract. The form is then closed
                // and the request cancelled.
                Assert.Equal(LContract.ID, LShown.CurrentBill.DataRecord.ID);
                LForm.Close();
                LFrame.Cancel();
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void ConcreteSupplyContractIsOfItsType()
        {
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.SHGYHT");
            NewContract(LFrame, 30000);
            Done(LFrame);
            // Reconnects before the contract's type is read back from its HT row.
            Restart();
            LFrame = Open<GEPSHTFrame>("MODULE.SHGYHT");
            Assert.Equal("SHGYHT", LFrame.CurrentBill.DataRecord.GetMasterRecord("~HTID").GetAsString("DJLX"));
            Done(LFrame);
        }

        /// <summary>A material purchase contract's 材料明细 (CL_CGHT_MX): a line's amount is its quantity times price, and the
        /// lines are kept with the contract.</summary>
        [Fact]
        public void PurchaseContractKeepsItsMaterialLines()
        {
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT");
            // The purchase contract's material page 材料明细, cast to the material detail frame.
            var LPage = (Braletor.GEPS.Business.Modules.CL.GEPSBillCLDetailFrame)LFrame.DetailFrameOfPage("材料明细");
            LFrame.NewBill().SetAsFloat("JE", 320000);
            LPage.Active();
            // Adds a line for material 21: 80 at 4000, which gives JE = 80 × 4000 = 320000.
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            LPage.dsBillDetail.CurrentRecord.SetAsFloat("SL", 80);
            LPage.dsBillDetail.CurrentRecord.SetAsFloat("DJ", 4000);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Done(LFrame);
            Restart();
            LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT");
            // After reconnecting, the first line reads back with its material's name (through
            // ~CLID.MC) and amount 320000.
            IGSPRecord LLine = LFrame.BizModel.TableByName("CL_CGHT_MX").GetRecords(0);
            Assert.Equal("螺纹钢 320000", LLine.EvalExpr("~CLID.MC").AsString + " " + LLine.GetAsFloat("JE"));
            Done(LFrame);
        }

        [Fact]
        public void RequestOnAMaterialPurchaseContractDefaultsToMaterialCosts()
        {
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.CLCGHT");
            IGSPRecord LContract = NewContract(LHT, 120000);
            Done(LHT);
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                // The payment type ZJZFLXID is cleared, and the request type LX is empty before a
                // contract is chosen.
                LBill.SetIsNull("ZJZFLXID", true);
                Assert.True(LBill.GetIsNull("LX"));
                // Choosing a material purchase contract sets both ZJZFLXID and LX to 1.
                LBill.SetAsInteger("HTID", LContract.GetAsInteger("HTID"));
                Assert.Equal("1 1", LBill.GetAsInteger("ZJZFLXID") + " " + LBill.GetAsInteger("LX"));
                LFrame.Cancel();
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void ContractBillInfoShowsTheContractsNameAndParty()
        {
            // The same bill-info checks for the construction contract and the labour subcontract.
            // Only the party row's title differs: 乙方 for SGHT and 分包单位 for LWFBHT.
            foreach (string LCode in new[] { "MODULE.SGHT", "MODULE.LWFBHT" })
            {
                GEPSHTFrame LFrame = Open<GEPSHTFrame>(LCode);
                try
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    LBill.GetMasterRecord("~HTID").SetAsString("MC", "一号楼");
                    LBill.GetMasterRecord("~HTID").SetAsInteger("YFID", 55);
                    LBill.SetAsFloat("JE", 1000);
                    // Rebinds the bill-info grid, so it shows the values just set on the unsaved
                    // bill.
                    LFrame.grgBillInfo.ReBind(true, true);
                    // Finds the row whose cell in column 0 equals the title and returns its cell
                    // in column 1. Single throws if the title is missing or repeated.
                    Func<string, string> LText = ATitle => Enumerable.Range(0, LFrame.grgBillInfo.RowCount)
                        .Where(r => LFrame.grgBillInfo.GetCellText(0, r) == ATitle).Select(r => LFrame.grgBillInfo.GetCellText(1, r)).Single();
                    Assert.Equal("一号楼", LText("合同名称"));
                    Assert.Equal("丙劳务公司", LText(LCode == "MODULE.SGHT" ? "乙方" : "分包单位"));
                    // The amount 1000 is shown without decimals.
                    Assert.Equal("1000", LText("合同金额"));
                    LFrame.Cancel();
                }
                finally
                {
                    Done(LFrame);
                }
            }
        }

        [Fact]
        public void LabourSubcontractListsTheLabourSubcontractors()
        {
            // LWFBHT at the project: its 分包单位 (bill info row 2) offers the labour subcontractor 丙劳务公司 only (HZDW.LX 3),
            // not the material suppliers or the organisations' own units.
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.LWFBHT", 3);
            try
            {
                LFrame.NewBill();
                // Keys offered in the bill-info grid's drop-down at (1, 2).
                Assert.Equal(new[] { "丙劳务公司" }, LFrame.grgBillInfo.GetDropDownItems(1, 2).Select(i => i.Key));
                LFrame.Cancel();
            }
            finally
            {
                Done(LFrame);
            }
        }

        [Fact]
        public void SpecialistSubcontractListsTheSpecialistSubcontractors()
        {
            // ZYFBHT's 分包单位 offers the specialist subcontractors (HZDW.LX 4) only, as LWFBHT's the labour ones.
            ChangeList LData = new ChangeList();
            // A specialist subcontractor (HZDW.LX 4) at organisation 3, seeded because the
            // specialist screen is expected to list only it.
            LData.Table("HZDW").Inserts.Add(new ServerRow { { "HZDWID", 900501 }, { "BM", "Z001" }, { "MC", "丁专业公司" }, { "LX", 4 }, { "BZJGID", 3 } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.ZYFBHT", 3);
            LFrame.NewBill();
            Assert.Equal(new[] { "丁专业公司" }, LFrame.grgBillInfo.GetDropDownItems(1, 2).Select(i => i.Key));
            LFrame.Cancel();
            Done(LFrame);
        }

        [Fact]
        public void MachineContractsListTheMachineSuppliers()
        {
            // JXZLHT's and JXGZHT's 乙方 offer the machine suppliers (HZDW.LX 2) only, not the material suppliers or own units.
            ChangeList LData = new ChangeList();
            // A machine supplier (HZDW.LX 2) at organisation 3. Both machine contract screens read
            // the drop-down at (1, 1), not (1, 2).
            LData.Table("HZDW").Inserts.Add(new ServerRow { { "HZDWID", 900502 }, { "BM", "J001" }, { "MC", "戊机械公司" }, { "LX", 2 }, { "BZJGID", 3 } });
            GEPSServiceAgent.Server.Save(LData);
            foreach (string LCode in new[] { "MODULE.JXZLHT", "MODULE.JXGZHT" })
            {
                GEPSHTFrame LFrame = Open<GEPSHTFrame>(LCode, 3);
                LFrame.NewBill();
                Assert.Equal(new[] { "戊机械公司" }, LFrame.grgBillInfo.GetDropDownItems(1, 1).Select(i => i.Key));
                LFrame.Cancel();
                Done(LFrame);
            }
        }

        [Fact]
        public void PurchaseContractListsTheMaterialSuppliers()
        {
            // CLCGHT's 乙方 offers the material suppliers (HZDW.LX 1), not the subcontractors or the organisations' own units.
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT", 3);
            LFrame.NewBill();
            // The two material suppliers listed for the purchase contract, in this order.
            Assert.Equal(new[] { "甲钢铁贸易公司", "乙建材公司" }, LFrame.grgBillInfo.GetDropDownItems(1, 2).Select(i => i.Key));
            LFrame.Cancel();
            Done(LFrame);
        }

        [Fact]
        public void SpecialistSlipListsTheSpecialistSubcontracts()
        {
            // ZYFBJFD's 分包合同 offers the specialist subcontracts only, not the labour ones.
            foreach (string LModule in new[] { "MODULE.LWFBHT", "MODULE.ZYFBHT" })
            {
                GEPSHTFrame LHT = Open<GEPSHTFrame>(LModule);
                // Substring(7) removes "MODULE." (7 characters), so the contracts are named LWFBHT
                // and ZYFBHT.
                LHT.NewBill().GetMasterRecord("~HTID").SetAsString("MC", LModule.Substring(7));
                LHT.LogCommand();
                Assert.True(LHT.Save(null));
                Done(LHT);
            }
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZYFBJFD");
            LFrame.NewBill();
            // The specialist slip offers only the contract named ZYFBHT.
            Assert.Equal(new[] { "ZYFBHT" }, LFrame.grgBillInfo.GetDropDownItems(1, 2).Select(i => i.Key));
            LFrame.Cancel();
            Done(LFrame);
        }

        [Fact]
        public void PriceGuideVersionKeepsACopyOfTheSelectedEntries()
        {
            GEPSFBJGZDFrame LFrame = Open<GEPSFBJGZDFrame>("MODULE.FBJGZD");
            bool LCanSave = false;
            double LDate = 0;
            // 版本管理 (edtrSelectFBJGRecords): a version of the selected entries (Type 1) named V1
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSJGZD_VersionManagerFrame LPage = (GEPSJGZD_VersionManagerFrame)LEditor.Frame;
                GEPSDataSource LOptions = Member<GEPSDataSource>(LPage, "dsOptions");
                LOptions.SetAsString("MC", "V1");
                Application.DoEvents();
                GSPDBRadioGroup LType = Member<GSPDBRadioGroup>(LPage, "rgType");
                // BZ receives the choice texts joined by ";". The read-back asserts that they are
                // 全部条目 and 选定的条目.
                LOptions.SetAsString("BZ", string.Join(";", LType.Items.Cast<RadioGroupItem>().Select(i => i.Text)));
                // Item 1 is 选定的条目, so the version copies the selected entries.
                LType.Items[1].Checked = true;
                LDate = LOptions.GetAsFloat("RQ");
                LPage.LogCommand();
                LPage.alModule.UpdateActions();
                LCanSave = LPage.acSave.Enabled;
                LPage.acSave.Execute();
                LEditor.Cancel();
            };
            GEPSEditor.FormShown += LShown;
            int LEntry;
            try
            {
                // acNew adds an entry. The first of GetFBJGRecords is kept and saved before the
                // version is made.
                Member<Braletor.GSP.WinForm.Actions.GSPInsertAction>(LFrame, "acNew").Execute();
                LEntry = LFrame.GetFBJGRecords()[0].ID;
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                // Calls the version-manager handler directly. The editor it shows is handled by
                // the FormShown handler during this call.
                LFrame.acVersionManagerExecute(null, EventArgs.Empty);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                Done(LFrame);
            }
            Assert.True(LCanSave);
            Assert.Equal("", FMessages);
            // The versions model is read after the guide screen has closed.
            using (GEPSSubModel LVersions = new GEPSSubModel { PersistentValue = "EDITOR.FBJGZD.Versions" })
            {
                LVersions.Active();
                // Exactly one version exists, named V1, with the choice texts in BZ, and the date
                // RQ was today.
                IGSPRecord LVersion = LVersions.TableByName("FB_JGZDBB").CreateRecordList("").Cast<IGSPRecord>().Single();
                Assert.Equal("V1", LVersion.GetAsString("MC"));
                Assert.Equal("全部条目;选定的条目", LVersion.GetAsString("BZ"));
                Assert.Equal(DateTime.Today.ToOADate(), LDate);
                // The version's copy of the entry sits in FB_JGZD under the version's ID, with an
                // ID of its own.
                IGSPRecord LCopy = LVersions.TableByName("FB_JGZD").CreateRecordList("FBJGZDBBID = " + LVersion.ID).Cast<IGSPRecord>().Single();
                Assert.NotEqual(LEntry, LCopy.ID);
                // FBJGList records the original entry's ID for the version.
                Assert.Equal(LEntry, LVersions.TableByName("FBJGList").CreateRecordList("").Cast<IGSPRecord>().Single().GetAsInteger("FBJGID"));
            }
            LFrame = Open<GEPSFBJGZDFrame>("MODULE.FBJGZD");
            try
            {
                // The guide screen still lists one entry, the original, so the copy is not among
                // its entries.
                Assert.Equal(LEntry, Member<GSPTable>(LFrame, "tblJGZD").TableIntf.CreateRecordList("").Cast<IGSPRecord>().Single().ID);
            }
            finally
            {
                Done(LFrame);
            }
        }
    }
}
