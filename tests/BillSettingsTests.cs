/*
 * Each test builds bills through the real module frames, saves them, restarts the local server on
 * the same data folder, and checks what is read back. The constructor copies the build output's
 * whole Config tree into a fresh temporary root, then connects. Open records every frame it opens;
 * Restart disposes those frames before connecting a new LocalServer over the same Config and Data
 * folders and signing in again. Pick and the inline handlers drive popup selection editors by
 * subscribing to GEPSEditor.FormShown only around one action's Execute. Dispose closes the frames,
 * disconnects, clears MsgBox.Hook and deletes the root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Modules.CLZLHT;
using Braletor.GEPS.Business.Modules.CLZZCCD;
using Braletor.GEPS.Business.Modules.JXZLJSD;
using Braletor.GEPS.Business.Modules.YS.BZ.CS;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The bills' settings, seed and schema: each job through its src class from a fresh data folder,
    /// read back after a restart.</summary>
    [Collection("Server")]
    public class BillSettingsTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each instance its own folder. xUnit builds a new instance for each test,
        /// so every test starts from fresh data.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-billsettings-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Frames opened through Open; CloseAll disposes them and empties the list.
        /// </summary>
        private readonly List<Control> FOpened = new List<Control>();

        public BillSettingsTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                // Substring(LSource.Length + 1) drops the source folder and its separator, keeping
                // the relative path. For example, <base>\Config\Module\X\Module.xml becomes
                // FRoot\Config\Module\X\Module.xml.
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                // File.Copy does not create folders, so the target's folder is made first.
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            // Opens the first connection, on the copied Config and a Data folder that does not
            // exist yet.
            Restart();
        }

        public void Dispose()
        {
            // Frames are disposed while the connection is still up, and only then is it dropped
            // with Connect(null).
            CloseAll();
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void CloseAll()
        {
            foreach (Control LFrame in FOpened)
                LFrame.Dispose();
            FOpened.Clear();
        }

        private void Restart()
        {
            // Frames from before the restart are disposed first, so none keeps records from the
            // old connection.
            CloseAll();
            // The same Config and Data paths are used every time, so what one connection saved is
            // what the next one reads.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private GEPSBillFrame Open(string AModuleCode, int AOrgID = 3)
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
            FOpened.Add(LFrame);
            return LFrame;
        }

        /// <summary>
        /// Single throws unless the frame has exactly one detail page of type T. The page is
        /// activated before it is returned.
        /// </summary>
        private static T Page<T>(GEPSBillFrame AFrame) where T : GEPSDetailFrame
        {
            T LPage = AFrame.DetailFrames.OfType<T>().Single();
            LPage.Active();
            return LPage;
        }

        /// <summary>Runs the page action named AText; its editor picks the offered records with the given IDs, then OK.</summary>
        private static void Pick(Control APage, string AText, params int[] AIDs)
        {
            // For each requested ID, in order, the handler makes that offered record current and
            // moves it in with acMoveIn, then confirms the editor with Ok.
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                foreach (int LID in AIDs)
                {
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(LID);
                    LPick.acMoveIn.Execute();
                }
                LEditor.Ok();
            };
            // The handler is attached only for this one Execute and removed in finally, even if
            // Execute throws, so no later editor is driven by it.
            GEPSEditor.FormShown += LShown;
            try
            {
                // Single matches on the action's Text and throws if no action, or more than one,
                // on the page has that text.
                GSPComponent.OwnedBy(APage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText).Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
        }

        /// <summary>
        /// Each record becomes its field expressions' values joined by spaces. Records are then
        /// sorted ordinally and joined by ";", so the result does not depend on record order.
        /// Example: "圆钢 30 450 450;螺纹钢 10 4000 4100".
        /// </summary>
        private static string Show(GSPView AView, params string[] AFields)
        {
            return string.Join(";", Enumerable.Range(0, AView.RecordCount).Select(i => string.Join(" ", AFields.Select(f => AView[i].EvalExpr(f).AsString)))
                .OrderBy(t => t, StringComparer.Ordinal));
        }

        /// <summary>Bullet 7: the seeded system option AutoCreateCLJGTCD is on, so a new purchase settlement's save makes
        /// its price adjustment bill (GEPSCLCGJSDFrame.OnSave) of the settled receipt rows.</summary>
        [Fact]
        public void SettlementMakesItsPriceAdjustmentBill()
        {
            GEPSBillFrame LReceipts = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReceipts);
            int LReceipt = LReceipts.NewBill().ID;
            // Materials 21 and 22 become the receipt's two rows.
            Pick(LLines, "选择字典材料", 21, 22);
            foreach (IGSPRecord LRow in LLines.dsBillDetail.RowNodes.Select(n => n.RecordIntf))
            {
                // Material 21 gets 10 at 4000, and 22 gets 30 at 450. The asserts later read these
                // back by name.
                LRow.SetAsFloat("SL", LRow.GetAsInteger("CLID") == 21 ? 10 : 30);
                LRow.SetAsFloat("DJ", LRow.GetAsInteger("CLID") == 21 ? 4000 : 450);
            }
            LReceipts.LogCommand();
            Assert.True(LReceipts.Save(null));
            GEPSBillFrame LSettlements = Open("MODULE.CLCGJSD");
            LSettlements.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 11, 20).ToOADate());
            Pick(Page<PurchaseSettlementBillDetailFrame>(LSettlements), "选择单据", LReceipt);
            // Only material 21's settled price changes, from 4000 to 4100, so only its adjustment
            // row shows a difference.
            LSettlements.BizModel.TableByName("CL_CGJSD_CLMX", "").Locate("CLID", 21).SetAsFloat("BZRKDJ", 4100);
            LSettlements.LogCommand();
            Assert.True(LSettlements.Save(null));
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLJGDCD");
            // 圆钢, material 22, keeps 450 as both receipt price and SJDJ. 螺纹钢, material 21, shows
            // receipt price 4000 against SJDJ 4100.
            Assert.Equal("圆钢 30 450 450;螺纹钢 10 4000 4100", Show(Page<GEPSBillGridDetailFrame>(LFrame).vwBillDetail, "~CLID.MC", "~RKDMXID.SL", "~RKDMXID.DJ", "SJDJ"));
        }
        /// <summary>Bullet 8: CLZLCCD's material page lists its material rows only; the repair row each new bill gets
        /// (GEPSZLZZCLCCDFrame.OnAfterInsertBill, LX 1) is on 维修项明细 with the contract items picked under it.</summary>
        [Fact]
        public void LeaseExitBillKeepsItsRepairRowOffTheMaterialPage()
        {
            GEPSBillFrame LFrame = Open("MODULE.CLZLCCD");
            GEPSBillCLDetailFrame LMaterials = Page<GEPSBillCLDetailFrame>(LFrame);
            LFrame.NewBill();
            Pick(LMaterials, "选择字典材料", 21, 22);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLZLCCD");
            // Only the two picked materials show; the repair row is not on this page.
            Assert.Equal("圆钢;螺纹钢", Show(Page<GEPSBillCLDetailFrame>(LFrame).vwBillDetail, "~CLID.MC"));
            // A single "1" means exactly one repair row, with LX 1; two rows would give "1;1".
            Assert.Equal("1", Show(Page<GEPSZLZZCLCCD_WXXMXDetailFrame>(LFrame).vwBillDetail, "LX"));
        }

        /// <summary>Bullet 11: CLZLHT's 维修项明细 (GEPSCLZLHT_WXXMXFrame) has its own grid: 增加维修项 adds items, saved.</summary>
        [Fact]
        public void LeaseContractTakesRepairItems()
        {
            GEPSBillFrame LFrame = Open("MODULE.CLZLHT");
            GEPSCLZLHT_WXXMXFrame LPage = Page<GEPSCLZLHT_WXXMXFrame>(LFrame);
            LFrame.NewBill();
            foreach (string LName in new[] { "Weld", "Paint" })
            {
                // acAdd makes the new row current, so the name below goes onto that row.
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLZLHT");
            LPage = Page<GEPSCLZLHT_WXXMXFrame>(LFrame);
            // Column 1 of the first two rows is sorted, so the order the rows were saved in does
            // not matter.
            Assert.Equal(new[] { "Paint", "Weld" }, Enumerable.Range(0, 2).Select(r => LPage.ggBillDetail.GetCellText(1, r)).OrderBy(t => t));
        }
        /// <summary>Bullet 10: an entry bill's date (JX_JCD.JCRQ) is a date: ZLJXJSD's 单据明细 (GEPSZLJXJSD_DJMXFrame) shows it so.</summary>
        [Fact]
        public void LeaseSettlementShowsTheEntryBillsDates()
        {
            ChangeList LContract = new ChangeList();
            // The contract row is written straight to the server, so the entry bills and the
            // settlement can refer to ZLHTID 9500.
            LContract.Table("JX_ZLHT").Inserts.Add(new ServerRow { { "ZLHTID", 9500 } });
            GEPSServiceAgent.Server.Save(LContract);
            GEPSBillFrame LFrame = Open("MODULE.JXJCD");
            // Two entry bills of type LX 1 on the contract, dated 10 and 12 December, each saved
            // on its own.
            foreach (int LDay in new[] { 10, 12 })
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsInteger("LX", 1);
                LBill.SetAsInteger("ZLHTID", 9500);
                LBill.SetAsFloat("JCRQ", new DateTime(2026, 12, LDay).ToOADate());
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            LFrame = Open("MODULE.JXZLJSD");
            LFrame.NewBill().SetAsInteger("ZLHTID", 9500);
            // The handler moves every offered entry bill in with acMoveInAll, then confirms the
            // editor.
            EventHandler LShown = (o, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)o;
                ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame).acMoveInAll.Execute();
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // This action is found by Name rather than by Text.
                GSPComponent.OwnedBy(Page<GEPSZLJXJSD_DJMXFrame>(LFrame)).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelectBill").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            GEPSZLJXJSD_DJMXFrame LPage = Page<GEPSZLJXJSD_DJMXFrame>(Open("MODULE.JXZLJSD"));
            // Column 2 must read as yyyy-MM-dd text; a raw OLE date number would fail this check.
            Assert.Equal(new[] { "2026-12-10", "2026-12-12" }, Enumerable.Range(0, 2).Select(r => LPage.ggBillDetail.GetCellText(2, r)).OrderBy(t => t));
        }
        /// <summary>Bullet 9: GYSCPWithGCXX's header (BillInfo.LEF) takes the unit's code, name and rating that
        /// GEPSGYSCPFrame's 加入名录 reads: both units reach the list (HZDW) with their rating.</summary>
        [Fact]
        public void SupplierPreEvaluationHeaderFeedsTheList()
        {
            string LMessages = "";
            // Every message text is appended to LMessages, so the assert below checks both
            // messages and their order.
            MsgBox.Hook = (c, t, b, i) => { LMessages += t; return DialogResult.OK; };
            // This module is opened for org 1, not the default 3.
            GEPSBillFrame LFrame = Open("MODULE.GYSCPWithGCXX", 1);
            foreach (string[] LUnit in new[] { new[] { "G01", "UnitG", "1" }, new[] { "G02", "UnitH", "3" } })
            {
                LFrame.NewBill();
                // ReBind fills the header grid, which lists one field per row: its caption is in
                // column 0 and its value in column 1.
                LFrame.grgBillInfo.ReBind(true, true);
                for (int r = 0; r < LFrame.grgBillInfo.RowCount; r++)
                {
                    // The caption's position among the three names picks the matching value from
                    // LUnit. Rows with any other caption are left alone.
                    int LIndex = Array.IndexOf(new[] { "编码", "名称", "评定状态" }, LFrame.grgBillInfo.GetCellText(0, r));
                    if (LIndex >= 0)
                        Assert.True(LFrame.grgBillInfo.SetCellText(1, r, LUnit[LIndex]));
                }
                // SXBZ is set to true before the save, and the 加入名录 action then runs on the saved
                // bill.
                LFrame.CurrentBill.DataRecord.SetAsBoolean("SXBZ", true);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acJRML").Execute();
            }
            Assert.Equal("初评编码为[G01]分供商加入名录成功！初评编码为[G02]分供商加入名录成功！", LMessages);
            Restart();
            // Only HZDW rows with HZDWCPID > 0 are read. Each must carry the code, name and rating
            // entered in the header.
            Assert.Equal("G01 UnitG 1;G02 UnitH 3", string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).CreateRecordList("HZDWCPID > 0", null)
                .Select(r => r.GetAsString("BM") + " " + r.GetAsString("MC") + " " + r.GetAsString("PDZT")).OrderBy(t => t)));
        }
        /// <summary>Bullet 12: the subcontract budgets show src's 测算明细 (GEPSCSMXDetailFrameEx over YSFYX) as SRYS does.</summary>
        [Fact]
        public void SubcontractBudgetKeepsItsCostItems()
        {
            GEPSBillFrame LFrame = Open("MODULE.ZYFBYS");
            GEPSCSMXDetailFrameEx LPage = Page<GEPSCSMXDetailFrameEx>(LFrame);
            LFrame.NewBill();
            // acAddFL adds the Earth row, which the two rows below hang under.
            LPage.acAddFL.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "Earth");
            foreach (string LName in new[] { "Dig", "Fill" })
            {
                // Earth is made current again before each acAdd, so both new rows get Earth as
                // their parent (~PID).
                LPage.dsBillDetail.CurrentRecord = LPage.vwBillDetail.ViewIntf.CreateRecordList("MC = 'Earth'", null)[0];
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
                // JE is the name's length times 100: Dig gets 300 and Fill gets 400.
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("JE", LName.Length * 100);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LPage = Page<GEPSCSMXDetailFrameEx>(Open("MODULE.ZYFBYS"));
            // Earth has no JE and no parent, so it shows as "Earth" followed by two spaces.
            Assert.Equal("Dig 300 Earth;Earth  ;Fill 400 Earth", Show(LPage.vwBillDetail, "MC", "JE", "~PID.MC"));
        }
        /// <summary>Bullet 13: MODULE.CLZRZCD (GEPSCLZRZCDDetailFrame) takes its material rows; CLCGJSD's 选择入库单 offers the
        /// direct in/out bill not yet settled (GetDJMXModuleCode), and its rows become the settlement's lines.</summary>
        [Fact]
        public void PurchaseSettlementSettlesADirectInOutBill()
        {
            GEPSBillFrame LFrame = Open("MODULE.CLZRZCD");
            GEPSCLZRZCDDetailFrame LLines = Page<GEPSCLZRZCDDetailFrame>(LFrame);
            int LBill = LFrame.NewBill().ID;
            Pick(LLines, "选择字典材料", 21, 22);
            foreach (IGSPRecord LRow in LLines.dsBillDetail.RowNodes.Select(n => n.RecordIntf))
            {
                // This bill's quantity field is BZSL, where the receipt in the first test uses SL.
                // Prices are as in that test: 21 gets 10 at 4000, and 22 gets 30 at 450.
                LRow.SetAsFloat("BZSL", LRow.GetAsInteger("CLID") == 21 ? 10 : 30);
                LRow.SetAsFloat("DJ", LRow.GetAsInteger("CLID") == 21 ? 4000 : 450);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal("圆钢 30 450;螺纹钢 10 4000", Show(Page<GEPSCLZRZCDDetailFrame>(Open("MODULE.CLZRZCD")).vwBillDetail, "~CLID.MC", "BZSL", "DJ"));
            LFrame = Open("MODULE.CLCGJSD");
            LFrame.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 11, 20).ToOADate());
            string LOffered = null;
            // Records the ZRZCDID of every record the editor offers, joined by commas. This
            // handler is added alongside the one Pick attaches.
            EventHandler LShown = (o, e) => LOffered = string.Join(",", ((GEPSEditor)o).EditorFrame.GetSourceRecords().Select(r => r.GetAsString("ZRZCDID")));
            GEPSEditor.FormShown += LShown;
            try
            {
                Pick(Page<PurchaseSettlementBillDetailFrame>(LFrame), "选择单据", LBill);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // Exactly one bill is offered, and it is the one saved above.
            Assert.Equal(LBill.ToString(), LOffered);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            // Each settlement line carries its row's quantity as JSSL and its price as BZRKDJ.
            Assert.Equal("21 10 4000;22 30 450", string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_CGJSD_CLMX", null, null).CreateRecordList("", null)
                .Select(r => r.GetAsInteger("CLID") + " " + r.GetAsFloat("JSSL") + " " + r.GetAsFloat("BZRKDJ")).OrderBy(t => t)));
            // the price adjustment the settlement made (AutoCreateCLJGTCD) takes its rows as direct in/out rows
            Assert.Equal(2, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_JGTCD_MX", null, null).CreateRecordList("ZRZCDMXID > 0", null).Count);
        }
    }
}
