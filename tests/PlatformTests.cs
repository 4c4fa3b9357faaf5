using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CLCG;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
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

        /// <summary>Item 1: the calendar's save runs its own checks once: start after end, overlapping rows, good rows.</summary>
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

        /// <summary>Item 2: a new safety-input bill passes acNew's BeforeInsert (its SZLX) and stays in its list.
        /// Item 4: a second annual plan of the same year and org is refused.</summary>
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

        /// <summary>Item 3: 加入名录 of the supplier first evaluation adds a new supplier and leaves the others as they were.</summary>
        [Fact]
        public void AddToDirectoryInsertsANewSupplier()
        {
            GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.GYSCPWithLB");
            IGSPRecord LCP = LFrame.NewBill().GetMasterRecord("~HZDWCPID");
            LCP.SetAsString("BM", "G009");
            LCP.SetAsString("MC", "丁材料公司");
            LCP.SetAsInteger("PJZT", GEPSModelTypes.HZDW_PDZT_HG);
            Assert.True(LFrame.Save());
            LFrame.alModule.Actions.Cast<GSP.WinForm.Actions.Action>().First(a => a.Name == "acJRML").Execute();
            Assert.Contains("加入名录成功", FMessage);
            LFrame.Dispose();
            GEPSFrame LList = Open<GEPSFrame>("MODULE.GYSWithLB");
            IGSPTable LHZDW = LList.dbModule.FindTable("HZDW");
            Assert.Equal("甲钢铁贸易公司", LHZDW.FindByID(51).GetAsString("MC"));
            Assert.NotNull(LHZDW.Locate("MC", "丁材料公司"));
            LList.Dispose();
        }

        /// <summary>Item 10: rows added with 增加 get the page table's own bill key, so the category summary of the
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

        /// <summary>Item 11: after the material picker of 定位材料 closes, its components no longer follow data changes,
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
    }
}
