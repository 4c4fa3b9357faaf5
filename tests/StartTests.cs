/*
 * Tests the main window against a LocalServer that the constructor connects to the static
 * GEPSServiceAgent over a new temporary folder. The tests open modules by code from the module
 * list, bring back a module that is already open, report an unknown code through MsgBox, name each
 * tab after its module, and open modules in the signed-in user's organisation. Dispose disconnects
 * the agent and deletes the folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.AQMBSD;
using Braletor.GEPS.Business.Modules.AQTR;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The start: the main window lists the module list and opens a module by its frame's registration key.</summary>
    [Collection("Server")]
    public class StartTests : IDisposable
    {
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-start-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
        }

        public void Dispose()
        {
            // Signs in again as the default user, so a session left by an "xm" sign-in does not
            // carry into the next test.
            FrameworkAuthorization.SignIn();
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        [Fact]
        public void MainWindowOpensAModuleFromTheModuleList()
        {
            using (GEPSMainForm LForm = new GEPSMainForm(FrameworkAuthorization.SignIn()))
            {
                LForm.Show();
                Control LFrame = LForm.OpenModule("MODULE.AQMBSD");
                // Runs pending window messages so the frame is activated before it is checked.
                Application.DoEvents();
                Assert.IsType<GEPSAQMBSDFrame>(LFrame);
                Assert.True(((GEPSAQMBSDFrame)LFrame).Actived);
                // The code is matched without regard to case and the open module is returned
                // instead of opened again, so only one tab remains.
                Assert.Same(LFrame, LForm.OpenModule("module.aqmbsd"));
                Assert.Equal(1, LForm.Workspace.TabPages.Count);
                string LError = null;
                // The hook records the message box's text and answers OK, so no modal dialog is
                // shown.
                MsgBox.Hook = (ACaption, AText, AButtons, AIcon) => { LError = AText; return DialogResult.OK; };
                try
                {
                    Assert.Null(LForm.OpenModule("MODULE.NOSUCHMODULE"));
                }
                finally
                {
                    // Cleared in finally so later tests get real message boxes.
                    MsgBox.Hook = null;
                }
                Assert.NotNull(LError);
            }
        }

        /// <summary>The machine accrual bill's tab is named for machines, not by the material accrual's name.</summary>
        [Fact]
        public void MainWindowNamesTheMachineAccrualApartFromTheMaterialOne()
        {
            using (GEPSMainForm LForm = new GEPSMainForm(FrameworkAuthorization.SignIn("xm")))
            {
                LForm.Show();
                LForm.OpenModule("MODULE.JXZLYTD");
                LForm.OpenModule("MODULE.ZLZZCLYTD");
                // Tabs appear in opening order, and each shows its own module's name.
                Assert.Equal(new[] { "机械设备租赁预提单", "自有周转材料预提单" }, new[] { LForm.Workspace.TabPages[0].Text, LForm.Workspace.TabPages[1].Text });
            }
        }

        /// <summary>Signed in as another user (`-user CODE`), the main window opens modules in that user's organisation:
        /// the project's safety input bill keeps 保存 (GEPSAQTRFrame.InitModule hides it above project level).</summary>
        [Fact]
        public void MainWindowOpensModulesInTheUsersOrganisation()
        {
            using (GEPSMainForm LForm = new GEPSMainForm(FrameworkAuthorization.SignIn("xm")))
            {
                LForm.Show();
                GEPSAQTRFrame LFrame = (GEPSAQTRFrame)LForm.OpenModule("MODULE.AQTR");
                // The "xm" user belongs to org 3, a project, where the 保存 action stays visible.
                Assert.Equal(3, LFrame.ModuleContext.OrgID);
                Assert.True(LFrame.ModuleContext.EntProject);
                Assert.True(LFrame.acSave.Visible);
            }
        }
    }
}
