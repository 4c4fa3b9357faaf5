/*
 * A WinForms detail frame for a list of people (table FB_ZYRY, filtered by @dsHT.FBHTID), with two
 * tabs of child rows for the selected person: entry and exit records (RY_JCCJL) and certificates
 * (RY_ZS), both filtered by that person's RYID. Each new person row first gets a fresh row in
 * table RY, and deleting a person row deletes the RY record it points to; triggers on tblZYRY
 * handle both. OnInit sets each table's database, OnLoadData opens the data, and OnAfterLoadData
 * attaches the triggers that OnDetachTriggers removes. Before a save, the entry and exit dates are
 * checked, and toolbar actions import or export the three views through Excel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Common
{
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Grids;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
    using Braletor.GEPS.ClientFramework.Templates;
    using GSP = Braletor.GSP.WinForm;
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.ExcelOpUtils;

    [GEPSTypeRegister("TGEPSXMZYRYMCDetailFrame", "项目自有人员名册-公用明细", GEPSType.General)]
    [ToolboxItem(false)]
    public class GEPSXMZYRYMCDetailFrame : GEPSModuleDetailFrame
    {
        /// <summary>
        /// Built once in OnAfterLoadData and kept, so OnDetachTriggers removes the same delegate
        /// instance that was attached.
        /// </summary>
        private TGSPBeforeInsertRecordHandler FBeforeInsertRYHandler;
        private TGSPAfterDeleteRecordHandler FAfterDeleteRYHandler;
        private C1.Win.C1Command.C1Command tbnRYImportExcel;
        private C1.Win.C1Command.C1Command tbnRYExportExcel;
        private GSPFieldValueItem gspFieldValueItem2;
        private C1.Win.C1Command.C1CommandLink c1btnRYImportExcel;
        private C1.Win.C1Command.C1CommandLink c1btnRYExportExcel;
        private GSPFieldValueItem gspFieldValueRYID;
        public GEPSGrid ggZYRY;

        private GSP.Actions.GSPAction acImport;
        public GSP.Actions.GSPInsertAction acNewZYRY;
        public GEPSGrid ggRYJCC;
        public GEPSGrid ggRYZS;
        public Panel pnlModule;
        public Panel pnlXMZYClient;
        public DevExpress.XtraTab.XtraTabControl pcDetail;
        protected internal GEPSToolBar tbXMZYRY;
        protected internal DevExpress.XtraEditors.SplitterControl splitterControl1;
        protected internal GEPSToolBar tbXMZYRYZS;
        protected internal GEPSToolBar tbJCCMX;
        protected internal C1.Win.C1Command.C1CommandLink c1btnNewZYRY;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink2;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink3;
        protected internal C1.Win.C1Command.C1Command c1acDeleteRYJCC;
        protected internal C1.Win.C1Command.C1Command c1acDeleteRYZS;
        protected internal C1.Win.C1Command.C1Command c1acDeleteZYRY;
        protected internal C1.Win.C1Command.C1Command c1tbnNewXMZYRYJCC;
        protected internal C1.Win.C1Command.C1Command c1acNewRYZS;
        protected internal C1.Win.C1Command.C1Command c1acNewZYRY;
        protected internal C1.Win.C1Command.C1CommandLink c1btnDeleteZYRY;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink5;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink6;
        public DevExpress.XtraTab.XtraTabPage tsZSMX;
        public DevExpress.XtraTab.XtraTabPage tsJCCMX;
        /// <summary>
        /// Has no grid of its own; it only receives the RY row that DoBeforeInsertRYRecord creates
        /// for each new person row.
        /// </summary>
        public GSPTable tblRY;
        public GSPTable tblZYRY;
        public GSPTable tblZS;
        public GSPTable tblJCC;
        public GSP.GSPViewProviderItem vpiRYZS;
        public GSP.GSPViewProviderItem vpiRYJCC;
        public GSP.GSPViewProviderItem vpiZYRY;
        protected internal GSPFieldValueItem gspFieldValueItem1;
        public GEPSDataSource dsZYRY;
        public GEPSDataSource dsRYZS;
        public GEPSDataSource dsRYJCC;
        public GSP.Actions.GSPAction acExport;
        public GSP.Actions.GSPInsertAction acNewRYZS;
        public GEPSGridDeleteAction acDeleteRYZS;
        public GSP.Actions.GSPInsertAction acNewRYJCC;
        public GEPSGridDeleteAction acDeleteRYJCC;
        public GEPSGridDeleteAction acDeleteZYRY;

        public GEPSXMZYRYMCDetailFrame()
        {
            this.InitializeComponent();
        }

        public string acImport_EnableExpr
        {
            get
            {
                return this.acImport.EnableExpr;
            }
            set
            {
                this.acImport.EnableExpr = value;
            }
        }

        /// <summary>
        /// Runs after a person row is deleted from tblZYRY, and deletes the record that
        /// GetMasterRecord finds through "~RYID" on the deleted row.
        /// </summary>
        private void DoAfterDeleteRY(IGSPRecord ARecord)
        {
            ARecord.GetMasterRecord("~RYID").Delete();
        }

        /// <summary>
        /// Runs before a row is inserted into tblZYRY and leaves ACanInsert as it is, so the insert
        /// goes on. For example, if the new RY record gets ID 57, the person row gets RYID 57, and
        /// the two child grids then show the rows whose RYID is 57.
        /// </summary>
        protected virtual void DoBeforeInsertRYRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            IGSPRecord record = this.tblRY.NewRecord();
            this.tblRY.Append(record);
            ARecord.SetAsInteger("RYID", record.ID);
        }

        protected override string GetDefaultConfigNodePath()
        {
            return "";
        }

        /// <summary>
        /// The base init runs first; the tables then get BizDB here, before OnLoadData activates
        /// tblRY.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            this.tblRY.Database = base.BizDB;
            this.tblZS.Database = base.BizDB;
            this.tblJCC.Database = base.BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // tblRY is activated before the three grids are switched on.
            this.tblRY.Active();
            this.ggZYRY.Active = true;
            this.ggRYZS.Active = true;
            this.ggRYJCC.Active = true;
        }

        protected override void OnAfterLoadData()
        {
            // These checks keep a later reload from creating new delegates, so the handlers that
            // are detached are the ones that were attached.
            if (FBeforeInsertRYHandler == null)
            {
                FBeforeInsertRYHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertRYRecord);
            }
            if (FAfterDeleteRYHandler == null)
            {
                FAfterDeleteRYHandler = new TGSPAfterDeleteRecordHandler(DoAfterDeleteRY);
            }

            base.OnAfterLoadData();
            // Attached only after the base load has finished.
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.tblZYRY.TableIntf, FBeforeInsertRYHandler, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.tblZYRY.TableIntf, FAfterDeleteRYHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.tblZYRY.TableIntf, FBeforeInsertRYHandler, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(this.tblZYRY.TableIntf, FAfterDeleteRYHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// The base checks run first, and if they have already refused the save, the date checks
        /// are skipped.
        /// </summary>
        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            if (canSave == false) return;
            // Finds the first record whose exit date is set and earlier than its entry date; a row
            // with no exit date yet is not checked here.
            IGSPRecord record = tblJCC.LocateEx("(CCRQ <> NULL) AND (CCRQ < JCRQ)");
            if (record != null)
            {
                GEPSException.GEPSError("出场日期不能早于进场日期");
            }
            // Any record whose Validate field is false leads to the overlap error.
            record = tblJCC.LocateEx("not Validate");
            if (record != null)
            {
                GEPSException.GEPSError("进出场日期不允许重叠");
            }
        }

        /// <summary>
        /// These read-only properties give other code the people table, its insert action, its data
        /// source and its grid; they are hidden from the designer and from property grids.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GSPTable ZYRYTable
        {
            get { return tblZYRY; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GSPInsertAction NewZYRYAction
        {
            get
            {
                return acNewZYRY;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GEPSDataSource ZYRYDataSource
        {
            get
            {
                return dsZYRY;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GEPSGrid GridZYRY
        {
            get
            {
                return ggZYRY;
            }
        }

        /// <summary>
        /// The job list is synced first so the import works against current data; the people view
        /// is then imported as master, with the entry/exit and certificate views as details.
        /// </summary>
        private void acImport_Executing(object sender, EventArgs e)
        {
            // 项目自有人员明细交换生同步工种
            SyncSXZD();
            GEPSMasterDetailExcelImport.Execute<GEPSZYRYGLImport>(this.BizModel.ModelIntf, this.vpiZYRY.View, new List<IGSPView>() { this.vpiRYJCC.View, this.vpiRYZS.View }, "");
            this.LogCommand();
        }

        /// <summary>
        /// 同步自有人员上的工种
        /// </summary>
        private void SyncSXZD()
        {
            // Loads the sub-model stored under MODULE.ZYGRMC.SXZD, then copies its ZY_SXZD table
            // into the ZY_SXZD table of BizDB.
            GEPSSubModel gepsSubModel = new GEPSSubModel();
            gepsSubModel.PersistentValue = "MODULE.ZYGRMC.SXZD";
            gepsSubModel.Active();
            // The copy runs between BeginPauseCommand and EndPauseCommand on the business model.
            this.BizModel.ModelIntf.BeginPauseCommand();
            GEPSClientUtils.SyncTable(gepsSubModel.TableByName("ZY_SXZD"), base.BizDB.TableByName("ZY_SXZD"), TSyncType.DefaultValue, "*");
            this.BizModel.ModelIntf.EndPauseCommand();
        }

        private void acExport_Executing(object sender, EventArgs e)
        {
            // Exports the person view together with its two child views.
            GEPSZYRYGLExporter.Execute(vpiZYRY.View, vpiRYJCC.View, vpiRYZS.View);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; everything else is left to the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMZYRYMCDetailFrame));
            this.gspFieldValueItem1 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.pnlModule = new System.Windows.Forms.Panel();
            this.pcDetail = new DevExpress.XtraTab.XtraTabControl();
            this.tsJCCMX = new DevExpress.XtraTab.XtraTabPage();
            this.ggRYJCC = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsRYJCC = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiRYJCC = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCC = new Braletor.GSP.WinForm.GSPTable();
            this.tbJCCMX = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1tbnNewXMZYRYJCC = new C1.Win.C1Command.C1Command();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1acDeleteRYJCC = new C1.Win.C1Command.C1Command();
            this.tsZSMX = new DevExpress.XtraTab.XtraTabPage();
            this.ggRYZS = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsRYZS = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiRYZS = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblZS = new Braletor.GSP.WinForm.GSPTable();
            this.tbXMZYRYZS = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.c1acNewRYZS = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.c1acDeleteRYZS = new C1.Win.C1Command.C1Command();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.pnlXMZYClient = new System.Windows.Forms.Panel();
            this.ggZYRY = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsZYRY = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiZYRY = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblZYRY = new Braletor.GSP.WinForm.GSPTable();
            this.tbXMZYRY = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnNewZYRY = new C1.Win.C1Command.C1CommandLink();
            this.c1acNewZYRY = new C1.Win.C1Command.C1Command();
            this.c1btnDeleteZYRY = new C1.Win.C1Command.C1CommandLink();
            this.c1acDeleteZYRY = new C1.Win.C1Command.C1Command();
            this.c1btnRYImportExcel = new C1.Win.C1Command.C1CommandLink();
            this.tbnRYImportExcel = new C1.Win.C1Command.C1Command();
            this.c1btnRYExportExcel = new C1.Win.C1Command.C1CommandLink();
            this.tbnRYExportExcel = new C1.Win.C1Command.C1Command();
            this.tblRY = new Braletor.GSP.WinForm.GSPTable();
            this.acNewZYRY = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDeleteZYRY = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acNewRYZS = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDeleteRYZS = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acNewRYJCC = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItem2 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gspFieldValueRYID = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acDeleteRYJCC = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acImport = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acExport = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pnlModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).BeginInit();
            this.pcDetail.SuspendLayout();
            this.tsJCCMX.SuspendLayout();
            this.tsZSMX.SuspendLayout();
            this.pnlXMZYClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acNewZYRY);
            this.alModuleDetail.Actions.Add(this.acDeleteZYRY);
            this.alModuleDetail.Actions.Add(this.acNewRYZS);
            this.alModuleDetail.Actions.Add(this.acDeleteRYZS);
            this.alModuleDetail.Actions.Add(this.acNewRYJCC);
            this.alModuleDetail.Actions.Add(this.acDeleteRYJCC);
            this.alModuleDetail.Actions.Add(this.acImport);
            this.alModuleDetail.Actions.Add(this.acExport);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1acDeleteRYJCC);
            this.c1chModuleDetail.Commands.Add(this.c1acDeleteRYZS);
            this.c1chModuleDetail.Commands.Add(this.c1acDeleteZYRY);
            this.c1chModuleDetail.Commands.Add(this.c1tbnNewXMZYRYJCC);
            this.c1chModuleDetail.Commands.Add(this.c1acNewRYZS);
            this.c1chModuleDetail.Commands.Add(this.c1acNewZYRY);
            this.c1chModuleDetail.Commands.Add(this.tbnRYImportExcel);
            this.c1chModuleDetail.Commands.Add(this.tbnRYExportExcel);
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "RYID";
            this.gspFieldValueItem1.FieldVal = "@dsZYRY.RYID";
            // 
            // pnlModule
            // 
            this.pnlModule.Controls.Add(this.pcDetail);
            this.pnlModule.Controls.Add(this.splitterControl1);
            this.pnlModule.Controls.Add(this.pnlXMZYClient);
            this.pnlModule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlModule.Location = new System.Drawing.Point(0, 0);
            this.pnlModule.Name = "pnlModule";
            this.pnlModule.Size = new System.Drawing.Size(598, 334);
            this.pnlModule.TabIndex = 0;
            // 
            // pcDetail
            // 
            this.pcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcDetail.Location = new System.Drawing.Point(0, 160);
            this.pcDetail.Name = "pcDetail";
            this.pcDetail.SelectedTabPage = this.tsJCCMX;
            this.pcDetail.Size = new System.Drawing.Size(598, 174);
            this.pcDetail.TabIndex = 2;
            this.pcDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsJCCMX,
            this.tsZSMX});
            // 
            // tsJCCMX
            // 
            this.tsJCCMX.Controls.Add(this.ggRYJCC);
            this.tsJCCMX.Controls.Add(this.tbJCCMX);
            this.tsJCCMX.Name = "tsJCCMX";
            this.tsJCCMX.Size = new System.Drawing.Size(592, 147);
            this.tsJCCMX.Text = "进出场明细";
            // 
            // ggRYJCC
            // 
            this.ggRYJCC.ConfigPath = null;
            this.ggRYJCC.DataSource = this.dsRYJCC;
            this.ggRYJCC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggRYJCC.EnableExpr = null;
            this.ggRYJCC.ExtendObject = null;
            this.ggRYJCC.GridName = null;
            this.ggRYJCC.imageList = null;
            this.ggRYJCC.InLoadRowState = false;
            this.ggRYJCC.Location = new System.Drawing.Point(0, 0);
            this.ggRYJCC.Name = "ggRYJCC";
            this.ggRYJCC.Owner = this;
            this.ggRYJCC.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.GSF;
            this.ggRYJCC.PersistentValue = "JCC.GSF";
            this.ggRYJCC.ReadonlyExpr = null;
            this.ggRYJCC.Size = new System.Drawing.Size(592, 123);
            this.ggRYJCC.TabIndex = 1;
            this.ggRYJCC.Text = "gepsGrid2";
            this.ggRYJCC.VisibleExpr = null;
            // 
            // dsRYJCC
            // 
            this.dsRYJCC.Name = "dsRYJCC";
            this.dsRYJCC.Owner = this;
            this.dsRYJCC.ViewProviders.Insert(0, this.vpiRYJCC);
            // 
            // vpiRYJCC
            // 
            this.vpiRYJCC.Filter = "RYID=@dsZYRY.RYID";
            this.vpiRYJCC.ForeignKeyFieldName = "";
            this.vpiRYJCC.MasterPrimaryKeyFieldName = "";
            this.vpiRYJCC.Name = "vpiRYJCC";
            this.vpiRYJCC.Owner = this.dsRYJCC.ViewProviders;
            this.vpiRYJCC.ParentKeyFieldName = "";
            this.vpiRYJCC.PrimaryKeyFieldName = "";
            this.vpiRYJCC.ViewProvider = this.tblJCC;
            // 
            // tblJCC
            // 
            this.tblJCC.Database = null;
            this.tblJCC.Name = "tblJCC";
            this.tblJCC.Owner = this;
            this.tblJCC.TableName = "RY_JCCJL";
            // 
            // tbJCCMX
            // 
            this.tbJCCMX.AccessibleName = "Tool Bar";
            this.tbJCCMX.AutoSize = false;
            this.tbJCCMX.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbJCCMX.BackgroundImage")));
            this.tbJCCMX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbJCCMX.Border.BottomEdge = false;
            this.tbJCCMX.Border.LeftEdge = false;
            this.tbJCCMX.Border.RightEdge = false;
            this.tbJCCMX.Border.TopEdge = false;
            this.tbJCCMX.Border.Width = 0;
            this.tbJCCMX.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbJCCMX.CommandHolder = this.c1chModuleDetail;
            this.tbJCCMX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink2,
            this.c1CommandLink5});
            this.tbJCCMX.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbJCCMX.Location = new System.Drawing.Point(0, 123);
            this.tbJCCMX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbJCCMX.Movable = false;
            this.tbJCCMX.Name = "tbJCCMX";
            this.tbJCCMX.Size = new System.Drawing.Size(592, 24);
            this.tbJCCMX.Text = "c1ToolBar2";
            this.tbJCCMX.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbJCCMX.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink2.Command = this.c1tbnNewXMZYRYJCC;
            this.c1CommandLink2.OwnerDraw = true;
            this.alModuleDetail.SetAction(this.c1tbnNewXMZYRYJCC, this.acNewRYJCC);
            this.c1tbnNewXMZYRYJCC.Image = ((System.Drawing.Image)(resources.GetObject("c1tbnNewXMZYRYJCC.Image")));
            this.c1tbnNewXMZYRYJCC.Name = "c1tbnNewXMZYRYJCC";
            this.c1tbnNewXMZYRYJCC.Text = "新增";
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink5.Command = this.c1acDeleteRYJCC;
            this.c1CommandLink5.OwnerDraw = true;
            this.c1CommandLink5.SortOrder = 1;
            this.alModuleDetail.SetAction(this.c1acDeleteRYJCC, this.acDeleteRYJCC);
            this.c1acDeleteRYJCC.Image = ((System.Drawing.Image)(resources.GetObject("c1acDeleteRYJCC.Image")));
            this.c1acDeleteRYJCC.Name = "c1acDeleteRYJCC";
            this.c1acDeleteRYJCC.Text = "删除";
            // 
            // tsZSMX
            // 
            this.tsZSMX.Controls.Add(this.ggRYZS);
            this.tsZSMX.Controls.Add(this.tbXMZYRYZS);
            this.tsZSMX.Name = "tsZSMX";
            this.tsZSMX.Size = new System.Drawing.Size(592, 146);
            this.tsZSMX.Text = "证书明细";
            // 
            // ggRYZS
            // 
            this.ggRYZS.ConfigPath = null;
            this.ggRYZS.DataSource = this.dsRYZS;
            this.ggRYZS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggRYZS.EnableExpr = null;
            this.ggRYZS.ExtendObject = null;
            this.ggRYZS.GridName = null;
            this.ggRYZS.imageList = null;
            this.ggRYZS.InLoadRowState = false;
            this.ggRYZS.Location = new System.Drawing.Point(0, 0);
            this.ggRYZS.Name = "ggRYZS";
            this.ggRYZS.Owner = this;
            this.ggRYZS.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.GSF;
            this.ggRYZS.PersistentValue = "ZS.GSF";
            this.ggRYZS.ReadonlyExpr = null;
            this.ggRYZS.Size = new System.Drawing.Size(592, 122);
            this.ggRYZS.TabIndex = 2;
            this.ggRYZS.Text = "gepsGrid2";
            this.ggRYZS.VisibleExpr = null;
            // 
            // dsRYZS
            // 
            this.dsRYZS.Name = "dsRYZS";
            this.dsRYZS.Owner = this;
            this.dsRYZS.ViewProviders.Insert(0, this.vpiRYZS);
            // 
            // vpiRYZS
            // 
            this.vpiRYZS.Filter = "RYID=@dsZYRY.RYID";
            this.vpiRYZS.ForeignKeyFieldName = "";
            this.vpiRYZS.MasterPrimaryKeyFieldName = "";
            this.vpiRYZS.Name = "vpiRYZS";
            this.vpiRYZS.Owner = this.dsRYZS.ViewProviders;
            this.vpiRYZS.ParentKeyFieldName = "";
            this.vpiRYZS.PrimaryKeyFieldName = "";
            this.vpiRYZS.ViewProvider = this.tblZS;
            // 
            // tblZS
            // 
            this.tblZS.Database = null;
            this.tblZS.Name = "tblZS";
            this.tblZS.Owner = this;
            this.tblZS.TableName = "RY_ZS";
            // 
            // tbXMZYRYZS
            // 
            this.tbXMZYRYZS.AccessibleName = "Tool Bar";
            this.tbXMZYRYZS.AutoSize = false;
            this.tbXMZYRYZS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbXMZYRYZS.BackgroundImage")));
            this.tbXMZYRYZS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbXMZYRYZS.Border.BottomEdge = false;
            this.tbXMZYRYZS.Border.LeftEdge = false;
            this.tbXMZYRYZS.Border.RightEdge = false;
            this.tbXMZYRYZS.Border.TopEdge = false;
            this.tbXMZYRYZS.Border.Width = 0;
            this.tbXMZYRYZS.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbXMZYRYZS.CommandHolder = this.c1chModuleDetail;
            this.tbXMZYRYZS.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink3,
            this.c1CommandLink6});
            this.tbXMZYRYZS.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbXMZYRYZS.Location = new System.Drawing.Point(0, 122);
            this.tbXMZYRYZS.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbXMZYRYZS.Movable = false;
            this.tbXMZYRYZS.Name = "tbXMZYRYZS";
            this.tbXMZYRYZS.Size = new System.Drawing.Size(592, 24);
            this.tbXMZYRYZS.Text = "c1ToolBar1";
            this.tbXMZYRYZS.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbXMZYRYZS.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1CommandLink3
            // 
            this.c1CommandLink3.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink3.Command = this.c1acNewRYZS;
            this.c1CommandLink3.OwnerDraw = true;
            this.alModuleDetail.SetAction(this.c1acNewRYZS, this.acNewRYZS);
            this.c1acNewRYZS.Name = "c1acNewRYZS";
            this.c1acNewRYZS.Text = "新增";
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLink6.Command = this.c1acDeleteRYZS;
            this.c1CommandLink6.OwnerDraw = true;
            this.c1CommandLink6.SortOrder = 1;
            this.alModuleDetail.SetAction(this.c1acDeleteRYZS, this.acDeleteRYZS);
            this.c1acDeleteRYZS.Image = ((System.Drawing.Image)(resources.GetObject("c1acDeleteRYZS.Image")));
            this.c1acDeleteRYZS.Name = "c1acDeleteRYZS";
            this.c1acDeleteRYZS.Text = "删除";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 155);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(598, 5);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // pnlXMZYClient
            // 
            this.pnlXMZYClient.Controls.Add(this.ggZYRY);
            this.pnlXMZYClient.Controls.Add(this.tbXMZYRY);
            this.pnlXMZYClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlXMZYClient.Location = new System.Drawing.Point(0, 0);
            this.pnlXMZYClient.Name = "pnlXMZYClient";
            this.pnlXMZYClient.Size = new System.Drawing.Size(598, 155);
            this.pnlXMZYClient.TabIndex = 0;
            // 
            // ggZYRY
            // 
            this.ggZYRY.ConfigPath = null;
            this.ggZYRY.DataSource = this.dsZYRY;
            this.ggZYRY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZYRY.EnableExpr = null;
            this.ggZYRY.ExtendObject = null;
            this.ggZYRY.GridName = null;
            this.ggZYRY.imageList = null;
            this.ggZYRY.InLoadRowState = false;
            this.ggZYRY.Location = new System.Drawing.Point(0, 24);
            this.ggZYRY.Name = "ggZYRY";
            this.ggZYRY.Owner = this;
            this.ggZYRY.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.GSF;
            this.ggZYRY.PersistentValue = "ZYRY.GSF";
            this.ggZYRY.ReadonlyExpr = null;
            this.ggZYRY.Size = new System.Drawing.Size(598, 131);
            this.ggZYRY.TabIndex = 1;
            this.ggZYRY.Text = "ggZYRY";
            this.ggZYRY.VisibleExpr = null;
            // 
            // dsZYRY
            // 
            this.dsZYRY.Name = "dsZYRY";
            this.dsZYRY.Owner = this;
            this.dsZYRY.ViewProviders.Insert(0, this.vpiZYRY);
            // 
            // vpiZYRY
            // 
            this.vpiZYRY.Filter = "FBHTID = @dsHT.FBHTID";
            this.vpiZYRY.ForeignKeyFieldName = "";
            this.vpiZYRY.MasterPrimaryKeyFieldName = "";
            this.vpiZYRY.Name = "vpiZYRY";
            this.vpiZYRY.Owner = this.dsZYRY.ViewProviders;
            this.vpiZYRY.ParentKeyFieldName = "";
            this.vpiZYRY.PrimaryKeyFieldName = "";
            this.vpiZYRY.ViewProvider = this.tblZYRY;
            // 
            // tblZYRY
            // 
            this.tblZYRY.Database = null;
            this.tblZYRY.Name = "tblZYRY";
            this.tblZYRY.Owner = this;
            this.tblZYRY.TableName = "FB_ZYRY";
            // 
            // tbXMZYRY
            // 
            this.tbXMZYRY.AccessibleName = "Tool Bar";
            this.tbXMZYRY.AutoSize = false;
            this.tbXMZYRY.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbXMZYRY.BackgroundImage")));
            this.tbXMZYRY.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbXMZYRY.Border.BottomEdge = false;
            this.tbXMZYRY.Border.LeftEdge = false;
            this.tbXMZYRY.Border.RightEdge = false;
            this.tbXMZYRY.Border.TopEdge = false;
            this.tbXMZYRY.Border.Width = 0;
            this.tbXMZYRY.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbXMZYRY.CommandHolder = this.c1chModuleDetail;
            this.tbXMZYRY.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnNewZYRY,
            this.c1btnDeleteZYRY,
            this.c1btnRYImportExcel,
            this.c1btnRYExportExcel});
            this.tbXMZYRY.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbXMZYRY.Location = new System.Drawing.Point(0, 0);
            this.tbXMZYRY.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbXMZYRY.Movable = false;
            this.tbXMZYRY.Name = "tbXMZYRY";
            this.tbXMZYRY.Size = new System.Drawing.Size(598, 24);
            this.tbXMZYRY.Text = "c1ToolBar1";
            this.tbXMZYRY.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbXMZYRY.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1btnNewZYRY
            // 
            this.c1btnNewZYRY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnNewZYRY.Command = this.c1acNewZYRY;
            this.c1btnNewZYRY.OwnerDraw = true;
            this.alModuleDetail.SetAction(this.c1acNewZYRY, this.acNewZYRY);
            this.c1acNewZYRY.Image = ((System.Drawing.Image)(resources.GetObject("c1acNewZYRY.Image")));
            this.c1acNewZYRY.Name = "c1acNewZYRY";
            this.c1acNewZYRY.Text = "新增人员";
            // 
            // c1btnDeleteZYRY
            // 
            this.c1btnDeleteZYRY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnDeleteZYRY.Command = this.c1acDeleteZYRY;
            this.c1btnDeleteZYRY.OwnerDraw = true;
            this.c1btnDeleteZYRY.SortOrder = 1;
            this.alModuleDetail.SetAction(this.c1acDeleteZYRY, this.acDeleteZYRY);
            this.c1acDeleteZYRY.Enabled = false;
            this.c1acDeleteZYRY.Image = ((System.Drawing.Image)(resources.GetObject("c1acDeleteZYRY.Image")));
            this.c1acDeleteZYRY.Name = "c1acDeleteZYRY";
            this.c1acDeleteZYRY.Text = "删除人员";
            // 
            // c1btnRYImportExcel
            // 
            this.c1btnRYImportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnRYImportExcel.Command = this.tbnRYImportExcel;
            this.c1btnRYImportExcel.OwnerDraw = true;
            this.c1btnRYImportExcel.SortOrder = 2;
            this.alModuleDetail.SetAction(this.tbnRYImportExcel, this.acImport);
            this.tbnRYImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tbnRYImportExcel.Image")));
            this.tbnRYImportExcel.Name = "tbnRYImportExcel";
            this.tbnRYImportExcel.Text = "从Excel文件导入";
            // 
            // c1btnRYExportExcel
            // 
            this.c1btnRYExportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnRYExportExcel.Command = this.tbnRYExportExcel;
            this.c1btnRYExportExcel.OwnerDraw = true;
            this.c1btnRYExportExcel.SortOrder = 3;
            this.alModuleDetail.SetAction(this.tbnRYExportExcel, this.acExport);
            this.tbnRYExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("tbnRYExportExcel.Image")));
            this.tbnRYExportExcel.Name = "tbnRYExportExcel";
            this.tbnRYExportExcel.Text = "导出到Excel文件";
            // 
            // tblRY
            // 
            this.tblRY.Database = null;
            this.tblRY.Name = "tblRY";
            this.tblRY.Owner = this;
            this.tblRY.TableName = "RY";
            // 
            // acNewZYRY
            // 
            this.acNewZYRY.DataSource = this.dsZYRY;
            this.acNewZYRY.EnableExpr = "@dsModule.CanModify";
            this.acNewZYRY.Image = ((System.Drawing.Image)(resources.GetObject("acNewZYRY.Image")));
            this.acNewZYRY.ImageIndex = 6;
            this.acNewZYRY.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikInsert;
            this.acNewZYRY.Name = "acNewZYRY";
            this.acNewZYRY.OrderFieldName = null;
            this.acNewZYRY.Owner = this;
            this.acNewZYRY.Text = "新增人员";
            this.acNewZYRY.ViewProvider = this.tblZYRY;
            this.acNewZYRY.VisibleExpr = null;
            // 
            // acDeleteZYRY
            // 
            this.acDeleteZYRY.CheckExpr = null;
            this.acDeleteZYRY.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteZYRY.ConfirmNoneMsg = null;
            this.acDeleteZYRY.ConfirmPartMsg = null;
            this.acDeleteZYRY.Enabled = false;
            this.acDeleteZYRY.EnableExpr = "@dsModule.CanModify";
            this.acDeleteZYRY.Grid = this.ggZYRY;
            this.acDeleteZYRY.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteZYRY.Image")));
            this.acDeleteZYRY.ImageIndex = 7;
            this.acDeleteZYRY.Name = "acDeleteZYRY";
            this.acDeleteZYRY.Owner = this;
            this.acDeleteZYRY.Text = "删除人员";
            this.acDeleteZYRY.VisibleExpr = null;
            // 
            // acNewRYZS
            // 
            this.acNewRYZS.DataSource = this.dsRYZS;
            this.acNewRYZS.EnableExpr = "(not IsNull(@dsZYRY)) and @dsModule.CanModify";
            this.acNewRYZS.FieldValues.Add(this.gspFieldValueItem1);
            this.acNewRYZS.ImageIndex = 6;
            this.acNewRYZS.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikInsert;
            this.acNewRYZS.Name = "acNewRYZS";
            this.acNewRYZS.OrderFieldName = null;
            this.acNewRYZS.Owner = this;
            this.acNewRYZS.Text = "新增";
            this.acNewRYZS.ViewProvider = this.tblZS;
            this.acNewRYZS.VisibleExpr = null;
            // 
            // acDeleteRYZS
            // 
            this.acDeleteRYZS.CheckExpr = null;
            this.acDeleteRYZS.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteRYZS.ConfirmNoneMsg = null;
            this.acDeleteRYZS.ConfirmPartMsg = null;
            this.acDeleteRYZS.EnableExpr = "@dsModule.CanModify";
            this.acDeleteRYZS.Grid = this.ggRYZS;
            this.acDeleteRYZS.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteRYZS.Image")));
            this.acDeleteRYZS.ImageIndex = 7;
            this.acDeleteRYZS.Name = "acDeleteRYZS";
            this.acDeleteRYZS.Owner = this;
            this.acDeleteRYZS.Text = "删除";
            this.acDeleteRYZS.VisibleExpr = null;
            // 
            // acNewRYJCC
            // 
            this.acNewRYJCC.DataSource = this.dsRYJCC;
            this.acNewRYJCC.EnableExpr = "(not IsNull(@dsZYRY)) and @dsModule.CanModify";
            this.acNewRYJCC.FieldValues.Add(this.gspFieldValueItem2);
            this.acNewRYJCC.FieldValues.Add(this.gspFieldValueRYID);
            this.acNewRYJCC.Image = ((System.Drawing.Image)(resources.GetObject("acNewRYJCC.Image")));
            this.acNewRYJCC.ImageIndex = 6;
            this.acNewRYJCC.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikInsert;
            this.acNewRYJCC.Name = "acNewRYJCC";
            this.acNewRYJCC.OrderFieldName = null;
            this.acNewRYJCC.Owner = this;
            this.acNewRYJCC.Text = "新增";
            this.acNewRYJCC.ViewProvider = this.tblJCC;
            this.acNewRYJCC.VisibleExpr = null;
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "RYID";
            this.gspFieldValueItem2.FieldVal = "@dsZYRY.RYID";
            // 
            // gspFieldValueRYID
            // 
            this.gspFieldValueRYID.FieldName = "RYID";
            this.gspFieldValueRYID.FieldVal = "@dsZYRY.RYID";
            // 
            // acDeleteRYJCC
            // 
            this.acDeleteRYJCC.CheckExpr = null;
            this.acDeleteRYJCC.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteRYJCC.ConfirmNoneMsg = null;
            this.acDeleteRYJCC.ConfirmPartMsg = null;
            this.acDeleteRYJCC.EnableExpr = "@dsModule.CanModify";
            this.acDeleteRYJCC.Grid = this.ggRYJCC;
            this.acDeleteRYJCC.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteRYJCC.Image")));
            this.acDeleteRYJCC.ImageIndex = 7;
            this.acDeleteRYJCC.Name = "acDeleteRYJCC";
            this.acDeleteRYJCC.Owner = this;
            this.acDeleteRYJCC.Text = "删除";
            this.acDeleteRYJCC.VisibleExpr = null;
            // 
            // acImport
            // 
            this.acImport.EnableExpr = "@dsModule.CanModify";
            this.acImport.Image = ((System.Drawing.Image)(resources.GetObject("acImport.Image")));
            this.acImport.ImageIndex = 87;
            this.acImport.Name = "acImport";
            this.acImport.Owner = this;
            this.acImport.Text = "从Excel文件导入";
            this.acImport.VisibleExpr = null;
            this.acImport.Executing += new System.EventHandler(this.acImport_Executing);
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
            this.acExport.Executing += new System.EventHandler(this.acExport_Executing);
            // 
            // GEPSXMZYRYMCDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.pnlModule);
            this.Name = "GEPSXMZYRYMCDetailFrame";
            this.Size = new System.Drawing.Size(598, 334);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pnlModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).EndInit();
            this.pcDetail.ResumeLayout(false);
            this.tsJCCMX.ResumeLayout(false);
            this.tsZSMX.ResumeLayout(false);
            this.pnlXMZYClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
