/*
 * Adds rows of table CL_DBJSD_PCMX to the inherited CL_DBJSD_CLHZ bill detail grid by inserting a
 * view over that table as the second view provider of dsBillDetail. The view keeps only rows whose
 * BillID equals the current dsBillList ID. OnInit gives the table its database after base
 * initialisation.
 */
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Business.Modules.CL;
using System.ComponentModel;
using Braletor.GEPS.Data;
using C1.C1Excel;
using DevExpress.XtraPivotGrid;
using Braletor.GEPS.Business.Modules.CLDYD;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business.Modules.CLDBJS
{
	/// <summary>
	/// GEPS单据细表_批次明细
	/// </summary>
	[GEPSTypeRegister(GEPSType.GeneralFrame, Key = "TGEPSDBJSD_PCMXFrame", DisplayName = "单据细表-批次明细"), ToolboxItem(false)]
	public class GEPSDBJSD_PCMXFrame : GEPSBillGridDetailFrame
	{
		private GEPSTable tblPCMX;
		private GSPView vwPCMX;
		private GSPViewProviderItem vpiPCMX;
		private System.ComponentModel.IContainer components = null;

		public GEPSDBJSD_PCMXFrame()
		{
			InitializeComponent();
		}
		protected override void OnInit()
		{
			base.OnInit();

			// The designer leaves Database null, so the view has no data source until this runs.
			// The cast throws InvalidCastException if BillFrame is not a GEPSFrame.
			this.tblPCMX.Database = ((GEPSFrame)this.BillFrame).BizDB;
		}


		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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
			this.tblPCMX = new Braletor.GEPS.Data.GEPSTable();
			this.vwPCMX = new Braletor.GSP.WinForm.GSPView();
			this.vpiPCMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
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
			this.ggBillDetail.PersistentValue = "PCMX.GSF";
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
			this.tblBillDetail.TableName = "CL_DBJSD_CLHZ";
			// 
			// dsBillDetail
			// 
			this.dsBillDetail.ViewProviders.Insert(1, this.vpiPCMX);
			// 
			// c1chModuleDetail
			// 
			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
			this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
			// 
			// tblPCMX
			// 
			this.tblPCMX.Database = null;
			this.tblPCMX.Name = "tblPCMX";
			this.tblPCMX.Owner = this;
			this.tblPCMX.TableName = "CL_DBJSD_PCMX";
			// 
			// vwPCMX
			// 
			this.vwPCMX.Filter = "BillID = @dsBillList.ID";
			this.vwPCMX.Name = "vwPCMX";
			this.vwPCMX.Owner = this;
			this.vwPCMX.Table = this.tblPCMX;
			// 
			// vpiPCMX
			// 
			this.vpiPCMX.ForeignKeyFieldName = "";
			this.vpiPCMX.MasterPrimaryKeyFieldName = "";
			this.vpiPCMX.Name = "vpiPCMX";
			this.vpiPCMX.Owner = this.dsBillDetail.ViewProviders;
			this.vpiPCMX.ParentKeyFieldName = "";
			this.vpiPCMX.PrimaryKeyFieldName = "";
			this.vpiPCMX.ViewProvider = this.vwPCMX;
			// 
			// GEPSDBJSD_PCMXFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSDBJSD_PCMXFrame";
			((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
