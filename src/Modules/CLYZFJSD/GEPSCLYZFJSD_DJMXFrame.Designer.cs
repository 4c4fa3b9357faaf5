namespace Braletor.GEPS.Business.Modules.CLYZFJSD
{
    partial class GEPSCLYZFJSD_DJMXFrame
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLYZFJSD_DJMXFrame));
			this.tblFYMX = new Braletor.GSP.WinForm.GSPTable();
			this.vwFYMX = new Braletor.GSP.WinForm.GSPView();
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// c1chModuleDetail
			// 
			this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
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
			// acImportExcel
			// 
			this.acImportExcel.VisibleExpr = "false";
			// 
			// acExportExcel
			// 
			this.acExportExcel.VisibleExpr = "";
			// 
			// tblBillDetail
			// 
			this.tblBillDetail.TableName = "CL_YZFJSD_DJMX";
			// 
			// c1chModuleDetail
			// 
			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
			this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
			// 
			// tblFYMX
			// 
			this.tblFYMX.Database = null;
			this.tblFYMX.Name = "tblFYMX";
			this.tblFYMX.Owner = this;
			this.tblFYMX.TableName = "CL_YZFJSD_FYMX";
			// 
			// vwFYMX
			// 
			this.vwFYMX.Filter = "BillID = @dsBillList.ID";
			this.vwFYMX.Name = "vwFYMX";
			this.vwFYMX.Owner = this;
			this.vwFYMX.Table = this.tblFYMX;
			// 
			// GEPSCLYZFJSD_DJMXFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSCLYZFJSD_DJMXFrame";
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

        private Braletor.GSP.WinForm.GSPTable tblFYMX;
        private Braletor.GSP.WinForm.GSPView vwFYMX;






    }
}
