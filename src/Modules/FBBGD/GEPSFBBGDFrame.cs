/*
 * Extends the base bill frame with one extra toolbar command that opens a bill related to the
 * current one. InitializeComponent creates the action, command and toolbar link, places the link
 * at sort order 12 among the inherited buttons, and hooks the action's Executing and Updating
 * events. The Updating handler gates the Executing handler.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.FBBGD
{
    /// 功能单据分包变更单功能实现窗口
    [GEPSTypeRegister("TGEPSFBBGDFrame", "分包变更单Frame", GEPSType.gtFrame)]
    public class GEPSFBBGDFrame : GEPSBillFrame
    {	
        #region 组件设计类生成的代码
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.Actions.GSPAction acViewFBHT;
        private C1.Win.C1Command.C1Command C1ViewFBHT;
        private C1.Win.C1Command.C1CommandLink c1btnViewFBHT;
        public GEPSFBBGDFrame()
            : base()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal; the base class still
            // runs either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }


            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFBBGDFrame));
            this.c1btnViewFBHT = new C1.Win.C1Command.C1CommandLink();
            this.C1ViewFBHT = new C1.Win.C1Command.C1Command();
            this.acViewFBHT = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 13;
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 22);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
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
            this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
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
            this.c1btnViewFBHT,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1054, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.C1ViewFBHT);
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 14;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 15;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 17;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 18;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 16;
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
            // alModule
            // 
            this.alModule.Actions.Add(this.acViewFBHT);
            // 
            // c1btnViewFBHT
            // 
            this.c1btnViewFBHT.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnViewFBHT.Command = this.C1ViewFBHT;
            this.c1btnViewFBHT.Delimiter = true;
            this.c1btnViewFBHT.SortOrder = 12;
            // 
            // C1ViewFBHT
            // 
            this.alModule.SetAction(this.C1ViewFBHT, this.acViewFBHT);
            this.C1ViewFBHT.Image = ((System.Drawing.Image)(resources.GetObject("C1ViewFBHT.Image")));
            this.C1ViewFBHT.Name = "C1ViewFBHT";
            this.C1ViewFBHT.Text = "查看合同";
            // 
            // acViewFBHT
            // 
            this.acViewFBHT.EnableExpr = null;
            this.acViewFBHT.Image = ((System.Drawing.Image)(resources.GetObject("acViewFBHT.Image")));
            this.acViewFBHT.ImageIndex = 36;
            this.acViewFBHT.Name = "acViewFBHT";
            this.acViewFBHT.Owner = this;
            this.acViewFBHT.Text = "查看合同";
            this.acViewFBHT.VisibleExpr = null;
            this.acViewFBHT.Executing += new System.EventHandler(this.acViewFBHTExecute);
            this.acViewFBHT.Updating += new System.EventHandler(this.acViewFBHTUpdate);
            // 
            // GEPSFBBGDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSFBBGDFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        private void acViewFBHTExecute(object sender, EventArgs e)
        {
            // Follows the chained lookup path from the current bill's record to the master record
            // whose bill is opened.
            IGSPRecord record = CurrentBill.DataRecord.GetMasterRecord("~FBHTID.~HTID.~DJID");

            // The record's DJLX value selects which bill type to browse, and its ID is the single
            // bill shown.
            GEPSModuleUtils.BrowseBill(record.GetAsString("DJLX"), new int[] { record.ID },this.ModuleContext, null, 
                "MODULE*", false, true, "", false, true, ViewMode.vmNone, false, "", false, null);
        }

        private void acViewFBHTUpdate(object sender, EventArgs e)
        {
            // Enabled only with the base enable state, a loaded bill and a non-null FBHTID, so the
            // execute handler always has a link to follow.
            acViewFBHT.Enabled = acViewFBHT.EnableState && !CurrentBill.IsEmpty && !CurrentBill.DataRecord.GetDataIsNull("FBHTID");
        }
    }
}
