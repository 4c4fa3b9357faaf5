using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.ZD;
using Braletor.GEPS.Data;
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

namespace Braletor.GEPS.Tests
{
    /// <summary>The material pickers the material screens open by name or editor code, from a fresh data folder.</summary>
    [Collection("Server")]
    public class MaterialPickersTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-materialpickers-" + Guid.NewGuid().ToString("N"));

        public MaterialPickersTests()
        {
            string LSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LSource, "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(FRoot, "Config", LFile.Substring(LSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            Restart();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        [Fact]
        public void DictionaryMovesAMaterialToTheCheckedCategory()
        {
            // MODULE.CLZD: 移动 (DoMoveLB) asks EDITOR.CLLB.SINGLECHECK for the category; 圆钢 moves from 钢材 to 水泥.
            string LOffered = null, LAsked = null;
            MsgBox.Hook = (c, t, b, i) => { LAsked += t; return System.Windows.Forms.DialogResult.OK; };
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                IGSPTable LCategories = ((GEPSModuleGridMultiCheckBoxPopupFrame)LEditor.EditorFrame).tblData.TableIntf;
                LOffered = string.Join(" ", Enumerable.Range(0, LCategories.RecordCount).Select(i => LCategories[i].GetAsString("MC")));
                LCategories.FindByID(12).SetAsBoolean("Checked", true);
                LEditor.Ok();
            };
            GEPSCLZDFrame LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            GEPSEditor.FormShown += LShown;
            try
            {
                Func<string, object> LField = n => typeof(GEPSCLJXZDBaseFrame).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LFrame);
                ((GEPSDataSource)LField("dsLB")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
                ((GEPSDataSource)LField("dsData")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22);
                Braletor.GSP.WinForm.Actions.GSPAction LMove = (Braletor.GSP.WinForm.Actions.GSPAction)LField("acMoveLB");
                typeof(GEPSFrame).GetMethod("OnIdleProcess", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(LFrame, null);
                LMove.Update();
                Assert.True(LMove.Enabled, "enabled");
                LMove.Execute();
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
                Assert.Equal(12, LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(22).GetAsInteger("CLLBID"));
            }
            finally
            {
                LFrame.Dispose();
            }
        }
    }
}
