namespace Braletor.GEPS.Business.Modules.XQHTETBFX
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.ClientFramework.Controls;
    using Braletor.GEPS.Business.Modules.XQHTETBFX;

    [GEPSTypeRegister(GEPSType.TGEPSXQHTETBFXFrame, Key = "TGEPSXQHTETBFXFrame")]
    public class GEPSXQHTETBFXFrame : GEPSQueryFrame
    {
        private IContainer components = null;
        private GEPSXQHTETBFXFilterDetailFrame BasicFilterFrame;
        private GEPSXQHTETBFXDetailFrame DetailFrame;

        public GEPSXQHTETBFXFrame()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BasicFilterFrame = new GEPSXQHTETBFXFilterDetailFrame();
            this.DetailFrame = new GEPSXQHTETBFXDetailFrame();
            this.pnlModule.SuspendLayout();
            this.tbFilter.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.pnlFilterBtns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcFilter)).BeginInit();
            this.tcFilter.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.tpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // gepsSpliter1
            // 
            this.gepsSpliter1.Size = new System.Drawing.Size(5, 402);
            // 
            // mbFilter
            // 
            this.mbFilter.CloseButtonVisible = true;
            this.mbFilter.HeadVisible = true;
            this.mbFilter.Size = new System.Drawing.Size(221, 402);
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.clFilter});
            this.tbFilter.Size = new System.Drawing.Size(29, 402);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.TabStop = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(221, 382);
            // 
            // pnlFilterBtns
            // 
            this.pnlFilterBtns.Location = new System.Drawing.Point(0, 340);
            // 
            // tcFilter
            // 
            this.tcFilter.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tcFilter.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.tcFilter.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.tcFilter.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tcFilter.AppearancePage.Header.Options.UseBackColor = true;
            this.tcFilter.AppearancePage.Header.Options.UseForeColor = true;
            this.tcFilter.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcFilter.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcFilter.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tcFilter.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tcFilter.SelectedTabPage = this.tpFilter;
            this.tcFilter.Size = new System.Drawing.Size(221, 340);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.DetailFrame);
            this.pnlResult.Size = new System.Drawing.Size(511, 402);
            // 
            // tpFilter
            // 
            this.tpFilter.Controls.Add(this.BasicFilterFrame);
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
            this.c1CommandLinkExportAll,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(674, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandFilter);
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
            // c1commandUndo
            // 
            this.c1commandUndo.Visible = false;
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Visible = false;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Visible = false;
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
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
            // c1commandSave
            // 
            this.c1commandSave.Visible = false;
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Visible = false;
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Visible = false;
            // 
            // BasicFilterFrame
            // 
            this.BasicFilterFrame.Caption = null;
            this.BasicFilterFrame.ConfigPath = null;
            this.BasicFilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BasicFilterFrame.Enabled = false;
            this.BasicFilterFrame.Location = new System.Drawing.Point(0, 0);
            this.BasicFilterFrame.Name = "BasicFilterFrame";
            this.BasicFilterFrame.Owner = this;
            this.BasicFilterFrame.Size = new System.Drawing.Size(217, 313);
            this.BasicFilterFrame.TabIndex = 0;
            // 
            // DetailFrame
            // 
            this.DetailFrame.Caption = "";
            this.DetailFrame.ConfigPath = null;
            this.DetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailFrame.Location = new System.Drawing.Point(0, 0);
            this.DetailFrame.Name = "DetailFrame";
            this.DetailFrame.Owner = this;
            this.DetailFrame.Size = new System.Drawing.Size(511, 402);
            this.DetailFrame.TabIndex = 0;
            // 
            // GEPSXQHTETBFXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXQHTETBFXFrame";
            this.pnlModule.ResumeLayout(false);
            this.tbFilter.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilterBtns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcFilter)).EndInit();
            this.tcFilter.ResumeLayout(false);
            this.pnlResult.ResumeLayout(false);
            this.tpFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
