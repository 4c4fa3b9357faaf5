using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.GYSML
{
    partial class GEPSGYSWithLBFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGYSWithLBFrame));
            this.dsGYSLB = new Braletor.GEPS.Data.GEPSDataSource();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblGYSLB = new Braletor.GSP.WinForm.GSPTable();
            this.ggGYSLB = new Braletor.GEPS.Controls.GEPSGrid();
            this.pnlGYSLB = new System.Windows.Forms.Panel();
            this.gepsSearchControlGYSLB = new Braletor.GEPS.Controls.GEPSSearchControl();
            this.dkLB = new Braletor.GEPS.Controls.GEPSToolbarDock();
            this.tbxDockLB = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkInsert = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandInsert = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkInsertChild = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandInsertChild = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDeleteLB = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDeleteLB = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkCollapseAll = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCollapseAll = new C1.Win.C1Command.C1Command();
            this.c1CommandLBLink11 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLB8 = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkLevelUp = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLevelUp = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkLevelDown = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLevelDown = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMoveDown = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkMoveUp = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMoveUp = new C1.Win.C1Command.C1Command();
            this.acInsert = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItemLX = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acInsertChild = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acExpandAll = new Braletor.GSP.WinForm.Actions.GSPGridExpandAction();
            this.acCollapseAll = new Braletor.GSP.WinForm.Actions.GSPGridCollapseAction();
            this.acMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acLevelUp = new Braletor.GSP.WinForm.Actions.GSPLevelUpAction();
            this.acLevelDown = new Braletor.GSP.WinForm.Actions.GSPLevelDownAction();
            this.acDeleteLB = new Braletor.GSP.WinForm.Actions.GSPDeleteAction();
            this.acBrowseBrother = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandBrowseBrother = new C1.Win.C1Command.C1Command();
            this.tbDQFKRQ = new C1.Win.C1Command.C1Command();
            this.tbnGYSPJZT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandcboGYSPJZT = new C1.Win.C1Command.C1CommandControl();
            this.cboGYSPJZT = new Braletor.GEPS.Controls.CheckComboBox(this.components);
            this.sccGYSWithLB = new DevExpress.XtraEditors.SplitContainerControl();
            this.c1CommandNew2 = new C1.Win.C1Command.C1Command();
            this.c1tbiSave = new C1.Win.C1Command.C1CommandLink();
            this.c1btiDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btiCancel = new C1.Win.C1Command.C1CommandLink();
            this.c1btiClose = new C1.Win.C1Command.C1CommandLink();
            this.c1btiNew = new C1.Win.C1Command.C1CommandLink();
            this.pnlFilter.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).BeginInit();
            this.c1CommandDock1.SuspendLayout();
            this.c1SideToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).BeginInit();
            this.tsList.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            this.tbOrgFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.pnlGYSLB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dkLB)).BeginInit();
            this.dkLB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sccGYSWithLB)).BeginInit();
            this.sccGYSWithLB.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            this.alModule.SetAction(this.c1CommandBJGGYS, this.acSetGYS);
            this.c1CommandBJGGYS.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.Size = new System.Drawing.Size(24, 24);
            // 
            // acImportExcel
            // 
            this.acImportExcel.EnableExpr = "Not IsNull(@dsGYSLB)";
            // 
            // tbnFirst
            // 
            this.tbnFirst.SortOrder = 10;
            // 
            // tbnPrior
            // 
            this.tbnPrior.SortOrder = 11;
            // 
            // tbnNext
            // 
            this.tbnNext.SortOrder = 12;
            // 
            // tbnLast
            // 
            this.tbnLast.SortOrder = 13;
            // 
            // tbnExportExcel
            // 
            this.tbnExportExcel.SortOrder = 18;
            // 
            // tbnImportExcel
            // 
            this.tbnImportExcel.SortOrder = 17;
            // 
            // GEPSDataFilterFrame1
            // 
            this.FilterFrame.ConfigPath = "Module.JXGYSML";
            this.FilterFrame.Size = new System.Drawing.Size(218, 373);
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(218, 410);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 373);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandDock1
            // 
            this.c1CommandDock1.Size = new System.Drawing.Size(29, 454);
            // 
            // c1SideToolBar
            // 
            this.c1SideToolBar.Border.BottomEdge = false;
            this.c1SideToolBar.Border.LeftEdge = false;
            this.c1SideToolBar.Border.RightEdge = false;
            this.c1SideToolBar.Border.TopEdge = false;
            this.c1SideToolBar.Border.Width = 0;
            this.c1SideToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btn_MB});
            this.c1SideToolBar.Size = new System.Drawing.Size(29, 454);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandNew, this.acNew);
            // 
            // mbPanel1
            // 
            this.mbPanel1.CloseButtonVisible = true;
            this.mbPanel1.HeadVisible = true;
            this.mbPanel1.Location = new System.Drawing.Point(29, 72);
            this.mbPanel1.Size = new System.Drawing.Size(218, 454);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(0, 0);
            this.spStrech.Size = new System.Drawing.Size(754, 430);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 3;
            // 
            // btnDelete
            // 
            this.btnDelete.SortOrder = 4;
            // 
            // acNew
            // 
            this.acNew.EnableExpr = "Not IsNull(@dsGYSLB)";
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "@dsModule.CanDelete and not IsNull(@dsGYSLB)";
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // pcDetail
            // 
            this.pcDetail.Appearance.BackColor = System.Drawing.Color.White;
            this.pcDetail.Appearance.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcDetail.Size = new System.Drawing.Size(754, 187);
            // 
            // tsList
            // 
            this.tsList.Size = new System.Drawing.Size(746, 212);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(754, 238);
            // 
            // tsInfo
            // 
            this.tsInfo.Size = new System.Drawing.Size(740, 212);
            // 
            // ggList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggList, this.pmList);
            this.ggList.Size = new System.Drawing.Size(746, 212);
            // 
            // pmList
            // 
            this.pmList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btiNew,
            this.c1btiDelete,
            this.c1tbiSave,
            this.c1btiCancel,
            this.c1btiClose});
            // 
            // vpiList
            // 
            this.vpiList.Filter = "HZDWID in HZDW_LB.HZDWID[(HZDWLBID = @dsGYSLB.HZDWLBID) or (IsChildRecord(~HZDWLBID" +
                ".HZDWLBPID, @dsGYSLB.HZDWLBID))]";
            // 
            // grgInfo
            // 
            this.grgInfo.Size = new System.Drawing.Size(740, 177);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(740, 35);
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
            this.c1CommandLinkBJGGYS,
            this.c1CommandLink4,
            this.btnNew,
            this.btnDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFirst,
            this.tbnPrior,
            this.tbnNext,
            this.tbnLast,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnImportExcel,
            this.tbnExportExcel,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1310, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNew);
            this.c1CommandHolder1.Commands.Add(this.c1Commandbtn_MB);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.pmList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBJGGYS);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsertChild);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDeleteLB);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLB8);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBrowseBrother);
            this.c1CommandHolder1.Commands.Add(this.tbDQFKRQ);
            this.c1CommandHolder1.Commands.Add(this.c1CommandcboGYSPJZT);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNew2);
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
            this.tbnRefresh.SortOrder = 9;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 14;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 15;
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
            this.c1tbxiDistribute.SortOrder = 16;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1230, 72);
            this.dkModule.Controls.SetChildIndex(this.tbModule, 0);
            this.dkModule.Controls.SetChildIndex(this.tbOrgFilter, 0);
            this.dkModule.Controls.SetChildIndex(this.tbFilter, 0);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnGYSPJZT});
            this.tbOrgFilter.Controls.Add(this.cboGYSPJZT);
            this.tbOrgFilter.Size = new System.Drawing.Size(192, 24);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acInsert);
            this.alModule.Actions.Add(this.acInsertChild);
            this.alModule.Actions.Add(this.acExpandAll);
            this.alModule.Actions.Add(this.acCollapseAll);
            this.alModule.Actions.Add(this.acMoveUp);
            this.alModule.Actions.Add(this.acMoveDown);
            this.alModule.Actions.Add(this.acLevelUp);
            this.alModule.Actions.Add(this.acLevelDown);
            this.alModule.Actions.Add(this.acDeleteLB);
            this.alModule.Actions.Add(this.acBrowseBrother);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1CancelDistribute
            // 
            this.c1CancelDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1CancelDistribute.Image")));
            // 
            // c1Distribute
            // 
            this.c1Distribute.Image = ((System.Drawing.Image)(resources.GetObject("c1Distribute.Image")));
            // 
            // c1DistributeHistory
            // 
            this.c1DistributeHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeHistory.Image")));
            // 
            // c1BatchReportNext
            // 
            this.c1BatchReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReportNext.Image")));
            // 
            // c1BatchReject
            // 
            this.c1BatchReject.Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReject.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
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
            // dsGYSLB
            // 
            this.dsGYSLB.Name = "dsGYSLB";
            this.dsGYSLB.Owner = this;
            this.dsGYSLB.ViewProviders.Insert(0, this.gspViewProviderItem1);
            this.dsGYSLB.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsGYSLB_RecordChanged);
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsGYSLB.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.tblGYSLB;
            // 
            // tblGYSLB
            // 
            this.tblGYSLB.Database = this.dbModule;
            this.tblGYSLB.Name = "tblGYSLB";
            this.tblGYSLB.Owner = this;
            this.tblGYSLB.TableName = "ZY_HZDWLBZD";
            // 
            // ggGYSLB
            // 
            this.ggGYSLB.ConfigPath = null;
            this.ggGYSLB.DataSource = this.dsGYSLB;
            this.ggGYSLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggGYSLB.EnableExpr = null;
            this.ggGYSLB.ExtendObject = null;
            this.ggGYSLB.GridName = null;
            this.ggGYSLB.imageList = null;
            this.ggGYSLB.InLoadRowState = false;
            this.ggGYSLB.Location = new System.Drawing.Point(0, 25);
            this.ggGYSLB.Name = "ggGYSLB";
            this.ggGYSLB.Owner = this;
            this.ggGYSLB.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.AppForm;
            this.ggGYSLB.PersistentValue = "GYSLB.GSF";
            this.ggGYSLB.ReadonlyExpr = null;
            this.ggGYSLB.Size = new System.Drawing.Size(224, 380);
            this.ggGYSLB.TabIndex = 7;
            this.ggGYSLB.Text = "ggGYSLB";
            this.ggGYSLB.VisibleExpr = null;
            // 
            // pnlGYSLB
            // 
            this.pnlGYSLB.Controls.Add(this.ggGYSLB);
            this.pnlGYSLB.Controls.Add(this.gepsSearchControlGYSLB);
            this.pnlGYSLB.Controls.Add(this.dkLB);
            this.pnlGYSLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGYSLB.Location = new System.Drawing.Point(0, 0);
            this.pnlGYSLB.Name = "pnlGYSLB";
            this.pnlGYSLB.Size = new System.Drawing.Size(224, 430);
            this.pnlGYSLB.TabIndex = 9;
            // 
            // gepsSearchControlGYSLB
            // 
            this.gepsSearchControlGYSLB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gepsSearchControlGYSLB.Location = new System.Drawing.Point(0, 405);
            this.gepsSearchControlGYSLB.Name = "gepsSearchControlGYSLB";
            this.gepsSearchControlGYSLB.Owner = this;
            this.gepsSearchControlGYSLB.Size = new System.Drawing.Size(224, 25);
            this.gepsSearchControlGYSLB.TabIndex = 9;
            this.gepsSearchControlGYSLB.SearchControlBtnClicked += new Braletor.GEPS.Controls.ControlSearchHandle(this.gepsSearchControlGYSLB_SearchControlBtnClicked);
            // 
            // dkLB
            // 
            this.dkLB.AllowFloat = false;
            this.dkLB.AutoDockBottom = false;
            this.dkLB.AutoDockRight = false;
            this.dkLB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dkLB.BackgroundImage")));
            this.dkLB.Controls.Add(this.tbxDockLB);
            this.dkLB.Id = 2;
            this.dkLB.Location = new System.Drawing.Point(0, 0);
            this.dkLB.Name = "dkLB";
            this.dkLB.Size = new System.Drawing.Size(230, 25);
            // 
            // tbxDockLB
            // 
            this.tbxDockLB.AccessibleName = "Tool Bar";
            this.tbxDockLB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxDockLB.BackgroundImage")));
            this.tbxDockLB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxDockLB.Border.BottomEdge = false;
            this.tbxDockLB.Border.LeftEdge = false;
            this.tbxDockLB.Border.RightEdge = false;
            this.tbxDockLB.Border.TopEdge = false;
            this.tbxDockLB.Border.Width = 0;
            this.tbxDockLB.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxDockLB.CommandHolder = this.c1CommandHolder1;
            this.tbxDockLB.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert,
            this.c1CommandLinkInsertChild,
            this.c1CommandLinkDeleteLB,
            this.c1CommandLinkCollapseAll,
            this.c1CommandLBLink11,
            this.c1CommandLinkLevelUp,
            this.c1CommandLinkLevelDown,
            this.c1CommandLinkMoveDown,
            this.c1CommandLinkMoveUp});
            this.tbxDockLB.Location = new System.Drawing.Point(0, 0);
            this.tbxDockLB.Margin = new System.Windows.Forms.Padding(0);
            this.tbxDockLB.Movable = false;
            this.tbxDockLB.Name = "tbxDockLB";
            this.tbxDockLB.Size = new System.Drawing.Size(377, 24);
            this.tbxDockLB.Text = "gepsToolBar1";
            this.tbxDockLB.Visible = false;
            this.tbxDockLB.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxDockLB.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandLinkInsert
            // 
            this.c1CommandLinkInsert.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkInsert.Command = this.c1CommandInsert;
            this.c1CommandLinkInsert.OwnerDraw = true;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Name = "c1CommandInsert";
            this.c1CommandInsert.Text = "同级新增";
            // 
            // c1CommandLinkInsertChild
            // 
            this.c1CommandLinkInsertChild.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkInsertChild.Command = this.c1CommandInsertChild;
            this.c1CommandLinkInsertChild.OwnerDraw = true;
            this.c1CommandLinkInsertChild.SortOrder = 1;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandInsertChild, this.acInsertChild);
            this.c1CommandInsertChild.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsertChild.Image")));
            this.c1CommandInsertChild.Name = "c1CommandInsertChild";
            this.c1CommandInsertChild.Text = "下级新增";
            // 
            // c1CommandLinkDeleteLB
            // 
            this.c1CommandLinkDeleteLB.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkDeleteLB.Command = this.c1CommandDeleteLB;
            this.c1CommandLinkDeleteLB.OwnerDraw = true;
            this.c1CommandLinkDeleteLB.SortOrder = 2;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandDeleteLB, this.acDeleteLB);
            this.c1CommandDeleteLB.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteLB.Image")));
            this.c1CommandDeleteLB.Name = "c1CommandDeleteLB";
            this.c1CommandDeleteLB.Text = "删除";
            // 
            // c1CommandLinkCollapseAll
            // 
            this.c1CommandLinkCollapseAll.Command = this.c1CommandCollapseAll;
            this.c1CommandLinkCollapseAll.Delimiter = true;
            this.c1CommandLinkCollapseAll.OwnerDraw = true;
            this.c1CommandLinkCollapseAll.SortOrder = 3;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            this.c1CommandCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCollapseAll.Image")));
            this.c1CommandCollapseAll.Name = "c1CommandCollapseAll";
            this.c1CommandCollapseAll.Text = "全部折叠";
            // 
            // c1CommandLBLink11
            // 
            this.c1CommandLBLink11.Command = this.c1CommandLB8;
            this.c1CommandLBLink11.OwnerDraw = true;
            this.c1CommandLBLink11.SortOrder = 4;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandLB8, this.acExpandAll);
            this.c1CommandLB8.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLB8.Image")));
            this.c1CommandLB8.Name = "c1CommandLB8";
            this.c1CommandLB8.Text = "全部展开";
            // 
            // c1CommandLinkLevelUp
            // 
            this.c1CommandLinkLevelUp.Command = this.c1CommandLevelUp;
            this.c1CommandLinkLevelUp.OwnerDraw = true;
            this.c1CommandLinkLevelUp.SortOrder = 5;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandLevelUp, this.acLevelUp);
            this.c1CommandLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLevelUp.Image")));
            this.c1CommandLevelUp.Name = "c1CommandLevelUp";
            this.c1CommandLevelUp.Text = "升级";
            // 
            // c1CommandLinkLevelDown
            // 
            this.c1CommandLinkLevelDown.Command = this.c1CommandLevelDown;
            this.c1CommandLinkLevelDown.Delimiter = true;
            this.c1CommandLinkLevelDown.OwnerDraw = true;
            this.c1CommandLinkLevelDown.SortOrder = 6;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandLevelDown, this.acLevelDown);
            this.c1CommandLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLevelDown.Image")));
            this.c1CommandLevelDown.Name = "c1CommandLevelDown";
            this.c1CommandLevelDown.Text = "降级";
            // 
            // c1CommandLinkMoveDown
            // 
            this.c1CommandLinkMoveDown.Command = this.c1CommandMoveDown;
            this.c1CommandLinkMoveDown.OwnerDraw = true;
            this.c1CommandLinkMoveDown.SortOrder = 7;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            this.c1CommandMoveDown.Name = "c1CommandMoveDown";
            this.c1CommandMoveDown.Text = "下移";
            // 
            // c1CommandLinkMoveUp
            // 
            this.c1CommandLinkMoveUp.Command = this.c1CommandMoveUp;
            this.c1CommandLinkMoveUp.OwnerDraw = true;
            this.c1CommandLinkMoveUp.SortOrder = 8;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            this.c1CommandMoveUp.Name = "c1CommandMoveUp";
            this.c1CommandMoveUp.Text = "上移";
            // 
            // acInsert
            // 
            this.acInsert.DataSource = this.dsGYSLB;
            this.acInsert.EnableExpr = "@dsModule.canAdd and @dsModule.EntGroup";
            this.acInsert.Image = ((System.Drawing.Image)(resources.GetObject("acInsert.Image")));
            this.acInsert.ImageIndex = 6;
            this.acInsert.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikRecord;
            this.acInsert.Name = "acInsert";
            this.acInsert.OrderFieldName = "_SeqNo";
            this.acInsert.Owner = this;
            this.acInsert.Text = "同级新增";
            this.acInsert.ViewProvider = this.tblGYSLB;
            this.acInsert.VisibleExpr = "(@dsModule.EntGroup)";
            this.acInsert.AfterInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceAfterInsertEventHandler(this.acInsert_AfterInsert);
            // 
            // gspFieldValueItemLX
            // 
            this.gspFieldValueItemLX.FieldName = "LX";
            this.gspFieldValueItemLX.FieldVal = "HZDW.QTDW";
            // 
            // acInsertChild
            // 
            this.acInsertChild.DataSource = this.dsGYSLB;
            this.acInsertChild.EnableExpr = "@dsModule.canAdd and (@dsModule.EntGroup)";
            this.acInsertChild.Image = ((System.Drawing.Image)(resources.GetObject("acInsertChild.Image")));
            this.acInsertChild.ImageIndex = 40;
            this.acInsertChild.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikRecordChild;
            this.acInsertChild.Name = "acInsertChild";
            this.acInsertChild.OrderFieldName = "_SeqNo";
            this.acInsertChild.Owner = this;
            this.acInsertChild.Text = "下级新增";
            this.acInsertChild.ViewProvider = this.tblGYSLB;
            this.acInsertChild.VisibleExpr = "(@dsModule.EntGroup)";
            this.acInsertChild.AfterInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceAfterInsertEventHandler(this.acInsertChild_AfterInsert);
            // 
            // acExpandAll
            // 
            this.acExpandAll.EnableExpr = null;
            this.acExpandAll.ExpandType = Braletor.GSP.WinForm.Actions.GSPExpandType.etAll;
            this.acExpandAll.Grid = this.ggGYSLB;
            this.acExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("acExpandAll.Image")));
            this.acExpandAll.ImageIndex = 31;
            this.acExpandAll.Name = "acExpandAll";
            this.acExpandAll.Owner = this;
            this.acExpandAll.Text = "全部展开";
            this.acExpandAll.VisibleExpr = null;
            // 
            // acCollapseAll
            // 
            this.acCollapseAll.CollapseType = Braletor.GSP.WinForm.Actions.GSPCollapseType.etAll;
            this.acCollapseAll.EnableExpr = null;
            this.acCollapseAll.Grid = this.ggGYSLB;
            this.acCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("acCollapseAll.Image")));
            this.acCollapseAll.ImageIndex = 30;
            this.acCollapseAll.Name = "acCollapseAll";
            this.acCollapseAll.Owner = this;
            this.acCollapseAll.Text = "全部折叠";
            this.acCollapseAll.VisibleExpr = null;
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsGYSLB;
            this.acMoveUp.EnableExpr = "@dsModule.canAdd and (@dsModule.EntGroup)";
            this.acMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acMoveUp.Image")));
            this.acMoveUp.ImageIndex = 50;
            this.acMoveUp.Name = "acMoveUp";
            this.acMoveUp.OrderFieldName = "_SeqNo";
            this.acMoveUp.Owner = this;
            this.acMoveUp.Text = "上移";
            this.acMoveUp.VisibleExpr = "(@dsModule.EntGroup)";
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsGYSLB;
            this.acMoveDown.EnableExpr = "@dsModule.CanModify and not IsNull(@dsGYSLB)";
            this.acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = null;
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "下移";
            this.acMoveDown.VisibleExpr = "(@dsModule.EntGroup)";
            // 
            // acLevelUp
            // 
            this.acLevelUp.DataSource = this.dsGYSLB;
            this.acLevelUp.EnableExpr = "@dsModule.CanModify and not IsNull(@dsGYSLB)";
            this.acLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("acLevelUp.Image")));
            this.acLevelUp.ImageIndex = 52;
            this.acLevelUp.Name = "acLevelUp";
            this.acLevelUp.OrderFieldName = null;
            this.acLevelUp.Owner = this;
            this.acLevelUp.Text = "升级";
            this.acLevelUp.VisibleExpr = "(@dsModule.EntGroup)";
            // 
            // acLevelDown
            // 
            this.acLevelDown.DataSource = this.dsGYSLB;
            this.acLevelDown.EnableExpr = "@dsModule.CanModify and not IsNull(@dsGYSLB)";
            this.acLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("acLevelDown.Image")));
            this.acLevelDown.ImageIndex = 53;
            this.acLevelDown.Name = "acLevelDown";
            this.acLevelDown.OrderFieldName = null;
            this.acLevelDown.Owner = this;
            this.acLevelDown.Text = "降级";
            this.acLevelDown.VisibleExpr = "(@dsModule.EntGroup)";
            // 
            // acDeleteLB
            // 
            this.acDeleteLB.AutoExecuteTarget = false;
            this.acDeleteLB.ConfirmMsg = "确实要删除选中的项吗?";
            this.acDeleteLB.DataSource = this.dsGYSLB;
            this.acDeleteLB.EnableExpr = "@dsModule.CanDelete and not IsNull(@dsGYSLB)";
            this.acDeleteLB.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteLB.Image")));
            this.acDeleteLB.ImageIndex = 7;
            this.acDeleteLB.Name = "acDeleteLB";
            this.acDeleteLB.Owner = this;
            this.acDeleteLB.Text = "删除";
            this.acDeleteLB.VisibleExpr = "(@dsModule.EntGroup)";
            this.acDeleteLB.Executing += new System.EventHandler(this.acDeleteLB_Executing);
            // 
            // acBrowseBrother
            // 
            this.acBrowseBrother.EnableExpr = "";
            this.acBrowseBrother.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseBrother.Image")));
            this.acBrowseBrother.ImageIndex = 36;
            this.acBrowseBrother.Name = "acBrowseBrother";
            this.acBrowseBrother.Owner = this;
            this.acBrowseBrother.Text = "查看兄弟供应商";
            this.acBrowseBrother.VisibleExpr = null;
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink4.Command = this.c1CommandBrowseBrother;
            this.c1CommandLink4.SortOrder = 2;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandBrowseBrother, this.acBrowseBrother);
            this.c1CommandBrowseBrother.Image = ((System.Drawing.Image)(resources.GetObject("c1Command3.Image")));
            this.c1CommandBrowseBrother.Name = "c1CommandBrowseBrother";
            this.c1CommandBrowseBrother.Text = "查看兄弟供应商";
            this.c1CommandBrowseBrother.Visible = false;
            // 
            // tbDQFKRQ
            // 
            this.alModule.SetAction(this.tbDQFKRQ, this.acCancel);
            this.tbDQFKRQ.Image = ((System.Drawing.Image)(resources.GetObject("tbDQFKRQ.Image")));
            this.tbDQFKRQ.Name = "tbDQFKRQ";
            this.tbDQFKRQ.Text = "取消";
            // 
            // tbnGYSPJZT
            // 
            this.tbnGYSPJZT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnGYSPJZT.Command = this.c1CommandcboGYSPJZT;
            // 
            // c1CommandcboGYSPJZT
            // 
            this.c1CommandcboGYSPJZT.Control = this.cboGYSPJZT;
            this.c1CommandcboGYSPJZT.Name = "c1CommandcboGYSPJZT";
            this.c1CommandcboGYSPJZT.Text = "评价状态:";
            // 
            // cboGYSPJZT
            // 
            this.cboGYSPJZT.FormattingEnabled = true;
            this.cboGYSPJZT.Items.AddRange(new object[] {
            "合格",
            "不合格",
            "试用"});
            this.cboGYSPJZT.Location = new System.Drawing.Point(70, 2);
            this.cboGYSPJZT.Name = "cboGYSPJZT";
            this.cboGYSPJZT.Size = new System.Drawing.Size(121, 20);
            this.cboGYSPJZT.TabIndex = 6;
            // 
            // sccGYSWithLB
            // 
            this.sccGYSWithLB.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.sccGYSWithLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccGYSWithLB.Location = new System.Drawing.Point(247, 96);
            this.sccGYSWithLB.Name = "sccGYSWithLB";
            this.sccGYSWithLB.Panel1.Controls.Add(this.pnlGYSLB);
            this.sccGYSWithLB.Panel1.Text = "Panel1";
            this.sccGYSWithLB.Panel2.Controls.Add(this.spStrech);
            this.sccGYSWithLB.Panel2.Text = "Panel2";
            this.sccGYSWithLB.Size = new System.Drawing.Size(983, 430);
            this.sccGYSWithLB.SplitterPosition = 224;
            this.sccGYSWithLB.TabIndex = 10;
            this.sccGYSWithLB.Text = "splitContainerControl1";
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandNew2, this.acNew);
            this.c1CommandNew2.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNew2.Image")));
            this.c1CommandNew2.Name = "c1CommandNew2";
            this.c1CommandNew2.Text = "新增";
            // 
            // c1btiDelete
            // 
            this.c1btiDelete.Command = this.c1CommandDelete;
            this.c1btiDelete.SortOrder = 1;
            // 
            // c1tbiSave
            // 
            this.c1tbiSave.Command = this.c1commandSave;
            this.c1tbiSave.SortOrder = 2;
            // 
            // c1btiCancel
            // 
            this.c1btiCancel.Command = this.c1commandCancel;
            this.c1btiCancel.SortOrder = 3;
            // 
            // c1btiClose
            // 
            this.c1btiClose.Command = this.c1commandClose;
            this.c1btiClose.Delimiter = true;
            this.c1btiClose.SortOrder = 4;
            // 
            // c1btiNew
            // 
            this.c1btiNew.Command = this.c1CommandNew2;
            // 
            // GEPSGYSWithLBFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sccGYSWithLB);
            this.Name = "GEPSGYSWithLBFrame";
            this.Size = new System.Drawing.Size(1230, 526);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.c1CommandDock1, 0);
            this.Controls.SetChildIndex(this.mbPanel1, 0);
            this.Controls.SetChildIndex(this.sccGYSWithLB, 0);
            this.pnlFilter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).EndInit();
            this.c1CommandDock1.ResumeLayout(false);
            this.c1SideToolBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).EndInit();
            this.tsList.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            this.tbOrgFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.pnlGYSLB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dkLB)).EndInit();
            this.dkLB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sccGYSWithLB)).EndInit();
            this.sccGYSWithLB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected internal Braletor.GEPS.Data.GEPSDataSource dsGYSLB;
        protected internal GEPSGrid ggGYSLB;
        protected internal GSPTable tblGYSLB;
        protected internal GSPViewProviderItem gspViewProviderItem1;
        protected internal System.Windows.Forms.Panel pnlGYSLB;
        protected internal C1.Win.C1Command.C1Command c1CommandInsertChild;
        protected internal C1.Win.C1Command.C1Command c1CommandLevelDown;
        protected internal C1.Win.C1Command.C1Command c1CommandLevelUp;
        protected internal C1.Win.C1Command.C1Command c1CommandMoveDown;
        protected internal C1.Win.C1Command.C1Command c1CommandMoveUp;
        protected internal C1.Win.C1Command.C1Command c1CommandDeleteLB;
        protected internal C1.Win.C1Command.C1Command c1CommandCollapseAll;
        protected internal C1.Win.C1Command.C1Command c1CommandLB8;
        protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acInsert;
        protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acInsertChild;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridExpandAction acExpandAll;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridCollapseAction acCollapseAll;
        protected internal Braletor.GSP.WinForm.Actions.GSPMoveUpAction acMoveUp;
        protected internal Braletor.GSP.WinForm.Actions.GSPMoveDownAction acMoveDown;
        protected internal Braletor.GSP.WinForm.Actions.GSPLevelUpAction acLevelUp;
        protected internal Braletor.GSP.WinForm.Actions.GSPLevelDownAction acLevelDown;
        protected internal Braletor.GSP.WinForm.Actions.GSPDeleteAction acDeleteLB;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acBrowseBrother;
        protected internal C1.Win.C1Command.C1Command c1CommandInsert;
        protected internal C1.Win.C1Command.C1Command c1CommandBrowseBrother;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItemLX;
        private Braletor.GEPS.Controls.GEPSToolbarDock dkLB;
        protected internal Braletor.GEPS.Controls.GEPSToolBar tbxDockLB;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkInsert;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkInsertChild;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkDeleteLB;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkCollapseAll;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLBLink11;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkLevelUp;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkLevelDown;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkMoveDown;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkMoveUp;
        private C1.Win.C1Command.C1Command tbDQFKRQ;
        private Braletor.GEPS.Controls.GEPSSearchControl gepsSearchControlGYSLB;
        private C1.Win.C1Command.C1CommandControl c1CommandcboGYSPJZT;
        private Braletor.GEPS.Controls.CheckComboBox cboGYSPJZT;
        private C1.Win.C1Command.C1CommandLink tbnGYSPJZT;

        protected internal DevExpress.XtraEditors.SplitContainerControl sccGYSWithLB;
        private C1.Win.C1Command.C1Command c1CommandNew2;
        private C1.Win.C1Command.C1CommandLink c1tbiSave;
        private C1.Win.C1Command.C1CommandLink c1btiDelete;
        private C1.Win.C1Command.C1CommandLink c1btiCancel;
        private C1.Win.C1Command.C1CommandLink c1btiClose;
        private C1.Win.C1Command.C1CommandLink c1btiNew;

    }
}
