/*
 * A query frame whose filter tab holds four filter frames and whose result area is a right-headed
 * tab control with two comparison detail frames. OnInit subscribes to the Changed events of
 * FXXMFilterFrame and KMXSJBFilterFrame, then calls each handler once with the filter's current
 * value. The two detail frames therefore match the filters before any change event fires.
 * OnInitialize ties each detail frame's visibility to the CXWD value in CXWDFilterFrame's filter
 * data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Filters;

namespace Braletor.GEPS.Business.Modules.GSCBZBFX
{
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSGSCBZBFXFrame")]
    public class GEPSGSCBZBFXFrame : GEPSQueryFrame
    {
        private System.ComponentModel.IContainer components;
        private GEPSTabControl tcResult;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private GEPSGSCBZBFX_XMDBDetailFrame XMDBDetailFrame;
        private GEPSGSCBZBFX_HTDBDetailFrame HTDBDetailFrame;
        private GEPSCBFXQJFilterDetailFrame FXQJFilterFrame;
        private GEPSCBKMXSJBFilterDetailFrame KMXSJBFilterFrame;
        private GEPSCBFXXMFilterDetailFrame FXXMFilterFrame;
        private GEPSCBGSCXWDFilterDetailFrame CXWDFilterFrame;


        public GEPSGSCBZBFXFrame()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            FXXMFilterFrame.Changed += new EventHandler<GEPSCBFXXMFilterDetailFrame.CBFXXMEventArgs>(FXXMFilterFrame_Changed);
            // Calling the handler directly applies the initial selection; without it the column
            // groups keep their defaults until the user first changes the filter.
            FXXMFilterFrame_Changed(FXXMFilterFrame, new GEPSCBFXXMFilterDetailFrame.CBFXXMEventArgs() { SelectedItems = FXXMFilterFrame.SelectedItems });

            KMXSJBFilterFrame.Changed += new EventHandler<GEPSCBKMXSJBFilterDetailFrame.CBKMXSJBEventArgs>(KMXSJBFilterFrame_Changed);
            KMXSJBFilterFrame_Changed(KMXSJBFilterFrame, new GEPSCBKMXSJBFilterDetailFrame.CBKMXSJBEventArgs() { Level = KMXSJBFilterFrame.Level });
        }

        /// <summary>
        /// Passes the same display level to both detail frames so they stay consistent.
        /// </summary>
        private void KMXSJBFilterFrame_Changed(object sender, GEPSCBKMXSJBFilterDetailFrame.CBKMXSJBEventArgs e)
        {
            XMDBDetailFrame.SetCBKMDisplayLevel(e.Level);
            HTDBDetailFrame.SetCBKMDisplayLevel(e.Level);
        }

        void  FXXMFilterFrame_Changed(object sender, GEPSCBFXXMFilterDetailFrame.CBFXXMEventArgs e)
        {
            // Each bit of SelectedItems toggles one column group. For example, a value of 5 (bits
            // 1 and 4) shows SRYS and MBZRCB and hides JHCB and SJCB.
            XMDBDetailFrame.SetSRYSVisible(((int)e.SelectedItems & 1) > 0);
            XMDBDetailFrame.SetJHCBVisible(((int)e.SelectedItems & 2) > 0);
            XMDBDetailFrame.SetMBZRCBVisible(((int)e.SelectedItems & 4) > 0);
            XMDBDetailFrame.SetSJCBVisible(((int)e.SelectedItems & 8) > 0);

            HTDBDetailFrame.SetSRYSVisible(((int)e.SelectedItems & 1) > 0);
            HTDBDetailFrame.SetJHCBVisible(((int)e.SelectedItems & 2) > 0);
            HTDBDetailFrame.SetMBZRCBVisible(((int)e.SelectedItems & 4) > 0);
            HTDBDetailFrame.SetSJCBVisible(((int)e.SelectedItems & 8) > 0);

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Both expressions test the same filter field, so CXWD = 1 shows only XMDBDetailFrame
            // and CXWD = 2 shows only HTDBDetailFrame.
            XMDBDetailFrame.VisibleExpr = "@CXWDFilterFrame.dsFilter.CXWD = 1";
            HTDBDetailFrame.VisibleExpr = "@CXWDFilterFrame.dsFilter.CXWD = 2";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All four filter frames start disabled. The three docked Top stack in tpFilter, and
        /// CXWDFilterFrame fills the space left below them.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcResult = new Braletor.GEPS.Controls.GEPSTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.XMDBDetailFrame = new Braletor.GEPS.Business.Modules.GSCBZBFX.GEPSGSCBZBFX_XMDBDetailFrame();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.HTDBDetailFrame = new Braletor.GEPS.Business.Modules.GSCBZBFX.GEPSGSCBZBFX_HTDBDetailFrame();
            this.FXQJFilterFrame = new GEPSCBFXQJFilterDetailFrame();
            this.KMXSJBFilterFrame = new GEPSCBKMXSJBFilterDetailFrame();
            this.FXXMFilterFrame = new GEPSCBFXXMFilterDetailFrame();
            this.CXWDFilterFrame = new GEPSCBGSCXWDFilterDetailFrame();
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
            ((System.ComponentModel.ISupportInitialize)(this.tcResult)).BeginInit();
            this.tcResult.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlModule
            // 
            this.pnlModule.Size = new System.Drawing.Size(924, 417);
            // 
            // gepsSpliter1
            // 
            this.gepsSpliter1.Size = new System.Drawing.Size(5, 417);
            // 
            // mbFilter
            // 
            this.mbFilter.CloseButtonVisible = true;
            this.mbFilter.HeadVisible = true;
            this.mbFilter.Size = new System.Drawing.Size(221, 417);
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
            this.tbFilter.Size = new System.Drawing.Size(29, 417);
            // 
            // btnFilter
            // 
            this.btnFilter.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.btnFilter.FlatAppearance.BorderSize = 0;
            this.btnFilter.TabStop = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(221, 397);
            // 
            // pnlFilterBtns
            // 
            this.pnlFilterBtns.Location = new System.Drawing.Point(0, 355);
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
            this.tcFilter.Size = new System.Drawing.Size(221, 355);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.tcResult);
            this.pnlResult.Size = new System.Drawing.Size(669, 417);
            // 
            // tpFilter
            // 
            this.tpFilter.Controls.Add(this.CXWDFilterFrame);
            this.tpFilter.Controls.Add(this.FXQJFilterFrame);
            this.tpFilter.Controls.Add(this.KMXSJBFilterFrame);
            this.tpFilter.Controls.Add(this.FXXMFilterFrame);
            this.tpFilter.Size = new System.Drawing.Size(217, 328);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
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
            this.dkModule.Size = new System.Drawing.Size(924, 48);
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
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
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
            // tcResult
            // 
            this.tcResult.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tcResult.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.tcResult.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.tcResult.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tcResult.AppearancePage.Header.Options.UseBackColor = true;
            this.tcResult.AppearancePage.Header.Options.UseForeColor = true;
            this.tcResult.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcResult.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcResult.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tcResult.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tcResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcResult.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tcResult.Location = new System.Drawing.Point(0, 0);
            this.tcResult.Name = "tcResult";
            this.tcResult.PaintStyleName = "Flat";
            this.tcResult.SelectedTabPage = this.xtraTabPage1;
            this.tcResult.Size = new System.Drawing.Size(669, 417);
            this.tcResult.TabIndex = 0;
            this.tcResult.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.XMDBDetailFrame);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(665, 390);
            this.xtraTabPage1.Text = "项目指标对比";
            // 
            // XMDBDetailFrame
            // 
            this.XMDBDetailFrame.Caption = "项目指标对比";
            this.XMDBDetailFrame.ConfigPath = null;
            this.XMDBDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XMDBDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.XMDBDetailFrame.Name = "XMDBDetailFrame";
            this.XMDBDetailFrame.Owner = this;
            this.XMDBDetailFrame.Size = new System.Drawing.Size(665, 390);
            this.XMDBDetailFrame.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.HTDBDetailFrame);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(507, 375);
            this.xtraTabPage2.Text = "施工合同指标对比";
            // 
            // HTDBDetailFrame
            // 
            this.HTDBDetailFrame.Caption = "施工合同指标对比";
            this.HTDBDetailFrame.ConfigPath = null;
            this.HTDBDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTDBDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.HTDBDetailFrame.Name = "HTDBDetailFrame";
            this.HTDBDetailFrame.Owner = this;
            this.HTDBDetailFrame.Size = new System.Drawing.Size(507, 375);
            this.HTDBDetailFrame.TabIndex = 0;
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
            this.FXQJFilterFrame.TabIndex = 6;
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
            this.KMXSJBFilterFrame.TabIndex = 5;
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
            this.FXXMFilterFrame.TabIndex = 4;
            // 
            // CXWDFilterFrame
            // 
            this.CXWDFilterFrame.Caption = null;
            this.CXWDFilterFrame.ConfigPath = "FILTER.CBGSCXWD";
            this.CXWDFilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CXWDFilterFrame.Enabled = false;
            this.CXWDFilterFrame.Location = new System.Drawing.Point(0, 245);
            this.CXWDFilterFrame.Name = "CXWDFilterFrame";
            this.CXWDFilterFrame.Owner = this;
            this.CXWDFilterFrame.Size = new System.Drawing.Size(217, 83);
            this.CXWDFilterFrame.TabIndex = 7;
            // 
            // GEPSGSCBZBFXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGSCBZBFXFrame";
            this.Size = new System.Drawing.Size(924, 465);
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
            ((System.ComponentModel.ISupportInitialize)(this.tcResult)).EndInit();
            this.tcResult.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
