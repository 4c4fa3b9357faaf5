/*
 * Opens bill modules against a LocalServer whose data lives in a per-instance temp folder, then
 * saves or seeds records. After a Restart, the tests assert what header grids, lists, drop-downs
 * and pickers show by name. The constructor connects and signs in, tests call Restart again to
 * read stored data back, and Dispose disconnects and deletes the folder. Modal dialogs are
 * answered either through the static GEPSEditor.FormShown event or by Application.Idle handlers
 * that search the open forms; OfferedContracts, Picker and the locate test unhook these in
 * finally. Picker and PickerGrid report a picker's visible captions and first row, and can accept
 * every row.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Business;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The subcontract, income, plan, budget, ledger and other bills' headers (BillInfo.LEF under their
    /// module's folder): fields by name, read after starting again.</summary>
    [Collection("Server")]
    public class HeadersOtherTests : IDisposable
    {
        /// <summary>
        /// Each instance (one per test under xUnit) gets its own data folder name, which Dispose
        /// removes.
        /// </summary>
        private readonly string FData = Path.Combine(Path.GetTempPath(), "geps-headers-" + Guid.NewGuid().ToString("N"));

        public HeadersOtherTests()
        {
            // Connecting in the constructor means every test starts signed in against its own
            // folder.
            Restart();
        }

        public void Dispose()
        {
            // The agent is pointed at no server before the folder is deleted recursively.
            GEPSServiceAgent.Connect(null);
            if (Directory.Exists(FData))
                Directory.Delete(FData, true);
        }

        private void Restart()
        {
            // The Config folder beside the test assembly and FData are passed to each new
            // LocalServer. Running this again over the same FData is the restart the tests read
            // back through.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), FData));
            // SignIn follows every connect, so later GetCurrentSession calls have a session to
            // use.
            FrameworkAuthorization.SignIn();
        }

        [Fact]
        public void ContractReviewHeaderShowsItsFieldsAndPickedCategoryByName()
        {
            // GEPSSGHTPS's bill info: the category picked by name from its cell's list comes back by name after starting again.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSSGHTPS", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            int LID = LBill.ID;
            // Row 3's caption is checked first, so the drop-down read below is known to belong to
            // the 工程类别 cell.
            Assert.Equal("工程类别", LFrame.grgBillInfo.GetCellText(0, 3));
            LBill.SetAsInteger("XMID", 1);
            // The category id is taken from the cell's own drop-down by its shown key 铁路, so no id
            // is hard-coded. Single fails if the key is missing or repeated.
            LBill.SetAsInteger("GCLBID", LFrame.grgBillInfo.GetDropDownItems(1, 3).Single(i => i.Key == "铁路").Value);
            LBill.SetAsFloat("JZMJ", 1200);
            LBill.SetAsString("CS", "6");
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSSGHTPS", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            // From row 2 on, every row is caption:value. JZMJ, set as 1200, must show as 1200, and
            // unset fields show a caption with a bare colon.
            Assert.Equal("项目:示范项目;工程类别:铁路;建筑面积:1200;层数:6;用工:;跨度:;部队驻地:;地域:", string.Join(";", Enumerable.Range(2,
                LFrame.grgBillInfo.RowCount - 2).Select(r => LFrame.grgBillInfo.GetCellText(0, r) + ":" + LFrame.grgBillInfo.GetCellText(1, r))));
            LFrame.Dispose();
        }

        [Fact]
        public void EmergencyRecordTakesItsUnitAndPlan()
        {
            // YJJL: a new record is stamped with the organisation (src's trigger on ZY_KZB), its plan typed in comes back.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YJJL", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            int LID = LBill.ID;
            LBill.SetAsString("I2", "YA-01");
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.YJJL", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            // Only rows 2 and 3 are compared. 演练单位 is never set by the test, so its name must come
            // from what the record is stamped with when it is made.
            Assert.Equal("演练单位:示范项目;预案编号:YA-01", string.Join(";", Enumerable.Range(2, 2).Select(r => LFrame.grgBillInfo.GetCellText(0, r) + ":" + LFrame.grgBillInfo.GetCellText(1, r))));
            LFrame.Dispose();
        }

        [Fact]
        public void LabourRewardBillsListTheirNumbers()
        {
            // LWFBJFD: two bills with their cost subjects; after starting again the list names each by number (BillInfo.LEF,
            // as its sibling ZYFBJFD's), and the bill info offers no 奖罚类型 (JFDLX, the window's kind its frame stamps).
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJFD", new GEPSModuleContext(3));
            // Two bills are made, one per cost subject id, and the assertion expects them numbered
            // 001 and 002 in that creation order.
            foreach (int LSubject in new[] { 61, 62 })
            {
                LFrame.NewBill().SetAsInteger("CBKMID", LSubject);
                Assert.True(LFrame.Save(null));
            }
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJFD", new GEPSModuleContext(3));
            // Each list row becomes the column-0 caption, the number and cell 4. The numbers embed
            // the current year and month, and the texts are sorted so the list's own order does
            // not matter.
            Assert.Equal("单据编号 LWFBJFD-" + DateTime.Today.ToString("yyyyMM") + "-001 材料费;单据编号 LWFBJFD-" + DateTime.Today.ToString("yyyyMM")
                + "-002 人工费", string.Join(";", Enumerable.Range(0, 2).Select(r => LFrame.ggBillList.Columns[0].HeaderText + " "
                + LFrame.ggBillList.GetCellText(0, r) + " " + LFrame.ggBillList.GetCellText(4, r)).OrderBy(t => t)));
            // None of the header's captions in column 0 may be 奖罚类型.
            Assert.DoesNotContain("奖罚类型", Enumerable.Range(0, LFrame.grgBillInfo.RowCount).Select(r => LFrame.grgBillInfo.GetCellText(0, r)));
            LFrame.Dispose();
        }

        [Fact]
        public void SubcontractCellOffersContractsByTheirContractName()
        {
            // FBBGD's 分包合同 (~FBHTID.~HTID.MC): the subcontracts are offered by the name of the contract each points to.
            var LContracts = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBHT", new GEPSModuleContext(3));
            var LContract = LContracts.NewBill();
            // The name is set on the contract record reached through ~HTID, not on the subcontract
            // bill itself.
            LContract.GetMasterRecord("~HTID").SetAsString("MC", "LW-A");
            Assert.True(LContracts.Save(null));
            LContracts.Dispose();

            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FBBGD", new GEPSModuleContext(3));
            LFrame.NewBill();
            // Row 2 is the 分包合同 cell, and its drop-down keys must be contract names: here the
            // single LW-A.
            Assert.Equal("分包合同", LFrame.grgBillInfo.GetCellText(0, 2));
            Assert.Equal(new[] { "LW-A" }, LFrame.grgBillInfo.GetDropDownItems(1, 2).Select(i => i.Key));
            LFrame.Dispose();
        }

        /// <summary>The contracts AModule's 新增 offers at organisation AOrgID (its 新增统计单's 合同 list, cancelled).</summary>
        private static string OfferedContracts(string AModule, int AOrgID)
        {
            // The module is opened at AOrgID, so the contracts offered are those of that
            // organisation.
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModule, new GEPSModuleContext(AOrgID));
            string LOffered = null;
            // NewBill shows 新增统计单 modally, so the test cannot reach it after the call. An Idle
            // handler runs while that dialog's loop waits, reads the dialog's one combo box and
            // cancels it.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "新增统计单").ToList())
                {
                    // Items are joined with ;, so one contract yields its bare name. LOffered
                    // stays null if the dialog never opened.
                    LOffered = string.Join(";", LForm.Controls.OfType<ComboBox>().Single().Items.Cast<object>());
                    // Setting DialogResult ends the modal dialog so NewBill returns. ToList took a
                    // copy of OpenForms before any form closes.
                    LForm.DialogResult = DialogResult.Cancel;
                }
            };
            Application.Idle += LIdle;
            try
            {
                LFrame.NewBill();
            }
            finally
            {
                // The handler and the frame are released even if NewBill throws.
                Application.Idle -= LIdle;
                LFrame.Dispose();
            }
            return LOffered;
        }

        [Fact]
        public void NewSettlementOffersContractsByTheirContractName()
        {
            // LWFBJS's 新增 asks for its subcontract: offered by the name of the contract it points to, as LWFBHT lists it.
            var LContracts = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBHT", new GEPSModuleContext(3));
            LContracts.NewBill().GetMasterRecord("~HTID").SetAsString("MC", "LW-A");
            Assert.True(LContracts.Save(null));
            LContracts.Dispose();
            Assert.Equal("LW-A", OfferedContracts("MODULE.LWFBJS", 3));
        }

        [Fact]
        public void NewStatisticsBillOffersTheOrganisationsContracts()
        {
            // xm's LW88 and fgs's LWF88: the statistics and settlements' 新增 offers the module organisation's subcontracts.
            foreach (var LOrg in new[] { Tuple.Create(3, "LW88"), Tuple.Create(2, "LWF88") })
            {
                var LContracts = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBHT", new GEPSModuleContext(LOrg.Item1));
                LContracts.NewBill().GetMasterRecord("~HTID").SetAsString("MC", LOrg.Item2);
                Assert.True(LContracts.Save(null));
                LContracts.Dispose();
            }
            // Restart, so the offers are read from stored data.
            Restart();
            Assert.Equal("LW88", OfferedContracts("MODULE.LWFBJS", 3));
            Assert.Equal("LWF88", OfferedContracts("MODULE.LWFBCZTJ", 2));
        }

        [Fact]
        public void SettlementAmountIsItsSlipsAndOtherFees()
        {
            // LWFBJS's 结算金额 (JE) sums its pages: a slip of -300 taken by 选择奖罚单 and a fee of 1200 by 新增费用项.
            FrameworkAuthorization.GetCurrentSession().SystemOption.SetAsBoolean("XYJSLWFBJF", true);
            var LContracts = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBHT", new GEPSModuleContext(3));
            int LContract = LContracts.NewBill().ID;
            Assert.True(LContracts.Save(null));
            LContracts.Dispose();
            ChangeList LData = new ChangeList();
            // The slip is a DJ row of kind LWFBJFD plus an FB_JFD row tied to the saved contract
            // by FBHTID, carrying JE -300.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9621 }, { "DJLX", "LWFBJFD" }, { "BZJGID", 3 } });
            LData.Table("FB_JFD").Inserts.Add(new ServerRow { { "JFDID", 9622 }, { "DJID", 9621 }, { "FBHTID", LContract }, { "JE", -300.0 } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (Braletor.GEPS.Business.Modules.YS.TJ.Common.GEPSYSTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJS", new GEPSModuleContext(3));
            // The contract is handed to NewYSTJBill through HTMasterID, not through a dialog.
            var LParam = LFrame.CreateNewBillParam();
            LParam.SetAsInteger("HTMasterID", LContract);
            LFrame.NewYSTJBill(LParam);
            // Answers 选择奖罚单's check-box picker by ticking every row and pressing Ok. With one
            // seeded slip, that ticks the -300 slip.
            EventHandler LOnShown = (s, e) =>
            {
                ((GEPSModuleGridCheckBoxPopupFrame)((GEPSEditor)s).Frame).dsData.RowNodes.ForEach(n => n.RecordIntf.SetAsBoolean("Checked", true));
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LOnShown;
            try
            {
                // acSelect is found among the components owned by the 奖罚单明细 page, which is located
                // by caption.
                GSPComponent.OwnedBy(LFrame.DetailFrames.First(p => p.Caption == "奖罚单明细")).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acSelect").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LOnShown;
            }
            var LFees = (GEPSBillGridDetailFrame)LFrame.DetailFrames.First(p => p.Caption == "其他费用");
            LFees.acAdd.Execute();
            // The fee row's JE is 1200, so the bill's JE must be -300 + 1200 = 900.
            LFees.dsBillDetail.CurrentRecord.SetAsFloat("JE", 1200);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (Braletor.GEPS.Business.Modules.YS.TJ.Common.GEPSYSTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJS", new GEPSModuleContext(3));
            // No bill is selected by id here, so the assertion relies on the single saved
            // settlement being current when the module opens.
            Assert.Equal(900, LFrame.CurrentBill.DataRecord.GetAsFloat("JE"));
            LFrame.Dispose();
        }

        [Fact]
        public void NewSettlementOffersNoContractChanges()
        {
            // LWFBJS's 新增 offers the subcontracts, not their changes (LWFBHT's 新增变更: a row whose PID is the source).
            ChangeList LData = new ChangeList();
            // Two LWFBHT bills are seeded; the second's FB_HT row has PID 9605, which makes it a
            // change of the first.
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 9601 }, { "DJLX", "LWFBHT" }, { "BZJGID", 3 } },
                new ServerRow { { "DJID", 9602 }, { "DJLX", "LWFBHT" }, { "BZJGID", 3 } } });
            LData.Table("FB_HT").Inserts.AddRange(new[] { new ServerRow { { "FBHTID", 9605 }, { "DJID", 9601 } }, new ServerRow { { "FBHTID", 9606 }, { "DJID", 9602 }, { "PID", 9605 } } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (Braletor.GEPS.Business.Modules.YS.TJ.Common.GEPSYSTJFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFBJS", new GEPSModuleContext(3));
            var LContracts = LFrame.GetContracts();
            // Only the source contract 9605 may be listed; 9606 must be left out because of its
            // PID.
            Assert.Equal("9605", string.Join(";", Enumerable.Range(0, LContracts.Count).Select(i => LContracts[i].ID)));
            LFrame.Dispose();
        }

        [Fact]
        public void LabourPaymentFormOffersNoContractChanges()
        {
            // LWFFFD 新增's 分包合同 offers the labour subcontracts, not their changes (a row whose PID is the source).
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.AddRange(new[] { new ServerRow { { "DJID", 9611 }, { "DJLX", "LWFBHT" }, { "BZJGID", 3 } },
                new ServerRow { { "DJID", 9612 }, { "DJLX", "LWFBHT" }, { "BZJGID", 3 } } });
            // The source and its change point to different contract names, LW-A and LW-A2, so the
            // drop-down text shows which of them was offered.
            LData.Table("HT").Inserts.AddRange(new[] { new ServerRow { { "HTID", 9613 }, { "MC", "LW-A" } }, new ServerRow { { "HTID", 9614 }, { "MC", "LW-A2" } } });
            LData.Table("FB_HT").Inserts.AddRange(new[] { new ServerRow { { "FBHTID", 9615 }, { "DJID", 9611 }, { "HTID", 9613 } },
                new ServerRow { { "FBHTID", 9616 }, { "DJID", 9612 }, { "HTID", 9614 }, { "PID", 9615 } } });
            GEPSServiceAgent.Server.Save(LData);
            string LOffered = null;
            EventHandler LOnShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // In the new-bill editor's grgData, row 0 column 1 is the 分包合同 cell. Its keys are
                // joined with commas, then the editor is cancelled.
                var LGrid = (Braletor.GEPS.Controls.GEPSRecordGrid)LEditor.Frame.Controls.Find("grgData", true).Single();
                LOffered = string.Join(",", LGrid.GetDropDownItems(1, 0).Select(i => i.Key));
                LEditor.Cancel();
            };
            // The handler is attached before OpenModule, so it also answers any editor shown while
            // the module opens.
            GEPSEditor.FormShown += LOnShown;
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.LWFFFD", new GEPSModuleContext(3));
            try
            {
                LFrame.NewBill();
            }
            finally
            {
                GEPSEditor.FormShown -= LOnShown;
                LFrame.Dispose();
            }
            // LW-A alone is expected: LW-A2 belongs to the change row.
            Assert.Equal("LW-A", LOffered);
        }

        /// <summary>The picker AAction of AFrame's page opens: its grid AGrid's column captions and first row; all its rows
        /// picked (APick: a check-box picker's) and accepted, else cancelled.</summary>
        private static string Picker(GEPSBillFrame AFrame, string AAction, string AGrid, bool APick = false)
        {
            string LShown = null;
            EventHandler LOnShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                // The editor may hold several controls named AGrid, and the first visible one is
                // taken.
                DataGridView LGrid = (DataGridView)LEditor.Frame.Controls.Find(AGrid, true).First(c => c.Visible);
                // Captions come from visible columns only, but row 0 gives the formatted value of
                // every cell, hidden ones included. The | and row part are left off when the grid
                // has no rows.
                LShown = string.Join(",", LGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText))
                    + (LGrid.RowCount > 0 ? "|" + string.Join(",", LGrid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)) : "");
                // Two picker kinds are handled: a check-box popup is ticked row by row, and a
                // select popup moves all rows across with acMoveInAll. Any other frame with APick
                // true is accepted with nothing picked.
                if (APick && LEditor.Frame is GEPSModuleGridCheckBoxPopupFrame)
                    ((GEPSModuleGridCheckBoxPopupFrame)LEditor.Frame).dsData.RowNodes.ForEach(n => n.RecordIntf.SetAsBoolean("Checked", true));
                if (APick && LEditor.Frame is GEPSSelectPopupFrame)
                    ((GEPSMultiSelectDetailFrame)((GEPSSelectPopupFrame)LEditor.Frame).PopupSelectDetailFrame).acMoveInAll.Execute();
                if (APick) LEditor.Ok(); else LEditor.Cancel();
            };
            GEPSEditor.FormShown += LOnShown;
            try
            {
                // The page is the first detail frame owning an action named AAction, and it is
                // activated before that action runs.
                GEPSDetailFrame LPage = AFrame.DetailFrames.First(p => GSPComponent.OwnedBy(p).OfType<Braletor.GSP.WinForm.Actions.Action>().Any(a => a.Name == AAction));
                LPage.Active();
                GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == AAction).Execute();
            }
            finally
            {
                // FormShown is static, so the handler is removed even if the action throws.
                GEPSEditor.FormShown -= LOnShown;
            }
            // LShown is null if no editor was shown.
            return LShown;
        }

        private static string PickerGrid(string AModule, string AAction, string AGrid)
        {
            // The using block disposes the frame after Picker returns. APick is left false, so the
            // picker is cancelled and nothing is saved.
            using (var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, AModule, new GEPSModuleContext(3)))
            {
                LFrame.NewBill();
                return Picker(LFrame, AAction, AGrid);
            }
        }

        [Fact]
        public void StaffPickerListsPersonsByName()
        {
            // AQPXJL 选择人员 (the own-staff picker, EDITOR.AQ.ZYRY.POPUP): the seeded persons by name, not by field.
            Assert.Equal("姓名,身份证号,性别|张三,110101199001011234,男", PickerGrid("MODULE.AQPXJL", "acSelectRY", "ggData"));
        }

        [Fact]
        public void VolumePickerListsCategoriesByName()
        {
            // JGZLZJ 参考规范立卷建议 (a check-box picker, its DataGridSetting in its editor's element): names, not fields.
            Assert.Equal("选择,名称", PickerGrid("MODULE.JGZLZJ", "acSelect", "ggData"));
        }

        [Fact]
        public void FundPlanFeeItemsPickedAndReadByName()
        {
            // FYXMZD: 管理费 with the fee items 办公费 and 差旅费; ZJSZJH 选择费用项目 offers them by name and picks both; after
            // starting again 其他费用明细 names them (the plan's model holds CB_FYXM).
            var LDict = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.FYXMZD", new GEPSModuleContext(3));
            // The dictionary is edited through smModule: one CB_FYFL category, then two CB_FYXM
            // items that point at it through FYFLID.
            var LCat = LDict.smModule.TableByName("CB_FYFL").NewRecord();
            LCat.SetAsString("MC", "管理费");
            LDict.smModule.TableByName("CB_FYFL").Append(LCat);
            foreach (string LName in new[] { "办公费", "差旅费" })
            {
                var LItem = LDict.smModule.TableByName("CB_FYXM").NewRecord();
                LItem.SetAsInteger("FYFLID", LCat.ID);
                LItem.SetAsString("MC", LName);
                LDict.smModule.TableByName("CB_FYXM").Append(LItem);
            }
            LDict.LogCommand();
            Assert.True(LDict.Save(null));
            LDict.Dispose();
            // While the plan opens and makes its bill, the Idle handler accepts any open
            // GEPSSelectYearForm with OK. It is removed right after NewBill.
            EventHandler LPeriod = (s, e) => Application.OpenForms.OfType<GEPSSelectYearForm>().ToList().ForEach(f => f.DialogResult = DialogResult.OK);
            Application.Idle += LPeriod;
            var LPlan = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            int LID = LPlan.NewBill().ID;
            Application.Idle -= LPeriod;
            // Row 0 is read before picking, so 选择 shows False, 编码 is empty, then 办公费 under 管理费.
            // APick true then ticks both rows and accepts.
            Assert.Equal("选择,编码,费用项目,费用分类|False,,办公费,管理费", Picker(LPlan, "acSelectFYXMZD", "ggData", true));
            Assert.True(LPlan.Save(null));
            LPlan.Dispose();

            Restart();
            LPlan = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZJSZJH", new GEPSModuleContext(3));
            LPlan.dsBillList.CurrentRecord = LPlan.tblBillList.TableIntf.FindByID(LID);
            // The picked items are read from this bill's ZJ_SZJH_QTFYZFMX rows through ~FYXMID.MC
            // and sorted, so both names must resolve after Restart.
            Assert.Equal("办公费 差旅费", string.Join(" ", LPlan.BizModel.TableByName("ZJ_SZJH_QTFYZFMX", "").CreateRecordList("BillID = " + LID, null)
                .Cast<Braletor.GSP.Core.IGSPRecord>().Select(r => r.EvalExpr("~FYXMID.MC").AsString).OrderBy(n => n)));
            LPlan.Dispose();
        }

        [Fact]
        public void SettlementPicksTheContractsBudgetsByNumber()
        {
            // GCJS 选择已有预算 (edtrSelectYYYS): the contract's two budgets by number and kind; its 预算书 (Detail.GSF) names
            // the picked ones after starting again.
            ChangeList LData = new ChangeList();
            // One contract bill is seeded, and for each i a budget DJ numbered YS-i plus a YS row
            // with LX = i under the contract (BillID 900001).
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900002 }, { "BZJGID", 3 } });
            LData.Table("SR_SGHT").Inserts.Add(new ServerRow { { "SGHTID", 900001 }, { "DJID", 900002 } });
            foreach (int i in new[] { 1, 2 })
            {
                LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900010 + i }, { "DJBH", "YS-" + i } });
                LData.Table("YS").Inserts.Add(new ServerRow { { "YSID", 900020 + i }, { "BillID", 900001 }, { "LX", i }, { "DJID", 900010 + i } });
            }
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCJS", new GEPSModuleContext(3));
            // NewBill first shows an editor, which Ok accepts as shown. The handler is removed
            // right after NewBill.
            EventHandler LContract = (s, e) => ((GEPSEditor)s).Ok();
            GEPSEditor.FormShown += LContract;
            int LID = LFrame.NewBill().ID;
            GEPSEditor.FormShown -= LContract;
            // Row 0 is YS-1, whose LX 1 shows as 中标预算, with an empty 编制日期 because the seeded DJ
            // rows carry no date.
            Assert.Equal("预算编号,预算类型,编制日期|YS-1,中标预算,", Picker(LFrame, "acSelectYS", "ggData", true));
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GCJS", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LID);
            // Single requires that the settlement has exactly one detail page.
            GEPSBillGridDetailFrame LPage = (GEPSBillGridDetailFrame)LFrame.DetailFrames.Single();
            LPage.Active();
            // Rows are counted from vwBillDetail.RecordCount, not from the grid. Both picked
            // budgets must come back, with LX 2 shown as 核量预算.
            Assert.Equal("预算编号,预算类型|YS-1,中标预算|YS-2,核量预算", string.Join("|", new[] { "预算编号,预算类型" }.Concat(Enumerable.Range(0,
                LPage.vwBillDetail.RecordCount).Select(i => LPage.ggBillDetail.Rows[i].Cells[0].FormattedValue + "," + LPage.ggBillDetail.Rows[i].Cells[1].FormattedValue))));
            LFrame.Dispose();
        }

        [Fact]
        public void MachineLocateFilterNamesItsFields()
        {
            // JXZD 定位机械 (GEPSLocateResourceForm): its filter panel names the fields 查询 tests (LocateFilter.LEF).
            string LShown = null;
            // acFocus opens GEPSLocateResourceForm modally. The Idle handler finds it by type
            // name, reads column 0 of every grgFilter row and cancels it.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "GEPSLocateResourceForm").ToList())
                {
                    var LGrid = (Braletor.GEPS.Controls.GEPSRecordGrid)LForm.Controls.Find("grgFilter", true).Single();
                    LShown = string.Join(",", Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid.GetCellText(0, r)));
                    LForm.DialogResult = DialogResult.Cancel;
                }
            };
            Application.Idle += LIdle;
            // The frame is disposed by using after the handler has been removed in finally.
            using (var LFrame = (GEPSFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXZD", new GEPSModuleContext(3)))
                try
                {
                    LFrame.alModule.Actions.Cast<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acFocus").Execute();
                }
                finally
                {
                    Application.Idle -= LIdle;
                }
            Assert.Equal("编码,名称,规格型号", LShown);
        }

        [Fact]
        public void EntryBillNamesTheContractMachinesAfterRestart()
        {
            // JXJCD 选择合同机械设备: the lease contract's two machines by name; after starting again its rows name them
            // (the bill's model holds JX_JXZD).
            ChangeList LData = new ChangeList();
            // A lease contract is seeded with two lines, for JXID 72 and 73; both BillID and
            // ZLHTID point at the contract.
            LData.Table("JX_ZLHT").Inserts.Add(new ServerRow { { "ZLHTID", 900001 } });
            foreach (int LJX in new[] { 72, 73 })
                LData.Table("JX_ZLHT_MX").Inserts.Add(new ServerRow { { "ZLHTMXID", 900000 + LJX }, { "ZLHTID", 900001 }, { "BillID", 900001 }, { "JXID", LJX } });
            GEPSServiceAgent.Server.Save(LData);
            var LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXJCD", new GEPSModuleContext(3));
            var LBill = LFrame.NewBill();
            // ZLHTID ties the new bill to the seeded contract before the picker opens.
            LBill.SetAsInteger("ZLHTID", 900001);
            LBill.SetAsInteger("GYSID", 51);
            LBill.SetAsFloat("JCRQ", new DateTime(2026, 12, 1).ToOADate());
            // Row 0 is the first machine with an empty 租赁单价, since the seeded lines hold no price.
            // The picker then accepts both rows.
            Assert.Equal("机械名称,规格型号,单位,租赁单价|塔式起重机,QTZ80,台,", Picker(LFrame, "acSelect", "ggData", true));
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.JXJCD", new GEPSModuleContext(3));
            LFrame.dsBillList.CurrentRecord = LFrame.tblBillList.TableIntf.FindByID(LBill.ID);
            // Names come through ~JXID.MC on this bill's JX_JCD_MX rows and are sorted, so both
            // picked machines must be stored against the bill.
            Assert.Equal("塔式起重机 汽车起重机", string.Join(" ", LFrame.BizModel.TableByName("JX_JCD_MX", "").CreateRecordList("BillID = " + LBill.ID, null)
                .Cast<Braletor.GSP.Core.IGSPRecord>().Select(r => r.EvalExpr("~JXID.MC").AsString).OrderBy(n => n)));
            LFrame.Dispose();
        }

        [Fact]
        public void PlanLineOpensItsSubstitutionBill()
        {
            // CLXYJH 查看代用单: the substitution bill (CLDYD) that names the plan line opens (the plan's model holds
            // CL_DYD_XYMX and CL_DYD; was 'Table not found: CL_DYD_XYMX').
            var LPlan = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLXYJH", new GEPSModuleContext(3));
            // A plan with one line of CLID 21 is saved, and that line's id is then used by the
            // seeded substitution rows.
            int LID = LPlan.NewBill().ID;
            GEPSDetailFrame LPage = LPlan.DetailFrames.First(p => GSPComponent.OwnedBy(p).OfType<Braletor.GSP.WinForm.Actions.Action>().Any(a => a.Name == "acBrowseDYD"));
            LPage.Active();
            GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acAdd").Execute();
            // The line is reached through the model's CL_XYJH_MX table; index 0 is the only line
            // this test adds.
            LPlan.BizModel.TableByName("CL_XYJH_MX", "").CreateRecordList("", null)[0].SetAsInteger("CLID", 21);
            LPlan.LogCommand();
            Assert.True(LPlan.Save(null));
            // The line id is read after Save and becomes the XYJHMXID of the seeded CL_DYD_XYMX
            // row.
            int LLine = LPlan.BizModel.TableByName("CL_XYJH_MX", "").CreateRecordList("", null)[0].ID;
            LPlan.Dispose();
            ChangeList LData = new ChangeList();
            // The substitution bill is DJ 900011 of kind CLDYD with its CL_DYD row, plus one
            // CL_DYD_XYMX row pointing at the plan line.
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 900011 }, { "DJLX", "CLDYD" }, { "DJBH", "DYD-1" }, { "BZJGID", 3 } });
            LData.Table("CL_DYD").Inserts.Add(new ServerRow { { "DYDID", 900012 }, { "DJID", 900011 } });
            LData.Table("CL_DYD_XYMX").Inserts.Add(new ServerRow { { "DYDXYMXID", 900013 }, { "BillID", 900012 }, { "DYDID", 900012 }, { "XYJHMXID", LLine } });
            GEPSServiceAgent.Server.Save(LData);

            LPlan = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLXYJH", new GEPSModuleContext(3));
            LPlan.dsBillList.CurrentRecord = LPlan.tblBillList.TableIntf.FindByID(LID);
            LPage = LPlan.DetailFrames.First(p => GSPComponent.OwnedBy(p).OfType<Braletor.GSP.WinForm.Actions.Action>().Any(a => a.Name == "acBrowseDYD"));
            LPage.Active();
            ((GEPSBillGridDetailFrame)LPage).dsBillDetail.CurrentRecord = LPlan.BizModel.TableByName("CL_XYJH_MX", "").FindByID(LLine);
            GSPComponent.OwnedBy(LPage).OfType<Braletor.GSP.WinForm.Actions.Action>().Single(a => a.Name == "acBrowseDYD").Execute();
            // The opened bill is expected as a form holding a GEPSBillFrame, and Single requires
            // exactly one such open form.
            Form LShown = Application.OpenForms.Cast<Form>().Single(f => f.Controls.OfType<GEPSBillFrame>().Any());
            // Its current bill must be DJ 900011, the substitution bill seeded above.
            Assert.Equal(900011, LShown.Controls.OfType<GEPSBillFrame>().Single().CurrentBill.DataRecord.GetAsInteger("DJID"));
            LShown.Close();
            LPlan.Dispose();
        }
    }
}
