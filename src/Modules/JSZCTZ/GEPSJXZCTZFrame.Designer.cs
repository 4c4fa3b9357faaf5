namespace Braletor.GEPS.Business.Modules.JSZCTZ
{
    partial class GEPSJXZCTZFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private C1.Win.C1Command.C1CommandLink tbnDQFBZK;
        private C1.Win.C1Command.C1CommandControl c1CommandDQFBZK;
        private C1.Win.C1Command.C1CommandLink tbnLSFBZK;
        private C1.Win.C1Command.C1CommandControl c1CommandLSZCZK;
        private C1.Win.C1Command.C1CommandLink tbnSYZTLabel;
        private C1.Win.C1Command.C1CommandControl c1CommandSYZTLabel;
        private C1.Win.C1Command.C1CommandLink btnSYZT;
        private C1.Win.C1Command.C1CommandControl c1CommandSYZT;
        private GSP.WinForm.GSPDBRadioButton rbDQZCZK;
        private GSP.WinForm.GSPDBRadioButton rbLSZCZK;
        private System.Windows.Forms.Label label2;
        private GEPS.Controls.CheckComboBox cboSYZT;
        private DevExpress.XtraTab.XtraTabPage tsFQXX;
        private DevExpress.XtraTab.XtraTabPage tsDBXX;
        private DevExpress.XtraTab.XtraTabPage tsBFXX;
        private GEPSJXZCTZFQXXDetailFrame FQXXDetailFrame;
        private ClientFramework.Templates.GEPSModuleRecordGridDetailFrame DBXXDetailFrame;
        private ClientFramework.Templates.GEPSModuleRecordGridDetailFrame BFXXDetailFrame;
        private C1.Win.C1Command.C1Command c1CommandCancelSZ;
        private C1.Win.C1Command.C1CommandLink c1btnCancelSZ;
        private GSP.WinForm.Actions.GSPAction acCancelTZ;
        private GSP.WinForm.Actions.GSPGridExportExcelAction acExportExcel;
        private C1.Win.C1Command.C1CommandLink c1CLink;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXZCTZFrame));
            this.tbnDQFBZK = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDQFBZK = new C1.Win.C1Command.C1CommandControl();
            this.rbDQZCZK = new Braletor.GSP.WinForm.GSPDBRadioButton();
            this.tbnLSFBZK = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLSZCZK = new C1.Win.C1Command.C1CommandControl();
            this.rbLSZCZK = new Braletor.GSP.WinForm.GSPDBRadioButton();
            this.tbnSYZTLabel = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSYZTLabel = new C1.Win.C1Command.C1CommandControl();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSYZT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSYZT = new C1.Win.C1Command.C1CommandControl();
            this.cboSYZT = new Braletor.GEPS.Controls.CheckComboBox(this.components);
            this.tsFQXX = new DevExpress.XtraTab.XtraTabPage();
            this.FQXXDetailFrame = new Braletor.GEPS.Business.Modules.JSZCTZ.GEPSJXZCTZFQXXDetailFrame();
            this.DBXXDetailFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSModuleRecordGridDetailFrame();
            this.tsDBXX = new DevExpress.XtraTab.XtraTabPage();
            this.tsBFXX = new DevExpress.XtraTab.XtraTabPage();
            this.BFXXDetailFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSModuleRecordGridDetailFrame();
            this.c1btnCancelSZ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCancelSZ = new C1.Win.C1Command.C1Command();
            this.acCancelTZ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.c1CLink = new C1.Win.C1Command.C1CommandLink();
            this.pnlFilter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).BeginInit();
            this.c1CommandDock1.SuspendLayout();
            this.c1SideToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).BeginInit();
            this.pcDetail.SuspendLayout();
            this.tsList.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.tsFQXX.SuspendLayout();
            this.tsDBXX.SuspendLayout();
            this.tsBFXX.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilter
            // 
            this.FilterFrame.ConfigPath = "MODULE.JXZCTZ";
            this.FilterFrame.Size = new System.Drawing.Size(218, 448);
            this.pnlFilter.Size = new System.Drawing.Size(218, 485);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 448);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.btnFilter_MB, this.acFilter);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Size = new System.Drawing.Size(879, 2);
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDQFBZK,
            this.tbnLSFBZK,
            this.tbnSYZTLabel,
            this.btnSYZT});
            this.tbFilter.Controls.Add(this.rbDQZCZK);
            this.tbFilter.Controls.Add(this.rbLSZCZK);
            this.tbFilter.Controls.Add(this.label2);
            this.tbFilter.Controls.Add(this.cboSYZT);
            this.tbFilter.Location = new System.Drawing.Point(0, 24);
            this.tbFilter.Size = new System.Drawing.Size(396, 24);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandDock1
            // 
            this.c1CommandDock1.Location = new System.Drawing.Point(0, 72);
            this.c1CommandDock1.Size = new System.Drawing.Size(29, 505);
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
            this.c1SideToolBar.Size = new System.Drawing.Size(29, 505);
            // 
            // c1CommandNew
            // 
            this.alModule.SetAction(this.c1CommandNew, this.acNew);
            this.c1CommandNew.Visible = false;
            // 
            // mbPanel1
            // 
            this.mbPanel1.CloseButtonVisible = true;
            this.mbPanel1.HeadVisible = true;
            this.mbPanel1.Location = new System.Drawing.Point(29, 72);
            this.mbPanel1.Size = new System.Drawing.Size(218, 505);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(247, 72);
            this.spStrech.Size = new System.Drawing.Size(632, 505);
            // 
            // btnDelete
            // 
            this.btnDelete.SortOrder = 5;
            // 
            // acNew
            // 
            this.acNew.EnableExpr = "False";
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "False";
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Visible = false;
            // 
            // pcDetail
            // 
            this.pcDetail.Appearance.BackColor = System.Drawing.Color.White;
            this.pcDetail.Appearance.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(209, 217, 221);
            this.pcDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.pcDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcDetail.SelectedTabPage = this.tsFQXX;
            this.pcDetail.Size = new System.Drawing.Size(632, 262);
            this.pcDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsDBXX,
            this.tsFQXX,
            this.tsBFXX});
            // 
            // tsList
            // 
            this.tsList.Size = new System.Drawing.Size(624, 212);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(632, 238);
            // 
            // tsInfo
            // 
            this.tsInfo.Size = new System.Drawing.Size(624, 212);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggList, this.pmList);
            // 
            // ggList
            // 
            this.ggList.Size = new System.Drawing.Size(624, 212);
            // 
            // tblList
            // 
            this.tblList.TableName = "JX_TZ";
            // 
            // pmList
            // 
            this.pmList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CLink});
            // 
            // grgInfo
            // 
            this.grgInfo.Size = new System.Drawing.Size(624, 177);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(624, 35);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.btnSwitch,
            this.btnNew,
            this.c1btnCancelSZ,
            this.btnDelete,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.c1CommandLinkExportAll,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(942, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandDQFBZK);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLSZCZK);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSYZTLabel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSYZT);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCancelSZ);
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
            this.tbnFlow.SortOrder = 9;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 10;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 12;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 13;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 11;
            // 
            // dkModule
            // 
            this.dkModule.Location = new System.Drawing.Point(0, 2);
            this.dkModule.Size = new System.Drawing.Size(879, 70);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.Visible = false;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acCancelTZ);
            this.alModule.Actions.Add(this.acExportExcel);
            this.alModule.SetAction(this.c1ExportExcel, this.acExportExcel);
            this.c1ExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1ExportExcel.Image")));
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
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
            // tbnDQFBZK
            // 
            this.tbnDQFBZK.Command = this.c1CommandDQFBZK;
            this.tbnDQFBZK.OwnerDraw = true;
            this.tbnDQFBZK.Text = "New Command";
            // 
            // c1CommandDQFBZK
            // 
            this.c1CommandDQFBZK.Control = this.rbDQZCZK;
            this.c1CommandDQFBZK.Name = "c1CommandDQFBZK";
            this.c1CommandDQFBZK.Text = "New Command";
            // 
            // rbDQZCZK
            // 
            this.rbDQZCZK.AutoSize = true;
            this.rbDQZCZK.BackColor = System.Drawing.Color.Transparent;
            this.rbDQZCZK.Checked = true;
            this.rbDQZCZK.CheckedFieldValue = "";
            this.rbDQZCZK.DataSource = null;
            this.rbDQZCZK.EnableExpr = null;
            this.rbDQZCZK.FieldName = null;
            this.rbDQZCZK.Location = new System.Drawing.Point(1, 4);
            this.rbDQZCZK.Name = "rbDQZCZK";
            this.rbDQZCZK.Size = new System.Drawing.Size(95, 16);
            this.rbDQZCZK.TabIndex = 1;
            this.rbDQZCZK.TabStop = true;
            this.rbDQZCZK.Text = "当前资产状况";
            this.rbDQZCZK.UseVisualStyleBackColor = false;
            this.rbDQZCZK.VisibleExpr = null;
            this.rbDQZCZK.CheckedChanged += new System.EventHandler(this.acZTQHExecute);
            // 
            // tbnLSFBZK
            // 
            this.tbnLSFBZK.Command = this.c1CommandLSZCZK;
            this.tbnLSFBZK.OwnerDraw = true;
            this.tbnLSFBZK.SortOrder = 1;
            this.tbnLSFBZK.Text = "New Command";
            // 
            // c1CommandLSZCZK
            // 
            this.c1CommandLSZCZK.Control = this.rbLSZCZK;
            this.c1CommandLSZCZK.Name = "c1CommandLSZCZK";
            this.c1CommandLSZCZK.Text = "New Command";
            // 
            // rbLSZCZK
            // 
            this.rbLSZCZK.AutoSize = true;
            this.rbLSZCZK.BackColor = System.Drawing.Color.Transparent;
            this.rbLSZCZK.CheckedFieldValue = "";
            this.rbLSZCZK.DataSource = null;
            this.rbLSZCZK.EnableExpr = null;
            this.rbLSZCZK.FieldName = null;
            this.rbLSZCZK.Location = new System.Drawing.Point(98, 4);
            this.rbLSZCZK.Name = "rbLSZCZK";
            this.rbLSZCZK.Size = new System.Drawing.Size(95, 16);
            this.rbLSZCZK.TabIndex = 2;
            this.rbLSZCZK.TabStop = true;
            this.rbLSZCZK.Text = "历史资产状况";
            this.rbLSZCZK.UseVisualStyleBackColor = false;
            this.rbLSZCZK.VisibleExpr = null;
            this.rbLSZCZK.CheckedChanged += new System.EventHandler(this.acZTQHExecute);
            // 
            // tbnSYZTLabel
            // 
            this.tbnSYZTLabel.Command = this.c1CommandSYZTLabel;
            this.tbnSYZTLabel.OwnerDraw = true;
            this.tbnSYZTLabel.SortOrder = 2;
            this.tbnSYZTLabel.Text = "New Command";
            // 
            // c1CommandSYZTLabel
            // 
            this.c1CommandSYZTLabel.Control = this.label2;
            this.c1CommandSYZTLabel.Name = "c1CommandSYZTLabel";
            this.c1CommandSYZTLabel.Text = "New Command";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(195, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "  使用状态: ";
            // 
            // btnSYZT
            // 
            this.btnSYZT.Command = this.c1CommandSYZT;
            this.btnSYZT.OwnerDraw = true;
            this.btnSYZT.SortOrder = 3;
            this.btnSYZT.Text = "New Command";
            // 
            // c1CommandSYZT
            // 
            this.c1CommandSYZT.Control = this.cboSYZT;
            this.c1CommandSYZT.Name = "c1CommandSYZT";
            this.c1CommandSYZT.Text = "使用状态";
            // 
            // cboSYZT
            // 
            this.cboSYZT.FormattingEnabled = true;
            this.cboSYZT.Items.AddRange(new object[] {
            "在用",
            "闲置",
            "封存",
            "报废",
            "调拨/抵账",
            "已处置"});
            this.cboSYZT.Location = new System.Drawing.Point(274, 2);
            this.cboSYZT.Name = "cboSYZT";
            this.cboSYZT.Size = new System.Drawing.Size(121, 20);
            this.cboSYZT.TabIndex = 4;
            // 
            // tsFQXX
            // 
            this.tsFQXX.Controls.Add(this.FQXXDetailFrame);
            this.tsFQXX.Name = "tsFQXX";
            this.tsFQXX.Size = new System.Drawing.Size(632, 239);
            this.tsFQXX.Text = "封存/启封信息";
            // 
            // FQXXDetailFrame
            // 
            this.FQXXDetailFrame.Caption = "封存/启封信息";
            this.FQXXDetailFrame.ConfigPath = null;
            this.FQXXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FQXXDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.FQXXDetailFrame.Name = "FQXXDetailFrame";
            this.FQXXDetailFrame.Owner = this;
            this.FQXXDetailFrame.Size = new System.Drawing.Size(632, 239);
            this.FQXXDetailFrame.TabIndex = 0;
            // 
            // DBXXDetailFrame
            // 
            this.DBXXDetailFrame.Caption = "调拨信息";
            this.DBXXDetailFrame.ConfigPath = null;
            this.DBXXDetailFrame.DataSource = null;
            this.DBXXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DBXXDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.DBXXDetailFrame.Name = "DBXXDetailFrame";
            this.DBXXDetailFrame.Owner = this;
            this.DBXXDetailFrame.Size = new System.Drawing.Size(519, 114);
            this.DBXXDetailFrame.TabIndex = 0;
            // 
            // tsDBXX
            // 
            this.tsDBXX.Controls.Add(this.DBXXDetailFrame);
            this.tsDBXX.Name = "tsDBXX";
            this.tsDBXX.Size = new System.Drawing.Size(519, 114);
            this.tsDBXX.Text = "调拨信息";
            // 
            // tsBFXX
            // 
            this.tsBFXX.Controls.Add(this.BFXXDetailFrame);
            this.tsBFXX.Name = "tsBFXX";
            this.tsBFXX.Size = new System.Drawing.Size(519, 114);
            this.tsBFXX.Text = "报废信息";
            // 
            // BFXXDetailFrame
            // 
            this.BFXXDetailFrame.Caption = "报废信息";
            this.BFXXDetailFrame.ConfigPath = null;
            this.BFXXDetailFrame.DataSource = null;
            this.BFXXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BFXXDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.BFXXDetailFrame.Name = "BFXXDetailFrame";
            this.BFXXDetailFrame.Owner = this;
            this.BFXXDetailFrame.Size = new System.Drawing.Size(519, 114);
            this.BFXXDetailFrame.TabIndex = 0;
            // 
            // c1btnCancelSZ
            // 
            this.c1btnCancelSZ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnCancelSZ.Command = this.c1CommandCancelSZ;
            this.c1btnCancelSZ.SortOrder = 4;
            // 
            // c1CommandCancelSZ
            // 
            this.alModule.SetAction(this.c1CommandCancelSZ, this.acCancelTZ);
            this.c1CommandCancelSZ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCancelSZ.Image")));
            this.c1CommandCancelSZ.Name = "c1CommandCancelSZ";
            this.c1CommandCancelSZ.Text = "取消上帐";
            // 
            // acCancelTZ
            // 
            this.acCancelTZ.EnableExpr = "@dsModule.CanModify";
            this.acCancelTZ.Image = ((System.Drawing.Image)(resources.GetObject("acCancelTZ.Image")));
            this.acCancelTZ.Name = "acCancelTZ";
            this.acCancelTZ.Owner = this;
            this.acCancelTZ.Text = "取消上帐";
            this.acCancelTZ.ToolTipText = "取消上帐";
            this.acCancelTZ.VisibleExpr = null;
            this.acCancelTZ.Executing += new System.EventHandler(this.acCancelTZ_Executing);
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = "not IsNull(@dsList)";
            this.acExportExcel.Grid = this.ggList;
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出Excel";
            this.acExportExcel.ToolTipText = "导出Excel";
            this.acExportExcel.VisibleExpr = null;
            // 
            // c1CLink
            // 
            this.c1CLink.Command = this.c1ExportExcel;
            // 
            // GEPSJXZCTZFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Name = "GEPSJXZCTZFrame";
            this.Size = new System.Drawing.Size(879, 577);
            this.pnlFilter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tbFilter.ResumeLayout(false);
            this.tbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).EndInit();
            this.c1CommandDock1.ResumeLayout(false);
            this.c1SideToolBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).EndInit();
            this.pcDetail.ResumeLayout(false);
            this.tsList.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.tsFQXX.ResumeLayout(false);
            this.tsDBXX.ResumeLayout(false);
            this.tsBFXX.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
