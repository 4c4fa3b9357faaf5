/*
 * Runs a master-detail editing module over table FB_ZYGR: the upper grid lists worker rows, and
 * the lower tabs show certificate, entry/exit and wage detail frames for the selected row. Record
 * triggers tie each worker row to a separate RY record. Before a row is inserted, a new RY record
 * is appended and linked. After the insert, a wage template is copied and wages are calculated.
 * After a delete, the linked RY record is removed. Triggers are attached in OnAfterLoadData and
 * must be detached with the same handler instances in OnDetachTriggers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Business;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
    [GEPSTypeRegister(GEPSType.gtModuleFrame, Key="TGEPSZYGRMCFrame", DisplayName="自有工人名册 ")]
    public class GEPSZYGRMCFrame : GEPSModuleFrame, IGEPSModuleDetailPages, IGEPSModuleGridFrame 
    {
        #region 触发器相关代码
        /// <summary>
        /// While true, DoBeforeInsertRYMX leaves RYID alone, so code that inserts detail rows in
        /// bulk must set RYID itself instead of taking it from the current grid row.
        /// </summary>
        public bool FInImportProcess = false;
        /// <summary>
        /// Handlers are kept in fields so OnDetachTriggers can pass back the same instances that
        /// OnAfterLoadData attached.
        /// </summary>
        private TGSPBeforeInsertRecordHandler _DoBeforeInsertRYMXHandler;
        private TGSPBeforeInsertRecordHandler _DoBeforeInsertRYHandler;
        private TGSPAfterInsertRecordHandler _DoAfterInsertRYHandler;
        private TGSPAfterDeleteRecordHandler _DoAfterDeleteRYHandler;
        /// <summary>
        /// Fires before a row is inserted into RY_ZS or RY_JCCJL, and stamps the new detail row
        /// with the RYID of the worker row currently selected in dsZYGR.
        /// </summary>
        private void DoBeforeInsertRYMX(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            if (!this.FInImportProcess)
            {
                ARecord.SetAsInteger("RYID", dsZYGR.GetAsInteger("RYID"));
            }
        }
        /// <summary>
        /// Fires before a worker row is inserted: appends a fresh RY record, stores its ID as the
        /// row's RYID and stamps JGID with the module's organisation, so every worker row owns its
        /// own RY record.
        /// </summary>
        private void DoBeforeInsertRY(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            IGSPRecord RYRecord = this.BizDB.TableByName("RY").NewRecord();
            this.BizDB.TableByName("RY").Append(RYRecord);
            ARecord.SetAsInteger("RYID", RYRecord.ID);
            ARecord.SetAsInteger("JGID", ModuleContext.OrgID);
            GEPSClientUtils.SyncModuleModel(this.BizModel, tblZYGR.TableIntf, ARecord, "JGID", true);
        }
        /// <summary>
        /// Fires after the insert: copies the wage template from the wage detail frame's view onto
        /// this worker's RYID for the current organisation, then recalculates wages over that
        /// worker's RY_GZ records.
        /// </summary>
        private void DoAfterInsertRY(IGSPRecord ARecord)
        {
            //复制模板
            GEPSZYGRHelper.CopyTemplate(this.GZMXDetailFrame.ViewvwModuleDetail,
                ModuleContext.OrgID, ARecord.GetAsInteger("RYID"));
            // For RYID 42, the filter becomes "RYID=42", so only that worker's wage rows are
            // passed to CalcZYGRGZ.
            GEPSZYGRHelper.CalcZYGRGZ(this.BizDB.TableByName("RY_GZ").CreateRecordList(string.Format("RYID={0}", ARecord.GetAsInteger("RYID")), null));
        }
        /// <summary>
        /// Deletes the RY record linked through the "~RYID" master relation, removing the record
        /// that DoBeforeInsertRY appended for this row.
        /// </summary>
        private void DoAfterDeleteRY(IGSPRecord ARecord)
        {
            ARecord.GetMasterRecord("~RYID").Delete();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound in InitializeComponent to table FB_ZYGR, and reaches the grid and the add action
        /// through vpiZYGR and dsZYGR.
        /// </summary>
        protected internal GSPTable tblZYGR;
        protected internal GEPSDataSource dsZYGR;
        protected internal GSPViewProviderItem vpiZYGR;
        protected internal GSPInsertAction acAdd;
        protected internal GSPGridDeleteAction acDelete;
        protected internal GSPAction acMBGL;
        protected internal C1Command c1CommandAdd;
        protected internal C1Command c1CommandDelete;
        protected internal C1Command c1CommandMBGL;
        protected internal GSPAction acImportExcel;
        protected internal GSPAction acExportExcel;
        protected internal C1Command c1CommandImportExcel;
        protected internal C1Command c1CommandExportExcel;
        protected internal C1CommandLink c1btnAdd;
        protected internal C1CommandLink c1btnDelete;
        protected internal C1CommandLink c1btnImportExcel;
        protected internal C1CommandLink c1btnExportExcel;
        private C1CommandLink c1btnMBGL;
        private SplitContainerControl spMasterDetail;
        protected internal GEPSGrid ggZYGR;
        protected internal System.Windows.Forms.Panel pnlClient;
        protected internal XtraTabControl pcClient;
        protected internal XtraTabPage tsZS;
        private GEPSZYGRMCZSDetailFrame ZSDetailFrame;
        protected internal XtraTabPage tsJCCJL;
        private GEPSZYGRMCJCCJLDetailFrame JCCJLDetailFrame;
        protected internal XtraTabPage tsGZ;
        /// <summary>
        /// Its view is the template source read by DoAfterInsertRY, so this frame must exist before
        /// any worker row is added.
        /// </summary>
        private WorkerRosterWageDetailFrame GZMXDetailFrame;

        public GEPSZYGRMCFrame()
        {
            InitializeComponent();
        }

        #region GEPS组件方法
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            //绑定配置文件路径
            this.ConfigPath = "MODULE.ZYGRMC";
        }

        /// <summary>
        /// Loads the sub-model persisted as "MODULE.ZYGRMC.SXZD" and copies all ZY_SXZD data into
        /// this module's ZY_SXZD table. Commands are paused for the copy, and the finally block
        /// resumes them even if SyncTable throws.
        /// </summary>
        protected void SyncSXZD()
        {
            using (GEPSSubModel subModel = new GEPSSubModel())
            {
                subModel.PersistentValue = "MODULE.ZYGRMC.SXZD";
                subModel.Active();
                this.BizDB.Model.ModelIntf.BeginPauseCommand();
                try
                {
                    GEPSClientUtils.SyncTable(subModel.TableByName("ZY_SXZD", ""), this.BizDB.TableByName("ZY_SXZD"), TSyncType.stData, "*");
                }
                finally
                {
                    this.BizDB.Model.ModelIntf.EndPauseCommand();
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        protected override void OnLoadData()
        {
            // The grid is activated only after the base load has run.
            base.OnLoadData();
            // 加载表格数据
            ggZYGR.Active = true;
        }

        /// <summary>
        /// 加载数据之后
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Each delegate is created once, so reloading reuses the same instances and detach can
            // still match them.
            if (_DoBeforeInsertRYMXHandler == null)
            {
                _DoBeforeInsertRYMXHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertRYMX);
            }
            if (_DoBeforeInsertRYHandler == null)
            {
                _DoBeforeInsertRYHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertRY);
            }
            if (_DoAfterInsertRYHandler == null)
            {
                _DoAfterInsertRYHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertRY);
            }
            if (_DoAfterDeleteRYHandler == null)
            {
                _DoAfterDeleteRYHandler = new TGSPAfterDeleteRecordHandler(DoAfterDeleteRY);
            }

            // A single RYMX handler serves both detail tables, so certificate and entry/exit rows
            // get their RYID the same way.
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.BizDB.TableByName("RY_ZS"), _DoBeforeInsertRYMXHandler, true, true);
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.BizDB.TableByName("RY_JCCJL"), _DoBeforeInsertRYMXHandler, true, true);
            TriggerInstaller.AttachBeforeInsertRecordTrigger(tblZYGR, _DoBeforeInsertRYHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblZYGR, _DoAfterInsertRYHandler, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblZYGR, _DoAfterDeleteRYHandler, true, true);
        }

        /// <summary>
        /// Removes the same five triggers attached in OnAfterLoadData before the base class runs
        /// its own detach.
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.BizDB.TableByName("RY_ZS"), _DoBeforeInsertRYMXHandler, true);
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.BizDB.TableByName("RY_JCCJL"), _DoBeforeInsertRYMXHandler, true);
            TriggerInstaller.DetachBeforeInsertRecordTrigger(tblZYGR, _DoBeforeInsertRYHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblZYGR, _DoAfterInsertRYHandler, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblZYGR, _DoAfterDeleteRYHandler, true);

            base.OnDetachTriggers();
        }
        
        #endregion

        #region GEPS自定义接口

        /// <summary>
        /// Empty virtual hooks; the export and import toolbar actions only call them, so those
        /// buttons do nothing unless a subclass overrides these.
        /// </summary>
        protected virtual void DoExport()
        {
        }

        protected virtual void DoImport()
        {
        }

        public GEPSTabControl GetPageControl()
        {
            // The `as` cast yields null if pcClient is not a GEPSTabControl; InitializeComponent
            // creates it as one.
            return pcClient as GEPSTabControl;
        }

        public GEPSGrid GetGrid()
        {
            return ggZYGR;
        }

        public GSPDBDataSource GetDataSource()
        {
            return dsZYGR;
        }

        public GEPSToolBar GetToolbarControl()
        {
            return tbModule;
        }

        /// <summary>
        /// These properties only forward to the Get methods above, and are hidden from the designer
        /// and its serializer.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GEPSTabControl PageControl
        {
            get { return GetPageControl(); }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override GEPSGrid Grid
        {
            get { return GetGrid(); }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GSPDBDataSource DataSource
        {
            get { return GetDataSource(); }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GEPSToolBar ToolbarControl
        {
            get { return GetToolbarControl(); }
        }

        /// <summary>
        /// Exposes the private certificate and entry/exit detail frames to outside code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GEPSZYGRMCZSDetailFrame GetZSDetailFrame
        {
        	get { return this.ZSDetailFrame; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GEPSZYGRMCJCCJLDetailFrame GetJCCJLDetailFrame
        {
        	get { return this.JCCJLDetailFrame; }
        }

        #endregion

        /// <summary>
        /// Hands the whole frame to EditTemplate, which opens wage template maintenance.
        /// </summary>
        void acMBGL_Executing(object sender, EventArgs e)
        {
            GEPSZYGRHelper.EditTemplate(this);
        }

        private void acExportExcel_Executing(object sender, EventArgs e)
        {
            DoExport();
        }

        private void acImportExcel_Executing(object sender, EventArgs e)
        {
            DoImport();
        }

        /// <summary>
        /// acAdd has AutoExecuteTarget set to false, so a row is appended only through the
        /// ExecuteTarget call here. The add is refused with a prompt while any filter bar condition
        /// is set.
        /// </summary>
        private void acAdd_Executing(object sender, EventArgs e)
        {
            if (HasFilterGridSet()) 
            {
                MsgBox.PromptDlg("请先清除过滤条上所有的过滤条件");
                return;
            }
            acAdd.ExecuteTarget(sender);
        }

        /// <summary>
        /// Disposes the designer container, then lets the base class release its own parts.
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
        /// Wires the data chain tblZYGR to vpiZYGR to dsZYGR, which feeds the grid and the add
        /// action. Each action gets a C1 command, and toolbar links are ordered by SortOrder. The
        /// split container holds the grid above and the three detail tabs below, with the
        /// certificate tab selected first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZYGRMCFrame));
            this.dsZYGR = new GEPSDataSource();
            this.vpiZYGR = new GSPViewProviderItem();
            this.tblZYGR = new GSPTable();
            this.acAdd = new GSPInsertAction();
            this.acDelete = new GSPGridDeleteAction();
            this.ggZYGR = new GEPSGrid();
            this.acMBGL = new GSPAction();
            this.c1CommandAdd = new C1Command();
            this.c1CommandDelete = new C1Command();
            this.c1CommandMBGL = new C1Command();
            this.acImportExcel = new GSPAction();
            this.acExportExcel = new GSPAction();
            this.c1CommandImportExcel = new C1Command();
            this.c1CommandExportExcel = new C1Command();
            this.c1btnAdd = new C1CommandLink();
            this.c1btnDelete = new C1CommandLink();
            this.c1btnImportExcel = new C1CommandLink();
            this.c1btnExportExcel = new C1CommandLink();
            this.c1btnMBGL = new C1CommandLink();
            this.spMasterDetail = new SplitContainerControl();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.pcClient = new GEPSTabControl();
            this.tsZS = new XtraTabPage();
            this.ZSDetailFrame = new GEPSZYGRMCZSDetailFrame();
            this.tsJCCJL = new XtraTabPage();
            this.JCCJLDetailFrame = new GEPSZYGRMCJCCJLDetailFrame();
            this.tsGZ = new XtraTabPage();
            this.GZMXDetailFrame = new WorkerRosterWageDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMasterDetail)).BeginInit();
            this.spMasterDetail.SuspendLayout();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcClient)).BeginInit();
            this.pcClient.SuspendLayout();
            this.tsZS.SuspendLayout();
            this.tsJCCJL.SuspendLayout();
            this.tsGZ.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnImportExcel,
            this.c1btnExportExcel,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1btnMBGL,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.c1CommandLinkExportAll,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1202, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAdd);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMBGL);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            // 
            // base toolbar links
            // 
            this.tbnUndo.SortOrder = 4;
            this.tbnRedo.SortOrder = 5;
            this.tbnSave.SortOrder = 6;
            this.tbnCancel.SortOrder = 7;
            this.tbnRefresh.SortOrder = 8;
            this.tbnFlow.SortOrder = 10;
            this.c1tbxsOrgFlow.SortOrder = 11;
            this.tbnReport.SortOrder = 13;
            this.tbnClose.SortOrder = 14;
            this.c1tbxiDistribute.SortOrder = 12;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1083, 48);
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
            this.alModule.Actions.Add(this.acAdd);
            this.alModule.Actions.Add(this.acDelete);
            this.alModule.Actions.Add(this.acMBGL);
            this.alModule.Actions.Add(this.acImportExcel);
            this.alModule.Actions.Add(this.acExportExcel);
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // dsZYGR
            // 
            this.dsZYGR.Name = "dsZYGR";
            this.dsZYGR.Owner = this;
            this.dsZYGR.ViewProviders.Insert(0, this.vpiZYGR);
            // 
            // vpiZYGR
            // 
            this.vpiZYGR.Filter = "";
            this.vpiZYGR.ForeignKeyFieldName = "";
            this.vpiZYGR.MasterPrimaryKeyFieldName = "";
            this.vpiZYGR.Name = "vpiZYGR";
            this.vpiZYGR.Owner = this.dsZYGR.ViewProviders;
            this.vpiZYGR.ParentKeyFieldName = "";
            this.vpiZYGR.PrimaryKeyFieldName = "";
            this.vpiZYGR.ViewProvider = this.tblZYGR;
            // 
            // tblZYGR
            // 
            this.tblZYGR.Database = this.dbModule;
            this.tblZYGR.Name = "tblZYGR";
            this.tblZYGR.Owner = this;
            this.tblZYGR.TableName = "FB_ZYGR";
            // 
            // acAdd
            // 
            this.acAdd.AutoExecuteTarget = false;
            this.acAdd.DataSource = this.dsZYGR;
            this.acAdd.EnableExpr = "@dsModule.CanAdd";
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 6;
            this.acAdd.Kind = GSPInsertKind.ikAppend;
            this.acAdd.Name = "acAdd";
            this.acAdd.OrderFieldName = null;
            this.acAdd.Owner = this;
            this.acAdd.Text = "新增人员";
            this.acAdd.ViewProvider = this.tblZYGR;
            this.acAdd.VisibleExpr = null;
            this.acAdd.Executing += new System.EventHandler(this.acAdd_Executing);
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = null;
            this.acDelete.EnableExpr = "@dsModule.CanDelete";
            this.acDelete.Grid = this.ggZYGR;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除人员";
            this.acDelete.VisibleExpr = null;
            // 
            // ggZYGR
            // 
            this.ggZYGR.ConfigPath = null;
            this.ggZYGR.DataSource = this.dsZYGR;
            this.ggZYGR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZYGR.EnableExpr = null;
            this.ggZYGR.ExtendObject = null;
            this.ggZYGR.GridName = null;
            this.ggZYGR.imageList = null;
            this.ggZYGR.InLoadRowState = false;
            this.ggZYGR.Location = new System.Drawing.Point(0, 0);
            this.ggZYGR.Name = "ggZYGR";
            this.ggZYGR.Owner = this;
            this.ggZYGR.PersistentStyle = PersistentStyle.psFile;
            this.ggZYGR.PersistentValue = "ZYGR.GSF";
            this.ggZYGR.ReadonlyExpr = null;
            this.ggZYGR.Size = new System.Drawing.Size(1083, 205);
            this.ggZYGR.TabIndex = 4;
            this.ggZYGR.Text = "gepsGrid1";
            this.ggZYGR.VisibleExpr = null;
            // 
            // acMBGL
            // 
            this.acMBGL.EnableExpr = null;
            this.acMBGL.Image = ((System.Drawing.Image)(resources.GetObject("acMBGL.Image")));
            this.acMBGL.ImageIndex = 64;
            this.acMBGL.Name = "acMBGL";
            this.acMBGL.Owner = this;
            this.acMBGL.Text = "工资模板维护";
            this.acMBGL.VisibleExpr = null;
            this.acMBGL.Executing += new System.EventHandler(this.acMBGL_Executing);
            // 
            // c1CommandAdd
            // 
            this.alModule.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增人员";
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除人员";
            // 
            // c1CommandMBGL
            // 
            this.alModule.SetAction(this.c1CommandMBGL, this.acMBGL);
            this.c1CommandMBGL.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMBGL.Image")));
            this.c1CommandMBGL.Name = "c1CommandMBGL";
            this.c1CommandMBGL.Text = "工资模板维护";
            // 
            // acImportExcel
            // 
            this.acImportExcel.AutoExecuteTarget = false;
            this.acImportExcel.EnableExpr = "@dsModule.CanAdd";
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.Name = "acImportExcel";
            this.acImportExcel.Owner = this;
            this.acImportExcel.Text = "从Excel文件导入";
            this.acImportExcel.VisibleExpr = null;
            this.acImportExcel.Executing += new System.EventHandler(this.acImportExcel_Executing);
            // 
            // acExportExcel
            // 
            this.acExportExcel.AutoExecuteTarget = false;
            this.acExportExcel.EnableExpr = null;
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出到Excel文件";
            this.acExportExcel.VisibleExpr = null;
            this.acExportExcel.Executing += new System.EventHandler(this.acExportExcel_Executing);
            // 
            // c1CommandImportExcel
            // 
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.c1CommandImportExcel.Name = "c1CommandImportExcel";
            this.c1CommandImportExcel.Text = "从Excel文件导入";
            // 
            // c1CommandExportExcel
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Name = "c1CommandExportExcel";
            this.c1CommandExportExcel.Text = "导出到Excel文件";
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1btnImportExcel
            // 
            this.c1btnImportExcel.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnImportExcel.Command = this.c1CommandImportExcel;
            this.c1btnImportExcel.SortOrder = 2;
            // 
            // c1btnExportExcel
            // 
            this.c1btnExportExcel.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnExportExcel.Command = this.c1CommandExportExcel;
            this.c1btnExportExcel.SortOrder = 3;
            // 
            // c1btnMBGL
            // 
            this.c1btnMBGL.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnMBGL.Command = this.c1CommandMBGL;
            this.c1btnMBGL.SortOrder = 9;
            // 
            // spMasterDetail
            // 
            this.spMasterDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spMasterDetail.Horizontal = false;
            this.spMasterDetail.Location = new System.Drawing.Point(0, 48);
            this.spMasterDetail.Name = "spMasterDetail";
            this.spMasterDetail.Panel1.Controls.Add(this.ggZYGR);
            this.spMasterDetail.Panel1.Text = "Panel1";
            this.spMasterDetail.Panel2.Controls.Add(this.pnlClient);
            this.spMasterDetail.Panel2.Text = "Panel2";
            this.spMasterDetail.Size = new System.Drawing.Size(1083, 402);
            this.spMasterDetail.SplitterPosition = 205;
            this.spMasterDetail.TabIndex = 5;
            this.spMasterDetail.Text = "splitContainerControl1";
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.pcClient);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(1083, 192);
            this.pnlClient.TabIndex = 2;
            // 
            // pcClient
            // 
            this.pcClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcClient.HeaderLocation = TabHeaderLocation.Bottom;
            this.pcClient.Location = new System.Drawing.Point(0, 0);
            this.pcClient.Name = "pcClient";
            this.pcClient.SelectedTabPage = this.tsZS;
            this.pcClient.Size = new System.Drawing.Size(1083, 192);
            this.pcClient.TabIndex = 0;
            this.pcClient.TabPages.AddRange(new XtraTabPage[] {
            this.tsZS,
            this.tsJCCJL,
            this.tsGZ});
            // 
            // tsZS
            // 
            this.tsZS.Controls.Add(this.ZSDetailFrame);
            this.tsZS.Name = "tsZS";
            this.tsZS.Size = new System.Drawing.Size(1077, 165);
            this.tsZS.Text = "证书明细";
            // 
            // ZSDetailFrame
            // 
            this.ZSDetailFrame.Caption = "证书明细";
            this.ZSDetailFrame.ConfigPath = null;
            this.ZSDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZSDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.ZSDetailFrame.Name = "ZSDetailFrame";
            this.ZSDetailFrame.Owner = this;
            this.ZSDetailFrame.ReadOnly = false;
            this.ZSDetailFrame.Size = new System.Drawing.Size(1077, 165);
            this.ZSDetailFrame.TabIndex = 0;
            // 
            // tsJCCJL
            // 
            this.tsJCCJL.Controls.Add(this.JCCJLDetailFrame);
            this.tsJCCJL.Name = "tsJCCJL";
            this.tsJCCJL.Size = new System.Drawing.Size(1077, 165);
            this.tsJCCJL.Text = "进出场明细";
            // 
            // JCCJLDetailFrame
            // 
            this.JCCJLDetailFrame.Caption = "进出场明细";
            this.JCCJLDetailFrame.ConfigPath = null;
            this.JCCJLDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JCCJLDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.JCCJLDetailFrame.Name = "JCCJLDetailFrame";
            this.JCCJLDetailFrame.Owner = this;
            this.JCCJLDetailFrame.Size = new System.Drawing.Size(1077, 165);
            this.JCCJLDetailFrame.TabIndex = 0;
            // 
            // tsGZ
            // 
            this.tsGZ.Controls.Add(this.GZMXDetailFrame);
            this.tsGZ.Name = "tsGZ";
            this.tsGZ.Size = new System.Drawing.Size(1077, 165);
            this.tsGZ.Text = "应发工资明细";
            // 
            // GZMXDetailFrame
            // 
            this.GZMXDetailFrame.Caption = "应发工资明细";
            this.GZMXDetailFrame.ConfigPath = null;
            this.GZMXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GZMXDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.GZMXDetailFrame.Name = "GZMXDetailFrame";
            this.GZMXDetailFrame.Owner = this;
            this.GZMXDetailFrame.Size = new System.Drawing.Size(1077, 165);
            this.GZMXDetailFrame.TabIndex = 0;
            // 
            // GEPSZYGRMCFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.spMasterDetail);
            this.Name = "GEPSZYGRMCFrame";
            this.Size = new System.Drawing.Size(1083, 450);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.spMasterDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMasterDetail)).EndInit();
            this.spMasterDetail.ResumeLayout(false);
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcClient)).EndInit();
            this.pcClient.ResumeLayout(false);
            this.tsZS.ResumeLayout(false);
            this.tsJCCJL.ResumeLayout(false);
            this.tsGZ.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
