using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.AQJCGF;
using Braletor.GEPS.Business.Modules.CLCG;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using WorkCalendar;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Platform faults met from the program's start: the save order, a new bill's insert events and org, a
    /// list frame's New called from code, and more, each through the src screen that shows it.</summary>
    [Collection("Server")]
    public class PlatformTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-platform-" + Guid.NewGuid().ToString("N"));
        private string FMessage;

        public PlatformTests()
        {
            string LConfig = Path.Combine(FRoot, "Config");
            Directory.CreateDirectory(LConfig);
            string LFrom = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            foreach (string LFile in Directory.GetFiles(LFrom, "*", SearchOption.AllDirectories))
            {
                string LTo = Path.Combine(LConfig, LFile.Substring(LFrom.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(LTo));
                File.Copy(LFile, LTo);
            }
            Restart();
            MsgBox.Hook = (c, t, b, i) => { FMessage = t; return DialogResult.Yes; };
        }

        public void Dispose()
        {
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        private void Restart()
        {
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        private static T Open<T>(string AModuleCode) where T : class
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(3));
        }

        /// <summary>Answers the forms a new bill shows (year or period dialogs) with OK.</summary>
        private static T WithDialogsOk<T>(Func<T> AAction)
        {
            return WithDialogs(DialogResult.OK, AAction);
        }

        /// <summary>Answers the modal forms shown while AAction runs with AResult.</summary>
        private static T WithDialogs<T>(DialogResult AResult, Func<T> AAction)
        {
            EventHandler LIdle = (s, e) =>
            {
                foreach (Form LForm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    LForm.DialogResult = AResult;
            };
            Application.Idle += LIdle;
            try
            {
                return AAction();
            }
            finally
            {
                Application.Idle -= LIdle;
            }
        }

        /// <summary>The calendar's save runs its own checks once: start after end, overlapping rows, good rows.</summary>
        [Fact]
        public void WorkCalendarSaveRunsItsChecks()
        {
            GEPSSBGLGZRLFrame LFrame = Open<GEPSSBGLGZRLFrame>("MODULE.SBGLGZRL");
            IGSPTable LTable = LFrame.tblData.TableIntf;
            IGSPRecord LFirst = LTable.NewRecord();
            LFirst.SetAsFloat("KSRQ", new DateTime(2026, 3, 10).ToOADate());
            LFirst.SetAsFloat("JSRQ", new DateTime(2026, 3, 1).ToOADate());
            LTable.Append(LFirst);
            Assert.False(LFrame.Save());
            Assert.Equal("开始日期不能大于结束日期!", FMessage);
            LFirst.SetAsFloat("JSRQ", new DateTime(2026, 3, 20).ToOADate());
            IGSPRecord LSecond = LTable.NewRecord();
            LSecond.SetAsFloat("KSRQ", new DateTime(2026, 3, 15).ToOADate());
            LSecond.SetAsFloat("JSRQ", new DateTime(2026, 3, 25).ToOADate());
            LTable.Append(LSecond);
            Assert.False(LFrame.Save());
            Assert.Equal("日期不能重复!", FMessage);
            LSecond.SetAsFloat("KSRQ", new DateTime(2026, 3, 21).ToOADate());
            Assert.True(LFrame.Save());
            LFrame.Dispose();
            Restart();
            LFrame = Open<GEPSSBGLGZRLFrame>("MODULE.SBGLGZRL");
            Assert.Equal(2, LFrame.tblData.TableIntf.RecordCount);
            LFrame.Dispose();
        }

        /// <summary>A new safety-input bill passes acNew's BeforeInsert (its SZLX) and stays in its list.
        /// A second annual plan of the same year and org is refused.</summary>
        [Fact]
        public void NewBillRaisesInsertEventsAndGetsItsOrg()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.AQTR");
            IGSPRecord LBill = LFrame.NewBill();
            Assert.Equal(1, LBill.GetAsInteger("SZLX"));
            Assert.True(LFrame.Save());
            Assert.True(LFrame.dsBillList.IndexOf(LBill) >= 0);
            LFrame.Dispose();

            LFrame = Open<GEPSBillFrame>("MODULE.NDJYJH");
            LBill = WithDialogsOk(LFrame.NewBill);
            Assert.Equal(3, LBill.GetAsInteger("BZJGID"));
            Assert.True(LFrame.Save());
            Assert.Null(WithDialogsOk(LFrame.NewBill));
            Assert.Equal("已存在同期年度经营计划！", FMessage);
            LFrame.Dispose();
        }

        /// <summary>带类别的供应商初评 (GYSLX 1) offers the material categories only, those 加入名录's directory (CLGYSML) files
        /// a unit under (a 劳务分包商 bill's unit went in as 材料供应商, category 01).</summary>
        [Fact]
        public void FirstEvaluationWithCategoriesOffersTheDirectorysCategories()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GYSCPWithLB");
            IGSPTable LLB = ((GSPTable)typeof(Braletor.GEPS.Business.Modules.GEPSGYSCPWithLBFrame).GetField("tblGYSLB",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LFrame)).TableIntf;
            Assert.Equal("01", string.Join(" ", Enumerable.Range(0, LLB.RecordCount).Select(i => LLB[i].GetAsString("BM"))));
            LFrame.Dispose();
        }

        /// <summary>带类别的供应商初评: after a change of category (src loads the bills again and calls OnAfterLoadData itself)
        /// a 新增 saves one HZDW_CP row, the new unit's, read back after a restart.</summary>
        [Fact]
        public void FirstEvaluationAfterACategoryChangeSavesOneUnit()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GYSCPWithLB");
            GSPDataSource LLB = (GSPDataSource)typeof(Braletor.GEPS.Business.Modules.GEPSGYSCPWithLBFrame).GetField("dsGYSLB",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(LFrame);
            IGSPRecord L01 = LLB.CurrentRecord;
            LLB.CurrentRecord = null;
            LLB.CurrentRecord = L01;
            IGSPRecord LCP = LFrame.NewBill().GetMasterRecord("~HZDWCPID");
            LCP.SetAsString("BM", "C789");
            LCP.SetAsString("MC", "戊材料公司");
            Assert.True(LFrame.Save());
            LFrame.Dispose();
            Restart();
            Assert.Equal("C789", string.Join(" ", GEPSServiceAgent.LoadTable(new GSPMemModel(), "HZDW_CP", null, null).CreateRecordList("")
                .Cast<IGSPRecord>().Select(r => r.GetAsString("BM"))));
        }

        /// <summary>带类别的供应商初评 lists the evaluations of the units of the tree's current category (src's argument
        /// GYSLBID): C941 saved under a new 0101 and C942 under 01 each under its own only, after a restart too.</summary>
        [Fact]
        public void FirstEvaluationsAreListedUnderTheirCategory()
        {
            GEPSModuleGridFrame LLBZD = Open<GEPSModuleGridFrame>("MODULE.GYSLBZD");
            ((Braletor.GEPS.Business.Modules.GEPSModuleTreeGridFrame)LLBZD).c1CommandGridInsertChild.PerformClick();
            LLBZD.dsData.SetAsString("BM", "0101");
            LLBZD.dsData.SetAsString("MC", "钢材供应商");
            LLBZD.LogCommand();
            Assert.True(LLBZD.Save(null));
            LLBZD.Dispose();
            for (int LPass = 0; LPass < 2; LPass++)
            {
                GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GYSCPWithLB");
                System.Reflection.BindingFlags LFlags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                GSPDataSource LLB = (GSPDataSource)typeof(Braletor.GEPS.Business.Modules.GEPSGYSCPWithLBFrame).GetField("dsGYSLB", LFlags).GetValue(LFrame);
                GSPTable LTree = (GSPTable)typeof(Braletor.GEPS.Business.Modules.GEPSGYSCPWithLBFrame).GetField("tblGYSLB", LFlags).GetValue(LFrame);
                foreach (string[] LCase in new[] { new[] { "0101", "C941" }, new[] { "01", "C942" } })
                {
                    LLB.CurrentRecord = LTree.TableIntf.Locate("BM", LCase[0]);
                    if (LPass == 0)
                    {
                        IGSPRecord LCP = LFrame.NewBill().GetMasterRecord("~HZDWCPID");
                        LCP.SetAsString("BM", LCase[1]);
                        LCP.SetAsString("MC", LCase[1] + "公司");
                        Assert.True(LFrame.Save());
                    }
                    IGSPTable LList = LFrame.smModule.TableByName("GYSCPWithLB");
                    Assert.Equal(LCase[1], string.Join(" ", Enumerable.Range(0, LList.RecordCount).Select(i => LList[i].GetMasterRecord("~HZDWCPID").GetAsString("BM"))));
                }
                LFrame.Dispose();
                Restart();
            }
        }

        /// <summary>加入名录 of the supplier first evaluation adds a new supplier to the material directory, in its
        /// category (01 材料供应商), and leaves the others as they were; its 评定状态 typed by name (合格) in the bill info.</summary>
        [Fact]
        public void AddToDirectoryInsertsANewSupplier()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GYSCPWithLB");
            IGSPRecord LCP = LFrame.NewBill().GetMasterRecord("~HZDWCPID");
            LCP.SetAsString("BM", "G009");
            LCP.SetAsString("MC", "丁材料公司");
            Braletor.GEPS.Controls.GEPSRecordGrid LInfo = LFrame.grgBillInfo;
            int LRow = Enumerable.Range(0, LInfo.RowCount).Single(r => LInfo.GetCellText(0, r) == "评定状态");
            Assert.True(LInfo.SetCellText(1, LRow, "合格"));
            Assert.Equal(GEPSModelTypes.HZDW_PDZT_HG, LCP.GetAsInteger("PJZT"));
            Assert.Equal("合格", LInfo.GetCellText(1, LRow));
            Assert.True(LFrame.Save());
            LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acJRML").Execute();
            Assert.Contains("加入名录成功", FMessage);
            LFrame.Dispose();
            GEPSFrame LList = Open<GEPSFrame>("MODULE.CLGYSML");
            IGSPTable LHZDW = LList.dbModule.FindTable("HZDW");
            Assert.Equal("甲钢铁贸易公司", LHZDW.FindByID(51).GetAsString("MC"));
            IGSPRecord LUnit = LHZDW.Locate("MC", "丁材料公司");
            Assert.Equal(1, LUnit.GetAsInteger("LX"));
            Assert.NotNull(LList.dbModule.FindTable("HZDW_LB").Locate("HZDWID;HZDWLBID", new object[] { LUnit.ID, 41 }));
            LList.Dispose();
        }

        /// <summary>Rows added with 增加 get the page table's own bill key, so the category summary of the
        /// purchase plan (it filters on CGJHID) sums them.</summary>
        [Fact]
        public void AddedRowsGetTheBillKeyAndTheSummaryShowsThem()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CLCGJH");
            using (Form LForm = new Form())
            {
                LForm.Controls.Add(LFrame);
                LForm.Show();
                IGSPRecord LBill = LFrame.NewBill();
                GEPSBillGridDetailFrame LRows = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSBillGridDetailFrame>().First();
                foreach (int LCLID in new[] { 21, 23 })
                {
                    LRows.acAdd.Execute();
                    LRows.dsBillDetail.CurrentRecord.SetAsInteger("CLID", LCLID);
                    LRows.dsBillDetail.CurrentRecord.SetAsFloat("BZSL", 2);
                    Assert.Equal(LBill.ID, LRows.dsBillDetail.CurrentRecord.GetAsInteger("CGJHID"));
                }
                LFrame.pcBillDetail.SelectedTabPageIndex = 1;
                Assert.True(LFrame.Save());
                GEPSCLCGJH_CLLBHZDetailFrame LSum = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCLCGJH_CLLBHZDetailFrame>().Single();
                Assert.Equal(2, LSum.tblBillDetail.TableIntf.RecordCount);
                LForm.Controls.Remove(LFrame);
            }
            LFrame.Dispose();
        }

        /// <summary>After the material picker of 定位材料 closes, its components no longer follow data changes,
        /// so the next action of the dictionary runs. Run in a message loop, as the program runs it.</summary>
        [Fact]
        public void ClosedPickerStopsFollowingData()
        {
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLZD");
            Exception LError = null;
            using (Form LHost = new Form())
            {
                LHost.Shown += (s, e) =>
                {
                    try
                    {
                        WithDialogs(DialogResult.Cancel, LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acFocus").Execute);
                        LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acInsert").Execute();
                    }
                    catch (Exception x)
                    {
                        LError = x;
                    }
                    LHost.Close();
                };
                Application.Run(LHost);
            }
            LFrame.Dispose();
            Assert.Null(LError);
        }

        /// <summary>The new machine-depreciation bill takes the date entered in its own dialog (no popup frame).</summary>
        [Fact]
        public void NewDepreciationBillTakesTheDialogsDate()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.ZYJXZJD");
            DateTime LDate = new DateTime(2026, 11, 30);
            EventHandler LShown = (s, e) =>
            {
                GEPSPopupFrame LDialog = ((GEPSEditor)s).EditorFrame;
                LDialog.GetSourceRecords()[0].SetAsFloat("ZJRQ", LDate.ToOADate());
                GSP.WinForm.Actions.Action LOK = LDialog.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acOK");
                LOK.Update();
                if (LOK.Enabled)
                    ((Button)LDialog.Controls.Find("btnOK", true)[0]).PerformClick();
                else
                    ((GEPSEditor)s).Cancel();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                Assert.Equal(LDate, DateTime.FromOADate(LFrame.NewBill().GetAsFloat("ZJRQ")));
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            LFrame.Dispose();
        }

        /// <summary>The material supplier directory's Excel import (all titles matched: no dialog) adds the rows.</summary>
        [Fact]
        public void SupplierDirectoryImportsExcelRows()
        {
            string[] LTitles = { "供应商编码", "供应商名称", "营业执照号", "经营范围", "法定代表人", "法人联系电话", "注册资金(万元)", "企业性质", "资质等级",
                "成立日期", "开户银行", "银行账号", "联系人", "联系人电话", "委托代理人", "委托代理人电话", "地址", "邮编", "评价等级", "政府备案编号", "备注" };
            C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
            for (int c = 0; c < LTitles.Length; c++)
                LBook.Sheets[0][0, c].Value = LTitles[c];
            foreach (string[] LRow in new[] { new[] { "G101", "戊钢材公司", "91110000001" }, new[] { "G102", "己钢材公司", "91110000002" } })
                for (int c = 0; c < LRow.Length; c++)
                    LBook.Sheets[0][Array.IndexOf(new[] { "G101", "G102" }, LRow[0]) + 1, c].Value = LRow[c];
            string LFile = Path.Combine(FRoot, "gys.xls");
            LBook.Save(LFile);
            ExcelOpUtils.FileHook = AImport => LFile;
            try
            {
                GEPSFrame LFrame = Open<GEPSFrame>("MODULE.CLGYSML");
                LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acExcelImport").Execute();
                Assert.True(LFrame.Save());
                Assert.NotNull(LFrame.BizModel.ModelIntf.TableByName("HZDW").Locate("MC", "己钢材公司"));
                LFrame.Dispose();
            }
            finally
            {
                ExcelOpUtils.FileHook = null;
            }
        }


        /// <summary>The bill toolbar's 导出Excel writes the bill list's rows to an .xls.</summary>
        [Fact]
        public void BillListExportsToExcel()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.AQTR");
            LFrame.NewBill();
            LFrame.NewBill();
            Assert.True(LFrame.Save());
            string LFile = Path.Combine(FRoot, "bills.xls");
            ExcelOpUtils.FileHook = AImport => LFile;
            try
            {
                LFrame.acExportExcel.Execute();
            }
            finally
            {
                ExcelOpUtils.FileHook = null;
            }
            C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
            LBook.Load(LFile);
            Assert.Equal(3, LBook.Sheets[0].Rows.Count);
            LFrame.Dispose();
        }


        /// <summary>新增规范 asks nothing when nothing was changed (the insert is not seen as a change before
        /// the move to the new standard), on a new data folder and after a save.</summary>
        [Fact]
        public void NewStandardAsksNoSaveQuestion()
        {
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.AQJCGF");
            int LAsked = 0;
            MsgBox.Hook = (c, t, b, i) => { LAsked++; return DialogResult.Cancel; };
            GSP.WinForm.Actions.Action LAdd = LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddJCGF");
            LAdd.Execute();
            Assert.Equal(0, LAsked);
            IGSPRecord LFirst = ((GEPSAQJCGFFrame)LFrame).StandardDataSource.CurrentRecord;
            Assert.NotNull(LFirst);
            Assert.True(LFrame.Save());
            LAdd.Execute();
            Assert.Equal(0, LAsked);
            Assert.NotSame(LFirst, ((GEPSAQJCGFFrame)LFrame).StandardDataSource.CurrentRecord);
            LFrame.Dispose();
        }


        /// <summary>AQJCGF 删除规范 of a saved standard asks 当前记录已修改，是否提交? once (the move off the deleted standard);
        /// answered 是, the save it makes does not ask again.</summary>
        [Fact]
        public void DeletedStandardAsksTheSaveQuestionOnce()
        {
            GEPSFrame LFrame = Open<GEPSFrame>("MODULE.AQJCGF");
            LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acAddJCGF").Execute();
            Assert.True(LFrame.Save());
            int LAsked = 0;
            MsgBox.Hook = (c, t, b, i) => { LAsked++; return DialogResult.Yes; };
            GSP.WinForm.Actions.Action LDelete = LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acDeleteJCGF");
            LDelete.ConfirmMsg = null;
            LDelete.Execute();
            Assert.Equal(1, LAsked);
            LFrame.Dispose();
        }

        /// <summary>The supplier categories' own grid export, imported into a new data folder, saves as new
        /// records (the key column is not written).</summary>
        [Fact]
        public void CategoriesExportImportsIntoANewDataFolder()
        {
            GEPSModuleGridFrame LFrame = Open<GEPSModuleGridFrame>("MODULE.GYSLBZD");
            string LFile = Path.Combine(FRoot, "lb.xls");
            LFrame.ggData.ExportToExcel(LFile);
            int LCount = LFrame.tblData.TableIntf.RecordCount;
            LFrame.Dispose();
            GEPSServiceAgent.Connect(null);
            Directory.Delete(Path.Combine(FRoot, "Data"), true);
            Restart();
            LFrame = Open<GEPSModuleGridFrame>("MODULE.GYSLBZD");
            Assert.Equal(LCount, new GSP.WinForm.Grids.GSPDBGridFromExcel(LFrame.ggData) { IncludeTitle = true }.Import(LFile));
            Assert.True(LFrame.Save());
            LFrame.Dispose();
        }
    

        /// <summary>The category imports keep only the good rows when the user imports the good rows (the
        /// marked rows are the table's own), and the machinery categories read the name column as a name.</summary>
        [Fact]
        public void CategoryImportsKeepOnlyTheGoodRows()
        {
            foreach (string[] LCase in new[] { new[] { "MODULE.CLLBZD", "CL_CLLBZD", "编码", "名称", "本层编码", "类型", "备注" },
                new[] { "MODULE.JXLBZD", "JX_JXLBZD", "类别编码", "类别名称", "本层编码", "备注" } })
            {
                C1.C1Excel.C1XLBook LBook = new C1.C1Excel.C1XLBook();
                for (int c = 2; c < LCase.Length; c++)
                    LBook.Sheets[0][0, c - 2].Value = LCase[c];
                string[,] LRows = { { "05", "" }, { "06", "甲类" }, { "07", "乙类" } };
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 2; c++)
                        LBook.Sheets[0][r + 1, c].Value = LRows[r, c];
                string LFile = Path.Combine(FRoot, LCase[0] + ".xls");
                LBook.Save(LFile);
                string LReport = null;
                MsgBox.Hook = (c, t, b, i) => { if (LReport == null) LReport = t; return DialogResult.Yes; };
                ExcelOpUtils.FileHook = AImport => LFile;
                GEPSFrame LFrame = Open<GEPSFrame>(LCase[0]);
                try
                {
                    LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acImportLBExcel").Execute();
                }
                finally
                {
                    ExcelOpUtils.FileHook = null;
                }
                Assert.Contains("[05]", LReport);
                Assert.True(LFrame.Save());
                LFrame.Dispose();
                Restart();
                LFrame = Open<GEPSFrame>(LCase[0]);
                IGSPTable LTable = LFrame.BizModel.ModelIntf.TableByName(LCase[1]);
                Assert.Null(LTable.Locate("BM", "05"));
                Assert.Equal("乙类", LTable.Locate("BM", "07").GetAsString("MC"));
                LFrame.Dispose();
            }
        }
    

        /// <summary>The check-box picker (the income budget's 选择材料类别) answers OK with nothing checked
        /// "请选择记录。" through the message API, as the other pickers do.</summary>
        [Fact]
        public void CheckBoxPickerAsksForARecord()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.SRYS");
            LFrame.NewBill();
            Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx LPage = GEPSDetailFrame.FramesOf(LFrame)
                .OfType<Braletor.GEPS.Business.Modules.YS.BZ.CS.GEPSCSMXDetailFrameEx>().Single();
            EventHandler LShown = (s, e) =>
            {
                GEPSPopupFrame LPopup = ((GEPSEditor)s).EditorFrame;
                LPopup.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acOK").Execute();
                ((GEPSEditor)s).Cancel();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                GSP.WinForm.GSPComponent.OwnedBy(LPage).OfType<GSP.WinForm.Actions.Action>().First(a => a.Name == "acSelectCLLB").Execute();
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
            Assert.Equal("请选择记录。", FMessage);
            LFrame.Dispose();
        }
    }
}
