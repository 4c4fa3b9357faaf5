/*
 * Seeds rows straight into the server with a ChangeList, drives module screens through their named
 * actions, editors and controls, and then checks what the screens show or what the server holds
 * after Restart. ActionOf finds an action by name among the components a frame owns, so each test
 * runs the same commands a user would trigger. Dialogs are answered through static hooks:
 * GEPSEditor.FormShown for editor windows and MsgBox.Hook for message boxes. Each hook is removed
 * in a finally block, so later tests in the "Server" collection do not inherit it. Where a test
 * checks that a screen shows only its own organisation's rows, it opens the same module under
 * contexts 2 and 3.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.FBZYRYMC;
using Braletor.GEPS.Business.Modules.GCZLJL;
using Braletor.GEPS.Business.Modules.JGZLZJ;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Components;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Xunit;
using GSPAction = Braletor.GSP.WinForm.Actions.Action;

namespace Braletor.GEPS.Tests
{
    /// <summary>Process documents picked into a completion volume, made through the screens and read back after
    /// starting again.</summary>
    [Collection("Server")]
    public class DocumentsWagesTests : OwnServerTests
    {
        /// <summary>
        /// Uses LINQ First, so a name that matches no owned action throws InvalidOperationException
        /// and fails the test at the lookup instead of returning null.
        /// </summary>
        private static GSPAction ActionOf(Control AFrame, string AName)
        {
            return GSP.WinForm.GSPComponent.OwnedBy(AFrame).OfType<GSPAction>().First(a => a.Name == AName);
        }

        /// <summary>GCZLJL: two catalogue rows added on 资料分类 as standard forms, three documents under them; after a
        /// restart JGZLZJ's 选择过程资料分类 offers both forms and copies them into the volume (src copies rows of kind LX
        /// not 0, the forms).</summary>
        [Fact]
        public void ProcessRecordFormsMadeOnTheScreenArePickedIntoAVolume()
        {
            // Forms 701 and 702 and catalogue 704 are referenced by ID in the SetAsInteger calls
            // below, so these rows must be saved before the screen uses them.
            ChangeList LRows = new ChangeList();
            LRows.Table("JG_DBGF_FLZL").Inserts.AddRange(new[] { new ServerRow { { "DBGFFLZLID", 701 }, { "MC", "开工报告" } },
                new ServerRow { { "DBGFFLZLID", 702 }, { "MC", "施工日志" } } });
            LRows.Table("JG_DBGF_ZJML").Inserts.Add(new ServerRow { { "ZJMLID", 704 }, { "MC", "表单目录" }, { "JMPZ", "<GridSetting/>" } });
            GEPSServiceAgent.Server.Save(LRows);
            // Context 3 is used for the record made here and again for the volume opened after the
            // restart.
            GEPSBillFrame LRecord = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCZLJL", new GEPSModuleContext(3));
            try
            {
                // acNew starts an empty bill, and DWGCID is then written directly on its data
                // record rather than through an editor.
                ActionOf(LRecord, "acNew").Execute();
                LRecord.CurrentBill.DataRecord.SetAsInteger("DWGCID", 1);
                // Single also asserts that the bill frame holds exactly one catalogue detail
                // frame; zero or several would throw.
                GEPSGCZLJL_ZLMLDetailFrame LCatalogue = GEPSDetailFrame.FramesOf(LRecord).OfType<GEPSGCZLJL_ZLMLDetailFrame>().Single();
                // The catalogue page is activated before its actions are executed, and the same
                // order is kept for every detail page in this file.
                LCatalogue.Active();
                foreach (int LForm in new[] { 701, 702 })
                {
                    // Each pass adds one catalogue row and points it at one form and at catalogue
                    // 704.
                    ActionOf(LCatalogue, "acAdd").Execute();
                    LCatalogue.CurrentFLRecord.SetAsInteger("DBGFFLZLID", LForm);
                    LCatalogue.CurrentFLRecord.SetAsInteger("ZJMLID", 704);
                    // The documents frame is looked up inside the loop, after the new catalogue
                    // row is current, so the documents added next follow that row.
                    GEPSGCZLJL_GCZLDetailFrame LDocuments = GEPSDetailFrame.FramesOf(LRecord).OfType<GEPSGCZLJL_GCZLDetailFrame>().Single();
                    // Form 701 gets two documents (701-2, then 701-1) and form 702 gets one
                    // (702-1), which gives the three that the volume is expected to copy.
                    for (int i = LForm == 701 ? 2 : 1; i > 0; i--)
                    {
                        LDocuments.acAdd.Execute();
                        LDocuments.dsBillDetail.CurrentRecord.SetAsString("MC", LForm + "-" + i);
                    }
                }
                // LogCommand is called before every Save in this file.
                LRecord.LogCommand();
                // Save(null) returns true on success, and a false result fails the test before the
                // restart.
                Assert.True(LRecord.Save(null));
            }
            finally
            {
                LRecord.Dispose();
            }
            // After the restart, everything read below has to come from what the server stored,
            // not from objects kept in memory.
            Restart();
            // Takes record 0 of an unfiltered load of GCZLJL, which is expected to be the record
            // just saved.
            IGSPRecord LProcess = GEPSServiceAgent.LoadTable(new GSPMemModel(), "GCZLJL", null, null)[0];
            GEPSJGZLZJFrame.CreateJGZLZJ(LProcess, new GEPSModuleContext(3));
            GEPSJGZLZJFrame LVolume = (GEPSJGZLZJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGZLZJ", new GEPSModuleContext(3));
            string LOffered = "";
            // Runs when the checkbox popup opens. It records the MC of every offered row in
            // display order, ticks them all and presses Ok, so the selection finishes without user
            // input.
            EventHandler LShown = (s, e) =>
            {
                IGSPTable LData = ((GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame).tblData.TableIntf;
                LOffered = string.Join(",", Enumerable.Range(0, LData.RecordCount).Select(i => LData[i].GetAsString("MC")));
                for (int i = 0; i < LData.RecordCount; i++)
                    LData[i].SetAsBoolean("Checked", true);
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // The order matters: acSwitch, then acAdd on the volume's detail frame, then
                // acSelectGCZL on its catalogue, which is the step that opens the popup handled
                // above.
                ActionOf(LVolume, "acSwitch").Execute();
                ActionOf(GEPSDetailFrame.FramesOf(LVolume).OfType<GEPSJGZLZJDetailFrame>().Single(), "acAdd").Execute();
                GEPSJGZLZJMLDetailFrame LVolumeCatalogue = GEPSDetailFrame.FramesOf(LVolume).OfType<GEPSJGZLZJMLDetailFrame>().Single();
                ActionOf(LVolumeCatalogue, "acSelectGCZL").Execute();
                Assert.Equal("开工报告,施工日志", LOffered);
                // Each catalogue row of the volume carries a form's name in ZLTM, in the same
                // order in which the forms were offered.
                Assert.Equal("开工报告;施工日志", string.Join(";", LVolume.BizModel.TableByName("JG_ZLZJ_ML", "").CreateRecordList("", null)
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("ZLTM"))));
                // Three means 2 documents from 701 plus 1 from 702.
                Assert.Equal(3, LVolume.BizModel.TableByName("JG_ZLZJ_ZL", "").RecordCount);
            }
            finally
            {
                // Unsubscribing keeps the handler from answering editors opened by later tests.
                GEPSEditor.FormShown -= LShown;
                LVolume.Dispose();
            }
        }

        /// <summary>FBRYMC: the subcontract workers' roster lists the subcontracts its organisation compiled, not those of
        /// the branch above the project (or of the project at the branch).</summary>
        [Fact]
        public void SubcontractWorkersRosterListsTheOrganisationsOwnSubcontracts()
        {
            // For org 2 this builds DJ 712 (BZJGID 2), HT 722 and FB_HT 732; for org 3 it builds
            // 713, 723 and 733. Each chain differs only in the compiling organisation.
            ChangeList LRows = new ChangeList();
            foreach (int LOrg in new[] { 2, 3 })
            {
                LRows.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 710 + LOrg }, { "DJLX", "LWFBHT" }, { "BZJGID", LOrg } });
                LRows.Table("HT").Inserts.Add(new ServerRow { { "HTID", 720 + LOrg }, { "DJID", 710 + LOrg }, { "MC", "劳务合同" + LOrg } });
                LRows.Table("FB_HT").Inserts.Add(new ServerRow { { "FBHTID", 730 + LOrg }, { "DJID", 710 + LOrg }, { "HTID", 720 + LOrg } });
            }
            GEPSServiceAgent.Server.Save(LRows);
            // Each organisation gets its own roster instance, disposed before the next one opens.
            foreach (int LOrg in new[] { 2, 3 })
                using (GEPSFBRYMCFrame LRoster = (GEPSFBRYMCFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBRYMC", new GEPSModuleContext(LOrg)))
                {
                    // GetMasterRecord("~HTID") follows each roster row to its HT row. A joined
                    // string equal to one name shows that exactly the organisation's own contract
                    // is listed; org 2 sees only 劳务合同2.
                    Assert.Equal("劳务合同" + LOrg, string.Join(",", LRoster.DetailFrame.tblHT.TableIntf.CreateRecordList("", null)
                        .Cast<IGSPRecord>().Select(r => r.GetMasterRecord("~HTID").GetAsString("MC"))));
                }
        }

        /// <summary>FBWDGL: 分包安全管理 lists the contracts its organisation compiled, not the branch's at the project (or
        /// the project's at the branch).</summary>
        [Fact]
        public void SubcontractSafetyDocumentsListTheOrganisationsOwnContracts()
        {
            // Same DJ and HT pairs as the roster test but without FB_HT rows, so the list here
            // comes from HT itself.
            ChangeList LRows = new ChangeList();
            foreach (int LOrg in new[] { 2, 3 })
            {
                LRows.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 710 + LOrg }, { "DJLX", "LWFBHT" }, { "BZJGID", LOrg } });
                LRows.Table("HT").Inserts.Add(new ServerRow { { "HTID", 720 + LOrg }, { "DJID", 710 + LOrg }, { "MC", "劳务合同" + LOrg } });
            }
            GEPSServiceAgent.Server.Save(LRows);
            // Reads HT straight from the module's business model, so exactly one row, the
            // organisation's own, is expected.
            foreach (int LOrg in new[] { 2, 3 })
                using (GEPSFBWDGLFrame LDocuments = (GEPSFBWDGLFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBWDGL", new GEPSModuleContext(LOrg)))
                    Assert.Equal("劳务合同" + LOrg, string.Join(",", LDocuments.BizModel.TableByName("HT", "").CreateRecordList("", null)
                        .Cast<IGSPRecord>().Select(r => r.GetAsString("MC"))));
        }

        /// <summary>XTCSSZ 资金支付类型设置: a payment type added with 新增 is 其他费用 and 删除 takes it off again, while a seeded
        /// type and one a payment request names stay (their refusals shown), and are there after a restart.</summary>
        [Fact]
        public void PaymentTypeAddedInSystemOptionsCanBeDeleted()
        {
            ChangeList LRows = new ChangeList();
            // Type 741 is stored with ZFLXSX 5 and _SeqNo 99, and payment request 742 points at
            // it. It is the type that is expected to be refused as referenced.
            LRows.Table("System_ZJZFLXOption").Inserts.Add(new ServerRow { { "ZJZFLXID", 741 }, { "MC", "押金" }, { "ZFLXSX", 5 }, { "NFSC", true }, { "_SeqNo", 99 } });
            LRows.Table("QT_FKSQD").Inserts.Add(new ServerRow { { "FKSQDID", 742 }, { "ZJZFLXID", 741 } });
            GEPSServiceAgent.Server.Save(LRows);
            GEPSFrame LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(1));
            string LShown = "";
            // Appends the hook's second argument and a semicolon for every message box, and
            // answers Yes to every one, so the sequence of messages can be compared at the end.
            MsgBox.Hook = (c, t, b, i) => { LShown += t + ";"; return DialogResult.Yes; };
            try
            {
                Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_ZJZFLXSZDetailFrame LTypes = GEPSDetailFrame.FramesOf(LOptions)
                    .OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_ZJZFLXSZDetailFrame>().Single();
                LTypes.Active();
                // Searches all child controls for the grid by name; Single fails if it is missing
                // or duplicated.
                GSPDBGrid LGrid = (GSPDBGrid)LTypes.Controls.Find("ggZJZFLX", true).Single();
                ActionOf(LTypes, "acNew").Execute();
                LGrid.DataSource.SetAsString("MC", "保证金");
                // A row added with acNew comes with ZFLXSX 5 without the test setting it.
                Assert.Equal(5, LGrid.DataSource.CurrentRecord.GetAsInteger("ZFLXSX"));
                // Deletes the new row; this produces the confirmation message, which the hook
                // answers Yes.
                ActionOf(LTypes, "acDelete").Execute();
                // Moves to the first row, a seeded type, whose deletion is expected to be refused
                // because of its kind.
                LGrid.DataSource.First();
                ActionOf(LTypes, "acDelete").Execute();
                // With _SeqNo 99, the seeded type 741 is expected to be the last row; its deletion
                // is refused because a payment request names it.
                LGrid.DataSource.Last();
                ActionOf(LTypes, "acDelete").Execute();
                LOptions.LogCommand();
                Assert.True(LOptions.Save(null));
                // Exactly three messages appear in order, so only the first delete asked for
                // confirmation.
                Assert.Equal("确实要删除选中的支付类型吗？;只有支付类型属性为[其他费用]的支付类型才可以被删除！;该支付类型被[资金计划]或[付款申请单]模块引用，无法删除！;", LShown);
            }
            finally
            {
                MsgBox.Hook = null;
                LOptions.Dispose();
            }
            Restart();
            // Seven rows means the seeded types including 741 survived and the row added and
            // deleted here was not stored.
            Assert.Equal(7, GEPSServiceAgent.LoadTable(new GSPMemModel(), "System_ZJZFLXOption", null, null).RecordCount);
        }

        /// <summary>XTCSSZ 其他参数设置: 存在目标责任成本核算台帐 unticked, saved: after a restart the main window does not list
        /// the target cost ledger (src's page sets its Module row's Visible), the plan ledger stays; ticked again: listed.</summary>
        [Fact]
        public void TargetCostLedgerOptionHidesAndShowsTheLedgerInTheMainWindow()
        {
            // The false pass runs first, so the true pass shows that ticking the box again
            // restores the ledger after it has been hidden.
            foreach (bool LTicked in new[] { false, true })
            {
                using (GEPSFrame LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(1)))
                {
                    var LPage = GEPSDetailFrame.FramesOf(LOptions).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_QTCSSZDetailFram>().Single();
                    LPage.Active();
                    ((CheckBox)LPage.Controls.Find("cbIsExistMBZRCBHSTZ", true).Single()).Checked = LTicked;
                    LOptions.LogCommand();
                    Assert.True(LOptions.Save(null));
                }
                Restart();
                // The flag is read from the first SystemOption record after the restart, which
                // shows the checkbox value was saved.
                Assert.Equal(LTicked, GEPSServiceAgent.LoadTable(new GSPMemModel(), "SystemOption", null, null).GetRecords(0).GetAsBoolean("CZMBZRCBHSTZ"));
                using (Business.GEPSMainForm LForm = new Business.GEPSMainForm(FrameworkAuthorization.SignIn()))
                {
                    // Collects the Tag of every second-level node of the main form's single
                    // TreeView, since module codes sit one level below the top nodes.
                    var LCodes = LForm.Controls.OfType<TreeView>().Single().Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => (string)n.Tag).ToList();
                    // Only codes ending in CBHS are compared, as ordered sequences. When unticked,
                    // the null entry is dropped, leaving only MODULE.JHCBHS; when ticked,
                    // MODULE.MBZRCBHS follows it.
                    Assert.Equal(new[] { "MODULE.JHCBHS", LTicked ? "MODULE.MBZRCBHS" : null }.Where(c => c != null), LCodes.Where(c => c.EndsWith("CBHS")));
                }
            }
        }

        /// <summary>XTCSSZ 其他参数设置: 目标责任成本编制模式设置 offers its modes; the one chosen saves and reads back.</summary>
        [Fact]
        public void TargetCostModeIsChosenAndSaved()
        {
            using (GEPSFrame LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(1)))
            {
                var LPage = GEPSDetailFrame.FramesOf(LOptions).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.GEPSXTCSSZ_QTCSSZDetailFram>().Single();
                LPage.Active();
                ((Braletor.GSP.WinForm.GSPDBRadioGroup)LPage.Controls.Find("grgMBZRCBBZMS", true).Single()).Items[1].Checked = true;
                LOptions.LogCommand();
                Assert.True(LOptions.Save(null));
            }
            Restart();
            // Reads the first SystemOption record after the restart, so the value must have been
            // stored.
            Assert.Equal(1, GEPSServiceAgent.LoadTable(new GSPMemModel(), "SystemOption", null, null).GetRecords(0).GetAsInteger("MBZRCBBZMS"));
        }

        /// <summary>ZYGRGL: 自有工人管理 lists the organisation's own workers (the seed's two at the project), not the branch's,
        /// which its 删除人员 would take off.</summary>
        [Fact]
        public void OwnWorkersScreenListsTheOrganisationsOwnWorkers()
        {
            // Worker 751 is tied to JGID 2 only, so it should appear under org 2 and not under org
            // 3.
            ChangeList LRows = new ChangeList();
            LRows.Table("RY").Inserts.Add(new ServerRow { { "RYID", 751 }, { "BM", "F001" }, { "XM", "赵六" } });
            LRows.Table("FB_ZYGR").Inserts.Add(new ServerRow { { "ZYGRID", 752 }, { "JGID", 2 }, { "RYID", 751 } });
            GEPSServiceAgent.Server.Save(LRows);
            // GetMasterRecord("~RYID") turns each FB_ZYGR row into its person's XM. Org 2 expects
            // just 赵六, and org 3 expects the seeded 张三,李四.
            foreach (int LOrg in new[] { 2, 3 })
                using (GEPSFrame LWorkers = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZYGRGL", new GEPSModuleContext(LOrg)))
                    Assert.Equal(LOrg == 2 ? "赵六" : "张三,李四", string.Join(",", LWorkers.BizModel.TableByName("FB_ZYGR", "")
                        .CreateRecordList("", null).Cast<IGSPRecord>().Select(r => r.GetMasterRecord("~RYID").GetAsString("XM"))));
        }
    }
}
