using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.ZJSZJH;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The query filters' organisation rows by name; deleting the only bill of a list and a fund plan.</summary>
    [Collection("Server")]
    public class FiltersDeletesTests : OwnServerTests
    {
        private static int Stored(string ATable, string AFilter = null)
        {
            return GEPSServiceAgent.LoadTable(new GSPMemModel(), ATable, AFilter, null).RecordCount;
        }

        /// <summary>Answers the period dialogs with AYear/AMonth while AAction runs.</summary>
        private static void WithPeriod(int AYear, int AMonth, Action AAction)
        {
            EventHandler LAnswer = (s, e) =>
            {
                foreach (GEPSSelectCycleForm LForm in Application.OpenForms.OfType<GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = AYear;
                    LForm.Month = AMonth;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LAnswer;
            try
            {
                AAction();
            }
            finally
            {
                Application.Idle -= LAnswer;
            }
        }

        [Fact]
        public void DeletingTheOnlyBillOfTheListDeletesIt()
        {
            // JXSZD (设备进场): one bill saved, the module opened again, 删除: the list is empty, also after a restart.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXSZD", new GEPSModuleContext(3));
            LFrame.NewBill();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXSZD", new GEPSModuleContext(3));
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            LFrame.Delete();
            Assert.Empty(LFrame.dsBillList.RowNodes);
            LFrame.Dispose();
            Restart();
            Assert.Equal(0, Stored("JX_SZD"));
            Assert.Equal(0, Stored("DJ", "DJLX = 'JXSZD'"));
        }

        [Fact]
        public void DeletingAFundPlanKeepsThePaymentTypesAndTheOtherPlan()
        {
            // Two plans (November, December), each with a payee on 材料费; 删除 of December's: November's plan and its
            // payee stay, and so do the six payment types, also after a restart.
            GEPSZJSZJHFrame LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            foreach (int LMonth in new[] { 11, 12 })
            {
                WithPeriod(2026, LMonth, () => LFrame.NewBill());
                IGSPRecordList LPayees = new Braletor.GSP.WinForm.GridUtils.TGSPRecordList();
                LPayees.Add(GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW", null, null).FindByID(51));
                GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSZJSZJHFGFDetailFrame>().First().DoHandleSelectedGYS(LPayees, null);
                Assert.True(LFrame.Save(null));
            }
            LFrame.Dispose();
            Restart();
            LFrame = (GEPSZJSZJHFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.CreateRecordList("YF = 12").Cast<IGSPRecord>().Single();
            LFrame.Delete();
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            LFrame.Dispose();
            Restart();
            Assert.Equal(new[] { 11 }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "ZJ_SZJH", null, null).CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("YF")));
            Assert.Equal(1, Stored("ZJ_SZJH_FGFZFMX"));
            Assert.Equal(6, Stored("FGFZFMXBT"));
        }
    }
}
