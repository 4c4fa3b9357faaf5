/*
 * A bill frame built on GEPSHSTZFrame and registered under the module key TGEPSYSHSTZFrame. It
 * adds a detail-ledger tab and a toolbar action that opens the MODULE.CKSJHSDJ popup, preset from
 * the current bill's year and month and from this module's code. It also overrides base hooks for
 * the manual-mode flag, the filter parameters of new data, the model name used when deleting, and
 * the cost-account check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraTab;
using Braletor.Common;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.HSTZ.YS
{
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSYSHSTZFrame")]
    public class GEPSYSHSTZFrame : GEPSHSTZFrame
    {
        /// <summary>
        /// Never reassigned in this class, so the popup always receives "0" as CXRQMSType.
        /// </summary>
        private int cCXRQMSType = 0;
        private IContainer components;
        private XtraTabPage tsMX;
        private GEPSYSHSTZMXDetailFrame MXZDetailFrame;
        private GSPAction acCKSJHSDJ;
        private C1Command clCKSJHSDJ;
        private C1CommandLink c1CommandLink1;

        public override bool ManualMode
        {
            // If OrgOption exists, only the "ManualMode" config value decides; an empty value
            // yields false without consulting the base. The base value is used only when OrgOption
            // is null.
            get
            {
                bool manual = false;
                if (OrgOption != null)
                {
                    string configValue = GetConfigStrVal("ManualMode", string.Empty);
                    if (configValue != string.Empty)
                    {
                        manual = OrgOption.GetAsBoolean(configValue);
                    }
                }
                else
                {
                    manual = base.ManualMode;
                }
                return manual;
            }
        }

        public GEPSYSHSTZFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override void AddNewDataParameter(GEPSSubModel ASubModel)
        {
            base.AddNewDataParameter(ASubModel);
            // Runs after the base parameters, adding TJDJLX as a string filter whose configured
            // value is wrapped in single quotes.
            GEPSDBUtils.AddFilterParameter(ASubModel, "TJDJLX", GrandStrUtils.QuotedStr(GetConfigStrVal("TJDJLXParamter"), '\''), GEPDataType.ftString, true);
        }

        protected override string GetDeleteTzdIdModelName()
        {
            return "Module.SRYSHSTZ.GetJZTZDs";
        }

        protected override bool CheckCBKMGJ(int AYear, int AMonth)
        {
            // Hands the check to a form with the period, the organisation and the sub-model ID.
            return GEPSCheckCBKMGJForm.Execute(Module, AYear, AMonth, ModuleContext.OrgID, GetCheckKMGJSubModelID(), this._process);
        }

        private string GetCheckKMGJSubModelID()
        {
            // Falls back to ConfigPath + ".CheckCBKMGJ" when no sub-model ID is configured.
            return GetConfigStrVal("CheckCBKMGJSubModelID", ConfigPath + ".CheckCBKMGJ");
        }

        /// <summary>
        /// 设置成本科目汇总单据的默认参数
        /// </summary>
        private void SetCKSJHSDJDefaultParams(GEPSWebModuleFrame AFrame)
        {
            AFrame.SetModulePropStrValue("HideCBKMDW", "1");
            AFrame.SetModulePropStrValue("CXFilterOrgID", this.ModuleContext.OrgID.ToString());
            AFrame.SetModulePropStrValue("CXIncludeZXM", "false");
            AFrame.SetModulePropStrValue("CXRQMSType", this.cCXRQMSType.ToString());
            // The same year and month fill both ends of the query range, so a bill with YF 5 sets
            // CXKSYF and CXJSYF to 5.
            AFrame.SetModulePropStrValue("CXYDType_KSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            AFrame.SetModulePropStrValue("CXYDType_JSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            AFrame.SetModulePropStrValue("CXKSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            AFrame.SetModulePropStrValue("CXJSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            // Any other module code leaves CBLXs and DefaultCBLX unset, but HideCBLX is still set
            // below.
            if (this.Module.ModuleCode.ToUpper().Equals("MODULE.MBZRCBHS"))//目标值反算预算核算
            {
                AFrame.SetModulePropStrValue("CBLXs", "2");
                AFrame.SetModulePropStrValue("DefaultCBLX", "2");
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.JHCBHS"))  //实物累计金额法反算责任核算
            {
                AFrame.SetModulePropStrValue("CBLXs", "1");
                AFrame.SetModulePropStrValue("DefaultCBLX", "1");
            }
            AFrame.SetModulePropStrValue("HideCBLX", "true");
            AFrame.Width = 1000;
        }
        private void acCKSJHSDJ_Executing(object sender, EventArgs e)
        {
            IGEPSPopupModule popupModule = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", ModuleContext, "查看全部核算单据", false);
            // Assumes the popup's module is a GEPSWebModuleFrame; its properties must be set
            // before Show.
            SetCKSJHSDJDefaultParams((GEPSWebModuleFrame)popupModule.Module);
            popupModule.Show();
        }

        private void acCKSJHSDJ_Updating(object sender, EventArgs e)
        {
            // Keeps the action disabled while the save action is enabled, on top of its own
            // EnableState.
            acCKSJHSDJ.Enabled = acCKSJHSDJ.EnableState && !acSave.Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSYSHSTZFrame));
            this.tsMX = new XtraTabPage();
            this.MXZDetailFrame = new GEPSYSHSTZMXDetailFrame();
            this.c1CommandLink1 = new C1CommandLink();
            this.clCKSJHSDJ = new C1Command();
            this.acCKSJHSDJ = new GSPAction();
            this.generalLedgerTab.SuspendLayout();
            this.pnlBillHeader.SuspendLayout();
            ((ISupportInitialize)this.spStrech).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((ISupportInitialize)this.pcBillDetail).BeginInit();
            this.pcBillDetail.SuspendLayout();
            ((ISupportInitialize)this.c1CommandHolder1).BeginInit();
            ((ISupportInitialize)this.dkModule).BeginInit();
            this.dkModule.SuspendLayout();
            ((ISupportInitialize)this.alModule).BeginInit();
            this.tsMX.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = (Image)resources.GetObject("c1commandNew.Image");
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] {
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
            this.c1CommandDelete.Image = (Image)resources.GetObject("c1CommandDelete.Image");
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = (Image)resources.GetObject("c1CommandacExportExcel.Image");
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = (Image)resources.GetObject("c1CommandSwitch.Image");
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = (Image)resources.GetObject("c1CommandFirst.Image");
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = (Image)resources.GetObject("c1CommandPrior.Image");
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = (Image)resources.GetObject("c1CommandNext.Image");
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = (Image)resources.GetObject("c1CommandLast.Image");
            // 
            // ggBillList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 13;
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(209, 217, 221);
            this.pcBillDetail.AppearancePage.Header.ForeColor = Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.SelectedTabPage = this.tsMX;
            this.pcBillDetail.Size = new Size(766, 199);
            this.pcBillDetail.TabPages.AddRange(new XtraTabPage[] {
                this.tsMX});
            this.pcBillDetail.Controls.SetChildIndex(this.generalLedgerTab, 0);
            this.pcBillDetail.Controls.SetChildIndex(this.tsMX, 0);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] {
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
                this.c1CommandLink1,
                this.c1CommandLinkExportExcel,
                this.tbnFlow,
                this.c1CommandLinkExportAll,
                this.c1tbxsOrgFlow,
                this.c1tbxiDistribute,
                this.tbnReport,
                this.tbnClose});
            this.tbModule.Size = new Size(1190, 24);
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
            this.c1CommandHolder1.Commands.Add(this.clCKSJHSDJ);
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 14;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 16;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 18;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 19;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 17;
            // 
            // dkModule
            // 
            this.dkModule.Size = new Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acCKSJHSDJ);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = (Image)resources.GetObject("c1commandUndo.Image");
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 15;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = (Image)resources.GetObject("c1commandRefresh.Image");
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] {
                this.tbnDesign});
            this.c1commandReport.Image = (Image)resources.GetObject("c1commandReport.Image");
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
                this.tbnFlowStart,
                this.tbnFlowProcess,
                this.tbnFlowRollback,
                this.tbnFlowMonitor,
                this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = (Image)resources.GetObject("c1commandFlowMenu.Image");
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CommandLinkDistribute,
                this.c1lCancelDistribute,
                this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1tbxReportNext,
                this.c1tbxReject,
                this.c1CommandLinkBatchReportNext,
                this.c1CommandLinkBatchReject,
                this.c1tbxSetReportRelation,
                this.c1tbxReportHistory});
            this.c1commandReportFlowMenu.Image = (Image)resources.GetObject("c1commandReportFlowMenu.Image");
            // 
            // c1commandFlowNext
            // 
            this.c1commandFlowNext.Image = (Image)resources.GetObject("c1commandFlowNext.Image");
            // 
            // c1commandFlowRollBack
            // 
            this.c1commandFlowRollBack.Image = (Image)resources.GetObject("c1commandFlowRollBack.Image");
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = (Image)resources.GetObject("c1commandSave.Image");
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = (Image)resources.GetObject("c1commandDistribute.Image");
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = (Image)resources.GetObject("c1commandReportNext.Image");
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = (Image)resources.GetObject("c1commandRedo.Image");
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = (Image)resources.GetObject("c1commandCancel.Image");
            // 
            // c1commandFlowStart
            // 
            this.c1commandFlowStart.Image = (Image)resources.GetObject("c1commandFlowStart.Image");
            // 
            // c1commandFlowMonitor
            // 
            this.c1commandFlowMonitor.Image = (Image)resources.GetObject("c1commandFlowMonitor.Image");
            // 
            // c1commandFlowHistory
            // 
            this.c1commandFlowHistory.Image = (Image)resources.GetObject("c1commandFlowHistory.Image");
            // 
            // c1commandReject
            // 
            this.c1commandReject.Image = (Image)resources.GetObject("c1commandReject.Image");
            // 
            // c1commandSetReportRelatoin
            // 
            this.c1commandSetReportRelatoin.Image = (Image)resources.GetObject("c1commandSetReportRelatoin.Image");
            // 
            // c1commandReportHistory
            // 
            this.c1commandReportHistory.Image = (Image)resources.GetObject("c1commandReportHistory.Image");
            // 
            // c1commandDesign
            // 
            this.c1commandDesign.Image = (Image)resources.GetObject("c1commandDesign.Image");
            // 
            // c1commandClose
            // 
            this.c1commandClose.Image = (Image)resources.GetObject("c1commandClose.Image");
            // 
            // tsMX
            // 
            this.tsMX.Controls.Add(this.MXZDetailFrame);
            this.tsMX.Name = "tsMX";
            this.tsMX.Size = new Size(766, 176);
            this.tsMX.Text = "明细帐";
            // 
            // MXZDetailFrame
            // 
            this.MXZDetailFrame.Caption = "明细帐";
            this.MXZDetailFrame.ConfigPath = null;
            this.MXZDetailFrame.DatabaseName = "Business";
            this.MXZDetailFrame.Dock = DockStyle.Fill;
            this.MXZDetailFrame.Instructions = null;
            this.MXZDetailFrame.Location = new Point(0, 0);
            this.MXZDetailFrame.Name = "MXZDetailFrame";
            this.MXZDetailFrame.Owner = this;
            this.MXZDetailFrame.PersistentValue = "MXMirror.smi";
            this.MXZDetailFrame.Size = new Size(766, 176);
            this.MXZDetailFrame.TabIndex = 0;
            this.MXZDetailFrame.TableName = "CB_CBKMZD";
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLink1.Command = this.clCKSJHSDJ;
            this.c1CommandLink1.SortOrder = 12;
            // 
            // clCKSJHSDJ
            // 
            this.alModule.SetAction(this.clCKSJHSDJ, this.acCKSJHSDJ);
            this.clCKSJHSDJ.Image = (Image)resources.GetObject("clCKSJHSDJ.Image");
            this.clCKSJHSDJ.Name = "clCKSJHSDJ";
            this.clCKSJHSDJ.Text = "查看全部核算单据";
            // 
            // acCKSJHSDJ
            // 
            this.acCKSJHSDJ.EnableExpr = "not IsNull(@dsBillList)";
            this.acCKSJHSDJ.Image = (Image)resources.GetObject("acCKSJHSDJ.Image");
            this.acCKSJHSDJ.ImageIndex = 36;
            this.acCKSJHSDJ.Name = "acCKSJHSDJ";
            this.acCKSJHSDJ.Owner = this;
            this.acCKSJHSDJ.Text = "查看全部核算单据";
            this.acCKSJHSDJ.VisibleExpr = "not @dsModule.ManualMode";
            this.acCKSJHSDJ.Executing += new EventHandler(this.acCKSJHSDJ_Executing);
            this.acCKSJHSDJ.Updating += new EventHandler(this.acCKSJHSDJ_Updating);
            // 
            // GEPSYSHSTZFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GEPSYSHSTZFrame";
            this.generalLedgerTab.ResumeLayout(false);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((ISupportInitialize)this.spStrech).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((ISupportInitialize)this.pcBillDetail).EndInit();
            this.pcBillDetail.ResumeLayout(false);
            ((ISupportInitialize)this.c1CommandHolder1).EndInit();
            ((ISupportInitialize)this.dkModule).EndInit();
            this.dkModule.ResumeLayout(false);
            ((ISupportInitialize)this.alModule).EndInit();
            this.tsMX.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
