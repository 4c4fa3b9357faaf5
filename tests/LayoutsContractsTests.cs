/*
 * Each test opens modules through GEPSModuleUtils.OpenModule and enters bills or detail rows
 * through the frames' actions and data sources. It then saves, calls Restart, reopens the module
 * and compares grid captions and rows with expected strings. Titles and Record rebind a grid found
 * by its PersistentValue and join its cells, Rows reads a whole table straight from the server,
 * All walks the control tree, and ActionOf reaches private action fields by reflection. Dialogs
 * shown during a call are answered by Application.Idle or GEPSEditor.FormShown handlers, which
 * must be attached before that call and detached after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Business;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>The grid layouts of the contract, fund-plan, worker, safety, supplier and archive screens: each page
    /// opened from its module names its columns, and rows entered there are read back after starting again.</summary>
    [Collection("Server")]
    public class LayoutsContractsTests : OwnServerTests
    {
        /// <summary>
        /// The cast is a direct (T) cast, so opening a module whose frame is not a T throws
        /// InvalidCastException. Every test in this class passes the same context value, so a frame
        /// opened after Restart sees the data saved by the frame opened before it.
        /// </summary>
        private static T Open<T>(string AModuleCode) where T : GEPSFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        /// <summary>The captions of AFrame's grids that read the settings file AFile ("caption|caption").</summary>
        private static string Titles(Control AFrame, string AFile)
        {
            // The match ignores case because the tests pass file names in mixed case, such as
            // "ZFFS.gsf" and "Detail.GSF". First throws when no grid reads AFile. When several
            // grids do, the one All yields first wins, which is the most deeply nested one.
            GSPDBGrid LGrid = All<GSPDBGrid>(AFrame).First(g => string.Equals(g.PersistentValue, AFile, StringComparison.OrdinalIgnoreCase));
            LGrid.ReBind(true, false);
            // Row 0 is read with GetCellValue as the caption row. A grid with three columns gives
            // "a|b|c", and a grid with no columns gives "".
            return string.Join("|", Enumerable.Range(0, LGrid.ColCount).Select(c => LGrid.GetCellValue(c, 0)));
        }

        /// <summary>
        /// The search is depth first: for each child, that child's descendants come before the
        /// child itself. AFrame itself is never yielded. Controls that are not T become null
        /// through "as" and are dropped by the Where.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<T> All<T>(Control AFrame) where T : class
        {
            return AFrame.Controls.Cast<Control>().SelectMany(c => All<T>(c).Concat(new[] { c as T })).Where(g => g != null);
        }

        /// <summary>The frame's own action AName (declared private in its src class).</summary>
        private static Braletor.GSP.WinForm.Actions.GSPAction ActionOf(object AFrame, string AName)
        {
            // GetField with DeclaredOnly sees only the fields of one level, and private fields of
            // a base class are not returned when asking the derived type. The loop therefore
            // climbs from the runtime type up to object and checks each level in turn.
            for (Type LType = AFrame.GetType(); LType != null; LType = LType.BaseType)
            {
                var LField = LType.GetField(AName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                // The first match, nearest to the runtime type, wins. The cast throws if that
                // field holds something other than a GSPAction.
                if (LField != null)
                    return (Braletor.GSP.WinForm.Actions.GSPAction)LField.GetValue(AFrame);
            }
            return null;
        }

        /// <summary>
        /// Each row of the table becomes its AFields values joined with "/", in the order the field
        /// names are listed, and a null value becomes "". The rows are sorted as strings so the
        /// assertions do not depend on the order in which the server returns them; for example, the
        /// result reads "60/600/竣工款;60/600/预付款".
        /// </summary>
        private static string Rows(string ATable, string AFields)
        {
            return string.Join(";", GEPSServiceAgent.Server.LoadTable(ATable).Rows
                .Select(r => string.Join("/", AFields.Split(',').Select(f => Convert.ToString(r.Get(f))))).OrderBy(s => s));
        }

        [Fact]
        public void ContractPaymentPlanAndClausesShowTheirColumnsAfterRestart()
        {
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.HT");
            // The bill amount JE is set to 1000, and each payment line's amount is derived from
            // it.
            LFrame.NewBill().SetAsFloat("JE", 1000);
            foreach (string LTerm in new[] { "预付款", "竣工款" })
            {
                LFrame.gepshT_ZFFSDetailFrame1.acAdd.Execute();
                LFrame.gepshT_ZFFSDetailFrame1.dsBillDetail.CurrentRecord.SetAsString("ZFTJ", LTerm);
                // Both terms are three characters long, so each gets a ratio of 3 * 20 = 60. The
                // expected HT_ZFFS amount of 600 is then 60% of the bill's 1000, and the frame
                // works that out because the test never sets it.
                LFrame.gepshT_ZFFSDetailFrame1.dsBillDetail.CurrentRecord.SetAsFloat("ZFBL", LTerm.Length * 20);
                LFrame.gepshT_TKZYDetailFrame1.acAdd.Execute();
                LFrame.gepshT_TKZYDetailFrame1.dsBillDetail.CurrentRecord.SetAsString("TKMC", LTerm);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            // Restarting and reopening makes every following assertion read saved data instead of
            // the frame's in-memory rows. The bill is reopened under MODULE.SGHT as the same frame
            // type.
            Restart();
            LFrame = Open<GEPSHTFrame>("MODULE.SGHT");
            Assert.Equal("支付比例(%)|金额|支付条件", Titles(LFrame, "ZFFS.gsf"));
            Assert.Equal("条款|摘要", Titles(LFrame, "tkzy.gsf"));
            Assert.Equal("预算编号|预算类型|编制日期", Titles(LFrame, "Detail.GSF"));
            Assert.Equal("60/600/竣工款;60/600/预付款", Rows("HT_ZFFS", "ZFBL,JE,ZFTJ"));
            Assert.Equal("竣工款;预付款", Rows("HT_ZY", "TKMC"));
        }

        [Fact]
        public void FundPlanPagesShowTheirColumnsAndPaymentTypesByName()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZJSZJH");
            // NewBill shows the select-cycle form modally, and Application.Idle still fires inside
            // that modal loop. The handler fills in December 2026 and sets OK, which closes the
            // form. ToList copies OpenForms first, because closing a form changes that collection
            // while it is being walked.
            EventHandler LAnswer = (o, e) =>
            {
                foreach (var LForm in Application.OpenForms.OfType<Braletor.GEPS.Data.GEPSSelectCycleForm>().ToList())
                {
                    LForm.Year = 2026;
                    LForm.Month = 12;
                    LForm.DialogResult = DialogResult.OK;
                }
            };
            Application.Idle += LAnswer;
            LFrame.NewBill();
            // The handler is detached right after NewBill so that later modal forms in this
            // process are not answered with the same cycle.
            Application.Idle -= LAnswer;
            Assert.Equal("支付类型|累计发生|累计结算|累计支付|欠款|本月计划付款", Titles(LFrame, "ZJZFLX.GSF"));
            Assert.Equal("分供方/合同|合同金额|累计结算|累计支付|本月计划付款", Titles(LFrame, "FGFMX.GSF"));
            Assert.Equal("费用项目|本月计划付款", Titles(LFrame, "QTFYMX.GSF"));
            Assert.Equal("组织机构|计划收入|计划支出|材料费|设备费|分包费|其他费|部门费用|备注", Titles(LFrame, "Detail.GSF"));
            // Unlike Titles, this lookup is case-sensitive and uses Single, so exactly one grid
            // must read "ZJZFLX.GSF".
            GSPDBGrid LTypes = All<GSPDBGrid>(LFrame).Single(g => g.PersistentValue == "ZJZFLX.GSF");
            // Column 0 of some row must show the payment type by name, not its ID.
            Assert.Contains("材料费", Enumerable.Range(0, LTypes.RowCount).Select(r => LTypes.GetCellText(0, r)));
        }

        [Fact]
        public void WageBillPagesNameThePickedPersonsAfterRestart()
        {
            var LFrame = Open<Braletor.GEPS.Business.Modules.SelfWorkerWage.GEPSZYGRGZFrame>("MODULE.ZYGRGZ");
            LFrame.NewBill();
            // Every modal form is handled: a picker whose multi-select page has source rows gets
            // all of them moved in and is confirmed. Any other modal form is cancelled, so no
            // dialog can leave the test waiting.
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var LPopup = All<GEPSSelectPopupFrame>(LForm).FirstOrDefault();
                    var LDetail = LPopup == null ? null : LPopup.PopupSelectDetailFrame as GEPSMultiSelectDetailFrame;
                    if (LDetail != null && LDetail.GetSourceRecords().Count > 0)
                    {
                        LDetail.acMoveInAll.Execute();
                        LPopup.acOK.Execute();
                    }
                    else
                        LForm.DialogResult = DialogResult.Cancel;
                }
            };
            Application.Idle += LIdle;
            // Only the pages captioned 工资明细 and 进出场明细 are driven. Their acSelect is private, so it
            // is reached through ActionOf.
            foreach (GEPSDetailFrame LPage in GEPSDetailFrame.FramesOf(LFrame).Where(f => f.Caption == "工资明细" || f.Caption == "进出场明细"))
                ActionOf(LPage, "acSelect").Execute();
            Application.Idle -= LIdle;
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open<Braletor.GEPS.Business.Modules.SelfWorkerWage.GEPSZYGRGZFrame>("MODULE.ZYGRGZ");
            Assert.Equal("姓名|身份证号|应发工资|应发工资|扣款|实领金额", Titles(LFrame, "GZMX.GSF")); // a column per item: group, then item (title row 2)
            Assert.Equal("编号|姓名|身份证号", Titles(LFrame, "JJMX.GSF"));
            foreach (string LFile in new[] { "GZMX.GSF", "JJMX.GSF" })
            {
                GSPDBGrid LGrid = All<GSPDBGrid>(LFrame).Single(g => g.PersistentValue == LFile);
                // Every cell of every row is searched, so the picked person's name only has to
                // appear in some column of each grid.
                Assert.Contains("张三", Enumerable.Range(0, LGrid.RowCount).SelectMany(r => Enumerable.Range(0, LGrid.ColCount).Select(c => LGrid.GetCellText(c, r))));
            }
        }

        /// <summary>The captions and shown values of AFrame's record grid that reads AFile ("caption:value;...").</summary>
        private static string Record(Control AFrame, string AFile)
        {
            // The match is case-sensitive and uses First. Column 0 holds the caption and column 1
            // the shown value, giving pairs such as "单位名称:业主公司".
            var LGrid = All<Braletor.GEPS.Controls.GEPSRecordGrid>(AFrame).First(g => g.PersistentValue == AFile);
            LGrid.ReBind(true, false);
            return string.Join(";", Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid.GetCellText(0, r) + ":" + LGrid.GetCellText(1, r)));
        }

        [Fact]
        public void SurveyAndRatingPagesShowTheirFieldsByNameAfterRestart()
        {
            // 项目背景情况调查 业主基本情况 (its unit category by name) and 质量等级评定 外部评定 (the unit work by name).
            GEPSBillFrame LSurvey = Open<GEPSBillFrame>("MODULE.XMBJQKDC");
            IGSPRecord LBill = LSurvey.NewBill();
            LBill.SetAsString("DWMC", "业主公司");
            // The unit category is stored as an ID. After Restart it must come back by name as
            // 机械供应商 in the YZQK.LEF record.
            LBill.SetAsInteger("HZDWLBID", 441);
            LSurvey.LogCommand();
            Assert.True(LSurvey.Save(null));
            GEPSBillFrame LRating = Open<GEPSBillFrame>("MODULE.ZLDJPD");
            LRating.NewBill();
            GEPSBillGridDetailFrame LPage = GEPSDetailFrame.FramesOf(LRating).OfType<GEPSBillGridDetailFrame>().Single();
            // The unit work IDs 1 and 2 must come back named 一号楼 and 二号楼 on the rating page.
            foreach (int LDWGCID in new[] { 1, 2 })
            {
                LPage.acAdd.Execute();
                LPage.dsBillDetail.CurrentRecord.SetAsInteger("DWGCID", LDWGCID);
                LPage.dsBillDetail.CurrentRecord.SetAsString("PDDW", "质监站");
            }
            LRating.LogCommand();
            Assert.True(LRating.Save(null));

            Restart();
            LSurvey = Open<GEPSBillFrame>("MODULE.XMBJQKDC");
            Assert.StartsWith("单位编码:;单位名称:业主公司;单位类别:机械供应商;法人代表:", Record(LSurvey, "YZQK.LEF"));
            LRating = Open<GEPSBillFrame>("MODULE.ZLDJPD");
            Assert.Equal("单位工程|评定单位|评定日期", Titles(LRating, "Detail.GSF"));
            GSPDBGrid LGrid = All<GSPDBGrid>(LRating).Single(g => g.PersistentValue == "Detail.GSF");
            // Rows whose first two cells are both empty join to "/" and are dropped, so only the
            // two entered ratings are compared.
            Assert.Equal("一号楼/质监站;二号楼/质监站", string.Join(";", Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid.GetCellText(0, r) + "/" + LGrid.GetCellText(1, r))
                .Where(t => t != "/")));
        }

        [Fact]
        public void ArchiveVolumesAndFormStylesShowTheirColumnsAfterRestart()
        {
            // 竣工资料组卷 案卷明细: two volumes typed in; 规范目录 表单目录样式 lists the built-in style by name.
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.JGZLZJ");
            // The new bill's ID is kept so that each newly added volume row can be found among
            // this bill's rows.
            int LBill = LFrame.NewBill().ID;
            var LVolumes = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.JGZLZJ.GEPSJGZLZJDetailFrame>().Single();
            // The module's action states are refreshed after NewBill, before the page's acAdd is
            // run.
            LFrame.alModule.UpdateActions();
            foreach (string LTitle in new[] { "施工管理资料", "施工技术资料" })
            {
                ActionOf(LVolumes, "acAdd").Execute();
                // Each acAdd leaves exactly one row of this bill with no title yet. Filtering on
                // AJTM being null and taking [0] therefore picks the row just added, and the first
                // volume's title is not overwritten.
                LFrame.BizModel.TableByName("R_JG_ZLZJ_AJ").CreateRecordList("(BillID = " + LBill + ") and (AJTM is null)")[0].SetAsString("AJTM", LTitle);
            }
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.JGZLZJ");
            Assert.Equal("序号|案卷题名", Titles(LFrame, "AJMX.gsf"));
            Assert.Equal("序号|资料题名|样式|来源|原资料名称", Titles(LFrame, "ZJML.GSF"));
            // Rows sorts its result, so 施工技术资料 is expected before 施工管理资料, whatever order they were
            // typed in.
            Assert.Equal("施工技术资料;施工管理资料", Rows("R_JG_ZLZJ_AJ", "AJTM"));
            LFrame = Open<GEPSBillFrame>("MODULE.DBGFML");
            LFrame.NewBill();
            Assert.Equal("样式名称|系统内置", Titles(LFrame, "BDMLYS.GSF"));
            Assert.Equal("标题名称|标题字段", Titles(LFrame, "BDMLYSMX.GSF"));
            GSPDBGrid LStyles = All<GSPDBGrid>(LFrame).Single(g => g.PersistentValue == "BDMLYS.GSF");
            Assert.Contains("系统内置样式", Enumerable.Range(0, LStyles.RowCount).Select(r => LStyles.GetCellText(0, r)));
        }

        [Fact]
        public void PaymentRequestHeaderNamesItsPayeeAfterRestart()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.FKSQD");
            IGSPRecord LBill = LFrame.NewBill();
            // The payee is stored as an ID and the amount as 800. After Restart, BillInfo.LEF must
            // show the payee by name and the amount as 800.
            LBill.SetAsInteger("SKDWID", 52);
            LBill.SetAsFloat("SQJE", 800);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.FKSQD");
            // The leading ";" anchors each expected part on a field boundary inside the joined
            // record string.
            Assert.Contains(";资金支付类型:材料费;收款单位:乙建材公司;合同名称:;申请日期:", Record(LFrame, "BillInfo.LEF"));
            Assert.Contains(";申请金额:800", Record(LFrame, "BillInfo.LEF"));
        }

        [Fact]
        public void CategoryTreesShowTheCategoriesByName()
        {
            // 合同分类 and the supplier directories' category tree name their categories.
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.HTFL");
            Assert.Equal("分类编码|分类名称", Titles(LFrame, "Data.GSF"));
            GSPDBGrid LGrid = All<GSPDBGrid>(LFrame).Single(g => g.PersistentValue == "Data.GSF");
            // Column 1 of the category grid holds the category names.
            Assert.Contains("材料采购合同", Enumerable.Range(0, LGrid.RowCount).Select(r => LGrid.GetCellText(1, r)));
            LFrame = Open<GEPSFrame>("MODULE.CLGYSML");
            Assert.Equal("类别编码|类别名称", Titles(LFrame, "GYSLB.GSF"));
        }

        /// <summary>CLGYSML 导入Excel of a unit the directory holds already and a new one: the error list names the
        /// repeat (its check reads the units' sharing, HZDW_LS); 继续导入 imports the new one, there after a restart.</summary>
        [Fact]
        public void SupplierImportNamesAUnitTheDirectoryHolds()
        {
            // A workbook is built in memory: row 0 holds all the title cells, and the two data
            // rows fill only the first three columns (code, name and licence number).
            C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
            string[] LTitles = { "供应商编码", "供应商名称", "营业执照号", "经营范围", "法定代表人", "法人联系电话", "注册资金(万元)", "企业性质", "资质等级", "成立日期",
                "开户银行", "银行账号", "联系人", "联系人电话", "委托代理人", "委托代理人电话", "地址", "邮编", "评价等级", "政府备案编号", "备注" };
            // The first unit repeats one the directory already holds, so the import reports it as
            // an error. The second unit is new and must be imported.
            string[][] LRows = { LTitles, new[] { "G001", "甲钢铁贸易公司", "YY1" }, new[] { "J503", "己木材公司", "YY2" } };
            for (int r = 0; r < LRows.Length; r++)
                for (int c = 0; c < LRows[r].Length; c++)
                    LBook.Sheets[0][r, c].Value = LRows[r][c];
            LBook.Save(Path.Combine(FRoot, "gys.xls"));
            // FileHook makes the import read this workbook instead of asking for a file. It is
            // reset in finally so other tests see no hook.
            Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = AImport => Path.Combine(FRoot, "gys.xls");
            string LShown = null;
            EventHandler LIdle = (s, e) =>
            {
                var LForm = Application.OpenForms.OfType<Braletor.GEPS.Business.Modules.GYSML.GYSMLExcelInfo>().FirstOrDefault();
                // LShown being non-null guards the handler, so the error list is read and
                // confirmed only the first time it appears, even though Idle keeps firing.
                if (LForm == null || LShown != null)
                    return;
                GSPDBGrid LGrid = All<GSPDBGrid>(LForm).Single();
                // Row 1 is the first error row under the captions. Its first cell gives the unit
                // code and its last cell the error text.
                LShown = LGrid.GetCellValue(0, 1) + "|" + LGrid.GetCellValue(LGrid.ColCount - 1, 1);
                LForm.btnOK.PerformClick();
            };
            Application.Idle += LIdle;
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLGYSML");
            try
            {
                ActionOf(LFrame, "acExcelImport").Execute();
                Assert.Equal("G001|相同【供应商编码,供应商名称】的分供商已被本上级共用", LShown);
                // The error form's OK corresponds to 继续导入. Saving afterwards keeps the new unit,
                // which must then be found by its code J503 after Restart.
                Assert.True(LFrame.Save(null));
                LFrame.Dispose();
                Restart();
                LFrame = Open<GEPSFrame>("MODULE.CLGYSML");
                Assert.NotNull(LFrame.BizModel.TableByName("HZDW").Locate("BM", "J503"));
            }
            finally
            {
                Application.Idle -= LIdle;
                Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.FileHook = null;
                // This disposes whichever frame LFrame refers to at that point: the reopened one
                // if the test got that far, otherwise the first one.
                LFrame.Dispose();
            }
        }

        [Fact]
        public void LabourPaymentFormPicksTheSubcontractByNameAfterRestart()
        {
            // LWFFFD 新增's form (New.LEF): 分包合同 offers the organisation's labour subcontracts by name, 编制机构 is named.
            GEPSBillFrame LContracts = Open<GEPSBillFrame>("MODULE.LWFBHT");
            foreach (string LName in new[] { "LW-A", "LW-B" })
                LContracts.NewBill().GetMasterRecord("~HTID").SetAsString("MC", LName);
            Assert.True(LContracts.Save(null));
            LContracts.Dispose();
            string LShown = null;
            // The handler runs when NewBill's form is shown, with the editor as the sender. It
            // reads the drop-down items of the grid's cell (1, 0), stores LW-B's value as FBHTID
            // on the form's first source record, records the items and the form's fields, and
            // confirms.
            EventHandler LOnShown = (s, e) =>
            {
                GEPSEditor LEditor = (GEPSEditor)s;
                var LGrid = (Braletor.GEPS.Controls.GEPSRecordGrid)LEditor.Frame.Controls.Find("grgData", true).Single();
                var LItems = LGrid.GetDropDownItems(1, 0);
                ((GEPSPopupFrame)LEditor.Frame).GetSourceRecords()[0].SetAsInteger("FBHTID", LItems.Single(i => i.Key == "LW-B").Value);
                LShown = string.Join(",", LItems.Select(i => i.Key)) + "|" + Record(LEditor.Frame, "New.LEF");
                LEditor.Ok();
            };
            GEPSEditor.FormShown += LOnShown;
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.LWFFFD");
            try
            {
                LFrame.NewBill();
            }
            finally
            {
                // The handler is detached whether or not NewBill throws, so later editors are not
                // answered by it.
                GEPSEditor.FormShown -= LOnShown;
            }
            // The items must list both contracts by name in this order, and the form must show the
            // picked one as 分包合同:LW-B.
            Assert.StartsWith("LW-A,LW-B|分包合同:LW-B;发放日期:", LShown);
            Assert.EndsWith(";编制机构:示范项目", LShown);
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = Open<GEPSBillFrame>("MODULE.LWFFFD");
            Assert.Contains(";分包合同:LW-B;", Record(LFrame, "BillInfo.LEF"));
            LFrame.Dispose();
        }

        [Fact]
        public void HandTypedRatingOpensNoBillAfterRestart()
        {
            // CLGYSML 评定信息 (HZDW_SelfPJ): 查看评价信息 reads the row's bill DJLX/DJID; a rating typed in by hand names none.
            var LFrame = Open<Braletor.GEPS.Business.Modules.GYSML.GEPSHZDWFrame>("MODULE.CLGYSML");
            var LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.GYSML.GEPSHZDW_PDXXDetailFrame>().Single();
            LPage.acAdd.Execute();
            // Only the grade is typed in, so the rating row names no bill type or bill ID.
            LPage.dsModuleDetail.CurrentRecord.SetAsString("PDDJ", "A");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();

            Restart();
            LFrame = Open<Braletor.GEPS.Business.Modules.GYSML.GEPSHZDWFrame>("MODULE.CLGYSML");
            LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.GYSML.GEPSHZDW_PDXXDetailFrame>().Single();
            Assert.Equal("A", LPage.dsModuleDetail.CurrentRecord.GetAsString("PDDJ"));
            // With no bill type on the row, the browse action throws GEPSModuleConfigException.
            // The brackets in its message stay empty.
            Assert.Equal("单据类型[]没有部署的模块", Assert.Throws<GEPSModuleConfigException>(() => ActionOf(LPage, "acBrowsePDXX").Execute()).Message);
            LFrame.Dispose();
        }

        [Fact]
        public void ProjectSupplierDirectoryTreeShowsWhatItLists()
        {
            // LWFBSML as xm lists the project's own and shared units (none seeded): no tree node highlighted; 全部 and
            // 集团公司 list the group's 丙劳务公司, 查询 keeps 集团公司.
            FrameworkAuthorization.SignIn("xm");
            var LFrame = Open<Braletor.GEPS.Business.Modules.GYSML.GEPSHZDWFrame>("MODULE.LWFBSML");
            TreeView LTree = All<TreeView>(LFrame).Single();
            // Nothing is seeded for the project, so no tree node is selected and the list is
            // empty.
            Assert.Null(LTree.SelectedNode);
            Assert.Equal(0, LFrame.DataSource.RowNodes.Count);
            // The organisation filter is switched to -1 and then to 1, the nodes that the comment
            // above calls 全部 and 集团公司. Both list the group's labour company.
            LFrame.ChangeFilterOrgCurNode(-1);
            Assert.Equal("丙劳务公司", LFrame.DataSource.CurrentRecord.EvalExpr("~HZDWID.MC").AsString);
            LFrame.ChangeFilterOrgCurNode(1);
            ActionOf(LFrame, "acThisFilter").Execute();
            // The selected node's text carries its count in brackets, so "集团公司 (1)" means that
            // node lists one unit.
            Assert.Equal("集团公司 (1)|丙劳务公司", LTree.SelectedNode.Text + "|" + LFrame.DataSource.CurrentRecord.EvalExpr("~HZDWID.MC").AsString);
            FrameworkAuthorization.SignIn();
        }
    }
}
