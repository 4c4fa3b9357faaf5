/*
 * Signs in as xm, creates a bill in the SGHT module through the frame's own actions and saves it.
 * After a server restart it reopens the module and checks that the same bill is current and that
 * its header grid shows the saved values together with the derived party B and project. The
 * finally block signs back in with no user, so later tests start from the default sign-in.
 */
using System;
using System.Linq;
using Braletor.GEPS.Business.Modules.SGHT;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>What the sweep of the screens found.</summary>
    [Collection("Server")]
    public class SweepFixesTests : OwnServerTests
    {
        [Fact]
        public void ProjectSavesAConstructionContractAndItsHeaderNamesTheProject()
        {
            // As xm (示范项目): 新增, a name and an amount, 保存; after a restart the header shows them, party B the 项目部's
            // unit and 施工项目 the project's name.
            FrameworkAuthorization.SignIn("xm");
            GEPSSGHTFrame LFrame = (GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3));
            // Looks an action up by name among the components the frame owns; First throws if no
            // such action exists.
            Func<string, Braletor.GSP.WinForm.Actions.Action> LAction = AName => GSPComponent.OwnedBy(LFrame)
                .OfType<Braletor.GSP.WinForm.Actions.Action>().First(a => a.Name == AName);
            LAction("acNew").Execute();
            IGSPRecord LBill = LFrame.CurrentBill.DataRecord;
            LBill.GetMasterRecord("~HTID").SetAsString("MC", "一号楼主体");
            LBill.SetAsFloat("JE", 2500);
            // Update recomputes the action's Enabled state from the filled bill before it is
            // asserted.
            LAction("acSave").Update();
            Assert.True(LAction("acSave").Enabled);
            LAction("acSave").Execute();
            LFrame.Dispose();

            Restart();
            FrameworkAuthorization.SignIn("xm");
            LFrame = (GEPSSGHTFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SGHT", new GEPSModuleContext(3));
            try
            {
                Assert.Equal(LBill.ID, LFrame.CurrentBill.ID);
                LFrame.grgBillInfo.ReBind(true, true);
                // Column 0 holds each row's label and column 1 its value. Rows are joined as
                // label=value and filtered to the four labels, so other header rows don't matter,
                // but these four must appear in this order.
                Assert.Equal("合同名称=一号楼主体|乙方=示范项目部|施工项目=示范项目|合同金额=2500", string.Join("|", Enumerable.Range(0, LFrame.grgBillInfo.RowCount)
                    .Select(r => LFrame.grgBillInfo.GetCellText(0, r) + "=" + LFrame.grgBillInfo.GetCellText(1, r))
                    .Where(t => new[] { "合同名称", "乙方", "施工项目", "合同金额" }.Contains(t.Split('=')[0]))));
            }
            finally
            {
                LFrame.Dispose();
                FrameworkAuthorization.SignIn();
            }
        }
    }
}
