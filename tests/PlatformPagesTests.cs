/*
 * Drives the platform layers under the screens through real module screens, on a LocalServer over
 * a copy of the Config folder and a fresh Data folder. Those layers are module and list frames
 * with their pages, opening a bill from another module, client-side filters, page lines and Excel
 * import. The constructor copies the configuration, connects, and installs a MsgBox.Hook that
 * stores the message text in FMessage and answers Yes, so confirmations go ahead without a dialog.
 * Restart reconnects on the same folders and signs in again, so checks made after it rest on
 * persisted data. Hooks a test installs are removed in finally blocks, or in Dispose for
 * MsgBox.Hook.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Modules.FBZYRYMC;
using Braletor.GEPS.Business.Modules.FKSQD;
using Braletor.GEPS.Business.Modules.FYXMZD;
using Braletor.GEPS.Business.Modules.GYSML;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.Business.Modules.JXJCD;
using Braletor.GEPS.Business.Modules.JXZLJSD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using C1.C1Excel;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The platform under the screens (module and list frames' pages, opening a bill, client SQL, page lines,
    /// imports), each through a src screen as the main window opens it.</summary>
    [Collection("Server")]
    public class PlatformPagesTests : IDisposable
    {
        /// <summary>
        /// The Guid suffix keeps each test instance's files apart from every other's.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-pages-" + Guid.NewGuid().ToString("N"));
        private string FMessage;

        public PlatformPagesTests()
        {
            string LConfig = Path.Combine(FRoot, "Config");
            string LFrom = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            // Copies each file to the same relative path under LConfig; the +1 drops the separator
            // after the source folder.
            foreach (string LFile in Directory.GetFiles(LFrom, "*", SearchOption.AllDirectories))
            {
                string LTo = Path.Combine(LConfig, LFile.Substring(LFrom.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTo));
                File.Copy(LFile, LTo);
            }
            Restart();
            // Set after Restart. PageLinesCarryTheBillsKey replaces it for its own run.
            MsgBox.Hook = (c, t, b, i) => { FMessage = t; return DialogResult.Yes; };
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            // MsgBox.Hook is static, so it is cleared before the next test class uses the process.
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode) where T : class
        {
            // Opens the module with context 3; the cast throws when the frame is not a T.
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        /// <summary>FBRYMC: the roster page's save check (GEPSXMZYRYMCDetailFrame.OnBeforeSave) refuses a person who
        /// leaves before entering; with the exit date put right both persons are stored.</summary>
        [Fact]
        public void ModuleFramePagesCheckTheSave()
        {
            // A LWFBHT contract with YFID 55 is saved before the roster module opens.
            GEPSHTFrame LContract = Open<GEPSHTFrame>("MODULE.LWFBHT");
            LContract.NewBill().GetMasterRecord("~HTID").SetAsInteger("YFID", 55);
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            LContract.Dispose();
            GEPSFBRYMCFrame LRoster = Open<GEPSFBRYMCFrame>("MODULE.FBRYMC");
            // The staff page is nested two detail frames down.
            GEPSXMZYRYMCDetailFrame LStaff = LRoster.DetailFrame.DetailFrame;
            // Two persons, each with an entry row whose exit date is earlier than its entry date.
            foreach (int LExitDay in new[] { 20, 25 })
            {
                LStaff.acNewZYRY.Execute();
                LStaff.acNewRYJCC.Execute();
                LStaff.dsRYJCC.CurrentRecord.SetAsFloat("JCRQ", new DateTime(2026, 12, 1).ToOADate());
                LStaff.dsRYJCC.CurrentRecord.SetAsFloat("CCRQ", new DateTime(2026, 11, LExitDay).ToOADate());
                LRoster.LogCommand();
            }
            // The refused save throws GEPSException carrying the page's message rather than
            // returning false.
            Assert.Equal("出场日期不能早于进场日期", Assert.Throws<GEPSException>(() => LRoster.Save(null)).Message);
            // Every entry row then gets an exit date after its entry date, and the save succeeds.
            foreach (IGSPRecord LRow in LStaff.tblJCC.TableIntf.Records)
                LRow.SetAsFloat("CCRQ", new DateTime(2026, 12, 20).ToOADate());
            LRoster.LogCommand();
            Assert.True(LRoster.Save(null));
            LRoster.Dispose();
            Restart();
            LRoster = Open<GEPSFBRYMCFrame>("MODULE.FBRYMC");
            // Both rows read back with the corrected exit date.
            Assert.Equal(2, LRoster.DetailFrame.DetailFrame.tblJCC.TableIntf.Records.Count(r => r.GetAsFloat("CCRQ") == new DateTime(2026, 12, 20).ToOADate()));
            LRoster.Dispose();
        }

        /// <summary>FKSQD 查看合同支付计划 on a request for the second of two other-expense contracts opens 其他支出合同 on that
        /// contract (GEPSModuleUtils.BrowseBill), after a restart.</summary>
        [Fact]
        public void BrowseBillShowsTheBillAskedFor()
        {
            GEPSHTFrame LHT = Open<GEPSHTFrame>("MODULE.HT");
            // Two contracts, JE 8000 and 6000, each saved on its own. Their HTID values are kept
            // in creation order, so LIDs[1] is the 6000 contract.
            int[] LIDs = new[] { 8000, 6000 }.Select(j => { IGSPRecord LBill = LHT.NewBill(); LBill.SetAsFloat("JE", j); LHT.LogCommand(); Assert.True(LHT.Save(null)); return LBill.GetAsInteger("HTID"); }).ToArray();
            LHT.Dispose();
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            LFrame.NewBill().SetAsInteger("HTID", LIDs[1]);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            // Actions are updated before one is executed, as the main window would do.
            LFrame.alModule.UpdateActions();
            ((Braletor.GSP.WinForm.Actions.GSPAction)typeof(GEPSFKSQDFrame).GetField("acViewHTZFTK", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(LFrame)).Execute();
            // The browsed contract opens in a form titled 其他支出合同; Single throws if none or several
            // are open.
            Form LForm = Application.OpenForms.Cast<Form>().Single(f => f.Text == "其他支出合同");
            GEPSHTFrame LShown = LForm.Controls.OfType<GEPSHTFrame>().Single();
            // JE 6000 shows that the second contract opened, not the first.
            Assert.Equal(6000, LShown.CurrentBill.DataRecord.GetAsFloat("JE"));
            LForm.Close();
            LFrame.Dispose();
        }

        /// <summary>JXZLJSD 选择租赁机械设备 before a contract is chosen: the entry rows of bills with no contract are not the
        /// contract's (MODULE.JXZLJSD.ZCJX `~BillID.ZLHTID = @ZLHTID`, both null, is not a match).</summary>
        [Fact]
        public void SqlNullComparesToNothing()
        {
            // Two entry bills for GYSID 22, one with machine 72 and one with machine 73, both
            // without a contract.
            using (GEPSJXJCDFrame LFrame = Open<GEPSJXJCDFrame>("MODULE.JXJCD"))
                foreach (int LJXID in new[] { 72, 73 })
                {
                    IGSPRecord LBill = LFrame.NewBill();
                    LBill.SetAsInteger("GYSID", 22);
                    LBill.SetAsString("JCRQ", "2026-12-01");
                    IGSPTable LLines = LFrame.BizModel.TableByName("JX_JCD_MX", "");
                    IGSPRecord LLine = LLines.NewRecord();
                    LLine.SetAsInteger("JXID", LJXID);
                    LLine.SetAsFloat("QZRQ", new DateTime(2026, 12, 1).ToOADate());
                    LLines.Append(LLine);
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
            Restart();
            int LOffered = -1;
            // Runs when the picker form is shown: it counts the rows offered and cancels, so the
            // action returns.
            EventHandler LPicker = (o, e) => { LOffered = ((GEPSEditor)o).EditorFrame.GetSourceRecords().Count; ((GEPSEditor)o).Cancel(); };
            GEPSEditor.FormShown += LPicker;
            try
            {
                using (GEPSZLJXJSDFrame LFrame = Open<GEPSZLJXJSDFrame>("MODULE.JXZLJSD"))
                {
                    // A new settlement with JSRQ set and no contract chosen.
                    LFrame.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 12, 31).ToOADate());
                    GEPSDetailFrame LPage = LFrame.DetailFrameOfPage("租赁明细");
                    LPage.Active();
                    LPage.alModuleDetail.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelect").Execute();
                    // Zero offered: neither entry row matched the missing contract.
                    Assert.Equal(0, LOffered);
                    LFrame.Cancel();
                }
            }
            finally
            {
                GEPSEditor.FormShown -= LPicker;
            }
        }

        /// <summary>CZJXJSD: lines added with 增加 on 租赁明细 carry the bill's key as src reads it (CZJSDID), so 租赁汇总明细
        /// (`where CZJSDID = {0}`, by exit row: typed lines have none) sums them after a restart.</summary>
        [Fact]
        public void PageLinesCarryTheBillsKey()
        {
            // From here on, any message box fails the test with its text.
            MsgBox.Hook = (c, t, b, i) => { throw new InvalidOperationException(t); };
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                // Three lines: JXID 72 with 100, 73 with 250, and 72 with 30. After the restart
                // the summary page shows one row with ZLF 380, which is 100 + 250 + 30.
                foreach (double[] LLine in new[] { new[] { 72, 100.0 }, new[] { 73, 250.0 }, new[] { 72, 30.0 } })
                {
                    LPage.acAdd.Execute();
                    IGSPRecord LRow = LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1];
                    LRow.SetAsInteger("JXID", (int)LLine[0]);
                    LRow.SetAsFloat("JE", LLine[1]);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LPage = LFrame.DetailFrameOfPage("租赁汇总明细");
                // vwZLHZMX is non-public, so it is read by reflection.
                Braletor.GSP.WinForm.GSPView LView = (Braletor.GSP.WinForm.GSPView)LPage.GetType().GetField("vwZLHZMX", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LPage);
                Assert.Equal(new[] { 380.0 }, Enumerable.Range(0, LView.RecordCount).Select(i => LView[i].GetAsFloat("ZLF")));
            }
        }

        /// <summary>FYXMZD 导入Excel: a sheet whose first row is an item is refused with src's message (DoImport logs no
        /// command) and none of its rows stays or is saved; the sheet put right imports its category and both items.</summary>
        [Fact]
        public void RefusedImportRowsAreNotSaved()
        {
            string LFileName = Path.Combine(FRoot, "fyxm.xls");
            // The import reads this path instead of asking for a file.
            ExcelOpUtils.FileHook = AImport => LFileName;
            try
            {
                GEPSFYXMZDFrame LFrame = Open<GEPSFYXMZDFrame>("MODULE.FYXMZD");
                Braletor.GSP.WinForm.Actions.Action LImport = (Braletor.GSP.WinForm.Actions.Action)typeof(GEPSFYXMZDFrame)
                    .GetField("acFYXMZDImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                foreach (bool LRight in new[] { false, true })
                {
                    // A header row, then one category row and two item rows.
                    string[][] LRows = { new[] { "级别", "类型", "编码", "费用分类/费用项目", "备注" }, new[] { "1", "分类", "01", "管理费", "" },
                        new[] { "", "项目", "0101", "差旅费", "" }, new[] { "", "项目", "0102", "办公费", "" } };
                    C1XLBook LBook = new C1XLBook();
                    // The wrong order puts both items ahead of the category, so sheet row 2 is an
                    // item and the import is refused. The right order keeps the rows as listed.
                    int[] LOrder = LRight ? new[] { 0, 1, 2, 3 } : new[] { 0, 2, 3, 1 };
                    for (int r = 0; r < 4; r++)
                        for (int c = 0; c < 5; c++)
                            LBook.Sheets[0][r, c].Value = LRows[LOrder[r]][c];
                    LBook.Save(LFileName);
                    if (LRight)
                        LImport.Execute();
                    else
                        Assert.StartsWith("第2行的的费用项目找不到对应的费用分类", Assert.Throws<GEPSException>(() => LImport.Execute()).Message);
                    // After the refusal nothing has changed and CB_FYXM is empty. After the right
                    // import there are 2 items and unsaved changes. Save must succeed in both
                    // cases.
                    Assert.Equal(LRight, LFrame.HasDataChanged());
                    Assert.Equal(LRight ? 2 : 0, LFrame.smModule.TableByName("CB_FYXM").RecordCount);
                    Assert.True(LFrame.Save(null));
                }
                LFrame.Dispose();
                Restart();
                LFrame = Open<GEPSFYXMZDFrame>("MODULE.FYXMZD");
                IGSPTable LItems = LFrame.smModule.TableByName("CB_FYXM");
                // Each item is read back with the name of its category, reached through ~FYFLID.
                Assert.Equal(new[] { "差旅费:管理费", "办公费:管理费" }, Enumerable.Range(0, LItems.RecordCount).Select(i => LItems[i].GetAsString("MC") + ":" + LItems[i].GetMasterRecord("~FYFLID").GetAsString("MC")));
                LFrame.Dispose();
            }
            finally
            {
                ExcelOpUtils.FileHook = null;
            }
        }

        /// <summary>CLGYSML: the list screen shows the pages its settings list; on 评定信息 (GEPSHZDW_PDXXDetailFrame, the
        /// unit's own evaluations while no evaluation module is deployed) two evaluations give the unit the newest one's
        /// grade, read back after a restart.</summary>
        [Fact]
        public void ListScreenShowsItsConfiguredPages()
        {
            GEPSHZDWFrame LFrame = (GEPSHZDWFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLGYSML", new GEPSModuleContext(1));
            // Only the first four tabs are compared.
            Assert.Equal(new[] { "评定信息", "资质", "所属类别", "不良记录" }, LFrame.pcDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Text).Take(4));
            // Selects unit 51 in the list, so the page works on that unit.
            LFrame.dsList.CurrentRecord = LFrame.dsList.RowNodes.Select(n => n.RecordIntf).First(r => r.GetAsInteger("HZDWID") == 51);
            GEPSHZDW_PDXXDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSHZDW_PDXXDetailFrame>().Single();
            // Two evaluations: day 1 with grade B and day 10 with grade A. The newer one's grade,
            // A, is expected on the unit.
            foreach (object[] LRow in new[] { new object[] { 1, "B" }, new object[] { 10, "A" } })
            {
                LPage.acAdd.Execute();
                LPage.dsModuleDetail.CurrentRecord.SetAsFloat("PDRQ", new DateTime(2026, 12, (int)LRow[0]).ToOADate());
                LPage.dsModuleDetail.CurrentRecord.SetAsString("PDDJ", (string)LRow[1]);
                LFrame.LogCommand();
            }
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSHZDWFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLGYSML", new GEPSModuleContext(1));
            // After the restart unit 51 carries grade A, and HZDW_SelfPJ holds both of its
            // evaluation rows.
            Assert.Equal("A", LFrame.BizModel.TableByName("HZDW", "").Locate("HZDWID", 51).GetAsString("PDDJ"));
            Assert.Equal(2, LFrame.BizModel.TableByName("HZDW_SelfPJ", "").CreateRecordList("HZDWID = 51").Count);
            LFrame.Dispose();
        }
    }
}
