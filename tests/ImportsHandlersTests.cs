/*
 * Drives a GEPS client, in process, through detail-page Excel import and export, cost-subject
 * read-only rules, model triggers and a toolbar report command, all against a LocalServer. Each
 * test instance copies the build output's Config folder into its own temp root, then connects a
 * LocalServer over that copy and a Data folder beside it, and signs in. Restart reconnects over
 * the same folders, so a test can save, restart, reopen the module and read its rows back from
 * storage. File pickers and message boxes are answered through the static ExcelOpUtils.FileHook
 * and MsgBox.Hook delegates, which Dispose clears before deleting the temp root.
 */
using System;
using System.IO;
using System.Linq;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using C1.C1Excel;
using Xunit;
using MsgBox = Braletor.GSP.WinForm.MsgBox;

namespace Braletor.GEPS.Tests
{
    /// <summary>The detail pages' Excel import through their named helpers, the cost-subject read-only handlers over
    /// the pages' grid settings, the triggers and the report command, each reached from the module as the main window
    /// opens it.</summary>
    [Collection("Server")]
    public class ImportsHandlersTests : IDisposable
    {
        /// <summary>
        /// Each instance gets a fresh folder named by a new GUID. xUnit builds a new class instance
        /// for every test, so seed, schema and query edits made by one test never reach another
        /// test's copy.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-imports-" + Guid.NewGuid().ToString("N"));

        public ImportsHandlersTests()
        {
            // The source is the Config folder shipped next to the test assembly. Every file below
            // it, at any depth, is copied.
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                // The source prefix and its separator are cut off, so the relative path is rebuilt
                // under FRoot. For example, "<base>/Config/Sub/a.xml" becomes "Sub/a.xml" and
                // lands at "FRoot/Config/Sub/a.xml".
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                // File.Copy does not create missing folders, so each file's target folder is made
                // first.
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                // No overwrite flag is needed because FRoot was created empty for this instance.
                File.Copy(LFile, LTarget);
            }
            // The server must be connected and signed in before any test body opens a module.
            Restart();
        }

        /// <summary>
        /// Runs after every test, whether it passed or failed.
        /// </summary>
        public void Dispose()
        {
            // Both hooks are static. Leaving a test's fake file picker or message-box answer in
            // place would let it answer dialogs in whichever test runs next.
            ExcelOpUtils.FileHook = null;
            MsgBox.Hook = null;
            // Connect(null) is called before the folder is deleted, the same order Reseed uses
            // before it removes the Data folder.
            GEPSServiceAgent.Connect(null);
            // The existence check lets Dispose still run when construction failed before anything
            // was copied.
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            // A new LocalServer is built over the same Config and Data folders. Whatever an
            // earlier Save stored is therefore what the reopened modules load, which is how the
            // tests check persistence. Edits to Schema.xml, Queries.xml or Seed.xml take effect
            // only after this call.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            // Sign-in follows every reconnect, because a new server needs a fresh session before
            // modules open.
            FrameworkAuthorization.SignIn();
        }

