/*
 * Runs existing detail pages inside their bill screens against a local server whose files live in
 * a fresh temporary folder. Each test adds rows through the page's own actions, saves, then checks
 * what was kept and computed. Restart drops every frame listed in FOpened and connects a new
 * LocalServer over the same Config and Data folders, so reopened screens only see what the save
 * wrote. Open and Page are the usual way in: Open tracks the frame for disposal, and Page picks
 * the one detail page of a type and activates it. Static hooks and the server connection are reset
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>src's own detail pages of existing screens, shown by the screens' page lists: each takes rows through its
    /// own actions, keeps them over a restart, and what src computes on it is seen.</summary>
    [Collection("Server")]
    public class ScreenPagesTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance gives each test its own folder, since xUnit builds a new
        /// instance for every test. Format "N" is 32 hex digits with no dashes.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-pages-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Frames opened through Open or added by hand. CloseAll disposes them before each
        /// reconnect and in Dispose.
        /// </summary>
        private readonly List<Control> FOpened = new List<Control>();

        /// <summary>
        /// The Collection attribute keeps these tests from running in parallel with other "Server"
        /// tests. The connection, MsgBox.Hook and ExcelOpUtils.FileHook are static and set per
        /// test.
        /// </summary>
        public ScreenPagesTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            // Connects only after the copy is complete, so the server starts from the full
            // configuration.
            Restart();
        }

        public void Dispose()
        {
            // Frames are disposed while the server they came from is still connected.
            CloseAll();
            // Disconnects and clears both hooks, so a later test starts with no server and with
            // dialogs and file choices behaving normally.
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            ExcelOpUtils.FileHook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void CloseAll()
        {
            foreach (Control LFrame in FOpened)
                LFrame.Dispose();
            FOpened.Clear();
        }

        /// <summary>
        /// Each call gives a fresh server and sign-in over the same folders. A value that survives
        /// it was really written to the Data folder, not just kept in a frame.
        /// </summary>
        private void Restart()
        {
            // Frames from the previous connection are disposed first, so none stays bound to the
            // old server.
            CloseAll();
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private GEPSBillFrame Open(string AModuleCode)
        {
            // Organisation 3 is the context every test here opens modules with. The cast throws if
            // the module's frame is not a bill frame.
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
            FOpened.Add(LFrame);
            return LFrame;
        }

        /// <summary>
        /// Single throws unless the frame has exactly one page of type T. Active is called before
        /// returning, so the page's data and actions are ready for the caller.
        /// </summary>
        private static T Page<T>(GEPSBillFrame AFrame) where T : GEPSDetailFrame
        {
            T LPage = AFrame.DetailFrames.OfType<T>().Single();
            LPage.Active();
            return LPage;
        }

        [Fact]
        public void LeadProgressEntriesGiveTheLeadItsStatus()
        {
            // MODULE.XMXXGZ's 跟踪进展 (src finds it by that caption): two entries added with the page's 增加; the lead takes
            // the status of the newest (by PXZD, the date with the time of entry), also after a restart.
            GEPSBillFrame LFrame = Open("MODULE.XMXXGZ");
            var LPage = Page<Braletor.TALRELIN.Business.Modules.XMXXGZ.GEPSXMXXGZDetailFrame>(LFrame);
            Assert.Same(LPage, LFrame.DetailFrameOfPage("跟踪进展"));
            // The new bill's ID is kept so that the same bill can be found again after the
            // restart.
            int LBillID = LFrame.NewBill().ID;
            foreach (var LEntry in new[] { new { JZQK = 869, Day = 1 }, new { JZQK = 870, Day = 5 } })
            {
                LPage.acAdd.Execute();
                // Day 1, then day 5, each written as an OLE Automation date.
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("GZSJ", new DateTime(2026, 3, LEntry.Day).ToOADate());
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("JZQKID", LEntry.JZQK);
            }
            // Right after the second entry, before any save, the bill already carries 870, the
            // JZQKID of the entry with the later date.
            Assert.Equal(870, LFrame.CurrentBill.DataRecord.GetAsInteger("JZQKID"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.XMXXGZ");
            LPage = Page<Braletor.TALRELIN.Business.Modules.XMXXGZ.GEPSXMXXGZDetailFrame>(LFrame);
            // Selecting the bill in the list is what loads its entries into the page after the
            // reopen.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
            // The entries are ordered by PXZD and named through their ~JZQKID master's MC. This
            // checks that both entries were kept, in entry order.
            Assert.Equal("信息跟踪,合同实施", string.Join(",", LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf)
                .OrderBy(r => r.GetAsFloat("PXZD")).Select(r => r.GetMasterRecord("~JZQKID").GetAsString("MC"))));
            Assert.Equal(870, LFrame.CurrentBill.DataRecord.GetAsInteger("JZQKID"));
        }

        [Fact]
        public void OtherIncomeFeeItemsImportTheirCostSubjectsByName()
        {
            // MODULE.QTSRJZD's 费用项明细 (GEPSBillFYDetailFrame): two fee rows exported by the page's 导出Excel come back through its
            // 导入Excel into a new bill, the cost subject looked up by its name (成本科目: 材料费, 人工费).
            string LFile = Path.Combine(FRoot, "费用.xls");
            // The hook ignores whether the call is an import or an export and returns the same
            // path both times. The export writes the file that the import then reads.
            ExcelOpUtils.FileHook = AImport => LFile;
            GEPSBillFrame LFrame = Open("MODULE.QTSRJZD");
            var LPage = Page<Braletor.GEPS.Business.Modules.Common.GEPSBillFYDetailFrame>(LFrame);
            LFrame.NewBill();
            foreach (var LRow in new[] { new { MC = "废料收入", JE = 1200.0, KM = 61 }, new { MC = "租赁收入", JE = 800.0, KM = 62 } })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LRow.MC);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("JE", LRow.JE);
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CBKMID", LRow.KM);
            }
            // Exports the two rows of the first bill, which stays unsaved.
            LPage.acExportExcel.Execute();
            // The second bill is the one saved and checked. Its rows come only from the import.
            int LBillID = LFrame.NewBill().ID;
            // Update runs before Execute so that the action is evaluated against the new, empty
            // bill.
            LPage.acImportExcel.Update();
            LPage.acImportExcel.Execute();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.QTSRJZD");
            // Each fee row becomes "MC JE CBKMID", and the rows are sorted. A JE of 1200.0 prints
            // as "1200", so the subject IDs 61 and 62 must come back from the names in the sheet.
            Assert.Equal(new[] { "废料收入 1200 61", "租赁收入 800 62" }, LFrame.BizModel.TableByName("SR_QTSRJZD_FYMX").CreateRecordList("BillID = " + LBillID)
                .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + r.GetAsFloat("JE") + " " + r.GetAsInteger("CBKMID")).OrderBy(t => t));
        }

        /// <summary>Answers the next file dialogs with AFiles, one each, as the user picking a file and pressing Open.</summary>
        private static EventHandler AnswerFileDialogs(Queue<string> AFiles)
        {
            // Runs whenever the message loop goes idle, which includes while a modal dialog is up
            // during acAdd.Execute. Each matching dialog takes the next file from the queue.
            EventHandler LIdle = (s, e) =>
            {
                // The modal forms are copied to a list first, so the loop does not enumerate
                // OpenForms itself while setting DialogResult closes a form.
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Reads the private "owner" field to reach the file dialog behind the form. If
                    // the field is absent the result is null, and the form is left alone.
                    object LDialog = LForm.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(LForm);
                    // Once the queue is empty, later dialogs are not answered.
                    if (LDialog is OpenFileDialog && AFiles.Count > 0)
                    {   // Mono's file dialog: the name chosen, and its form closed as by its open button
                        ((OpenFileDialog)LDialog).FileName = AFiles.Dequeue();
                        typeof(FileDialog).GetField("disable_form_closed_event", System.Reflection.BindingFlags.Instance
                            | System.Reflection.BindingFlags.NonPublic).SetValue(LDialog, true);
                        LForm.DialogResult = DialogResult.OK;
                    }
                }
            };
            // The handler is returned so the caller can remove it. Left attached, it would answer
            // file dialogs in later tests.
            Application.Idle += LIdle;
            return LIdle;
        }

        [Fact]
        public void EvaluationQualificationFilesGoWithTheUnitIntoTheDirectory()
        {
            // MODULE.GYSCPWithGCXX's 资质文件 (GEPSGYSCP_QYZZDetailFrame): two files added with 增加资质文件 (named after the file), kept
            // over a restart; once the evaluation (rated pass) is in force, 加入名录 copies them with their files to the new unit's
            // qualifications (HZDW_ZZ).
            Queue<string> LFiles = new Queue<string>();
            foreach (string LName in new[] { "营业执照.pdf", "资质证书.pdf" })
            {
                LFiles.Enqueue(Path.Combine(FRoot, LName));
                // Each file holds its own name, so the file copied later can be told apart by its
                // content.
                File.WriteAllText(LFiles.Last(), LName);
            }
            string LMessage = null;
            // Records the text of the last message box and answers Yes to every one of them. The
            // success message of 加入名录 is read from LMessage below.
            MsgBox.Hook = (c, t, b, i) => { LMessage = t; return DialogResult.Yes; };
            GEPSBillFrame LFrame = Open("MODULE.GYSCPWithGCXX");
            var LPage = Page<Braletor.GEPS.Business.Modules.SupplierProduct.GEPSGYSCP_QYZZDetailFrame>(LFrame);
            IGSPRecord LBill = LFrame.NewBill();
            // The unit is the bill's ~HZDWCPID master record. BM G201 is how the copied
            // qualifications are found in the directory afterwards.
            IGSPRecord LUnit = LBill.GetMasterRecord("~HZDWCPID");
            LUnit.SetAsString("BM", "G201");
            LUnit.SetAsString("MC", "戊建筑公司");
            LUnit.SetAsInteger("PJZT", GEPSModelTypes.HZDW_PDZT_HG);
            EventHandler LIdle = AnswerFileDialogs(LFiles);
            try
            {
                LPage.acAdd.Execute();
                LPage.acAdd.Execute();
            }
            finally
            {
                // Removed in finally, so the handler does not outlive the two adds even if one of
                // them throws.
                Application.Idle -= LIdle;
            }
            // Each row is named after its file without the extension.
            Assert.Equal(new[] { "营业执照", "资质证书" }, LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf.GetAsString("MC")).OrderBy(m => m));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.GYSCPWithGCXX");
            LPage = Page<Braletor.GEPS.Business.Modules.SupplierProduct.GEPSGYSCP_QYZZDetailFrame>(LFrame);
            Assert.Equal(2, LPage.dsBillDetail.RowNodes.Count());
            // Moves the saved bill on in its flow. Only after this is acJRML expected to be
            // enabled.
            LFrame.acFlowNext.Update();
            LFrame.acFlowNext.Execute();
            // Found by Name among the components the frame owns. Single throws unless exactly one
            // action has that name.
            Braletor.GSP.WinForm.Actions.GSPAction LJRML = GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.GSPAction>().Single(a => a.Name == "acJRML");
            LJRML.Update();
            Assert.True(LJRML.Enabled);
            LJRML.Execute();
            Assert.Contains("加入名录成功", LMessage);
            Restart();
            // The directory screen is a GEPSFrame, not a bill frame, so it is opened directly and
            // added to FOpened by hand.
            GEPSFrame LDirectory = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.HZDWWithXYHZF", new GEPSModuleContext(3));
            FOpened.Add(LDirectory);
            IGSPRecord[] LCopies = LDirectory.smModule.TableByName("HZDW_ZZ").CreateRecordList("~HZDWID.BM = 'G201'").Cast<IGSPRecord>().OrderBy(r => r.GetAsString("MC")).ToArray();
            Assert.Equal(new[] { "营业执照", "资质证书" }, LCopies.Select(r => r.GetAsString("MC")));
            // Sorted by MC, LCopies[0] is 营业执照. Its file, loaded through ~FileID, must still
            // contain the text "营业执照.pdf" written above.
            Assert.Equal("营业执照.pdf", File.ReadAllText(new GEPSFileService(LDirectory.smModule).LoadFile(LCopies[0].GetMasterRecord("~FileID"))));
        }

        [Fact]
        public void StandardVolumeSuggestionsAddedMovedAndImported()
        {
            // MODULE.DBGFML's 竣工组卷立卷建议 (GEPSDBGFML_JGZJLJJYDetailFrame on JG_DBGF_ZJMB, the rows a completion archive's 参考规范立卷
            // 建议 offers): two volumes added with 新增案卷, the second moved up with 上移, a third from a sheet through the page's 导入Excel;
            // kept in that order over a restart.
            string LFile = Path.Combine(FRoot, "立卷建议.xls");
            // The sheet has header 案卷题名 in row 0 and a single data row, 竣工图, in row 1.
            C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
            LBook.Sheets[0][0, 0].Value = "案卷题名";
            LBook.Sheets[0][1, 0].Value = "竣工图";
            LBook.Save(LFile);
            ExcelOpUtils.FileHook = AImport => LFile;
            GEPSBillFrame LFrame = Open("MODULE.DBGFML");
            var LPage = Page<Braletor.GEPS.Business.Modules.DBGFML.GEPSDBGFML_JGZJLJJYDetailFrame>(LFrame);
            int LBillID = LFrame.NewBill().ID;
            foreach (string LTitle in new[] { "施工文件", "监理文件" })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LTitle);
            }
            // Found by its caption among the actions the page owns. It moves the current row,
            // which is 监理文件 because that was added last.
            Braletor.GSP.WinForm.Actions.Action LUp = GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "上移");
            LUp.Update();
            LUp.Execute();
            LPage.acImportExcel.Update();
            // The imported row, 竣工图, comes after the two rows added by hand.
            LPage.acImportExcel.Execute();
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.DBGFML");
            // Ordered by _SeqNo, the saved order must be 监理文件, 施工文件, 竣工图: the move, then the
            // import.
            Assert.Equal(new[] { "监理文件", "施工文件", "竣工图" }, LFrame.BizModel.TableByName("JG_DBGF_ZJMB").CreateRecordList("BillID = " + LBillID)
                .Cast<IGSPRecord>().OrderBy(r => r.GetAsInteger("_SeqNo")).Select(r => r.GetAsString("MC")));
        }

        [Fact]
        public void NoticeLinesAreKeptByAccountingObject()
        {
            // The settlement adjustment notices' page by accounting object (GEPSJSTZDWithHSDXDetailFrame, here MODULE.LWFBJSTZD): the
            // objects listed on its left (the row for lines without one only while there are such lines); two lines added under
            // object 5 take it (HSDXID) and are kept.
            GEPSBillFrame LFrame = Open("MODULE.LWFBJSTZD");
            var LPage = Page<Braletor.GEPS.Business.Modules.JSTZD.GEPSJSTZDWithHSDXDetailFrame>(LFrame);
            // dsHSDX is the list of objects on the left of the page, found by its component name.
            GSPDBDataSource LObjects = GSPComponent.OwnedBy(LPage).OfType<GSPDBDataSource>().Single(d => d.Name == "dsHSDX");
            int LBillID = LFrame.NewBill().ID;
            // Rebuilt after NewBill so that the list reflects the new bill.
            LObjects.Rebuild();
            // The new bill has no lines without an object, so the list holds only 材料费.
            Assert.Equal(new[] { "材料费" }, LObjects.RowNodes.Select(n => n.RecordIntf.GetAsString("MC")));
            // Choosing the object first is what makes the lines added below take it as their
            // HSDXID.
            LObjects.CurrentRecord = LObjects.RowNodes.First().RecordIntf;
            foreach (var LLine in new[] { new { KM = 61, TZJE = 1500.0 }, new { KM = 62, TZJE = -300.0 } })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("CBKMID", LLine.KM);
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("TZJE", LLine.TZJE);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.LWFBJSTZD");
            LPage = Page<Braletor.GEPS.Business.Modules.JSTZD.GEPSJSTZDWithHSDXDetailFrame>(LFrame);
            LObjects = GSPComponent.OwnedBy(LPage).OfType<GSPDBDataSource>().Single(d => d.Name == "dsHSDX");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
            // After the reopen, the bill and then its object are chosen again. The detail is
            // rebuilt so that it shows this object's lines.
            LObjects.CurrentRecord = LObjects.RowNodes.First().RecordIntf;
            LPage.dsBillDetail.Rebuild();
            // Each line is written as "HSDXID CBKMID TZJE". Both lines must carry object 5, and
            // -300.0 prints as "-300".
            Assert.Equal(new[] { "5 61 1500", "5 62 -300" }, LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf)
                .Select(r => r.GetAsInteger("HSDXID") + " " + r.GetAsInteger("CBKMID") + " " + r.GetAsFloat("TZJE")).OrderBy(t => t));
        }

        [Fact]
        public void IssueBatchesFollowTheBillsPricing()
        {
            // A receipt of material 21 in two rows (10 at 100, then 20 at 110); an issue bill (MODULE.CLCKD) of 25 priced first in,
            // first out (JJFS 2): its 批次明细 (GEPSCLCKPCMXDetailFrame) shows the line with the batches the save posted, 10 from the
            // first row and 15 from the second, at their prices, also after a restart.
            GEPSBillFrame LReceipt = Open("MODULE.CLRK");
            // The receipt's row page is the grid page whose BillDetail table is CL_RKD_MX.
            GEPSBillGridDetailFrame LRows = GEPSDetailFrame.FramesOf(LReceipt).OfType<GEPSBillGridDetailFrame>().First(p => p.BillDetail.TableName == "CL_RKD_MX");
            LReceipt.NewBill();
            foreach (double[] LRow in new[] { new[] { 10.0, 100 }, new[] { 20.0, 110 } })
            {
                LRows.acAdd.Execute();
                LRows.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
                LRows.dsBillDetail.CurrentRecord.SetAsFloat("SL", LRow[0]);
                LRows.dsBillDetail.CurrentRecord.SetAsFloat("DJ", LRow[1]);
            }
            LReceipt.LogCommand();
            // Saving the receipt is what makes its two rows available as batches for the issue
            // bill.
            Assert.True(LReceipt.Save(null));
            GEPSBillFrame LFrame = Open("MODULE.CLCKD");
            var LLines = Page<Braletor.GEPS.Business.Modules.GEPSCLCKDDetailFrame>(LFrame);
            IGSPRecord LBill = LFrame.NewBill();
            // A new issue bill starts with JJFS 1, so JJFS 2 has to be set explicitly.
            Assert.Equal(1, LBill.GetAsInteger("JJFS"));
            LBill.SetAsInteger("JJFS", 2);
            LLines.acAdd.Execute();
            LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", 21);
            LLines.dsBillDetail.CurrentRecord.SetAsFloat("CKSL", 25);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // Lists the batch page's tree in order. A CL_CKD_MX line shows its CKSL, and each
            // batch under it shows SL@DJ.
            Func<GEPSBillFrame, string> LTree = AFrame =>
            {
                var LPage = Page<Braletor.GEPS.Business.Modules.GEPSCLCKPCMXDetailFrame>(AFrame);
                return string.Join(",", LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf.Table.Name == "CL_CKD_MX" ? n.RecordIntf.GetAsFloat("CKSL").ToString()
                    : n.RecordIntf.GetAsFloat("SL") + "@" + n.RecordIntf.GetAsFloat("DJ")));
            };
            // With 25 to issue, first in, first out takes all 10 of the first row at 100, then 15
            // of the 20 in the second row at 110, giving "25,10@100,15@110".
            Assert.Equal("25,10@100,15@110", LTree(LFrame));
            Restart();
            LFrame = Open("MODULE.CLCKD");
            // The issue bill is selected again by its ID before its batch tree is read.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBill.ID);
            Assert.Equal("25,10@100,15@110", LTree(LFrame));
        }
    }
}
