/*
 * Runs the platform's data sources, tables and actions through real module screens, against a
 * LocalServer that reads a private copy of the Config folder and keeps its data in a fresh Data
 * folder. The constructor copies the configuration and connects. Restart builds a new LocalServer
 * on the same folders and signs in again, so what a test asserts after it comes from what the
 * earlier session persisted. File dialogs and sub-forms that a screen opens modally are answered
 * by Application.Idle handlers, which the modal loop raises while the call that opened them is
 * still blocked. Dispose disconnects and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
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
    /// <summary>What the platform's data sources, tables and actions show of the data: page tables, rows of no master,
    /// value lists with a condition, commands src hides; each through the src screen that uses it, read back after a restart.</summary>
    [Collection("Server")]
    public class PlatformDataTests : IDisposable
    {
        /// <summary>
        /// The Guid suffix gives each test its own folder, because xUnit creates a new instance of
        /// the class for every test. The "Server" collection stops these tests from running in
        /// parallel, since GEPSServiceAgent.Connect sets state shared by the whole process.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-data-" + Guid.NewGuid().ToString("N"));

        public PlatformDataTests()
        {
            string LFrom = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            // Copies every file below BaseDirectory\Config and keeps its relative path; the +1
            // drops the separator after the source folder. For example,
            // BaseDirectory\Config\a\b.xml becomes FRoot\Config\a\b.xml.
            foreach (string LFile in Directory.GetFiles(LFrom, "*", SearchOption.AllDirectories))
            {
                string LTo = Path.Combine(FRoot, "Config", LFile.Substring(LFrom.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTo));
                File.Copy(LFile, LTo);
            }
            // The first connection, on the copied configuration and a Data folder that holds
            // nothing yet.
            Restart();
        }

        public void Dispose()
        {
            // Disconnects the agent before the folder holding the server's files is removed.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            // Replaces any earlier connection, so the screens opened afterwards see only what the
            // previous server wrote to the Data folder.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode) where T : class
        {
            // Opens the module with no owner and a GEPSModuleContext(3). The cast throws
            // InvalidCastException when the frame the module opens is not a T.
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        /// <summary>Runs AAction, answering its file dialog with the file AName (written in the test's folder).</summary>
        private void WithFile(string AName, System.Action AAction)
        {
            string LFile = Path.Combine(FRoot, AName);
            // The file's content is just its own name; only its path reaches the dialog.
            File.WriteAllText(LFile, AName);
            // On each idle while the dialog is up, the handler scans every modal form. It takes
            // the first field of any visibility that holds a FileDialog, puts the full path into
            // the dialog's non-public fileNameComboBox, and clicks its openSaveButton, which
            // closes the dialog so that AAction can go on. Modal forms without such a field are
            // skipped.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FileDialog LDialog = LForm.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Select(f => f.GetValue(LForm)).OfType<FileDialog>().FirstOrDefault();
                    if (LDialog == null)
                        continue;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LDialog)).Text = LFile;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LDialog)).PerformClick();
                }
            };
            Application.Idle += LIdle;
            try
            {
                AAction();
            }
            finally
            {
                // Removed in finally, so a failing action does not leave the handler answering the
                // dialogs of later tests.
                Application.Idle -= LIdle;
            }
        }

        /// <summary>DBGFML 资料分类: forms added from disk on two new standards (no categories) each show on their own
        /// standard's page only, also after a restart.</summary>
        [Fact]
        public void FormsOfNoCategoryShowOnTheirOwnStandardOnly()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.DBGFML");
            // The attachments page is found among all the frame's detail frames by its table name,
            // JG_DBGF_FLZL.
            GEPSDJFJDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSDJFJDetailFrame>().First(p => p.tblBillDetail.TableName == "JG_DBGF_FLZL");
            // LFirst is kept so that this bill can be found by its ID after the restart.
            IGSPRecord LFirst = LFrame.NewBill();
            // Two files go on the first bill and one on the second.
            foreach (string LName in new[] { "StartReport.txt", "HiddenWorks.txt" })
                WithFile(LName, () => LPage.acAddFromDisk.Execute());
            Assert.True(LFrame.Save(null));
            LFrame.NewBill();
            // A new bill starts with an empty page, so none of the first bill's rows carry over.
            Assert.Empty(LPage.dsBillDetail.RowNodes);
            WithFile("Second.txt", () => LPage.acAddFromDisk.Execute());
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.DBGFML");
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSDJFJDetailFrame>().First(p => p.tblBillDetail.TableName == "JG_DBGF_FLZL");
            // Selecting the first bill in the list loads its page rows. The expected MC values are
            // the file names without extension, in the order they were added, and Second does not
            // appear.
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.FindByID(LFirst.ID);
            Assert.Equal(new[] { "StartReport", "HiddenWorks" }, LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf.GetAsString("MC")));
            LFrame.Dispose();
        }

        /// <summary>CZJXJSD 租赁汇总明细 (GEPSCZJXJSD_ZLHZMXFrame.LoadTempData fills its temporary table): the page's grid
        /// shows the summed row of two lines, after a restart.</summary>
        [Fact]
        public void PageTemporaryTableShowsItsRows()
        {
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                LFrame.NewBill();
                GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrameOfPage("租赁明细");
                LPage.Active();
                // Two lines, JE 100 and 250. After the restart the summary page holds one row with
                // ZLF 350, which is 100 + 250.
                foreach (double LJE in new[] { 100.0, 250.0 })
                {
                    LPage.acAdd.Execute();
                    // acAdd appends, so the new line is the view's last record.
                    LPage.vwBillDetail[LPage.vwBillDetail.RecordCount - 1].SetAsFloat("JE", LJE);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            Restart();
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CZJXJSD"))
            {
                // The tab is selected first, as the main window would do, so the page has been
                // shown before its data source is read.
                LFrame.pcBillDetail.SelectedTabPage = LFrame.pcBillDetail.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().First(p => p.Text == "租赁汇总明细");
                object LPage = LFrame.DetailFrameOfPage("租赁汇总明细");
                // dsZLHZMX is non-public, so it is read by reflection on the page's runtime type.
                GSPDataSource LSource = (GSPDataSource)LPage.GetType().GetField("dsZLHZMX", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LPage);
                Assert.Equal(new[] { 350.0 }, LSource.RowNodes.Select(n => n.RecordIntf.GetAsFloat("ZLF")));
            }
        }
        /// <summary>HZDW 评定信息 查看历史评价信息 (GEPSHZDWLSXXSubForm): the history is asked for the organisations ticked in
        /// its tree (`@dsPJJG.PJJG.OrgID[Selected]`), and 查询 runs.</summary>
        [Fact]
        public void ValueListWithAConditionTakesTheTickedRows()
        {
            // Stays null until the handler has acted once; the check on it stops the handler from
            // acting again on later idles.
            object LJGIDs = null;
            EventHandler LIdle = (s, e) =>
            {
                // Until the sub-form is open, the handler does nothing.
                Form LForm = Application.OpenForms.OfType<Braletor.GEPS.Business.Editors.GEPSHZDWLSXXSubForm>().FirstOrDefault();
                if (LForm == null || LJGIDs != null)
                    return;
                // Reads a non-public instance field of the sub-form by its name.
                Func<string, object> LField = n => LForm.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LForm);
                GSPDataSource LTree = (GSPDataSource)LField("dsPJJG");
                // Ticks the dsPJJG rows with OrgID 2 and 3. The JGIDs parameter, evaluated against
                // the form after acFilter runs, must then be exactly { "2", "3" }.
                foreach (int LOrg in new[] { 2, 3 })
                    LTree.RowNodes.First(n => n.RecordIntf.GetAsInteger("OrgID") == LOrg).RecordIntf.SetAsBoolean("Selected", true);
                ((Braletor.GSP.WinForm.Actions.Action)LField("acFilter")).Execute();
                LJGIDs = ((GSPModelProvider)LField("smData")).Parameters.Find("JGIDs").Evaluate(LForm);
                // Closing the form ends its modal loop, so Execute below returns and the assertion
                // can run.
                LForm.Close();
            };
            Application.Idle += LIdle;
            try
            {
                // Execute shows the sub-form modally and returns only after the idle handler
                // closes it.
                using (GEPSFrame LFrame = Open<GEPSFrame>("MODULE.HZDW"))
                    Braletor.GEPS.Business.Editors.GEPSHZDWLSXXSubForm.Execute(LFrame, 60);
            }
            finally
            {
                Application.Idle -= LIdle;
            }
            Assert.Equal(new[] { "2", "3" }, (string[])LJGIDs);
        }
        /// <summary>JSTZD hides the generic 新增 (GEPSJSTZDFrame: c1commandNew.Visible = false, its own 新增 asks for the
        /// settlement): it stays hidden while the actions are shown again.</summary>
        [Fact]
        public void CommandHiddenBySrcStaysHidden()
        {
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JSTZD"))
            {
                // UpdateActions re-evaluates the actions. acNew must still be visible while the
                // generic c1commandNew stays hidden.
                LFrame.alModule.UpdateActions();
                Assert.True(LFrame.acNew.Visible);
                Assert.False(LFrame.c1commandNew.Visible);
            }
        }
    }
}
