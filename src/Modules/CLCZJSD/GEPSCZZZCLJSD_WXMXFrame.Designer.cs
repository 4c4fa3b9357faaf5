namespace Braletor.GEPS.Business.Modules.CLCZJSD
{
    partial class GEPSCZZZCLJSD_WXMXFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCZZZCLJSD_WXMXFrame));
            this.tblWXXMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwWXXMX = new Braletor.GSP.WinForm.GSPView();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "WXMX.GSF";
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_CZJSD_WXMX";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(1, this.gspViewProviderItem1);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);

            // 
            // tblWXXMX
            // 
            this.tblWXXMX.Database = null;
            this.tblWXXMX.Name = "tblWXXMX";
            this.tblWXXMX.Owner = this;
            this.tblWXXMX.TableName = "CL_CZJSD_WXXMX";
            // 
            // vwWXXMX
            // 
            this.vwWXXMX.Filter = "BillID = @dsBillList.ID";
            this.vwWXXMX.Name = "vwWXXMX";
            this.vwWXXMX.Owner = this;
            this.vwWXXMX.Table = this.tblWXXMX;
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsBillDetail.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.vwWXXMX;
            // 
            // GEPSCZZZCLJSD_WXMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCZZZCLJSD_WXMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Braletor.GSP.WinForm.GSPTable tblWXXMX;
        private Braletor.GSP.WinForm.GSPView vwWXXMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;
    }
}
