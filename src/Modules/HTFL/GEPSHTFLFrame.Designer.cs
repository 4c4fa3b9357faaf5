using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;




namespace Braletor.GEPS.Business.Modules.HTFL
{
    [GEPSTypeRegister("TGEPSHTFLFrame", "合同分类", GEPSType.MDF_TREEFRAME)]
    public class GEPSHTFLFrame : GEPSModuleTreeGridFrame 
    {
        private TGSPAfterInsertRecordHandler _AfterInsertHTFLHandler;
        private TGSPAfterUpdateFieldHandler _AfterUpdateHTFLPIDHandler;
        private System.ComponentModel.IContainer components;

        public GEPSHTFLFrame() : base()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            _AfterInsertHTFLHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertHTFL);
            _AfterUpdateHTFLPIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateHTFLPIDField);
        }

        private int GetLevel()
        {
            return dsData.CurrentRecord.Level("HTFLPID");
        }

        protected override void acInsert_Updating(Object sender, EventArgs e)
        {
            base.acInsert_Updating(sender, e);
            acInsert.Enabled = HasAddRight() && acInsert.EnableState && GetLevel() > 1;
        }

        protected override bool CanAddChild()
        {
            return base.CanAddChild() && GetLevel() > 0;
        }

        
        protected override void acDelete_Updating(Object sender, EventArgs e)
        {
            base.acDelete_Updating(sender, e);
            acDelete.Enabled = HasDeleteRight() && acDelete.EnableState && GetLevel() > 1;
        }

        protected override bool CanLevelUp()
        {
            return base.CanLevelUp() && GetLevel() > 2;
        }

        protected override bool CanLevelDown()
        {
            return base.CanLevelDown() && GetLevel() > 1;
        }

        private void acMoveUp_Updating(Object sender, EventArgs e)
        {
            acMoveUp.Enabled = acMoveUp.EnableState && GetLevel() > 1;
        }

        private void acMoveDown_Updating(Object sender, EventArgs e)
        {
            acMoveDown.Enabled = acMoveDown.EnableState && GetLevel() > 1;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, _AfterInsertHTFLHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "HTFLPID", _AfterUpdateHTFLPIDHandler, true, true);
            ggData.CollapseAll(1);
            
        }

        private void DoAfterInsertHTFL(IGSPRecord ARecord)
        {
            if (ARecord == null)
                return;
            IGSPRecord AParentRecord = ARecord.GetMasterRecord("~PID");
            if (AParentRecord != null)
            {
                ARecord.SetAsInteger("LX", AParentRecord.GetAsInteger("LX"));
                if (AParentRecord.GetIsNull("HTFLSXID") == false)
                    AParentRecord.SetIsNull("HTFLSXID", true);
            }
        }

        private void DoAfterUpdateHTFLPIDField(IGSPField AField, bool AIsExprUpdate)
        {
            if (AField == null || AField.Record == null)
                return;
            IGSPRecord AParentRecord = AField.Record.GetMasterRecord("~PID");
            if (AParentRecord != null && AParentRecord.GetIsNull("HTFLSXID") == false)
            {
                AField.Record.SetAsInteger("HTFLSXID", AParentRecord.GetAsInteger("HTFLSXID"));
                AParentRecord.SetIsNull("HTFLSXID", true);
            } 
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblData, _AfterInsertHTFLHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "HTFLPID", _AfterUpdateHTFLPIDHandler, true);
            base.OnDetachTriggers();
        }

        #region Windows Forms Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandGridInsertChild, this.acInsertChild);
            this.acMoveDown.Updating += new System.EventHandler(this.acMoveDown_Updating);
            this.acMoveUp.Updating += new System.EventHandler(this.acMoveUp_Updating);
            this.acLevelDown.OrderFieldName = "_SeqNo";
            this.acLevelUp.OrderFieldName = "_SeqNo";
            this.alModule.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.alModule.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.alModule.SetAction(this.c1CommandLevelUp, this.acLevelUp);
            this.alModule.SetAction(this.c1CommandLevelDown, this.acLevelDown);
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            this.tblData.TableName = "ZY_HTFL";
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Visible = false;
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Visible = false;
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1pmGrid.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkGridInsert,
            this.c1CommandLinkGridInsertChild,
            this.c1CommandLinkGridMoveUp,
            this.c1CommandLinkGridMoveDown,
            this.c1CommandLinkGridLevelUp,
            this.c1CommandLinkGridLevelDown,
            this.c1CommandLinkGridDelete,
            this.c1CommandLinkSave,
            this.c1CommandLinkCancel,
            this.c1CommandLinkGridImport,
            this.c1CommandLinkGridExport});
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert,
            this.c1CommandLinkInsertChild,
            this.c1CommandLinkDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1btnExpandAll,
            this.c1btnCollapseAll,
            this.c1CommandLinkMoveUp,
            this.c1CommandLinkMoveDown,
            this.c1CommandLinkLevelUp,
            this.c1CommandLinkLevelDown,
            this.c1CommandLinkImportExcel,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1133, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandGridInsertChild);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(920, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandReport
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // GEPSHTFLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHTFLFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
