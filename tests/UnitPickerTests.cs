/*
 * Runs the material dictionary against a local server kept in a fresh temporary folder for each
 * test instance. The test picks two conversion units through the unit editor's popup, saves,
 * restarts the server on the same folder and reads the stored unit rows back. A static FormShown
 * handler drives the editor: it chooses the row named in LPick and confirms. The handler must be
 * removed in finally or it would act on editors of later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.ZD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The material dictionary's 选择换算单位 (EDITOR.JLDWZD.SINGLE) picks a unit of measure.</summary>
    [Collection("Server")]
    public class UnitPickerTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps each test's server data apart; Dispose deletes the
        /// folder.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-units-" + Guid.NewGuid().ToString("N"));

        public UnitPickerTests()
        {
            Restart();
        }

        public void Dispose()
        {
            // Connect(null) drops the server connection before the folder is deleted.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// Connecting a new LocalServer on the same root is how the test restarts: data saved
        /// before stays in FRoot and is read afresh.
        /// </summary>
        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FRoot));
            FrameworkAuthorization.SignIn();
        }

        [Fact]
        public void MaterialTakesTwoPickedConversionUnits()
        {
            // CLZD: 选择换算单位 twice on 螺纹钢 (千克, then 根); each is stored as a CL_DWHSZD row of the material.
            string LPick = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSSelectDetailFrame LDetail = ((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                Assert.IsType<GEPSSingleSelectDetailFrame>(LDetail);
                // Makes the record whose MC equals the current LPick the selected row, then Ok
                // confirms the pick as a user would.
                LDetail.dsData.CurrentRecord = LDetail.tblData.TableIntf.Locate("MC", LPick);
                LEditor.Ok();
            };
            GEPSCLZDFrame LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            GEPSEditor.FormShown += LShown;
            try
            {
                // The frame's data sources and the unit action are not public, so they are read by
                // reflection from the declaring type that is passed in.
                Func<Type, string, object> LField = (t, n) => t.GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LFrame);
                ((GEPSDataSource)LField(typeof(GEPSCLJXZDBaseFrame), "dsLB")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLLBZD", "").FindByID(11);
                ((GEPSDataSource)LField(typeof(GEPSCLJXZDBaseFrame), "dsData")).CurrentRecord = LFrame.BizModel.TableByName("CL_CLZD", "").FindByID(21);
                foreach (string LUnit in new[] { "千克", "根" })
                {
                    LPick = LUnit;
                    ((GSPAction)LField(typeof(GEPSCLZDFrame), "acSelectHSDW")).Execute();
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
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
                IGSPTable LUnits = LFrame.BizModel.TableByName("CL_DWHSZD", "");
                // Both rows carry the material's ID 21 and must appear in the order they were
                // picked.
                Assert.Equal("21 千克;21 根;", string.Concat(Enumerable.Range(0, LUnits.RecordCount)
                    .Select(i => LUnits[i].GetAsInteger("CLID") + " " + LUnits[i].GetAsString("HSDW") + ";")));
            }
            finally
            {
                LFrame.Dispose();
            }
        }
    }
}
