using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Win.C1Command;
using DevExpress.XtraPivotGrid;
using Braletor.GEPS.ClientFramework.Controls;
namespace Braletor.GEPS.Business.Modules.JXZLJSDTB {
	[Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister("TGEPSJXSBZLJSDTBFrame", "机械设备租赁结算单(填报)", Braletor.GEPS.ClientFramework.Core.GEPSType.FJFrame)]
	public class GEPSJXSBZLJSDTBFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillFrame {
		private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _sufEvent = null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void DoRefresh ()
		{
			base.DoRefresh ();
			ActiveHZ ();
		}

		protected override void OnDelete (Braletor.GSP.Core.IGSPRecordList selectedRecords)
		{
			base.OnDelete (selectedRecords);
			ActiveHZ ();
		}

		private void ActiveHZ ()
		{
			if (this.pcBillDetail.SelectedTabPage.Text == "租赁汇总明细") {
				GEPSJXSBZLJSDTB_ZLHZMXFrame _frame = ((GEPSJXSBZLJSDTB_ZLHZMXFrame)(this.DetailFrameOfPage ("租赁汇总明细")));
				_frame.LoadTempData ();
			}
		}

		private void DoActiveHZ (Braletor.GSP.Core.IGSPField AField, bool AIsExprUpdate)
		{
			ActiveHZ ();
		}

		protected override void OnAfterLoadData ()
		{
			base.OnAfterLoadData ();
			Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterUpdateFieldTrigger (this.tblBillList, new string[]{"ZLHTID", "JSRQ"}, _sufEvent, true, true);
		}

		protected override void OnDetachTriggers ()
		{
			Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterUpdateFieldTrigger (this.tblBillList, new string[]{"ZLHTID", "JSRQ"}, _sufEvent, true);
			base.OnDetachTriggers ();
		}

		protected override void OnBillChanged (Braletor.GSP.Core.IGSPRecord ARecord)
		{
			base.OnBillChanged (ARecord);
			ActiveHZ ();
		}

		protected override void OnCancel ()
		{
			base.OnCancel ();
			ActiveHZ ();
		}

		protected override void OnLoadData ()
		{
			base.OnLoadData ();
		}

		protected override void OnInitialize ()
		{
			base.OnInitialize ();
			if (_sufEvent == null) {
				this._sufEvent = new Braletor.GSP.Core.TGSPAfterUpdateFieldHandler(DoActiveHZ);
			}
			
			this.pcBillDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(OnBillDetailTabPageChanged);
		}
		
		private void OnBillDetailTabPageChanged(object Sender, DevExpress.XtraTab.TabPageChangedEventArgs e){
			ActiveHZ ();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.pnlBillHeader.SuspendLayout ();
			( (System.ComponentModel.ISupportInitialize)( this.spStrech ) ).BeginInit ();
			this.spStrech.SuspendLayout ();
			this.wpWorkSpace.SuspendLayout ();
			this.tsBillList.SuspendLayout ();
			this.tsBillInfo.SuspendLayout ();
			( (System.ComponentModel.ISupportInitialize)( this.pcBillDetail ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize)( this.c1CommandHolder1 ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize)( this.dkModule ) ).BeginInit ();
			this.dkModule.SuspendLayout ();
			( (System.ComponentModel.ISupportInitialize)( this.alModule ) ).BeginInit ();
			this.SuspendLayout ();
			// 
			// pnlBillHeader
			// 
			this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
			// 
			// alModule
			// 
			this.alModule.SetAction(this.c1commandNew, this.acNew);
			this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.c1tbiNew, this.c1tbiDelete, this.c1tbiSave, this.c1tbiCancel, this.c1tbxExportExcelPopupItem, this.c1tbiClose});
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
			this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
			// 
			// tbModule
			// 
			this.tbModule.Border.BottomEdge = false;
			this.tbModule.Border.LeftEdge = false;
			this.tbModule.Border.RightEdge = false;
			this.tbModule.Border.TopEdge = false;
			this.tbModule.Border.Width = 0;
			this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.btnSwitch, this.btnNew, this.c1btndelete, this.tbnUndo, this.tbnRedo, this.tbnSave, this.tbnCancel, this.c1CommandLinkFirst, this.c1CommandLinkPrior, this.c1CommandLinkNext, this.c1CommandLinkLast, this.tbnRefresh, this.c1CommandLinkExportExcel, this.tbnFlow, this.c1tbxsOrgFlow, this.c1tbxiDistribute, this.tbnReport, this.tbnClose});
			this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
			this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
			this.c1CommandHolder1.Commands.Add(this.c1commandSave);
			this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
			this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
			this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
			this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
			this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
			this.c1CommandHolder1.Commands.Add(this.c1commandReport);
			this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
			this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
			this.c1CommandHolder1.Commands.Add(this.c1commandReject);
			this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
			this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
			this.c1CommandHolder1.Commands.Add(this.c1commandClose);
			this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
			this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
			this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
			this.c1CommandHolder1.Commands.Add(this.c1Distribute);
			this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
			this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
			this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
			this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
			this.c1CommandHolder1.Commands.Add(this.c1commandNew);
			this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
			this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
			this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
			this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
			this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
			this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
			// 
			// dkModule
			// 
			this.dkModule.Size = new System.Drawing.Size(766, 48);
			// 
			// tbOrgFilter
			// 
			this.tbOrgFilter.Border.BottomEdge = false;
			this.tbOrgFilter.Border.LeftEdge = false;
			this.tbOrgFilter.Border.RightEdge = false;
			this.tbOrgFilter.Border.TopEdge = false;
			this.tbOrgFilter.Border.Width = 0;
			// 
			// c1commandReport
			// 
			this.alModule.SetAction(this.c1commandReport, this.acReport);
			this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.tbnDesign});
			// 
			// c1commandFlowMenu
			// 
			this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
			this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.tbnFlowStart, this.tbnFlowProcess, this.tbnFlowRollback, this.tbnFlowMonitor, this.tbnFlowHistory});
			// 
			// c1DistributeFlowMenu
			// 
			this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
			this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.c1CommandLinkDistribute, this.c1lCancelDistribute, this.c1CommandLinkDistributeHistory});
			// 
			// c1commandReportFlowMenu
			// 
			this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
			this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.c1tbxReportNext, this.c1tbxReject, this.c1CommandLinkBatchReportNext, this.c1CommandLinkBatchReject, this.c1tbxSetReportRelation, this.c1tbxReportHistory});
			// 
			// c1commandFlowNext
			// 
			this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
			// 
			// c1commandFlowRollBack
			// 
			this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
			// 
			// GEPSJXSBZLJSDTBFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSJXSBZLJSDTBFrame";
			this.pnlBillHeader.ResumeLayout (false);
			this.pnlBillHeader.PerformLayout ();
			( (System.ComponentModel.ISupportInitialize)( this.spStrech ) ).EndInit ();
			this.spStrech.ResumeLayout (false);
			this.wpWorkSpace.ResumeLayout (false);
			this.tsBillList.ResumeLayout (false);
			this.tsBillInfo.ResumeLayout (false);
			( (System.ComponentModel.ISupportInitialize)( this.pcBillDetail ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize)( this.c1CommandHolder1 ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize)( this.dkModule ) ).EndInit ();
			this.dkModule.ResumeLayout (false);
			( (System.ComponentModel.ISupportInitialize)( this.alModule ) ).EndInit ();
			this.ResumeLayout (false);
		}
		#endregion
	}
}
