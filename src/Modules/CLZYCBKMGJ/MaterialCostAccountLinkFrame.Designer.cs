namespace Braletor.GEPS.Business.Modules.CLZYCBKMGJ
{
    partial class MaterialCostAccountLinkFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;




        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialCostAccountLinkFrame));
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxDockData)).BeginInit();
            this.tbxDockData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // LBDetailFrame
            // 
            this.LBDetailFrame.Size = new System.Drawing.Size(255, 402);
            // 
            // vwData
            // 
            this.vwData.Filter = "(CLLBID=@LBDetailFrame.dsLB.CLLBID) or IsChildRecord(~CLLBID.CLLBPID, @LBDetailFra" +
    "me.dsLB.CLLBID)";
            // 
            // tbxDockData
            // 
            this.tbxDockData.Size = new System.Drawing.Size(507, 24);
            // 
            // tbxData
            // 
            this.tbxData.Border.BottomEdge = false;
            this.tbxData.Border.LeftEdge = false;
            this.tbxData.Border.RightEdge = false;
            this.tbxData.Border.TopEdge = false;
            this.tbxData.Border.Width = 0;
            this.tbxData.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnFocus,
            this.c1btnReset});
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandReset, this.acReset);
            // 
            // ggData
            // 
            this.ggData.Location = new System.Drawing.Point(0, 24);
            this.ggData.Size = new System.Drawing.Size(507, 378);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandFocus, this.acFocus);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandFocus);
            this.c1CommandHolder1.Commands.Add(this.c1CommandReset);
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
            // alModule
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            ((C1.Win.C1Command.C1Command)(this.c1commandReport)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            ((C1.Win.C1Command.C1Command)(this.c1commandFlowMenu)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            ((C1.Win.C1Command.C1Command)(this.c1DistributeFlowMenu)).Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeFlowMenu.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            ((C1.Win.C1Command.C1Command)(this.c1commandReportFlowMenu)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            ((C1.Win.C1Command.C1Command)(this.c1commandFlowNext)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            ((C1.Win.C1Command.C1Command)(this.c1commandFlowRollBack)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandSave)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1CancelDistribute)).Image = ((System.Drawing.Image)(resources.GetObject("c1CancelDistribute.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1Distribute)).Image = ((System.Drawing.Image)(resources.GetObject("c1Distribute.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1DistributeHistory)).Image = ((System.Drawing.Image)(resources.GetObject("c1DistributeHistory.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1BatchReportNext)).Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReportNext.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1BatchReject)).Image = ((System.Drawing.Image)(resources.GetObject("c1BatchReject.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandReportNext)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandUndo)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandRedo)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandCancel)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandRefresh)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandFlowStart)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandFlowMonitor)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandFlowHistory)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandReject)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandSetReportRelatoin)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandReportHistory)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandDesign)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            ((C1.Win.C1Command.C1Command)(this.c1commandClose)).Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            // 
            // MaterialCostAccountLinkFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLZYCBKMGJFrame";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxDockData)).EndInit();
            this.tbxDockData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
