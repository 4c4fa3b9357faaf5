namespace Braletor.GEPS.Business.Filters
{
    partial class GEPSJXLBFilterDetailFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXLBFilterDetailFrame));
            this.gepsToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.dsSelectJXLBs = new Braletor.GEPS.Data.GEPSDataSource();
            this.tblSelectJXLBs = new Braletor.GEPS.Data.GEPSTable();
            this.vpiSelectJXLBs = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acAdd = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // ggFilterDetail
            // 
            this.ggFilterDetail.ConfigPath = "";
            this.ggFilterDetail.DataSource = this.dsSelectJXLBs;
            this.ggFilterDetail.Location = new System.Drawing.Point(0, 23);
            this.ggFilterDetail.Size = new System.Drawing.Size(436, 344);
            // 
            // alFilterDetail
            // 
            this.alFilterDetail.Actions.Add(this.acAdd);
            this.alFilterDetail.Actions.Add(this.acDelete);
            // 
            // gepsToolBar1
            // 
            this.gepsToolBar1.AccessibleName = "Tool Bar";
            this.gepsToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gepsToolBar1.BackgroundImage")));
            this.gepsToolBar1.CommandHolder = this.c1CommandHolder1;
            this.gepsToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete});
            this.gepsToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gepsToolBar1.Location = new System.Drawing.Point(0, 0);
            this.gepsToolBar1.Movable = false;
            this.gepsToolBar1.Name = "gepsToolBar1";
            this.gepsToolBar1.Size = new System.Drawing.Size(436, 23);
            this.gepsToolBar1.Text = "gepsToolBar1";
            this.gepsToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.gepsToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandAdd);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1CommandAdd
            // 
            this.alFilterDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "选择机械类别";
            // 
            // c1CommandDelete
            // 
            this.alFilterDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // dsSelectJXLBs
            // 
            this.dsSelectJXLBs.Name = "dsSelectJXLBs";
            this.dsSelectJXLBs.Owner = this;
            this.dsSelectJXLBs.ViewProviders.Add(this.vpiSelectJXLBs);
            // 
            // tblSelectJXLBs
            // 
            this.tblSelectJXLBs.Database = this.dbFilter;
            this.tblSelectJXLBs.Name = "tblSelectJXLBs";
            this.tblSelectJXLBs.Owner = this;
            this.tblSelectJXLBs.TableName = "SelectJXLBs";
            // 
            // vpiSelectJXLBs
            // 
            this.vpiSelectJXLBs.Filter = "";
            this.vpiSelectJXLBs.ForeignKeyFieldName = "";
            this.vpiSelectJXLBs.MasterPrimaryKeyFieldName = "";
            this.vpiSelectJXLBs.Name = "vpiSelectJXLBs";
            this.vpiSelectJXLBs.Owner = this.dsSelectJXLBs.ViewProviders;
            this.vpiSelectJXLBs.ParentKeyFieldName = "";
            this.vpiSelectJXLBs.PrimaryKeyFieldName = "";
            this.vpiSelectJXLBs.ViewProvider = this.tblSelectJXLBs;
            // 
            // acAdd
            // 
            this.acAdd.EnableExpr = null;
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 20;
            this.acAdd.Name = "acAdd";
            this.acAdd.Owner = this;
            this.acAdd.Text = "选择机械类别";
            this.acAdd.ToolTipText = "选择机械类别";
            this.acAdd.VisibleExpr = null;
            this.acAdd.Executing += new System.EventHandler(this.acAdd_Executing);
            // 
            // acDelete
            // 
            this.acDelete.ConfirmMsg = null;
            this.acDelete.EnableExpr = null;
            this.acDelete.Grid = this.ggFilterDetail;
            this.acDelete.Image = ((System.Drawing.Image)(resources.GetObject("acDelete.Image")));
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acDelete.ToolTipText = "删除";
            this.acDelete.VisibleExpr = null;
            // 
            // GEPSJXLBFilterDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "Filter.JXLB";
            this.Controls.Add(this.gepsToolBar1);
            this.Name = "GEPSJXLBFilterDetailFrame";
            this.Controls.SetChildIndex(this.gepsToolBar1, 0);
            this.Controls.SetChildIndex(this.ggFilterDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GEPS.Controls.GEPSToolBar gepsToolBar1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private Braletor.GEPS.Data.GEPSDataSource dsSelectJXLBs;
        private Braletor.GEPS.Data.GEPSTable tblSelectJXLBs;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiSelectJXLBs;
        private Braletor.GSP.WinForm.Actions.GSPAction acAdd;
        private Braletor.GSP.WinForm.Actions.GSPGridDeleteAction acDelete;
    }
}
