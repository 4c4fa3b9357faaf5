using System;

namespace Braletor.GEPS.Business.Modules.JXWSD
{
    partial class GEPSJXWXDFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXWXDFrame));
            c1CommandLinkNewMenu = new C1.Win.C1Command.C1CommandLink();
            c1CommandNewMenu = new C1.Win.C1Command.C1CommandMenu();
            c1CommandLinkAddBlankBill = new C1.Win.C1Command.C1CommandLink();
            c1CommandAddBlankBill = new C1.Win.C1Command.C1Command();
            c1CommandLinkAddFromZYJX = new C1.Win.C1Command.C1CommandLink();
            c1CommandAddFromZYJX = new C1.Win.C1Command.C1Command();
            acNewMenu = new Braletor.GSP.WinForm.Actions.GSPAction();
            acAddFromZYJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            c1CommandLinkSelect = new C1.Win.C1Command.C1CommandLink();
            c1CommandSelect = new C1.Win.C1Command.C1Command();
            acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            c1CommandLinkSelectWXBYJH = new C1.Win.C1Command.C1Command();
            acRefWXBYJH = new Braletor.GSP.WinForm.Actions.GSPAction();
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
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Text = "空白单据";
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
            this.ggBillList.Size = new System.Drawing.Size(881, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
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
            // spStrech
            // 
            this.spStrech.Size = new System.Drawing.Size(889, 402);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(889, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(881, 172);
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
            this.pcBillDetail.Size = new System.Drawing.Size(889, 199);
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
            this.btnNew,
            this.c1CommandLinkNewMenu,
            this.c1btndelete,
            this.c1CommandLinkSelect,
            this.c1CommandLink1,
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
            this.tbModule.Size = new System.Drawing.Size(1336, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAddBlankBill);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSelect);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLinkSelectWXBYJH);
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
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(889, 48);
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
            this.alModule.Actions.Add(this.acNewMenu);
            this.alModule.Actions.Add(this.acAddFromZYJX);
            this.alModule.Actions.Add(this.acSelect);
            this.alModule.Actions.Add(this.acRefWXBYJH);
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
            // c1CommandLinkNewMenu
            // 
            this.c1CommandLinkNewMenu.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkNewMenu.Command = this.c1CommandNewMenu;
            this.c1CommandLinkNewMenu.Delimiter = true;
            this.c1CommandLinkNewMenu.SortOrder = 2;
            // 
            // c1CommandNewMenu
            // 
            this.alModule.SetAction(this.c1CommandNewMenu, this.acNewMenu);
            this.c1CommandNewMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkAddBlankBill,
            this.c1CommandLinkAddFromZYJX});
            this.c1CommandNewMenu.HideNonRecentLinks = false;
            this.c1CommandNewMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewMenu.Image")));
            this.c1CommandNewMenu.Name = "c1CommandNewMenu";
            this.c1CommandNewMenu.ShowToolTips = true;
            this.c1CommandNewMenu.Text = "新增";
            this.c1CommandNewMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Blue;
            this.c1CommandNewMenu.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandLinkAddBlankBill
            // 
            this.c1CommandLinkAddBlankBill.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkAddBlankBill.Command = this.c1CommandAddBlankBill;
            // 
            // c1CommandAddBlankBill
            // 
            this.alModule.SetAction(this.c1CommandAddBlankBill, this.acNew);
            this.c1CommandAddBlankBill.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddBlankBill.Image")));
            this.c1CommandAddBlankBill.Name = "c1CommandAddBlankBill";
            this.c1CommandAddBlankBill.ShowShortcut = false;
            this.c1CommandAddBlankBill.Text = "空白单据";
            // 
            // c1CommandLinkAddFromZYJX
            // 
            this.c1CommandLinkAddFromZYJX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkAddFromZYJX.Command = this.c1CommandAddFromZYJX;
            this.c1CommandLinkAddFromZYJX.SortOrder = 1;
            // 
            // c1CommandAddFromZYJX
            // 
            this.alModule.SetAction(this.c1CommandAddFromZYJX, this.acAddFromZYJX);
            this.c1CommandAddFromZYJX.Name = "c1CommandAddFromZYJX";
            this.c1CommandAddFromZYJX.Text = "从可用机械设备新增";
            // 
            // acNewMenu
            // 
            this.acNewMenu.AutoExecuteTarget = false;
            this.acNewMenu.EnableExpr = "@dsModule.CanADD";
            this.acNewMenu.Image = ((System.Drawing.Image)(resources.GetObject("acNewMenu.Image")));
            this.acNewMenu.ImageIndex = 6;
            this.acNewMenu.Name = "acNewMenu";
            this.acNewMenu.Owner = this;
            this.acNewMenu.Text = "新增";
            this.acNewMenu.ToolTipText = "新增";
            this.acNewMenu.VisibleExpr = null;
            this.acNewMenu.Executing += new System.EventHandler(this.acNewMenu_Executing);
            // 
            // acAddFromZYJX
            // 
            this.acAddFromZYJX.AutoExecuteTarget = false;
            this.acAddFromZYJX.EnableExpr = "@dsModule.CanADD";
            this.acAddFromZYJX.Name = "acAddFromZYJX";
            this.acAddFromZYJX.Owner = this;
            this.acAddFromZYJX.Text = "从可用机械设备新增";
            this.acAddFromZYJX.ToolTipText = "从可用机械设备新增";
            this.acAddFromZYJX.VisibleExpr = null;
            this.acAddFromZYJX.Executing += new System.EventHandler(this.acAddFromZYJX_Executing);
            // 
            // c1CommandLinkSelect
            // 
            this.c1CommandLinkSelect.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkSelect.Command = this.c1CommandSelect;
            this.c1CommandLinkSelect.Delimiter = true;
            this.c1CommandLinkSelect.SortOrder = 4;
            // 
            // c1CommandSelect
            // 
            this.alModule.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect.Image")));
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择可用机械设备";
            // 
            // acSelect
            // 
            this.acSelect.AutoExecuteTarget = false;
            this.acSelect.EnableExpr = "@dsModule.CanModify and (@dsBillList.ID <> Null)";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "Select";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择可用机械设备";
            this.acSelect.ToolTipText = "选择可用机械设备";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += new System.EventHandler(this.acSelect_Executing);
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLink1.Command = this.c1CommandLinkSelectWXBYJH;
            this.c1CommandLink1.SortOrder = 5;
            this.c1CommandLink1.Text = "参考维修保养计划";
            // 
            // c1CommandLinkSelectWXBYJH
            // 
            this.alModule.SetAction(this.c1CommandLinkSelectWXBYJH, this.acRefWXBYJH);
            this.c1CommandLinkSelectWXBYJH.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLinkSelectWXBYJH.Image")));
            this.c1CommandLinkSelectWXBYJH.Name = "c1CommandLinkSelectWXBYJH";
            this.c1CommandLinkSelectWXBYJH.Text = "参考维修保养计划";
            // 
            // acRefWXBYJH
            // 
            this.acRefWXBYJH.AutoExecuteTarget = false;
            this.acRefWXBYJH.EnableExpr = "@dsModule.CanModify and (@dsBillList.ID <> Null)";
            this.acRefWXBYJH.Image = ((System.Drawing.Image)(resources.GetObject("acRefWXBYJH.Image")));
            this.acRefWXBYJH.ImageIndex = 20;
            this.acRefWXBYJH.Name = "acRefWXBYJH";
            this.acRefWXBYJH.Owner = this;
            this.acRefWXBYJH.Text = "选择维修保养计划机械";
            this.acRefWXBYJH.ToolTipText = "选择维修保养计划机械";
            this.acRefWXBYJH.VisibleExpr = null;
            this.acRefWXBYJH.Executing += new System.EventHandler(this.acRefWXBYJH_Executing);
            // 
            // GEPSJXWXDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXWXDFrame";
            this.Size = new System.Drawing.Size(889, 450);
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
        private C1.Win.C1Command.C1CommandMenu c1CommandNewMenu;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkNewMenu;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddBlankBill;
        private C1.Win.C1Command.C1Command c1CommandAddBlankBill;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddFromZYJX;
        private C1.Win.C1Command.C1Command c1CommandAddFromZYJX;
        private Braletor.GSP.WinForm.Actions.GSPAction acNewMenu;
        private Braletor.GSP.WinForm.Actions.GSPAction acAddFromZYJX;
        private C1.Win.C1Command.C1Command c1CommandSelect;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelect;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelect;
        private C1.Win.C1Command.C1Command c1CommandLinkSelectWXBYJH;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private Braletor.GSP.WinForm.Actions.GSPAction acRefWXBYJH;
    }
}
