/*
 * Changes how this bill frame saves when the AutoCreateCLJGTCD system option is on and the context
 * is not an enterprise group. For such saves it first checks the deployment and access rights of
 * module MODULE.CLJGDCD, then runs the base save. After that it has that module's frame build a
 * new bill from the saved record.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Modules.CLJGDCD;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.CLCG
{
    [GEPSTypeRegister("TGEPSCLCGJSDFrame", "材料采购结算单", Braletor.GEPS.ClientFramework.Core.GEPSType.Module)]
    public class GEPSCLCGJSDFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillFrame
    {
        private System.ComponentModel.IContainer components;

        #region 构造和析构
        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSCLCGJSDFrame()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// This one message is thrown as a plain Exception on every failed check below, so the base
        /// save never runs in those cases.
        /// </summary>
        private static readonly string tips = "当前用户无【材料结算价格调差单】相关新增删除权限，"
            + "由于业务需要，无法保存，请当前用户配置【材料结算价格调差单】相关权限";
        protected override IGEPSArguments OnSave(GEPSArguments arguments)
        {
            bool autoCreate = GEPSClientRuntime.Session.SystemOption.GetAsBoolean("AutoCreateCLJGTCD") && !ModuleContext.EntGroup;
            // Saves in edit state, saves without a data record, or saves with the option off go
            // straight to the base save and never touch the other module.
            if (!autoCreate || dataStateModule == DataState.Edit || CurrentBill.DataRecord == null)
            {
                return base.OnSave(arguments);
            }
            //找到材料价格调差单模块
            string moduleCode = "MODULE.CLJGDCD";
            IGSPRecord jgdcdDeploy = GEPSClientRuntime.Session._GetModuleDeployRecord(moduleCode, ModuleContext.EntDeploy);
            if (jgdcdDeploy == null)
            {
                throw new Exception(tips);
            }
            // FilterCGJSDID is set before Active(), so the frame activates with this bill's ID as
            // its filter; its CurrentBill is then tested below.
            GEPSCLJGTCDFrame jgtzdFrame = (GEPSModuleUtils.CreateModuleByModuleCode(null, moduleCode, ModuleContext, true) as GEPSCLJGTCDFrame);

            jgtzdFrame.FilterCGJSDID = CurrentBill.ID;
            jgtzdFrame.Active();
            bool jgtzdBlll = GEPSRightCalculator.Instance.CanOperate(moduleCode, GEPSOperateType.Access, null, null, ModuleContext, true, false);
            // The save is blocked when the user lacks access to the module, or when that frame
            // holds a non-empty bill that cannot be deleted.
            if (!jgtzdBlll || (jgtzdFrame.CurrentBill.IsEmpty != true && jgtzdFrame.CurrentBill.CanDelete != true))
            {
                throw new Exception(tips);
            }
            // The base save runs before OnNewJSTZD, so the new bill is built from the saved
            // DataRecord; if the base save throws, no bill is generated.
            IGEPSArguments returnValue = base.OnSave(arguments);
            //保存成功后自动生成材料调差单
            jgtzdFrame.OnNewJSTZD(CurrentBill.DataRecord);

            return returnValue;
        }

        #region 正确的Dispose写法
        /// <summary>
        /// 正确的Dispose写法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 为 Designer 支持而需的方法 - 不要使用代码编辑器修改此方法的内容
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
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
            // acDelete
            // 
            this.acDelete.ConfirmMsg = "删除本单据将同步删除相关的【材料结算价格调差单】，确实要删除选中的单据吗?";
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
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkExportAll,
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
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
            // GEPSCLCGJSDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLCGJSDFrame";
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
    }
}
