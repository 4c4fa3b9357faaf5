/*
 * Keeps the CBKMID column of the data table CL_CLZD and of the category tree CL_CLLBZD consistent,
 * and records per-organization overrides in the GJ tables CL_CLKMGJ and CL_LBKMGJ, filtered by
 * BZJGID equal to the module's OrgID. Field triggers drive the editing path: a before-update
 * trigger on the category CBKMID saves the old id and name into FOldCBKMID/FOldCBKMMC, and the
 * after-update triggers push the new value into matching data rows and child categories and add or
 * remove GJ rows. Reset_Executing and LBReset_Executing load the parent data submodel for one
 * category and copy its values back onto the selected grid rows. OnInit prepares that submodel and
 * must come before any reset; OnAfterLoadData or OnLB_RecordChange install the triggers, and Done
 * removes them.
 */
using System;
using Braletor.GEPS.ServiceAgent;
using System.Reflection;

using C1.Win.C1Command;


using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;

using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Core;
using Newtonsoft.Json;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Modules;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.ClientFramework.Report;

namespace Braletor.GEPS.Business.Modules.CLZYCBKMGJ
{
  public class GEPSCLZDCBKMGJExtension
  {
    //====================================================================================
    const string CDeleteFilterExpr = "({0} in {1}) and (BZJGID = {2})";
    /// <summary>
    /// Locates one GJ row: key field {0} equal to one record id {1} within organization {2}; e.g.
    /// CLID, 15, 3 gives (CLID = 15) and (BZJGID = 3).
    /// </summary>
    const string CSelfRecordFilterExpr = "({0} = {1}) and (BZJGID = {2})";
    //===================================================================================
    GEPSSubModel smCLLBModule;
    GSPCommandLog clCLLB;
    /// <summary>
    /// Category CBKMID before the edit, written by DoBeforeUpdateLBCBKMID or ResetLBZDRecords and
    /// read by SyncDataZDTable and SyncLBZDTable_UpdateChildLBRecord; -1 stands for a null value,
    /// and a null CBKMID in a row matches only when this is -1.
    /// </summary>
    int FOldCBKMID;
    /// <summary>
    /// Category CBKMMC before the edit; a row counts as still carrying the old value only when its
    /// CBKMMC equals this and its CBKMID matches FOldCBKMID.
    /// </summary>
    string FOldCBKMMC;
    //===================================================================================
    GSPTable _CLZDTable;
    GSPTable _CLLBZDTable;

    IGEPSModule Module;
    /// <summary>
    /// Submodel loaded through the GetParentData persistent value; GetParentLBTable and
    /// GetParentDataTable read from it the values that the reset methods copy back.
    /// </summary>
    GEPSSubModel smGetParentData;

    /// <summary>
    /// Grids whose selected rows are the targets of the two reset methods.
    /// </summary>
    GEPSGrid ggLB;
    GEPSGrid ggData;

    /// <summary>
    /// Delegates are kept in fields so each Detach call removes the same instance that Attach
    /// installed.
    /// </summary>
    TGSPAfterUpdateFieldHandler _DoAfterUpdateDataCBKMIDHandler;
    TGSPAfterUpdateFieldHandler _DoAfterUpdateLBCBKMIDHandler;
    TGSPBeforeUpdateFieldHandler _DoBeforeUpdateLBCBKMIDHandler;

    //===================================================================================
    public GEPSCLZDCBKMGJExtension(IGEPSModule AModule, GSPTable CLZDTable, GSPTable CLLBZDTable, GEPSGrid ZDGrid, GEPSGrid LBGrid, GEPSSubModel LBSubModel)
    {
      this._CLZDTable = CLZDTable;
      this._CLLBZDTable = CLLBZDTable;

      this.ggData = ZDGrid;
      this.ggLB = LBGrid;

      this.Module = AModule;
      this.smCLLBModule = LBSubModel;
      this.smGetParentData = new GEPSSubModel();
    }

    /// <summary>
    /// Reinstalls the triggers when the category row changes, but only while the data grid is
    /// active; detaching first keeps a handler from being attached twice.
    /// </summary>
    public void OnLB_RecordChange()
    {
      if (!ggData.Actived)
        return;

      GEPSControlUtils.BeginWait();
      try
      {
        DeleteFieldTriggers();
        AddFieldTriggers();
      }
      finally
      {
        GEPSControlUtils.EndWait();
      }
    }

    protected string GetLBGJTableName()
    {
      return "CL_LBKMGJ";
    }

    protected string GetLBKeyIDName()
    {
      return "CLLBID";
    }

    protected string GetLBTableName()
    {
      return "CL_CLLBZD";
    }

