using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GSP.Core;

using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;


namespace Braletor.GEPS.Business.Modules.JXAZJCB
{
  [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister("TGEPSJXAZJCBFrame", "安装过程检查表", Braletor.GEPS.ClientFramework.Core.GEPSType.jtBillFrame)]
  public class GEPSJXAZJCBFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillFrame
  {
    private System.ComponentModel.IContainer components;
    protected internal Braletor.GSP.WinForm.Actions.GSPAction acNewFromTZ;
    protected internal Braletor.GSP.WinForm.Actions.GSPAction acNewFromZLSPB;
    protected internal C1.Win.C1Command.C1CommandMenu c1CommandMenuNew;
    protected internal C1.Win.C1Command.C1CommandLink c1btnNewFromEmpty;
    protected internal C1.Win.C1Command.C1Command c1CommandNewFromEmpty;
    protected internal C1.Win.C1Command.C1CommandLink c1btnNewFromTZ;
    protected internal C1.Win.C1Command.C1Command c1CommandNewFromTZ;
    protected internal C1.Win.C1Command.C1CommandLink c1btnNewFromZLSPB;
    protected internal C1.Win.C1Command.C1Command c1CommandNewFromZLSPB;
    protected internal C1.Win.C1Command.C1CommandLink c1btnMenuNew;
    protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelectTZJX;
    protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelectZLSPJX;
    private C1.Win.C1Command.C1Command clCommandSelectTZJX;
    private C1.Win.C1Command.C1Command clCommandSelectZLSPJX;
    private C1.Win.C1Command.C1CommandLink clCommandLinkSelectTZJX;
    private C1.Win.C1Command.C1CommandLink clCommandLinkSelectZLSPJX;

    private const string conXCTZMF = "SSJGID;JXID;GLBH;ZLSPBID=NullInteger;CQDWID";
    private const string conZLSPMF = "SSJGID;ZLSPBID;JXID;GLBH;CQDWID";
    private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _GSPAfterUpdateFieldHandler;
    public GEPSJXAZJCBFrame()
    {
      InitializeComponent();
      
      this._GSPAfterUpdateFieldHandler = new Braletor.GSP.Core.TGSPAfterUpdateFieldHandler(
        new Braletor.GSP.Core.GSPAfterUpdateFieldEvent(this.DoAfterUpdateSSJGIDField));
      this.tbModule.CommandLinks.Remove(this.btnNew);

    }

    private void acNew_Executing(object sender, System.EventArgs e)
    {
     
    }

    private void acNewFromTZ_Executing(object sender, System.EventArgs e)
    {
      using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor editor = Braletor.GEPS.ClientFramework.Editors.GEPSEditor.CreateEditor(this.Module, this, "edtrNewFromTZ", this.vpiBillList.ViewProvider.ViewIntf))
      {
        editor.Activate();
      }
    }

