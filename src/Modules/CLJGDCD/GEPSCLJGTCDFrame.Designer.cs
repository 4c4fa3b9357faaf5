namespace Braletor.GEPS.Business.Modules.CLJGDCD
{
    partial class GEPSCLJGTCDFrame
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private C1.Win.C1Command.C1Command c1CommandAllNew;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAllNew;
        private Braletor.GSP.WinForm.Actions.GSPAction acAllNew;
        private Braletor.GSP.WinForm.Actions.GSPAction acNewJSD;
        private C1.Win.C1Command.C1Command c1CommandNewJSD;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkNewJSD;
        private Braletor.GSP.WinForm.Actions.GSPAction acBrowseJSD;
        private C1.Win.C1Command.C1Command c1CommandBrowseJSD;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkBrowseJSD;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJGTCDFrame));
            this.c1CommandLinkAllNew = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAllNew = new C1.Win.C1Command.C1Command();
            this.acAllNew = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkNewJSD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewJSD = new C1.Win.C1Command.C1Command();
            this.acNewJSD = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkBrowseJSD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandBrowseJSD = new C1.Win.C1Command.C1Command();
            this.acBrowseJSD = new Braletor.GSP.WinForm.Actions.GSPAction();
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
            // acDelete
            // 
            this.acDelete.VisibleExpr = "false";
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Visible = false;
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
            this.ggBillList.Size = new System.Drawing.Size(1154, 172);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 4;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 10;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 11;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 12;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 13;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 15;
            // 
            // spStrech
            // 
            this.spStrech.Size = new System.Drawing.Size(1162, 402);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(1162, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(1154, 172);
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
            this.pcBillDetail.Size = new System.Drawing.Size(1162, 199);
            // 
            // acNew
            // 
            this.acNew.VisibleExpr = "false";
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
            this.c1CommandLinkAllNew,
            this.btnNew,
            this.c1CommandLinkNewJSD,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.c1CommandLinkBrowseJSD,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkExportAll,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1295, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAllNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewJSD);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBrowseJSD);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 5;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 6;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 7;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 9;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 14;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 17;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 18;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 20;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 21;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 19;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1162, 48);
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
            this.alModule.Actions.Add(this.acAllNew);
            this.alModule.Actions.Add(this.acNewJSD);
            this.alModule.Actions.Add(this.acBrowseJSD);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 16;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // acCancel
            // 
            this.acCancel.VisibleExpr = "false";
            // 
            // acUndo
            // 
            this.acUndo.VisibleExpr = "false";
            // 
            // acRedo
            // 
            this.acRedo.VisibleExpr = "false";
            // 
            // acSave
            // 
            this.acSave.VisibleExpr = "false";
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
            // c1CommandLinkAllNew
            // 
            this.c1CommandLinkAllNew.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkAllNew.Command = this.c1CommandAllNew;
            this.c1CommandLinkAllNew.SortOrder = 1;
            // 
            // c1CommandAllNew
            // 
            this.alModule.SetAction(this.c1CommandAllNew, this.acAllNew);
            this.c1CommandAllNew.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAllNew.Image")));
            this.c1CommandAllNew.Name = "c1CommandAllNew";
            this.c1CommandAllNew.Text = "统一新增";
            // 
            // acAllNew
            // 
            this.acAllNew.EnableExpr = null;
            this.acAllNew.Image = ((System.Drawing.Image)(resources.GetObject("acAllNew.Image")));
            this.acAllNew.ImageIndex = 6;
            this.acAllNew.Name = "acAllNew";
            this.acAllNew.Owner = this;
            this.acAllNew.Text = "统一新增";
            this.acAllNew.VisibleExpr = "false";
            this.acAllNew.Executing += new System.EventHandler(this.acAllNew_Executing);
            this.acAllNew.Updating += new System.EventHandler(this.acAllNew_Updating);
            // 
            // c1CommandLinkNewJSD
            // 
            this.c1CommandLinkNewJSD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkNewJSD.Command = this.c1CommandNewJSD;
            this.c1CommandLinkNewJSD.SortOrder = 3;
            // 
            // c1CommandNewJSD
            // 
            this.alModule.SetAction(this.c1CommandNewJSD, this.acNewJSD);
            this.c1CommandNewJSD.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewJSD.Image")));
            this.c1CommandNewJSD.Name = "c1CommandNewJSD";
            this.c1CommandNewJSD.Text = "新增";
            // 
            // acNewJSD
            // 
            this.acNewJSD.EnableExpr = null;
            this.acNewJSD.Image = ((System.Drawing.Image)(resources.GetObject("acNewJSD.Image")));
            this.acNewJSD.ImageIndex = 6;
            this.acNewJSD.Name = "acNewJSD";
            this.acNewJSD.Owner = this;
            this.acNewJSD.Text = "新增";
            this.acNewJSD.VisibleExpr = "false";
            this.acNewJSD.Executing += new System.EventHandler(this.acNewJSD_Executing);
            this.acNewJSD.Updating += new System.EventHandler(this.acNewJSD_Updating);
            // 
            // c1CommandLinkBrowseJSD
            // 
            this.c1CommandLinkBrowseJSD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkBrowseJSD.Command = this.c1CommandBrowseJSD;
            this.c1CommandLinkBrowseJSD.SortOrder = 8;
            // 
            // c1CommandBrowseJSD
            // 
            this.alModule.SetAction(this.c1CommandBrowseJSD, this.acBrowseJSD);
            this.c1CommandBrowseJSD.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandBrowseJSD.Image")));
            this.c1CommandBrowseJSD.Name = "c1CommandBrowseJSD";
            this.c1CommandBrowseJSD.Text = "查看结算单";
            // 
            // acBrowseJSD
            // 
            this.acBrowseJSD.EnableExpr = null;
            this.acBrowseJSD.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseJSD.Image")));
            this.acBrowseJSD.ImageIndex = 36;
            this.acBrowseJSD.Name = "acBrowseJSD";
            this.acBrowseJSD.Owner = this;
            this.acBrowseJSD.Text = "查看结算单";
            this.acBrowseJSD.VisibleExpr = null;
            this.acBrowseJSD.Executing += new System.EventHandler(this.acBrowseJSD_Executing);
            this.acBrowseJSD.Updating += new System.EventHandler(this.acBrowseJSD_Updating);
            // 
            // GEPSCLJGTCDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLJGTCDFrame";
            this.Size = new System.Drawing.Size(1162, 450);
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
    }
}
