namespace Braletor.GEPS.Business.Modules.Common
{
    partial class GEPSLocateResourceForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FilterFrame = new Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame();
            this.btnQuery = new System.Windows.Forms.Button();
            this.ggDataResource = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsDataLocalCL = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiDataLocalCL = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblLocalTableCL = new Braletor.GSP.WinForm.GSPTable();
            this.dbLocalCL = new Braletor.GSP.WinForm.GSPDatabase();
            this.FilterModel = new Braletor.GSP.WinForm.GSPModelProxy();
            this.dbFilter = new Braletor.GSP.WinForm.GSPDatabase();
            this.mdlFilter = new Braletor.GEPS.Data.GEPSModel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tblFilter = new Braletor.GSP.WinForm.GSPTable();
            this.dsFilter = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpFilter = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.smLocalCL = new Braletor.GEPS.Data.GEPSSubModel();
            this.alActions = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acQuery = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acOk = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alActions)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(6, 6);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.FilterFrame);
            this.splitContainer1.Panel1.Controls.Add(this.btnQuery);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ggDataResource);
            this.splitContainer1.Size = new System.Drawing.Size(806, 431);
            this.splitContainer1.SplitterDistance = 225;
            this.splitContainer1.TabIndex = 1;
            // 
            // FilterFrame
            // 
            this.FilterFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterFrame.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.FilterFrame.Caption = null;
            this.FilterFrame.ConfigPath = null;
            this.FilterFrame.Enabled = false;
            this.FilterFrame.Location = new System.Drawing.Point(3, 10);
            this.FilterFrame.Name = "FilterFrame";
            this.FilterFrame.Owner = this;
            this.FilterFrame.Size = new System.Drawing.Size(219, 382);
            this.FilterFrame.TabIndex = 2;
            // 
            // btnQuery
            // 
            this.alActions.SetAction(this.btnQuery, this.acQuery);
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(147, 398);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 0;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // ggDataResource
            // 
            this.ggDataResource.ConfigPath = null;
            this.ggDataResource.DataSource = this.dsDataLocalCL;
            this.ggDataResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDataResource.EnableExpr = null;
            this.ggDataResource.ExtendObject = null;
            this.ggDataResource.GridName = null;
            this.ggDataResource.imageList = null;
            this.ggDataResource.InLoadRowState = false;
            this.ggDataResource.Location = new System.Drawing.Point(0, 0);
            this.ggDataResource.Name = "ggDataResource";
            this.ggDataResource.Owner = this;
            this.ggDataResource.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psFile;
            this.ggDataResource.PersistentValue = "DataLocate.GSF";
            this.ggDataResource.ReadonlyExpr = null;
            this.ggDataResource.Size = new System.Drawing.Size(577, 431);
            this.ggDataResource.TabIndex = 0;
            this.ggDataResource.Text = "gepsGrid1";
            this.ggDataResource.VisibleExpr = null;
            this.ggDataResource.DoubleClickEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggDataResource_DoubleClickEvents);
            this.ggDataResource.DoubleClick += new System.EventHandler(this.ggDataResource_DoubleClick);
            // 
            // dsDataLocalCL
            // 
            this.dsDataLocalCL.Name = "dsDataLocalCL";
            this.dsDataLocalCL.Owner = this;
            this.dsDataLocalCL.ViewProviders.Insert(0, this.vpiDataLocalCL);
            // 
            // vpiDataLocalCL
            // 
            this.vpiDataLocalCL.Filter = "";
            this.vpiDataLocalCL.ForeignKeyFieldName = "";
            this.vpiDataLocalCL.MasterPrimaryKeyFieldName = "";
            this.vpiDataLocalCL.Name = "vpiDataLocalCL";
            this.vpiDataLocalCL.Owner = this.dsDataLocalCL.ViewProviders;
            this.vpiDataLocalCL.ParentKeyFieldName = "";
            this.vpiDataLocalCL.PrimaryKeyFieldName = "";
            this.vpiDataLocalCL.ViewProvider = this.tblLocalTableCL;
            // 
            // tblLocalTableCL
            // 
            this.tblLocalTableCL.Database = this.dbLocalCL;
            this.tblLocalTableCL.Name = "tblLocalTableCL";
            this.tblLocalTableCL.Owner = this;
            this.tblLocalTableCL.TableName = null;
            // 
            // dbLocalCL
            // 
            this.dbLocalCL.DatabaseName = "Business";
            this.dbLocalCL.Model = null;
            this.dbLocalCL.Name = "dbLocalCL";
            this.dbLocalCL.Owner = this;
            // 
            // FilterModel
            // 
            this.FilterModel.Name = "FilterModel";
            this.FilterModel.Owner = this;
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
            this.mdlFilter.PersistentValue = "FilterLocate.gsp";
            // 
            // btnOk
            // 
            this.alActions.SetAction(this.btnOk, this.acOk);
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(650, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 26);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(731, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // tblFilter
            // 
            this.tblFilter.Database = this.dbFilter;
            this.tblFilter.Name = "tblFilter";
            this.tblFilter.Owner = this;
            this.tblFilter.TableName = "BasicFilter";
            // 
            // dsFilter
            // 
            this.dsFilter.Name = "dsFilter";
            this.dsFilter.Owner = this;
            this.dsFilter.ViewProviders.Insert(0, this.vpFilter);
            // 
            // vpFilter
            // 
            this.vpFilter.Filter = "";
            this.vpFilter.ForeignKeyFieldName = "";
            this.vpFilter.MasterPrimaryKeyFieldName = "";
            this.vpFilter.Name = "vpFilter";
            this.vpFilter.Owner = this.dsFilter.ViewProviders;
            this.vpFilter.ParentKeyFieldName = "";
            this.vpFilter.PrimaryKeyFieldName = "";
            this.vpFilter.ViewProvider = this.tblFilter;
            // 
            // smLocalCL
            // 
            this.smLocalCL.ModuleCode = null;
            this.smLocalCL.Name = "smLocalCL";
            this.smLocalCL.Owner = this;
            this.smLocalCL.PersistentValue = null;
            // 
            // alActions
            // 
            this.alActions.Actions.Add(this.acOk);
            this.alActions.Actions.Add(this.acQuery);
            this.alActions.ContainerControl = this;
            this.alActions.ImageList = null;
            this.alActions.Name = "alActions";
            this.alActions.Owner = this;
            // 
            // acQuery
            // 
            this.acQuery.EnableExpr = null;
            this.acQuery.Name = "acQuery";
            this.acQuery.Owner = this;
            this.acQuery.Text = "查询";
            this.acQuery.VisibleExpr = null;
            this.acQuery.Executing += new System.EventHandler(this.acQuery_Executing);
            // 
            // acOk
            // 
            this.acOk.EnableExpr = "not IsNull(@dsDataLocalCL)";
            this.acOk.Name = "acOk";
            this.acOk.Owner = this;
            this.acOk.Text = "确定";
            this.acOk.VisibleExpr = null;
            this.acOk.Executing += new System.EventHandler(this.acOk_Executing);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(6);
            this.panel1.Size = new System.Drawing.Size(818, 443);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 443);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(818, 50);
            this.panel2.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(818, 1);
            this.label1.TabIndex = 4;
            // 
            // GEPSLocateResourceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 493);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "GEPSLocateResourceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定位资源";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alActions)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.Button btnQuery;
        protected Braletor.GEPS.Controls.GEPSGrid ggDataResource;
        protected Braletor.GSP.WinForm.GSPModelProxy FilterModel;
        protected Braletor.GSP.WinForm.GSPDatabase dbFilter;
        protected Braletor.GEPS.ClientFramework.Templates.GEPSFilterRecordGridDetailFrame FilterFrame;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnOk;
        protected Braletor.GEPS.Data.GEPSModel mdlFilter;
        protected Braletor.GEPS.Data.GEPSDataSource dsDataLocalCL;
        protected Braletor.GSP.WinForm.GSPViewProviderItem vpiDataLocalCL;
        protected Braletor.GSP.WinForm.GSPTable tblLocalTableCL;
        protected Braletor.GSP.WinForm.GSPDatabase dbLocalCL;
        protected Braletor.GSP.WinForm.GSPTable tblFilter;
        protected Braletor.GEPS.Data.GEPSDataSource dsFilter;
        protected Braletor.GSP.WinForm.GSPViewProviderItem vpFilter;
        protected Braletor.GEPS.Data.GEPSSubModel smLocalCL;
        protected Braletor.GSP.WinForm.Actions.ActionList alActions;
        protected Braletor.GSP.WinForm.Actions.GSPAction acOk;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Braletor.GSP.WinForm.Actions.GSPAction acQuery;
        private System.Windows.Forms.Label label1;
    }
}
