/*
 * Places a result detail frame beside four filter frames and keeps the detail frame in step with
 * two of those filters. OnInit subscribes to the Changed events of the item filter and the level
 * filter. It then calls each handler once with that filter's current state, so the detail frame
 * matches the filters before any user change.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.Business.Filters;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.XMCBZBFX
{
    /// <summary>
    /// 项目成本指标分析
    /// </summary>
    [GEPSTypeRegister(GEPSType.FormalMobanBase | GEPSType.QueryFrame, Key = "TGEPSXMCBZBFXFrame")]
    public class GEPSXMCBZBFXFrame : GEPSQueryFrame
    {
        #region constructors
        public GEPSXMCBZBFXFrame()
            : base()
        {
            // Creates the filter and detail frames that OnInit and both handlers dereference.
            InitializeComponent();
        }
        #endregion

        #region internal controls
        private System.ComponentModel.IContainer components;
        GEPSXMCBZBFXDetailFrame DetailFrame;
        GEPSCBKMXSJBFilterDetailFrame KMXSJBFilterFrame;
        GEPSCBFXXMFilterDetailFrame FXXMFilterFrame;
        GEPSCBFXQJFilterDetailFrame FXQJFilterFrame;
        GEPSCBXMCXWDFilterDetailFrame CXWDFilterFrame;
        #endregion

        protected override void OnInit()
        {
            base.OnInit();
            FXXMFilterFrame.Changed += FXXMFilterFrame_Changed;
            // Invoking the handler directly applies the filter's current selection at startup;
            // otherwise the detail columns keep their defaults until the first Changed event.
            FXXMFilterFrame_Changed(FXXMFilterFrame, new GEPSCBFXXMFilterDetailFrame.CBFXXMEventArgs() { SelectedItems = FXXMFilterFrame.SelectedItems });

            KMXSJBFilterFrame.Changed += KMXSJBFilterFrame_Changed;
            KMXSJBFilterFrame_Changed(KMXSJBFilterFrame, new GEPSCBKMXSJBFilterDetailFrame.CBKMXSJBEventArgs() { Level = KMXSJBFilterFrame.Level });
        }

        #region events
        private void KMXSJBFilterFrame_Changed(object sender, GEPSCBKMXSJBFilterDetailFrame.CBKMXSJBEventArgs e)
        {
            DetailFrame.SetCBKMDisplayLevel(e.Level);
        }

        private void FXXMFilterFrame_Changed(object sender, GEPSCBFXXMFilterDetailFrame.CBFXXMEventArgs e)
        {
            // Each flag is tested with a bitwise AND. For example, if SelectedItems holds only
            // 收入预算 and 实际成本, those two column groups show, and the 计划成本 and 目标责任成本 groups hide.
            DetailFrame.SetSRYSVisible((e.SelectedItems & GEPSCBFXXMSet.收入预算) > 0);
            DetailFrame.SetJHCBVisible((e.SelectedItems & GEPSCBFXXMSet.计划成本) > 0);
            DetailFrame.SetMBZRCBVisible((e.SelectedItems & GEPSCBFXXMSet.目标责任成本) > 0);
            DetailFrame.SetSJCBVisible((e.SelectedItems & GEPSCBFXXMSet.实际成本) > 0);
        }
        #endregion

        #region Designer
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.DetailFrame = new Braletor.GEPS.Business.Modules.XMCBZBFX.GEPSXMCBZBFXDetailFrame();
            this.FXXMFilterFrame = new Braletor.GEPS.Business.Filters.GEPSCBFXXMFilterDetailFrame();
            this.KMXSJBFilterFrame = new Braletor.GEPS.Business.Filters.GEPSCBKMXSJBFilterDetailFrame();
            this.FXQJFilterFrame = new Braletor.GEPS.Business.Filters.GEPSCBFXQJFilterDetailFrame();
            this.CXWDFilterFrame = new Braletor.GEPS.Business.Filters.GEPSCBXMCXWDFilterDetailFrame();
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
            this.mbFilter.BackColor = System.Drawing.Color.White;
            // 
            // tbFilter
            // 
            this.tbFilter.Border.BottomEdge = false;
            this.tbFilter.Border.LeftEdge = false;
            this.tbFilter.Border.RightEdge = false;
            this.tbFilter.Border.TopEdge = false;
            this.tbFilter.Border.Width = 0;
            this.tbFilter.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.clFilter});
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
            this.tpFilter.Controls.Add(this.CXWDFilterFrame);
            this.tpFilter.Controls.Add(this.FXQJFilterFrame);
            this.tpFilter.Controls.Add(this.KMXSJBFilterFrame);
            this.tpFilter.Controls.Add(this.FXXMFilterFrame);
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
            // FXXMFilterFrame
            // 
            this.FXXMFilterFrame.Caption = null;
            this.FXXMFilterFrame.ConfigPath = "FILTER.CBFXXM";
            this.FXXMFilterFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.FXXMFilterFrame.Enabled = false;
            this.FXXMFilterFrame.Location = new System.Drawing.Point(0, 0);
            this.FXXMFilterFrame.Name = "FXXMFilterFrame";
            this.FXXMFilterFrame.Owner = this;
            this.FXXMFilterFrame.Size = new System.Drawing.Size(217, 82);
            this.FXXMFilterFrame.TabIndex = 0;
            // 
            // KMXSJBFilterFrame
            // 
            this.KMXSJBFilterFrame.Caption = null;
            this.KMXSJBFilterFrame.ConfigPath = null;
            this.KMXSJBFilterFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.KMXSJBFilterFrame.Enabled = false;
            this.KMXSJBFilterFrame.Location = new System.Drawing.Point(0, 82);
            this.KMXSJBFilterFrame.Name = "KMXSJBFilterFrame";
            this.KMXSJBFilterFrame.Owner = this;
            this.KMXSJBFilterFrame.Size = new System.Drawing.Size(217, 63);
            this.KMXSJBFilterFrame.TabIndex = 1;
            // 
            // FXQJFilterFrame
            // 
            this.FXQJFilterFrame.Caption = null;
            this.FXQJFilterFrame.ConfigPath = "FILTER.CBFXQJ";
            this.FXQJFilterFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.FXQJFilterFrame.Enabled = false;
            this.FXQJFilterFrame.Location = new System.Drawing.Point(0, 145);
            this.FXQJFilterFrame.Name = "FXQJFilterFrame";
            this.FXQJFilterFrame.Owner = this;
            this.FXQJFilterFrame.Size = new System.Drawing.Size(217, 100);
            this.FXQJFilterFrame.TabIndex = 2;
            // 
            // CXWDFilterFrame
            // 
            this.CXWDFilterFrame.Caption = null;
            this.CXWDFilterFrame.ConfigPath = "FILTER.CBXMCXWD";
            this.CXWDFilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CXWDFilterFrame.Enabled = false;
            this.CXWDFilterFrame.Location = new System.Drawing.Point(0, 245);
            this.CXWDFilterFrame.Name = "CXWDFilterFrame";
            this.CXWDFilterFrame.Owner = this;
            this.CXWDFilterFrame.Size = new System.Drawing.Size(217, 68);
            this.CXWDFilterFrame.TabIndex = 3;
            // 
            // GEPSXMCBZBFXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXMCBZBFXFrame";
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
        #endregion
        #endregion
    }
}
