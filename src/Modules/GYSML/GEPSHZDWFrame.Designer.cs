namespace Braletor.GEPS.Business.Modules.GYSML
{
    partial class GEPSHZDWFrame
    {
        private System.ComponentModel.IContainer components;
        protected internal C1.Win.C1Command.C1Command c1CommandFirst;
        protected internal C1.Win.C1Command.C1Command c1CommandPrior;
        protected internal C1.Win.C1Command.C1Command c1CommandNext;
        protected internal C1.Win.C1Command.C1Command c1CommandLast;
        protected internal Braletor.GSP.WinForm.Actions.GSPPriorAction acPrior;
        protected internal Braletor.GSP.WinForm.Actions.GSPFirstAction acFirst;
        protected internal Braletor.GSP.WinForm.Actions.GSPNextAction acNext;
        protected internal Braletor.GSP.WinForm.Actions.GSPLastAction acLast;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acSetGYS;
        protected internal C1.Win.C1Command.C1Command c1CommandBJGGYS;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkBJGGYS;
        protected internal C1.Win.C1Command.C1Command c1CommandExportExcel;
        protected internal C1.Win.C1Command.C1Command c1CommandImportExcel;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acThisFilter;
        protected internal Braletor.GEPS.Controls.GEPSToolBar tbThsiFilter;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction acImportExcel;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acExportExcel;
        protected internal C1.Win.C1Command.C1CommandLink tbnFirst;
        protected internal C1.Win.C1Command.C1CommandLink tbnPrior;
        protected internal C1.Win.C1Command.C1CommandLink tbnNext;
        protected internal C1.Win.C1Command.C1CommandLink tbnLast;
        protected internal C1.Win.C1Command.C1CommandLink tbnExportExcel;
        protected internal C1.Win.C1Command.C1CommandLink tbnImportExcel;
        private Braletor.GEPS.Data.GEPSSubModel smCheckUnique;
        private C1.Win.C1Command.C1Command c1CommandacExcelImport;
        private Braletor.GSP.WinForm.Actions.GSPAction acExcelImport;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandLink clCLImportExcel;
        private C1.Win.C1Command.C1CommandLink c1CLExcelImport;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHZDWFrame));
            this.tbnFirst = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandFirst = new C1.Win.C1Command.C1Command();
            this.tbnPrior = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandPrior = new C1.Win.C1Command.C1Command();
            this.tbnNext = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNext = new C1.Win.C1Command.C1Command();
            this.tbnLast = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLast = new C1.Win.C1Command.C1Command();
            this.acPrior = new Braletor.GSP.WinForm.Actions.GSPPriorAction();
            this.acFirst = new Braletor.GSP.WinForm.Actions.GSPFirstAction();
            this.acNext = new Braletor.GSP.WinForm.Actions.GSPNextAction();
            this.acLast = new Braletor.GSP.WinForm.Actions.GSPLastAction();
            this.acSetGYS = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandBJGGYS = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkBJGGYS = new C1.Win.C1Command.C1CommandLink();
            this.tbnExportExcel = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandExportExcel = new C1.Win.C1Command.C1Command();
            this.tbnImportExcel = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandImportExcel = new C1.Win.C1Command.C1Command();
            this.acThisFilter = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.tbThsiFilter = new Braletor.GEPS.Controls.GEPSToolBar();
            this.acImportExcel = new Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction();
            this.acExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.smCheckUnique = new Braletor.GEPS.Data.GEPSSubModel();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandacExcelImport = new C1.Win.C1Command.C1Command();
            this.acExcelImport = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.clCLImportExcel = new C1.Win.C1Command.C1CommandLink();
            this.c1CLExcelImport = new C1.Win.C1Command.C1CommandLink();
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
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // FilterFrame
            // 
            this.FilterFrame.Size = new System.Drawing.Size(218, 349);
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(218, 386);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 349);
            // 
            // btnFilter_MB
            // 
            this.alModule.SetAction(this.btnFilter_MB, this.acFilter);
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.Location = new System.Drawing.Point(0, 24);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandDock1
            // 
            this.c1CommandDock1.Location = new System.Drawing.Point(0, 72);
            this.c1CommandDock1.Size = new System.Drawing.Size(29, 406);
            this.c1CommandDock1.Visible = false;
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
            this.c1SideToolBar.Size = new System.Drawing.Size(29, 406);
            // 
            // c1CommandNew
            // 
            this.alModule.SetAction(this.c1CommandNew, this.acNew);
            // 
            // mbPanel1
            // 
            this.mbPanel1.CloseButtonVisible = true;
            this.mbPanel1.HeadVisible = true;
            this.mbPanel1.Location = new System.Drawing.Point(29, 72);
            this.mbPanel1.Size = new System.Drawing.Size(218, 406);
            this.mbPanel1.Visible = true;
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(247, 72);
            this.spStrech.Size = new System.Drawing.Size(1001, 406);
            // 
            // btnSwitch
            // 
            this.btnSwitch.SortOrder = 0;
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Delimiter = false;
            this.btnDelete.SortOrder = 3;
            // 
            // c1CommandDelete
            // 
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
            this.pcDetail.Size = new System.Drawing.Size(1001, 163);
            // 
            // tsList
            // 
            this.tsList.Size = new System.Drawing.Size(993, 212);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(1001, 238);
            // 
            // tsInfo
            // 
            this.tsInfo.Size = new System.Drawing.Size(511, 212);
            // 
            // ggList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggList, this.pmList);
            this.ggList.Size = new System.Drawing.Size(993, 212);
            this.ggList.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggList_BeginBindEvents);
            // 
            // pmList
            // 
            this.pmList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.clCLImportExcel,
            this.c1CLExcelImport});
            // 
            // grgInfo
            // 
            this.grgInfo.Size = new System.Drawing.Size(511, 177);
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
            this.c1CommandLinkExportAll,
            this.c1tbxiDistribute,
            this.c1CommandLink1,
            this.tbnImportExcel,
            this.tbnExportExcel,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1370, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExcelImport);
            // 
            // tbnUndo
            // 
            this.tbnUndo.Delimiter = true;
            this.tbnUndo.SortOrder = 4;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 5;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 6;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 7;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 8;
            // 
            // tbnFlow
            // 
            this.tbnFlow.Delimiter = true;
            this.tbnFlow.SortOrder = 13;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 14;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 20;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 21;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 16;
            // 
            // dkModule
            // 
            this.dkModule.Controls.Add(this.tbThsiFilter);
            this.dkModule.Size = new System.Drawing.Size(1248, 72);
            this.dkModule.Controls.SetChildIndex(this.tbFilter, 0);
            this.dkModule.Controls.SetChildIndex(this.tbModule, 0);
            this.dkModule.Controls.SetChildIndex(this.tbOrgFilter, 0);
            this.dkModule.Controls.SetChildIndex(this.tbThsiFilter, 0);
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
            this.alModule.Actions.Add(this.acSetGYS);
            this.alModule.Actions.Add(this.acPrior);
            this.alModule.Actions.Add(this.acFirst);
            this.alModule.Actions.Add(this.acNext);
            this.alModule.Actions.Add(this.acLast);
            this.alModule.Actions.Add(this.acThisFilter);
            this.alModule.Actions.Add(this.acImportExcel);
            this.alModule.Actions.Add(this.acExportExcel);
            this.alModule.Actions.Add(this.acExcelImport);
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 15;
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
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
            // tbnFirst
            // 
            this.tbnFirst.Command = this.c1CommandFirst;
            this.tbnFirst.Delimiter = true;
            this.tbnFirst.SortOrder = 9;
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.c1CommandFirst.Name = "c1CommandFirst";
            this.c1CommandFirst.Text = "首单据";
            // 
            // tbnPrior
            // 
            this.tbnPrior.Command = this.c1CommandPrior;
            this.tbnPrior.SortOrder = 10;
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.c1CommandPrior.Name = "c1CommandPrior";
            this.c1CommandPrior.Text = "前单据";
            // 
            // tbnNext
            // 
            this.tbnNext.Command = this.c1CommandNext;
            this.tbnNext.SortOrder = 11;
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.c1CommandNext.Name = "c1CommandNext";
            this.c1CommandNext.Text = "后单据";
            // 
            // tbnLast
            // 
            this.tbnLast.Command = this.c1CommandLast;
            this.tbnLast.SortOrder = 12;
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            this.c1CommandLast.Name = "c1CommandLast";
            this.c1CommandLast.Text = "末单据";
            // 
            // acPrior
            // 
            this.acPrior.DataSource = this.dsList;
            this.acPrior.EnableExpr = null;
            this.acPrior.Image = ((System.Drawing.Image)(resources.GetObject("acPrior.Image")));
            this.acPrior.ImageIndex = 11;
            this.acPrior.Name = "acPrior";
            this.acPrior.Owner = this;
            this.acPrior.Text = "前单据";
            this.acPrior.ToolTipText = "上一条";
            this.acPrior.VisibleExpr = null;
            // 
            // acFirst
            // 
            this.acFirst.DataSource = this.dsList;
            this.acFirst.EnableExpr = null;
            this.acFirst.Image = ((System.Drawing.Image)(resources.GetObject("acFirst.Image")));
            this.acFirst.ImageIndex = 10;
            this.acFirst.Name = "acFirst";
            this.acFirst.Owner = this;
            this.acFirst.Text = "首单据";
            this.acFirst.ToolTipText = "第一条";
            this.acFirst.VisibleExpr = null;
            // 
            // acNext
            // 
            this.acNext.DataSource = this.dsList;
            this.acNext.EnableExpr = null;
            this.acNext.Image = ((System.Drawing.Image)(resources.GetObject("acNext.Image")));
            this.acNext.ImageIndex = 12;
            this.acNext.Name = "acNext";
            this.acNext.Owner = this;
            this.acNext.Text = "后单据";
            this.acNext.ToolTipText = "下一条";
            this.acNext.VisibleExpr = null;
            // 
            // acLast
            // 
            this.acLast.DataSource = this.dsList;
            this.acLast.EnableExpr = null;
            this.acLast.Image = ((System.Drawing.Image)(resources.GetObject("acLast.Image")));
            this.acLast.ImageIndex = 13;
            this.acLast.Name = "acLast";
            this.acLast.Owner = this;
            this.acLast.Text = "末单据";
            this.acLast.ToolTipText = "最后一条";
            this.acLast.VisibleExpr = null;
            // 
            // acSetGYS
            // 
            this.acSetGYS.EnableExpr = "@dsModule.CanModuleModify";
            this.acSetGYS.ImageIndex = 32;
            this.acSetGYS.Name = "acSetGYS";
            this.acSetGYS.Owner = this;
            this.acSetGYS.Text = "设为本机构供应商";
            this.acSetGYS.VisibleExpr = "not @dsModule.EntProject";
            this.acSetGYS.Executing += new System.EventHandler(this.acSetGYS_Executing);
            this.acSetGYS.Updating += new System.EventHandler(this.acSetGYS_Updating);
            // 
            // c1CommandBJGGYS
            // 
            this.alModule.SetAction(this.c1CommandBJGGYS, this.acSetGYS);
            this.c1CommandBJGGYS.Name = "c1CommandBJGGYS";
            this.c1CommandBJGGYS.Text = "设为本机构供应商";
            // 
            // c1CommandLinkBJGGYS
            // 
            this.c1CommandLinkBJGGYS.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkBJGGYS.Command = this.c1CommandBJGGYS;
            this.c1CommandLinkBJGGYS.Delimiter = true;
            this.c1CommandLinkBJGGYS.SortOrder = 1;
            // 
            // tbnExportExcel
            // 
            this.tbnExportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnExportExcel.Command = this.c1CommandExportExcel;
            this.tbnExportExcel.SortOrder = 19;
            // 
            // c1CommandExportExcel
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Name = "c1CommandExportExcel";
            this.c1CommandExportExcel.Text = "导出Excel";
            // 
            // tbnImportExcel
            // 
            this.tbnImportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnImportExcel.Command = this.c1CommandImportExcel;
            this.tbnImportExcel.SortOrder = 18;
            // 
            // c1CommandImportExcel
            // 
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Enabled = false;
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.c1CommandImportExcel.Name = "c1CommandImportExcel";
            this.c1CommandImportExcel.Text = "导入Excel";
            // 
            // acThisFilter
            // 
            this.acThisFilter.EnableExpr = null;
            this.acThisFilter.Image = ((System.Drawing.Image)(resources.GetObject("acThisFilter.Image")));
            this.acThisFilter.ImageIndex = 17;
            this.acThisFilter.Name = "acThisFilter";
            this.acThisFilter.Owner = this;
            this.acThisFilter.Text = "查询";
            this.acThisFilter.ToolTipText = "查询";
            this.acThisFilter.VisibleExpr = null;
            this.acThisFilter.Executing += new System.EventHandler(this.acThisFilter_Executing);
            // 
            // tbThsiFilter
            // 
            this.tbThsiFilter.AccessibleName = "Tool Bar";
            this.tbThsiFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbThsiFilter.BackgroundImage")));
            this.tbThsiFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbThsiFilter.Border.BottomEdge = false;
            this.tbThsiFilter.Border.LeftEdge = false;
            this.tbThsiFilter.Border.RightEdge = false;
            this.tbThsiFilter.Border.TopEdge = false;
            this.tbThsiFilter.Border.Width = 0;
            this.tbThsiFilter.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbThsiFilter.CommandHolder = this.c1CommandHolder1;
            this.tbThsiFilter.Location = new System.Drawing.Point(0, 48);
            this.tbThsiFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbThsiFilter.Movable = false;
            this.tbThsiFilter.Name = "tbThsiFilter";
            this.tbThsiFilter.Size = new System.Drawing.Size(24, 24);
            this.tbThsiFilter.Text = "tbThsiFilter";
            this.tbThsiFilter.Visible = false;
            this.tbThsiFilter.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbThsiFilter.VisualStyleBase = ((C1.Win.C1Command.VisualStyle)(12));
            // 
            // acImportExcel
            // 
            this.acImportExcel.Enabled = false;
            this.acImportExcel.EnableExpr = "@dsModule.CanModify";
            this.acImportExcel.Grid = this.ggList;
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.Name = "acImportExcel";
            this.acImportExcel.Owner = this;
            this.acImportExcel.Text = "导入Excel";
            this.acImportExcel.ToolTipText = "导入Excel";
            this.acImportExcel.VisibleExpr = null;
            this.acImportExcel.ExecuteUpdateField += new Braletor.GSP.WinForm.Grids.GSPExecuteUpdateExcelFieldEventHandler(this.acImportExcel_ExecuteUpdateField);
            this.acImportExcel.Executing += new System.EventHandler(this.acImportExcel_Executing);
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = null;
            this.acExportExcel.Grid = this.ggList;
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出Excel";
            this.acExportExcel.ToolTipText = "导出Excel";
            this.acExportExcel.VisibleExpr = null;
            // 
            // smCheckUnique
            // 
            this.smCheckUnique.ModuleCode = "MODULE.CheckHZDWUnique";
            this.smCheckUnique.Name = "d1a5973d-b98c-41de-be6f-2f35cc1bf8dd";
            this.smCheckUnique.Owner = this;
            this.smCheckUnique.PersistentValue = null;
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink1.Command = this.c1CommandacExcelImport;
            this.c1CommandLink1.SortOrder = 17;
            // 
            // c1CommandacExcelImport
            // 
            this.alModule.SetAction(this.c1CommandacExcelImport, this.acExcelImport);
            this.c1CommandacExcelImport.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExcelImport.Image")));
            this.c1CommandacExcelImport.Name = "c1CommandacExcelImport";
            this.c1CommandacExcelImport.Text = "导入Excel";
            // 
            // acExcelImport
            // 
            this.acExcelImport.EnableExpr = null;
            this.acExcelImport.Image = ((System.Drawing.Image)(resources.GetObject("acExcelImport.Image")));
            this.acExcelImport.ImageIndex = 87;
            this.acExcelImport.Name = "acExcelImport";
            this.acExcelImport.Owner = this;
            this.acExcelImport.Text = "导入Excel";
            this.acExcelImport.ToolTipText = "导入Excel";
            this.acExcelImport.VisibleExpr = null;
            this.acExcelImport.Executing += new System.EventHandler(this.acExcelImport_Executing);
            this.acExcelImport.Updating += new System.EventHandler(this.acExcelImport_Updating);
            // 
            // clCLImportExcel
            // 
            this.clCLImportExcel.Command = this.c1CommandImportExcel;
            // 
            // c1CLExcelImport
            // 
            this.c1CLExcelImport.Command = this.c1CommandacExcelImport;
            this.c1CLExcelImport.SortOrder = 1;
            this.c1CLExcelImport.Text = "导入Excel";
            // 
            // GEPSHZDWFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHZDWFrame";
            this.Size = new System.Drawing.Size(1248, 478);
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
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
