/*
 * Drives a bill frame over table CB_SRFTD with one detail tab. The tab hosts SRFTDDetailFrame on
 * table CB_CBKMZD, and tblFTDMX holds rows from CB_SRFTD_MX. The constructor links the detail
 * frame to the current bill's ID. After each load, tblFTDMX is activated. When a new bill is
 * initialised, rows from the model's DTMX table are copied into tblFTDMX.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.Common.CB;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using C1.Win.C1Command;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Common;
using DevExpress.XtraTab;


namespace Braletor.GEPS.Business.Modules.SRFTD
{  
    [GEPSTypeRegister(GEPSType.NetEntity, Key = "TGEPSSRFTDFrame")]
    public class GEPSSRFTDFrame : GEPSTZBillFrame
    {
        public GEPSSRFTDFrame()
            : base()
        {
            InitializeComponent();
            // The parameter can only be added after InitializeComponent has created
            // SRFTDDetailFrame; its value expression "@dsBillList.ID" binds the detail query to
            // the ID field of the current bill-list row.
            SRFTDDetailFrame.Parameters.Add(new GSPDBParam(){Code = "BillID", Value = "@dsBillList.ID", GEPDataType = GEPDataType.INT});
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The base load runs first, so tblFTDMX is activated after every load.
            this.tblFTDMX.Active();
        }

        protected override void OnInitNewData(IGSPModel ANewDataModel)
        {
            base.OnInitNewData(ANewDataModel);
            // Only the listed fields are copied into tblFTDMX: CBKMID, JE, SL, JLDW and NeedBH.
            GEPSClientUtils.CopyRecords(ANewDataModel.TableByName("DTMX", "").CreateRecordList("", null),
                this.tblFTDMX,
                "CBKMID; JE; SL;JLDW; NeedBH", true, null);
        }

        protected override string GetDeleteTzdIdModelName()
        {
            // The base class reads the model name from this override.
            return "Module.SRFTD.GetJZTZDs";
        }

        protected override void OnInit()
        {
            base.OnInit();
            SRFTDDetailFrame.Instructions = "当业务单位与科目单位不一致时显示为空并标灰，部分一致时汇总一致的数量并标灰";
        }

        #region IContainer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabPage tsDetail;
        private Braletor.GEPS.Data.GEPSTable tblFTDMX;
        private GEPSSRFTDDetailFrame SRFTDDetailFrame;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region GSP WinForm Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSRFTDFrame));
            this.tsDetail = new DevExpress.XtraTab.XtraTabPage();
            this.SRFTDDetailFrame = new Braletor.GEPS.Business.Modules.SRFTD.GEPSSRFTDDetailFrame();
            this.tblFTDMX = new Braletor.GEPS.Data.GEPSTable();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.pnlBillHeader.SuspendLayout();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.pcBillDetail.SuspendLayout();
            this.dkModule.SuspendLayout();
            this.tsDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            ((C1.Win.C1Command.C1CommandMenu)(this.c1pmBillList)).CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(0, 48);
            this.spStrech.Size = new System.Drawing.Size(766, 402);
            // 
            // pcBillDetail
            // 
            // 
            // pcBillDetail.Appearance
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            // 
            // pcBillDetail.AppearancePage
            // 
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
            this.pcBillDetail.SelectedTabPage = this.tsDetail;
            this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
            this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsDetail});
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "CB_SRFTD";
            this.dkModule.Size = new System.Drawing.Size(766, 48);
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
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1CommandLinkExportAll,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.c1CommandHolder1.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1commandUndo,
            this.c1commandRedo,
            this.c1commandSave,
            this.c1commandCancel,
            this.c1commandRefresh,
            this.c1commandFlowMenu,
            this.c1commandFlowStart,
            this.c1commandFlowNext,
            this.c1commandFlowRollBack,
            this.c1commandFlowMonitor,
            this.c1commandFlowHistory,
            this.c1commandReportFlowMenu,
            this.c1commandDistribute,
            this.c1commandReport,
            this.c1commandDesign,
            this.c1commandReportNext,
            this.c1commandReject,
            this.c1commandSetReportRelatoin,
            this.c1commandReportHistory,
            this.c1commandClose,
            this.c1BatchReportNext,
            this.c1BatchReject,
            this.c1DistributeFlowMenu,
            this.c1Distribute,
            this.c1CancelDistribute,
            this.c1DistributeHistory,
            this.c1CommandExport,
            this.c1ExportExcel,
            this.ccmExportAll,
            this.c1pmBillList,
            this.c1CommandSwitch,
            this.c1commandNew,
            this.c1CommandDelete,
            this.c1CommandacExportExcel,
            this.c1CommandFirst,
            this.c1CommandPrior,
            this.c1CommandNext,
            this.c1CommandLast});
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
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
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
            // tsDetail
            // 
            this.tsDetail.Controls.Add(this.SRFTDDetailFrame);
            this.tsDetail.Name = "tsDetail";
            this.tsDetail.Size = new System.Drawing.Size(766, 176);
            this.tsDetail.Text = "分摊明细";
            // 
            // SRFTDDetailFrame
            // 
            this.SRFTDDetailFrame.Caption = "分摊明细";
            this.SRFTDDetailFrame.ConfigPath = "MODULE.SRFTD";
            this.SRFTDDetailFrame.DatabaseName = "Business";
            this.SRFTDDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SRFTDDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.SRFTDDetailFrame.Name = "SRFTDDetailFrame";
            this.SRFTDDetailFrame.Owner = this;
            this.SRFTDDetailFrame.PersistentValue = "Mirror.smi";
            this.SRFTDDetailFrame.Size = new System.Drawing.Size(766, 176);
            this.SRFTDDetailFrame.TabIndex = 0;
            this.SRFTDDetailFrame.TableName = "CB_CBKMZD";
            // 
            // tblFTDMX
            // 
            this.tblFTDMX.Database = this.dbModule;
            this.tblFTDMX.Name = "tblFTDMX";
            this.tblFTDMX.Owner = this;
            this.tblFTDMX.TableName = "CB_SRFTD_MX";
            // 
            // GEPSSRFTDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "MODULE.SRFTD";
            this.Name = "GEPSSRFTDFrame";
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.pcBillDetail.ResumeLayout(false);
            this.dkModule.ResumeLayout(false);
            this.tsDetail.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
