using System;
using System.IO;
using Braletor.GEPS.Business.Modules.FKSQD;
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
    /// <summary>Named queries that compute (a Sql select over the stored rows): running totals and summaries the screens
    /// read, checked against rows the test makes.</summary>
    [Collection("Server")]
    public class ComputedQueriesTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-computed-" + Guid.NewGuid().ToString("N"));

        public ComputedQueriesTests()
        {
            string LConfig = Path.Combine(FRoot, "Config");
            foreach (string LFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), "*", SearchOption.AllDirectories))
            {
                string LTarget = Path.Combine(LConfig, LFile.Substring(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            GEPSServiceAgent.Connect(new LocalServer(LConfig, Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : GEPSBillFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>Stores rows as a screen's save would (tables no screen of this test makes).</summary>
        private static void Store(string ATable, params ServerRow[] ARows)
        {
            ChangeList LChanges = new ChangeList();
            LChanges.Table(ATable).Inserts.AddRange(ARows);
            GEPSServiceAgent.Server.Save(LChanges);
        }

        private static int NewContract(double AJE)
        {
            using (GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsFloat("JE", AJE);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                return LBill.GetAsInteger("HTID");
            }
        }

        [Fact]
        public void PaymentRequestTotalsTheContractsEarlierRequestsAndSettlements()
        {
            int LHT1 = NewContract(100000), LHT2 = NewContract(50000);
            double LDay = new DateTime(2026, 5, 10).ToOADate();
            Store("FB_HT", new ServerRow { { "FBHTID", 900001 }, { "HTID", LHT1 } });
            Store("FB_JS", new ServerRow { { "JSID", 900002 }, { "FBHTID", 900001 }, { "JSRQ", LDay - 5 }, { "JE", 60000.0 } },
                new ServerRow { { "JSID", 900003 }, { "FBHTID", 900001 }, { "JSRQ", LDay + 5 }, { "JE", 7000.0 } });
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsFloat("SQRQ", LDay - 1);
            LBill.SetAsInteger("HTID", LHT1);
            LBill.SetAsFloat("FKJE", 40000);
            LBill.SetAsFloat("DKJE", 500);
            LBill.SetAsBoolean("YZF", true);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            LBill = LFrame.NewBill();
            LBill.SetAsFloat("SQRQ", LDay);
            LBill.SetAsInteger("HTID", LHT1);
            Assert.Equal(100000, LBill.GetAsFloat("HTJE"));
            Assert.Equal(40000, LBill.GetAsFloat("LJPFJE"));
            Assert.Equal(40000, LBill.GetAsFloat("LJFKJE"));
            Assert.Equal(500, LBill.GetAsFloat("LJDKPF"));
            Assert.Equal(60000, LBill.GetAsFloat("LJJSJE"));
            LBill.SetAsInteger("HTID", LHT2);
            Assert.Equal(50000, LBill.GetAsFloat("HTJE"));
            Assert.Equal(0, LBill.GetAsFloat("LJPFJE"));
            Assert.Equal(0, LBill.GetAsFloat("LJJSJE"));
            LFrame.Dispose();
        }
    }
}
