/*
 * Reproduces faults of the platform's pages through the module screens that met them, each against
 * a LocalServer on a private copy of the Config folder and a fresh Data folder. The constructor
 * copies the configuration and connects. Restart builds a new LocalServer on the same folders and
 * signs in again. Dispose disconnects, clears MsgBox.Hook and deletes the folder. Most tests edit
 * a bill, call LogCommand and then Save, restart, and read the result back, so their assertions
 * hold only for values persisted in the Data folder. Modal dialogs are answered by
 * Application.Idle handlers that run while the opening call is blocked, and Press feeds key-down
 * messages straight into a control's key preprocessing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Modules.GYSML;
using Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Faults of the platform's pages, each through the src page that met it, opened as the main window opens it.</summary>
    [Collection("Server")]
    public class PlatformPageFaultsTests : IDisposable
    {
        /// <summary>
        /// The Guid suffix gives each test instance its own folder; the "Server" collection keeps
        /// these tests from running in parallel on the shared agent connection.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-faults-" + Guid.NewGuid().ToString("N"));

        public PlatformPageFaultsTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            // Copies each configuration file to the same relative path under FRoot\Config; the +1
            // skips the separator after the source folder.
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            Restart();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            // MsgBox.Hook is static, so it is cleared here to stop a hook set during one test from
            // answering another test's messages.
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            // A new server on the same folders, so anything read after this call comes from what
            // was saved before it.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode, GEPSModuleContext AContext = null) where T : GEPSFrame
        {
            // A null context becomes GEPSModuleContext(3). Callers pass their own context when the
            // module must run for another organisation or user.
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, AContext ?? new GEPSModuleContext(3));
        }

        [Fact]
        public void ModuleGridPageAddsThroughItsOwnAdd()
        {
            // MODULE.HZDW's 资质 (GEPSHZDW_QYZZDetailFrame): 增加资质文件 runs src's OnAdd, which asks for a file; two files make two
            // qualifications named after them, whose 文件 column shows the file, also after a restart.
            Queue<string> LFiles = new Queue<string>();
            // Two files, each containing its own name; the queue hands their full paths to the
            // dialogs in this order.
            foreach (string LName in new[] { "License.pdf", "Grade.pdf" })
            {
                LFiles.Enqueue(Path.Combine(FRoot, LName));
                File.WriteAllText(LFiles.Last(), LName);
            }
            // For each modal form, the handler reads a non-public field named "owner" as a
            // FileDialog. When it is one and a path remains, the handler dequeues the next path
            // into FileName, sets the dialog's non-public disable_form_closed_event flag, and
            // closes the modal form by setting DialogResult to OK.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FileDialog LDialog = LForm.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(LForm) as FileDialog;
                    if (LDialog != null && LFiles.Count > 0)
                    {
                        LDialog.FileName = LFiles.Dequeue();
                        typeof(FileDialog).GetField("disable_form_closed_event", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(LDialog, true);
                        LForm.DialogResult = DialogResult.OK;
                    }
                }
            };
            GEPSHZDWFrame LFrame = Open<GEPSHZDWFrame>("MODULE.HZDW");
            // Single throws unless the module has exactly one page of this type.
            GEPSHZDW_QYZZDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSHZDW_QYZZDetailFrame>().Single();
            LPage.Active();
            LFrame.acNew.Execute();
            // The new list row's master record through ~HZDWID is the unit itself, which gets a
            // code and a name before the save.
            IGSPRecord LUnit = LFrame.dsList.CurrentRecord.GetMasterRecord("~HZDWID");
            LUnit.SetAsString("BM", "G020");
            LUnit.SetAsString("MC", "Unit20");
            // Attached only around the two clicks. Each click opens one file dialog and uses one
            // path from the queue.
            Application.Idle += LIdle;
            try
            {
                LPage.c1CommandAdd.PerformClick();
                LPage.c1CommandAdd.PerformClick();
            }
            finally
            {
                Application.Idle -= LIdle;
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open<GEPSHZDWFrame>("MODULE.HZDW");
            LPage = LFrame.DetailFrames.OfType<GEPSHZDW_QYZZDetailFrame>().Single();
            LPage.Active();
            // After the restart the list's current row points at the saved unit, so the page shows
            // that unit's qualifications.
            Assert.Equal(LUnit.ID, LFrame.ListDataSource.GetAsInteger("HZDWID"));
            // Column 0 holds the qualification name and column 2 the file. Sorting makes the check
            // independent of row order, so "Grade Grade.pdf" comes before "License License.pdf".
            Assert.Equal(new[] { "Grade Grade.pdf", "License License.pdf" }, Enumerable.Range(0, LPage.ggModuleDetail.RowCount)
                .Select(r => LPage.ggModuleDetail.GetCellText(0, r) + " " + LPage.ggModuleDetail.GetCellText(2, r)).OrderBy(t => t));
        }

        [Fact]
        public void PagesOnOneTableNameKeepTheirOwnRows()
        {
            // MODULE.CLZLCCD: 出场 12 and 8, 报损 1 and 1 of two materials; 出场汇总 and 报损汇总 (GEPSZLZZCL_CLHZDetailFrame, both on
            // CLHZ) each keep their own sums after both were shown, on the page and on the report's sheets, also after a restart.
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CLZLCCD");
            GEPSBillCLDetailFrame LLines = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LLines.Active();
            LFrame.NewBill();
            // Two lines: CLID 21 with CCSL 12 and CLID 22 with CCSL 8, each with BSSL 1.
            foreach (var LRow in new[] { new { CL = 21, CC = 12.0 }, new { CL = 22, CC = 8.0 } })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow.CL);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("CCSL", LRow.CC);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("BSSL", 1);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.CLZLCCD");
            // Both tabs are selected in turn, so both pages on CLHZ have been shown before either
            // one builds its report sheet.
            foreach (string LCaption in new[] { "出场汇总", "报损汇总" })
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == LCaption);
            GEPSReportDefine LReport = new GEPSReportDefine();
            // Each CLHZ page adds its grid to the report. For each grid, the check joins column 1
            // (material) and column 4 (sum) in sorted order: 8 and 12 on the first sheet, 1 and 1
            // on the second. This shows that one page's sums did not replace the other's.
            foreach (GEPSDetailFrame LPage in LFrame.DetailFrames.OfType<GEPSZLZZCL_CLHZDetailFrame>())
                LPage.DefineReport(LReport);
            Assert.Equal(new[] { "圆钢 8,螺纹钢 12", "圆钢 1,螺纹钢 1" }, LReport.Grids.Select(g => string.Join(",", Enumerable.Range(0, g.Grid.RowCount)
                .Select(r => g.Grid.GetCellText(1, r) + " " + g.Grid.GetCellText(4, r)).OrderBy(t => t))));
        }

        [Fact]
        public void HostedPageShowsItsHostsToolbarOnly()
        {
            // MODULE.YDSCJH as xm: 产值规模明细 (GEPSSCJHTJDetailFrame, inside GEPSSCJHTJDetailFrames) gets its rows from the
            // host's 选择项目/单位工程; it shows no 增加 and 删除 of its own (a row of no unit work fails the save's checks).
            GEPSModuleContext LContext = new GEPSModuleContext(FrameworkAuthorization.SignIn("xm").OrgID);
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.YDSCJH", LContext);
            GEPSSCJHTJDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSCJHTJDetailFrame>().Single();
            LPage.Active();
            // The page's own toolbar must carry no command links.
            Assert.Empty(LPage.tbxDetail.CommandLinks);
        }
        [Fact]
        public void MirrorPageComputesItsTableFromTheBillAsItStands()
        {
            // MODULE.ZJSZJH: a new plan, 自动汇总 on 收支汇总 (GEPSZJSZJHSZHZDetailFrame, OrgShow, which the module's definition
            // computes from the summary rows) lists the organisation's summary row at once and after the save, not only after a
            // restart; its remark typed on the page is saved with the row.
            GEPSModuleContext LContext = new GEPSModuleContext(1);
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZJSZJH", LContext);
            // NewBill opens a modal cycle form. This handler sets its Year and Month and accepts
            // it.
            EventHandler LAnswer = (s, e) =>
            {
                foreach (Braletor.GEPS.Data.GEPSSelectCycleForm LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2026;
                    LForm.Month = 11;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LAnswer;
            LFrame.NewBill();
            // Detached right after NewBill, since only that call shows the cycle form.
            Application.Idle -= LAnswer;
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "收支汇总");
            var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHSZHZDetailFrame>().Single();
            // The action is found by its caption among the components the page owns; Single throws
            // when none or several match.
            Braletor.GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "自动汇总").Execute();
            // Checked on row 0, column 0 right after the action and before any save.
            Assert.Equal("集团公司", LPage.ggData.GetCellText(0, 0));
            LPage.dsData.CurrentRecord.SetAsString("BZ", "Note1");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // After the save, the same frame, without being reopened, shows the organisation in
            // column 0 and the remark in column 4 of row 0.
            Assert.Equal("集团公司 Note1", LPage.ggData.GetCellText(0, 0) + " " + LPage.ggData.GetCellText(4, 0));
            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.ZJSZJH", LContext);
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "收支汇总");
            LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHSZHZDetailFrame>().Single();
            Assert.Equal("集团公司 Note1", LPage.ggData.GetCellText(0, 0) + " " + LPage.ggData.GetCellText(4, 0));
        }

        [Fact]
        public void SaveWritesTheValueStillInACellEditor()
        {
            // MODULE.CLZD: 增加换算单位 twice on 螺纹钢, 换算系数 (DataHS.GSF) 0.001 and 2.5, the last still in its cell's editor when
            // 保存 is clicked: both factors are saved, read back after a restart.
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLZD", new GEPSModuleContext(1));
            // The unit-conversion grid is found by its control name anywhere below the frame.
            Braletor.GEPS.Controls.GEPSGrid LGrid = LFrame.Controls.Find("ggHSDW", true).OfType<Braletor.GEPS.Controls.GEPSGrid>().Single();
            foreach (string LUnit in new[] { "kg", "box" })
            {
                // Each acNewHSDW appends a row, and column 0 of the last row gets the unit, so kg
                // ends up in row 0 and box in row 1.
                Braletor.GSP.WinForm.GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNewHSDW").Execute();
                LGrid.SetCellText(0, LGrid.RowCount - 1, LUnit);
            }
            // Row 0's factor is set directly. Row 1's factor is typed into an open editor and not
            // committed before acSave runs.
            LGrid.SetCellText(1, 0, "0.001");
            LGrid.CurrentCell = LGrid[1, 1];
            Assert.True(LGrid.BeginEdit(true), "edit");
            LGrid.EditingControl.Text = "2.5";
            LFrame.acSave.Execute();
            Restart();
            // Read straight from CL_DWHSZD on the server for CLID 21, not through the screen.
            // Sorted, "box 2.5" comes before "kg 0.001".
            Assert.Equal(new[] { "box 2.5", "kg 0.001" }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_DWHSZD", "CLID = 21", null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsString("HSDW") + " " + r.GetAsFloat("HSXS")).OrderBy(t => t));
        }

        [Fact]
        public void PayeesPickedByTypeRowShowUnderTheirTypeInThePaymentSummary()
        {
            // MODULE.ZJSZJH: two payees picked on 分供方明细 under 材料费 (their lines name the type's row BTID only), 1000 and 300
            // planned; 支付汇总 lists them under 材料费 (its payee grid takes the lines of the selected type, ZJZFLXID), also
            // after a restart.
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZJSZJH");
            EventHandler LAnswer = (s, e) =>
            {
                // Accepts the cycle form with whatever values it shows.
                foreach (Braletor.GEPS.Data.GEPSSelectCycleForm LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                    LForm.DialogResult = DialogResult.OK;
            };
            Application.Idle += LAnswer;
            LFrame.NewBill();
            Application.Idle -= LAnswer;
            var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHFGFDetailFrame>().Single();
            // The payees are HZDW records 51 and 52, loaded into a separate GSPMemModel and passed
            // as if picked in the selector.
            IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
            foreach (int LID in new[] { 51, 52 })
                LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(LID));
            LPage.Active();
            // Row 1 of FGFZFMXBT is made current first, so DoHandleSelectedGYS creates the payee
            // lines under that type row.
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("FGFZFMXBT", "").FindByID(1);
            LPage.DoHandleSelectedGYS(LPayees, null);
            // Locate by GYSID finds each payee's line, which gets a planned JHJE of 1000 or 300.
            LFrame.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "").Locate("GYSID", 51).SetAsFloat("JHJE", 1000);
            LFrame.BizModel.TableByName("ZJ_SZJH_FGFZFMX", "").Locate("GYSID", 52).SetAsFloat("JHJE", 300);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.ZJSZJH");
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "支付汇总");
            var LSummary = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHZFMXDetailFrame>().Single();
            // Making the same type row current on the summary page is what filters its payee grid
            // to that type's lines.
            LSummary.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("FGFZFMXBT", "").FindByID(1);
            Braletor.GEPS.Controls.GEPSGrid LGrid = LSummary.Controls.Find("ggFGFMX", true).OfType<Braletor.GEPS.Controls.GEPSGrid>().Single();
            // Column 0 holds the payee and column 4 the planned amount, in sorted order.
            Assert.Equal(new[] { "乙建材公司 300", "甲钢铁贸易公司 1000" }, Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid.GetCellText(0, r) + " " + LGrid.GetCellText(4, r)).OrderBy(t => t));
        }

        [Fact]
        public void MachineCellKeepsItsMachineWhenTheTextNamesNone()
        {
            // MODULE.JXSZD 单据 (BillInfo.LEF: 机械 JXID shown as ~JXID.MC): Down and Enter pick 塔式起重机; then a typed text naming
            // no machine and Enter keep it, with no message ("Input string was not in a correct format."); read back after a restart.
            List<string> LShown = new List<string>();
            // Records the type name of each modal form and closes it. A message box therefore
            // cannot block the test, but it does make LShown non-empty.
            EventHandler LClose = (s, e) =>
            {
                foreach (Form LModal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    LShown.Add(LModal.GetType().Name);
                    LModal.Close();
                }
            };
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JXSZD");
            // The frame is docked in a shown form so the grid has a handle and can enter edit mode
            // and receive key messages.
            using (Form LForm = new Form { Width = 1000, Height = 700 })
            {
                LFrame.Dock = DockStyle.Fill;
                LForm.Controls.Add(LFrame);
                LForm.Show();
                IGSPRecord LBill = LFrame.NewBill();
                Braletor.GEPS.Controls.GEPSRecordGrid LGrid = LFrame.grgBillInfo;
                Application.Idle += LClose;
                // First pass: Down then Enter picks an entry from the list. Second pass: typing
                // ZC-9 and pressing Enter must leave that pick in place.
                foreach (string LText in new[] { null, "ZC-9" })
                {
                    // Row 3, column 1 is the machine cell.
                    LGrid.CurrentCell = LGrid[1, 3];
                    Assert.True(LGrid.BeginEdit(true), "edit");
                    if (LText == null)
                        Press(LGrid.EditingControl, Keys.Down);
                    else
                        LGrid.EditingControl.Text = LText;
                    Press(LGrid.EditingControl, Keys.Enter);
                }
                Application.Idle -= LClose;
                // No modal form may appear during either edit.
                Assert.Empty(LShown);
                Assert.Equal("塔式起重机", LGrid.GetCellText(1, 3));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                Restart();
                // Read from JX_SZD by the bill's ID. JXID 72 is the machine asserted for the first
                // pass's pick, unchanged by the second pass.
                Assert.Equal(72, GEPSServiceAgent.LoadTable(new GSPMemModel(), "JX_SZD", null, null).FindByID(LBill.ID).GetAsInteger("JXID"));
            }
        }

        private static void Press(Control AControl, Keys AKey)
        {
            // The key code goes in wParam and lParam is zero; reading Handle creates the control's
            // handle if it has none yet.
            Message LMessage = Message.Create(AControl.Handle, 0x100, (IntPtr)(int)AKey, IntPtr.Zero); // WM_KEYDOWN
            // PreProcessMessage runs the control's key preprocessing synchronously on this thread,
            // without going through the message queue.
            AControl.PreProcessMessage(ref LMessage);
        }
    }
}
