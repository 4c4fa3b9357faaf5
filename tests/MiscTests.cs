using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GEPS.Business.Core;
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
        private static string ConfigFile(string AName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", AName);
        }

        private static object ModelType(string AName)
        {
            FieldInfo LField = typeof(GEPSModelTypes).GetField(AName, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return LField == null ? null : LField.GetValue(null);
        }

        [Fact]
        public void ModelTypesAgreeWithSchemaModulesAndExpressions()
        {
            foreach (XElement LTable in XElement.Load(ConfigFile("Schema.xml")).Elements("Table"))
                foreach (XElement LConst in LTable.Elements("Const"))
                {
                    string LTableName = (string)LTable.Attribute("Name"), LName = (string)LConst.Attribute("Name");
                    object LValue = ModelType(LTableName + "_" + LName) ?? ModelType(LTableName.Split('_')[0] + "_" + LName);
                    Assert.True(Equals((int)LConst.Attribute("Value"), LValue), LTableName + "." + LName);
                }
            foreach (XElement LModule in XElement.Load(ConfigFile("Modules.xml")).Elements("Module"))
            {
                string LCode = ((string)LModule.Attribute("Code")).Substring("MODULE.".Length), LBizType = (string)LModule.Attribute("BizTypeCode");
                if (!string.IsNullOrEmpty(LBizType) && ModelType("DJ_" + LCode) != null)
                    Assert.Equal(LBizType, ModelType("DJ_" + LCode));
            }
            foreach (FieldInfo LField in typeof(GEPSModelTypes).GetFields().Where(f => f.Name.StartsWith("DJ_")))
                Assert.Equal(LField.Name.Substring(3), LField.GetValue(null));
            Assert.Equal(GEPSModelTypes.Org_PROJECT, Convert.ToInt32(GSPExprEngine.Evaluate("Org.PROJECT", null)));
            Assert.Equal(GEPSModelTypes.HZDW_LX_GYJG, Convert.ToInt32(GSPExprEngine.Evaluate("HZDW_LS.LX_GYJG", null)));
        }

        [Fact]
        public void ProjectVersionComesFromTheVersionStorage()
        {
            string LFile = Path.Combine(Path.GetTempPath(), "geps-misc-" + Guid.NewGuid().ToString("N") + ".mpp");
            try
            {
                using (RootStorage LRoot = RootStorage.Create(LFile))
                    LRoot.CreateStorage("   114");
                Assert.Equal("14", ProjectVersionReader.GetVersion(LFile));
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
            var LHandlers = GEPSModuleHandlers.Create(LModule);
            TestBillHandler LHandler = Assert.IsType<TestBillHandler>(Assert.Single(LHandlers));
            Assert.Empty(GEPSModuleHandlers.Create(new TestModule("MODULE.OTHER")));

            Panel LPage = new Panel();
            GEPSGrid LGrid = new GEPSGrid();
            LPage.Controls.Add(LGrid);
            LModule.Controls.Add(LPage);
            LGrid.ReBind(true, false);
            Assert.Same(LGrid.GridSetting, LHandler.Handled);

            GEPSModuleHandlers.Done(LHandlers);
            LHandler.Handled = null;
            LGrid.ReBind(true, false);
            Assert.Null(LHandler.Handled);
        }

        [GEPSTypeRegister(GEPSType.BillHandler)]
        public class TestBillHandler : GEPSBillHandler
        {
            public TestBillHandler(IGEPSModule AModule) : base(AModule)
            {
            }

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
}
