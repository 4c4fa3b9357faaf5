using System;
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
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Saves that rest on the platform: a bill's delete with its lines, a mirror page's copy of the bill, the
    /// summary cost-subject links; each through the src screen that makes them, read back after a restart.</summary>
    [Collection("Server")]
    public class PlatformSaveTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-save-" + Guid.NewGuid().ToString("N"));
        private string FMessages = "";

        public PlatformSaveTests()
        {
            Restart();
            MsgBox.Hook = (c, t, b, i) => { FMessages += t + ";"; return DialogResult.Yes; };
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
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : class
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>Runs AAction, answering the modal forms it shows (a new bill's period) with OK.</summary>
        private static T WithDialogs<T>(Func<T> AAction)
        {
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    LForm.DialogResult = DialogResult.OK;
            };
            Application.Idle += LIdle;
            try
            {
                return AAction();
            }
            finally
            {
                Application.Idle -= LIdle;
            }
        }

        private static int Count(string ATable, string AFilter)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            return GEPSServiceAgent.LoadTable(LModel, ATable, AFilter, null).RecordCount;
        }

        /// <summary>JDJH 删除 of two saved plans of two tasks each, a task of the first named by an issue bill: src's
        /// page refuses the first (its message), which stays with both tasks; the second goes with its tasks.</summary>
        [Fact]
        public void PlanDeletesWithItsTasksUnlessOneIsNamed()
        {
            int[] LPlans = new int[2], LTasks = new int[4];
            for (int p = 0; p < 2; p++)
            {
                GEPSBillFrame LPlan = Open<GEPSBillFrame>("MODULE.JDJH");
                var LPage = (Braletor.GEPS.Business.Modules.JD.GEPSJDDetailFrame)LPlan.DetailFrames.Single();
                LPage.Active();
                LPlans[p] = LPlan.NewBill().ID;
                for (int i = 2 * p; i < 2 * p + 2; i++)
                {
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "T" + i);
                    LTasks[i] = LPage.dsBillDetail.CurrentRecord.ID;
                }
                Assert.True(LPlan.Save(null), FMessages);
                LPlan.Dispose();
            }
            ChangeList LRows = new ChangeList();
            LRows.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9201 }, { "DJBH", "CK-001" }, { "ModuleCode", "MODULE.CLCKD" }, { "BZJGID", 3 } });
            LRows.Table("CL_CKD").Inserts.Add(new ServerRow { { "CKDID", 9202 }, { "DJID", 9201 }, { "RWID", LTasks[1] } });
            GEPSServiceAgent.Server.Save(LRows);
            foreach (int LPlan in LPlans)
            {
                Restart();
                GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JDJH");
                LFrame.DetailFrames.Single().Active();
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LPlan);
                Exception LError = Record.Exception(() => LFrame.Delete());
                FMessages += LError == null ? "" : LError.Message;
                LFrame.Dispose();
            }
            Restart();
            Assert.Contains("T1\"被出库单引用,单据编号CK-001", FMessages);
            Assert.Equal("1 2 0 0", string.Join(" ", Count("JD_JH", "ID = " + LPlans[0]), Count("JD_RW", "BillID = " + LPlans[0]),
                Count("JD_JH", "ID = " + LPlans[1]), Count("JD_RW", "BillID = " + LPlans[1])));
        }

        [Fact]
        public void ProductionPlanDeletesWithItsRows()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JDSCJH");
            IGSPRecord LBill = WithDialogs(() => LFrame.NewBill());
            Assert.True(LFrame.Save(null), FMessages);
            int LRows = Count("SC_JDSCJH_MX", "BillID = " + LBill.ID);
            LFrame.Dispose();
            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.JDSCJH");
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBill.ID);
            LFrame.Delete();
            LFrame.Dispose();
            Restart();
            Assert.Equal(0, Count("SC_JDSCJH", "JDSCJHID = " + LBill.ID));
            Assert.Equal("0 " + LRows, Count("SC_JDSCJH_MX", "BillID = " + LBill.ID) + " " + LRows);
        }
    }
}
