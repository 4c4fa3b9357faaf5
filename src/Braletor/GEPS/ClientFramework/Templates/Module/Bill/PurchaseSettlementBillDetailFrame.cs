/*
 * Keeps the list of source bills (table CL_CGJSD_DJMX) on the current settlement bill and keeps
 * three linked material tables, tblCLMX, tblCLHZ and tblPCMX, consistent with that list. When
 * bills are picked, DoHandleSelectBills appends only the rows not already listed and passes those
 * rows to SyncCLMXOnSelectBills. That method runs one of two sub-model queries, chosen by the
 * bill's JSFS value, and merges the query rows into the three tables. Deleting a listed bill fires
 * OnBeforeDeleteRecord through triggers attached in OnAfterLoadData, which removes or reduces the
 * material rows that came from that bill, again choosing by JSFS. The four extra tables get the
 * frame's BizDB in OnInit, replacing the null database set in InitializeComponent.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates.Module.Bill;

namespace Braletor.GEPS.ClientFramework.Templates.Module.Bill
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSCLCGJSD_DJMXFrame", "单据细表-单据明细", GEPSType.Class)]
    public class PurchaseSettlementBillDetailFrame : GEPSBillDJDetailFrame, IGSPBeforeDeleteRecordEvent, IGSPAfterDeleteRecordEvent
    {
        /// <summary>
        /// Designer container, disposed in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 结算方式为分批核准时同步材料明细
        /// </summary>
        private GEPSSubModel smPCCLSync;

        /// <summary>
        /// 结算方式为按材料汇总结算时同步材料明细
        /// </summary>
        private GEPSSubModel smHZCLSync;
        
        /// <summary>
        /// 核准材料明细GSPView
        /// </summary>
        private GSPView vwCLMX;

        /// <summary>
        /// 核准材料明细GSPTable
        /// </summary>
        private GSPTable tblCLMX;

        /// <summary>
        /// 单据GSPTable
        /// </summary>
        private GSPTable tblXTDJ;
        /// <summary>
        /// 核准材料汇总GSPTable
        /// </summary>
        private GSPTable tblCLHZ;

        /// <summary>
        /// 核准批次明细GSPTable
        /// </summary>
        private GSPTable tblPCMX;

        /// <summary>
        /// 核准材料汇总GSPView
        /// </summary>
        private GSPView vwCLHZ;

        /// <summary>
        /// 核准批次明细GSPView
        /// </summary>
        private GSPView vwPCMX;

        /// <summary>
        /// PurchaseSettlementBillDetailFrame
        /// </summary>
        public PurchaseSettlementBillDetailFrame()
            : base()
        {
            // Creates the sub-models, tables and views and sets their table names and BillID
            // filters; each table's Database stays null until OnInit.
            InitializeComponent();
        }

        protected override void OnBrowseBill()
        {
            // Maps the selected detail row to its row in the DJ table through DJID; the DJLX and
            // ID of that row decide which bill is opened.
            IGSPRecord LRecord = GetXTDJRecord(dsBillDetail.CurrentRecord);
            GEPSModuleUtils.BrowseBill(LRecord.GetAsString("DJLX"), new int[] { LRecord.ID }, ModuleContext, null, "MODULE*", false, true, "", false, true, GEPS.ClientFramework.Core.ViewMode.vmButtonView, false, "", false, null);
        }

        protected override void OnSelectBill()
        {
            // The editor is bound to the detail view's interface and is disposed as soon as
            // Activate returns.
            using (GEPSEditor ed = CreateEditor("edtrSelectRKDJ", vwBillDetail.ViewIntf))
            {
                ed.Activate();
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Registers this frame for before-delete and after-delete events on the detail table;
            // OnDetachTriggers removes the same two registrations.
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(this.tblBillDetail, this, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.tblBillDetail, this, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches the same pair attached in OnAfterLoadData, and does so before the base
            // class detaches its own triggers.
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(this.tblBillDetail, this, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(this.tblBillDetail, this, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        ///选择单据后续操作
        /// </summary>
        /// <param name="aRecords">选择的单据记录</param>
        /// <param name="aParam">扩展参数</param>
        protected virtual void DoHandleSelectBills(IGSPRecordList aRecords, object aParam)
        {
            // Collects only the picked records that were actually appended, so the material sync
            // never runs again for a bill that is already listed.
            IGSPRecordList lSrcRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < aRecords.Count; i++)
            {
                // A picked record counts as present when RKDID, THDID and ZRZCDID all match an
                // existing row; e.g. picking three bills of which one is listed appends and syncs
                // two.
                object[] lkeys = new object[] { aRecords[i].GetValue("RKDID"), aRecords[i].GetValue("THDID"), aRecords[i].GetValue("ZRZCDID") };
                if (vwBillDetail.Locate("RKDID;THDID;ZRZCDID", lkeys) == null)
                {
                    IGSPRecord lr = vwBillDetail.NewRecord();
                    GEPSClientUtils.UpdateRecord(aRecords[i], lr);
                    vwBillDetail.Append(lr);
                    lSrcRecords.Add(aRecords[i]);
                }
            }
            // If every picked bill was already listed, no sync runs.
            if (lSrcRecords.Count > 0)
            {
                SyncCLMXOnSelectBills(lSrcRecords);
            }
        }
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Opens the three material views and the DJ table after the base load; each view shows
            // only rows whose BillID equals the current ID in dsBillList.
            this.vwCLMX.Active();
            this.vwCLHZ.Active();
            this.vwPCMX.Active();
            this.tblXTDJ.Active();
        }
        protected internal override string GetDJMXModuleCode()
        {
            // Three module codes, separated by semicolons.
            return "MODULE.CLRKD;MODULE.CLTHD;MODULE.CLZRZCD";
        }
        private IGSPRecord GetXTDJRecord(IGSPRecord aDjMxRecord)
        {
            // Looks the bill up by the DJID of the detail row in tblXTDJ, which is opened in
            // OnLoadData.
            IGSPRecord lRecord = this.tblXTDJ.FindByID(aDjMxRecord.GetAsInteger("DJID"));
            return lRecord;
        }

        protected override void OnInit()
        {
            base.OnInit();
            //改变组件的数据来源为业务数据源
            tblCLMX.Database = ((GEPSFrame)this.BillFrame).BizDB;
            tblCLHZ.Database = ((GEPSFrame)this.BillFrame).BizDB;
            tblPCMX.Database = ((GEPSFrame)this.BillFrame).BizDB;
            tblXTDJ.Database = ((GEPSFrame)this.BillFrame).BizDB;
        }

        //同步汇总材料信息
        private void SynHZCLMX(IGSPRecordList aDJRecords)
        {
            // Query parameters are the current bill ID, the module ID, and the DJID values of the
            // newly added bills, passed as one varchar list built by GEPSCLHelper.GetIDs.
            GEPSDBUtils.AddFilterParameter(smHZCLSync, "CGJSDID", CurrentBill.ID.ToString(), GEPDataType.dtNumeric, true);
            GEPSDBUtils.AddFilterParameter(smHZCLSync, "ModuleID", Module.ModuleID.ToString(), GEPDataType.dtNumeric, true);
            GEPSDBUtils.AddFilterParameter(smHZCLSync, "DJIDs", GEPSCLHelper.GetIDs(aDJRecords,"DJID"), GEPDataType.dtVarchar, true);
            // The first call activates the sub-model; later calls rebuild it with the parameter
            // values just set.
            if (!smHZCLSync.Actived)
                smHZCLSync.Active();
            else
                smHZCLSync.Rebuild();
            IGSPRecord lTarget = null, lCLHZ = null, lZKMX = null;
            // Two result tables are read: CLHZ builds the tblCLMX quantities, and QueryResult
            // builds the tblCLHZ and tblPCMX rows.
            IGSPTable sourceTable = smHZCLSync.TableByName("CLHZ");
            IGSPTable reultTable = smHZCLSync.TableByName("QueryResult");
            GEPSClientUtils.SyncModuleModel(this.BizModel, tblPCMX.TableIntf, reultTable.CreateRecordList("", null), "!ZKMXID", false);
            GEPSClientUtils.SyncModuleModel(this.BizModel, tblCLMX.TableIntf, reultTable.CreateRecordList("", null), "!CBKMID", false);
            for (int i = 0; i < sourceTable.RecordCount; i++)
            {
                // In this mode material rows are keyed by bill, CLID, DWHSID and price (BZRKDJ
                // against the source BZDJ); a new key creates a row, and an existing key adds the
                // source SL to JSSL. E.g. two source rows with SL 3 and 5 for a new key give one
                // row with JSSL 8.
                lCLHZ = tblCLMX.Locate("BillID; CLID; DWHSID; BZRKDJ", new object[] { CurrentBill.ID, sourceTable.GetRecords(i).GetAsInteger("CLID"), sourceTable.GetRecords(i).GetValue("DWHSID"), sourceTable.GetRecords(i).GetAsFloat("BZDJ") });
                if (lCLHZ == null)
                {
                    lCLHZ = tblCLMX.NewRecord();
                    // BZDJ, SL and DJ are copied into BZRKDJ, JSSL and JSDJ.
                    GEPSClientUtils.UpdateRecord(sourceTable.GetRecords(i), lCLHZ, "CLID; CBKMID; DWHSID; BZRKDJ=BZDJ; JSSL=SL; JSDJ=DJ");
                    tblCLMX.Append(lCLHZ);
                }
                else
                {
                    lCLHZ.SetAsFloat("JSSL", lCLHZ.GetAsFloat("JSSL") + sourceTable.GetRecords(i).GetAsFloat("SL"));
                }
            }
            IGSPRecordList lNewPCMXRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < reultTable.RecordCount; i++)
            {
                // Keeps one summary row per bill and CLID; a new row takes its DWHSID from the
                // source BZDWHSID.
                lTarget = tblCLHZ.Locate("BillID; CLID", new object[] { CurrentBill.ID, reultTable.Records[i].GetAsInteger("CLID") });
                if (lTarget == null)
                {
                    lTarget = tblCLHZ.NewRecord();
                    GEPSClientUtils.UpdateRecord(reultTable.Records[i], lTarget, "CLID; DWHSID=BZDWHSID");//汇总材料表把DWHSID替换为BZDWHSID
                    tblCLHZ.Append(lTarget);
                }
                //增加汇总材料明细
                lZKMX = tblPCMX.NewRecord();
                // _BZJSSL is the quantity still open, BZSL minus BZYJSSL; e.g. BZSL 10 and BZYJSSL
                // 4 give 6.
                GEPSClientUtils.UpdateRecord(reultTable.GetRecords(i), lZKMX, "ZKMXID;BZYJSSL;_BZJSSL=BZSL-BZYJSSL");
                // Uses the same four-part key as the first loop, so it expects that loop to have
                // produced the matching tblCLMX row; the new PCMX row then points to both that row
                // and the summary row.
                lCLHZ = tblCLMX.Locate("BillID;CLID;DWHSID;BZRKDJ", new object[] { CurrentBill.ID, reultTable.GetRecords(i).GetAsInteger("CLID"), reultTable.GetRecords(i).GetValue("DWHSID"), reultTable.GetRecords(i).GetAsFloat("BZDJ") });
                lZKMX.SetAsInteger("CGJSDCLMXID", lCLHZ.ID);
                lZKMX.SetAsInteger("CGJSDCLHZID", lTarget.ID);
                lNewPCMXRecords.Add(lZKMX);
            }
            // New PCMX rows are added together in one call after the loop.
            tblPCMX.TableIntf.AppendFrom(lNewPCMXRecords);
        }
        //同步批次材料信息
        private void SynPCCLMX(IGSPRecordList aDJRecords)
        {
            GEPSDBUtils.AddFilterParameter(smPCCLSync, "CGJSDID",CurrentBill.ID.ToString(), GEPDataType.dtNumeric, true);
            GEPSDBUtils.AddFilterParameter(smPCCLSync, "ModuleID", Module.ModuleID.ToString(), GEPDataType.dtNumeric, true);
            GEPSDBUtils.AddFilterParameter(smPCCLSync, "DJIDs",GEPSCLHelper.GetIDs(aDJRecords,"DJID"), GEPDataType.dtVarchar, true);
            if (!smPCCLSync.Actived)
                smPCCLSync.Active();
            else
                smPCCLSync.Rebuild();
            IGSPRecord lTarget = null, lCLHZ = null, lZKMX=null;
            // Batch mode reads only QueryResult, and each of its rows carries a ZKMXID.
            IGSPTable sourceTable = smPCCLSync.TableByName("QueryResult");
            //重新计算指控记录
            GEPSClientUtils.SyncModuleModel(this.BizModel, tblPCMX.TableIntf, sourceTable.CreateRecordList("", null), "!ZKMXID", false);
            GEPSClientUtils.SyncModuleModel(this.BizModel, tblCLMX.TableIntf, sourceTable.CreateRecordList("", null), "!CBKMID", false);
            IGSPRecordList lNewPCMXRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList lNewCLMXRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i<sourceTable.RecordCount; i++)
            {
                // One summary row per bill and CLID, built the same way as in SynHZCLMX.
                lCLHZ = tblCLHZ.Locate("BillID; CLID", new object[] {CurrentBill.ID,sourceTable.Records[i].GetAsInteger("CLID") });
                if (lCLHZ == null)
                {
                    lCLHZ = tblCLHZ.NewRecord();
                    GEPSClientUtils.UpdateRecord(sourceTable.Records[i], lCLHZ, "CLID;DWHSID=BZDWHSID");
                    tblCLHZ.Append(lCLHZ);
                }
                // In this mode material rows are keyed by bill and ZKMXID, giving one row per
                // source row instead of a summed quantity.
                lTarget = tblCLMX.Locate("BillID; ZKMXID", new int[] { CurrentBill.ID, sourceTable.Records[i].GetAsInteger("ZKMXID") });
                if (lTarget == null)
                {
                    lTarget = tblCLMX.NewRecord();
                    GEPSClientUtils.UpdateRecord(sourceTable.Records[i], lTarget, "ZKMXID;CLID;CBKMID;BZRKDJ=BZDJ;DWHSID;JSSL=SL;JSDJ=DJ");
                    // New material rows are gathered here and appended after the loop, together
                    // with the PCMX rows.
                    lNewCLMXRecords.Add(lTarget);
                }
                //增加汇总材料明细
                lZKMX = tblPCMX.NewRecord();
                GEPSClientUtils.UpdateRecord(sourceTable.GetRecords(i), lZKMX, "ZKMXID;BZYJSSL;_BZJSSL=BZSL-BZYJSSL");
                // The new PCMX row links to its material row and to its summary row.
                lZKMX.SetAsInteger("CGJSDCLMXID", lTarget.ID);
                lZKMX.SetAsInteger("CGJSDCLHZID", lCLHZ.ID);
                lNewPCMXRecords.Add(lZKMX);
            }
            tblCLMX.TableIntf.Append(lNewCLMXRecords);
            tblPCMX.TableIntf.Append(lNewPCMXRecords);
        }
        //变更同步材料明细
        private void SyncCLMXOnSelectBills(IGSPRecordList aDJRecords)
        {
            // BeginUpdate and EndUpdate bracket the whole merge, and the finally block makes
            // EndUpdate run even when a sync throws.
            BizModel.BeginUpdate();
            try
            {
                //目前为：核准材料汇总结算 及 批次产级核准结算
                if (CurrentBill.DataRecord.GetAsInteger("JSFS") == GEPSModelTypes.CL_CGJSD_JSFS_ACLHZJS)
                {
                    // JSFS equal to CL_CGJSD_JSFS_ACLHZJS selects the summary merge; every other
                    // value takes the batch merge.
                    SynHZCLMX(aDJRecords);

                }
                else
                {
                    SynPCCLMX(aDJRecords);
                }
            }
            finally
            {
                BizModel.EndUpdate();
            }
        }

        //实现材料在按材料汇总结算下的材料明细删除
        private void DeleteHZCLMX(IGSPRecord aRecord, ref bool aCanDelete)
        {
            // CL_ZKMX in BizDB supplies the quantities that the deleted bill contributed.
            IGSPTable sourceTable = this.BizDB.TableByName("CL_ZKMX");
            // The loops run backwards because rows are deleted inside them, which keeps the
            // remaining indexes valid.
            for (int i = vwCLMX.RecordCount - 1; i >= 0; i--)
            {
                // Material rows that have no PCMX detail rows are dropped outright.
                if (vwCLMX[i].GetDetailRecords("CL_CGJSD_PCMX", "").Count == 0)
                {
                    vwCLMX[i].Delete();
                    continue;
                }
                // A null DWHSID is written into the expression as Null so the filter still forms a
                // comparison.
                string lTmp = vwCLMX[i].GetIsNull("DWHSID") ? "Null" : vwCLMX[i].GetAsString("DWHSID");
                // Sums SL over the CL_ZKMX rows with the deleted bill's DJID and this row's CLID,
                // DWHSID and price; e.g. JSSL 10 minus a sum of 4 leaves 6, while minus 10 leaves
                // exactly 0 and the row is deleted.
                string lFilter = string.Format("SL[(DJID={0}) and (CLID={1}) and (DWHSID={2}) and (BZDJ={3})].sum", aRecord.GetAsInteger("DJID"), vwCLMX[i].GetAsInteger("CLID"), lTmp, vwCLMX[i].GetAsFloat("BZRKDJ"));
                vwCLMX[i].SetAsFloat("JSSL", (vwCLMX[i].GetAsFloat("JSSL") - sourceTable.EvalExpr(lFilter).AsFloat));
                if (vwCLMX[i].GetAsFloat("JSSL") == 0)
                    vwCLMX[i].Delete();
            }
            //删除核准明细
            for (int i = vwPCMX.RecordCount - 1; i >= 0; i--)
            {
                // A PCMX row belongs to the deleted bill when its master record through ZKMXID has
                // the same DJID.
                if (vwPCMX[i].GetMasterRecord("~ZKMXID").GetAsInteger("DJID") == aRecord.GetAsInteger("DJID"))
                {
                    vwPCMX[i].Delete();
                }
            }
            //清理核准汇总表,如果对应的明细都不存在则清除
            for (int i = vwCLHZ.RecordCount - 1; i >= 0; i--)
            {
                // Summary rows left without PCMX detail rows are removed; this loop runs after the
                // PCMX deletions, so it sees their result.
                if (vwCLHZ[i].GetDetailRecords("CL_CGJSD_PCMX", "").Count == 0)
                {
                    vwCLHZ[i].Delete();
                }
            }
        }

        //实现材料在按批次结算下的材料明细删除
        private void DeletePCCLMX(IGSPRecord aRecord, ref bool aCanDelete)
        {
            //删除核准明细
            for (int i = vwPCMX.RecordCount - 1; i >= 0; i--)
            {
                // In batch mode the PCMX rows go first, then the summary rows emptied by that,
                // then the material rows whose ZKMXID master has the deleted bill's DJID.
                if (vwPCMX[i].GetMasterRecord("~ZKMXID").GetAsInteger("DJID") == aRecord.GetAsInteger("DJID"))
                {
                    vwPCMX[i].Delete();
                }
            }
            //清理核准汇总表,如果对应的明细都不存在则清除
            for (int i = vwCLHZ.RecordCount - 1; i >= 0; i--)
            {
                if (vwCLHZ[i].GetDetailRecords("CL_CGJSD_PCMX", "").Count == 0)
                {
                    vwCLHZ[i].Delete();
                }
            }
            for (int i = vwCLMX.RecordCount - 1; i >= 0; i--)
            {
                if (vwCLMX[i].GetMasterRecord("~ZKMXID").GetAsInteger("DJID") == aRecord.GetAsInteger("DJID"))
                {
                    vwCLMX[i].Delete();
                }
            }
        }
        private void DeleteRefInfo(IGSPRecord aRecord)
        {
        }
        #region IGSPBeforeDeleteRecordEvent 成员

        public void OnBeforeDeleteRecord(IGSPRecord aRecord, ref bool aCanDelete)
        {
            //若为清除状态则直接退出
            int index = -1;
            // Finds the first GEPSClearDataTrigger among the bill frame's model triggers; if none
            // matches, index ends on the last trigger and the type test below fails, and with no
            // triggers index stays -1.
            foreach (var item in ((GEPSFrame)this.BillFrame).ModelTriggers)
            {
                index++;
                if (item is GEPSClearDataTrigger)
                {
                    break;
                }
            }
            // While that trigger reports InClearState, the method returns before any material row
            // is adjusted.
            if (index > -1 && ((GEPSFrame)this.BillFrame).ModelTriggers[index] is GEPSClearDataTrigger && (((GEPSFrame)this.BillFrame).ModelTriggers[index] as GEPSClearDataTrigger).InClearState)
            {
                return;
            }
            // Chooses the delete path by JSFS, the same way SyncCLMXOnSelectBills chooses the
            // merge.
            if (CurrentBill.DataRecord.GetAsInteger("JSFS") == GEPSModelTypes.CL_CGJSD_JSFS_ACLHZJS)
            {
                DeleteHZCLMX(aRecord, ref aCanDelete);
            }
            else
            {
                DeletePCCLMX(aRecord, ref aCanDelete);
            }
        }

        #endregion

        #region IGSPAfterDeleteRecordEvent 成员

        public void OnAfterDeleteRecord(IGSPRecord ARecord)
        {
            DeleteRefInfo(ARecord);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose; base disposal runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.smPCCLSync = new Braletor.GEPS.Data.GEPSSubModel();
            this.smHZCLSync = new Braletor.GEPS.Data.GEPSSubModel();
            this.vwCLMX = new Braletor.GSP.WinForm.GSPView();
            this.tblCLMX = new Braletor.GSP.WinForm.GSPTable();
            this.tblXTDJ = new Braletor.GSP.WinForm.GSPTable();
            this.tblCLHZ = new Braletor.GSP.WinForm.GSPTable();
            this.tblPCMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwCLHZ = new Braletor.GSP.WinForm.GSPView();
            this.vwPCMX = new Braletor.GSP.WinForm.GSPView();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.c1acDelete.Text = "删除单据";
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "DJMX.GSF";
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectBill,
            this.c1btnDelete,
            this.c1btnBrowseBill});
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_CGJSD_DJMX";
            // 
            // acExportExcel
            // 
            this.acExportExcel.VisibleExpr = "";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除单据";
            this.acDelete.ToolTipText = "删除单据";
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.C1SelectBill);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            // 
            // smPCCLSync
            // 
            this.smPCCLSync.ModuleCode = null;
            this.smPCCLSync.Name = "smPCCLSync";
            this.smPCCLSync.Owner = this;
            this.smPCCLSync.PersistentValue = "Batch.sml";
            // 
            // smHZCLSync
            // 
            this.smHZCLSync.ModuleCode = null;
            this.smHZCLSync.Name = "smHZCLSync";
            this.smHZCLSync.Owner = this;
            this.smHZCLSync.PersistentValue = "Sum.sml";
            // 
            // vwCLMX
            // 
            this.vwCLMX.Filter = "BillID = @dsBillList.ID";
            this.vwCLMX.Name = "vwCLMX";
            this.vwCLMX.Owner = this;
            this.vwCLMX.Table = this.tblCLMX;
            // 
            // tblCLMX
            // 
            this.tblCLMX.Database = null;
            this.tblCLMX.Name = "tblCLMX";
            this.tblCLMX.Owner = this;
            this.tblCLMX.TableName = "CL_CGJSD_CLMX";
            // 
            // tblXTDJ
            // 
            this.tblXTDJ.Database = null;
            this.tblXTDJ.Name = "tblXTDJ";
            this.tblXTDJ.Owner = this;
            this.tblXTDJ.TableName = "DJ";
            // 
            // tblCLHZ
            // 
            this.tblCLHZ.Database = null;
            this.tblCLHZ.Name = "tblCLHZ";
            this.tblCLHZ.Owner = this;
            this.tblCLHZ.TableName = "CL_CGJSD_CLHZ";
            // 
            // tblPCMX
            // 
            this.tblPCMX.Database = null;
            this.tblPCMX.Name = "tblPCMX";
            this.tblPCMX.Owner = this;
            this.tblPCMX.TableName = "CL_CGJSD_PCMX";
            // 
            // vwCLHZ
            // 
            this.vwCLHZ.Filter = "BillID = @dsBillList.ID";
            this.vwCLHZ.Name = "vwCLHZ";
            this.vwCLHZ.Owner = this;
            this.vwCLHZ.Table = this.tblCLHZ;
            // 
            // vwPCMX
            // 
            this.vwPCMX.Filter = "BillID = @dsBillList.ID";
            this.vwPCMX.Name = "vwPCMX";
            this.vwPCMX.Owner = this;
            this.vwPCMX.Table = this.tblPCMX;
            // 
            // PurchaseSettlementBillDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSCLCGJSD_DJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
