using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CLKFPDD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The stock count's summary (CLKFPDD) and the settlement notices (JSTZD), read back after starting again.</summary>
    [Collection("Server")]
    public class StockCountNoticesTests : OwnServerTests
    {
        /// <summary>The grid's captions, then each row's cells, "|"-joined.</summary>
        private static string Shown(GSPDBGrid AGrid)
        {
            return string.Join("|", AGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) + ";" + string.Join(";",
                Enumerable.Range(0, AGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(0, AGrid.ColumnCount).Select(c => AGrid.GetCellText(c, r)))));
        }

        private static GEPSBillFrame OpenSummary()
        {
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLKFPDD", new GEPSModuleContext(2));
            LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acViewDJHZ").Execute();
            return LFrame;
        }

        [Fact]
        public void StockCountSummarySumsItsLinesByMaterial()
        {
            // fgs's summary count: 汇总明细 螺纹钢 10@4000 counted 9@4000, 螺纹钢 5@4100 counted 6@4100, 圆钢 20@450
            // counted 20@450; after starting again 材料汇总 gives one row a material.
            int LBillID;
            using (GEPSBillFrame LFrame = OpenSummary())
            {
                LBillID = LFrame.NewBill().ID;
                var LPage = LFrame.DetailFrames.OfType<GEPSCLKFPDD_HZCLDetailFrame>().Single();
                LPage.Active();
                foreach (double[] LRow in new[] { new[] { 21, 10, 4000, 9, 4000.0 }, new[] { 21, 5, 4100, 6, 4100.0 }, new[] { 22, 20, 450, 20, 450.0 } })
                {
                    LPage.acAdd.Execute();
                    IGSPRecord LRecord = LPage.dsBillDetail.CurrentRecord;
                    LRecord.SetAsInteger("CLID", (int)LRow[0]);
                    LRecord.SetAsFloat("ZMSL", LRow[1]);
                    LRecord.SetAsFloat("ZMDJ", LRow[2]);
                    LRecord.SetAsFloat("SJSL", LRow[3]);
                    LRecord.SetAsFloat("SJDJ", LRow[4]);
                }
                Assert.True(LFrame.Save(null));
            }

            Restart();
            using (GEPSBillFrame LFrame = OpenSummary())
            {
                LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBillID);
                var LLines = LFrame.DetailFrames.OfType<GEPSCLKFPDD_HZCLDetailFrame>().Single();
                LLines.Active();
                Assert.Equal("材料名称|规格型号|账面数量|账面单价|实盘数量|实盘单价|单位|材料编码|盘点机构|备注;螺纹钢|HRB400 Φ20|10|4000|9|4000|吨|0101||;"
                    + "螺纹钢|HRB400 Φ20|5|4100|6|4100|吨|0101||;圆钢|HPB300 Φ8|20|450|20|450|吨|0102||", Shown(LLines.ggBillDetail));
                var LSum = LFrame.DetailFrames.OfType<GEPSCLKFPDD_CLHZMXDetailFrame>().Single();
                LSum.Active();
                LSum.DoSumCL();
                Assert.Equal("材料编码|材料名称|规格型号|单位|账面数量|账面单价|账面金额|实盘数量|实盘单价|实盘金额|盈亏数量|盈亏金额;"
                    + "0101|螺纹钢|HRB400 Φ20|吨|15|4033|60500|15|4040|60600|0|100;0102|圆钢|HPB300 Φ8|吨|20|450|9000|20|450|9000|0|0", Shown(LSum.ggBillDetail));
            }
        }
    }
}
