/*
 * Drives the material screens end to end against a private server and checks what the bills,
 * pickers, summaries and ledgers show, before and after a restart. The constructor copies the
 * build's Config tree into a fresh temporary folder. Restart connects a LocalServer over that copy
 * and signs in, and tests call it again to prove that only what Save stored survives. Helpers open
 * module frames by code and keep them in FOpened for disposal, pick a detail page, and answer the
 * modal editors that page actions open by hooking the static GEPSEditor.FormShown event; message
 * boxes are answered through MsgBox.Hook. Because that event, the hook and the service agent
 * connection are process-wide, every helper unhooks in a finally block and Dispose resets them
 * all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.CLCG;
using Braletor.GEPS.Business.Modules.CLDBJS;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Modules.CLJCTZD;
using Braletor.GEPS.Business.Modules.CLJGCJD;
using Braletor.GEPS.Business.Modules.CLKFPDD;
using Braletor.GEPS.Business.Modules.CLZLHT;
using Braletor.GEPS.Business.Modules.CLZLJH;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.ZD;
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
    /// <summary>The material screens (module list, settings, queries and schema of the build's config): their own pages,
    /// pickers and fields, from a fresh data folder.</summary>
    [Collection("Server")]
    public class MaterialsTests : IDisposable
    {
        /// <summary>
        /// Each instance gets its own folder, named from a GUID in "N" format (32 hex digits, no
        /// hyphens). xUnit builds a new instance for every test, so no test sees another's saved
        /// data.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-materials-" + Guid.NewGuid().ToString("N"));

        public MaterialsTests()
        {
            // Source of the configuration: the Config folder beside the test assembly, copied with
            // all its subfolders.
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                // Substring drops the source path plus one separator, so a file at
                // <base>\Config\A\B lands at FRoot\Config\A\B and the tree's shape is kept.
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                // File.Copy does not create folders, so each target folder is made first;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                // Copy without overwrite would throw on an existing target; the GUID-named root is
                // new, so no target exists yet.
                File.Copy(LFile, LTarget);
            }
            // The first connection and sign-in go through the same path the tests use to simulate
            // a restart.
            Restart();
        }

        /// <summary>
        /// Tear-down order matters: frames are disposed while the server is still connected, then
        /// the agent is disconnected, and only then is the folder the server wrote into deleted.
        /// </summary>
        public void Dispose()
        {
            // Disposes every frame the test opened through Open, including those of earlier
            // Restart generations that were not yet closed.
            CloseAll();
            // Passing null drops the LocalServer, so nothing holds the data folder when it is
            // deleted.
            GEPSServiceAgent.Connect(null);
            // Clears the static message-box hook so a lambda from this test cannot answer a dialog
            // in a later one.
            MsgBox.Hook = null;
            // The check covers a constructor that failed before any file was copied; the recursive
            // delete removes both Config and Data.
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>Frames the test opened; disposed on Restart and after the test.</summary>
        private readonly List<Control> FOpened = new List<Control>();

        /// <summary>
        /// Disposes the tracked frames and forgets them. It is called from Restart and from
        /// Dispose.
        /// </summary>
        private void CloseAll()
        {
            foreach (Control LFrame in FOpened)
                LFrame.Dispose();
            // Clearing the list keeps a later CloseAll from disposing the same frames twice.
            FOpened.Clear();
        }

        /// <summary>
        /// Simulates closing and reopening the program. A new LocalServer is built over the same
        /// Config and Data folders, so only what was saved persists.
        /// </summary>
        private void Restart()
        {
            // Frames bound to the old connection are closed before the new server replaces it.
            CloseAll();
            // Data goes to a Data folder under FRoot next to the copied Config, so it is deleted
            // with the test's folder.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            // The new server has no session, so the user signs in again; the tests then read
            // options through FrameworkAuthorization.GetCurrentSession.
            FrameworkAuthorization.SignIn();
        }

        /// <summary>
        /// Shorthand for opening a bill screen at the default organisation.
        /// </summary>
        private GEPSBillFrame Open(string AModuleCode)
        {
            return Open<GEPSBillFrame>(AModuleCode);
        }

        /// <summary>
        /// Opens the module by code for the organisation AOrgID. Org 3 is the default; the tests'
        /// own comments call 3 the project, 2 the branch and 1 the group.
        /// </summary>
        private T Open<T>(string AModuleCode, int AOrgID = 3) where T : Control
        {
            // The cast throws InvalidCastException when the module's frame is not a T, so a test
            // naming the wrong frame type fails right here.
            T LFrame = (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
            // Tracked so that Restart and Dispose close it; frames opened directly through
            // GEPSModuleUtils are disposed by their tests instead.
            FOpened.Add(LFrame);
            return LFrame;
        }

        /// <summary>
        /// Finds the bill's one detail page of type T and activates it.
        /// </summary>
        private static T Page<T>(GEPSBillFrame AFrame) where T : GEPSDetailFrame
        {
            // OfType also matches subclasses, and Single throws on zero or on several matches.
            // Screens with two pages of one type are therefore looked up by Caption or exact type
            // in the tests instead.
            T LPage = AFrame.DetailFrames.OfType<T>().Single();
            // Activated on every call, so calling Page again for the same page, as NewRebarBill
            // and several tests do, brings it back to the front before use.
            LPage.Active();
            return LPage;
        }

        /// <summary>A new bill of AFrame whose page T takes 螺纹钢 (21) from the dictionary, AQuantity of it (not saved).</summary>
        private static void NewRebarBill<T>(GEPSBillFrame AFrame, double AQuantity) where T : GEPSBillGridDetailFrame
        {
            // The new bill is empty, so after the pick the only row is the picked material and
            // index 0 below is that row.
            AFrame.NewBill();
            // Material 21 is the one the summary names 螺纹钢.
            Pick(Page<T>(AFrame), "选择字典材料", 21);
            // BZSL is the quantity field the plan summaries add up; the bill is left unsaved for
            // the caller.
            Rows(Page<T>(AFrame))[0].SetAsFloat("BZSL", AQuantity);
            // LogCommand records the edits, as every test does before Save.
            AFrame.LogCommand();
        }

        /// <summary>Runs the page action named AText; the editor it opens picks the offered records with the given IDs
        /// (moved into the picked list) and is closed with OK.</summary>
        private static void Pick(Control APage, string AText, params int[] AIDs)
        {
            // Runs when the editor opened by the page action is shown, with the editor as sender.
            // It does the picking while Execute is still running, so the rows exist when Pick
            // returns.
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // The casts expect a select popup with a multi-select page; a single-select editor
                // would throw InvalidCastException here.
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                foreach (int LID in AIDs)
                {
                    // Each ID is looked up in the offered table, made current and moved into the
                    // picked list, so the picks are made in the order of AIDs.
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(LID);
                    LPick.acMoveIn.Execute();
                }
                // Ok closes the editor and hands the picked list back to the page, which turns it
                // into rows.
                LEditor.Ok();
            };
            // Subscribed before Execute because the editor is shown during Execute.
            GEPSEditor.FormShown += LShown;
            try
            {
                // The action is found by its caption among the components the page owns; Single
                // fails on a missing or duplicated caption.
                Braletor.GSP.WinForm.Actions.Action LAction = GSPComponent.OwnedBy(APage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText);
                // Update refreshes the action's state, so the assertion checks whether it is
                // enabled now rather than a stale flag; the message names the action.
                LAction.Update();
                Assert.True(LAction.Enabled, AText);
                LAction.Execute();
            }
            finally
            {
                // Always unsubscribed, even when the assertion fails, so the handler cannot answer
                // editors in later tests.
                GEPSEditor.FormShown -= LShown;
            }
        }

        /// <summary>
        /// Records of the page's grid in display order; NewBill, picks and acAdd all change what
        /// this returns.
        /// </summary>
        private static IGSPRecord[] Rows(GEPSBillGridDetailFrame APage)
        {
            return APage.dsBillDetail.RowNodes.Select(n => n.RecordIntf).ToArray();
        }

        [Fact]
        public void PurchasePlanPicksDictionaryMaterialsAndSumsTheirAmount()
        {
            // MODULE.CLCGJH: 选择字典材料 on its material page (GEPSBillCLDetailFrame) offers the dictionary's materials.
            GEPSBillFrame LFrame = Open("MODULE.CLCGJH");
            GEPSCLCGJH_CLMXDetailFrame LPage = Page<GEPSCLCGJH_CLMXDetailFrame>(LFrame);
            // The bill's ID is kept to find the bill in the list after the restart.
            int LBillID = LFrame.NewBill().ID;
            Pick(LPage, "选择字典材料", 21, 22);
            IGSPRecord[] LRows = Rows(LPage);
            // Sorted, because the order in which the picked rows appear is not what is being
            // tested.
            Assert.Equal(new[] { 21, 22 }, LRows.Select(r => r.GetAsInteger("CLID")).OrderBy(i => i));
            IGSPRecord LSteel = LRows.First(r => r.GetAsInteger("CLID") == 21), LCement = LRows.First(r => r.GetAsInteger("CLID") == 22);
            LSteel.SetAsFloat("BZSL", 10);
            LSteel.SetAsFloat("BZDJ", 4200);
            LCement.SetAsFloat("BZSL", 30);
            LCement.SetAsFloat("BZDJ", 450);
            // JE is derived on the row: BZSL × BZDJ = 10 × 4200 = 42000.
            Assert.Equal(42000, LSteel.GetAsFloat("JE"));
            // Save(null) returns false when validation refuses the bill, so the assertion catches
            // a refusal.
            Assert.True(LFrame.Save(null));

            // After the restart the bill is read from the saved data, not from the frame's memory.
            Restart();
            LFrame = Open("MODULE.CLCGJH");
            // Making the saved bill current in the bill list loads its rows into the detail page.
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            LPage = Page<GEPSCLCGJH_CLMXDetailFrame>(LFrame);
            // The stored amounts add up to 42000 + 30 × 450 = 42000 + 13500 = 55500.
            Assert.Equal(55500, Rows(LPage).Sum(r => r.GetAsFloat("JE")));
        }
    
        [Fact]
        public void UndoFollowsTheBillsChangesSinceItsSave()
        {
            // MODULE.CLRK: 撤销 takes back what changed since the save, nothing the save stored.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LFrame);
            LFrame.NewBill();
            Pick(LLines, "选择字典材料", 21);
            // Right after a save there is nothing to take back, so the undo action must be
            // disabled.
            Assert.True(LFrame.Save(null));
            LFrame.acUndo.Update();
            Assert.False(LFrame.acUndo.Enabled);
            // One edit to the saved row is a change since the save, which turns undo on.
            Rows(LLines).Single().SetAsFloat("SL", 2);
            LFrame.acUndo.Update();
            Assert.True(LFrame.acUndo.Enabled);
        }
    
        [Fact]
        public void StockCountPicksDictionaryMaterialsForItsOrg()
        {
            // MODULE.CLKFPDD: the count's material page (GEPSBillCLDetailFrame) takes the picked materials, each for the count's org.
            GEPSBillFrame LFrame = Open("MODULE.CLKFPDD");
            GEPSCLKFPDD_CLMXDetailFrame LPage = Page<GEPSCLKFPDD_CLMXDetailFrame>(LFrame);
            int LBillID = LFrame.NewBill().ID;
            Pick(LPage, "选择字典材料", 21, 22);
            // FBJGID on each row is the bill's organisation, 3 by default in Open.
            Assert.Equal(new[] { 3, 3 }, Rows(LPage).Select(r => r.GetAsInteger("FBJGID")));
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open("MODULE.CLKFPDD");
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            LPage = Page<GEPSCLKFPDD_CLMXDetailFrame>(LFrame);
            // The same two materials come back after the restart, in any order.
            Assert.Equal(new[] { 21, 22 }, Rows(LPage).Select(r => r.GetAsInteger("CLID")).OrderBy(i => i));
        }
    
        [Fact]
        public void ConcreteSettlementSumsItsTicketsByMaterialAndPrice()
        {
            // MODULE.SHGYHT (the contract screen, its page 材料明细): 普通硅酸盐水泥 at 300 and at 320.
            GEPSBillFrame LContract = Open("MODULE.SHGYHT");
            // The contract screen has more than one GEPSBillCLDetailFrame, so the page is chosen
            // by its caption; Page<T> would throw.
            GEPSBillCLDetailFrame LLines = LContract.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single(f => f.Caption == "材料明细");
            LLines.Active();
            LContract.NewBill();
            // Two lines of the same material 23 at different prices, so the settlement has to keep
            // the prices apart.
            for (int i = 0; i < 2; i++)
            {
                LLines.acAdd.Execute();
                // acAdd makes the new row current, so the material is set on it.
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 23);
            }
            // These in-memory records are read again after the restart below, only for their IDs
            // and prices.
            IGSPRecord[] LLine = Rows(LLines);
            LLine[0].SetAsFloat("HTDJ", 300);
            LLine[1].SetAsFloat("HTDJ", 320);
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            // The tickets are entered on a fresh connection that sees only the saved contract.
            Restart();

            // MODULE.SHXP: a ticket on each line; its date (JCRQ) brings the line's price (SyncDJ.sml).
            GEPSBillFrame LTickets = Open("MODULE.SHXP");
            int[] LIDs = new int[2];
            // Each ticket pairs a quantity with the contract line it goes on: 8 on the line at
            // 300, 12 on the line at 320.
            foreach (var LTicket in new[] { new { SL = 8.0, I = 0 }, new { SL = 12.0, I = 1 } })
            {
                IGSPRecord LBill = LTickets.NewBill();
                // Links the ticket to one contract line through the line's ID.
                LBill.SetAsInteger("SHHTMXID", LLine[LTicket.I].ID);
                LBill.SetAsFloat("SL", LTicket.SL);
                // Setting the date is what fills DJ from the line's HTDJ, so the assertion expects
                // 300 for the first ticket and 320 for the second.
                LBill.SetAsFloat("JCRQ", new DateTime(2026, 11, 20).ToOADate());
                Assert.Equal(LLine[LTicket.I].GetAsFloat("HTDJ"), LBill.GetAsFloat("DJ"));
                // The saved ticket IDs are what the settlement's picker later chooses.
                LIDs[LTicket.I] = LBill.ID;
                LTickets.LogCommand();
                Assert.True(LTickets.Save(null));
            }
            LTickets.Dispose();

            // MODULE.SHJSD: its ticket page offers 选择单据 and 删除单据, no 增加 (a row is a picked ticket);
            // 选择单据 picks both; the material rows hold each price's quantity.
            GEPSBillFrame LFrame = Open("MODULE.SHJSD");
            GEPSSHJSD_SHXPMXFrame LPage = Page<GEPSSHJSD_SHXPMXFrame>(LFrame);
            // Three command links and none of them the page's add command: rows only come from
            // picking tickets.
            Assert.Equal(3, LPage.tbxDetail.CommandLinks.Count);
            Assert.DoesNotContain(LPage.tbxDetail.CommandLinks, l => l.Command == LPage.c1CommandAdd);
            int LBillID = LFrame.NewBill().ID;
            // Both tickets are picked in one editor session.
            Pick(LPage, "选择单据", LIDs);
            Assert.Equal(new[] { 8.0, 12.0 }, Rows(LPage).Select(r => r.GetAsFloat("SL")).OrderBy(d => d));
            Assert.True(LFrame.Save(null));
            // Materials are read from the model's table, filtered to this bill by its ID.
            IGSPRecordList LMaterials = LFrame.BizModel.TableByName("CL_SHJSD_CLMX", "").CreateRecordList(string.Format("SHJSDID = {0}", LBillID), null);
            // One material row per price. Each holds its ticket's quantity as both TJSL and JSSL:
            // "23 300 8 8" and "23 320 12 12".
            Assert.Equal(new[] { "23 300 8 8", "23 320 12 12" }, LMaterials.Select(r => string.Format("{0} {1} {2} {3}", r.GetAsInteger("CLID"),
                r.GetAsFloat("HTDJ"), r.GetAsFloat("TJSL"), r.GetAsFloat("JSSL"))).OrderBy(x => x));
        }
    
        [Fact]
        public void PriceCollectionRowsFindTheirSupplierByName()
        {
            // MODULE.CLJGCJD: typing a supplier's name in a row links the supplier (GYSID).
            GEPSBillFrame LFrame = Open("MODULE.CLJGCJD");
            GEPSCLJGCJDDetailFrame LPage = Page<GEPSCLJGCJDDetailFrame>(LFrame);
            LFrame.NewBill();
            foreach (string LName in new[] { "乙建材公司", "甲钢铁贸易公司" })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("GYSMC", LName);
            }
            // Rows keep the order they were typed in, so the first name gives 52 and the second
            // 51.
            Assert.Equal(new[] { 52, 51 }, Rows(LPage).Select(r => r.GetAsInteger("GYSID")));
            Assert.True(LFrame.Save(null));
        }
    
        [Fact]
        public void ConcreteSurchargeCostSubjectIsMappedForTheOrg()
        {
            // MODULE.SPHNTFJFZD: a surcharge's cost subject is kept per org (SHFJFZDCBKMGJ) and marks the row as the org's own.
            GEPSModuleGridFrame LFrame = Open<GEPSModuleGridFrame>("MODULE.SPHNTFJFZD");
            foreach (var LFee in new[] { new { MC = "泵送费", KM = 61 }, new { MC = "超时费", KM = 63 } })
            {
                // The insert command adds a record to dsData and makes it current, so the setters
                // below fill that record.
                LFrame.c1CommandInsert.PerformClick();
                LFrame.dsData.SetAsString("MC", LFee.MC);
                LFrame.dsData.SetAsInteger("CBKMID", LFee.KM);
                // Setting the cost subject flags the row as the organisation's own.
                Assert.True(LFrame.dsData.GetAsBoolean("IsSelf"));
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open<GEPSModuleGridFrame>("MODULE.SPHNTFJFZD");
            IGSPTable LMapping = LFrame.BizModel.TableByName("SHFJFZDCBKMGJ", "");
            // Each mapping row shows its surcharge's name (through ~SHFJFID), its subject and its
            // organisation, which is 3 for both fees.
            Assert.Equal(new[] { "泵送费 61 3", "超时费 63 3" }, Enumerable.Range(0, LMapping.RecordCount).Select(i => LMapping.GetRecords(i))
                .Select(r => string.Format("{0} {1} {2}", r.EvalExpr("~SHFJFID.MC").AsString, r.GetAsInteger("CBKMID"), r.GetAsInteger("BZJGID"))).OrderBy(x => x));
        }
    
        [Fact]
        public void PurchaseSettlementShowsItsPagesAndIsOfferedToThePriceAdjustment()
        {
            // MODULE.CLCGJSD shows its own pages; a settlement of 2026-11-20 is saved (the option making its adjustment bill off).
            FrameworkAuthorization.GetCurrentSession().SystemOption.SetAsBoolean("AutoCreateCLJGTCD", false);
            GEPSBillFrame LSettlements = Open("MODULE.CLCGJSD");
            // The settlement screen's pages, in order, by exact type name.
            Assert.Equal(new[] { "PurchaseSettlementBillDetailFrame", "GEPSCLCGJSD_CLMXFrame", "GEPSCLCGJSD_PCMXFrame" },
                LSettlements.DetailFrames.Select(f => f.GetType().Name));
            IGSPRecord LSettlement = LSettlements.NewBill();
            LSettlement.SetAsFloat("JSRQ", new DateTime(2026, 11, 20).ToOADate());
            LSettlements.LogCommand();
            Assert.True(LSettlements.Save(null));

            // MODULE.CLJGDCD: 新增 (TGEPSCLCGJSDJSingleSelectEditor over its EditorModuleCode) offers the settlement;
            // picked, one adjustment bill of it is made and saved, and no other.
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLJGDCD");
            // Filled by the handler with "ID date" for every offered settlement, joined by commas.
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSSelectDetailFrame LPick = ((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                // GetSourceRecords gives every record the picker offers, not only the visible one.
                IGSPRecordList LRows = LPick.GetSourceRecords();
                LOffered = string.Join(",", LRows.Select(r => r.GetAsInteger("CGJSDID") + " " + DateTime.FromOADate(r.GetAsFloat("JSRQ")).ToString("yyyy-MM-dd")));
                // The first offered settlement is made current and taken with Ok, which makes the
                // adjustment bill.
                LPick.dsData.CurrentRecord = LRows[0];
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // This action is found by its Name rather than by its caption.
                Braletor.GSP.WinForm.Actions.Action LNew = GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNewJSD");
                LNew.Update();
                LNew.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // Exactly one settlement is offered, with the saved ID and date.
            Assert.Equal(LSettlement.ID + " 2026-11-20", LOffered);
            Restart();
            LFrame = Open("MODULE.CLJGDCD");
            // After the restart the list holds exactly one adjustment bill, linked to the
            // settlement through CGJSDID and dated by TCRQ.
            Assert.Equal(new[] { LSettlement.ID + " 2026-11-20" }, LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf)
                .Select(r => r.GetAsInteger("CGJSDID") + " " + DateTime.FromOADate(r.GetAsFloat("TCRQ")).ToString("yyyy-MM-dd")));
        }
    
        [Fact]
        public void LeaseSettlementsTakeTheirDateAndContract()
        {
            // MODULE.CZZZCLJSD and MODULE.CLZLJSD: setting the date and the contract clears the bill's new on-site
            // materials through the loss page (DetailFrameOfClass) and reloads the rows; the bill is saved.
            foreach (string LCode in new[] { "MODULE.CZZZCLJSD", "MODULE.CLZLJSD" })
            {
                GEPSBillFrame LFrame = Open(LCode);
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
                // The contract ID 7 is used as it stands; no contract is made in this test.
                LBill.SetAsInteger("ZLHTID", 7);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), LCode);
                // A successful save leaves nothing pending, which HasDataChanged confirms.
                Assert.False(LFrame.HasDataChanged());
            }
        }
    
        [Fact]
        public void UsagePlanSumsItsMaterialsByCategory()
        {
            // MODULE.CLXYJH: 选择字典材料 on its material page; 材料汇总 sums the rows by category (with the org's earlier plans).
            GEPSBillFrame LFrame = Open("MODULE.CLXYJH");
            Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame>(LFrame);
            LFrame.NewBill();
            Pick(LPage, "选择字典材料", 21, 22);
            IGSPRecord[] LRows = Rows(LPage);
            LRows[0].SetAsFloat("BZSL", 10);
            LRows[1].SetAsFloat("BZSL", 30);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // Selecting the summary tab is what fills the category summary table read below.
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料汇总");
            IGSPTable LSum = LFrame.BizModel.TableByName("CLLB_LBHZ", "");
            // Both picked materials fall under one category, so a single row carries 10 + 30 = 40.
            Assert.Equal(new[] { "钢材 40" }, Enumerable.Range(0, LSum.RecordCount).Select(i => LSum.GetRecords(i).GetAsString("MC") + " " + LSum.GetRecords(i).GetAsFloat("BZSL")));
        }
    
        [Fact]
        public void PurchasePlanCategorySummaryShowsItsColumnsAfterRestart()
        {
            // MODULE.CLCGJH 材料类别汇总 (GEPSCLCGJH_CLLBHZDetailFrame, its grid's CLLBHZ.GSF): each category with its sums and
            // its materials below it by code and name.
            GEPSBillFrame LFrame = Open("MODULE.CLCGJH");
            LFrame.NewBill();
            // Materials 21 and 23 are picked, so the summary below has two categories.
            Pick(Page<GEPSCLCGJH_CLMXDetailFrame>(LFrame), "选择字典材料", 21, 23);
            // The rows are set in pick order: [0] is 21 and [1] is 23, which the per-category
            // amounts below confirm.
            IGSPRecord[] LRows = Rows(Page<GEPSCLCGJH_CLMXDetailFrame>(LFrame));
            LRows[0].SetAsFloat("BZSL", 10);
            LRows[0].SetAsFloat("BZDJ", 4000);
            LRows[1].SetAsFloat("BZSL", 30);
            LRows[1].SetAsFloat("BZDJ", 450);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLCGJH");
            // Only the saved bill is read after the restart; the summary page is shown by
            // selecting its tab.
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料类别汇总");
            Braletor.GSP.WinForm.Grids.GSPDBGrid LGrid = Page<GEPSCLCGJH_CLLBHZDetailFrame>(LFrame).ggBillDetail;
            // Expands every level, so each material's row appears under its category row and
            // RowNodes counts both.
            LGrid.ExpandAll(-1);
            // Row 0 of the grid holds the seven column captions, so the data rows start at
            // DataRowOffset.
            Assert.Equal("编码 名称 规格型号 单位 本期采购数量 单价 金额", string.Join(" ", Enumerable.Range(0, 7).Select(c => LGrid.GetCellValue(c, 0))));
            // Columns 0, 1, 4 and 6 are code, name, quantity and amount: 10 × 4000 = 40000 and 30
            // × 450 = 13500. Each category holds one material, so its sums equal that material's.
            Assert.Equal(new[] { "01 钢材 10 40000", "0101 螺纹钢 10 40000", "02 水泥 30 13500", "0201 普通硅酸盐水泥 30 13500" },
                Enumerable.Range(LGrid.DataRowOffset, LGrid.RowNodes.Count).Select(r => string.Join(" ", new[] { 0, 1, 4, 6 }.Select(c => LGrid.GetCellValue(c, r)))));
        }

        [Fact]
        public void PurchasePlanCategorySummaryShowsTheUsagePlansNeed()
        {
            // CLXYJH needs 螺纹钢 10; a purchase plan of 6 is saved, a second of 3: its 材料类别汇总 shows 累计采购数量 9 and 需用数量 10.
            GEPSBillFrame LFrame = Open("MODULE.CLXYJH");
            // A saved usage plan of 10 is the need the purchase plans are measured against.
            NewRebarBill<Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame>(LFrame, 10);
            Assert.True(LFrame.Save(null));
            LFrame = Open("MODULE.CLCGJH");
            // The same frame is used for both purchase plans; the second is left current.
            foreach (int LSL in new[] { 6, 3 })
            {
                NewRebarBill<GEPSCLCGJH_CLMXDetailFrame>(LFrame, LSL);
                Assert.True(LFrame.Save(null));
            }
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料类别汇总");
            // For the current bill: BQCGSL is this bill's 3, LJCGSL is 6 + 3 = 9 and XYSL is the
            // needed 10.
            Assert.Equal(new[] { "钢材 3 9 10" }, LFrame.BizModel.TableByName("CLLB_LBHZ", "").CreateRecordList("").Cast<IGSPRecord>()
                .Select(r => r.GetAsString("MC") + " " + r.GetAsFloat("BQCGSL") + " " + r.GetAsFloat("LJCGSL") + " " + r.GetAsFloat("XYSL")));
        }

        [Fact]
        public void PurchasePlansBeyondTheUsagePlansAreRefusedWhenTheOptionSaysSo()
        {
            // Options 采购计划必须来自需用计划 and 累计采购计划量不能超累计需用计划量; CLXYJH needs 螺纹钢 10; purchase plans of 6 and 6.
            FrameworkAuthorization.GetCurrentSession().GetOrgOption(3).SetAsBoolean("CLCGJHBXLZCLXYJH", true);
            FrameworkAuthorization.GetCurrentSession().GetOrgOption(3).SetAsBoolean("CLLJCGJHLBNCLJXYJHL", true);
            string LAsked = null;
            // The hook keeps the message text and answers OK, so the refusal never waits on a
            // dialog.
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.OK; };
            GEPSBillFrame LFrame = Open("MODULE.CLXYJH");
            NewRebarBill<Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame>(LFrame, 10);
            Assert.True(LFrame.Save(null));
            LFrame = Open("MODULE.CLCGJH");
            // The first plan of 6 fits within the 10 needed and saves. The second would bring the
            // total to 12, so its Save returns false.
            foreach (bool LSaves in new[] { true, false })
            {
                NewRebarBill<GEPSCLCGJH_CLMXDetailFrame>(LFrame, 6);
                Assert.Equal(LSaves, LFrame.Save(null));
            }
            // The message lists name, spec, cumulative 12, needed 10 and the excess 12 − 10 = 2.
            Assert.Equal("如下材料累计采购量已超过需用计划量：\n螺纹钢, HRB400 Φ20, 12, 10, 2", LAsked);
        }

        [Fact]
        public void UsagePlanSummaryShowsThePartPlansQuantity()
        {
            // CLJDJH plans 螺纹钢 8 for a part; a usage plan of 10 is saved, a second of 3 shows on its 材料汇总 累计需用计划量 13
            // and 累计部位计划量 8.
            GEPSBillFrame LFrame = Open("MODULE.CLJDJH");
            NewRebarBill<Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame>(LFrame, 8);
            Assert.True(LFrame.Save(null));
            LFrame = Open("MODULE.CLXYJH");
            // Only the plan of 10 is saved; the plan of 3 stays current and unsaved.
            foreach (int LSL in new[] { 10, 3 })
            {
                NewRebarBill<Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame>(LFrame, LSL);
                if (LSL == 10)
                    Assert.True(LFrame.Save(null));
            }
            LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料汇总");
            // The current plan's 3 plus the saved 10 gives the cumulative 13 against the part
            // plan's 8.
            Assert.Equal(new[] { "钢材 3 13 8" }, LFrame.BizModel.TableByName("CLLB_LBHZ", "").CreateRecordList("").Cast<IGSPRecord>()
                .Select(r => r.GetAsString("MC") + " " + r.GetAsFloat("BZSL") + " " + r.GetAsFloat("LJJHSL") + " " + r.GetAsFloat("BWJHSL")));
        }

        [Fact]
        public void UsagePlansBeyondThePartPlansAreRefusedForControlledMaterials()
        {
            // Option 材料累计需用计划量不能超过累计部位计划量, its 设置受控材料 螺纹钢; CLJDJH plans 8 of it: a usage plan of 9 is refused.
            bool LSaved;
            // 9 planned against the part plan's 8 is 1 over, so the controlled material is refused
            // with that line.
            Assert.Equal("如下材料累计需用计划量已超过累计部位计划量：\n螺纹钢, HRB400 Φ20, 9, 8, 1", SaveUsagePlanBeyondThePartPlan("CLLJXYJHLBNCLJBWJHL", out LSaved));
            Assert.False(LSaved);
        }

        [Fact]
        public void UsagePlansBeyondThePartPlansAreSavedWhenOnlyTheTotalIsControlled()
        {
            // Option 材料累计需用计划量不能超过累计总量计划量 alone; 螺纹钢 controlled, CLJDJH plans 8 of it: a usage plan of 9 saves.
            bool LSaved;
            // A null message means nothing was asked, and the plan of 9 saved.
            Assert.Null(SaveUsagePlanBeyondThePartPlan("CLLJXYJHLBNCLJZLJHL", out LSaved));
            Assert.True(LSaved);
        }

        /// <summary>Ticks the organisation's option AOption, controls 螺纹钢 (GKCSSKCL_BWJH), plans 8 of it in CLJDJH and saves a
        /// CLXYJH usage plan of 9; gives whether it saved and the message asked, if any.</summary>
        private string SaveUsagePlanBeyondThePartPlan(string AOption, out bool ASaved)
        {
            // The option is set on organisation 3 before any bill is made.
            FrameworkAuthorization.GetCurrentSession().GetOrgOption(3).SetAsBoolean(AOption, true);
            string LAsked = null;
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.OK; };
            // The control screen is a plain module frame, saved with the parameterless Save.
            GEPSModuleFrame LControl = Open<GEPSModuleFrame>("MODULE.GKCSSKCL_BWJH");
            Pick(LControl, "选择字典材料", 21);
            LControl.LogCommand();
            Assert.True(LControl.Save());
            GEPSBillFrame LFrame = Open("MODULE.CLJDJH");
            NewRebarBill<Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame>(LFrame, 8);
            Assert.True(LFrame.Save(null));
            LFrame = Open("MODULE.CLXYJH");
            NewRebarBill<Braletor.GEPS.Business.Modules.JH.CLXY.GEPSCLXYJH_CLMXDetailFrame>(LFrame, 9);
            // The usage plan of 9 is the bill whose save is tested; LAsked stays null when no
            // message box was shown.
            ASaved = LFrame.Save(null);
            return LAsked;
        }

        [Fact]
        public void PartPlanPicksMaterialsAndOpensTheNodeQuantities()
        {
            // MODULE.CLJDJH: its material page (TGEPSCLJDJH_CLDetailFrame) takes picked materials; 查看节点工程量 opens its editor.
            GEPSBillFrame LFrame = Open("MODULE.CLJDJH");
            Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame>(LFrame);
            LFrame.NewBill();
            Pick(LPage, "选择字典材料", 21, 22);
            foreach (IGSPRecord LRow in Rows(LPage))
                LRow.SetAsString("BWMC", "基础");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            bool LShownEditor = false;
            // The handler only notes that an editor came up and cancels it, so browsing changes
            // nothing.
            EventHandler LShown = (s, e) => { LShownEditor = true; ((GEPSEditor)s).Cancel(); };
            GEPSEditor.FormShown += LShown;
            try
            {
                // The browse action is found by Name on the material page.
                Braletor.GSP.WinForm.Actions.Action LBrowse = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acBrowseJDGCL");
                LBrowse.Update();
                LBrowse.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Assert.True(LShownEditor);
            // The rows keep their materials and part name after the editor was cancelled.
            Assert.Equal(new[] { "21 基础", "22 基础" }, Rows(LPage).Select(r => r.GetAsInteger("CLID") + " " + r.GetAsString("BWMC")).OrderBy(x => x));
        }
    
        [Fact]
        public void IssueBillAsksBeforeTakingMoreThanThePartPlanLeaves()
        {
            // A quota material (XEJB 1: 螺纹钢) planned at 10 for the part 基础 (MODULE.CLJDJH).
            GEPSFrame LDictionary = Open<GEPSFrame>("MODULE.CLZD");
            // XEJB 1 is set on material 21 in the dictionary table and saved, which makes it a
            // quota material.
            LDictionary.BizModel.TableByName("CL_CLZD", "").FindByID(21).SetAsInteger("XEJB", 1);
            LDictionary.LogCommand();
            Assert.True(LDictionary.Save(null));
            GEPSBillFrame LPlans = Open("MODULE.CLJDJH");
            Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame LPlan = Page<Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame>(LPlans);
            LPlans.NewBill();
            Pick(LPlan, "选择字典材料", 21);
            // The plan row is tied to the part 基础 with a quantity of 10.
            Rows(LPlan)[0].SetAsString("BWMC", "基础");
            Rows(LPlan)[0].SetAsFloat("BZSL", 10);
            LPlans.LogCommand();
            Assert.True(LPlans.Save(null));

            // MODULE.CLCKD: issuing 12 for 基础 asks (GetXECLMX: 10 left); No keeps the bill unsaved, 8 saves.
            string LAsked = null;
            // The hook answers No to the over-quota question, which is meant to stop the save.
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.No; };
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSCLCKDDetailFrame LPage = Page<GEPSCLCKDDetailFrame>(LFrame);
            // The issue bill is set to the same part as the plan row.
            LFrame.NewBill().SetAsString("BWMC", "基础");
            LPage.acAdd.Execute();
            IGSPRecord LRow = LPage.dsBillDetail.CurrentRecord;
            LRow.SetAsInteger("CLID", 21);
            // Issuing 12 against 10 left exceeds the quota.
            LRow.SetAsFloat("CKSL", 12);
            LFrame.LogCommand();
            // Answered No, the save returns false and the bill stays unsaved.
            Assert.False(LFrame.Save(null));
            Assert.Equal("材料[螺纹钢 HRB400 Φ20]出库量超过限额，是否保存？", LAsked);
            // Reset, so the null check below proves the second save asked nothing.
            LAsked = null;
            // 8 is within the 10 left, so the save goes through without a question.
            LRow.SetAsFloat("CKSL", 8);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Assert.Null(LAsked);
        }

        [Fact]
        public void PriceAdjustmentPicksAReturnBillAndTakesItsMaterials()
        {
            // MODULE.CLTHD: a return bill with 5 of material 21 at 4000 is saved.
            GEPSBillFrame LReturns = Open("MODULE.CLTHD");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReturns);
            int LReturnID = LReturns.NewBill().ID;
            LLines.acAdd.Execute();
            LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", 5);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", 4000);
            LReturns.LogCommand();
            Assert.True(LReturns.Save(null));

            // MODULE.CLJCTZD: 选择单据 (edtrSelectTCDJ) offers the bill; picked, its material row is copied.
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLJCTZD");
            GEPSCLJCTZD_DJMXDetailFrame LPage = Page<GEPSCLJCTZD_DJMXDetailFrame>(LFrame);
            LFrame.NewBill();
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                // Single requires exactly one offered bill, the return saved above.
                LPick.dsData.CurrentRecord = LPick.dsData.RowNodes.Select(n => n.RecordIntf).Single();
                LPick.acMoveIn.Execute();
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                Braletor.GSP.WinForm.Actions.Action LSelect = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelectBill");
                LSelect.Update();
                LSelect.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // The page's one row points at the return bill through THDID.
            Assert.Equal(LReturnID, Rows(LPage).Single().GetAsInteger("THDID"));
            IGSPTable LMaterials = LFrame.BizModel.TableByName("CL_JCTZD_CLMX", "");
            // The return's material row is copied with its material, quantity and price.
            Assert.Equal("21 5 4000", string.Format("{0} {1} {2}", LMaterials.GetRecords(0).GetAsInteger("CLID"),
                LMaterials.GetRecords(0).GetAsFloat("SL"), LMaterials.GetRecords(0).GetAsFloat("DJ")));
            Assert.True(LFrame.Save(null));
        }

        [Fact]
        public void LeaseContractPassesRepairItemNamesToItsSubItems()
        {
            // MODULE.CLZLJH shows its plan page; MODULE.CLZLHT its material and repair-item pages.
            GEPSBillFrame LPlan = Open("MODULE.CLZLJH");
            // The lease plan screen has exactly one page, of that type.
            Assert.IsType<GEPSCLZLJHDetailFrame>(LPlan.DetailFrames.Single());
            GEPSBillFrame LFrame = Open("MODULE.CLZLHT");
            // The contract screen's two pages, in order.
            Assert.Equal(new[] { "GEPSCLZLHTCLMXDetailFrame", "GEPSCLZLHT_WXXMXFrame" }, LFrame.DetailFrames.Select(f => f.GetType().Name));
            GEPSCLZLHT_WXXMXFrame LPage = Page<GEPSCLZLHT_WXXMXFrame>(LFrame);
            LFrame.NewBill();
            LPage.acAdd.Execute();
            IGSPRecord LItem = LPage.dsBillDetail.CurrentRecord;
            LItem.SetAsString("MC", "脚手架维修");
            LPage.acAdd.Execute();
            IGSPRecord LSub = LPage.dsBillDetail.CurrentRecord;
            // The second item is made a sub-item by pointing ZLHTWXXMXPID at the first item's ID.
            LSub.SetAsInteger("ZLHTWXXMXPID", LItem.ID);
            // The parent's name and unit are changed after the link, so the assertion proves they
            // are passed on to the sub-item.
            LItem.SetAsString("MC", "钢管维修");
            LItem.SetAsString("JLDW", "根");
            Assert.Equal("钢管维修 根", LSub.GetAsString("MC") + " " + LSub.GetAsString("JLDW"));
            Assert.True(LFrame.Save(null));
        }

        [Fact]
        public void ConcreteSettlementSurchargeTakesTheOrgsCostSubject()
        {
            // MODULE.SPHNTFJFZD: 泵送费 is mapped to cost subject 61 for org 3.
            GEPSModuleGridFrame LFees = Open<GEPSModuleGridFrame>("MODULE.SPHNTFJFZD");
            LFees.c1CommandInsert.PerformClick();
            LFees.dsData.SetAsString("MC", "泵送费");
            LFees.dsData.SetAsInteger("CBKMID", 61);
            // The new fee's key, used after the restart to name it on the settlement row.
            int LFeeID = LFees.dsData.GetAsInteger("SHFJFID");
            LFees.LogCommand();
            Assert.True(LFees.Save(null));

            // MODULE.SHJSD: a surcharge row of 泵送费 takes that subject (Module.SHFJF.SyncFJFCBKM).
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.SHJSD");
            // Called only to activate the page; the returned page is not needed.
            Page<GEPSSHJSD_SHXPMXFrame>(LFrame);
            LFrame.NewBill();
            IGSPTable LSurcharges = LFrame.BizModel.TableByName("CL_SHJSD_SHFJF", "");
            // A surcharge row is built, given its fee and only then appended; CBKMID is not set by
            // the test.
            IGSPRecord LRow = LSurcharges.NewRecord();
            LRow.SetAsInteger("SHFJFID", LFeeID);
            LSurcharges.Append(LRow);
            // The subject comes from organisation 3's mapping saved above.
            Assert.Equal(61, LRow.GetAsInteger("CBKMID"));
        }

        /// <summary>The records the page action AText offers (its editor is closed with Cancel).</summary>
        private static string[] Offered(Control APage, string AText, Func<IGSPRecord, string> AShow)
        {
            string[] LResult = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // GetSourceRecords gives everything the picker offers.
                LResult = ((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame.GetSourceRecords().Select(AShow).ToArray();
                LEditor.Cancel();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // Executed without Update; the editor is handled in the FormShown handler.
                GSPComponent.OwnedBy(APage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText).Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            return LResult;
        }

        [Fact]
        public void StockPickersOfferWhatTheReceiptsLeave()
        {
            // MODULE.CLRK: a receipt of 10 螺纹钢 at 4000 and 30 水泥 at 450 (its material page, 选择字典材料).
            GEPSBillFrame LReceipts = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReceipts);
            LReceipts.NewBill();
            Pick(LLines, "选择字典材料", 21, 22);
            // Sorted by material, so [0] is the steel (21) and [1] is material 22.
            IGSPRecord[] LRows = Rows(LLines).OrderBy(r => r.GetAsInteger("CLID")).ToArray();
            LRows[0].SetAsFloat("SL", 10);
            LRows[0].SetAsFloat("DJ", 4000);
            LRows[1].SetAsFloat("SL", 30);
            LRows[1].SetAsFloat("DJ", 450);
            LReceipts.LogCommand();
            Assert.True(LReceipts.Save(null));
            // The receipt row IDs are what the in-stock picker offers and picks by.
            int LSteel = LRows[0].ID, LCement = LRows[1].ID;
            Restart();

            // MODULE.CLCKD: 选择在库材料 (TGEPZCCLBatchMutltiSelectEditor) offers both receipt rows; both picked with
            // all they hold, then 4 of the steel issued.
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSCLCKDDetailFrame LPage = Page<GEPSCLCKDDetailFrame>(LFrame);
            LFrame.NewBill();
            // Each receipt row is offered with its whole quantity in BZSL and its price.
            Assert.Equal(new[] { "21 10 4000", "22 30 450" }, Offered(LPage, "选择在库材料", r => string.Format("{0} {1} {2}",
                r.GetAsInteger("CLID"), r.GetAsFloat("BZSL"), r.GetAsFloat("DJ"))).OrderBy(x => x));
            Pick(LPage, "选择在库材料", LSteel, LCement);
            LRows = Rows(LPage).OrderBy(r => r.GetAsInteger("CLID")).ToArray();
            // Picked rows keep their receipt row in ZKMXID and start with the full quantity as
            // CKSL: 10 and 30.
            Assert.Equal(new[] { LSteel + " 21 10", LCement + " 22 30" }, LRows.Select(r => string.Format("{0} {1} {2}",
                r.GetAsInteger("ZKMXID"), r.GetAsInteger("CLID"), r.GetAsFloat("CKSL"))));
            // Only 4 of the 10 steel are issued; the material 22 row keeps all 30.
            LRows[0].SetAsFloat("CKSL", 4);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();

            // MODULE.CLKFBSD, MODULE.CLKFDBD and MODULE.CLTHD: the in-site picker offers the 6 of steel left; the cement is all issued.
            foreach (string LCode in new[] { "MODULE.CLKFBSD", "MODULE.CLKFDBD", "MODULE.CLTHD" })
            {
                GEPSBillFrame LLoss = Open(LCode);
                GEPSBillCLDetailFrame LLossPage = Page<GEPSBillCLDetailFrame>(LLoss);
                LLoss.NewBill();
                // What is left is 10 − 4 = 6 of the steel; material 22 was issued in full, so it
                // is not offered.
                Assert.Equal(new[] { LSteel + " 6" }, Offered(LLossPage, "选择字典材料", r => r.GetAsInteger("ZKMXID") + " " + r.GetAsFloat("BZSL")));
                LLoss.Dispose();
            }
        }

        [Fact]
        public void InStockPickerSharesAQuantityOverTheMaterialsReceiptRows()
        {
            // MODULE.CLRK: two receipts of 螺纹钢, 4 and 3.
            foreach (int LQuantity in new[] { 4, 3 })
            {
                GEPSBillFrame LReceipt = Open("MODULE.CLRK");
                GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReceipt);
                LReceipt.NewBill();
                Pick(LLines, "选择字典材料", 21);
                // Receipts of 4 and 3 give two stock rows of the same material, 7 in all.
                Rows(LLines).Single().SetAsFloat("SL", LQuantity);
                LReceipt.LogCommand();
                Assert.True(LReceipt.Save(null));
            }
            Restart();

            // MODULE.CLCKD 选择在库材料, 自动分配数量: 8 is more than offered (picks nothing), 5 takes 4 and 1.
            string LAsked = null;
            // The hook keeps the message so the over-quantity case can be checked inside the
            // editor handler.
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.OK; };
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSCLCKDDetailFrame LPage = Page<GEPSCLCKDDetailFrame>(LFrame);
            LFrame.NewBill();
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                ((CheckBox)LPick.Controls.Find("ckAutoAllocate", true).Single()).Checked = true;
                // Both quantities are tried in one editor session, first 8 and then 5.
                foreach (string LQuantity in new[] { "8", "5" })
                {
                    LPick.Controls.Find("edtQuantity", true).Single().Text = LQuantity;
                    LPick.acMoveIn.Execute();
                    if (LQuantity == "8")
                        Assert.Equal("输入的数量大于可用数量 0", LAsked + " " + LPick.tblResultData.RecordCount);
                }
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // The action is found by its caption and executed; the handler does the work.
                GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择在库材料").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // 5 is shared over the rows in turn: all 4 of the first, then 5 − 4 = 1 of the second.
            Assert.Equal(new[] { 4.0, 1.0 }, Rows(LPage).Select(r => r.GetAsFloat("CKSL")));
        }

        [Fact]
        public void RepairBillLinksItsMaterialRowAndRepairItems()
        {
            // MODULE.CLWXD: a new bill has one material row (CL_WXD_MX) of the bill; its page (TGEPSCLWXDMXDetailFrame)
            // refuses a repair item before the repair date, then adds them under the material row (the current one).
            string LAsked = null;
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.OK; };
            GEPSBillFrame LFrame = Open("MODULE.CLWXD");
            Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame>(LFrame);
            IGSPRecord LBill = LFrame.NewBill();
            // A new bill already holds one material row, which must belong to the bill under both
            // WXDID and BillID.
            IGSPRecord LMaterial = LFrame.BizModel.TableByName("CL_WXD_MX", "").CreateRecordList("", null).Single();
            Assert.Equal(LBill.ID + " " + LBill.ID, LMaterial.GetAsInteger("WXDID") + " " + LMaterial.GetAsInteger("BillID"));
            // Adding an item with no repair date is refused with a message instead.
            LPage.acAdd.Execute();
            Assert.Equal("增加维修项前请先为单据填写维修日期!", LAsked);
            LBill.SetAsFloat("WXRQ", new DateTime(2026, 11, 20).ToOADate());
            LAsked = null;
            for (int i = 0; i < 2; i++)
            {
                // acAdd moves the current record to the new item, so the material row is made
                // current again before each add to keep both items under it.
                LPage.dsBillDetail.CurrentRecord = LMaterial;
                LPage.acAdd.Execute();
            }
            Assert.Null(LAsked);
            // Both items point at the material row through WXDMXID.
            Assert.Equal(new[] { LMaterial.ID, LMaterial.ID }, LFrame.BizModel.TableByName("CL_WXD_MX_WXMX", "").CreateRecordList("", null)
                .Select(r => r.GetAsInteger("WXDMXID")));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
        }

        [Fact]
        public void RepairItemAddedBesideAnotherCountsInItsRow()
        {
            // MODULE.CLWXD 材料明细: 增加 on the material row, then on that item: both items go under the row, whose 维修金额
            // sums them; the row shows no key under 维修项, nor the items under 成本科目 (Detail.GSF).
            MsgBox.Hook = (c, t, b, i) => DialogResult.OK;
            GEPSBillFrame LFrame = Open("MODULE.CLWXD");
            var LPage = Page<Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame>(LFrame);
            LFrame.NewBill().SetAsFloat("WXRQ", new DateTime(2026, 11, 20).ToOADate());
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_WXD_MX", "").CreateRecordList("", null).Single();
            foreach (string LItem in new[] { "Pump 120", "Valve 30" })
            {
                LPage.acAdd.Execute();
                // Each entry is split into the item's name and its amount.
                LPage.dsBillDetail.CurrentRecord.SetAsString("CLMX", LItem.Split(' ')[0]);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("JE", double.Parse(LItem.Split(' ')[1]));
            }
            // Rebinding refreshes the grid, so its cell text shows the sum computed from the new
            // items.
            LPage.ggBillDetail.ReBind(false, true);
            // Row 0 is the material row: blank name, 120 + 30 = 150, blank third cell. The item
            // rows show their names and amounts and leave the third cell blank.
            Assert.Equal("|150|;Pump|120|;Valve|30|", string.Join(";", Enumerable.Range(0, LPage.ggBillDetail.RowCount)
                .Select(r => string.Join("|", Enumerable.Range(0, 3).Select(c => LPage.ggBillDetail.GetCellText(c, r))))));
            LFrame.Dispose();
        }

        [Fact]
        public void RepairBillsOneDeleteRefusesTheDefaultRepairItem()
        {
            // MODULE.CLWXD 材料明细: its toolbar's one 删除 is src's acDetailDel, which refuses a default item (其他).
            string LAsked = null;
            // Answering Yes means any confirmation passes, so the only thing that can stop the
            // delete is the default-item check.
            MsgBox.Hook = (c, t, b, i) => { LAsked = t; return DialogResult.Yes; };
            GEPSBillFrame LFrame = Open("MODULE.CLWXD");
            var LPage = Page<Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame>(LFrame);
            LFrame.NewBill().SetAsFloat("WXRQ", new DateTime(2026, 11, 20).ToOADate());
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_WXD_MX", "").CreateRecordList("", null).Single();
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("CLMX", "其他");
            // The toolbar must have exactly one link captioned 删除; Single fails otherwise.
            LPage.tbxDetail.CommandLinks.Cast<C1.Win.C1Command.C1CommandLink>().Single(l => l.Command.Text == "删除").Command.PerformClick();
            Assert.Equal("系统默认的维修项不能删除!", LAsked);
            // The default item is still there after the refused delete.
            Assert.Single(LFrame.BizModel.TableByName("CL_WXD_MX_WXMX", "").CreateRecordList("", null));
            LFrame.Dispose();
        }

        [Fact]
        public void LeaseAccrualAndSettlementTakeTheContractLinesAndExitsUpToTheirDate()
        {
            // MODULE.CLZLHT: a lease contract of 100 steel from 2026-11-01 to 11-10 at 0.5 a day and 50 from 11-05 at 0.2.
            GEPSBillFrame LContract = Open("MODULE.CLZLHT");
            GEPSCLZLHTCLMXDetailFrame LLines = Page<GEPSCLZLHTCLMXDetailFrame>(LContract);
            int LContractID = LContract.NewBill().ID;
            // The second line has no exit date (CC 0), so its rental runs to each bill's date.
            foreach (var LLine in new[] { new { CL = 21, JC = 1, CC = 10, SL = 100.0, DJ = 0.5 }, new { CL = 22, JC = 5, CC = 0, SL = 50.0, DJ = 0.2 } })
            {
                LLines.acAdd.Execute();
                IGSPRecord LRow = LLines.dsBillDetail.CurrentRecord;
                LRow.SetAsInteger("CLID", LLine.CL);
                LRow.SetAsFloat("JCRQ", new DateTime(2026, 11, LLine.JC).ToOADate());
                // The exit date is set only for the line that has one.
                if (LLine.CC > 0)
                    LRow.SetAsFloat("CCRQ", new DateTime(2026, 11, LLine.CC).ToOADate());
                LRow.SetAsFloat("SL", LLine.SL);
                LRow.SetAsFloat("RZDJ", LLine.DJ);
            }
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            Restart();

            // MODULE.ZLZZCLYTD: the contract and the date 2026-11-30 fill its page 租赁明细 (InitDetailData); saved and read back.
            GEPSBillFrame LFrame = Open("MODULE.ZLZZCLYTD");
            int LBillID = LFrame.NewBill().ID;
            // The header record of the current bill takes the contract and the accrual date.
            LFrame.CurrentBill.DataRecord.SetAsInteger("ZLHTID", LContractID);
            LFrame.CurrentBill.DataRecord.SetAsFloat("YTRQ", new DateTime(2026, 11, 30).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.ZLZZCLYTD");
            // The saved accrual is made current by its ID so its rows are loaded.
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single(f => f.Caption == "租赁明细");
            LPage.Active();
            // Formats a rental row as material, start, end, chargeable days (JFSJ), price and
            // quantity.
            Func<IGSPRecord, string> LRental = r => string.Format("{0} {1:MM-dd} {2:MM-dd} {3} {4} {5}", r.GetAsInteger("CLID"),
                DateTime.FromOADate(r.GetAsFloat("KSRQ")), DateTime.FromOADate(r.GetAsFloat("JSRQ")), r.GetAsFloat("JFSJ"), r.GetAsFloat("ZLDJ"), r.GetAsFloat("ZLSL"));
            // Days count both ends: the 1st to the 10th is 10 days, and the 5th to the accrual
            // date, the 30th, is 26 days.
            Assert.Equal(new[] { "21 11-01 11-10 10 0.5 100", "22 11-05 11-30 26 0.2 50" }, Rows(LPage).Select(LRental).OrderBy(x => x));

            // MODULE.CLZLCCD: the contract's exit bill of 2026-11-10: 100 steel, 3 of them lost at 40, and 5 of 水泥,
            // which the contract has no line of.
            GEPSBillFrame LExit = Open("MODULE.CLZLCCD");
            GEPSBillCLDetailFrame LExitRows = Page<GEPSBillCLDetailFrame>(LExit);
            LExit.NewBill().SetAsInteger("ZLHTID", LContractID);
            LExit.CurrentBill.DataRecord.SetAsFloat("CCRQ", new DateTime(2026, 11, 10).ToOADate());
            // Steel (21) leaves in full with 3 lost, and 5 of material 23, which the contract has
            // no line of.
            foreach (var LRow in new[] { new { CL = 21, CC = 100.0, BS = 3.0 }, new { CL = 23, CC = 5.0, BS = 0.0 } })
            {
                LExitRows.acAdd.Execute();
                LExitRows.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow.CL);
                LExitRows.dsBillDetail.CurrentRecord.SetAsFloat("CCSL", LRow.CC);
                LExitRows.dsBillDetail.CurrentRecord.SetAsFloat("BSSL", LRow.BS);
                // Both rows take 40 as PCDJ, the price of a lost unit.
                LExitRows.dsBillDetail.CurrentRecord.SetAsFloat("PCDJ", 40);
            }
            LExit.LogCommand();
            Assert.True(LExit.Save(null));
            Restart();

            // MODULE.CLZLJSD: the contract and the date 2026-11-30 bring the rental rows, the loss and the new material.
            LFrame = Open("MODULE.CLZLJSD");
            IGSPRecord LSettlement = LFrame.NewBill();
            LSettlement.SetAsInteger("ZLHTID", LContractID);
            LSettlement.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            // Rows of one table that belong to this settlement.
            Func<string, IGSPRecord[]> LOf = ATable => LFrame.BizModel.TableByName(ATable, "").CreateRecordList("BillID = " + LSettlement.ID, null).ToArray();
            // The settlement computes the same rental rows as the accrual.
            Assert.Equal(new[] { "21 11-01 11-10 10 0.5 100", "22 11-05 11-30 26 0.2 50" }, LOf("CL_ZLJSD_CCMX").Select(LRental).OrderBy(x => x));
            // One loss row: 3 of the steel at 40.
            Assert.Equal(new[] { "21 3 40" }, LOf("CL_ZLJSD_BSMX").Select(r => r.GetAsInteger("CLID") + " " + r.GetAsFloat("BSSL") + " " + r.GetAsFloat("JSDJ")));
            // Material 23 is carried as new material, with its 5 out.
            Assert.Equal(new[] { "23 5" }, LFrame.BizModel.TableByName("CL_ZLJSD_NewCL", "").CreateRecordList("", null).Select(r => r.GetAsInteger("CLID") + " " + r.GetAsFloat("CCSL")));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            // MODULE.CZZZCLJSD: a lease-out settlement on the same contract takes the same rental rows (CZCLJSDDetail).
            GEPSBillFrame LOut = Open("MODULE.CZZZCLJSD");
            IGSPRecord LOutBill = LOut.NewBill();
            LOutBill.SetAsInteger("ZLHTID", LContractID);
            LOutBill.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            Assert.Equal(new[] { "21 11-01 11-10 10 0.5 100", "22 11-05 11-30 26 0.2 50" }, LOut.BizModel.TableByName("CL_CZJSD_FCMX", "")
                .CreateRecordList("BillID = " + LOutBill.ID, null).Select(LRental).OrderBy(x => x));
            LOut.LogCommand();
            Assert.True(LOut.Save(null));

            // MODULE.ZLZZCLTZD: a stop from 2026-11-12; 材料汇总 sums the contract's materials on site then (the steel left 11-10).
            GEPSBillFrame LStop = Open("MODULE.ZLZZCLTZD");
            LStop.NewBill().SetAsInteger("ZLHTID", LContractID);
            // The stop starts after the steel left on the 10th.
            LStop.CurrentBill.DataRecord.SetAsFloat("FSRQ", new DateTime(2026, 11, 12).ToOADate());
            LStop.pcBillDetail.SelectedTabPage = LStop.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == "材料汇总");
            // Only material 22's 50 is still on site.
            IGSPTable LSum = LStop.BizModel.TableByName("CLHZ", "");
            Assert.Equal(new[] { "22 50" }, Enumerable.Range(0, LSum.RecordCount).Select(i => LSum.GetRecords(i).GetAsInteger("CLID") + " " + LSum.GetRecords(i).GetAsFloat("SL")));
            LStop.LogCommand();
            Assert.True(LStop.Save(null));
        }

        /// <summary>ZLZZCLYTD: an accrual after a lease settlement starts the day after the settled period, not at entry.</summary>
        [Fact]
        public void LeaseAccrualStartsTheDayAfterTheSettledPeriodAfterRestart()
        {
            GEPSBillFrame LContract = Open("MODULE.CLZLHT");
            GEPSCLZLHTCLMXDetailFrame LLines = Page<GEPSCLZLHTCLMXDetailFrame>(LContract);
            int LContractID = LContract.NewBill().ID;
            LLines.acAdd.Execute();
            LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("JCRQ", new DateTime(2026, 11, 1).ToOADate());
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", 100);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("RZDJ", 0.5);
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            // The settlement covers up to the 10th and is saved before the restart.
            GEPSBillFrame LFrame = Open("MODULE.CLZLJSD");
            LFrame.NewBill().SetAsInteger("ZLHTID", LContractID);
            LFrame.CurrentBill.DataRecord.SetAsFloat("JSRQ", new DateTime(2026, 11, 10).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();

            LFrame = Open("MODULE.ZLZZCLYTD");
            int LBillID = LFrame.NewBill().ID;
            LFrame.CurrentBill.DataRecord.SetAsInteger("ZLHTID", LContractID);
            LFrame.CurrentBill.DataRecord.SetAsFloat("YTRQ", new DateTime(2026, 11, 30).ToOADate());
            // The accrual starts the day after the settled period and runs to the 30th: the 11th
            // to the 30th is 20 days.
            Assert.Equal(new[] { "21 11-11 11-30 20" }, LFrame.BizModel.TableByName("ZL_ZZCLYTD_ZLMX", "").CreateRecordList("BillID = " + LBillID, null)
                .Select(r => string.Format("{0} {1:MM-dd} {2:MM-dd} {3}", r.GetAsInteger("CLID"), DateTime.FromOADate(r.GetAsFloat("KSRQ")),
                DateTime.FromOADate(r.GetAsFloat("JSRQ")), r.GetAsFloat("JFSJ"))));
        }

        /// <summary>CLZLJSD and ZLZZCLYTD: a stop notice gives each its part of the stop per contract line, with the line's
        /// material, quantity and stop price.</summary>
        [Fact]
        public void LeaseStopNoticeRowsCarryTheContractLinesMaterialQuantityAndStopPrice()
        {
            GEPSBillFrame LContract = Open("MODULE.CLZLHT");
            GEPSCLZLHTCLMXDetailFrame LLines = Page<GEPSCLZLHTCLMXDetailFrame>(LContract);
            int LContractID = LContract.NewBill().ID;
            LLines.acAdd.Execute();
            LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("JCRQ", new DateTime(2026, 12, 1).ToOADate());
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", 100);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("RZDJ", 0.5);
            // TZDJ is the line's price while stopped, which the stop rows must carry.
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("TZDJ", 0.2);
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            GEPSBillFrame LStop = Open("MODULE.ZLZZCLTZD");
            LStop.NewBill().SetAsInteger("ZLHTID", LContractID);
            // The stop runs from the 6th to the 15th.
            LStop.CurrentBill.DataRecord.SetAsFloat("FSRQ", new DateTime(2026, 12, 6).ToOADate());
            LStop.CurrentBill.DataRecord.SetAsFloat("JSRQ", new DateTime(2026, 12, 15).ToOADate());
            LStop.LogCommand();
            Assert.True(LStop.Save(null));
            Restart();

            // The JSSJ field exists only in the settlement's stop table; FindField returns null
            // for the accrual's table, which leaves the last field empty.
            Func<IGSPRecord, string> LRow = r => string.Format("{0} {1:MM-dd} {2:MM-dd} {3} {4} {5}", r.GetAsInteger("CLID"), DateTime.FromOADate(r.GetAsFloat("KSRQ")),
                DateTime.FromOADate(r.GetAsFloat("JSRQ")), r.GetAsFloat("TZSL"), r.GetAsFloat("TZDJ"), r.FindField("JSSJ") == null ? "" : r.GetAsString("JSSJ"));
            GEPSBillFrame LFrame = Open("MODULE.CLZLJSD");
            IGSPRecord LSettlement = LFrame.NewBill();
            LSettlement.SetAsInteger("ZLHTID", LContractID);
            LSettlement.SetAsFloat("JSRQ", new DateTime(2026, 12, 10).ToOADate());
            // The settlement to the 10th takes the stop from the 6th to the 10th, 5 days, with
            // quantity 100 and price 0.2.
            Assert.Equal(new[] { "21 12-06 12-10 100 0.2 5" }, LFrame.BizModel.TableByName("CL_ZLJSD_TZMX", "").CreateRecordList("BillID = " + LSettlement.ID, null).Select(LRow));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame = Open("MODULE.ZLZZCLYTD");
            int LBillID = LFrame.NewBill().ID;
            LFrame.CurrentBill.DataRecord.SetAsInteger("ZLHTID", LContractID);
            LFrame.CurrentBill.DataRecord.SetAsFloat("YTRQ", new DateTime(2026, 12, 20).ToOADate());
            // The accrual to the 20th takes the rest of the stop, the 11th to the 15th; the
            // trailing space comes from the empty JSSJ.
            Assert.Equal(new[] { "21 12-11 12-15 100 0.2 " }, LFrame.BizModel.TableByName("ZL_ZZCLYTD_TZMX", "").CreateRecordList("BillID = " + LBillID, null).Select(LRow));
            LFrame.Dispose();
        }

        /// <summary>CLZLJSD: each stop notice of the period gives each line on site its row, ending at the line's exit.</summary>
        [Fact]
        public void LeaseSettlementTakesEveryStopNoticeOfItsPeriodUpToTheLinesExit()
        {
            GEPSBillFrame LContract = Open("MODULE.CLZLHT");
            GEPSCLZLHTCLMXDetailFrame LLines = Page<GEPSCLZLHTCLMXDetailFrame>(LContract);
            int LContractID = LContract.NewBill().ID;
            // Material 24 (120) has no exit; material 21 (40) leaves on the 12th.
            foreach (var LLine in new[] { new { CL = 24, SL = 120.0, CC = 0 }, new { CL = 21, SL = 40.0, CC = 12 } })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LLine.CL);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("JCRQ", new DateTime(2026, 12, 1).ToOADate());
                if (LLine.CC > 0)
                    LLines.dsBillDetail.CurrentRecord.SetAsFloat("CCRQ", new DateTime(2026, 12, LLine.CC).ToOADate());
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LLine.SL);
            }
            LContract.LogCommand();
            Assert.True(LContract.Save(null));
            GEPSBillFrame LStop = Open("MODULE.ZLZZCLTZD");
            // Two stops, from the 10th to the 14th and from the 16th to the 18th, each saved as
            // its own bill.
            foreach (int[] LDays in new[] { new[] { 10, 14 }, new[] { 16, 18 } })
            {
                LStop.NewBill().SetAsInteger("ZLHTID", LContractID);
                LStop.CurrentBill.DataRecord.SetAsFloat("FSRQ", new DateTime(2026, 12, LDays[0]).ToOADate());
                LStop.CurrentBill.DataRecord.SetAsFloat("JSRQ", new DateTime(2026, 12, LDays[1]).ToOADate());
                LStop.LogCommand();
                Assert.True(LStop.Save(null));
            }
            GEPSBillFrame LFrame = Open("MODULE.CLZLJSD");
            IGSPRecord LSettlement = LFrame.NewBill();
            LSettlement.SetAsInteger("ZLHTID", LContractID);
            LSettlement.SetAsFloat("JSRQ", new DateTime(2026, 12, 31).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            // Material 24 gets both stops: the 10th–14th is 5 days and the 16th–18th is 3.
            // Material 21 stops only from the 10th to its exit on the 12th, 3 days, and has no row
            // in the second stop.
            Assert.Equal(new[] { "21 12-10 12-12 40 3", "24 12-10 12-14 120 5", "24 12-16 12-18 120 3" }, Open("MODULE.CLZLJSD").BizModel
                .TableByName("CL_ZLJSD_TZMX", "").CreateRecordList("BillID = " + LSettlement.ID, null).Select(r => string.Format("{0} {1:MM-dd} {2:MM-dd} {3} {4}",
                r.GetAsInteger("CLID"), DateTime.FromOADate(r.GetAsFloat("KSRQ")), DateTime.FromOADate(r.GetAsFloat("JSRQ")), r.GetAsFloat("TZSL"), r.GetAsString("JSSJ"))).OrderBy(x => x));
        }

        [Fact]
        public void ExitBillSummariesSumItsRowsByMaterial()
        {
            // MODULE.CLZLCCD: rows of 10 (2 lost) and 5 steel and 8 cement on 出场明细; 出场汇总 and 报损汇总
            // (TGEPSZLZZCL_CLHZDetailFrame, each with its own HZSQL) sum them by material; the bill saves.
            GEPSBillFrame LFrame = Open("MODULE.CLZLCCD");
            GEPSBillCLDetailFrame LPage = Page<GEPSBillCLDetailFrame>(LFrame);
            LFrame.NewBill();
            // Two steel rows (10 with 2 lost, and 5) and one row of 8 of material 22.
            foreach (var LRow in new[] { new { CL = 21, CC = 10.0, BS = 2.0 }, new { CL = 21, CC = 5.0, BS = 0.0 }, new { CL = 22, CC = 8.0, BS = 0.0 } })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow.CL);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("CCSL", LRow.CC);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("BSSL", LRow.BS);
            }
            LFrame.LogCommand();
            // Shows the tab with this caption and reads its page's summary table, sorted.
            Func<string, string[]> LShow = ACaption =>
            {
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == ACaption);
                IGSPTable LSum = ((GEPSModuleGridDetailFrame)LFrame.DetailFrameOfPage(ACaption)).tblModuleDetail.TableIntf;
                return Enumerable.Range(0, LSum.RecordCount).Select(i => LSum.GetRecords(i).GetAsInteger("CLID") + " " + LSum.GetRecords(i).GetAsFloat("SL")).OrderBy(x => x).ToArray();
            };
            // 10 + 5 = 15 of the steel, and 8 of material 22.
            Assert.Equal(new[] { "21 15", "22 8" }, LShow("出场汇总"));
            // Only the steel has losses: 2.
            Assert.Equal(new[] { "21 2" }, LShow("报损汇总"));
            Assert.True(LFrame.Save(null));
            // Nothing stays pending after the save, the summary pages included.
            Assert.False(LFrame.HasDataChanged());
            Restart();
            // read back: 查看汇总 (the page's popup menu) sums the number columns of the page's settings (CLHZ.GSF)
            LFrame = Open("MODULE.CLZLCCD");
            // After the restart the summary is computed again from the saved rows.
            Assert.Equal(new[] { "21 15", "22 8" }, LShow("出场汇总"));
            string LSummary = null;
            MsgBox.Hook = (c, t, b, i) => { LSummary = t; return DialogResult.OK; };
            // The first summary page's acSummary shows the sum in a message box, caught by the
            // hook.
            LFrame.DetailFrames.OfType<GEPSZLZZCL_CLHZDetailFrame>().First().acSummary.Execute();
            // 15 + 8 = 23.
            Assert.Equal("数量: 23", LSummary.Trim());
            // A freshly opened screen has an empty CLHZ table, which the tests' own comment takes
            // to mean the summary was never stored.
            Assert.Equal(0, Open("MODULE.CLKFPDD").BizModel.TableByName("CLHZ", "").RecordCount);  // the summary is not stored
        }

        [Fact]
        public void PartPlanSummaryListsTheOrganisationsOwnTasks()
        {
            // MODULE.JDJH: the branch (org 2) saves its task BranchTask, the project (3) its task SiteTask.
            foreach (var LTask in new[] { new { Org = 2, MC = "BranchTask" }, new { Org = 3, MC = "SiteTask" } })
            {
                // Each task's plan is made at its own organisation.
                GEPSBillFrame LPlan = Open<GEPSBillFrame>("MODULE.JDJH", LTask.Org);
                Braletor.GEPS.Business.Modules.JD.GEPSJDDetailFrame LTasks = Page<Braletor.GEPS.Business.Modules.JD.GEPSJDDetailFrame>(LPlan);
                LPlan.NewBill();
                LTasks.acAdd.Execute();
                LTasks.dsBillDetail.CurrentRecord.SetAsString("MC", LTask.MC);
                Assert.True(LPlan.Save(null));
            }
            Restart();

            // MODULE.CLJDJH at the project: 材料汇总's part tree lists the project's task only.
            GEPSBillFrame LFrame = Open("MODULE.CLJDJH");
            var LSummary = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_HZDetailFrame>().Single();
            LSummary.Active();
            // The summary page's sub-model is found by name and its task table read.
            IGSPTable LParts = GSPComponent.OwnedBy(LSummary).OfType<GEPSSubModel>().Single(m => m.Name == "smHZData").TableByName("JD_RW", "");
            Assert.Equal(new[] { "SiteTask" }, Enumerable.Range(0, LParts.RecordCount).Select(i => LParts.GetRecords(i).GetAsString("MC")));
        }

        [Fact]
        public void SummaryCountSumsTheDetailCountsOfItsMonth()
        {
            // MODULE.KFZD: a warehouse of the project (org 3) and one of the group (org 1).
            foreach (var LStore in new[] { new { Org = 3, MC = "一号库" }, new { Org = 1, MC = "总库" } })
            {
                // Each organisation gets one warehouse of its own.
                GEPSModuleGridFrame LStores = Open<GEPSModuleGridFrame>("MODULE.KFZD", LStore.Org);
                LStores.c1CommandInsert.PerformClick();
                LStores.dsData.SetAsString("MC", LStore.MC);
                LStores.LogCommand();
                Assert.True(LStores.Save(null));
                LStores.Dispose();
            }
            Restart();

            // MODULE.CLKFPDD at the project (org 3): a detail count of 2026-11 in its warehouse: steel 10 on the books, 9 counted;
            // cement 30, 30; at the group (org 1, above the branch): steel 5, 5.
            string LSaid = null;
            // The last message is kept and used as the failure text of the saves.
            MsgBox.Hook = (c, t, b, i) => { LSaid = t; return DialogResult.OK; };
            GEPSBillFrame LFrame = null;
            foreach (var LStore in new[] { new { Org = 3, MC = "一号库" }, new { Org = 1, MC = "总库" } })
            {
                LFrame = Open<GEPSBillFrame>("MODULE.CLKFPDD", LStore.Org);
                GEPSCLKFPDD_CLMXDetailFrame LPage = Page<GEPSCLKFPDD_CLMXDetailFrame>(LFrame);
                IGSPRecord LCount = LFrame.NewBill();
                // A new count starts with the organisation's one warehouse, so the warehouse field
                // need not be set.
                Assert.Equal(LStore.MC, LCount.EvalExpr("~KFID.MC").AsString);  // the org's only warehouse (EDITOR.KF.DROPDOWN)
                LCount.SetAsInteger("NF", 2026);
                LCount.SetAsInteger("YF", 11);
                // The project counts two materials, the group only the steel.
                Pick(LPage, "选择字典材料", LStore.Org == 3 ? new[] { 21, 22 } : new[] { 21 });
                foreach (IGSPRecord LRow in Rows(LPage))
                {
                    // The group's row is 5 on the books; the project's are 10 for the steel and 30
                    // for material 22.
                    LRow.SetAsFloat("ZMSL", LStore.Org == 1 ? 5 : LRow.GetAsInteger("CLID") == 21 ? 10 : 30);
                    // 9 steel were counted against 10 on the books; the others match.
                    LRow.SetAsFloat("SJSL", LStore.Org == 1 ? 5 : LRow.GetAsInteger("CLID") == 21 ? 9 : 30);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null), LSaid);
            }
            Restart();

            // At the branch (org 2), a summary count (汇总 view) of 2026-11: 汇总本/下级数据 takes the project's rows, not the group's.
            LFrame = Open<GEPSBillFrame>("MODULE.CLKFPDD", 2);
            // The summary view action is looked up by Name, must be visible, and is executed to
            // switch the screen into that view.
            Braletor.GSP.WinForm.Actions.Action LViewHZ = GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acViewDJHZ");
            LViewHZ.Update();
            Assert.True(LViewHZ.Visible);
            LViewHZ.Execute();
            IGSPRecord LSummary = LFrame.NewBill();
            // A bill made in this view is flagged as a summary (HZBZ).
            Assert.True(LSummary.GetAsBoolean("HZBZ"));
            LSummary.SetAsInteger("NF", 2026);
            LSummary.SetAsInteger("YF", 11);
            GEPSCLKFPDD_HZCLDetailFrame LSum = Page<GEPSCLKFPDD_HZCLDetailFrame>(LFrame);
            // The sum action is found by caption on the summary page.
            GSPComponent.OwnedBy(LSum).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "汇总本/下级数据").Execute();
            // Only the project's rows are taken, with FBJGID 3; the group's 5 is not.
            Assert.Equal(new[] { "21 3 10 9", "22 3 30 30" }, Rows(LSum).Select(r => string.Format("{0} {1} {2} {3}", r.GetAsInteger("CLID"),
                r.GetAsInteger("FBJGID"), r.GetAsFloat("ZMSL"), r.GetAsFloat("SJSL"))).OrderBy(x => x));
            Assert.True(LFrame.Save(null), LSaid);
        }

        [Fact]
        public void DictionaryMovesAMaterialToTheCheckedCategory()
        {
            // MODULE.CLZD: 移动 (DoMoveLB) asks EDITOR.CLLB.SINGLECHECK for the category; 圆钢 moves from 钢材 to 水泥.
            string LOffered = null, LAsked = null;
            // Messages are appended, so every message of the run is available as the save's
            // failure text.
            MsgBox.Hook = (c, t, b, i) => { LAsked += t; return System.Windows.Forms.DialogResult.OK; };
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // The category editor is a check-box popup; checking category 12 and pressing Ok
                // chooses it.
                IGSPTable LCategories = ((GEPSModuleGridMultiCheckBoxPopupFrame)LEditor.EditorFrame).tblData.TableIntf;
                LOffered = string.Join(" ", Enumerable.Range(0, LCategories.RecordCount).Select(i => LCategories[i].GetAsString("MC")));
                LCategories.FindByID(12).SetAsBoolean("Checked", true);
                LEditor.Ok();
            };
            // Opened directly rather than through Open, so it is not tracked and is disposed in
            // the finally block.
            GEPSCLZDFrame LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            GEPSEditor.FormShown += LShown;
            try
            {
                // The data sources and actions are private fields of the base frame, so they are
                // read by reflection.
                Func<string, object> LField = n => typeof(GEPSCLJXZDBaseFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LFrame);
                ((GEPSDataSource)LField("dsLB")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
                ((GEPSDataSource)LField("dsData")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22);
                Braletor.GSP.WinForm.Actions.GSPAction LMove = (Braletor.GSP.WinForm.Actions.GSPAction)LField("acMoveLB");
                // The frame's private idle handler is run by reflection, as the idle loop would
                // run it, before Update reads the action's state.
                typeof(GEPSFrame).GetMethod("OnIdleProcess", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(LFrame, null);
                LMove.Update();
                Assert.True(LMove.Enabled, "enabled");
                LMove.Execute();
                // The offered categories include 水泥.
                Assert.Contains("水泥", LOffered);
                Assert.True(LFrame.Save(null), LAsked);
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                LFrame.Dispose();
            }
            Restart();
            LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            try
            {
                // After the restart, material 22 belongs to category 12.
                Assert.Equal(12, LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22).GetAsInteger("CLLBID"));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void CategoryDictionaryKeepsAProtectedCategory()
        {
            // MODULE.CLLBZD: 水泥 flagged IsLSLB (a category without children) offers no 删除.
            GEPSCLLBZDFrame LFrame = Open<GEPSCLLBZDFrame>("MODULE.CLLBZD", 1);
            IGSPRecord LCategory = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(12);
            // The flag is set in memory only; the delete action's state is checked straight after.
            LCategory.SetAsBoolean("IsLSLB", true);
            LFrame.dsData.CurrentRecord = LCategory;
            LFrame.acDelete.Update();
            Assert.False(LFrame.acDelete.Enabled);
        }

        [Fact]
        public void DictionaryMaterialTypedInTakesItsCodeBelowTheCategory()
        {
            // MODULE.CLZD: 增加材料 under 钢材 (BM 01), BM 0103 盘螺: BCBM 03 and saved; a material without a category is refused.
            string LAsked = null;
            // Messages are appended so the refusal below can be found in the text.
            MsgBox.Hook = (c, t, b, i) => { LAsked += t; return DialogResult.OK; };
            GEPSCLZDFrame LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            int LID;
            try
            {
                // Fields are read by reflection from the base frame, as in the move test.
                Func<string, object> LField = n => typeof(GEPSCLJXZDBaseFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LFrame);
                ((GEPSDataSource)LField("dsLB")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
                Braletor.GSP.WinForm.Actions.GSPAction LNew = (Braletor.GSP.WinForm.Actions.GSPAction)LField("acNew");
                LNew.Update();
                Assert.True(LNew.Enabled, "acNew");
                LNew.Execute();
                IGSPRecord LRow = ((GEPSDataSource)LField("dsData")).CurrentRecord;
                LRow.SetAsString("BM", "0103");
                LRow.SetAsString("MC", "盘螺");
                LID = LRow.ID;
                // The code 0103 under a category coded 01 leaves 03 as BCBM.
                Assert.Equal("03", LRow.GetAsString("BCBM"));
                LNew.Execute();
                IGSPRecord LLoose = ((GEPSDataSource)LField("dsData")).CurrentRecord;
                // A second material with no category, which the save must refuse.
                LLoose.SetValue("CLLBID", null);
                LLoose.SetAsString("BM", "0104");
                LLoose.SetAsString("MC", "线材");
                // The save fails and the message names the material 线材.
                Assert.False(LFrame.Save(null));
                Assert.Contains("名称为[线材]的材料编码有误", LAsked);
                // Without the loose row, the same frame saves.
                LLoose.Delete();
                LAsked = null;
                Assert.True(LFrame.Save(null), LAsked);
            }
            finally
            {
                LFrame.Dispose();
            }
            Restart();
            LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            try
            {
                IGSPRecord LSaved = LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(LID);
                // Code, its part and the category (11) all come back after the restart.
                Assert.Equal("0103 03 11", LSaved.GetAsString("BM") + " " + LSaved.GetAsString("BCBM") + " " + LSaved.GetAsInteger("CLLBID"));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void DictionaryMaterialOfTheOrgTakesUnitConversions()
        {
            // MODULE.CLZD: a material made under 钢材 is the org's own (BZJGID); saved and read back, its 增加换算单位
            // (enabled while @dsModule.CreateBySelf) adds a unit 件 of factor 50, which saves.
            Func<GEPSCLZDFrame, string, object> LField = (f, n) => (typeof(GEPSCLZDFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance)
                ?? typeof(GEPSCLJXZDBaseFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance)).GetValue(f);
            GEPSCLZDFrame LFrame = Open<GEPSCLZDFrame>("MODULE.CLZD", 1);
            ((GEPSDataSource)LField(LFrame, "dsLB")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
            ((Braletor.GSP.WinForm.Actions.GSPAction)LField(LFrame, "acNew")).Execute();
            IGSPRecord LRow = ((GEPSDataSource)LField(LFrame, "dsData")).CurrentRecord;
            LRow.SetAsString("BM", "0103");
            LRow.SetAsString("MC", "盘螺");
            int LID = LRow.ID;
            // A material made at org 1 is that org's own: BZJGID 1.
            Assert.Equal(1, LRow.GetAsInteger("BZJGID"));
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open<GEPSCLZDFrame>("MODULE.CLZD", 1);
            ((GEPSDataSource)LField(LFrame, "dsData")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(LID);
            // The idle handler is run so that the unit action's state follows the reopened
            // material.
            typeof(GEPSCLJXZDBaseFrame).GetMethod("OnIdleProcess", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(LFrame, null);
            Braletor.GSP.WinForm.Actions.GSPAction LNewUnit = (Braletor.GSP.WinForm.Actions.GSPAction)LField(LFrame, "acNewHSDW");
            LNewUnit.Update();
            // The message names the action when it is disabled.
            Assert.True(LNewUnit.Enabled, "增加换算单位");
            LNewUnit.Execute();
            IGSPRecord LUnit = ((GEPSDataSource)LField(LFrame, "dsHSDW")).CurrentRecord;
            LUnit.SetAsString("HSDW", "件");
            LUnit.SetAsFloat("HSXS", 50);
            Assert.True(LFrame.Save(null));
            Restart();
            // The saved unit row of this material is read back after a second restart.
            IGSPRecord LSaved = Open<GEPSCLZDFrame>("MODULE.CLZD", 1).BizModel.TableByName("CL_DWHSZD", "").CreateRecordList("CLID = " + LID, null).Single();
            Assert.Equal("件 50", LSaved.GetAsString("HSDW") + " " + LSaved.GetAsFloat("HSXS"));
        }

        [Fact]
        public void DictionaryClaimsAMaterialForTheOrg()
        {
            // MODULE.CLZD at the branch: 设为本机构材料 on 螺纹钢 makes it the branch's, which saves and reads back.
            GEPSCLZDFrame LFrame = Open<GEPSCLZDFrame>("MODULE.CLZD", 2);
            // Runs on the record current when the screen opens; the assertion below takes that to
            // be material 21.
            LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == "acSetSJLY").Execute();
            Assert.True(LFrame.Save(null));
            Restart();
            // Material 21 now belongs to org 2.
            Assert.Equal(2, Open<GEPSCLZDFrame>("MODULE.CLZD", 2).BizModel.TableByName("CL_CLZD", "").FindByID(21).GetAsInteger("BZJGID"));
        }

        [Fact]
        public void LeaseExitTakesTheContractsRepairItemsAndTheSettlementSumsThem()
        {
            // MODULE.CLZLHT: a contract with the repair items 钢管维修 at 15 and 扣件维修 at 4.
            GEPSBillFrame LContract = Open("MODULE.CLZLHT");
            GEPSCLZLHT_WXXMXFrame LItems = Page<GEPSCLZLHT_WXXMXFrame>(LContract);
            int LContractID = LContract.NewBill().ID;
            // The contract's two repair items with their prices.
            foreach (var LItem in new[] { new { MC = "钢管维修", DJ = 15.0 }, new { MC = "扣件维修", DJ = 4.0 } })
            {
                LItems.acAdd.Execute();
                LItems.dsBillDetail.CurrentRecord.SetAsString("MC", LItem.MC);
                LItems.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LItem.DJ);
            }
            Assert.True(LContract.Save(null));

            // MODULE.CLZLCCD: an exit bill of 2026-11-10 of the contract, 10 steel; 选择合同维修项 (edtrSelectWXX) offers the
            // contract's items and puts the checked one under the bill's repair row (LX 1, made with the bill), at its price;
            // its amount 30 is typed in.
            GEPSBillFrame LExit = Open("MODULE.CLZLCCD");
            GEPSBillCLDetailFrame LExitRows = Page<GEPSBillCLDetailFrame>(LExit);
            // The exit bill is tied to the contract before its rows are filled.
            LExit.NewBill().SetAsInteger("ZLHTID", LContractID);
            LExit.CurrentBill.DataRecord.SetAsFloat("CCRQ", new DateTime(2026, 11, 10).ToOADate());
            LExitRows.acAdd.Execute();
            IGSPRecord LRow = LExitRows.dsBillDetail.CurrentRecord;
            LRow.SetAsInteger("CLID", 21);
            LRow.SetAsFloat("CCSL", 10);
            Braletor.GEPS.Business.Modules.CLZZCCD.GEPSZLZZCLCCD_WXXMXDetailFrame LRepairs = Page<Braletor.GEPS.Business.Modules.CLZZCCD.GEPSZLZZCLCCD_WXXMXDetailFrame>(LExit);
            // The bill's repair row, LX 1, made together with the bill.
            LRow = LExit.BizModel.TableByName("CL_ZLCCD_MX", "").CreateRecordList("LX = 1", null).Single();
            LRepairs.dsBillDetail.CurrentRecord = LRow;
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                IGSPTable LOffer = ((GEPSModuleGridMultiCheckBoxPopupFrame)LEditor.EditorFrame).tblData.TableIntf;
                // Offered item names are sorted before joining, which gives the order in the
                // assertion.
                LOffered = string.Join(" ", Enumerable.Range(0, LOffer.RecordCount).Select(i => LOffer[i].GetAsString("MC")).OrderBy(x => x));
                // Only 钢管维修 is checked.
                Enumerable.Range(0, LOffer.RecordCount).Select(i => LOffer[i]).Single(r => r.GetAsString("MC") == "钢管维修").SetAsBoolean("Checked", true);
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                Braletor.GSP.WinForm.Actions.Action LAction = GSPComponent.OwnedBy(LRepairs).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelectWXX");
                LAction.Update();
                LAction.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Assert.Equal("扣件维修 钢管维修", LOffered);
            IGSPRecord LPicked = LExit.BizModel.TableByName("CL_ZLCCD_WXXMX", "").CreateRecordList("", null).Single();
            // The picked item hangs under the repair row and takes the contract's price, 15.
            Assert.Equal(LRow.ID + " 钢管维修 15", LPicked.GetAsInteger("ZLCCDMXID") + " " + LPicked.EvalExpr("~ZLHTWXXMXID.MC").AsString + " " + LPicked.GetAsFloat("DJ"));
            // The amount is typed in as 30.
            LPicked.SetAsFloat("_WXJE", 30);
            LExit.LogCommand();
            Assert.True(LExit.Save(null));

            // MODULE.CLZLJSD: the contract and 2026-11-30 bring the exit row's repairs (30) and the item under it.
            GEPSBillFrame LFrame = Open("MODULE.CLZLJSD");
            IGSPRecord LSettlement = LFrame.NewBill();
            LSettlement.SetAsInteger("ZLHTID", LContractID);
            LSettlement.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            // The settlement brings the exit's repair row, pointing at that row with its 30.
            IGSPRecord LRepair = LFrame.BizModel.TableByName("CL_ZLJSD_WXMX", "").CreateRecordList("", null).Single();
            Assert.Equal(LRow.ID + " 30", LRepair.GetAsInteger("ZLCCDMXID") + " " + LRepair.GetAsFloat("_JE"));
            IGSPRecord LRepairItem = LFrame.BizModel.TableByName("CL_ZLJSD_WXXMX", "").CreateRecordList("", null).Single();
            // The item under it keeps its exit item's ID, its 30 and the settlement repair row it
            // belongs to.
            Assert.Equal(LPicked.ID + " 30 " + LRepair.ID, LRepairItem.GetAsInteger("ZLCCDWXXMXID") + " " + LRepairItem.GetAsFloat("JE") + " " + LRepairItem.GetAsInteger("ZLJSDWXMXID"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            // MODULE.CLCZFCD: a return bill made 2026-11-20; its page 维修明细 (TGEPSCLCZFCD_WXMXDetailFrame) picks 扣件维修
            // with 选择维修项 (edtrSelectCZHTCLWXX) under its repair row; amount 8.
            GEPSBillFrame LReturn = Open("MODULE.CLCZFCD");
            Braletor.GEPS.Business.Modules.CLCZFCD.GEPSCLCZFCD_WXMXDetailFrame LReturnPage = Page<Braletor.GEPS.Business.Modules.CLCZFCD.GEPSCLCZFCD_WXMXDetailFrame>(LReturn);
            LReturn.NewBill();
            // BZRQ is set on the bill's DJ record, found through DJID.
            LReturn.BizModel.TableByName("DJ", "").FindByID(LReturn.CurrentBill.DataRecord.GetAsInteger("DJID")).SetAsFloat("BZRQ", new DateTime(2026, 11, 20).ToOADate());
            // The return bill starts with one row, which is made current.
            IGSPRecord LReturnRow = Rows(LReturnPage).Single();
            LReturnPage.dsBillDetail.CurrentRecord = LReturnRow;
            // The earlier handler is already unsubscribed; this one checks 扣件维修 instead.
            LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                IGSPTable LOffer = ((GEPSModuleGridMultiCheckBoxPopupFrame)LEditor.EditorFrame).tblData.TableIntf;
                Enumerable.Range(0, LOffer.RecordCount).Select(i => LOffer[i]).Single(r => r.GetAsString("MC") == "扣件维修").SetAsBoolean("Checked", true);
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                GSPComponent.OwnedBy(LReturnPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelectWXX").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            IGSPRecord LReturnItem = LReturn.BizModel.TableByName("CL_CZFCD_WXXMX", "").CreateRecordList("", null).Single();
            // The item hangs under the return row at the contract's price, 4.
            Assert.Equal(LReturnRow.ID + " 4", LReturnItem.GetAsInteger("CZFCDMXID") + " " + LReturnItem.GetAsFloat("DJ"));
            LReturnItem.SetAsFloat("_WXJE", 8);
            LReturn.LogCommand();
            Assert.True(LReturn.Save(null));

            // MODULE.ZLZZCLJSDTB: its page 维修明细 (TGEPSZLZZCLJSDTB_WXMXFrame) picks 扣件维修 under the bill's row the same way.
            GEPSBillFrame LFilled = Open("MODULE.ZLZZCLJSDTB");
            Braletor.GEPS.Business.Modules.CLZLJSDTB.GEPSZLZZCLJSDTB_WXMXFrame LFilledPage = Page<Braletor.GEPS.Business.Modules.CLZLJSDTB.GEPSZLZZCLJSDTB_WXMXFrame>(LFilled);
            LFilled.NewBill();
            LFilledPage.dsBillDetail.CurrentRecord = Rows(LFilledPage).Single();
            // The same handler is reused, so 扣件维修 is picked again.
            GEPSEditor.FormShown += LShown;
            try
            {
                GSPComponent.OwnedBy(LFilledPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelectWXX").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            IGSPRecord LFilledItem = LFilled.BizModel.TableByName("CL_ZLJSD_WXXMX_TB", "").CreateRecordList("", null).Single();
            // The item hangs under the bill's first row at 4.
            Assert.Equal(Rows(LFilledPage).First().ID + " 4", LFilledItem.GetAsInteger("ZLJSDZLMXTBID") + " " + LFilledItem.GetAsFloat("DJ"));
            LFilled.LogCommand();
            Assert.True(LFilled.Save(null));

            // MODULE.CZZZCLJSD: the contract and 2026-11-30 bring the return bill's repair row (8) and its item.
            GEPSBillFrame LOut = Open("MODULE.CZZZCLJSD");
            IGSPRecord LOutBill = LOut.NewBill();
            LOutBill.SetAsInteger("ZLHTID", LContractID);
            LOutBill.SetAsFloat("JSRQ", new DateTime(2026, 11, 30).ToOADate());
            IGSPRecord LOutRepair = LOut.BizModel.TableByName("CL_CZJSD_WXMX", "").CreateRecordList("", null).Single();
            // The lease-out settlement brings the return bill's repair row with its 8.
            Assert.Equal(LReturnRow.ID + " 8", LOutRepair.GetAsInteger("CZFCDMXID") + " " + LOutRepair.GetAsFloat("_JE"));
            IGSPRecord LOutItem = LOut.BizModel.TableByName("CL_CZJSD_WXXMX", "").CreateRecordList("", null).Single();
            // The item keeps its return item's ID, its 8 and the settlement repair row it belongs
            // to.
            Assert.Equal(LReturnItem.ID + " 8 " + LOutRepair.ID, LOutItem.GetAsInteger("CZFCDWXXMXID") + " " + LOutItem.GetAsFloat("JE") + " " + LOutItem.GetAsInteger("CZJSDWXMXID"));
            LOut.LogCommand();
            Assert.True(LOut.Save(null));
        }

        [Fact]
        public void ReturnToStockGoesBackIntoStockAndTheLedger()
        {
            // CLRK 10 螺纹钢 at 4000, CLCKD issues 4 of it, CLTKD returns 1 of that issue to stock.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            LFrame.NewBill();
            Pick(Page<GEPSBillCLDetailFrame>(LFrame), "选择字典材料", 21);
            IGSPRecord LRow = Rows(Page<GEPSBillCLDetailFrame>(LFrame)).Single();
            LRow.SetAsFloat("SL", 10);
            LRow.SetAsFloat("DJ", 4000);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            int LReceiptRow = LRow.ID;
            LFrame = Open("MODULE.CLCKD");
            LFrame.NewBill();
            // The issue picks the receipt row by the row's ID.
            Pick(Page<GEPSCLCKDDetailFrame>(LFrame), "选择在库材料", LReceiptRow);
            LRow = Rows(Page<GEPSCLCKDDetailFrame>(LFrame)).Single();
            LRow.SetAsFloat("CKSL", 4);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            int LIssueRow = LRow.ID;
            LFrame = Open("MODULE.CLTKD");
            LFrame.NewBill();
            // The return bill's picker offers issue rows, so it picks by the issue row's ID.
            Pick(Page<GEPSCLTKD_CLMXDetailFrame>(LFrame), "选择字典材料", LIssueRow);
            Rows(Page<GEPSCLTKD_CLMXDetailFrame>(LFrame)).Single().SetAsFloat("SL", 1);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // The issue's picker offers 7; a new ledger's rows take the return off the issues (减少 -1, -4000).
            LFrame = Open("MODULE.CLCKD");
            LFrame.NewBill();
            // 10 received − 4 issued + 1 returned = 7 in stock.
            Assert.Equal(new[] { "7" }, Offered(Page<GEPSCLCKDDetailFrame>(LFrame), "选择在库材料", r => r.GetAsFloat("BZSL").ToString()));
            GSPMemModel LLedger = new GSPMemModel();
            // The ledger model is loaded for org 3 with a far-future end date, so every bill is
            // inside the range.
            GEPSServiceAgent.LoadModel(LLedger, null, "MODULE.CLSJZ.JZMX", new Dictionary<string, object> { { "OrgID", 3 }, { "CXJSRQ", new DateTime(2100, 1, 1).ToOADate() } });
            // Rows in order: the receipt adds 10, the issue takes 4, and the return is a negative
            // issue of 1.
            Assert.Equal(new[] { "10 0", "0 4", "0 -1" }, LLedger.TableByName("CLMX").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsFloat("ZJSL") + " " + r.GetAsFloat("JSSL")));
            // The return's amount is −1 × 4000.
            Assert.Equal(-4000, LLedger.TableByName("CLMX").CreateRecordList("").Cast<IGSPRecord>().Last().GetAsFloat("JSJE"));
        }

        [Fact]
        public void DirectInOutBillIsReceivedAndUsedInTheLedger()
        {
            // CLZRZCD: 3 螺纹钢 at 4000 straight to the site; a new ledger's rows take them in and out (12000 each).
            GEPSBillFrame LFrame = Open("MODULE.CLZRZCD");
            LFrame.NewBill();
            GEPSCLZRZCDDetailFrame LPage = Page<GEPSCLZRZCDDetailFrame>(LFrame);
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            LPage.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", 3);
            LPage.dsBillDetail.CurrentRecord.SetAsFloat("DJ", 4000);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            GSPMemModel LLedger = new GSPMemModel();
            GEPSServiceAgent.LoadModel(LLedger, null, "MODULE.CLSJZ.JZMX", new Dictionary<string, object> { { "OrgID", 3 }, { "CXJSRQ", new DateTime(2100, 1, 1).ToOADate() } });
            // The one bill both receives and uses 3 × 4000 = 12000.
            Assert.Equal(new[] { "3 12000 3 12000" }, LLedger.TableByName("CLMX").CreateRecordList("").Cast<IGSPRecord>()
                .Select(r => string.Join(" ", new[] { "ZJSL", "ZJJE", "JSSL", "JSJE" }.Select(f => r.GetAsFloat(f)))));
        }

        /// <summary>CLRK: a receipt of 10 螺纹钢 saved (AReceipt); CLSJZ: the ledger screen, where ARun runs its actions (新建台帐 makes
        /// next month's ledger) and reads its members.</summary>
        private void Ledger(bool AReceipt, Action<Func<string, object>, Action<string>> ARun)
        {
            // The receipt is optional, so tests can reopen the ledger screen without adding
            // another.
            if (AReceipt)
            {
                GEPSBillFrame LReceipt = Open("MODULE.CLRK");
                LReceipt.NewBill();
                Pick(Page<GEPSBillCLDetailFrame>(LReceipt), "选择字典材料", 21);
                Rows(Page<GEPSBillCLDetailFrame>(LReceipt)).Single().SetAsFloat("SL", 10);
                LReceipt.LogCommand();
                Assert.True(LReceipt.Save(null));
            }
            // The cycle form is answered with next month's year and month.
            DateTime LNext = DateTime.Today.AddMonths(1);
            // Runs on each idle event. When the cycle form is open it fills in the period, and
            // setting DialogResult closes the modal form.
            EventHandler LIdle = (s, e) =>
            {
                GEPSSelectCycleForm LForm = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                if (LForm != null) { LForm.Year = LNext.Year; LForm.Month = LNext.Month; LForm.DialogResult = DialogResult.OK; }
            };
            var LFrame = Open<Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZFrame>("MODULE.CLSJZ");
            // Subscribed only around ARun, so the form is answered while the ledger actions run.
            Application.Idle += LIdle;
            try
            {
                // ARun gets a reader of the frame's private fields and a runner that calls a
                // private handler with a null sender and empty event args.
                ARun(n => typeof(Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZFrame).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame),
                    n => typeof(Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZFrame).GetMethod(n, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LFrame, new object[] { null, EventArgs.Empty }));
            }
            finally
            {
                // Unsubscribed even on failure.
                Application.Idle -= LIdle;
            }
        }

        [Fact]
        public void ANewLedgerTakesTheBillsOfADeletedOne()
        {
            // 新建台帐 takes the receipt, 删除台帐, 新建台帐 again takes it again.
            Ledger(true, (LMember, LRun) =>
            {
                LRun("acNewTZ_Executing");
                ((GEPSDataSource)LMember("dsTZTree")).CurrentRecord = ((GSPTable)LMember("tblTZTree")).TableIntf.CreateRecordList("Type = 2", null)[0];
                LRun("acDeleteTZ_Executing");
                LRun("acNewTZ_Executing");
            });
            // The last CL_SJZ row is the ledger made last.
            ServerRow LLedger = GEPSServiceAgent.Server.LoadTable("CL_SJZ").Rows.Last();
            // Equals compares the boxed IDs; the new ledger holds the receipt's 10 again.
            Assert.Equal(new object[] { 10.0 }, GEPSServiceAgent.Server.LoadTable("CL_SJZ_CLMX").Rows.Where(r => Equals(r.Get("SJZID"), LLedger.Get("SJZID"))).Select(r => r.Get("ZJSL")));
        }

        [Fact]
        public void LedgerShowsItsBillsDatesAfterRestart()
        {
            // After starting again, the ledger's 钢材 node lists the receipt with its date (not a number).
            Ledger(true, (LMember, LRun) => LRun("acNewTZ_Executing"));
            Restart();
            Ledger(false, (LMember, LRun) =>
            {
                GEPSDataSource LTree = (GEPSDataSource)LMember("dsTZTree");
                // A Type = 2 node is selected first, then the Type = 3 node of category 11.
                LTree.CurrentRecord = ((GSPTable)LMember("tblTZTree")).TableIntf.CreateRecordList("Type = 2", null)[0];
                LTree.CurrentRecord = ((GSPTable)LMember("tblTZTree")).TableIntf.CreateRecordList("(Type = 3) and (CLLBID = 11)", null)[0];
                var LGrid = (Braletor.GSP.WinForm.Grids.GSPDBGrid)typeof(Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZCLMXDetailFrame)
                    .GetField("ggDetail", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LMember("CLMXDetailFrame"));
                // Column 1 of the first data row shows today's date as yyyy-MM-dd.
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), LGrid.GetCellValue(1, LGrid.DataRowOffset));
            });
        }

        [Fact]
        public void DeletingALedgerTakesItsCategoriesOffTheTree()
        {
            // 新建台帐, its period's categories shown, 删除台帐: no category node stays on the tree.
            Ledger(false, (LMember, LRun) =>
            {
                LRun("acNewTZ_Executing");
                ((GEPSDataSource)LMember("dsTZTree")).CurrentRecord = ((GSPTable)LMember("tblTZTree")).TableIntf.CreateRecordList("Type = 2", null)[0];
                LRun("acDeleteTZ_Executing");
                // After the delete, the tree table is empty.
                Assert.Empty(((GSPTable)LMember("tblTZTree")).TableIntf.CreateRecordList("", null).Cast<IGSPRecord>());
            });
        }

        [Fact]
        public void LeasePlanAndContractPagesPickDictionaryMaterials()
        {
            // 选择字典材料 (edtrSelect) on the material pages of MODULE.CLZLJH and CLZLHT: the picked materials become rows.
            foreach (string LModule in new[] { "MODULE.CLZLJH", "MODULE.CLZLHT" })
            {
                GEPSBillFrame LFrame = Open(LModule);
                GEPSBillCLDetailFrame LPage = Page<GEPSBillCLDetailFrame>(LFrame);
                LFrame.NewBill();
                Pick(LPage, "选择字典材料", 21, 22);
                // Both screens turn the two picks into rows of the same materials.
                Assert.Equal(new[] { 21, 22 }, Rows(LPage).Select(r => r.GetAsInteger("CLID")).OrderBy(i => i));
                Assert.True(LFrame.Save(null), LModule);
            }
        }

        [Fact]
        public void PriceAdjustmentTakesTheSettledReceiptRows()
        {
            // MODULE.CLRK: 10 螺纹钢 at 4000, 30 圆钢 at 450; MODULE.CLCGJSD settles them on 2026-11-20, 螺纹钢 at 4100.
            GEPSBillFrame LReceipts = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReceipts);
            int LReceipt = LReceipts.NewBill().ID;
            Pick(LLines, "选择字典材料", 21, 22);
            IGSPRecord[] LRows = Rows(LLines).OrderBy(r => r.GetAsInteger("CLID")).ToArray();
            LRows[0].SetAsFloat("SL", 10);
            LRows[0].SetAsFloat("DJ", 4000);
            LRows[1].SetAsFloat("SL", 30);
            LRows[1].SetAsFloat("DJ", 450);
            LReceipts.LogCommand();
            Assert.True(LReceipts.Save(null));
            GEPSBillFrame LSettlements = Open("MODULE.CLCGJSD");
            LSettlements.NewBill().SetAsFloat("JSRQ", new DateTime(2026, 11, 20).ToOADate());
            // The settlement picks the whole receipt by the receipt's ID.
            Pick(Page<PurchaseSettlementBillDetailFrame>(LSettlements), "选择单据", LReceipt);
            // Material 21's line is settled at 4100 instead of 4000.
            LSettlements.BizModel.TableByName("CL_CGJSD_CLMX", "").Locate("CLID", 21).SetAsFloat("BZRKDJ", 4100);
            LSettlements.LogCommand();
            Assert.True(LSettlements.Save(null));

            // MODULE.CLJGDCD: 新增 on the settlement gives a bill of its settled receipt rows (单据明细), read back after a restart;
            // an adjustment date before the settlement's is refused.
            GEPSBillFrame LFrame = Open("MODULE.CLJGDCD");
            EventHandler LShown = (s, e) =>
            {
                GEPSSelectDetailFrame LPick = ((GEPSSelectPopupFrame)((GEPSEditor)s).EditorFrame).PopupSelectDetailFrame;
                // The first offered settlement is taken.
                LPick.dsData.CurrentRecord = LPick.GetSourceRecords()[0];
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                Braletor.GSP.WinForm.Actions.Action LNew = GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acNewJSD");
                LNew.Update();
                LNew.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Restart();
            LFrame = Open("MODULE.CLJGDCD");
            GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            // Sorted by ordinal code point, so 圆 (U+5706) comes before 螺 (U+87BA). Each row shows
            // name, receipt quantity, receipt price and settled price: the steel moves from 4000
            // to 4100, and material 22 stays at 450.
            Assert.Equal(new[] { "圆钢 30 450 450", "螺纹钢 10 4000 4100" }, Enumerable.Range(0, LPage.vwBillDetail.RecordCount).Select(i => LPage.vwBillDetail[i])
                .Select(r => string.Join(" ", new[] { "~CLID.MC", "~RKDMXID.SL", "~RKDMXID.DJ", "SJDJ" }.Select(f => r.EvalExpr(f).AsString))).OrderBy(t => t, StringComparer.Ordinal));
            string LMessage = null;
            MsgBox.Hook = (c, t, b, i) => { LMessage = t; return DialogResult.OK; };
            // An adjustment date earlier than the settlement's is set on the reloaded bill.
            LFrame.CurrentBill.DataRecord.SetAsFloat("TCRQ", new DateTime(2026, 11, 10).ToOADate());
            LFrame.LogCommand();
            // The save is refused, with the message below.
            Assert.False(LFrame.Save(null));
            Assert.Equal("调差日期不能小于结算日期", LMessage);
        }

        [Fact]
        public void PurchaseSettlementPicksAReceiptAndSettlesItsRows()
        {
            // MODULE.CLRK: a receipt of 10 螺纹钢 at 4000 and 30 圆钢 at 450.
            GEPSBillFrame LReceipts = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LReceipts);
            int LReceipt = LReceipts.NewBill().ID;
            Pick(LLines, "选择字典材料", 21, 22);
            IGSPRecord[] LRows = Rows(LLines).OrderBy(r => r.GetAsInteger("CLID")).ToArray();
            LRows[0].SetAsFloat("SL", 10);
            LRows[0].SetAsFloat("DJ", 4000);
            LRows[1].SetAsFloat("SL", 30);
            LRows[1].SetAsFloat("DJ", 450);
            LReceipts.LogCommand();
            Assert.True(LReceipts.Save(null));

            // MODULE.CLCGJSD: 选择单据 (edtrSelectRKDJ) offers the receipt; picked, its rows become the settlement's lines and
            // batches (settled by batch, JSFS 0); removed, they go; saved and read back.
            GEPSBillFrame LFrame = Open("MODULE.CLCGJSD");
            PurchaseSettlementBillDetailFrame LPage = Page<PurchaseSettlementBillDetailFrame>(LFrame);
            int LBillID = LFrame.NewBill().ID;
            // Exactly one receipt is offered, shown by its RKDID.
            Assert.Equal(new[] { LReceipt.ToString() }, Offered(LPage, "选择单据", r => r.GetAsString("RKDID")));
            Pick(LPage, "选择单据", LReceipt);
            Func<string> LLinesOf = () => string.Join(",", LFrame.BizModel.TableByName("CL_CGJSD_CLMX", "").CreateRecordList("BillID = " + LBillID, null)
                .Select(r => string.Format("{0} {1} {2}", r.GetAsInteger("CLID"), r.GetAsFloat("JSSL"), r.GetAsFloat("BZRKDJ"))).OrderBy(x => x));
            Assert.Equal("21 10 4000,22 30 450", LLinesOf());
            // Settled by batch, each receipt row also gives one batch row: 2.
            Assert.Equal(2, LFrame.BizModel.TableByName("CL_CGJSD_PCMX", "").CreateRecordList("BillID = " + LBillID, null).Count);
            // Deleting the page's one bill row takes its lines with it.
            Rows(LPage).Single().Delete();
            Assert.Equal("", LLinesOf());
            // picked again, settled by material (JSFS 1: the lines are the receipt's rows summed by material, unit and price)
            LFrame.CurrentBill.DataRecord.SetAsInteger("JSFS", 1);
            Pick(LPage, "选择单据", LReceipt);
            // Each material has one row at one price, so the sums equal the rows.
            Assert.Equal("21 10 4000,22 30 450", LLinesOf());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLCGJSD");
            Assert.Equal("21 10 4000,22 30 450", LLinesOf());
            // a second settlement is not offered the settled receipt
            LFrame.NewBill();
            // Once the receipt is settled, a new settlement is offered nothing.
            Assert.Empty(Offered(Page<PurchaseSettlementBillDetailFrame>(LFrame), "选择单据", r => r.GetAsString("RKDID")));
        }

        [Fact]
        public void TransferSettlementPicksATransferBillAndRescalesItsUnit()
        {
            // MODULE.CLZD: 螺纹钢 takes the unit 件 of factor 50; MODULE.CLKFDBD: a transfer of 10 件 螺纹钢 at 4000 and 30 圆钢 at 450.
            GEPSCLZDFrame LDictionary = Open<GEPSCLZDFrame>("MODULE.CLZD", 1);
            Func<string, object> LField = n => (typeof(GEPSCLZDFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance)
                ?? typeof(GEPSCLJXZDBaseFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance)).GetValue(LDictionary);
            ((GEPSDataSource)LField("dsData")).CurrentRecord = LDictionary.BizModel.TableByName("CL_CLZD", "").FindByID(21);
            // The idle handler runs so the unit action follows material 21.
            typeof(GEPSCLJXZDBaseFrame).GetMethod("OnIdleProcess", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(LDictionary, null);
            ((Braletor.GSP.WinForm.Actions.GSPAction)LField("acNewHSDW")).Execute();
            IGSPRecord LUnit = ((GEPSDataSource)LField("dsHSDW")).CurrentRecord;
            LUnit.SetAsString("HSDW", "件");
            LUnit.SetAsFloat("HSXS", 50);
            Assert.True(LDictionary.Save(null));
            GEPSBillFrame LTransfers = Open("MODULE.CLKFDBD");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LTransfers);
            int LTransfer = LTransfers.NewBill().ID;
            foreach (var LRow in new[] { new { CL = 21, SL = 10.0, DJ = 4000.0 }, new { CL = 22, SL = 30.0, DJ = 450.0 } })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow.CL);
                if (LRow.CL == 21)
                    LLines.dsBillDetail.CurrentRecord.SetAsInteger("DWHSID", LUnit.ID);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LRow.SL);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LRow.DJ);
            }
            LTransfers.LogCommand();
            Assert.True(LTransfers.Save(null));
            Restart();

            // MODULE.CLDBJSD shows src's pages; settled by material (JSFS 1), 选择单据 (edtrSelectDBDJ) offers the transfer; picked,
            // its rows become the lines, summaries and batches; the 件 line put in the material's own unit is 500 (10 × 50 / 1).
            GEPSBillFrame LFrame = Open("MODULE.CLDBJSD");
            // The settlement screen's three pages, in order.
            Assert.Equal(new[] { "GEPSDBJSD_DJMXFrame", "GEPSBillGridDetailFrame", "GEPSDBJSD_PCMXFrame" }, LFrame.DetailFrames.Select(f => f.GetType().Name));
            GEPSDBJSD_DJMXFrame LPage = Page<GEPSDBJSD_DJMXFrame>(LFrame);
            int LBillID = LFrame.NewBill().ID;
            LFrame.CurrentBill.DataRecord.SetAsInteger("JSFS", 1);
            Assert.Equal(new[] { LTransfer.ToString() }, Offered(LPage, "选择单据", r => r.GetAsString("DBDID")));
            Pick(LPage, "选择单据", LTransfer);
            Func<string, string, string> LRowsOf = (ATable, AShow) => string.Join(",", LFrame.BizModel.TableByName(ATable, "").CreateRecordList("BillID = " + LBillID, null)
                .Select(r => string.Join(" ", AShow.Split(' ').Select(f => r.GetAsString(f)))).OrderBy(x => x));
            Assert.Equal("21 10 4000,22 30 450", LRowsOf("CL_DBJSD_CLMX", "CLID JSSL BZDBDJ"));
            // Clearing the unit puts the line in the material's own unit: 10 × 50 = 500.
            LFrame.BizModel.TableByName("CL_DBJSD_CLMX", "").CreateRecordList("CLID = 21", null)[0].SetValue("DWHSID", null);
            Assert.Equal("21 500,22 30", LRowsOf("CL_DBJSD_CLMX", "CLID JSSL"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLDBJSD");
            Assert.Equal("21 500,22 30", LRowsOf("CL_DBJSD_CLMX", "CLID JSSL"));
            // One summary row per material.
            Assert.Equal("21,22", LRowsOf("CL_DBJSD_CLHZ", "CLID"));
            // Two batch rows, one per transfer row.
            Assert.Equal(2, LFrame.BizModel.TableByName("CL_DBJSD_PCMX", "").CreateRecordList("BillID = " + LBillID, null).Count);
        }
    

        /// <summary>CLDBJSD settled by material (JSFS 1) over two transfers of 螺纹钢 at 4000 in its own unit (no DWHSID): 删除单据
        /// on one takes its quantity off the shared line (src's DeleteHZCLMX sums the bill's CL_ZCMX rows of the line's DWHSID).</summary>
        [Fact]
        public void TransferSettlementByMaterialDropsARemovedBillsQuantity()
        {
            GEPSBillFrame LTransfers = Open("MODULE.CLKFDBD");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LTransfers);
            List<int> LBills = new List<int>();
            foreach (double LQuantity in new[] { 1.0, 2.0 })
            {
                // One bill per quantity, 1 and 2.
                LBills.Add(LTransfers.NewBill().ID);
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LQuantity);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", 4000);
                LTransfers.LogCommand();
                Assert.True(LTransfers.Save(null));
            }
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLDBJSD");
            GEPSDBJSD_DJMXFrame LPage = Page<GEPSDBJSD_DJMXFrame>(LFrame);
            int LBillID = LFrame.NewBill().ID;
            LFrame.CurrentBill.DataRecord.SetAsInteger("JSFS", 1);
            Pick(LPage, "选择单据", LBills.ToArray());
            Func<string> LLine = () => string.Join(",", LFrame.BizModel.TableByName("CL_DBJSD_CLMX", "").CreateRecordList("BillID = " + LBillID, null)
                .Select(r => r.GetAsString("CLID") + " " + r.GetAsString("JSSL")));
            // Settled by material, the two bills share one line of 1 + 2 = 3.
            Assert.Equal("21 3", LLine());
            // The first bill's row is made current before the delete.
            LPage.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("CL_DBJSD_DJMX", "").CreateRecordList("DBDID = " + LBills[0], null)[0];
            Braletor.GSP.WinForm.Actions.Action LDelete = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acDelete");
            LDelete.Update();
            LDelete.Execute();
            // Its 1 is taken off the shared line: 3 − 1 = 2.
            Assert.Equal("21 2", LLine());
        }

        /// <summary>Transfer bills (MODULE.CLKFDBD), saved: each of 1 螺纹钢 at its price, the first on 材料费 (61), the others
        /// without a subject.</summary>
        private List<int> SteelTransfers(params double[] APrices)
        {
            GEPSBillFrame LTransfers = Open("MODULE.CLKFDBD");
            GEPSBillCLDetailFrame LLines = Page<GEPSBillCLDetailFrame>(LTransfers);
            List<int> LBills = new List<int>();
            foreach (double LPrice in APrices)
            {
                LBills.Add(LTransfers.NewBill().ID);
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", 1);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LPrice);
                // Count is 1 only on the first pass.
                if (LBills.Count == 1)
                    LLines.dsBillDetail.CurrentRecord.SetAsInteger("CBKMID", 61);
                LTransfers.LogCommand();
                Assert.True(LTransfers.Save(null));
            }
            return LBills;
        }

        /// <summary>A new 消耗材料成本账 (MODULE.XHCLCBZ) of this month: its lines to apportion as subject:quantity:amount, sorted.</summary>
        private string MonthsConsumedMaterialLedger()
        {
            // The using block disposes the ledger frame once its lines are read.
            using (var LLedger = Open<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame>("MODULE.XHCLCBZ"))
            {
                LLedger.IsAutoNewTZ = true;
                // AutoNewTZ must report success for this year and month.
                Assert.True(LLedger.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
                return string.Join(" ", LLedger.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LLedger.CurrentBill.ID)
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE")).OrderBy(t => t));
            }
        }

        [Fact]
        public void TransferSettlementBooksOnlyWhatItsTransferBillsDoNot()
        {
            // MODULE.CLKFDBD: a transfer bill of 1 螺纹钢 at 100 on 材料费 (61), a second of 1 at 50 without a subject.
            List<int> LBills = SteelTransfers(100, 50);
            // MODULE.CLDBJSD takes both in (by batch): its 材料明细 rows keep the bills' subjects in an editable 成本科目 cell;
            // the second's is given 人工费 (62), settled at 60.
            GEPSBillFrame LFrame = Open("MODULE.CLDBJSD");
            LFrame.NewBill();
            Pick(Page<GEPSDBJSD_DJMXFrame>(LFrame), "选择单据", LBills.ToArray());
            // The exact type is matched, since OfType would also match pages derived from
            // GEPSBillGridDetailFrame.
            GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single(p => p.GetType() == typeof(GEPSBillGridDetailFrame));
            // Activates the page, rebinds its grid and reports whether row 0's 成本科目 cell can be
            // edited.
            Func<bool> LEditable = () =>
            {
                LPage.Active();
                LPage.Grid.ReBind(false, true);
                return LPage.Grid.CanEditCell(Enumerable.Range(0, LPage.Grid.ColumnCount).Single(c => LPage.Grid.Columns[c].HeaderText == "成本科目"), 0);
            };
            Assert.True(LEditable());
            // Sorted by transfer price, so [0] is the bill at 50 and [1] the bill at 100.
            IGSPRecord[] LRows = LFrame.BizModel.TableByName("CL_DBJSD_CLMX", "").CreateRecordList("", null).OrderBy(r => r.GetAsFloat("BZDBDJ")).ToArray();
            // The 50 bill has no subject (0); the 100 bill keeps 61.
            Assert.Equal("0 61", string.Join(" ", LRows.Select(r => r.GetAsInteger("CBKMID"))));
            LRows[0].SetAsInteger("CBKMID", 62);
            LRows[0].SetAsFloat("JSDJ", 60);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // A new 消耗材料成本账 of the month takes the first bill's row and the settlement's row of the second, each once,
            // and books those two bills; after a restart the settlement's 成本科目 is read-only.
            Assert.Equal("61:1:100 62:1:60", MonthsConsumedMaterialLedger());
            // Both bill types are flagged as booked (CBZJZBZ).
            Assert.Equal(new[] { "CLDBJSD", "CLKFDBD" }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ")))
                .Select(r => (string)r.Get("DJLX")).OrderBy(x => x));
            Restart();
            LFrame = Open("MODULE.CLDBJSD");
            LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single(p => p.GetType() == typeof(GEPSBillGridDetailFrame));
            // After the restart the saved settlement's subject cell is read-only.
            Assert.False(LEditable());
        }

        [Fact]
        public void TransferSettlementByMaterialBooksItsLineLessTheBatchesTheTransferBillsBook()
        {
            // Two transfer bills (CLKFDBD) of 1 螺纹钢 at 100, the first on 材料费 (61), the second without a subject.
            List<int> LBills = SteelTransfers(100, 100);
            // MODULE.CLDBJSD settled by material (JSFS 1) sums both into one line of 2, settled on 材料费.
            GEPSBillFrame LFrame = Open("MODULE.CLDBJSD");
            LFrame.NewBill();
            LFrame.CurrentBill.DataRecord.SetAsInteger("JSFS", 1);
            Pick(Page<GEPSDBJSD_DJMXFrame>(LFrame), "选择单据", LBills.ToArray());
            IGSPRecord LLine = LFrame.BizModel.TableByName("CL_DBJSD_CLMX", "").CreateRecordList("", null).Cast<IGSPRecord>().Single();
            // Settled by material, the two bills sum to 1 + 1 = 2.
            Assert.Equal(2, LLine.GetAsFloat("JSSL"));
            LLine.SetAsInteger("CBKMID", 61);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // The ledger takes the first bill's 100 and the line less that bill's batch: 200 in all.
            Assert.Equal("61:2:200", MonthsConsumedMaterialLedger());
        }

        /// <summary>CLZYCBKMGJ at xm: 恢复材料默认值 on its own link of 螺纹钢 (人工费) shows fgs's link (机械使用费) at once, as
        /// after the save and a restart.</summary>
        [Fact]
        public void MaterialLinkResetTakesTheLinkOfTheUnitAbove()
        {
            ChangeList LData = new ChangeList();
            // Org 2 links material 21 to subject 63.
            LData.Table("CL_CLKMGJ").Inserts.Add(new ServerRow { { "CLKMGJID", 900001 }, { "CLID", 21 }, { "BZJGID", 2 }, { "CBKMID", 63 } });
            // Org 3 links it to 62.
            LData.Table("CL_CLKMGJ").Inserts.Add(new ServerRow { { "CLKMGJID", 900002 }, { "CLID", 21 }, { "BZJGID", 3 }, { "CBKMID", 62 } });
            // The links are written straight to the server, without a screen.
            GEPSServiceAgent.Server.Save(LData);
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLZYCBKMGJ");
            IGSPRecord LRebar = LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(21);
            // At org 3, its own link shows: 62.
            Assert.Equal(62, LRebar.GetAsInteger("CBKMID"));
            GSPComponent.OwnedBy(LFrame).OfType<GEPSDataSource>().First(d => d.Name == "dsData").CurrentRecord = LRebar;
            GSPComponent.OwnedBy(LFrame).OfType<GSP.WinForm.Actions.GSPAction>().First(a => a.Name == "acReset").Execute();
            // The reset shows the link of the unit above, org 2's 63.
            Assert.Equal(63, LRebar.GetAsInteger("CBKMID"));
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal(63, Open<GEPSFrame>("MODULE.CLZYCBKMGJ").BizModel.TableByName("CL_CLZD", "").FindByID(21).GetAsInteger("CBKMID"));
        }

        /// <summary>CLZYCBKMGJ at xm: 螺纹钢's link changed to 人工费, then 定位 to it, the save prompt answered 是: the link is saved.</summary>
        [Fact]
        public void MaterialLinkFocusSavesThePendingLinkFirst()
        {
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSSelectDetailFrame LDetail = ((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                LDetail.dsData.CurrentRecord = LDetail.tblData.TableIntf.FindByID(21);
                LEditor.Ok();
            };
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLZYCBKMGJ");
            // The change is recorded but not saved.
            LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(21).SetAsInteger("CBKMID", 62);
            LFrame.LogCommand();
            // Yes answers the save prompt that comes before the focus.
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            GEPSEditor.FormShown += LShown;
            try
            {
                // The focus editor picks material 21 through the handler.
                GSPComponent.OwnedBy(LFrame).OfType<GSP.WinForm.Actions.GSPAction>().First(a => a.Name == "acFocus").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Restart();
            // After the restart, the pending change is found saved: 62.
            Assert.Equal(62, Open<GEPSFrame>("MODULE.CLZYCBKMGJ").BizModel.TableByName("CL_CLZD", "").FindByID(21).GetAsInteger("CBKMID"));
        }

        /// <summary>fgs's links (CL_CLKMGJ, JX_JXKMGJ, as its link screens save them) reach the lines of its bills and of xm's
        /// under it: an issue line of 螺纹钢 (~CLID.CBKMID) and a depreciation line of the tower crane (~JXID.CBKMID); the
        /// group's lines keep the dictionary's subject (材料费).</summary>
        [Fact]
        public void BillLinesTakeTheCostSubjectsTheOrganisationLinks()
        {
            ChangeList LData = new ChangeList();
            // Updates give material 21 and machine 72 the dictionary subject 61.
            LData.Table("CL_CLZD").Updates.Add(new ServerRow { { "CLID", 21 }, { "CBKMID", 61 } });
            LData.Table("JX_JXZD").Updates.Add(new ServerRow { { "JXID", 72 }, { "CBKMID", 61 } });
            // Org 2 links the material to 63 and the machine to 62.
            LData.Table("CL_CLKMGJ").Inserts.Add(new ServerRow { { "CLKMGJID", 900001 }, { "CLID", 21 }, { "BZJGID", 2 }, { "CBKMID", 63 } });
            LData.Table("JX_JXKMGJ").Inserts.Add(new ServerRow { { "JXKMGJID", 900002 }, { "JXID", 72 }, { "BZJGID", 2 }, { "CBKMID", 62 } });
            GEPSServiceAgent.Server.Save(LData);
            // Ok accepts whatever editor is shown, which is the depreciation bill's date.
            EventHandler LShown = (s, e) => ((GEPSEditor)s).Ok(); // the depreciation bill's date
            GEPSEditor.FormShown += LShown;
            try
            {
                // Each organisation makes both bills.
                foreach (int LOrgID in new[] { 3, 2, 1 })
                {
                    string LSubjects = "";
                    foreach (string[] LBill in new[] { new[] { "MODULE.CLCKD", "CLID", "21" }, new[] { "MODULE.ZYJXZJD", "JXID", "72" } })
                    {
                        GEPSBillFrame LFrame = Open<GEPSBillFrame>(LBill[0], LOrgID);
                        GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().First();
                        LPage.Active();
                        LFrame.NewBill();
                        LPage.acAdd.Execute();
                        LPage.dsBillDetail.CurrentRecord.SetAsInteger(LBill[1], int.Parse(LBill[2]));
                        // Each line's subject is recorded right after its key is set.
                        LSubjects += LPage.dsBillDetail.CurrentRecord.GetAsInteger("CBKMID") + " ";
                    }
                    // Org 1 keeps the dictionary's 61 for both; orgs 3 and 2 take org 2's 63 and
                    // 62.
                    Assert.Equal(LOrgID == 1 ? "61 61 " : "63 62 ", LSubjects);
                }
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
        }

        [Fact]
        public void SubstitutionPageOpensShowingItsRestrictedLine()
        {
            // MODULE.CLDYD: a restricted line and 圆钢 under it (代用明细), saved; after a restart the bill's 代用明细 opens
            // at its first row, the restricted line
            GEPSBillFrame LFrame = Open("MODULE.CLDYD");
            // The restricted-materials page is chosen by caption.
            GEPSBillGridDetailFrame LRestricted = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single(f => f.Caption == "受限材料");
            LRestricted.Active();
            int LBill = LFrame.NewBill().ID;
            LRestricted.acAdd.Execute();
            Braletor.GEPS.Business.Modules.CLDYD.GEPSCLDYD_CLMXDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.CLDYD.GEPSCLDYD_CLMXDetailFrame>(LFrame);
            // The substitution page's current record is set to the new restricted line, so the
            // substitute goes under it.
            LPage.dsBillDetail.CurrentRecord = LRestricted.dsBillDetail.CurrentRecord;
            // Material 22 is picked as the substitute.
            Pick(LPage, "选择代用材料", 22);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            // The frame is hosted in a sized, shown form, so the grid lays out rows that can be
            // displayed.
            using (Form LForm = new Form { Width = 1280, Height = 900 })
            {
                LFrame = Open("MODULE.CLDYD");
                LFrame.Dock = DockStyle.Fill;
                LForm.Controls.Add(LFrame);
                LForm.Show();
                // Browses the saved bill by its ID.
                Assert.True(LFrame.BrowseBill(new List<int> { LBill }, true, true));
                LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLDYD.GEPSCLDYD_CLMXDetailFrame>().Single();
                ((DevExpress.XtraTab.XtraTabControl)LPage.Parent.Parent).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)LPage.Parent;
                // DoEvents lets the pending layout and paint run before Displayed is read.
                Application.DoEvents();
                // The first row, the restricted line, is both displayed and the current row.
                Assert.True(LPage.ggBillDetail.Rows[0].Displayed && LPage.ggBillDetail.CurrentRow.Displayed);
            }
        }
}
}
