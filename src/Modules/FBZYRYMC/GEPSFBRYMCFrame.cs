/*
 * Hosts a GEPSFBRYMCDetailFrame under the module frame's toolbar and command set and connects that
 * frame's tables to the module database. The constructor runs InitializeComponent first, which
 * builds DetailFrame and, through its constructor, fixes the table names. It then assigns dbModule
 * to FB_HT and to the inner RY, FB_ZYRY, RY_ZS and RY_JCCJL tables. OnInitialize sets the
 * configuration path used for the module.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.FBZYRYMC
{
    [GEPSTypeRegister("TGEPSFBRYMCFrame", "分包作业人员名册", GEPSType.CustomModule)]
    public class GEPSFBRYMCFrame : GEPSModuleFrame
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 分包人员名单管理明细面板。
        /// </summary>
        public GEPSFBRYMCDetailFrame DetailFrame;

        public GEPSFBRYMCFrame()
        {
            InitializeComponent();

            //构造函数里去改此值，在设计器里此属性变成只读属性，因为其初始化时使用了 getSQLEngineTableName 方法访问服务造成设计器异常
            AddDetailFrameDatabase();
        }

        /// <summary>
        /// 在此扩展添加明细面板的数据库对象，此方法在构造函数中调用。
        /// </summary>
        private void AddDetailFrameDatabase()
        {
            // Must run after InitializeComponent so that both nested frames exist; only the
            // database is set here, since the table names were already fixed by
            // GEPSFBRYMCDetailFrame's constructor.
            this.DetailFrame.DetailFrame.tblRY.Database = this.dbModule;

            this.DetailFrame.DetailFrame.tblZYRY.Database = this.dbModule;
            (this.DetailFrame.DetailFrame.ggZYRY).DataSource = this.DetailFrame.DetailFrame.dsZYRY;

            this.DetailFrame.DetailFrame.tblZS.Database = this.dbModule;
            this.DetailFrame.DetailFrame.tblJCC.Database = this.dbModule;

            this.DetailFrame.tblHT.Database = this.dbModule;

            // Gives the acDeleteRYJCC action the ggRYJCC grid to act on.
            this.DetailFrame.DetailFrame.acDeleteRYJCC.Grid = this.DetailFrame.DetailFrame.ggRYJCC;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Set after the base initialization, so this value replaces any ConfigPath the base
            // may have set.
            this.ConfigPath = "MODULE.FBZYRYMC";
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
            this.DetailFrame = new Braletor.GEPS.Business.Modules.FBZYRYMC.GEPSFBRYMCDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tbModule
            // 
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
            // 
            // dkModule
            // 
            this.dkModule.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.dkModule.Size = new System.Drawing.Size(1009, 48);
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
            // DetailFrame
            // 
            this.DetailFrame.Caption = null;
            this.DetailFrame.ConfigPath = null;
            this.DetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailFrame.Location = new System.Drawing.Point(0, 48);
            this.DetailFrame.Name = "DetailFrame";
            this.DetailFrame.Owner = this;
            this.DetailFrame.Size = new System.Drawing.Size(1009, 361);
            this.DetailFrame.TabIndex = 6;
            // 
            // GEPSFBRYMCFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DetailFrame);
            this.Name = "GEPSFBRYMCFrame";
            this.Size = new System.Drawing.Size(1009, 409);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.DetailFrame, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
