namespace Braletor.GEPS.Business.Filters
{
    partial class GEPSCBXMCXWDFilterDetailFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.grgFilter = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.dataSourceItem1 = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.dsFilter = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.vpiFilter = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblFilter = new Braletor.GSP.WinForm.GSPTable();
            this.HTFilterFrame = new Braletor.GEPS.Business.Filters.GEPSHTFilterDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // grgFilter
            // 
            this.grgFilter.ConfigPath = null;
            this.grgFilter.DataSourceList.Add(this.dataSourceItem1);
            this.grgFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.grgFilter.EnableExpr = null;
            this.grgFilter.ExtendObject = null;
            this.grgFilter.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.Lef;
            this.grgFilter.GridName = null;
            this.grgFilter.imageList = null;
            this.grgFilter.Location = new System.Drawing.Point(0, 0);
            this.grgFilter.Name = "grgFilter";
            this.grgFilter.Owner = this;
            this.grgFilter.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.grgFilter.PersistentValue = "Filter.lef";
            this.grgFilter.ReadonlyExpr = null;
            this.grgFilter.Size = new System.Drawing.Size(320, 100);
            this.grgFilter.TabIndex = 0;
            this.grgFilter.Text = "gepsRecordGrid1";
            this.grgFilter.VisibleExpr = "@dsModule.EntParentProject";
            // 
            // dataSourceItem1
            // 
            this.dataSourceItem1.DataSource = this.dsFilter;
            this.dataSourceItem1.Name = "dataSourceItem1";
            this.dataSourceItem1.Owner = this;
            // 
            // dsFilter
            // 
            this.dsFilter.Name = "dsFilter";
            this.dsFilter.Owner = this;
            this.dsFilter.ViewProviders.Insert(0, this.vpiFilter);
            // 
            // vpiFilter
            // 
            this.vpiFilter.Filter = "";
            this.vpiFilter.ForeignKeyFieldName = "";
            this.vpiFilter.MasterPrimaryKeyFieldName = "";
            this.vpiFilter.Name = "vpiFilter";
            this.vpiFilter.Owner = this.dsFilter.ViewProviders;
            this.vpiFilter.ParentKeyFieldName = "";
            this.vpiFilter.PrimaryKeyFieldName = "";
            this.vpiFilter.ViewProvider = this.tblFilter;
            // 
            // tblFilter
            // 
            this.tblFilter.Database = this.dbFilter;
            this.tblFilter.Name = "tblFilter";
            this.tblFilter.Owner = this;
            this.tblFilter.TableName = "BasicFilter";
            // 
            // HTFilterFrame
            // 
            this.HTFilterFrame.Caption = null;
            this.HTFilterFrame.ConfigPath = "Filter.HT";
            this.HTFilterFrame.DJLXs = null;
            this.HTFilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTFilterFrame.Enabled = false;
            this.HTFilterFrame.IncludeBG = false;
            this.HTFilterFrame.Location = new System.Drawing.Point(0, 100);
            this.HTFilterFrame.Name = "HTFilterFrame";
            this.HTFilterFrame.Owner = this;
            this.HTFilterFrame.Size = new System.Drawing.Size(320, 275);
            this.HTFilterFrame.TabIndex = 1;
            // 
            // GEPSCBXMCXWDFilterDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "FILTER.CBXMCXWD";
            this.Controls.Add(this.HTFilterFrame);
            this.Controls.Add(this.grgFilter);
            this.Name = "GEPSCBXMCXWDFilterDetailFrame";
            this.Size = new System.Drawing.Size(320, 375);
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GEPS.Controls.GEPSRecordGrid grgFilter;
        private GEPSHTFilterDetailFrame HTFilterFrame;
        private Braletor.GSP.WinForm.GSPDBDataSource dsFilter;
        private Braletor.GSP.WinForm.GSPTable tblFilter;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiFilter;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dataSourceItem1;
    }
}
