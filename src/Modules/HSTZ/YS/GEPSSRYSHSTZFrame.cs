/*
 * A bill frame for adjustment documents that builds on GEPSHSTZFrame. It narrows new-data lookups
 * with a configured TJDJLX filter and copies DTMX detail rows into the business model. Outside
 * manual mode it relabels the detail tab and offers a menu action that opens a popup of accounting
 * bills for the current bill's year and month. The manual-mode flag drives the tab text, the
 * stored module state and that action's visibility expression.
 */
using System;
using System.Collections.Generic;
using Braletor.Common;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.Business.Modules.SRYSHSTZ;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.HSTZ.YS {
  [GEPSTypeRegister(GEPSType.GetFrame, Key = "TGEPSSRYSHSTZFrame")]
  public class GEPSSRYSHSTZFrame : GEPSHSTZFrame {
    public GEPSSRYSHSTZFrame() {
      InitializeComponent();
    }

    protected override void AddNewDataParameter(GEPSSubModel ASubModel) {
      // The TJDJLX filter is added after the base parameters. Its value is the configured
      // TJDJLXParamter string wrapped in single quotes.
      base.AddNewDataParameter(ASubModel);
      //收入调整 只追溯收入调整
      GEPSDBUtils.AddFilterParameter(ASubModel, "TJDJLX", GrandStrUtils.QuotedStr(GetConfigStrVal("TJDJLXParamter"), '\''), GEPDataType.String, true);
    }

    protected override void OnInitNewData(IGSPModel ANewDataModel) {
      base.OnInitNewData(ANewDataModel);

      // This mapping is used only when the DTMXMappingFieles setting is absent.
      string defaultMappingFields = "CBKMID; ?JLDW; ?BZSL; JE;NeedBH";
      string db_to_model_mappingFiles = GetConfigStrVal("DTMXMappingFieles", defaultMappingFields);
      IGSPRecordList sourceRecords = ANewDataModel.TableByName("DTMX", "").CreateRecordList();
      // Rows from the new-data model's DTMX table are copied into BizModel against table
      // R_CB_HSTZ_DTMX, using the mapping string chosen above.
      GEPSClientUtils.CopyRecords(BizModel, sourceRecords, BizDB.TableByName("R_CB_HSTZ_DTMX"), db_to_model_mappingFiles, true);
    }

    protected override void OnAfterLoadData() {
      base.OnAfterLoadData();

      //明细账页签的标题修改为本期分摊
      SetModuleStateValue("ManualMode", ManualMode);
      // The text is compared case-insensitively, so every matching tab is renamed, including the
      // tsMX page that InitializeComponent adds.
      if (!ManualMode) {
        for (int i = 0; i < pcBillDetail.TabPages.Count; i++) {
          if (string.Equals("明细账", pcBillDetail.TabPages[i].Text, StringComparison.OrdinalIgnoreCase)) {
            pcBillDetail.TabPages[i].Text = "本期分摊";
          }
        }
      }
    }

    protected override string GetDeleteTzdIdModelName() {
      return "Module.SRYSHSTZ.GetJZTZDs";
    }

    /// <summary>
    /// When OrgOption exists, the result comes only from the org option named by the ManualMode
    /// setting. If that setting is empty, the result is false and the base value is not used. The
    /// base value is used only when OrgOption is null.
    /// </summary>
    public override bool ManualMode {
      get {
        bool result = false;
        if (this.OrgOption != null) {
          string orgParam = GetConfigStrVal("ManualMode", "");
          if (orgParam != "") {
            result = this.OrgOption.GetAsBoolean(orgParam);
          }
        }
        else {
          result = base.ManualMode;
        }
        return result;
      }
    }

    #region 菜单中隐藏功能实现

    private int cCXRQMSType;//填制日期、凭证日期 CXRQMSType
    private GEPSDetailFrame FFTDetaiFame;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraTab.XtraTabPage tsMX;
    private Braletor.GEPS.Business.Modules.SRYSHSTZ.GEPSYSHS_FTMXDetailFrame MXDetailFrame;
    private Braletor.GSP.WinForm.Actions.GSPAction acCKSJHSDJ;
    private C1.Win.C1Command.C1Command clCKHSDJ;
    private C1.Win.C1Command.C1CommandLink c1CommandLink1;

    /// <summary>
    /// Start and end year both take the current bill's NF, and start and end month both take its
    /// YF, so the popup covers a single period. It also needs a current bill, and the cost-type
    /// selector is fixed to 0 and hidden.
    /// </summary>
    private void SetCKSJHSDJDefaultParams(GEPSWebModuleFrame AFrame) {
      AFrame.SetModulePropStrValue("HideCBKMDW", "0");
      AFrame.SetModulePropStrValue("CXFilterOrgID", ModuleContext.OrgID.ToString());
      //不包含子科目
      AFrame.SetModulePropStrValue("CXIncludeZXM", "false");
      AFrame.SetModulePropStrValue("CXRQMSType", cCXRQMSType.ToString());
      AFrame.SetModulePropStrValue("CXYDType_KSNF", CurrentBill.DataRecord.GetAsInteger("NF").ToString());
      AFrame.SetModulePropStrValue("CXYDType_JSNF", CurrentBill.DataRecord.GetAsInteger("NF").ToString());
      AFrame.SetModulePropStrValue("CXKSYF", CurrentBill.DataRecord.GetAsInteger("YF").ToString());
      AFrame.SetModulePropStrValue("CXJSYF", CurrentBill.DataRecord.GetAsInteger("YF").ToString());
      AFrame.SetModulePropStrValue("CBLXs", "0");
      AFrame.SetModulePropStrValue("HideCBLX", "true");
      AFrame.SetModulePropStrValue("DefaultCBLX", "0");
      //宽度设置为1000 显示单位等等
      AFrame.Width = 1000;
    }

    /// <summary>
    /// Parameters are set on the popup's module before Show, so its first query already uses them.
    /// The cast throws if the module is not a GEPSWebModuleFrame.
    /// </summary>
    private void acCKSJHSDJ_Executing(object sender, EventArgs e) {
      IGEPSPopupModule popup = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", ModuleContext, "查看全部核算单据", false);
      SetCKSJHSDJDefaultParams((GEPSWebModuleFrame)popup.Module);
      popup.Show();
    }

    protected override bool CheckCBKMGJ(int AYear, int AMonth) {
      return GEPSCheckCBKMGJForm.Execute(Module, AYear, AMonth, ModuleContext.OrgID, GetCheckKMGJSubModelID(), _process);
    }

    string GetCheckKMGJSubModelID() {
      // The fallback ID is ConfigPath followed by ".CheckCBKMGJ".
      return GetConfigStrVal("CheckCBKMGJSubModelID", ConfigPath + ".CheckCBKMGJ");
    }

    #endregion

    #region 菜单中隐藏功能更新事件

    private void acCKSJHSDJ_Updating(object sender, EventArgs e) {
      // The action's own EnableState is not enough here; it is also disabled while the save action
      // is enabled.
      acCKSJHSDJ.Enabled = acCKSJHSDJ.EnableState && !acSave.Enabled;
    }

    #endregion


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSRYSHSTZFrame));
      this.tsMX = new DevExpress.XtraTab.XtraTabPage();
      this.MXDetailFrame = new Braletor.GEPS.Business.Modules.SRYSHSTZ.GEPSYSHS_FTMXDetailFrame();
      this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
      this.clCKHSDJ = new C1.Win.C1Command.C1Command();
      this.acCKSJHSDJ = new Braletor.GSP.WinForm.Actions.GSPAction();
      this.generalLedgerTab.SuspendLayout();
      this.pnlBillHeader.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
      this.spStrech.SuspendLayout();
      this.wpWorkSpace.SuspendLayout();
      this.tsBillList.SuspendLayout();
      this.tsBillInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
      this.pcBillDetail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
      this.dkModule.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
      this.tsMX.SuspendLayout();
      this.SuspendLayout();
      // 
      // tsMX
      // 
      this.tsMX.Controls.Add(this.MXDetailFrame);
      this.tsMX.Name = "tsMX";
      this.tsMX.Size = new System.Drawing.Size(766, 176);
      this.tsMX.Text = "明细账";
      // 
      // MXDetailFrame
      // 
      this.MXDetailFrame.Caption = "明细账";
      this.MXDetailFrame.ConfigPath = null;
      this.MXDetailFrame.DatabaseName = "Business";
      this.MXDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MXDetailFrame.Instructions = null;
      this.MXDetailFrame.Location = new System.Drawing.Point(0, 0);
      this.MXDetailFrame.Name = "MXDetailFrame";
      this.MXDetailFrame.Owner = this;
      this.MXDetailFrame.PersistentValue = "MXMirror.smi";
      this.MXDetailFrame.Size = new System.Drawing.Size(766, 176);
      this.MXDetailFrame.TabIndex = 0;
      this.MXDetailFrame.TableName = "CB_CBKMZD";
      // 
      // alModule
      // 
      this.alModule.SetAction(this.c1commandNew, this.acNew);
      this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
      this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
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
      this.btnSwitch.OwnerDraw = true;
      this.btnNew.OwnerDraw = true;
      this.c1btndelete.OwnerDraw = true;
      this.c1CommandLinkFirst.OwnerDraw = true;
      this.c1CommandLinkPrior.OwnerDraw = true;
      this.c1CommandLinkNext.OwnerDraw = true;
      this.c1CommandLinkLast.OwnerDraw = true;
      this.c1CommandLinkExportExcel.OwnerDraw = true;
      this.c1CommandLinkExportExcel.SortOrder = 13;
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
      this.pcBillDetail.SelectedTabPage = this.generalLedgerTab;
      this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
      this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsMX});
      this.pcBillDetail.Controls.SetChildIndex(this.tsMX, 0);
      this.pcBillDetail.Controls.SetChildIndex(this.generalLedgerTab, 0);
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
            this.c1CommandLink1,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1CommandLinkExportAll,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
      this.tbModule.Size = new System.Drawing.Size(1190, 24);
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
      this.c1CommandHolder1.Commands.Add(this.clCKHSDJ);
      this.tbnUndo.OwnerDraw = true;
      this.tbnRedo.OwnerDraw = true;
      this.tbnSave.OwnerDraw = true;
      this.tbnCancel.OwnerDraw = true;
      this.tbnRefresh.OwnerDraw = true;
      this.tbnFlow.OwnerDraw = true;
      this.tbnFlow.SortOrder = 14;
      this.c1tbxsOrgFlow.OwnerDraw = true;
      this.c1tbxsOrgFlow.SortOrder = 16;
      this.tbnReport.OwnerDraw = true;
      this.tbnReport.SortOrder = 18;
      this.tbnClose.OwnerDraw = true;
      this.tbnClose.SortOrder = 19;
      this.c1tbxiDistribute.OwnerDraw = true;
      this.c1tbxiDistribute.SortOrder = 17;
      // 
      // dkModule
      // 
      this.dkModule.Size = new System.Drawing.Size(766, 48);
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
      this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
      // 
      // c1CommandLinkExportAll
      // 
      this.c1CommandLinkExportAll.OwnerDraw = true;
      this.c1CommandLinkExportAll.SortOrder = 15;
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
      this.c1commandReport.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
      this.c1commandFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
      // 
      // c1DistributeFlowMenu
      // 
      this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
      this.c1DistributeFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
      this.c1commandReportFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
      // c1CommandLink1
      // 
      this.c1CommandLink1.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
      this.c1CommandLink1.Command = this.clCKHSDJ;
      this.c1CommandLink1.OwnerDraw = true;
      this.c1CommandLink1.SortOrder = 12;
      // 
      // clCKHSDJ
      // 
      this.alModule.SetAction(this.clCKHSDJ, this.acCKSJHSDJ);
      this.clCKHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("clCKHSDJ.Image")));
      this.clCKHSDJ.Name = "clCKHSDJ";
      this.clCKHSDJ.Text = "查看全部核算单据";
      // 
      // acCKSJHSDJ
      // 
      this.acCKSJHSDJ.EnableExpr = "not IsNull(@dsBillList)";
      this.acCKSJHSDJ.Image = ((System.Drawing.Image)(resources.GetObject("acCKSJHSDJ.Image")));
      this.acCKSJHSDJ.ImageIndex = 36;
      this.acCKSJHSDJ.Name = "acCKSJHSDJ";
      this.acCKSJHSDJ.Owner = this;
      this.acCKSJHSDJ.Text = "查看全部核算单据";
      this.acCKSJHSDJ.VisibleExpr = "not @dsModule.ManualMode";
      this.acCKSJHSDJ.Executing += new System.EventHandler(this.acCKSJHSDJ_Executing);
      this.acCKSJHSDJ.Updating += new System.EventHandler(this.acCKSJHSDJ_Updating);
      // 
      // GEPSSRYSHSTZFrame
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "GEPSSRYSHSTZFrame";
      this.generalLedgerTab.ResumeLayout(false);
      this.pnlBillHeader.ResumeLayout(false);
      this.pnlBillHeader.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
      this.spStrech.ResumeLayout(false);
      this.wpWorkSpace.ResumeLayout(false);
      this.tsBillList.ResumeLayout(false);
      this.tsBillInfo.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
      this.pcBillDetail.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
      this.dkModule.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
      this.tsMX.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

  }
}
