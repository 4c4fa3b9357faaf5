/*
 * Tests the bill screens' detail pages against a local server built in a temporary folder for each
 * test instance. The constructor copies the build's Config, rewrites the schema and the material
 * receipt module so its detail tables are known, and Restart connects and signs in. Each test
 * opens a module screen, creates or selects a bill, drives its detail pages through their actions,
 * and saves. Most then call Restart and reopen the screen to check what storage gave back. Message
 * boxes, editors and the period dialog are answered through static hooks and events that each test
 * detaches in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GEPS.Business.Modules.AQZDFXKZ;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.Business.Modules.CLCG;
using Braletor.GEPS.Business.Modules.CLRK;
using Braletor.GEPS.Business.Modules.HSTZ;
using Braletor.GEPS.Business.Modules.ZLDJPD;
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
    /// <summary>Detail frames: the rows follow the current bill and are saved with it; add/delete actions; a src detail
    /// frame's own rule (ZLDJPD's outside-assessment rows from the chosen unit works' templates); the cost bill's
    /// allocation page (its balance rule, rows saved with the bill) and editors telling it how they closed.</summary>
    [Collection("Server")]
    public class DetailsTests : IDisposable
    {
        /// <summary>
        /// A new folder name for each test instance, so tests never share config or data files;
        /// Dispose deletes it.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-details-" + Guid.NewGuid().ToString("N"));

        public DetailsTests()
        {
            // The material receipt bill (CL_RK) with its material rows (CL_RKMX) as the module's detail table.
            string LConfig = Path.Combine(FRoot, "Config");
            // The build's Config files are copied flat (no subfolders), so module settings folders
            // are added later by the tests that need them.
            Directory.CreateDirectory(LConfig);
            foreach (string LFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config")))
                File.Copy(LFile, Path.Combine(LConfig, Path.GetFileName(LFile)));
            XDocument LSchema = XDocument.Load(Path.Combine(LConfig, "Schema.xml"));
            // Removing any existing definitions of the four tables first means each is defined
            // exactly once, with only the fields added below.
            LSchema.Root.Elements("Table").Where(t => new[] { "CL_RK", "CL_RKMX", "ZY_DWGC_ZCZLMB", "ZLDJPD_WBPDMX" }.Contains((string)t.Attribute("Name"))).Remove();
            // CL_RKMX.BillID references CL_RK, which ties a material row to its bill;
            // ZY_DWGC_ZCZLMB holds a unit work's templates and ZLDJPD_WBPDMX receives rows built
            // from them.
            LSchema.Root.Add(XElement.Parse("<Table Name='CL_RK' Key='CL_RKID'><Field Name='CL_RKID' Type='int'/><Field Name='DJID' Type='int' Ref='DJ'/><Field Name='CGHTID' Type='int'/><Field Name='GYLX' Type='int'/><Field Name='R_IsCGHTIDRequired' Type='bool'/></Table>"),
                XElement.Parse("<Table Name='CL_RKMX' Key='ID'><Field Name='ID' Type='int'/><Field Name='BillID' Type='int' Ref='CL_RK'/><Field Name='CLMC' Type='string'/><Field Name='SL' Type='float'/></Table>"),
                XElement.Parse("<Table Name='ZY_DWGC_ZCZLMB' Key='ID'><Field Name='ID' Type='int'/><Field Name='DWGCID' Type='int'/><Field Name='MBFWID' Type='int'/><Field Name='ZCZLMBID' Type='int'/><Field Name='ZLMBID' Type='int'/></Table>"),
                XElement.Parse("<Table Name='ZLDJPD_WBPDMX' Key='ID'><Field Name='ID' Type='int'/><Field Name='BillID' Type='int'/><Field Name='DWGCID' Type='int'/><Field Name='MBFWID' Type='int'/><Field Name='ZCZLMBID' Type='int'/><Field Name='ZCMBID' Type='int'/></Table>"));
            LSchema.Save(Path.Combine(LConfig, "Schema.xml"));
            XDocument LModules = XDocument.Load(Path.Combine(LConfig, "Modules.xml"));
            // First throws if MODULE.CLRK is missing, so a changed Modules.xml fails every test
            // here at construction.
            XElement LModule = LModules.Root.Elements().First(m => (string)m.Attribute("Code") == "MODULE.CLRK");
            LModule.SetAttributeValue("MainTable", "CL_RK");
            // CL_RKMX is listed first; Open relies on the first automatically created grid page
            // showing it.
            LModule.SetAttributeValue("DetailTables", "CL_RKMX;ZY_DWGC_ZCZLMB;ZLDJPD_WBPDMX");
            LModules.Save(Path.Combine(LConfig, "Modules.xml"));
            // The local server is connected only after both edited files are written.
            Restart();
        }

        public void Dispose()
        {
            // Connect(null) drops the local server before the folder it was given is deleted.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            // Every call connects a new local server on the same Config and Data folders, so tests
            // use it as their reload step: only what was saved before it is seen after it.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            // Each new connection needs its own sign-in before any module opens.
            FrameworkAuthorization.SignIn();
        }

        /// <summary>The material receipt screen with a material page (ADetail) on its detail tabs.</summary>
        private static GEPSCLRKFrame Open<T>(out T ADetail, string ATableName = null) where T : GEPSBillGridDetailFrame, new()
        {
            // The same module code and context are used on every open, so a reopened screen lists
            // the bills saved earlier.
            GEPSCLRKFrame LFrame = (GEPSCLRKFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLRK", new GEPSModuleContext(3));
            // Only the exact base type selects the automatically created page; any subclass gets a
            // new page on a new tab, bound to ATableName.
            if (typeof(T) == typeof(GEPSBillGridDetailFrame))
            {
                // Without DetailPages settings the screen gets a grid page per detail table of the module.
                ADetail = (T)GEPSDetailFrame.FramesOf(LFrame)[0];
                Assert.Equal("CL_RKMX", ADetail.Caption);
            }
            else
            {
                // Docked to fill so the frame sizes with its tab page.
                ADetail = new T { Dock = DockStyle.Fill };
                ADetail.tblBillDetail.TableName = ATableName;
                LFrame.pcBillDetail.TabPages.Add("明细").Controls.Add(ADetail);
            }
            // The hand-added frame must be registered with the bill screen before Active, or it
            // would not follow the current bill.
            LFrame.DetectDetailFrames();
            ADetail.Active();
            return LFrame;
        }

        private static IGSPRecord AddRow(GEPSBillGridDetailFrame ADetail, string AName)
        {
            // Update recomputes Enabled from the current state; without it the assertion would
            // read a stale value.
            ADetail.acAdd.Update();
            Assert.True(ADetail.acAdd.Enabled);
            ADetail.acAdd.Execute();
            // After acAdd the new row is the current record, which is why its CLMC can be set
            // here.
            IGSPRecord LRow = ADetail.dsBillDetail.CurrentRecord;
            LRow.SetAsString("CLMC", AName);
            return LRow;
        }

        [Fact]
        public void RowsFollowTheCurrentBillAndAreSavedWithIt()
        {
            GEPSBillGridDetailFrame LDetail;
            GEPSCLRKFrame LFrame = Open(out LDetail);
            Assert.Equal("CL_RKMX", LDetail.tblBillDetail.TableName);
            // The first bill's rows are added while it is current; the second NewBill switches the
            // page to an empty set.
            IGSPRecord LFirst = LFrame.NewBill();
            AddRow(LDetail, "钢筋");
            AddRow(LDetail, "水泥");
            IGSPRecord LSecond = LFrame.NewBill();
            Assert.Equal(0, LDetail.DetailView.RecordCount);
            AddRow(LDetail, "砂");
            // A row added on the second bill takes that bill's ID in BillID, which is what the
            // page filters on.
            Assert.Equal(LSecond.ID, LDetail.dsBillDetail.CurrentRecord.GetAsInteger("BillID"));
            LFrame.dsBillList.CurrentRecord = LFirst;
            // OrderBy(s => s == "水泥") sorts false before true, so 钢筋 comes first whatever order
            // the view returns.
            Assert.Equal(new[] { "钢筋", "水泥" }, Enumerable.Range(0, LDetail.DetailView.RecordCount).Select(i => LDetail.DetailView.GetRecords(i).GetAsString("CLMC")).OrderBy(s => s == "水泥"));
            // One Save on the screen stores the rows of both new bills, not just the current one.
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open(out LDetail);
            // Bill IDs survive the reload, so the first bill is found again by its ID.
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LFirst.ID);
            // The view shows the first bill's two rows while the table holds all three saved rows:
            // 2 + 1.
            Assert.Equal(2, LDetail.DetailView.RecordCount);
            Assert.Equal(3, LDetail.tblBillDetail.TableIntf.RecordCount);
        }

        [Fact]
        public void DeleteRemovesTheSelectedRowAndNeedsModifyRight()
        {
            GEPSBillGridDetailFrame LDetail;
            GEPSCLRKFrame LFrame = Open(out LDetail);
            LFrame.NewBill();
            AddRow(LDetail, "钢筋");
            // The second added row stays current, so acDelete removes 水泥 and leaves 钢筋.
            IGSPRecord LSecond = AddRow(LDetail, "水泥");
            LDetail.acDelete.Update();
            Assert.True(LDetail.acDelete.Enabled);
            LDetail.acDelete.Execute();
            Assert.Equal(1, LDetail.DetailView.RecordCount);
            Assert.Equal("钢筋", LDetail.DetailView.GetRecords(0).GetAsString("CLMC"));
            Assert.True(LFrame.Save(null));
            // Moving the saved bill to the next flow step takes away the modify right, so both
            // Update calls disable add and delete.
            LFrame.acFlowNext.Update();
            LFrame.acFlowNext.Execute();
            LDetail.acAdd.Update();
            LDetail.acDelete.Update();
            Assert.False(LDetail.acAdd.Enabled);
            Assert.False(LDetail.acDelete.Enabled);
        }

        [Fact]
        public void WBPDAddsOneRowPerTemplateOrOneBareRow()
        {
            GEPSZLDJPD_WBPDDetailFrame LDetail;
            GEPSCLRKFrame LFrame = Open(out LDetail, "ZLDJPD_WBPDMX");
            LFrame.NewBill();
            IGSPTable LTemplates = LFrame.BizModel.TableByName("ZY_DWGC_ZCZLMB");
            // Unit work 7 gets two templates, each written as DWGCID;MBFWID;ZCZLMBID;ZLMBID.
            foreach (int[] LValues in new[] { new[] { 7, 1, 11, 21 }, new[] { 7, 2, 12, 22 } })
                LTemplates.Append(LTemplates.NewRecord("DWGCID;MBFWID;ZCZLMBID;ZLMBID", LValues.Cast<object>().ToArray()));
            IGSPRecordList LChosen = GSPEngine.Instance().CreateRecordList();
            // Unit works 7 (with templates) and 8 (without) are chosen.
            foreach (int LDWGCID in new[] { 7, 8 })
                LChosen.Add(LTemplates.NewRecord("DWGCID", new object[] { LDWGCID }));
            // 7 yields one row per template, copying ZLMBID into ZCMBID (21 and 22); 8 has none
            // and yields one row with only DWGCID set, hence 8:0:0:0.
            LDetail.DoHandleSelectedWBPD(LChosen, null);
            IGSPTable LRows = LDetail.tblBillDetail.TableIntf;
            Assert.Equal(3, LRows.RecordCount);
            // Ordering the joined strings makes the check independent of the order rows were
            // appended.
            Assert.Equal(new[] { "7:1:11:21", "7:2:12:22", "8:0:0:0" }, Enumerable.Range(0, 3).Select(i => LRows[i])
                .Select(r => string.Join(":", new[] { "DWGCID", "MBFWID", "ZCZLMBID", "ZCMBID" }.Select(f => r.GetAsInteger(f)))).OrderBy(t => t));
        }

        [Fact]
        public void AttachmentIsKeptWithTheBillAndReadBack()
        {
            string LFile = Path.Combine(FRoot, "合同.txt");
            // The file is rewritten after AddAttachment, so reading back 第一版 shows the content was
            // taken when it was added, not at Save.
            File.WriteAllText(LFile, "第一版");
            GEPSCLRKFrame LFrame = (GEPSCLRKFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLRK", new GEPSModuleContext(3));
            GEPSAQZDFXKZDetailFrame LFJ = new GEPSAQZDFXKZDetailFrame { Dock = DockStyle.Fill };
            LFrame.pcBillDetail.TabPages.Add("附件").Controls.Add(LFJ);
            LFJ.Active();
            // DJID of the new bill is kept to confirm the same bill is current after the reload.
            int LDJID = LFrame.NewBill().GetAsInteger("DJID");
            LFJ.AddAttachment(LFile);
            File.WriteAllText(LFile, "改过");
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = (GEPSCLRKFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLRK", new GEPSModuleContext(3));
            LFJ = new GEPSAQZDFXKZDetailFrame { Dock = DockStyle.Fill };
            LFrame.pcBillDetail.TabPages.Add("附件").Controls.Add(LFJ);
            LFJ.Active();
            Assert.Equal(LDJID, LFrame.CurrentBill.DJID);
            // The attachment row's MC holds the file name without its extension.
            Assert.Equal("合同", LFJ.dsBillDetail.CurrentRecord.GetAsString("MC"));
            Assert.Equal("第一版", File.ReadAllText(LFJ.FileService.LoadFile(LFJ.CurrentFileRecord)));
            LFJ.acClearFile.Update();
            // Clearing the file drops the current file record but keeps the attachment row, hence
            // one row and a null record.
            LFJ.acClearFile.Execute();
            Assert.Null(LFJ.CurrentFileRecord);
            Assert.Equal(1, LFJ.vwBillDetail.RecordCount);
        }
    

        /// <summary>The cost bill screen (MODULE.CBZ) with its settings (detail pages) from the build's config.</summary>
        private GEPSCBZFrame OpenCBZ()
        {
            // The settings folder is created once per test instance; a second call finds it and
            // skips the copy and the restart.
            string LConfig = Path.Combine(FRoot, "Config"), LFolder = Path.Combine(LConfig, "Module", "MODULE.CBZ");
            if (!Directory.Exists(LFolder))
            {
                Directory.CreateDirectory(LFolder);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Module", "MODULE.CBZ", "Module.xml"), Path.Combine(LFolder, "Module.xml"));
                // Restart so the newly copied Module.xml is in the config the server reads.
                Restart();
            }
            return (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3));
        }

        /// <summary>A new cost bill for 2026/11 (as the ledger's automatic creation makes it) and its allocation page.</summary>
        private static GEPSCBZ_FTDetailFrame NewCostBill(GEPSCBZFrame AFrame)
        {
            // The flag is set before AutoNewTZ so the bill is created as by the ledger's automatic
            // creation.
            AFrame.IsAutoNewTZ = true;
            Assert.True(AFrame.AutoNewTZ(2026, 11).Success);
            // Single fails if the settings give the screen no allocation page, or more than one.
            return GEPSDetailFrame.FramesOf(AFrame).OfType<GEPSCBZ_FTDetailFrame>().Single();
        }

        [Fact]
        public void CostBillAllocationMustBalanceAndIsSavedWithTheBill()
        {
            GEPSCBZFrame LFrame = OpenCBZ();
            GEPSCBZ_FTDetailFrame LFT = NewCostBill(LFrame);
            int LBillID = LFrame.CurrentBill.ID;
            // The new bill for 2026/11 gets the 25th of that month as JSRQ, stored as an OLE
            // Automation date.
            Assert.Equal(new DateTime(2026, 11, 25).ToOADate(), LFrame.CurrentBill.DataRecord.GetAsFloat("JSRQ"));
            IGSPTable LLines = LFT.smData.TableByName("CB_CBZ_DTMX", ""), LRows = LFT.smData.TableByName("CB_CBZ_MX", "");
            // One line to allocate: BZSL 10 and JE 1000 under cost account 1.
            IGSPRecord LLine = LLines.NewRecord("BillID;CBZID;CBKMID;BZSL;JE", new object[] { LBillID, LBillID, 1, 10.0, 1000.0 });
            LLines.Append(LLine);
            foreach (double LJE in new[] { 600.0, 300.0 })
            {
                // Both allocation rows point at the line through CBZDTMXID; JE is set after
                // Append.
                IGSPRecord LRow = LRows.NewRecord("BillID;CBZID;CBZDTMXID;CBKMID;HSDXID", new object[] { LBillID, LBillID, LLine.ID, 1, 5 });
                LRows.Append(LRow);
                LRow.SetAsFloat("JE", LJE);
            }
            // LogCommand is called after the edits, before the save that checks the balance.
            LFT.LogCommand();
            // 600 + 300 of a 1000 line: the page refuses the save.
            string LMessage = null;
            // The hook captures the message text and answers OK in place of showing a box; it is
            // cleared in finally so later tests show boxes normally.
            Braletor.GSP.WinForm.MsgBox.Hook = (c, t, b, i) => { LMessage = t; return DialogResult.OK; };
            try
            {
                Assert.False(LFrame.Save(null));
                Assert.Equal("待分摊值和已分摊值不等，不能保存", LMessage);
                // Raising the second row from 300 to 400 makes 600 + 400 equal the line's 1000, so
                // the save goes through.
                LRows[1].SetAsFloat("JE", 400);
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                Braletor.GSP.WinForm.MsgBox.Hook = null;
            }

            Restart();
            // CBZZQ is set to 25 in the new session before the cost screen is opened again.
            FrameworkAuthorization.GetCurrentSession().SystemOption.SetAsInteger("CBZZQ", 25);
            LFrame = OpenCBZ();
            LFT = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCBZ_FTDetailFrame>().Single();
            LFT.Active();
            Assert.Equal(LBillID, LFrame.CurrentBill.ID);
            LRows = LFT.smData.TableByName("CB_CBZ_MX", "");
            // The reload also fills BL and BZSL from each row's share of the line: 400 of 1000
            // gives 40 and 4 of the line's BZSL 10; 600 gives 60 and 6.
            Assert.Equal(new[] { "400:40:4", "600:60:6" }, Enumerable.Range(0, LRows.RecordCount).Select(i => LRows[i])
                .Where(r => r.GetAsInteger("CBZDTMXID") == LLine.ID).Select(r => r.GetAsFloat("JE") + ":" + r.GetAsFloat("BL") + ":" + r.GetAsFloat("BZSL")).OrderBy(t => t));
        }

        [Fact]
        public void PurchasePlanCategorySummaryIsComputedWhenItsPageIsShown()
        {
            // MODULE.CLCGJH with its settings (材料明细, 材料类别汇总) from the build's config.
            string LFolder = Path.Combine(FRoot, "Config", "Module", "MODULE.CLCGJH");
            Directory.CreateDirectory(LFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Module", "MODULE.CLCGJH", "Module.xml"), Path.Combine(LFolder, "Module.xml"));
            // Restart so the copied MODULE.CLCGJH settings are read.
            Restart();
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCGJH", new GEPSModuleContext(3));
            int LBillID = LFrame.NewBill().ID;
            GEPSCLCGJH_CLMXDetailFrame LRows = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCLCGJH_CLMXDetailFrame>().Single();
            // Each entry is CLID, BZSL, BZDJ: 4 × 10 gives 40 and 5 × 20 gives 100.
            foreach (double[] LRow in new[] { new[] { 21, 4, 10.0 }, new[] { 23, 5, 20.0 } })
            {
                LRows.acAdd.Execute();
                LRows.dsBillDetail.CurrentRecord.SetAsInteger("CLID", (int)LRow[0]);
                LRows.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", LRow[1]);
                LRows.dsBillDetail.CurrentRecord.SetAsFloat("BZDJ", LRow[2]);
            }
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCGJH", new GEPSModuleContext(3));
            // The saved bill is selected by ID; selecting it does not fill the summary page.
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            GEPSCLCGJH_CLLBHZDetailFrame LSum = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCLCGJH_CLLBHZDetailFrame>().Single();
            IGSPTable LCategories = LSum.tblBillDetail.TableIntf;
            // The category summary stays empty until its tab is shown.
            Assert.Equal(0, LCategories.RecordCount);
            LFrame.pcBillDetail.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)LSum.Parent;
            // CLID 21 falls under 钢材 and CLID 23 under 水泥 in the seed data; ordinal ordering keeps
            // the expected order fixed.
            Assert.Equal(new[] { "水泥:5:100", "钢材:4:40" }, Enumerable.Range(0, LCategories.RecordCount).Select(i => LCategories[i])
                .Select(r => r.GetAsString("MC") + ":" + r.GetAsFloat("BQCGSL") + ":" + r.GetAsFloat("JE")).OrderBy(t => t, StringComparer.Ordinal));
            // Filling the summary on show does not count as a change to the bill.
            Assert.False(LFrame.HasDataChanged());
        }

        /// <summary>An editor whose window is an empty page.</summary>
        private sealed class PageEditor : GEPSEditor
        {
            protected override Braletor.GSP.WinForm.GSPUserControl CreateFrame()
            {
                // An empty control is enough; the test only needs a window for FormShown to close.
                return new Braletor.GSP.WinForm.GSPUserControl();
            }
        }

        [Fact]
        public void ClosingAnEditorTellsItsDetailFrameHowItClosed()
        {
            GEPSCBZ_FTDetailFrame LFT = NewCostBill(OpenCBZ());
            IGSPTable LObjects = LFT.smData.TableByName("CB_KFTHSDX", "");
            int LCount = LObjects.RecordCount;
            // An extra row in the page's CB_KFTHSDX mirror, held only there, so a reload shows as
            // the count dropping back.
            LObjects.Append(LObjects.NewRecord());
            bool LOk = false;
            // FormShown is static; the handler closes each shown editor at once, with Ok or Cancel
            // chosen by LOk.
            EventHandler LShown = (s, e) => { if (LOk) ((GEPSEditor)s).Ok(); else ((GEPSEditor)s).Cancel(); };
            GEPSEditor.FormShown += LShown;
            try
            {
                // edtrSelect is the name the editor is created under for this page.
                using (PageEditor LEditor = GEPSEditor.CreateEditor<PageEditor>(LFT.MasterFrame, LFT, "edtrSelect"))
                {
                    // The page reloads its mirror (dropping the row it holds alone) only on a "Modal" close.
                    LEditor.ConfigNode.SetAttribute("CloseType", "Modal");
                    // A cancelled close returns false and leaves the extra row in place.
                    Assert.False(LEditor.Activate());
                    Assert.Equal(LCount + 1, LObjects.RecordCount);
                    LOk = true;
                    // An Ok close returns true and, with CloseType Modal, makes the page reload
                    // its mirror, which drops the extra row.
                    Assert.True(LEditor.Activate());
                    Assert.Equal(LCount, LFT.smData.TableByName("CB_KFTHSDX", "").RecordCount);
                }
            }
            finally
            {
                // Detaching the static handler keeps it from closing editors opened by other
                // tests.
                GEPSEditor.FormShown -= LShown;
            }
        }
    
        [Fact]
        public void PageActionOpensItsConfiguredEditorAndThePickedRowsLandInTheDetail()
        {
            // The cost page's 选择成本科目 (acSelect) has no handler of its own: MODULE.CBZ's settings give it edtrSelect.
            GEPSCBZ_FTDetailFrame LFT = NewCostBill(OpenCBZ());
            // acSelect is looked up by name among the page's actions.
            Braletor.GSP.WinForm.Actions.Action LSelect = LFT.alModuleDetail.Actions.First(a => a.Name == "acSelect");
            bool LOk = false;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // The editor's frame is the select popup, and the picking list is its detail
                // frame.
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((Braletor.GEPS.Business.GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                foreach (int LID in new[] { 61, 63 })
                {
                    // IDs 61 and 63 are made current and moved in, one at a time.
                    LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(LID);
                    LPick.acMoveIn.Execute();
                }
                if (LOk) LEditor.Ok(); else LEditor.Cancel();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                LSelect.Execute();
                // On a cancelled close the picked IDs are discarded and no line is added.
                Assert.Equal(0, LFT.GetModifyView().RecordCount);
                LOk = true;
                // The second run picks 61 and 63 again and closes with Ok, so both become lines.
                LSelect.Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            IGSPView LLines = LFT.GetModifyView();
            Assert.Equal(new[] { 61, 63 }, Enumerable.Range(0, LLines.RecordCount).Select(i => LLines[i].GetAsInteger("CBKMID")).OrderBy(i => i));
            IGSPTable LMirror = LFT.smData.TableByName("CB_CBZ_DTMX", "");
            // The picked lines also land in the page's CB_CBZ_DTMX mirror, one each.
            Assert.Equal(2, LMirror.RecordCount);
        }

        /// <summary>The actual-cost adjustment screen (MODULE.SJHSTZ, settings from the build's config) with two cost bills
        /// (2026/11 and 2026/10) whose cost rows its new-bill query hands it for their month.</summary>
        private GEPSSJCBHSTZFrame OpenSJHSTZ()
        {
            string LConfig = Path.Combine(FRoot, "Config"), LFolder = Path.Combine(LConfig, "Module", "MODULE.SJHSTZ");
            if (!Directory.Exists(LFolder))
            {
                Directory.CreateDirectory(LFolder);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Module", "MODULE.SJHSTZ", "Module.xml"), Path.Combine(LFolder, "Module.xml"));
                XDocument LSeed = XDocument.Load(Path.Combine(LConfig, "Seed.xml"));
                // Two cost bills under DJ 4: CBZID 1 for 2026/11 and CBZID 2 for 2026/10.
                LSeed.Root.Add(XElement.Parse("<DJ DJID='4' DJLX='CBZ' BZJGID='3'/>"), XElement.Parse("<CB_CBZ CBZID='1' DJID='4' NF='2026' YF='11'/>"), XElement.Parse("<CB_CBZ CBZID='2' DJID='4' NF='2026' YF='10'/>"));
                // Each string finishes the attributes, so the first becomes <CB_CBZ_MX CBZMXID='1'
                // BillID='1' CBKMID='61' JE='1200' HSDXID='5'/>; bill 1 gets accounts 61 and 63,
                // bill 2 gets 62.
                foreach (string LRow in new[] { "1' BillID='1' CBKMID='61' JE='1200", "2' BillID='1' CBKMID='63' JE='800", "3' BillID='2' CBKMID='62' JE='99" })
                    LSeed.Root.Add(XElement.Parse("<CB_CBZ_MX CBZMXID='" + LRow + "' HSDXID='5'/>"));
                LSeed.Save(Path.Combine(LConfig, "Seed.xml"));
                // Disconnecting and deleting Data makes the restart begin with no data written
                // before the seed was edited.
                GEPSServiceAgent.Connect(null);
                Directory.Delete(Path.Combine(FRoot, "Data"), true);
                Restart();
            }
            return (GEPSSJCBHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SJHSTZ", new GEPSModuleContext(3));
        }

        [Fact]
        public void AdjustmentBillKeepsTheMonthsCostRowsAfterReopening()
        {
            GEPSSJCBHSTZFrame LFrame = OpenSJHSTZ();
            // New asks for the period (edtrSelectCycle of the settings): 2026/11, then whether to go on without the cost sheets.
            Braletor.GSP.WinForm.MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            EventHandler LIdle = (s, e) =>
            {
                // The period dialog is modal, so it is filled from Application.Idle once it is
                // open; setting DialogResult closes it.
                GEPSSelectCycleForm LForm = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                if (LForm != null) { LForm.Year = 2026; LForm.Month = 11; LForm.DialogResult = DialogResult.OK; }
            };
            Application.Idle += LIdle;
            try
            {
                // NewBill blocks until the dialog closes, so both hooks are removed only after it
                // returns.
                LFrame.NewBill();
            }
            finally
            {
                Application.Idle -= LIdle;
                Braletor.GSP.WinForm.MsgBox.Hook = null;
            }
            int LBillID = LFrame.CurrentBill.ID;
            // The bill takes the month chosen in the dialog.
            Assert.Equal(11, LFrame.CurrentBill.DataRecord.GetAsInteger("YF"));
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = OpenSJHSTZ();
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            // Only the 2026/11 bill's rows are expected, 61:1200 and 63:800; the 2026/10 row 62:99
            // is left out.
            IGSPRecordList LRows = LFrame.BizModel.TableByName("CB_HSTZ_MX", "").CreateRecordList("BillID = " + LBillID);
            Assert.Equal(new[] { "61:1200", "63:800" }, LRows.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE")).OrderBy(t => t, StringComparer.Ordinal));
            // After reopening, the mirror grid page of the adjustment screen is active.
            Assert.True(GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSHSTZBillMirrorGridDetailFrame>().Single().Actived);
        }
}
}
