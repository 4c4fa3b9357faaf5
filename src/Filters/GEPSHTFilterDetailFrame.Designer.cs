namespace Braletor.GEPS.Business.Filters
{
    partial class GEPSHTFilterDetailFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHTFilterDetailFrame));
            this.tbFilter = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandHolder = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandSelectHT = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectHT = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.ggGrid = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsHT = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiFilter = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblFilter = new Braletor.GSP.WinForm.GSPTable();
            this.acSelectHT = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.adDelete = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
            this.SuspendLayout();
            // 
            // alFilterDetail
            // 
            this.alFilterDetail.Actions.Add(this.acSelectHT);
            this.alFilterDetail.Actions.Add(this.adDelete);
            // 
            // tbFilter
            // 
            this.tbFilter.AccessibleName = "Tool Bar";
            this.tbFilter.AutoSize = false;
            this.tbFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbFilter.CommandHolder = this.c1CommandHolder;
            this.tbFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectHT,
            this.c1CommandLinkDelete});
            this.tbFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFilter.Location = new System.Drawing.Point(0, 0);
            this.tbFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tbFilter.Movable = false;
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(320, 24);
            this.tbFilter.Text = "gepsToolBar1";
            this.tbFilter.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            this.tbFilter.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandHolder
            // 
            this.c1CommandHolder.Commands.Add(this.c1CommandSelectHT);
            this.c1CommandHolder.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder.Owner = this;
            // 
            // c1CommandSelectHT
            // 
            this.alFilterDetail.SetAction(this.c1CommandSelectHT, this.acSelectHT);
            this.c1CommandSelectHT.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectHT.Image")));
            this.c1CommandSelectHT.Name = "c1CommandSelectHT";
            this.c1CommandSelectHT.Text = "选择合同";
            // 
            // c1CommandDelete
            // 
            this.alFilterDetail.SetAction(this.c1CommandDelete, this.adDelete);
            this.c1CommandDelete.Enabled = false;
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // c1CommandLinkSelectHT
            // 
            this.c1CommandLinkSelectHT.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkSelectHT.Command = this.c1CommandSelectHT;
            this.c1CommandLinkSelectHT.OwnerDraw = true;
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkDelete.OwnerDraw = true;
            this.c1CommandLinkDelete.SortOrder = 1;
            // 
            // ggGrid
            // 
            this.ggGrid.ConfigPath = null;
            this.ggGrid.DataSource = this.dsHT;
            this.ggGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggGrid.EnableExpr = null;
            this.ggGrid.ExtendObject = null;
            this.ggGrid.GridName = null;
            this.ggGrid.imageList = null;
            this.ggGrid.InLoadRowState = false;
            this.ggGrid.Location = new System.Drawing.Point(0, 24);
            this.ggGrid.Name = "ggGrid";
            this.ggGrid.Owner = this;
            this.ggGrid.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggGrid.PersistentValue = "Filter.GSF";
            this.ggGrid.ReadonlyExpr = null;
            this.ggGrid.Size = new System.Drawing.Size(320, 216);
            this.ggGrid.TabIndex = 1;
            this.ggGrid.Text = "gepsGrid1";
            this.ggGrid.VisibleExpr = null;
            // 
            // dsHT
            // 
            this.dsHT.Name = "dsHT";
            this.dsHT.Owner = this;
            this.dsHT.ViewProviders.Insert(0, this.vpiFilter);
            // 
            // vpiFilter
            // 
            this.vpiFilter.Filter = "";
            this.vpiFilter.ForeignKeyFieldName = "";
            this.vpiFilter.MasterPrimaryKeyFieldName = "";
            this.vpiFilter.Name = "vpiFilter";
            this.vpiFilter.Owner = this.dsHT.ViewProviders;
            this.vpiFilter.ParentKeyFieldName = "";
            this.vpiFilter.PrimaryKeyFieldName = "";
            this.vpiFilter.ViewProvider = this.tblFilter;
            // 
            // tblFilter
            // 
            this.tblFilter.Database = this.dbFilter;
            this.tblFilter.Name = "tblFilter";
            this.tblFilter.Owner = this;
            this.tblFilter.TableName = "SelectHTs";
            // 
            // acSelectHT
            // 
            this.acSelectHT.EnableExpr = null;
            this.acSelectHT.Image = ((System.Drawing.Image)(resources.GetObject("acSelectHT.Image")));
            this.acSelectHT.ImageIndex = 20;
            this.acSelectHT.Name = "acSelectHT";
            this.acSelectHT.Owner = this;
            this.acSelectHT.Text = "选择合同";
            this.acSelectHT.VisibleExpr = null;
            this.acSelectHT.Executing += new System.EventHandler(this.acSelectHT_Executing);
            // 
            // adDelete
            // 
            this.adDelete.CheckExpr = null;
            this.adDelete.ConfirmMsg = null;
            this.adDelete.ConfirmNoneMsg = null;
            this.adDelete.ConfirmPartMsg = null;
            this.adDelete.Enabled = false;
            this.adDelete.EnableExpr = null;
            this.adDelete.Grid = this.ggGrid;
            this.adDelete.Image = ((System.Drawing.Image)(resources.GetObject("adDelete.Image")));
            this.adDelete.ImageIndex = 7;
            this.adDelete.IsTree = false;
            this.adDelete.Name = "adDelete";
            this.adDelete.Owner = this;
            this.adDelete.Text = "删除";
            this.adDelete.VisibleExpr = null;
            // 
            // GEPSHTFilterDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "Filter.HT";
            this.Controls.Add(this.ggGrid);
            this.Controls.Add(this.tbFilter);
            this.Name = "GEPSHTFilterDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GEPS.Controls.GEPSToolBar tbFilter;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectHT;
        private Braletor.GEPS.Controls.GEPSGrid ggGrid;
        private C1.Win.C1Command.C1Command c1CommandSelectHT;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectHT;
        private Braletor.GEPS.Controls.GEPSGridDeleteAction adDelete;
        private Braletor.GEPS.Data.GEPSDataSource dsHT;
        private Braletor.GSP.WinForm.GSPTable tblFilter;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiFilter;
    }
}
