using System;
using System.IO;
using System.Linq;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The attachment pages (FJ.GSF) and the supplier import's error list (HZDWERRO.GSF): by name.</summary>
    [Collection("Server")]
    public class LayoutsAttachmentsTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-fj-" + Guid.NewGuid().ToString("N"));

        public LayoutsAttachmentsTests()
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
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode) where T : GEPSFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        /// <summary>A labour subcontract's 附件 page names its columns and shows each attachment's file by name after a restart.</summary>
        [Fact]
        public void ContractAttachmentsShowTheirFilesByName()
        {
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.LWFBHT");
            LFrame.NewBill().GetMasterRecord("~HTID").SetAsString("MC", "劳务分包合同");
            GEPSDJFJDetailFrame LFJ = (GEPSDJFJDetailFrame)LFrame.FJDetailFrame;
            foreach (string LName in new[] { "甲.txt", "乙.doc" })
            {
                File.WriteAllText(Path.Combine(FRoot, LName), LName);
                LFJ.AddAttachment(Path.Combine(FRoot, LName));
            }
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = Open<GEPSHTFrame>("MODULE.LWFBHT");
            LFJ = (GEPSDJFJDetailFrame)LFrame.FJDetailFrame;
            LFJ.ggBillDetail.ReBind(true, true);
            Assert.Equal("附件名称|文件|修改时间", string.Join("|", Enumerable.Range(0, LFJ.ggBillDetail.ColCount).Select(c => LFJ.ggBillDetail.GetCellValue(c, 0))));
            Assert.Equal(new[] { "甲.txt", "乙.doc" }, Enumerable.Range(1, 2).Select(r => Convert.ToString(LFJ.ggBillDetail.GetCellValue(1, r))));
            LFrame.Dispose();
        }
    }
}
