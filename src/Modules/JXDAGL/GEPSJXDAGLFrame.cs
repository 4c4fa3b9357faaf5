/*
 * Builds a bill frame over the ZDYDJ table whose toolbar "新增" drop-down replaces the inherited New
 * button. acAddFromZYJX runs the base New action, then opens the edtrRefZYJX field editor on the
 * TZID field of the current list record. acRefZYJX performs that editor step on its own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.JXDAGL
{

    [GEPSTypeRegister("TGEPSJXDAGLFrame", "自有机械设备档案管理", GEPSType.Frame)]    
    public class GEPSJXDAGLFrame : GEPSBillFrame
    {
        private IContainer components;
        private GSPAction acAddFromZYJX;
        private GSPAction acRefZYJX;
        private C1.Win.C1Command.C1CommandMenu c1CommandNewMenu;
        private C1.Win.C1Command.C1CommandLink c1btnNewFromEmpty;
        private C1.Win.C1Command.C1CommandLink c1btnAddFromZYJX;
        private C1.Win.C1Command.C1Command c1CommandAddFromZYJX;
        private C1.Win.C1Command.C1CommandLink c1btnNewMenu;
        private C1.Win.C1Command.C1Command c1CommandRefZYJX;
        private C1.Win.C1Command.C1CommandLink c1btnRefZYJX;
        private GSPAction acNewMenu;

        public GEPSJXDAGLFrame()
        {
            InitializeComponent();

            // btnNew is added to tbModule inside InitializeComponent, so it can only be removed
            // after that call.
            this.tbModule.CommandLinks.Remove(this.btnNew);
        }

        #region Action

        private void acAddFromZYJX_Executing(object sender, EventArgs e)
        {
            this.acNew.Execute();

            // This runs after acNew, so the editor opens on whatever dsBillList.CurrentRecord is
            // once New has finished.
            this.acRefZYJX_Executing(sender, e);
        }

        private void acRefZYJX_Executing(object sender, EventArgs e)
        {
            this.ActivateModifyFieldEditor("edtrRefZYJX", this.tblBillList.ViewIntf, this.dsBillList.CurrentRecord, "TZID");
        }

        #endregion

        private void acNewMenu_Executing(object sender, EventArgs e)
        {
            // Clicking the menu button itself acts as a plain blank New.
            this.acNew.Execute(); 
        }

        private void acNewMenu_Updating(object sender, EventArgs e)
        {
            // The menu is enabled only when both actions are enabled, so a disabled acAddFromZYJX
            // disables the whole menu.
            this.acNewMenu.Enabled = this.acNew.Enabled && this.acAddFromZYJX.Enabled;
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager Resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXDAGLFrame));
            this.acAddFromZYJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acRefZYJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnNewMenu = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnNewFromEmpty = new C1.Win.C1Command.C1CommandLink();
            this.c1btnAddFromZYJX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddFromZYJX = new C1.Win.C1Command.C1Command();
            this.c1btnRefZYJX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandRefZYJX = new C1.Win.C1Command.C1Command();
            this.acNewMenu = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Text = "从空白单据新增";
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
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(1189, 173);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            this.btnNew.Text = "<->";
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 3;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 9;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 10;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 11;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 12;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 14;
            // 
            // spStrech
            // 
            this.spStrech.Size = new System.Drawing.Size(1197, 402);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(1197, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(1189, 173);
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
            this.pcBillDetail.Size = new System.Drawing.Size(1197, 198);
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "ZDYDJ";
            // 
            // acNew
            // 
            this.acNew.Text = "从空白单据新增";
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.c1btnNewMenu,
            this.btnNew,
            this.c1btndelete,
            this.c1btnRefZYJX,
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
            this.tbModule.Size = new System.Drawing.Size(1165, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewMenu);
            this.c1CommandHolder1.Commands.Add(this.c1CommandAddFromZYJX);
            this.c1CommandHolder1.Commands.Add(this.c1CommandRefZYJX);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 5;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 6;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 7;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 8;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 13;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 15;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 16;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 18;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 19;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 17;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1197, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acAddFromZYJX);
            this.alModule.Actions.Add(this.acRefZYJX);
            this.alModule.Actions.Add(this.acNewMenu);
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
            // acAddFromZYJX
            // 
            this.acAddFromZYJX.EnableExpr = "@dsModule.CanAdd";
            this.acAddFromZYJX.Image = ((System.Drawing.Image)(Resources.GetObject("acAddFromZYJX.Image")));
            this.acAddFromZYJX.ImageIndex = 6;
            this.acAddFromZYJX.Name = "acAddFromZYJX";
            this.acAddFromZYJX.Owner = this;
            this.acAddFromZYJX.Text = "从自有机械设备新增";
            this.acAddFromZYJX.VisibleExpr = null;
            this.acAddFromZYJX.Executing += new System.EventHandler(this.acAddFromZYJX_Executing);
            // 
            // acRefZYJX
            // 
            this.acRefZYJX.EnableExpr = "@dsModule.CanModify";
            this.acRefZYJX.Image = ((System.Drawing.Image)(Resources.GetObject("acRefZYJX.Image")));
            this.acRefZYJX.ImageIndex = 20;
            this.acRefZYJX.Name = "acRefZYJX";
            this.acRefZYJX.Owner = this;
            this.acRefZYJX.Text = "参考自有机械设备";
            this.acRefZYJX.VisibleExpr = null;
            this.acRefZYJX.Executing += new System.EventHandler(this.acRefZYJX_Executing);
            // 
            // c1btnNewMenu
            // 
            this.c1btnNewMenu.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnNewMenu.Command = this.c1CommandNewMenu;
            this.c1btnNewMenu.SortOrder = 1;
            // 
            // c1CommandNewMenu
            // 
            this.alModule.SetAction(this.c1CommandNewMenu, this.acNewMenu);
            this.c1CommandNewMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnNewFromEmpty,
            this.c1btnAddFromZYJX});
            this.c1CommandNewMenu.HideNonRecentLinks = false;
            this.c1CommandNewMenu.Image = ((System.Drawing.Image)(Resources.GetObject("c1Command2.Image")));
            this.c1CommandNewMenu.Name = "c1CommandNewMenu";
            this.c1CommandNewMenu.ShowToolTips = true;
            this.c1CommandNewMenu.Text = "新增";
            this.c1CommandNewMenu.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1btnNewFromEmpty
            // 
            this.c1btnNewFromEmpty.Command = this.c1commandNew;
            // 
            // c1btnAddFromZYJX
            // 
            this.c1btnAddFromZYJX.Command = this.c1CommandAddFromZYJX;
            this.c1btnAddFromZYJX.SortOrder = 1;
            // 
            // c1CommandAddFromZYJX
            // 
            this.alModule.SetAction(this.c1CommandAddFromZYJX, this.acAddFromZYJX);
            this.c1CommandAddFromZYJX.Image = ((System.Drawing.Image)(Resources.GetObject("c1Command5.Image")));
            this.c1CommandAddFromZYJX.Name = "c1CommandAddFromZYJX";
            this.c1CommandAddFromZYJX.Text = "从自有机械设备新增";
            // 
            // c1btnRefZYJX
            // 
            this.c1btnRefZYJX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnRefZYJX.Command = this.c1CommandRefZYJX;
            this.c1btnRefZYJX.SortOrder = 4;
            // 
            // c1CommandRefZYJX
            // 
            this.alModule.SetAction(this.c1CommandRefZYJX, this.acRefZYJX);
            this.c1CommandRefZYJX.Image = ((System.Drawing.Image)(Resources.GetObject("c1Command6.Image")));
            this.c1CommandRefZYJX.Name = "c1CommandRefZYJX";
            this.c1CommandRefZYJX.Text = "参考自有机械设备";
            // 
            // acNewMenu
            // 
            this.acNewMenu.Image = ((System.Drawing.Image)(Resources.GetObject("acNewMenu.Image")));
            this.acNewMenu.ImageIndex = 6;
            this.acNewMenu.Name = "acNewMenu";
            this.acNewMenu.Owner = this;
            this.acNewMenu.Text = "新增";
            this.acNewMenu.VisibleExpr = null;
            this.acNewMenu.Executing += new System.EventHandler(this.acNewMenu_Executing);
            this.acNewMenu.Updating += new System.EventHandler(this.acNewMenu_Updating);
            // 
            // GEPSJXDAGLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
            this.Name = "GEPSJXDAGLFrame";
            this.Size = new System.Drawing.Size(1197, 450);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
