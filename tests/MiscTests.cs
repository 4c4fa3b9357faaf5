/*
 * Runs xUnit checks on model constants, module handlers, project file versions, lent module rights
 * and three bill screens. The first class needs no server. It compares GEPSModelTypes fields,
 * found by reflection, with Schema.xml, Modules.xml and the expression engine, and it uses its own
 * module stub for the handler test. The other two classes each connect a LocalServer over a new
 * temporary data folder in their constructor, and disconnect and delete that folder in Dispose.
 * The screen tests enter data and save, then reconnect to the same folder and reopen the bill to
 * check what was read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GEPS.Business.Core;
using Braletor.GEPS.Business.Modules.GFMLSZ;
using Braletor.GEPS.Business.Modules.JD;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Business.Handlers;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using OpenMcdf;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Model constants, module handlers, project file versions.</summary>
    public class MiscTests
    {
        /// <summary>
        /// Builds a path under the Config folder beside the test assembly, so the checks read the
        /// config copied to the build output rather than the source tree.
        /// </summary>
        private static string ConfigFile(string AName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", AName);
        }

        /// <summary>
        /// Looks up a public static field of GEPSModelTypes, ignoring case, and returns its boxed
        /// value. It returns null when no field has that name, so callers can chain a fallback with
        /// ??.
        /// </summary>
        private static object ModelType(string AName)
        {
            FieldInfo LField = typeof(GEPSModelTypes).GetField(AName, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return LField == null ? null : LField.GetValue(null);
        }

        [Fact]
        public void ModelTypesAgreeWithSchemaModulesAndExpressions()
        {
            // Every Const of every Table in the schema must equal a model constant named
            // Table_Const, or else Prefix_Const, where Prefix is the table name up to its first
            // underscore.
            foreach (XElement LTable in XElement.Load(ConfigFile("Schema.xml")).Elements("Table"))
                foreach (XElement LConst in LTable.Elements("Const"))
                {
                    string LTableName = (string)LTable.Attribute("Name"), LName = (string)LConst.Attribute("Name");
                    // For example, table HZDW_LS with const LX_GYJG first tries HZDW_LS_LX_GYJG,
                    // then falls back to HZDW_LX_GYJG.
                    object LValue = ModelType(LTableName + "_" + LName) ?? ModelType(LTableName.Split('_')[0] + "_" + LName);
                    // Equals compares the boxed int with the field value, so a missing field
                    // (null) or a field of another type fails with Table.Const as the message.
                    Assert.True(Equals((int)LConst.Attribute("Value"), LValue), LTableName + "." + LName);
                }
            foreach (XElement LModule in XElement.Load(ConfigFile("Modules.xml")).Elements("Module"))
            {
                // The module code loses its leading "MODULE." to form the DJ_ field name, so a
                // code shorter than that prefix would throw here.
                string LCode = ((string)LModule.Attribute("Code")).Substring("MODULE.".Length), LBizType = (string)LModule.Attribute("BizTypeCode");
                // A module is only checked when it has a biz type code and a matching DJ_ constant
                // exists; other modules pass untested.
                if (!string.IsNullOrEmpty(LBizType) && ModelType("DJ_" + LCode) != null)
                    Assert.Equal(LBizType, ModelType("DJ_" + LCode));
            }
            // Each DJ_ constant must hold its own name minus the prefix, e.g. DJ_X must equal "X".
            foreach (FieldInfo LField in typeof(GEPSModelTypes).GetFields().Where(f => f.Name.StartsWith("DJ_")))
                Assert.Equal(LField.Name.Substring(3), LField.GetValue(null));
            // The expression engine must resolve these names to the same integers as the
            // constants, so expressions and code agree.
            Assert.Equal(GEPSModelTypes.Org_PROJECT, Convert.ToInt32(GSPExprEngine.Evaluate("Org.PROJECT", null)));
            Assert.Equal(GEPSModelTypes.HZDW_LX_GYJG, Convert.ToInt32(GSPExprEngine.Evaluate("HZDW_LS.LX_GYJG", null)));
        }

        [Fact]
        public void ProjectVersionComesFromTheVersionStorage()
        {
            // A unique temp name keeps parallel or repeated runs from sharing a file; the finally
            // block deletes it even when an assert fails.
            string LFile = Path.Combine(Path.GetTempPath(), "geps-misc-" + Guid.NewGuid().ToString("N") + ".mpp");
            try
            {
                // Writes a compound file whose only content is a storage named with leading spaces
                // and "114". The reader is expected to return "14" from it.
                using (RootStorage LRoot = RootStorage.Create(LFile))
                    LRoot.CreateStorage("   114");
                Assert.Equal("14", ProjectVersionReader.GetVersion(LFile));
                // Overwriting the same path with plain text shows that a file which is not a
                // compound file yields an empty string rather than an exception.
                File.WriteAllText(LFile, "not a project file");
                Assert.Equal("", ProjectVersionReader.GetVersion(LFile));
            }
            finally
            {
                File.Delete(LFile);
            }
        }

        [Fact]
        public void HandlersComeForMatchingModulesAndHandleGridsAddedLater()
        {
            TestModule LModule = new TestModule("MODULE.MISCTEST");
            // Create builds the registered bill handlers whose Match accepts this module;
            // TestBillHandler is expected to be the only one.
            var LHandlers = GEPSModuleHandlers.Create(LModule);
            TestBillHandler LHandler = Assert.IsType<TestBillHandler>(Assert.Single(LHandlers));
            // A module with another code must get no handlers at all.
            Assert.Empty(GEPSModuleHandlers.Create(new TestModule("MODULE.OTHER")));

            // The grid is added after the handlers exist, nested one panel deep, to show that
            // handlers still reach grids added later and below the module's top level.
            Panel LPage = new Panel();
            GEPSGrid LGrid = new GEPSGrid();
            LPage.Controls.Add(LGrid);
            LModule.Controls.Add(LPage);
            // Rebinding the grid is what is expected to pass its GridSetting to
            // DoHandleGridSetting.
            LGrid.ReBind(true, false);
            Assert.Same(LGrid.GridSetting, LHandler.Handled);

            // After Done the handler must no longer be called, so Handled is cleared and must
            // still be null after another rebind.
            GEPSModuleHandlers.Done(LHandlers);
            LHandler.Handled = null;
            LGrid.ReBind(true, false);
            Assert.Null(LHandler.Handled);
        }

        /// <summary>
        /// The attribute registers this class as a bill handler, which is how Create above can find
        /// it.
        /// </summary>
        [GEPSTypeRegister(GEPSType.BillHandler)]
        public class TestBillHandler : GEPSBillHandler
        {
            public TestBillHandler(IGEPSModule AModule) : base(AModule)
            {
            }

            /// <summary>
            /// Records the last grid setting passed in, so the test can check which grid was
            /// handled.
            /// </summary>
            public GEPSGridSetting Handled;

            public override bool Match(IGEPSModule AModule)
            {
                return AModule.ModuleCode == "MODULE.MISCTEST";
            }

            public override void DoHandleGridSetting(GEPSGridSetting AGridSetting)
            {
                Handled = AGridSetting;
            }
        }

        /// <summary>
        /// A bare module stub: only ModuleCode matters for matching. The other members return null,
        /// empty, zero or fixed results, and Component returns the control itself.
        /// </summary>
        private class TestModule : UserControl, IGEPSModule, IGEPSFrame
        {
            public TestModule(string AModuleCode)
            {
                ModuleCode = AModuleCode;
            }

            public string ModuleCode { get; private set; }
            public GEPSArguments Arguments { get { return null; } }
            public GSPModelProvider BizModel { get { return null; } }
            public string BizType { get { return ""; } }
            public int BizTypeID { get { return 0; } }
            public string ConfigPath { get { return ""; } }
            public string ModuleName { get { return ""; } }
            public int ModuleID { get { return 0; } }
            public IGEPSModuleContext ModuleContext { get { return null; } }
            public IGSPTable ModuleState { get { return null; } }
            public GEPSGrid Grid { get { return null; } }
            public Braletor.GSP.WinForm.Actions.IGEPSToolbar Toolbar { get { return null; } }
            public System.Collections.Generic.IList<Braletor.GEPS.ClientFramework.Templates.GEPSBillGridDetailFrame> ModuleDetails { get { return null; } }
            public bool HasDataChanged() { return false; }
            public void LogCommand() { }
            public bool Save(GEPSArguments AArguments = null) { return true; }
            public void Cancel() { }
            public GSPDatabase BizDB { get { return null; } }
            public object Component { get { return this; } }
            public bool CanClose() { return true; }
            public void Close() { }
        }
    }

    /// <summary>Rights lent on a deployed module go back as they were.</summary>
    [Collection("Server")]
    public class MiscRightsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own data folder, so server state does not carry over between
        /// tests.
        /// </summary>
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-misc-" + Guid.NewGuid().ToString("N"));

        public MiscRightsTests()
        {
            // Connects a local server over the shipped Config and the temp data folder, then signs
            // in, because the rights calls below read the current session.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
            FrameworkAuthorization.SignIn();
        }

        public void Dispose()
        {
            // Disconnects first so the server lets go of the data folder before it is deleted.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        [Fact]
        public void PatchedRightsAreRestoredOnce()
        {
            // The deploy record is the live record the patch changes in place; it starts with
            // BrowseMode 6, so its restore can be seen.
            IGSPRecord LDeploy = FrameworkAuthorization.GetCurrentSession()._GetModuleDeployRecord("MODULE.SGHT", 0);
            LDeploy.SetAsInteger("BrowseMode", 6);
            IGSPRecord LPatch = GEPSModuleRightsPatch.Instance.PatchRights("MODULE.SGHT", 0, PatchRightsMode.VisibleOnly);
            // Patching a second time must not overwrite the saved original, as the restore to 6
            // below shows.
            GEPSModuleRightsPatch.Instance.PatchRights("MODULE.SGHT", 0, PatchRightsMode.VisibleOnly);
            Assert.Equal(LDeploy.GetAsString("Name"), LPatch.GetAsString("Name"));
            Assert.False(LPatch.GetAsBoolean("Visible"));
            // While patched, the deploy record holds the browse-only mode and the returned patch
            // record is marked not visible.
            Assert.Equal(GEPSModuleRightsPatch.CBrowseOnly, LDeploy.GetAsInteger("BrowseMode"));
            GEPSModuleRightsPatch.Instance.RestoreRights("MODULE.SGHT", 0);
            Assert.Equal(6, LDeploy.GetAsInteger("BrowseMode"));
            // After one restore the saved state is gone: a later change to 7 survives a second
            // RestoreRights, so rights are restored only once.
            LDeploy.SetAsInteger("BrowseMode", 7);
            GEPSModuleRightsPatch.Instance.RestoreRights("MODULE.SGHT", 0);
            Assert.Equal(7, LDeploy.GetAsInteger("BrowseMode"));
            // Patching a module with no deploy record returns null rather than throwing.
            Assert.Null(GEPSModuleRightsPatch.Instance.PatchRights("MODULE.NONE", 0, PatchRightsMode.VisibleOnly));
        }
    }

    /// <summary>Screens brought in with the misc part, worked through their module: the schedule page (JD) with its Gantt.</summary>
    [Collection("Server")]
    public class MiscScreensTests : IDisposable
    {
        /// <summary>
        /// All data for this class lives under this folder, so Restart can reconnect to the same
        /// data and Dispose can remove it.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-miscscreens-" + Guid.NewGuid().ToString("N"));

        public MiscScreensTests()
        {
            // The shipped config: the schedule plan (MODULE.JDJH) is a bill (JD_JH) with its task tree (JD_RW) on the
            // schedule page, hosted by the plain bill screen; the form catalogue's styles and title rows (JG_DBGF_ZJML(_MX)).
            Restart();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// Reconnects a new local server to the same data folder and signs in again, so later reads
        /// come from what was saved, not from objects still in memory.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static GEPSBillFrame OpenSchedule(out GEPSJDDetailFrame ADetail)
        {
            // Opens the schedule module. The test needs exactly one detail frame, of the schedule
            // type, and activates it.
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JDJH", new GEPSModuleContext(3));
            ADetail = Assert.IsType<GEPSJDDetailFrame>(Assert.Single(LFrame.DetailFrames));
            ADetail.Active();
            // Pumps pending window messages so that work queued by activation, such as filling the
            // Gantt, has run before the test reads it.
            Application.DoEvents();
            return LFrame;
        }

        /// <summary>The action of AFrame whose command reads AText, updated and found enabled, as a user clicks it.</summary>
        private static void Click(Control AFrame, string AText)
        {
            // Single fails the test when no action, or more than one, shows this text. Update
            // refreshes Enabled before it is checked, as the UI would before a click.
            Braletor.GSP.WinForm.Actions.Action LAction = GSPComponent.OwnedBy(AFrame).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == AText);
            LAction.Update();
            Assert.True(LAction.Enabled, AText);
            LAction.Execute();
        }

        private static GSPDataSource DataSource(Control AFrame, string AName)
        {
            // Finds a data source owned by the frame by its component name; Single fails when none
            // or several have that name.
            return GSPComponent.OwnedBy(AFrame).OfType<GSPDataSource>().Single(d => d.Name == AName);
        }

        /// <summary>The task names the Gantt shows, in outline order.</summary>
        private static string[] GanttTasks(Control AFrame)
        {
            // Item text is trimmed, so any padding in the Gantt's item text does not affect the
            // comparison.
            GEPSNativeGantt LGantt = Assert.IsType<GEPSNativeGantt>(AllControls(AFrame).Single(c => c is GEPSNativeGantt));
            return LGantt.Items.Cast<ListViewItem>().Select(i => i.Text.Trim()).ToArray();
        }

        /// <summary>
        /// Yields every descendant control depth first, each parent before its children, so
        /// controls nested in panels are found too.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control AParent)
        {
            foreach (Control LChild in AParent.Controls)
            {
                yield return LChild;
                foreach (Control LGrand in AllControls(LChild))
                    yield return LGrand;
            }
        }

        [Fact]
        public void ScheduleTasksShowInTheGanttAndAreSavedAndReadBack()
        {
            GEPSJDDetailFrame LDetail;
            GEPSBillFrame LFrame = OpenSchedule(out LDetail);
            // The new bill's ID is kept so the same bill can be picked from the list after the
            // restart.
            int LBillID = LFrame.NewBill().ID;
            LDetail.acAdd.Update();
            Assert.True(LDetail.acAdd.Enabled);
            LDetail.acAdd.Execute();
            LDetail.dsBillDetail.CurrentRecord.SetAsString("MC", "基础施工");
            // The planned finish is stored as an OLE Automation date number, with no time of day,
            // i.e. midnight.
            LDetail.dsBillDetail.CurrentRecord.SetAsFloat("JHJS", new DateTime(2026, 3, 1).ToOADate());
            // The Gantt is expected to show the new task as soon as it is entered, before saving.
            Assert.Equal(new[] { "基础施工" }, GanttTasks(LDetail));
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = OpenSchedule(out LDetail);
            // Picks the saved bill from the list by ID; First throws if the bill did not survive
            // the restart.
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            Application.DoEvents();
            IGSPRecord LTask = LDetail.dsBillDetail.CurrentRecord;
            Assert.Equal("基础施工", LTask.GetAsString("MC"));
            // The date was entered at midnight and is read back at 17:00 on the same day, so
            // saving moves a finish date to the end of the working day.
            Assert.Equal(new DateTime(2026, 3, 1, 17, 0, 0), DateTime.FromOADate(LTask.GetAsFloat("JHJS")));
            Assert.Equal(new[] { "基础施工" }, GanttTasks(LDetail));
        }

        [Fact]
        public void AmortisationAdjustmentLinksAmountAndRatioAndKeepsItsLines()
        {
            // MODULE.CLTXD: the plain bill screen hosting the adjustment page; its amount and ratio follow each other.
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLTXD", new GEPSModuleContext(3));
            Braletor.GEPS.Business.Modules.CLTXD.GEPSCLTXDDetailFrame LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLTXD.GEPSCLTXDDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            IGSPRecord LLine = LPage.tblBillDetail.TableIntf.NewRecord();
            IGSPTable LBatches = LFrame.BizModel.TableByName("CB_CLTXD_PCMX", ""); // 待摊金额: its batches'
            // The batch points at the line by the line's ID, which is set once NewRecord returns,
            // so it can be filled and appended before the line itself.
            IGSPRecord LBatch = LBatches.NewRecord();
            LBatch.SetAsInteger("CBCLTXDMXID", LLine.ID);
            LBatch.SetAsFloat("DTJE", 1200);
            LBatches.Append(LBatch);
            LPage.tblBillDetail.TableIntf.Append(LLine);
            // With 1200 to amortise, a ratio of 25 gives an amount of 1200 × 25 / 100 = 300, and
            // an amount of 600 gives back a ratio of 50.
            LLine.SetAsFloat("TXBL", 25);
            Assert.Equal(300, LLine.GetAsFloat("TXJE"));
            LLine.SetAsFloat("TXJE", 600);
            Assert.Equal(50, LLine.GetAsFloat("TXBL"));
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLTXD", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLTXD.GEPSCLTXDDetailFrame>().Single();
            LPage.Active();
            // After the restart the bill must hold exactly one line, still with the amount of 600
            // entered last.
            Assert.Equal(600, Assert.Single(LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf)).GetAsFloat("TXJE"));
        }

        [Fact]
        public void FormCatalogueStyleGetsItsGridLayoutOnSave()
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DBGFML", new GEPSModuleContext(3));
            GEPSDBGFML_BDMLYSDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSDBGFML_BDMLYSDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            // Adds a style through its toolbar command, as a user would, and then names the new
            // current style record.
            Click(LPage, "新增样式");
            IGSPRecord LStyle = DataSource(LPage, "dsZJML").CurrentRecord;
            LStyle.SetAsString("MC", "施工日志");
            Click(LPage, "新增标题");
            DataSource(LPage, "dsZJMLMX").CurrentRecord.SetAsString("BTMC", "记录人");
            Assert.True(LFrame.Save(null));
            // On save the style's JMPZ is expected to contain the entered title name, i.e. a grid
            // layout built from its title rows.
            Assert.Contains("记录人", LStyle.GetAsString("JMPZ"));

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.DBGFML", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.dsBillList.RowNodes.Select(n => n.RecordIntf).First(r => r.ID == LBillID);
            LPage = LFrame.DetailFrames.OfType<GEPSDBGFML_BDMLYSDetailFrame>().Single();
            LPage.Active();
            // the standard's styles: its copy of the built-in style (seeded) and the one made here
            GSPDataSource LStyles = DataSource(LPage, "dsZJML");
            // Selects the style made above by name; Single fails if it is missing or appears more
            // than once after the reload.
            LStyles.CurrentRecord = LStyles.RowNodes.Select(n => n.RecordIntf).Single(r => r.GetAsString("MC") == "施工日志");
            // The style's title rows come back in this order, with the two standard titles ahead
            // of the one entered here.
            Assert.Equal(new[] { "文件编号", "文件名称", "记录人" }, DataSource(LPage, "dsZJMLMX").RowNodes.Select(n => n.RecordIntf.GetAsString("BTMC")));
        }
    }
}