        /// <summary>
        /// Opens a module the way the main window does, with no owner and with organisation AOrgID
        /// (3 unless a test asks for another). The cast throws InvalidCastException for modules
        /// whose frame is not a bill frame; the dictionary and report tests cast to GEPSFrame or
        /// GEPSModuleGridFrame for that reason.
        /// </summary>
        private static GEPSBillFrame Open(string AModuleCode, int AOrgID = 3)
        {
            return (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        private static T Page<T>(GEPSFrame AFrame) where T : GEPSDetailFrame
        {
            // Takes the first detail frame of type T in FramesOf order. First throws when the
            // module has none. A module with several pages of one type needs a narrower pick,
            // which MaterialPagesImportTheirOwnExport makes by table name.
            return GEPSDetailFrame.FramesOf(AFrame).OfType<T>().First();
        }

        /// <summary>An .xls file whose first row is ATitles, then ARows.</summary>
        private string WriteSheet(string[] ATitles, params string[][] ARows)
        {
            // A new book starts with one sheet. Row 0 holds the titles and data row r is written
            // at row r + 1. With two data rows the sheet uses rows 0 to 2, and the first data row
            // is the one a 1-based count calls row 2, the "第2行" the refusal checks expect.
            C1XLBook LBook = new C1XLBook();
            for (int c = 0; c < ATitles.Length; c++)
                LBook.Sheets[0][0, c].Value = ATitles[c];
            for (int r = 0; r < ARows.Length; r++)
                for (int c = 0; c < ARows[r].Length; c++)
                    LBook.Sheets[0][r + 1, c].Value = ARows[r][c];
            // Each sheet gets a new GUID name under FRoot, so sheets written by repeated hook
            // calls never collide and are deleted with the root.
            string LFileName = Path.Combine(FRoot, Guid.NewGuid().ToString("N") + ".xls");
            LBook.Save(LFileName);
            return LFileName;
        }

        [Fact]
        public void MaterialPageImportsItsSheetThroughTheNamedHelper()
        {
            string[] LTitles = { "材料名称", "规格型号", "材料编码", "单位", "出库数量" };
            // The hook ignores its argument and writes a new sheet each time the importer asks for
            // a file. Blank 材料编码 and 单位 cells show that name and 规格型号 alone are enough to find the
            // material.
            ExcelOpUtils.FileHook = AImport => WriteSheet(LTitles, new[] { "螺纹钢", "HRB400 Φ20", "", "", "5" }, new[] { "圆钢", "HPB300 Φ8", "", "", "3" });
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            // The page's import helper is named in its settings; checking the name ties the rows
            // below to that helper.
            Assert.Equal("TGEPSCLExcelImportHelper", LPage.ExcelImportHelperName);
            // The bill is created before importing so the imported rows attach to it. Its ID is
            // kept to find those rows after the restart.
            int LBillID = LFrame.NewBill().ID;
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            // Save(null) returns true only when the frame stored the bill; a false result fails
            // here rather than at the later read-back.
            Assert.True(LFrame.Save(null));

            // Restarting and reopening means the rows checked below come from the Data folder, not
            // from the frame that made them.
            Restart();
            LFrame = Open("MODULE.CLCKD");
            IGSPRecordList LRows = LFrame.BizModel.TableByName("CL_CKD_MX").CreateRecordList("BillID = " + LBillID);
            // Each row is formatted as "CLID:CKSL" and sorted, so the check does not depend on row
            // order. "21:5" means the first sheet row matched material 21 and carried its quantity
            // of 5; a whole float formats without decimals.
            Assert.Equal(new[] { "21:5", "22:3" }, LRows.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID") + ":" + r.GetAsFloat("CKSL")).OrderBy(s => s).ToArray());

            // A material the dictionary does not know is refused with its sheet row.
            ExcelOpUtils.FileHook = AImport => WriteSheet(LTitles, new[] { "不锈钢", "304", "", "", "1" });
            // The page is taken again from the reopened frame; the one found before the restart
            // belongs to the old frame.
            LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            // The import must throw a GSPException whose message names both the sheet row and the
            // material it could not match.
            GSPException LError = Assert.Throws<GSPException>(() => LPage.acImportExcel.Execute());
            Assert.Contains("第2行", LError.Message);
            Assert.Contains("不锈钢", LError.Message);

            // ZYJXZJD's rows name TGEPSJXExcelImportHelper in their own settings: machines matched to the dictionary.
            ExcelOpUtils.FileHook = AImport => WriteSheet(new[] { "机械设备名称", "规格型号", "原值", "已提折旧" }, new[] { "汽车起重机", "25t", "300000", "60000" });
            // The depreciation bill is made through NewZYJXZJD, because creating one shows a date
            // dialog that has to be answered.
            GEPSBillFrame LZJD = NewZYJXZJD();
            LPage = Page<GEPSBillGridDetailFrame>(LZJD);
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            IGSPRecord LMachine = LPage.DetailView.GetRecords(0);
            // Values are compared as one boxed array, so JXID must be an int and the amounts
            // doubles. 73 is the machine matched by name and 规格型号.
            Assert.Equal(new object[] { 73, 300000.0, 60000.0 }, new object[] { LMachine.GetAsInteger("JXID"), LMachine.GetAsFloat("YZ"), LMachine.GetAsFloat("YTZJ") });
        }

        [Fact]
        public void MaterialImportMatchesASpecificationWithAQuote()
        {
            // CLCKD 导入Excel of a material whose 规格型号 holds an inch mark: the dictionary's material is taken; so ZYJXZJD's machine.
            ChangeList LData = new ChangeList();
            // Dictionary rows are inserted straight through the server, so modules opened
            // afterwards load them. Their 规格型号 values contain a single quote, and the sheets below
            // carry the same text.
            LData.Table("CL_CLZD").Inserts.Add(new ServerRow { { "CLID", 9701 }, { "CLLBID", 11 }, { "BM", "0109" }, { "MC", "镀锌钢管" }, { "GGXH", "DN25 1'" }, { "BZJGID", 1 } });
            LData.Table("JX_JXZD").Inserts.Add(new ServerRow { { "JXID", 9702 }, { "JXLBID", 71 }, { "BM", "0109" }, { "MC", "钻机" }, { "GGXH", "8'" }, { "JLDW", "台" } });
            // Server.Save stores the whole change list in one call; no module frame takes part.
            GEPSServiceAgent.Server.Save(LData);
            ExcelOpUtils.FileHook = AImport => WriteSheet(new[] { "材料名称", "规格型号", "材料编码", "单位", "出库数量" }, new[] { "镀锌钢管", "DN25 1'", "", "", "2" });
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            LFrame.NewBill();
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            // The imported row must point at the inserted material 9701, which shows the quoted
            // spec matched exactly.
            Assert.Equal(9701, LPage.DetailView.GetRecords(0).GetAsInteger("CLID"));
            ExcelOpUtils.FileHook = AImport => WriteSheet(new[] { "机械设备名称", "规格型号", "原值" }, new[] { "钻机", "8'", "1000" });
            LPage = Page<GEPSBillGridDetailFrame>(NewZYJXZJD());
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            // The same check is made for the machine dictionary through the depreciation page:
            // 9702 is the inserted machine.
            Assert.Equal(9702, LPage.DetailView.GetRecords(0).GetAsInteger("JXID"));
        }

        [Fact]
        public void PartPlanMaterialsComeBackFromThePagesOwnExport()
        {
            // CLJDJH 材料明细: its export (titled by the page's grid settings) plus a material the dictionary lacks, imported into a new plan.
            string LFile = Path.Combine(FRoot, "材料.xls");
            // One fixed path serves both directions: the export writes it, and the import later
            // reads the edited copy.
            ExcelOpUtils.FileHook = AImport => LFile;
            GEPSBillFrame LFrame = Open("MODULE.CLJDJH");
            // The plan module's material page has its own class, so it is looked up by that type.
            GEPSBillGridDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.CLJDJH.GEPSCLJDJH_CLDetailFrame>(LFrame);
            LFrame.NewBill();
            // Two rows are added through the page's add action and then filled on the current
            // record, the way a user edits them.
            foreach (int[] LRow in new[] { new[] { 21, 12 }, new[] { 23, 30 } })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow[0]);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", LRow[1]);
            }
            // The export writes LFile with titles taken from the page's grid settings, as the next
            // assertion shows.
            LPage.acExportExcel.Execute();
            C1XLBook LBook = new C1XLBook();
            LBook.Load(LFile);
            // Only the first three title cells are checked; these are the columns the import reads
            // back.
            Assert.Equal(new[] { "材料名称", "规格型号", "数量" }, Enumerable.Range(0, 3).Select(c => LBook.Sheets[0][0, c].Text));
            string[] LUnknown = { "不锈钢", "304", "7" };
            for (int c = 0; c < LUnknown.Length; c++)
                LBook.Sheets[0][3, c].Value = LUnknown[c];
            LBook.Save(LFile);
            // The import targets a new bill, whose ID is used for the read-back after the restart.
            int LBillID = LFrame.NewBill().ID;
            GSPException LError = Assert.Throws<GSPException>(() => LPage.acImportExcel.Execute());
            Assert.Contains("第4行", LError.Message);
            Assert.Contains("不锈钢", LError.Message);
            // The import threw, but the bill still saves. The read-back below finds the two known
            // rows under the new bill, so the rows before the refused one stayed in it.
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open("MODULE.CLJDJH");
            IGSPRecordList LRows = LFrame.BizModel.TableByName("CL_JDJH_MX").CreateRecordList("BillID = " + LBillID);
            // "21:12" and "23:30" are the exported material IDs and their BZSL amounts, now stored
            // under the new bill.
            Assert.Equal(new[] { "21:12", "23:30" }, LRows.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID") + ":" + r.GetAsFloat("BZSL")).OrderBy(t => t).ToArray());
        }

        [Fact]
        public void MaterialPagesImportTheirOwnExport()
        {
            // The other pages importing through TGEPSCLExcelImportHelper: two materials exported from a bill, imported into a new one.
            string LFile = Path.Combine(FRoot, "材料.xls");
            ExcelOpUtils.FileHook = AImport => LFile;
            // Each case names a module, its detail table and the quantity field written and read
            // back for that table.
            var LCases = new[] { new[] { "MODULE.CLRK", "CL_RKD_MX", "SL" }, new[] { "MODULE.CLZLCCD", "CL_ZLCCD_MX", "CCSL" },
                new[] { "MODULE.SHGYHT", "CL_SHHT_MX", "HTDJ" }, new[] { "MODULE.CLKFBSD", "CL_KFBSD_MX", "SL" }, new[] { "MODULE.CLKFDBD", "CL_KFDBD_MX", "SL" } };
            // Bill IDs are kept per module for the checks after the restart.
            var LBills = new System.Collections.Generic.Dictionary<string, int>();
            foreach (string[] LCase in LCases)
            {
                GEPSBillFrame LFrame = Open(LCase[0]);
                // A module may have several grid pages, so the page whose detail table is the
                // case's table is chosen rather than the first one.
                GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First(p => p.BillDetail.TableName == LCase[1]);
                LFrame.NewBill();
                foreach (int[] LRow in new[] { new[] { 21, 12 }, new[] { 23, 30 } })
                {
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow[0]);
                    LPage.dsBillDetail.CurrentRecord.SetAsFloat(LCase[2], LRow[1]);
                }
                LPage.acExportExcel.Execute();
                // The export has already written the file from the first bill. A second, empty
                // bill then receives the import, and its ID is stored.
                LBills[LCase[0]] = LFrame.NewBill().ID;
                LPage.acImportExcel.Update();
                LPage.acImportExcel.Execute();
                // Passing the module code as the message makes a failed save name its case.
                Assert.True(LFrame.Save(null), LCase[0]);
                // Each frame is disposed before the next module opens, so no frame from an earlier
                // case stays open.
                LFrame.Dispose();
            }

            Restart();
            foreach (string[] LCase in LCases)
            {
                GEPSBillFrame LFrame = Open(LCase[0]);
                IGSPRecordList LRows = LFrame.BizModel.TableByName(LCase[1]).CreateRecordList("BillID = " + LBills[LCase[0]] + " and CLID > 0"); // CLZLCCD's bill starts with its 其他 row
                // The module code is put at the start of both the expected and the actual string,
                // so a failure shows which case it was. Rows become " CLID:amount", are sorted,
                // and are joined.
                Assert.Equal(LCase[0] + " 21:12 23:30", LCase[0] + string.Concat(LRows.Cast<IGSPRecord>().Select(r => " " + r.GetAsInteger("CLID") + ":" + r.GetAsFloat(LCase[2])).OrderBy(t => t)));
                LFrame.Dispose();
            }
        }

        /// <summary>Adds AElements (seed rows) to the copy's Seed.xml and starts again on a fresh data folder.</summary>
        private void Reseed(params string[] AElements)
        {
            // This edits the copy's seed file; the shipped Config folder is never touched.
            string LSeedFile = Path.Combine(FRoot, "Config", "Seed.xml");
            System.Xml.Linq.XDocument LSeed = System.Xml.Linq.XDocument.Load(LSeedFile);
            foreach (string LElement in AElements)
                LSeed.Root.Add(System.Xml.Linq.XElement.Parse(LElement));
            LSeed.Save(LSeedFile);
            // The order matters: the server is dropped first, then the Data folder is deleted,
            // then Restart connects again over an empty Data folder with the edited seed.
            GEPSServiceAgent.Connect(null);
            Directory.Delete(Path.Combine(FRoot, "Data"), true);
            Restart();
        }

        [Fact]
        public void LeaseSettlementImportBringsInTheContractsEntryBills()
        {
            // A rental contract (200) and its entry bill (210) with one machine row: file number ZL-001, entry fee 800.
            Reseed("<DJ DJID='201' ModuleCode='MODULE.JXZLHT' BZJGID='3'/>", "<JX_ZLHT ZLHTID='200' DJID='201'/>",
                "<DJ DJID='211' ModuleCode='MODULE.JXJCD' BZJGID='3'/>", "<JX_JCD JCDID='210' DJID='211' ZLHTID='200' LX='1' JCRQ='2026-11-02'/>",
                "<JX_JCD_MX JCDMXID='212' BillID='210' JCDID='210' JXID='73' GLBH='ZL-001' JCCF='800'/>");
            // The 管理编号 cell is left blank, so the helper has to find the machine's entry row from
            // the contract.
            ExcelOpUtils.FileHook = AImport => WriteSheet(new[] { "机械设备名称", "规格型号", "管理编号", "租赁金额" }, new[] { "汽车起重机", "25t", "", "5000" });
            GEPSBillFrame LFrame = Open("MODULE.JXZLJSD");
            // Assigned inside the try block and read after the frame is disposed, for the query
            // after the restart.
            int LBillID;
            try
            {
                GEPSBillGridDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.JXZLJSD.GEPSZLJXJSD_ZLMXFrame>(LFrame);
                Assert.Equal("TGEPSJXZLJSDExcelImportHelper", LPage.ExcelImportHelperName);
                IGSPRecord LBill = LFrame.NewBill();
                LBillID = LBill.ID;
                // The contract is set on the bill before importing; the test expects the
                // contract's entry bill 210 to be loaded by the import.
                LBill.SetAsInteger("ZLHTID", 200);
                LPage.acImportExcel.Update();
                LPage.acImportExcel.Execute();
                IGSPRecord LRow = LPage.DetailView.GetRecords(0);
                // The row got machine 73 from the name and 规格型号, and JE from the sheet's 租赁金额 of
                // 5000.
                Assert.Equal(new object[] { 73, 5000.0 }, new object[] { LRow.GetAsInteger("JXID"), LRow.GetAsFloat("JE") });
                // The entry row 212 is now in the settlement frame's model, with the file number
                // and entry fee seeded for it.
                IGSPRecord LEntry = LFrame.BizModel.TableByName("JX_JCD_MX").FindByID(212);
                Assert.Equal(new object[] { "ZL-001", 800.0, "2026-11-02" }, new object[] { LEntry.GetAsString("GLBH"), LEntry.GetAsFloat("JCCF"), LFrame.BizModel.TableByName("JX_JCD").FindByID(210).GetAsString("JCRQ") });
                // The save happens inside the try block, so the frame is disposed even if the save
                // fails.
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                LFrame.Dispose();
            }

            Restart();
            LFrame = Open("MODULE.JXZLJSD");
            try
            {
                IGSPRecordList LRows = LFrame.BizModel.TableByName("JX_ZLJSD_ZLMX").CreateRecordList("BillID = " + LBillID);
                // Exactly one stored row is expected, joined as "JXID:JE".
                Assert.Equal("73:5000", string.Join(";", LRows.Cast<IGSPRecord>().Select(r => r.GetAsInteger("JXID") + ":" + r.GetAsFloat("JE"))));
            }
            finally
            {
                LFrame.Dispose();
            }
            // The entry bill itself is kept as it was (contract and bill record).
            GEPSBillFrame LJCD = Open("MODULE.JXJCD");
            try
            {
                IGSPRecord LJCDRecord = LJCD.BizModel.TableByName("JX_JCD").FindByID(210);
                // After the settlement was saved, the entry bill still points at contract 200 and
                // its bill record 211.
                Assert.Equal(new object[] { 200, 211 }, new object[] { LJCDRecord.GetAsInteger("ZLHTID"), LJCDRecord.GetAsInteger("DJID") });
            }
            finally
            {
                LJCD.Dispose();
            }
        }

        [Fact]
        public void DictionaryImportsLeaveOutRowsTheirChecksReport()
        {
            // A row whose code lies under no category is reported (its code has no category) and, with "import the
            // right rows", left out; the row under category 01 goes in.
            string LReport = null;
            // Only an AbortRetryIgnore box is recorded, and that box carries the import's check
            // report. Every box is answered with OK.
            MsgBox.Hook = (c, t, b, i) => { if (b == System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore) LReport = t; return System.Windows.Forms.DialogResult.OK; };
            // The material and machine dictionaries run the same flow; each choice inside the loop
            // switches on the module code.
            foreach (string LModule in new[] { "MODULE.CLZD", "MODULE.JXZD" })
            {
                // The captured report is cleared for each module, so a report left over from the
                // first module cannot satisfy the check for the second.
                LReport = null;
                // Column titles come from the system field lists in ExcelZDConsts. Row "0103" lies
                // under category 01; row "9901" lies under none.
                ExcelOpUtils.FileHook = AImport => LModule == "MODULE.CLZD"
                    ? WriteSheet(ExcelZDConsts.CCLSystemFields, new[] { "0103", "盘螺", "吨", "HRB400 Φ8" }, new[] { "9901", "无类别材料", "吨", "X1" })
                    : WriteSheet(ExcelZDConsts.CJXSystemFields, new[] { "0103", "履带起重机", "台", "50t" }, new[] { "9901", "无类别机械", "台", "X1" });
                // Dictionary modules are opened at organisation 1 and are not bill frames, hence
                // the cast to GEPSFrame.
                GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, LModule, new GEPSModuleContext(1));
                try
                {
                    // The import action is found by name in the module's action list. Single fails
                    // if there is not exactly one.
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.GSPAction>().Single(a => a.Name == "acImportExcel").Execute();
                    IGSPTable LTable = LFrame.BizModel.TableByName(LModule == "MODULE.CLZD" ? "CL_CLZD" : "JX_JXZD");
                    Assert.NotNull(LTable.Locate("MC", LModule == "MODULE.CLZD" ? "盘螺" : "履带起重机"));
                    Assert.Null(LTable.Locate("BM", "9901"));
                    // The ?? "" gives a plain assertion failure, rather than a null argument, when
                    // no report was shown.
                    Assert.Contains(LModule == "MODULE.CLZD" ? "无类别材料" : "无类别机械", LReport ?? "");
                    // The module's own save action stores the dictionary, which the restart then
                    // verifies.
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.GSPAction>().Single(a => a.Name == "acSave").Execute();
                }
                finally
                {
                    LFrame.Dispose();
                }
                Restart();
                LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, LModule, new GEPSModuleContext(1));
                try
                {
                    IGSPTable LTable = LFrame.BizModel.TableByName(LModule == "MODULE.CLZD" ? "CL_CLZD" : "JX_JXZD");
                    // After the restart the accepted row is still there with its code, and the
                    // refused code is still missing.
                    Assert.Equal("0103", LTable.Locate("MC", LModule == "MODULE.CLZD" ? "盘螺" : "履带起重机").GetAsString("BM"));
                    Assert.Null(LTable.Locate("BM", "9901"));
                }
                finally
                {
                    LFrame.Dispose();
                }
            }
        }

        /// <summary>The budget statistics (YS_TJ: the cost items' sum by budget) stored by the subcontract budget's statistics
        /// query, added to the copy's settings; the stored sum of budget AYSID (null: none stored).</summary>
        private object StoredBudgetSum(int AYSID)
        {
            // A new model is used, so the value is read from the server rather than from the
            // frame's own model.
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            IGSPTable LTable = GEPSServiceAgent.LoadTable(LModel, "YS_TJ", "YSID = " + AYSID, null);
            // Null means no YS_TJ row exists for the budget. Otherwise the JE is returned boxed,
            // so Assert.Equal(1200.0, ...) compares it as a double.
            return LTable.RecordCount == 0 ? null : (object)LTable.GetRecords(0).GetAsFloat("JE");
        }

        [Fact]
        public void SubcontractBudgetStatisticsFollowItsCostItems()
        {
            string LConfig = Path.Combine(FRoot, "Config");
            System.Xml.Linq.XDocument LDoc = System.Xml.Linq.XDocument.Load(Path.Combine(LConfig, "Schema.xml"));
            // A YS_TJ table keyed by YSTJID is added to the copy's schema to hold one sum per
            // budget.
            LDoc.Root.Add(System.Xml.Linq.XElement.Parse("<Table Name='YS_TJ' Key='YSTJID'><Field Name='YSTJID' Type='int'/><Field Name='YSID' Type='int'/><Field Name='JE' Type='float'/></Table>"));
            LDoc.Save(Path.Combine(LConfig, "Schema.xml"));
            LDoc = System.Xml.Linq.XDocument.Load(Path.Combine(LConfig, "Queries.xml"));
            // The statistics query gains a table whose SQL sums YSFYX.JE for the bill given as
            // @YSID. Single throws if the query is missing from Queries.xml.
            LDoc.Root.Elements("Query").Single(q => (string)q.Attribute("Name") == "Module.FBCBKMGJ.YJS.CZTJData").Add(System.Xml.Linq.XElement.Parse(
                "<Table Name='YS_TJ' Sql='select BillID as YSID, Sum(JE) as JE from YSFYX where BillID = @YSID group by BillID'/>"));
            LDoc.Save(Path.Combine(LConfig, "Queries.xml"));
            // The schema and query edits are read only when the server starts again.
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.ZYFBYS");
            try
            {
                IGSPRecord LBill = LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
                LPage.acAdd.Update();
                LPage.acAdd.Execute();
                IGSPRecord LItem = LPage.dsBillDetail.CurrentRecord;
                LItem.SetAsString("MC", "钢筋制安");
                LItem.SetAsFloat("JE", 1200);
                Assert.True(LFrame.Save(null));
                // With a single item of 1200, the stored sum is 1200.
                Assert.Equal(1200.0, StoredBudgetSum(LBill.ID));
                // A save that leaves the cost items as they were computes nothing.
                LBill.SetAsString("BZMK", "改");
                Assert.True(LFrame.Save(null));
                // The frame's NeedCalcTJ flag is still false after that save, so no statistics
                // were computed.
                Assert.False(((Braletor.GEPS.Business.Modules.YS.GEPSYSBZFrame)LFrame).NeedCalcTJ);
                LItem.SetAsFloat("JE", 1500);
                Assert.True(LFrame.Save(null));
                // Changing the one item to 1500 leads to a stored sum of 1500, replacing 1200.
                Assert.Equal(1500.0, StoredBudgetSum(LBill.ID));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void BudgetCostItemsGoOutToExcelAndBackIn()
        {
            // The second cost account type (材料费) is estimated by named materials.
            System.Xml.Linq.XDocument LSeed = System.Xml.Linq.XDocument.Load(Path.Combine(FRoot, "Config", "Seed.xml"));
            // The seed option for cost type 2 is switched to CSFS 3. First throws if the seed has
            // no such option.
            LSeed.Root.Elements("CBLXCSFSOption").First(e => (string)e.Attribute("CBKMLXID") == "2").SetAttributeValue("CSFS", "3");
            LSeed.Save(Path.Combine(FRoot, "Config", "Seed.xml"));
            // No extra elements are passed; the call only rebuilds the data from the edited seed.
            Reseed();
            Braletor.GEPS.Business.Modules.YS.GEPSYSBZFrame LFrame = (Braletor.GEPS.Business.Modules.YS.GEPSYSBZFrame)Open("MODULE.SRYS");
            int LBudgetID;
            try
            {
                Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx LPage = Page<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>(LFrame);
                LBudgetID = LFrame.NewBill().ID;
                // The page is activated before its actions run.
                LPage.Active();
                LPage.acAddFL.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "挖土");
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("JE", 1200);
                // Type 1 (unit price and quantity): its rows go out to a sheet; a row added there comes back in.
                string LFileName = Path.Combine(FRoot, "cs.xls");
                // The page's export action must work on ggCSFYX, the grid exported directly below.
                Assert.Same(LPage.ggCSFYX, LPage.acExportExcel.Grid);
                LPage.ggCSFYX.ExportToExcel(LFileName);
                C1XLBook LBook = new C1XLBook();
                LBook.Load(LFileName);
                // Title row and first data row are joined as "名称/金额/挖土/1200", so one assertion
                // covers both the titles and the exported item.
                Assert.Equal("名称/金额/挖土/1200", string.Join("/", LBook.Sheets[0][0, 0].Text, LBook.Sheets[0][0, 1].Text, LBook.Sheets[0][1, 0].Text, LBook.Sheets[0][1, 1].Text));
                LBook.Sheets[0][1, 0].Value = "回填";
                // The only data row is overwritten with 回填 and 300. The stored items below hold
                // both 挖土 and 回填, so the import added its row to the existing ones.
                LBook.Sheets[0][1, 1].Value = "300";
                LBook.Save(LFileName);
                ExcelOpUtils.FileHook = AImport => LFileName;
                LPage.acImportSpec.Execute();
                // Type 2 (named materials): a category and a material of the dictionary, matched by code, name and spec.
                LPage.dsCBKMLX.CurrentRecord = LPage.tblCBKMLX.TableIntf.FindByID(2);
                // The first row has a code and name only, so it imports as a category. The second
                // row names a material and gives its 规格型号 and 金额.
                ExcelOpUtils.FileHook = AImport => WriteSheet(new[] { "分类/材料编码", "分类/材料名称", "规格型号", "金额" },
                    new[] { "01", "钢材", "", "" }, new[] { "0101", "螺纹钢", "HRB400 Φ20", "5000" });
                LPage.acImportSpec.Execute();
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                LFrame.Dispose();
            }

            Restart();
            LFrame = (Braletor.GEPS.Business.Modules.YS.GEPSYSBZFrame)Open("MODULE.SRYS");
            try
            {
                IGSPRecordList LItems = LFrame.BizModel.TableByName("YSFYX").CreateRecordList("BillID = " + LBudgetID);
                // Rows are formatted as "type:name:JE:CLID:CLLBID" and sorted. The category row
                // keeps JE 0 and CLLBID 11; the material row gets CLID 21 and 5000. Empty CLID or
                // CLLBID values show as nothing between the colons.
                Assert.Equal(new[] { "1:回填:300::", "1:挖土:1200::", "2:螺纹钢:5000:21:", "2:钢材:0::11" }, LItems.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMLXID") + ":" + r.GetAsString("MC")
                    + ":" + r.GetAsFloat("JE") + ":" + r.GetAsString("CLID") + ":" + r.GetAsString("CLLBID")).OrderBy(x => x).ToArray());
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void FoldedCostItemsGoOutToExcelAndBackIn()
        {
            // ZYFBYS: category TJ with A1 1000 and B1 2000; a right click on TJ's +/- box folds nothing, a left click folds it;
            // 导出Excel then 导入Excel into a new bill gives back both items.
            using (System.Windows.Forms.Form LForm = new System.Windows.Forms.Form { Width = 1200, Height = 800 })
            {
                GEPSBillFrame LFrame = Open("MODULE.ZYFBYS");
                LFrame.Dock = System.Windows.Forms.DockStyle.Fill;
                LForm.Controls.Add(LFrame);
                LForm.Show();
                Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx LPage = Page<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>(LFrame);
                LFrame.NewBill();
                LPage.acAddFL.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "TJ");
                foreach (string LName in new[] { "A1", "B1" })
                {
                    // TJ is made current again before each add, so both A1 and B1 are added under
                    // it.
                    LPage.dsBillDetail.CurrentRecord = LPage.vwBillDetail.ViewIntf.CreateRecordList("MC = 'TJ'", null)[0];
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
                    LPage.dsBillDetail.CurrentRecord.SetAsFloat("JE", LName == "A1" ? 1000 : 2000);
                }
                // Pending layout messages are processed before the cell rectangle is measured.
                System.Windows.Forms.Application.DoEvents();
                System.Drawing.Rectangle LCell = LPage.ggCSFYX.GetCellDisplayRectangle(0, 0, false);
                // Control.WndProc is protected, so it is called through reflection to feed the
                // grid raw mouse messages.
                System.Reflection.MethodInfo LWndProc = typeof(System.Windows.Forms.Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                foreach (int LMessage in new[] { 0x204, 0x205, 0x201, 0x202 }) // right button down, up; left button down, up on the box
                    LWndProc.Invoke(LPage.ggCSFYX, new object[] { System.Windows.Forms.Message.Create(LPage.ggCSFYX.Handle, LMessage, (IntPtr)(LMessage % 2 == 0 ? 0 : LMessage == 0x204 ? 2 : 1),
                        (IntPtr)((LCell.Top + LCell.Height / 2) << 16 | LCell.Left + 6)) });
                // After the clicks only TJ is shown, so the category is folded.
                Assert.Equal(1, LPage.ggCSFYX.RowCount);
                string LFileName = Path.Combine(FRoot, "folded.xls");
                // The same path serves the export and the import.
                ExcelOpUtils.FileHook = AImport => LFileName;
                LPage.acExportExcel.Execute();
                LFrame.NewBill();
                LPage.acImportSpec.Execute();
                // Nodes are listed as "level name JE". The two items come back at level 1 under
                // TJ, so the export wrote items that were hidden by the fold.
                Assert.Equal("0 TJ 0;1 A1 1000;1 B1 2000", string.Join(";", LPage.dsBillDetail.RowNodes.Select(n => n.Level + " " + n.RecordIntf.GetAsString("MC") + " " + n.RecordIntf.GetAsFloat("JE"))));
            }
        }

        [Fact]
        public void FoldedCategoryKeepsItsIndentAndBoxAfterAnEdit()
        {
            // ZYFBYS: category TJ with A1 and B1, folded: its name keeps its indent (the box would cover it); an edit of its
            // 金额 started and ended leaves its box, which unfolds it.
            using (System.Windows.Forms.Form LForm = new System.Windows.Forms.Form { Width = 1200, Height = 800 })
            {
                GEPSBillFrame LFrame = Open("MODULE.ZYFBYS");
                LFrame.Dock = System.Windows.Forms.DockStyle.Fill;
                LForm.Controls.Add(LFrame);
                LForm.Show();
                Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx LPage = Page<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>(LFrame);
                GSPDBGrid LGrid = LPage.ggCSFYX;
                LFrame.NewBill();
                LPage.acAddFL.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "TJ");
                foreach (string LName in new[] { "A1", "B1" })
                {
                    // TJ is selected before each add so that A1 and B1 become its children.
                    LPage.dsBillDetail.CurrentRecord = LPage.vwBillDetail.ViewIntf.CreateRecordList("MC = 'TJ'", null)[0];
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
                }
                System.Windows.Forms.Application.DoEvents();
                // The target point is 6 pixels in from the first cell's left edge, at its vertical
                // middle, where TJ's box is. The lParam packs y into the high word and x into the
                // low word; for Top 20 and Height 22, y is 31.
                System.Drawing.Rectangle LCell = LGrid.GetCellDisplayRectangle(0, 0, false);
                System.Reflection.BindingFlags LFlags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // This lambda sends a left-button down with wParam 1 and an up with wParam 0, at
                // the same point, each call.
                Action LClickBox = () =>
                {
                    foreach (int LMessage in new[] { 0x201, 0x202 }) // left button down, up on TJ's box
                        typeof(System.Windows.Forms.Control).GetMethod("WndProc", LFlags).Invoke(LGrid, new object[] { System.Windows.Forms.Message.Create(LGrid.Handle, LMessage,
                            (IntPtr)(LMessage == 0x201 ? 1 : 0), (IntPtr)((LCell.Top + LCell.Height / 2) << 16 | LCell.Left + 6)) });
                };
                LClickBox();
                // One visible row means the first click folded TJ.
                Assert.Equal(1, LGrid.RowCount);
                // A formatting event is built for cell (0, 0) with a new style, and
                // OnCellFormatting, which is protected, is invoked directly. The padding the grid
                // writes into that style is then checked.
                System.Windows.Forms.DataGridViewCellFormattingEventArgs LFormat = new System.Windows.Forms.DataGridViewCellFormattingEventArgs(0, 0, "TJ", typeof(string), new System.Windows.Forms.DataGridViewCellStyle());
                typeof(System.Windows.Forms.DataGridView).GetMethod("OnCellFormatting", LFlags).Invoke(LGrid, new object[] { LFormat });
                // A left padding of 14 keeps the folded category's name clear of its box.
                Assert.Equal(14, LFormat.CellStyle.Padding.Left);
                LGrid.CurrentCell = LGrid[1, 0];
                // An edit is started and ended on the 金额 cell of TJ's row; BeginEdit must succeed.
                Assert.True(LGrid.BeginEdit(true));
                LGrid.EndEdit();
                LClickBox();
                // Three rows after the second click mean TJ unfolded, so its box survived the
                // edit.
                Assert.Equal(3, LGrid.RowCount);
            }
        }

        /// <summary>Whether the grid's cell under the title (a column's, or a record grid's row caption) may be edited
        /// in the first data row.</summary>
        private static bool CanEdit(GSPDBCustomGrid AGrid, string ATitle)
        {
            // A record grid shows fields as rows: titles sit in column 0 and values in column 1,
            // so the title is searched down the rows.
            if (AGrid is GEPSRecordGrid)
            {
                for (int r = 0; r < AGrid.RowCount; r++)
                    if (AGrid.GetCellText(0, r) == ATitle)
                        return AGrid.CanEditCell(1, r);
                // An unknown title throws rather than returning false, so a missing field cannot
                // pass as read-only.
                throw new ArgumentException(ATitle);
            }
            // Any other grid is searched by column header, and row 0 is checked.
            for (int c = 0; c < AGrid.ColumnCount; c++)
                if (AGrid.Columns[c].HeaderText == ATitle)
                    return AGrid.CanEditCell(c, 0);
            throw new ArgumentException(ATitle);
        }

        [Fact]
        public void CostSubjectHandlersMakeTheColumnEditableUntilTheBillIsPosted()
        {
            // CLCKD's material page (GEPSCLCKCBKMGJReadOnlyRuleHandler over CLMX.GSF, CLMX_GS.GSF at company level).
            foreach (int LOrgID in new[] { 3, 1 })
            {
                GEPSBillFrame LFrame = Open("MODULE.CLCKD", LOrgID);
                GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
                LFrame.NewBill();
                LPage.acAdd.Update();
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                // The grid is re-bound after the material is set, before its cells are checked.
                LPage.Grid.ReBind(false, true);
                Assert.True(CanEdit(LPage.Grid, "成本科目"));
                // The 成本科目 column must also be the last column of the grid.
                Assert.Equal("成本科目", LPage.Grid.Columns[LPage.Grid.ColumnCount - 1].HeaderText);
                // Setting CBZJZBZ on the bill's record, with no save, is enough to make the column
                // read-only.
                LFrame.CurrentBill.XTDJRecord.SetAsBoolean("CBZJZBZ", true);
                Assert.False(CanEdit(LPage.Grid, "成本科目"));
            }
            // ZYJXZJD's depreciation rows (GEPSCBKMGJReadOnlyRuleHandler over Detail.GSF).
            GEPSBillFrame LZJD = NewZYJXZJD();
            GEPSBillGridDetailFrame LRows = Page<GEPSBillGridDetailFrame>(LZJD);
            LRows.acAdd.Update();
            LRows.acAdd.Execute();
            Assert.True(CanEdit(LRows.Grid, "成本科目"));
            LZJD.CurrentBill.XTDJRecord.SetAsBoolean("CBZJZBZ", true);
            Assert.False(CanEdit(LRows.Grid, "成本科目"));
            // QTSRJZD's expense rows (GEPSQTSRJZDCBKMGJReadOnlyRuleHandler over Fymx.GSF): read-only once posted (JZBZ).
            GEPSBillFrame LQT = Open("MODULE.QTSRJZD");
            LQT.NewBill();
            LRows = Page<GEPSBillGridDetailFrame>(LQT);
            LRows.acAdd.Update();
            LRows.acAdd.Execute();
            Assert.True(CanEdit(LRows.Grid, "成本科目"));
            // For this module the flag checked is JZBZ, not CBZJZBZ.
            LQT.CurrentBill.XTDJRecord.SetAsBoolean("JZBZ", true);
            Assert.False(CanEdit(LRows.Grid, "成本科目"));
            // The bill info of SHXP (GEPSCBKMGJReadOnlyRuleHandler) and LWFBJFD (GEPSFBCBKMGJReadOnlyRuleHandler) over BillInfo.LEF.
            foreach (string LModule in new[] { "MODULE.SHXP", "MODULE.LWFBJFD", "MODULE.ZYFBJFD" })
            {
                // Any message box these modules show while opening or creating a bill is answered
                // with OK.
                MsgBox.Hook = (c, t, b, i) => System.Windows.Forms.DialogResult.OK;
                GEPSBillFrame LFrame = Open(LModule);
                LFrame.NewBill();
                LFrame.grgBillInfo.ReBind(false, true);
                Assert.True(CanEdit(LFrame.grgBillInfo, "成本科目"));
                LFrame.CurrentBill.XTDJRecord.SetAsBoolean("CBZJZBZ", true);
                Assert.False(CanEdit(LFrame.grgBillInfo, "成本科目"));
            }
        }

        [Fact]
        public void CostSubjectRulesComeForTheModulesUnderTheCodesSrcGivesThem()
        {
            // 大型机械设备按拆结算 and 周转材料出租出场单 open under the codes src's rules name them by (GEPSJSDCBKMGJReadOnlyRuleHandler:
            // MODULE.JXACJS; GEPSCBKMGJReadOnlyRuleHandler: MODULE.CLZLCCD), each with its rule.
            foreach (var LCase in new[] { Tuple.Create("MODULE.JXACJS", typeof(Braletor.GEPS.Business.Handlers.GEPSJSDCBKMGJReadOnlyRuleHandler)),
                Tuple.Create("MODULE.CLZLCCD", typeof(Braletor.GEPS.Business.Handlers.GEPSCBKMGJReadOnlyRuleHandler)) })
                using (GEPSBillFrame LFrame = Open(LCase.Item1))
                {
                    // The frame's private FHandlers field is read through reflection and
                    // enumerated as plain objects.
                    var LHandlers = (System.Collections.IEnumerable)typeof(GEPSFrame).GetField("FHandlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(LFrame);
                    // The handler type must match exactly; GetType() == does not accept
                    // subclasses.
                    Assert.Contains(LHandlers.Cast<object>(), h => h.GetType() == LCase.Item2);
                }
        }

        [Fact]
        public void StoredBillsCostSubjectReadOnlyOnceItsCostIsCarriedOver()
        {
            // Two each of 库房报损单, 材料退货单 and 材料价差调整单 (their material pages' CLMX.GSF under GEPSCBKMGJReadOnlyRuleHandler)
            // and of 运杂费结算单 (费用明细, FYMX.GSF under GEPSJSDCBKMGJReadOnlyRuleHandler): the one a cost ledger took (DJ.CBZJZBZ)
            // shows its row's 成本科目 read-only, the other editable.
            string[][] LBills = { new[] { "CLKFBSD", "CL_KFBSD", "BSDID", "CL_KFBSD_MX", "BSDMXID" }, new[] { "CLTHD", "CL_THD", "THDID", "CL_THD_MX", "THDMXID" },
                new[] { "CLJCTZD", "CL_JCTZD", "JCTZDID", "CL_JCTZD_CLMX", "JCTZDCLMXID" }, new[] { "CLYZFJSD", "CL_YZFJSD", "YZFJSDID", "CL_YZFJSD_FYMX", "YZFJSDFYMXID" } };
            foreach (string[] LBill in LBills)
            {
                // Each bill kind gets its own ID block: 9410, 9510, 9610, 9710. For the first
                // kind, the bills are 9410 and 9420, their DJ rows are 9411 and 9421, and their
                // detail rows are 9412 and 9422.
                int LBase = 9410 + 100 * Array.IndexOf(LBills, LBill);
                ChangeList LData = new ChangeList();
                foreach (int LID in new[] { LBase, LBase + 10 })
                {
                    // CBZJZBZ is true only for the first bill of each pair.
                    LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", LID + 1 }, { "DJLX", LBill[0] }, { "ModuleCode", "MODULE." + LBill[0] }, { "BZJGID", 3 }, { "CBZJZBZ", LID == LBase } });
                    LData.Table(LBill[1]).Inserts.Add(new ServerRow { { LBill[2], LID }, { "DJID", LID + 1 } });
                    LData.Table(LBill[3]).Inserts.Add(new ServerRow { { LBill[4], LID + 2 }, { "BillID", LID }, { "CBKMID", 61 } });
                }
                GEPSServiceAgent.Server.Save(LData);
                using (GEPSBillFrame LFrame = Open("MODULE." + LBill[0]))
                {
                    // Single picks the page whose detail table is the case's table, and fails if
                    // the module has none or several.
                    GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().Single(f => f.TblBillDetail.TableName == LBill[3]);
                    foreach (int LID in new[] { LBase, LBase + 10 })
                    {
                        // Making a bill current in the bill list loads it into the page.
                        LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
                        // Only the bill without CBZJZBZ may have its 成本科目 edited.
                        Assert.Equal(LID != LBase, CanEdit(LPage.Grid, "成本科目"));
                    }
                }
            }
        }

        [Fact]
        public void SettledBillsLinesTakeNoEditButTheirCostSubject()
        {
            // A 库房报损单 a settlement took (DJ.JSBZ): its lines are read-only like its header, but for the 成本科目 its
            // cost-subject rule (GEPSCBKMGJReadOnlyRuleHandler) keeps open until a cost ledger takes the bill.
            ChangeList LData = new ChangeList();
            // JSBZ is set on the bill record and CBZJZBZ is not set at all.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9431 }, { "DJLX", "CLKFBSD" }, { "ModuleCode", "MODULE.CLKFBSD" }, { "BZJGID", 3 }, { "JSBZ", true } });
            LData.Table("CL_KFBSD").Inserts.Add(new ServerRow { { "BSDID", 9430 }, { "DJID", 9431 } });
            LData.Table("CL_KFBSD_MX").Inserts.Add(new ServerRow { { "BSDMXID", 9432 }, { "BillID", 9430 }, { "CLID", 21 }, { "SL", 2.0 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLKFBSD");
            try
            {
                GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9430);
                // The line's quantity is read-only, while the check below finds its 成本科目 editable.
                Assert.False(CanEdit(LPage.Grid, "数量"));
                Assert.True(CanEdit(LPage.Grid, "成本科目"));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void ApprovedBillsCostSubjectChangeIsSaved()
        {
            // An approved 出库单 no cost ledger took: its 成本科目, opened by its cost-subject rule, takes a new subject, 保存
            // (and 撤销) are on, 保存 saves it and it is read back after a restart.
            ChangeList LData = new ChangeList();
            // The bill is stored as approved through the GEPSBill.SHBZ_SPTG constant; its line
            // starts with subject 61.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9441 }, { "DJLX", "CLCKD" }, { "ModuleCode", "MODULE.CLCKD" }, { "BZJGID", 3 }, { "SHBZ", GEPSBill.SHBZ_SPTG } });
            LData.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 9440 }, { "DJID", 9441 } });
            LData.Table("CL_CKD_MX").Inserts.Add(new ServerRow { { "CKDMXID", 9442 }, { "BillID", 9440 }, { "CLID", 21 }, { "CKSL", 5.0 }, { "CBKMID", 61 } });
            GEPSServiceAgent.Server.Save(LData);
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(9440);
            // The column index is found from the header text, so the cell can be written by
            // position.
            int LCol = LPage.Grid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Single(c => c.HeaderText == "成本科目").Index;
            // The subject is entered by its name, as a user would type it; the read-back finds ID
            // 63.
            Assert.True(LPage.Grid.SetCellText(LCol, 0, "机械使用费"));
            // Action states are refreshed after the edit, before they are checked.
            LFrame.alModule.UpdateActions();
            Assert.True(LFrame.acSave.Enabled && LFrame.acUndo.Enabled); // 撤销 takes the change back as 保存 keeps it
            LFrame.acSave.Execute();
            LFrame.Dispose();
            Restart();
            // The line is read through a new in-memory model with no filter and found by ID, so
            // the value comes from storage.
            Assert.Equal(63, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_CKD_MX", null, null).FindByID(9442).GetAsInteger("CBKMID"));
        }

        [Fact]
        public void EntryBillsCostSubjectReadOnlyOnceItsCostIsCarriedOver()
        {
            // Two 进场验收单 (JXJCD's machine page, JXMX.GSF under GEPSCBKMGJReadOnlyRuleHandler): the one a leased-machine
            // ledger took (DJ.CBZJZBZ) shows its machine's 成本科目 read-only, the other editable.
            ChangeList LData = new ChangeList();
            foreach (int LID in new[] { 9410, 9420 })
            {
                // Only bill 9410 has CBZJZBZ set. DJ IDs are the bill ID plus 1 and detail rows
                // the bill ID plus 2, as in the stored-bills test.
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", LID + 1 }, { "DJLX", "JXJCD" }, { "ModuleCode", "MODULE.JXJCD" }, { "BZJGID", 3 }, { "CBZJZBZ", LID == 9410 } });
                LData.Table("JX_JCD").Inserts.Add(new ServerRow { { "JCDID", LID }, { "DJID", LID + 1 } });
                LData.Table("JX_JCD_MX").Inserts.Add(new ServerRow { { "JCDMXID", LID + 2 }, { "JCDID", LID }, { "BillID", LID }, { "JCCF", 500.0 }, { "CBKMID", 63 } });
            }
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.JXJCD");
            try
            {
                GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
                foreach (int LID in new[] { 9410, 9420 })
                {
                    LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
                    // Only bill 9420, the one without the flag, may have its 成本科目 edited.
                    Assert.Equal(LID == 9420, CanEdit(LPage.Grid, "成本科目"));
                }
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void ConcreteTicketTakesTheCostSubjectOfItsUse()
        {
            // YTZD: two uses with their cost subjects; SHXP: a ticket's 用途 gives its 成本科目 (GEPSAssignDefaultCBKMTrigger,
            // the use's CBKMID), shown by name on its bill info and read back after a restart.
            MsgBox.Hook = (c, t, b, i) => System.Windows.Forms.DialogResult.OK;
            GEPSModuleGridFrame LUses = (GEPSModuleGridFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YTZD", new GEPSModuleContext(3));
            int[] LUseIDs = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // The insert command adds a row, which the following calls fill through dsData.
                LUses.c1CommandInsert.PerformClick();
                LUses.dsData.SetAsString("BM", "Y" + (i + 1));
                LUses.dsData.SetAsString("MC", i == 0 ? "墙体浇筑" : "基础浇筑");
                // The first use, 墙体浇筑, gets subject 62 and the second, 基础浇筑, gets 61. The
                // read-back checks these pairs.
                LUses.dsData.SetAsInteger("CBKMID", 62 - i);
                // The new row's YTID is kept so each ticket below can point at one use.
                LUseIDs[i] = LUses.dsData.GetAsInteger("YTID");
            }
            LUses.LogCommand();
            Assert.True(LUses.Save(null));
            LUses.Dispose();
            GEPSBillFrame LFrame = Open("MODULE.SHXP");
            foreach (int LUseID in LUseIDs)
            {
                IGSPRecord LBill = LFrame.NewBill();
                // Only the use and a quantity are set; the ticket's CBKMID is left for the trigger
                // to fill.
                LBill.SetAsInteger("YTID", LUseID);
                LBill.SetAsFloat("SL", 12);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            LFrame.Dispose();
            Restart();
            LFrame = Open("MODULE.SHXP");
            try
            {
                // ~YTID.MC and ~CBKMID.MC follow each link to the use's name and the subject's
                // name. An ordinal sort puts 基础浇筑 first, whatever the culture.
                Assert.Equal(new[] { "基础浇筑:61:材料费", "墙体浇筑:62:人工费" }, LFrame.BizModel.TableByName("CL_SHXP").CreateRecordList("").Cast<IGSPRecord>()
                    .Select(r => r.EvalExpr("~YTID.MC").AsString + ":" + r.GetAsInteger("CBKMID") + ":" + r.EvalExpr("~CBKMID.MC").AsString).OrderBy(t => t, StringComparer.Ordinal));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void ContractRulesMergedAfterTheSettingsAreRead()
        {
            // GEPSHTFrame merges MODULE.HT's BillInfoRules.RGF/BillListRules.GSF into its grids as they begin binding,
            // after their own settings are read: a change keeps its source contract's parties read-only.
            GEPSBillFrame LFrame = Open("MODULE.HT");
            IGSPRecord LBill = LFrame.NewBill();
            // ReBind(true, true) re-binds the bill info grid, during which the frame merges the
            // rules, as the test comment above says.
            LFrame.grgBillInfo.ReBind(true, true);
            Assert.True(CanEdit(LFrame.grgBillInfo, "乙方"));
            // The bill's master record gets an HTPID equal to its own HTID, which makes the bill a
            // change of a source contract.
            LBill.GetMasterRecord("~HTID").SetAsInteger("HTPID", LBill.GetAsInteger("HTID"));
            Assert.False(CanEdit(LFrame.grgBillInfo, "乙方"));
            // The rule makes 乙方 read-only but leaves 合同金额 editable.
            Assert.True(CanEdit(LFrame.grgBillInfo, "合同金额"));
            // The bill list grid's first table settings must carry the merged rule, found by its
            // name.
            Assert.Contains(LFrame.ggBillList.GridSetting.TableSettings[0].Rules.Cast<GSPDBGridRule>(), r => r.RuleName == "变更合同同步字段只读");
        }

        /// <summary>A new machine depreciation bill (its date dialog answered with OK).</summary>
        private static GEPSBillFrame NewZYJXZJD()
        {
            // Creating a depreciation bill shows an editor form for its date.
            GEPSBillFrame LFrame = Open("MODULE.ZYJXZJD");
            // The handler accepts the editor as soon as it is shown.
            EventHandler LShown = (s, e) => ((GEPSEditor)s).Ok();
            // FormShown is a static event, so the handler is removed in finally. Otherwise later
            // editors in any test would be accepted too, even if NewBill threw.
            GEPSEditor.FormShown += LShown;
            try
            {
                LFrame.NewBill();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            return LFrame;
        }

        [Fact]
        public void MonthBilledLeaseContractKeepsItsImportedLinesAfterRestart()
        {
            // JXZLHT 租赁明细 导入Excel on a contract billed by month only: the lines carry no billing kind (setting ZLLX -1), as
            // picked ones, so 保存 keeps them; each brings its machine by name and 规格型号 (TGEPSJXExcelImportHelper).
            ExcelOpUtils.FileHook = AImport => WriteSheet(new[] { "机械设备名称", "规格型号", "单位", "租赁单价" },
                new[] { "塔式起重机", "QTZ80", "台", "500" }, new[] { "汽车起重机", "25t", "台", "800" });
            GEPSBillFrame LFrame = Open("MODULE.JXZLHT");
            IGSPRecord LBill = LFrame.NewBill();
            // YZJF is set before importing; the test comment above says it marks the contract as
            // billed by month.
            LBill.SetAsBoolean("YZJF", true);
            // The page is found by its caption, 租赁明细, and activated before its import runs.
            GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
            LPage.Active();
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open("MODULE.JXZLHT");
            // Each row becomes "JXID ZLLX ZLDJ". The double space is the empty ZLLX between the
            // machine ID and the unit price.
            Assert.Equal(new[] { "72  500", "73  800" }, LFrame.BizModel.TableByName("JX_ZLHT_MX").CreateRecordList("BillID = " + LBill.ID).Cast<IGSPRecord>()
                .Select(r => r.GetAsString("JXID") + " " + r.GetAsString("ZLLX") + " " + r.GetAsFloat("ZLDJ")).OrderBy(t => t).ToArray());
        }

        [Fact]
        public void TriggersOfTheModuleSettingsAreInstalled()
        {
            // TGEPSJXZJDefaultValueTrigger on ZYJXZJD's rows: the net value is the original value less the depreciation.
            GEPSBillFrame LFrame = NewZYJXZJD();
            GEPSBillGridDetailFrame LRows = Page<GEPSBillGridDetailFrame>(LFrame);
            LRows.acAdd.Update();
            LRows.acAdd.Execute();
            IGSPRecord LRow = LRows.dsBillDetail.CurrentRecord;
            LRow.SetAsFloat("YZ", 10000);
            LRow.SetAsFloat("YTZJ", 2500);
            // 10000 less 2500 gives a net value of 7500.
            Assert.Equal(7500, LRow.GetAsFloat("JZ"));
            LFrame.Rebuild();
            // After Rebuild the frame holds exactly one such trigger; rebuilding does not install
            // a second copy.
            Assert.Single(LFrame.ModelTriggers.OfType<GEPSJXZJDefaultValueTrigger>());

            // TGEPSYZJFYZTJFSSyncTrigger on JXZLHT: month rent billing switched off clears its counting method.
            LFrame = Open("MODULE.JXZLHT");
            IGSPRecord LContract = LFrame.NewBill();
            LContract.SetAsBoolean("YZJF", true);
            LContract.SetAsInteger("YZTJFS", 2);
            // Switching YZJF off after YZTJFS was set to 2 leaves YZTJFS null.
            LContract.SetAsBoolean("YZJF", false);
            Assert.True(LContract.GetIsNull("YZTJFS"));

            // TGEPSCLLBClearDataTrigger on CLKFPDD: a new category (confirmed) drops the material rows outside it.
            int LAnswers = 0;
            MsgBox.Hook = (c, t, b, i) => { LAnswers++; return System.Windows.Forms.DialogResult.Yes; };
            LFrame = Open("MODULE.CLKFPDD");
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsInteger("CLLBID", 11);
            GEPSBillGridDetailFrame LPage = Page<GEPSBillGridDetailFrame>(LFrame);
            foreach (int LCLID in new[] { 21, 23 })
                LFrame.BizModel.TableByName("CL_PDD_MX").Append(LFrame.BizModel.TableByName("CL_PDD_MX").NewRecord("BillID;CLID", new object[] { LBill.ID, LCLID }));
            // The page's view is rebuilt so it shows the appended rows.
            LPage.DetailView.Rebuild();
            LBill.SetAsInteger("CLLBID", 12);
            // Exactly one confirmation is asked when the category changes from 11 to 12.
            Assert.Equal(1, LAnswers);
            // Only material 23 is left, so 21 was the row outside the new category.
            Assert.Equal(new[] { 23 }, LFrame.BizModel.TableByName("CL_PDD_MX").CreateRecordList("BillID = " + LBill.ID).Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID")).ToArray());
        }

        /// <summary>CLKFPDD's new category (TGEPSCLLBClearDataTrigger) drops the material rows outside it and keeps a row
        /// with no material after them.</summary>
        [Fact]
        public void NewCategoryKeepsARowWithoutMaterial()
        {
            MsgBox.Hook = (c, t, b, i) => System.Windows.Forms.DialogResult.Yes;
            GEPSBillFrame LFrame = Open("MODULE.CLKFPDD");
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsInteger("CLLBID", 11);
            IGSPTable LRows = LFrame.BizModel.TableByName("CL_PDD_MX");
            LRows.Append(LRows.NewRecord("BillID;CLID", new object[] { LBill.ID, 21 }));
            // The second row has no CLID at all, only an SJSL of 5.
            LRows.Append(LRows.NewRecord("BillID;SJSL", new object[] { LBill.ID, 5 }));
            Page<GEPSBillGridDetailFrame>(LFrame).DetailView.Rebuild();
            LBill.SetAsInteger("CLLBID", 12);
            // Material 21 is dropped and the row without a material stays.
            Assert.Equal(new[] { 5.0 }, LRows.CreateRecordList("BillID = " + LBill.ID).Cast<IGSPRecord>().Select(r => r.GetAsFloat("SJSL")).ToArray());
            LFrame.Dispose();
        }

        /// <summary>DBGFML 资料分类 导入Excel (GEPSDBGFMLGridFromExcel over the page's ZLFL.GSF): rows without a party
        /// column become categories under the row of a lower level, rows with one forms of their category with their
        /// form style; both read back after a restart. A form style the standard lacks stops the import.</summary>
        [Fact]
        public void StandardCataloguePageImportsCategoriesAndForms()
        {
            string[] LTitles = { "级别", "名称", "表单样式", "施工单位", "监理单位", "建设单位", "城建档案馆" };
            // Levels are 1, 2, 3, 1, 2. The level-3 row and the last row fill party columns; the
            // other three rows leave them empty.
            string LFileName = WriteSheet(LTitles, new[] { "1", "施工管理资料" }, new[] { "2", "工程概况" },
                new[] { "3", "工程概况表", "施工表格", "●", "●", "●", "○" }, new[] { "1", "施工技术资料" }, new[] { "2", "技术交底记录", "施工表格", "●" });
            string LPrompt = null;
            MsgBox.Hook = (c, t, b, i) => { LPrompt = t; return System.Windows.Forms.DialogResult.OK; };
            GEPSBillFrame LFrame = Open("MODULE.DBGFML");
            int LBillID;
            try
            {
                LBillID = LFrame.NewBill().ID;
                IGSPTable LStyles = LFrame.BizModel.TableByName("JG_DBGF_ZJML");
                // The form style 施工表格 is added to the standard and saved before the import. The
                // second import shows that a style missing from the standard is refused.
                LStyles.Append(LStyles.NewRecord("DBGFID;MC", new object[] { LBillID, "施工表格" }));
                Assert.True(LFrame.Save(null));
                ImportCatalogue(LFrame, LFileName);
                // The prompt counts all five sheet rows, categories and forms together.
                Assert.Equal("从Excel文件中导入 5 条记录", LPrompt);
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                LFrame.Dispose();
            }

            Restart();
            LFrame = Open("MODULE.DBGFML");
            try
            {
                IGSPRecordList LCategories = LFrame.BizModel.TableByName("JG_DBGF_FLMX").CreateRecordList("DBGFID = " + LBillID);
                // Maps a category ID to its name, and gives null for an ID with no category, such
                // as a top-level row's PID, which then shows as an empty parent.
                Func<int, string> LName = AID => LCategories.Cast<IGSPRecord>().Where(r => r.ID == AID).Select(r => r.GetAsString("MC")).SingleOrDefault();
                // Each category becomes "name/parent/_SeqNo". 工程概况 sits under 施工管理资料; the two
                // level-1 rows have no parent and take sequence numbers 1 and 2.
                Assert.Equal(new[] { "工程概况/施工管理资料/1", "施工技术资料//2", "施工管理资料//1" }, LCategories.Cast<IGSPRecord>()
                    .Select(r => r.GetAsString("MC") + "/" + LName(r.GetAsInteger("PID")) + "/" + r.GetAsInteger("_SeqNo")).OrderBy(x => x).ToArray());
                IGSPRecordList LForms = LFrame.BizModel.TableByName("JG_DBGF_FLZL").CreateRecordList("BillID = " + LBillID);
                // Each form becomes "name/category/style/marks". 工程概况表 keeps all four marks;
                // 技术交底记录 has only the 施工单位 mark.
                Assert.Equal(new[] { "工程概况表/工程概况/施工表格/●●●○", "技术交底记录/施工技术资料/施工表格/●" }, LForms.Cast<IGSPRecord>()
                    .Select(r => r.GetAsString("MC") + "/" + LName(r.GetAsInteger("DBGFFLMXID")) + "/" + r.GetMasterRecord("~ZJMLID").GetAsString("MC") + "/"
                        + r.GetAsString("SGDW") + r.GetAsString("JLDW") + r.GetAsString("JSDW") + r.GetAsString("CJDAG")).OrderBy(x => x).ToArray());
                Braletor.GEPS.Business.Modules.DBGFML.GEPSDBGFML_ZLFLDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.DBGFML.GEPSDBGFML_ZLFLDetailFrame>(LFrame);
                // The grid is expanded to depth 2 before its rows are read.
                LPage.Grid.ExpandAll(2);
                // Cell values are read from row r + 1 for each node, in columns 0, 1 and 5, and
                // joined.
                Assert.Equal("施工管理资料//|工程概况//|工程概况表/施工表格/○|施工技术资料//|技术交底记录/施工表格/", string.Join("|", Enumerable.Range(0, LPage.Grid.RowNodes.Count)
                    .Select(r => LPage.Grid.GetCellValue(0, r + 1) + "/" + LPage.Grid.GetCellValue(1, r + 1) + "/" + LPage.Grid.GetCellValue(5, r + 1))));

                // a form style the standard does not have
                LFileName = WriteSheet(LTitles, new[] { "1", "竣工资料" }, new[] { "2", "竣工报告", "竣工表格", "●" });
                ImportCatalogue(LFrame, LFileName);
                // The refusal names sheet row 3, the form row, and the missing style.
                Assert.Contains("第3行", LPrompt);
                Assert.Contains("竣工表格", LPrompt);
                // Still three categories: the refused import added nothing, not even its valid
                // level-1 row 竣工资料.
                Assert.Equal(3, LFrame.BizModel.TableByName("JG_DBGF_FLMX").CreateRecordList("DBGFID = " + LBillID).Count);
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        /// <summary>DBGFML 资料分类's 导入Excel of AFileName, answering the file dialog the importer opens itself, then its
        /// column-mapping dialog (columns matched by title).</summary>
        private static void ImportCatalogue(GEPSBillFrame AFrame, string AFileName)
        {
            // This runs on Application.Idle, which fires while a modal dialog's loop waits for
            // input. Each modal form found there is closed with OK.
            EventHandler LIdle = (s, e) =>
            {
                // The list is copied with ToList before the loop, because closing a form changes
                // OpenForms.
                foreach (System.Windows.Forms.Form LForm in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
                {
                    // The form's private owner field is read if the form has one; for any other
                    // form the ?. gives null and only the dialog result is set.
                    object LDialog = LForm.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(LForm);
                    if (LDialog is System.Windows.Forms.OpenFileDialog)
                    {   // Mono's file dialog: the name chosen, and its form closed as by its open button
                        ((System.Windows.Forms.OpenFileDialog)LDialog).FileName = AFileName;
                        typeof(System.Windows.Forms.FileDialog).GetField("disable_form_closed_event", System.Reflection.BindingFlags.Instance
                            | System.Reflection.BindingFlags.NonPublic).SetValue(LDialog, true);
                    }
                    // Setting DialogResult ends the form's modal loop, which accepts the file
                    // dialog and then the column-mapping dialog.
                    LForm.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            };
            Braletor.GEPS.Business.Modules.DBGFML.GEPSDBGFML_ZLFLDetailFrame LPage = Page<Braletor.GEPS.Business.Modules.DBGFML.GEPSDBGFML_ZLFLDetailFrame>(AFrame);
            // The import action is a private field of the page, so it is read through reflection.
            Braletor.GSP.WinForm.Actions.GSPAction LImport = (Braletor.GSP.WinForm.Actions.GSPAction)LPage.GetType()
                .GetField("acDBGFMLImportExcel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LPage);
            // The handler is attached only for this import and removed in finally, so it cannot
            // close dialogs in later tests.
            System.Windows.Forms.Application.Idle += LIdle;
            try
            {
                LImport.Update();
                LImport.Execute();
            }
            finally
            {
                System.Windows.Forms.Application.Idle -= LIdle;
            }
        }

        /// <summary>DBGFML 资料分类 导入Excel of a sheet with 施工单位 as its only party column: a category and its form.</summary>
        [Fact]
        public void StandardCataloguePageImportsASheetWithOnePartyColumn()
        {
            string LFileName = WriteSheet(new[] { "级别", "名称", "表单样式", "施工单位" }, new[] { "1", "施工管理资料" }, new[] { "2", "工程概况表", "施工表格", "●" });
            string LPrompt = null;
            MsgBox.Hook = (c, t, b, i) => { LPrompt = t; return System.Windows.Forms.DialogResult.OK; };
            GEPSBillFrame LFrame = Open("MODULE.DBGFML");
            try
            {
                int LBillID = LFrame.NewBill().ID;
                IGSPTable LStyles = LFrame.BizModel.TableByName("JG_DBGF_ZJML");
                LStyles.Append(LStyles.NewRecord("DBGFID;MC", new object[] { LBillID, "施工表格" }));
                Assert.True(LFrame.Save(null));
                ImportCatalogue(LFrame, LFileName);
                // Two sheet rows are imported: one category and one form.
                Assert.Equal("从Excel文件中导入 2 条记录", LPrompt);
                // The single form keeps its 施工单位 mark.
                Assert.Equal(new[] { "工程概况表/●" }, LFrame.BizModel.TableByName("JG_DBGF_FLZL").CreateRecordList("BillID = " + LBillID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsString("MC") + "/" + r.GetAsString("SGDW")).ToArray());
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void ReportCommandOnTheToolbarExportsTheDefinedGrids()
        {
            string LFileName = Path.Combine(FRoot, "report.xls");
            ExcelOpUtils.FileHook = AImport => LFileName;
            string LShown = null;
            MsgBox.Hook = (c, t, b, i) => { LShown = t; return System.Windows.Forms.DialogResult.OK; };
            GEPSFrame LFrame = Open("MODULE.DBJC");
            // The report command is a split button with the text 报表 on the module toolbar's first
            // ToolStrip. Single fails unless there is exactly one.
            System.Windows.Forms.ToolStripSplitButton LReport = ((System.Windows.Forms.ToolStrip)LFrame.tbModule.Controls[0]).Items
                .OfType<System.Windows.Forms.ToolStripSplitButton>().Single(i => i.Text == "报表");
            Assert.True(LReport.Available);
            // PerformButtonClick clicks the button part of the split button, not its drop-down.
            LReport.PerformButtonClick();
            Assert.Equal("导出到Excel文件完成", LShown);
            C1XLBook LBook = new C1XLBook();
            LBook.Load(LFileName);
            // The sheets, in order, are a title sheet followed by one sheet per exported grid,
            // ggJCX and ggJCXMX.
            Assert.Equal("安全达标联合检查/ggJCX/ggJCXMX", string.Join("/", Enumerable.Range(0, LBook.Sheets.Count).Select(i => LBook.Sheets[i].Name)));
        }
    }
}
