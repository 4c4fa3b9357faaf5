namespace Braletor.GEPS.Business.Modules.CLWXD
{
    partial class GEPSCLWXDMXDetailFrame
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLWXDMXDetailFrame));
			this.tblWXX = new Braletor.GSP.WinForm.GSPTable();
			this.vwWXX = new Braletor.GSP.WinForm.GSPView();
			this.vwFilteredWXX = new Braletor.GSP.WinForm.GSPView();
			this.vpiWXX = new Braletor.GSP.WinForm.GSPViewProviderItem();
			this.acDetailDel = new Braletor.GSP.WinForm.Actions.GSPGridAction();
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// tbxDetail
			// 
			this.tbxDetail.Border.BottomEdge = false;
			this.tbxDetail.Border.LeftEdge = false;
			this.tbxDetail.Border.RightEdge = false;
			this.tbxDetail.Border.TopEdge = false;
			this.tbxDetail.Border.Width = 0;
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
			this.tblBillDetail.TableName = "CL_WXD_MX_WXMX";
			// 
			// dsBillDetail
			// 
			this.dsBillDetail.ViewProviders.Insert(0, this.vpiWXX);
			// 
			// c1chModuleDetail
			// 
			this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
			this.alModuleDetail.Actions.Add(this.acDetailDel);
			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
			this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
			// 
			// tblWXX
			// 
			this.tblWXX.Database = null;
			this.tblWXX.Name = "tblWXX";
			this.tblWXX.Owner = this;
			this.tblWXX.TableName = "CL_WXD_MX";
			// 
			// vwWXX
			// 
			this.vwWXX.Filter = "BillID=@dsBillList.ID";
			this.vwWXX.Name = "vwWXX";
			this.vwWXX.Owner = this;
			this.vwWXX.Table = this.tblWXX;
			// 
			// vwFilteredWXX
			// 
			this.vwFilteredWXX.Filter = "(BIllID=@dsBillList.ID) and not Fixed";
			this.vwFilteredWXX.Name = "vwFilteredWXX";
			this.vwFilteredWXX.Owner = this;
			this.vwFilteredWXX.Table = this.tblWXX;
			// 
			// vpiWXX
			// 
			this.vpiWXX.Filter = "";
			this.vpiWXX.ForeignKeyFieldName = "";
			this.vpiWXX.MasterPrimaryKeyFieldName = "";
			this.vpiWXX.Name = "vpiWXX";
			this.vpiWXX.Owner = this.dsBillDetail.ViewProviders;
			this.vpiWXX.ParentKeyFieldName = "";
			this.vpiWXX.PrimaryKeyFieldName = "";
			this.vpiWXX.ViewProvider = this.vwWXX;
			// 
			// acDetailDel
			// 
			this.acDetailDel.EnableExpr = "@dsModule.CanModify";
			this.acDetailDel.Grid = this.ggBillDetail;
			this.acDetailDel.Image = ((System.Drawing.Image)(resources.GetObject("acDetailDel.Image")));
			this.acDetailDel.ImageIndex = 7;
			this.acDetailDel.Name = "acDetailDel";
			this.acDetailDel.Owner = this;
			this.acDetailDel.Text = "删除";
			this.acDetailDel.VisibleExpr = null;
			this.acDetailDel.Executing += new System.EventHandler(this.acDetailDel_Executing);
			// 
			// GEPSCLWXDMXDetailFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSCLWXDMXDetailFrame";
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

        private Braletor.GSP.WinForm.GSPTable tblWXX;
        private Braletor.GSP.WinForm.GSPView vwWXX;
        private Braletor.GSP.WinForm.GSPView vwFilteredWXX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiWXX;
        private Braletor.GSP.WinForm.Actions.GSPGridAction acDetailDel;






    }
}
