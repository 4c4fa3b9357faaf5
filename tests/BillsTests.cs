/*
 * Tests bill frames of modules KBQK, CLRK, CLCGHT, FKSQD and GEPSSGHTPS. Together they cover new
 * bills and their DJ rows, refused and accepted saves, deletion, audit and rollback, undo/redo and
 * browsing, with many results checked again after a restart. The constructor builds a private
 * Config: it copies the build output's top-level Config files, appends KBQK and CL_RK tables to
 * Schema.xml, points two modules' MainTable at them, and copies three modules' Module.xml. Restart
 * only reconnects a LocalServer on that folder and signs in; frames from Open are not tracked or
 * disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Braletor.GEPS.Business.Modules.CLRK;
using Braletor.GEPS.Business.Modules.FKSQD;
using Braletor.GEPS.Business.Modules.HT;
using Braletor.GEPS.Business.Modules.SGHTPS;
using Braletor.GEPS.Business.Modules.KBQK;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Xunit;

namespace Braletor.GEPS.Tests
{
    /// <summary>Bill frames: a new bill gets its DJ row and is there after a restart; OnBeforeSave refusals stand;
    /// delete; browse to a bill.</summary>
    [Collection("Server")]
    public class BillsTests : IDisposable
    {
        private readonly string FRoot = Path.Combine(Path.GetTempPath(), "geps-bills-" + Guid.NewGuid().ToString("N"));

        public BillsTests()
        {
            // The program's config with the two bill tables these tests use (KBQK, CL_RK) as the modules' main tables.
            string LConfig = Path.Combine(FRoot, "Config");
            Directory.CreateDirectory(LConfig);
            // Only top-level files are copied, which is why the three module folders are copied
            // one by one below.
            foreach (string LFile in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config")))
                File.Copy(LFile, Path.Combine(LConfig, Path.GetFileName(LFile)));
            XDocument LSchema = XDocument.Load(Path.Combine(LConfig, "Schema.xml"));
            // KBQK and CL_RK each link to DJ through DJID. CL_RK also holds the R_IsCGHTIDRequired
            // flag that the CLRK test reads.
            LSchema.Root.Add(XElement.Parse("<Table Name='KBQK' Key='KBQKID'><Field Name='KBQKID' Type='int'/><Field Name='DJID' Type='int' Ref='DJ'/><Field Name='XMMC' Type='string'/></Table>"),
                XElement.Parse("<Table Name='CL_RK' Key='CL_RKID'><Field Name='CL_RKID' Type='int'/><Field Name='DJID' Type='int' Ref='DJ'/><Field Name='CGHTID' Type='int'/><Field Name='GYLX' Type='int'/><Field Name='R_IsCGHTIDRequired' Type='bool'/></Table>"));
            LSchema.Save(Path.Combine(LConfig, "Schema.xml"));
            XDocument LModules = XDocument.Load(Path.Combine(LConfig, "Modules.xml"));
            // First throws if Modules.xml lacks the module code.
            LModules.Root.Elements().First(m => (string)m.Attribute("Code") == "MODULE.KBQK").SetAttributeValue("MainTable", "KBQK");
            LModules.Root.Elements().First(m => (string)m.Attribute("Code") == "MODULE.CLRK").SetAttributeValue("MainTable", "CL_RK");
            LModules.Save(Path.Combine(LConfig, "Modules.xml"));
            foreach (string LCode in new[] { "MODULE.CLCGHT", "MODULE.HT", "MODULE.FKSQD" })
            {
                Directory.CreateDirectory(Path.Combine(LConfig, "Module", LCode));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Module", LCode, "Module.xml"), Path.Combine(LConfig, "Module", LCode, "Module.xml"));
            }
            Restart();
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

        private static T Open<T>(string AModuleCode, int AOrgID = 3) where T : GEPSBillFrame
        {
            return (T)GEPSModuleUtils.OpenModule(null, AModuleCode, new GEPSModuleContext(AOrgID));
        }

        [Fact]
        public void NewBillGetsDJRowAndIsThereAfterRestart()
        {
            GEPSKBQKFrame LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            IGSPRecord LBill = LFrame.NewBill();
            Assert.Same(LBill, LFrame.CurrentBill.DataRecord);
            IGSPRecord LDJ = LFrame.CurrentBill.XTDJRecord;
            Assert.Equal("KBQK", LDJ.GetAsString("DJLX"));
            // The DJ row takes its BZJGID from the module context's org, 3 by default.
            Assert.Equal(3, LDJ.GetAsInteger("BZJGID"));
            LBill.SetAsString("XMMC", "一号标段");
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            // After a successful save nothing is left pending.
            Assert.False(LFrame.HasDataChanged());

            Restart();
            LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            Assert.Equal("一号标段", LFrame.CurrentBill.DataRecord.GetAsString("XMMC"));
            Assert.Equal(LDJ.ID, LFrame.CurrentBill.XTDJRecord.ID);
            // The same module opened for org 2 lists none of org 3's bills.
            Assert.Equal(0, Open<GEPSKBQKFrame>("MODULE.KBQK", 2).dsBillList.RowNodes.Count);
        }

        [Fact]
        public void ClrkWithoutContractIsRefusedWhenTheOrgOptionIsOn()
        {
            // The org option is set before the frame opens, so the new bill already has
            // R_IsCGHTIDRequired set.
            FrameworkAuthorization.GetCurrentSession().GetOrgOption(3).SetAsBoolean("SYCGCLBYXWHTRK", true);
            string LMessage = null;
            MsgBox.Hook = (c, t, b, i) => { LMessage = t; return System.Windows.Forms.DialogResult.OK; };
            GEPSCLRKFrame LFrame = Open<GEPSCLRKFrame>("MODULE.CLRK");
            IGSPRecord LBill = LFrame.NewBill();
            Assert.True(LBill.GetAsBoolean("R_IsCGHTIDRequired"));
            LBill.SetAsInteger("GYLX", 1);
            LFrame.LogCommand();
            // Supply type 1 without a contract is refused with the message below, and the changes
            // stay pending.
            Assert.False(LFrame.Save(null));
            Assert.Equal("采购材料不允许无合同入库，请选择采购合同！", LMessage);
            Assert.True(LFrame.HasDataChanged());
            // With GYLX 4, the same bill saves without a contract.
            LBill.SetAsInteger("GYLX", 4);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
            LBill = LFrame.NewBill();
            // A new bill with a contract ID saves while the option is still on.
            LBill.SetAsInteger("CGHTID", 7);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));
        }

        [Fact]
        public void DeleteBillRemovesItAndItsDJRow()
        {
            GEPSKBQKFrame LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            // Delete acts on the current bill, the second one created. The first bill, whose DJID
            // is kept here, must remain.
            int LDJID = LFrame.NewBill().GetAsInteger("DJID");
            LFrame.NewBill();
            Assert.True(LFrame.Save(null));
            LFrame.Delete();
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            Assert.Equal(LDJID, LFrame.CurrentBill.DJID);

            Restart();
            LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            Assert.Equal(1, LFrame.dsBillList.RowNodes.Count);
            // A single KBQK DJ row after the restart shows the deleted bill's DJ row went with it.
            Assert.Equal(1, LFrame.BizModel.TableByName("DJ").CreateRecordList("DJLX = 'KBQK'").Count);
        }

        [Fact]
        public void AuditedBillIsReadOnlyAndCanBeTakenBack()
        {
            GEPSKBQKFrame LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            LFrame.NewBill();
            Assert.True(LFrame.Save(null));
            // Update refreshes Enabled before it is checked.
            LFrame.acFlowNext.Update();
            Assert.True(LFrame.acFlowNext.Enabled);
            LFrame.acFlowNext.Execute();
            Assert.False(LFrame.CanModify());
            Assert.False(LFrame.CanDelete());

            Restart();
            LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            Assert.Equal(GEPSBill.SHBZ_SPTG, LFrame.CurrentBill.XTDJRecord.GetAsInteger("SHBZ"));
            Assert.False(LFrame.CanModify());
            LFrame.acFlowRollBack.Execute();
            Assert.True(LFrame.CanModify());
        }

        [Fact]
        public void UndoTakesBackANewBillWithItsDJRowAndRedoRestoresIt()
        {
            GEPSKBQKFrame LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            IGSPRecord LBill = LFrame.NewBill();
            IGSPTable LDJ = LFrame.BizModel.TableByName("DJ");
            // The DJ count is taken before the undo, which must remove one DJ row along with the
            // bill; the redo must put it back.
            int LCount = LDJ.RecordCount;
            LFrame.acUndo.Execute();
            Assert.Equal(0, LFrame.dsBillList.RowNodes.Count);
            Assert.Equal(LCount - 1, LDJ.RecordCount);
            Assert.True(LFrame.CurrentBill.IsEmpty);
            LFrame.acRedo.Execute();
            Assert.Equal(LBill.ID, LFrame.CurrentBill.ID);
            Assert.Equal(LCount, LDJ.RecordCount);
        }

        [Fact]
        public void BrowseBillLocatesByDJID()
        {
            GEPSKBQKFrame LFrame = Open<GEPSKBQKFrame>("MODULE.KBQK");
            IGSPRecord LFirst = LFrame.NewBill();
            LFrame.NewBill();
            Assert.True(LFrame.Save(null));
            // BrowseBill takes DJIDs, not bill IDs. It returns true, makes that bill current and
            // selects the bill-info tab; an unknown DJID such as -5 returns false.
            Assert.True(LFrame.BrowseBill(new System.Collections.Generic.List<int> { LFirst.GetAsInteger("DJID") }, true, true));
            Assert.Same(LFirst, LFrame.CurrentBill.DataRecord);
            Assert.Same(LFrame.tsBillInfo, LFrame.wpWorkSpace.SelectedTab);
            Assert.False(LFrame.BrowseBill(new System.Collections.Generic.List<int> { -5 }, true, true));
        }
    
        [Fact]
        public void ContractWithPaymentTermsAndAttachmentIsThereAfterRestart()
        {
            // The file sits under FRoot, so Dispose deletes it with the rest.
            string LFile = Path.Combine(FRoot, "合同正文.txt");
            File.WriteAllText(LFile, "合同正文");
            GEPSHTFrame LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT");
            IGSPRecord LBill = LFrame.NewBill();
            LBill.GetMasterRecord("~HTID").SetAsString("MC", "钢材采购合同");
            LBill.SetAsFloat("JE", 1000);
            GEPSHT_ZFFSDetailFrame LTerms = LFrame.gepshT_ZFFSDetailFrame1;
            // Payment ratios of 30 and 70 on a contract of 1000 must be read back as amounts of
            // 300 and 700.
            foreach (double LRatio in new[] { 30.0, 70.0 })
            {
                LTerms.acAdd.Execute();
                LTerms.dsBillDetail.CurrentRecord.SetAsFloat("ZFBL", LRatio);
            }
            ((GEPSDJFJDetailFrame)LFrame.FJDetailFrame).AddAttachment(LFile);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open<GEPSHTFrame>("MODULE.CLCGHT");
            IGSPRecord LHT = LFrame.CurrentBill.DataRecord.GetMasterRecord("~HTID");
            Assert.Equal("钢材采购合同", LHT.GetAsString("MC"));
            // The JE set on the bill is read back as the contract's HTJE.
            Assert.Equal(1000, LHT.GetAsFloat("HTJE"));
            IGSPRecordList LRows = LFrame.BizModel.TableByName("HT_ZFFS").CreateRecordList("HTID = " + LHT.ID);
            Assert.Equal(new[] { 300.0, 700.0 }, Enumerable.Range(0, LRows.Count).Select(i => LRows[i].GetAsFloat("JE")).OrderBy(j => j));
            Assert.Equal(1, LFrame.BizModel.TableByName("HT_FJ").CreateRecordList("HTID = " + LHT.ID).Count);
        }
    
        [Fact]
        public void PaymentRequestForAContractIsSavedAndOverpaymentIsRefused()
        {
            GEPSHTFrame LContracts = Open<GEPSHTFrame>("MODULE.CLCGHT");
            int LHTID = LContracts.NewBill().GetAsInteger("HTID");
            Assert.True(LContracts.Save(null));
            // The option is turned on only after the contract is saved.
            FrameworkAuthorization.GetCurrentSession().GetOrgOption(3).SetAsBoolean("LJPFJEBNCLJJSJE", true);
            string LMessage = null;
            MsgBox.Hook = (c, t, b, i) => { LMessage = t; return System.Windows.Forms.DialogResult.OK; };
            GEPSFKSQDFrame LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            IGSPRecord LBill = LFrame.NewBill();
            LBill.SetAsInteger("HTID", LHTID);
            LBill.SetAsFloat("FKJE", 100);
            LFrame.LogCommand();
            Assert.False(LFrame.Save(null));
            // Only the start of the message is checked; it must show the requested 100.00.
            Assert.StartsWith("累计批复金额加累计抵扣金额100.00不能超", LMessage);
            // With SYFK set, the same request saves.
            LBill.SetAsBoolean("SYFK", true);
            LFrame.LogCommand();
            Assert.True(LFrame.Save(null));

            Restart();
            LFrame = Open<GEPSFKSQDFrame>("MODULE.FKSQD");
            Assert.Equal(LHTID, LFrame.CurrentBill.DataRecord.GetAsInteger("HTID"));
            Assert.Equal(100, LFrame.CurrentBill.DataRecord.GetAsFloat("FKJE"));
        }
    
        [Fact]
        public void NewContractReviewTakesTheBuildingWorksCategory()
        {
            GEPSSGHTPSFrame LFrame = Open<GEPSSGHTPSFrame>("MODULE.GEPSSGHTPS", 1);
            // A new bill for org 1 starts with GCLBID 2.
            Assert.Equal(2, LFrame.NewBill().GetAsInteger("GCLBID"));
        }
    }
}
