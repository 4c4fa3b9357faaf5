namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    partial class GEPSZLJXJSD_ZLHZMXFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLJXJSD_ZLHZMXFrame));
            this.dsZLHZMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwZLHZMX = new Braletor.GSP.WinForm.GSPView();
            this.tblHZSQL = new Braletor.GSP.WinForm.GSPTempTable();
            this.ggBillDetail = new Braletor.GEPS.Controls.GEPSGrid();
            this.c1ContextMenuPlus = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.acExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.c1CommandExportExcel = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acExportExcel);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1ContextMenuPlus);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            // 
            // dsZLHZMX
            // 
            this.dsZLHZMX.Name = "dsZLHZMX";
            this.dsZLHZMX.Owner = this;
            this.dsZLHZMX.ViewProviders.Insert(0, this.gspViewProviderItem1);
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsZLHZMX.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.vwZLHZMX;
            // 
            // vwZLHZMX
            // 
            this.vwZLHZMX.Filter = "";
            this.vwZLHZMX.Name = "vwZLHZMX";
            this.vwZLHZMX.Owner = this;
            this.vwZLHZMX.Table = this.tblHZSQL;
            // 
            // tblHZSQL
            // 
            this.tblHZSQL.Name = "tblHZSQL";
            this.tblHZSQL.Owner = this;
            this.tblHZSQL.PersistentValue = "";
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.AutoClipbrd = true;
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.c1ContextMenuPlus);
            this.ggBillDetail.ConfigPath = null;
            this.ggBillDetail.DataSource = this.dsZLHZMX;
            this.ggBillDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggBillDetail.EnableExpr = null;
            this.ggBillDetail.ExtendObject = null;
            this.ggBillDetail.GridName = null;
            this.ggBillDetail.imageList = null;
            this.ggBillDetail.InLoadRowState = false;
            this.ggBillDetail.Location = new System.Drawing.Point(0, 0);
            this.ggBillDetail.Name = "ggBillDetail";
            this.ggBillDetail.Owner = this;
            this.ggBillDetail.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.CustomPoints;
            this.ggBillDetail.PersistentValue = "ZLHZ.GSF";
            this.ggBillDetail.ReadonlyExpr = null;
            this.ggBillDetail.Size = new System.Drawing.Size(378, 283);
            this.ggBillDetail.TabIndex = 0;
            this.ggBillDetail.Text = "ggBillDetail";
            this.ggBillDetail.VisibleExpr = null;
            // 
            // c1ContextMenuPlus
            // 
            this.c1ContextMenuPlus.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1});
            this.c1ContextMenuPlus.Name = "c1ContextMenuPlus";
            this.c1ContextMenuPlus.Tag = null;
            this.c1ContextMenuPlus.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Command = this.c1CommandExportExcel;
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = null;
            this.acExportExcel.Grid = null;
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出Excel";
            this.acExportExcel.ToolTipText = "导出Excel";
            this.acExportExcel.VisibleExpr = null;
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1CommandExportExcel
            // 
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Name = "c1CommandExportExcel";
            this.c1CommandExportExcel.Text = "导出Excel";
            // 
            // GEPSZLJXJSD_ZLHZMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ggBillDetail);
            this.Name = "GEPSZLJXJSD_ZLHZMXFrame";
            this.Size = new System.Drawing.Size(378, 283);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
