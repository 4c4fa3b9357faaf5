/*
 * Provides the bill frame shared by the output-value plan and statistics modules. It is driven by
 * a GEPSSCTJZQStrategy and a GEPSSCJHTJDetailFrames set, both made by virtual factories that
 * subclasses must override. OnInitialize creates both and takes the grid config path and master
 * table name from the strategy; OnInit then gives the strategy the module context and adds OrgID,
 * TJFS, TJNF and TJZQ filters to smModule. During a load the strategy is cut off from the model
 * and bill-change handling is held off by a flag. New bills get a year and cycle from SelectCycle,
 * then default detail rows inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSSCJHTJFrame : GEPSBillFrame
    {
        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tab page that hosts the detail frames; it is the only page of pcBillDetail.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tsResult;
        private GEPSSCJHTJDetailFrames FDetailFrames;
        private GEPSSCTJZQStrategy FTJZQStrategy;
        /// <summary>
        /// False from the start of a load until OnAfterLoadData has run DoBillChange once. While
        /// false, OnBillChanged skips the strategy's bill-change handling.
        /// </summary>
        private Boolean FNeedDoSCBillChange;

        protected GEPSSCJHTJDetailFrames DetailFrame
        {
            get { return FDetailFrames; }
            set { FDetailFrames = value; }
        }

        protected GEPSSCTJZQStrategy TJZQStrategy
        {
            get { return FTJZQStrategy; }
            set { FTJZQStrategy = value; }
        }

        public GEPSSCJHTJFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps DetailFrame.AddDefaultDetail in a model transaction with observers locked.
        /// Triggers are reattached in the finally block whether or not the insert succeeds. On
        /// failure the transaction is rolled back, the command discarded and the exception
        /// rethrown.
        /// </summary>
        protected virtual void AddDefaultDetail(IGSPRecord AMasterRecord, int ANF, int AYF) 
        {
            BizModel.BeginLockObservers();
            try{
                BizModel.BeginTransaction();
                try{
                    //删除trigger再插入
                    TJZQStrategy.DetachTriggers();
                    try
                    {
                        DetailFrame.AddDefaultDetail(AMasterRecord);
                        // The transaction ends before LogCommand, so the command is logged only
                        // after the inserts have been committed to the model.
                        BizModel.EndTransaction();
                        LogCommand();
                    }
                    finally {
                        TJZQStrategy.AttachTriggers();
                    }
                }
                catch {
                    BizModel.Rollback();
                    DiscardCommand();
                    throw;
                }
            }
            finally {
                BizModel.EndLockObservers();
            }
        }

        /// <summary>
        /// Returns null by default. OnInitialize uses the result immediately, so subclasses must
        /// override.
        /// </summary>
        protected virtual GEPSSCTJZQStrategy CreateTJZQStrategy()
        {
            return null;
        }

        /// <summary>
        /// 创建从表详细信息
        /// </summary>
        /// <returns></returns>
        protected virtual GEPSSCJHTJDetailFrames CreateDetailFrames() {
            return null;
        }

        /// <summary>
        /// Runs only in synchronous command mode; otherwise it returns and leaves canInsert as it
        /// was. When SelectCycle returns true, the chosen year goes into the record's NF and the
        /// cycle goes to the strategy before the base check. When it returns false, the insert is
        /// refused and base is not called.
        /// </summary>
        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            int nf = -1;
            int zq = -1;
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.gdcmSync) {
                return;
            }
            if (TJZQStrategy.SelectCycle(ref nf, ref zq, this))
            {
                canInsert = true;
                record.SetAsInteger("NF", nf);
                TJZQStrategy.DoBeforeInsertBill(index, record, ref canInsert,zq);
                base.OnBeforeInsertBill(index, record, ref canInsert);
            }
            else {
                canInsert = false;
            }
        }
        
        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            // CurrentBill must reach the strategy before the default details are added. The
            // details use the NF read back from the new record and the strategy's year.
            TJZQStrategy.CurrentBill = CurrentBill;
            AddDefaultDetail(record, record.GetAsInteger("NF"), TJZQStrategy.GetNF());

        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // Cuts the strategy off from the model and bill for the whole load; OnAfterLoadData
            // connects it again.
            FNeedDoSCBillChange = false;
            FTJZQStrategy.ModelProvider = null;
            FTJZQStrategy.CurrentBill = null;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Reconnects the strategy to BizModel and applies the current list record once. It
            // then turns OnBillChanged handling back on and attaches both trigger sets.
            FTJZQStrategy.ModelProvider = BizModel;
            FTJZQStrategy.DoBillChange(dsBillList.CurrentRecord, DataStateModulePream);
            FNeedDoSCBillChange = true;
            FTJZQStrategy.AttachTriggers();
            FTJZQStrategy.AttachInTransTriggers();
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave) {
            base.OnBeforeSave(arguments, ref canSave);
            // The strategy is consulted only when the base still allows saving and the module's
            // data state is not None.
            if (canSave && dataStateModule != DataState.None)
            {
                canSave = TJZQStrategy.CanSave();
            } 
        }

        protected override void DoBeforeSyncModuleModel(IGSPModel syncModel)
        {
            base.DoBeforeSyncModuleModel(syncModel);
            // Strategy sync hooks run only while a bill record is current.
            if (CurrentBill.DataRecord != null)
            {
                TJZQStrategy.DoBeforeSyncModuleModel(syncModel);
            }
        }

        protected override void DoAfterSyncModuleModel()
        {
            base.DoAfterSyncModuleModel();
            if (CurrentBill.DataRecord != null) {
                TJZQStrategy.DoAfterSyncModuleModel();
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Relies on OnInitialize having created the strategy. Each filter value is an integer
            // sent as text, and TJFS is the strategy's enum cast to int.
            TJZQStrategy.ModuleContext = ModuleContext;
            GEPSDBUtils.AddFilterParameter(smModule, "OrgID", ModuleContext.OrgID.ToString(), GEPDataType.dtInteger,true);
            GEPSDBUtils.AddFilterParameter(smModule, "TJFS", ((int)TJZQStrategy.GetTJFS()).ToString(), GEPDataType.dtInteger,true);
            GEPSDBUtils.AddFilterParameter(smModule, "TJNF", TJZQStrategy.GetNF().ToString(), GEPDataType.dtInteger,true);
            GEPSDBUtils.AddFilterParameter(smModule, "TJZQ", TJZQStrategy.GetZQ().ToString(), GEPDataType.dtInteger,true);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The strategy is handed to DetailFrame right after creation. Its config path is
            // shared by the bill list grid and the bill info grid.
            DetailFrame = CreateDetailFrames();
            DetailFrame.Parent = tsResult;
            DetailFrame.Dock = DockStyle.Fill;

            FTJZQStrategy = CreateTJZQStrategy();
            DetailFrame.TJZQStrategy = FTJZQStrategy;

            string configPath = FTJZQStrategy.GetConfigPath();
            ggBillList.ConfigPath = configPath;
            grgBillInfo.ConfigPath = configPath;

            tblBillList.TableName = TJZQStrategy.GetMasterTableName();
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            // CurrentBill is always passed on, but DoBillChange waits for FNeedDoSCBillChange, so
            // bill changes raised during a load are skipped.
            TJZQStrategy.CurrentBill = CurrentBill;
            if (FNeedDoSCBillChange) {
                TJZQStrategy.DoBillChange(record, DataStateModulePream);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tsResult = new DevExpress.XtraTab.XtraTabPage();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.spStrech).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pcBillDetail).BeginInit();
            this.pcBillDetail.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(758, 173);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 138);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.SelectedTabPage = this.tsResult;
            this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsResult});
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 21);
            this.tsBillList.Size = new System.Drawing.Size(758, 173);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 21);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 173);
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            // 
            // smReportData
            // 
            GSPDBParam gspdbParam1 = new GSPDBParam();
            gspdbParam1.Code = "NF";
            gspdbParam1.GEPDataType = Braletor.GSP.Core.GEPDataType.dtInteger;
            gspdbParam1.Value = "@dsBillList.NF";
            this.smReportData.Parameters.Add(gspdbParam1);
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // tsResult
            // 
            this.tsResult.Name = "tsResult";
            this.tsResult.Size = new System.Drawing.Size(766, 176);
            this.tsResult.Text = "产值规模明细";
            // 
            // GEPSSCJHTJFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "UserControl1";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.pcBillDetail.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
