/*
 * Shows a one-record parameter grid for the LWFFFD module and ends the frame's editor with OK or
 * Cancel. The grid reads through dsParams from the "Params" table of the "Filter" database. On
 * init, the grid defaults FFRQ to the current date and BZJGID to the module's organisation id. OK
 * is enabled only when FFRQ and FBHTID are set. The action list is switched on and off together
 * with the frame.
 */
namespace Braletor.GEPS.Business.Modules.LWFFFD
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Editors;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 劳务费发放单新窗口
    /// </summary>
    [GEPSTypeRegister(GEPSType.TGEPSLWFFFDNewFrame, Key = "TGEPSLWFFFDNewFrame", DisplayName = "劳务费发放单Frame")]
    public class GEPSLWFFFDNewFrame : GEPSModuleSubFrame
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Panel pnlClient;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private Braletor.GEPS.Controls.GEPSRecordGrid grgData;
        private Braletor.GEPS.Data.GEPSModel mdModule;
        private Braletor.GSP.WinForm.GSPTable tblParams;
        private Braletor.GEPS.Data.GEPSDataSource dsParams;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiParams;
        private Braletor.GSP.WinForm.Actions.ActionList aclMain;
        private Braletor.GSP.WinForm.Actions.GSPAction acOK;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dsiParams;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private Braletor.GSP.WinForm.Actions.GSPAction acCancel;
        private C1.Win.C1Command.C1Command c1acCancel;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSLWFFFDNewFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 确认按钮执行
        /// </summary>
        public void acOKExecute(object Sender, System.EventArgs e)
        {
            // Even when acOK is enabled, OK does nothing unless dsParams has a current record.
            if (this.dsParams.CurrentRecord != null)
            {
                this.Editor.Ok();
            }
        }

       
        /// <summary>
        /// 取消
        /// </summary>
        public void acEditorCancel(object Sender, System.EventArgs e)
        {
            // This is reached through acCancel, which is bound to the command c1acCancel.
            // btnCancel itself only carries DialogResult.Cancel.
            this.Editor.Cancel();
        }

        #region 覆盖父窗口的方法

        public override Braletor.GSP.Core.IGSPRecordList GetSourceRecords()
        {
            // Both overrides build their list from tblParams in the same way, so the source and
            // the selection come from the same rows.
            return this.tblParams.CreateRecordList(null, null);
        }

        public override Braletor.GSP.Core.IGSPRecordList GetSelectedRecords()
        {
            return this.tblParams.CreateRecordList(null, null);
        }

        #endregion

        #region track

        protected override void OnActive()
        {
            base.OnActive();
            // The action list is activated after the base handler, and OnAfterDeactive deactivates
            // it, so acOK and acCancel follow the frame's active state.
            this.aclMain.Active();
        }

        protected override void OnAfterDeactive()
        {
            base.OnAfterDeactive();
            this.aclMain.Deactive();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This is the same path given to grgData and mdModule.
            this.ConfigPath = "MODULE.LWFFFD";
        }

        protected override void OnInit()
        {
            base.OnInit();

            this.grgData.Active = true;

            
            //设置日期为当天
            dsParams.SetAsString("FFRQ", System.DateTime.Now.ToString("yyyy-MM-dd"));
            // FFRQ above is written as text in yyyy-MM-dd form. acOK's EnableExpr checks FFRQ and
            // FBHTID for null, so OK starts disabled until FBHTID is filled in.
            dsParams.SetAsInteger("BZJGID", this.Module.ModuleContext.OrgID);

            this.grgData.SetColWidths(1, 200);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Data flows from grgData to dsiParams, dsParams, vpiParams and tblParams, then to
        /// dbModule with model mdModule. The grid layout persists to file "New.LEF".
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.grgData = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.dsiParams = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.dsParams = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiParams = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblParams = new Braletor.GSP.WinForm.GSPTable();
            this.mdModule = new Braletor.GEPS.Data.GEPSModel();
            this.aclMain = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acCancel = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acOK = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1acCancel = new C1.Win.C1Command.C1Command();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aclMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // dbModule
            // 
            this.dbModule.DatabaseName = "Filter";
            this.dbModule.Model = this.mdModule;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 151);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(512, 36);
            this.pnlButton.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(298, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 27);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.aclMain.SetAction(this.btnOK, this.acOK);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(207, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.grgData);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(512, 151);
            this.pnlClient.TabIndex = 2;
            // 
            // grgData
            // 
            this.grgData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grgData.AutoClipbrd = true;
            this.grgData.ConfigPath = "MODULE.LWFFFD";
            this.grgData.DataSourceList.Add(this.dsiParams);
            this.grgData.EnableExpr = null;
            this.grgData.ExtendObject = null;
            this.grgData.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.DefaultUserData;
            this.grgData.GridName = null;
            this.grgData.imageList = null;
            this.grgData.Location = new System.Drawing.Point(3, 15);
            this.grgData.Name = "grgData";
            this.grgData.Owner = this;
            this.grgData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.ToFile;
            this.grgData.PersistentValue = "New.LEF";
            this.grgData.ReadonlyExpr = null;
            this.grgData.Size = new System.Drawing.Size(757, 119);
            this.grgData.TabIndex = 0;
            this.grgData.Text = "gepsRecordGrid1";
            this.grgData.VisibleExpr = null;
            // 
            // dsiParams
            // 
            this.dsiParams.DataSource = this.dsParams;
            this.dsiParams.Name = "dataSourceItem1";
            this.dsiParams.Owner = this.grgData.DataSourceList;
            // 
            // dsParams
            // 
            this.dsParams.Name = "dsParams";
            this.dsParams.Owner = this;
            this.dsParams.ViewProviders.Insert(0, this.vpiParams);
            // 
            // vpiParams
            // 
            this.vpiParams.Filter = "";
            this.vpiParams.ForeignKeyFieldName = "";
            this.vpiParams.MasterPrimaryKeyFieldName = "";
            this.vpiParams.Name = "vpiParams";
            this.vpiParams.Owner = this.dsParams.ViewProviders;
            this.vpiParams.ParentKeyFieldName = "";
            this.vpiParams.PrimaryKeyFieldName = "";
            this.vpiParams.ViewProvider = this.tblParams;
            // 
            // tblParams
            // 
            this.tblParams.Database = this.dbModule;
            this.tblParams.Name = "tblParams";
            this.tblParams.Owner = this;
            this.tblParams.TableName = "Params";
            // 
            // mdModule
            // 
            this.mdModule.ConfigPath = "MODULE.LWFFFD";
            this.mdModule.Name = "mdModule";
            this.mdModule.Owner = this;
            this.mdModule.PersistentValue = "New.GSP";
            // 
            // aclMain
            // 
            this.aclMain.Actions.Add(this.acOK);
            this.aclMain.Actions.Add(this.acCancel);
            this.aclMain.ContainerControl = ((System.Windows.Forms.ContainerControl)(this));
            this.aclMain.ImageList = null;
            this.aclMain.Name = "aclMain";
            this.aclMain.Owner = this;
            // 
            // acCancel
            // 
            this.acCancel.EnableExpr = null;
            this.acCancel.Name = "acCancel";
            this.acCancel.Owner = this;
            this.acCancel.Text = "取消";
            this.acCancel.VisibleExpr = null;
            this.acCancel.Executing += new System.EventHandler(this.acEditorCancel);
            // 
            // acOK
            // 
            this.acOK.EnableExpr = "not IsNull(@dsParams.FFRQ) and not IsNull(@dsParams.FBHTID)";
            this.acOK.Name = "acOK";
            this.acOK.Owner = this;
            this.acOK.Text = "确定";
            this.acOK.VisibleExpr = null;
            this.acOK.Executing += new System.EventHandler(this.acOKExecute);
            // 
            // c1acCancel
            // 
            this.aclMain.SetAction(this.c1acCancel, this.acCancel);
            this.c1acCancel.Name = "c1acCancel";
            this.c1acCancel.Text = "取消";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1acCancel);
            this.c1CommandHolder1.Owner = this;
            // 
            // GEPSLWFFFDNewFrame
            // 
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlButton);
            this.Name = "GEPSLWFFFDNewFrame";
            this.Size = new System.Drawing.Size(512, 187);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aclMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
