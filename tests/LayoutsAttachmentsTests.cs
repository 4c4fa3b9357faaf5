/*
 * Drives module frames through their actions, data sources and grids, saves, calls the base
 * class's Restart, reopens the module and reads grid cells back as strings to compare with
 * expected text. Files the tests make go under FRoot, and Excel imports read them because the
 * static ExcelOpUtils.FileHook is pointed at the file before the import action runs. Forms that
 * open during an action are handled by an Application.Idle handler, which reads private fields
 * through reflection, records what it shows once, and then closes or confirms the form. Each hook
 * and handler is set before the action that needs it and cleared in a finally block, because both
 * are shared by every test in the process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.GYSML;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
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
    /// <summary>The attachment pages (FJ.GSF) and the supplier import's error list (HZDWERRO.GSF): by name.</summary>
    [Collection("Server")]
    public class LayoutsAttachmentsTests : OwnServerTests
    {
        /// <summary>
        /// Casts whatever OpenModule returns, so asking for a frame type the module does not create
        /// throws InvalidCastException rather than returning null; the 3 in the context is the same
        /// number later used for BZJGID and OrgID.
        /// </summary>
        private static T Open<T>(string AModuleCode) where T : GEPSFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        /// <summary>A labour subcontract's 附件 page names its columns and shows each attachment's file by name after a restart.</summary>
        [Fact]
        public void ContractAttachmentsShowTheirFilesByName()
        {
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.LWFBHT");
            // Gives the new bill's master record an MC value before any attachment is added.
            LFrame.NewBill().GetMasterRecord("~HTID").SetAsString("MC", "劳务分包合同");
            GEPSDJFJDetailFrame LFJ = (GEPSDJFJDetailFrame)LFrame.FJDetailFrame;
            foreach (string LName in new[] { "甲.txt", "乙.doc" })
            {
                // Writes each file into FRoot with its own name as content, so a real file exists
                // at the path handed to AddAttachment.
                File.WriteAllText(Path.Combine(FRoot, LName), LName);
                LFJ.AddAttachment(Path.Combine(FRoot, LName));
            }
            Assert.True(LFrame.Save(null));
            LFrame.Dispose();
            // The reopened frame after Restart holds only what Save stored, so the checks below
            // read saved data and not the frame that was just disposed.
            Restart();
            LFrame = Open<GEPSHTFrame>("MODULE.LWFBHT");
            LFJ = (GEPSDJFJDetailFrame)LFrame.FJDetailFrame;
            // Rebinds the grid before any cell is read.
            LFJ.ggBillDetail.ReBind(true, true);
            // Row 0 is read as the title row: its value in every column is joined with "|", so the
            // check also fixes the column count at three.
            Assert.Equal("附件名称|文件|修改时间", string.Join("|", Enumerable.Range(0, LFJ.ggBillDetail.ColCount).Select(c => LFJ.ggBillDetail.GetCellValue(c, 0))));
            // Rows 1 and 2 of column 1 must hold the file names in the order they were attached.
            Assert.Equal(new[] { "甲.txt", "乙.doc" }, Enumerable.Range(1, 2).Select(r => Convert.ToString(LFJ.ggBillDetail.GetCellValue(1, r))));
            LFrame.Dispose();
        }

        /// <summary>GCZLJL 资料明细 of a form row whose style DBGFML made (标题 记录人): its columns by the style's titles, two
        /// documents' numbers, names and 记录人 read back after a restart.</summary>
        [Fact]
        public void ProcessDocumentsShowTheirFormStylesColumns()
        {
            GEPSBillFrame LStandard = Open<GEPSBillFrame>("MODULE.DBGFML");
            // Single throws if the bill frame has no such detail frame or more than one of it.
            Braletor.GEPS.Business.Modules.GFMLSZ.GEPSDBGFML_BDMLYSDetailFrame LStyles = GEPSDetailFrame.FramesOf(LStandard).OfType<Braletor.GEPS.Business.Modules.GFMLSZ.GEPSDBGFML_BDMLYSDetailFrame>().Single();
            LStyles.Active();
            LStandard.NewBill();
            // Finds a component owned by the style frame either by its Name or, for an Action, by
            // its Text; Single throws if no match or several match, so one name must pick exactly
            // one part.
            Func<string, Braletor.GSP.WinForm.GSPComponent> LPart = n => Braletor.GSP.WinForm.GSPComponent.OwnedBy(LStyles).Single(c => c.Name == n || (c as Braletor.GSP.WinForm.Actions.Action)?.Text == n);
            ((Braletor.GSP.WinForm.Actions.Action)LPart("新增样式")).Execute();
            // Keeps the record made by the add-style action so its ID can be linked from the
            // JG_ZLDJ_MX row below after the frame is gone.
            IGSPRecord LStyle = ((Braletor.GSP.WinForm.GSPDataSource)LPart("dsZJML")).CurrentRecord;
            ((Braletor.GSP.WinForm.Actions.Action)LPart("新增标题")).Execute();
            ((Braletor.GSP.WinForm.GSPDataSource)LPart("dsZJMLMX")).CurrentRecord.SetAsString("BTMC", "记录人");
            Assert.True(LStandard.Save(null));
            LStandard.Dispose();
            // Builds the rows straight on the server as a chain: DJ 9602, GCZLJL 9601 pointing to
            // DJ 9602, and JG_ZLDJ_MX 9603 whose BillID is 9601 and whose ZJMLID is the style
            // saved above.
            ChangeList LData = new ChangeList();
            LData.Table("DJ").Inserts.Add(new ServerRow { { "DJID", 9602 }, { "DJLX", "GCZLJL" }, { "BZJGID", 3 } });
            LData.Table("GCZLJL").Inserts.Add(new ServerRow { { "GCZLJLID", 9601 }, { "DJID", 9602 }, { "BZJGID", 3 }, { "DWGCID", 1 } });
            LData.Table("JG_ZLDJ_MX").Inserts.Add(new ServerRow { { "ZLDJMXID", 9603 }, { "BillID", 9601 }, { "LX", 1 }, { "ZJMLID", LStyle.ID } });
            GEPSServiceAgent.Server.Save(LData);
            // Pass 0 adds two documents and saves; pass 1 adds nothing, so its check only passes
            // if the Restart at the end of pass 0 kept both documents.
            for (int i = 0; i < 2; i++)
            {
                GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GCZLJL");
                var LCatalogue = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.ClientFramework.Components.GEPSGCZLJL_ZLMLDetailFrame>().Single();
                LCatalogue.Active();
                LCatalogue.dsBillDetail.CurrentRecord = null;
                // Selects catalogue row 9603, the row tied to the saved style, before the
                // documents frame is used.
                LCatalogue.dsBillDetail.CurrentRecord = LFrame.BizModel.TableByName("JG_ZLDJ_MX", "").FindByID(9603);
                var LDocuments = GEPSDetailFrame.FramesOf(LFrame).OfType<Braletor.GEPS.Business.Modules.GCZLJL.GEPSGCZLJL_GCZLDetailFrame>().Single();
                // Pass 0 iterates "01" and "02"; pass 1 iterates an empty array, so nothing is
                // added.
                foreach (string LNo in i == 0 ? new[] { "01", "02" } : new string[0])
                {
                    LDocuments.acAdd.Execute();
                    LDocuments.dsBillDetail.CurrentRecord.SetAsString("WJBH", LNo);
                    LDocuments.dsBillDetail.CurrentRecord.SetAsString("WJMC", "日志" + LNo);
                    LDocuments.dsBillDetail.CurrentRecord.SetAsString("S1", "张" + LNo);
                }
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                GSPDBGrid LGrid = LDocuments.ggBillDetail;
                // Reads row 0 (titles) and rows TitleRowCount and TitleRowCount + 1 (the first two
                // data rows), columns 2 to 4 each, joining cells with "|" and rows with ";".
                Assert.Equal("文件编号|文件名称|记录人;01|日志01|张01;02|日志02|张02", string.Join(";", new[] { 0, LGrid.TitleRowCount, LGrid.TitleRowCount + 1 }
                    .Select(r => string.Join("|", Enumerable.Range(2, 3).Select(c => LGrid.GetCellValue(c, r))))));
                LFrame.Dispose();
                // Restarts after both passes; the second restart is not followed by any check in
                // this test.
                Restart();
            }
        }

        /// <summary>Two GYSPJ ratings of unit 60 by 示范项目; after a restart HZDW's 查看历史评价信息 with the project ticked
        /// lists both by name.</summary>
        [Fact]
        public void RatingHistoryListsTheTickedOrganisationsRatings()
        {
            GEPSBillFrame LBills = Open<GEPSBillFrame>("MODULE.GYSPJ");
            foreach (string LGrade in new[] { "A", "B" })
            {
                IGSPRecord LRating = LBills.NewBill().GetMasterRecord("~HZDWPJID");
                LRating.SetAsInteger("HZDWID", 60);
                // Grade A is dated in month 3 and grade B in month 6, each stored as an OLE
                // Automation date number.
                LRating.SetAsFloat("PJRQ", new DateTime(2026, LGrade == "A" ? 3 : 6, 1).ToOADate());
                LRating.SetAsString("ZZPDDJ", LGrade);
                LBills.LogCommand();
                Assert.True(LBills.Save(null));
            }
            LBills.Dispose();
            Restart();
            string LShown = null;
            // Runs on every idle moment while the history form is open; the LShown check makes it
            // act only once, and the form is closed after reading so the call on the HZDW frame
            // can come back.
            EventHandler LIdle = (s, e) =>
            {
                Form LForm = Application.OpenForms.OfType<Braletor.GEPS.Business.Editors.GEPSHZDWLSXXSubForm>().FirstOrDefault();
                if (LForm == null || LShown != null)
                    return;
                // Reads a private instance field of the form by name; a missing name gives null
                // and the GetValue call then throws.
                Func<string, object> LField = n => LForm.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LForm);
                ((Braletor.GSP.WinForm.GSPDataSource)LField("dsPJJG")).RowNodes.First(n => n.RecordIntf.GetAsInteger("OrgID") == 3).RecordIntf.SetAsBoolean("Selected", true);
                ((Braletor.GSP.WinForm.Actions.Action)LField("acFilter")).Execute();
                // The grid is read only after the filter action has run on the row whose OrgID is
                // 3.
                GSPDBGrid LGrid = (GSPDBGrid)LField("ggData");
                // The first entry joins the header text of columns 1 to 3, then each grid row adds
                // its cell text of the same columns, all rows joined with ";".
                LShown = string.Join(";", new[] { string.Join("|", Enumerable.Range(1, 3).Select(c => LGrid.Columns[c].HeaderText)) }
                    .Concat(Enumerable.Range(0, LGrid.RowCount).Select(r => string.Join("|", Enumerable.Range(1, 3).Select(c => LGrid.GetCellText(c, r))))));
                LForm.Close();
            };
            Application.Idle += LIdle;
            try
            {
                using (GEPSFrame LFrame = Open<GEPSFrame>("MODULE.HZDW"))
                    Braletor.GEPS.Business.Editors.GEPSHZDWLSXXSubForm.Execute(LFrame, 60);
            }
            finally
            {
                // Removing the handler in finally keeps it from acting on forms opened by later
                // tests even when the call throws.
                Application.Idle -= LIdle;
            }
            Assert.Equal("评价机构|评定日期|评定等级;示范项目|2026-03-01|A;示范项目|2026-06-01|B", LShown);
        }

        /// <summary>CLGYSML 导入Excel of a good row and one without its code: the error list names its columns and the
        /// problem; 继续导入 imports the good row only, which is there after a restart.</summary>
        [Fact]
        public void SupplierImportListsTheProblemRowByName()
        {
            C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
            string[] LTitles = { "供应商编码", "供应商名称", "营业执照号", "经营范围", "法定代表人", "法人联系电话", "注册资金(万元)", "企业性质", "资质等级", "成立日期",
                "开户银行", "银行账号", "联系人", "联系人电话", "委托代理人", "委托代理人电话", "地址", "邮编", "评价等级", "政府备案编号", "备注" };
            // Three sheet rows: the titles, a row with code G401, and a row whose code is empty;
            // data rows fill only the first three columns.
            string[][] LRows = { LTitles, new[] { "G401", "甲供应商", "YY1" }, new[] { "", "乙供应商", "YY2" } };
            for (int r = 0; r < LRows.Length; r++)
                for (int c = 0; c < LRows[r].Length; c++)
                    LBook.Sheets[0][r, c].Value = LRows[r][c];
            string LFile = Path.Combine(FRoot, "gys.xls");
            LBook.Save(LFile);
            // Returns this file whatever is asked, so the import reads the workbook just saved
            // instead of asking for one.
            ExcelOpUtils.FileHook = AImport => LFile;
            string LShown = null;
            EventHandler LIdle = (s, e) =>
            {
                GYSMLExcelInfo LForm = Application.OpenForms.OfType<GYSMLExcelInfo>().FirstOrDefault();
                if (LForm == null || LShown != null)
                    return;
                GSPDBGrid LGrid = (GSPDBGrid)typeof(GYSMLExcelInfo).GetField("ggGYSMLErro", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LForm);
                // Pairs each error-grid column's row 0 value with its row 1 value as
                // "title=value", joined with "|".
                LShown = string.Join("|", Enumerable.Range(0, LGrid.ColCount).Select(c => LGrid.GetCellValue(c, 0) + "=" + LGrid.GetCellValue(c, 1)));
                // Confirms the error list so the import goes on with the rows that had no error.
                LForm.btnOK.PerformClick();
            };
            Application.Idle += LIdle;
            // Opened outside the try so finally can dispose it; after the reassignment below,
            // finally disposes the reopened frame.
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLGYSML");
            try
            {
                ((Braletor.GSP.WinForm.Actions.GSPAction)typeof(GEPSHZDWFrame).GetField("acExcelImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame)).Execute();
                // The position text names row 3, the empty-code row at LRows[2], and only that row
                // appears in the error list.
                Assert.Equal("编码=|名称=乙供应商|营业执照号=YY2|队长姓名=|Excel位置=第3行第1列|错误原因=字段【供应商编码】为必填字段，不能为空", LShown);
                Assert.True(LFrame.Save(null));
                LFrame.Dispose();
                Restart();
                LFrame = Open<GEPSFrame>("MODULE.CLGYSML");
                IGSPTable LUnits = LFrame.BizModel.TableByName("HZDW");
                // G401 must be stored after the restart, while the row without a code must not be.
                Assert.NotNull(LUnits.Locate("BM", "G401"));
                Assert.Null(LUnits.Locate("MC", "乙供应商"));
            }
            finally
            {
                Application.Idle -= LIdle;
                ExcelOpUtils.FileHook = null;
                LFrame.Dispose();
            }
        }

        /// <summary>CLGYSML's and JZFBSML's 导入Excel of a sheet with its titles only: nothing is imported.</summary>
        [Fact]
        public void SupplierImportOfTitlesOnlyImportsNothing()
        {
            // Both title sets are run through the same steps; the reference check against LCL
            // chooses the module for each pass.
            string[] LCL = { "供应商编码", "供应商名称", "营业执照号", "经营范围", "法定代表人", "法人联系电话", "注册资金(万元)", "企业性质", "资质等级", "成立日期",
                "开户银行", "银行账号", "联系人", "联系人电话", "委托代理人", "委托代理人电话", "地址", "邮编", "评价等级", "政府备案编号", "备注" };
            string[] LJZ = { "企业编码", "企业名称", "经营范围", "法定代表人", "法定代表人联系电话", "联系人", "联系人电话", "委托代理人", "委托代理人联系电话", "注册资金(万元)",
                "主项资质", "资质等级", "营业执照号", "营业执照年检", "注册地", "队伍规模", "开户银行", "银行账号", "安全施工许可证号", "许可证有效日期", "许可证发证机关", "备注" };
            foreach (string[] LTitles in new[] { LCL, LJZ })
            {
                C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
                for (int c = 0; c < LTitles.Length; c++)
                    LBook.Sheets[0][0, c].Value = LTitles[c];
                // Both passes write the same file name, so the second workbook overwrites the
                // first.
                string LFile = Path.Combine(FRoot, "gys0.xls");
                LBook.Save(LFile);
                ExcelOpUtils.FileHook = AImport => LFile;
                GEPSFrame LFrame = Open<GEPSFrame>(LTitles == LCL ? "MODULE.CLGYSML" : "MODULE.JZFBSML");
                try
                {
                    // Record count taken before the import and compared after it: a titles-only
                    // sheet must add no HZDW record.
                    int LCount = LFrame.BizModel.TableByName("HZDW").RecordCount;
                    ((Braletor.GSP.WinForm.Actions.GSPAction)typeof(GEPSHZDWFrame).GetField("acExcelImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame)).Execute();
                    Assert.Equal(LCount, LFrame.BizModel.TableByName("HZDW").RecordCount);
                }
                finally
                {
                    ExcelOpUtils.FileHook = null;
                    LFrame.Dispose();
                }
            }
        }

        /// <summary>LWFBSML 导入Excel of a subcontractor with its 安全施工许可证号, a column no table of the list holds: the
        /// unit is imported.</summary>
        [Fact]
        public void SubcontractorImportTakesARowWithItsSafetyLicence()
        {
            C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
            string[] LTitles = { "企业编码", "企业名称", "营业执照号", "营业执照年检", "经营范围", "法定代表人", "法人联系电话", "队长姓名", "队长电话", "队伍规模", "委托代理人",
                "委托代理人电话", "注册资金(万元)", "主项资质等级", "注册地", "开户银行", "银行账号", "安全施工许可证号", "许可证有效日期", "许可证发证机关", "评价等级", "备注" };
            // Eighteen values, so the last one, AQ-001, sits in column 17 under the 安全施工许可证号
            // title; the rest of that title row stays empty.
            string[] LRow = { "L401", "甲劳务", "YY1", "", "", "", "", "张三", "", "", "", "", "", "", "", "", "", "AQ-001" };
            for (int c = 0; c < LTitles.Length; c++)
                LBook.Sheets[0][0, c].Value = LTitles[c];
            for (int c = 0; c < LRow.Length; c++)
                LBook.Sheets[0][1, c].Value = LRow[c];
            string LFile = Path.Combine(FRoot, "lwfbs.xls");
            LBook.Save(LFile);
            ExcelOpUtils.FileHook = AImport => LFile;
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.LWFBSML");
            try
            {
                ((Braletor.GSP.WinForm.Actions.GSPAction)typeof(GEPSHZDWFrame).GetField("acExcelImport", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame)).Execute();
                // The unit is looked up in the frame's table before saving, so this checks the
                // import itself; the Save after it must also succeed.
                Assert.NotNull(LFrame.BizModel.TableByName("HZDW").Locate("BM", "L401"));
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                // Clears the static hook even when the import or an assertion throws, so later
                // tests are not pointed at this file.
                ExcelOpUtils.FileHook = null;
                LFrame.Dispose();
            }
        }
    }
}
