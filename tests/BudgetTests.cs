using System;
using System.IO;
using Braletor.GEPS.Business.Modules.GCJS;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Budgets: the settlement bill (GCJS) with its budget page, budgets added through the page, saved and
    /// found after reopening; the page's own rules.</summary>
    [Collection("Server")]
    public class BudgetTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-budget-" + Guid.NewGuid().ToString("N"));

        public BudgetTests()
        {
            CopyDir(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), Path.Combine(FRoot, "Config"));
            Restart();
        }

        private static void CopyDir(string ASource, string ATarget)
        {
            Directory.CreateDirectory(ATarget);
            foreach (string LFile in Directory.GetFiles(ASource))
                File.Copy(LFile, Path.Combine(ATarget, Path.GetFileName(LFile)));
            foreach (string LDir in Directory.GetDirectories(ASource))
                CopyDir(LDir, Path.Combine(ATarget, Path.GetFileName(LDir)));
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

        private static GEPSGCJSFrame OpenGCJS()
        {
            return (GEPSGCJSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCJS", new GEPSModuleContext(3));
        }

        [Fact]
        public void SettlementBudgetAddedOnItsPageIsThereAfterReopening()
        {
            GEPSGCJSFrame LFrame = OpenGCJS();
            GEPSGCJSYSSDetailFrame LPage = (GEPSGCJSYSSDetailFrame)LFrame.DetailFrameOfClass("GEPSGCJSYSSDetailFrame");
            IGSPRecord LBill = LFrame.NewBill();
            // What the contract picker (edtrSelectSGHT) stamps on a new bill: the list's mode (detail bills).
            LBill.SetAsBoolean("HZBZ", false);
            LFrame.dsBillList.Rebuild();
            LFrame.dsBillList.CurrentRecord = LBill;
            LPage.Active();
            LPage.acAddYS.Execute();
            Assert.Equal(1, LPage.vwBillDetail.RecordCount);
            IGSPRecord LRow = LPage.vwBillDetail[0];
            Assert.Equal(GEPSModelTypes.YS_LX_JSYS, LRow.GetMasterRecord("~YSID").GetAsInteger("LX"));
            int LYSID = LRow.GetAsInteger("YSID");
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = OpenGCJS();
            LPage = (GEPSGCJSYSSDetailFrame)LFrame.DetailFrameOfClass("GEPSGCJSYSSDetailFrame");
            LPage.Active();
            Assert.Equal(LBill.ID, LFrame.CurrentBill.ID);
            Assert.Equal(1, LPage.vwBillDetail.RecordCount);
            Assert.Equal(LYSID, LPage.vwBillDetail[0].GetAsInteger("YSID"));
        }
    }
}
