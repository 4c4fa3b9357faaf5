/*
 * Designer setup for two frames. The bill frame binds its toolbar, list context menu and command
 * holder entries to its actions, and it reacts when the detail tab changes. The material detail
 * frame adds a node-quantity browse action with its command and toolbar button, and it subscribes
 * to the detail grid's drag-fill event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Modules.CL;

namespace Braletor.GEPS.Business.Modules.CLJDJH
{
	partial class GEPSCLJDJHFrame
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.pcBillDetail_SelectedPageChanged);
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            // 
            // c1CommandHolder1
            // 
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandUndo);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandRedo);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandSave);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandCancel);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandRefresh);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowMenu);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowStart);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowRollBack);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowMonitor);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandFlowHistory);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReportFlowMenu);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandDistribute);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReport);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandDesign);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReportNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReject);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandSetReportRelatoin);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandReportHistory);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandClose);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1BatchReportNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1BatchReject);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1DistributeFlowMenu);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1Distribute);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CancelDistribute);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1DistributeHistory);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1pmBillList);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandSwitch);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1commandNew);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandDelete);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandacExportExcel);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandFirst);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandPrior);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandNext);
            ((System.Collections.ArrayList)(this.c1CommandHolder1.Commands)).Add(this.c1CommandLast);
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // GEPSCLJDJHFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLJDJHFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}

	partial class GEPSCLJDJH_CLDetailFrame
	{
		private System.ComponentModel.IContainer components;
		protected internal Braletor.GSP.WinForm.Actions.GSPAction acBrowseJDGCL;
		private C1.Win.C1Command.C1Command c1CommandBrowseJDGCL;
		private C1.Win.C1Command.C1CommandLink c1btnBrowseJDGCL;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout stays suspended, and the action list and command holder stay in BeginInit until
		/// the end, so all the links, commands and action bindings below take effect together.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJDJH_CLDetailFrame));
            this.acBrowseJDGCL = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnBrowseJDGCL = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandBrowseJDGCL = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelect
            // 
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect2.Image")));
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.Size = new System.Drawing.Size(708, 319);
            this.ggBillDetail.QueryFillChangedEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridQueryFillChangedHandler(this.ggBillDetailQueryFillChanged);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect,
            this.c1btnBrowseJDGCL});
            this.tbxDetail.Location = new System.Drawing.Point(0, 319);
            this.tbxDetail.Size = new System.Drawing.Size(708, 24);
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
            this.pmBillDetail.HideNonRecentLinks = false;
            this.pmBillDetail.ShowToolTips = true;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBrowseJDGCL);
            // 
            // c1chModuleDetail
            // 
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1CommandExportExcel);
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1ImportExcel);
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.pmBillDetail);
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1CommandAdd);
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1CommandDelete);
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1CommandSelect);
            ((System.Collections.ArrayList)(this.c1chModuleDetail.Commands)).Add(this.c1CommandBrowseJDGCL);
            // 
            // acBrowseJDGCL
            // 
            this.acBrowseJDGCL.EnableExpr = null;
            this.acBrowseJDGCL.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseJDGCL.Image")));
            this.acBrowseJDGCL.ImageIndex = 20;
            this.acBrowseJDGCL.Name = "acBrowseJDGCL";
            this.acBrowseJDGCL.Owner = this;
            this.acBrowseJDGCL.Text = "查看节点工程量";
            this.acBrowseJDGCL.VisibleExpr = null;
            this.acBrowseJDGCL.Executing += new System.EventHandler(this.acBrowseJDGCLExecute);
            this.acBrowseJDGCL.Updating += new System.EventHandler(this.acBrowseJDGCLUpdate);
            // 
            // c1btnBrowseJDGCL
            // 
            this.c1btnBrowseJDGCL.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnBrowseJDGCL.Command = this.c1CommandBrowseJDGCL;
            this.c1btnBrowseJDGCL.SortOrder = 3;
            this.c1btnBrowseJDGCL.Text = "查看节点工程量";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandBrowseJDGCL, this.acBrowseJDGCL);
            // 
            // c1CommandBrowseJDGCL
            // 
            this.c1CommandBrowseJDGCL.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseJDGCL1.Image")));
            this.c1CommandBrowseJDGCL.Name = "c1CommandBrowseJDGCL";
            this.c1CommandBrowseJDGCL.Text = "查看节点工程量";
            // 
            // GEPSCLJDJH_CLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLJDJH_CLDetailFrame";
            this.Size = new System.Drawing.Size(708, 343);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