    /// <summary>
    /// The ~ prefixed name is passed to GetMasterRecord to reach a category's parent category row.
    /// </summary>
    protected string GetLBForeignKeyIDName()
    {
      return "~CLLBPID";
    }

    protected string GetLBPIDName()
    {
      return "CLLBPID";
    }

    protected string GetDataGJTableName()
    {
      return "CL_CLKMGJ";
    }

    protected string GetDataKeyIDName()
    {
      return "CLID";
    }

    protected string GetDataTableName()
    {
      return "CL_CLZD";
    }

    /// <summary>
    /// After-update trigger for a data row's CBKMID. If the row now equals its category's own
    /// CBKMID and CBKMMC, its GJ row is deleted; otherwise the GJ row is written with the new
    /// value.
    /// </summary>
    private void DoAfterUpdateDataCBKMID(IGSPField AField, bool AIsExprUpdate)
    {
      SyncCBKMZDTable();
      if (DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(AField))
        SyncGJTableAfterUpdate(AField, GetDataGJTableName(), GetDataKeyIDName());
    }

    /// <summary>
    /// Upserts the GJ row for AField's record in the current organization and marks the source
    /// record IsSelf, so the value counts as set locally; each branch logs one command on the
    /// business model.
    /// </summary>
    private void SyncGJTableAfterUpdate(IGSPField AField, string AGJTableName, string AKeyIDName)
    {
      IGSPTable LGJTable = Module.BizModel.TableByName(AGJTableName);
      IGSPRecord LGJRecord = LGJTable.LocateEx(string.Format(CSelfRecordFilterExpr, AKeyIDName,
        AField.Record.GetAsInteger(AKeyIDName), Module.ModuleContext.OrgID));
      if (LGJRecord != null)
      {   
        //重设
        if (AField.IsNull)
          LGJRecord.SetIsNull("CBKMID", true);
        else
          LGJRecord.SetAsInteger("CBKMID", AField.AsInteger);
        // Clears the flag that UpdateGJRecord sets, so the row is a local override again.
        LGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), false);

