/*
 * A bill frame for the CB_HSTZ list adds a detail tab bound to CB_CBKMZD and reruns a calculation
 * for each matching bill after saves. A before-delete trigger stores the NF and YF of the record
 * being deleted; it is attached once data loads and detached in OnDone. When a save ends with the
 * module state Inedit, ReCalcCZTJ queries SC_YDCZTJ rows for those NF and YF values, the current
 * org and a configured DJLX. It then passes each row's DJID to the calculator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.Common.CB;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Business.Modules.YS.GJ;
using DevExpress.XtraTab;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework.Core;
namespace Braletor.GEPS.Business.Modules.HSTZ
{
  public class GEPSHSTZFrame : GEPSTZBillFrame
  {
    protected internal GEPSHSTZBillMirrorGridDetailFrame ZZDetailFrame;
    protected internal XtraTabPage generalLedgerTab;

    /// <summary>
    /// Created once in OnInitialize, so the instance attached in OnAfterLoadData is the same one
    /// detached in OnDone.
    /// </summary>
    private TGSPBeforeDeleteRecordHandler _beforeDeleteRecordHandler;

    /// <summary>
    /// Set only by OnBeforeDeleteRecord, so these stay 0 until a record is deleted, and ReCalcCZTJ
    /// filters on whatever values were stored last.
    /// </summary>
    private int FNF;
    private int FYF;
    private Boolean FIsCSFS;
    private System.ComponentModel.IContainer components;

    public GEPSHSTZFrame()
    {
      InitializeComponent();
    }

    private string GetDJLX()
    {
      return GetConfigStrVal("TJDJLXParamter", "CZTJ");
    }

    private void CalcCZTJ(IGSPRecord ARecord)
    {
      // EndWait sits in the finally block, so an exception from the calculator still ends the wait
      // state.
      GEPSClientUtils.BeginWait();
      try
      {
        GEPSCZTJJJCXCalculator.Execute(-1, ARecord.GetAsInteger("DJID"), ModuleContext.OrgID, FileService, ModuleCode);
      }
      finally
      {
        GEPSClientUtils.EndWait();
      }
    }

    private void ReCalcCZTJ()
    {
      GEPSSubModel ATempModel = new GEPSSubModel();
      ATempModel.PersistentValue = "Module.HSTZ.CZTJData";
      // All four filters are added before RebuildModel, so the rows it loads reflect them.
      GEPSDBUtils.AddIntegerFilterParameter(ATempModel, "NF", FNF, true);
      GEPSDBUtils.AddIntegerFilterParameter(ATempModel, "YF", FYF, true);
      GEPSDBUtils.AddIntegerFilterParameter(ATempModel, "BZJGID", ModuleContext.OrgID, true);
      GEPSDBUtils.AddStringFilterParameter(ATempModel, "DJLX", GetDJLX(), false, true);

      GEPSModuleUtils.RebuildModel(ATempModel);

      IGSPTable FYDCZTJ = ATempModel.TableByName("SC_YDCZTJ", "");
      // Each row gets its own calculator call and its own wait cycle; when the query returns no
      // rows, nothing is recalculated.
      for (int _row = 0; _row < FYDCZTJ.RecordCount; ++_row)
      {
        CalcCZTJ(FYDCZTJ.GetRecords(_row));
      }
    }

    private void OnBeforeDeleteRecord(IGSPRecord ARecord, ref Boolean ACanDelete)
    {
      // ACanDelete is left unchanged, so this handler only records NF and YF and never blocks a
      // delete.
      FNF = ARecord.GetAsInteger("NF");
      FYF = ARecord.GetAsInteger("YF");
    }


    protected Boolean IsCostSharingMode
    {
      get { return FIsCSFS; }
      set { FIsCSFS = value; }
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      _beforeDeleteRecordHandler = new TGSPBeforeDeleteRecordHandler(new GSPBeforeDeleteRecordEvent(OnBeforeDeleteRecord));
      // MBZRCB or JHCB anywhere in ModuleCode, the start included, names the ledger whose system
      // option decides cost sharing mode.
      IsCostSharingMode = (ModuleCode.ToUpper().IndexOf("MBZRCB") >= 0 && FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsInteger("MBZRCBBZMS") == GEPSModelTypes.SystemOption_CBBZMS_CBCSFS) ||
              (ModuleCode.ToUpper().IndexOf("JHCB") >= 0 && FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsInteger("JHCBBZMS") == GEPSModelTypes.SystemOption_CBBZMS_CBCSFS);
    }

    protected override void OnAfterLoadData()
    {
      base.OnAfterLoadData();
      // Uses the handler built in OnInitialize; OnDone detaches the same instance from
      // tblBillList.
      TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillList, _beforeDeleteRecordHandler, true, true);
    }

    protected override void OnDone()
    {
      base.OnDone();
      TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillList, _beforeDeleteRecordHandler, true);
    }

    protected override void OnInitNewData(IGSPModel ANewDataModel)
    {
      // Config can override the default list of fields copied from CBMX rows into CB_HSTZ_MX
      // below.
      string f_mappingFields = GetConfigStrVal("HSTZMappingFields", "CBKMID; HSDXID; ?JLDW; ?BZSL; JE");

      IGSPTable ATable = ANewDataModel.FindTable("Business", "CB_CBKMZD");
      // The CB_CBKMZD sync is skipped when the new model has no such table in the Business
      // database.
      if (ATable != null)
      {
        GEPSClientUtils.SyncTable(ATable, BizModel.TableByName("CB_CBKMZD", ""), TSyncType.All, "*");
      }

      GEPSClientUtils.CopyRecords(
              BizModel,
              ANewDataModel.TableByName("CBMX", "").CreateRecordList("", null),
              BizDB.TableByName("CB_HSTZ_MX"),
              f_mappingFields,
              true,
              null);
    }

    protected override IGEPSArguments OnSave(GEPSArguments AArguments)
    {
      IGEPSArguments _args = base.OnSave(AArguments);
      DataState _dataState = DataStateModulePream;
      // Recalculation runs only after the base save has returned and only when the module state is
      // Inedit.
      if (_dataState == DataState.Inedit)
      {
        ReCalcCZTJ();
      }
      return _args;
    }

    #region Component Designer generated code
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Puts ZZDetailFrame, docked to fill and bound to CB_CBKMZD, in generalLedgerTab, the only
    /// page of pcBillDetail. It also binds tblBillList to CB_HSTZ.
    /// </summary>
    private void InitializeComponent()
    {
      this.generalLedgerTab = new DevExpress.XtraTab.XtraTabPage();
      this.ZZDetailFrame = new Braletor.GEPS.Business.Modules.HSTZ.GEPSHSTZBillMirrorGridDetailFrame();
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
      this.generalLedgerTab.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlBillHeader
      // 
      this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
      // 
      // alModule
      // 
      this.alModule.SetAction(this.c1commandNew, this.acNew);
      this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,this.c1tbiClose});
      this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
      this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
      this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
      this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
      this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
      this.alModule.SetAction(this.c1CommandNext, this.acNext);
      this.alModule.SetAction(this.c1CommandLast, this.acLast);
      // 
      // c1CommandHolder1
      // 
      this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
      // 
      // spStrech
      // 
      this.spStrech.Location = new System.Drawing.Point(0, 48);
      this.spStrech.Size = new System.Drawing.Size(766, 402);
      // 
      // pcBillDetail
      // 
      this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
      this.pcBillDetail.Appearance.Options.UseBackColor = true;
      this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
      this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
      this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
      this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
      this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
      this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
      this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
      this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
      this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
      this.pcBillDetail.SelectedTabPage = this.generalLedgerTab;
      this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
      this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalLedgerTab});
      // 
      // tblBillList
      // 
      this.tblBillList.TableName = "CB_HSTZ";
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
      // generalLedgerTab
      // 
      this.generalLedgerTab.Controls.Add(this.ZZDetailFrame);
      this.generalLedgerTab.Name = "tsZZ";
      this.generalLedgerTab.Size = new System.Drawing.Size(766, 176);
      this.generalLedgerTab.Text = "总账";
      // 
      // ZZDetailFrame
      // 
      this.ZZDetailFrame.Caption = "总账";
      this.ZZDetailFrame.ConfigPath = null;
      this.ZZDetailFrame.DatabaseName = "Business";
      this.ZZDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ZZDetailFrame.Location = new System.Drawing.Point(0, 0);
      this.ZZDetailFrame.Name = "ZZDetailFrame";
      this.ZZDetailFrame.Owner = this;
      this.ZZDetailFrame.PersistentValue = "Mirror.smi";
      this.ZZDetailFrame.Size = new System.Drawing.Size(766, 176);
      this.ZZDetailFrame.TabIndex = 0;
      this.ZZDetailFrame.TableName = "CB_CBKMZD";
      // 
      // GEPSHSTZFrame
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "GEPSHSTZFrame";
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
      this.generalLedgerTab.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
