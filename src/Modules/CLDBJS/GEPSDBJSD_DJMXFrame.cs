/*
 * A bill-detail frame lists the source documents attached to a settlement bill (table
 * CL_DBJSD_DJMX). It keeps three dependent material tables in step with that list: material rows
 * (CLMX), per-material summaries (CLHZ) and batch rows (PCMX). Choosing bills adds detail rows,
 * inserts them in one batch and then fills the material tables through one of two sub-models,
 * picked by the bill's JSFS value. Deleting a detail row runs the reverse removal through a
 * before-delete trigger, which is attached after data loads and detached in OnDetachTriggers.
 * OnInit must bind the three tables to BizDB before OnAfterLoadData activates their views.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business.Modules.Common;
using System.Collections.Generic;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Modules.CLDBJS
{
    /// <summary>选择单据明细窗体基类
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSFrame, Key = "TGEPSDBJSD_DJMXFrame", DisplayName = "选择单据明细窗体基类-DJMX")]
    [ToolboxItem(false)]
    public class GEPSDBJSD_DJMXFrame : GEPSBillDJDetailFrame, IGSPBeforeDeleteRecordEvent
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Sub-models loaded from "Batch.sml" and "Sum.sml"; each gets JSDID, ModuleID and DJIDs
        /// filter parameters before it is activated or rebuilt.
        /// </summary>
        private Braletor.GEPS.Data.GEPSSubModel smPCCLSync;
        private Braletor.GEPS.Data.GEPSSubModel smHZCLSync;
        private Braletor.GSP.WinForm.GSPView vwPCMX;
        private Braletor.GEPS.Data.GEPSTable tblPCMX;
        private Braletor.GSP.WinForm.GSPView vwCLHZ;
        private Braletor.GEPS.Data.GEPSTable tblCLHZ;
        private Braletor.GEPS.Data.GEPSTable tblCLMX;
        private Braletor.GSP.WinForm.GSPView vwCLMX;

        public GEPSDBJSD_DJMXFrame()
        {
            InitializeComponent();
        }

        #region 事件处理

        /// <summary>
        /// 选单事件
        /// </summary>
        protected override void OnSelectBill()
        {
            base.OnSelectBill();
            // The selection editor works on the detail view, and the using block disposes it once
            // Activate returns.
            using (GEPSEditor editor = this.CreateEditor("edtrSelectDBDJ", this.vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }
        /// <summary>
        /// 查看单据事件
        /// </summary>
        protected override void OnBrowseBill()
        {
            base.OnBrowseBill();
            IGSPRecord record = ggBillDetail.GetCurRecord();
            // The current detail row yields its XT_DJ header through DBDID or TKDID; that header
            // supplies both the bill type and the single ID to open.
            IGSPRecord xtdjrecord = GetXTDJRecord(record);
            GEPSModuleUtils.BrowseBill(xtdjrecord.GetAsString("DJLX"), new int[1] { xtdjrecord.GetAsInteger("DJID") }, this.Module.ModuleContext, null,
                "MODULE*", false, true, "", false, true, ViewMode.Query, false, "", false, null);
        }
        /// <summary>
        /// 加载数据后
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // These views can only load after OnInit has given their tables the business database.
            this.vwCLMX.Active();
            this.vwCLHZ.Active();
            this.vwPCMX.Active();

            // From here on, deleting a row of tblBillDetail calls OnBeforeDeleteRecord, which
            // clears the linked material rows.
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail, this, true, true);
        }

        /// <summary>
        /// 卸载挂载触发器
        /// </summary>
        protected override void OnDetachTriggers()
        {
            // Undoes the attachment made in OnAfterLoadData, before the base class detaches its
            // own triggers.
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail, this, true);

            base.OnDetachTriggers();
        }
        #endregion

        /// <summary>
        /// Each chosen record is keyed by (current bill ID, DBDID, TKDID); a key already in the
        /// detail view is skipped. For example, choosing three records of which one is already
        /// listed adds two rows, and only those two reach the material sync.
        /// </summary>
        public void DoHandleSelectBills(IGSPRecordList ARecords, Object AParam)
        {
            IGSPRecordList addRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < ARecords.Count; i++)
            {
                object[] parms = new object[] { this.BillFrame.CurrentBill.ID,
                                                ARecords[i].GetValue("DBDID"),
                                                ARecords[i].GetValue("TKDID")};
                if (vwBillDetail.Locate("DBJSDID;DBDID;TKDID", parms) == null)
                {
                    IGSPRecord editRecord = vwBillDetail.NewRecord();
                    editRecord.SetAsInteger("DBJSDID", this.BillFrame.CurrentBill.ID);
                    editRecord.SetValue("TKDID", ARecords[i].GetValue("TKDID"));
                    editRecord.SetValue("DBDID", ARecords[i].GetValue("DBDID"));
                    addRecords.Add(editRecord);
                }
            }
            //批量添加，由于后台数据库数量限制2100最多
            BizModel.ModelIntf.BatchInsertRecord(addRecords, null);

            // The batch insert runs even when the list is empty, but the sync runs only when
            // something new was added.
            if (addRecords.Count > 0)
            {
                SynCLMXAfterSelectBills(addRecords);
            }
        }

        #region 抽象方法

        /// <summary>功能:获取单据明细的关联模块编码列表
        /// </summary>
        protected internal override string GetDJMXModuleCode()
        {
            // Two module codes, separated by a semicolon.
            return "MODULE.CLKFDBD;MODULE.CLTKD";
        }
        #endregion

        #region 内部方法

        /// <summary>功能:通过单据明细记录得到单据XT_DJ记录
        /// </summary>
        private IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord)
        {
            IGSPRecord xtdjrecord = null;
            // DBDID takes precedence: TKDID is read only when DBDID is null, and either way the
            // linked record's DJID is looked up in XTDJTable.
            if (!ADJMXRecord.GetFieldByName("DBDID").IsNull)
            {
                xtdjrecord = BillFrame.XTDJTable.FindByID(ADJMXRecord.EvalExpr("~DBDID.DJID").AsInteger);
            }
            else
            {
                xtdjrecord = BillFrame.XTDJTable.FindByID(ADJMXRecord.EvalExpr("~TKDID.DJID").AsInteger);
            }
            return xtdjrecord;
        }

        #endregion
        //重载初始化数据
        protected override void OnInit()
        {
            base.OnInit();
            // InitializeComponent leaves Database null on these tables, so this binding has to
            // happen before the views are activated.
            tblCLMX.Database = BillFrame.BizDB;
            tblCLHZ.Database = BillFrame.BizDB;
            tblPCMX.Database = BillFrame.BizDB;
        }
        #region 删除单据明细记录部分
        /// <summary>
        /// 删除汇总材料
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ACanDelete"></param>
        private void DeleteHZCLMX(IGSPRecord ARecord, ref bool ACanDelete)
        {
            // Each of the three templates sums SL over CL_ZCMX rows that match the deleted
            // document's DJID and the material row's CLID, DWHSID and unit price. This one takes
            // rows with BZSL>0 and excludes DJ_CLTKD rows; a DJ_CLKFDBD row that has a ZCMXPID
            // counts only when ZCLX = 1.
            string sFormat = "SL[(DJID={0}) and (CLID={1}) and (DWHSID={2}) and (BZDJ={3})\r\n" +
                             "and (DJLX <> '" + GEPSModelTypes.DJ_CLTKD + "')\r\n" +
                             "and IIF((DJLX = '" + GEPSModelTypes.DJ_CLKFDBD + "') and (ZCMXPID <> Null), (ZCLX = 1), True) and (BZSL>0)].sum";
            // Same filter as the first template, but for rows with BZSL<0.
            string sFormat1 = "SL[(DJID={0}) and (CLID={1}) and (DWHSID={2}) and (BZDJ={3})\r\n" +
                              "and (DJLX <> '" + GEPSModelTypes.DJ_CLTKD + "')\r\n" +
                              "and IIF((DJLX = '" + GEPSModelTypes.DJ_CLKFDBD + "') and ( ZCMXPID <> Null), (ZCLX = 1), True) and (BZSL<0)].sum";
            // Only DJ_CLTKD rows with BZSL>0.
            string sFormat2 = "SL[(DJID={0}) and (CLID={1}) and (DWHSID={2}) and (BZDJ={3}) and\r\n" +
                              "(DJLX = '" + GEPSModelTypes.DJ_CLTKD + "') and (BZSL>0)].sum";

            IGSPTable tbl = BizDB.TableByName("CL_ZCMX");
            // The loop runs backwards so that deleting a row does not shift the indexes still to
            // be visited.
            for (int j = vwPCMX.RecordCount - 1; j >= 0; j--)
            {
                // A batch row belongs to the deleted document when the DJID of its ZCMX master
                // matches the DJID of the deleted row.
                if (vwPCMX[j].GetMasterRecord("~ZCMXID").GetAsInteger("DJID") == ARecord.GetAsInteger("DJID"))
                {
                    vwPCMX[j].Delete();
                }
            }
            for (int k = vwCLHZ.RecordCount - 1; k >= 0; k--)
            {
                // A summary row is removed once no batch row refers to it any more.
                if (vwCLHZ[k].GetDetailRecords("CL_DBJSD_PCMX", "", false).Count == 0)
                {
                    vwCLHZ[k].Delete();
                }
            }
            for (int l = vwCLMX.RecordCount - 1; l >= 0; l--)
            {
                // A material row left with no batch rows is dropped; the others keep the row and
                // only have their JSSL reduced.
                if (vwCLMX[l].GetDetailRecords("CL_DBJSD_PCMX", "", false).Count == 0)
                {
                    vwCLMX[l].Delete();
                    continue;
                }
                string sExpr = string.Format(sFormat, ARecord.GetAsInteger("DJID"), vwCLMX[l].GetAsInteger("CLID"), vwCLMX[l].GetAsInteger("DWHSID"), vwCLMX[l].GetAsFloat("BZDBDJ"));
                double num = tbl.EvalExpr(sExpr).AsFloat;
                sExpr = string.Format(sFormat1, ARecord.GetAsInteger("DJID"), vwCLMX[l].GetAsInteger("CLID"), vwCLMX[l].GetAsInteger("DWHSID"), vwCLMX[l].GetAsFloat("BZDBDJ"));
                num -= tbl.EvalExpr(sExpr).AsFloat;
                sExpr = string.Format(sFormat2, ARecord.GetAsInteger("DJID"), vwCLMX[l].GetAsInteger("CLID"), vwCLMX[l].GetAsInteger("DWHSID"), vwCLMX[l].GetAsFloat("BZDBDJ"));
                num += tbl.EvalExpr(sExpr).AsFloat;
                // The reduction is num = first sum − second sum + third sum. For example, 10, 3
                // and 2 give 9, so a JSSL of 50 becomes 41.
                vwCLMX[l].SetAsFloat("JSSL", vwCLMX[l].GetAsFloat("JSSL") - num);
            }
        }
        /// <summary>
        /// 删除批次材料
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ACanDelete"></param>
        private void DeletePCCLMX(IGSPRecord ARecord, ref bool ACanDelete)
        {
            // Batch mode removes the batch and summary rows in the same way as summary mode, but
            // it does no quantity arithmetic.
            for (int j = vwPCMX.RecordCount - 1; j >= 0; j--)
            {
                if (vwPCMX[j].GetMasterRecord("~ZCMXID").GetAsInteger("DJID") == ARecord.GetAsInteger("DJID"))
                {
                    vwPCMX[j].Delete();
                }
            }
            for (int k = vwCLHZ.RecordCount - 1; k >= 0; k--)
            {
                if (vwCLHZ[k].GetDetailRecords("CL_DBJSD_PCMX", "", false).Count == 0)
                {
                    vwCLHZ[k].Delete();
                }
            }
            for (int l = vwCLMX.RecordCount - 1; l >= 0; l--)
            {
                // In batch mode every material row carries its own ZCMXID, so it is matched to the
                // deleted document directly and is not removed only because it has no batch rows.
                if (vwCLMX[l].GetMasterRecord("~ZCMXID").GetAsInteger("DJID") == ARecord.GetAsInteger("DJID"))
                {
                    vwCLMX[l].Delete();
                }
            }
        }

        #endregion
        /// <summary>
        /// 记录待删除的时候
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ACanDelete"></param>
        public void OnBeforeDeleteRecord(IGSPRecord ARecord, ref bool ACanDelete)
        {
            {
                // The first GEPSClearDataTrigger found decides the case: while it is clearing
                // data, deletions leave the material tables alone.
                GEPSClearDataTrigger clearDataTrigger = null;
                for (int i = 0; i < BillFrame.ModelTriggers.Count; ++i)
                {
                    if (BillFrame.ModelTriggers[i] is GEPSClearDataTrigger)
                    {
                        clearDataTrigger = BillFrame.ModelTriggers[i] as GEPSClearDataTrigger;
                        break;
                    }
                }
                if (clearDataTrigger != null && clearDataTrigger.InClearState)
                {
                    return;
                }
            }

            // JSFS equal to CL_DBJSD_JSFS_ACLHZJS selects the summary path; any other value
            // selects the batch path.
            if (CurrentBill.DataRecord.GetAsInteger("JSFS") == GEPSModelTypes.CL_DBJSD_JSFS_ACLHZJS)
            {
                DeleteHZCLMX(ARecord, ref ACanDelete);
            }
            else
            {
                DeletePCCLMX(ARecord, ref ACanDelete);
            }
        }
        #region 同步材料
        /// <summary>
        /// 汇总材料
        /// </summary>
        /// <param name="ARecords"></param>
        private void SynHZCLMX(IGSPRecordList ARecords)
        {
            // Parameters restrict the query to this bill, this module and the DJIDs of the newly
            // added detail rows.
            GEPSDBUtils.AddFilterParameter(smHZCLSync, "JSDID", CurrentBill.ID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(smHZCLSync, "ModuleID", Module.ModuleID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(smHZCLSync, "DJIDs", GEPSCLHelper.GetIDs(ARecords, "DJID"), GEPDataType.String, true);
            // The first call activates the sub-model; later calls rebuild it so the query runs
            // again with the new parameters.
            if (!smHZCLSync.Actived)
            {
                smHZCLSync.Active();
            }
            else
            {
                smHZCLSync.Rebuild();
            }
            // "CLHZ" holds the grouped material rows and "QueryResult" holds one row per batch
            // line.
            IGSPTable table = smHZCLSync.TableByName("CLHZ", "");
            IGSPTable resultTable = smHZCLSync.TableByName("QueryResult", "");
            GEPSClientUtils.SyncModuleModel(BizModel, tblPCMX.TableIntf, resultTable.CreateRecordList("", null), "!ZCMXID", false);
            for (int i = 0; i < table.RecordCount; i++)
            {
                object[] parms = new object[] { table.GetRecords(i).GetAsInteger("CLID"),
                                                table.GetRecords(i).GetValue("DWHSID"),
                                                table.GetRecords(i).GetAsFloat("BZDJ")};
                // In summary mode a material row is keyed by CLID, DWHSID and unit price, and an
                // existing row has its quantities added to. For example, an existing BZDBSL of 5
                // and JSSL of 5, plus incoming BZSL 3 and SL 3, become 8 and 8.
                IGSPRecord editRecord = vwCLMX.Locate("CLID;DWHSID;BZDBDJ", parms);
                if (editRecord == null)
                {
                    editRecord = vwCLMX.NewRecord();
                    // The mapping lists target fields, with "target=source" where the names
                    // differ.
                    GEPSClientUtils.UpdateRecord(table.GetRecords(i), editRecord, "CLID;CBKMID;DWHSID;BZDBDJ=BZDJ;BZDBSL=BZSL;JSSL=SL;JSDJ=DJ");
                    vwCLMX.Append(editRecord);
                }
                else
                {
                    editRecord.SetAsFloat("BZDBSL", editRecord.GetAsFloat("BZDBSL") + table.GetRecords(i).GetAsFloat("BZSL"));
                    editRecord.SetAsFloat("JSSL", editRecord.GetAsFloat("JSSL") + table.GetRecords(i).GetAsFloat("SL"));
                }
            }
            for (int j = 0; j < resultTable.RecordCount; j++)
            {
                // There is one summary row per CLID, created on first sight and reused after that.
                IGSPRecord summaryRecord = vwCLHZ.Locate("CLID", resultTable.GetRecords(j).GetAsInteger("CLID"));
                if (summaryRecord == null)
                {
                    summaryRecord = vwCLHZ.NewRecord();
                    GEPSClientUtils.UpdateRecord(resultTable.GetRecords(j), summaryRecord, "CLID;DWHSID=BZDWHSID");
                    vwCLHZ.Append(summaryRecord);
                }
                IGSPRecord batchRecord = vwPCMX.NewRecord();
                // _BZJSSL is set to BZSL minus BZYJSSL; for example, 10 and 4 give 6.
                GEPSClientUtils.UpdateRecord(resultTable.GetRecords(j), batchRecord, "ZCMXID;BZYJSSL;_BZJSSL=BZSL-BZYJSSL");
                object[] parms = new object[] { resultTable.GetRecords(j).GetAsInteger("CLID"),
                                                resultTable.GetRecords(j).GetValue("DWHSID"),
                                                resultTable.GetRecords(j).GetAsFloat("BZDJ")};
                // This lookup relies on the CLHZ loop above having created a row for the same key.
                // If none exists, materialRecord is null and reading its ID throws.
                IGSPRecord materialRecord = vwCLMX.Locate("CLID;DWHSID;BZDBDJ", parms);
                batchRecord.SetAsInteger("DBJSDCLMXID", materialRecord.ID);
                // The new batch row's summary link is the row found or created just above for the
                // same CLID.
                batchRecord.SetAsInteger("DBJSDCLHZID", summaryRecord.ID);
                vwPCMX.Append(batchRecord);
            }
        }
        /// <summary>
        /// 批次材料
        /// </summary>
        /// <param name="aRecords"></param>
        private void SynPCCLMX(IGSPRecordList aRecords)
        {
            GEPSDBUtils.AddFilterParameter(smPCCLSync, "JSDID", CurrentBill.ID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(smPCCLSync, "ModuleID", Module.ModuleID.ToString(), GEPDataType.Int, true);
            GEPSDBUtils.AddFilterParameter(smPCCLSync, "DJIDs", GEPSCLHelper.GetIDs(aRecords, "DJID"), GEPDataType.String, true);
            if (!smPCCLSync.Actived)
            {
                smPCCLSync.Active();
            }
            else
            {
                smPCCLSync.Rebuild();
            }
            IGSPTable table = smPCCLSync.TableByName("QueryResult", "");
            GEPSClientUtils.SyncModuleModel(BizModel, tblPCMX.TableIntf, table.CreateRecordList("", null), "!ZCMXID", false);
            for (int i = 0; i < table.RecordCount; i++)
            {
                // Batch mode keys a material row by ZCMXID, so quantities from different ZCMX rows
                // are never merged.
                IGSPRecord materialRecord = vwCLMX.Locate("ZCMXID", table.GetRecords(i).GetAsInteger("ZCMXID"));
                if (materialRecord == null)
                {
                    materialRecord = vwCLMX.NewRecord();
                    GEPSClientUtils.UpdateRecord(table.GetRecords(i), materialRecord, "ZCMXID;CLID;CBKMID;DWHSID;BZDBDJ=BZDJ;BZDBSL=BZSL;JSSL=SL;JSDJ=DJ");
                    vwCLMX.Append(materialRecord);
                }
                IGSPRecord summaryRecord = vwCLHZ.Locate("CLID", table.GetRecords(i).GetAsInteger("CLID"));
                if (summaryRecord == null)
                {
                    summaryRecord = vwCLHZ.NewRecord();
                    GEPSClientUtils.UpdateRecord(table.GetRecords(i), summaryRecord, "CLID;DWHSID=BZDWHSID");
                    vwCLHZ.Append(summaryRecord);
                }
                IGSPRecord batchRecord = vwPCMX.NewRecord();
                GEPSClientUtils.UpdateRecord(table.GetRecords(i), batchRecord, "ZCMXID;BZYJSSL;_BZJSSL=BZSL-BZYJSSL");
                // Both links take the IDs of the rows found or created in this same pass.
                batchRecord.SetAsInteger("DBJSDCLMXID", materialRecord.ID);
                batchRecord.SetAsInteger("DBJSDCLHZID", summaryRecord.ID);
                vwPCMX.Append(batchRecord);
            }
        }
        /// <summary>
        /// 选单后，添加材料
        /// </summary>
        /// <param name="aRecords"></param>
        private void SynCLMXAfterSelectBills(IGSPRecordList aRecords)
        {
            // The same JSFS switch as in OnBeforeDeleteRecord, so that adding and deleting follow
            // the same layout.
            if (CurrentBill.DataRecord.GetAsInteger("JSFS") == GEPSModelTypes.CL_DBJSD_JSFS_ACLHZJS)
            {
                SynHZCLMX(aRecords);
            }
            else
            {
                SynPCCLMX(aRecords);
            }
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, and always hands on to
            // the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSDBJSD_DJMXFrame));
            this.smPCCLSync = new Braletor.GEPS.Data.GEPSSubModel();
            this.smHZCLSync = new Braletor.GEPS.Data.GEPSSubModel();
            this.vwPCMX = new Braletor.GSP.WinForm.GSPView();
            this.vwCLHZ = new Braletor.GSP.WinForm.GSPView();
            this.tblPCMX = new Braletor.GEPS.Data.GEPSTable();
            this.tblCLHZ = new Braletor.GEPS.Data.GEPSTable();
            this.tblCLMX = new Braletor.GEPS.Data.GEPSTable();
            this.vwCLMX = new Braletor.GSP.WinForm.GSPView();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "DJMX.GSF";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // acExportExcel
            // 
            this.acExportExcel.VisibleExpr = "";
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_DBJSD_DJMX";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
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
            // vwPCMX
            // 
            this.vwPCMX.Filter = "BillID = @dsBillList.ID";
            this.vwPCMX.Name = "vwPCMX";
            this.vwPCMX.Owner = this;
            this.vwPCMX.Table = this.tblPCMX;
            // 
            // vwCLHZ
            // 
            this.vwCLHZ.Filter = "BillID = @dsBillList.ID";
            this.vwCLHZ.Name = "vwCLHZ";
            this.vwCLHZ.Owner = this;
            this.vwCLHZ.Table = this.tblCLHZ;
            // 
            // tblPCMX
            // 
            this.tblPCMX.Database = null;
            this.tblPCMX.Name = "tblPCMX";
            this.tblPCMX.Owner = this;
            this.tblPCMX.TableName = "CL_DBJSD_PCMX";
            // 
            // tblCLHZ
            // 
            this.tblCLHZ.Database = null;
            this.tblCLHZ.Name = "tblCLHZ";
            this.tblCLHZ.Owner = this;
            this.tblCLHZ.TableName = "CL_DBJSD_CLHZ";
            // 
            // tblCLMX
            // 
            this.tblCLMX.Database = null;
            this.tblCLMX.Name = "tblCLMX";
            this.tblCLMX.Owner = this;
            this.tblCLMX.TableName = "CL_DBJSD_CLMX";
            // 
            // vwCLMX
            // 
            this.vwCLMX.Filter = "BillID = @dsBillList.ID";
            this.vwCLMX.Name = "vwCLMX";
            this.vwCLMX.Owner = this;
            this.vwCLMX.Table = this.tblCLMX;
            // 
            // GEPSDBJSD_DJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSDBJSD_DJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
