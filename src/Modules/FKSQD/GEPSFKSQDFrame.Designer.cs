namespace Braletor.GEPS.Business.Modules.FKSQD
{
	partial class GEPSFKSQDFrame
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFKSQDFrame));
			this.acBrowseJSZFMX = new Braletor.GSP.WinForm.Actions.GSPAction();
			this.acViewHTZFTK = new Braletor.GSP.WinForm.Actions.GSPAction();
			this.smCalcJSJE = new Braletor.GEPS.Data.GEPSSubModel();
			this.c1CommandBrowseJSZFMX = new C1.Win.C1Command.C1Command();
			this.c1CommandViewHTZFTK = new C1.Win.C1Command.C1Command();
			this.c1btnBrowseJSZFMX = new C1.Win.C1Command.C1CommandLink();
			this.c1btnViewHTZFTK = new C1.Win.C1Command.C1CommandLink();
			this.acCKZJJH = new Braletor.GSP.WinForm.Actions.GSPAction();
			this.c1CommandCKZJJH = new C1.Win.C1Command.C1Command();
			this.c1btnCKZJJH = new C1.Win.C1Command.C1CommandLink();
			this.smCalcLJJE = new Braletor.GEPS.Data.GEPSSubModel();
			this.pnlBillHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
			this.spStrech.SuspendLayout();
			this.wpWorkSpace.SuspendLayout();
			this.tsBillList.SuspendLayout();
			this.tsBillInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
			this.dkModule.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBillHeader
			// 
			this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
			// 
			// lblBillState
			// 
			this.lblBillState.Location = new System.Drawing.Point(880, 18);
			// 
			// c1commandNew
			// 
			this.alModule.SetAction(this.c1commandNew, this.acNew);
			this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
			// 
			// c1pmBillList
			// 
			this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				this.c1tbiNew,
				this.c1tbiDelete,
				this.c1tbiSave,
				this.c1tbiCancel,
				this.c1tbxExportExcelPopupItem,
				this.c1tbiClose});
			// 
			// c1CommandDelete
			// 
			this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
			this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
			// 
			// c1CommandacExportExcel
			// 
			this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
			this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
			// 
			// c1CommandSwitch
			// 
			this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
			this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
			// 
			// c1CommandFirst
			// 
			this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
			this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
			// 
			// c1CommandPrior
			// 
			this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
			this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
			// 
			// c1CommandNext
			// 
			this.alModule.SetAction(this.c1CommandNext, this.acNext);
			this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
			// 
			// c1CommandLast
			// 
			this.alModule.SetAction(this.c1CommandLast, this.acLast);
			this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
			// 
			// ggBillList
			// 
			this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
			this.ggBillList.Size = new System.Drawing.Size(920, 172);
			// 
			// c1CommandLinkExportExcel
			// 
			this.c1CommandLinkExportExcel.SortOrder = 15;
			// 
			// spStrech
			// 
			this.spStrech.Size = new System.Drawing.Size(928, 402);
			// 
			// wpWorkSpace
			// 
			this.wpWorkSpace.Size = new System.Drawing.Size(928, 198);
			// 
			// tsBillList
			// 
			this.tsBillList.Size = new System.Drawing.Size(920, 172);
			// 
			// pcBillDetail
			// 
			this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.pcBillDetail.Appearance.Options.UseBackColor = true;
			this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
			this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
			this.pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
			this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
			this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
			this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
			this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
			this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
			this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
			this.pcBillDetail.Size = new System.Drawing.Size(928, 199);
			// 
			// tblBillList
			// 
			this.tblBillList.TableName = "QT_FKSQD";
			// 
			// tbModule
			// 
			this.tbModule.Border.BottomEdge = false;
			this.tbModule.Border.LeftEdge = false;
			this.tbModule.Border.RightEdge = false;
			this.tbModule.Border.TopEdge = false;
			this.tbModule.Border.Width = 0;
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
				this.c1btnBrowseJSZFMX,
				this.c1btnViewHTZFTK,
				this.c1CommandLinkExportAll,
				this.c1btnCKZJJH,
				this.c1CommandLinkExportExcel,
				this.tbnFlow,
				this.c1tbxsOrgFlow,
				this.c1tbxiDistribute,
				this.tbnReport,
				this.tbnClose});
			this.tbModule.Size = new System.Drawing.Size(1431, 24);
			// 
			// c1CommandHolder1
			// 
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
			this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
			this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
			this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
			this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
			this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
			this.c1CommandHolder1.Commands.Add(this.c1commandNew);
			this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
			this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
			this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
			this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
			this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
			this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
			this.c1CommandHolder1.Commands.Add(this.c1CommandBrowseJSZFMX);
			this.c1CommandHolder1.Commands.Add(this.c1CommandViewHTZFTK);
			this.c1CommandHolder1.Commands.Add(this.c1CommandCKZJJH);
			// 
			// tbnFlow
			// 
			this.tbnFlow.SortOrder = 16;
			// 
			// c1tbxsOrgFlow
			// 
			this.c1tbxsOrgFlow.SortOrder = 17;
			// 
			// tbnReport
			// 
			this.tbnReport.SortOrder = 19;
			// 
			// tbnClose
			// 
			this.tbnClose.SortOrder = 20;
			// 
			// c1tbxiDistribute
			// 
			this.c1tbxiDistribute.SortOrder = 18;
			// 
			// dkModule
			// 
			this.dkModule.Size = new System.Drawing.Size(928, 48);
			// 
			// tbOrgFilter
			// 
			this.tbOrgFilter.Border.BottomEdge = false;
			this.tbOrgFilter.Border.LeftEdge = false;
			this.tbOrgFilter.Border.RightEdge = false;
			this.tbOrgFilter.Border.TopEdge = false;
			this.tbOrgFilter.Border.Width = 0;
			// 
			// alModule
			// 
			this.alModule.Actions.Add(this.acBrowseJSZFMX);
			this.alModule.Actions.Add(this.acViewHTZFTK);
			this.alModule.Actions.Add(this.acCKZJJH);
			// 
			// c1commandUndo
			// 
			this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
			// 
			// c1commandRefresh
			// 
			this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
			// 
			// c1commandReport
			// 
			this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				this.tbnDesign});
			this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
			// 
			// c1commandFlowMenu
			// 
			this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
				this.tbnFlowStart,
				this.tbnFlowProcess,
				this.tbnFlowRollback,
				this.tbnFlowMonitor,
				this.tbnFlowHistory});
			this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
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
			this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
			// 
			// c1commandFlowNext
			// 
			this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
			// 
			// c1commandFlowRollBack
			// 
			this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
			// 
			// c1commandSave
			// 
			this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
			// 
			// c1commandDistribute
			// 
			this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
			// 
			// c1commandReportNext
			// 
			this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
			// 
			// c1commandRedo
			// 
			this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
			// 
			// c1commandCancel
			// 
			this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
			// 
			// c1commandFlowStart
			// 
			this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
			// 
			// c1commandFlowMonitor
			// 
			this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
			// 
			// c1commandFlowHistory
			// 
			this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
			// 
			// c1commandReject
			// 
			this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
			// 
			// c1commandSetReportRelatoin
			// 
			this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
			// 
			// c1commandReportHistory
			// 
			this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
			// 
			// c1commandDesign
			// 
			this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
			// 
			// c1commandClose
			// 
			this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
			// 
			// acBrowseJSZFMX
			// 
			this.acBrowseJSZFMX.EnableExpr = "(@dsBillList <> Null)and(@dsBillList.SKDWID<>Null)";
			this.acBrowseJSZFMX.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseJSZFMX.Image")));
			this.acBrowseJSZFMX.ImageIndex = 36;
			this.acBrowseJSZFMX.Name = "acBrowseJSZFMX";
			this.acBrowseJSZFMX.Owner = this;
			this.acBrowseJSZFMX.Text = "查看结算支付明细";
			this.acBrowseJSZFMX.VisibleExpr = null;
			this.acBrowseJSZFMX.Executing += new System.EventHandler(this.acBrowseJSZFMX_Executing);
			// 
			// acViewHTZFTK
			// 
			this.acViewHTZFTK.EnableExpr = null;
			this.acViewHTZFTK.Image = ((System.Drawing.Image)(resources.GetObject("acViewHTZFTK.Image")));
			this.acViewHTZFTK.ImageIndex = 36;
			this.acViewHTZFTK.Name = "acViewHTZFTK";
			this.acViewHTZFTK.Owner = this;
			this.acViewHTZFTK.Text = "查看合同支付计划";
			this.acViewHTZFTK.VisibleExpr = null;
			this.acViewHTZFTK.Executing += new System.EventHandler(this.acViewHTZFTK_Executing);
			this.acViewHTZFTK.Updating += new System.EventHandler(this.acViewHTZFTK_Updating);
			// 
			// smCalcJSJE
			// 
			this.smCalcJSJE.ModuleCode = null;
			this.smCalcJSJE.Name = "smCalcJSJE";
			this.smCalcJSJE.Owner = this;
			this.smCalcJSJE.PersistentValue = "MODULE.FKSQD.JSJE";
			// 
			// c1CommandBrowseJSZFMX
			// 
			this.alModule.SetAction(this.c1CommandBrowseJSZFMX, this.acBrowseJSZFMX);
			this.c1CommandBrowseJSZFMX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandBrowseJSZFMX.Image")));
			this.c1CommandBrowseJSZFMX.Name = "c1CommandBrowseJSZFMX";
			this.c1CommandBrowseJSZFMX.Text = "查看结算支付明细";
			// 
			// c1CommandViewHTZFTK
			// 
			this.alModule.SetAction(this.c1CommandViewHTZFTK, this.acViewHTZFTK);
			this.c1CommandViewHTZFTK.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandViewHTZFTK.Image")));
			this.c1CommandViewHTZFTK.Name = "c1CommandViewHTZFTK";
			this.c1CommandViewHTZFTK.Text = "查看合同支付计划";
			// 
			// c1btnBrowseJSZFMX
			// 
			this.c1btnBrowseJSZFMX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
			this.c1btnBrowseJSZFMX.Command = this.c1CommandBrowseJSZFMX;
			this.c1btnBrowseJSZFMX.SortOrder = 12;
			// 
			// c1btnViewHTZFTK
			// 
			this.c1btnViewHTZFTK.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
			this.c1btnViewHTZFTK.Command = this.c1CommandViewHTZFTK;
			this.c1btnViewHTZFTK.SortOrder = 13;
			// 
			// acCKZJJH
			// 
			this.acCKZJJH.EnableExpr = null;
			this.acCKZJJH.Image = ((System.Drawing.Image)(resources.GetObject("acCKZJJH.Image")));
			this.acCKZJJH.ImageIndex = 36;
			this.acCKZJJH.Name = "acCKZJJH";
			this.acCKZJJH.Owner = this;
			this.acCKZJJH.Text = "查看资金计划";
			this.acCKZJJH.VisibleExpr = null;
			this.acCKZJJH.Executing += new System.EventHandler(this.acCKZJJH_Executing);
			this.acCKZJJH.Updating += new System.EventHandler(this.acCKZJJH_Updating);
			// 
			// c1CommandCKZJJH
			// 
			this.alModule.SetAction(this.c1CommandCKZJJH, this.acCKZJJH);
			this.c1CommandCKZJJH.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCKZJJH.Image")));
			this.c1CommandCKZJJH.Name = "c1CommandCKZJJH";
			this.c1CommandCKZJJH.Text = "查看资金计划";
			// 
			// c1btnCKZJJH
			// 
			this.c1btnCKZJJH.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
			this.c1btnCKZJJH.Command = this.c1CommandCKZJJH;
			this.c1btnCKZJJH.SortOrder = 14;
			this.c1btnCKZJJH.Text = "查看资金计划";
			// 
			// smCalcLJJE
			// 
			this.smCalcLJJE.ModuleCode = null;
			this.smCalcLJJE.Name = "smCalcJSJE";
			this.smCalcLJJE.Owner = this;
			this.smCalcLJJE.PersistentValue = "MODULE.FKSQD.LJJE";
			// 
			// GEPSFKSQDFrame
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "GEPSFKSQDFrame";
			this.Size = new System.Drawing.Size(928, 450);
			this.pnlBillHeader.ResumeLayout(false);
			this.pnlBillHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
			this.spStrech.ResumeLayout(false);
			this.wpWorkSpace.ResumeLayout(false);
			this.tsBillList.ResumeLayout(false);
			this.tsBillInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
			this.dkModule.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Braletor.GSP.WinForm.Actions.GSPAction acBrowseJSZFMX;
		private Braletor.GSP.WinForm.Actions.GSPAction acViewHTZFTK;
		private C1.Win.C1Command.C1Command c1CommandBrowseJSZFMX;
		private C1.Win.C1Command.C1Command c1CommandViewHTZFTK;
		private C1.Win.C1Command.C1CommandLink c1btnBrowseJSZFMX;
		private C1.Win.C1Command.C1CommandLink c1btnViewHTZFTK;
		private Braletor.GEPS.Data.GEPSSubModel smCalcJSJE;
		private Braletor.GSP.WinForm.Actions.GSPAction acCKZJJH;
		private C1.Win.C1Command.C1Command c1CommandCKZJJH;
		private C1.Win.C1Command.C1CommandLink c1btnCKZJJH;
		private Braletor.GEPS.Data.GEPSSubModel smCalcLJJE;
	}
}
