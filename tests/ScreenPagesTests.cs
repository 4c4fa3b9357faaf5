using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    /// <summary>src's own detail pages of existing screens, shown by the screens' page lists: each takes rows through its
    /// own actions, keeps them over a restart, and what src computes on it is seen.</summary>
    [Collection("Server")]
    public class ScreenPagesTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-pages-" + Guid.NewGuid().ToString("N"));
        private readonly List<Control> FOpened = new List<Control>();

        public ScreenPagesTests()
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
            CloseAll();
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void CloseAll()
        {
            foreach (Control LFrame in FOpened)
                LFrame.Dispose();
            FOpened.Clear();
        }

        private void Restart()
        {
            CloseAll();
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private GEPSBillFrame Open(string AModuleCode)
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
            FOpened.Add(LFrame);
            return LFrame;
        }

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
            int LBillID = LFrame.NewBill().ID;
            foreach (var LEntry in new[] { new { JZQK = 869, Day = 1 }, new { JZQK = 870, Day = 5 } })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsFloat("GZSJ", new DateTime(2026, 3, LEntry.Day).ToOADate());
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("JZQKID", LEntry.JZQK);
            }
            Assert.Equal(870, LFrame.CurrentBill.DataRecord.GetAsInteger("JZQKID"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.XMXXGZ");
            LPage = Page<Braletor.TALRELIN.Business.Modules.XMXXGZ.GEPSXMXXGZDetailFrame>(LFrame);
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
            Assert.Equal("信息跟踪,合同实施", string.Join(",", LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf)
                .OrderBy(r => r.GetAsFloat("PXZD")).Select(r => r.GetMasterRecord("~JZQKID").GetAsString("MC"))));
            Assert.Equal(870, LFrame.CurrentBill.DataRecord.GetAsInteger("JZQKID"));
        }
    }
}
