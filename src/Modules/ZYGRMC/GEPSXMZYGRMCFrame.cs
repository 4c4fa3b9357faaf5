/*
 * Configures the project variant of the worker roster frame on top of GEPSZYGRMCFrame. Its
 * constructor hides the MBGL action and the tsGZ page, and initialization points tblZYGR at
 * "XM_GLRY". Export sends both detail views to a project-specific exporter, and import uses a
 * dedicated importer in place of the generic master-detail one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.Common;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
    /// <summary>
    /// 项目自有工人名册
    /// </summary>
    [GEPSTypeRegister(GEPSType.SupplierNode, Key = "TGEPSXMZYGRMCFrame", DisplayName = "项目自有工人名册 ")]
    [ToolboxItem(false)]
    class GEPSXMZYGRMCFrame : GEPSZYGRMCFrame
    {
        /// <summary>
        /// These visibility changes are made at construction, before OnInitialize runs.
        /// </summary>
        public GEPSXMZYGRMCFrame()
        {
            //调整工种按钮不可见
            acMBGL.Visible = false;
            // 隐藏"工种"页签
            this.tsGZ.PageVisible = false;

        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // 数据提供器
            tblZYGR.TableName = "XM_GLRY";
        }

        /// <summary>
        /// 到出Excel文件
        /// </summary>
        protected override void DoExport()
        {
            // Unlike the subcontractor frame, both the ZS and JCCJL detail views are exported
            // alongside the main view.
            GEPSXMZYGRMCExcelExporter.Execute(vpiZYGR.View, GetZSDetailFrame.vwModuleDetail.ViewIntf,
                                              GetJCCJLDetailFrame.vwModuleDetail.ViewIntf);
        }

        /// <summary>
        /// 从Excel导入
        /// </summary>
        protected override void DoImport()
        {
            FInImportProcess = true;
            SyncSXZD();
            // Follows the same flag, sync, import and log order as the subcontractor frame, but
            // calls GEPSXMZYGRMCImport directly.
            GEPSXMZYGRMCImport.Execute(smModule.ModelIntf, vpiZYGR.View, new List<IGSPView>()
                        {
                            GetZSDetailFrame.vwModuleDetail.ViewIntf,
                            GetJCCJLDetailFrame.vwModuleDetail.ViewIntf
                        }, string.Empty);
            LogCommand();
            FInImportProcess = false;
        }

        /// <summary>
        /// Designer-style setup binds commands to actions with images from resources, marks the
        /// import and export commands as pressed, and fills the toolbar and command holder. The
        /// SuspendLayout and BeginInit calls at the start are paired with ResumeLayout and EndInit
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMZYGRMCFrame));
            this.pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcClient)).BeginInit();
            this.pcClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.alModule.SetAction(this.c1CommandMBGL, this.acMBGL);
            this.c1CommandMBGL.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMBGL.Image")));
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.c1CommandImportExcel.Pressed = true;
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Pressed = true;
            // 
            // pnlClient
            // 
            this.pnlClient.Size = new System.Drawing.Size(1083, 192);
            // 
            // pcClient
            // 
            this.pcClient.SelectedTabPage = this.tsZS;
            this.pcClient.Size = new System.Drawing.Size(1083, 192);
            // 
            // tsZS
            // 
            this.tsZS.Size = new System.Drawing.Size(1077, 165);
            // 
            // tsJCCJL
            // 
            this.tsJCCJL.Size = new System.Drawing.Size(1077, 165);
            // 
            // tsGZ
            // 
            this.tsGZ.Size = new System.Drawing.Size(1077, 165);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnImportExcel,
            this.c1btnExportExcel,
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
            this.tbModule.Size = new System.Drawing.Size(1004, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandAdd);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMBGL);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1083, 48);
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
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // GEPSXMZYGRMCFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSXMZYGRMCFrame";
            this.pnlClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcClient)).EndInit();
            this.pcClient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
