using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.FKSQD
{
	public partial class GEPSFKSQDNewForm
	{
		private IContainer components;
        private Panel pnlButton;
        private Panel pnlClient;
        private Braletor.GEPS.Controls.GEPSRecordGrid grgData;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dsiParams;
        private Braletor.GEPS.Data.GEPSDataSource dsParams;
        private Braletor.GEPS.Data.GEPSSubModel smParams;
        private Braletor.GSP.WinForm.GSPDatabase dbParams;
        private Braletor.GSP.WinForm.GSPTable tblParams;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiParams;
        private Braletor.GSP.WinForm.Actions.ActionList aclMain;
        private Braletor.GSP.WinForm.Actions.GSPAction acOK;
        private Button btnOK;
        private Button btnCancel;
        private Braletor.GSP.WinForm.Actions.GSPAction acCancel;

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
            this.pnlButton = new System.Windows.Forms.Panel();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.grgData = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.smParams = new Braletor.GEPS.Data.GEPSSubModel();
            this.dbParams = new Braletor.GSP.WinForm.GSPDatabase();
            this.tblParams = new Braletor.GSP.WinForm.GSPTable();
            this.dsParams = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiParams = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.dsiParams = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.aclMain = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acOK = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.acCancel = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlButton.SuspendLayout();
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aclMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 157);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(480, 37);
            this.pnlButton.TabIndex = 2;
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.grgData);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(480, 157);
            this.pnlClient.TabIndex = 3;
            // 
            // grgData
            // 
            this.grgData.AutoClipbrd = true;
            this.grgData.ConfigPath = "Module.FKSQD";
            this.grgData.DataSourceList.Add(this.dsiParams);
            this.grgData.EnableExpr = null;
            this.grgData.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.Csv;
            this.grgData.GridName = null;
            this.grgData.imageList = null;
            this.grgData.Location = new System.Drawing.Point(12, 12);
            this.grgData.Name = "grgData";
            this.grgData.Owner = this;
            this.grgData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Expr;
            this.grgData.PersistentValue = "";
            this.grgData.ReadonlyExpr = null;
            this.grgData.Size = new System.Drawing.Size(456, 139);
            this.grgData.TabIndex = 0;
            this.grgData.Text = "选择合同和日期";
            this.grgData.VisibleExpr = null;
            // 
            // smParams
            // 
            this.smParams.ModuleCode = null;
            this.smParams.Name = "smParams";
            this.smParams.Owner = this;
            this.smParams.PersistentValue = "MODULE.FKSQD.New";
            // 
            // dbParams
            // 
            this.dbParams.DatabaseName = "Business";
            this.dbParams.Model = this.smParams;
            this.dbParams.Name = "dbParams";
            this.dbParams.Owner = this;
            // 
            // tblParams
            // 
            this.tblParams.Database = this.dbParams;
            this.tblParams.Name = "tblParams";
            this.tblParams.Owner = this;
            this.tblParams.TableName = "Params";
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
            // dsiParams
            // 
            this.dsiParams.DataSource = this.dsParams;
            this.dsiParams.Name = "dsiParams";
            new Braletor.GSP.WinForm.Grids.DataSourceCollection().Add(this.dsiParams);
            this.dsiParams.Owner = this.grgData.DataSourceList;
            // 
            // aclMain
            // 
            this.aclMain.Actions.Add(this.acOK);
            this.aclMain.Actions.Add(this.acCancel);
            this.aclMain.ContainerControl = this;
            this.aclMain.ImageList = null;
            this.aclMain.Name = "aclMain";
            this.aclMain.Owner = this;
            // 
            // acOK
            // 
            this.acOK.EnableExpr = null;
            this.acOK.Name = "acOK";
            this.acOK.Owner = this;
            this.acOK.Text = "确定";
            this.acOK.VisibleExpr = null;
            this.acOK.Executing += new System.EventHandler(this.acOK_Executing);
            this.acOK.Updating += new System.EventHandler(this.acOK_Updating);
            // 
            // btnOK
            // 
            this.aclMain.SetAction(this.btnOK, this.acOK);
            this.btnOK.Location = new System.Drawing.Point(281, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.aclMain.SetAction(this.btnCancel, this.acCancel);
            this.btnCancel.Location = new System.Drawing.Point(362, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // acCancel
            // 
            this.acCancel.EnableExpr = null;
            this.acCancel.Name = "acCancel";
            this.acCancel.Owner = this;
            this.acCancel.Text = "取消";
            this.acCancel.VisibleExpr = null;
            this.acCancel.Executing += new System.EventHandler(this.acCancel_Executing);
            // 
            // GEPSFKSQDNewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 194);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlButton);
            this.Name = "GEPSFKSQDNewForm";
            this.Text = "新增付款申请单";
            this.pnlButton.ResumeLayout(false);
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aclMain)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
