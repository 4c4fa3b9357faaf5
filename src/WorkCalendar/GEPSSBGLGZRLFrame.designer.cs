using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;

////*************************************************************////
////            代码生成工具(GEPS)自动生成，请勿修改             ////
////                      生成日期：2014-09-03                   ////
////*************************************************************////

namespace WorkCalendar
{
    partial class GEPSSBGLGZRLFrame
    {
        private IContainer components = null;
        private Panel panel1;
        private TextBox textBox1;

        /// <summary>
        /// 构造函数，初始化 GEPSSBGLGZRLFrame 类的实例
        /// </summary>
        public GEPSSBGLGZRLFrame() : base()
        {
            InitializeComponent();
            c1CommandImportExcel.Visible = false;
            c1CommandExportExcel.Visible = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSBGLGZRLFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblData
            // 
            this.tblData.TableName = "JX_GZRL";
            // 
            // ggData
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            this.ggData.Size = new System.Drawing.Size(863, 330);
            // 
            // c1CommandExportExcel
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, acExportExcel);
            // 
            // c1CommandImportExcel
            // 
            this.alModule.SetAction(this.c1CommandImportExcel, acImportExcel);
            // 
            // c1CommandInsert
            // 
            this.alModule.SetAction(this.c1CommandInsert, acInsert);
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, acDelete);
            // 
            // c1pmGrid
            // 
            this.c1pmGrid.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkGridInsert, 
            this.c1CommandLinkGridDelete, 
            this.c1CommandLinkSave, 
            this.c1CommandLinkCancel, 
            this.c1CommandLinkGridImport, 
            this.c1CommandLinkGridExport});
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert, 
            this.c1CommandLinkDelete, 
            this.tbnUndo, 
            this.tbnRedo, 
            this.tbnSave, 
            this.tbnCancel, 
            this.tbnRefresh, 
            this.c1CommandLinkImportExcel, 
            this.c1CommandLinkExportExcel, 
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
            this.c1CommandHolder1.Commands.Add(c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(c1BatchReject);
            this.c1CommandHolder1.Commands.Add(c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(c1Distribute);
            this.c1CommandHolder1.Commands.Add(c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            // 
            // c1commandSave
            // 
            this.alModule.SetAction(this.c1commandSave, acSave);
            // 
            // c1DistributeFlowMenu
            // 
            this.alModule.SetAction(c1DistributeFlowMenu, acDistributeFlowMenu);
            // 
            // c1CommandLinkDistribute
            // 
            c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]{
            c1CommandLinkDistribute, 
            c1lCancelDistribute, 
            c1CommandLinkDistributeHistory});
            // 
            // c1CancelDistribute
            // 
            this.alModule.SetAction(c1CancelDistribute, acCancelDistribute);
            // 
            // c1commandReportFlowMenu
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, acReportFlowMenu);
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
            // 
            // c1Distribute
            // 
            this.alModule.SetAction(c1Distribute, acDistribute);
            // 
            // c1DistributeHistory
            // 
            this.alModule.SetAction(c1DistributeHistory, acDistributeHistory);
            // 
            // c1BatchReportNext
            // 
            this.alModule.SetAction(c1BatchReportNext, acBatchReportNext);
            // 
            // c1BatchReject
            // 
            this.alModule.SetAction(c1BatchReject, acBatchReject);
            // 
            // c1commandDistribute
            // 
            this.alModule.SetAction(this.c1commandDistribute, acDistributeFlowMenu);
            			
            // 
            // c1commandReportNext
            // 
            this.alModule.SetAction(this.c1commandReportNext, acReportNext);
            // 
            // c1commandUndo
            // 
            this.alModule.SetAction(this.c1commandUndo, acUndo);
            // 
            // c1commandRedo
            // 
            this.alModule.SetAction(this.c1commandRedo, acRedo);
            // 
            // c1commandCancel
            // 
            this.alModule.SetAction(this.c1commandCancel, acCancel);
            // 
            // c1commandRefresh
            // 
            this.alModule.SetAction(this.c1commandRefresh, acRefresh);
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, acFlowMenu);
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
            // c1commandFlowStart
            // 
            this.alModule.SetAction(this.c1commandFlowStart, acFlowStart);
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, acFlowRollBack);
            // 
            // c1commandFlowMonitor
            // 
            this.alModule.SetAction(this.c1commandFlowMonitor, acFlowMonitor);
            // 
            // c1commandFlowHistory
            // 
            this.alModule.SetAction(this.c1commandFlowHistory, acFlowHistory);
            // 
            // c1commandReject
            // 
            this.alModule.SetAction(this.c1commandReject, acReject);
            // 
            // c1commandSetReportRelatoin
            // 
            this.alModule.SetAction(this.c1commandSetReportRelatoin, acSetReportRelatoin);
            // 
            // c1commandReportHistory
            // 
            this.alModule.SetAction(this.c1commandReportHistory, acReportHistory);
            			
            // 
            // c1commandReport
            // 
            this.alModule.SetAction(this.c1commandReport, acReport);
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandDesign
            // 
            this.alModule.SetAction(this.c1commandDesign, acDesign);
            			
            // 
            // c1commandClose
            // 
            this.alModule.SetAction(this.c1commandClose, acClose);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 378);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(863, 72);
            this.panel1.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Info;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(863, 72);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "说明:\r\n" +
    "        1.系统默认周六日为非工作日；\r\n" +
    "        2.此处只需要填写例外情况。例如：某周六上" +
    "班，则在此处填写开始日期和结束日期，并且表明为工作日。\r\n" +
    "        3.除周六日外的其他假日都需要在此处处理。例如：国庆节假日等等。";
            // 
            // GEPSSBGLGZRLFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "GEPSSBGLGZRLFrame";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.ggData, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