        AField.Record.SetAsBoolean("IsSelf", true);
        Module.BizModel.LogCommand();
      }
      else
      {
        //添加
        LGJRecord = LGJTable.NewRecord();
        // A new row gets BZJGID, CBKMID and the key; IsFromParentOrg is not set on this path.
        LGJRecord.SetAsInteger("BZJGID", Module.ModuleContext.OrgID);
        if (AField.IsNull)
          LGJRecord.SetIsNull("CBKMID", true);
        else
          LGJRecord.SetAsInteger("CBKMID", AField.AsInteger);
        LGJRecord.SetAsInteger(AKeyIDName, AField.Record.GetAsInteger(AKeyIDName));
        LGJTable.Append(LGJRecord);

        AField.Record.SetAsBoolean("IsSelf", true);
        Module.BizModel.LogCommand();
      }
    }

    private string GetIsFromParentOrgFieldName()
    {
      return "IsFromParentOrg";
    }
    
    private void SyncCBKMZDTable()
    {
      // Copies the whole CB_CBKMZD table from the category submodel into the business model
      // (stFull, all fields) before any GJ row is written.
      GEPSClientUtils.SyncTable(GetLBGSPModel().TableByName("CB_CBKMZD"), Module.BizModel.TableByName("CB_CBKMZD"), TSyncType.stFull, "*");
    }
    
    /// <summary>
    /// Returns false after deleting the data GJ row when NeedDelGJRecordAfterUpdate holds for the
    /// row and its category, so the caller skips the upsert; returns true otherwise.
    /// </summary>
    private bool DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
    { 
       //更新完成后，如果数据和临列类别关联的科目对应相等，并且满足是自身关系，则删除GJTable中对应的纪录。
      IGSPRecordList LGJDelRecords = GSPEngine.Instance().CreateRecordList();

      // The category is looked up by the data row's CLLBID in the category submodel; a missing
      // category makes the test fail, so the upsert runs.
      IGSPRecord LLBRecord = GetLBTable().Locate(GetLBKeyIDName(), new object[] { AField.Record.GetAsInteger(GetLBKeyIDName()) });
      bool LIsNeedDelGJRecord = NeedDelGJRecordAfterUpdate(AField.Record, LLBRecord);
      if (LIsNeedDelGJRecord)
      {
        LGJDelRecords.Add(AField.Record);
        DeleteDataGJRecords(LGJDelRecords);
        return false;
      }
      return true;
    }
    
    /// <summary>
    /// Finds this organization's GJ rows for all given data records with one filter and removes
    /// them in a batch; nothing is logged when none match.
    /// </summary>
    private void DeleteDataGJRecords(IGSPRecordList ADataRecords)
    {
      //删除GJTable中选中的数据纪录
      string LIds = GEPSCLHelper.GetIDs(ADataRecords, GetDataKeyIDName());
      IGSPRecordList LGJRecords = GetDataGJTable().CreateRecordList(
        string.Format(CDeleteFilterExpr, GetDataKeyIDName(),
          LIds, Module.ModuleContext.OrgID));
      if (LGJRecords.Count > 0)
      {
        Module.BizModel.ModelIntf.BatchRemoveRecord(LGJRecords);
        Module.BizModel.LogCommand();
      }
    }

    private IGSPTable GetDataGJTable()
    {
      IGSPTable LGJTable = Module.BizModel.TableByName(GetDataGJTableName());
      return LGJTable;
    }

    /// <summary>
    /// True only when the reference record exists, is IsSelf, and has the same CBKMID and CBKMMC as
    /// ARecord; e.g. reference (IsSelf, 7, 'A') with record (7, 'A') gives true, with record (7,
    /// 'B') gives false.
    /// </summary>
    private bool NeedDelGJRecordAfterUpdate(IGSPRecord ARecord, IGSPRecord ALBRecord)
    {
      if ((ALBRecord!=null)&&(ALBRecord.GetAsBoolean("IsSelf")))
        if ((ALBRecord.GetAsInteger("CBKMID").Equals(ARecord.GetAsInteger("CBKMID")))
          &&(ALBRecord.GetAsString(GetCBKMMCFieldName())==ARecord.GetAsString(GetCBKMMCFieldName())))
          return true;
        return false;
    }
    
    private string GetCBKMMCFieldName()
    {
      return "CBKMMC";
    }

    protected IGSPTable GetLBTable()
    {
      IGSPTable LLBTable = GetLBGSPModel().TableByName(GetLBTableName());
      return LLBTable;
    }

    protected GEPSSubModel GetLBGSPModel()
    {
      return smCLLBModule;
    }

    /// <summary>
    /// Called after data loads; the detach-then-attach pair avoids duplicate handlers on the
    /// tables.
    /// </summary>
    public void OnAfterLoadData()
    {
      DeleteFieldTriggers();
      AddFieldTriggers();
    }

    #region - Trigger and Field -

    /// <summary>
    /// Creates each delegate only once, so later calls reuse the instances already attached.
    /// </summary>
    private void IniTriggers()
    {
      if (_DoAfterUpdateDataCBKMIDHandler == null)
        _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);

      if (_DoAfterUpdateLBCBKMIDHandler == null)
        _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBCBKMID);

      if (_DoBeforeUpdateLBCBKMIDHandler == null)
        _DoBeforeUpdateLBCBKMIDHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateLBCBKMID);
    }

    protected void DeleteFieldTriggers()
    {
      IniTriggers();

      TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLZDTable, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
      TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
      TriggerInstaller.DetachBeforeUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoBeforeUpdateLBCBKMIDHandler);
    }

    protected void AddFieldTriggers()
    {
      IniTriggers();

      TriggerInstaller.AttachAfterUpdateFieldTrigger(_CLZDTable, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
      TriggerInstaller.AttachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
      TriggerInstaller.AttachBeforeUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoBeforeUpdateLBCBKMIDHandler);
    }
    #endregion

    /// <summary>
    /// Points the parent data submodel at its persistent source and resets its parameters to the
    /// single OrgID filter; the reset methods add CLLBID later.
    /// </summary>
    public void OnInit()
    {
      smGetParentData.PersistentValue = string.Format("{0}.{1}", "Module.CLZYCBKMGJ", "GetParentData");
      smGetParentData.Parameters.Clear();
      GEPSDBUtils.AddIntegerFilterParameter(smGetParentData, "OrgID", Module.ModuleContext.OrgID);
    }

    /// <summary>
    /// After-update trigger for a category's CBKMID; it relies on FOldCBKMID/FOldCBKMMC set by
    /// DoBeforeUpdateLBCBKMID. Order: sync CB_CBKMZD, settle this category's GJ row against its
    /// parent category, then update data rows and then child categories that still carried the old
    /// value.
    /// </summary>
    private void DoAfterUpdateLBCBKMID(IGSPField AField, bool AIsExprUpdate)
    {
      //ZD中的科目ID如果等于之前的科目名称，就将科目ID置为之前的科目ID或NULL
      //如果GJTable纪录对应的匹配的字段与ZD中不满足IsSelf关系，则将该纪录IsSelf置为False，IsFromParentOrg置为True
      //如果满足，则按分.1的进行判断是否删除
      SyncCBKMZDTable();
      if (DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(AField))
      {
        SyncGJTableAfterUpdate(AField, GetLBGJTableName(), GetLBKeyIDName());
      }

      // AIsUpdate true makes matching data rows IsSelf and gives non-matching, non-IsSelf rows GJ
      // rows flagged IsFromParentOrg.
      SyncDataZDTable(AField, AField.Record.GetAsInteger(GetLBKeyIDName()), true);

      SyncLBZDTable(AField, true);
    }

    /// <summary>
    /// Handles the category's children: clears redundant child GJ rows, then walks the subtree with
    /// the category after-update trigger detached, so writes to child CBKMID do not re-enter
    /// DoAfterUpdateLBCBKMID.
    /// </summary>
    private void SyncLBZDTable(IGSPField AField, bool AIsUpdate)
    {
      //删除临列和其下级中维护的科目和上级名称相同，并且科目ID相同的纪录
      SyncLBZDTable_DelCBKMEqualRecords(AField.Record);
      
      //修改临列下级中科目ID为NULL，或者等于上级记录中的科目id，并且科目名称不同的记录的科目ID
      //如上所述，一个记录修改完后，再递归的检查维护其下级记录

      if (_DoAfterUpdateLBCBKMIDHandler == null)
        _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBCBKMID);
      TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
      try
      {
        SyncLBZDTable_UpdateChildLBRecord(AField.Record, AIsUpdate);
      }
      finally
      {
        // Reattached in finally so an exception in the walk does not leave later category edits
        // without the trigger.
        TriggerInstaller.AttachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
      }

    }

    protected virtual string GetLBCBKMIDName()
    {
      return "CBKMID";
    }

    /// <summary>
    /// Recursive walk over direct children (CLLBPID equal to this CLLBID). A child still holding
    /// the saved old values takes ALBRecord's CBKMID, gets IsSelf set to AIsUpdate, has its data
    /// rows synced and its own children visited; other children are not descended into and, on
    /// update, get an inherited GJ row only when not IsSelf.
    /// </summary>
    private void SyncLBZDTable_UpdateChildLBRecord(IGSPRecord ALBRecord, bool AIsUpdate)
    {
      IGSPRecordList LChildLBRecords = GetLBTable().CreateRecordList(
        string.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));

      for (int I = 0; I < LChildLBRecords.Count; I++)
      {
        // Example: saved old values (5, 'A'); a child (5, 'A') follows the new value, while a
        // child (9, 'A') or (5, 'B') keeps its own.
        if (LChildLBRecords[I].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC)
          if ((FOldCBKMID == LChildLBRecords[I].GetAsInteger("CBKMID")) ||
            ((FOldCBKMID == -1) && LChildLBRecords[I].GetIsNull("CBKMID")))
          {
            if (ALBRecord.GetIsNull("CBKMID"))
              LChildLBRecords[I].SetIsNull("CBKMID", true);
            else
              LChildLBRecords[I].SetAsInteger("CBKMID", ALBRecord.GetAsInteger("CBKMID"));
            LChildLBRecords[I].SetAsBoolean("IsSelf", AIsUpdate);
            GetLBGSPModel().LogCommand();

            // The parent's CBKMID field is passed, so the data rows take the parent's value, which
            // the child now also holds.
            SyncDataZDTable(ALBRecord.FindField("CBKMID"), LChildLBRecords[I].GetAsInteger(GetLBKeyIDName()), AIsUpdate);
            // Grandchildren are compared with the same saved old values, so a value inherited
            // several levels down is followed all the way.
            SyncLBZDTable_UpdateChildLBRecord(LChildLBRecords[I], AIsUpdate);
            continue;
          }
        if (AIsUpdate && (!LChildLBRecords[I].GetAsBoolean("IsSelf")))
          UpdateGJRecord(LChildLBRecords[I], GetLBGJTable(), GetLBKeyIDName());
      }
    }

    /// <summary>
    /// Deletes the GJ rows, not the categories, of direct children whose CBKMMC and CBKMID already
    /// equal this category's.
    /// </summary>
    private void SyncLBZDTable_DelCBKMEqualRecords(IGSPRecord ALBRecord)
    {
      //删除下级记录中和本记录的CBKMID和科目名称都相同的记录
      IGSPRecordList LDelRecords = GSPEngine.Instance().CreateRecordList();
      IGSPRecordList LChildLBRecords = GetLBTable().CreateRecordList(
        string.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));
      for (int I = 0; I < LChildLBRecords.Count; I++)
        if ((LChildLBRecords[I].GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName()))
          && (LChildLBRecords[I].GetAsInteger("CBKMID") == ALBRecord.GetAsInteger("CBKMID")))
          LDelRecords.Add(LChildLBRecords[I]);
      if (LDelRecords.Count > 0)
        DeleteLBGJRecords(LDelRecords);
    }

    /// <summary>
    /// Sets the data rows of one category (CLLBID equal to ALBKeyID) that still hold
    /// FOldCBKMID/FOldCBKMMC to AField's value and deletes their GJ rows. On update, other rows
    /// that are not IsSelf get a GJ row flagged IsFromParentOrg. On reset (AIsUpdate false), the GJ
    /// rows of every non-IsSelf row are queued for deletion first.
    /// </summary>
    private void SyncDataZDTable(IGSPField AField, int ALBKeyID, bool AIsUpdate)
    {
      //找到所有归属与该LBKeyID的数据。
      //检查科目名称与之前保存的科目名称相同的，科目ID为NULL,或者等于之前的科目ID的纪录
      //如果匹配，更新科目ID为当前科目ID,并找出对应的GJTable纪录以删除（return的形式返回或直接删除）
      //如果不匹配，将GJTable中对应纪录的IsSelf属性置为False

      IGSPRecordList LDataRecords = GetDataTable().CreateRecordList(
        string.Format("({0}={1})", GetLBKeyIDName(), ALBKeyID));

      IGSPRecordList LDelDataRecords = GSPEngine.Instance().CreateRecordList();

      if (!AIsUpdate)
      {
        //如果恢复本级科目的值，状态置为False的，都改为True，并且将值变为上一级的值
        //如果恢复则将IsSelf为False的纪录对应到GJTable上，保证不丢失数据
        SyncDataZDTable_GetDataGJRecords(LDataRecords, LDelDataRecords);
      }
        if (_DoAfterUpdateDataCBKMIDHandler == null)
           _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
      // Detached so setting CBKMID here does not run DoAfterUpdateDataCBKMID for each row.
      TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLZDTable, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
      try
      {
        for (int I = 0; I < LDataRecords.Count; I++)
        {
          if ((LDataRecords[I].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC) &&
            ((FOldCBKMID == LDataRecords[I].GetAsInteger("CBKMID")) ||
              ((FOldCBKMID == -1) && LDataRecords[I].GetIsNull("CBKMID"))))
          {
            if (AField.IsNull)
              LDataRecords[I].SetIsNull("CBKMID", true);
            else
              LDataRecords[I].SetAsInteger("CBKMID", AField.AsInteger);

            // True after an edit, false after a reset, when the row again follows the parent
            // value.
            LDataRecords[I].SetAsBoolean("IsSelf", AIsUpdate);

            Module.BizModel.LogCommand();
            LDelDataRecords.Add(LDataRecords[I]);
          }
          else if (AIsUpdate && (!LDataRecords[I].GetAsBoolean("IsSelf")))
            UpdateGJRecord(LDataRecords[I], GetDataGJTable(), GetDataKeyIDName());

          // Runs inside the loop, so the GJ rows of the rows queued so far are removed on each
          // pass.
          if (LDelDataRecords.Count > 0)
            DeleteDataGJRecords(LDelDataRecords);
        }
      }
      finally
      {
        TriggerInstaller.AttachAfterUpdateFieldTrigger(_CLZDTable, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
      }
    }

    /// <summary>
    /// Marks a record as carrying a value from the parent organization: an existing GJ row only
    /// gets IsFromParentOrg true and keeps its CBKMID, while a missing row is created with the
    /// record's current CBKMID.
    /// </summary>
    private void UpdateGJRecord(IGSPRecord ARecord, IGSPTable AGJTable, string AKeyIDName)
    {
      //修改GJTable中对应的纪录为不是IsSelf,并且IsFromParentOrg置为True
      IGSPRecord LGJRecord = AGJTable.LocateEx(string.Format(CSelfRecordFilterExpr, AKeyIDName,
        ARecord.GetAsInteger(AKeyIDName), Module.ModuleContext.OrgID));
      if (LGJRecord != null)
      {
        LGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
        Module.BizModel.LogCommand();
      }
      else
      {
        LGJRecord = AGJTable.NewRecord();
        LGJRecord.SetAsInteger("BZJGID", Module.ModuleContext.OrgID);
        if (ARecord.GetIsNull("CBKMID"))
          LGJRecord.SetIsNull("CBKMID", true);
        else
          LGJRecord.SetAsInteger("CBKMID", ARecord.GetAsInteger("CBKMID"));
        LGJRecord.SetAsInteger(AKeyIDName, ARecord.GetAsInteger(AKeyIDName));
        LGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
        AGJTable.Append(LGJRecord);
        Module.BizModel.LogCommand();
      }
    }

    protected string GetDataCBKMIDName()
    {
      return "CBKMID";
    }

    /// <summary>
    /// Queues every non-IsSelf data row, so a reset drops their GJ rows too.
    /// </summary>
    private void SyncDataZDTable_GetDataGJRecords(IGSPRecordList ADataRecords, IGSPRecordList ADelRecords)
    {
      for (int I = 0; I < ADataRecords.Count; I++)
        if (!ADataRecords[I].GetAsBoolean("IsSelf"))
          ADelRecords.Add(ADataRecords[I]);
    }

    private IGSPTable GetDataTable()
    {
      IGSPTable LDataTable = Module.BizModel.TableByName(GetDataTableName());
      return LDataTable;
    }

    /// <summary>
    /// Same test as for data rows, but against the parent category found through ~CLLBPID; a
    /// top-level category with no parent fails the test and keeps its GJ row.
    /// </summary>
    private bool DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
    {
       //更新完成后，如果上级临列类别对应的科目等于它自身，并且满足科目ID相等，科目名称相同，则把该临列类别对应的GJTable纪录删除
      IGSPRecordList LGJDelRecords = GSPEngine.Instance().CreateRecordList();
      bool LIsNeedDelGJRecord = NeedDelGJRecordAfterUpdate(AField.Record, AField.Record.GetMasterRecord(GetLBForeignKeyIDName()));
      if (LIsNeedDelGJRecord)
      {
        LGJDelRecords.Add(AField.Record);
        DeleteLBGJRecords(LGJDelRecords); 
        return false;
      }
      return true;
    }

    /// <summary>
    /// Counterpart of DeleteDataGJRecords for CL_LBKMGJ keyed by CLLBID.
    /// </summary>
    private void DeleteLBGJRecords(IGSPRecordList ALBRecords)
    {
      //删除GJTable中选中的数据纪录
      string LIds = GEPSCLHelper.GetIDs(ALBRecords, GetLBKeyIDName());
      IGSPRecordList LGJRecords = GetLBGJTable().CreateRecordList(
        string.Format(CDeleteFilterExpr, GetLBKeyIDName(),
          LIds, Module.ModuleContext.OrgID));
      if (LGJRecords.Count > 0)
      {
        Module.BizModel.ModelIntf.BatchRemoveRecord(LGJRecords);
        Module.BizModel.LogCommand();
      }
    }

    private IGSPTable GetLBGJTable()
    {
      IGSPTable LGJTable = Module.BizModel.TableByName(GetLBGJTableName());
      return LGJTable;
    }
    /// <summary>
    /// Before-update trigger: only saves the old CBKMID (null as -1) and CBKMMC for the
    /// after-update handler, leaving ANewValue and ACanChange as they are.
    /// </summary>
    private void DoBeforeUpdateLBCBKMID(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
    {
      if (AField.IsNull)
        FOldCBKMID = -1;
      else
        FOldCBKMID = AField.AsInteger;
      FOldCBKMMC = AField.Record.GetAsString(GetCBKMMCFieldName());
    }

    /// <summary>
    /// Restores each selected category from the parent data submodel with the category after-update
    /// trigger detached, so the restored values are not handled as edits. GJ rows for categories
    /// that now match their parent, and for non-IsSelf descendants, are collected and deleted once
    /// at the end.
    /// </summary>
    private void ResetLBZDRecords()
    {
      IGSPRecordList LDelRecords = GSPEngine.Instance().CreateRecordList();
      IGSPRecordList LLBRecords = ggLB.GetSelectedRecords();

        if (_DoAfterUpdateLBCBKMIDHandler == null)
           _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBCBKMID);
      TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
      try
      {
        for (int I = 0; I < LLBRecords.Count; I++)
        {
          IGSPRecord LRecord = GetParentLBTable().Locate(GetLBKeyIDName(), new object[] { LLBRecords[I].GetAsInteger(GetLBKeyIDName()) });
          if (LRecord != null)
          {
            // Set directly from the row, so the data and child sync below compare against this
            // category's values before the restore.
            FOldCBKMID = LLBRecords[I].GetAsInteger("CBKMID"); 
            FOldCBKMMC = LLBRecords[I].GetAsString(GetCBKMMCFieldName());
            if (LRecord.GetIsNull("CBKMID"))
              LLBRecords[I].SetIsNull("CBKMID", true);
            else
              LLBRecords[I].SetAsInteger("CBKMID", LRecord.GetAsInteger("CBKMID"));
            // IsSelf false: the category now follows the parent value.
            LLBRecords[I].SetAsBoolean("IsSelf", false);
            GetLBGSPModel().LogCommand();

            if (!ResetLBZDRecords_IsEqualToLBPID(LLBRecords[I], LDelRecords))
              UpdateGJRecord(LLBRecords[I], GetLBGJTable(), GetLBKeyIDName());

            // Both syncs run with AIsUpdate false, so matched rows are marked not IsSelf.
            SyncDataZDTable(LLBRecords[I].FindField("CBKMID"), LLBRecords[I].GetAsInteger(GetLBKeyIDName()), false);
            SyncLBZDTable(LLBRecords[I].FindField("CBKMID"), false);
            // SyncLBZDTable reattaches the trigger in its finally block, so it is detached again
            // for the rest of the loop.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);

            ResetLBZDRecords_GetLBGJRecords(LLBRecords[I], LDelRecords);
          }
        }
        // Deletion happens once after the loop, for all categories collected by the two helpers.
        if (LDelRecords.Count > 0)
          DeleteLBGJRecords(LDelRecords);
      }
      finally
      {
        TriggerInstaller.AttachAfterUpdateFieldTrigger(_CLLBZDTable, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler);
      }
    }

    private IGSPTable GetParentLBTable()
    {
      IGSPTable LZDTable = smGetParentData.TableByName(GetLBTableName());
      return LZDTable;
    }

    /// <summary>
    /// Recursively queues every descendant category that is not IsSelf; IsSelf descendants are not
    /// queued, but their own children are still visited.
    /// </summary>
    private void ResetLBZDRecords_GetLBGJRecords(IGSPRecord ALBRecord, IGSPRecordList ADelRecords)
    {
      IGSPRecordList LChildLBRecords = GetLBTable().CreateRecordList(
        string.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));

      for (int I = 0; I < LChildLBRecords.Count; I++)
      {
        if (!LChildLBRecords[I].GetAsBoolean("IsSelf"))
          ADelRecords.Add(LChildLBRecords[I]);
        ResetLBZDRecords_GetLBGJRecords(LChildLBRecords[I], ADelRecords);
      }
    }

    /// <summary>
    /// Queues the category and returns true when there is no parent category, the parent is not
    /// IsSelf, or the parent has the same CBKMID and CBKMMC; otherwise returns false and the caller
    /// keeps an inherited GJ row.
    /// </summary>
    private bool ResetLBZDRecords_IsEqualToLBPID(IGSPRecord ALBRecord, IGSPRecordList ADelRecords)
    {
      IGSPRecord LPLBRecord = ALBRecord.GetMasterRecord(GetLBForeignKeyIDName());
      if ((LPLBRecord == null) || (!LPLBRecord.GetAsBoolean("IsSelf")) ||
        ((LPLBRecord.GetAsInteger("CBKMID") == ALBRecord.GetAsInteger("CBKMID")) &&
          (LPLBRecord.GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName()))))
        { 
          ADelRecords.Add(ALBRecord);
          return true;
        }
      return false;
    }

    /// <summary>
    /// Restores each selected data row, then either flags its GJ row as inherited or queues it for
    /// a single batch deletion at the end.
    /// </summary>
    private void ResetDataZDRecords()
    {
      IGSPRecordList LDelRecords = GSPEngine.Instance().CreateRecordList();
      IGSPRecordList LDataRecords = ggData.GetSelectedRecords();
      for (int I = 0; I < LDataRecords.Count; I++)
      {
        ResetDataZDRecords_ResetDataZDRecord(LDataRecords[I]);
        if (!ResetDataZDRecords_IsEqualToLB(LDataRecords[I], LDelRecords))
          UpdateGJRecord(LDataRecords[I], GetDataGJTable(), GetDataKeyIDName());
      }
      if (LDelRecords.Count > 0)
        DeleteDataGJRecords(LDelRecords);
    }

    /// <summary>
    /// Looks the row up in the parent data submodel by CLLBID and CLID and in the current category
    /// table. When parent category and parent data row hold the same CBKMID, the row follows its
    /// current category's CBKMID and IsSelf; otherwise it takes the parent data row's CBKMID with
    /// IsSelf false. Nothing changes if either parent row is missing.
    /// </summary>
    private void ResetDataZDRecords_ResetDataZDRecord(IGSPRecord ARecord)
    {
      //查询父临列类别，父类别的科目ID
      IGSPRecord LParentLBRecord = GetParentLBTable().Locate(GetLBKeyIDName(), new object[] { ARecord.GetAsInteger(GetLBKeyIDName()) });
      IGSPRecord LParentRecord = GetParentDataTable().Locate(GetDataKeyIDName(), new object[] { ARecord.GetAsInteger(GetDataKeyIDName()) });
      IGSPRecord LLBRecord = GetLBTable().Locate(GetLBKeyIDName(), new object[] { ARecord.GetAsInteger(GetLBKeyIDName()) });
        if (_DoAfterUpdateDataCBKMIDHandler == null)
           _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
      TriggerInstaller.DetachAfterUpdateFieldTrigger(_CLZDTable, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
      try
      {
        if ((LParentRecord != null) &&(LParentLBRecord!=null))
        {
          // Example: parent category 5 and parent row 5 means the row inherited from its category,
          // so it copies the local category; parent row 8 means the parent row held its own value,
          // which is copied as is.
          if (LParentLBRecord.GetAsInteger("CBKMID") == LParentRecord.GetAsInteger("CBKMID"))
          {
            if (LLBRecord.GetIsNull("CBKMID"))
              ARecord.SetIsNull("CBKMID", true);
            else
              ARecord.SetAsInteger("CBKMID", LLBRecord.GetAsInteger("CBKMID"));
            ARecord.SetAsBoolean("IsSelf", LLBRecord.GetAsBoolean("IsSelf"));
          }
          else
          {
            if (LParentRecord.GetIsNull("CBKMID"))
              ARecord.SetIsNull("CBKMID", true);
            else
              ARecord.SetAsInteger("CBKMID", LParentRecord.GetAsInteger("CBKMID"));
            ARecord.SetAsBoolean("IsSelf", false);
          }
          Module.BizModel.LogCommand();
        }
      }
      finally
      {
        TriggerInstaller.AttachAfterUpdateFieldTrigger(_CLZDTable, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler);
      }
    }

    /// <summary>
    /// Finds the row's category via the ~CLLBID master link and relocates it in the category
    /// submodel. Queues the row and returns true when there is no category, the category is not
    /// IsSelf, or it has the same CBKMID and CBKMMC.
    /// </summary>
    private bool ResetDataZDRecords_IsEqualToLB(IGSPRecord ADataRecord, IGSPRecordList ADelRecords)
    {
      IGSPRecord LLBRecord = null;
      IGSPRecord LPLBRecord = ADataRecord.GetMasterRecord("~" + GetLBKeyIDName());
      if (LPLBRecord != null)
        LLBRecord = GetLBTable().Locate(GetLBKeyIDName(), new object[] { LPLBRecord.GetAsInteger(GetLBKeyIDName()) });

      if ((LLBRecord == null) || (!LLBRecord.GetAsBoolean("IsSelf")) ||
        ((LLBRecord.GetAsInteger("CBKMID") == ADataRecord.GetAsInteger("CBKMID")) &&
          (LLBRecord.GetAsString(GetCBKMMCFieldName()) == ADataRecord.GetAsString(GetCBKMMCFieldName()))))      
        {
          ADelRecords.Add(ADataRecord);
          return true;
        }
      return false;
    }

    private IGSPTable GetParentDataTable()
    {
      IGSPTable LZDTable = smGetParentData.TableByName(GetDataTableName());
      return LZDTable;
    }

    /// <summary>
    /// Loads the parent data for the category, then restores the selected data rows.
    /// </summary>
    public void Reset_Executing(int ACLLBID)
    {
      //取得ACLLBID纪录的父类别
      acReset_Executing_GetParentDataModel(ACLLBID);

      //计算该父类别对应保存的GJTable中，有哪些属于调用的
      //根据选中的ZD纪录是否是数据表中的纪录，恢复这些纪录的科目ID
      ResetDataZDRecords();
    }

    /// <summary>
    /// Same as Reset_Executing, but restores the selected category rows and their subtrees.
    /// </summary>
    public void LBReset_Executing(int ACLLBID)
    {
      acReset_Executing_GetParentDataModel(ACLLBID);
      ResetLBZDRecords();
    }

    /// <summary>
    /// Adds the CLLBID filter and rebuilds the parent data submodel, which both reset paths read
    /// through GetParentLBTable and GetParentDataTable.
    /// </summary>
    private void acReset_Executing_GetParentDataModel(int ACLLBID)
    {
      GEPSDBUtils.AddIntegerFilterParameter(smGetParentData, "CLLBID", ACLLBID.ToString());
      GEPSModuleUtils.RebuildModel(smGetParentData);
    }

    /// <summary>
    /// Removes the three field triggers so the tables stop calling into this object.
    /// </summary>
    public void Done()
    {
      DeleteFieldTriggers();
    }
  }
}
