/*
 * Each test connects to a LocalServer that reads the Config folder beside the tests and writes to
 * a fresh temporary data folder, then signs in. It opens a bill module and adds a new bill. It
 * then runs a picker action on the detail page, using a handler on the static GEPSEditor.FormShown
 * to read the popup's grids and cancel the editor. The handler is removed in finally so it cannot
 * fire in later tests, and Dispose disconnects before deleting the data folder.
 */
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
        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens, so each test instance gets its own data
        /// folder.
        /// </summary>
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-pickers-" + Guid.NewGuid().ToString("N"));

        public LayoutsPickersTests()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
            FrameworkAuthorization.SignIn();
        }

        public void Dispose()
        {
            // The server is disconnected before its folder is deleted; the Exists check keeps
            // Dispose from throwing when nothing was written.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private static string Show(DataGridView AGrid)
        {
            // Only visible columns give captions, but the first row's values come from all its
            // cells. With no rows, only the captions are returned, as in "选择,编号|False,W01" versus
            // "选择,编号".
            return string.Join(",", AGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText))
                + (AGrid.RowCount > 0 ? "|" + string.Join(",", AGrid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)) : "");
        }

        [Fact]
        public void MaterialBillPickerShowsItsMaterialsByName()
        {
            // MODULE.CLRK 选择字典材料 (EDITOR.ZDCL): the offered materials and the picked one (material 21) by name.
            string LOffered = null, LPicked = null;
            // The handler runs while the picker is open: it moves material 21 to the picked side,
            // records both grids and cancels the editor.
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
                    // The action is found by its text among the components the page owns; Single
                    // throws if none or several carry that text.
                    GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择字典材料").Execute();
                }
                finally
                {
                    GEPSEditor.FormShown -= LShown;
                }
            // Only the captions and the separator are checked for the offered grid, since its
            // first row depends on the dictionary's contents.
            Assert.StartsWith("材料编码,材料名称,规格型号,单位,材料类别|", LOffered);
            Assert.Equal("材料编码,材料名称,规格型号,单位,材料类别|0101,螺纹钢,HRB400 Φ20,吨,钢材", LPicked);
        }

        [Fact]
        public void RepairItemPickerShowsTheContractsItemsByName()
        {
            // MODULE.CLCZFCD 选择维修项 (edtrSelectCZHTCLWXX, a check-box picker): a contract's repair item by name.
            ChangeList LItems = new ChangeList();
            // A single repair item, 900001, is stored before the module opens, so it is the first
            // row the picker offers.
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
            // The check-box column shows False because nothing is ticked, and the price 15.0 is
            // formatted as 15.
            Assert.Equal("选择,编号,维修项名称,单位,单价|False,W01,钢管维修,根,15", LOffered);
        }
    }
}
