using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;

////*************************************************************////
////            代码生成工具(GEPS)自动生成，请勿修改             ////
////                      生成日期：2014-03-27                   ////
////*************************************************************////

namespace SubcontractorRoster
{
    partial class SubcontractorRosterFrame
    {
        private IContainer components = null;
        private GEPSJZFBRYMCDetailFrame DetailFrame;

        /// <summary>
        /// 构造函数，初始化 SubcontractorRosterFrame 类的实例
        /// </summary>
        public SubcontractorRosterFrame() : base()
        {
            InitializeComponent();
            this.DetailFrame.DetailFrame.tblRY.Database = this.dbModule;
            this.DetailFrame.DetailFrame.tblZYRY.Database = this.BizDB;
        }

        /// <summary>
        /// 释放所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubcontractorRosterFrame));
            this.DetailFrame = new GEPSJZFBRYMCDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo, this.tbnRedo, this.tbnSave, this.tbnCancel, this.tbnRefresh, 
            this.tbnFlow, this.c1tbxsOrgFlow, this.c1tbxiDistribute, this.tbnReport, this.tbnClose});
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
            this.c1CommandHolder1.Commands.Add(c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(c1BatchReject);
            this.c1CommandHolder1.Commands.Add(c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(c1Distribute);
            this.c1CommandHolder1.Commands.Add(c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(c1DistributeHistory);

            // 
            // c1CommandLinkDistribute
            // 
            c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
            c1CommandLinkDistribute, 
            c1lCancelDistribute, 
            c1CommandLinkDistributeHistory});


            // 
            // c1tbxReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext, 
            this.c1tbxReject, 
            this.c1CommandLinkBatchReportNext, 
            this.c1CommandLinkBatchReject, 
            this.c1tbxSetReportRelation, 
            this.c1tbxReportHistory});

            	this.alModule.SetAction(this.c1commandDistribute, acDistribute);
			this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));

            			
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
            // DetailFrame
            // 
            this.DetailFrame.Caption = null;
            this.DetailFrame.ConfigPath = null;
            this.DetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailFrame.Location = new System.Drawing.Point(0, 48);
            this.DetailFrame.Name = "DetailFrame";
            this.DetailFrame.Owner = this;
            this.DetailFrame.Size = new System.Drawing.Size(766, 402);
            this.DetailFrame.TabIndex = 3;
            // 
            // SubcontractorRosterFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.DetailFrame);
            this.Name = "GEPSJZFBRYMCFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.DetailFrame, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
