/*
 * Shows a one-row editable grid for a Params table and returns that table's records to the caller.
 * In the designer chain, grgData shows dsParams, and dsParams reads tblParams from the Filter
 * database on the New.GSP model. OnInit activates the data and fills ZJRQ with today's date before
 * the grid goes live. acOK is enabled only while ZJRQ is not null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm.Actions;

using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.Editors, Key = "TGEPSZYJXZJDNewFrame", DisplayName = "")]
    class GEPSZYJXZJDNewFrame : GEPSModuleSubFrame
    {
        private Panel pnlClient;
        private Panel pnlButton;
        private GSP.WinForm.Actions.GSPAction acOK;
        private Button btnCancel;
        private Button btnOK;
        private GSP.WinForm.GSPTable tblParams;
        private Data.GEPSDataSource dsParams;
        private GSP.WinForm.GSPViewProviderItem vpiParams;
        private Data.GEPSModel mdModule;
        private GEPSRecordGrid grgData;
        private GSP.WinForm.Grids.DataSourceItem dsiParams;
        
        private void InitializeComponent()
        {
            this.pnlClient = new System.Windows.Forms.Panel();
            this.grgData = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.dsiParams = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.dsParams = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiParams = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblParams = new Braletor.GSP.WinForm.GSPTable();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.acOK = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.mdModule = new Braletor.GEPS.Data.GEPSModel();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.pnlClient.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // dbModule
            // 
            this.dbModule.DatabaseName = "Filter";
            this.dbModule.Model = this.mdModule;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acOK);
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.grgData);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(436, 131);
            this.pnlClient.TabIndex = 0;
            // 
            // grgData
            // 
            this.grgData.AutoClipbrd = true;
            this.grgData.ConfigPath = null;
            this.grgData.DataSourceList.Add(this.dsiParams);
            this.grgData.EnableExpr = null;
            this.grgData.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.InPath;
            this.grgData.GridName = null;
            this.grgData.imageList = null;
            this.grgData.Location = new System.Drawing.Point(30, 34);
            this.grgData.Name = "grgData";
            this.grgData.Owner = this;
            this.grgData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.InAppData;
            this.grgData.PersistentValue = "New.RGF";
            this.grgData.ReadonlyExpr = null;
            this.grgData.Size = new System.Drawing.Size(365, 45);
            this.grgData.TabIndex = 0;
            this.grgData.Text = "grgData";
            this.grgData.VisibleExpr = null;
            // 
            // dsiParams
            // 
            this.dsiParams.DataSource = this.dsParams;
            this.dsiParams.Name = "dsiParams";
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
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 88);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(436, 43);
            this.pnlButton.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(345, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(243, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // acOK
            // 
            this.acOK.EnableExpr = "not IsNull(@dsParams.ZJRQ)";
            this.acOK.Name = "acOK";
            this.acOK.Owner = this;
            this.acOK.Text = "确定";
            this.acOK.VisibleExpr = null;
            // 
            // mdModule
            // 
            this.mdModule.ConfigPath = null;
            this.mdModule.Name = "mdModule";
            this.mdModule.Owner = this;
            this.mdModule.PersistentValue = "New.GSP";
            // 
            // GEPSZYJXZJDNewFrame
            // 
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlClient);
            this.Name = "GEPSZYJXZJDNewFrame";
            this.Size = new System.Drawing.Size(436, 131);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.pnlClient.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }        
        
        public GEPSZYJXZJDNewFrame()
        {
            InitializeComponent();
        }

        public override GSP.Core.IGSPRecordList GetSourceRecords()
        {
            // Leaves cell editing only when CanEditHide allows it; otherwise the records are
            // returned while the grid is still in editor mode.
            if (this.grgData.EditorMode)
            {
                if (this.grgData.CanEditHide())
                {
                    this.grgData.EditorMode = false;
                }
            }
            return this.tblParams.CreateRecordList();
        }

        public override GSP.Core.IGSPRecordList GetSelectedRecords()
        {
            if (this.grgData.EditorMode)
            {
                if (this.grgData.CanEditHide())
                {
                    this.grgData.EditorMode = false;
                }
            }
            return this.tblParams.CreateRecordList();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ConfigPath = "MODULE.ZYJXZJD";
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Activates only when inactive, so ZJRQ is written into a live data source.
            if (!dsParams.Actived)
            {
                dsParams.Active();
            }
            // ToOADate stores today at midnight as a day count, which makes acOK's EnableExpr
            // true.
            dsParams.SetAsFloat("ZJRQ", DateTime.Today.ToOADate());
            this.grgData.Active = true;
        }

    }
}
