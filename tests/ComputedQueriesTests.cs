/*
 * Drives whole module screens against a local server to check the amounts that named queries
 * compute from stored rows. The constructor copies the output folder's Config tree into a fresh
 * temporary root, connects GEPSServiceAgent to a LocalServer over that copy and a Data folder, and
 * signs in; Dispose disconnects, clears MsgBox.Hook and deletes the root. A test seeds rows
 * directly through Store, mostly with IDs from 900001 upward. It then opens a module, creates
 * bills or builds a month's ledger, and compares fields or result tables with totals worked out
 * from the seeded numbers. Dialogs are answered by MsgBox.Hook, GEPSEditor.FormShown handlers or
 * Application.Idle handlers, and private members are reached by reflection. The Server collection
 * keeps these tests from running in parallel with each other, because the connection and the hooks
 * are static.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.Business.Modules.FKSQD;
using Braletor.GEPS.Business.Modules.GCJS;
using Braletor.GEPS.Business.Modules.GCKSQ;
using Braletor.GEPS.Business.Modules.GSCBZBFX;
using Braletor.GEPS.Business.Modules.HSTZ;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.Business.Modules.HTPJ;
using Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GEPS.Business.Modules.XQHTETBFX;
using Braletor.GEPS.Business.Modules.ZYGRFBQK;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Named queries that compute (a Sql select over the stored rows): running totals and summaries the screens
    /// read, checked against rows the test makes.</summary>
    [Collection("Server")]
    public class ComputedQueriesTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own GUID-named root
        /// and sees no data written by another test.
        /// </summary>
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-computed-" + Guid.NewGuid().ToString("N"));

        public ComputedQueriesTests()
        {
            string LConfig = Path.Combine(FRoot, "Config");
            // Walks every file under the output folder's Config tree, subfolders included.
            foreach (string LFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"), "*", SearchOption.AllDirectories))
            {
                // Each file keeps its path relative to the source Config folder. Substring drops
                // that folder's path and the separator after it (the + 1), so Config/a/b.xml lands
                // at FRoot/Config/a/b.xml.
                string LTarget = Path.Combine(LConfig, LFile.Substring(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config").Length + 1));
                // The target folder is created first because File.Copy does not create folders.
                // Copy is called without overwrite, which the fresh root allows.
                Directory.CreateDirectory(Path.GetDirectoryName(LTarget));
                File.Copy(LFile, LTarget);
            }
            // Connect replaces the connection that Store, the modules and LoadTable all go
            // through. The server gets the copied config and a Data path under the same root,
            // which no earlier step has written.
            GEPSServiceAgent.Connect(new LocalServer(LConfig, Path.Combine(FRoot, "Data")));
            FrameworkAuthorization.SignIn();
        }

        public void Dispose()
        {
            // Restores the static state the tests change, so the next test's constructor starts
            // with no connection and no message-box hook. It then deletes every copied and written
            // file.
            GEPSServiceAgent.Connect(null);
            MsgBox.Hook = null;
            if (Directory.Exists(FRoot))
                Directory.Delete(FRoot, true);
        }

        /// <summary>
        /// AOrgID is the module context's organisation, 3 unless given. The cast throws
        /// InvalidCastException if the module opens a different frame class.
        /// </summary>
        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : GEPSBillFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        /// <summary>Stores rows as a screen's save would (tables no screen of this test makes).</summary>
        private static void Store(string ATable, params ServerRow[] ARows)
        {
            // All rows of one call go into one table's inserts and are saved together. Keys and
            // links are exactly the values given, so related rows must carry matching IDs.
            ChangeList LChanges = new ChangeList();
            LChanges.Table(ATable).Inserts.AddRange(ARows);
            GEPSServiceAgent.Server.Save(LChanges);
        }

        /// <summary>
        /// Creates a contract through MODULE.CLCGHT with JE set. LogCommand is called before Save,
        /// and the HTID read after Save is the one later seeded rows link to.
        /// </summary>
        private static int NewContract(double AJE)
        {
            using (GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsFloat("JE", AJE);
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
                return LBill.GetAsInteger("HTID");
            }
        }

        [Fact]
        public void PaymentRequestTotalsTheContractsEarlierRequestsAndSettlements()
        {
            // Contract 1 has 100000 and contract 2 has 50000. LDay is the new request's date, and
            // the seeded rows are dated before or after it to test the cut-off.
            int LHT1 = NewContract(100000), LHT2 = NewContract(50000);
            double LDay = new DateTime(2026, 5, 10).ToOADate();
            Store("FB_HT", new ServerRow { { "FBHTID", 900001 }, { "HTID", LHT1 } });
            // There are two subcontract settlements of contract 1: the 60000 five days before LDay
            // counts, and the 7000 five days after does not.
            Store("FB_JS", new ServerRow { { "JSID", 900002 }, { "FBHTID", 900001 }, { "JSRQ", LDay - 5 }, { "JE", 60000.0 } },
                new ServerRow { { "JSID", 900003 }, { "FBHTID", 900001 }, { "JSRQ", LDay + 5 }, { "JE", 7000.0 } });
            // A machine rental settlement under the contract: rent 3,000, shift 200 (counted: JSJB), transport 100.
            Store("JX_ZLHT", new ServerRow { { "ZLHTID", 900004 }, { "HTID", LHT1 }, { "JSJB", true } });
            Store("ZL_JXJSD", new ServerRow { { "JXJSDID", 900005 }, { "ZLHTID", 900004 }, { "JSRQ", LDay - 3 } });
            Store("JX_ZLJSD_ZLMX", new ServerRow { { "ZLJSDZLMXID", 900006 }, { "ZLJSDID", 900005 }, { "JE", 3000.0 } });
            Store("JX_ZLJSD_JBMX", new ServerRow { { "ZLJSDJBMXID", 900007 }, { "ZLJSDID", 900005 }, { "JE", 200.0 } });
            Store("JX_ZLJSD_PCMX", new ServerRow { { "ZLJSDPCMXID", 900008 }, { "ZLJSDID", 900005 }, { "PCFY", 100.0 } });
            // A material purchase settlement of receipts under contract 2's purchase contract: 10 at 50; a later one is not counted.
            Store("CL_CGHT", new ServerRow { { "CGHTID", 900020 }, { "HTID", LHT2 } });
            Store("CL_RKD", new ServerRow { { "RKDID", 900021 }, { "CGHTID", 900020 } });
            // Two purchase settlements cover the same receipt. The one at LDay - 2 gives 10 * 50 =
            // 500 to contract 2; the one at LDay + 2 falls after the cut-off.
            Store("CL_CGJSD", new ServerRow { { "CGJSDID", 900022 }, { "JSRQ", LDay - 2 } }, new ServerRow { { "CGJSDID", 900023 }, { "JSRQ", LDay + 2 } });
            Store("CL_CGJSD_DJMX", new ServerRow { { "CGJSDDJMXID", 900024 }, { "BillID", 900022 }, { "RKDID", 900021 } },
                new ServerRow { { "CGJSDDJMXID", 900025 }, { "BillID", 900023 }, { "RKDID", 900021 } });
            Store("CL_CGJSD_CLMX", new ServerRow { { "CGJSDCLMXID", 900026 }, { "BillID", 900022 }, { "JSSL", 10.0 }, { "BZRKDJ", 50.0 } },
                new ServerRow { { "CGJSDCLMXID", 900027 }, { "BillID", 900023 }, { "JSSL", 1.0 }, { "BZRKDJ", 7.0 } });
            // The month's fund plan: 30,000 to the payee 甲钢铁贸易公司 for material (type 1).
            Store("DJ", new ServerRow { { "DJID", 900012 }, { "DJLX", "ZJSZJH" }, { "BZJGID", 3 } });
            Store("ZJ_SZJH", new ServerRow { { "SZJHID", 900010 }, { "DJID", 900012 }, { "NF", 2026 }, { "YF", 5 } });
            // The plan row's NF and YF are the year and month of LDay, and GYSID 51 with ZJZFLXID
            // 1 match the payee and type the requests use.
            Store("ZJ_SZJH_FGFZFMX", new ServerRow { { "SZJHFGFZFMXID", 900011 }, { "BillID", 900010 }, { "SZJHID", 900010 }, { "GYSID", 51 }, { "ZJZFLXID", 1 }, { "JHJE", 30000.0 } });
            // Answers Yes to every message box from here on; Dispose clears the hook.
            MsgBox.Hook = (c, t, b, i) => System.Windows.Forms.DialogResult.Yes;
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            IGSPRecord LBill = LFrame.NewBill();
            // The first request is dated the day before LDay, marked YZF and saved, so the later
            // request counts its FKJE 40000 and DKJE 500.
            LBill.SetAsInteger("ZJZFLXID", 1);
            LBill.SetAsFloat("SQRQ", LDay - 1);
            LBill.SetAsInteger("HTID", LHT1);
            LBill.SetAsInteger("SKDWID", 51);
            LBill.SetAsFloat("FKJE", 40000);
            LBill.SetAsFloat("DKJE", 500);
            LBill.SetAsBoolean("YZF", true);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            LBill = LFrame.NewBill();
            LBill.SetAsInteger("ZJZFLXID", 1);
            LBill.SetAsFloat("SQRQ", LDay);
            LBill.SetAsInteger("HTID", LHT1);
            LBill.SetAsInteger("SKDWID", 51);
            // These fields are filled on the unsaved second request once HTID and SKDWID are set.
            // BYJHJE is the plan's 30000 and HTJE is contract 1's 100000.
            Assert.Equal(30000, LBill.GetAsFloat("BYJHJE"));
            Assert.Equal(40000, LBill.GetAsFloat("BYPFJE_BHBZ"));
            Assert.Equal(100000, LBill.GetAsFloat("HTJE"));
            Assert.Equal(40000, LBill.GetAsFloat("LJPFJE"));
            Assert.Equal(40000, LBill.GetAsFloat("LJFKJE"));
            Assert.Equal(500, LBill.GetAsFloat("LJDKPF"));
            // The total is 60000 (the earlier subcontract settlement) + 3000 + 200 + 100 (the
            // rental settlement's ZLMX, JBMX and PCMX lines) = 63300. The 7000 settlement after
            // LDay is left out.
            Assert.Equal(63300, LBill.GetAsFloat("LJJSJE"));
            // Switching to contract 2 recomputes the fields: HTJE becomes its own 50000, there are
            // no earlier requests, and LJJSJE holds only the purchase settlement's 500.
            LBill.SetAsInteger("HTID", LHT2);
            Assert.Equal(50000, LBill.GetAsFloat("HTJE"));
            Assert.Equal(0, LBill.GetAsFloat("LJPFJE"));
            Assert.Equal(500, LBill.GetAsFloat("LJJSJE"));
            // Without a contract: the payee's requests of the type.
            LBill = LFrame.NewBill();
            LBill.SetAsInteger("ZJZFLXID", 1);
            LBill.SetAsFloat("SQRQ", LDay);
            LBill.SetAsInteger("SKDWID", 51);
            Assert.Equal(40000, LBill.GetAsFloat("LJPFJE"));
            LFrame.Dispose();
        }

        [Fact]
        public void WorksPaymentApplicationCarriesTheContractsEarlierApplications()
        {
            // Seeds two works contracts of org 3, each with its own DJ row.
            Store("DJ", new ServerRow { { "DJID", 900003 }, { "BZJGID", 3 } }, new ServerRow { { "DJID", 900004 }, { "BZJGID", 3 } });
            Store("SR_SGHT", new ServerRow { { "SGHTID", 900001 }, { "DJID", 900003 } }, new ServerRow { { "SGHTID", 900002 }, { "DJID", 900004 } });
            double LDay = new DateTime(2026, 5, 10).ToOADate();
            // New asks for the contract (edtrSelectSGHTCycle): the one LPick names.
            int LPick = 0;
            // Runs when an editor form is shown: it makes the popup's record with ID LPick current
            // and confirms.
            EventHandler LShown = (s, e) =>
            {
                GEPSModuleGridPopupFrame LPopup = (GEPSModuleGridPopupFrame)((GEPSEditor)s).Frame;
                LPopup.dsDataPopup.CurrentRecord = LPopup.TblDataPopup.TableIntf.FindByID(LPick);
                ((GEPSEditor)s).Ok();
            };
            // FormShown is a static event. The finally block unhooks the handler so no later
            // editor is answered with a stale LPick.
            GEPSEditor.FormShown += LShown;
            using (GEPSGCKSQFrame LFrame = Open<GEPSGCKSQFrame>("MODULE.GCKSQ"))
            try
            {
                // Each entry holds contract, date, SQJE and YFJE. There are two applications on
                // 900001 (at LDay - 9 and LDay + 9) and one on 900002.
                foreach (object[] LApplication in new[] { new object[] { 900001, LDay - 9, 300.0, 200.0 }, new object[] { 900001, LDay + 9, 50.0, 0.0 },
                    new object[] { 900002, LDay - 9, 70.0, 70.0 } })
                {
                    LPick = (int)LApplication[0];
                    IGSPRecord LBill = LFrame.NewBill();
                    // The contract chosen in the popup lands on the new bill's SGHTID.
                    Assert.Equal(LPick, LBill.GetAsInteger("SGHTID"));
                    LBill.SetAsFloat("SQRQ", (double)LApplication[1]);
                    LBill.SetAsFloat("SQJE", (double)LApplication[2]);
                    LBill.SetAsFloat("YFJE", (double)LApplication[3]);
                    LFrame.LogCommand();
                    Assert.True(LFrame.Save(null));
                }
                LPick = 900001;
                IGSPRecord LNew = LFrame.NewBill();
                LNew.SetAsFloat("SQRQ", LDay);
                // GetSumJEModel is private and reached by name; if it is renamed, GetMethod
                // returns null and Invoke fails with NullReferenceException. It is passed the new
                // bill on 900001 dated LDay.
                IGSPModel LSum = (IGSPModel)typeof(GEPSGCKSQFrame).GetMethod("GetSumJEModel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LFrame, new object[] { LNew });
                Assert.Equal(1, LSum.TableByName("SumJE").RecordCount);
                // Only the application at LDay - 9 on the same contract counts, giving 300 and
                // 200. The later application and contract 900002's are left out.
                Assert.Equal(300, LSum.TableByName("SumJE")[0].GetAsFloat("LJSQJE"));
                Assert.Equal(200, LSum.TableByName("SumJE")[0].GetAsFloat("LJYFJE"));
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
            }
        }

        [Fact]
        public void ContractEvaluationAndLabourSlipTakeSettledAndPaidAmounts()
        {
            // Seeds a contract of 80000 with one subcontract settlement of 30000 at LDay - 5, and
            // two payment requests: 20000 paid (YZF true, DKJE 100) and 5000 not paid.
            int LHT = NewContract(80000);
            double LDay = new DateTime(2026, 5, 10).ToOADate();
            Store("FB_HT", new ServerRow { { "FBHTID", 900001 }, { "HTID", LHT } });
            Store("FB_JS", new ServerRow { { "JSID", 900002 }, { "FBHTID", 900001 }, { "JSRQ", LDay - 5 }, { "JE", 30000.0 } });
            Store("QT_FKSQD", new ServerRow { { "FKSQDID", 900003 }, { "HTID", LHT }, { "SQRQ", LDay - 4 }, { "FKJE", 20000.0 }, { "DKJE", 100.0 }, { "YZF", true } },
                new ServerRow { { "FKSQDID", 900004 }, { "HTID", LHT }, { "SQRQ", LDay - 3 }, { "FKJE", 5000.0 }, { "YZF", false } });
            using (GEPSHTPJFrame LFrame = Open<GEPSHTPJFrame>("MODULE.HTPJ"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsFloat("PJRQ", LDay);
                LBill.SetAsInteger("HTID", LHT);
                // At PJRQ = LDay the settlement counts (30000), and ZFJE takes only the paid
                // request's 20000. At LDay - 10, before the settlement, JSJE drops to 0.
                Assert.Equal(30000, LBill.GetAsFloat("JSJE"));
                Assert.Equal(20000, LBill.GetAsFloat("ZFJE"));
                LBill.SetAsFloat("PJRQ", LDay - 10);
                Assert.Equal(0, LBill.GetAsFloat("JSJE"));
            }
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.LWFFFD"))
            {
                // smJEMX is a private field of the MODULE.LWFFFD frame. It is read by reflection,
                // given the subcontract and a date by hand, and activated directly.
                GEPSSubModel LJEMX = (GEPSSubModel)LFrame.GetType().GetField("smJEMX", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                GEPSDBUtils.AddIntegerFilterParameter(LJEMX, "FBHTID", 900001, true);
                GEPSDBUtils.AddDateTimeFilterParameter(LJEMX, "FFRQ", DateTime.FromOADate(LDay), true);
                LJEMX.Active();
                IGSPRecord LTotals = LJEMX.TableByName("FB_HT", "").GetRecords(0);
                // The same rows seen from subcontract 900001: 30000 settled, 20000 paid, and the
                // paid request's DKJE 100 as LJKKZE.
                Assert.Equal(30000, LTotals.GetAsFloat("YJLWFZE"));
                Assert.Equal(20000, LTotals.GetAsFloat("YZFLWFZE"));
                Assert.Equal(100, LTotals.GetAsFloat("LJKKZE"));
            }
        }

        [Fact]
        public void ContractEvaluationTakesAMachineRentalSettlement()
        {
            // HTPJ of a machine lease contract: its rental settlement's line up to the evaluation date is its settled amount.
            int LHT = NewContract(9000);
            double LDay = new DateTime(2026, 5, 10).ToOADate();
            // The rental contract belongs to the contract just made. Its settlement at LDay - 5
            // has one ZLMX line of 700.
            Store("JX_ZLHT", new ServerRow { { "ZLHTID", 900011 }, { "HTID", LHT } });
            Store("ZL_JXJSD", new ServerRow { { "JXJSDID", 900012 }, { "ZLHTID", 900011 }, { "JSRQ", LDay - 5 } });
            Store("JX_ZLJSD_ZLMX", new ServerRow { { "ZLJSDZLMXID", 900013 }, { "ZLJSDID", 900012 }, { "JE", 700.0 } });
            using (GEPSHTPJFrame LFrame = Open<GEPSHTPJFrame>("MODULE.HTPJ"))
            {
                IGSPRecord LBill = LFrame.NewBill();
                LBill.SetAsFloat("PJRQ", LDay);
                LBill.SetAsInteger("HTID", LHT);
                Assert.Equal(700, LBill.GetAsFloat("JSJE"));
            }
        }

        [Fact]
        public void LedgersGeneralPageShowsTheSubjectsWithAmounts()
        {
            // A cost bill of org 3 of 2026/11 with amounts on 材料费's child subject and on 机械使用费; none on 人工费 (but on org 1's).
            string LSeedFile = Path.Combine(FRoot, "Config", "Seed.xml");
            // The seed file edited here is the copy under FRoot. The added rows are a child
            // subject 611 under 61, org 3's bill (NF 2026, YF 11) with 1200 on 611 and 800 on 63,
            // and org 1's bill with 500 on 62.
            XDocument LSeed = XDocument.Load(LSeedFile);
            LSeed.Root.Add(XElement.Parse("<CB_CBKMZD CBKMID='611' CBKMPID='61' BM='0101' MC='钢材'/>"), XElement.Parse("<DJ DJID='4' DJLX='CBZ' BZJGID='3'/>"), XElement.Parse("<CB_CBZ CBZID='1' DJID='4' NF='2026' YF='11'/>"),
                XElement.Parse("<CB_CBZ_MX CBZMXID='2' BillID='1' CBKMID='611' JE='1200' HSDXID='5'/>"), XElement.Parse("<CB_CBZ_MX CBZMXID='3' BillID='1' CBKMID='63' JE='800' HSDXID='5'/>"),
                XElement.Parse("<DJ DJID='6' DJLX='CBZ' BZJGID='1'/>"), XElement.Parse("<CB_CBZ CBZID='7' DJID='6' NF='2026' YF='11'/>"), XElement.Parse("<CB_CBZ_MX CBZMXID='8' BillID='7' CBKMID='62' JE='500' HSDXID='5'/>"));
            LSeed.Save(LSeedFile);
            // Reconnects to a new LocalServer over the edited config, with a data folder this test
            // has not used before, Data2.
            GEPSServiceAgent.Connect(new LocalServer(Path.Combine(FRoot, "Config"), Path.Combine(FRoot, "Data2")));
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes; // going on without the month's cost sheets
            using (GEPSSJCBHSTZFrame LFrame = (GEPSSJCBHSTZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.SJHSTZ", new GEPSModuleContext(3)))
            {
                // If the cycle dialog is open when the application goes idle, this sets the
                // ledger's year and month and closes it with OK. Other forms are left alone.
                EventHandler LIdle = (s, e) =>
                {
                    GEPSSelectCycleForm LForm = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                    if (LForm != null) { LForm.Year = 2026; LForm.Month = 11; LForm.DialogResult = DialogResult.OK; }
                };
                Application.Idle += LIdle;
                MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
                try
                {
                    LFrame.NewBill();
                }
                finally
                {
                    // Removing the handler in finally stops it from answering dialogs after
                    // NewBill returns or throws.
                    Application.Idle -= LIdle;
                }
                Assert.True(LFrame.Save(null));
                // Single throws if the frame has no such page or more than one.
                GEPSHSTZBillMirrorGridDetailFrame LGeneral = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSHSTZBillMirrorGridDetailFrame>().Single();
                LGeneral.ReloadMirrorModel();
                // 611 shows its own 1200, its parent 61 shows the same 1200 again, and 63 has 800.
                // Org 1's 62 is absent. The ordinal sort keeps the expected order independent of
                // culture.
                Assert.Equal(new[] { "611:1200", "61:1200", "63:800" }, LGeneral.dsData.RowNodes.Select(n => n.RecordIntf.GetAsInteger("CBKMID") + ":" + n.RecordIntf.GetAsFloat("JE"))
                    .OrderBy(t => t, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void NewCostBillTakesTheMonthsBillsAndTheirCostLines()
        {
            // LDay(m, d) is that day of the test's year as an OLE Automation date number, the form
            // SetAsFloat and Store take dates in here.
            Func<int, int, double> LDay = (m, d) => new DateTime(2026, m, d).ToOADate();
            // Bill 900001 falls in month 11. Bill 900002 falls in month 10 and stays out of the
            // ledger.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", LDay(11, 5) } }, new ServerRow { { "DJID", 900002 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", LDay(10, 5) } });
            // The month-11 lines are two on 61 and object 5 (2 * 150 and 1 * 200) and one on 63
            // with 1 * 80 and no HSDXID. The 999 line belongs to the month-10 bill.
            Store("CL_SHXP", new ServerRow { { "SHXPID", 900003 }, { "DJID", 900001 }, { "CBKMID", 61 }, { "HSDXID", 5 }, { "SL", 2.0 }, { "DJ", 150.0 } },
                new ServerRow { { "SHXPID", 900004 }, { "DJID", 900001 }, { "CBKMID", 61 }, { "HSDXID", 5 }, { "SL", 1.0 }, { "DJ", 200.0 } },
                new ServerRow { { "SHXPID", 900005 }, { "DJID", 900001 }, { "CBKMID", 63 }, { "SL", 1.0 }, { "DJ", 80.0 } },
                new ServerRow { { "SHXPID", 900006 }, { "DJID", 900002 }, { "CBKMID", 61 }, { "HSDXID", 5 }, { "SL", 1.0 }, { "DJ", 999.0 } });
            using (GEPSCBZFrame LFrame = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3)))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                int LBillID = LFrame.CurrentBill.ID;
                IGSPRecordList LMX = LFrame.BizModel.TableByName("CB_CBZ_MX", "").CreateRecordList("BillID = " + LBillID);
                // The line to apportion (63) goes whole to the one accounting object (the apportioning page's OnNew).
                Assert.Equal(new[] { "61:5:3:500", "63:5:1:80" }, LMX.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsInteger("HSDXID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE")));
                IGSPRecordList LDTMX = LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LBillID);
                // Only the 63 line is kept for apportioning. DJJZMX records which bills the ledger
                // took, here only 900001.
                Assert.Equal(new[] { "63:80" }, LDTMX.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE")));
                Assert.Equal(new[] { 900001 }, LFrame.BizModel.TableByName("DJJZMX", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("DJID")));
                Assert.True(LFrame.Save(null));

                // The apportioning page: its row for the line keeps the line's CBZDTMXID; an amount typed there goes to the line.
                GEPSCBZ_FTDetailFrame LFT = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSCBZ_FTDetailFrame>().Single();
                LFT.ReloadMirrorModel();
                // After the save, the apportioning page's smData has one CB_CBKMZD row for the 63
                // line, linked through CBZDTMXID.
                IGSPTable LRows = LFT.smData.TableByName("CB_CBKMZD", "");
                Assert.Equal(1, LRows.RecordCount);
                Assert.Equal(LDTMX[0].ID, LRows[0].GetAsInteger("CBZDTMXID"));
                // Typing 90 on the page's row writes 90 into the CB_CBZ_DTMX line the row points
                // at.
                LRows[0].SetAsFloat("JE", 90);
                Assert.Equal(90, LFT.smData.TableByName("CB_CBZ_DTMX", "").FindByID(LDTMX[0].ID).GetAsFloat("JE"));
            }
        }

        [Fact]
        public void ConsumedMaterialLedgerTakesTheMonthsIssueBills()
        {
            // Two November issue bills of org 3 (21: 5 at 4000 and 23: 12 at 450 on 材料费; 22: 3 at 3800 on 人工费): the
            // leased-machine ledger takes neither, the consumed-material ledger both (its lines to apportion) and books them
            // (DJ.CBZJZBZ, which makes the issue bill's 成本科目 read-only: GEPSCLCKCBKMGJReadOnlyRuleHandler).
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "CLCKD" }, { "ModuleCode", "MODULE.CLCKD" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900002 }, { "DJLX", "CLCKD" }, { "ModuleCode", "MODULE.CLCKD" }, { "BZJGID", 3 }, { "BZRQ", LDay } });
            Store("CL_CKD", new ServerRow { { "CKDID", 900011 }, { "DJID", 900001 } }, new ServerRow { { "CKDID", 900012 }, { "DJID", 900002 } });
            Store("CL_CKD_MX", new ServerRow { { "CKDMXID", 900021 }, { "BillID", 900011 }, { "CLID", 21 }, { "CKSL", 5.0 }, { "DJ", 4000.0 }, { "CBKMID", 61 } },
                new ServerRow { { "CKDMXID", 900022 }, { "BillID", 900011 }, { "CLID", 23 }, { "CKSL", 12.0 }, { "DJ", 450.0 }, { "CBKMID", 61 } },
                new ServerRow { { "CKDMXID", 900023 }, { "BillID", 900012 }, { "CLID", 22 }, { "CKSL", 3.0 }, { "DJ", 3800.0 }, { "CBKMID", 62 } });
            // Lists the lines of the ledger's current bill as CBKMID:BZSL:JE, sorted and joined by
            // spaces; an empty ledger gives "".
            Func<GEPSCBZFrame, string> LLines = f => string.Join(" ", f.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + f.CurrentBill.ID).Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE")).OrderBy(t => t));
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.ZLJXCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // The leased-machine ledger takes no issue line, and it is deleted before the next
                // ledger is built.
                Assert.Equal("", LLines(LFrame));
                LFrame.Delete();
            }
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.XHCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // For 61: 5 * 4000 + 12 * 450 = 25400 over 5 + 12 = 17. For 62: 3 * 3800 = 11400
                // over 3.
                Assert.Equal("61:17:25400 62:3:11400", LLines(LFrame));
            }
            // true.Equals matches only CBZJZBZ values that are the boolean true, so a null or
            // missing flag counts as not booked.
            Assert.Equal(new[] { 900001, 900002 }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")).OrderBy(i => i));
        }

        [Fact]
        public void ConsumedMaterialLedgerTakesTheMonthsDirectAndReturnBillsOnce()
        {
            // November: a direct in/out bill (CLZRZCD: 2 at 4000 on 材料费 61, 1 at 3000 on 人工费 62, 1 at 500 on 61), a return to stock (CLTKD: 1 at
            // 100 on 61), a purchase settlement of the direct bill's first and third 材料费 rows (the third summed with a receipt's row), and a freight record (300 on 61, a fee of 200 without
            // a subject) whose settlement gives the 200 人工费: the consumed-material ledger takes the direct bill's rows less the
            // return, the freight once each, not the settled rows again, and books the bills that gave it rows.
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            // Seeds five bills of org 3 on the same day, one of each kind; all five are expected
            // to be booked at the end.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "CLZRZCD" }, { "BZJGID", 3 }, { "BZRQ", LDay } }, new ServerRow { { "DJID", 900002 }, { "DJLX", "CLTKD" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900003 }, { "DJLX", "CLCGJSD" }, { "BZJGID", 3 }, { "BZRQ", LDay } }, new ServerRow { { "DJID", 900004 }, { "DJLX", "CLYZFJLD" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900005 }, { "DJLX", "CLYZFJSD" }, { "BZJGID", 3 }, { "BZRQ", LDay } });
            Store("CL_YZFJLD", new ServerRow { { "YZFJLDID", 900014 }, { "DJID", 900004 } });
            Store("CL_YZFJLD_MX", new ServerRow { { "YZFJLDMXID", 900025 }, { "BillID", 900014 }, { "JE", 300.0 }, { "CBKMID", 61 } }, new ServerRow { { "YZFJLDMXID", 900026 }, { "BillID", 900014 }, { "JE", 200.0 } });
            Store("CL_YZFJSD", new ServerRow { { "YZFJSDID", 900015 }, { "DJID", 900005 } });
            // Settles the freight record's two rows: the 300 on 61, and the 200 that had no
            // subject, which its settlement row puts on 62.
            Store("CL_YZFJSD_FYMX", new ServerRow { { "YZFJSDFYMXID", 900027 }, { "YZFJSDID", 900015 }, { "YZFJLDMXID", 900025 }, { "JE", 300.0 }, { "CBKMID", 61 } },
                new ServerRow { { "YZFJSDFYMXID", 900028 }, { "YZFJSDID", 900015 }, { "YZFJLDMXID", 900026 }, { "JE", 200.0 }, { "CBKMID", 62 } });
            Store("CL_ZRZCD", new ServerRow { { "ZRZCDID", 900011 }, { "DJID", 900001 } });
            Store("CL_ZRZCD_MX", new ServerRow { { "ZRZCDMXID", 900021 }, { "BillID", 900011 }, { "CLID", 21 }, { "BZSL", 2.0 }, { "DJ", 4000.0 }, { "CBKMID", 61 } },
                new ServerRow { { "ZRZCDMXID", 900022 }, { "BillID", 900011 }, { "CLID", 22 }, { "BZSL", 1.0 }, { "DJ", 3000.0 }, { "CBKMID", 62 } },
                new ServerRow { { "ZRZCDMXID", 900031 }, { "BillID", 900011 }, { "CLID", 23 }, { "BZSL", 1.0 }, { "DJ", 500.0 }, { "CBKMID", 61 } });
            Store("CL_TKD", new ServerRow { { "TKDID", 900012 }, { "DJID", 900002 } });
            Store("CL_TKD_MX", new ServerRow { { "TKDMXID", 900023 }, { "BillID", 900012 }, { "CLID", 23 }, { "SL", 1.0 }, { "DJ", 100.0 }, { "CBKMID", 61 } });
            Store("CL_CGJSD", new ServerRow { { "CGJSDID", 900013 }, { "DJID", 900003 } });
            // Settlement row 900024 points at the direct bill's row 900021 through ZKMXID. Row
            // 900032 is 2 at 500, and its PCMX rows split it between the direct bill's row 900031
            // and row 900033, which is not the direct bill's.
            Store("CL_CGJSD_CLMX", new ServerRow { { "CGJSDCLMXID", 900024 }, { "BillID", 900013 }, { "ZKMXID", 900021 }, { "CLID", 21 }, { "JSSL", 2.0 }, { "BZRKDJ", 4000.0 }, { "CBKMID", 61 } },
                new ServerRow { { "CGJSDCLMXID", 900032 }, { "BillID", 900013 }, { "CLID", 23 }, { "JSSL", 2.0 }, { "BZRKDJ", 500.0 }, { "CBKMID", 61 } });
            Store("CL_CGJSD_PCMX", new ServerRow { { "CGJSDPCMXID", 900034 }, { "BillID", 900013 }, { "CGJSDCLMXID", 900032 }, { "ZKMXID", 900031 }, { "_BZJSSL", 1.0 } },
                new ServerRow { { "CGJSDPCMXID", 900035 }, { "BillID", 900013 }, { "CGJSDCLMXID", 900032 }, { "ZKMXID", 900033 }, { "_BZJSSL", 1.0 } });
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.XHCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // For 61: 8000 + 500 from the direct bill, less the 100 return, plus the 300
                // freight and the 500 half of row 900032 that is not the direct bill's, gives
                // 9200. For 62: the direct bill's 3000 plus the settled 200 fee gives 3200. Row
                // 900024 and the other half of 900032 repeat direct rows and are not added again.
                Assert.Equal("61:4:9200 62:2:3200", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE")).OrderBy(t => t)));
            }
            Assert.Equal(new[] { 900001, 900002, 900003, 900004, 900005 }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")).OrderBy(i => i));
        }

        [Fact]
        public void AmortisationBillTakesTheIssuedTurnoverMaterialLessEarlierBills()
        {
            // Two issue bills of 钢管 (24, 周转材料): 10 and 5 at 200; 螺纹钢 (21) is no turnover material. A CLTXD's 摊销日期
            // builds one 钢管 line of its two batches; 1200 amortised on it leaves 1800 (1200 and 600) to the next bill.
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "CLCKD" }, { "BZJGID", 3 }, { "BZRQ", LDay } }, new ServerRow { { "DJID", 900002 }, { "DJLX", "CLCKD" }, { "BZJGID", 3 }, { "BZRQ", LDay } });
            Store("CL_CKD", new ServerRow { { "CKDID", 900011 }, { "DJID", 900001 } }, new ServerRow { { "CKDID", 900012 }, { "DJID", 900002 } });
            // The issue rows are 10 and 5 of material 24 at 200 (2000 and 1000), and 5 of material
            // 21 at 4000, which the amortisation bill does not take.
            Store("CL_CKD_MX", new ServerRow { { "CKDMXID", 900021 }, { "BillID", 900011 }, { "CLID", 24 }, { "CKSL", 10.0 }, { "DJ", 200.0 } },
                new ServerRow { { "CKDMXID", 900022 }, { "BillID", 900012 }, { "CLID", 24 }, { "CKSL", 5.0 }, { "DJ", 200.0 } },
                new ServerRow { { "CKDMXID", 900023 }, { "BillID", 900012 }, { "CLID", 21 }, { "CKSL", 5.0 }, { "DJ", 4000.0 } });
            using (GEPSBillFrame LFrame = Open<GEPSBillFrame>("MODULE.CLTXD"))
            {
                // The detail page is activated once, before any bill is made; LLines reads its
                // dsBillDetail.
                var LPage = LFrame.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLTXD.GEPSCLTXDDetailFrame>().Single();
                LPage.Active();
                // Each call makes a new bill with TXRQ 20 days after the issues. It reports every
                // line as CLID:DTJE:TXJE: followed by the line's batch DTJE values joined with +.
                Func<string> LLines = () =>
                {
                    LFrame.NewBill().SetAsFloat("TXRQ", LDay + 20);
                    return string.Join(" ", LPage.dsBillDetail.RowNodes.Select(n => n.RecordIntf).Select(r => r.GetAsInteger("CLID") + ":" + r.GetAsFloat("DTJE") + ":" + r.GetAsFloat("TXJE") + ":"
                        + string.Join("+", LFrame.BizModel.TableByName("CB_CLTXD_PCMX", "").CreateRecordList("CBCLTXDMXID = " + r.ID).Cast<IGSPRecord>().Select(b => b.GetAsFloat("DTJE")))));
                };
                // The first bill has one line of material 24 with DTJE and TXJE both 3000, built
                // from batches of 2000 and 1000.
                Assert.Equal("24:3000:3000:2000+1000", LLines());
                LPage.dsBillDetail.RowNodes[0].RecordIntf.SetAsFloat("TXJE", 1200);
                // Saving amortises 1200 on the line. The next bill starts from 3000 - 1200 = 1800,
                // taken from the batches in proportion: 2000 - 800 = 1200 and 1000 - 400 = 600.
                Assert.True(LFrame.Save(null));
                Assert.Equal("24:1800:1800:1200+600", LLines());
            }
        }

        [Fact]
        public void LedgersTakeTheMonthsSettlementsOfTheirKind()
        {
            // November settlements of org 3 whose items carry a subject: a purchase settlement (61: 10 at 4000, 62: 30 at 450)
            // and a temporary machine settlement (63: 8 at 150 and a fee of 200, one line of 1400): the leased-machine ledger takes the machine
            // lines, the consumed-material ledger the materials; each books its bill (GEPSJSDCBKMGJReadOnlyRuleHandler's CBZJZBZ).
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            // Seeds one purchase settlement and one machine settlement, with ModuleCode naming
            // each bill's module.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "CLCGJSD" }, { "ModuleCode", "MODULE.CLCGJSD" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900002 }, { "DJLX", "LSJXJSD" }, { "ModuleCode", "MODULE.LSJXJSD" }, { "BZJGID", 3 }, { "BZRQ", LDay } });
            Store("CL_CGJSD", new ServerRow { { "CGJSDID", 900011 }, { "DJID", 900001 } });
            Store("CL_CGJSD_CLMX", new ServerRow { { "CGJSDCLMXID", 900021 }, { "BillID", 900011 }, { "CLID", 21 }, { "JSSL", 10.0 }, { "BZRKDJ", 4000.0 }, { "CBKMID", 61 } },
                new ServerRow { { "CGJSDCLMXID", 900022 }, { "BillID", 900011 }, { "CLID", 23 }, { "JSSL", 30.0 }, { "BZRKDJ", 450.0 }, { "CBKMID", 62 } });
            Store("JX_LSJSD", new ServerRow { { "LSJSDID", 900012 }, { "DJID", 900002 } });
            // The machine line is 8 * 150 = 1200; with the other fee of 1 * 200 it becomes one 63
            // line of 1400 over 8 + 1 = 9.
            Store("JX_LSJSD_JXMX", new ServerRow { { "LSJSDJXMXID", 900023 }, { "BillID", 900012 }, { "JSGZL", 8.0 }, { "JSDJ", 150.0 }, { "CBKMID", 63 } });
            Store("JX_LSJSD_QTFYMX", new ServerRow { { "LSJSDQTFYMXID", 900024 }, { "BillID", 900012 }, { "SL", 1.0 }, { "JE", 200.0 }, { "CBKMID", 63 } });
            Func<GEPSCBZFrame, string> LLines = f => string.Join(" ", f.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + f.CurrentBill.ID).Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE")).OrderBy(t => t));
            // Returns the IDs of the DJ rows with CBZJZBZ true, in ascending order, read afresh
            // after each ledger.
            Func<int[]> LBooked = () => GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")).OrderBy(i => i).ToArray();
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.ZLJXCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // The leased-machine ledger, built first, takes only the machine settlement and
                // books its bill 900002.
                Assert.Equal("63:9:1400", LLines(LFrame));
            }
            Assert.Equal(new[] { 900002 }, LBooked());
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.XHCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // The consumed-material ledger then takes the purchase settlement: 10 * 4000 =
                // 40000 and 30 * 450 = 13500.
                Assert.Equal("61:10:40000 62:30:13500", LLines(LFrame));
            }
            Assert.Equal(new[] { 900001, 900002 }, LBooked());
        }

        [Fact]
        public void SubcontractLedgersTakeTheMonthsRewardPenaltyBillsOfTheirKind()
        {
            // November reward/penalty bills of org 3 (GEPSFBCBKMGJReadOnlyRuleHandler's): a labour one of 1500 on 人工费 (62), a
            // specialist one of 800 on 62; the labour subcontract ledger takes the labour bill only and books it.
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "LWFBJFD" }, { "ModuleCode", "MODULE.LWFBJFD" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900002 }, { "DJLX", "ZYFBJFD" }, { "ModuleCode", "MODULE.ZYFBJFD" }, { "BZJGID", 3 }, { "BZRQ", LDay } });
            // Both bills carry JE and CBKMID on the FB_JFD head row; only the DJLX and ModuleCode
            // of their DJ rows tell them apart.
            Store("FB_JFD", new ServerRow { { "JFDID", 900011 }, { "DJID", 900001 }, { "JE", 1500.0 }, { "CBKMID", 62 } },
                new ServerRow { { "JFDID", 900012 }, { "DJID", 900002 }, { "JE", 800.0 }, { "CBKMID", 62 } });
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.LWFBCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // The labour ledger keeps the labour bill's 1500. The specialist bill's 800 is
                // neither taken nor booked.
                Assert.Equal("62:1500", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID)
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE"))));
            }
            Assert.Equal(new[] { 900001 }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")));
        }

        [Fact]
        public void SubcontractLedgerTakesTheMonthsSettlementsOtherFees()
        {
            // A November labour subcontract settlement of org 3 (GEPSJSDCBKMGJReadOnlyRuleHandler's QTFY) with other fees of 600
            // and 400 on 人工费 (62): the labour subcontract ledger takes them as one line to apportion and books the settlement.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "LWFBJS" }, { "ModuleCode", "MODULE.LWFBJS" }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 11, 5).ToOADate() } });
            Store("FB_JS", new ServerRow { { "JSID", 900011 }, { "DJID", 900001 } });
            // Seeds two other-fee rows, 600 and 400, both on 62.
            Store("FB_JS_QTFY", new ServerRow { { "JSQTFYID", 900021 }, { "BillID", 900011 }, { "MC", "FY1" }, { "JE", 600.0 }, { "CBKMID", 62 } },
                new ServerRow { { "JSQTFYID", 900022 }, { "BillID", 900011 }, { "MC", "FY2" }, { "JE", 400.0 }, { "CBKMID", 62 } });
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.LWFBCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // They come out as one 62 line of 600 + 400 = 1000.
                Assert.Equal("62:1000", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID)
                    .Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE"))));
            }
            Assert.Equal(new[] { 900001 }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")));
        }

        [Fact]
        public void MachineLedgersTakeTheMonthsEntryFeesAndDepreciation()
        {
            // November: an entry bill's machine rows (entry fees 2000 and 1000 on 63) and a depreciation bill's row (2500
            // provided on 63): the leased-machine ledger takes the fees, the own-machine ledger the depreciation.
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "JXJCD" }, { "ModuleCode", "MODULE.JXJCD" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900002 }, { "DJLX", "ZYJXZJD" }, { "ModuleCode", "MODULE.ZYJXZJD" }, { "BZJGID", 3 }, { "BZRQ", LDay } });
            Store("JX_JCD", new ServerRow { { "JCDID", 900011 }, { "DJID", 900001 } });
            // Seeds two entry rows, on machines 72 and 73, with JCCF 2000 and 1000.
            Store("JX_JCD_MX", new ServerRow { { "JCDMXID", 900021 }, { "JCDID", 900011 }, { "BillID", 900011 }, { "JXID", 72 }, { "JCCF", 2000.0 }, { "CBKMID", 63 } },
                new ServerRow { { "JCDMXID", 900022 }, { "JCDID", 900011 }, { "BillID", 900011 }, { "JXID", 73 }, { "JCCF", 1000.0 }, { "CBKMID", 63 } });
            Store("ZY_JXZJD", new ServerRow { { "JXZJDID", 900012 }, { "DJID", 900002 } });
            // Seeds one depreciation row with YTZJ 2500 on 63.
            Store("ZY_JXZJD_MX", new ServerRow { { "JXZJDMXID", 900023 }, { "BillID", 900012 }, { "JXID", 72 }, { "YZ", 100000.0 }, { "YTZJ", 2500.0 }, { "JZ", 97500.0 }, { "CBKMID", 63 } });
            // Each pair is a ledger module and its expected line. The leased-machine ledger takes
            // 3000 over the two entry rows, and the own-machine ledger takes the 2500 of the one
            // depreciation row. Each frame is disposed before the next one opens.
            foreach (string[] LLedger in new[] { new[] { "MODULE.ZLJXCBZ", "63:2:3000" }, new[] { "MODULE.ZYJXCBZ", "63:1:2500" } })
                using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>(LLedger[0]))
                {
                    LFrame.IsAutoNewTZ = true;
                    Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                    Assert.Equal(LLedger[1], string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                        .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE"))));
                }
        }

        [Fact]
        public void OwnRevolvingMaterialLedgerTakesTheMonthsRepairBills()
        {
            // MODULE.CLWXD: a repair bill whose row has an item of 50 (its page's 增加), then the subject 61.
            GEPSBillFrame LRepairs = Open<GEPSBillFrame>("MODULE.CLWXD");
            var LItems = LRepairs.DetailFrames.OfType<Braletor.GEPS.Business.Modules.CLWXD.GEPSCLWXDMXDetailFrame>().Single();
            // The repair bill is entered through its screen, so its rows are the ones the screen
            // creates, not seeded ones.
            IGSPRecord LBill = LRepairs.NewBill();
            LBill.SetAsFloat("WXRQ", DateTime.Today.ToOADate());
            // After NewBill the bill has one CL_WXD_MX row; Single throws if there is not exactly
            // one.
            IGSPRecord LRow = LRepairs.BizModel.TableByName("CL_WXD_MX", "").CreateRecordList("WXDID = " + LBill.ID, null).Single();
            // The item page's acAdd works on the current row, so that row is made current first.
            LItems.dsBillDetail.CurrentRecord = LRow;
            LItems.acAdd.Execute();
            // The one WXMX item that acAdd created gets JE 50.
            LRepairs.BizModel.TableByName("CL_WXD_MX_WXMX", "").CreateRecordList("BillID = " + LBill.ID, null).Single().SetAsFloat("JE", 50);
            LRow.SetAsInteger("CBKMID", 61);
            LRepairs.LogCommand();
            Assert.True(LRepairs.Save(null));
            // MODULE.ZYZZCLCBZ (自有周转材料成本账) of the month takes it, to apportion.
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.ZYZZCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                // The ledger is for today's month, matching the WXRQ set above; its line is
                // subject 61, quantity 1, amount 50.
                Assert.True(LFrame.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
                Assert.Equal("61:1:50", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE"))));
            }
        }

        /// <summary>A lease contract of 100 steel from 2026-11-01 at 0.5 a day, stop price 0.2, stopped 11-05 to 11-06.</summary>
        private void StoreSteelLease()
        {
            // Seeds DJ rows for the lease contract 900001 and for its stop notice 900004.
            Store("DJ", new ServerRow { { "DJID", 900002 }, { "DJLX", "CLZLHT" }, { "BZJGID", 3 } }, new ServerRow { { "DJID", 900005 }, { "DJLX", "ZLZZCLTZD" }, { "BZJGID", 3 } });
            Store("CL_ZLHT", new ServerRow { { "CLZLHTID", 900001 }, { "DJID", 900002 } });
            Store("CL_ZLHT_CLMX", new ServerRow { { "ZLHTCLMXID", 900003 }, { "BillID", 900001 }, { "CLID", 21 }, { "JCRQ", new DateTime(2026, 11, 1).ToOADate() },
                { "SL", 100.0 }, { "RZDJ", 0.5 }, { "TZDJ", 0.2 } });
            // The stop notice runs from FSRQ to JSRQ, the two stop days the accrual and settlement
            // below are priced on.
            Store("ZL_ZZCLTZD", new ServerRow { { "ZZCLTID", 900004 }, { "DJID", 900005 }, { "ZLHTID", 900001 }, { "FSRQ", new DateTime(2026, 11, 5).ToOADate() },
                { "JSRQ", new DateTime(2026, 11, 6).ToOADate() } });
        }

        [Fact]
        public void LeasedRevolvingMaterialLedgerTakesTheMonthsAccruals()
        {
            StoreSteelLease();
            // MODULE.ZLZZCLYTD of 2026-11-10: its rental (10 days) and stop (2 days) rows, each given the subject 61.
            GEPSBillFrame LAccruals = Open<GEPSBillFrame>("MODULE.ZLZZCLYTD");
            IGSPRecord LBill = LAccruals.NewBill();
            LBill.SetAsInteger("ZLHTID", 900001);
            LBill.SetAsFloat("YTRQ", new DateTime(2026, 11, 10).ToOADate());
            // The bill's one ZLMX row and one TZMX row each get subject 61 before the save.
            foreach (string LTable in new[] { "ZL_ZZCLYTD_ZLMX", "ZL_ZZCLYTD_TZMX" })
                LAccruals.BizModel.TableByName(LTable, "").CreateRecordList("BillID = " + LBill.ID, null).Single().SetAsInteger("CBKMID", 61);
            LAccruals.LogCommand();
            Assert.True(LAccruals.Save(null));
            // MODULE.ZLZZCLCBZ (租赁周转材料成本账) of the month takes both, to apportion: 100 * 0.5 * 10 + 100 * 0.2 * 2.
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.ZLZZCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
                // Rent is 100 * 0.5 * 10 = 500 and the stop is 100 * 0.2 * 2 = 40, giving 540 over
                // 100 + 100 = 200.
                Assert.Equal("61:200:540", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE"))));
            }
        }

        [Fact]
        public void LeasedRevolvingMaterialLedgerTakesTheLeaseSettlementNotTheAccrualItCovers()
        {
            StoreSteelLease();
            // MODULE.ZLZZCLYTD to 2026-11-10 and MODULE.CLZLJSD to 11-30 (出场明细 30 days, 停租明细 2 days), their rows on 61.
            foreach (string[] LBillOf in new[] { new[] { "MODULE.ZLZZCLYTD", "YTRQ", "10", "ZL_ZZCLYTD_ZLMX", "ZL_ZZCLYTD_TZMX" },
                new[] { "MODULE.CLZLJSD", "JSRQ", "30", "CL_ZLJSD_CCMX", "CL_ZLJSD_TZMX" } })
                using (GEPSBillFrame LBills = Open<GEPSBillFrame>(LBillOf[0]))
                {
                    // Each entry gives the module, its date field, the day of the month, and the
                    // tables whose single row gets subject 61.
                    IGSPRecord LBill = LBills.NewBill();
                    LBill.SetAsInteger("ZLHTID", 900001);
                    LBill.SetAsFloat(LBillOf[1], new DateTime(2026, 11, int.Parse(LBillOf[2])).ToOADate());
                    foreach (string LTable in LBillOf.Skip(3))
                        LBills.BizModel.TableByName(LTable, "").CreateRecordList("BillID = " + LBill.ID, null).Single().SetAsInteger("CBKMID", 61);
                    LBills.LogCommand();
                    Assert.True(LBills.Save(null));
                }
            // MODULE.ZLZZCLCBZ of the month takes the settlement (100 * 0.5 * 30 + 100 * 0.2 * 2), not the accrual it covers.
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.ZLZZCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(DateTime.Today.Year, DateTime.Today.Month).Success);
                // The settlement gives 100 * 0.5 * 30 = 1500 plus the 40 stop, 1540. The accrual's
                // 540 is not added on top.
                Assert.Equal("61:200:1540", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE"))));
            }
        }

        [Fact]
        public void LeasedMachineLedgerBooksTheSettlementLessTheAccrualsItCovers()
        {
            // An entry row on machine 72 at 100 a day from 11-01: the November accrual (30 days, 3000 on 63) booked; a
            // December accrual to 12-20 (2000) and the lease settlement to 12-31 (61 days, 6100), both on 63, not yet. The
            // leased-machine ledger of December takes the settlement less the booked accrual (3100) and not the December
            // accrual, which the settlement covers.
            Func<int, int, double> LDay = (m, d) => new DateTime(2026, m, d).ToOADate();
            // Bill 900001 is seeded as already booked (CBZJZBZ true); 900002 and 900003 are not.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "JXZLYTD" }, { "ModuleCode", "MODULE.JXZLYTD" }, { "BZJGID", 3 }, { "BZRQ", LDay(11, 30) }, { "CBZJZBZ", true } },
                new ServerRow { { "DJID", 900002 }, { "DJLX", "JXZLYTD" }, { "ModuleCode", "MODULE.JXZLYTD" }, { "BZJGID", 3 }, { "BZRQ", LDay(12, 20) } },
                new ServerRow { { "DJID", 900003 }, { "DJLX", "JXZLJSD" }, { "ModuleCode", "MODULE.JXZLJSD" }, { "BZJGID", 3 }, { "BZRQ", LDay(12, 31) } });
            Store("ZL_JXYTD", new ServerRow { { "JXYTDID", 900011 }, { "DJID", 900001 } }, new ServerRow { { "JXYTDID", 900012 }, { "DJID", 900002 } });
            // Two accrual rows of the same entry row 900031: 30 days at 100 (3000) and 20 days at
            // 100 (2000).
            Store("ZL_JXYTD_ZLMX", new ServerRow { { "JXYTDZLMXID", 900021 }, { "BillID", 900011 }, { "JCDMXID", 900031 }, { "KSRQ", LDay(11, 1) }, { "JSRQ", LDay(11, 30) },
                { "TJGZL", 30.0 }, { "ZLDJ", 100.0 }, { "JE", 3000.0 }, { "CBKMID", 63 } },
                new ServerRow { { "JXYTDZLMXID", 900022 }, { "BillID", 900012 }, { "JCDMXID", 900031 }, { "KSRQ", LDay(12, 1) }, { "JSRQ", LDay(12, 20) },
                { "TJGZL", 20.0 }, { "ZLDJ", 100.0 }, { "JE", 2000.0 }, { "CBKMID", 63 } });
            Store("ZL_JXJSD", new ServerRow { { "JXJSDID", 900013 }, { "DJID", 900003 } });
            // The settlement covers the same entry row from the first accrual's start to the end
            // of month 12: 61 days, 6100.
            Store("JX_ZLJSD_ZLMX", new ServerRow { { "ZLJSDZLMXID", 900023 }, { "ZLJSDID", 900013 }, { "JCDMXID", 900031 }, { "KSRQ", LDay(11, 1) }, { "JSRQ", LDay(12, 31) },
                { "JSGZL", 61.0 }, { "JE", 6100.0 }, { "CBKMID", 63 } });
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.ZLJXCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 12).Success);
                // The result is 6100 - 3000 (the booked accrual) = 3100, over 61 - 30 = 31. The
                // 2000 of the unbooked accrual is not added.
                Assert.Equal("63:31:3100", string.Join(" ", LFrame.BizModel.TableByName("CB_CBZ_DTMX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID).Cast<IGSPRecord>()
                    .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("BZSL") + ":" + r.GetAsFloat("JE"))));
            }
            // After the build the settlement is booked as well, and the month-12 accrual stays
            // unbooked.
            Assert.Equal(new[] { 900001, 900003 }, GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")).OrderBy(i => i));
        }

        [Fact]
        public void CostLedgerBooksItsOrgsBillsOnceAndFreesThemWhenDeleted()
        {
            // November tickets: 900001 and 900002 of org 3 (61: 1200, 62: 500), 900003 of org 1 (63: 80).
            double LDay = new DateTime(2026, 11, 5).ToOADate();
            // Seeds two tickets of org 3 and one of org 1, all on the same day.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", LDay } },
                new ServerRow { { "DJID", 900002 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", LDay } }, new ServerRow { { "DJID", 900003 }, { "DJLX", "SHXP" }, { "BZJGID", 1 }, { "BZRQ", LDay } });
            Store("CL_SHXP", new ServerRow { { "SHXPID", 900011 }, { "DJID", 900001 }, { "CBKMID", 61 }, { "HSDXID", 5 }, { "SL", 1.0 }, { "DJ", 1200.0 } },
                new ServerRow { { "SHXPID", 900012 }, { "DJID", 900002 }, { "CBKMID", 62 }, { "HSDXID", 5 }, { "SL", 1.0 }, { "DJ", 500.0 } },
                new ServerRow { { "SHXPID", 900013 }, { "DJID", 900003 }, { "CBKMID", 63 }, { "HSDXID", 5 }, { "SL", 1.0 }, { "DJ", 80.0 } });
            Func<int[]> LBooked = () => GEPSServiceAgent.Server.LoadTable("DJ").Rows.Where(r => true.Equals(r.Get("CBZJZBZ"))).Select(r => (int)r.Get("DJID")).OrderBy(i => i).ToArray();
            // Lists the CB_CBZ_MX lines of the ledger's current bill as CBKMID:JE, sorted. These
            // are the main lines, not the lines to apportion.
            Func<GEPSCBZFrame, string[]> LLines = f => f.BizModel.TableByName("CB_CBZ_MX", "").CreateRecordList("BillID = " + f.CurrentBill.ID).Cast<IGSPRecord>()
                .Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsFloat("JE")).OrderBy(t => t).ToArray();
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.CBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                Assert.Equal(new[] { "61:1200", "62:500" }, LLines(LFrame));
                // The summary page: the ledger's subjects with their amounts.
                LFrame.HZDetailFrame.ReloadMirrorModel();
                // Once reloaded, the summary page shows the same two subjects and amounts as the
                // lines.
                Assert.Equal(new[] { "61:1200", "62:500" }, LFrame.HZDetailFrame.dsData.RowNodes.Select(n => n.RecordIntf.GetAsInteger("CBKMID") + ":" + n.RecordIntf.GetAsFloat("JE")).OrderBy(t => t));
            }
            Assert.Equal(new[] { 900001, 900002 }, LBooked());
            // The accounting bills of the month (查看全部核算单据 of SJHSTZ at org 3): the booked bills of org 3.
            using (GEPSWebModuleFrame LFrame = (GEPSWebModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CKSJHSDJ", new GEPSModuleContext(3)))
            {
                // Each string is a module property name and its value, split at '='.
                foreach (string LProp in new[] { "CXFilterOrgID=3", "CXYDType_KSNF=2026", "CXYDType_JSNF=2026", "CXKSYF=11", "CXJSYF=11" })
                    LFrame.SetModulePropStrValue(LProp.Split('=')[0], LProp.Split('=')[1]);
                LFrame.acRefresh.Execute();
                // The result holds org 3's two booked tickets; org 1's 900003 is not among them.
                Assert.Equal(new[] { 900001, 900002 }, LFrame.BizModel.TableByName("Result", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("DJID")).OrderBy(i => i));
            }
            // Another cost ledger of the month takes none of them again.
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.XHCLCBZ"))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                // A second ledger of the same month finds nothing left to take.
                Assert.Empty(LLines(LFrame));
            }
            using (GEPSCBZFrame LFrame = Open<GEPSCBZFrame>("MODULE.CBZ"))
            {
                // Deleting the bill that the reopened MODULE.CBZ frame shows clears CBZJZBZ on
                // both tickets.
                LFrame.Delete();
                Assert.Empty(LBooked());
            }
        }

        [Fact]
        public void CostAnalysisSumsTheLedgersOfThePeriodByProjectAndSubject()
        {
            // Subject 611 is made a child of 61, so its line appears as the second level under 61.
            Store("CB_CBKMZD", new ServerRow { { "CBKMID", 611 }, { "CBKMPID", 61 }, { "MC", "钢材" } });
            // The CB_HSTZ rows below put the two SJHSTZ ledgers in months 11 and 8, and the JHCBHS
            // one in month 10.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "SJHSTZ" }, { "BZJGID", 3 } }, new ServerRow { { "DJID", 900002 }, { "DJLX", "JHCBHS" }, { "BZJGID", 3 } },
                new ServerRow { { "DJID", 900003 }, { "DJLX", "SJHSTZ" }, { "BZJGID", 3 } });
            Store("CB_HSTZ", new ServerRow { { "CBHSTZID", 900011 }, { "DJID", 900001 }, { "NF", 2026 }, { "YF", 11 } },
                new ServerRow { { "CBHSTZID", 900012 }, { "DJID", 900002 }, { "NF", 2026 }, { "YF", 10 } }, new ServerRow { { "CBHSTZID", 900013 }, { "DJID", 900003 }, { "NF", 2026 }, { "YF", 8 } });
            Store("CB_HSTZ_MX", new ServerRow { { "HSTZMXID", 900021 }, { "BillID", 900011 }, { "CBKMID", 611 }, { "JE", 1200.0 } },
                new ServerRow { { "HSTZMXID", 900022 }, { "BillID", 900011 }, { "CBKMID", 63 }, { "JE", 800.0 } },
                new ServerRow { { "HSTZMXID", 900023 }, { "BillID", 900012 }, { "CBKMID", 61 }, { "JE", 1500.0 } },
                new ServerRow { { "HSTZMXID", 900024 }, { "BillID", 900013 }, { "CBKMID", 61 }, { "JE", 5.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GSCBZBFX", new GEPSModuleContext(3)))
            {
                // The project page's query with the filter pages' values: 2026/9 to 2026/11, the demonstration project.
                GEPSGSCBZBFX_XMDBDetailFrame LPage = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSGSCBZBFX_XMDBDetailFrame>().Single();
                // Each name must be one of smData's parameters. The values are set first, then
                // smData is rebuilt once.
                foreach (var LParam in new[] { Tuple.Create("KSNF", "2026"), Tuple.Create("KSYF", "9"), Tuple.Create("JSNF", "2026"), Tuple.Create("JSYF", "11"),
                    Tuple.Create("SelectXMIDs", "1"), Tuple.Create("OrgID", "1") })
                    LPage.smData.Parameters.Find(LParam.Item1).Value = LParam.Item2;
                LPage.smData.Rebuild();
                IGSPTable LRows = LPage.smData.TableByName("CBMX", "");
                Assert.Equal(3, LRows.RecordCount);
                IGSPRecord[] LAll = LRows.CreateRecordList("").Cast<IGSPRecord>().ToArray();
                // per m2 of the project's unit works (100 + 250 m2)
                Assert.Equal(5.71, Math.Round(LAll.Sum(r => r.GetAsFloat("SJCB")), 2));
                Assert.Equal(4.29, Math.Round(LAll.Sum(r => r.GetAsFloat("JHCB")), 2));
                // There are three rows: 63 and 61 at the first level with no second level, and 611
                // as 61's child. The ordinal sort fixes the order.
                Assert.Equal(new[] { "机械使用费/", "材料费/", "材料费/钢材" }, LAll.Select(r => r.GetAsString("KM1") + "/" + r.GetAsString("KM2")).OrderBy(t => t, StringComparer.Ordinal));
                Assert.All(LAll, r => Assert.Equal("示范项目", r.GetAsString("XMMC")));
            }
        }

        [Fact]
        public void ProjectCostAnalysisShowsTheProjectsLedgerBySubject()
        {
            // XMCBZBFX 查询 (its page loads MODULE.XMCBZBFX): the project's ledger lines of the period by subject, each kind's
            // amount per m2 of the project's unit works (100 + 250 m2) and its share of the kind's total; another organisation's
            // ledger is left out.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "SJHSTZ" }, { "BZJGID", 3 } }, new ServerRow { { "DJID", 900002 }, { "DJLX", "SJHSTZ" }, { "BZJGID", 2 } });
            // Org 3's ledger and org 2's ledger both fall in month 11; org 2's 9000 on 61 must not
            // appear.
            Store("CB_HSTZ", new ServerRow { { "CBHSTZID", 900011 }, { "DJID", 900001 }, { "NF", 2026 }, { "YF", 11 } },
                new ServerRow { { "CBHSTZID", 900012 }, { "DJID", 900002 }, { "NF", 2026 }, { "YF", 11 } });
            Store("CB_HSTZ_MX", new ServerRow { { "HSTZMXID", 900021 }, { "BillID", 900011 }, { "CBKMID", 61 }, { "JE", 1200.0 } },
                new ServerRow { { "HSTZMXID", 900022 }, { "BillID", 900011 }, { "CBKMID", 62 }, { "JE", 500.0 } },
                new ServerRow { { "HSTZMXID", 900023 }, { "BillID", 900012 }, { "CBKMID", 61 }, { "JE", 9000.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XMCBZBFX", new GEPSModuleContext(3)))
            {
                // the period filter: January to this month (December 2026)
                ((Braletor.GEPS.Business.GEPSQueryFrame)LFrame).OnFilter();
                // The pivot page is the frame's private DetailFrame field, read by reflection
                // after OnFilter has set the period.
                var LPage = (Braletor.GEPS.ClientFramework.Templates.Module.GEPSQueryPivotGridDetailFrame)LFrame.GetType().GetField("DetailFrame", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                IGSPTable LRows = LPage.smData.TableByName("CB_CBKMZD", "");
                // Per 350 units of area, 1200 / 350 = 3.43 and 500 / 350 = 1.43. As shares of
                // 1700, that is 70.59 and 29.41.
                Assert.Equal(new[] { "人工费:1.43:29.41", "材料费:3.43:70.59" }, Enumerable.Range(0, LRows.RecordCount)
                    .Select(i => LRows[i].GetAsString("KM1") + ":" + Math.Round(LRows[i].GetAsFloat("SJCB"), 2) + ":" + Math.Round(LRows[i].GetAsFloat("SJCBBL"), 2)).OrderBy(t => t, StringComparer.Ordinal));
            }
        }

        /// <summary>The result of a query module's page (its smData) for the filter values AParams.</summary>
        private static IGSPTable Result(GEPSModuleFrame AFrame, string AFrameField, string ATable, params object[] AParams)
        {
            // AParams alternates parameter name and value. Each name must already be one of
            // smData's parameters, whose GEPDataType is used to add the value. smData is rebuilt
            // once, after all values are set.
            GEPSQueryDetailFrame LPage = (GEPSQueryDetailFrame)AFrame.GetType().GetField(AFrameField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AFrame);
            for (int i = 0; i < AParams.Length; i += 2)
                GEPSDBUtils.AddFilterParameter(LPage.smData, (string)AParams[i], AParams[i + 1], LPage.smData.Parameters.Find((string)AParams[i]).GEPDataType);
            LPage.smData.Rebuild();
            return LPage.smData.TableByName(ATable, "");
        }

        [Fact]
        public void NewContractAnalysisShowsTheReviewsCategoryAndRegion()
        {
            // XQHTETBFX: a construction contract of its review (工程类别 房建, 地域 East) is shown under that category and region.
            Store("ZY_DYZD", new ServerRow { { "DYID", 900041 }, { "MC", "East" } });
            // The review row links GCLBID 2 and region 900041 to the contract through SGHTPSID.
            Store("GEPSSGHTPS", new ServerRow { { "GEPSSGHTPSID", 900042 }, { "GCLBID", 2 }, { "DYID", 900041 } });
            Store("DJ", new ServerRow { { "DJID", 900043 }, { "BZRQ", new DateTime(2026, 5, 10).ToOADate() }, { "BZJGID", 3 } });
            Store("SR_SGHT", new ServerRow { { "SGHTID", 900044 }, { "DJID", 900043 }, { "SGHTPSID", 900042 }, { "JE", 50000.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XQHTETBFX", new GEPSModuleContext(3)))
            {
                IGSPTable LRows = Result(LFrame, "DetailFrame", "QueryResult", "NF", 2026, "JGID", 1);
                // The 50000 contract shows as 5 in CurrentYear, under its review's category and
                // region.
                Assert.Equal("房建:East:5", LRows[0].GetAsString("GCLB") + ":" + LRows[0].GetAsString("DQ") + ":" + LRows[0].GetAsFloat("CurrentYear"));
            }
        }

        [Fact]
        public void NewContractAnalysisRowsAreTheSigningUnits()
        {
            // XQHTETBFX's pivot: 签约单位 is its row field; 工程类别 and 地区, to which src gives no area, are filter fields.
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XQHTETBFX", new GEPSModuleContext(3)))
            {
                object LPage = LFrame.GetType().GetField("DetailFrame", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                // pgDetail is a private field of the page, and the grid is its first child
                // control. Headers containing 年 are dropped, leaving only the row field's header.
                var LPivot = (System.Windows.Forms.Control)LPage.GetType().GetField("pgDetail", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LPage);
                System.Windows.Forms.DataGridView LGrid = (System.Windows.Forms.DataGridView)LPivot.Controls[0];
                Assert.Equal("签约单位", string.Join(";", LGrid.Columns.Cast<System.Windows.Forms.DataGridViewColumn>().Select(c => c.HeaderText).Where(h => !h.Contains("年"))));
            }
        }

        [Fact]
        public void SettlementPaymentQueryListsTheOrganisationsContracts()
        {
            // GEPSJSZFQKCX at the project lists its contracts, not the branch's above it.
            Store("HT", new ServerRow { { "HTID", 900051 }, { "MC", "项目合同" }, { "BZJGID", 3 } }, new ServerRow { { "HTID", 900052 }, { "MC", "分公司合同" }, { "BZJGID", 2 } });
            // Org 3's contract is listed and org 2's is not.
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSJSZFQKCX", new GEPSModuleContext(3)))
                Assert.Equal("项目合同", string.Join(";", LFrame.BizModel.TableByName("JSZF", "").CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsString("MC"))));
        }

        [Fact]
        public void QueryModulesShowContractsPlansAndWorkersFromTheirRows()
        {
            Func<int, int, int, double> LDay = (y, m, d) => new DateTime(y, m, d).ToOADate();
            Store("HZDW", new ServerRow { { "HZDWID", 900009 }, { "MC", "乙劳务公司" } });
            // Seeds contract 900001 of 1000 with a child contract 900002 of 200, linked by HTPID.
            Store("HT", new ServerRow { { "HTID", 900001 }, { "MC", "劳务分包合同" }, { "HTJE", 1000.0 }, { "BZJGID", 3 }, { "YFID", 900009 } },
                new ServerRow { { "HTID", 900002 }, { "HTPID", 900001 }, { "HTJE", 200.0 } });
            Store("FB_HT", new ServerRow { { "FBHTID", 900003 }, { "HTID", 900001 } });
            Store("FB_JS", new ServerRow { { "JSID", 900004 }, { "FBHTID", 900003 }, { "JE", 600.0 } });
            Store("QT_FKSQD", new ServerRow { { "FKSQDID", 900005 }, { "HTID", 900001 }, { "FKJE", 250.0 }, { "YZF", true } });
            // (settled, as the payment request counts it: also a machine rental settlement's rent of 100 under the contract)
            Store("JX_ZLHT", new ServerRow { { "ZLHTID", 900014 }, { "HTID", 900001 } });
            Store("ZL_JXJSD", new ServerRow { { "JXJSDID", 900015 }, { "ZLHTID", 900014 } });
            Store("JX_ZLJSD_ZLMX", new ServerRow { { "ZLJSDZLMXID", 900016 }, { "ZLJSDID", 900015 }, { "JE", 100.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSJSZFQKCX", new GEPSModuleContext(3)))
            {
                IGSPRecord LRow = LFrame.BizModel.TableByName("JSZF", "").GetRecords(0);
                // With the child, 1000 + 200 = 1200. Settled is 600 plus the rental's 100 = 700,
                // paid is 250, and unpaid is 700 - 250 = 450. The child contract gets no row of
                // its own.
                Assert.Equal(new[] { 1200.0, 700, 250, 450 }, new[] { "BGHHTJE", "JSJE", "ZFJE", "WZFJE" }.Select(f => LRow.GetAsFloat(f)));
                Assert.Equal(1, LFrame.BizModel.TableByName("JSZF", "").RecordCount);
            }

            Store("SC_YDSCJH", new ServerRow { { "YDSCJHID", 900010 }, { "NF", 2026 }, { "YF", 5 } });
            Store("SC_YDSCJH_MX", new ServerRow { { "YDSCJHMXID", 900011 }, { "BillID", 900010 }, { "DWGCID", 1 }, { "SRJE", 100.0 } });
            Store("SC_YDSCTJ", new ServerRow { { "YDSCTJID", 900012 }, { "NF", 2026 }, { "YF", 5 } });
            Store("SC_YDSCTJ_MX", new ServerRow { { "YDSCTJMXID", 900013 }, { "BillID", 900012 }, { "DWGCID", 1 }, { "SRZXWCCZ", 80.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.GEPSCZJHSJDBFX", new GEPSModuleContext(3)))
            {
                IGSPRecord LRow = LFrame.BizModel.TableByName("QueryResult", "").GetRecords(0);
                // The plan of 100 against output of 80, on unit work 1 in the same month, gives 80
                // / 100 as 80.
                Assert.Equal(new[] { 100.0, 80, 80 }, new[] { "JHCZ", "SJCZ", "WCBL" }.Select(f => LRow.GetAsFloat(f)));
            }

            Store("DJ", new ServerRow { { "DJID", 900021 }, { "BZRQ", LDay(2026, 5, 10) }, { "BZJGID", 3 } }, new ServerRow { { "DJID", 900023 }, { "BZRQ", LDay(2025, 2, 1) }, { "BZJGID", 3 } });
            Store("SR_SGHT", new ServerRow { { "SGHTID", 900020 }, { "DJID", 900021 }, { "JE", 50000.0 } }, new ServerRow { { "SGHTID", 900022 }, { "DJID", 900023 }, { "JE", 30000.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.XQHTETBFX", new GEPSModuleContext(3)))
            {
                IGSPRecord[] LRows = Result(LFrame, "DetailFrame", "QueryResult", "NF", 2026, "JGID", 1).CreateRecordList("").Cast<IGSPRecord>().ToArray();
                // The 50000 of this year shows as 5 and the 30000 of the year before as 3. The two
                // contracts fall in different quarters.
                Assert.Equal(5, LRows.Sum(r => r.GetAsFloat("CurrentYear")));
                Assert.Equal(3, LRows.Sum(r => r.GetAsFloat("LastYear")));
                Assert.Equal(new[] { "第一季度", "第二季度" }, LRows.Select(r => r.GetAsString("DisplayJD")).OrderBy(t => t, StringComparer.Ordinal));
            }

            Store("ZY_SXZD", new ServerRow { { "SXID", 900031 }, { "MC", "木工" } });
            Store("RY", new ServerRow { { "RYID", 900030 }, { "GZID", 900031 } }, new ServerRow { { "RYID", 900034 }, { "GZID", 900031 } });
            Store("FB_ZYRY", new ServerRow { { "ZYRYID", 900032 }, { "FBHTID", 900003 }, { "RYID", 900030 } }, new ServerRow { { "ZYRYID", 900035 }, { "FBHTID", 900003 }, { "RYID", 900034 } });
            // Both workers of trade 900031 work under subcontract 900003. The second left before
            // the query date, so only one is counted.
            Store("RY_JCCJL", new ServerRow { { "JCCJLID", 900033 }, { "RYID", 900030 }, { "JCRQ", LDay(2026, 5, 1) } },
                new ServerRow { { "JCCJLID", 900036 }, { "RYID", 900034 }, { "JCRQ", LDay(2026, 5, 1) }, { "CCRQ", LDay(2026, 5, 5) } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.ZYGRFBQK", new GEPSModuleContext(3)))
            {
                IGSPTable LRows = Result(LFrame, "DetailFrame", "QueryResult", "CXRQ", LDay(2026, 5, 10), "SelectOrgID", 1);
                Assert.Equal(1, LRows.RecordCount);
                Assert.Equal("木工:1:乙劳务公司:示范项目", string.Join(":", new[] { "GZ", "RS", "DWMC", "XMMC" }.Select(f => LRows[0].GetAsString(f))));
            }
        }

        [Fact]
        public void NewCostBillListsTheMonthsBillsWithUnlinkedCostLines()
        {
            // The ticket has JE but no CBKMID. Below, one direct bill has a row without CBKMID,
            // and the other's only row has a subject.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 11, 5).ToOADate() } });
            Store("CL_SHXP", new ServerRow { { "SHXPID", 900002 }, { "DJID", 900001 }, { "JE", 300.0 } });
            // (two direct in/out bills of the month, one with a row without a subject)
            Store("DJ", new ServerRow { { "DJID", 900003 }, { "DJLX", "CLZRZCD" }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 11, 5).ToOADate() } },
                new ServerRow { { "DJID", 900004 }, { "DJLX", "CLZRZCD" }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 11, 5).ToOADate() } });
            Store("CL_ZRZCD", new ServerRow { { "ZRZCDID", 900005 }, { "DJID", 900003 } }, new ServerRow { { "ZRZCDID", 900006 }, { "DJID", 900004 } });
            Store("CL_ZRZCD_MX", new ServerRow { { "ZRZCDMXID", 900007 }, { "BillID", 900005 }, { "BZSL", 1.0 }, { "DJ", 500.0 }, { "CBKMID", 61 } },
                new ServerRow { { "ZRZCDMXID", 900008 }, { "BillID", 900005 }, { "BZSL", 1.0 }, { "DJ", 500.0 } },
                new ServerRow { { "ZRZCDMXID", 900009 }, { "BillID", 900006 }, { "BZSL", 1.0 }, { "DJ", 500.0 }, { "CBKMID", 61 } });
            // (the leased-machine ledger takes neither; the plan cost ledger lists every kind's)
            foreach (string LCode in new[] { "MODULE.CBZ", "MODULE.ZLJXCBZ", "MODULE.JHCBHS" })
            using (GEPSBillFrame LFrame = (GEPSBillFrame)GEPSModuleUtils.OpenModule(null, LCode, new GEPSModuleContext(3)))
            {
                // Holds what the check form listed, read the first time it shows; it stays empty
                // if the form never shows.
                int[] LListed = new int[0];
                bool LShown = false;
                // On each idle pass this answers the cycle dialog with the test's year and month.
                // The first time the check form is open, it reads the form's private tblData and
                // cancels it.
                EventHandler LIdle = (s, e) =>
                {
                    GEPSSelectCycleForm LCycle = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                    if (LCycle != null) { LCycle.Year = 2026; LCycle.Month = 11; LCycle.DialogResult = DialogResult.OK; }
                    GEPSCheckCBKMGJForm LForm = Application.OpenForms.OfType<GEPSCheckCBKMGJForm>().FirstOrDefault();
                    if (LForm == null || LShown)
                        return;
                    LShown = true;
                    LListed = ((GSPTable)typeof(GEPSCheckCBKMGJForm).GetField("tblData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LForm)).TableIntf.CreateRecordList("").Cast<IGSPRecord>().Select(r => r.GetAsInteger("DJID")).ToArray();
                    LForm.DialogResult = DialogResult.Cancel;
                };
                Application.Idle += LIdle;
                try
                {
                    bool LMade = LFrame.NewBill() != null;
                    // When the check form was shown and cancelled, NewBill returns null; when it
                    // was not shown, a bill is made. Exactly one of LMade and LShown holds.
                    Assert.True(LMade != LShown, LCode);
                }
                finally
                {
                    Application.Idle -= LIdle;
                }
                // The leased-machine ledger lists nothing. The other two list 900001 and 900003,
                // but not 900004, whose row has a subject.
                Assert.Equal(LCode == "MODULE.ZLJXCBZ" ? new int[0] : new[] { 900001, 900003 }, LListed.OrderBy(i => i));
            }
        }

        [Fact]
        public void FundPlanSupplierLinesCarryTheirContractsTotalsUpToTheMonthBefore()
        {
            // The May settlement and both requests fall in month 5; the June settlement comes
            // after the month queried.
            double LMay = new DateTime(2026, 5, 20).ToOADate(), LJune = new DateTime(2026, 6, 2).ToOADate();
            Store("HT", new ServerRow { { "HTID", 900020 }, { "YFID", 51 }, { "BZJGID", 3 }, { "HTJE", 1000.0 } },
                new ServerRow { { "HTID", 900021 }, { "HTPID", 900020 }, { "YFID", 51 }, { "BZJGID", 3 }, { "HTJE", 200.0 } });
            Store("FB_HT", new ServerRow { { "FBHTID", 900022 }, { "HTID", 900020 } });
            Store("FB_JS", new ServerRow { { "JSID", 900023 }, { "FBHTID", 900022 }, { "JSRQ", LMay }, { "JE", 300.0 } },
                new ServerRow { { "JSID", 900024 }, { "FBHTID", 900022 }, { "JSRQ", LJune }, { "JE", 50.0 } });
            Store("FB_YJS", new ServerRow { { "YJSID", 900025 }, { "FBHTID", 900022 }, { "JSRQ", LMay - 30 }, { "JE", 100.0 } });
            Store("QT_FKSQD", new ServerRow { { "FKSQDID", 900026 }, { "HTID", 900020 }, { "SQRQ", LMay }, { "FKJE", 250.0 }, { "YZF", true } },
                new ServerRow { { "FKSQDID", 900027 }, { "HTID", 900020 }, { "SQRQ", LMay }, { "FKJE", 80.0 }, { "YZF", false } });
            // As GEPSZJSZJHFGFDetailFrame.GetFGFXXModel asks for a plan of 2026/6 of org 3 (the module shows no supplier page yet).
            using (GEPSSubModel LModel = new GEPSSubModel())
            {
                LModel.PersistentValue = "MODULE.ZJJH.FGFXX";
                // Queries two suppliers: 51 has contracts and 52 has none. YF 5 is the month
                // before the plan's month 6.
                GEPSDBUtils.AddIntegerListFilterParameter(LModel, "HZDWIDs", new System.Collections.Generic.List<int> { 51, 52 }, true);
                GEPSDBUtils.AddIntegerFilterParameter(LModel, "NF", 2026, true);
                GEPSDBUtils.AddIntegerFilterParameter(LModel, "YF", 5, true);
                GEPSDBUtils.AddIntegerFilterParameter(LModel, "OrgID", 3, true);
                GEPSDBUtils.AddIntegerFilterParameter(LModel, "BZJGID", 3, true);
                LModel.Active();
                IGSPRecord[] LRows = LModel.TableByName("FGFZFXX", "").CreateRecordList("").Cast<IGSPRecord>().OrderBy(r => r.GetAsInteger("HZDWID")).ToArray();
                Assert.Equal(2, LRows.Length);
                // Supplier 51's row: contract 900020 with its child's 200 added to HTJE (1200),
                // the FB_YJS 100, May's settlement of 300 (not June's 50), and the paid 250 (not
                // the unpaid 80).
                Assert.Equal(new object[] { 51, 900020, 1, 1200.0, 100.0, 300.0, 250.0 }, new object[] { LRows[0].GetAsInteger("HZDWID"), LRows[0].GetAsInteger("HTID"),
                    LRows[0].GetAsInteger("BTID"), LRows[0].GetAsFloat("HTJE"), LRows[0].GetAsFloat("LJGJJE"), LRows[0].GetAsFloat("LJJSJE"), LRows[0].GetAsFloat("LJZFJE") });
                Assert.Equal(52, LRows[1].GetAsInteger("HZDWID"));
                // Supplier 52 still gets a row, with a null HTID.
                Assert.True(LRows[1].GetIsNull("HTID"));
            }
        }

        [Fact]
        public void WorksSettlementSummaryTakesTheBooksOfTheContractsSettlementsHereAndBelow()
        {
            Store("DJ", new ServerRow { { "DJID", 900038 }, { "BZJGID", 2 } });
            // Contract 900031 belongs to a bill of org 2; 900039 has no bill.
            Store("SR_SGHT", new ServerRow { { "SGHTID", 900031 }, { "DJID", 900038 } }, new ServerRow { { "SGHTID", 900039 } });
            // Settlements on contract 900031 of org 3 (under 2) and of org 2 itself, an earlier summary of org 2, one on another contract.
            Store("SR_GCJS", new ServerRow { { "GCJSID", 900030 }, { "BZJGID", 3 }, { "SGHTID", 900031 } },
                new ServerRow { { "GCJSID", 900040 }, { "BZJGID", 2 }, { "SGHTID", 900031 } },
                new ServerRow { { "GCJSID", 900041 }, { "BZJGID", 2 }, { "SGHTID", 900031 }, { "HZBZ", true } },
                new ServerRow { { "GCJSID", 900032 }, { "BZJGID", 3 }, { "SGHTID", 900039 } });
            Store("YS", new ServerRow { { "YSID", 900034 }, { "LX", 1 } }, new ServerRow { { "YSID", 900037 }, { "LX", 1 } },
                new ServerRow { { "YSID", 900044 }, { "LX", 1 } }, new ServerRow { { "YSID", 900045 }, { "LX", 1 } });
            Store("SR_GCJS_YSMX", new ServerRow { { "GCJSYSMXID", 900033 }, { "GCJSID", 900030 }, { "BillID", 900030 }, { "YSID", 900034 } },
                new ServerRow { { "GCJSYSMXID", 900035 }, { "GCJSID", 900032 }, { "BillID", 900032 }, { "YSID", 900037 } },
                new ServerRow { { "GCJSYSMXID", 900042 }, { "GCJSID", 900040 }, { "BillID", 900040 }, { "YSID", 900044 } },
                new ServerRow { { "GCJSYSMXID", 900043 }, { "GCJSID", 900041 }, { "BillID", 900041 }, { "YSID", 900045 } });
            Store("SR_GCJS_YYSMX", new ServerRow { { "GCJSYYSMXID", 900036 }, { "GCJSYSMXID", 900033 }, { "YSID", 900034 } });
            // The frame is opened at org 2, so org 3's settlements count as those of a unit below.
            GEPSGCJSFrame LFrame = Open<GEPSGCJSFrame>("MODULE.GCJS", 2);
            EventHandler LShown = (s, e) =>
            {
                GEPSModuleGridPopupFrame LPopup = (GEPSModuleGridPopupFrame)((GEPSEditor)s).Frame;
                LPopup.dsDataPopup.CurrentRecord = LPopup.TblDataPopup.TableIntf.FindByID(900031);
                ((GEPSEditor)s).Ok();
            };
            GEPSEditor.FormShown += LShown;
            try
            {
                // acDJHZExecute is private and is invoked directly with no sender. The NewBill
                // after it asks for the contract, and the FormShown handler answers 900031.
                typeof(GEPSGCJSFrame).GetMethod("acDJHZExecute", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LFrame, new object[] { null, EventArgs.Empty });
                IGSPRecord LBill = LFrame.NewBill();
                Assert.Equal(900031, LBill.GetAsInteger("SGHTID"));
                Assert.True(LBill.GetAsBoolean("HZBZ"));
                // The new summary holds rows of org 3's and org 2's own settlements on the contract (their books), with their lines.
                IGSPRecord[] LBooks = LFrame.BizModel.TableByName("SR_GCJS_YSMX", "").CreateRecordList("GCJSID = " + LBill.ID).Cast<IGSPRecord>().ToArray();
                // The books of settlement 900030 (org 3) and 900040 (org 2's own) are copied. The
                // earlier summary 900041 (HZBZ true) and 900032, on contract 900039, are not.
                Assert.Equal(new[] { 900034, 900044 }, LBooks.Select(b => b.GetAsInteger("YSID")).OrderBy(i => i));
                // The copies are new records, with IDs below the seeded 900000 range and BillID
                // set to the new summary.
                Assert.All(LBooks, b => Assert.True(b.ID < 900000 && b.GetAsInteger("BillID") == LBill.ID));
                // One line hangs under the copies, taken from 900036 with YSID 900034. The
                // filter's "in [...]" gives a list of IDs.
                IGSPRecord LLine = LFrame.BizModel.TableByName("SR_GCJS_YYSMX", "").CreateRecordList("GCJSYSMXID in [" + string.Join(",", LBooks.Select(b => b.ID)) + "]").Cast<IGSPRecord>().Single();
                Assert.Equal(900034, LLine.GetAsInteger("YSID"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                GEPSEditor.FormShown -= LShown;
                LFrame.Dispose();
            }
        }

        [Fact]
        public void MonthPlanSummaryTakesTheReportedPlansOfTheUnitsBelow()
        {
            Store("XM_DWGC", new ServerRow { { "DWGCID", 900060 }, { "XMID", 1 } });
            // Org 3's plan 900061 is reported (DJReported true) and 900062 is not; 900063 is org
            // 2's own plan.
            Store("DJ", new ServerRow { { "DJID", 900061 }, { "BZJGID", 3 }, { "DJLX", "YDSCJH" }, { "DJReported", true } },
                new ServerRow { { "DJID", 900062 }, { "BZJGID", 3 }, { "DJLX", "YDSCJH" } }, new ServerRow { { "DJID", 900063 }, { "BZJGID", 2 }, { "DJLX", "YDSCJH" } });
            // Org 3's reported plan of May 2026 and its plan not reported; org 2's own plan of the month.
            Store("SC_YDSCJH", new ServerRow { { "YDSCJHID", 900064 }, { "DJID", 900061 }, { "NF", 2026 }, { "YF", 5 } },
                new ServerRow { { "YDSCJHID", 900065 }, { "DJID", 900062 }, { "NF", 2026 }, { "YF", 5 } },
                new ServerRow { { "YDSCJHID", 900066 }, { "DJID", 900063 }, { "NF", 2026 }, { "YF", 5 } });
            Store("SC_YDSCJH_MX", new ServerRow { { "YDSCJHMXID", 900067 }, { "BillID", 900064 }, { "DWGCID", 900060 }, { "NeedGather", true }, { "JZMJ", 500.0 }, { "SRJE", 120.0 } },
                new ServerRow { { "YDSCJHMXID", 900068 }, { "BillID", 900065 }, { "DWGCID", 900060 }, { "NeedGather", true }, { "JZMJ", 9.0 }, { "SRJE", 9.0 } });
            Store("SC_YDSCJH_CZMX", new ServerRow { { "YDSCJHCZMXID", 900071 }, { "YDSCJHMXID", 900067 }, { "JE", 120.0 } },
                new ServerRow { { "YDSCJHCZMXID", 900072 }, { "YDSCJHMXID", 900068 }, { "JE", 9.0 } });
            Store("SC_YDSCJH_JGMX", new ServerRow { { "YDSCJHJGMXID", 900069 }, { "BillID", 900064 }, { "JGID", 3 }, { "NeedGather", true }, { "JZMJ", 500.0 }, { "JE", 120.0 } },
                new ServerRow { { "YDSCJHJGMXID", 900070 }, { "BillID", 900065 }, { "JGID", 3 }, { "NeedGather", true }, { "JE", 9.0 } });
            MsgBox.Hook = (c, t, b, i) => DialogResult.Yes;
            GEPSYDSCJHFrame LFrame = Open<GEPSYDSCJHFrame>("MODULE.YDSCJH", 2);
            try
            {
                // The summary goes into org 2's own plan, which is made current first.
                LFrame.dsBillList.CurrentRecord = LFrame.BizModel.TableByName("SC_YDSCJH", "").FindByID(900066);
                GEPSSCJHTJDetailFrames LPages = GEPSDetailFrame.FramesOf(LFrame).OfType<GEPSSCJHTJDetailFrames>().Single();
                // acGenerateHZDataExecut is private and is invoked by name with no sender.
                typeof(GEPSSCJHTJDetailFrames).GetMethod("acGenerateHZDataExecut", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(LPages, new object[] { null, EventArgs.Empty });
                // Org 2's plan now has the unit work of org 3's reported plan and org 3's row with its amount.
                IGSPRecord LMX = LFrame.BizModel.TableByName("SC_YDSCJH_MX", "").CreateRecordList("BillID = 900066").Cast<IGSPRecord>().Single();
                Assert.Equal(900060, LMX.GetAsInteger("DWGCID"));
                // Org 3's reported plan gives JZMJ 500 and CZMX 120; the unreported plan's 9 does
                // not appear.
                Assert.Equal(500, LMX.GetAsFloat("JZMJ"));
                Assert.Equal(120, LFrame.BizModel.TableByName("SC_YDSCJH_CZMX", "").CreateRecordList("YDSCJHMXID = " + LMX.ID).Cast<IGSPRecord>().Sum(r => r.GetAsFloat("JE")));
                IGSPRecord LJG = LFrame.BizModel.TableByName("SC_YDSCJH_JGMX", "").CreateRecordList("(BillID = 900066) and (JGID = 3)").Cast<IGSPRecord>().Single();
                // The JGMX row for org 3 carries 120.
                Assert.Equal(120, LJG.GetAsFloat("JE"));
                LFrame.LogCommand();
                Assert.True(LFrame.Save(null));
            }
            finally
            {
                LFrame.Dispose();
            }
        }

        [Fact]
        public void MaterialLedgerCarriesTheBillsOfItsPeriodOnce()
        {
            Func<int, int, int, double> LDay = (y, m, d) => new DateTime(y, m, d).ToOADate();
            // Org 3's receipt of 10 at 5 and issue of 4 in May, an issue of 1 in June; org 2's receipt is not its ledger's.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "BZJGID", 3 }, { "BZRQ", LDay(2026, 5, 10) }, { "ModuleCode", "MODULE.CLRK" } },
                new ServerRow { { "DJID", 900002 }, { "BZJGID", 3 }, { "BZRQ", LDay(2026, 5, 20) } }, new ServerRow { { "DJID", 900003 }, { "BZJGID", 3 }, { "BZRQ", LDay(2026, 6, 10) } },
                new ServerRow { { "DJID", 900004 }, { "BZJGID", 2 }, { "BZRQ", LDay(2026, 5, 10) } });
            Store("CL_RKD", new ServerRow { { "RKDID", 900011 }, { "DJID", 900001 } }, new ServerRow { { "RKDID", 900014 }, { "DJID", 900004 } });
            Store("CL_RKD_MX", new ServerRow { { "RKDMXID", 900021 }, { "BillID", 900011 }, { "CLID", 21 }, { "SL", 10.0 }, { "DJ", 5.0 } },
                new ServerRow { { "RKDMXID", 900024 }, { "BillID", 900014 }, { "CLID", 21 }, { "SL", 7.0 }, { "DJ", 5.0 } });
            Store("CL_CKD", new ServerRow { { "CKDID", 900012 }, { "DJID", 900002 } }, new ServerRow { { "CKDID", 900013 }, { "DJID", 900003 } });
            Store("CL_CKD_MX", new ServerRow { { "CKDMXID", 900022 }, { "BillID", 900012 }, { "CLID", 21 }, { "CKSL", 4.0 }, { "DJ", 5.0 } },
                new ServerRow { { "CKDMXID", 900023 }, { "BillID", 900013 }, { "CLID", 21 }, { "CKSL", 1.0 }, { "DJ", 5.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLSJZ", new GEPSModuleContext(3)))
            {
                // The idle handler captures LMonth, so setting it to 6 makes the second invocation
                // build June's ledger.
                int LMonth = 5;
                EventHandler LIdle = (s, e) =>
                {
                    GEPSSelectCycleForm LForm = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                    if (LForm != null) { LForm.Year = 2026; LForm.Month = LMonth; LForm.DialogResult = DialogResult.OK; }
                };
                // acNewTZ_Executing is private; it is reached by reflection and invoked like an
                // event handler.
                MethodInfo LNew = typeof(Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZFrame).GetMethod("acNewTZ_Executing", BindingFlags.Instance | BindingFlags.NonPublic);
                Application.Idle += LIdle;
                try
                {
                    LNew.Invoke(LFrame, new object[] { null, EventArgs.Empty });
                    // The first ledger shows in the (empty) tree at once: its year over its period.
                    TreeView LView = (TreeView)typeof(Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZFrame).GetField("tvTZTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LFrame);
                    // The tree starts empty. After the first ledger its first node is the year,
                    // with the month under it.
                    Assert.Equal("2026年/5月", LView.Nodes[0].Text + "/" + LView.Nodes[0].Nodes[0].Text);
                    LMonth = 6;
                    LNew.Invoke(LFrame, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    Application.Idle -= LIdle;
                }
            }
            // May's ledger (closing day 25) carries the two May bills, June's only the June issue.
            ServerTable LLedgers = GEPSServiceAgent.Server.LoadTable("CL_SJZ");
            // ZQ holds the period month. Single throws unless there is exactly one ledger for each
            // month.
            int LMay = (int)LLedgers.Rows.Single(r => Equals(r.Get("ZQ"), 5)).Get("SJZID"), LJune = (int)LLedgers.Rows.Single(r => Equals(r.Get("ZQ"), 6)).Get("SJZID");
            ServerTable LRows = GEPSServiceAgent.Server.LoadTable("CL_SJZ_CLMX");
            // Each row reads DJID:ZJSL:ZJJE:JSSL:ModuleCode. The receipt adds 10 and 10 * 5 = 50
            // and the issue takes 4; only the receipt's DJ row has a ModuleCode. Org 2's receipt
            // is absent.
            Assert.Equal("900001:10:50:0:MODULE.CLRK,900002:0:0:4:", string.Join(",", LRows.Rows.Where(r => Equals(r.Get("SJZID"), LMay)).OrderBy(r => (int)r.Get("DJID"))
                .Select(r => string.Join(":", r.Get("DJID"), r.Get("ZJSL"), r.Get("ZJJE"), r.Get("JSSL"), r.Get("ModuleCode")))));
            Assert.Equal(new object[] { 900003 }, LRows.Rows.Where(r => Equals(r.Get("SJZID"), LJune)).Select(r => r.Get("DJID")));
            // There is one DJJZMX row for each of the three bills taken.
            Assert.Equal(3, GEPSServiceAgent.Server.LoadTable("DJJZMX").Rows.Count);
            // The tree: the year and its two periods; June's page: the material with its opening (10 - 4) and the issue.
            GSPMemModel LTree = new GSPMemModel();
            // Loads the tree query directly, with the org as ContextOrgID, outside any screen.
            GEPSServiceAgent.LoadModel(LTree, null, "MODULE.CLSJZ.Tree", new System.Collections.Generic.Dictionary<string, object> { { "ContextOrgID", 3 } });
            // Type * 100 + ZQ sorts the year node before its months.
            Assert.Equal("2026年,5月,6月", string.Join(",", LTree.TableByName("TZML_Result").CreateRecordList("").Cast<IGSPRecord>().OrderBy(r => r.GetAsInteger("Type") * 100 + r.GetAsInteger("ZQ")).Select(r => r.GetAsString("Name"))));
            GSPMemModel LPage = new GSPMemModel();
            GEPSServiceAgent.LoadModel(LPage, null, "MODULE.CLSJZ", new System.Collections.Generic.Dictionary<string, object> { { "ContextOrgID", 3 }, { "TZID", LJune }, { "NF", 2026 } });
            IGSPRecord LMaterial = LPage.TableByName("CLMXZ").GetRecords(0);
            // June opens at 10 - 4 = 6, which at 5 each is 30.
            Assert.Equal(new[] { 6.0, 30 }, new[] { LMaterial.GetAsFloat("QCSL"), LMaterial.GetAsFloat("QCJE") });
            Assert.Equal(1, LPage.TableByName("DJMXZ").GetRecords(0).GetAsFloat("JSSL"));
            IGSPRecord LJuneSteel = LPage.TableByName("LBMXZ").CreateRecordList("(ZQ = 6) and (CLLBID = 11)").Cast<IGSPRecord>().Single();
            // Category 11 in June has 30 opening and the issue of 1 * 5 = 5.
            Assert.Equal(new[] { 30.0, 5 }, new[] { LJuneSteel.GetAsFloat("QCJE"), LJuneSteel.GetAsFloat("JSJE") });
        }

        [Fact]
        public void SecondLedgerOfAPeriodOpensWithTheFirstsBalance()
        {
            // A receipt of 10 booked by a December ledger, then an issue of 4 booked by a second December ledger: its opening is 10.
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 12, 1).ToOADate() }, { "ModuleCode", "MODULE.CLRK" } });
            Store("CL_RKD", new ServerRow { { "RKDID", 900011 }, { "DJID", 900001 } });
            Store("CL_RKD_MX", new ServerRow { { "RKDMXID", 900021 }, { "BillID", 900011 }, { "CLID", 21 }, { "SL", 10.0 }, { "DJ", 5.0 } });
            using (GEPSModuleFrame LFrame = (GEPSModuleFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CLSJZ", new GEPSModuleContext(3)))
            {
                EventHandler LIdle = (s, e) =>
                {
                    GEPSSelectCycleForm LForm = Application.OpenForms.OfType<GEPSSelectCycleForm>().FirstOrDefault();
                    if (LForm != null) { LForm.Year = 2026; LForm.Month = 12; LForm.DialogResult = DialogResult.OK; }
                };
                MethodInfo LNew = typeof(Braletor.GEPS.Business.Modules.CLSJZ.GEPSWZTZFrame).GetMethod("acNewTZ_Executing", BindingFlags.Instance | BindingFlags.NonPublic);
                Application.Idle += LIdle;
                try
                {
                    // The first ledger takes the receipt. The issue is stored only after it, so
                    // the second ledger takes the issue alone.
                    LNew.Invoke(LFrame, new object[] { null, EventArgs.Empty });
                    Store("DJ", new ServerRow { { "DJID", 900002 }, { "BZJGID", 3 }, { "BZRQ", new DateTime(2026, 12, 2).ToOADate() } });
                    Store("CL_CKD", new ServerRow { { "CKDID", 900012 }, { "DJID", 900002 } });
                    Store("CL_CKD_MX", new ServerRow { { "CKDMXID", 900022 }, { "BillID", 900012 }, { "CLID", 21 }, { "CKSL", 4.0 }, { "DJ", 5.0 } });
                    LNew.Invoke(LFrame, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    Application.Idle -= LIdle;
                }
            }
            // The second ledger has the largest SJZID.
            int LSecond = GEPSServiceAgent.Server.LoadTable("CL_SJZ").Rows.Select(r => (int)r.Get("SJZID")).Max();
            GSPMemModel LPage = new GSPMemModel();
            GEPSServiceAgent.LoadModel(LPage, null, "MODULE.CLSJZ", new System.Collections.Generic.Dictionary<string, object> { { "ContextOrgID", 3 }, { "TZID", LSecond }, { "NF", 2026 } });
            // Its opening is the first ledger's 10, not the 6 left after the issue.
            Assert.Equal(10.0, LPage.TableByName("CLMXZ").GetRecords(0).GetAsFloat("QCSL"));
        }

        [Fact]
        public void NewCostBillApportionsByTheMonthsOutputOfEachObjectsContract()
        {
            Func<int, int, double> LDay = (m, d) => new DateTime(2026, m, d).ToOADate();
            // Objects 5 and 900040 account for contracts 900041 and 900042; their November statistics of org 3: 300 and 100
            // (and 999 of October, 999 of org 2); the line to apportion: 80 on 63.
            Store("CB_HSDX", new ServerRow { { "HSDXID", 900040 }, { "CBKMID", 61 }, { "HTID", 900042 } });
            Store("CB_KFTHSDX", new ServerRow { { "KFTHSDXID", 900049 }, { "HSDXID", 900040 } });
            Store("FB_HT", new ServerRow { { "FBHTID", 900043 }, { "HTID", 900041 } }, new ServerRow { { "FBHTID", 900044 }, { "HTID", 900042 } });
            Store("DJ", new ServerRow { { "DJID", 900001 }, { "DJLX", "SHXP" }, { "BZJGID", 3 }, { "BZRQ", LDay(11, 5) } }, new ServerRow { { "DJID", 900031 }, { "BZJGID", 3 } },
                new ServerRow { { "DJID", 900032 }, { "BZJGID", 2 } });
            Store("CL_SHXP", new ServerRow { { "SHXPID", 900003 }, { "DJID", 900001 }, { "CBKMID", 63 }, { "SL", 1.0 }, { "DJ", 80.0 } });
            // The statistics: 900045 (contract 900041 through 900043, org 3's DJ 900031, month
            // 11), 900046 (contract 900042, month 11), 900047 (month 10) and 900048 (org 2's DJ
            // 900032).
            Store("FB_CZTJ", new ServerRow { { "CZTJID", 900045 }, { "FBHTID", 900043 }, { "NF", 2026 }, { "YF", 11 }, { "DJID", 900031 } },
                new ServerRow { { "CZTJID", 900046 }, { "FBHTID", 900044 }, { "NF", 2026 }, { "YF", 11 }, { "DJID", 900031 } },
                new ServerRow { { "CZTJID", 900047 }, { "FBHTID", 900044 }, { "NF", 2026 }, { "YF", 10 }, { "DJID", 900031 } },
                new ServerRow { { "CZTJID", 900048 }, { "FBHTID", 900043 }, { "NF", 2026 }, { "YF", 11 }, { "DJID", 900032 } });
            // Org 3's month-11 totals are 200 + 100 = 300 for contract 900041 and 100 for 900042.
            // Both 999s are outside.
            Store("FB_CZTJ_DJMX", new ServerRow { { "CZTJDJMXID", 900051 }, { "BillID", 900045 }, { "JE", 200.0 } }, new ServerRow { { "CZTJDJMXID", 900052 }, { "BillID", 900045 }, { "JE", 100.0 } },
                new ServerRow { { "CZTJDJMXID", 900053 }, { "BillID", 900046 }, { "JE", 100.0 } }, new ServerRow { { "CZTJDJMXID", 900054 }, { "BillID", 900047 }, { "JE", 999.0 } },
                new ServerRow { { "CZTJDJMXID", 900055 }, { "BillID", 900048 }, { "JE", 999.0 } });
            ChangeList LChanges = new ChangeList();
            // Object 5 comes from the seed as an update, not an insert; this links it to contract
            // 900041.
            LChanges.Table("CB_HSDX").Updates.Add(new ServerRow { { "HSDXID", 5 }, { "HTID", 900041 } });
            GEPSServiceAgent.Server.Save(LChanges);
            using (GEPSCBZFrame LFrame = (GEPSCBZFrame)GEPSModuleUtils.OpenModule(null, "MODULE.CBZ", new GEPSModuleContext(3)))
            {
                LFrame.IsAutoNewTZ = true;
                Assert.True(LFrame.AutoNewTZ(2026, 11).Success);
                IGSPRecordList LMX = LFrame.BizModel.TableByName("CB_CBZ_MX", "").CreateRecordList("BillID = " + LFrame.CurrentBill.ID);
                // The 80 is split 300 : 100, giving 60 to object 5 and 20 to 900040.
                Assert.Equal(new[] { "63:5:60", "63:900040:20" }, LMX.Cast<IGSPRecord>().Select(r => r.GetAsInteger("CBKMID") + ":" + r.GetAsInteger("HSDXID") + ":" + r.GetAsFloat("JE")).OrderBy(t => t));
            }
        }
    }
}