    private void acNewFromZLSPB_Executing(object sender, System.EventArgs e)
    {
      using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor editor = Braletor.GEPS.ClientFramework.Editors.GEPSEditor.CreateEditor(this.Module, this, "edtrNewFromZLSPB", this.vpiBillList.ViewProvider.ViewIntf))
      {
        editor.Activate();
      }
    }
    
    private void acSelectTZJXExecute(object sender, EventArgs e)
    {   
       using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor editor = Braletor.GEPS.ClientFramework.Editors.GEPSEditor.CreateEditor(this.Module, this, "edtrSelectTZJX", this.vpiBillList.ViewProvider.ViewIntf))
      {
        editor.Activate();
      }
    }

    private void acSelectZLSPJXExecute(object sender, EventArgs e)
    {
      using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor editor = Braletor.GEPS.ClientFramework.Editors.GEPSEditor.CreateEditor(this.Module, this, "edtrSelectZLSPJX", this.vpiBillList.ViewProvider.ViewIntf))
      {
        editor.Activate();
      }
    }

    protected override void OnAfterInsertBill(IGSPRecord ARecord)
    {
      base.OnAfterInsertBill(ARecord);

      this.CurrentBill.XTDJRecord.SetIsNull("SSJGID", true);
    }

    protected override void OnAfterLoadData()
    {
      base.OnAfterLoadData();

      Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterUpdateFieldTrigger(
        this.tblBillList, "SSJGID",
        this._GSPAfterUpdateFieldHandler, true, true);

    }

    protected override void OnDetachTriggers()
    {
      Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterUpdateFieldTrigger(
        this.tblBillList, "SSJGID",
        this._GSPAfterUpdateFieldHandler, true);
      base.OnDetachTriggers();
    }

    /// <summary>
    /// 更新主单据的ssjgid
    /// </summary>
    private void DoAfterUpdateSSJGIDField(IGSPField AField, bool AIsExprUpdate)
    {
      AField.Record.GetMasterRecord("~DJID").SetValue("SSJGID", AField.AsVariant);
    }

    protected void DoHandleNewFromXCTZ(IGSPRecordList ARecords, object AParam)
    {
      acNew.Execute();
      Braletor.GEPS.ClientFramework.GEPSClientUtils.UpdateRecord(ARecords[0], this.dsBillList.CurrentRecord, conXCTZMF);
    }

    protected void DoHandleNewFromZLSPB(IGSPRecordList ARecords, object AParam)
    {
      acNew.Execute();
      Braletor.GEPS.ClientFramework.GEPSClientUtils.UpdateRecord(ARecords[0], this.dsBillList.CurrentRecord, conZLSPMF);
    }
    
    protected virtual IGSPField GetEditField()
    {
      IGSPField lcs = dsBillList.CurrentRecord.GetFieldByName("JXID");
      return lcs;
    }


    protected virtual IGSPRecord GetEditRecord()
    {
      IGSPRecord aCurrentRecord = dsBillList.CurrentRecord;

      return aCurrentRecord;
    }


    protected override void Dispose( bool disposing )
		{
		  if( disposing && ( components != null ) )
		  {
			components.Dispose();
		  }
		  base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXAZJCBFrame));
            this.c1btnMenuNew = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenuNew = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnNewFromEmpty = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewFromEmpty = new C1.Win.C1Command.C1Command();
            this.c1btnNewFromTZ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewFromTZ = new C1.Win.C1Command.C1Command();
            this.c1btnNewFromZLSPB = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewFromZLSPB = new C1.Win.C1Command.C1Command();
            this.acNewFromTZ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acNewFromZLSPB = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectTZJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectZLSPJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.clCommandLinkSelectTZJX = new C1.Win.C1Command.C1CommandLink();
            this.clCommandSelectTZJX = new C1.Win.C1Command.C1Command();
            this.clCommandLinkSelectZLSPJX = new C1.Win.C1Command.C1CommandLink();
            this.clCommandSelectZLSPJX = new C1.Win.C1Command.C1Command();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "JX_AZJCB";
            // 
            // acNew
            // 
            this.acNew.Text = "新增空白单据";
            this.acNew.Executing += new System.EventHandler(this.acNew_Executing);
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acSelectZLSPJX);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1commandNew.Text = "选择资料审批表机械设备";
            this.c1commandNew.Visible = false;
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
            this.ggBillList.Size = new System.Drawing.Size(1420, 173);
            // 
            // btnNew
            // 
            this.btnNew.SortOrder = 2;
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 3;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 10;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 11;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 12;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 13;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 15;
            // 
            // spStrech
            // 
            this.spStrech.Size = new System.Drawing.Size(1428, 426);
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
            this.pcBillDetail.Size = new System.Drawing.Size(1428, 222);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(1428, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(1420, 173);
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.c1btnMenuNew,
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.clCommandLinkSelectTZJX,
            this.clCommandLinkSelectZLSPJX,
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
            this.tbModule.Size = new System.Drawing.Size(1477, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandMenuNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewFromTZ);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewFromZLSPB);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewFromEmpty);
            this.c1CommandHolder1.Commands.Add(this.clCommandSelectTZJX);
            this.c1CommandHolder1.Commands.Add(this.clCommandSelectZLSPJX);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 4;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 5;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 6;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 7;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 14;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 16;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 17;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 19;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 20;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 18;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1428, 24);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Size = new System.Drawing.Size(1428, 22);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acNewFromTZ);
            this.alModule.Actions.Add(this.acNewFromZLSPB);
            this.alModule.Actions.Add(this.acSelectTZJX);
            this.alModule.Actions.Add(this.acSelectZLSPJX);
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
            // c1btnMenuNew
            // 
            this.c1btnMenuNew.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnMenuNew.Command = this.c1CommandMenuNew;
            this.c1btnMenuNew.SortOrder = 1;
            this.c1btnMenuNew.Text = "新增";
            // 
            // c1CommandMenuNew
            // 
            this.alModule.SetAction(this.c1CommandMenuNew, this.acNew);
            this.c1CommandMenuNew.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnNewFromEmpty,
            this.c1btnNewFromTZ,
            this.c1btnNewFromZLSPB});
            this.c1CommandMenuNew.HideNonRecentLinks = false;
            ((C1.Win.C1Command.C1Command)(this.c1CommandMenuNew)).ImageIndex = 6;
            ((C1.Win.C1Command.C1Command)(this.c1CommandMenuNew)).Name = "c1CommandMenuNew";
            this.c1CommandMenuNew.ShowToolTips = true;
            ((C1.Win.C1Command.C1Command)(this.c1CommandMenuNew)).Text = "New Command";
            this.c1CommandMenuNew.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1btnNewFromEmpty
            // 
            this.c1btnNewFromEmpty.Command = this.c1CommandNewFromEmpty;
            this.c1btnNewFromEmpty.Text = "空白单据";
            // 
            // c1CommandNewFromEmpty
            // 
            this.alModule.SetAction(this.c1CommandNewFromEmpty, this.acNew);
            this.c1CommandNewFromEmpty.Image = ((System.Drawing.Image)(resources.GetObject("c1Command4.Image")));
            this.c1CommandNewFromEmpty.Name = "c1CommandNewFromEmpty";
            this.c1CommandNewFromEmpty.Text = "新增空白单据";
            // 
            // c1btnNewFromTZ
            // 
            this.c1btnNewFromTZ.Command = this.c1CommandNewFromTZ;
            this.c1btnNewFromTZ.SortOrder = 1;
            this.c1btnNewFromTZ.Text = "从台帐中新增";
            // 
            // c1CommandNewFromTZ
            // 
            this.alModule.SetAction(this.c1CommandNewFromTZ, this.acNewFromTZ);
            this.c1CommandNewFromTZ.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandNewFromTZ.Name = "c1CommandNewFromTZ";
            this.c1CommandNewFromTZ.Text = "从台账新增";
            // 
            // c1btnNewFromZLSPB
            // 
            this.c1btnNewFromZLSPB.Command = this.c1CommandNewFromZLSPB;
            this.c1btnNewFromZLSPB.SortOrder = 2;
            this.c1btnNewFromZLSPB.Text = "从资料审批表中机械设备新增";
            // 
            // c1CommandNewFromZLSPB
            // 
            this.alModule.SetAction(this.c1CommandNewFromZLSPB, this.acNewFromZLSPB);
            this.c1CommandNewFromZLSPB.Image = ((System.Drawing.Image)(resources.GetObject("c1Command3.Image")));
            this.c1CommandNewFromZLSPB.Name = "c1CommandNewFromZLSPB";
            this.c1CommandNewFromZLSPB.Text = "从资料审批表中机械设备新增";
            // 
            // acNewFromTZ
            // 
            this.acNewFromTZ.EnableExpr = "@dsModule.CanAdd";
            this.acNewFromTZ.Image = ((System.Drawing.Image)(resources.GetObject("acNewFromTZ.Image")));
            this.acNewFromTZ.ImageIndex = 6;
            this.acNewFromTZ.Name = "acNewFromTZ";
            this.acNewFromTZ.Owner = this;
            this.acNewFromTZ.Text = "从台账新增";
            this.acNewFromTZ.VisibleExpr = null;
            this.acNewFromTZ.Executing += new System.EventHandler(this.acNewFromTZ_Executing);
            // 
            // acNewFromZLSPB
            // 
            this.acNewFromZLSPB.EnableExpr = "@dsModule.CanAdd";
            this.acNewFromZLSPB.Image = ((System.Drawing.Image)(resources.GetObject("acNewFromZLSPB.Image")));
            this.acNewFromZLSPB.ImageIndex = 6;
            this.acNewFromZLSPB.Name = "acNewFromZLSPB";
            this.acNewFromZLSPB.Owner = this;
            this.acNewFromZLSPB.Text = "从资料审批表中机械设备新增";
            this.acNewFromZLSPB.VisibleExpr = null;
            this.acNewFromZLSPB.Executing += new System.EventHandler(this.acNewFromZLSPB_Executing);
            // 
            // acSelectTZJX
            // 
            this.acSelectTZJX.EnableExpr = "@dsModule.CanModify";
            this.acSelectTZJX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectTZJX.Image")));
            this.acSelectTZJX.ImageIndex = 6;
            this.acSelectTZJX.Name = "acSelectTZJX";
            this.acSelectTZJX.Owner = this;
            this.acSelectTZJX.Text = "选择施工现场机械设备";
            this.acSelectTZJX.VisibleExpr = null;
            this.acSelectTZJX.Executing += new System.EventHandler(this.acSelectTZJXExecute);
            // 
            // acSelectZLSPJX
            // 
            this.acSelectZLSPJX.EnableExpr = "@dsModule.CanModify";
            this.acSelectZLSPJX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectZLSPJX.Image")));
            this.acSelectZLSPJX.ImageIndex = 6;
            this.acSelectZLSPJX.Name = "acSelectZLSPJX";
            this.acSelectZLSPJX.Owner = this;
            this.acSelectZLSPJX.Text = "选择资料审批表机械设备";
            this.acSelectZLSPJX.VisibleExpr = null;
            this.acSelectZLSPJX.Executing += new System.EventHandler(this.acSelectZLSPJXExecute);
            // 
            // clCommandLinkSelectTZJX
            // 
            this.clCommandLinkSelectTZJX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.clCommandLinkSelectTZJX.Command = this.clCommandSelectTZJX;
            this.clCommandLinkSelectTZJX.SortOrder = 8;
            // 
            // clCommandSelectTZJX
            // 
            this.alModule.SetAction(this.clCommandSelectTZJX, this.acSelectTZJX);
            this.clCommandSelectTZJX.Image = ((System.Drawing.Image)(resources.GetObject("clCommandSelectTZJX.Image")));
            this.clCommandSelectTZJX.Name = "clCommandSelectTZJX";
            this.clCommandSelectTZJX.Text = "选择施工现场机械设备";
            // 
            // clCommandLinkSelectZLSPJX
            // 
            this.clCommandLinkSelectZLSPJX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.clCommandLinkSelectZLSPJX.Command = this.clCommandSelectZLSPJX;
            this.clCommandLinkSelectZLSPJX.SortOrder = 9;
            // 
            // clCommandSelectZLSPJX
            // 
            this.alModule.SetAction(this.clCommandSelectZLSPJX, this.acSelectZLSPJX);
            this.clCommandSelectZLSPJX.Image = ((System.Drawing.Image)(resources.GetObject("clCommandSelectZLSPJX.Image")));
            this.clCommandSelectZLSPJX.Name = "clCommandSelectZLSPJX";
            this.clCommandSelectZLSPJX.Text = "选择资料审批表机械设备";
            // 
            // GEPSJXAZJCBFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXAZJCBFrame";
            this.Size = new System.Drawing.Size(1428, 450);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
