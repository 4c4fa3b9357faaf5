/*
 * Detail grid for a business-plan bill in which each row is one organization. When a bill record
 * is inserted, OnAfterInsertBill loads organizations through the smSyncOrgs submodel and copies
 * every one whose Type is not 0 into the detail table under the new bill's ID. CalcRelations then
 * links each row's PID to the row of its nearest ancestor organization in the same bill. Two
 * actions pull reported XQHTE and JHCZ values from smSyncReportData into the rows' _XQHTE and
 * _JHCZ fields. The insert trigger is attached in OnAfterLoadData and detached in
 * OnDetachTriggers, using the handler that OnInitialize creates.
 */
using System;
using System.Collections.Generic;
using C1.Win.C1Command;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.GridUtils;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Modules.JYJH
{
  [GEPSTypeRegister(GEPSType.GEPSModuleDetailFrame, Key = "TGEPSJYJHDetailFrame", DisplayName = "经营计划所用细表")]
  public partial class GEPSJYJHDetailFrame : GEPSBillGridDetailFrame
  {
    /// <summary>
    /// Created once in OnInitialize; attach and detach both pass this same delegate instance, so
    /// the detach removes exactly the handler that was attached.
    /// </summary>
    private TGSPAfterInsertRecordHandler afterInsertBillHandler;

    public GEPSJYJHDetailFrame()
    {
      InitializeComponent();
    }

    protected override void OnInitialize()
    {
      base.OnInitialize();
      afterInsertBillHandler = new TGSPAfterInsertRecordHandler(OnAfterInsertBill);
    }

    protected override void OnInit()
    {
      base.OnInit();
      // The designer leaves this submodel's PersistentValue null, so it takes the configured
      // ReportSMLID here, before SyncOrgReportData activates the submodel.
      smSyncReportData.PersistentValue = GetConfigStrVal("ReportSMLID");
    }

    private void OnAfterInsertBill(IGSPRecord ARecord)
    {
      // The first insert activates the organization submodel; later inserts rebuild the already
      // active one.
      if (!smSyncOrgs.Actived)
      {
        smSyncOrgs.Active();
      }
      else
      {
        smSyncOrgs.Rebuild();
      }
      IGSPTable orgTable = smSyncOrgs.TableByName("ZZJGs", "");
      GEPSClientUtils.SyncModel(smSyncOrgs.ModelIntf, BizModel.ModelIntf);

      //不添加事业部
      GEPSClientUtils.CopyRecords(orgTable.CreateRecordList("Type <> 0", null), tblBillDetail, "BillID=" + ARecord.ID + ";OrgID", false, null);

      // Runs after the copy so that the newly added rows also get their PID.
      CalcRelations();
    }

    /// <summary>
    /// Does nothing unless the module's current organization has a row in the detail view. It
    /// refreshes reported values for every row that has a PID, then writes into the current row the
    /// sums of its direct children's XQHTE and JHCZ; children holding 100 and 250 give 350.
    /// </summary>
    private void acSyncChildren_Executing(object sender, EventArgs e)
    {
      //得到所有已存在的组织ID，用于上报子单位时要将这些ID去除。
      IGSPRecord curRec = vwBillDetail.Locate("OrgID", ModuleContext.OrgID);
      IGSPRecordList detRecs;
      List<int> orgIDs = new List<int>();
      if (curRec != null)
      {
        detRecs = tblBillDetail.CreateRecordList("PID<>Null", null);
        for (int i = 0; i < detRecs.Count; i++)
        {
          orgIDs.Add(detRecs[i].GetAsInteger("OrgID"));
        }
        SyncOrgReportData(orgIDs);

        //求所有子单位的产值需求合同额及计划产值的和
        detRecs = tblBillDetail.CreateRecordList("PID=" + curRec.ID, null);

        double xqhte = 0.0;
        double jhcz = 0.0;
        for (int i = 0; i < detRecs.Count; i++)
        {
          xqhte += detRecs[i].GetAsFloat("XQHTE");
          jhcz += detRecs[i].GetAsFloat("JHCZ");
        }

        curRec.SetAsFloat("_XQHTE", xqhte);
        curRec.SetAsFloat("_JHCZ", jhcz);

        LogCommand();
      }
    }

    private void acSyncSelected_Executing(object sender, EventArgs e)
    {
      // If nothing is returned, the empty list is still passed on and the report submodel is
      // queried with no organization IDs.
      IGSPRecordList detRecs = ggBillDetail.GetSelectedRecords();
      List<int> orgIDs = new List<int>();
      if (detRecs != null)
      {
        for (int i = 0; i < detRecs.Count; i++)
        {
          orgIDs.Add(detRecs[i].GetAsInteger("OrgID"));
        }
      }
      SyncOrgReportData(orgIDs);
    }

    /// <summary>
    /// Sets an OrgIDs filter, then adds one filter per child of the SMLFilters config node. Each
    /// child supplies Code, Value and Type; Type must name a GEPDataType member, or Enum.Parse
    /// throws. Each report row is matched to a detail row by OrgID. Report rows with no match are
    /// skipped, and detail rows absent from the report keep their earlier values.
    /// </summary>
    private void SyncOrgReportData(List<int> OrgIDs)
    {
      GEPSDBUtils.AddIntegerListFilterParameter(smSyncReportData, "OrgIDs", OrgIDs, true);
      IXMLNode cfgNode = GetConfigNode("SMLFilters", true);
      for (int i = 0; i < cfgNode.Childs.Count; i++)
      {
        GEPSDBUtils.AddFilterParameter(smSyncReportData, cfgNode.Childs[i].Attributes["Code"].AsString, cfgNode.Childs[i].Attributes["Value"].AsString, (GEPDataType)Enum.Parse(typeof(GEPDataType), cfgNode.Childs[i].Attributes["Type"].AsString), true);
      }
      if (!smSyncReportData.Actived)
      {
        smSyncReportData.Active();
      }
      else
      {
        smSyncReportData.Rebuild();
      }
      // The report table is looked up by the detail table's own name, so both must share that
      // name.
      IGSPTable reportTable = smSyncReportData.TableByName(tblBillDetail.TableName, "");
      
      for (int i = 0; i < reportTable.RecordCount; i++)
      {
        IGSPRecord curRec = vwBillDetail.Locate("OrgID", reportTable[i].GetAsInteger("OrgID"));
        if (curRec != null)
        {
          curRec.SetAsFloat("_XQHTE", reportTable[i].GetAsFloat("XQHTE"));
          curRec.SetAsFloat("_JHCZ", reportTable[i].GetAsFloat("JHCZ"));
        }
      }
      LogCommand();
    }

    private void acSyncChildren_Updating(object sender, EventArgs e)
    {
      // The action needs a current detail record on top of its own EnableState.
      acSyncChildren.Enabled = acSyncChildren.EnableState && dsBillDetail.CurrentRecord != null;
    }

    private void acSyncSelected_Updating(object sender, EventArgs e)
    {
      // The action needs a non-empty grid selection on top of its own EnableState.
      acSyncSelected.Enabled = acSyncSelected.EnableState && ggBillDetail.Selections != null && ggBillDetail.Selections.Count > 0;
    }

    /// <summary>
    /// Ignores a null or empty list. Records of Type 0 are dropped, the rest are copied into the
    /// detail view under the current bill's ID, and parent links are then recalculated.
    /// </summary>
    public void OnSelectedXJJG(IGSPRecordList records, object para)
    {
      if (records != null && records.Count > 0)
      {
        IGSPRecordList newrecords = new TGSPRecordList();
        for (int i = 0; i < records.Count; i++)
        {
          if (records[i].GetAsInteger("Type") != 0)
          {
            newrecords.Add(records[i]);
          }
        }
        GEPSClientUtils.CopyRecords(newrecords, vwBillDetail, "BillID=" + CurrentBill.ID + ";!OrgID", false, null);
        CalcRelations();
      }
    }

    /// <summary>
    /// 为下级机构计算明细表的父记录
    /// </summary>
    public void CalcRelations()
    {
      // For each row of the current bill, walks up the organization's ~OrgPID chain until an
      // ancestor has a row in this bill, then stores that row's ID as PID. Example: with C under B
      // under A and rows only for A and C, C skips B and takes A's row ID. If no ancestor has a
      // row, PID is left unchanged.
      IGSPRecordList detRecs = tblBillDetail.CreateRecordList("BillID=" + CurrentBill.ID, null);
      IGSPRecord org, curorg, curdetRec;
      for (int i = 0; i < detRecs.Count; i++)
      {
        //获取当前组织及父机构
        org = detRecs[i].GetMasterRecord("~OrgID");
        curorg = org.GetMasterRecord("~OrgPID");
        //只要有一级父组织
        while (curorg != null)
        {
          //查找父组织在明细表中有无记录，若存在，则找到当前记录的父组织明细记录，并赋值给当前组织明细记录的父ID
          object[] dd = { curorg.ID, CurrentBill.ID };
          // The key values in dd follow the field order "OrgID;BillID".
          curdetRec = tblBillDetail.Locate("OrgID;BillID", dd);
          if (curdetRec != null)
          {
            detRecs[i].SetAsInteger("PID", curdetRec.ID);
            break;
          }
          else//若没有，则查找下一级父组织
          {
            org = curorg;
            curorg = org.GetMasterRecord("~OrgPID");
          }
        }
      }
    }

    protected override void OnAfterLoadData()
    {
      base.OnAfterLoadData();
      // Attached only after data is loaded; OnDetachTriggers removes the same handler from the
      // same table.
      TriggerInstaller.AttachAfterInsertRecordTrigger(BillFrame.MainTable, afterInsertBillHandler, true, true);
    }

    protected override void OnDetachTriggers()
    {
      TriggerInstaller.DetachAfterInsertRecordTrigger(BillFrame.MainTable, afterInsertBillHandler, true);
      base.OnDetachTriggers();
    }

    private void acDeleteOrg_Updating(object sender, EventArgs e)
    {
      // The row whose OrgID equals the bill's BZJGID cannot be deleted; deletion also needs
      // CanModify and a current record.
      acDeleteOrg.Enabled = CanModify && dsBillDetail.CurrentRecord != null && dsBillDetail.GetAsInteger("OrgID")!=CurrentBill.DataRecord.GetAsInteger("BZJGID");
    }
  }
  #region 设计器生成的代码
  partial class GEPSJYJHDetailFrame
  {
    /// <summary> 
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJYJHDetailFrame));
      this.btnSyncChildren = new C1.Win.C1Command.C1CommandLink();
      this.c1commandSyncChildren = new C1.Win.C1Command.C1Command();
      this.btnSyncSelected = new C1.Win.C1Command.C1CommandLink();
      this.c1commandSyncSelected = new C1.Win.C1Command.C1Command();
      this.btnSelectOrg = new C1.Win.C1Command.C1CommandLink();
      this.c1commandSelectOrg = new C1.Win.C1Command.C1Command();
      this.c1commandDeleteOrg = new C1.Win.C1Command.C1Command();
      this.btnDeleteOrg = new C1.Win.C1Command.C1CommandLink();
      this.acSyncChildren = new Braletor.GSP.WinForm.Actions.GSPAction();
      this.acSyncSelected = new Braletor.GSP.WinForm.Actions.GSPAction();
      this.acSelectOrg = new Braletor.GSP.WinForm.Actions.GSPAction();
      this.acDeleteOrg = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
      this.smSyncReportData = new Braletor.GEPS.Data.GEPSSubModel();
      this.smSyncOrgs = new Braletor.GEPS.Data.GEPSSubModel();
      ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
      this.SuspendLayout();
      // 
      // tbxDetail
      // 
      this.tbxDetail.Border.BottomEdge = false;
      this.tbxDetail.Border.LeftEdge = false;
      this.tbxDetail.Border.RightEdge = false;
      this.tbxDetail.Border.TopEdge = false;
      this.tbxDetail.Border.Width = 0;
      this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSyncChildren,
            this.btnSyncSelected,
            this.btnSelectOrg,
            this.btnDeleteOrg});
      this.tbxDetail.Location = new System.Drawing.Point(0, 187);
      this.tbxDetail.Size = new System.Drawing.Size(544, 24);
      // 
      // alModuleDetail
      // 
      this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
      this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
      // 
      // pmBillDetail
      // 
      this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
      // 
      // acImportExcel
      // 
      this.acImportExcel.VisibleExpr = "false";
      // 
      // c1chModuleDetail
      // 
      this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
      // 
      // ggBillDetail
      // 
      this.ggBillDetail.Size = new System.Drawing.Size(544, 148);
      // 
      // alModuleDetail
      // 
      this.alModuleDetail.Actions.Add(this.acSyncChildren);
      this.alModuleDetail.Actions.Add(this.acSyncSelected);
      this.alModuleDetail.Actions.Add(this.acSelectOrg);
      this.alModuleDetail.Actions.Add(this.acDeleteOrg);
      // 
      // c1chModuleDetail
      // 
      this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
      this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
      this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
      this.c1chModuleDetail.Commands.Add(this.c1commandSyncChildren);
      this.c1chModuleDetail.Commands.Add(this.c1commandSyncSelected);
      this.c1chModuleDetail.Commands.Add(this.c1commandDeleteOrg);
      this.c1chModuleDetail.Commands.Add(this.c1commandSelectOrg);
      // 
      // btnSyncChildren
      // 
      this.btnSyncChildren.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
      this.btnSyncChildren.Command = this.c1commandSyncChildren;
      // 
      // c1commandSyncChildren
      // 
      this.alModuleDetail.SetAction(this.c1commandSyncChildren, this.acSyncChildren);
      this.c1commandSyncChildren.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSyncChildren.Image")));
      this.c1commandSyncChildren.Name = "c1commandSyncChildren";
      this.c1commandSyncChildren.Text = "汇总下级上报数据";
      // 
      // btnSyncSelected
      // 
      this.btnSyncSelected.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
      this.btnSyncSelected.Command = this.c1commandSyncSelected;
      this.btnSyncSelected.SortOrder = 1;
      // 
      // c1commandSyncSelected
      // 
      this.alModuleDetail.SetAction(this.c1commandSyncSelected, this.acSyncSelected);
      this.c1commandSyncSelected.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSyncSelected.Image")));
      this.c1commandSyncSelected.Name = "c1commandSyncSelected";
      this.c1commandSyncSelected.Text = "汇总选中机构数据";
      // 
      // btnSelectOrg
      // 
      this.btnSelectOrg.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
      this.btnSelectOrg.Command = this.c1commandSelectOrg;
      this.btnSelectOrg.SortOrder = 2;
      // 
      // c1commandSelectOrg
      // 
      this.alModuleDetail.SetAction(this.c1commandSelectOrg, this.acSelectOrg);
      this.c1commandSelectOrg.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSelectOrg.Image")));
      this.c1commandSelectOrg.Name = "c1commandSelectOrg";
      this.c1commandSelectOrg.Text = "选择下级机构";
      // 
      // c1commandDeleteOrg
      // 
      this.alModuleDetail.SetAction(this.c1commandDeleteOrg, this.acDeleteOrg);
      this.c1commandDeleteOrg.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDeleteOrg.Image")));
      this.c1commandDeleteOrg.Name = "c1commandDeleteOrg";
      this.c1commandDeleteOrg.Text = "删除下级机构";
      // 
      // btnDeleteOrg
      // 
      this.btnDeleteOrg.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
      this.btnDeleteOrg.Command = this.c1commandDeleteOrg;
      this.btnDeleteOrg.SortOrder = 3;
      // 
      // acSyncChildren
      // 
      this.acSyncChildren.EnableExpr = "@dsModule.CanModify";
      this.acSyncChildren.Image = ((System.Drawing.Image)(resources.GetObject("acSyncChildren.Image")));
      this.acSyncChildren.ImageIndex = 46;
      this.acSyncChildren.Name = "acSyncChildren";
      this.acSyncChildren.Owner = this;
      this.acSyncChildren.Text = "汇总下级上报数据";
      this.acSyncChildren.VisibleExpr = null;
      this.acSyncChildren.Executing += new System.EventHandler(this.acSyncChildren_Executing);
      this.acSyncChildren.Updating += new System.EventHandler(this.acSyncChildren_Updating);
      // 
      // acSyncSelected
      // 
      this.acSyncSelected.EnableExpr = "@dsModule.CanModify";
      this.acSyncSelected.Image = ((System.Drawing.Image)(resources.GetObject("acSyncSelected.Image")));
      this.acSyncSelected.ImageIndex = 46;
      this.acSyncSelected.Name = "acSyncSelected";
      this.acSyncSelected.Owner = this;
      this.acSyncSelected.Text = "汇总选中机构数据";
      this.acSyncSelected.VisibleExpr = null;
      this.acSyncSelected.Executing += new System.EventHandler(this.acSyncSelected_Executing);
      this.acSyncSelected.Updating += new System.EventHandler(this.acSyncSelected_Updating);
      // 
      // acSelectOrg
      // 
      this.acSelectOrg.EnableExpr = "@dsModule.CanModify";
      this.acSelectOrg.Image = ((System.Drawing.Image)(resources.GetObject("acSelectOrg.Image")));
      this.acSelectOrg.ImageIndex = 6;
      this.acSelectOrg.Name = "acSelectOrg";
      this.acSelectOrg.Owner = this;
      this.acSelectOrg.Text = "选择下级机构";
      this.acSelectOrg.VisibleExpr = null;
      // 
      // acDeleteOrg
      // 
      this.acDeleteOrg.ConfirmMsg = null;
      this.acDeleteOrg.EnableExpr = "@dsModule.CanModify";
      this.acDeleteOrg.Grid = this.ggBillDetail;
      this.acDeleteOrg.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteOrg.Image")));
      this.acDeleteOrg.ImageIndex = 7;
      this.acDeleteOrg.Name = "acDeleteOrg";
      this.acDeleteOrg.Owner = this;
      this.acDeleteOrg.Text = "删除下级机构";
      this.acDeleteOrg.VisibleExpr = null;
      this.acDeleteOrg.Updating += new System.EventHandler(this.acDeleteOrg_Updating);
      // 
      // smSyncReportData
      // 
      this.smSyncReportData.ModuleCode = null;
      this.smSyncReportData.Name = "db831ff0-89dd-4da6-b8dd-eccf62190b75";
      this.smSyncReportData.Owner = this;
      this.smSyncReportData.PersistentValue = null;
      // 
      // smSyncOrgs
      // 
      this.smSyncOrgs.ModuleCode = null;
      this.smSyncOrgs.Name = "7fe58a53-1a20-49e5-a74b-26c0cca514ca";
      this.smSyncOrgs.Owner = this;
      this.smSyncOrgs.PersistentValue = "MODULE.JYJH.SyncMXOrgs";
      // 
      // GEPSJYJHDetailFrame
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "GEPSJYJHDetailFrame";
      this.Size = new System.Drawing.Size(544, 211);
      ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private C1CommandLink btnSyncChildren;
    private C1.Win.C1Command.C1Command c1commandSyncChildren;
    private C1CommandLink btnSyncSelected;
    private C1.Win.C1Command.C1Command c1commandSyncSelected;
    private C1CommandLink btnSelectOrg;
    private C1.Win.C1Command.C1Command c1commandDeleteOrg;
    private C1CommandLink btnDeleteOrg;
    private C1.Win.C1Command.C1Command c1commandSelectOrg;
    private GSPAction acSyncChildren;
    private GSPAction acSyncSelected;
    private GSPAction acSelectOrg;
    private GSPGridDeleteAction acDeleteOrg;
    /// <summary>
    /// PersistentValue stays null here and is filled from configuration in OnInit.
    /// </summary>
    private GEPS.Data.GEPSSubModel smSyncReportData;
    /// <summary>
    /// Uses a fixed PersistentValue, unlike smSyncReportData.
    /// </summary>
    private GEPS.Data.GEPSSubModel smSyncOrgs;
  }

  #endregion
}
