namespace Braletor.GEPS.Business.Editors
{
    partial class GEPSHZDWLSXXSubForm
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

        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.spStrech = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.gbPJJG = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbAutoSelect = new System.Windows.Forms.CheckBox();
            this.ggPJJG = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsPJJG = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiPJJG = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblPJJG = new Braletor.GSP.WinForm.GSPTable();
            this.dbFilter = new Braletor.GSP.WinForm.GSPDatabase();
            this.mdlFilter = new Braletor.GEPS.Data.GEPSModel();
            this.FilterFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsData = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblData = new Braletor.GSP.WinForm.GSPTable();
            this.dbData = new Braletor.GSP.WinForm.GSPDatabase();
            this.smData = new Braletor.GEPS.Data.GEPSSubModel();
            this.alActions = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acClose = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acFilter = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.smPJJG = new Braletor.GEPS.Data.GEPSSubModel();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.gbPJJG.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alActions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 418);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(871, 45);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnClose
            // 
            this.alActions.SetAction(this.btnClose, this.acClose);
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(772, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // spStrech
            // 
            this.spStrech.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spStrech.Location = new System.Drawing.Point(0, 0);
            this.spStrech.Name = "spStrech";
            this.spStrech.Panel1.Controls.Add(this.pnlLeft);
            this.spStrech.Panel1.Text = "Panel1";
            this.spStrech.Panel2.Controls.Add(this.ggData);
            this.spStrech.Panel2.Text = "Panel2";
            this.spStrech.Size = new System.Drawing.Size(871, 418);
            this.spStrech.SplitterPosition = 291;
            this.spStrech.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spStrech.TabIndex = 4;
            this.spStrech.Text = "splitContainerControl1";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.gbPJJG);
            this.pnlLeft.Controls.Add(this.FilterFrame);
            this.pnlLeft.Controls.Add(this.pnlFilter);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(291, 418);
            this.pnlLeft.TabIndex = 0;
            // 
            // gbPJJG
            // 
            this.gbPJJG.Controls.Add(this.panel1);
            this.gbPJJG.Controls.Add(this.ggPJJG);
            this.gbPJJG.Location = new System.Drawing.Point(0, 60);
            this.gbPJJG.Name = "gbPJJG";
            this.gbPJJG.Size = new System.Drawing.Size(291, 318);
            this.gbPJJG.TabIndex = 2;
            this.gbPJJG.TabStop = false;
            this.gbPJJG.Text = "评价机构";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.cbAutoSelect);
            this.panel1.Location = new System.Drawing.Point(6, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(282, 27);
            this.panel1.TabIndex = 1;
            // 
            // cbAutoSelect
            // 
            this.cbAutoSelect.AutoSize = true;
            this.cbAutoSelect.Location = new System.Drawing.Point(9, 5);
            this.cbAutoSelect.Name = "cbAutoSelect";
            this.cbAutoSelect.Size = new System.Drawing.Size(84, 16);
            this.cbAutoSelect.TabIndex = 0;
            this.cbAutoSelect.Text = "是否勾选子";
            this.cbAutoSelect.UseVisualStyleBackColor = true;
            // 
            // ggPJJG
            // 
            this.ggPJJG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ggPJJG.AutoClipbrd = true;
            this.ggPJJG.ConfigPath = null;
            this.ggPJJG.DataSource = this.dsPJJG;
            this.ggPJJG.EnableExpr = null;
            this.ggPJJG.ExtendObject = null;
            this.ggPJJG.GridName = null;
            this.ggPJJG.imageList = null;
            this.ggPJJG.InLoadRowState = false;
            this.ggPJJG.Location = new System.Drawing.Point(3, 47);
            this.ggPJJG.Name = "ggPJJG";
            this.ggPJJG.Owner = this;
            this.ggPJJG.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggPJJG.PersistentValue = "PJJG.GSF";
            this.ggPJJG.ReadonlyExpr = null;
            this.ggPJJG.Size = new System.Drawing.Size(285, 268);
            this.ggPJJG.TabIndex = 0;
            this.ggPJJG.VisibleExpr = null;
            // 
            // dsPJJG
            // 
            this.dsPJJG.Name = "dsPJJG";
            this.dsPJJG.Owner = this;
            this.dsPJJG.ViewProviders.Insert(0, this.vpiPJJG);
            // 
            // vpiPJJG
            // 
            this.vpiPJJG.Filter = "";
            this.vpiPJJG.ForeignKeyFieldName = "";
            this.vpiPJJG.MasterPrimaryKeyFieldName = "";
            this.vpiPJJG.Name = "vpiPJJG";
            this.vpiPJJG.Owner = this.dsPJJG.ViewProviders;
            this.vpiPJJG.ParentKeyFieldName = "";
            this.vpiPJJG.PrimaryKeyFieldName = "";
            this.vpiPJJG.ViewProvider = this.tblPJJG;
            // 
            // tblPJJG
            // 
            this.tblPJJG.Database = this.dbFilter;
            this.tblPJJG.Name = "tblPJJG";
            this.tblPJJG.Owner = this;
            this.tblPJJG.TableName = "PJJG";
            // 
            // dbFilter
            // 
            this.dbFilter.DatabaseName = "Filter";
            this.dbFilter.Model = this.mdlFilter;
            this.dbFilter.Name = "dbFilter";
            this.dbFilter.Owner = this;
            // 
            // mdlFilter
            // 
            this.mdlFilter.ConfigPath = null;
            this.mdlFilter.Name = "mdlFilter";
            this.mdlFilter.Owner = this;
            this.mdlFilter.PersistentValue = "Filter.GSP";
            // 
            // FilterFrame
            // 
            this.FilterFrame.Caption = null;
            this.FilterFrame.ConfigPath = null;
            this.FilterFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.FilterFrame.Enabled = false;
            this.FilterFrame.Location = new System.Drawing.Point(0, 0);
            this.FilterFrame.Name = "FilterFrame";
            this.FilterFrame.Owner = this;
            this.FilterFrame.Size = new System.Drawing.Size(291, 60);
            this.FilterFrame.TabIndex = 1;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.btnFilter);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFilter.Location = new System.Drawing.Point(0, 378);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(291, 40);
            this.pnlFilter.TabIndex = 0;
            // 
            // btnFilter
            // 
            this.alActions.SetAction(this.btnFilter, this.acFilter);
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.Location = new System.Drawing.Point(196, 6);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 30);
            this.btnFilter.TabIndex = 0;
            this.btnFilter.Text = "查询";
            this.btnFilter.UseVisualStyleBackColor = true;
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
            this.ggData.Location = new System.Drawing.Point(0, 0);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggData.PersistentValue = "Data.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(575, 418);
            this.ggData.TabIndex = 0;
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
            this.vpiData.ViewProvider = this.tblData;
            // 
            // tblData
            // 
            this.tblData.Database = this.dbData;
            this.tblData.Name = "tblData";
            this.tblData.Owner = this;
            this.tblData.TableName = "Data";
            // 
            // dbData
            // 
            this.dbData.DatabaseName = "Business";
            this.dbData.Model = this.smData;
            this.dbData.Name = "dbData";
            this.dbData.Owner = this;
            // 
            // smData
            // 
            this.smData.ModuleCode = "EDITOR.HZDWLSXX";
            this.smData.Name = "ba3be767-6256-4833-a084-20e21e4d1c3f";
            this.smData.Owner = this;
            this.smData.PersistentValue = null;
            // 
            // alActions
            // 
            this.alActions.Actions.Add(this.acClose);
            this.alActions.Actions.Add(this.acFilter);
            this.alActions.ContainerControl = null;
            this.alActions.ImageList = null;
            this.alActions.Name = "alActions";
            this.alActions.Owner = this;
            // 
            // acClose
            // 
            this.acClose.EnableExpr = null;
            this.acClose.Name = "acClose";
            this.acClose.Owner = this;
            this.acClose.Text = "关闭";
            this.acClose.VisibleExpr = null;
            this.acClose.Executing += new System.EventHandler(this.acClose_Executing);
            // 
            // acFilter
            // 
            this.acFilter.EnableExpr = null;
            this.acFilter.Name = "acFilter";
            this.acFilter.Owner = this;
            this.acFilter.Text = "查询";
            this.acFilter.VisibleExpr = null;
            this.acFilter.Executing += new System.EventHandler(this.acFilter_Executing);
            // 
            // smPJJG
            // 
            this.smPJJG.ModuleCode = "Editor.FetchPJJG";
            this.smPJJG.Name = "e2d7b873-36a7-40dd-88a8-de358463dfb5";
            this.smPJJG.Owner = this;
            this.smPJJG.PersistentValue = null;
            // 
            // GEPSHZDWLSXXSubForm
            // 
            this.ClientSize = new System.Drawing.Size(871, 463);
            this.ConfigPath = "EDITOR.HZDWLSXX";
            this.Controls.Add(this.spStrech);
            this.Controls.Add(this.pnlBottom);
            this.Name = "GEPSHZDWLSXXSubForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看历史评价信息";
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.gbPJJG.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alActions)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnClose;
        private Braletor.GSP.WinForm.Actions.ActionList alActions;
        private Braletor.GSP.WinForm.Actions.GSPAction acClose;
        private Braletor.GSP.WinForm.Actions.GSPAction acFilter;
        protected internal DevExpress.XtraEditors.SplitContainerControl spStrech;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.GroupBox gbPJJG;
        private Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame FilterFrame;
        private Braletor.GEPS.Controls.GEPSGrid ggPJJG;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbAutoSelect;
        private Braletor.GEPS.Data.GEPSDataSource dsPJJG;
        private Braletor.GEPS.Data.GEPSSubModel smPJJG;
        private Braletor.GEPS.Data.GEPSModel mdlFilter;
        private Braletor.GSP.WinForm.GSPTable tblPJJG;
        private Braletor.GSP.WinForm.GSPDatabase dbFilter;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiPJJG;
        private Braletor.GEPS.Controls.GEPSGrid ggData;
        private Braletor.GEPS.Data.GEPSSubModel smData;
        private Braletor.GSP.WinForm.GSPDatabase dbData;
        private Braletor.GSP.WinForm.GSPTable tblData;
        private Braletor.GEPS.Data.GEPSDataSource dsData;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiData;
    }
}
