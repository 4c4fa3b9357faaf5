namespace Braletor.GEPS.Business.Modules.CLWXJSD
{
    partial class GEPSCLWXJSD_WXMXFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLWXJSD_WXMXFrame));
			this.tblWXXMX = new Braletor.GSP.WinForm.GSPTable();
			this.vwWXXMX = new Braletor.GSP.WinForm.GSPView();
			this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// c1chModuleDetail
			// 
			this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
			// 
			// ggBillDetail
			// 
			this.ggBillDetail.PersistentValue = "WXMX.GSF";
			// 
			// alModuleDetail
			// 
			this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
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
			this.tblBillDetail.TableName = "CL_WXJSD_WXMX";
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
			this.tblWXXMX.TableName = "CL_WXJSD_WXXMX";
			// 
			// vwWXXMX
			// 
			this.vwWXXMX.Filter = "";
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
			// GEPSCLWXJSD_WXMXFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSCLWXJSD_WXMXFrame";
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
