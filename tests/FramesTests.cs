/*
 * Tests the module-frame life cycle against a local server built fresh for each test. The
 * constructor creates a temporary data directory, adds a module row whose frame key is the one
 * registered on FramesTestFrame, connects the service agent and signs in, and Dispose undoes these
 * steps. Each test opens a module by its code and drives it through its commands: set-up order,
 * save and reopen, cancel, undo and redo, and actions that follow the module state. The grid tests
 * open dictionary modules, insert rows, save, reopen, and find rows again by name.
 */
using System;
using System.IO;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Xunit;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.Tests
{
    /// <summary>A module frame over table XM, registered for the frame tests.</summary>
    [GEPSTypeRegister("TGEPSFramesTestFrame", "测试模块", GEPSType.ModuleFrame)]
    public class FramesTestFrame : GEPSModuleFrame
    {
        public GSPTable tblXM;
        public GEPSDataSource dsXM;
        public GSPAction acEdit;

        public FramesTestFrame()
        {
            // The table uses the frame's module database, so the module's load and save cover it.
            tblXM = new GSPTable { Name = "tblXM", Owner = this, Database = dbModule, TableName = "XM" };
            dsXM = new GEPSDataSource { Name = "dsXM", Owner = this };
            // dsXM gets its rows through tblXM.
            dsXM.ViewProviders.Add(new GSPViewProviderItem { ViewProvider = tblXM });
            // The expression ties acEdit's Enabled to the module state CanModify.
            // ActionEnableFollowsCanModify checks it both ways.
            acEdit = new GSPAction { Name = "acEdit", Owner = this, EnableExpr = "@dsModule.CanModify" };
            // Adding the action to alModule lets its enable expression be evaluated with the
            // module's other actions.
            alModule.Actions.Add(acEdit);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The data source is activated after the base load, so XM's row can be read as soon as
            // Open returns.
            dsXM.Active();
        }

        /// <summary>
        /// Each override calls its base first and then appends its name, so this text records the
        /// call order. OnInit appends no trailing space, so the full text is "OnInitialize
        /// OnLoadConfig OnInit".
        /// </summary>
        public string Steps = "";

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Steps += "OnInitialize ";
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            Steps += "OnLoadConfig ";
        }

        protected override void OnInit()
        {
            base.OnInit();
            Steps += "OnInit";
        }
    }

    /// <summary>Module frames: the open path, save and reopen, cancel, actions following the module state.</summary>
    [Collection("Server")]
    public class FramesTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the GUID gives every test its own data
        /// directory.
        /// </summary>
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-frames-" + Guid.NewGuid().ToString("N"));

        public FramesTests()
        {
            LocalServer LServer = new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData);
            // Row 9001 maps the code MODULE.FRAMESTEST to the frame key TGEPSFramesTestFrame and
            // main table XM. This is how opening the module by code yields a FramesTestFrame.
            LServer.Modules.Rows.Add(new ServerRow { { "ID", 9001 }, { "Code", "MODULE.FRAMESTEST" }, { "Name", "测试模块" },
                { "FrameKey", "TGEPSFramesTestFrame" }, { "MainTable", "XM" } });
            // The agent is connected before SignIn so that the sign-in reaches this server.
            GEPSServiceAgent.Connect(LServer);
            FrameworkAuthorization.SignIn();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            // The hook is cleared so that a MsgBox hook set by one test does not answer dialogs in
            // the next.
            MsgBox.Hook = null;
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private static FramesTestFrame Open()
        {
            // The cast fails if the module row leads to a frame of another type.
            FramesTestFrame LFrame = (FramesTestFrame)GEPSModuleUtils.CreateModuleByModuleCode(null, "module.framestest", new GEPSModuleContext(3), false);
            LFrame.Active();
            return LFrame;
        }

        [Fact]
        public void SetUpRunsOnInitializeThenOnLoadConfigThenOnInit()
        {
            // src's OnInit overrides use what their OnInitialize made and what OnLoadConfig read
            Assert.Equal("OnInitialize OnLoadConfig OnInit", Open().Steps);
        }

        [Fact]
        public void ParamsTakeBooleanTextAsIntegerAndBracketedLists()
        {
            // The text "True" evaluates to 1 for an integer parameter.
            Assert.Equal(1, new GSPDBParam { Value = "True", GEPDataType = GEPDataType.ftInteger }.Evaluate(null));
            // The trailing comma adds no element, so "[1,3,]" gives two integers.
            Assert.Equal(new[] { 1, 3 }, new GSPDBParam { Value = "[1,3,]", GEPDataType = GEPDataType.TGEPSIntegerArray }.Evaluate(null));
        }

        [Fact]
        public void OpenLoadsTheModuleData()
        {
            FramesTestFrame LFrame = Open();
            Assert.True(LFrame.Actived);
            Assert.Equal("MODULE.FRAMESTEST", LFrame.ModuleCode);
            Assert.Equal("示范项目", LFrame.dsXM.GetAsString("XMMC"));
            Assert.Equal(true, LFrame.GetModuleStateValue("EntProject"));
        }

        [Fact]
        public void SaveThenReopenShowsTheChange()
        {
            FramesTestFrame LFrame = Open();
            LFrame.dsXM.SetAsString("XMMC", "改名项目");
            // LogCommand records the edit, which sets DataChanged and enables Save.
            LFrame.LogCommand();
            Assert.Equal(true, LFrame.GetModuleStateValue("DataChanged"));
            Assert.True(LFrame.c1commandSave.Enabled);
            Assert.True(LFrame.Save(null));
            Assert.Equal(false, LFrame.GetModuleStateValue("DataChanged"));
            Assert.False(LFrame.c1commandSave.Enabled);
            // A second frame reads from the server, so the new name shows that the save was
            // stored.
            Assert.Equal("改名项目", Open().dsXM.GetAsString("XMMC"));
        }

        [Fact]
        public void CancelRestoresTheLastSave()
        {
            FramesTestFrame LFrame = Open();
            LFrame.dsXM.SetAsString("XMMC", "未保存");
            LFrame.LogCommand();
            // XMBM is changed without LogCommand. Cancel still puts back the value from the last
            // save, XM001.
            LFrame.dsXM.SetAsString("XMBM", "X2");
            LFrame.Cancel();
            Assert.Equal("示范项目", LFrame.dsXM.GetAsString("XMMC"));
            Assert.Equal("XM001", LFrame.dsXM.GetAsString("XMBM"));
            Assert.False(LFrame.HasDataChanged());
        }

        [Fact]
        public void UndoAndRedoStepThroughLoggedChanges()
        {
            FramesTestFrame LFrame = Open();
            LFrame.dsXM.SetAsString("XMMC", "一");
            LFrame.LogCommand();
            LFrame.dsXM.SetAsString("XMMC", "二");
            LFrame.LogCommand();
            // Each undo steps back one logged command, so the value returns from "二" to "一".
            LFrame.c1commandUndo.PerformClick();
            Assert.Equal("一", LFrame.dsXM.GetAsString("XMMC"));
            LFrame.c1commandRedo.PerformClick();
            Assert.Equal("二", LFrame.dsXM.GetAsString("XMMC"));
        }

        [Fact]
        public void ActionEnableFollowsCanModify()
        {
            FramesTestFrame LFrame = Open();
            Assert.True(LFrame.acEdit.Enabled);
            // Read mode turns CanModify false, and acEdit's expression follows it.
            LFrame.ViewMode = ViewMode.Read;
            Assert.Equal(false, LFrame.GetModuleStateValue("CanModify"));
            Assert.False(LFrame.acEdit.Enabled);
        }
        private static GEPSModuleGridFrame OpenGrid(string AModuleCode)
        {
            return (GEPSModuleGridFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        private static string FindMC(GEPSModuleGridFrame AFrame, string AMC, string AField = "MC")
        {
            // LocateEx returns null when no record has that MC, and the method then returns null.
            IGSPRecord LRecord = AFrame.tblData.TableIntf.LocateEx(string.Format("MC = '{0}'", AMC), 0);
            return LRecord == null ? null : LRecord.GetAsString(AField);
        }

        [Fact]
        public void YtzdGridAddsTwoSavesAndRefusesAnEmptyName()
        {
            string LMessage = null;
            // The hook keeps the last message text and answers OK, so Save's warning does not
            // block the test.
            MsgBox.Hook = (c, t, b, i) => { LMessage = t; return System.Windows.Forms.DialogResult.OK; };
            GEPSModuleGridFrame LFrame = OpenGrid("MODULE.YTZD");
            LFrame.c1CommandInsert.PerformClick();
            LFrame.dsData.SetAsString("BM", "01");
            LFrame.dsData.SetAsString("MC", "基础");
            // The second insert leaves MC empty, so the save at 192 is refused with the
            // required-field message.
            LFrame.c1CommandInsert.PerformClick();
            LFrame.dsData.SetAsString("BM", "02");
            LFrame.LogCommand();
            Assert.False(LFrame.Save(null));
            Assert.Equal("必填字段MC不能为空", LMessage);
            // With MC filled in, the same two rows save.
            LFrame.dsData.SetAsString("MC", "主体");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame = OpenGrid("MODULE.YTZD");
            Assert.Equal("01", FindMC(LFrame, "基础", "BM"));
            Assert.Equal("02", FindMC(LFrame, "主体", "BM"));
        }

        [Fact]
        public void GyslbzdTreeAddsAChildAndFindsItAfterReopen()
        {
            GEPSModuleGridFrame LFrame = OpenGrid("MODULE.GYSLBZD");
            LFrame.c1CommandInsert.PerformClick();
            LFrame.dsData.SetAsString("BM", "01");
            LFrame.dsData.SetAsString("MC", "钢材供应商");
            // The parent's ID is read before the child is inserted, because the insert moves the
            // current record to the child.
            int LParentID = LFrame.dsData.GetAsInteger("HZDWLBID");
            ((GEPSModuleTreeGridFrame)LFrame).c1CommandGridInsertChild.PerformClick();
            LFrame.dsData.SetAsString("BM", "0101");
            LFrame.dsData.SetAsString("MC", "螺纹钢供应商");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame = OpenGrid("MODULE.GYSLBZD");
            // After reopening, the child's HZDWLBPID still points at the parent, and its LX is 1.
            Assert.Equal(LParentID.ToString(), FindMC(LFrame, "螺纹钢供应商", "HZDWLBPID"));
            Assert.Equal("1", FindMC(LFrame, "螺纹钢供应商", "LX"));
        }

        [Fact]
        public void LwfbslbzdChildShowsInTheLabourDirectoryOnly()
        {
            // the labour subcontractors' categories: 03 劳务分包商 only; a child of it is of kind 3, as LWFBSML loads them
            GEPSModuleGridFrame LFrame = OpenGrid("MODULE.LWFBSLBZD");
            // The grid opens on one record, 劳务分包商, so the child is inserted under it.
            Assert.Equal("劳务分包商|1", LFrame.dsData.GetAsString("MC") + "|" + LFrame.tblData.TableIntf.RecordCount);
            ((GEPSModuleTreeGridFrame)LFrame).c1CommandGridInsertChild.PerformClick();
            LFrame.dsData.SetAsString("BM", "0301");
            LFrame.dsData.SetAsString("MC", "木工班组");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // The child does not appear in GYSLBZD's grid.
            Assert.Null(FindMC(OpenGrid("MODULE.GYSLBZD"), "木工班组"));
            // The expected value is true only for LWFBSML: the new category is found there and not
            // in CLGYSML.
            foreach (string LCode in new[] { "MODULE.LWFBSML", "MODULE.CLGYSML" })
                Assert.Equal(LCode == "MODULE.LWFBSML", ((GEPSFrame)GEPSModuleUtils.OpenModule(null, LCode, new GEPSModuleContext(3)))
                    .BizModel.TableByName("ZY_HZDWLBZD").Locate("MC", "木工班组") != null);
        }
    }
}
