/*
 * A module frame that shows a category grid (ggLB, fed from CategoryTable through vpiLB and
 * CategorySource) beside a data grid (ggData, fed from tblData through vwData, vpiData and
 * dsData), each with its own toolbar in a split container. OnInit builds one extension object from
 * both tables, both grids, the module and the sub-model. OnAfterLoadData and both reset actions
 * then pass their work to that object, so OnInit must run before any of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.JXZYCBKMGJ
{
    public class MachineDefaultsFrame : GEPSModuleFrame
    {
        /// <summary>
        /// Stays null until OnInit assigns it; every later use depends on that call having run
        /// first.
        /// </summary>
        private GEPSJXZDCBKMGJExtension _cbkmgjExtension;

        public MachineDefaultsFrame()
        {
            InitializeComponent();
        }

        protected override string GetMainTableName()
        {
            // Reads tblData's table name each time it is called, so it returns the value current
            // at that moment.
            return tblData.TableName;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // Both grids are turned on only after the base load has run.
            this.ggLB.Active = true;
            this.ggData.Active = true;
        }

        /// <summary>
        /// 成本扩展类初始化
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            // Both tables and both grids are passed to one object, so the data side and the
            // category side share a single piece of reset and load logic.
            _cbkmgjExtension = new GEPSJXZDCBKMGJExtension(tblData, CategoryTable, ggData, ggLB, this.Module, this.smGetParentData);
        }

        /// <summary>
        /// 数据加载完毕后触发
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // The extension handles the loaded data first; only then is the category grid
            // collapsed with level 1.
            _cbkmgjExtension.OnAfterLoadData();

            this.ggLB.CollapseAll(1);
        }

        /// <summary>
        /// Wired to acFocus.Executing but empty here; being virtual, a subclass can give the Focus
        /// button its behaviour.
        /// </summary>
        protected virtual void acFocus_Executing(object sender, EventArgs e)
        { }


        /// <summary>
        /// 恢复机械默认值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acReset_Executing(object sender, EventArgs e)
        {
            // Runs from acReset, which is enabled by the expression @dsModule.CanModify and hidden
            // when @dsModule.EntGroup holds.
            _cbkmgjExtension.DataReset();
        }

        /// <summary>
        /// 恢复类别默认值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acLBReset_Executing(object sender, EventArgs e)
        {
            // Runs from acLBReset, which uses the same enable and visibility expressions as
            // acReset.
            _cbkmgjExtension.LBReset();
        }

        #region Windows 窗体设计器生成的代码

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineDefaultsFrame));
            this.spCLLB = new System.Windows.Forms.SplitContainer();
            this.ggLB = new Braletor.GEPS.Controls.GEPSGrid();
            this.CategorySource = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiLB = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.CategoryTable = new Braletor.GSP.WinForm.GSPTable();
            this.tbxdockLB = new Braletor.GEPS.Controls.GEPSToolbarDock();
            this.tbxLB = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnExpandAll = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandExpandAll = new C1.Win.C1Command.C1Command();
            this.c1btnCollapseAll = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCollapseAll = new C1.Win.C1Command.C1Command();
            this.c1btnLBReset = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLBReset = new C1.Win.C1Command.C1Command();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsData = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwData = new Braletor.GSP.WinForm.GSPView();
            this.tblData = new Braletor.GSP.WinForm.GSPTable();
            this.tbxdockData = new Braletor.GEPS.Controls.GEPSToolbarDock();
            this.tbxData = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnFocus = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandFocus = new C1.Win.C1Command.C1Command();
            this.c1btnReset = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandReset = new C1.Win.C1Command.C1Command();
            this.smGetParentData = new Braletor.GEPS.Data.GEPSSubModel();
            this.acCollapseAll = new Braletor.GSP.WinForm.Actions.GSPGridCollapseAction();
            this.acExpandAll = new Braletor.GSP.WinForm.Actions.GSPGridExpandAction();
            this.acFocus = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acReset = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acLBReset = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.spCLLB.Panel1.SuspendLayout();
            this.spCLLB.Panel2.SuspendLayout();
            this.spCLLB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxdockLB)).BeginInit();
            this.tbxdockLB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxdockData)).BeginInit();
            this.tbxdockData.SuspendLayout();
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
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFocus);
            this.c1CommandHolder1.Commands.Add(this.c1CommandReset);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLBReset);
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
            // alModule
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1DistributeFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeFlowMenu.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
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
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowNext
            // 
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // c1commandFlowRollBack
            // 
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acCollapseAll);
            this.alModule.Actions.Add(this.acExpandAll);
            this.alModule.Actions.Add(this.acFocus);
            this.alModule.Actions.Add(this.acReset);
            this.alModule.Actions.Add(this.acLBReset);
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
            // spCLLB
            // 
            this.spCLLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spCLLB.Location = new System.Drawing.Point(0, 48);
            this.spCLLB.Name = "spCLLB";
            // 
            // spCLLB.Panel1
            // 
            this.spCLLB.Panel1.Controls.Add(this.ggLB);
            this.spCLLB.Panel1.Controls.Add(this.tbxdockLB);
            // 
            // spCLLB.Panel2
            // 
            this.spCLLB.Panel2.Controls.Add(this.ggData);
            this.spCLLB.Panel2.Controls.Add(this.tbxdockData);
            this.spCLLB.Size = new System.Drawing.Size(766, 402);
            this.spCLLB.SplitterDistance = 254;
            this.spCLLB.TabIndex = 1;
            // 
            // ggLB
            // 
            this.ggLB.AutoClipbrd = true;
            this.ggLB.ConfigPath = null;
            this.ggLB.DataSource = this.CategorySource;
            this.ggLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggLB.EnableExpr = null;
            this.ggLB.ExtendObject = null;
            this.ggLB.GridName = null;
            this.ggLB.imageList = null;
            this.ggLB.InLoadRowState = false;
            this.ggLB.Location = new System.Drawing.Point(0, 32);
            this.ggLB.Name = "ggLB";
            this.ggLB.Owner = this;
            this.ggLB.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.WorkPlan;
            this.ggLB.PersistentValue = "LB.GSF";
            this.ggLB.ReadonlyExpr = null;
            this.ggLB.Size = new System.Drawing.Size(254, 370);
            this.ggLB.TabIndex = 1;
            this.ggLB.Text = "gepsGrid1";
            this.ggLB.VisibleExpr = null;
            // 
            // CategorySource
            // 
            this.CategorySource.Name = "dsLB";
            this.CategorySource.Owner = this;
            this.CategorySource.ViewProviders.Insert(0, this.vpiLB);
            // 
            // vpiLB
            // 
            this.vpiLB.Filter = "";
            this.vpiLB.ForeignKeyFieldName = "";
            this.vpiLB.MasterPrimaryKeyFieldName = "";
            this.vpiLB.Name = "vpiLB";
            this.vpiLB.Owner = this.CategorySource.ViewProviders;
            this.vpiLB.ParentKeyFieldName = "";
            this.vpiLB.PrimaryKeyFieldName = "";
            this.vpiLB.ViewProvider = this.CategoryTable;
            // 
            // CategoryTable
            // 
            this.CategoryTable.Database = this.dbModule;
            this.CategoryTable.Name = "tblLB";
            this.CategoryTable.Owner = this;
            this.CategoryTable.TableName = null;
            // 
            // tbxdockLB
            // 
            this.tbxdockLB.AllowFloat = false;
            this.tbxdockLB.AutoDockBottom = false;
            this.tbxdockLB.AutoDockRight = false;
            this.tbxdockLB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxdockLB.BackgroundImage")));
            this.tbxdockLB.Controls.Add(this.tbxLB);
            this.tbxdockLB.Id = 2;
            this.tbxdockLB.Location = new System.Drawing.Point(0, 0);
            this.tbxdockLB.Name = "tbxdockLB";
            this.tbxdockLB.Size = new System.Drawing.Size(254, 32);
            // 
            // tbxLB
            // 
            this.tbxLB.AccessibleName = "Tool Bar";
            this.tbxLB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxLB.BackgroundImage")));
            this.tbxLB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxLB.Border.BottomEdge = false;
            this.tbxLB.Border.LeftEdge = false;
            this.tbxLB.Border.RightEdge = false;
            this.tbxLB.Border.TopEdge = false;
            this.tbxLB.Border.Width = 0;
            this.tbxLB.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxLB.CommandHolder = this.c1CommandHolder1;
            this.tbxLB.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnExpandAll,
            this.c1btnCollapseAll,
            this.c1btnLBReset});
            this.tbxLB.Location = new System.Drawing.Point(0, 0);
            this.tbxLB.Margin = new System.Windows.Forms.Padding(0);
            this.tbxLB.Movable = false;
            this.tbxLB.Name = "tbxLB";
            this.tbxLB.Size = new System.Drawing.Size(286, 24);
            this.tbxLB.Text = "gepsToolBar1";
            this.tbxLB.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxLB.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1btnExpandAll
            // 
            this.c1btnExpandAll.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnExpandAll.Command = this.c1CommandExpandAll;
            this.c1btnExpandAll.OwnerDraw = true;
            // 
            // c1CommandExpandAll
            // 
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.c1CommandExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandExpandAll.Name = "c1CommandExpandAll";
            this.c1CommandExpandAll.Text = "全部展开";
            // 
            // c1btnCollapseAll
            // 
            this.c1btnCollapseAll.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnCollapseAll.Command = this.c1CommandCollapseAll;
            this.c1btnCollapseAll.OwnerDraw = true;
            this.c1btnCollapseAll.SortOrder = 1;
            // 
            // c1CommandCollapseAll
            // 
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            this.c1CommandCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandCollapseAll.Name = "c1CommandCollapseAll";
            this.c1CommandCollapseAll.Text = "全部折叠";
            // 
            // c1btnLBReset
            // 
            this.c1btnLBReset.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnLBReset.Command = this.c1CommandLBReset;
            this.c1btnLBReset.OwnerDraw = true;
            this.c1btnLBReset.SortOrder = 2;
            // 
            // c1CommandLBReset
            // 
            this.alModule.SetAction(this.c1CommandLBReset, this.acLBReset);
            this.c1CommandLBReset.Image = ((System.Drawing.Image)(resources.GetObject("c1Command5.Image")));
            this.c1CommandLBReset.Name = "c1CommandLBReset";
            this.c1CommandLBReset.Text = "恢复类别默认值";
            // 
            // ggData
            // 
            this.ggData.AutoClipbrd = true;
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsData;
            this.ggData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new System.Drawing.Point(0, 32);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.WorkPlan;
            this.ggData.PersistentValue = "Data.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(508, 370);
            this.ggData.TabIndex = 1;
            this.ggData.Text = "gepsGrid1";
            this.ggData.VisibleExpr = null;
            // 
            // dsData
            // 
            this.dsData.Name = "dsData";
            this.dsData.Owner = this;
            this.dsData.ViewProviders.Insert(0, this.vpiData);
            // 
            // vpiData
            // 
            this.vpiData.Filter = "";
            this.vpiData.ForeignKeyFieldName = "";
            this.vpiData.MasterPrimaryKeyFieldName = "";
            this.vpiData.Name = "vpiData";
            this.vpiData.Owner = this.dsData.ViewProviders;
            this.vpiData.ParentKeyFieldName = "";
            this.vpiData.PrimaryKeyFieldName = "";
            this.vpiData.ViewProvider = this.vwData;
            // 
            // vwData
            // 
            this.vwData.Filter = "";
            this.vwData.Name = "vwData";
            this.vwData.Owner = this;
            this.vwData.Table = this.tblData;
            // 
            // tblData
            // 
            this.tblData.Database = this.dbModule;
            this.tblData.Name = "tblData";
            this.tblData.Owner = this;
            this.tblData.TableName = "";
            // 
            // tbxdockData
            // 
            this.tbxdockData.AllowFloat = false;
            this.tbxdockData.AutoDockBottom = false;
            this.tbxdockData.AutoDockRight = false;
            this.tbxdockData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxdockData.BackgroundImage")));
            this.tbxdockData.Controls.Add(this.tbxData);
            this.tbxdockData.Id = 5;
            this.tbxdockData.Location = new System.Drawing.Point(0, 0);
            this.tbxdockData.Name = "tbxdockData";
            this.tbxdockData.Size = new System.Drawing.Size(508, 32);
            // 
            // tbxData
            // 
            this.tbxData.AccessibleName = "Tool Bar";
            this.tbxData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxData.BackgroundImage")));
            this.tbxData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxData.Border.BottomEdge = false;
            this.tbxData.Border.LeftEdge = false;
            this.tbxData.Border.RightEdge = false;
            this.tbxData.Border.TopEdge = false;
            this.tbxData.Border.Width = 0;
            this.tbxData.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxData.CommandHolder = this.c1CommandHolder1;
            this.tbxData.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnFocus,
            this.c1btnReset});
            this.tbxData.Location = new System.Drawing.Point(4, 0);
            this.tbxData.Margin = new System.Windows.Forms.Padding(0);
            this.tbxData.Movable = false;
            this.tbxData.Name = "tbxData";
            this.tbxData.Size = new System.Drawing.Size(179, 24);
            this.tbxData.Text = "gepsToolBar1";
            this.tbxData.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxData.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1btnFocus
            // 
            this.c1btnFocus.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnFocus.Command = this.c1CommandFocus;
            this.c1btnFocus.OwnerDraw = true;
            // 
            // c1CommandFocus
            // 
            this.alModule.SetAction(this.c1CommandFocus, this.acFocus);
            this.c1CommandFocus.Image = ((System.Drawing.Image)(resources.GetObject("c1Command3.Image")));
            this.c1CommandFocus.Name = "c1CommandFocus";
            this.c1CommandFocus.Text = "定位";
            // 
            // c1btnReset
            // 
            this.c1btnReset.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnReset.Command = this.c1CommandReset;
            this.c1btnReset.OwnerDraw = true;
            this.c1btnReset.SortOrder = 1;
            // 
            // c1CommandReset
            // 
            this.alModule.SetAction(this.c1CommandReset, this.acReset);
            this.c1CommandReset.Image = ((System.Drawing.Image)(resources.GetObject("c1Command4.Image")));
            this.c1CommandReset.Name = "c1CommandReset";
            this.c1CommandReset.Text = "恢复机械默认值";
            // 
            // smGetParentData
            // 
            this.smGetParentData.ModuleCode = null;
            this.smGetParentData.Name = "e38937d3-e7e1-4a3d-a7d6-16008bca02f4";
            this.smGetParentData.Owner = this;
            this.smGetParentData.PersistentValue = null;
            // 
            // acCollapseAll
            // 
            this.acCollapseAll.CollapseType = Braletor.GSP.WinForm.Actions.GSPCollapseType.Level;
            this.acCollapseAll.EnableExpr = null;
            this.acCollapseAll.Grid = this.ggLB;
            this.acCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("acCollapseAll.Image")));
            this.acCollapseAll.ImageIndex = 30;
            this.acCollapseAll.Name = "acCollapseAll";
            this.acCollapseAll.Owner = this;
            this.acCollapseAll.Text = "全部折叠";
            this.acCollapseAll.VisibleExpr = null;
            // 
            // acExpandAll
            // 
            this.acExpandAll.EnableExpr = null;
            this.acExpandAll.ExpandType = Braletor.GSP.WinForm.Actions.GSPExpandType.Level;
            this.acExpandAll.Grid = this.ggLB;
            this.acExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("acExpandAll.Image")));
            this.acExpandAll.ImageIndex = 31;
            this.acExpandAll.Name = "acExpandAll";
            this.acExpandAll.Owner = this;
            this.acExpandAll.Text = "全部展开";
            this.acExpandAll.VisibleExpr = null;
            // 
            // acFocus
            // 
            this.acFocus.EnableExpr = null;
            this.acFocus.Image = ((System.Drawing.Image)(resources.GetObject("acFocus.Image")));
            this.acFocus.ImageIndex = 36;
            this.acFocus.Name = "acFocus";
            this.acFocus.Owner = this;
            this.acFocus.Text = "定位";
            this.acFocus.VisibleExpr = null;
            this.acFocus.Executing += new System.EventHandler(this.acFocus_Executing);
            // 
            // acReset
            // 
            this.acReset.EnableExpr = "@dsModule.CanModify";
            this.acReset.Image = ((System.Drawing.Image)(resources.GetObject("acReset.Image")));
            this.acReset.ImageIndex = 35;
            this.acReset.Name = "acReset";
            this.acReset.Owner = this;
            this.acReset.Text = "恢复机械默认值";
            this.acReset.VisibleExpr = "not @dsModule.EntGroup";
            this.acReset.Executing += new System.EventHandler(this.acReset_Executing);
            // 
            // acLBReset
            // 
            this.acLBReset.EnableExpr = "@dsModule.CanModify";
            this.acLBReset.Image = ((System.Drawing.Image)(resources.GetObject("acLBReset.Image")));
            this.acLBReset.ImageIndex = 35;
            this.acLBReset.Name = "acLBReset";
            this.acLBReset.Owner = this;
            this.acLBReset.Text = "恢复类别默认值";
            this.acLBReset.VisibleExpr = "not @dsModule.EntGroup";
            this.acLBReset.Executing += new System.EventHandler(this.acLBReset_Executing);
            // 
            // MachineDefaultsFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spCLLB);
            this.Name = "GEPSJXZDCBKMGJBaseFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.spCLLB, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.spCLLB.Panel1.ResumeLayout(false);
            this.spCLLB.Panel2.ResumeLayout(false);
            this.spCLLB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxdockLB)).EndInit();
            this.tbxdockLB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxdockData)).EndInit();
            this.tbxdockData.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer spCLLB;
        private C1.Win.C1Command.C1Command c1CommandExpandAll;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiLB;
        private GEPSToolBar tbxLB;
        private C1.Win.C1Command.C1CommandLink c1btnExpandAll;
        private C1.Win.C1Command.C1CommandLink c1btnCollapseAll;
        private C1.Win.C1Command.C1Command c1CommandCollapseAll;
        private GEPSToolbarDock tbxdockLB;
        protected internal Braletor.GSP.WinForm.GSPView vwData;
        private GEPSToolbarDock tbxdockData;
        private GEPSToolBar tbxData;
        private C1.Win.C1Command.C1CommandLink c1btnFocus;
        private C1.Win.C1Command.C1Command c1CommandFocus;
        private C1.Win.C1Command.C1CommandLink c1btnReset;
        private C1.Win.C1Command.C1Command c1CommandReset;
        /// <summary>
        /// Passed to the extension in OnInit; no other member here uses it.
        /// </summary>
        private GEPSSubModel smGetParentData;
        private GEPSGrid ggLB;
        protected internal GSPTable CategoryTable;
        protected internal GEPSDataSource CategorySource;
        private GEPSGrid ggData;
        protected internal GSPTable tblData;
        protected internal GEPSDataSource dsData;
        private GSPViewProviderItem vpiData;
        private GSPGridExpandAction acExpandAll;
        private GSPGridCollapseAction acCollapseAll;
        private GSPAction acFocus;
        private GSPAction acReset;
        private C1.Win.C1Command.C1CommandLink c1btnLBReset;
        private C1.Win.C1Command.C1Command c1CommandLBReset;
        private GSPAction acLBReset;
        #endregion

    }
}
