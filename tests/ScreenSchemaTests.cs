/*
 * Drives existing screens through their pickers and detail pages against a local server started
 * from a copy of the configuration. Some tests save seed rows straight to the server first, then
 * check what a screen offers or saves. Results are read back through Rows, as sorted text from
 * whole server tables. Offered opens a page action's picker, records what it lists and cancels it.
 * Restart reconnects over the same folders, so later reads only see saved data. The message-box
 * hook set in the constructor answers Yes to yes/no questions and OK to anything else.
 */
using System;
using System.IO;
using System.Linq;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;
using MsgBox = Braletor.GSP.WinForm.MsgBox;

namespace Braletor.GEPS.Tests
{
    /// <summary>Settings and schema of existing screens, each reached from the module as the main window
    /// opens it and read back after starting again.</summary>
    [Collection("Server")]
    public class ScreenSchemaTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance gives each test its own folders. Frames are not tracked here and
        /// are not disposed.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-schema-" + Guid.NewGuid().ToString("N"));

        public ScreenSchemaTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            Restart();
            // Set after Restart and cleared in Dispose. A screen's confirmations are answered
            // without any window being shown.
            MsgBox.Hook = (c, t, b, i) => b == System.Windows.Forms.MessageBoxButtons.YesNo ? System.Windows.Forms.DialogResult.Yes : System.Windows.Forms.DialogResult.OK;
        }

        public void Dispose()
        {
            MsgBox.Hook = null;
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>
        /// Organisation 3 unless told otherwise. The cast throws if the module's frame is not a
        /// bill frame.
        /// </summary>
        private static GEPSBillFrame Open(string AModuleCode, int AOrgID = 3)
        {
            return (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>
        /// Loads the whole table from the server, keeps the rows that pass AFilter (every row if it
        /// is null) and joins the named fields of each row with "/". The rows are sorted and joined
        /// with ";". A null field becomes an empty string.
        /// </summary>
        private static string Rows(string ATable, string AFields, Func<ServerRow, bool> AFilter = null)
        {
            return string.Join(";", GEPSServiceAgent.Server.LoadTable(ATable).Rows.Where(AFilter ?? (r => true))
                .Select(r => string.Join("/", AFields.Split(',').Select(f => Convert.ToString(r.Get(f))))).OrderBy(s => s));
        }

        /// <summary>The records the picker that page action AText opens offers (as AShow gives them); closed with Cancel.</summary>
        private static string Offered(System.Windows.Forms.Control APage, string AText, Func<IGSPRecord, string> AShow)
        {
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // Reads the records the popup's detail frame offers, formats them with AShow and
                // sorts them. The editor is then cancelled, so Execute returns without anything
                // being picked.
                LOffered = string.Join(";", ((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame.GetSourceRecords().Select(AShow).OrderBy(x => x));
                LEditor.Cancel();
            };
            // FormShown is static. It is unsubscribed in finally, so later pickers in the process
            // are not cancelled.
            GEPSEditor.FormShown += LShown;
            try
            {
                GSPComponent.OwnedBy(APage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText).Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            // Stays null if the action opens no picker.
            return LOffered;
        }

        [Fact]
        public void SavedContractsAttachmentsAreReorderedAndStamped()
        {
            // A contract with attachments A and B, saved; after a restart 下移 on A and 保存: B, A and A's SJC stamped.
            GEPSHTFrame LFrame = (GEPSHTFrame)Open("MODULE.CLCGHT");
            LFrame.NewBill();
            var LPage = (GEPSDJFJDetailFrame)LFrame.FJDetailFrame;
            foreach (string LName in new[] { "A", "B" })
            {
                File.WriteAllText(Path.Combine(FRoot, LName + ".txt"), LName);
                LPage.AddAttachment(Path.Combine(FRoot, LName + ".txt"));
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = (GEPSHTFrame)Open("MODULE.CLCGHT");
            LPage = (GEPSDJFJDetailFrame)LFrame.FJDetailFrame;
            // After the restart, attachment A is made current through its HT_FJ record, found by
            // name.
            LPage.DataSource.CurrentRecord = LFrame.BizModel.TableByName("HT_FJ", "").CreateRecordList("MC = 'A'", null).Single();
            LPage.acMoveDown.Execute();
            Assert.True(LFrame.Save(null));
            // Rows are ordered by _SeqNo, so the assertion checks the order the move saved.
            var LRows = GEPSServiceAgent.Server.LoadTable("HT_FJ").Rows.OrderBy(r => Convert.ToInt32(r.Get("_SeqNo"))).ToList();
            Assert.Equal("B;A", string.Join(";", LRows.Select(r => r.Get("MC"))));
            Assert.True(Convert.ToDouble(LRows[1].Get("SJC")) > 46000);
        }

        [Fact]
        public void TicketPickersOfferWhatTheBillCanStillTake()
        {
            // Tickets 9401..9403: 9401 on a statement, 9402 settled (DJ.JSBZ). SHDZD and SHJSD offer 9403.
            ChangeList LData = new ChangeList();
            // Creates DJ rows 9411 to 9413 and tickets 9401 to 9403, one on each. Only i == 2,
            // ticket 9402, gets JSBZ true.
            for (int i = 1; i <= 3; i++)
            {
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9410 + i }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "JSBZ", i == 2 } });
                LData.Table("CL_SHXP").Inserts.Add(new ServerRow { { "SHXPID", 9400 + i }, { "DJID", 9410 + i }, { "SL", 5.0 } });
            }
            // Puts ticket 9401 on a statement line. Ticket 9402 is settled and 9401 is on a
            // statement, which leaves 9403 as the only one either picker should offer.
            LData.Table("CL_SHDZD_DJMX").Inserts.Add(new ServerRow { { "SHDZDDJMXID", 9420 }, { "SHXPID", 9401 } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.SHDZD");
            LFrame.NewBill();
            var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.SHDZD.GEPSSHDZD_DJMXDetailFrame>().Single();
            LPage.Active();
            Assert.Equal("9403", Offered(LPage, "选择单据", r => r.GetAsString("SHXPID")));
            LFrame = Open("MODULE.SHJSD");
            LFrame.NewBill();
            var LTickets = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.GEPSSHJSD_SHXPMXFrame>().Single();
            LTickets.Active();
            Assert.Equal("9403", Offered(LTickets, "选择单据", r => r.GetAsString("SHXPID")));
        }

        [Fact]
        public void TicketsSurchargeIsPricedFromItsContractLineAndTakesItsSubject()
        {
            // Contract 9500: concrete line 9501 at 300, surcharge line 9502 (F01, subject 63) at 20. A ticket on 9501 with
            // 9502 on its 附加费明细, then its date: the surcharge's price 20 and subject 63 (DoSyncDJ, the subject trigger).
            ChangeList LData = new ChangeList();
            LData.Table("CL_SHFJFZD").Inserts.Add(new ServerRow { { "SHFJFID", 9503 }, { "BM", "F01" }, { "MC", "F01" }, { "CBKMID", 63 } });
            LData.Table("CL_SHHT").Inserts.Add(new ServerRow { { "SHHTID", 9500 } });
            LData.Table("CL_SHHT_MX").Inserts.Add(new ServerRow { { "SHHTMXID", 9501 }, { "BillID", 9500 }, { "CLID", 23 }, { "HTDJ", 300.0 } });
            LData.Table("CL_SHHT_FJF").Inserts.Add(new ServerRow { { "SHHTFJFID", 9502 }, { "BillID", 9500 }, { "SHFJFID", 9503 }, { "HTDJ", 20.0 } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.SHXP");
            IGSPRecord LTicket = LFrame.NewBill();
            LTicket.SetAsInteger("SHHTMXID", 9501);
            LTicket.SetAsFloat("SL", 6);
            // The page is found by its caption. The collapsed check shows that activating it opens
            // the frame's second panel.
            var LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single(f => f.Caption == "附加费明细");
            LPage.Active();
            Assert.False(LFrame.spStrech.Panel2Collapsed);
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsInteger("SHHTFJFID", 9502);
            // The date is set last, after the surcharge row exists.
            LTicket.SetAsFloat("JCRQ", new DateTime(2026, 11, 20).ToOADate());
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            // The data folder belongs to this test alone, so the ticket and its single surcharge
            // row are the only rows in their tables. The row must read ticket/9503/20/63.
            Assert.Equal(LTicket.ID + "/9503/20/63", Rows("CL_SHXP_SHFJF", "SHXPID,SHFJFID,DJ,CBKMID"));
            Assert.Equal("300", Rows("CL_SHXP", "DJ"));
        }

        [Fact]
        public void RepairSettlementsItemsShowTheirAmounts()
        {
            // A settlement with two repaired rows, items 200 and 150 (as 选择单据 stores them): 维修明细 shows each row with
            // its items' amount, then the items (src's second view of the page's data source).
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9601 }, { "DJLX", "CLWXJSD" }, { "BZJGID", 3 } });
            LData.Table("CL_WXJSD").Inserts.Add(new ServerRow { { "WXJSDID", 9600 }, { "DJID", 9601 } });
            LData.Table("CL_WXD_MX_WXMX").Inserts.AddRange(new[] { new ServerRow { { "WXDMXWXMXID", 9602 }, { "CLMX", "Weld" }, { "JE", 200.0 } },
                new ServerRow { { "WXDMXWXMXID", 9603 }, { "CLMX", "Paint" }, { "JE", 150.0 } } });
            // For i = 0 and 1: repaired rows 9610 and 9611, each with one item row, 9620 or 9621.
            // These link items 9602 and 9603, with amounts 200 and 150.
            for (int i = 0; i < 2; i++)
            {
                LData.Table("CL_WXJSD_WXMX").Inserts.Add(new ServerRow { { "WXJSDWXMXID", 9610 + i }, { "BillID", 9600 }, { "WXJSDID", 9600 } });
                LData.Table("CL_WXJSD_WXXMX").Inserts.Add(new ServerRow { { "WXJSDWXXMXID", 9620 + i }, { "BillID", 9600 }, { "WXJSDWXMXID", 9610 + i },
                    { "WXDMXWXMXID", 9602 + i }, { "JE", i == 0 ? 200.0 : 150.0 } });
            }
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.CLWXJSD");
            var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLWXJSD.GEPSCLWXJSD_WXMXFrame>().Single();
            LPage.Active();
            // Reads columns 0 and 2 of each grid row, joined and trimmed. The two repaired rows
            // show their amounts, then the item rows show CLMX and JE.
            Assert.Equal("200;150;Weld 200;Paint 150", string.Join(";", Enumerable.Range(0, LPage.ggBillDetail.RowCount)
                .Select(r => (LPage.ggBillDetail.GetCellText(0, r) + " " + LPage.ggBillDetail.GetCellText(2, r)).Trim())));
        }

        [Fact]
        public void ProcessRecordsFormRowShowsItsDocumentsPage()
        {
            // A process record with a form row whose style 9700 has a layout (JMPZ): choosing the row shows 资料明细
            // (GEPSGCZLJL_GCZLDetailFrame); a document added there is saved under the row.
            ChangeList LData = new ChangeList();
            // Style 9700 has a JMPZ layout. Row 9703 of bill 9701 uses that style, with LX 1.
            LData.Table("JG_DBGF_ZJML").Inserts.Add(new ServerRow { { "ZJMLID", 9700 }, { "MC", "S" }, { "JMPZ", "<GridSetting />" } });
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9702 }, { "DJLX", "GCZLJL" }, { "BZJGID", 3 } });
            LData.Table("GCZLJL").Inserts.Add(new ServerRow { { "GCZLJLID", 9701 }, { "DJID", 9702 }, { "BZJGID", 3 }, { "DWGCID", 1 } });
            LData.Table("JG_ZLDJ_MX").Inserts.Add(new ServerRow { { "ZLDJMXID", 9703 }, { "BillID", 9701 }, { "LX", 1 }, { "ZJMLID", 9700 } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.GCZLJL");
            var LCatalogue = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.ClientFramework.Components.GEPSGCZLJL_ZLMLDetailFrame>().Single();
            LCatalogue.Active();
            // Cleared first, so setting row 9703 is a change even if that row was already current.
            // The documents page is shown in response to that choice.
            LCatalogue.dsBillDetail.CurrentRecord = null;
            LCatalogue.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("JG_ZLDJ_MX", "").FindByID(9703);
            var LDocuments = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.GCZLJL.GEPSGCZLJL_GCZLDetailFrame>().Single();
            LDocuments.acAdd.Execute();
            LDocuments.dsBillDetail.CurrentRecord.SetAsString("MC", "D1");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // The saved document is tied to row 9703 through ZLDJMXID.
            Assert.Equal("9703/D1", Rows("JG_ZLDJ_ZL", "ZLDJMXID,MC"));
        }

        [Fact]
        public void LedgersAreMadeByHandWhereTheOrganisationTicksTheirKind()
        {
            // JGCSSZ: 物资成本帐 ticked for 示范项目 (its material ledgers follow) and saved; after a restart 消耗材料成本账 is made
            // by hand (结转's 选择成本科目 offers the subjects), 租赁机械成本账 is not.
            var LOptions = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(3));
            GEPSDetailFrame.FramesOf(LOptions).OfType<Braletor.GEPS.Business.Modules.JGCSSZ.GEPSJGCSSZDetailFrame>().Single().Active();
            // Ticks SGBZWZCBZ on organisation 3's OrgOption row. It is saved through the options
            // screen, not written to the table directly.
            LOptions.BizModel.TableByName("OrgOption", "").Locate("OrgID", 3).SetAsBoolean("SGBZWZCBZ", true);
            LOptions.LogCommand();
            Assert.True(LOptions.Save(null));
            ChangeList LData = new ChangeList();
            // Seeds one ledger bill for MODULE.XHCLCBZ, for year 2026 and month 12, so that the
            // ledger screen has a bill to open.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9801 }, { "DJLX", "XHCLCBZ" }, { "ModuleCode", "MODULE.XHCLCBZ" }, { "BZJGID", 3 } });
            LData.Table("CB_CBZ").Inserts.Add(new ServerRow { { "CBZID", 9800 }, { "DJID", 9801 }, { "NF", 2026 }, { "YF", 12 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            var LLedger = (Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame)Open("MODULE.XHCLCBZ");
            Assert.True(LLedger.ManualMode);
            var LCarried = GEPSDetailFrame.FramesOf(LLedger).OfType<Braletor.GEPS.Business.Modules.CBZ.GEPSCBZ_JZDetailFrame>().Single();
            LCarried.Active();
            // The picker of 选择成本科目 must list subjects 61, 62 and 63.
            Assert.Equal("61;62;63", Offered(LCarried, "选择成本科目", r => r.GetAsString("CBKMID")));
            // A ledger of the other kind, under the same organisation, does not switch to manual
            // mode.
            Assert.False(((Braletor.GEPS.Business.Modules.CBZ.GEPSCBZFrame)Open("MODULE.ZLJXCBZ")).ManualMode);
        }
    }
}
