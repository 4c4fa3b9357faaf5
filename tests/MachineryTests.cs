/*
 * Runs the machinery modules end to end, one xUnit test at a time. Each test opens module frames
 * through GEPSModuleUtils.OpenModule against a LocalServer rooted in a per-test temporary copy of
 * the Config folder, then drives bills, detail pages and actions the way a user would and saves.
 * Most tests then call Restart and check what is read back. PutOnLedger builds the common setup: a
 * machine taken from an acceptance bill, through an entry bill, onto the ledger. Pickers opened by
 * actions are answered by handlers on the static GEPSEditor.FormShown event, chiefly
 * PickLedgerRow, steered by FPickZCBH and FPickJXID and counting into FOffered; Dispose removes
 * those handlers and the static hooks.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System;
using Braletor.GEPS.Business.Modules.JSZCTZ;
using Braletor.GEPS.Business.Modules.JXACJS;
using Braletor.GEPS.Business.Modules.JXAZJCB;
using Braletor.GEPS.Business.Modules.JXDXSQ;
using Braletor.GEPS.Business.Modules.JXJCD;
using Braletor.GEPS.Business.Modules.JXRTJB;
using Braletor.GEPS.Business.Modules.JXSGBG;
using Braletor.GEPS.Business.Modules.JXSZD;
using Braletor.GEPS.Business.Modules.JXYSD;
using Braletor.GEPS.Business.Modules.JXZLJSD;
using Braletor.GEPS.Business.Modules.JXZLYTD;
using Braletor.GEPS.Business.Modules.JXZXJC;
using Braletor.GEPS.Business.Modules.JXZYCBKMGJ;
using Braletor.GEPS.Business.Modules.MechanicalEquipmentInspection;
using Braletor.GEPS.Business.Modules.XTCSSZ;
using Braletor.GEPS.Business.Modules.ZD;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Machinery: machines accepted (JXYSD), entered (JXSZD) and put on the ledger (JX_TZ), which the ledger
    /// screen and the machine pickers offer; the settlement and inspection pages.</summary>
    [Collection("Server")]
    public class MachineryTests : IDisposable
    {
        /// <summary>
        /// A new folder under the system temp path for each test instance, since xUnit builds one
        /// instance per test. The Guid in "N" format (32 hex digits, no dashes) keeps repeated or
        /// concurrent runs from sharing a Config or Data folder.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-machinery-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before every test. It copies the Config tree shipped beside the test binaries into
        /// FRoot, so each test starts from the same seeded configuration and writes data only under
        /// its own root.
        /// </summary>
        public MachineryTests()
        {
            // BaseDirectory is the folder the test assembly runs from. The copy must finish before
            // Restart, because the server is opened on FRoot's Config folder.
            CopyDir(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), Path.Combine(FRoot, "Config"));
            Restart();
        }

        /// <summary>
        /// Copies a folder recursively: first the files of ASource, then each subfolder into a
        /// same-named subfolder of ATarget. File.Copy without the overwrite flag throws if a target
        /// file exists, which cannot happen under a freshly named FRoot.
        /// </summary>
        private static void CopyDir(string ASource, string ATarget)
        {
            // CreateDirectory is a no-op on an existing folder, so each recursion level can create
            // its own target before filling it.
            Directory.CreateDirectory(ATarget);
            foreach (string LFile in Directory.GetFiles(ASource))
                File.Copy(LFile, Path.Combine(ATarget, Path.GetFileName(LFile)));
            // Recursion follows the real folder depth; empty subfolders are recreated too, because
            // the call always creates ATarget first.
            foreach (string LDir in Directory.GetDirectories(ASource))
                CopyDir(LDir, Path.Combine(ATarget, Path.GetFileName(LDir)));
        }

        /// <summary>
        /// Runs after every test. The FormShown handlers and the MsgBox and file hooks are static,
        /// so without this they would still answer pickers, messages and file prompts in the next
        /// test of the collection.
        /// </summary>
        public void Dispose()
        {
            // Both handler kinds are removed whether or not this test added them. FPicker holds
            // only the last ad hoc handler a test installed.
            GEPSEditor.FormShown -= PickLedgerRow;
            GEPSEditor.FormShown -= FPicker;
            // Clears the path that the Excel export and import tests return, so later tests do not
            // read or write those files.
            ExcelOpUtils.FileHook = null;
            // Disconnecting comes before deleting FRoot, because the server was opened on its
            // Config and Data folders.
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            // Recursive delete of the whole per-test tree, saved data included.
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// Connects a new LocalServer over FRoot's Config and Data folders and signs in again.
        /// Tests call it after saving, so frames opened afterwards must load from storage what
        /// earlier frames wrote. Tests also call it after changing organisation options straight
        /// through the server, so frames open with those options.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>
        /// Opens a module by code for an organisation (org 3 by default, org 2 for the branch, org
        /// 1 for the group dictionaries in these tests). The result is cast first to Control, then
        /// to the frame type the caller names, so a wrong T fails at the call with
        /// InvalidCastException.
        /// </summary>
        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : Control
        {
            return (T)(Control)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>Accepts machine AJXID from supplier AGYSID, enters it with asset number AZCBH and puts it on the
        /// ledger (加入台帐, answered Yes); returns the confirm text.</summary>
        private static string PutOnLedger(int AJXID, int AGYSID, string AZCBH, int AOrgID = 3)
        {
            // Any message box raised while accepting and entering the machine throws with its
            // text. An unexpected validation message therefore fails the calling test with that
            // text instead of waiting for a click.
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            IGSPRecord LYSD;
            // The acceptance bill is made and saved first. Its record is kept in LYSD after this
            // frame is disposed, because the entry frame takes it as the picked acceptance.
            using (GEPSJXYSDFrame LYSDFrame = Open<GEPSJXYSDFrame>("MODULE.JXYSD", AOrgID))
            {
                LYSD = LYSDFrame.NewBill();
                LYSD.SetAsInteger("GYSID", AGYSID);
                LYSD.SetAsInteger("JXID", AJXID);
                // As everywhere in this class, LogCommand runs before Save(null), and Save's
                // result is asserted true.
                LYSDFrame.LogCommand();
                Assert.True(LYSDFrame.Save(null));
            }
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD", AOrgID))
            {
                // The entry is made from the acceptance by passing a one-record list straight to
                // DoHandleNewFromYSD. No picker window opens here, so PutOnLedger needs no
                // FormShown handler.
                IGSPRecordList LPicked = GSPEngine.Instance().CreateRecordList();
                LPicked.Add(LYSD);
                LFrame.DoHandleNewFromYSD(LPicked, null);
                // The new entry bill is the frame's current bill. It gets the asset number, CQJGID
                // set to the same org it is entered at, and SXBZ true. The rejection test shows
                // acJRZCTZ disabled when SXBZ is false.
                IGSPRecord LBill = LFrame.CurrentBill.DataRecord;
                LBill.SetAsString("ZCBH", AZCBH);
                LBill.SetAsInteger("CQJGID", AOrgID);
                LBill.SetAsBoolean("SXBZ", true);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                string LText = null;
                // From here on, every message is answered Yes and its text is kept. acJRZCTZ asks
                // for confirmation, and the last text shown is what this method returns.
                MsgBox.Hook = (c, t, b, i) => { LText = t; return DialogResult.Yes; };
                // The action is looked up by name in the frame's action list. Update refreshes
                // Enabled before the assertion; without it Enabled could reflect an older state.
                Braletor.GSP.WinForm.Actions.Action LPut = LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acJRZCTZ");
                LPut.Update();
                Assert.True(LPut.Enabled);
                LPut.Execute();
                // SZBZ on the entry bill is how these tests see that the machine went onto the
                // ledger. The cancel test later reads it back false.
                Assert.True(LBill.GetAsBoolean("SZBZ"));
                return LText;
            }
        }

        /// <summary>JXSZD: the project (org 3) reports two approved machines its branch (org 2) owns; the branch's list shows
        /// both: 加入台帐 of one puts it on the branch's ledger, 退回 of the other takes it off the list and back to the
        /// project, which may change and report it again; read back after a restart.</summary>
        [Fact]
        public void ReportedMachinesReachTheOwningBranch()
        {
            // Every confirmation is answered Yes, so saving, moving the flow on, reporting,
            // putting on the ledger and rejecting all go ahead without dialogs.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            // Returns the asset numbers of the rows in the frame's bill list, sorted, so the
            // comparisons do not depend on list order.
            Func<GEPSJXSZDFrame, string[]> LListed = f => Enumerable.Range(0, f.dsBillList.RowNodes.Count)
                .Select(i => f.dsBillList.RowNodes[i].RecordIntf.GetAsString("ZCBH")).OrderBy(z => z).ToArray();
            // Takes the first JX_SZD bill whose ZCBH equals z. Each asset number in this test
            // belongs to exactly one bill.
            Func<GEPSJXSZDFrame, string, IGSPRecord> LBillOf = (f, z) => f.BizModel.TableByName("JX_SZD").CreateRecordList("ZCBH = '" + z + "'")[0];
            // At the project (org 3), two bills for machine 11 are saved with CQJGID 2, the
            // branch. Each is moved on with acFlowNext and then reported with acReportNext, in
            // that order; acReportNext is asserted enabled only after the flow step.
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD"))
                foreach (string LZCBH in new[] { "ZC-101", "ZC-102" })
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    LBill.SetAsInteger("JXID", 11);
                    LBill.SetAsString("ZCBH", LZCBH);
                    LBill.SetAsInteger("CQJGID", 2);
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                    LFrame.acFlowNext.Update();
                    LFrame.acFlowNext.Execute();
                    LFrame.acReportNext.Update();
                    Assert.True(LFrame.acReportNext.Enabled);
                    LFrame.acReportNext.Execute();
                }
            // The branch sees both reported bills. Once ZC-101 is put on its ledger, acReject is
            // disabled for that bill. ZC-102 can still be rejected, and rejecting it removes it
            // from the branch's list at once.
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD", 2))
            {
                Assert.Equal(new[] { "ZC-101", "ZC-102" }, LListed(LFrame));
                LFrame.LocateBillRecord(LBillOf(LFrame, "ZC-101"));
                Braletor.GSP.WinForm.Actions.Action LPut = LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acJRZCTZ");
                LPut.Update();
                Assert.True(LPut.Enabled);
                LPut.Execute();
                LFrame.acReject.Update();
                Assert.False(LFrame.acReject.Enabled);
                LFrame.LocateBillRecord(LBillOf(LFrame, "ZC-102"));
                LFrame.acReject.Update();
                Assert.True(LFrame.acReject.Enabled);
                LFrame.acReject.Execute();
                Assert.Equal(new[] { "ZC-101" }, LListed(LFrame));
            }

            // After reconnecting, the branch still lists only ZC-101, with SZBZ set. The ledger
            // screen shows that row under BZJGID 2, the branch that put it on.
            Restart();
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD", 2))
            {
                Assert.Equal(new[] { "ZC-101" }, LListed(LFrame));
                Assert.True(LBillOf(LFrame, "ZC-101").GetAsBoolean("SZBZ"));
            }
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ", 2))
                Assert.Equal(2, LFrame.BizModel.TableByName("JX_TZ").CreateRecordList("ZCBH = 'ZC-101'")[0].GetAsInteger("BZJGID"));
            // Back at the project, both bills are still listed. The rejected ZC-102 is modifiable
            // again, and acReportNext is enabled for it without a new flow step.
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD"))
            {
                Assert.Equal(new[] { "ZC-101", "ZC-102" }, LListed(LFrame));
                LFrame.LocateBillRecord(LBillOf(LFrame, "ZC-102"));
                Assert.True(LFrame.CanModify());
                LFrame.acReportNext.Update();
                Assert.True(LFrame.acReportNext.Enabled);
            }
        }

        /// <summary>JXSZD: 退回 is the branch's a machine was reported to, not the reporting project's; the branch's 退回 puts
        /// the machine out of effect, so reported again unapproved it is not put on the ledger.</summary>
        [Fact]
        public void OnlyTheBranchReportedToRejectsAMachine()
        {
            // Every message is answered Yes, so reports and rejections go through without dialogs.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("JXID", 11);
                LBill.SetAsString("ZCBH", "ZC-201");
                LBill.SetAsInteger("CQJGID", 2);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                LFrame.acFlowNext.Update();
                LFrame.acFlowNext.Execute();
                LFrame.acReportNext.Update();
                LFrame.acReportNext.Execute();
                // At the reporting project, acReject stays disabled even right after the report.
                LFrame.acReject.Update();
                Assert.False(LFrame.acReject.Enabled);
            }
            // No bill is located here, so acReject acts on the bill the branch's frame opens on,
            // the only one reported.
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD", 2))
            {
                LFrame.acReject.Update();
                Assert.True(LFrame.acReject.Enabled);
                LFrame.acReject.Execute();
            }
            // The project reports again without running acFlowNext, so the bill goes back
            // unapproved.
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD"))
            {
                LFrame.acReportNext.Update();
                LFrame.acReportNext.Execute();
            }
            // After reconnecting, the branch cannot put the bill on the ledger, and its SXBZ reads
            // false. The branch's rejection cleared it, and the second report did not set it
            // again.
            Restart();
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD", 2))
            {
                Braletor.GSP.WinForm.Actions.Action LPut = LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acJRZCTZ");
                LPut.Update();
                Assert.False(LPut.Enabled);
                Assert.False(LFrame.CurrentBill.DataRecord.GetAsBoolean("SXBZ"));
            }
        }

        [Fact]
        public void EntryBillsBlankNewStandsInItsNewMenuOnly()
        {
            // JXSZD's designer puts 空白单据 (btnNew) into its 新增 menu: it leaves the toolbar (a link stands once).
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD"))
            {
                // btnNew must not be a direct toolbar link.
                Assert.DoesNotContain(LFrame.btnNew, LFrame.tbModule.CommandLinks);
                // Passes when some toolbar link's command is a C1CommandMenu whose links include
                // btnNew. The '== true' turns the null from a non-menu command into false.
                Assert.Contains(LFrame.tbModule.CommandLinks, l => (l.Command as C1.Win.C1Command.C1CommandMenu)?.CommandLinks.Contains(LFrame.btnNew) == true);
            }
        }

        [Fact]
        public void MachinePutOnTheLedgerIsInTheLedgerScreenAfterRestart()
        {
            // The confirmation text names the asset number from the entry bill and the name of
            // organisation 3. PutOnLedger returns it as the last message shown.
            Assert.Equal("您确定将固定资产编号为[ZC-001]的机械，加入到[示范项目]的固定资产台帐中么？", PutOnLedger(11, 21, "ZC-001"));
            PutOnLedger(12, 22, "ZC-002");

            // Reconnecting ensures the ledger screen reads the two saved ledger rows rather than
            // objects left in memory.
            Restart();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
            {
                IGSPTable LTZ = LFrame.BizModel.TableByName("JX_TZ");
                // Exactly the two rows put on by PutOnLedger, so the seeded data holds no ledger
                // rows of its own.
                Assert.Equal(2, LTZ.RecordCount);
                // ZC-002's row carries machine 12, supplier 22 in HZDWID and org 3 in BZJGID. It
                // also has DQZCZK true and SYZT equal to JX_TZ_XZ.
                IGSPRecord LRow = LTZ.CreateRecordList("ZCBH = 'ZC-002'")[0];
                Assert.Equal(12, LRow.GetAsInteger("JXID"));
                Assert.Equal(22, LRow.GetAsInteger("HZDWID"));
                Assert.Equal(3, LRow.GetAsInteger("BZJGID"));
                Assert.True(LRow.GetAsBoolean("DQZCZK"));
                Assert.Equal(GEPSModelTypes.JX_TZ_XZ, LRow.GetAsInteger("SYZT"));
                // 取消上帐 takes the machine off the ledger and its entry bill may be put on again.
                LFrame.dsList.CurrentRecord = LRow;
                // acCancelTZ works on dsList's current record, set just above. Its confirmation is
                // answered Yes.
                MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acCancelTZ").Execute();
            }

            // After another restart, one ledger row is left, and the ZC-002 entry bill's SZBZ is
            // cleared, so that bill can be put on the ledger again.
            Restart();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
            {
                Assert.Equal(1, LFrame.BizModel.TableByName("JX_TZ").RecordCount);
                Assert.False(LFrame.BizModel.TableByName("JX_SZD").CreateRecordList("ZCBH = 'ZC-002'")[0].GetAsBoolean("SZBZ"));
            }
        }

        /// <summary>取消上帐 of both ledger machines selected, the one not current having a 封存/启封 row (JX_FQXX), is refused:
        /// both stay on the ledger after a restart.</summary>
        [Fact]
        public void LedgerMachineWithASealingRowStaysWhenSelectedWithOthers()
        {
            // Two ledger machines, ZC-001 and ZC-002, saved and then reloaded through Restart.
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            Restart();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
            {
                IGSPTable LTZ = LFrame.BizModel.TableByName("JX_TZ"), LFQXX = LFrame.BizModel.TableByName("JX_FQXX");
                // A JX_FQXX row pointing at ZC-001's ledger row is appended in memory and never
                // saved. The cancel check that follows still sees it.
                IGSPRecord LSealing = LFQXX.NewRecord();
                LSealing.SetAsInteger("TZID", LTZ.CreateRecordList("ZCBH = 'ZC-001'")[0].ID);
                LFQXX.Append(LSealing);
                // ZC-002, which has no sealing row, is made current and both rows are selected.
                // Any refusal must therefore come from the selected row that is not current.
                LFrame.dsList.CurrentRecord = LTZ.CreateRecordList("ZCBH = 'ZC-002'")[0];
                LFrame.ggList.SelectAll();
                Assert.Equal(2, LFrame.ggList.GetSelectedRecords().Count);
                // Yes/No questions are answered Yes and every other message OK. The refusal notice
                // is dismissed instead of failing the test, and the confirmation does not stop the
                // cancel on its own.
                MsgBox.Hook = (c, t, b, i) => b == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acCancelTZ").Execute();
            }

            // Both ledger rows remain after reconnecting. The whole cancel was refused, not only
            // the sealed machine's part.
            Restart();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
                Assert.Equal(2, LFrame.BizModel.TableByName("JX_TZ").RecordCount);
        }

        /// <summary>JXZCTZ's status list (在用/闲置/封存 ticked) filters 查询: of two ledger machines, one scrapped by its
        /// 有效 (报废) is not listed, also after a restart, until 报废 is ticked.</summary>
        [Fact]
        public void LedgerListsTheMachinesOfTheTickedStates()
        {
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            // Sorted asset numbers of the rows dsList currently shows.
            Func<GEPSJXZCTZFrame, string[]> LListed = f => f.dsList.RowNodes.Select(n => n.RecordIntf.GetAsString("ZCBH")).OrderBy(z => z).ToArray();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
            {
                Assert.Equal(new[] { "ZC-001", "ZC-002" }, LListed(LFrame));
                LFrame.dsList.CurrentRecord = LFrame.dsList.RowNodes.Select(n => n.RecordIntf).First(r => r.GetAsString("ZCBH") == "ZC-002");
                // Clearing XYBZ on ZC-002 and saving scraps it. acFilter (查询) then hides it,
                // because 报废 is not among the states ticked at open.
                LFrame.dsList.CurrentRecord.SetAsBoolean("XYBZ", false);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                LFrame.acFilter.Execute();
                Assert.Equal(new[] { "ZC-001" }, LListed(LFrame));
            }

            Restart();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
            {
                Assert.Equal(new[] { "ZC-001" }, LListed(LFrame));
                // Walks the frame's control tree recursively. The delegate is declared null first
                // so the lambda can refer to itself.
                Func<Control, System.Collections.Generic.IEnumerable<Control>> LAll = null;
                LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
                // Exactly one CheckComboBox exists in the frame, and it holds the states. The item
                // index is the state constant minus one, so JX_TZ_BF - 1 ticks 报废, after which
                // acFilter lists the scrapped ZC-002 again.
                LAll(LFrame).OfType<Braletor.GEPS.Controls.CheckComboBox>().Single().CheckedListBox.SetItemChecked(GEPSModelTypes.JX_TZ_BF - 1, true); // 报废
                LFrame.acFilter.Execute();
                Assert.Equal(new[] { "ZC-001", "ZC-002" }, LListed(LFrame));
            }
        }

        /// <summary>JXZCTZ 封存/启封信息: a saved 封存 row seals its machine, so with 封存 unticked 查询 lists the other one, also
        /// after a restart; a 启封 row makes it 闲置, listed again.</summary>
        [Fact]
        public void SealedMachineIsListedUnderSealedUntilUnsealed()
        {
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            Func<GEPSJXZCTZFrame, string[]> LListed = f =>
            {
                // Each listing first unticks 封存 (item index JX_TZ_FC - 1) and runs acFilter, so a
                // sealed machine drops out of the result.
                f.Controls.Find("cboSYZT", true).OfType<Braletor.GEPS.Controls.CheckComboBox>().Single().CheckedListBox.SetItemChecked(GEPSModelTypes.JX_TZ_FC - 1, false);
                f.acFilter.Execute();
                return f.dsList.RowNodes.Select(n => n.RecordIntf.GetAsString("ZCBH")).OrderBy(z => z).ToArray();
            };
            // Round 1 adds a row to which acAdd gives FQZT 1, sealing ZC-002. Round 2 adds a row
            // to which acAdd gives FQZT 2, unsealing it. The value is never typed, so the page
            // itself chooses it from the rows already there.
            foreach (int LFQZT in new[] { 1, 2 })
            {
                using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
                {
                    LFrame.dsList.CurrentRecord = LFrame.dsList.RowNodes.Select(n => n.RecordIntf).First(r => r.GetAsString("ZCBH") == "ZC-002");
                    // The 封存/启封 page is found by control name anywhere in the frame, and exactly
                    // one must exist.
                    GEPSModuleGridDetailFrame LPage = (GEPSModuleGridDetailFrame)LFrame.Controls.Find("FQXXDetailFrame", true).Single();
                    LPage.acAdd.Execute();
                    // The last record of the page's view is the row acAdd just appended.
                    Assert.Equal(LFQZT, LPage.vwModuleDetail[LPage.vwModuleDetail.RecordCount - 1].GetAsInteger("FQZT"));
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                    // Expected lists: sealed (FQZT 1) leaves only ZC-001; after unsealing (FQZT 2)
                    // both are listed, the machine being 闲置.
                    Assert.Equal(LFQZT == 1 ? new[] { "ZC-001" } : new[] { "ZC-001", "ZC-002" }, LListed(LFrame));
                }
                // The same lists must appear after reconnecting, so the state comes from the saved
                // rows, not from in-memory flags.
                Restart();
                using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
                    Assert.Equal(LFQZT == 1 ? new[] { "ZC-001" } : new[] { "ZC-001", "ZC-002" }, LListed(LFrame));
            }
        }

        /// <summary>JXZCTZ lists the ledger machines of the organisation its tree picks: at the branch its own, with
        /// 包含下级 ticked the project's too, the project's node the project's; at the project, 全部 is its own.</summary>
        [Fact]
        public void LedgerListsTheMachinesOfThePickedOrganisation()
        {
            // ZC-X1 goes onto the project's ledger (org 3); ZC-F1 goes onto the branch's ledger
            // (org 2).
            PutOnLedger(11, 21, "ZC-X1");
            PutOnLedger(12, 22, "ZC-F1", 2);
            Func<GEPSJXZCTZFrame, string[]> LListed = f => f.dsList.RowNodes.Select(n => n.RecordIntf.GetAsString("ZCBH")).OrderBy(z => z).ToArray();
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ", 2))
            {
                Assert.Equal(new[] { "ZC-F1" }, LListed(LFrame));
                // Ticking chkIncludeChild refreshes the list by itself. No acFilter runs between
                // the check and the assertion.
                LFrame.chkIncludeChild.Checked = true;
                Assert.Equal(new[] { "ZC-F1", "ZC-X1" }, LListed(LFrame));
                LFrame.chkIncludeChild.Checked = false;
                // With chkIncludeChild cleared, ChangeFilterOrgCurNode(3) moves the tree to the
                // project's node, which lists only the project's machine.
                LFrame.ChangeFilterOrgCurNode(3);
                Assert.Equal(new[] { "ZC-X1" }, LListed(LFrame));
            }
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
            {
                // At the project, -1 selects 全部, which still lists only the project's own machine,
                // not the branch's.
                LFrame.ChangeFilterOrgCurNode(-1);
                Assert.Equal(new[] { "ZC-X1" }, LListed(LFrame));
            }
        }

        /// <summary>JXZCTZ opened from the main window: its status box shows the states ticked at open.</summary>
        [Fact]
        public void LedgerStatusBoxShowsTheTickedStatesAtOpen()
        {
            // A real main form is signed in and shown. Application.DoEvents lets the opened module
            // finish its pending display work before the box text is read.
            using (GEPSMainForm LForm = new GEPSMainForm(FrameworkAuthorization.SignIn("xm")))
            {
                LForm.Show();
                Control LFrame = LForm.OpenModule("MODULE.JXZCTZ");
                Application.DoEvents();
                // The box text joins the ticked states with commas; 报废 is not ticked at open.
                Assert.Equal("在用,闲置,封存", LFrame.Controls.Find("cboSYZT", true).Single().Text);
            }
        }

        /// <summary>JXSZD's 从验收单机械设备新增 at the branch offers the branch's acceptance bills, not the project's.</summary>
        [Fact]
        public void EntryFromAcceptanceOffersTheOrganisationsBills()
        {
            // Any message fails the test with its text.
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            // One acceptance bill per organisation, machine 9 + org: org 3 gets machine 12 and org
            // 2 gets machine 11.
            foreach (int LOrg in new[] { 3, 2 })
                using (GEPSJXYSDFrame LFrame = Open<GEPSJXYSDFrame>("MODULE.JXYSD", LOrg))
                {
                    LFrame.NewBill().SetAsInteger("JXID", 9 + LOrg);
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            // FPickZCBH is still null in this fresh instance, so PickLedgerRow matches rows by
            // FPickJXID, here 11.
            GEPSEditor.FormShown += PickLedgerRow;
            FPickJXID = 11;
            using (GEPSJXSZDFrame LFrame = Open<GEPSJXSZDFrame>("MODULE.JXSZD", 2))
            {
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acNewFromYSD").Execute();
                // Only the branch's own acceptance bill is offered, and the new entry bill takes
                // its machine 11.
                Assert.Equal(1, FOffered);
                Assert.Equal(11, LFrame.CurrentBill.DataRecord.GetAsInteger("JXID"));
            }
        }
    
        /// <summary>
        /// The last ad hoc FormShown handler a test installed, kept so Dispose can remove it.
        /// </summary>
        private EventHandler FPicker;
        /// <summary>
        /// Asset number PickLedgerRow looks for. When null, it matches rows by FPickJXID instead.
        /// </summary>
        private string FPickZCBH;
        /// <summary>
        /// Machine ID PickLedgerRow matches when FPickZCBH is null.
        /// </summary>
        private int FPickJXID;
        /// <summary>
        /// How many rows the last picker offered, written by the FormShown handlers. Tests preset
        /// it to 0 or -1, so a picker that never opened is told apart from one that offered
        /// nothing.
        /// </summary>
        private int FOffered;

        /// <summary>In a picker's window: notes how many ledger rows it offers, picks the one of asset number FPickZCBH (without
        /// one: of machine FPickJXID), OK.</summary>
        private void PickLedgerRow(object ASender, EventArgs AArgs)
        {
            // The sender is the editor window. GetSourceRecords yields the rows it offers, and
            // their count goes into FOffered before any pick.
            GEPSEditor LEditor = (GEPSEditor)ASender;
            IGSPRecordList LRows = LEditor.EditorFrame.GetSourceRecords();
            FOffered = LRows.Count;
            // Every matching row is picked, not only the first. FindField guards rows that lack
            // ZCBH or JXID, so such rows never match.
            for (int i = 0; i < LRows.Count; i++)
                if (FPickZCBH != null ? LRows[i].FindField("ZCBH") != null && LRows[i].GetAsString("ZCBH") == FPickZCBH
                    : LRows[i].FindField("JXID") != null && LRows[i].GetAsInteger("JXID") == FPickJXID)
                {
                    // A single-choice grid popup takes the pick by making the row its current
                    // record. Any other editor is cast to a multi-select popup, and the row is
                    // moved into its selection; an editor of another kind would make the cast
                    // throw.
                    if (LEditor.EditorFrame is GEPSModuleGridPopupFrame)
                        ((GEPSModuleGridPopupFrame)LEditor.EditorFrame).dsDataPopup.CurrentRecord = LRows[i];
                    else
                    {
                        // MoveInRecord returns the moved record through LMoved, which is not used
                        // here.
                        IGSPRecord LMoved = null;
                        ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).MoveInRecord(LRows[i], ref LMoved);
                    }
                }
            // Ok is pressed even when nothing matched, so the picker always closes and hands back
            // whatever is current or moved in.
            LEditor.Ok();
        }

        /// <summary>Runs the frame's action AAction, picking the ledger machine of asset number AZCBH.</summary>
        private void RunPicker(GEPSBillFrame AFrame, string AAction, string AZCBH)
        {
            // RunPicker always picks by asset number; RunPagePicker clears FPickZCBH to pick by
            // machine.
            FPickZCBH = AZCBH;
            // Reset so the assertion cannot pass on a count left by an earlier picker.
            FOffered = 0;
            AFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == AAction).Execute();
            // In these tests, each ledger picker must offer exactly the two machines the caller
            // put on the ledger.
            Assert.Equal(2, FOffered);
        }

        [Fact]
        public void LedgerPickersOfferTheLedgerMachinesAndStoreThePickedOne()
        {
            // Two ledger machines as picker sources; ZC-002 is machine 12 and ZC-001 is machine
            // 11.
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LTZID;
            // JXDXSQ picks ZC-002. Its ledger row ID is kept as LTZID, and every later bill that
            // picks ZC-002 must store the same TZID.
            using (GEPSJXDXSQFrame LFrame = Open<GEPSJXDXSQFrame>("MODULE.JXDXSQ"))
            {
                RunPicker(LFrame, "acAddFromZYJX", "ZC-002");
                LTZID = LFrame.CurrentBill.DataRecord.GetAsInteger("TZID");
                Assert.True(LFrame.Save(null));
            }
            // JXSGBG picks ZC-001 and shows its machine 11. This bill is not saved.
            using (GEPSJXSGBGFrame LFrame = Open<GEPSJXSGBGFrame>("MODULE.JXSGBG"))
            {
                RunPicker(LFrame, "acAddFromZCJX", "ZC-001");
                Assert.Equal(11, LFrame.CurrentBill.DataRecord.GetAsInteger("JXID"));
            }
            // JXRTJB needs NewBill before its picker. Picking ZC-002 stores the same LTZID.
            using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
            {
                LFrame.NewBill();
                RunPicker(LFrame, "acSelectZYZYJX", "ZC-002");
                Assert.Equal(LTZID, LFrame.CurrentBill.DataRecord.GetAsInteger("TZID"));
            }

            // JXAZJCB: acNewFromTZ makes a bill from ZC-001 with machine 11 and SSJGID 3.
            // acSelectTZJX on that same bill then replaces the machine with ZC-002's 12.
            using (GEPSJXAZJCBFrame LFrame = Open<GEPSJXAZJCBFrame>("MODULE.JXAZJCB"))
            {
                RunPicker(LFrame, "acNewFromTZ", "ZC-001");
                Assert.Equal(11, LFrame.CurrentBill.DataRecord.GetAsInteger("JXID"));
                Assert.Equal(3, LFrame.CurrentBill.DataRecord.GetAsInteger("SSJGID"));
                RunPicker(LFrame, "acSelectTZJX", "ZC-002");
                Assert.Equal(12, LFrame.CurrentBill.DataRecord.GetAsInteger("JXID"));
            }
            // The archive, large-machine and asset-transfer bills keep the picked ledger machine.
            foreach (string LCode in new[] { "MODULE.JXDAGL", "MODULE.DXJXZLGL", "MODULE.GDZCZZD" })
                using (GEPSBillFrame LFrame = Open<GEPSBillFrame>(LCode))
                {
                    // Only GDZCZZD needs a new bill first. JXDAGL and DXJXZLGL get a current bill
                    // from the picker action itself, which the TZID assertion on CurrentBill
                    // confirms.
                    if (LCode == "MODULE.GDZCZZD")
                        LFrame.NewBill();
                    RunPicker(LFrame, LCode == "MODULE.JXDAGL" ? "acAddFromZYJX" : LCode == "MODULE.DXJXZLGL" ? "acAddFromXCJX" : "acRefTZJX", "ZC-002");
                    Assert.Equal(LTZID, LFrame.CurrentBill.DataRecord.GetAsInteger("TZID"));
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }

            // After reconnecting, each module opens with the saved bill current, still holding
            // LTZID. The ledger resolves LTZID back to ZC-002, so the ID survived the save.
            Restart();
            using (GEPSJXDXSQFrame LFrame = Open<GEPSJXDXSQFrame>("MODULE.JXDXSQ"))
                Assert.Equal(LTZID, LFrame.CurrentBill.DataRecord.GetAsInteger("TZID"));
            foreach (string LCode in new[] { "MODULE.JXDAGL", "MODULE.DXJXZLGL", "MODULE.GDZCZZD" })
                using (GEPSBillFrame LFrame = Open<GEPSBillFrame>(LCode))
                    Assert.Equal(LTZID, LFrame.CurrentBill.DataRecord.GetAsInteger("TZID"));
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
                Assert.Equal("ZC-002", LFrame.BizModel.TableByName("JX_TZ").FindByID(LTZID).GetAsString("ZCBH"));
        }
    
        /// <summary>JXWXD's 选择可用机械, JXDXSQ's 选择可用机械设备, JXRTJB's 选择在用自有机械设备, JXDAGL's 从自有机械设备新增,
        /// DXJXZLGL's 选择现场机械, GDZCZZD's 选择自有机械设备 and JXSGBG's 从在场机械设备新增 at the project offer its ledger
        /// machine, not the branch's.</summary>
        [Fact]
        public void OwnMachinePickersOfferTheOrganisationsLedgerMachines()
        {
            // One machine on each ledger: ZC-X1 at the project and ZC-F1 at the branch.
            PutOnLedger(11, 21, "ZC-X1");
            PutOnLedger(12, 22, "ZC-F1", 2);
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            // Each pair is a module code and the name of its picker action. The same loop body
            // opens all seven at the project.
            foreach (string[] LPicker in new[] { new[] { "MODULE.JXWXD", "acAddFromZYJX" }, new[] { "MODULE.JXDXSQ", "acAddFromZYJX" },
                new[] { "MODULE.JXRTJB", "acSelectZYZYJX" }, new[] { "MODULE.JXDAGL", "acAddFromZYJX" }, new[] { "MODULE.DXJXZLGL", "acAddFromXCJX" },
                new[] { "MODULE.GDZCZZD", "acRefTZJX" }, new[] { "MODULE.JXSGBG", "acAddFromZCJX" } })
                using (GEPSBillFrame LFrame = Open<GEPSBillFrame>(LPicker[0]))
                {
                    // Only these two modules need a bill before their picker runs.
                    if (LPicker[0] == "MODULE.JXRTJB" || LPicker[0] == "MODULE.GDZCZZD")
                        LFrame.NewBill();
                    FOffered = 0;
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == LPicker[1]).Execute();
                    // The module code is on both sides, so a failure names the module whose picker
                    // did not offer exactly one row.
                    Assert.Equal(LPicker[0] + " 1", LPicker[0] + " " + FOffered);
                }
        }

        [Fact]
        public void LeaseSettlementSummarySumsTheBillsLeaseRowsByMachineAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            // Rows are appended straight into JX_ZLJSD_ZLMX with the new bill's ID, not through
            // the page.
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                LID = LFrame.NewBill().ID;
                IGSPTable LZLMX = LFrame.BizModel.TableByName("JX_ZLJSD_ZLMX");
                // Three rows for machine 11. The 100 and 30 rows reference JCDMXID 1; the 250 row
                // references JCDMXID 2 through the > 200 test.
                foreach (double LJE in new[] { 100.0, 250.0, 30.0 })
                {
                    IGSPRecord LRow = LZLMX.NewRecord();
                    LRow.SetAsInteger("ZLJSDID", LID);
                    LRow.SetAsInteger("JCDMXID", LJE > 200 ? 2 : 1);
                    LRow.SetAsInteger("JXID", 11);
                    LRow.SetAsFloat("JE", LJE);
                    LZLMX.Append(LRow);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                Assert.Equal(LID, LFrame.CurrentBill.ID);
                // The summary tab is selected before it is read. Its table is the private field
                // tblHZSQL of the page, reached by reflection.
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LPage = LFrame.DetailFrameOfPage("租赁汇总明细");
                IGSPTable LHZ = ((Braletor.GSP.WinForm.GSPTempTable)LPage.GetType().GetField("tblHZSQL", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LPage)).TableIntf;
                // Two summary rows: 100 + 30 = 130 for the rows with JCDMXID 1, and 250 for the
                // one with JCDMXID 2. All three name machine 11, so the totals split the way the
                // JCDMXID values do.
                Assert.Equal(2, LHZ.RecordCount);
                Assert.Equal(new[] { 130.0, 250.0 }, Enumerable.Range(0, 2).Select(i => LHZ[i].GetAsFloat("ZLF")).OrderBy(x => x));
            }
        }

        [Fact]
        public void DaySheetShowsTheMachinesBillAsItsThreeLinesAfterRestart()
        {
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LID;
            // A new day sheet, then the ledger picker puts ZC-002 on it.
            using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
            {
                LID = LFrame.NewBill().ID;
                RunPicker(LFrame, "acSelectZYZYJX", "ZC-002");
                GEPSJXRTJBDetailFrame LPage = (GEPSJXRTJBDetailFrame)LFrame.DetailFrameOfClass("GEPSJXRTJBDetailFrame");
                LPage.Active();
                // the bill's own row once per view item: 台班, 备注, 完好; the page adds and deletes no bills
                Assert.Equal(new[] { "台班", "备注", "完好" }, Enumerable.Range(0, 3).Select(r => LPage.ggBillDetail.GetCellText(0, r)));
                // Three grid rows. Each is bound to the bill record itself (same ID), one per view
                // item.
                Assert.Equal(3, LPage.dsBillDetail.RowNodes.Count);
                Assert.All(LPage.dsBillDetail.RowNodes, n => Assert.Equal(LID, n.RecordIntf.ID));
                LPage.acAdd.Update();
                Assert.False(LPage.acAdd.Enabled);
                // Column 3 of each of the three rows is written: the 台班 row gets 1.5, the 备注 row
                // 检修, and the 完好 row 1.
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(3, 0), "1.5");
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(3, 1), "检修");
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(3, 2), "1");
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
            {
                GEPSJXRTJBDetailFrame LPage = (GEPSJXRTJBDetailFrame)LFrame.DetailFrameOfClass("GEPSJXRTJBDetailFrame");
                LPage.Active();
                Assert.Equal(3, LPage.dsBillDetail.RowNodes.Count);
                // Read back after reconnecting, the 1 written into the 完好 row shows as the tick
                // mark √.
                Assert.Equal(new[] { "1.5", "检修", "√" }, Enumerable.Range(0, 3).Select(r => LPage.ggBillDetail.GetCellText(3, r)));
                // The bill's ~TZID master resolves to ZC-002's ledger row.
                Assert.Equal("ZC-002", LFrame.CurrentBill.DataRecord.GetMasterRecord("~TZID").GetAsString("ZCBH"));
            }
        }
    
        /// <summary>A day sheet's own export, imported into a new sheet (the page's view fixes its rows' key), brings the
        /// day values back and is saved with them.</summary>
        [Fact]
        public void DaySheetImportsItsOwnExportIntoANewSheetAfterRestart()
        {
            // The export and the import both use this one path under FRoot, so the import reads
            // the file the export just wrote.
            ExcelOpUtils.FileHook = AImport => Path.Combine(FRoot, "日台记.xls");
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
            {
                LFrame.NewBill();
                GEPSJXRTJBDetailFrame LPage = (GEPSJXRTJBDetailFrame)LFrame.DetailFrameOfClass("GEPSJXRTJBDetailFrame");
                LPage.Active();
                // Columns 3 and 5 of the three rows are filled. After restart they read back as
                // TB3, TB5, BZ3 and WH5, so the column index forms part of the field name and the
                // row picks the kind.
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(3, 0), "1.5");
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(5, 0), "2");
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(3, 1), "检修");
                GSPDBCustomGrid.WriteField(LPage.ggBillDetail.FieldOf(5, 2), "1");
                // The export is written from the first, unsaved sheet.
                LPage.acExportExcel.Execute();
                // A second new bill becomes current. Its ID is the one checked after restart, so
                // its values can only have come from the import.
                LID = LFrame.NewBill().ID;
                LPage.acImportExcel.Update();
                Exception LError = null;
                // The import runs on a background thread joined for 30000 ms (30 seconds). Any
                // exception is caught into LError for the assertion; IsBackground keeps a stuck
                // thread from holding the process open.
                System.Threading.Thread LImport = new System.Threading.Thread(() => { try { LPage.acImportExcel.Execute(); } catch (Exception e) { LError = e; } }) { IsBackground = true };
                LImport.Start();
                bool LEnded = LImport.Join(30000);
                if (!LEnded)
                    LImport.Abort(); // an import that never ends fails the test rather than hangs it
                Assert.True(LEnded);
                Assert.Null(LError);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
            {
                IGSPRecord LBill = LFrame.BizModel.TableByName("JX_RTJB").FindByID(LID);
                // Expects TB3 1.5, TB5 2, BZ3 检修 and WH5 True joined by spaces. The "1" written
                // into the 完好 row comes back as the boolean True.
                Assert.Equal("1.5 2 检修 True", string.Join(" ", LBill.GetAsFloat("TB3"), LBill.GetAsFloat("TB5"), LBill.GetAsString("BZ3"), LBill.GetAsBoolean("WH5")));
            }
        }

        [Fact]
        public void NewDaySheetOnTheSeededOptionsIsThisMonths()
        {
            using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
            {
                // With the seeded options untouched, a new sheet's NF and YF equal today's year
                // and month.
                IGSPRecord LBill = LFrame.NewBill();
                Assert.Equal(new[] { DateTime.Today.Year, DateTime.Today.Month }, new[] { LBill.GetAsInteger("NF"), LBill.GetAsInteger("YF") });
            }
        }

        [Fact]
        public void DaySheetCutOffSetOnTheSystemOptionsScreenGivesANewSheetItsPeriod()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            // cut-off today: the sheet is this month's; cut-off the day before: the next month's (in December the next year's)
            foreach (int LDayBefore in new[] { 0, 1 })
            {
                // Round 0 sets the cut-off to today's day number, round 1 to one less. On the 1st,
                // round 1 gives 0, which the page raises to 1, equal to today, so both rounds then
                // expect this month.
                int LCutOff = DateTime.Today.Day - LDayBefore;
                using (GEPSModulePagesFrame LFrame = Open<GEPSModulePagesFrame>("MODULE.XTCSSZ"))
                {
                    // The system options screen's other-options page is found among the frame's
                    // detail frames by type, and exactly one must exist.
                    GEPSXTCSSZ_QTCSSZDetailFram LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSXTCSSZ_QTCSSZDetailFram>().Single();
                    LPage.Active();
                    NumericUpDown LDay = (NumericUpDown)LPage.Controls.Find("seJXRTJSZ", true)[0];
                    LDay.Value = LCutOff;
                    LCutOff = (int)LDay.Value; // the page keeps the day within 1..31
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
                // Reconnecting lets the day sheet screen open with the saved cut-off.
                Restart();
                using (GEPSJXRTJBFrame LFrame = Open<GEPSJXRTJBFrame>("MODULE.JXRTJB"))
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    // Expects next month when the cut-off day is before today, else this month. On
                    // the 15th, cut-off 14 gives next month and cut-off 15 gives this month;
                    // AddMonths moves December into January of the next year.
                    DateTime LPeriod = DateTime.Today.AddMonths(LCutOff < DateTime.Today.Day ? 1 : 0);
                    Assert.Equal(new[] { LPeriod.Year, LPeriod.Month }, new[] { LBill.GetAsInteger("NF"), LBill.GetAsInteger("YF") });
                    ((GEPSJXRTJBDetailFrame)LFrame.DetailFrameOfClass("GEPSJXRTJBDetailFrame")).Active();
                }
            }
        }

        [Fact]
        public void CostSubjectOfACategoryGoesToItsMachinesAndTheOrgsLinksAreSaved()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ"))
            {
                // Category 71 gets subject 63. After LogCommand the category is marked IsSelf, and
                // machine 73 already shows 63, so the category's subject reaches its machine
                // before any save.
                IGSPRecord LLB = LFrame.BizModel.TableByName("JX_JXLBZD").FindByID(71);
                LLB.SetAsInteger("CBKMID", 63);
                LFrame.LogCommand();
                Assert.True(LLB.GetAsBoolean("IsSelf"));
                Assert.Equal(63, LFrame.BizModel.TableByName("JX_JXZD").FindByID(73).GetAsInteger("CBKMID"));
                // Machine 72 gets its own subject 61. HasDataChanged stays true until acSave runs
                // and is false afterwards, so acSave saves everything pending.
                LFrame.BizModel.TableByName("JX_JXZD").FindByID(72).SetAsInteger("CBKMID", 61);
                LFrame.LogCommand();
                Assert.True(LFrame.HasDataChanged());
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSave").Execute();
                Assert.False(LFrame.HasDataChanged());
            }

            Restart();
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ"))
            {
                // After reconnecting, the machine link for 72 holds 61 under BZJGID 3, and the
                // category link for 71 holds 63.
                IGSPRecord LLink = LFrame.BizModel.TableByName("JX_JXKMGJ").CreateRecordList("JXID = 72")[0];
                Assert.Equal(61, LLink.GetAsInteger("CBKMID"));
                Assert.Equal(3, LLink.GetAsInteger("BZJGID"));
                Assert.Equal(63, LFrame.BizModel.TableByName("JX_LBKMGJ").CreateRecordList("JXLBID = 71")[0].GetAsInteger("CBKMID"));
            }
        }

        /// <summary>The branch's category link (MODULE.JXZYCBKMGJ) is its own: the group's 机械类别字典 keeps the category's subject.</summary>
        [Fact]
        public void CategoryLinkOfTheBranchLeavesTheGroupsDictionary()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            // At the branch (org 2), category 71 is linked to 63 and saved through acSave.
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ", 2))
            {
                LFrame.BizModel.TableByName("JX_JXLBZD").FindByID(71).SetAsInteger("CBKMID", 63);
                LFrame.LogCommand();
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSave").Execute();
            }
            Restart();
            // The branch reads its own 63 back after reconnecting.
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ", 2))
                Assert.Equal(63, LFrame.BizModel.TableByName("JX_JXLBZD").FindByID(71).GetAsInteger("CBKMID"));
            // Org 1's MODULE.JXLBZD still reads 0 for category 71.
            using (GEPSFrame LFrame = Open<GEPSFrame>("MODULE.JXLBZD", 1))
                Assert.Equal(0, LFrame.BizModel.TableByName("JX_JXLBZD").FindByID(71).GetAsInteger("CBKMID"));
        }

        /// <summary>JGCSSZ 机械资源直接挂接科目 ticked at the branch: MODULE.JXZD's 成本科目 of a machine is the branch's link, which JXZYCBKMGJ shows there.</summary>
        [Fact]
        public void MachineSubjectSetInTheDictionaryOfABranchLinkingDirectly()
        {
            // The branch's JXZJGJKM_ZY option is set by a ChangeList update keyed by OrgOptionID 2
            // and saved straight through the server. Restart follows, so the frames open with the
            // option in place.
            ChangeList LRows = new ChangeList();
            LRows.Table("OrgOption").Updates.Add(new ServerRow { { "OrgOptionID", 2 }, { "JXZJGJKM_ZY", true } });
            GEPSServiceAgent.Server.Save(LRows);
            Restart();
            using (GEPSJXZDFrame LFrame = Open<GEPSJXZDFrame>("MODULE.JXZD", 2))
            {
                // Machine 72's subject is set on the branch's machine dictionary, not on
                // JXZYCBKMGJ.
                LFrame.BizModel.TableByName("JX_JXZD").FindByID(72).SetAsInteger("CBKMID", 63);
                LFrame.LogCommand();
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSave").Execute();
            }
            Restart();
            // The branch's JXZYCBKMGJ shows the 63 saved from the dictionary.
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ", 2))
                Assert.Equal(63, LFrame.BizModel.TableByName("JX_JXZD").FindByID(72).GetAsInteger("CBKMID"));
        }

        /// <summary>As the machine's: 物资资源直接挂接科目 ticked at the branch, MODULE.CLZD's 成本科目 of a material is the branch's
        /// link (its CLZD and CLZYCBKMGJ show it); the group's dictionary row keeps its own.</summary>
        [Fact]
        public void MaterialSubjectSetInTheDictionaryOfABranchLinkingDirectly()
        {
            // Same as the machine case, with the WZZJGJKM_ZY option of org 2.
            ChangeList LRows = new ChangeList();
            LRows.Table("OrgOption").Updates.Add(new ServerRow { { "OrgOptionID", 2 }, { "WZZJGJKM_ZY", true } });
            GEPSServiceAgent.Server.Save(LRows);
            Restart();
            using (GEPSCLZDFrame LFrame = Open<GEPSCLZDFrame>("MODULE.CLZD", 2))
            {
                // Material 21 gets subject 63 on the branch's material dictionary.
                LFrame.BizModel.TableByName("CL_CLZD").FindByID(21).SetAsInteger("CBKMID", 63);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            // The branch's link screen shows the 63.
            using (GEPSFrame LLinks = Open<GEPSFrame>("MODULE.CLZYCBKMGJ", 2))
                Assert.Equal(63, LLinks.BizModel.TableByName("CL_CLZD").FindByID(21).GetAsInteger("CBKMID"));
            // At org 1, material 21's subject is null: GetIsNull is checked instead of reading 0,
            // because the group row was never given a value.
            using (GEPSCLZDFrame LFrame = Open<GEPSCLZDFrame>("MODULE.CLZD", 1))
                Assert.True(LFrame.BizModel.TableByName("CL_CLZD").FindByID(21).GetIsNull("CBKMID"));
            // The branch's dictionary itself reads back its own 63.
            using (GEPSCLZDFrame LFrame = Open<GEPSCLZDFrame>("MODULE.CLZD", 2))
                Assert.Equal(63, LFrame.BizModel.TableByName("CL_CLZD").FindByID(21).GetAsInteger("CBKMID"));
        }

        [Fact]
        public void MachineDictionaryClaimsAMachineForTheOrg()
        {
            using (GEPSJXZDFrame LFrame = Open<GEPSJXZDFrame>("MODULE.JXZD", 2))
            {
                // acSetSJLY at the branch leaves exactly one machine with DataOrgSrcType 4, and
                // that machine's BZJGID is 2.
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSetSJLY").Execute();
                IGSPRecordList LClaimed = LFrame.BizModel.TableByName("JX_JXZD").CreateRecordList("DataOrgSrcType = 4");
                Assert.Equal(1, LClaimed.Count);
                Assert.Equal(2, LClaimed[0].GetAsInteger("BZJGID"));
            }
        }
    
        [Fact]
        public void SpecialInspectionIsKeptUnderASiteLedgerMachineAndOfferedToItsRectification()
        {
            // Two ledger machines, so the kind picker has two rows to offer.
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LTZID;
            using (GEPSJXZXJCFrame LFrame = Open<GEPSJXZXJCFrame>("MODULE.JXZXJC"))
            {
                // The picker adds ZC-001 as a row of the kind table. Its first record holds
                // machine 11, org 3 in JCJXBZJGID, and the ledger row ID kept as LTZID.
                RunPicker(LFrame, "acSelectTZJX", "ZC-001");
                IGSPRecord LMachine = LFrame.tblKind.TableIntf[0];
                Assert.Equal(11, LMachine.GetAsInteger("JXID"));
                Assert.Equal(3, LMachine.GetAsInteger("JCJXBZJGID"));
                LTZID = LMachine.GetAsInteger("TZID");
                // The kind row must be current before NewBill. The new bill takes SSJGID 3, and
                // the next test shows acNew disabled while no kind row is current.
                LFrame.dsKind.CurrentRecord = LMachine;
                IGSPRecord LBill = LFrame.NewBill();
                Assert.Equal(3, LFrame.CurrentBill.XTDJRecord.GetAsInteger("SSJGID"));
                GEPSDetailFrame LPage = LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame");
                LPage.Active();
                // acAddEmpty on the detail page adds an attachment: afterwards a DJ_FJ record with
                // the bill's DJID exists.
                Braletor.GSP.WinForm.Actions.Action LAdd = LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddEmpty");
                LAdd.Update();
                Assert.True(LAdd.Enabled);
                LAdd.Execute();
                LBill.SetAsString("JCXM", "制动器");
                Assert.NotNull(LFrame.BizModel.TableByName("DJ_FJ").Locate("DJID", LBill.GetAsInteger("DJID")));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSJXZXJCFrame LFrame = Open<GEPSJXZXJCFrame>("MODULE.JXZXJC"))
            {
                // After reconnecting, the kind row still points at the same ledger row, and the
                // current bill keeps its JCXM.
                Assert.Equal(LTZID, LFrame.tblKind.TableIntf[0].GetAsInteger("TZID"));
                Assert.Equal("制动器", LFrame.CurrentBill.DataRecord.GetAsString("JCXM"));
            }
            using (MechanicalEquipmentInspectionFrame LFrame = Open<MechanicalEquipmentInspectionFrame>("MODULE.JXZXJCZG"))
            {
                // The picker is closed without a pick (its OK adds the item under a bill: RectificationTakesThePickedInspection...).
                GEPSEditor.FormShown -= PickLedgerRow;
                // This handler replaces PickLedgerRow. It records how many inspections are offered
                // and cancels, and it is stored in FPicker so Dispose removes it.
                GEPSEditor.FormShown += FPicker = (o, e) => { FOffered = ((GEPSEditor)o).EditorFrame.GetSourceRecords().Count; ((GEPSEditor)o).Cancel(); };
                GEPSDetailFrame LPage = LFrame.DetailFrameOfClass("MechanicalEquipmentInspectionDetailFrame");
                LPage.Active();
                Braletor.GSP.WinForm.Actions.Action LSelect = LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect");
                LSelect.Update();
                Assert.True(LSelect.Enabled);
                LSelect.Execute();
                // The one inspection saved above is offered.
                Assert.Equal(1, FOffered);
            }
        }
    
        [Fact]
        public void SpecialInspectionIsNewOnlyUnderASiteMachine()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSJXZXJCFrame LFrame = Open<GEPSJXZXJCFrame>("MODULE.JXZXJC"))
            {
                Braletor.GSP.WinForm.Actions.Action LNew = LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acNew");
                // No kind row is current yet, so acNew is disabled.
                LNew.Update();
                Assert.False(LNew.Enabled);
                // A kind row appended in memory (machine 11, org 3) and made current enables
                // acNew. The new bill takes SSJGID 3 and points AQJCJXID at the kind row's ID.
                IGSPRecord LMachine = LFrame.tblKind.TableIntf.NewRecord();
                LMachine.SetAsInteger("JXID", 11);
                LMachine.SetAsInteger("JCJXBZJGID", 3);
                LFrame.tblKind.TableIntf.Append(LMachine);
                LFrame.dsKind.CurrentRecord = LMachine;
                LNew.Update();
                Assert.True(LNew.Enabled);
                LNew.Execute();
                Assert.Equal(3, LFrame.CurrentBill.XTDJRecord.GetAsInteger("SSJGID"));
                Assert.Equal(LMachine.ID, LFrame.CurrentBill.DataRecord.GetAsInteger("AQJCJXID"));
            }
        }

        [Fact]
        public void DismantlingSettlementTakesOneLinePerFeeItemOfItsContract()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSJXCZJSFrame LFrame = Open<GEPSJXCZJSFrame>("MODULE.JXACJS"))
            {
                // Two contracts with their fee items.
                IGSPTable LHT = LFrame.BizModel.TableByName("HT"), LFY = LFrame.BizModel.TableByName("HT_FY");
                // Contracts 501 and 502 are made in memory with hand-set HTID values, then saved
                // together with their fees below.
                foreach (int LHTID in new[] { 501, 502 })
                {
                    IGSPRecord LContract = LHT.NewRecord();
                    LContract.SetAsInteger("HTID", LHTID);
                    LHT.Append(LContract);
                }
                // Fees: 501 gets 800 and 600, and 502 gets 90. All use subject 63.
                foreach (object[] LItem in new[] { new object[] { 501, "安装费", 800.0 }, new object[] { 501, "拆除费", 600.0 }, new object[] { 502, "运输费", 90.0 } })
                {
                    IGSPRecord LFee = LFY.NewRecord();
                    LFee.SetAsInteger("HTID", (int)LItem[0]);
                    LFee.SetAsString("MC", (string)LItem[1]);
                    LFee.SetAsFloat("JE", (double)LItem[2]);
                    LFee.SetAsInteger("CBKMID", 63);
                    LFY.Append(LFee);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSJXCZJSFrame LFrame = Open<GEPSJXCZJSFrame>("MODULE.JXACJS"))
            {
                // Setting ACHTID to 501 fills JX_ACJSD_MX with one line per fee of that contract,
                // 600 and 800.
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ACHTID", 501);
                IGSPRecordList LLines = LFrame.BizModel.TableByName("JX_ACJSD_MX").CreateRecordList("");
                Assert.Equal(new[] { 600.0, 800.0 }, Enumerable.Range(0, LLines.Count).Select(i => LLines[i].GetAsFloat("JSJE")).OrderBy(x => x));
                // Each line takes its subject from the fee.
                Assert.Equal(63, LLines[0].GetAsInteger("CBKMID"));
                // A second bill of 501 changed to 502 has 502's line in place of 501's; the saved bill keeps its own.
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                // The second bill is pointed at 501 and then at 502. The table now holds 90, 600
                // and 800: the saved first bill keeps its two lines, and the second bill has only
                // 502's line.
                LBill = LFrame.NewBill();
                LBill.SetAsInteger("ACHTID", 501);
                LBill.SetAsInteger("ACHTID", 502);
                LLines = LFrame.BizModel.TableByName("JX_ACJSD_MX").CreateRecordList("");
                Assert.Equal(new[] { 90.0, 600.0, 800.0 }, Enumerable.Range(0, LLines.Count).Select(i => LLines[i].GetAsFloat("JSJE")).OrderBy(x => x));
            }
        }

        [Fact]
        public void EntryBillOfTransferredMachinesTakesThemOffTheLedgerAfterRestart()
        {
            PutOnLedger(11, 21, "ZC-001");
            PutOnLedger(12, 22, "ZC-002");
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LTZID;
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                // Entry bill with LX 3, supplier 22 and an entry date. The machines come from the
                // detail page's acSelectTJJX.
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("LX", 3);
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                // Set directly because the picker action lives on the detail page's action list,
                // not the frame's.
                FPickZCBH = "ZC-002";
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectTJJX").Execute();
                // Both ledger machines are offered; PickLedgerRow picks ZC-002.
                Assert.Equal(2, FOffered);
                // The picked row carries machine 12 and ZC-002's ledger row ID.
                IGSPRecord LRow = LPage.vwBillDetail[0];
                Assert.Equal(12, LRow.GetAsInteger("JXID"));
                LTZID = LRow.GetAsInteger("TZID");
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            // After reconnecting, the bill still has that one row. The ledger still resolves LTZID
            // to ZC-002.
            Restart();
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                Assert.Equal(1, LPage.vwBillDetail.RecordCount);
                Assert.Equal(12, LPage.vwBillDetail[0].GetAsInteger("JXID"));
                Assert.Equal(LTZID, LPage.vwBillDetail[0].GetAsInteger("TZID"));
            }
            using (GEPSJXZCTZFrame LFrame = Open<GEPSJXZCTZFrame>("MODULE.JXZCTZ"))
                Assert.Equal("ZC-002", LFrame.BizModel.TableByName("JX_TZ").FindByID(LTZID).GetAsString("ZCBH"));
        }

        [Fact]
        public void AccrualBillTakesTheRentalPeriodsOfTheContractsEntryBillsAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LZLHTID, LID;
            // A lease contract with machine 72 at 100 and machine 73 at 80 in 租赁明细.
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
            {
                LZLHTID = LFrame.NewBill().ID;
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                foreach (int LJXID in new[] { 72, 73 })
                {
                    LPage.acAdd.Execute();
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsInteger("JXID", LJXID);
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsFloat("ZLDJ", LJXID == 72 ? 100 : 80);
                }
                Assert.Equal("塔式起重机", LPage.vwBillDetail[0].EvalExpr("~JXID.MC").AsString); // the machines its rows name are loaded
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            // Entry bill on that contract. Each line's start date (QZRQ) is stored as an OLE
            // Automation date float.
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                // Machine 72 rents from 1 December; machine 73 only after the accrual date.
                foreach (object[] LRow in new[] { new object[] { 72, new DateTime(2026, 12, 1) }, new object[] { 73, new DateTime(2027, 1, 5) } })
                {
                    LPage.acAdd.Execute();
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsInteger("JXID", (int)LRow[0]);
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsFloat("QZRQ", ((DateTime)LRow[1]).ToOADate());
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            // Accrual bill on the contract dated the 31st. Only machine 72 has started by then, so
            // only it can yield a line.
            using (GEPSZLJXYTDFrame LFrame = Open<GEPSZLJXYTDFrame>("MODULE.JXZLYTD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                LBill.SetAsFloat("YTRQ", new DateTime(2026, 12, 31).ToOADate());
                // Looking up the 停租明细 page only confirms it exists.
                Assert.NotNull(LFrame.DetailFrameOfPage("停租明细"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSZLJXYTDFrame LFrame = Open<GEPSZLJXYTDFrame>("MODULE.JXZLYTD"))
            {
                // After reconnecting, one line: machine 72 from its start on the 1st to the
                // accrual date on the 31st. TJGZL 31 counts both ends, at the contract's 100.
                IGSPRecordList LRows = LFrame.BizModel.TableByName("ZL_JXYTD_ZLMX").CreateRecordList("BillID = " + LID);
                Assert.Equal(1, LRows.Count);
                Assert.Equal(72, LRows[0].GetAsInteger("JXID"));
                Assert.Equal(new DateTime(2026, 12, 1).ToOADate(), LRows[0].GetAsFloat("KSRQ"));
                Assert.Equal(new DateTime(2026, 12, 31).ToOADate(), LRows[0].GetAsFloat("JSRQ"));
                Assert.Equal(31, LRows[0].GetAsFloat("TJGZL"));
                Assert.Equal(100, LRows[0].GetAsFloat("ZLDJ"));
                // Another accrual of the same date takes nothing; the next starts the day after the last one, or at a later rental start.
                IGSPRecord LNext = LFrame.NewBill();
                LNext.SetAsInteger("ZLHTID", LZLHTID);
                LNext.SetAsFloat("YTRQ", new DateTime(2026, 12, 31).ToOADate());
                // A second accrual to the same date finds nothing left to accrue and gets no
                // lines.
                Assert.Equal(0, LFrame.BizModel.TableByName("ZL_JXYTD_ZLMX").CreateRecordList("BillID = " + LNext.ID).Count);
                LNext = LFrame.NewBill();
                LNext.SetAsInteger("ZLHTID", LZLHTID);
                // A month later: 72 resumes the day after the last accrual, 1st to 31st January,
                // 31 days. 73 starts at its own rental start, the 5th to the 31st, 31 - 5 + 1 = 27
                // days.
                LNext.SetAsFloat("YTRQ", new DateTime(2027, 1, 31).ToOADate());
                LRows = LFrame.BizModel.TableByName("ZL_JXYTD_ZLMX").CreateRecordList("BillID = " + LNext.ID);
                Assert.Equal(new[] { "72:2027-01-01:31", "73:2027-01-05:27" }, LRows.Cast<IGSPRecord>().Select(r => string.Format("{0}:{1:yyyy-MM-dd}:{2}",
                    r.GetAsInteger("JXID"), DateTime.FromOADate(r.GetAsFloat("KSRQ")), r.GetAsFloat("TJGZL"))).OrderBy(x => x));
            }
        }

        [Fact]
        public void LeaseContractGivesTheAcceptanceItsSupplierAndThePickersOfferPurchaseAndLedgerMachines()
        {
            // One ledger machine, 11, for acCKWBDRJX to offer.
            PutOnLedger(11, 21, "ZC-001");
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LZLHTID, LYSDID;
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LZLHTID = LBill.ID;
                // The lease bill's HT master record carries DJLX JXZLHT and receives YFID 22.
                IGSPRecord LHT = LBill.GetMasterRecord("~HTID");
                Assert.Equal("JXZLHT", LHT.GetAsString("DJLX"));
                LHT.SetAsInteger("YFID", 22);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            // An application for machine 73, so acCKGZSQJX has exactly one line to offer.
            SavePurchaseApplication(73);

            GEPSEditor.FormShown += PickLedgerRow;
            using (GEPSJXYSDFrame LFrame = Open<GEPSJXYSDFrame>("MODULE.JXYSD"))
            {
                IGSPRecord LYSD = LFrame.NewBill();
                LYSDID = LYSD.ID;
                // Setting GZHTID fills GYSID with the contract's 22.
                LYSD.SetAsInteger("GZHTID", LZLHTID);
                Assert.Equal(22, LYSD.GetAsInteger("GYSID"));
                FPickJXID = 73;
                // acCKGZSQJX offers the one application line, and picking 73 sets the bill's JXID.
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acCKGZSQJX").Execute();
                Assert.Equal(1, FOffered);
                Assert.Equal(73, LYSD.GetAsInteger("JXID"));
                FPickJXID = 11;
                // acCKWBDRJX asks a question, answered Yes. It offers the one ledger machine, 11,
                // which replaces 73.
                MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acCKWBDRJX").Execute();
                Assert.Equal(1, FOffered);
                Assert.Equal(11, LYSD.GetAsInteger("JXID"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            // After reconnecting, the acceptance keeps the contract, its supplier and machine 11.
            Restart();
            using (GEPSJXYSDFrame LFrame = Open<GEPSJXYSDFrame>("MODULE.JXYSD"))
            {
                IGSPRecord LYSD = LFrame.BizModel.TableByName("JX_YSD").FindByID(LYSDID);
                Assert.Equal(LZLHTID, LYSD.GetAsInteger("GZHTID"));
                Assert.Equal(22, LYSD.GetAsInteger("GYSID"));
                Assert.Equal(11, LYSD.GetAsInteger("JXID"));
            }
        }

        /// <summary>A machine purchase contract keeps its two dictionary machines after a restart; an acceptance picks it by
        /// name on its bill info (its supplier follows), is offered those machines, and asks before another supplier drops the
        /// picked one; a payment request on the contract is a machine fee (机械使用费, LX 2).</summary>
        [Fact]
        public void PurchaseContractsMachinesAreOfferedToItsAcceptanceAndItIsPaidAsMachineFee()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LID, LHTID;
            // A purchase contract named 购置一号 with supplier 22. Its 购置明细 page takes dictionary
            // machines 72 and 73 through the page picker, one pick per call.
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXGZHT"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                LHTID = LBill.GetAsInteger("HTID");
                LBill.GetMasterRecord("~HTID").SetAsString("MC", "购置一号");
                LBill.GetMasterRecord("~HTID").SetAsInteger("YFID", 22);
                GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("购置明细");
                LPage.Active();
                RunPagePicker(LPage, "acSelect", 72);
                RunPagePicker(LPage, "acSelect", 73);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSJXYSDFrame LFrame = Open<GEPSJXYSDFrame>("MODULE.JXYSD"))
            {
                IGSPRecord LYSD = LFrame.NewBill();
                // Typing the contract name into bill info cell (1, 3) finds the contract by name.
                // It fills GZHTID with the contract bill's ID and GYSID with its supplier 22.
                Assert.True(LFrame.grgBillInfo.SetCellText(1, 3, "购置一号"));
                Assert.Equal(LID + " 22", LYSD.GetAsInteger("GZHTID") + " " + LYSD.GetAsInteger("GYSID"));
                FPickJXID = 73;
                string LTitles = null;
                // Captures the headers of the picker grid's visible columns.
                EventHandler LShown = (s, e) => LTitles = string.Join(",", ((GEPSModuleGridPopupFrame)((GEPSEditor)s).EditorFrame).ggData.Columns
                    .Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
                // PickLedgerRow is removed and added back after LShown, so the headers are read
                // before PickLedgerRow presses Ok; handlers of an event run in the order they were
                // added.
                GEPSEditor.FormShown -= PickLedgerRow;
                GEPSEditor.FormShown += LShown;
                GEPSEditor.FormShown += PickLedgerRow;
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acCKZDJX").Execute();
                GEPSEditor.FormShown -= LShown;
                Assert.Equal("机械名称,规格型号,单位,单价", LTitles);
                // Both contract machines are offered, and 73 is picked.
                Assert.Equal(2, FOffered);
                Assert.Equal(73, LYSD.GetAsInteger("JXID"));
                string LAsked = null;
                // Changing the supplier first asks the question kept in LAsked. Answering No
                // leaves supplier 22 and machine 73 in place.
                MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.No; };
                LYSD.SetAsInteger("GYSID", 21);
                Assert.Equal("修改[供应商]或[合同]字段将删除已选择机械，是否继续？", LAsked);
                Assert.Equal("22 73", LYSD.GetAsInteger("GYSID") + " " + LYSD.GetAsInteger("JXID"));
            }
            using (Braletor.GEPS.Business.Modules.FKSQD.GEPSFKSQDFrame LFrame = Open<Braletor.GEPS.Business.Modules.FKSQD.GEPSFKSQDFrame>("MODULE.FKSQD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                // ZJZFLXID is nulled first, so the value seen after setting HTID comes from the
                // contract: it and LX both become 2.
                LBill.SetIsNull("ZJZFLXID", true);
                LBill.SetAsInteger("HTID", LHTID);
                Assert.Equal("2 2", LBill.GetAsInteger("ZJZFLXID") + " " + LBill.GetAsInteger("LX"));
                // Cancel discards the unsaved request.
                LFrame.Cancel();
            }
        }

        [Fact]
        public void ComprehensiveInspectionAddsItsItemsUnderTheCurrentBill()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            using (Braletor.GEPS.Business.Modules.JXZHJC.GEPSJXZHJCFrame LFrame = Open<Braletor.GEPS.Business.Modules.JXZHJC.GEPSJXZHJCFrame>("MODULE.JXZHJC"))
            {
                GEPSDetailFrame LPage = LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame");
                LPage.Active();
                Braletor.GSP.WinForm.Actions.Action LAdd = LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddEmpty");
                // No bill exists yet, so acAddEmpty is disabled.
                LAdd.Update();
                Assert.False(LAdd.Enabled);
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                LAdd.Update();
                Assert.True(LAdd.Enabled);
                LAdd.Execute();
                // The item's name becomes the bill's inspection item while that is empty.
                LFrame.BizModel.TableByName("DJ_FJ").Locate("DJID", LBill.GetAsInteger("DJID")).SetAsString("MC", "安全装置");
                // The item named 安全装置 fills the bill's empty JCXM.
                Assert.Equal("安全装置", LBill.GetAsString("JCXM"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (Braletor.GEPS.Business.Modules.JXZHJC.GEPSJXZHJCFrame LFrame = Open<Braletor.GEPS.Business.Modules.JXZHJC.GEPSJXZHJCFrame>("MODULE.JXZHJC"))
            {
                // After reconnecting, the bill and its attachment keep the name.
                IGSPRecord LBill = LFrame.BizModel.TableByName("ZDYDJ").FindByID(LID);
                Assert.Equal("安全装置", LBill.GetAsString("JCXM"));
                Assert.Equal("安全装置", LFrame.BizModel.TableByName("DJ_FJ").Locate("DJID", LBill.GetAsInteger("DJID")).GetAsString("MC"));
            }
        }

        [Fact]
        public void ResetGivesAMachineTheParentOrgsCostSubjectAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            // The branch (org 2) links machine 72 to 61, then the project (org 3) to 62, each
            // saved with acSave.
            foreach (int[] LOrgSubject in new[] { new[] { 2, 61 }, new[] { 3, 62 } })
                using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ", LOrgSubject[0]))
                {
                    LFrame.BizModel.TableByName("JX_JXZD").FindByID(72).SetAsInteger("CBKMID", LOrgSubject[1]);
                    LFrame.LogCommand();
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSave").Execute();
                }
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ"))
            {
                IGSPRecord LMachine = LFrame.BizModel.TableByName("JX_JXZD").FindByID(72);
                // At the project, the project's own 62 is shown.
                Assert.Equal(62, LMachine.GetAsInteger("CBKMID"));
                ((Braletor.GEPS.Data.GEPSDataSource)typeof(MachineDefaultsFrame).GetField("dsData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LFrame)).CurrentRecord = LMachine;
                // dsData is a private field of MachineDefaultsFrame, reached by reflection on the
                // line above to make machine 72 current for acReset. After the reset the machine
                // shows the branch's 61 and IsSelf is false.
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acReset").Execute();
                Assert.Equal(61, LMachine.GetAsInteger("CBKMID"));
                Assert.False(LMachine.GetAsBoolean("IsSelf"));
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSave").Execute();
            }

            Restart();
            using (GEPSJXZYCBKMGJFrame LFrame = Open<GEPSJXZYCBKMGJFrame>("MODULE.JXZYCBKMGJ"))
            {
                Assert.Equal(61, LFrame.BizModel.TableByName("JX_JXZD").FindByID(72).GetAsInteger("CBKMID"));
                // After reconnecting, machine 72 still shows 61, and no JX_JXKMGJ row is left for
                // it under org 3.
                Assert.Equal(0, LFrame.BizModel.TableByName("JX_JXKMGJ").CreateRecordList("(JXID = 72) and (BZJGID = 3)").Count);
            }
        }

        /// <summary>Runs the page's action AAction picking the row of machine AJXID (FormShown: PickLedgerRow); returns how many rows it offered.</summary>
        private int RunPagePicker(GEPSDetailFrame APage, string AAction, int AJXID)
        {
            // FPickZCBH is cleared so PickLedgerRow matches by machine ID. FOffered is reset so
            // the returned count belongs to this picker.
            FPickZCBH = null;
            FPickJXID = AJXID;
            FOffered = 0;
            APage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == AAction).Execute();
            return FOffered;
        }

        /// <summary>A rental contract made on its screen, with a line per machine of AJXIDs at the day price APrices.</summary>
        /// <summary>A JXJCD entry on the lease contract AZLHTID of the machine 72 from 2026-12-01 (管理编号 AGLBH); the rental
        /// settlement picker then takes the first row offered.</summary>
        private void NewEntryOfOneMachine(int AZLHTID, string AGLBH)
        {
            // Entry bill on the contract with one line for machine 72 starting on the 1st. GLBH is
            // set only when a value is passed.
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                LBill.SetAsInteger("ZLHTID", AZLHTID);
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                LPage.acAdd.Execute();
                LPage.vwBillDetail[0].SetAsInteger("JXID", 72);
                if (AGLBH != null)
                    LPage.vwBillDetail[0].SetAsString("GLBH", AGLBH);
                LPage.vwBillDetail[0].SetAsFloat("QZRQ", new DateTime(2026, 12, 1).ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            // Installs a handler that moves the first offered row into the multi-select list and
            // presses Ok. It stays installed for the caller's later pickers, as in
            // SettleTheContractsMachines, until Dispose removes it through FPicker.
            GEPSEditor.FormShown += FPicker = (o, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)o;
                IGSPRecord LMoved = null;
                ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).MoveInRecord(LEditor.EditorFrame.GetSourceRecords()[0], ref LMoved);
                LEditor.Ok();
            };
        }

        /// <summary>A JXZLJSD of the contract AZLHTID dated AJSRQ whose 租赁明细 takes what its 选择 offers.</summary>
        private static void SettleTheContractsMachines(int AZLHTID, DateTime AJSRQ)
        {
            // New settlement on the contract dated AJSRQ. acSelect on 租赁明细 opens a picker, so the
            // caller must have installed a FormShown handler, as NewEntryOfOneMachine does.
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", AZLHTID);
                LBill.SetAsFloat("JSRQ", AJSRQ.ToOADate());
                GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
        }

        /// <summary>
        /// Creates and saves a machine lease contract with one 租赁明细 line per index, machine
        /// AJXIDs[i] at day price APrices[i]; APrices must be at least as long as AJXIDs. Returns
        /// the new bill's ID for entry bills and settlements.
        /// </summary>
        private static int NewLeaseContract(int[] AJXIDs, double[] APrices)
        {
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
            {
                int LID = LFrame.NewBill().ID;
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                for (int i = 0; i < AJXIDs.Length; i++)
                {
                    LPage.acAdd.Execute();
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsInteger("JXID", AJXIDs[i]);
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsFloat("ZLDJ", APrices[i]);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                return LID;
            }
        }

        [Fact]
        public void LeaseContractTakesDictionaryMachinesAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LID;
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
            {
                LID = LFrame.NewBill().ID;
                GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                // Each call offers the same two dictionary machines. The second pick adds a line
                // instead of replacing the first, so both are saved.
                Assert.Equal(2, RunPagePicker(LPage, "acSelect", 72));
                Assert.Equal(2, RunPagePicker(LPage, "acSelect", 73));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // After reconnecting, the contract's lines hold machines 72 and 73.
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
                Assert.Equal(new[] { 72, 73 }, LFrame.BizModel.TableByName("JX_ZLHT_MX").CreateRecordList("BillID = " + LID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("JXID")).OrderBy(x => x));
        }

        /// <summary>A machine purchase contract's own export, imported into a new one, brings its machines and prices and is saved with them.</summary>
        [Fact]
        public void PurchaseContractImportsItsOwnExportAndKeepsTheLinesAfterRestart()
        {
            string LFile = Path.Combine(FRoot, "购置.xls");
            // The export and the import both use this one file under FRoot.
            ExcelOpUtils.FileHook = AImport => LFile;
            GEPSEditor.FormShown += PickLedgerRow;
            int LID;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXGZHT"))
            {
                LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("购置明细");
                LPage.Active();
                foreach (int LJXID in new[] { 72, 73 })
                    RunPagePicker(LPage, "acSelect", LJXID);
                // Each line's ZLDJ becomes its JXID times 1000: 72 gives 72000 and 73 gives 73000,
                // so each price shows which machine it came with.
                foreach (IGSPRecord LRow in LFrame.BizModel.TableByName("JX_ZLHT_MX").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>())
                    LRow.SetAsFloat("ZLDJ", LRow.GetAsInteger("JXID") * 1000);
                LPage.acExportExcel.Execute();
                // The export is taken from the first contract, never saved. The second new
                // contract is filled only by the import and is the one saved.
                LID = LFrame.NewBill().ID;
                LPage.acImportExcel.Update();
                LPage.acImportExcel.Execute();
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // After reconnecting, the imported contract holds both machines at their exported
            // prices.
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXGZHT"))
                Assert.Equal(new[] { "72:72000", "73:73000" }, LFrame.BizModel.TableByName("JX_ZLHT_MX").CreateRecordList("BillID = " + LID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("JXID") + ":" + r.GetAsFloat("ZLDJ")).OrderBy(x => x));
        }

        [Fact]
        public void DepreciationBillsImportedLinesTakeTheirNetValueAfterRestart()
        {
            // A C1 workbook with a header row and two machine rows (name, model, original value,
            // accumulated depreciation), written under FRoot for the import to read.
            C1XLBook LBook = new C1XLBook();
            string[][] LSheet = { new[] { "机械设备名称", "规格型号", "原值", "已提折旧" }, new[] { "汽车起重机", "25t", "60000", "2500" }, new[] { "塔式起重机", "QTZ80", "50000", "4000" } };
            for (int r = 0; r < LSheet.Length; r++)
                for (int c = 0; c < 4; c++)
                    LBook.Sheets[0][r, c].Value = LSheet[r][c];
            string LFile = Path.Combine(FRoot, "折旧.xls");
            LBook.Save(LFile);
            ExcelOpUtils.FileHook = AImport => LFile;
            // Any editor shown during the import is accepted with Ok. Stored in FPicker so Dispose
            // removes it.
            GEPSEditor.FormShown += FPicker = (s, e) => ((GEPSEditor)s).Ok();
            int LID;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZYJXZJD"))
            {
                LID = LFrame.NewBill().ID;
                GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First();
                LPage.acImportExcel.Update();
                LPage.acImportExcel.Execute();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // JZ is the original value minus accumulated depreciation: 60000 - 2500 = 57500 for
            // the 汽车起重机 row, stored as machine 73, and 50000 - 4000 = 46000 for the 塔式起重机 row,
            // machine 72. The rows find their machines by name and model.
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZYJXZJD"))
                Assert.Equal(new[] { "72:46000", "73:57500" }, LFrame.BizModel.TableByName("ZY_JXZJD_MX").CreateRecordList("BillID = " + LID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("JXID") + ":" + r.GetAsFloat("JZ")).OrderBy(x => x));
        }

        [Fact]
        public void DepreciationBillsLinesOfferExcelExportAndImportOnARightClick()
        {
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZYJXZJD"))
            {
                ContextMenuStrip LMenu = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First().ggBillDetail.ContextMenuStrip;
                // The strip is shown at the frame's origin before its items are read, then closed
                // again.
                LMenu.Show(LFrame, System.Drawing.Point.Empty);
                Assert.Equal(new[] { "导出Excel", "导入Excel" }, LMenu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                LMenu.Close();
            }
        }

        [Fact]
        public void LeaseContractKeepsTheAmountTypedInItsBillInfoAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
            {
                LID = LFrame.NewBill().ID;
                // ReBind refreshes the bill info grid. The row whose caption column reads 合同金额 is
                // then found, and exactly one must match.
                LFrame.grgBillInfo.ReBind(true, true);
                Assert.True(LFrame.grgBillInfo.SetCellText(1, Enumerable.Range(0, LFrame.grgBillInfo.RowCount).Single(r => LFrame.grgBillInfo.GetCellText(0, r) == "合同金额"), "100000"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // The typed amount is stored on the contract's HT master record as HTJE.
            using (Braletor.GEPS.Business.Modules.HT.GEPSHTFrame LFrame = Open<Braletor.GEPS.Business.Modules.HT.GEPSHTFrame>("MODULE.JXZLHT"))
                Assert.Equal(100000, LFrame.BizModel.TableByName("JX_ZLHT").FindByID(LID).GetMasterRecord("~HTID").GetAsFloat("HTJE"));
        }

        [Fact]
        public void TemporaryMachineSettlementsMachineLineTakesItsCostSubjectAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.LSJXJSD"))
            {
                LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("机械明细");
                LPage.Active();
                LPage.acAdd.Execute();
                LID = LPage.vwBillDetail[0].ID;
                // Typing 机械使用费 into column 7 of the new line picks the subject by its name; 63 is
                // read back after reconnecting.
                Assert.True(LPage.ggBillDetail.SetCellText(7, 0, "机械使用费"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.LSJXJSD"))
                Assert.Equal(63, LFrame.BizModel.TableByName("JX_LSJSD_JXMX").FindByID(LID).GetAsInteger("CBKMID"));
        }

        /// <summary>LSJXSYD 其他费用: a fee's 金额 is its 单价 × 数量 (the settlement copies it, the cost ledger books it).</summary>
        [Fact]
        public void TemporaryMachineUseFeeAmountIsPriceTimesQuantityAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.LSJXSYD"))
            {
                LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("其他费用");
                LPage.Active();
                LPage.acAdd.Execute();
                LID = LPage.vwBillDetail[0].ID;
                // Price 200 and quantity 2 go into columns 3 and 4. After reconnecting, the line's
                // JE is 200 × 2 = 400.
                Assert.True(LPage.ggBillDetail.SetCellText(3, 0, "200"));
                Assert.True(LPage.ggBillDetail.SetCellText(4, 0, "2"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.LSJXSYD"))
                Assert.Equal(400.0, LFrame.BizModel.TableByName("JX_LSSYD_FYMX").FindByID(LID).GetAsFloat("JE"));
        }

        [Fact]
        public void EntryBillTakesTheContractsAndDictionaryMachinesAfterRestart()
        {
            // Contract lines for 72 and 73, so the contract picker offers two rows.
            int LZLHTID = NewLeaseContract(new[] { 72, 73 }, new[] { 100.0, 80.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            GEPSEditor.FormShown += PickLedgerRow;
            int LID;
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                // 选择合同机械设备 offers the contract's lines; 选择字典机械设备 the dictionary's machines.
                Assert.Equal(2, RunPagePicker(LPage, "acSelect", 73));
                // The dictionary picker also offers two machines. Each picker adds its pick,
                // giving lines for 73 and 72.
                Assert.Equal(2, RunPagePicker(LPage, "acSelectZDJX", 72));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
                Assert.Equal(new[] { 72, 73 }, LFrame.BizModel.TableByName("JX_JCD_MX").CreateRecordList("BillID = " + LID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("JXID")).OrderBy(x => x));
        }

        [Fact]
        public void LeaseEntryBillSavedWithoutAStartDateWarnsOfIt()
        {
            // JXJCD of a new bill (外租, LX 2): a line with its number and no 启租日期 is saved with the warning.
            string LText = null;
            // Keeps the last message text and answers OK, so the save goes on after the warning.
            MsgBox.Hook = (c, t, b, i) => { LText = t; return DialogResult.OK; };
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                LPage.acAdd.Execute();
                LPage.vwBillDetail[0].SetAsString("GLBH", "GL-01");
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            // The last message shown is the missing start date warning.
            Assert.Equal("所选机械没有填写启租日期，将不能计算租赁费", LText);
        }

        /// <summary>A purchase application (JXGZSQ) of the dictionary machines AJXIDs, saved.</summary>
        private void SavePurchaseApplication(params int[] AJXIDs)
        {
            // An application bill with one line per given machine, added through the page's acAdd
            // and saved.
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXGZSQ"))
            {
                LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfClass("GEPSJXGZSQDetailFrame");
                LPage.Active();
                foreach (int LJXID in AJXIDs)
                {
                    LPage.acAdd.Execute();
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsInteger("JXID", LJXID);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
        }

        [Fact]
        public void PurchaseEntryTakesTheApplicationsMachinesThroughItsMachineCellAfterRestart()
        {
            // JXJCD 进场类型 购置机械 (LX 5, typed by name on the bill info) with a supplier and no purchase contract: a double click
            // in a line's 机械名称 runs 选择购置申请机械设备 (edtrSelectJXGZSQ), which offers the applications' lines (MODULE.JXGZSQ).
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            // Two application lines (72 and 73), so the picker offers exactly two rows.
            SavePurchaseApplication(72, 73);
            GEPSEditor.FormShown += PickLedgerRow;
            int LID;
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                // Bill info cell (1, 2) is set by item text. The restart check reads the same
                // caption back through GSPDBGrid.ItemCaption.
                Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, "购置机械"));
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                foreach (int LJXID in new[] { 73, 72 })
                {
                    LPage.acAdd.Execute();
                    // Each new line is the last record; its machine cell is double-clicked with
                    // FPickJXID set to the wanted machine.
                    int LRow = LPage.vwBillDetail.RecordCount - 1;
                    FPickJXID = LJXID;
                    FOffered = 0;
                    // The cell is made current, then the grid's protected OnCellDoubleClick is
                    // invoked by reflection to raise the double-click event.
                    LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[0, LRow];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(LPage.ggBillDetail, new object[] { new DataGridViewCellEventArgs(0, LRow) });
                    // Each double click opens the application picker with both lines.
                    Assert.Equal(2, FOffered);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                // After reconnecting, the bill shows type 购置机械 and lines for 72 and 73.
                Assert.Equal("购置机械", GSPDBGrid.ItemCaption(LFrame.BizModel.TableByName("JX_JCD").FindByID(LID).FindField("LX")));
                Assert.Equal(new[] { 72, 73 }, LFrame.BizModel.TableByName("JX_JCD_MX").CreateRecordList("BillID = " + LID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("JXID")).OrderBy(x => x));
            }
        }

        [Fact]
        public void EntryMachineCellDoubleClickedOpensThePickerOfTheShownBillsTypeAfterRestart()
        {
            // JXJCD after a restart: a double click on the current 机械名称 cell of the 购置机械 bill shown (its first click begins
            // the cell's edit, the second goes to the cell's editor) runs 选择购置申请机械设备; the 字典机械 bill shown next opens
            // no picker there (src binds none for types 1-4).
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            SavePurchaseApplication(73);
            // IDs of the two bills, read back by their position after restart.
            int[] LIDs = new int[2];
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                // Two bills saved together: the first of type 购置机械, the second 字典机械, each with one
                // line for machine 72.
                for (int i = 0; i < 2; i++)
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    LIDs[i] = LBill.ID;
                    Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, i == 0 ? "购置机械" : "字典机械"));
                    LBill.SetAsInteger("GYSID", 22);
                    LBill.SetAsString("JCRQ", "2026-12-01");
                    LPage.acAdd.Execute();
                    LPage.vwBillDetail[0].SetAsInteger("JXID", 72);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            GEPSEditor.FormShown += PickLedgerRow;
            // WndProc is protected on Control, so it is called through reflection.
            System.Reflection.MethodInfo LWndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // LSend delivers a window message to a control. lParam packs y into the high word and
            // x into the low word; wParam is 1 (left button held) only for 0x201. c.Handle gives
            // the window the message is built for.
            Action<Control, int, int, int> LSend = (c, m, x, y) => LWndProc.Invoke(c, new object[] { Message.Create(c.Handle, m, (IntPtr)(m == 0x201 ? 1 : 0), (IntPtr)(y << 16 | x)) });
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                foreach (int LID in LIDs)
                {
                    // Makes the saved bill current in the list; its first line is the cell
                    // clicked.
                    LFrame.LocateBillRecord(LFrame.tblBillList.TableIntf.FindByID(LID));
                    FPickJXID = 73;
                    // -1 marks that no picker opened; PickLedgerRow overwrites it with the offered
                    // count.
                    FOffered = -1;
                    // Client rectangle of the machine name cell in the first row. Clicks land 5
                    // pixels inside its corner.
                    System.Drawing.Rectangle LCell = LPage.ggBillDetail.GetCellDisplayRectangle(0, 0, false);
                    LSend(LPage.ggBillDetail, 0x201, LCell.X + 5, LCell.Y + 5); // WM_LBUTTONDOWN, WM_LBUTTONUP on the current cell
                    LSend(LPage.ggBillDetail, 0x202, LCell.X + 5, LCell.Y + 5);
                    // The first click and release must have put the cell into edit mode.
                    Assert.True(LPage.ggBillDetail.IsCurrentCellInEditMode);
                    // The second click goes to the editing control, in its own coordinates.
                    LSend(LPage.ggBillDetail.EditingControl, 0x201, 5, 5);
                    // The 购置机械 bill offers one application line, and its machine becomes 73. The
                    // 字典机械 bill opens no picker and keeps 72.
                    Assert.Equal(LID == LIDs[0] ? 1 : -1, FOffered);
                    Assert.Equal(LID == LIDs[0] ? 73 : 72, LPage.vwBillDetail[0].GetAsInteger("JXID"));
                }
            }
        }

        [Fact]
        public void ExitBillNamesItsMachineWhoseChangeClearsItsContractAndSupplierAfterRestart()
        {
            // JXCCD 租赁机械 (ZLJX) on the bill info, picked by name; another machine clears the bill's 租赁合同 and 供应商
            // (GEPSJXCCDFrame.OnAfterUpdateZLJX).
            int LZLHTID = NewLeaseContract(new[] { 72, 73 }, new[] { 100.0, 80.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LID;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXCCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LID = LBill.ID;
                // Bill info cell (1, 2) takes the machine by name.
                Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, "汽车起重机"));
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                // Picking another machine by name clears both ZLHTID and GYSID. The supplier is
                // set again so the bill can be saved.
                Assert.True(LFrame.grgBillInfo.SetCellText(1, 2, "塔式起重机"));
                Assert.True(LBill.GetIsNull("ZLHTID") && LBill.GetIsNull("GYSID"));
                LBill.SetAsInteger("GYSID", 22);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXCCD"))
            {
                // After reconnecting, the saved bill is made current, and its bill info row 2
                // shows the caption 租赁机械 with the second machine's name.
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
                Assert.Equal("租赁机械:塔式起重机", LFrame.grgBillInfo.GetCellText(0, 2) + ":" + LFrame.grgBillInfo.GetCellText(1, 2));
            }
        }

        [Fact]
        public void SecondRentalSettlementOfTheSameDateTakesNoPeriodTheFirstBilledAfterRestart()
        {
            int LZLHTID = NewLeaseContract(new[] { 72 }, new[] { 100.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            // NewEntryOfOneMachine also installs the first-row picker both settlements use.
            NewEntryOfOneMachine(LZLHTID, null);
            for (int n = 0; n < 2; n++)
            {
                // Two settlements of the same contract to the same date.
                SettleTheContractsMachines(LZLHTID, new DateTime(2026, 12, 31));
            }

            // Only one rental line exists: 31 days × 100 = 3100, from the first settlement.
            Restart();
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                // December is billed once: the second settlement of the same date takes no rental line.
                Assert.Equal(new[] { 3100.0 }, LFrame.BizModel.TableByName("JX_ZLJSD_ZLMX").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsFloat("JE")));
            }
        }

        /// <summary>JXZLYTD: an accrual after a rental settlement starts the day after the settled period, not at entry; its
        /// line names the entry row's 管理编号.</summary>
        [Fact]
        public void AccrualStartsTheDayAfterTheSettledPeriodAfterRestart()
        {
            int LZLHTID = NewLeaseContract(new[] { 72 }, new[] { 500.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            NewEntryOfOneMachine(LZLHTID, "T1");
            // Settled to the 10th at 500 a day. An accrual to the 20th must cover the 11th to the
            // 20th inclusive, 10 days.
            SettleTheContractsMachines(LZLHTID, new DateTime(2026, 12, 10));

            Restart();
            using (GEPSZLJXYTDFrame LFrame = Open<GEPSZLJXYTDFrame>("MODULE.JXZLYTD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                LBill.SetAsFloat("YTRQ", new DateTime(2026, 12, 20).ToOADate());
                IGSPRecordList LRows = LFrame.BizModel.TableByName("ZL_JXYTD_ZLMX").CreateRecordList("BillID = " + LBill.ID);
                Assert.Equal(new[] { "2026-12-11:10" }, LRows.Cast<IGSPRecord>().Select(r => string.Format("{0:yyyy-MM-dd}:{1}",
                    DateTime.FromOADate(r.GetAsFloat("KSRQ")), r.GetAsFloat("TJGZL"))));
                Assert.Equal("T1", LRows[0].EvalExpr("~JCDMXID.GLBH").AsString); // its 管理编号 column names the entry row
            }
        }

        /// <summary>JXZLJSD 租赁明细 (src's ZLMX.GSF under GEPSJSDCBKMGJReadOnlyRuleHandler): the rental row's 成本科目 stays
        /// editable until the month's leased-machine ledger (ZLJXCBZ) takes the rental under it and books the settlement.</summary>
        [Fact]
        public void LeasedMachineLedgerTakesTheRentalAndItsSubjectTurnsReadOnlyAfterRestart()
        {
            int LZLHTID = NewLeaseContract(new[] { 72 }, new[] { 100.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            NewEntryOfOneMachine(LZLHTID, null);
            SettleTheContractsMachines(LZLHTID, new DateTime(2026, 12, 31));
            // Opens the settlement and records whether the last column, 成本科目, is editable in row
            // 0. It then writes 63 through the record and saves; that write does not depend on the
            // grid's editability, so the save is asserted in both calls.
            Func<bool> LSubjectEditable = () =>
            {
                using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
                {
                    GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
                    LPage.Active();
                    Assert.Equal("成本科目", LPage.Grid.Columns[LPage.Grid.ColumnCount - 1].HeaderText);
                    bool LEditable = LPage.Grid.CanEditCell(LPage.Grid.ColumnCount - 1, 0);
                    LPage.vwBillDetail[0].SetAsInteger("CBKMID", 63);
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                    return LEditable;
                }
            };
            // Editable before any ledger exists.
            Assert.True(LSubjectEditable());
            using (Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame LFrame = Open<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame>("MODULE.ZLJXCBZ"))
            {
                // IsAutoNewTZ is set before AutoNewTZ builds this month's leased-machine ledger,
                // whose result must succeed.
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
            }

            Restart();
            // After reconnecting, the ledger holds one line: subject 63, quantity 31 and amount
            // 3100 (31 × 100).
            using (Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame LFrame = Open<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame>("MODULE.ZLJXCBZ"))
                Assert.Equal(new[] { "63:31:3100" }, LFrame.BizModel.TableByName("CB_CBZ_DTMX").CreateRecordList("").Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE")));
            // Once the ledger took the rental, the subject column is no longer editable.
            Assert.False(LSubjectEditable());
        }

        [Fact]
        public void RentalSettlementTakesTheContractsMachinesAndItsSummarySumsThemAfterRestart()
        {
            int LZLHTID = NewLeaseContract(new[] { 72, 73 }, new[] { 100.0, 80.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("GYSID", 22);
                LBill.SetAsString("JCRQ", "2026-12-01");
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                GEPSJXJCDDetailFrame LPage = (GEPSJXJCDDetailFrame)LFrame.DetailFrameOfClass("GEPSJXJCDDetailFrame");
                LPage.Active();
                // Machine 72 starts on the 1st and machine 73 on the 11th.
                foreach (object[] LRow in new[] { new object[] { 72, 1 }, new object[] { 73, 11 } })
                {
                    LPage.acAdd.Execute();
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsInteger("JXID", (int)LRow[0]);
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsFloat("QZRQ", new DateTime(2026, 12, (int)LRow[1]).ToOADate());
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            // The picker offers the contract's entry rows; both are picked.
            GEPSEditor.FormShown += FPicker = (o, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)o;
                IGSPRecordList LRows = LEditor.EditorFrame.GetSourceRecords();
                // The count is recorded and every offered row is moved in before Ok, so both entry
                // rows become settlement lines.
                FOffered = LRows.Count;
                for (int i = 0; i < LRows.Count; i++)
                {
                    IGSPRecord LMoved = null;
                    ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).MoveInRecord(LRows[i], ref LMoved);
                }
                LEditor.Ok();
            };
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                LBill.SetAsFloat("JSRQ", new DateTime(2026, 12, 31).ToOADate());
                GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                Assert.Equal(2, FOffered);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            // Expected lines: 72 covers 1st to 31st, 31 days × 100 = 3100; 73 covers 11th to 31st,
            // 21 days × 80 = 1680.
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                // Machine 72 from 1 December, 73 from 11 December, to the settlement date, at the contract's day price.
                Assert.Equal(new[] { "72:2026-12-01:2026-12-31:31:100:3100", "73:2026-12-11:2026-12-31:21:80:1680" },
                    LFrame.BizModel.TableByName("JX_ZLJSD_ZLMX").CreateRecordList("ZLJSDID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => string.Format("{0}:{1:yyyy-MM-dd}:{2:yyyy-MM-dd}:{3}:{4}:{5}", r.GetAsInteger("JXID"), DateTime.FromOADate(r.GetAsFloat("KSRQ")),
                        DateTime.FromOADate(r.GetAsFloat("JSRQ")), r.GetAsFloat("JSGZL"), r.GetAsFloat("JSDJ"), r.GetAsFloat("JE"))).OrderBy(x => x));
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LPage = LFrame.DetailFrameOfPage("租赁汇总明细");
                Braletor.GSP.WinForm.GSPView LView = (Braletor.GSP.WinForm.GSPView)LPage.GetType().GetField("vwZLHZMX", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LPage);
                // The summary view is the private field vwZLHZMX, read by reflection. Its
                // per-machine totals are 1680 and 3100.
                Assert.Equal(new[] { 1680.0, 3100.0 }, Enumerable.Range(0, LView.RecordCount).Select(i => LView[i].GetAsFloat("HJJE")).OrderBy(x => x));
            }
        }

        /// <summary>JXJCD 费用明细 (src's FYMX.GSF, JX_JCD_FYMX): a fee's 金额 is 单价 × 数量, and the lease settlement's
        /// 选择单据 takes it as its fee row.</summary>
        [Fact]
        public void EntryBillsFeeGoesToTheSettlementItsBillIsPickedInAfterRestart()
        {
            int LZLHTID = NewLeaseContract(new[] { 72 }, new[] { 100.0 });
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("费用明细");
                LPage.Active();
                LPage.acAdd.Execute();
                // Name Crane, price 50 and quantity 2 go into columns 1, 3 and 4. The fee's amount
                // is 50 × 2 = 100.
                Assert.True(LPage.ggBillDetail.SetCellText(1, 0, "Crane"));
                Assert.True(LPage.ggBillDetail.SetCellText(3, 0, "50"));
                Assert.True(LPage.ggBillDetail.SetCellText(4, 0, "2"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            // The bill picker moves every offered bill in through acMoveInAll and presses Ok.
            GEPSEditor.FormShown += FPicker = (o, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)o;
                ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).acMoveInAll.Execute();
                LEditor.Ok();
            };
            using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
            {
                LFrame.NewBill().SetAsInteger("ZLHTID", LZLHTID);
                GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("单据明细");
                // acSelectBill runs without activating 单据明细 first. The fee then appears in
                // JX_ZLJSD_JCCQTFMX as Crane:100.
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectBill").Execute();
                Assert.Equal(new[] { "Crane:100" }, LFrame.BizModel.TableByName("JX_ZLJSD_JCCQTFMX").CreateRecordList("ZLJSDID = " + LFrame.CurrentBill.ID)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + ":" + r.GetAsFloat("JE")));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
        }

        [Fact]
        public void RentalOutSettlementSummarySumsItsLinesByMachineAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                int LID = LFrame.NewBill().ID;
                IGSPTable LZLMX = LFrame.BizModel.TableByName("JX_CZJSD_ZLMX");
                foreach (double LJE in new[] { 100.0, 250.0, 30.0 })
                {
                    IGSPRecord LRow = LZLMX.NewRecord();
                    LRow.SetAsInteger("CZJSDID", LID);
                    // Three rows for machine 72: the 100 and 30 rows reference CZCCDMXID 1, and
                    // the 250 row references 2.
                    LRow.SetAsInteger("CZCCDMXID", LJE > 200 ? 2 : 1);
                    LRow.SetAsInteger("JXID", 72);
                    LRow.SetAsFloat("JE", LJE);
                    LZLMX.Append(LRow);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                // 选择租赁机械设备 opens its picker (the rental-out exit rows; no screen makes them).
                GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                // -1 marks a picker that never opened. The assertion of 0 shows it opened with no
                // rows offered.
                FOffered = -1;
                GEPSEditor.FormShown += PickLedgerRow;
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                Assert.Equal(0, FOffered);
            }

            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LPage = LFrame.DetailFrameOfPage("租赁汇总明细");
                Braletor.GSP.WinForm.GSPView LView = (Braletor.GSP.WinForm.GSPView)LPage.GetType().GetField("vwZLHZMX", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LPage);
                // Summary totals follow CZCCDMXID: 100 + 30 = 130 and 250.
                Assert.Equal(new[] { 130.0, 250.0 }, Enumerable.Range(0, LView.RecordCount).Select(i => LView[i].GetAsFloat("ZLF")).OrderBy(x => x));
            }
        }

        [Fact]
        public void RentalOutSettlementOvertimePageShowsWithAnOvertimeContractAfterRestart()
        {
            // CZJXJSD: a contract that counts overtime (JSJB) shows 加班明细 (GEPSCZJXJSDFrame.RefreshTabSheetVisible); its
            // rows typed there (JSGZL × JSDJ) are read back and summed by 租赁汇总明细.
            int LZLHTID = NewLeaseContract(new[] { 72 }, new[] { 100.0 });
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZLHT"))
            {
                // JSJB ticked on the contract and saved, so the settlement shows 加班明细.
                LFrame.BizModel.TableByName("JX_ZLHT").FindByID(LZLHTID).SetAsBoolean("JSJB", true);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("ZLHTID", LZLHTID);
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("加班明细");
                LPage.Active();
                foreach (int LJXID in new[] { 72, 73 })
                {
                    LPage.acAdd.Execute();
                    IGSPRecord LRow = LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1];
                    LRow.SetAsInteger("JXID", LJXID);
                    // CZCCDMXID takes the machine number as its value.
                    LRow.SetAsInteger("CZCCDMXID", LJXID);
                    // JSGZL is 2 for machine 72 and 3 for 73, both at JSDJ 50, giving JE 100 and
                    // 150.
                    LRow.SetAsFloat("JSGZL", LJXID - 70);
                    LRow.SetAsFloat("JSDJ", 50);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                // After reconnecting, 加班明细 is visible again, and its rows' JE values read back.
                Assert.True(LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "加班明细").PageVisible);
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("加班明细");
                Assert.Equal(new[] { 100.0, 150.0 }, Enumerable.Range(0, LPage.vwBillDetail.RecordCount).Select(i => LPage.vwBillDetail[i].GetAsFloat("JE")).OrderBy(x => x));
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LSum = LFrame.DetailFrameOfPage("租赁汇总明细");
                Braletor.GSP.WinForm.GSPView LView = (Braletor.GSP.WinForm.GSPView)LSum.GetType().GetField("vwZLHZMX", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LSum);
                // The summary gives the same two totals, 100 and 150, one per row.
                Assert.Equal(new[] { 100.0, 150.0 }, Enumerable.Range(0, LView.RecordCount).Select(i => LView[i].GetAsFloat("ZLF")).OrderBy(x => x));
            }
        }

        [Fact]
        public void RectificationTakesThePickedInspectionAsItsItemAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int[] LIDs = new int[2];
            using (Braletor.GEPS.Business.Modules.JXZHJC.GEPSJXZHJCFrame LFrame = Open<Braletor.GEPS.Business.Modules.JXZHJC.GEPSJXZHJCFrame>("MODULE.JXZHJC"))
            {
                GEPSDetailFrame LPage = LFrame.DetailFrameOfClass("GEPSJXZXJCDetailFrame");
                LPage.Active();
                // Two inspections, each saved with one attachment row: 安全装置 for the first and 制动器
                // for the second.
                for (int k = 0; k < 2; k++)
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    LIDs[k] = LBill.ID;
                    LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddEmpty").Execute();
                    LFrame.BizModel.TableByName("DJ_FJ").Locate("DJID", LBill.GetAsInteger("DJID")).SetAsString("MC", k == 0 ? "安全装置" : "制动器");
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            }
            // The picker offers both inspections; the second is moved across.
            GEPSEditor.FormShown += FPicker = (o, e) =>
            {
                // Both inspections are offered. Only the second, chosen by ID, is moved into the
                // selection.
                GEPSEditor LEditor = (GEPSEditor)o;
                IGSPRecordList LRows = LEditor.EditorFrame.GetSourceRecords();
                FOffered = LRows.Count;
                IGSPRecord LMoved = null;
                ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).MoveInRecord(
                    LRows.Cast<IGSPRecord>().First(r => r.ID == LIDs[1]), ref LMoved);
                LEditor.Ok();
            };
            int LID;
            using (Braletor.GEPS.Business.Modules.JXZHJCZG.GEPSJXZHJCZGFrame LFrame = Open<Braletor.GEPS.Business.Modules.JXZHJCZG.GEPSJXZHJCZGFrame>("MODULE.JXZHJCZG"))
            {
                LID = LFrame.NewBill().ID;
                GEPSDetailFrame LPage = LFrame.DetailFrameOfClass("MechanicalEquipmentInspectionDetailFrame");
                LPage.Active();
                LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                Assert.Equal(2, FOffered);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (Braletor.GEPS.Business.Modules.JXZHJCZG.GEPSJXZHJCZGFrame LFrame = Open<Braletor.GEPS.Business.Modules.JXZHJCZG.GEPSJXZHJCZGFrame>("MODULE.JXZHJCZG"))
            {
                IGSPRecord LBill = LFrame.BizModel.TableByName("ZDYDJ").FindByID(LID);
                // After reconnecting, the rectification bill points at the second inspection,
                // whose JCXM is 制动器.
                Assert.Equal(LIDs[1], LBill.GetAsInteger("AQJCID"));
                Assert.Equal("制动器", LBill.EvalExpr("~AQJCID.JCXM").AsString);
                // its item: a row without a file is named 无
                Assert.Equal("无", LFrame.BizModel.TableByName("DJ_FJ").Locate("DJID", LBill.GetAsInteger("DJID")).GetAsString("MC"));
            }
        }

        [Fact]
        public void InstallationCheckTakesTheApprovalBillOfThePickedMachineAfterRestart()
        {
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            int LZLSPBID = 0;
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXZLSPB"))
                foreach (int LJXID in new[] { 72, 73 })
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    LBill.SetAsInteger("JXID", LJXID);
                    LZLSPBID = LBill.ID;
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            GEPSEditor.FormShown += PickLedgerRow;
            int LID;
            using (GEPSJXAZJCBFrame LFrame = Open<GEPSJXAZJCBFrame>("MODULE.JXAZJCB"))
            {
                LID = LFrame.NewBill().ID;
                FPickZCBH = null;
                // Picks by machine 73 among the two approval rows offered.
                FPickJXID = 73;
                LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectZLSPJX").Execute();
                Assert.Equal(2, FOffered);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSJXAZJCBFrame LFrame = Open<GEPSJXAZJCBFrame>("MODULE.JXAZJCB"))
            {
                IGSPRecord LBill = LFrame.BizModel.TableByName("JX_AZJCB").FindByID(LID);
                // After reconnecting, the check holds machine 73 and the ID of 73's approval bill.
                Assert.Equal(73, LBill.GetAsInteger("JXID"));
                Assert.Equal(LZLSPBID, LBill.GetAsInteger("ZLSPBID"));
            }
        }
    }
}
