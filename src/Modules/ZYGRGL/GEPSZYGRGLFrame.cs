/*
 * Lists worker rows from the FB_ZYGR table in the top grid. For the selected worker, bottom tabs
 * show certificate rows (RY_ZS) and entry/exit rows (RY_JCCJL). Workers are added through a
 * multi-select editor that fills RYID and the current organisation's JGID, and removed through a
 * grid delete action. After data loads, triggers give new entry/exit rows the selected worker's
 * RYID and pass a deleted worker's entry/exit rows to batch removal. OnDetachTriggers unhooks the
 * same handlers, and an export action hands all three views to an Excel exporter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.C1Extension;
using Braletor.Common;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.Common.Xml;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.ZYGRGL
{
    [GEPSTypeRegister(GEPSType.gtModule, Key = "TGEPSZYGRGLFrame", DisplayName = "自有工人管理 ")]
    public class GEPSZYGRGLFrame : GEPSModuleFrame
    {
        /// <summary>
        /// Created once and cached, so the same delegate instances are used to attach the triggers
        /// in OnAfterLoadData and to detach them in OnDetachTriggers.
        /// </summary>
        private TGSPBeforeInsertRecordHandler _beforeInsertRYMXHandler;
        private TGSPAfterDeleteRecordHandler _afterDeleteRYHandler;
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1CommandLink c1btnExport;
        private C1.Win.C1Command.C1Command c1CommandExport;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelect;
        private Braletor.GSP.WinForm.Actions.GSPGridDeleteAction acDelete;
        private Braletor.GSP.WinForm.Actions.GSPAction acExport;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Braletor.GEPS.Controls.GEPSGrid ggZYGR;
        private Braletor.GSP.WinForm.GSPTable tblZYGR;
        private Braletor.GEPS.Data.GEPSDataSource dsZYGR;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiZYGR;
        private DevExpress.XtraTab.XtraTabControl pcClient;
        private DevExpress.XtraTab.XtraTabPage tsZS;
        private DevExpress.XtraTab.XtraTabPage tsJCC;
        private Braletor.GEPS.ClientFramework.Templates.GEPSModuleGridDetailFrame ZSDetailFrame;
        private Braletor.GEPS.Business.Modules.ZYGRMC.GEPSZYGRMCJCCJLDetailFrame JCCJLDetailFrame;
        private Braletor.GSP.WinForm.GSPTable tblModuleDetail;
        private Braletor.GSP.WinForm.GSPView vwModuleDetail;
        private Braletor.GEPS.Data.GEPSDataSource dsModuleDetail;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiModuleDetail;

        public GEPSZYGRGLFrame()
        {
            InitializeComponent();
            this.ZSDetailFrame.ggModuleDetail.PersistentValue = "ZS.GSF";
            this.ZSDetailFrame.tblModuleDetail.TableName = "RY_ZS";

            // Ties the certificate tab to the worker selected in dsZYGR, so its rows change as the
            // top grid's current record moves.
            this.ZSDetailFrame.vwModuleDetail.Filter = "RYID = @dsZYGR.RYID";

            //进场出场记录
            this.JCCJLDetailFrame.tblModuleDetail.TableName = "RY_JCCJL";

            //移除查看汇总
            this.ZSDetailFrame.tbxDetailPopupMenu.CommandLinks.RemoveAt(1);
        }

        #region 用户方法

        public void acExportExecute(object Sender, EventArgs e)
        {
            // Passes the worker view and both detail views, so the exported file covers the
            // workers and their certificate and entry/exit rows.
            ExcelOpUtils_R.GEPSXMZYGRMCExcelExporter.Execute(this.vpiZYGR.View, this.ZSDetailFrame.vwModuleDetail.ViewIntf, this.JCCJLDetailFrame.vwModuleDetail.ViewIntf);
        }

        public void acSelectExecute(object Sender, EventArgs e)
        {            
            // The mapping string is built with string.Format, so OrgID 12 yields "JGID=12". The
            // editor writes its picked rows into the worker table's view.
            using (GEPSEditor lEditor = GEPSEditor.CreateEditor(
                this.Module,
                this,
                XMLUtils.XMLStringToNode(
                string.Format(
@"<Editor Code=""EDITOR.ZYGR.MULTI"">
  <Caption>选择人员</Caption>
  <MappingFields>!RYID;JGID={0}</MappingFields>
</Editor>",ModuleContext.OrgID)
                ), this.tblZYGR.ViewIntf))
            {
                try
                {
                    lEditor.Activate();
                }
                finally
                {
                    // Runs in finally so the editor is cleared even when Activate throws, before
                    // the using block disposes it.
                    lEditor.Clear();
                }
            }
        }
        #endregion
        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Seeded as True here. acSelect and acDelete base their visibility on this field, and
            // OnAfterLoadData overwrites it from the SystemOption table.
            AddModuleStateField("AncestorExist", "True", TGSPDataType.dtBoolean);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The null checks keep the first delegates across repeated loads, which detaching
            // depends on.
            if (_beforeInsertRYMXHandler == null)
            {
                _beforeInsertRYMXHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertRYMX);
            }
            if (_afterDeleteRYHandler == null)
            {
                _afterDeleteRYHandler = new TGSPAfterDeleteRecordHandler(OnAfgerDeleteRY);
            }
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.JCCJLDetailFrame.tblModuleDetail, _beforeInsertRYMXHandler, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.tblZYGR, _afterDeleteRYHandler, true, true);

            // Copies AncestorExist from the first SystemOption record into the module state.
            this.dsModule.SetAsBoolean("AncestorExist", this.smModule.TableByName("SystemOption", "").GetRecords(0).GetAsBoolean("AncestorExist"));
        }

        private void OnAfgerDeleteRY(IGSPRecord ARecord)
        {
            // Does nothing when there is no deleted record or the entry/exit view is absent.
            if (ARecord == null || this.JCCJLDetailFrame.vwModuleDetail == null) return;
            // Matches the deleted worker's organisation and person, e.g. JGID 5 and RYID 37 give
            // "(JGID=5) and (RYID=37)".
            IGSPRecordList lList = this.JCCJLDetailFrame.tblModuleDetail.TableIntf.CreateRecordList(String.Format("(JGID={0}) and (RYID={1})", ARecord.GetAsInteger("JGID"), ARecord.GetAsInteger("RYID")), null);
            if (lList != null && lList.Count > 0)
            {
                tblZYGR.TableIntf.Model.BatchRemoveRecord(lList);
                // Empties the temporary list once its records have been handed to the batch
                // removal.
                lList.Clear();
            }
        }
        protected override void OnDetachTriggers()
        {
            // Unhooks both triggers with the cached delegates before the base class detaches its
            // own.
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.JCCJLDetailFrame.tblModuleDetail, _beforeInsertRYMXHandler, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(this.tblZYGR, _afterDeleteRYHandler, true);
            base.OnDetachTriggers();
        }
        private void DoBeforeInsertRYMX(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // Stamps each new entry/exit row with the current worker's RYID. ACanInsert is left
            // unchanged, so the insert goes ahead.
            ARecord.SetAsInteger("RYID", this.dsZYGR.GetAsInteger("RYID"));
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Activates the worker grid only after the base load has run.
            this.ggZYGR.Active = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places add, delete and export at sort orders 0 to 2, ahead of the inherited buttons.
        /// Delete is enabled only while the module can delete and the current worker row's
        /// DataFromCurrentMC is false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZYGRGLFrame));
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1btnExport = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandExport = new C1.Win.C1Command.C1Command();
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            this.acExport = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggZYGR = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsZYGR = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiZYGR = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblZYGR = new Braletor.GSP.WinForm.GSPTable();
            this.pcClient = new DevExpress.XtraTab.XtraTabControl();
            this.tsZS = new DevExpress.XtraTab.XtraTabPage();
            this.ZSDetailFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSModuleGridDetailFrame();
            this.tsJCC = new DevExpress.XtraTab.XtraTabPage();
            this.JCCJLDetailFrame = new Braletor.GEPS.Business.Modules.ZYGRMC.GEPSZYGRMCJCCJLDetailFrame();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tblModuleDetail = new Braletor.GSP.WinForm.GSPTable();
            this.vwModuleDetail = new Braletor.GSP.WinForm.GSPView();
            this.dsModuleDetail = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiModuleDetail = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcClient)).BeginInit();
            this.pcClient.SuspendLayout();
            this.tsZS.SuspendLayout();
            this.tsJCC.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnExport,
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
            this.tbModule.Size = new System.Drawing.Size(877, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAdd);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 3;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 4;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 5;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 6;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 7;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 8;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 9;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 11;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 12;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 10;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(912, 48);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acSelect);
            this.alModule.Actions.Add(this.acDelete);
            this.alModule.Actions.Add(this.acExport);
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
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1CommandAdd
            // 
            this.alModule.SetAction(this.c1CommandAdd, this.acSelect);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "选择人员";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除人员";
            // 
            // c1btnExport
            // 
            this.c1btnExport.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnExport.Command = this.c1CommandExport;
            this.c1btnExport.SortOrder = 2;
            // 
            // c1CommandExport
            // 
            this.alModule.SetAction(this.c1CommandExport, this.acExport);
            this.c1CommandExport.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnExport.Image")));
            this.c1CommandExport.Name = "c1CommandExport";
            this.c1CommandExport.Text = "导出到Excel文件";
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanAdd";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择人员";
            this.acSelect.VisibleExpr = "@dsModule.AncestorExist";
            this.acSelect.Executing += new System.EventHandler(this.acSelectExecute);
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = "确定要删除选定的记录吗";
            this.acDelete.EnableExpr = "@dsModule.CanDelete and not @dsZYGR.DataFromCurrentMC";
            this.acDelete.Grid = this.ggZYGR;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除人员";
            this.acDelete.VisibleExpr = "@dsModule.AncestorExist";
            // 
            // acExport
            // 
            this.acExport.EnableExpr = null;
            this.acExport.Image = ((System.Drawing.Image)(resources.GetObject("acExport.Image")));
            this.acExport.ImageIndex = 87;
            this.acExport.Name = "acExport";
            this.acExport.Owner = this;
            this.acExport.Text = "导出到Excel文件";
            this.acExport.VisibleExpr = null;
            this.acExport.Executing += new System.EventHandler(this.acExportExecute);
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
            this.splitContainerControl1.Panel1.Controls.Add(this.ggZYGR);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.pcClient);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(912, 479);
            this.splitContainerControl1.SplitterPosition = 215;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ggZYGR
            // 
            this.ggZYGR.AutoClipbrd = true;
            this.ggZYGR.ConfigPath = null;
            this.ggZYGR.DataSource = this.dsZYGR;
            this.ggZYGR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZYGR.EnableExpr = null;
            this.ggZYGR.GridName = null;
            this.ggZYGR.imageList = null;
            this.ggZYGR.InLoadRowState = false;
            this.ggZYGR.Location = new System.Drawing.Point(0, 0);
            this.ggZYGR.Name = "ggZYGR";
            this.ggZYGR.Owner = this;
            this.ggZYGR.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psProjectDetail;
            this.ggZYGR.PersistentValue = "ZYGR.GSF";
            this.ggZYGR.ReadonlyExpr = null;
            this.ggZYGR.Size = new System.Drawing.Size(912, 215);
            this.ggZYGR.TabIndex = 0;
            this.ggZYGR.Text = "gepsGrid1";
            this.ggZYGR.VisibleExpr = null;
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
            // pcClient
            // 
            this.pcClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcClient.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.pcClient.Location = new System.Drawing.Point(0, 0);
            this.pcClient.Name = "pcClient";
            this.pcClient.SelectedTabPage = this.tsZS;
            this.pcClient.Size = new System.Drawing.Size(912, 258);
            this.pcClient.TabIndex = 0;
            this.pcClient.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsZS,
            this.tsJCC});
            // 
            // tsZS
            // 
            this.tsZS.Controls.Add(this.ZSDetailFrame);
            this.tsZS.Name = "tsZS";
            this.tsZS.Size = new System.Drawing.Size(905, 228);
            this.tsZS.Text = "证书明细";
            // 
            // ZSDetailFrame
            // 
            this.ZSDetailFrame.Caption = null;
            this.ZSDetailFrame.ConfigPath = null;
            this.ZSDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZSDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.ZSDetailFrame.Name = "ZSDetailFrame";
            this.ZSDetailFrame.Owner = this;
            this.ZSDetailFrame.Size = new System.Drawing.Size(905, 228);
            this.ZSDetailFrame.TabIndex = 0;
            // 
            // tsJCC
            // 
            this.tsJCC.Controls.Add(this.JCCJLDetailFrame);
            this.tsJCC.Name = "tsJCC";
            this.tsJCC.Size = new System.Drawing.Size(905, 228);
            this.tsJCC.Text = "进出场明细";
            // 
            // JCCJLDetailFrame
            // 
            this.JCCJLDetailFrame.Caption = null;
            this.JCCJLDetailFrame.ConfigPath = null;
            this.JCCJLDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JCCJLDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.JCCJLDetailFrame.Name = "JCCJLDetailFrame";
            this.JCCJLDetailFrame.Owner = this;
            this.JCCJLDetailFrame.Size = new System.Drawing.Size(905, 228);
            this.JCCJLDetailFrame.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainerControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(912, 479);
            this.panel1.TabIndex = 2;
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.Database = null;
            this.tblModuleDetail.Name = "tblModuleDetail";
            this.tblModuleDetail.Owner = this;
            this.tblModuleDetail.TableName = "RY_ZS";
            // 
            // vwModuleDetail
            // 
            this.vwModuleDetail.Filter = "";
            this.vwModuleDetail.Name = "vwModuleDetail";
            this.vwModuleDetail.Owner = this;
            this.vwModuleDetail.Table = this.tblModuleDetail;
            // 
            // dsModuleDetail
            // 
            this.dsModuleDetail.Name = "dsModuleDetail";
            this.dsModuleDetail.Owner = this;
            this.dsModuleDetail.ViewProviders.Insert(0, this.vpiModuleDetail);
            // 
            // vpiModuleDetail
            // 
            this.vpiModuleDetail.Filter = "RYID = @dsZYGR.RYID";
            this.vpiModuleDetail.ForeignKeyFieldName = "";
            this.vpiModuleDetail.MasterPrimaryKeyFieldName = "";
            this.vpiModuleDetail.Name = "vpiModuleDetail";
            this.vpiModuleDetail.Owner = this.dsModuleDetail.ViewProviders;
            this.vpiModuleDetail.ParentKeyFieldName = "";
            this.vpiModuleDetail.PrimaryKeyFieldName = "";
            this.vpiModuleDetail.ViewProvider = this.vwModuleDetail;
            // 
            // GEPSZYGRGLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "GEPSZYGRGLFrame";
            this.Size = new System.Drawing.Size(912, 527);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcClient)).EndInit();
            this.pcClient.ResumeLayout(false);
            this.tsZS.ResumeLayout(false);
            this.tsJCC.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
