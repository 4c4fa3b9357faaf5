using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;


using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.JXSGBG
{
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSJXSGBGFrame", DisplayName = "机械设备事故报告")]
    public class GEPSJXSGBGFrame : GEPSBillFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GEPSJXSGBGFrame()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXSGBGFrame));
            this.c1btnNewMenu = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnBlankBill = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandBlankBill = new C1.Win.C1Command.C1Command();
            this.c1btnZCJX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandZCJX = new C1.Win.C1Command.C1Command();
            this.acInsert = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.c1btnSelect = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelect = new C1.Win.C1Command.C1Command();
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acAddFromZCJX = new Braletor.GSP.WinForm.Actions.GSPAction();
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
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            // 
            // c1tbiNew
            // 
            this.c1tbiNew.Command = this.c1CommandNewMenu;
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Enabled = false;
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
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
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            this.btnNew.Text = "空白单据";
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
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 22);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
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
            this.c1btnSelect,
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
            this.tbModule.Size = new System.Drawing.Size(1203, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandBlankBill);
            this.c1CommandHolder1.Commands.Add(this.c1CommandZCJX);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSelect);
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
            this.dkModule.Size = new System.Drawing.Size(766, 48);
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
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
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
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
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
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acInsert);
            this.alModule.Actions.Add(this.acSelect);
            this.alModule.Actions.Add(this.acAddFromZCJX);
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // c1commandFlowStart
            // 
            this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            // 
            // c1commandFlowMonitor
            // 
            this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            // 
            // c1commandFlowHistory
            // 
            this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            // 
            // c1commandReject
            // 
            this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            // 
            // c1commandSetReportRelatoin
            // 
            this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            // 
            // c1commandReportHistory
            // 
            this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            // 
            // c1commandDesign
            // 
            this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            // 
            // c1commandClose
            // 
            this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            // 
            // c1btnNewMenu
            // 
            this.c1btnNewMenu.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnNewMenu.Command = this.c1CommandNewMenu;
            this.c1btnNewMenu.Delimiter = true;
            this.c1btnNewMenu.SortOrder = 1;
            this.c1btnNewMenu.Text = "新增";
            // 
            // c1CommandNewMenu
            // 
            this.alModule.SetAction(this.c1CommandNewMenu, this.acInsert);
            this.c1CommandNewMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnBlankBill,
            this.c1btnZCJX});
            this.c1CommandNewMenu.HideNonRecentLinks = false;
            this.c1CommandNewMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewMenu.Image")));
            this.c1CommandNewMenu.Name = "c1CommandNewMenu";
            this.c1CommandNewMenu.ShowToolTips = true;
            this.c1CommandNewMenu.Text = "新增";
            this.c1CommandNewMenu.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1btnBlankBill
            // 
            this.c1btnBlankBill.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnBlankBill.Command = this.c1CommandBlankBill;
            this.c1btnBlankBill.Text = "空白单据";
            // 
            // c1CommandBlankBill
            // 
            this.alModule.SetAction(this.c1CommandBlankBill, this.acInsert);
            this.c1CommandBlankBill.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandBlankBill.Image")));
            this.c1CommandBlankBill.Name = "c1CommandBlankBill";
            this.c1CommandBlankBill.Text = "新增";
            // 
            // c1btnZCJX
            // 
            this.c1btnZCJX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnZCJX.Command = this.c1CommandZCJX;
            this.c1btnZCJX.SortOrder = 1;
            this.c1btnZCJX.Text = "从在场机械设备新增";
            // 
            // c1CommandZCJX
            // 
            this.alModule.SetAction(this.c1CommandZCJX, this.acAddFromZCJX);
            this.c1CommandZCJX.Name = "c1CommandZCJX";
            this.c1CommandZCJX.Text = "从在场机械设备新增";
            this.c1CommandZCJX.ToolTipText = "从在场机械设备新增";
            // 
            // acInsert
            // 
            this.acInsert.DataSource = this.dsBillList;
            this.acInsert.EnableExpr = null;
            this.acInsert.Image = ((System.Drawing.Image)(resources.GetObject("acInsert.Image")));
            this.acInsert.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Tab;
            this.acInsert.Name = "acInsert";
            this.acInsert.OrderFieldName = null;
            this.acInsert.Owner = this;
            this.acInsert.Text = "新增";
            this.acInsert.ToolTipText = "新建一份单据";
            this.acInsert.ViewProvider = this.tblBillList;
            this.acInsert.VisibleExpr = null;
            this.acInsert.Executing += acInsertExecute;
            this.acInsert.Updating += acInsertUpdate;
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnSelect.Command = this.c1CommandSelect;
            this.c1btnSelect.Delimiter = true;
            this.c1btnSelect.SortOrder = 4;
            this.c1btnSelect.Text = "选择在场机械设备";
            // 
            // c1CommandSelect
            // 
            this.alModule.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect.Image")));
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择在场机械设备";
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify and (@dsBillList.ID <> Null)";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择在场机械设备";
            this.acSelect.ToolTipText = "选择在场机械设备";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += acSelect_Executing;
            // 
            // acAddFromZCJX
            // 
            this.acAddFromZCJX.EnableExpr = "@dsModule.CanADD";
            this.acAddFromZCJX.Name = "acAddFromZCJX";
            this.acAddFromZCJX.Owner = this;
            this.acAddFromZCJX.Text = "从在场机械设备新增";
            this.acAddFromZCJX.ToolTipText = "从在场机械设备新增";
            this.acAddFromZCJX.VisibleExpr = null;
            this.acAddFromZCJX.Executing += acAddFromZCJX_Executing;
            // 
            // GEPSJXSGBGFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXSGBGFrame";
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
        private void acSelect_Executing(object sender, EventArgs e)
        {
            base.ActivateModifyFieldEditor("edtrSelectXCTZJX",
                this.tblBillList.ViewIntf,
                this.dsBillList.CurrentRecord,
                "JXID");
        }

        private C1.Win.C1Command.C1CommandMenu c1CommandNewMenu;
        private C1.Win.C1Command.C1CommandLink c1btnBlankBill;
        private C1.Win.C1Command.C1Command c1CommandBlankBill;
        private C1.Win.C1Command.C1CommandLink c1btnZCJX;
        private C1.Win.C1Command.C1Command c1CommandZCJX;
        private C1.Win.C1Command.C1CommandLink c1btnNewMenu;
        private GSPInsertAction acInsert;
        private C1.Win.C1Command.C1Command c1CommandSelect;
        private C1.Win.C1Command.C1CommandLink c1btnSelect;
        private GSPAction acSelect;
        private GSPAction acAddFromZCJX;

        private void acAddFromZCJX_Executing(object sender, EventArgs e)
        {
            acNew.Execute();
            this.acSelect_Executing(sender, e);
        }

        private void acInsertExecute(object sender, System.EventArgs e)
        {
            if (acInsert.Successed)
            {
                OnNew();

                foreach (GEPSDetailFrame frame in this.DetailFrames)
                {
                    if (frame is GEPSBillDetailFrame)
                        (frame as GEPSBillDetailFrame).New();
                }

                ShowBillInfo();
            }
        }
        private void acInsertUpdate(object sender, System.EventArgs e)
        {
            this.acInsert.Enabled = this.CanNewBill();
        }
    }
}
