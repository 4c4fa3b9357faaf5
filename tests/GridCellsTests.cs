using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Business.Modules.CLDBJS;
using Braletor.GEPS.Business.Modules.JD;
using Braletor.GEPS.Business.Modules.ZD;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Cells of a bill's lines that show a field of a referred row (framework/GSP/WinForm/Grids/GSPDBCustomGrid.cs):
    /// the name or code picks the row, the others change nothing; a material's unit cell lists its units.</summary>
    [Collection("Server")]
    public class GridCellsTests : OwnServerTests
    {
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

        /// <summary>螺纹钢 (21) converts to 千克 (900001, 0.001) and 根 (900002, 0.05).</summary>
        private static void SaveRebarUnits()
        {
            ChangeList LUnits = new ChangeList();
            LUnits.Table("CL_DWHSZD").Inserts.AddRange(new[] { new ServerRow { { "DWHSID", 900001 }, { "CLID", 21 }, { "HSDW", "千克" }, { "HSXS", 0.001 } },
                new ServerRow { { "DWHSID", 900002 }, { "CLID", 21 }, { "HSDW", "根" }, { "HSXS", 0.05 } } });
            GEPSServiceAgent.Server.Save(LUnits);
        }

        [Fact]
        public void MaterialLineNamesItsMaterialAndRenamesNone()
        {
            // CLRK 入库明细 (GEPSBillCLDetailFrame, Detail.GSF: 材料名称 ~CLID.MC, 规格型号 ~CLID.GGXH): two lines take 螺纹钢 and
            // 圆钢 by name; Rebar2 names no material and 规格型号 is the dictionary's, so neither is taken; the dictionary keeps
            // its names after a restart.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            foreach (string LName in new[] { "螺纹钢", "圆钢" })
            {
                LPage.acAdd.Execute();
                Assert.True(LPage.ggBillDetail.SetCellText(0, LPage.ggBillDetail.RowCount - 1, LName));
                Assert.True(LPage.ggBillDetail.SetCellText(2, LPage.ggBillDetail.RowCount - 1, "10"));
            }
            Assert.False(LPage.ggBillDetail.SetCellText(0, 0, "Rebar2"));
            Assert.False(LPage.ggBillDetail.SetCellText(1, 1, "Φ99"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal(new[] { 21, 22 }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID")).OrderBy(i => i));
            Assert.Equal("螺纹钢 HRB400 Φ20", string.Join(" ", GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_CLZD", "CLID = 21", null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + r.GetAsString("GGXH"))));
        }

        [Fact]
        public void SettlementLinePicksItsMaterialsUnitAndRescales()
        {
            // 螺纹钢 converts to 千克 (0.001) and 根 (0.05); a transfer (CLKFDBD) of 10 螺纹钢 and 30 圆钢 is settled by material on
            // CLDBJSD: the 螺纹钢 line's unit cell lists its two units, the 圆钢 line's none; 根 picked, GEPSCLDBJSDFrame makes
            // the quantity 10 × 1 / 0.05 = 200, shown in 根 after a restart.
            SaveRebarUnits();
            GEPSBillFrame LTransfers = Open("MODULE.CLKFDBD");
            GEPSBillCLDetailFrame LLines = LTransfers.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LLines.Active();
            int LTransfer = LTransfers.NewBill().ID;
            foreach (var LRow in new[] { new { CL = 21, SL = 10.0 }, new { CL = 22, SL = 30.0 } })
            {
                LLines.acAdd.Execute();
                LLines.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LRow.CL);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("SL", LRow.SL);
                LLines.dsBillDetail.CurrentRecord.SetAsFloat("DJ", 400);
            }
            LTransfers.LogCommand();
            Assert.True(LTransfers.Save(null));

            GEPSBillFrame LFrame = Open("MODULE.CLDBJSD");
            LFrame.NewBill().SetAsInteger("JSFS", 1);
            EventHandler LShown = (s, e) =>
            {
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)((GEPSEditor)s).EditorFrame).PopupSelectDetailFrame;
                LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(LTransfer);
                LPick.acMoveIn.Execute();
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                GSPComponent.OwnedBy(LFrame.DetailFrames.OfType<GEPSDBJSD_DJMXFrame>().Single()).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Text == "选择单据").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            GEPSBillGridDetailFrame LPage = LFrame.DetailFrames.Single(f => f.GetType() == typeof(GEPSBillGridDetailFrame)) as GEPSBillGridDetailFrame;
            LPage.Active();
            int LRebar = Enumerable.Range(0, LPage.ggBillDetail.RowCount).Single(r => LPage.ggBillDetail.GetCellText(0, r) == "螺纹钢");
            Assert.Equal(new[] { "千克", "根" }, LPage.ggBillDetail.GetDropDownItems(2, LRebar).Select(i => i.Key).OrderBy(k => k == "根"));
            Assert.Empty(LPage.ggBillDetail.GetDropDownItems(2, 1 - LRebar));
            Assert.True(LPage.ggBillDetail.SetCellText(2, LRebar, "根"));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            LFrame = Open("MODULE.CLDBJSD");
            LPage = LFrame.DetailFrames.Single(f => f.GetType() == typeof(GEPSBillGridDetailFrame)) as GEPSBillGridDetailFrame;
            LPage.Active();
            Assert.Equal(new[] { "圆钢 吨 30", "螺纹钢 根 200" }, Enumerable.Range(0, LPage.ggBillDetail.RowCount)
                .Select(r => string.Join(" ", new[] { 0, 2, 5 }.Select(c => LPage.ggBillDetail.GetCellText(c, r)))).OrderBy(t => t, StringComparer.Ordinal));
        }

        [Fact]
        public void LineWhoseMaterialChangesLosesTheOldMaterialsUnit()
        {
            // CLRK 入库明细 (GEPSBillCLDetailFrame clears DWHSID when a line's material changes): 螺纹钢 (units 千克, 根) in 根 on
            // two lines; the second changed to 圆钢 by name shows 圆钢's 吨 and no unit (its empty unit list takes no key typed),
            // the first keeps 根, also after a restart.
            SaveRebarUnits();
            Restart();
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            using (Form LForm = LFrame.FindForm())
            {
                GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
                LPage.Active();
                int LBillID = LFrame.NewBill().ID;
                for (int LRow = 0; LRow < 2; LRow++)
                {
                    LPage.acAdd.Execute();
                    Assert.True(LPage.ggBillDetail.SetCellText(0, LRow, "螺纹钢"));
                    Assert.True(LPage.ggBillDetail.SetCellText(4, LRow, "根"));
                }
                Assert.True(LPage.ggBillDetail.SetCellText(0, 1, "圆钢"));
                Assert.False(LPage.ggBillDetail.SetCellText(4, 1, "900002"));
                Assert.Equal("根 吨", LPage.ggBillDetail.GetCellText(4, 0) + " " + LPage.ggBillDetail.GetCellText(4, 1));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                Restart();
                Assert.Equal(new[] { "21 900002", "22 " }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID") + " " + r.GetAsString("DWHSID")).OrderBy(t => t));
            }
        }

        [Fact]
        public void StockCountLinePicksItsMaterialsUnitByName()
        {
            // CLKFPDD 材料明细 (Detail.GSF: 单位 DWHSID, column 6; the module's query loads CL_DWHSZD): a 螺纹钢 line's unit cell
            // lists 千克 and 根, 20 typed is refused, 根 typed is stored (900002), also after a restart.
            SaveRebarUnits();
            GEPSBillFrame LFrame = Open("MODULE.CLKFPDD");
            using (Form LForm = LFrame.FindForm())
            {
                GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().First();
                LPage.Active();
                int LBillID = LFrame.NewBill().ID;
                LPage.acAdd.Execute();
                Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "螺纹钢"));
                Assert.Equal(new[] { "千克", "根" }, LPage.ggBillDetail.GetDropDownItems(6, 0).Select(i => i.Key).OrderBy(k => k == "根"));
                Assert.False(LPage.ggBillDetail.SetCellText(6, 0, "20"));
                Assert.True(LPage.ggBillDetail.SetCellText(6, 0, "根"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                Restart();
                Assert.Equal(900002, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_PDD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                    .Cast<IGSPRecord>().Single().GetAsInteger("DWHSID"));
            }
        }

        [Fact]
        public void ClickedCellTakesTheDigitsTyped()
        {
            // A picker's dialog closed (here: another form holds the focus, as none with no window manager): one click on
            // CLRK's 数量 cell, then 1 2 typed go to the control holding the focus (as the keys do) and make the line's 12.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            LPage.acAdd.Execute();
            Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "螺纹钢"));
            Form LDialog = new Form();
            TextBox LBox = new TextBox();
            LDialog.Controls.Add(LBox);
            LDialog.Show();
            LBox.Focus();
            MethodInfo LWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            Action<Control, int, int, int> LSend = (c, m, w, l) => LWndProc.Invoke(c, new object[] { Message.Create(c.Handle, m, (IntPtr)w, (IntPtr)l) });
            Rectangle LCell = LPage.ggBillDetail.GetCellDisplayRectangle(2, 0, false);
            LSend(LPage.ggBillDetail, 0x201, 1, (LCell.Y + 5) << 16 | (LCell.X + 5)); // WM_LBUTTONDOWN, WM_LBUTTONUP
            LSend(LPage.ggBillDetail, 0x202, 0, (LCell.Y + 5) << 16 | (LCell.X + 5));
            Func<Control, IEnumerable<Control>> LAll = null;
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            foreach (char LKey in "12")
            {
                Control LFocused = Application.OpenForms.Cast<Form>().SelectMany(f => LAll(f)).Single(c => c.Focused);
                LSend(LFocused, 0x100, LKey, 0); // WM_KEYDOWN, WM_CHAR
                LSend(LFocused, 0x102, LKey, 0);
            }
            LDialog.Dispose();
            Assert.True(LPage.ggBillDetail.EndEdit());
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal(12, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                .Cast<IGSPRecord>().Single().GetAsFloat("SL"));
        }

        [Fact]
        public void TickedCheckBoxIsWrittenAtTheClick()
        {
            // JDJH's task Dig saved; a click on its 关键 (GJLJ) check box writes the tick at once (保存 enabled with the cell
            // not left); saved, it is ticked after a restart.
            GEPSBillFrame LFrame = Open("MODULE.JDJH");
            GEPSJDDetailFrame LPage = (GEPSJDDetailFrame)LFrame.DetailFrames.Single();
            LPage.Active();
            LFrame.NewBill();
            LPage.acAdd.Execute();
            LPage.dsBillDetail.CurrentRecord.SetAsString("MC", "Dig");
            Assert.True(LFrame.Save(null));
            MethodInfo LWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            Rectangle LCell = LPage.ggBillDetail.GetCellDisplayRectangle(LPage.ggBillDetail.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "关键").Index, 0, false);
            foreach (int LMessage in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP at the box
                LWndProc.Invoke(LPage.ggBillDetail, new object[] { Message.Create(LPage.ggBillDetail.Handle, LMessage, (IntPtr)(LMessage == 0x201 ? 1 : 0),
                    (IntPtr)((LCell.Y + LCell.Height / 2) << 16 | (LCell.X + LCell.Width / 2))) });
            LFrame.alModule.UpdateActions();
            Assert.True(LFrame.acSave.Enabled);
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.True(GEPSServiceAgent.LoadTable(new GSPMemModel(), "JD_RW", null, null).CreateRecordList("").Cast<IGSPRecord>().Single().GetAsBoolean("GJLJ"));
        }

        [Fact]
        public void TaskMovedUpTakesItsOutlineCode()
        {
            // JDJH's tasks Dig, Pour, Wall; 上移 of Wall (src's handler moves the gantt's task after the grid moved its row)
            // gives the tasks the outline codes of their new order, read back after a restart.
            GEPSBillFrame LFrame = Open("MODULE.JDJH");
            GEPSJDDetailFrame LPage = (GEPSJDDetailFrame)LFrame.DetailFrames.Single();
            LPage.Active();
            LFrame.NewBill();
            foreach (string LName in new[] { "Dig", "Pour", "Wall" })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
            }
            LPage.acMoveUp.Execute();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal("Dig 1;Pour 3;Wall 2", string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), "JD_RW", null, null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + r.GetAsString("DGH")).OrderBy(t => t)));
        }

        [Fact]
        public void TasksAfterADeletedOneTakeTheirOutlineCodes()
        {
            // JDJH's tasks Dig, Pour, Wall; 删除 of Dig gives Pour and Wall the outline codes 1 and 2, read back after a restart.
            GEPSBillFrame LFrame = Open("MODULE.JDJH");
            GEPSJDDetailFrame LPage = (GEPSJDDetailFrame)LFrame.DetailFrames.Single();
            LPage.Active();
            LFrame.NewBill();
            foreach (string LName in new[] { "Dig", "Pour", "Wall" })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
            }
            LPage.dsBillDetail.CurrentRecord = LPage.dsBillDetail.RowNodes[0].RecordIntf;
            LPage.acDelete.Execute();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal("Pour 1;Wall 2", string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), "JD_RW", null, null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + r.GetAsString("DGH")).OrderBy(t => t)));
        }

        [Fact]
        public void ImportedTaskMovedUpTakesItsOutlineCode()
        {
            // JDJH: Dig, Pour, Wall exported (导出Excel) from a plan and imported (导入Excel) into a new one; 上移 of Wall
            // moves it before Pour in the Gantt as in the grid, and the tasks take the codes of their order, read back after a restart.
            string LFile = System.IO.Path.Combine(FRoot, "任务.xls");
            ExcelOpUtils.FileHook = AImport => LFile;
            try
            {
                GEPSBillFrame LFrame = Open("MODULE.JDJH");
                GEPSJDDetailFrame LPage = (GEPSJDDetailFrame)LFrame.DetailFrames.Single();
                LPage.Active();
                LFrame.NewBill();
                foreach (string LName in new[] { "Dig", "Pour", "Wall" })
                {
                    LPage.acAdd.Execute();
                    LPage.dsBillDetail.CurrentRecord.SetAsString("MC", LName);
                }
                LPage.acExportExcel.Execute();
                int LBillID = LFrame.NewBill().ID;
                LPage.acImportExcel.Update();
                LPage.acImportExcel.Execute();
                Application.DoEvents(); // the gantts' rebuild the grid's rebind posted
                LPage.dsBillDetail.CurrentRecord = LPage.dsBillDetail.RowNodes[2].RecordIntf;
                LPage.acMoveUp.Execute();
                ListView LGantt = (ListView)((IList<IGEPSNativeGantt>)typeof(GEPSJDDetailFrame).GetField("gantts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LPage))[0];
                Assert.Equal("Dig;Wall;Pour", string.Join(";", LGantt.Items.Cast<ListViewItem>().Select(i => i.Text)));
                Assert.True(LFrame.Save(null));
                Restart();
                Assert.Equal("Dig 1;Pour 3;Wall 2", string.Join(";", GEPSServiceAgent.LoadTable(new GSPMemModel(), "JD_RW", "BillID = " + LBillID, null).CreateRecordList("")
                    .Cast<IGSPRecord>().Select(r => r.GetAsString("MC") + " " + r.GetAsString("DGH")).OrderBy(t => t)));
            }
            finally
            {
                ExcelOpUtils.FileHook = null;
            }
        }

        [Fact]
        public void DownEndsTheEditInTheLastRow()
        {
            // CLRK's one line: 7 typed in its 数量 cell, then Down (through the key handling, as the message loop does) writes
            // it, as Enter does; 7 after a restart.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            LPage.acAdd.Execute();
            Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "螺纹钢"));
            LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[2, 0];
            Assert.True(LPage.ggBillDetail.BeginEdit(true));
            LPage.ggBillDetail.EditingControl.Text = "7";
            Message LDown = Message.Create(LPage.ggBillDetail.EditingControl.Handle, 0x100, (IntPtr)Keys.Down, IntPtr.Zero); // WM_KEYDOWN
            Assert.True(LPage.ggBillDetail.EditingControl.PreProcessMessage(ref LDown));
            Assert.False(LPage.ggBillDetail.IsCurrentCellInEditMode);
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal(7, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                .Cast<IGSPRecord>().Single().GetAsFloat("SL"));
        }

        [Fact]
        public void MaterialRowsAreNumberedInOrder()
        {
            // 材料字典 numbers its materials by GEPSModuleUtils.ModifyRecNo (GEPSCLJXZDBaseFrame): 钢材's 螺纹钢 and 圆钢 are 1 and 2.
            GEPSCLZDFrame LFrame = (GEPSCLZDFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLZD", new GEPSModuleContext(1));
            GEPSGrid LGrid = (GEPSGrid)typeof(GEPSCLJXZDBaseFrame).GetField("ggData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LFrame);
            MethodInfo LRowNo = typeof(GEPSGrid).GetMethod("RowNoText", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(new[] { "1", "2" }, Enumerable.Range(0, LGrid.RowCount).Select(r => (string)LRowNo.Invoke(LGrid, new object[] { r })));
        }

        [Fact]
        public void OrganisationListShowsInFullUnderASmallGrid()
        {
            // GSCBZBFX's filter: the 机构 record grid is one row high; its list of the four organisations shows whole on the form.
            GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GSCBZBFX", new GEPSModuleContext(1));
            Form LForm = new Form { Width = 1000, Height = 700 };
            LFrame.Dock = DockStyle.Fill;
            LForm.Controls.Add(LFrame);
            LForm.Show();
            Func<Control, IEnumerable<Control>> LAll = null;
            LAll = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(LAll(x)));
            GEPSRecordGrid LGrid = LAll(LFrame).OfType<GEPSRecordGrid>().First(g => g.Visible && g.RowCount > 0 && g.GetCellText(0, 0) == "机构");
            LGrid.CurrentCell = LGrid[1, 0];
            Assert.True(LGrid.BeginEdit(true));
            ListBox LList = LForm.Controls.OfType<ListBox>().Single(l => l.Visible);
            Assert.Equal(4, LList.Items.Count);
            Assert.True(LList.Height >= 4 * LList.ItemHeight, LList.Height + " high");
        }

        [Fact]
        public void DoubleClickInAMaterialCellRunsTheMaterialPicker()
        {
            // CLRK 入库明细: a double click in a line's 材料名称 (field CLID, GEPSBillCLDetailFrame's DirectInputFieldNames) runs
            // 选择字典材料 (acSelect) as its button does: the 圆钢 picked shows as a new line, kept after a restart.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            LPage.acAdd.Execute();
            Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "螺纹钢"));
            EventHandler LShown = (s, e) =>
            {
                GEPSMultiSelectDetailFrame LPick = (GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)((GEPSEditor)s).EditorFrame).PopupSelectDetailFrame;
                LPick.dsData.CurrentRecord = LPick.tblData.TableIntf.FindByID(22);
                LPick.acMoveIn.Execute();
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[0, 0];
                Assert.True(LPage.ggBillDetail.BeginEdit(true)); // a double click's first click begins the edit
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(LPage.ggBillDetail, new object[] { new DataGridViewCellEventArgs(0, 0) });
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Assert.Equal("圆钢", LPage.ggBillDetail.GetCellText(0, 1));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal(new[] { 21, 22 }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID")).OrderBy(i => i));
        }

        [Fact]
        public void LineDeletedWhileItsQuantityIsTypedGoes()
        {
            // CLRK 入库明细: 删除材料 clicked while the first line's 数量 is still being typed (the toolbar leaves the edit open)
            // takes that line away and the screen goes on; the second line stays and is saved.
            GEPSBillFrame LFrame = Open("MODULE.CLRK");
            GEPSBillCLDetailFrame LPage = LFrame.DetailFrames.OfType<GEPSBillCLDetailFrame>().Single();
            LPage.Active();
            int LBillID = LFrame.NewBill().ID;
            LPage.acAdd.Execute();
            Assert.True(LPage.ggBillDetail.SetCellText(0, 0, "螺纹钢"));
            LPage.acAdd.Execute();
            Assert.True(LPage.ggBillDetail.SetCellText(0, 1, "圆钢"));
            LPage.ggBillDetail.CurrentCell = LPage.ggBillDetail[2, 0];
            Assert.True(LPage.ggBillDetail.BeginEdit(true));
            LPage.ggBillDetail.EditingControl.Text = "7";
            LPage.acDelete.Update();
            LPage.acDelete.Execute();
            Assert.Equal("圆钢", LPage.ggBillDetail.GetCellText(0, 0));
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            Restart();
            Assert.Equal(new[] { 22 }, GEPSServiceAgent.LoadTable(new GSPMemModel(), "CL_RKD_MX", "BillID = " + LBillID, null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CLID")));
        }
    }
}
