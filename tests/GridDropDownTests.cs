using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CLZZCCD;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Components;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Reference cells of grids and record grids (framework/GSP/WinForm/Grids/GSPDBCustomGrid.cs): the rows
    /// offered by name, and fields reached through a reference shown as their own.</summary>
    [Collection("Server")]
    public class GridDropDownTests : IDisposable
    {
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-dropdown-" + Guid.NewGuid().ToString("N"));

        public GridDropDownTests()
        {
            Restart();
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
            FrameworkAuthorization.SignIn();
        }

        /// <summary>The module's frame in a shown form (cells are edited in a shown grid).</summary>
        private static GEPSBillFrame Open(string AModuleCode)
        {
            GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
            Form LForm = new Form { Width = 1000, Height = 700 };
            LFrame.Dock = DockStyle.Fill;
            LForm.Controls.Add(LFrame);
            LForm.Show();
            return LFrame;
        }

        private static void Press(Control AControl, Keys AKey)
        {
            Message LMessage = Message.Create(AControl.Handle, 0x100, (IntPtr)(int)AKey, IntPtr.Zero); // WM_KEYDOWN
            AControl.PreProcessMessage(ref LMessage);
        }

        [Fact]
        public void FeeRowsPickTheirCostSubjectByName()
        {
            // QTSRJZD 费用项明细 (src's GEPSBillFYDetailFrame, Fymx.GSF: 成本科目 CBKMID shown as ~CBKMID.MC): the subject's cell
            // lists the subjects by name; Down to 人工费 and Enter tells DropDownListSelectedEvents its key while the row still
            // has none, then stores it; the second row picks 材料费; both are read back after a restart.
            GEPSBillFrame LFrame = Open("MODULE.QTSRJZD");
            GEPSBillFYDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillFYDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            string LSelected = "";
            LPage.ggBillDetail.DropDownListSelectedEvents += (s, e) => LSelected += e.SelItem + (e.Field.IsNull ? " was empty;" : ";");
            foreach (string LName in new[] { "人工费", "材料费" })
            {
                LPage.acAdd.Execute();
                LPage.ggBillDetail.SetCellText(0, LPage.ggBillDetail.RowCount - 1, "fee " + LName);
                LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[2, LPage.ggBillDetail.RowCount - 1];
                Assert.True(LPage.ggBillDetail.BeginEdit(true), "edit");
                int LIndex = LPage.ggBillDetail.GetDropDownItems(2, LPage.ggBillDetail.RowCount - 1).FindIndex(i => i.Key == LName);
                for (int i = 0; i <= LIndex; i++)
                    Press(LPage.ggBillDetail.EditingControl, Keys.Down);
                Press(LPage.ggBillDetail.EditingControl, Keys.Enter);
                Assert.Equal(LName, LPage.ggBillDetail.GetCellText(2, LPage.ggBillDetail.RowCount - 1));
            }
            Assert.Equal("62 was empty;61 was empty;", LSelected);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.QTSRJZD");
            Assert.Equal(new[] { "fee 材料费 61", "fee 人工费 62" }, LFrame.BizModel.TableByName("SR_QTSRJZD_FYMX").CreateRecordList("BillID = " + LBillID)
                .Cast<IGSPRecord>().OrderBy(r => r.GetAsInteger("CBKMID")).Select(r => r.GetAsString("MC") + " " + r.GetAsInteger("CBKMID")));
        }

        /// <summary>A bill in its own window (GEPSPopupModule, as 检查科目挂接's 打开单据挂接科目 opens one) closes on 关闭 after its
        /// row's 成本科目 was picked from the cell's list and saved: the list, left on the window, kept the window open and empty.</summary>
        [Fact]
        public void BillWindowClosesAfterASubjectPickedFromTheList()
        {
            GEPSPopupModule LPopup = new GEPSPopupModule("MODULE.QTSRJZD", new GEPSModuleContext(3), null, false);
            LPopup.Show();
            GEPSBillFrame LFrame = (GEPSBillFrame)LPopup.Module;
            Form LForm = LFrame.FindForm();
            GEPSBillFYDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillFYDetailFrame>().Single();
            LPage.Active();
            LFrame.NewBill();
            LPage.acAdd.Execute();
            LPage.ggBillDetail.SetCellText(0, 0, "fee");
            LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[2, 0];
            Assert.True(LPage.ggBillDetail.BeginEdit(true), "edit");
            Press(LPage.ggBillDetail.EditingControl, Keys.Down);
            Press(LPage.ggBillDetail.EditingControl, Keys.Enter);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Braletor.GSP.WinForm.GSPComponent.OwnedBy(LFrame).OfType<Braletor.GSP.WinForm.Actions.GSPAction>().Single(a => a.Name == "acClose").Execute();
            Assert.True(LForm.IsDisposed);
        }

        [Fact]
        public void TypedCodePicksItsMaterialAndANumberNamingNoneIsRefused()
        {
            // CLRK 入库明细 (Detail.GSF: 材料编码 ~CLID.BM, column 5): 0102 typed and Enter picks 圆钢 (22) on the second line;
            // 0104 (no material's code) and 24 (钢管's key) typed and Enter, and 22 (圆钢's key) written, keep each line's
            // material, also after a restart.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            using (Form LForm = LFrame.FindForm())
            {
                GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single();
                LPage.Active();
                int LBillID = LFrame.NewBill().ID;
                LPage.acAdd.Execute();
                Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "螺纹钢"));
                LPage.acAdd.Execute();
                foreach (var LTyped in new[] { new { Row = 1, Text = "0102" }, new { Row = 0, Text = "0104" }, new { Row = 1, Text = "24" } })
                {
                    LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[5, LTyped.Row];
                    Assert.True(LPage.ggBillDetail.BeginEdit(true), "edit");
                    LPage.ggBillDetail.EditingControl.Text = LTyped.Text;
                    Press(LPage.ggBillDetail.EditingControl, Keys.Enter);
                }
                Assert.False(LPage.ggBillDetail.SetCellText(5, 0, "22"));
                Assert.Equal("螺纹钢 圆钢", LPage.ggBillDetail.GetCellText(0, 0) + " " + LPage.ggBillDetail.GetCellText(0, 1));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                Restart();
                Assert.Equal(new[] { 21, 22 }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID")).OrderBy(i => i));
            }
        }

        [Fact]
        public void TypedCodeBeatsTheHighlightedRowAndAnEmptiedCellHoldsNoKey()
        {
            // CLRK 入库明细 材料编码 (column 5) of a line of 圆钢: Down (0101 螺纹钢 highlighted), 0201 typed and Enter picks
            // 普通硅酸盐水泥 (23); Down, the cell emptied and Enter leaves the line no material, though one with no code is listed;
            // Escape closes the list.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            using (Form LForm = LFrame.FindForm())
            {
                GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillGridDetailFrame>().Single();
                LPage.Active();
                LFrame.NewBill();
                LPage.acAdd.Execute();
                Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "圆钢"));
                IGSPTable LMaterials = LFrame.BizModel.TableByName("CL_CLZD");
                LMaterials.Append(LMaterials.NewRecord("MC", new object[] { "no code" }));
                string LStored = "";
                foreach (string LText in new[] { "0201", "" })
                {
                    LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[5, 0];
                    Assert.True(LPage.ggBillDetail.BeginEdit(true), "edit");
                    Press(LPage.ggBillDetail.EditingControl, Keys.Down);
                    LPage.ggBillDetail.EditingControl.Text = LText;
                    Press(LPage.ggBillDetail.EditingControl, Keys.Enter);
                    IGSPField LField = LPage.ggBillDetail.FieldOf(5, 0);
                    LStored += (LField.IsNull ? "null" : LField.AsString) + ";";
                }
                Assert.Equal("23;null;", LStored);
                LPage.ggBillDetail.BeginEdit(true);
                Press(LPage.ggBillDetail.EditingControl, Keys.Escape);
                Assert.False(LForm.Controls.OfType<ListBox>().Single().Visible);
            }
        }

        [Fact]
        public void FormCellListsTheBillsStandardsFormsWhateverItsStyle()
        {
            // GCZLJL 资料分类 (Detail.GSF: 表单 ~DBGFFLZLID.MC) of a bill on standard 801 lists 801's forms (of 801's style 822),
            // not 802's, with the built-in 表单样式 (301, no standard) and with a style of 802.
            ChangeList LData = new ChangeList();
            LData.Table("DBGFML").Inserts.AddRange(new[] { new ServerRow { { "DBGFID", 801 } }, new ServerRow { { "DBGFID", 802 } } });
            LData.Table("JG_DBGF_FLZL").Inserts.AddRange(new[] { new ServerRow { { "DBGFFLZLID", 811 }, { "BillID", 801 }, { "MC", "FormA1" }, { "ZJMLID", 822 } },
                new ServerRow { { "DBGFFLZLID", 812 }, { "BillID", 801 }, { "MC", "FormA2" }, { "ZJMLID", 822 } }, new ServerRow { { "DBGFFLZLID", 813 }, { "BillID", 802 }, { "MC", "FormB1" } } });
            LData.Table("JG_DBGF_ZJML").Inserts.AddRange(new[] { new ServerRow { { "ZJMLID", 821 }, { "DBGFID", 802 } }, new ServerRow { { "ZJMLID", 822 }, { "DBGFID", 801 } } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.GCZLJL");
            GEPSGCZLJL_ZLMLDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSGCZLJL_ZLMLDetailFrame>().Single();
            LPage.Active();
            LFrame.NewBill().SetAsInteger("DBGFID", 801);
            LPage.acAdd.Execute();
            foreach (int LStyle in new[] { 301, 821 })
            {
                LPage.CurrentFLRecord.SetAsInteger("ZJMLID", LStyle);
                Assert.Equal("FormA1 FormA2", string.Join(" ", LPage.ggBillDetail.GetDropDownItems(0, 0).Select(i => i.Key)));
            }
        }

        [Fact]
        public void RepairItemCellListsTheExitBillsContractsItems()
        {
            // CLZLCCD 维修项明细 (WXXMX.GSF: 维修项名称 ~ZLHTWXXMXID.MC): an item under the repair row of a bill on contract 9700
            // lists 9700's items, not 9701's.
            ChangeList LData = new ChangeList();
            LData.Table("CL_ZLHT").Inserts.AddRange(new[] { new ServerRow { { "CLZLHTID", 9700 } }, new ServerRow { { "CLZLHTID", 9701 } } });
            LData.Table("CL_ZLHT_WXXMX").Inserts.AddRange(new[] { new ServerRow { { "ZLHTWXXMXID", 9702 }, { "BillID", 9700 }, { "MC", "Weld" } },
                new ServerRow { { "ZLHTWXXMXID", 9703 }, { "BillID", 9700 }, { "MC", "Paint" } }, new ServerRow { { "ZLHTWXXMXID", 9704 }, { "BillID", 9701 }, { "MC", "Fix" } } });
            GEPSServiceAgent.Server.Save(LData);
            GEPSBillFrame LFrame = Open("MODULE.CLZLCCD");
            GEPSZLZZCLCCD_WXXMXDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSZLZZCLCCD_WXXMXDetailFrame>().Single();
            LPage.Active();
            LFrame.NewBill().SetAsInteger("ZLHTID", 9700);
            IGSPTable LItems = LFrame.BizModel.TableByName("CL_ZLCCD_WXXMX", "");
            LItems.Append(LItems.NewRecord("ZLCCDMXID", new object[] { LPage.dsBillDetail.CurrentRecord.ID }));
            Assert.Equal("Weld Paint", string.Join(" ", LPage.ggBillDetail.GetDropDownItems(0, 1).Select(i => i.Key)));
        }

        [Fact]
        public void DateThroughReferenceShowsAsDate()
        {
            // AQTR's bill info (BillInfo.LEF: 编制日期 DisplayExpr ~DJID.BZRQ): a new bill shows its bill's date, today, as a date.
            GEPSBillFrame LFrame = Open("MODULE.AQTR");
            LFrame.NewBill();
            int LRow = Enumerable.Range(0, LFrame.grgBillInfo.RowCount).Single(r => LFrame.grgBillInfo.GetCellText(0, r) == "编制日期");
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), LFrame.grgBillInfo.GetCellText(1, LRow));
        }
    }
}
