/*
 * Edits a two-level dictionary in one grid frame. Categories come from CB_FYFL in the left view
 * (tblData) and items from CB_FYXM in the right view (vpiFYXM over tblFYXM). Insert, delete and
 * Excel import/export actions recompute whether they are enabled in their Updating handlers, and
 * the right view follows the organisation filter chosen in the base frame. After each load, field
 * triggers are attached to the CBKMID column of both tables. A before-update trigger on a category
 * saves the old CBKMID and CBKMMC into FOldCBKMID and FOldCBKMMC; the after-update triggers then
 * read them to cascade the new value to child categories and their items and to keep
 * per-organisation override rows in CB_FYFLKMGJ and CB_FYXMKMGJ in step, so the before trigger
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using System.Data;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Common;
using Braletor.Common;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.FYXMZD
{
    [ToolboxItem(false)]
    [GEPSTypeRegisterAttribute(GEPSType.Component, Key = "TGEPSFYXMZDFrame", DisplayName = "费用项目字典")]
    public class GEPSFYXMZDFrame : GEPSModuleGridFrame
    {
        /// <summary>
        /// Shown when the category to delete, or one of its descendants, has items (HasFYXM).
        /// </summary>
        private const string rsDeleteConfirmMsg = "删除分类将删除此分类下的费用项，是否确认删除？";
        private const string SFYFLTableName = "CB_FYFL";
        private const string SFYXMTableName = "CB_FYXM";
        /// <summary>
        /// Filter for one organisation's override rows of several keys: {0} is the key field name,
        /// {1} the ID list from GEPSCLHelper.GetIDs, and {2} the current OrgID.
        /// </summary>
        private const string CDeleteFilterExpr = "({0} in {1}) and (BZJGID = {2})";
		/// <summary>
		/// Filter for the single override row of one key owned by the current organisation, e.g.
		/// key FYXMID, ID 7 and org 3 give "(FYXMID = 7) and (BZJGID = 3)".
		/// </summary>
		private const string CSelfRecordFilterExpr = "({0} = {1}) and (BZJGID = {2})";
        /// <summary>
        /// Category CBKMID before the pending change, set by DoBeforeUpdateLBCBKMID, where -1
        /// stands for null. The cascade methods read it to tell which children still carry the old
        /// value.
        /// </summary>
        private int FOldCBKMID;
        /// <summary>
        /// Category CBKMMC before the pending change; it is always compared together with
        /// FOldCBKMID.
        /// </summary>
        private string FOldCBKMMC;
        /// <summary>
        /// Delegates are kept in fields so the same instances can be detached and reattached around
        /// cascading writes.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateDataCBKMIDHandler;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateLBCBKMIDHandler;
        private TGSPBeforeUpdateFieldHandler _DoBeforeUpdateLBCBKMIDHandler;

        /// <summary>
        /// True when ModuleCode contains "CBKMGJ" at a position after the first character; a code
        /// starting with it gives false. In that mode OnAfterLoadData hides the editing actions and
        /// the org filter bar.
        /// </summary>
        private bool IsCBKMGJModule
        {
            get
            {
                return base.ModuleCode.IndexOf("CBKMGJ") > 0; ;
            }
        }

        public GEPSFYXMZDFrame()
        {
            InitializeComponent();
        }

        #region 事件

        /// <summary>
        /// The handlers are created here, before any load, because OnAfterLoadData attaches them.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            ggData.ConfigPath = "MODULE.FYXMZD";

            _DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDataCBKMID);
            _DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBCBKMID);
            _DoBeforeUpdateLBCBKMIDHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateLBCBKMID);
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Read by acDelete's EnableExpr (@dsModule.CreateBySelf); it is false until the first
            // idle pass sets it.
            base.AddModuleStateField("CreateBySelf", "False", Braletor.GSP.Core.TGSPDataType.BLFld);
        }

        protected override void OnIdleProcess()
        {
            base.OnIdleProcess();
            // Recomputed on each idle pass: true only when a record is current and its BZJGID
            // equals the logged-in organisation, so delete is offered only for the organisation's
            // own rows.
            base.SetModuleStateValue("CreateBySelf", dsData.CurrentRecord != null && dsData.CurrentRecord.GetAsInteger("BZJGID") == base.ModuleContext.OrgID);
        }

        protected override void AfterSelectFilterOrg(TreeNode ANode)
        {
            base.AfterSelectFilterOrg(ANode);
            UpdateFYXMViewFilter();
        }

        /// <summary>
        /// Builds vpiFYXM.Filter from the FilterOrgID module state. -1 shows items whose BZJGID
        /// exists in OrgTree, -2 shows the current organisation only, and any other value shows
        /// that organisation. For example, org 5 with child inclusion gives "(BZJGID = 5) or
        /// (OrgTree... and Org.OrgID[(OrgID = ?BZJGID) and IsChildRecord(OrgPID, 5)].EXIST)".
        /// </summary>
        private void UpdateFYXMViewFilter()
        {
            int filterOrgId = (int)this.GetModuleStateValue("FilterOrgID");
            //按机构过滤的表达式
            string filterExpr;
            if (filterOrgId == -1)
            {
                filterExpr = "(OrgTree.OrgID[OrgID = ?BZJGID].EXIST)";
            }
            else if (filterOrgId == -2)
            {
                filterExpr = string.Format("(BZJGID = {0})", this.ModuleContext.OrgID);
            }
            else
            {
                filterExpr = string.Format("(BZJGID = {0})", filterOrgId);
            }
                        
            //过滤包含下级机构
            if (filterOrgId != -1 && filterOrgId != -2 && (bool)this.GetModuleStateValue("FilterIncludeChild"))
            {
                filterExpr = filterExpr + " or "
                    + string.Format("(OrgTree.OrgID[OrgID = ?BZJGID].EXIST" +
                        " and Org.OrgID[(OrgID = ?BZJGID) and IsChildRecord(OrgPID, {0})].EXIST)", filterOrgId);
            }

            vpiFYXM.Filter = filterExpr;
        }

        /// <summary>
        /// Keeps the item view in step when the include-child flag toggles, as AfterSelectFilterOrg
        /// does when the organisation changes.
        /// </summary>
        protected override void DoAfterFilterIncludeChild(IGSPField field, bool isExprUpdate)
        {
            base.DoAfterFilterIncludeChild(field, isExprUpdate);
            UpdateFYXMViewFilter();
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            this.smModule.Arguments.SetValue<string>("ModuleFilterOrgIDs", "");
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Excel export is shown only when item insertion is visible.
            if (acInsertFYXM.Visible)
                this.acExportExcel.VisibleExpr = "true";

            if (IsCBKMGJModule)
            {
                acDelete.VisibleExpr = "false";
                acInsert.VisibleExpr = "false";
                acInsertChildFYFL.VisibleExpr = "false";
                acInsertFYXM.VisibleExpr = "false";
                acImportExcel.VisibleExpr = "false";
                acExportExcel.VisibleExpr = "false";
                tbOrgFilter.Visible = false;
            }

            // Attached after each load. Item CBKMID changes go to DoAfterUpdateDataCBKMID.
            // Category changes go through DoBeforeUpdateLBCBKMID first and then
            // DoAfterUpdateLBCBKMID. Column names come from the virtual getters.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblFYXM, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, GetLBCBKMIDName(), _DoAfterUpdateLBCBKMIDHandler, true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblData, GetLBCBKMIDName(), _DoBeforeUpdateLBCBKMIDHandler, true, true);
        }

        /// <summary>
        /// Adding a category needs modify and add rights, ModuleContext.EntGroup set, and either no
        /// current record or a current record from the category table.
        /// </summary>
        private void acInsert_Updating(object sender, EventArgs e)
        {
            //只有在分类视图才可以插入
            acInsert.Enabled = this.CanModify() && this.CanAdd() && base.ModuleContext.EntGroup && (dsData.CurrentRecord == null || dsData.CurrentRecord != null && dsData.CurrentRecord.Table.Name.ToUpper().Equals(tblData.TableName.ToUpper()));
        }

        private void acInsert_BeforeInsert(object sender, Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeOperateEventArgs e)
        {
            // Only when the current category has a parent (FYFLPID not 0) does the new category
            // copy that parent, CBKMID and IsSelf, which makes it a sibling. At root level or with
            // no selection, no defaults are set.
            if (dsData.CurrentRecord == null || dsData.CurrentRecord.GetAsInteger("FYFLPID") == 0) return;
            e.Record.SetValue("FYFLPID", dsData.CurrentRecord.GetValue("FYFLPID"));
            e.Record.SetValue("CBKMID", dsData.CurrentRecord.GetValue("CBKMID"));
            e.Record.SetValue("IsSelf", dsData.CurrentRecord.GetValue("IsSelf"));
        }

        /// <summary>
        /// Adding an item needs add rights and a current record from either table. The designer-set
        /// field values then take FYFLID and IsSelf from the current record and BZJGID from the
        /// module's OrgID.
        /// </summary>
        private void acInsertFYXM_Updating(object sender, EventArgs e)
        {
            acInsertFYXM.Enabled = this.CanAdd() && dsData != null && ((dsData.CurrentRecord != null && dsData.CurrentRecord.Table.Name.ToUpper().Equals(SFYFLTableName, StringComparison.CurrentCultureIgnoreCase))
                || (dsData.CurrentRecord != null && dsData.CurrentRecord.Table.Name.ToUpper().Equals(SFYXMTableName, StringComparison.CurrentCultureIgnoreCase)));
        }

        /// <summary>
        /// A child category can be added only under a current category record.
        /// </summary>
        private void acInsertChildFYFL_Updating(object sender, EventArgs e)
        {
            acInsertChildFYFL.Enabled = this.CanModify() && dsData != null && dsData.CurrentRecord != null && dsData.CurrentRecord.Table.Name.ToUpper().Equals(SFYFLTableName, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// acDelete has AutoExecuteTarget off, so this handler decides what runs. A category goes
        /// through the normal target, after a Yes/No confirmation only when it or a descendant has
        /// items; answering No deletes nothing. A single selected item also uses the normal target.
        /// With several items selected, only those whose BZJGID is the current organisation are
        /// removed in one batch and logged; rows of other organisations are skipped without notice.
        /// </summary>
        private void acDelete_Executing(object sender, EventArgs e)
        {
            if (dsData.CurrentRecord.Table.Name.ToUpper().Equals(SFYFLTableName, StringComparison.CurrentCultureIgnoreCase))
            {
                //选择分类进行删除操作前的判断
                if (dsData.CurrentRecord.GetAsBoolean("HasFYXM") || dsData.CurrentRecord.Table.CreateRecordList(string.Format("(IsChildRecord(FYFLPID, {0}) and HasFYXM)", this.dsData.CurrentRecord.GetValue("FYFLID"))).Count > 0)
                {
                    if (MsgBox.ConfirmDlgYesNo(rsDeleteConfirmMsg) != System.Windows.Forms.DialogResult.Yes)
                        return;
                }
                this.acDelete.ExecuteTarget(sender);
                return;
            }
            if (this.ggData.GetSelectedRecords().Count == 1)
            {
                this.acDelete.ExecuteTarget(sender);
                return;
            }
            IGSPRecordList selectRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList records = this.ggData.GetSelectedRecords();
            // The command-log position and module data state are saved so that a failure in the
            // batch removal rolls both back in the finally block.
            int commandPosition = this.BizModel.CommandLog.CommandLog.Position;
            DataState backupDataState = dataStateModule;
            bool succeed = false;
            try
            {
                for (int i = 0; i < records.Count; i++)
                {
                    if (records[i].GetAsInteger("BZJGID") == this.ModuleContext.OrgID)
                    {
                        selectRecords.Add(records[i]);
                    }
                }
                if (selectRecords.Count > 0)
                {
                    this.BizModel.ModelIntf.BatchRemoveRecord(selectRecords);
                    this.BizModel.LogCommand();
                }
                // Set only after the batch completes; any exception leaves it false, triggers the
                // restore, and then propagates.
                succeed = true;
            }
            finally
            {
                if (!succeed)
                {
                    this.BizModel.CommandLog.CommandLog.Position = commandPosition;
                    dataStateModule = backupDataState;
                }
            }
        }
        #endregion

        #region 费用项目

        private void DoExport()
        {
            // The left view is sorted by _SeqNoComb so categories are exported in that order.
            IGSPView leftView = this.vpiData.View;
            IGSPView rightView = vpiFYXM.View;
            leftView.Sort("_SeqNoComb");
            GEPSFYXMZDExcelExporter exporter = new GEPSFYXMZDExcelExporter();
            exporter.Execute(this.OrgOption, leftView, rightView);
        }


        private void DoImport()
        {
            try
            {
                // The importer writes through ModelIntf using both views and the current OrgID,
                // and the result is then logged as one command. On any failure the message is
                // shown as an error and nothing is logged.
                GEPSFYXMZDExcelImporter.Execute(this.BizModel.ModelIntf, vpiData.View, vpiFYXM.View, this.ModuleContext.OrgID);
                this.BizModel.LogCommand();

            }
            catch (Exception ex)
            {
                Braletor.GEPS.Common.GEPSException.GEPSError(ex.Message);
            }
        }


        private void acFYXMZDExport_Executing(object sender, EventArgs e)
        {

            DoExport();
        }


        private void acFYXMZDImport_Executing(object sender, EventArgs e)
        {

            DoImport();
        }


        #region 科目属性相关
        /// <summary>
        /// The column and table names used by the subject sync are protected virtual, so a derived
        /// frame can run the same cascade on another category/item table pair by overriding them.
        /// "Data" names refer to the item side and "LB" names to the category side.
        /// </summary>
        protected virtual string GetDataCBKMIDName()
        {
            return "CBKMID";
        }

        protected virtual string GetLBCBKMIDName()
        {
            return "CBKMID";
        }

        protected virtual string GetDataGJTableName()
        {
            return "CB_FYXMKMGJ";
        }

        protected virtual string GetDataKeyIDName()
        {
            return "FYXMID";
        }

        protected virtual string GetDataTableName()
        {
            return SFYXMTableName;
        }

        protected virtual string GetLBGJTableName()
        {
            return "CB_FYFLKMGJ";
        }

        protected virtual string GetLBKeyIDName()
        {
            return "FYFLID";
        }

        protected virtual string GetLBTableName()
        {
            return SFYFLTableName;
        }

        /// <summary>
        /// Relation name passed to GetMasterRecord to reach a category's parent category.
        /// </summary>
        protected virtual string GetLBForeignKeyIDName()
        {
            return "~FYFLPID";
        }

        protected virtual string GetLBPIDName()
        {
            return "FYFLPID";
        }
        private string GetCBKMMCFieldName()
        {
            return "CBKMMC";
        }

        private string GetIsFromParentOrgFieldName()
        {
            return "IsFromParentOrg";
        }
        #endregion


        #region 右侧科目触发器方法
        /// <summary>
        /// Runs after an item's CBKMID changes while the trigger is attached. If the item now
        /// matches its category, its override rows are deleted; otherwise the current
        /// organisation's row in the item override table is written.
        /// </summary>
        private void DoAfterUpdateDataCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            if (DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(AField))
            {
                SyncGJTableAfterUpdate(AField, GetDataGJTableName(), GetDataKeyIDName());
            }
        }
        #endregion


        #region 科目更改后工具方法
        /// <summary>
        /// Writes the current organisation's override row for the changed record in AGJTable. An
        /// existing row gets the new CBKMID (or null) and IsFromParentOrg false; otherwise a new
        /// row with BZJGID, CBKMID and the key is appended. In both cases the edited record is
        /// marked IsSelf and the change is logged.
        /// </summary>
        private void SyncGJTableAfterUpdate(IGSPField AField, String AGJTableName, String AKeyIDName)
        {
            IGSPTable tmpGJTable = this.BizModel.TableByName(AGJTableName, "");
            IGSPRecord selfGJRecord = tmpGJTable.LocateEx(
                String.Format(CSelfRecordFilterExpr,
                              AKeyIDName,
                              AField.Record.GetAsInteger(AKeyIDName),
                              this.ModuleContext.OrgID));
            if (selfGJRecord != null)
            {
                if (AField.IsNull)
                {
                    selfGJRecord.SetIsNull("CBKMID", true);
                }
                else
                {
                    selfGJRecord.SetAsInteger("CBKMID", AField.AsInteger);
                }
                selfGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), false);
                AField.Record.SetAsBoolean("IsSelf", true);

                this.BizModel.LogCommand();
                return;
            }

            selfGJRecord = tmpGJTable.NewRecord();

            selfGJRecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
            if (AField.IsNull)
            {
                selfGJRecord.SetIsNull("CBKMID", true);
            }
            else
            {
                selfGJRecord.SetAsInteger("CBKMID", AField.AsInteger);
            }
            selfGJRecord.SetAsInteger(AKeyIDName, AField.Record.GetAsInteger(AKeyIDName));

            tmpGJTable.Append(selfGJRecord);
            AField.Record.SetAsBoolean("IsSelf", true);

            this.BizModel.LogCommand();
        }

        /// <summary>
        /// Finds the item's category by the FYFLID stored on the item. When
        /// NeedDelGJRecordAfterUpdate says the item now equals its category, the item's override
        /// rows for this organisation are deleted and false is returned, so no new row is written.
        /// </summary>
        private bool DoAfterUpdateDataCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
        {
            IGSPRecordList lbRecords = GSPEngine.Instance().CreateRecordList();
            object[] lbKeys = { AField.Record.GetAsInteger(GetLBKeyIDName()) };
            IGSPRecord lbRecord = GetLBTable().Locate(GetLBKeyIDName(), lbKeys);
            bool delGJ = NeedDelGJRecordAfterUpdate(AField.Record, lbRecord);
            if (delGJ)
            {
                lbRecords.Add(AField.Record);
                DeleteDataGJRecords(lbRecords);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Nothing is logged when no row matches; LogCommand runs only after rows are removed.
        /// </summary>
        private void DeleteDataGJRecords(IGSPRecordList ADataRecords)
        {
            string keyIds = GEPSCLHelper.GetIDs(ADataRecords, this.GetDataKeyIDName());
            IGSPRecordList delGJRecords = GetDataGJTable().CreateRecordList(
                string.Format(CDeleteFilterExpr,
                this.GetDataKeyIDName(),
                keyIds,
                this.ModuleContext.OrgID));
            if (delGJRecords.Count > 0)
            {
                this.BizModel.ModelIntf.BatchRemoveRecord(delGJRecords);
                this.BizModel.LogCommand();
            }
        }

        private IGSPTable GetDataGJTable()
        {
            IGSPTable table = this.BizModel.TableByName(GetDataGJTableName(), "");
            return table;
        }

        /// <summary>
        /// True only when the parent record exists, has IsSelf set, and has both the same CBKMID
        /// and the same CBKMMC as ARecord. For example, parent 12/"A" with child 12/"A" gives true,
        /// while child 12/"B" gives false.
        /// </summary>
        private bool NeedDelGJRecordAfterUpdate(IGSPRecord ARecord, IGSPRecord ALBRecord)
        {
            if ((ALBRecord != null) && (bool)ALBRecord.GetAsBoolean("IsSelf"))
            {
                if (ALBRecord.GetAsInteger("CBKMID").Equals(ARecord.GetAsInteger("CBKMID"))
                    && ALBRecord.GetAsString(GetCBKMMCFieldName()) == ARecord.GetAsString(GetCBKMMCFieldName()))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion


        #region 左侧科目触发器方法
        protected IGSPTable GetLBTable()
        {
            IGSPTable table = this.BizModel.TableByName(GetLBTableName(), "");
            return table;
        }

        /// <summary>
        /// Runs after a category's CBKMID changes. The category's own override row is deleted if
        /// the category now equals its parent, and written otherwise. Then its items and,
        /// recursively, child categories that still held the old value (FOldCBKMID/FOldCBKMMC) are
        /// moved to the new one.
        /// </summary>
        private void DoAfterUpdateLBCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            if (DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(AField))
            {
                this.SyncGJTableAfterUpdate(AField, GetLBGJTableName(), GetLBKeyIDName());
            }
            //自动更新右侧数据科目
            SyncDataZDTable(AField, AField.Record.GetAsInteger(GetLBKeyIDName()), true);
            //自动更新左侧科目
            SyncLBZDTable(AField, true);
        }

        /// <summary>
        /// Child override rows that already equal the new value are removed first. The category
        /// trigger is detached while children are rewritten, so their CBKMID writes do not re-enter
        /// DoAfterUpdateLBCBKMID, and finally reattaches it even if the cascade throws.
        /// </summary>
        private void SyncLBZDTable(IGSPField AField, bool AIsUpdate)
        {
            SyncLBZDTable_DelCBKMEqualRecords(AField.Record);
            // Recreates the delegate if it is missing, so detach and reattach use one instance.
            if (this._DoAfterUpdateLBCBKMIDHandler == null)
            {
                this._DoAfterUpdateLBCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateLBCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, GetLBCBKMIDName(), this._DoAfterUpdateLBCBKMIDHandler, true);
            try
            {
                SyncLBZDTable_UpdateChildLBRecord(AField.Record, AIsUpdate);
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, GetLBCBKMIDName(), this._DoAfterUpdateLBCBKMIDHandler, true, true);
            }
        }

        /// <summary>
        /// 更新左侧子记录科目
        /// </summary>
        private void SyncLBZDTable_UpdateChildLBRecord(IGSPRecord ALBRecord, bool AIsUpdate)
        {
            // Walks direct children only; the recursion in the match branch reaches deeper levels.
            // Example: the parent changes from 10 to 20 with FOldCBKMMC "A". Child X with 10/"A"
            // becomes 20, and its items and children follow. Child Y with 30/"A" keeps 30 and, if
            // not IsSelf, gets an override row marked IsFromParentOrg.
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(String.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));
            for (int i = 0; i < childLBRecords.Count; i++)
            {
                if (childLBRecords[i].GetAsString(GetCBKMMCFieldName()) == FOldCBKMMC
                    && (FOldCBKMID == childLBRecords[i].GetAsInteger("CBKMID") || (FOldCBKMID == -1 && childLBRecords[i].GetIsNull("CBKMID"))))
                {
                    if (ALBRecord.GetIsNull("CBKMID"))
                    {
                        childLBRecords[i].SetIsNull("CBKMID", true);
                    }
                    else
                    {
                        childLBRecords[i].SetAsInteger("CBKMID", ALBRecord.GetAsInteger("CBKMID"));
                    }
                    childLBRecords[i].SetAsBoolean("IsSelf", AIsUpdate);
                    this.BizModel.LogCommand();
                    // Passes the parent's CBKMID field, which holds the value just written to the
                    // child, to update that child's items.
                    SyncDataZDTable(ALBRecord.FindField("CBKMID"), childLBRecords[i].GetAsInteger(GetLBKeyIDName()), AIsUpdate);

                    SyncLBZDTable_UpdateChildLBRecord(childLBRecords[i], AIsUpdate);
                }
                else
                {
                    if (AIsUpdate && childLBRecords[i].GetAsBoolean("IsSelf") == false)
                    {
                        UpdateGJRecord(childLBRecords[i], GetLBGJTable(), GetLBKeyIDName());
                    }
                }
            }
        }

        /// <summary>
        /// Collects direct children whose CBKMMC and CBKMID already equal the category's, then
        /// removes the current organisation's override rows for them.
        /// </summary>
        private void SyncLBZDTable_DelCBKMEqualRecords(IGSPRecord ALBRecord)
        {
            IGSPRecordList delGJRecords = GSPEngine.Instance().CreateRecordList();
            IGSPRecordList childLBRecords = GetLBTable().CreateRecordList(String.Format("{0}={1}", GetLBPIDName(), ALBRecord.GetAsInteger(GetLBKeyIDName())));
            for (int i = 0; i < childLBRecords.Count; i++)
            {
                if (childLBRecords[i].GetAsString(GetCBKMMCFieldName()) == ALBRecord.GetAsString(GetCBKMMCFieldName())
                    && childLBRecords[i].GetAsInteger("CBKMID").Equals(ALBRecord.GetAsInteger("CBKMID")))
                {
                    delGJRecords.Add(childLBRecords[i]);
                }
            }
            if (delGJRecords.Count > 0)
            {
                DeleteLBGJRecords(delGJRecords);
            }
        }

        /// <summary>
        /// Updates items of category ALBKeyID that still carry the old value. When AIsUpdate is
        /// false, each item not marked IsSelf is queued for override-row deletion first. The item
        /// trigger is detached so these writes skip DoAfterUpdateDataCBKMID, and it is reattached
        /// in finally.
        /// </summary>
        private void SyncDataZDTable(IGSPField AField, int ALBKeyID, bool AIsUpdate)
        {
            IGSPRecordList MDRecords = GetDataTable().CreateRecordList(String.Format("({0}={1})", GetLBKeyIDName(), ALBKeyID));
            IGSPRecordList delGJRds = GSPEngine.Instance().CreateRecordList();
            if (!AIsUpdate)
            {
                SyncDataZDTable_GetDataGJRecords(MDRecords, delGJRds);
            }
            if (this._DoAfterUpdateDataCBKMIDHandler == null)
            {
                this._DoAfterUpdateDataCBKMIDHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateDataCBKMID);
            }
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblFYXM, this.GetDataCBKMIDName(), this._DoAfterUpdateDataCBKMIDHandler, true);
            try
            {
                for (int i = 0; i < MDRecords.Count; i++)
                {
                    if (MDRecords[i].GetAsString(this.GetCBKMMCFieldName()) == this.FOldCBKMMC
                        && (this.FOldCBKMID == MDRecords[i].GetAsInteger("CBKMID") || (this.FOldCBKMID == -1 && MDRecords[i].GetIsNull("CBKMID"))))
                    {
                        if (AField.IsNull)
                        {
                            MDRecords[i].SetIsNull("CBKMID", true);
                        }
                        else
                        {
                            MDRecords[i].SetAsInteger("CBKMID", AField.AsInteger);
                        }
                        MDRecords[i].SetAsBoolean("IsSelf", AIsUpdate);
                        this.BizModel.LogCommand();
                        // Matched items are queued so their current-organisation override rows are
                        // removed, since they now follow the category.
                        delGJRds.Add(MDRecords[i]);
                    }
                    else
                    {
                        // Unmatched items not marked IsSelf get an override row through
                        // UpdateGJRecord, flagged IsFromParentOrg.
                        if (AIsUpdate && MDRecords[i].GetAsBoolean("IsSelf") == false)
                        {
                            UpdateGJRecord(MDRecords[i], GetDataGJTable(), GetDataKeyIDName());
                        }
                    }

                    // Runs after each record, on the growing queue of items.
                    if (delGJRds.Count > 0)
                    {
                        DeleteDataGJRecords(delGJRds);
                    }
                }
            }
            finally
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblFYXM, GetDataCBKMIDName(), _DoAfterUpdateDataCBKMIDHandler, true, true);
            }
        }

        /// <summary>
        /// Ensures the current organisation has an override row for ARecord in AGJTable, flagged
        /// IsFromParentOrg. An existing row only gets the flag and keeps its CBKMID; a new row
        /// copies ARecord's CBKMID (or null) and key.
        /// </summary>
        private void UpdateGJRecord(IGSPRecord ARecord, IGSPTable AGJTable, string AKeyIDName)
        {
            IGSPRecord currGJRecord = AGJTable.LocateEx(
                String.Format(CSelfRecordFilterExpr,
                              AKeyIDName,
                              ARecord.GetAsInteger(AKeyIDName),
                              this.ModuleContext.OrgID));
            if (currGJRecord != null)
            {
                currGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
                this.BizModel.LogCommand();
            }
            else
            {
                currGJRecord = AGJTable.NewRecord();
                currGJRecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
                if (ARecord.GetIsNull("CBKMID"))
                {
                    currGJRecord.SetIsNull("CBKMID", true);
                }
                else
                {
                    currGJRecord.SetAsInteger("CBKMID", ARecord.GetAsInteger("CBKMID"));
                }
                currGJRecord.SetAsInteger(AKeyIDName, ARecord.GetAsInteger(AKeyIDName));
                currGJRecord.SetAsBoolean(GetIsFromParentOrgFieldName(), true);
                AGJTable.Append(currGJRecord);
                this.BizModel.LogCommand();
            }
        }

        /// <summary>
        /// Adds each record not marked IsSelf to ADelRecords; ADataRecords itself is left
        /// unchanged.
        /// </summary>
        private void SyncDataZDTable_GetDataGJRecords(IGSPRecordList ADataRecords, IGSPRecordList ADelRecords)
        {
            for (int i = 0; i < ADataRecords.Count; i++)
            {
                if (ADataRecords[i].GetAsBoolean("IsSelf") == false)
                {
					ADelRecords.Add(ADataRecords[i]);
                }
            }
        }

        private IGSPTable GetDataTable()
        {
            IGSPTable table = this.BizModel.TableByName(GetDataTableName(), "");
            return table;
        }

        /// <summary>
        /// Compares the category with its parent category, reached through GetLBForeignKeyIDName.
        /// If they now match, it deletes this category's override rows for the current organisation
        /// and returns false.
        /// </summary>
        private bool DoAfterUpdateLBCBKMID_IsNeedToUpdateGJTable(IGSPField AField)
        {
            IGSPRecordList gjRecords = GSPEngine.Instance().CreateRecordList();

            bool deleteGJ = NeedDelGJRecordAfterUpdate(AField.Record, AField.Record.GetMasterRecord(GetLBForeignKeyIDName()));
            if (deleteGJ)
            {
                gjRecords.Add(AField.Record);
                DeleteLBGJRecords(gjRecords);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works like DeleteDataGJRecords, but for category keys in the category override table.
        /// </summary>
        private void DeleteLBGJRecords(IGSPRecordList ALBRecords)
        {
            string keyIds = GEPSCLHelper.GetIDs(ALBRecords, this.GetLBKeyIDName());
            IGSPRecordList delGJRecords = GetLBGJTable().CreateRecordList(
                String.Format(CDeleteFilterExpr,
                this.GetLBKeyIDName(),
                keyIds,
                this.ModuleContext.OrgID));
            if (delGJRecords.Count > 0)
            {
                this.BizModel.ModelIntf.BatchRemoveRecord(delGJRecords);
                this.BizModel.LogCommand();
            }
        }

        private IGSPTable GetLBGJTable()
        {
            IGSPTable table = this.BizModel.TableByName(GetLBGJTableName(), "");
            return table;
        }

        /// <summary>
        /// Before-update trigger for a category's CBKMID. It records the current value (-1 when
        /// null) and CBKMMC so the after-update cascade can find records still holding them. It
        /// leaves ANewValue and ACanChange untouched, so it never blocks or alters the edit.
        /// </summary>
        private void DoBeforeUpdateLBCBKMID(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (AField.IsNull)
            {
                this.FOldCBKMID = -1;
            }
            else
            {
                this.FOldCBKMID = AField.AsInteger;
            }
            this.FOldCBKMMC = AField.Record.GetAsString(GetCBKMMCFieldName());
        }
        #endregion
        #endregion

        /// <summary>
        /// The item table and its view provider are built in InitializeComponent; vpiFYXM is
        /// inserted as the second view provider of dsData.
        /// </summary>
        private GSPTable tblFYXM;
        private GSPViewProviderItem vpiFYXM;
        private GSPInsertAction acInsertFYXM;
        /// <summary>
        /// Default field values for the insert actions: items take FYFLID and IsSelf from the
        /// current record and BZJGID from the module; child categories take FYFLPID, CBKMID and
        /// IsSelf from the current record.
        /// </summary>
        private GSPFieldValueItem gspFieldValueItem1;
        private C1.Win.C1Command.C1Command c1CommandInsertFYXM;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkInsertFYXM;
        private GSPFieldValueItem gspFieldValueItem2;
        private GSPInsertAction acInsertChildFYFL;
        private C1.Win.C1Command.C1Command c1CommandInsertChildFYFL;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkInsertChildFYFL;
        private GSPFieldValueItem gspFieldValueItem3;
        private GSPFieldValueItem gspFieldValueItem4;
        private GSPFieldValueItem gspFieldValueItem5;
        private GSPFieldValueItem gspFieldValueItem6;
        private GSPAction acFYXMZDImport;
        private GSPAction acFYXMZDExport;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container before the base frame releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSFYXMZDFrame));
            this.tblFYXM = new GSPTable();
            this.vpiFYXM = new GSPViewProviderItem();
            this.acInsertFYXM = new GSPInsertAction();
            this.gspFieldValueItem1 = new GSPFieldValueItem();
            this.gspFieldValueItem2 = new GSPFieldValueItem();
            this.gspFieldValueItem6 = new GSPFieldValueItem();
            this.c1CommandInsertFYXM = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkInsertFYXM = new C1.Win.C1Command.C1CommandLink();
            this.acInsertChildFYFL = new GSPInsertAction();
            this.gspFieldValueItem3 = new GSPFieldValueItem();
            this.gspFieldValueItem4 = new GSPFieldValueItem();
            this.gspFieldValueItem5 = new GSPFieldValueItem();
            this.c1CommandInsertChildFYFL = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkInsertChildFYFL = new C1.Win.C1Command.C1CommandLink();
            this.acFYXMZDImport = new GSPAction();
            this.acFYXMZDExport = new GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // dsData
            // 
            this.dsData.ViewProviders.Insert(1, this.vpiFYXM);
            // 
            // tblData
            // 
            this.tblData.TableName = "CB_FYFL";
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "(@dsModule.EntGroup)";
            // 
            // acInsert
            // 
            this.acInsert.EnableExpr = "";
            this.acInsert.Text = "新增分类";
            this.acInsert.ToolTipText = "";
            this.acInsert.VisibleExpr = "(@dsModule.EntGroup)";
            this.acInsert.BeforeInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeInsertEventHandler(this.acInsert_BeforeInsert);
            this.acInsert.Updating += new System.EventHandler(this.acInsert_Updating);
            // 
            // acDelete
            // 
            this.acDelete.AutoExecuteTarget = false;
            this.acDelete.CheckExpr = "";
            this.acDelete.ConfirmMsg = "";
            this.acDelete.EnableExpr = "((not IsNull(@dsData)) and (@dsModule.canModify) and @dsModule.CreateBySelf)";
            this.acDelete.ToolTipText = "";
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            // 
            // ggData
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acFYXMZDExport);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandImportExcel, this.acFYXMZDImport);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.c1CommandLinkDelete.SortOrder = 3;
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1CommandInsert.Text = "新增分类";
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1CommandLinkImportExcel.SortOrder = 9;
            this.c1CommandLinkExportExcel.SortOrder = 10;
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
            this.c1CommandLinkInsertChildFYFL,
            this.c1CommandLinkInsertFYXM,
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
            this.tbModule.Size = new System.Drawing.Size(1200, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsertFYXM);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsertChildFYFL);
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
            this.tbnRefresh.SortOrder = 8;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 11;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 12;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 14;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 16;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 13;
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
            // alModule
            // 
            this.alModule.Actions.Add(this.acInsertFYXM);
            this.alModule.Actions.Add(this.acInsertChildFYFL);
            this.alModule.Actions.Add(this.acFYXMZDImport);
            this.alModule.Actions.Add(this.acFYXMZDExport);
            this.ccmExportAll.Text = "导出Excel";
            this.c1CommandLinkExportAll.SortOrder = 15;
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // tblFYXM
            // 
            this.tblFYXM.Database = this.dbModule;
            this.tblFYXM.Name = "tblFYXM";
            this.tblFYXM.Owner = this;
            this.tblFYXM.TableName = "CB_FYXM";
            // 
            // vpiFYXM
            // 
            this.vpiFYXM.Filter = "OrgTree.OrgID[OrgID = ?BZJGID].EXIST";
            this.vpiFYXM.ForeignKeyFieldName = "";
            this.vpiFYXM.MasterPrimaryKeyFieldName = "";
            this.vpiFYXM.Name = "vpiFYXM";
            this.vpiFYXM.Owner = this.dsData.ViewProviders;
            this.vpiFYXM.ParentKeyFieldName = "";
            this.vpiFYXM.PrimaryKeyFieldName = "";
            this.vpiFYXM.ViewProvider = this.tblFYXM;
            // 
            // acInsertFYXM
            // 
            this.acInsertFYXM.DataSource = this.dsData;
            this.acInsertFYXM.EnableExpr = "";
            this.acInsertFYXM.FieldValues.Add(this.gspFieldValueItem1);
            this.acInsertFYXM.FieldValues.Add(this.gspFieldValueItem2);
            this.acInsertFYXM.FieldValues.Add(this.gspFieldValueItem6);
            this.acInsertFYXM.Image = ((System.Drawing.Image)(resources.GetObject("acInsertFYXM.Image")));
            this.acInsertFYXM.ImageIndex = 6;
            this.acInsertFYXM.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Child;
            this.acInsertFYXM.Name = "acInsertFYXM";
            this.acInsertFYXM.OrderFieldName = null;
            this.acInsertFYXM.Owner = this;
            this.acInsertFYXM.Text = "新增费用项目";
            this.acInsertFYXM.ViewProvider = this.tblFYXM;
            this.acInsertFYXM.VisibleExpr = null;
            this.acInsertFYXM.Updating += new System.EventHandler(this.acInsertFYXM_Updating);
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "FYFLID";
            this.gspFieldValueItem1.FieldVal = "@dsData.FYFLID";
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "BZJGID";
            this.gspFieldValueItem2.FieldVal = "@dsModule.OrgID";
            // 
            // gspFieldValueItem6
            // 
            this.gspFieldValueItem6.FieldName = "IsSelf";
            this.gspFieldValueItem6.FieldVal = "@dsData.IsSelf";
            // 
            // c1CommandInsertFYXM
            // 
            this.alModule.SetAction(this.c1CommandInsertFYXM, this.acInsertFYXM);
            this.c1CommandInsertFYXM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsertFYXM.Image")));
            this.c1CommandInsertFYXM.Name = "c1CommandInsertFYXM";
            this.c1CommandInsertFYXM.Text = "新增费用项目";
            // 
            // c1CommandLinkInsertFYXM
            // 
            this.c1CommandLinkInsertFYXM.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkInsertFYXM.Command = this.c1CommandInsertFYXM;
            this.c1CommandLinkInsertFYXM.SortOrder = 2;
            // 
            // acInsertChildFYFL
            // 
            this.acInsertChildFYFL.DataSource = this.dsData;
            this.acInsertChildFYFL.EnableExpr = "";
            this.acInsertChildFYFL.FieldValues.Add(this.gspFieldValueItem3);
            this.acInsertChildFYFL.FieldValues.Add(this.gspFieldValueItem4);
            this.acInsertChildFYFL.FieldValues.Add(this.gspFieldValueItem5);
            this.acInsertChildFYFL.Image = ((System.Drawing.Image)(resources.GetObject("acInsertChildFYFL.Image")));
            this.acInsertChildFYFL.ImageIndex = 6;
            this.acInsertChildFYFL.Name = "acInsertChildFYFL";
            this.acInsertChildFYFL.OrderFieldName = null;
            this.acInsertChildFYFL.Owner = this;
            this.acInsertChildFYFL.Text = "新增子分类";
            this.acInsertChildFYFL.ViewProvider = this.tblData;
            this.acInsertChildFYFL.VisibleExpr = "(@dsModule.EntGroup)";
            this.acInsertChildFYFL.Updating += new System.EventHandler(this.acInsertChildFYFL_Updating);
            // 
            // gspFieldValueItem3
            // 
            this.gspFieldValueItem3.FieldName = "FYFLPID";
            this.gspFieldValueItem3.FieldVal = "@dsData.FYFLID";
            // 
            // gspFieldValueItem4
            // 
            this.gspFieldValueItem4.FieldName = "CBKMID";
            this.gspFieldValueItem4.FieldVal = "@dsData.CBKMID";
            // 
            // gspFieldValueItem5
            // 
            this.gspFieldValueItem5.FieldName = "IsSelf";
            this.gspFieldValueItem5.FieldVal = "@dsData.IsSelf";
            // 
            // c1CommandInsertChildFYFL
            // 
            this.alModule.SetAction(this.c1CommandInsertChildFYFL, this.acInsertChildFYFL);
            this.c1CommandInsertChildFYFL.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsertChildFYFL.Image")));
            this.c1CommandInsertChildFYFL.Name = "c1CommandInsertChildFYFL";
            this.c1CommandInsertChildFYFL.Text = "新增子分类";
            // 
            // c1CommandLinkInsertChildFYFL
            // 
            this.c1CommandLinkInsertChildFYFL.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLinkInsertChildFYFL.Command = this.c1CommandInsertChildFYFL;
            this.c1CommandLinkInsertChildFYFL.SortOrder = 1;
            // 
            // acFYXMZDImport
            // 
            this.acFYXMZDImport.AutoExecuteTarget = false;
            this.acFYXMZDImport.EnableExpr = "@dsModule.canModify";
            this.acFYXMZDImport.Image = ((System.Drawing.Image)(resources.GetObject("acFYXMZDImport.Image")));
            this.acFYXMZDImport.ImageIndex = 87;
            this.acFYXMZDImport.Name = "acFYXMZDImport";
            this.acFYXMZDImport.Owner = this;
            this.acFYXMZDImport.Text = "导入Excel";
            this.acFYXMZDImport.VisibleExpr = "(@dsModule.EntGroup)";
            this.acFYXMZDImport.Executing += new System.EventHandler(this.acFYXMZDImport_Executing);
            // 
            // acFYXMZDExport
            // 
            this.acFYXMZDExport.AutoExecuteTarget = false;
            this.acFYXMZDExport.EnableExpr = "not IsNull(@dsData)";
            this.acFYXMZDExport.Image = ((System.Drawing.Image)(resources.GetObject("acFYXMZDExport.Image")));
            this.acFYXMZDExport.ImageIndex = 87;
            this.acFYXMZDExport.Name = "acFYXMZDExport";
            this.acFYXMZDExport.Owner = this;
            this.acFYXMZDExport.Text = "导出Excel";
            this.acFYXMZDExport.VisibleExpr = null;
            this.acFYXMZDExport.Executing += new System.EventHandler(this.acFYXMZDExport_Executing);
            // 
            // GEPSFYXMZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSFYXMZDFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
