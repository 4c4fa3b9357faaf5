using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.JGCSSZ;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>A record grid's bool option is a check box that a click ticks.</summary>
    [Collection("Server")]
    public class OptionBoxesTests : OwnServerTests
    {
        [Fact]
        public void TickedOptionIsTickedAfterStartingAgain()
        {
            // JGCSSZ 科目挂接方式设置: 收入单据直接挂接科目 (row 9) ticked in its box and saved is ticked after starting again
            var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(3));
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSJGCSSZ_KMGJFSSZDetailFrame>().Single();
            LPage.Active();
            LPage.grgDetail.Rows[9].Cells[1].Value = true;
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JGCSSZ", new GEPSModuleContext(3));
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSJGCSSZ_KMGJFSSZDetailFrame>().Single();
            LPage.Active();
            Assert.Equal("收入单据直接挂接科目", LPage.grgDetail.GetCellText(0, 9));
            Assert.Equal(new object[] { false, true, false }, Enumerable.Range(8, 3).Select(r => ((DataGridViewCheckBoxCell)LPage.grgDetail.Rows[r].Cells[1]).Value));
            LFrame.Dispose();
        }

        [Fact]
        public void DayTypedInASpinBoxIsSavedWhenTheBoxIsLeft()
        {
            // XTCSSZ 周期参数设置: 材料账's 截止 day (25) typed over with 15 and left (Tab) is 15 after saving and starting again
            var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(1));
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.PeriodSettingsDetailFrame>().Single();
            LPage.Active();
            LPage.Controls.Find("seCLZZQ", true)[0].Controls.OfType<TextBox>().Single().Text = "15"; // as typed into its box
            LPage.ValidateChildren();
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XTCSSZ", new GEPSModuleContext(1));
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.XTCSSZ.PeriodSettingsDetailFrame>().Single();
            LPage.Active();
            Assert.Equal(15m, ((NumericUpDown)LPage.Controls.Find("seCLZZQ", true)[0]).Value);
            LFrame.Dispose();
        }
    }
}
