using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using DevExpress.XtraTab;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.FBJGZD
{
    /// <summary>
    /// 分包价格字典
    /// </summary>
    public partial class GEPSFBJGZDFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFBJGZDFrame));
            this.c1btnNew = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNew = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1btnAnalize = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAnalize = new C1.Win.C1Command.C1Command();
            this.c1btnVersionManager = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandVersionManager = new C1.Win.C1Command.C1Command();
            this.pnlWorkSpace = new System.Windows.Forms.Panel();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggFBXM = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsJGZD = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJGZD = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwJGZD = new Braletor.GSP.WinForm.GSPView();
            this.tblJGZD = new Braletor.GSP.WinForm.GSPTable();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.XMMXDetailFrame = new GEPSJGZD_XMMXDetailFrame();
            this.pnlJGZC = new System.Windows.Forms.Panel();
            this.pcJGZC = new DevExpress.XtraTab.XtraTabControl();
            this.tsKTJ = new DevExpress.XtraTab.XtraTabPage();
            this.KTJDetailFrame = new GEPSJGZD_JGMXDetailFrame();
            this.tsGDJ = new DevExpress.XtraTab.XtraTabPage();
            this.GDJDetailFrame = new GEPSJGZD_JGMXDetailFrame();
            this.tblXMJGMX = new Braletor.GSP.WinForm.GSPTable();
            this.acNew = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPDeleteAction();
            this.acVersionManager = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acAnalize = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.pnlWorkSpace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            this.pnlJGZC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcJGZC)).BeginInit();
            this.pcJGZC.SuspendLayout();
            this.tsKTJ.SuspendLayout();
            this.tsGDJ.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnNew,
            this.c1btnDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.c1btnVersionManager,
            this.c1btnAnalize,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(893, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandAnalize);
            this.c1CommandHolder1.Commands.Add(this.c1CommandVersionManager);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 2;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 3;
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
            this.dkModule.Size = new System.Drawing.Size(942, 48);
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
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.alModule.Actions.Add(this.acNew);
            this.alModule.Actions.Add(this.acDelete);
            this.alModule.Actions.Add(this.acVersionManager);
            this.alModule.Actions.Add(this.acAnalize);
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
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1btnNew
            // 
            this.c1btnNew.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnNew.Command = this.c1CommandNew;
            this.alModule.SetAction(this.c1CommandNew, this.acNew);
            this.c1CommandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnNew.Image")));
            this.c1CommandNew.Name = "c1CommandNew";
            this.c1CommandNew.Text = "新增";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1btnAnalize
            // 
            this.c1btnAnalize.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnAnalize.Command = this.c1CommandAnalize;
            this.c1btnAnalize.SortOrder = 5;
            this.alModule.SetAction(this.c1CommandAnalize, this.acAnalize);
            this.c1CommandAnalize.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnAnalize.Image")));
            this.c1CommandAnalize.Name = "c1CommandAnalize";
            this.c1CommandAnalize.Text = "历史价格分析";
            // 
            // c1btnVersionManager
            // 
            this.c1btnVersionManager.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnVersionManager.Command = this.c1CommandVersionManager;
            this.c1btnVersionManager.SortOrder = 4;
            this.alModule.SetAction(this.c1CommandVersionManager, this.acVersionManager);
            this.c1CommandVersionManager.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnVersionManager.Image")));
            this.c1CommandVersionManager.Name = "c1CommandVersionManager";
            this.c1CommandVersionManager.Text = "版本管理";
            // 
            // pnlWorkSpace
            // 
            this.pnlWorkSpace.Controls.Add(this.splitContainerControl1);
            this.pnlWorkSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWorkSpace.Location = new System.Drawing.Point(0, 0);
            this.pnlWorkSpace.Name = "pnlWorkSpace";
            this.pnlWorkSpace.Size = new System.Drawing.Size(942, 508);
            this.pnlWorkSpace.TabIndex = 1;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.ggFBXM);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlClient);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(942, 508);
            this.splitContainerControl1.SplitterPosition = 186;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ggFBXM
            // 
            this.ggFBXM.AutoClipbrd = true;
            this.ggFBXM.ConfigPath = null;
            this.ggFBXM.DataSource = this.dsJGZD;
            this.ggFBXM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggFBXM.EnableExpr = null;
            this.ggFBXM.ExtendObject = null;
            this.ggFBXM.GridName = null;
            this.ggFBXM.imageList = null;
            this.ggFBXM.InLoadRowState = false;
            this.ggFBXM.Location = new System.Drawing.Point(0, 0);
            this.ggFBXM.Name = "ggFBXM";
            this.ggFBXM.Owner = this;
            this.ggFBXM.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.RecordGSF;
            this.ggFBXM.PersistentValue = "JGZD.GSF";
            this.ggFBXM.ReadonlyExpr = "";
            this.ggFBXM.Size = new System.Drawing.Size(942, 186);
            this.ggFBXM.TabIndex = 0;
            this.ggFBXM.Text = "gepsGrid1";
            this.ggFBXM.VisibleExpr = null;
            // 
            // dsJGZD
            // 
            this.dsJGZD.Name = "dsJGZD";
            this.dsJGZD.Owner = this;
            this.dsJGZD.ViewProviders.Insert(0, this.vpiJGZD);
            // 
            // vpiJGZD
            // 
            this.vpiJGZD.Filter = "";
            this.vpiJGZD.ForeignKeyFieldName = "";
            this.vpiJGZD.MasterPrimaryKeyFieldName = "";
            this.vpiJGZD.Name = "vpiJGZD";
            this.vpiJGZD.Owner = this.dsJGZD.ViewProviders;
            this.vpiJGZD.ParentKeyFieldName = "";
            this.vpiJGZD.PrimaryKeyFieldName = "";
            this.vpiJGZD.ViewProvider = this.vwJGZD;
            // 
            // vwJGZD
            // 
            this.vwJGZD.Filter = "";
            this.vwJGZD.Name = "vwJGZD";
            this.vwJGZD.Owner = this;
            this.vwJGZD.Table = this.tblJGZD;
            // 
            // tblJGZD
            // 
            this.tblJGZD.Database = this.dbModule;
            this.tblJGZD.Name = "tblJGZD";
            this.tblJGZD.Owner = this;
            this.tblJGZD.TableName = "FB_JGZD";
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.splitContainerControl2);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(942, 316);
            this.pnlClient.TabIndex = 0;
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.XMMXDetailFrame);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.pnlJGZC);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(942, 316);
            this.splitContainerControl2.SplitterPosition = 448;
            this.splitContainerControl2.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // XMMXDetailFrame
            // 
            this.XMMXDetailFrame.Caption = "";
            this.XMMXDetailFrame.ConfigPath = null;
            this.XMMXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XMMXDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.XMMXDetailFrame.Name = "XMMXDetailFrame";
            this.XMMXDetailFrame.Owner = this;
            this.XMMXDetailFrame.Size = new System.Drawing.Size(448, 316);
            this.XMMXDetailFrame.TabIndex = 0;
            // 
            // pnlJGZC
            // 
            this.pnlJGZC.Controls.Add(this.pcJGZC);
            this.pnlJGZC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlJGZC.Location = new System.Drawing.Point(0, 0);
            this.pnlJGZC.Name = "pnlJGZC";
            this.pnlJGZC.Size = new System.Drawing.Size(488, 316);
            this.pnlJGZC.TabIndex = 0;
            // 
            // pcJGZC
            // 
            this.pcJGZC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcJGZC.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.pcJGZC.Location = new System.Drawing.Point(0, 0);
            this.pcJGZC.Name = "pcJGZC";
            this.pcJGZC.SelectedTabPage = this.tsKTJ;
            this.pcJGZC.Size = new System.Drawing.Size(488, 316);
            this.pcJGZC.TabIndex = 0;
            this.pcJGZC.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsKTJ,
            this.tsGDJ});
            // 
            // tsKTJ
            // 
            this.tsKTJ.Controls.Add(this.KTJDetailFrame);
            this.tsKTJ.Name = "tsKTJ";
            this.tsKTJ.Size = new System.Drawing.Size(481, 286);
            this.tsKTJ.Text = "可调价";
            // 
            // KTJDetailFrame
            // 
            this.KTJDetailFrame.Caption = "可调价";
            this.KTJDetailFrame.ConfigPath = null;
            this.KTJDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KTJDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.KTJDetailFrame.Name = "KTJDetailFrame";
            this.KTJDetailFrame.Owner = this;
            this.KTJDetailFrame.Size = new System.Drawing.Size(481, 286);
            this.KTJDetailFrame.TabIndex = 0;
            // 
            // tsGDJ
            // 
            this.tsGDJ.Controls.Add(this.GDJDetailFrame);
            this.tsGDJ.Name = "tsGDJ";
            this.tsGDJ.Size = new System.Drawing.Size(481, 286);
            this.tsGDJ.Text = "固定价";
            // 
            // GDJDetailFrame
            // 
            this.GDJDetailFrame.Caption = "固定价";
            this.GDJDetailFrame.ConfigPath = null;
            this.GDJDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GDJDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.GDJDetailFrame.Name = "GDJDetailFrame";
            this.GDJDetailFrame.Owner = this;
            this.GDJDetailFrame.Size = new System.Drawing.Size(481, 286);
            this.GDJDetailFrame.TabIndex = 0;
            // 
            // tblXMJGMX
            // 
            this.tblXMJGMX.Database = this.dbModule;
            this.tblXMJGMX.Name = "tblXMJGMX";
            this.tblXMJGMX.Owner = this;
            this.tblXMJGMX.TableName = "FB_JGZD_XMJGMX";
            // 
            // acNew
            // 
            this.acNew.DataSource = this.dsJGZD;
            this.acNew.EnableExpr = "@dsModule.CanAdd";
            this.acNew.Image = ((System.Drawing.Image)(resources.GetObject("acNew.Image")));
            this.acNew.ImageIndex = 6;
            this.acNew.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.NewItem;
            this.acNew.Name = "acNew";
            this.acNew.OrderFieldName = null;
            this.acNew.Owner = this;
            this.acNew.Text = "新增";
            this.acNew.ViewProvider = this.vwJGZD;
            this.acNew.VisibleExpr = null;
            // 
            // acDelete
            // 
            this.acDelete.AutoExecuteTarget = false;
            this.acDelete.ConfirmMsg = "确实要删除选中的记录及子记录吗？";
            this.acDelete.DataSource = this.dsJGZD;
            this.acDelete.EnableExpr = "@dsModule.CanDelete";
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new EventHandler(acDeleteExecute);
            // 
            // acVersionManager
            // 
            this.acVersionManager.EnableExpr = null;
            this.acVersionManager.Image = ((System.Drawing.Image)(resources.GetObject("acVersionManager.Image")));
            this.acVersionManager.ImageIndex = 61;
            this.acVersionManager.Name = "acVersionManager";
            this.acVersionManager.Owner = this;
            this.acVersionManager.Text = "版本管理";
            this.acVersionManager.VisibleExpr = null;
            this.acVersionManager.Executing += new EventHandler(acVersionManagerExecute);
            // 
            // acAnalize
            // 
            this.acAnalize.EnableExpr = "not IsNull(@dsJGZD) and not @dsModule.DataChanged";
            this.acAnalize.Image = ((System.Drawing.Image)(resources.GetObject("acAnalize.Image")));
            this.acAnalize.ImageIndex = 15;
            this.acAnalize.Name = "acAnalize";
            this.acAnalize.Owner = this;
            this.acAnalize.Text = "历史价格分析";
            this.acAnalize.VisibleExpr = null;
            this.acAnalize.Executing += new EventHandler(acAnalizeExecute);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlWorkSpace);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(942, 508);
            this.panel1.TabIndex = 2;
            // 
            // GEPSFBJGZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "GEPSFBJGZDFrame";
            this.Size = new System.Drawing.Size(942, 556);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.pnlWorkSpace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.pnlJGZC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcJGZC)).EndInit();
            this.pcJGZC.ResumeLayout(false);
            this.tsKTJ.ResumeLayout(false);
            this.tsGDJ.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1Command.C1CommandLink c1btnNew;
        private C1.Win.C1Command.C1Command c1CommandNew;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1btnAnalize;
        private C1.Win.C1Command.C1Command c1CommandAnalize;
        private C1.Win.C1Command.C1CommandLink c1btnVersionManager;
        private C1.Win.C1Command.C1Command c1CommandVersionManager;
        private Panel pnlWorkSpace;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Braletor.GEPS.Controls.GEPSGrid ggFBXM;
        private Panel pnlClient;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private Panel pnlJGZC;
        private XtraTabControl pcJGZC;
        private XtraTabPage tsKTJ;
        private XtraTabPage tsGDJ;
        private GEPSJGZD_XMMXDetailFrame XMMXDetailFrame;
        private GEPSJGZD_JGMXDetailFrame KTJDetailFrame;
        private GEPSJGZD_JGMXDetailFrame GDJDetailFrame;
        private GSPTable tblJGZD;
        private GSPView vwJGZD;
        private GEPSDataSource dsJGZD;
        private GSPViewProviderItem vpiJGZD;
        protected internal GSPTable tblXMJGMX;
        private GSPInsertAction acNew;
        private GSPDeleteAction acDelete;
        private GSPAction acVersionManager;
        private GSPAction acAnalize;
        private Panel panel1;
    }
}
