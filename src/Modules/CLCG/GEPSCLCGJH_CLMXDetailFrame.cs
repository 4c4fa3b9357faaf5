/*
 * Detail frame for the material lines of a purchase-plan bill. It adds one action that opens a
 * price-platform module from the current context.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Data.Model.BillSnapshot;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
namespace Braletor.GEPS.Business.Modules.CLCG
{
	[GEPSTypeRegister(GEPSType.TGEPSModuleDetailFrame, Key = "TGEPSCLCGJH_CLMXDetailFrame"), ToolboxItem(false)]
	public class GEPSCLCGJH_CLMXDetailFrame : GEPSBillCLDetailFrame
	{
		private IContainer components;
		private GSPAction acBrowseJGPT;
		public GEPSCLCGJH_CLMXDetailFrame()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// If the session has a user-module record for MODULE.CLJGPT for this deployment and org,
		/// that module pops up. Otherwise the MODULE.JGPT web module opens with DefaultJGLX set to
		/// 0 and HideJGLX set to true before Show.
		/// </summary>
		private void acBrowseJGPT_Executing(object sender, EventArgs e)
		{
			string code = "MODULE.CLJGPT";
			int entDeploy = base.ModuleContext.EntDeploy;
			var userModuleRecord = GEPSClientRuntime.Session._GetUserModuleRecord(code, entDeploy, base.ModuleContext.OrgID);
			if (userModuleRecord != null)
			{
				GEPSModuleUtils.PopupModule("MODULE.CLJGPT", this.acBrowseJGPT.Text, base.ModuleContext, false);
				return;
			}
			IGEPSPopupModule gEPSPopupModule = GEPSModuleUtils.CreatePopupModule("MODULE.JGPT", base.ModuleContext, this.acBrowseJGPT.Text, false);
			((GEPSWebModuleFrame)gEPSPopupModule.Module).SetModulePropStrValue("DefaultJGLX", "0");
			((GEPSWebModuleFrame)gEPSPopupModule.Module).SetModulePropStrValue("HideJGLX", "true");
			gEPSPopupModule.Show();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Registers acBrowseJGPT in the action list. It is enabled only while dsBillDetail is not
		/// null.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GEPSCLCGJH_CLMXDetailFrame));
			this.acBrowseJGPT = new GSPAction();
			this.alModuleDetail.BeginInit();
			this.c1chModuleDetail.BeginInit();
			base.SuspendLayout();
			this.acSelect.Image = (Image)componentResourceManager.GetObject("acSelect.Image");
			this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
			this.c1CommandAdd.Image = (Image)componentResourceManager.GetObject("c1CommandAdd.Image");
			this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
			this.c1CommandDelete.Image = (Image)componentResourceManager.GetObject("c1CommandDelete.Image");
			this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
			this.c1CommandSelect.Image = (Image)componentResourceManager.GetObject("c1CommandSelect.Image");
			this.tbxDetail.Border.BottomEdge = false;
			this.tbxDetail.Border.LeftEdge = false;
			this.tbxDetail.Border.RightEdge = false;
			this.tbxDetail.Border.TopEdge = false;
			this.tbxDetail.Border.Width = 0;
			this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
			{
				this.c1btnAdd,
				this.c1btnDelete,
				this.c1btnSelect
			});
			this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
			this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
			this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
			{
				this.c1CommandLinkExportExcel,
				this.c1CommandLinkImportExcel
			});
			this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
			this.alModuleDetail.Actions.Add(this.acBrowseJGPT);
			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
			this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
			this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
			this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
			this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
			this.acBrowseJGPT.EnableExpr = "not IsNull(@dsBillDetail)";
			this.acBrowseJGPT.Image = (Image)componentResourceManager.GetObject("acBrowseJGPT.Image");
			this.acBrowseJGPT.ImageIndex = 37;
			this.acBrowseJGPT.Name = "acBrowseJGPT";
			this.acBrowseJGPT.Owner = this;
			this.acBrowseJGPT.Text = "查看物资价格平台";
			this.acBrowseJGPT.VisibleExpr = null;
			this.acBrowseJGPT.Executing += new EventHandler(this.acBrowseJGPT_Executing);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Name = "GEPSCLCGJH_CLMXDetailFrame";
			this.alModuleDetail.EndInit();
			this.c1chModuleDetail.EndInit();
			base.ResumeLayout(false);
		}
	}
}
