/*
 * Shows a category grid bound to table ZY_HTFL beside a grid of ZY_HTFB records, and each ZY_HTFB
 * record can link through its FileID to one row of the FileInfo table holding an attachment. When
 * a category row is selected, the right grid shows records of that category and of its child
 * categories. After data loads, an insert trigger on tblHTFB fills default fields into each new
 * record, and a delete trigger removes the linked attachment file. Toolbar actions import, clear,
 * edit, view and save-as the current record's attachment through FileService. Their Updating
 * handlers enable each action only when the state it needs exists. The trigger delegates are built
 * in OnInitialize, attached in OnAfterLoadData and detached in OnDetachTriggers, so that order
 * must hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm.Actions.Operators;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.HTFB {
    [GEPSTypeRegister("TGEPSHTFBFrame", "合同范本", GEPSType.TGEPSFrame)]
    public class GEPSHTFBFrame : GEPSModuleFrame {
        
        /// <summary>
        /// Kept as fields so that OnDetachTriggers removes the same delegate instances that
        /// OnAfterLoadData attached; a fresh delegate would not match the attached one.
        /// </summary>
        private TGSPAfterDeleteRecordHandler FAfterDeleteRecordHandler;
        private TGSPBeforeInsertRecordHandler FBeforeInsertRecordHandler;

        private System.ComponentModel.IContainer components;

        #region 公共属性

        /// <summary>
        /// 当前附件记录
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IGSPRecord CurrentFileRecord {
            // Yields null when no ZY_HTFB record is current, and otherwise whatever
            // GetCurrentFileRecord resolves through the record's FileID link.
            get { return this.GetCurrentFileRecord(); }
        }

        #endregion

        #region 构造函数

        public GEPSHTFBFrame() {          
            InitializeComponent();            
        }

        #endregion

        #region 生命周期

        protected override string GetMainTableName() {
            return tblHTFB.TableName;
        }

        /// <summary>
        /// Both grids and the FileInfo table are activated here; FileInfo must be active for the
        /// FindByID lookup in OnDeletedAttachment.
        /// </summary>
        protected override void OnLoadData() {
            base.OnLoadData();
            this.ggFL.Active = true;
            this.ggHTFB.Active = true;
            this.tblFileInfo.Active();
        }

        protected override void OnInitialize() {
            base.OnInitialize();
            // Created once and reused, because attach and detach must be given identical
            // instances.
            FAfterDeleteRecordHandler = new TGSPAfterDeleteRecordHandler(OnAfterDeleteRecord);
            FBeforeInsertRecordHandler = new TGSPBeforeInsertRecordHandler(OnBeforeInsertRecord);
        }

        protected override void OnAfterLoadData() {
            base.OnAfterLoadData();
            this.tblFileInfo.Active();
            //删除附件
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.tblHTFB, FAfterDeleteRecordHandler, true, true);
            // Both triggers go on tblHTFB itself, so they fire for records added or removed
            // through any data source over that table.
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.tblHTFB, FBeforeInsertRecordHandler, true, true);
        }

        protected override void OnDetachTriggers() {
            TriggerInstaller.DetachAfterDeleteRecordTrigger(this.tblHTFB, FAfterDeleteRecordHandler, true);
            TriggerInstaller.DetachBeforeInsertRecordTrigger(tblHTFB, FBeforeInsertRecordHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Forwards to the virtual OnDeletedAttachment so that a derived frame can change
        /// attachment cleanup without touching the trigger wiring.
        /// </summary>
        public void OnAfterDeleteRecord(IGSPRecord ARecord) {
            OnDeletedAttachment(ARecord);
        }

        protected virtual void OnDeletedAttachment(IGSPRecord record) {
            // The deleted record's FileID is looked up in FileInfo; if no row has that ID, no file
            // is removed.
            IGSPRecord findeRecord = this.tblFileInfo.FindByID(record.GetAsInteger("FileID"));
            if (findeRecord != null) {
                this.FileService.RemoveFile(findeRecord);
            }
        }

        /// <summary>
        /// Fills defaults on every new record and never changes ACanInsert, so the insert always
        /// proceeds; HTFLID comes from the selected category, which CanAdd requires.
        /// </summary>
        protected void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert) {
            ARecord.SetAsInteger("HTFLID", dsFL.ID);
            ARecord.SetAsInteger("BZJGID", this.ModuleContext.OrgID);
            ARecord.SetAsInteger("BZRID", FrameworkAuthorization.GetCurrentSession().UserID);
            // ToOADate of a midnight value gives a whole number of days with no fractional time
            // part, so both dates carry no time of day.
            ARecord.SetAsFloat("BZRQ", DateTime.Now.Date.ToOADate());
            ARecord.SetAsFloat("FBRQ", DateTime.Now.Date.ToOADate());
            // Copies the module model's values into the new record for all fields, given as "*".
            GEPSClientUtils.SyncModuleModel(this.BizModel, ARecord.Table, ARecord, "*", false);
        }

        #endregion

        #region 底层管理

        protected virtual IGSPRecord GetCurrentFileRecord() {
            if (this.dsHTFB.CurrentRecord != null) {
                // "~FileID" resolves the FileInfo row that this record's FileID points at, or null
                // when there is none.
                return this.dsHTFB.CurrentRecord.GetMasterRecord("~FileID");
            } else {
                return null;
            }
        }

        protected IGSPRecord GetCurrentHTFLRecord() {
            // CanAdd relies on this returning null when no category row is selected.
            if (this.dsFL.CurrentRecord == null) return null;
            return this.dsFL.CurrentRecord;
        }

        private void acEdit_Executing(object sender, EventArgs e) {
            this.FileService.EditFile(this.CurrentFileRecord, true);
        }

        protected virtual void OnImportFJ() {
            // With no attachment the user is not asked. Otherwise only Yes proceeds, and No or
            // Cancel change nothing. LogCommand runs once confirmed, even when NewFile returns
            // false and the record stays unchanged.
            if (this.CurrentFileRecord == null || MsgBox.ConfirmDlgYesNoCancel("确认覆盖已有附件？") == DialogResult.Yes) {
                IGSPRecord fileRecord;
                if (this.FileService.NewFile(out fileRecord, this.openFileDialog1.Filter)) {
                    IGSPRecord record = this.dsHTFB.CurrentRecord;

                    // The old attachment is removed while FileID still points at it.
                    this.OnDeletedAttachment(record);
                    // FileID is nulled and then reassigned, so the record first drops its link to
                    // the removed file before taking the new one.
                    record.SetIsNull("FileID", true);

                    record.SetAsInteger("FileID", fileRecord.ID);
                    // MC takes the new file's original name without extension; for example
                    // "Sample.docx" gives "Sample".
                    record.SetAsString("MC", Path.GetFileNameWithoutExtension(fileRecord.GetAsString("OriginalFileName")));
                }
                this.LogCommand();
            } 
        }

        private void acImportFJ_Executing(object sender, EventArgs e) {
            this.OnImportFJ();
        }

        protected virtual void OnClearFile() {
            if (MsgBox.ConfirmDlgYesNoCancel("确定要清除当前选中文档的附件？") == DialogResult.Yes) {
                IGSPRecord mainRecord = this.dsHTFB.CurrentRecord;
                // Nothing happens when the record has no attachment. The FileInfo row is fetched
                // before FileID is nulled because the lookup follows FileID.
                if (!mainRecord.GetIsNull("FileID")) {
                    IGSPRecord record = mainRecord.GetMasterRecord("~FileID");

                    // The link is cleared before the file is removed. LogCommand runs only on this
                    // path.
                    mainRecord.SetIsNull("FileID", true);
                    this.FileService.RemoveFile(record);
                    this.LogCommand();
                }
            }
        }

        private void acViewFJ_Executing(object sender, EventArgs e) {
            this.FileService.ViewFile(this.CurrentFileRecord);
        }

        private void acClearFJ_Executing(object sender, EventArgs e) {
            this.OnClearFile();
        }

        private void acSaveAs_Executing(object sender, EventArgs e) {
            this.FileService.SaveAsFile(this.CurrentFileRecord);
        }

        private void acClearFJ_Updating(object sender, EventArgs e) {
            // Clearing needs edit rights, a current record and an existing attachment; CanModify
            // already checks the current record.
            this.acClearFJ.Enabled = this.CanModify() && this.acClearFJ.EnableState && this.dsHTFB.CurrentRecord != null       //有当前记录
                && this.GetCurrentFileRecord() != null;                 //当前记录有附件
        }

        private void acEdit_Updating(object sender, EventArgs e) {
            this.acEditFJ.Enabled = this.CanModify() && this.acEditFJ.EnableState && this.dsHTFB.CurrentRecord != null    //有当前记录
                && this.GetCurrentFileRecord() != null;
        }

        private void acImportFJ_Updating(object sender, EventArgs e) {
            // Importing needs no existing attachment, since OnImportFJ asks before replacing one.
            this.acImportFJ.Enabled = this.acImportFJ.EnableState && this.dsHTFB.CurrentRecord != null && this.CanModify();
        }

        private void acSaveAs_Updating(object sender, EventArgs e) {
            // View and save-as skip CanModify, so they stay enabled for records of another
            // organisation.
            this.acSaveAs.Enabled = this.acSaveAs.EnableState && this.dsHTFB.CurrentRecord != null && this.GetCurrentFileRecord() != null;
        }

        private void acViewFJ_Updating(object sender, EventArgs e) {
            this.acViewFJ.Enabled = this.acViewFJ.EnableState && this.dsHTFB.CurrentRecord != null                      //有当前记录
                && this.GetCurrentFileRecord() != null;                 //当前记录有附件
        }

        private void acAdd_Updating(object sender, EventArgs e) {
            this.acAdd.Enabled = this.CanAdd();
        }

        public override bool CanAdd() {
            bool b = base.CanAdd();
            // Adding also needs a selected category, because OnBeforeInsertRecord copies its ID
            // into HTFLID.
            return acAdd.EnableState && b && GetCurrentHTFLRecord() != null;
        }

        public override bool CanDelete() {            
            return this.acDelete.EnableState && base.CanDelete();
        }

        public override bool CanModify() {
            // A record is editable only when its BZJGID equals the module's OrgID, and this also
            // gates the import, clear and edit actions.
            return base.CanModify() && dsHTFB.CurrentRecord != null && dsHTFB.CurrentRecord.GetAsInteger("BZJGID") == this.ModuleContext.OrgID;
        }

        private void acDelete_AfterDelete(object sender, TGSPDataSourceAfterOperateEventArgs e) {
            this.Save(null);
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposes the designer container, which owns the ImageList created with it.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHTFBFrame));
            this.spClient = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggFL = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsFL = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblFL = new Braletor.GSP.WinForm.GSPTable();
            this.ggHTFB = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsHTFB = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.gspViewProviderItem2 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwHTFB = new Braletor.GSP.WinForm.GSPView();
            this.tblHTFB = new Braletor.GSP.WinForm.GSPTable();
            this.imgActions = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tblFileInfo = new Braletor.GSP.WinForm.GSPTable();
            this.acAdd = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acImportFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acClearFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acViewFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSaveAs = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acEditFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.btnImportFJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandImport = new C1.Win.C1Command.C1Command();
            this.btnClearFJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandClear = new C1.Win.C1Command.C1Command();
            this.btnEditFJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandEdit = new C1.Win.C1Command.C1Command();
            this.btnViewFJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandView = new C1.Win.C1Command.C1Command();
            this.btnSaveAs = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSaveAs = new C1.Win.C1Command.C1Command();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPDeleteAction();
            this.acGridDelete = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spClient)).BeginInit();
            this.spClient.SuspendLayout();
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
            this.btnAdd,
            this.btnDelete,
            this.btnImportFJ,
            this.btnClearFJ,
            this.btnEditFJ,
            this.btnViewFJ,
            this.btnSaveAs,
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
            this.tbModule.Size = new System.Drawing.Size(1129, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandImport);
            this.c1CommandHolder1.Commands.Add(this.c1CommandClear);
            this.c1CommandHolder1.Commands.Add(this.c1CommandEdit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandView);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSaveAs);
            // 
            // tbnUndo
            // 
            this.tbnUndo.Delimiter = true;
            this.tbnUndo.SortOrder = 7;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 8;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 9;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 10;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 11;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 12;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 13;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 15;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 16;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 14;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1016, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // acReport
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // acFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // acDistributeFlowMenu
            // 
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // acReportFlowMenu
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // acFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // acFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acAdd);
            this.alModule.Actions.Add(this.acImportFJ);
            this.alModule.Actions.Add(this.acClearFJ);
            this.alModule.Actions.Add(this.acViewFJ);
            this.alModule.Actions.Add(this.acSaveAs);
            this.alModule.Actions.Add(this.acEditFJ);
            this.alModule.Actions.Add(this.acDelete);
            this.alModule.Actions.Add(this.acGridDelete);
            // 
            // spClient
            // 
            this.spClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spClient.Location = new System.Drawing.Point(0, 48);
            this.spClient.Name = "spClient";
            this.spClient.Panel1.Controls.Add(this.ggFL);
            this.spClient.Panel1.Text = "Panel1";
            this.spClient.Panel2.Controls.Add(this.ggHTFB);
            this.spClient.Panel2.Text = "Panel2";
            this.spClient.Size = new System.Drawing.Size(1016, 402);
            this.spClient.SplitterPosition = 317;
            this.spClient.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spClient.TabIndex = 2;
            this.spClient.Text = "splitContainerControl1";
            // 
            // ggFL
            // 
            this.ggFL.AutoClipbrd = true;
            this.ggFL.ConfigPath = null;
            this.ggFL.DataSource = this.dsFL;
            this.ggFL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggFL.EnableExpr = null;
            this.ggFL.ExtendObject = null;
            this.ggFL.GridName = null;
            this.ggFL.imageList = null;
            this.ggFL.InLoadRowState = false;
            this.ggFL.Location = new System.Drawing.Point(0, 0);
            this.ggFL.Name = "ggFL";
            this.ggFL.Owner = this;
            this.ggFL.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggFL.PersistentValue = "Data.gsf";
            this.ggFL.ReadonlyExpr = null;
            this.ggFL.Size = new System.Drawing.Size(317, 402);
            this.ggFL.TabIndex = 0;
            this.ggFL.Text = "gepsGrid1";
            this.ggFL.VisibleExpr = null;
            // 
            // dsFL
            // 
            this.dsFL.Name = "dsFL";
            this.dsFL.Owner = this;
            this.dsFL.ViewProviders.Insert(0, this.gspViewProviderItem1);
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsFL.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.tblFL;
            // 
            // tblFL
            // 
            this.tblFL.Database = this.dbModule;
            this.tblFL.Name = "tblFL";
            this.tblFL.Owner = this;
            this.tblFL.TableName = "ZY_HTFL";
            // 
            // ggHTFB
            // 
            this.ggHTFB.AutoClipbrd = true;
            this.ggHTFB.ConfigPath = null;
            this.ggHTFB.DataSource = this.dsHTFB;
            this.ggHTFB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggHTFB.EnableExpr = null;
            this.ggHTFB.ExtendObject = null;
            this.ggHTFB.GridName = null;
            this.ggHTFB.imageList = this.imgActions;
            this.ggHTFB.InLoadRowState = false;
            this.ggHTFB.Location = new System.Drawing.Point(0, 0);
            this.ggHTFB.Name = "ggHTFB";
            this.ggHTFB.Owner = this;
            this.ggHTFB.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggHTFB.PersistentValue = "HTFB.gsf";
            this.ggHTFB.ReadonlyExpr = null;
            this.ggHTFB.Size = new System.Drawing.Size(694, 402);
            this.ggHTFB.TabIndex = 0;
            this.ggHTFB.Text = "gepsGrid1";
            this.ggHTFB.VisibleExpr = null;
            // 
            // dsHTFB
            // 
            this.dsHTFB.Name = "dsHTFB";
            this.dsHTFB.Owner = this;
            this.dsHTFB.ViewProviders.Insert(0, this.gspViewProviderItem2);
            // 
            // gspViewProviderItem2
            // 
            this.gspViewProviderItem2.Filter = "";
            this.gspViewProviderItem2.ForeignKeyFieldName = "";
            this.gspViewProviderItem2.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem2.Name = "gspViewProviderItem2";
            this.gspViewProviderItem2.Owner = this.dsHTFB.ViewProviders;
            this.gspViewProviderItem2.ParentKeyFieldName = "";
            this.gspViewProviderItem2.PrimaryKeyFieldName = "";
            this.gspViewProviderItem2.ViewProvider = this.vwHTFB;
            // 
            // vwHTFB
            // 
            this.vwHTFB.Filter = "(HTFLID=@dsFL.HTFLID) OR (HTFLID in ZY_HTFL.HTFLID[IsChildRecord(HTFLPID, @dsFL.HT" +
                "FLID)])";
            this.vwHTFB.Name = "vwHTFB";
            this.vwHTFB.Owner = this;
            this.vwHTFB.Table = this.tblHTFB;
            // 
            // tblHTFB
            // 
            this.tblHTFB.Database = this.dbModule;
            this.tblHTFB.Name = "tblHTFB";
            this.tblHTFB.Owner = this;
            this.tblHTFB.TableName = "ZY_HTFB";
            // 
            // imgActions
            // 
            this.imgActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgActions.ImageStream")));
            this.imgActions.TransparentColor = System.Drawing.Color.Magenta;
            this.imgActions.Images.SetKeyName(0, "0.bmp");
            this.imgActions.Images.SetKeyName(1, "1.bmp");
            this.imgActions.Images.SetKeyName(2, "2.bmp");
            this.imgActions.Images.SetKeyName(3, "3.bmp");
            this.imgActions.Images.SetKeyName(4, "4.bmp");
            this.imgActions.Images.SetKeyName(5, "5.bmp");
            this.imgActions.Images.SetKeyName(6, "6.bmp");
            this.imgActions.Images.SetKeyName(7, "7.bmp");
            this.imgActions.Images.SetKeyName(8, "8.bmp");
            this.imgActions.Images.SetKeyName(9, "9.bmp");
            this.imgActions.Images.SetKeyName(10, "10.bmp");
            this.imgActions.Images.SetKeyName(11, "11.bmp");
            this.imgActions.Images.SetKeyName(12, "12.bmp");
            this.imgActions.Images.SetKeyName(13, "13.bmp");
            this.imgActions.Images.SetKeyName(14, "14.bmp");
            this.imgActions.Images.SetKeyName(15, "15.bmp");
            this.imgActions.Images.SetKeyName(16, "16.bmp");
            this.imgActions.Images.SetKeyName(17, "17.bmp");
            this.imgActions.Images.SetKeyName(18, "18.bmp");
            this.imgActions.Images.SetKeyName(19, "19.bmp");
            this.imgActions.Images.SetKeyName(20, "20.bmp");
            this.imgActions.Images.SetKeyName(21, "21.bmp");
            this.imgActions.Images.SetKeyName(22, "22.bmp");
            this.imgActions.Images.SetKeyName(23, "23.bmp");
            this.imgActions.Images.SetKeyName(24, "24.bmp");
            this.imgActions.Images.SetKeyName(25, "25.bmp");
            this.imgActions.Images.SetKeyName(26, "26.bmp");
            this.imgActions.Images.SetKeyName(27, "27.bmp");
            this.imgActions.Images.SetKeyName(28, "28.bmp");
            this.imgActions.Images.SetKeyName(29, "29.bmp");
            this.imgActions.Images.SetKeyName(30, "30.bmp");
            this.imgActions.Images.SetKeyName(31, "31.bmp");
            this.imgActions.Images.SetKeyName(32, "32.bmp");
            this.imgActions.Images.SetKeyName(33, "33.bmp");
            this.imgActions.Images.SetKeyName(34, "34.bmp");
            this.imgActions.Images.SetKeyName(35, "35.bmp");
            this.imgActions.Images.SetKeyName(36, "36.bmp");
            this.imgActions.Images.SetKeyName(37, "37.bmp");
            this.imgActions.Images.SetKeyName(38, "38.bmp");
            this.imgActions.Images.SetKeyName(39, "39.bmp");
            this.imgActions.Images.SetKeyName(40, "40.bmp");
            this.imgActions.Images.SetKeyName(41, "41.bmp");
            this.imgActions.Images.SetKeyName(42, "42.bmp");
            this.imgActions.Images.SetKeyName(43, "43.bmp");
            this.imgActions.Images.SetKeyName(44, "44.bmp");
            this.imgActions.Images.SetKeyName(45, "45.bmp");
            this.imgActions.Images.SetKeyName(46, "46.bmp");
            this.imgActions.Images.SetKeyName(47, "47.bmp");
            this.imgActions.Images.SetKeyName(48, "48.bmp");
            this.imgActions.Images.SetKeyName(49, "49.bmp");
            this.imgActions.Images.SetKeyName(50, "50.bmp");
            this.imgActions.Images.SetKeyName(51, "51.bmp");
            this.imgActions.Images.SetKeyName(52, "52.bmp");
            this.imgActions.Images.SetKeyName(53, "53.bmp");
            this.imgActions.Images.SetKeyName(54, "54.bmp");
            this.imgActions.Images.SetKeyName(55, "55.bmp");
            this.imgActions.Images.SetKeyName(56, "56.bmp");
            this.imgActions.Images.SetKeyName(57, "57.bmp");
            this.imgActions.Images.SetKeyName(58, "58.bmp");
            this.imgActions.Images.SetKeyName(59, "59.bmp");
            this.imgActions.Images.SetKeyName(60, "60.bmp");
            this.imgActions.Images.SetKeyName(61, "61.bmp");
            this.imgActions.Images.SetKeyName(62, "62.bmp");
            this.imgActions.Images.SetKeyName(63, "63.bmp");
            this.imgActions.Images.SetKeyName(64, "64.bmp");
            this.imgActions.Images.SetKeyName(65, "65.bmp");
            this.imgActions.Images.SetKeyName(66, "66.bmp");
            this.imgActions.Images.SetKeyName(67, "67.bmp");
            this.imgActions.Images.SetKeyName(68, "68.bmp");
            this.imgActions.Images.SetKeyName(69, "69.bmp");
            this.imgActions.Images.SetKeyName(70, "70.bmp");
            this.imgActions.Images.SetKeyName(71, "71.bmp");
            this.imgActions.Images.SetKeyName(72, "72.bmp");
            this.imgActions.Images.SetKeyName(73, "73.bmp");
            this.imgActions.Images.SetKeyName(74, "74.bmp");
            this.imgActions.Images.SetKeyName(75, "75.bmp");
            this.imgActions.Images.SetKeyName(76, "76.bmp");
            this.imgActions.Images.SetKeyName(77, "77.bmp");
            this.imgActions.Images.SetKeyName(78, "78.bmp");
            this.imgActions.Images.SetKeyName(79, "79.bmp");
            this.imgActions.Images.SetKeyName(80, "80.bmp");
            this.imgActions.Images.SetKeyName(81, "81.bmp");
            this.imgActions.Images.SetKeyName(82, "82.bmp");
            this.imgActions.Images.SetKeyName(83, "83.bmp");
            this.imgActions.Images.SetKeyName(84, "84.bmp");
            this.imgActions.Images.SetKeyName(85, "85.bmp");
            this.imgActions.Images.SetKeyName(86, "86.bmp");
            this.imgActions.Images.SetKeyName(87, "87.bmp");
            this.imgActions.Images.SetKeyName(88, "88.bmp");
            this.imgActions.Images.SetKeyName(89, "89.bmp");
            this.imgActions.Images.SetKeyName(90, "90.bmp");
            this.imgActions.Images.SetKeyName(91, "91.bmp");
            this.imgActions.Images.SetKeyName(92, "92.bmp");
            this.imgActions.Images.SetKeyName(93, "93.bmp");
            this.imgActions.Images.SetKeyName(94, "94.bmp");
            this.imgActions.Images.SetKeyName(95, "95.bmp");
            this.imgActions.Images.SetKeyName(96, "96.bmp");
            this.imgActions.Images.SetKeyName(97, "97.bmp");
            this.imgActions.Images.SetKeyName(98, "98.bmp");
            this.imgActions.Images.SetKeyName(99, "99.bmp");
            this.imgActions.Images.SetKeyName(100, "100.bmp");
            this.imgActions.Images.SetKeyName(101, "101.bmp");
            this.imgActions.Images.SetKeyName(102, "102.bmp");
            this.imgActions.Images.SetKeyName(103, "103.bmp");
            this.imgActions.Images.SetKeyName(104, "104.bmp");
            this.imgActions.Images.SetKeyName(105, "105.bmp");
            this.imgActions.Images.SetKeyName(106, "106.bmp");
            this.imgActions.Images.SetKeyName(107, "107.bmp");
            this.imgActions.Images.SetKeyName(108, "108.bmp");
            this.imgActions.Images.SetKeyName(109, "109.bmp");
            this.imgActions.Images.SetKeyName(110, "110.bmp");
            this.imgActions.Images.SetKeyName(111, "111.bmp");
            this.imgActions.Images.SetKeyName(112, "112.bmp");
            this.imgActions.Images.SetKeyName(113, "113.bmp");
            this.imgActions.Images.SetKeyName(114, "114.bmp");
            this.imgActions.Images.SetKeyName(115, "115.bmp");
            this.imgActions.Images.SetKeyName(116, "116.bmp");
            this.imgActions.Images.SetKeyName(117, "117.bmp");
            this.imgActions.Images.SetKeyName(118, "118.bmp");
            this.imgActions.Images.SetKeyName(119, "119.bmp");
            this.imgActions.Images.SetKeyName(120, "120.bmp");
            this.imgActions.Images.SetKeyName(121, "121.bmp");
            this.imgActions.Images.SetKeyName(122, "122.bmp");
            this.imgActions.Images.SetKeyName(123, "123.bmp");
            this.imgActions.Images.SetKeyName(124, "124.bmp");
            this.imgActions.Images.SetKeyName(125, "125.bmp");
            this.imgActions.Images.SetKeyName(126, "126.bmp");
            this.imgActions.Images.SetKeyName(127, "127.bmp");
            this.imgActions.Images.SetKeyName(128, "128.bmp");
            this.imgActions.Images.SetKeyName(129, "129.bmp");
            this.imgActions.Images.SetKeyName(130, "130.bmp");
            this.imgActions.Images.SetKeyName(131, "131.bmp");
            this.imgActions.Images.SetKeyName(132, "132.bmp");
            this.imgActions.Images.SetKeyName(133, "133.bmp");
            this.imgActions.Images.SetKeyName(134, "134.bmp");
            this.imgActions.Images.SetKeyName(135, "135.bmp");
            this.imgActions.Images.SetKeyName(136, "136.bmp");
            this.imgActions.Images.SetKeyName(137, "137.bmp");
            this.imgActions.Images.SetKeyName(138, "138.bmp");
            this.imgActions.Images.SetKeyName(139, "139.bmp");
            this.imgActions.Images.SetKeyName(140, "140.bmp");
            this.imgActions.Images.SetKeyName(141, "141.bmp");
            this.imgActions.Images.SetKeyName(142, "142.bmp");
            this.imgActions.Images.SetKeyName(143, "143.bmp");
            this.imgActions.Images.SetKeyName(144, "144.bmp");
            this.imgActions.Images.SetKeyName(145, "145.bmp");
            this.imgActions.Images.SetKeyName(146, "146.bmp");
            this.imgActions.Images.SetKeyName(147, "147.bmp");
            this.imgActions.Images.SetKeyName(148, "148.bmp");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "所有文件(*.*)|*.*|所有文档(*.doc;*.docx;*.xls;*.xlsx;*.rtf;*.txt)|*.doc;*.docx;*.xls" +
                ";*.xlsx;*.rtf;*.txt";
            this.openFileDialog1.Multiselect = true;
            // 
            // tblFileInfo
            // 
            this.tblFileInfo.Database = this.dbModule;
            this.tblFileInfo.Name = "tblFileInfo";
            this.tblFileInfo.Owner = this;
            this.tblFileInfo.TableName = "FileInfo";
            // 
            // acAdd
            // 
            this.acAdd.DataSource = this.dsHTFB;
            this.acAdd.EnableExpr = null;
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 6;
            this.acAdd.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Last;
            this.acAdd.Name = "acAdd";
            this.acAdd.OrderFieldName = null;
            this.acAdd.Owner = this;
            this.acAdd.Text = "新增";
            this.acAdd.ViewProvider = this.vwHTFB;
            this.acAdd.VisibleExpr = null;
            this.acAdd.Updating += new System.EventHandler(this.acAdd_Updating);
            // 
            // acImportFJ
            // 
            this.acImportFJ.EnableExpr = null;
            this.acImportFJ.Image = ((System.Drawing.Image)(resources.GetObject("acImportFJ.Image")));
            this.acImportFJ.ImageIndex = 67;
            this.acImportFJ.Name = "acImportFJ";
            this.acImportFJ.Owner = this;
            this.acImportFJ.Text = "导入附件";
            this.acImportFJ.VisibleExpr = null;
            this.acImportFJ.Executing += new System.EventHandler(this.acImportFJ_Executing);
            this.acImportFJ.Updating += new System.EventHandler(this.acImportFJ_Updating);
            // 
            // acClearFJ
            // 
            this.acClearFJ.EnableExpr = null;
            this.acClearFJ.Image = ((System.Drawing.Image)(resources.GetObject("acClearFJ.Image")));
            this.acClearFJ.ImageIndex = 58;
            this.acClearFJ.Name = "acClearFJ";
            this.acClearFJ.Owner = this;
            this.acClearFJ.Text = "清除附件";
            this.acClearFJ.VisibleExpr = null;
            this.acClearFJ.Executing += new System.EventHandler(this.acClearFJ_Executing);
            this.acClearFJ.Updating += new System.EventHandler(this.acClearFJ_Updating);
            // 
            // acViewFJ
            // 
            this.acViewFJ.EnableExpr = null;
            this.acViewFJ.Image = ((System.Drawing.Image)(resources.GetObject("acViewFJ.Image")));
            this.acViewFJ.ImageIndex = 74;
            this.acViewFJ.Name = "acViewFJ";
            this.acViewFJ.Owner = this;
            this.acViewFJ.Text = "查看附件";
            this.acViewFJ.VisibleExpr = null;
            this.acViewFJ.Executing += new System.EventHandler(this.acViewFJ_Executing);
            this.acViewFJ.Updating += new System.EventHandler(this.acViewFJ_Updating);
            // 
            // acSaveAs
            // 
            this.acSaveAs.EnableExpr = null;
            this.acSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("acSaveAs.Image")));
            this.acSaveAs.ImageIndex = 21;
            this.acSaveAs.Name = "acSaveAs";
            this.acSaveAs.Owner = this;
            this.acSaveAs.Text = "另存附件";
            this.acSaveAs.VisibleExpr = null;
            this.acSaveAs.Executing += new System.EventHandler(this.acSaveAs_Executing);
            this.acSaveAs.Updating += new System.EventHandler(this.acSaveAs_Updating);
            // 
            // acEditFJ
            // 
            this.acEditFJ.EnableExpr = null;
            this.acEditFJ.Image = ((System.Drawing.Image)(resources.GetObject("acEditFJ.Image")));
            this.acEditFJ.ImageIndex = 61;
            this.acEditFJ.Name = "acEditFJ";
            this.acEditFJ.Owner = this;
            this.acEditFJ.Text = "编辑附件";
            this.acEditFJ.VisibleExpr = null;
            this.acEditFJ.Executing += new System.EventHandler(this.acEdit_Executing);
            this.acEditFJ.Updating += new System.EventHandler(this.acEdit_Updating);
            // 
            // btnAdd
            // 
            this.btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnAdd.Command = this.c1CommandAdd;
            // 
            // c1CommandAdd
            // 
            this.alModule.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增";
            // 
            // btnDelete
            // 
            this.btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnDelete.Command = this.c1CommandDelete;
            this.btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete , this.acGridDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // btnImportFJ
            // 
            this.btnImportFJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnImportFJ.Command = this.c1CommandImport;
            this.btnImportFJ.Delimiter = true;
            this.btnImportFJ.SortOrder = 2;
            // 
            // c1CommandImport
            // 
            this.alModule.SetAction(this.c1CommandImport, this.acImportFJ);
            this.c1CommandImport.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImport.Image")));
            this.c1CommandImport.Name = "c1CommandImport";
            this.c1CommandImport.Text = "导入附件";
            // 
            // btnClearFJ
            // 
            this.btnClearFJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnClearFJ.Command = this.c1CommandClear;
            this.btnClearFJ.SortOrder = 3;
            // 
            // c1CommandClear
            // 
            this.alModule.SetAction(this.c1CommandClear , this.acClearFJ);
            this.c1CommandClear.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandClear.Image")));
            this.c1CommandClear.Name = "c1CommandClear";
            this.c1CommandClear.Text = "清除附件";
            // 
            // btnEditFJ
            // 
            this.btnEditFJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnEditFJ.Command = this.c1CommandEdit;
            this.btnEditFJ.SortOrder = 4;
            // 
            // c1CommandEdit
            // 
            this.alModule.SetAction(this.c1CommandEdit, this.acEditFJ);
            this.c1CommandEdit.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandEdit.Image")));
            this.c1CommandEdit.Name = "c1CommandEdit";
            this.c1CommandEdit.Text = "编辑附件";
            // 
            // btnViewFJ
            // 
            this.btnViewFJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnViewFJ.Command = this.c1CommandView;
            this.btnViewFJ.Delimiter = true;
            this.btnViewFJ.SortOrder = 5;
            // 
            // c1CommandView
            // 
            this.alModule.SetAction(this.c1CommandView , this.acViewFJ);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandView.Image")));
            this.c1CommandView.Name = "c1CommandView";
            this.c1CommandView.Text = "查看附件";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.btnSaveAs.Command = this.c1CommandSaveAs;
            this.btnSaveAs.SortOrder = 6;
            // 
            // c1CommandSaveAs
            // 
            this.alModule.SetAction(this.c1CommandSaveAs , this.acSaveAs);
            this.c1CommandSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSaveAs.Image")));
            this.c1CommandSaveAs.Name = "c1CommandSaveAs";
            this.c1CommandSaveAs.Text = "另存附件";
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDelete.DataSource = this.dsHTFB;
            this.acDelete.EnableExpr = null;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.VisibleExpr = null;
            // 
            // acGridDelete
            // 
            this.acGridDelete.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acGridDelete.EnableExpr = "@dsModule.canDelete";
            this.acGridDelete.Grid = this.ggHTFB;
            this.acGridDelete.Image = ((System.Drawing.Image)(resources.GetObject("acGridDelete.Image")));
            this.acGridDelete.ImageIndex = 7;
            this.acGridDelete.Name = "gspGridDeleteAction1";
            this.acGridDelete.Owner = this;
            this.acGridDelete.Text = "删除";
            this.acGridDelete.VisibleExpr = null;
            // 
            // GEPSHTFBFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spClient);
            this.Name = "GEPSHTFBFrame";
            this.Size = new System.Drawing.Size(1016, 450);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.spClient, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spClient)).EndInit();
            this.spClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.SplitContainerControl spClient;
        private Braletor.GEPS.Controls.GEPSGrid ggFL;
        private Braletor.GSP.WinForm.GSPTable tblFL;
        private Braletor.GSP.WinForm.GSPDBDataSource dsFL;
        private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;
        private Braletor.GEPS.Controls.GEPSGrid ggHTFB;
        /// <summary>
        /// Only its Filter string is used, passed to FileService.NewFile during import.
        /// </summary>
        protected internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Braletor.GSP.WinForm.GSPTable tblHTFB;
        /// <summary>
        /// Lookup table for attachment rows, used when a ZY_HTFB record is deleted.
        /// </summary>
        private Braletor.GSP.WinForm.GSPTable tblFileInfo;
        private Braletor.GSP.WinForm.GSPDBDataSource dsHTFB;
        /// <summary>
        /// Its filter keeps records whose HTFLID equals the selected category's HTFLID or that of a
        /// ZY_HTFL row that IsChildRecord places under it.
        /// </summary>
        private Braletor.GSP.WinForm.GSPView vwHTFB;
        private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem2;
        private GSPInsertAction acAdd;
        private GSPAction acImportFJ;
        private GSPAction acClearFJ;
        private GSPAction acViewFJ;
        private GSPAction acSaveAs;
        private GSPAction acEditFJ;
        private C1.Win.C1Command.C1CommandLink btnAdd;
        private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1CommandLink btnImportFJ;
        private C1.Win.C1Command.C1Command c1CommandImport;
        private C1.Win.C1Command.C1CommandLink btnClearFJ;
        private C1.Win.C1Command.C1Command c1CommandClear;
        private C1.Win.C1Command.C1CommandLink btnDelete;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink btnEditFJ;
        private C1.Win.C1Command.C1Command c1CommandEdit;
        private C1.Win.C1Command.C1CommandLink btnViewFJ;
        private C1.Win.C1Command.C1Command c1CommandView;
        private C1.Win.C1Command.C1CommandLink btnSaveAs;
        private C1.Win.C1Command.C1Command c1CommandSaveAs;
        private GSPDeleteAction acDelete;
        protected internal System.Windows.Forms.ImageList imgActions;
        private GSPGridDeleteAction acGridDelete;
    }
}
