using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The pickers' grid settings (their editors' DataGridSetting): offered and picked records by name.</summary>
    [Collection("Server")]
    public class LayoutsPickersTests : IDisposable
    {
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-pickers-" + Guid.NewGuid().ToString("N"));

        public LayoutsPickersTests()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
            FrameworkAuthorization.SignIn();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private static string Show(DataGridView AGrid)
        {
            return string.Join(",", AGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText))
                + (AGrid.RowCount > 0 ? "|" + string.Join(",", AGrid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)) : "");
        }

        [Fact]
        public void MaterialBillPickerShowsItsMaterialsByName()
        {
            // MODULE.CLRK 选择字典材料 (EDITOR.ZDCL): the offered materials and the picked one (material 21) by name.
            string LOffered = null, LPicked = null;
            EventHandler LShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.EditorFrame).PopupSelectDetailFrame;
                LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(21);
                LPick.acMoveIn.Execute();
                LOffered = Show(LPick.ggData);
                LPicked = Show(LPick.ggResultData);
                LEditor.Cancel();
            };
            GEPSEditor.FormShown += LShown;
            using (GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLRK", new GEPSModuleContext(3)))
                try
                {
                    GEPSDetailFrame LPage = LFrame.DetailFrames.Single();
                    LPage.Active();
                    LFrame.NewBill();
                    GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择字典材料").Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
            Assert.StartsWith("材料编码,材料名称,规格型号,单位,材料类别|", LOffered);
            Assert.Equal("材料编码,材料名称,规格型号,单位,材料类别|0101,螺纹钢,HRB400 Φ20,吨,钢材", LPicked);
        }

        [Fact]
        public void RepairItemPickerShowsTheContractsItemsByName()
        {
            // MODULE.CLCZFCD 选择维修项 (edtrSelectCZHTCLWXX, a check-box picker): a contract's repair item by name.
            ChangeList LItems = new ChangeList();
            LItems.Table("CL_ZLHT_WXXMX").Inserts.Add(new ServerRow { { "ZLHTWXXMXID", 900001 }, { "BH", "W01" }, { "MC", "钢管维修" }, { "JLDW", "根" }, { "DJ", 15.0 } });
            GEPSServiceAgent.Server.Save(LItems);
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                LOffered = Show(((GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).EditorFrame).ggData);
                ((GEPSEditor)s).Cancel();
            };
            GEPSEditor.FormShown += LShown;
            using (GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLCZFCD", new GEPSModuleContext(3)))
                try
                {
                    GEPSDetailFrame LPage = LFrame.DetailFrames.Single();
                    LPage.Active();
                    LFrame.NewBill();
                    GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择维修项").Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
            Assert.Equal("选择,编号,维修项名称,单位,单价|False,W01,钢管维修,根,15", LOffered);
        }

        [Fact]
        public void FeeItemPickerAndTheFundPlanNameTheFeeItems()
        {
            // MODULE.ZJSZJH 支付汇总, 其他费用: 选择费用项目字典 (edtrSelectFYXMZD, a check-box picker) offers the fee item by
            // name; the picked item's row names it (the plan's model loads CB_FYXM).
            ChangeList LItems = new ChangeList();
            LItems.Table("CB_FYFL").Inserts.Add(new ServerRow { { "FYFLID", 900001 }, { "BCBM", "01" }, { "MC", "管理费" } });
            LItems.Table("CB_FYXM").Inserts.Add(new ServerRow { { "FYXMID", 900002 }, { "FYFLID", 900001 }, { "BM", "0101" }, { "MC", "差旅费" } });
            GEPSServiceAgent.Server.Save(LItems);
            string LOffered = null;
            EventHandler LShown = (s, e) =>
            {
                var LPopup = (Braletor.GEPS.Business.Editors.FYXM.GEPSFYXMMultiCheckPopupFrame)((GEPSEditor)s).EditorFrame;
                LOffered = Show(LPopup.ggData);
                LPopup.tblFYXM.TableIntf[0].SetAsBoolean("Checked", true);
                ((GEPSEditor)s).Ok();
            };
            EventHandler LPeriod = (s, e) => Application.OpenForms.OfType<GEPSSelectYearForm>().ToList().ForEach(f => f.DialogResult = DialogResult.OK);
            GEPSEditor.FormShown += LShown;
            Application.Idle += LPeriod;
            using (GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3)))
                try
                {
                    GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.ZJSZJH.GEPSZJSZJHZFMXDetailFrame>().Single();
                    LPage.Active();
                    LFrame.NewBill();
                    LPage.dsBillDetail.CurrentRecord = LPage.tblBillDetail.TableIntf.CreateRecordList("ZFLXSX = 5", null)[0];
                    GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择费用项目字典").Execute();
                    Assert.Equal("选择,编码,费用项目,费用分类|False,0101,差旅费,管理费", LOffered);
                    Assert.Equal("费用项目,本月计划付款|差旅费,", Show((DataGridView)LPage.Controls.Find("ggQTFYMX", true).Single()));
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                    Application.Idle -= LPeriod;
                }
        }
    }
}
