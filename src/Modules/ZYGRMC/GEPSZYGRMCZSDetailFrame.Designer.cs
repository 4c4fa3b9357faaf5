namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
	partial class GEPSZYGRMCZSDetailFrame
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
			this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
			this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// vwModuleDetail
			// 
			this.vwModuleDetail.Filter = "RYID = @dsZYGR.RYID";
			// 
			// alModuleDetail
			// 
			this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
			this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
			this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
			this.c1CommandAdd.Text = "增加证书";
			this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
			this.c1CommandDelete.Text = "删除证书";
			// 
			// tbxDetailPopupMenu
			// 
			this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
			// 
			// acExportExcel
			// 
			this.acExportExcel.EnableExpr = "";
			// 
			// acImportExcel
			// 
			this.acImportExcel.Visible = false;
			// 
			// c1chModuleDetail
			// 
			this.c1chModuleDetail.SetC1ContextMenu(this.ggModuleDetail, this.tbxDetailPopupMenu);
			// 
			// ggModuleDetail
			// 
			this.ggModuleDetail.PersistentValue = "ZS.GSF";
			// 
			// tbxDetailToolbar
			// 
			this.tbxDetailToolbar.Border.BottomEdge = false;
			this.tbxDetailToolbar.Border.LeftEdge = false;
			this.tbxDetailToolbar.Border.RightEdge = false;
			this.tbxDetailToolbar.Border.TopEdge = false;
			this.tbxDetailToolbar.Border.Width = 0;
			this.tbxDetailToolbar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete});
			// 
			// acAdd
			// 
			this.acAdd.EnableExpr = "@dsModule.CanModify and not IsNull(@dsZYGR)";
			this.acAdd.Text = "增加证书";
			// 
			// acDelete
			// 
			this.acDelete.Text = "删除证书";
			// 
			// tblModuleDetail
			// 
			this.tblModuleDetail.TableName = "RY_ZS";
			// 
			// c1btnAdd
			// 
			this.c1btnAdd.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
			this.c1btnAdd.Command = this.c1CommandAdd;
			// 
			// c1btnDelete
			// 
			this.c1btnDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
			this.c1btnDelete.Command = this.c1CommandDelete;
			this.c1btnDelete.SortOrder = 1;
			// 
			// GEPSZYGRMCZSDetailFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
			this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
			this.Name = "GEPSZYGRMCZSDetailFrame";
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private C1.Win.C1Command.C1CommandLink c1btnAdd;
		private C1.Win.C1Command.C1CommandLink c1btnDelete;
	}
}
