/*
 * Keeps the material summary (tblCLMX) and surcharge summary (tblFJFMX) of an audited settlement
 * bill in step with its detail rows. When bills are picked, DoHandleSelectBills appends only rows
 * whose SHXPID is not already listed and passes them to SyncCLMXOnSelectBills. Inside a BizModel
 * batch update, that method loads totals through smSyncCLHZ and adds their quantities into the
 * summaries, creating rows where none match. In the other direction, OnAfterLoadData attaches a
 * before-delete trigger that runs SyncCLMXBeforeDeleteBill, which subtracts the deleted row's
 * quantities and removes summary rows whose TJSL reaches zero. OnDetachTriggers removes that
 * trigger with the same delegate.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Controls;
using System.Resources;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.JSD.SHDB
{
    /// <summary>
    /// 审核定标结算单单据明细界面类
    /// </summary>
    [GEPSTypeRegister(GEPSType.gtFrame,
         Key = "TGEPSSHDBJSD_DJMXFrame", DisplayName = "审核定标结算单明细")]
    public class GEPSSHDBJSD_DJMXFrame : GEPSBillDJDetailFrame
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Queried once per deleted detail row to fetch that row's surcharge lines; its SHXPDJID
        /// filter parameter is replaced on each call.
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSSubModel smDeleteFJF;
        /// <summary>
        /// Returns the CLHZ, FJFHZ, CB_CBKMZD and SHFJF tables for the selected pricing records,
        /// keyed by the DJIDs parameter.
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSSubModel smSyncCLHZ;
        protected internal Braletor.GSP.WinForm.GSPTable tblXTDJ;
        protected internal Braletor.GSP.WinForm.GSPTable tblCLMX;
        protected internal Braletor.GSP.WinForm.GSPTable tblFJFMX;
        private Braletor.GSP.WinForm.GSPView vwCLMX;
        private Braletor.GSP.WinForm.GSPView vwFJF;

        #region 私有方法
        /// <summary>
        /// 删除审核定标结算单材料明细前，根据删除单据中存在的数据，处理汇总表和附加费信息
        /// </summary>
        /// <param name="ARecord">删除单据的数据</param>
        /// <param name="ACanDelete">是否可以删除</param>
        private void SyncCLMXBeforeDeleteBill(IGSPRecord ARecord, ref bool ACanDelete)
        {
            // Only the first clear-data trigger found among the bill frame's model triggers is
            // consulted.
            GEPSClearDataTrigger lsdClearDataTrigger = null;

            for (int lsd1 = 0; lsd1 < BillFrame.ModelTriggers.Count; lsd1++)
            {
                if (BillFrame.ModelTriggers[lsd1] is GEPSClearDataTrigger)
                {
                    lsdClearDataTrigger = (GEPSClearDataTrigger)BillFrame.ModelTriggers[lsd1];
                    break;
                }
            }

            if (lsdClearDataTrigger != null && lsdClearDataTrigger.InClearState)
            {
                //如果处于清除状态。则不需要更新当前界面到后台数据，默认是否可以删除
                return;
            }

            // Material, quantity and unit price are read through the detail row's SHXPID
            // reference, because the summary is keyed by bill, material and contract price; one
            // material at two prices gives two summary rows.
            int lsdMatID = ARecord.EvalExpr("~SHXPID.~SHHTMXID.CLID").AsInteger;
            double lsdTJSL = ARecord.EvalExpr("~SHXPID.SL").AsFloat;
            double lsdTJDJ = ARecord.EvalExpr("~SHXPID.DJ").AsFloat;

            IGSPRecord lsdClMXRecord = tblCLMX.Locate("SHDBJSDID; CLID; HTDJ",
                    new double[] { ARecord.GetAsInteger("SHDBJSDID"), lsdMatID, lsdTJDJ });

            if (lsdClMXRecord == null)
            {
                GEPSException.GEPSError("数据已过期，请重新打开模块或执行刷新");
            }

            // Both quantities drop by the deleted quantity. For example, TJSL 10 and JSSL 10 with
            // a deleted SL of 4 leave 6 and 6; an SL of 10 brings TJSL to 0, and the row is then
            // deleted.
            lsdClMXRecord.SetAsFloat("TJSL", lsdClMXRecord.GetAsFloat("TJSL") - lsdTJSL);
            lsdClMXRecord.SetAsFloat("JSSL", lsdClMXRecord.GetAsFloat("JSSL") - lsdTJSL);

            // Only TJSL decides removal; JSSL is not checked.
            if (lsdClMXRecord.GetAsFloat("TJSL") == 0)
            {
                lsdClMXRecord.Delete();
            }

            // The sub-model is reused across deletions: it is rebuilt when already active and
            // activated on first use, so each run reflects the new SHXPID.
            GEPSDBUtils.AddFilterParameter(smDeleteFJF, "SHXPDJID", ARecord.GetAsString("SHXPID")
                    , GEPDataType.dtString, true);

            if (smDeleteFJF.Actived)
            {
                smDeleteFJF.Rebuild();
            }
            else
            {
                smDeleteFJF.Active();
            }

            IGSPTable lsdSHfjfTable = smDeleteFJF.TableByName("SHFJFMX", "");

            // With no surcharge lines, the material summary has already been adjusted and nothing
            // remains to do.
            if (lsdSHfjfTable.RecordCount == 0)
            {
                return;
            }

            for (int lsdCount = 0; lsdCount < lsdSHfjfTable.RecordCount; lsdCount++)
            {
                // Surcharge summary rows are found by settlement bill, surcharge and contract price,
                // the keys rows added on select have.
                IGSPRecord lsdRecord = tblFJFMX.Locate("SHDBJSDID; SHFJFID; HTDJ",
                    new Object[] { ARecord.GetAsInteger("SHDBJSDID"), lsdSHfjfTable.GetRecords(lsdCount).GetAsInteger("SHFJFID")
                            , lsdSHfjfTable.GetRecords(lsdCount).GetAsFloat("HTDJ") });

                if (lsdRecord != null)//汇总表没有需要处理更新到该结算项目下的附加费内码，则不对其进行处理。排除存在汇总出现两个附加费
                {
                    // Surcharge quantities are subtracted the same way as material quantities, and
                    // the row is removed when TJSL reaches zero.
                    lsdRecord.SetAsFloat("TJSL", lsdRecord.GetAsFloat("TJSL") - lsdSHfjfTable.GetRecords(lsdCount).GetAsFloat("SL"));
                    lsdRecord.SetAsFloat("JSSL", lsdRecord.GetAsFloat("JSSL") - lsdSHfjfTable.GetRecords(lsdCount).GetAsFloat("SL"));

                    if (lsdRecord.GetAsFloat("TJSL") == 0)
                    {
                        lsdRecord.Delete();
                    }
                }
            }

        }

        /// <summary>
        /// 更新审核定标结算单材料汇总表
        /// </summary>
        /// <param name="ADJRecords">选择的定价记录集</param>
        public void SyncCLMXOnSelectBills_SynHZCLMX(IGSPRecordList ADJRecords)
        {
            // The DJID of every selected record goes into one union-code string parameter, so a
            // single query covers the whole selection.
            GEPSDBUtils.AddFilterParameter(smSyncCLHZ, "DJIDs", GEPSCLHelper.GetIDs(ADJRecords, "DJID")
                , GEPDataType.dtUnionCodeStr, true);

            if (!smSyncCLHZ.Actived)
            {
                smSyncCLHZ.Active();
            }
            else
            {
                smSyncCLHZ.Rebuild();
            }

            //处理材料明细
            IGSPRecord lvRecord;
            IGSPTable lvTable = smSyncCLHZ.TableByName("CLHZ", "");

            for (int lvCount = 0; lvCount < lvTable.RecordCount; lvCount++)
            {
                // Summary rows are matched on the current bill's ID, CLID and HTDJ. A new row
                // copies CLID and HTDJ, starts JSDJ at HTDJ, and starts TJSL and JSSL at SL.
                lvRecord = tblCLMX.Locate("BillID; CLID; HTDJ",
                    new Object[] { CurrentBill.ID, lvTable.GetRecords(lvCount).GetAsInteger("CLID")
                            , lvTable.GetRecords(lvCount).GetAsFloat("HTDJ") });

                if (lvRecord == null)
                {
                    lvRecord = tblCLMX.NewRecord();

                    GEPSClientUtils.UpdateRecord(lvTable.GetRecords(lvCount), lvRecord, "CLID; HTDJ; JSDJ=HTDJ; TJSL=SL; JSSL=SL");

                    tblCLMX.Append(lvRecord);
                }
                else
                {
                    // An existing row accumulates instead. TJSL 6 plus an incoming SL of 4 gives
                    // 10, so one material at one price stays a single row across several selected
                    // bills.
                    lvRecord.SetAsFloat("TJSL", lvRecord.GetAsFloat("TJSL") + lvTable.GetRecords(lvCount).GetAsFloat("SL"));
                    lvRecord.SetAsFloat("JSSL", lvRecord.GetAsFloat("JSSL") + lvTable.GetRecords(lvCount).GetAsFloat("SL"));
                }
            }

            //处理附加费
            IGSPTable lvSHfjfTable = smSyncCLHZ.TableByName("FJFHZ", "");

            // Cost-item dictionary rows are copied into BizModel between pause calls, before the
            // surcharge loop, so CBKMID values written into new surcharge rows have dictionary
            // rows in the model.
            BizModel.ModelIntf.BeginPauseCommand();
            GEPSClientUtils.CopyRecords(smSyncCLHZ.TableByName("CB_CBKMZD", "").CreateRecordList("", null), BizModel.TableByName("CB_CBKMZD", ""), "!CBKMID;*", null);
            BizModel.ModelIntf.EndPauseCommand();

            // Surcharge dictionary rows are copied into CL_SHFJFZD for the same reason, since new
            // rows carry SHFJFID.
            GEPSClientUtils.CopyRecords(smSyncCLHZ.TableByName("SHFJF", "").CreateRecordList("", null)
                                            , BizModel.TableByName("CL_SHFJFZD", "")
                                            , "!SHFJFID;*", null);

            //更新附加费表
            for (int lvCount = 0; lvCount < lvSHfjfTable.RecordCount; lvCount++)
            {
                // This follows the material logic, matching on SHFJFID instead of CLID and also
                // copying CBKMID into new rows.
                lvRecord = tblFJFMX.Locate("BillID; SHFJFID; HTDJ",
                    new Object[] { CurrentBill.ID, lvSHfjfTable.GetRecords(lvCount).GetAsInteger("SHFJFID")
                            , lvSHfjfTable.GetRecords(lvCount).GetAsFloat("HTDJ") });

                if (lvRecord == null)
                {
                    lvRecord = tblFJFMX.NewRecord();

                    GEPSClientUtils.UpdateRecord(lvSHfjfTable.GetRecords(lvCount), lvRecord, "CBKMID; SHFJFID; HTDJ; JSDJ=HTDJ; TJSL=SL; JSSL=SL");

                    tblFJFMX.Append(lvRecord);
                }
                else
                {
                    lvRecord.SetAsFloat("TJSL", lvRecord.GetAsFloat("TJSL") + lvSHfjfTable.GetRecords(lvCount).GetAsFloat("SL"));
                    lvRecord.SetAsFloat("JSSL", lvRecord.GetAsFloat("JSSL") + lvSHfjfTable.GetRecords(lvCount).GetAsFloat("SL"));
                }
            }
        }

        /// <summary>
        /// 选择单据后，在批量更新中同步材料汇总表和附加费
        /// </summary>
        /// <param name="ADJRecords">选择的定价记录集</param>
        private void SyncCLMXOnSelectBills(IGSPRecordList ADJRecords)
        {
            // EndUpdate sits in finally so the batch update closes even when the sync throws
            // partway through.
            BizModel.BeginUpdate();
            try
            {
                SyncCLMXOnSelectBills_SynHZCLMX(ADJRecords);
            }
            finally
            {
                BizModel.EndUpdate();
            }
        }
        #endregion

        public GEPSSHDBJSD_DJMXFrame()
        {
            InitializeComponent();
        }

        #region 重载父类方法
        /// <summary>
        /// 加载数据后激活材料、附加费视图，并注册明细删除前的触发器
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // The summary views and the pricing table are activated only after the base load, when
            // the bill list they filter on is available.
            vwCLMX.Active();
            vwFJF.Active();
            tblXTDJ.Active();

            ggBillDetail.Active = true;

            // The delegate is created once and kept, so the detach call later receives the same
            // instance that was attached.
            if (_handler == null)
            {
                _handler = new TGSPBeforeDeleteRecordHandler(SyncCLMXBeforeDeleteBill);
            }

            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail, _handler, true, true);
        }
        //关闭主窗体时，反注册触发器
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail, _handler, true);

            base.OnDetachTriggers();
        }
        /// <summary>
        /// This stays null until the first OnAfterLoadData and is shared by the attach and detach
        /// calls.
        /// </summary>
        TGSPBeforeDeleteRecordHandler _handler;

        /// <summary>
        /// 查看当前明细对应的单据
        /// </summary>
        protected override void OnBrowseBill()
        {
            // This opens the pricing bill (DJID) that the current grid row's SHXPID refers to.
            GEPSModuleUtils.BrowseBill(GEPSModelTypes.DJ_SHXP, new int[] { ggBillDetail.GetCurRecord().EvalExpr("~SHXPID.DJID").AsInteger }, Module.ModuleContext);
        }

        /// <summary>
        /// Records whose SHXPID is already in the detail are skipped, so picking a bill again does
        /// not add its quantities twice. For example, with three picked and one present, two are
        /// appended and summed; with all present, no sync runs.
        /// </summary>
        public virtual void DoHandleSelectBills(IGSPRecordList ARecords, object AParam)
        {

            IGSPRecord lvRecord;
            IGSPRecordList lvTmpRecords = GSPEngine.Instance().CreateRecordList();
            for (int lvCount = 0; lvCount < ARecords.Count; lvCount++)
            {
                //跳过明细中已存在的单据
                if (vwBillDetail.Locate("SHXPID", new Object[] { ARecords[lvCount].GetValue("SHXPID") }) == null)
                {
                    lvRecord = vwBillDetail.NewRecord();
                    GEPSClientUtils.UpdateRecord(ARecords[lvCount], lvRecord);
                    vwBillDetail.Append(lvRecord);
                    lvTmpRecords.Add(ARecords[lvCount]);
                }
            }

            if (lvTmpRecords.Count > 0)
            {
                SyncCLMXOnSelectBills(lvTmpRecords);
            }
        }

        protected override void OnSelectBill()
        {
            // The editor runs against the detail view and is cleared in finally, whether or not
            // activation throws.
            using (GEPSEditor lvEditor = CreateEditor("edtrSelectDBDJ", vwBillDetail.ViewIntf))
            {
                //执行并批量处理后续操作
                try
                {
                    lvEditor.Activate();
                }
                finally
                {
                    lvEditor.Clear();
                }
            }
        }

        protected internal override string GetDJMXModuleCode()
        {
            string lvResult = "MODULE.SHXP";
            return lvResult;
        }

        protected override void OnInit()
        {
            base.OnInit();

            // The designer leaves Database null, so the three tables are bound to the bill frame's
            // database here, after base initialisation.
            tblCLMX.Database = BillFrame.DBModule;
            tblFJFMX.Database = BillFrame.DBModule;
            tblXTDJ.Database = BillFrame.DBModule;
        }
        #endregion

        #region 重载组件方法

        /// <summary>
        /// 销毁方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 加载窗体布局信息
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSHDBJSD_DJMXFrame));
            this.smDeleteFJF = new Braletor.GEPS.Data.GEPSSubModel();
            this.smSyncCLHZ = new Braletor.GEPS.Data.GEPSSubModel();
            this.tblXTDJ = new Braletor.GSP.WinForm.GSPTable();
            this.tblCLMX = new Braletor.GSP.WinForm.GSPTable();
            this.tblFJFMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwCLMX = new Braletor.GSP.WinForm.GSPView();
            this.vwFJF = new Braletor.GSP.WinForm.GSPView();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelectBill
            // 
            this.acSelectBill.AutoExecuteTarget = false;
            this.acSelectBill.EnableExpr = "@dsModule.CanModify";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acBrowseBill);
            // 
            // C1SelectBill
            // 
            this.C1SelectBill.Image = ((System.Drawing.Image)(resources.GetObject("C1SelectBill1.Image")));
            this.C1SelectBill.Text = "查看单据";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acSelectBill);
            // 
            // c1acBrowseBill
            // 
            this.c1acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("c1acBrowseBill1.Image")));
            this.c1acBrowseBill.Text = "选择单据";
            // 
            // c1btnSelectBill
            // 
            this.c1btnSelectBill.Delimiter = true;
            this.c1btnSelectBill.SortOrder = 2;
            // 
            // c1btnBrowseBill
            // 
            this.c1btnBrowseBill.SortOrder = 0;
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.PersistentValue = "DJMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnBrowseBill,
            this.c1btnDelete,
            this.c1btnSelectBill});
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
            this.tblBillDetail.TableName = "CL_SHDBJSD_DJMX";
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
            // smDeleteFJF
            // 
            this.smDeleteFJF.ModuleCode = null;
            this.smDeleteFJF.Name = "smDeleteFJF";
            this.smDeleteFJF.Owner = this;
            this.smDeleteFJF.PersistentValue = "MODULE.SHDBJSD.DeleteFJF";
            // 
            // smSyncCLHZ
            // 
            this.smSyncCLHZ.ModuleCode = null;
            this.smSyncCLHZ.Name = "smSyncCLHZ";
            this.smSyncCLHZ.Owner = this;
            this.smSyncCLHZ.PersistentValue = "MODULE.SHDBJSD.Sum";
            // 
            // tblXTDJ
            // 
            this.tblXTDJ.Database = null;
            this.tblXTDJ.Name = "tblXTDJ";
            this.tblXTDJ.Owner = this;
            this.tblXTDJ.TableName = "DJ";
            // 
            // tblCLMX
            // 
            this.tblCLMX.Database = null;
            this.tblCLMX.Name = "tblCLMX";
            this.tblCLMX.Owner = this;
            this.tblCLMX.TableName = "CL_SHDBJSD_CLMX";
            // 
            // tblFJFMX
            // 
            this.tblFJFMX.Database = null;
            this.tblFJFMX.Name = "tblFJFMX";
            this.tblFJFMX.Owner = this;
            this.tblFJFMX.TableName = "CL_SHDBJSD_SHFJF";
            // 
            // vwCLMX
            // 
            this.vwCLMX.Filter = "BillID = @dsBillList.ID";
            this.vwCLMX.Name = "vwCLMX";
            this.vwCLMX.Owner = this;
            this.vwCLMX.Table = this.tblCLMX;
            // 
            // vwFJF
            // 
            this.vwFJF.Filter = "BillID = @dsBillList.ID";
            this.vwFJF.Name = "vwFJF";
            this.vwFJF.Owner = this;
            this.vwFJF.Table = this.tblFJFMX;
            // 
            // GEPSSHDBJSD_DJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSSHDBJSD_DJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
