using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.ConcreteSurchargeCostMapping
{
    [GEPSTypeRegisterAttribute("TGEPSSPHNTFJFZDCBKMGJFrame",
        "商品混凝土附加费字典成本科目挂接",
        GEPSType.Init)]
    internal class ConcreteSurchargeCostMappingFrame : GEPSSPHNTFJFZDFrame
    {
        private TGSPAfterUpdateFieldHandler _afterUpdateBZHandler;

		public ConcreteSurchargeCostMappingFrame()
        {
            InitializeComponent();
        }

        public void DoAfterUpdateBZ(IGSPField AField, bool AIsExprUpdate)
        {
            var expBZ = "BZ";
            var tblBZ = this.BizModel.TableByName("SHFJFZDCBKMGJ");
            var rBZ = tblBZ.LocateEx(string.Format("(SHFJFID = {0}) and (BZJGID = {1})",
                                AField.Record.GetAsInteger("SHFJFID"), ModuleContext.OrgID));
            if (rBZ != null)
            {
                rBZ.GetFieldByName(expBZ).Assign(AField);
            }
            else {
                rBZ = tblBZ.NewRecord();
                rBZ.SetAsInteger("BZJGID", ModuleContext.OrgID);
                rBZ.GetFieldByName(expBZ).Assign(AField);
                rBZ.SetAsInteger("SHFJFID", AField.Record.GetAsInteger("SHFJFID"));
                tblBZ.Append(rBZ);
                this.BizModel.LogCommand();
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (null == _afterUpdateBZHandler)
            {
                _afterUpdateBZHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateBZ);
            }
            var tblBill = tblData;
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBill, "KMGJBZ", _afterUpdateBZHandler, true, true);
        }

        /// <summary>
        /// 模块关闭时要解挂的trigger
        /// </summary>
        protected override void OnDetachTriggers()
        {
            var tblBill = tblData;
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBill, "KMGJBZ", _afterUpdateBZHandler, true);
            base.OnDetachTriggers();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConcreteSurchargeCostMappingFrame));
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tblData
            // 
            this.tblData.TableName = "CL_SHFJFZD";
            // 
            // acImportExcel
            // 
            this.acImportExcel.EnableExpr = "false";
            // 
            // acInsert
            // 
            this.acInsert.EnableExpr = "false";
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "false";
            // 
            // ggData
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            // 
            // c1CommandExportExcel
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Visible = false;
            // 
            // c1CommandImportExcel
            // 
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Enabled = false;
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.c1CommandImportExcel.Visible = false;
            // 
            // c1CommandInsert
            // 
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Enabled = false;
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Shortcut = System.Windows.Forms.Shortcut.None;
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Enabled = false;
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.None;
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
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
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
            this.c1CommandLinkExportAll,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(972, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(863, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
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
            // ConcreteSurchargeCostMappingFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "ConcreteSurchargeCostMappingFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
