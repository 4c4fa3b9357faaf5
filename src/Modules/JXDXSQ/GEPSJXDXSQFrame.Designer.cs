using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.JXDXSQ
{
    public partial class GEPSJXDXSQFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private C1.Win.C1Command.C1CommandMenu c1CommandAddMenu;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkNewEmpty;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddMenu;
        private C1.Win.C1Command.C1Command c1CommandNewEmpty;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddFromNDDXJH;
        private C1.Win.C1Command.C1Command c1CommandAddFromNDDXJH;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddFromZYJX;
        private C1.Win.C1Command.C1Command c1CommandAddFromZYJX;
        private Braletor.GSP.WinForm.Actions.GSPAction acAddFromNDDXJH;
        private Braletor.GSP.WinForm.Actions.GSPAction acAddFromZYJX;
        private C1.Win.C1Command.C1Command c1CommandSelectJXInUse;
        private C1.Win.C1Command.C1Command c1CommandRefNDDXJH;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectJXInUse;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkRefNDDXJH;
        private Braletor.GSP.WinForm.Actions.GSPAction acRefNDDXJH;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectJXInUse;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true，否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXDXSQFrame));
            this.c1CommandLinkAddMenu = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLinkNewEmpty = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewEmpty = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkAddFromNDDXJH = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddFromNDDXJH = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkAddFromZYJX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddFromZYJX = new C1.Win.C1Command.C1Command();
            this.acAddFromNDDXJH = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acAddFromZYJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkSelectJXInUse = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectJXInUse = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkRefNDDXJH = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandRefNDDXJH = new C1.Win.C1Command.C1Command();
            this.acRefNDDXJH = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectJXInUse = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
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
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.ShowShortcut = false;
            this.c1commandNew.Visible = false;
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
            this.ggBillList.Size = new System.Drawing.Size(758, 173);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 138);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 3;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 10;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 11;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 12;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 13;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 15;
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
            this.c1CommandLinkAddMenu,
            this.btnNew,
            this.c1btndelete,
            this.c1CommandLinkSelectJXInUse,
            this.c1CommandLinkRefNDDXJH,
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAddMenu);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewEmpty);
            this.c1CommandHolder1.Commands.Add(this.c1CommandAddFromNDDXJH);
            this.c1CommandHolder1.Commands.Add(this.c1CommandAddFromZYJX);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSelectJXInUse);
            this.c1CommandHolder1.Commands.Add(this.c1CommandRefNDDXJH);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 6;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 7;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 8;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 9;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 14;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 16;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 17;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 19;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 20;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 18;
            this.alModule.Actions.Add(this.acAddFromNDDXJH);
            this.alModule.Actions.Add(this.acAddFromZYJX);
            this.alModule.Actions.Add(this.acRefNDDXJH);
            this.alModule.Actions.Add(this.acSelectJXInUse);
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
            // c1CommandLinkAddMenu
            // 
            this.c1CommandLinkAddMenu.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkAddMenu.Command = this.c1CommandAddMenu;
            this.c1CommandLinkAddMenu.SortOrder = 1;
            // 
            // c1CommandAddMenu
            // 
            this.alModule.SetAction(this.c1CommandAddMenu, this.acNew);
            this.c1CommandAddMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkNewEmpty,
            this.c1CommandLinkAddFromNDDXJH,
            this.c1CommandLinkAddFromZYJX});
            this.c1CommandAddMenu.HideNonRecentLinks = false;
            this.c1CommandAddMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddMenu.Image")));
            this.c1CommandAddMenu.Name = "c1CommandAddMenu";
            this.c1CommandAddMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.c1CommandAddMenu.ShowToolTips = true;
            this.c1CommandAddMenu.Text = "新增";
            this.c1CommandAddMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Black;
            this.c1CommandAddMenu.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Black;
            // 
            // c1CommandLinkNewEmpty
            // 
            this.c1CommandLinkNewEmpty.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkNewEmpty.Command = this.c1CommandNewEmpty;
            // 
            // c1CommandNewEmpty
            // 
            this.c1CommandNewEmpty.Name = "c1CommandNewEmpty";
            this.c1CommandNewEmpty.Text = "空白单据";
            this.c1CommandNewEmpty.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandNewEmpty_Click);
            // 
            // c1CommandLinkAddFromNDDXJH
            // 
            this.c1CommandLinkAddFromNDDXJH.Command = this.c1CommandAddFromNDDXJH;
            this.c1CommandLinkAddFromNDDXJH.SortOrder = 1;
            // 
            // c1CommandAddFromNDDXJH
            // 
            this.alModule.SetAction(this.c1CommandAddFromNDDXJH, this.acAddFromNDDXJH);
            this.c1CommandAddFromNDDXJH.Name = "c1CommandAddFromNDDXJH";
            this.c1CommandAddFromNDDXJH.Text = "从年度大修计划机械设备中新增";
            // 
            // c1CommandLinkAddFromZYJX
            // 
            this.c1CommandLinkAddFromZYJX.Command = this.c1CommandAddFromZYJX;
            this.c1CommandLinkAddFromZYJX.SortOrder = 2;
            // 
            // c1CommandAddFromZYJX
            // 
            this.alModule.SetAction(this.c1CommandAddFromZYJX, this.acAddFromZYJX);
            this.c1CommandAddFromZYJX.Name = "c1CommandAddFromZYJX";
            this.c1CommandAddFromZYJX.Text = "从可用机械设备新增";
            // 
            // acAddFromNDDXJH
            // 
            this.acAddFromNDDXJH.AutoExecuteTarget = false;
            this.acAddFromNDDXJH.EnableExpr = "@dsModule.CanAdd";
            this.acAddFromNDDXJH.Name = "acAddFromNDDXJH";
            this.acAddFromNDDXJH.Owner = this;
            this.acAddFromNDDXJH.Text = "从年度大修计划机械设备中新增";
            this.acAddFromNDDXJH.ToolTipText = "从年度大修计划机械设备中新增";
            this.acAddFromNDDXJH.VisibleExpr = null;
            this.acAddFromNDDXJH.Executing += new System.EventHandler(this.acAddFromNDDXJHExecute);
            // 
            // acAddFromZYJX
            // 
            this.acAddFromZYJX.AutoExecuteTarget = false;
            this.acAddFromZYJX.EnableExpr = "@dsModule.CanAdd";
            this.acAddFromZYJX.Name = "acAddFromZYJX";
            this.acAddFromZYJX.Owner = this;
            this.acAddFromZYJX.Text = "从可用机械设备新增";
            this.acAddFromZYJX.ToolTipText = "从可用机械设备新增";
            this.acAddFromZYJX.VisibleExpr = null;
            this.acAddFromZYJX.Executing += new System.EventHandler(this.acAddFromZYJXExecute);
            // 
            // c1CommandLinkSelectJXInUse
            // 
            this.c1CommandLinkSelectJXInUse.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectJXInUse.Command = this.c1CommandSelectJXInUse;
            this.c1CommandLinkSelectJXInUse.Delimiter = true;
            this.c1CommandLinkSelectJXInUse.SortOrder = 4;
            // 
            // c1CommandSelectJXInUse
            // 
            this.alModule.SetAction(this.c1CommandSelectJXInUse, this.acSelectJXInUse);
            this.c1CommandSelectJXInUse.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectJXInUse.Image")));
            this.c1CommandSelectJXInUse.Name = "c1CommandSelectJXInUse";
            this.c1CommandSelectJXInUse.Text = "选择可用机械设备";
            // 
            // c1CommandLinkRefNDDXJH
            // 
            this.c1CommandLinkRefNDDXJH.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkRefNDDXJH.Command = this.c1CommandRefNDDXJH;
            this.c1CommandLinkRefNDDXJH.SortOrder = 5;
            // 
            // c1CommandRefNDDXJH
            // 
            this.alModule.SetAction(this.c1CommandRefNDDXJH, this.acRefNDDXJH);
            this.c1CommandRefNDDXJH.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandRefNDDXJH.Image")));
            this.c1CommandRefNDDXJH.Name = "c1CommandRefNDDXJH";
            this.c1CommandRefNDDXJH.Text = "选择年度大修计划机械设备";
            this.c1commandNew.Visible = false;
            // 
            // acRefNDDXJH
            // 
            this.acRefNDDXJH.AutoExecuteTarget = false;
            this.acRefNDDXJH.EnableExpr = "@dsModule.CanModify";
            this.acRefNDDXJH.Image = ((System.Drawing.Image)(resources.GetObject("acRefNDDXJH.Image")));
            this.acRefNDDXJH.ImageIndex = 20;
            this.acRefNDDXJH.Name = "acRefNDDXJH";
            this.acRefNDDXJH.Owner = this;
            this.acRefNDDXJH.Text = "选择年度大修计划机械设备";
            this.acRefNDDXJH.ToolTipText = "选择年度大修计划机械设备";
            this.acRefNDDXJH.VisibleExpr = null;
            this.acRefNDDXJH.Executing += new System.EventHandler(this.acRefNDDXJHExecute);
            // 
            // acSelectJXInUse
            // 
            this.acSelectJXInUse.AutoExecuteTarget = false;
            this.acSelectJXInUse.EnableExpr = "@dsModule.CanModify";
            this.acSelectJXInUse.Image = ((System.Drawing.Image)(resources.GetObject("acSelectJXInUse.Image")));
            this.acSelectJXInUse.ImageIndex = 19;
            this.acSelectJXInUse.Name = "acSelectJXInUse";
            this.acSelectJXInUse.Owner = this;
            this.acSelectJXInUse.Text = "选择可用机械设备";
            this.acSelectJXInUse.ToolTipText = "选择可用机械设备";
            this.acSelectJXInUse.VisibleExpr = null;
            this.acSelectJXInUse.Executing += new System.EventHandler(this.acSelectJXInUseExecute);
            // 
            // GEPSJXDXSQFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXDXSQFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
