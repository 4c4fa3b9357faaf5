namespace Braletor.GEPS.Business.Common
{
    partial class GEPSCKZJJHForm
    {
        /// <summary>
        /// 设计器必需的变量。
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
            this.smModule = new Braletor.GEPS.Data.GEPSSubModel();
            this.clModule = new Braletor.GSP.WinForm.GSPDBStreamCommandLog();
            this.dbModule = new Braletor.GSP.WinForm.GSPDatabase();
            this.tblCKZJJH = new Braletor.GSP.WinForm.GSPTable();
            this.dsCKZJJH = new Braletor.GEPS.Data.GEPSDataSource();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.ggCKZJJH = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.dataSourceItem1 = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // smModule
            // 
            ((Braletor.GSP.WinForm.GSPComponent)(this.smModule)).Name = "smModule";
            this.smModule.ModuleCode = null;
            ((Braletor.GSP.WinForm.GSPComponent)(this.smModule)).Owner = ((Braletor.GSP.WinForm.IGSPComponent)(this));
            this.smModule.PersistentValue = "Module.CKZJJH";
            // 
            // clModule
            // 
            ((Braletor.GSP.WinForm.GSPComponent)(this.clModule)).Name = "clModule";
            ((Braletor.GSP.WinForm.GSPComponent)(this.clModule)).Owner = ((Braletor.GSP.WinForm.IGSPComponent)(this));
            this.clModule.TargetModel = smModule;
            // 
            // dbModule
            // 
            this.dbModule.DatabaseName = "Business";
            this.dbModule.Model = smModule;
            ((Braletor.GSP.WinForm.GSPComponent)(this.dbModule)).Name = "dbModule";
            ((Braletor.GSP.WinForm.GSPComponent)(this.dbModule)).Owner = ((Braletor.GSP.WinForm.IGSPComponent)(this));
            // 
            // tblCKZJJH
            // 
            this.tblCKZJJH.Database = dbModule;
            ((Braletor.GSP.WinForm.GSPComponent)(this.tblCKZJJH)).Name = "tblCKZJJH";
            ((Braletor.GSP.WinForm.GSPComponent)(this.tblCKZJJH)).Owner = ((Braletor.GSP.WinForm.IGSPComponent)(this));
            this.tblCKZJJH.TableName = "CKZJJH";
            // 
            // dsCKZJJH
            // 
            ((Braletor.GSP.WinForm.GSPComponent)(this.dsCKZJJH)).Name = "dsCKZJJH";
            ((Braletor.GSP.WinForm.GSPComponent)(this.dsCKZJJH)).Owner = ((Braletor.GSP.WinForm.IGSPComponent)(this));
            this.dsCKZJJH.ViewProviders.Insert(0, this.gspViewProviderItem1);
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            ((Braletor.GSP.WinForm.GSPComponent)(this.gspViewProviderItem1)).Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsCKZJJH.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.tblCKZJJH;
            // 
            // ggCKZJJH
            // 
            this.ggCKZJJH.AutoClipbrd = true;
            this.ggCKZJJH.ConfigPath = "Module.FKSQD";
            this.ggCKZJJH.DataSourceList.Add(this.dataSourceItem1);
            this.ggCKZJJH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggCKZJJH.EnableExpr = null;
            this.ggCKZJJH.ExtendObject = null;
            this.ggCKZJJH.GridName = null;
            this.ggCKZJJH.imageList = null;
            this.ggCKZJJH.Location = new System.Drawing.Point(0, 0);
            this.ggCKZJJH.Name = "ggCKZJJH";
            this.ggCKZJJH.Owner = ((Braletor.GSP.WinForm.IGSPComponent)(this));
            this.ggCKZJJH.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.RuntimeMemory;
            this.ggCKZJJH.PersistentValue = null;
            this.ggCKZJJH.ReadonlyExpr = null;
            this.ggCKZJJH.Size = new System.Drawing.Size(487, 296);
            this.ggCKZJJH.TabIndex = 3;
            this.ggCKZJJH.Text = "ggCKZJJH";
            this.ggCKZJJH.VisibleExpr = null;
            // 
            // dataSourceItem1
            // 
            this.dataSourceItem1.DataSource = this.dsCKZJJH;
            ((Braletor.GSP.WinForm.GSPComponent)(this.dataSourceItem1)).Name = "dataSourceItem1";
            ((Braletor.GSP.WinForm.GSPComponent)(this.dataSourceItem1)).Owner = this.ggCKZJJH.DataSourceList;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 296);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(487, 38);
            this.panel1.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(400, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // GEPSCKZJJHForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 334);
            this.Controls.Add(this.ggCKZJJH);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GEPSCKZJJHForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看资金计划";
            this.Activated += new System.EventHandler(this.GEPSCKZJJHForm_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GEPS.Data.GEPSSubModel smModule;
        private Braletor.GSP.WinForm.GSPDBStreamCommandLog clModule;
        private Braletor.GSP.WinForm.GSPDatabase dbModule;
        private Braletor.GSP.WinForm.GSPTable tblCKZJJH;
        private Braletor.GEPS.Data.GEPSDataSource dsCKZJJH;
        private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;
        protected internal Braletor.GEPS.Controls.GEPSRecordGrid ggCKZJJH;
        protected internal System.Windows.Forms.Panel panel1;
        protected internal System.Windows.Forms.Button btnClose;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dataSourceItem1;
    }
}
