/*
 * Process safety check bill frame that adds one toolbar action to the base bill frame.
 * InitializeComponent adds a command, a toolbar link and a GSPAction, and binds them to each other
 * and to the inherited toolbar and action list. Running the action sets the DCBZ flag on the
 * selected bill-list records.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>
    /// 过程安全检查单据界面
    /// </summary>
    [GEPSTypeRegister(GEPSType.TGEPSGCAQJCFrame, Key = "TGEPSGCAQJCFrame", DisplayName = "过程安全检查")]
    public class GEPSGCAQJCFrame : GEPSBillFrame
    {
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandLink tbnDCZGX;
        /// <summary>
        /// Bound to c1CommandDCZGX through alModule.SetAction, so clicking tbnDCZGX raises
        /// Executing.
        /// </summary>
        private Braletor.GSP.WinForm.Actions.GSPAction acDCZGX;
        private C1.Win.C1Command.C1Command c1CommandDCZGX;

        public GEPSGCAQJCFrame()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 导出整改项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acDCZGX_Executing(object sender, EventArgs e)
        {
            int i = 0;
            IGSPRecordList rl = ((GSPDBGrid)ggBillList).GetSelectedRecords();
            if (rl.Count > 0)
            {
                i = 0;
                for (; i <= rl.Count - 1; i++)
                {
                    // Only unflagged records are written; records already flagged are left
                    // unchanged.
                    if (!rl[i].GetAsBoolean("DCBZ"))
                    {
                        rl[i].SetAsBoolean("DCBZ", true);
                    }
                }
                // Runs only when at least one record is selected, so an empty selection does
                // nothing.
                LogCommand();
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
       
        /// <summary>
        /// tbnDCZGX takes SortOrder 11, between the Last link and Refresh, and the links after it
        /// are numbered 12 to 18 so their order stays the same.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGCAQJCFrame));
            this.tbnDCZGX = new C1.Win.C1Command.C1CommandLink();
            this.acDCZGX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandDCZGX = new C1.Win.C1Command.C1Command();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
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
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 13;
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.SelectedTab = this.tsBillList;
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
            this.tbnDCZGX,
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDCZGX);
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 12;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 14;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 15;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 16;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 17;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 18;
            this.alModule.Actions.Add(this.acDCZGX);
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
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // tbnDCZGX
            // 
            this.tbnDCZGX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.tbnDCZGX.Command = this.c1CommandDCZGX;
            this.tbnDCZGX.Delimiter = true; 
            this.tbnDCZGX.SortOrder = 11;
            // 
            // acDCZGX
            // 
            this.acDCZGX.EnableExpr = "@dsModule.CanModify and (not isnull(@dsBillList))";
            this.acDCZGX.Image = ((System.Drawing.Image)(resources.GetObject("acDCZGX.Image")));
            this.acDCZGX.ImageIndex = 112;
            this.acDCZGX.Name = "acDCZGX";
            this.acDCZGX.Owner = this;
            this.acDCZGX.Text = "导出整改项";
            this.acDCZGX.ToolTipText = "导出整改项";
            this.acDCZGX.VisibleExpr = null;
            this.acDCZGX.Executing += new EventHandler(acDCZGX_Executing);
            this.alModule.SetAction(this.c1CommandDCZGX, this.acDCZGX);
            // 
            // c1CommandDCZGX
            // 
            this.c1CommandDCZGX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDCZGX.Image")));
            this.c1CommandDCZGX.Name = "c1CommandDCZGX";
            this.c1CommandDCZGX.Text = "导出整改项";
            // 
            // GEPSGCAQJCFrame
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGCAQJCFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
