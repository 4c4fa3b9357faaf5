/*
 * Shows a bill's detail rows grouped under an organization tree and fills them from other data.
 * GenerateHZDataFromChild reads a child model's detail, cost-detail and org tables and merges rows
 * marked NeedGather into this bill. It creates any missing detail row once for every master
 * record, adds amount fields together, then recalculates org totals and refreshes OrgShow
 * visibility. DoSelectDWGCs and DeleteDWGC add or remove detail rows for every master record, and
 * DeleteDWGC also drops org rows left without detail. TJZQStrategy supplies the table names, field
 * lists and master foreign key, and must be set before OnInit binds the tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    /// <summary>
    /// Detail frame whose grid shows OrgShow rows as masters, with bill detail rows linked beneath
    /// them by XMID; most members read their table and field names from TJZQStrategy.
    /// </summary>
    [ToolboxItem(false)]
    public class GEPSSCJHTJDetailFrame : GEPSBillGridDetailFrame, IGEPSSCJHTJDetailFrame
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Table, view and provider for OrgShow; InitializeComponent puts them first in the grid's
        /// data source so organizations form the top level of the tree.
        /// </summary>
        private Braletor.GSP.WinForm.GSPTable tblOrg;
        private Braletor.GSP.WinForm.GSPView vwOrg;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiOrg;
        private Braletor.GEPS.Controls.GEPSGridDeleteAction acDeleteDWGC;
        private Braletor.GSP.WinForm.Actions.GSPGridCollapseAction acCollapseAll;

        public GEPSSCJHTJDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Supplies table names, field lists and trigger control; OnInit and nearly every method
        /// dereference it, so it must be assigned before the frame initializes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GEPSSCTJZQStrategy TJZQStrategy { get; set; }

        /// <summary>
        /// Exposes the detail grid to callers outside the frame.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GEPSGrid BillDetailGrid
        {
            get
            {
                return this.ggBillDetail;
            }
        }

        /// <summary>
        /// Only foreign-key fields from the MX update list that hold a value on the source record are
        /// passed to SyncModuleModel, matched as field name = master primary key.
        /// </summary>
        private void SyncForeignKeyTables(IGSPRecord ASourceRecord)
        {
            // The same semicolon list of MX update fields drives both this sync and the first-time
            // copy in UpdateMXFields.
            string FFields = TJZQStrategy.GetMXUpdateFields();
            IGSPRecord vBaseRecord;
            IGSPField vField;
            // Names that are missing on the record, are not foreign keys, or hold null are
            // skipped.
            foreach (string vFKName in FFields.Split(';'))
            {
                vField = ASourceRecord.FindField(vFKName);
                if ((vField != null) && (vField.FieldKind == TGSPFieldKind.ForeignKey) && !vField.IsNull)
                {
                    // Reaches the referenced master row through the "~" prefixed name, the form
                    // this model uses elsewhere, as in "~DWGCID".
                    vBaseRecord = ASourceRecord.GetMasterRecord(String.Format("~{0}", vFKName));
                    // Link condition has the form "field=primary key", for example "DWGCID=DWGCID"
                    // when the master's key has the same name.
                    GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName(ASourceRecord.Table.Name, "")
                        , vBaseRecord, vFKName + "=" + vBaseRecord.Table.TableSchema.PrimaryKey, true);
                }
            }
        }

        /// <summary>
        /// Copies or sums each named field from source to destination; every name must exist on the
        /// destination record, since its DataType is read without a null check.
        /// </summary>
        private void UpdateFields(
            IGSPRecord ASourceRecord
            , IGSPRecord ADestRecord
            , string AUpdateFields
            , bool AAccumulate
            )
        {
            string[] vFieldNames = AUpdateFields.Split(';');
            for (int i = 0; i < vFieldNames.Length; i++)
            {
                TGSPDataType vFieldDataType = ADestRecord.FindField(vFieldNames[i]).DataType;
                // Double and integer fields are summed when accumulating, or when the destination
                // already has a value; other fields, and numeric fields that are still null in
                // copy mode, are overwritten. Example: copy mode, destination 5, source 3 gives 8;
                // destination null gives 3.
                if ((AAccumulate || !ADestRecord.GetIsNull(vFieldNames[i])) && (vFieldDataType == TGSPDataType.dtDouble || vFieldDataType == TGSPDataType.dtInteger)) //汇总字段
                {
                    ADestRecord.SetAsFloat(vFieldNames[i], ADestRecord.GetAsFloat(vFieldNames[i]) + ASourceRecord.GetAsFloat(vFieldNames[i]));
                }
                else
                {
                    GEPSClientUtils.UpdateRecord(ASourceRecord, ADestRecord, vFieldNames[i]);
                }
            }
        }

        /// <summary>
        /// Merges one source detail row into its target row. The first source row seen for a unit
        /// project copies the full MX update field list; later rows for the same project only add
        /// the SRJE amount fields.
        /// </summary>
        private void UpdateMXFields(
            int AEntParentDWGCID
            , IGSPRecord ASourceMXRecord
            , IGSPRecord ATargetMXRecord
            , Hashtable ADWGCMultiList // 记录已处理过的单位工程
            )
        {
            // Triggers are detached so the field writes do not fire strategy triggers, and
            // reattached in finally even if an update throws.
            TJZQStrategy.DetachTriggers();
            try
            {
                SyncForeignKeyTables(ASourceMXRecord);
                // The value -1 is unused; only the key matters, marking that the project has
                // already received its first copy.
                if (!ADWGCMultiList.ContainsKey(AEntParentDWGCID))
                {
                    ADWGCMultiList.Add(AEntParentDWGCID, -1);
                    UpdateFields(ASourceMXRecord, ATargetMXRecord, TJZQStrategy.GetMXUpdateFields(), false);
                }
                else
                {
                    UpdateFields(ASourceMXRecord, ATargetMXRecord, TJZQStrategy.GetMXSRJEFields(), true);
                }
            }
            finally
            {
                TJZQStrategy.AttachTriggers();
            }
        }

        /// <summary>
        /// Merges a child model into this bill in three passes: detail rows with their cost
        /// details, org rows, then recalculation and OrgShow visibility.
        /// </summary>
        protected void GenerateHZDataFromChild(IGSPModel AModel)
        {
            int vJGID;
            IGSPRecord vSourceMXRecord, vTargetMXRecord, vNewMXRecord, vTargetJGRecord;
            IGSPRecordList vSourceCZMXRecordList;
            Object vFindValue;
            IGSPTable vSourceMXTable, vSourceJGTable, vTargetJGTable, vOrgShowTable;
            IGSPView vMXView;
            // When set, rows from several unit projects are collapsed onto their parent project's
            // id, so DWGCID means the parent in this mode.
            Boolean vIsEntParentProject = base.ModuleContext.EntParentProject;
            // Shared with UpdateMXFields across the whole loop so that repeated DWGCIDs accumulate
            // instead of overwrite.
            Hashtable vDWGCMultiList = new Hashtable(); // 记录已处理过的单位工程

            //遍历明细表
            vSourceMXTable = AModel.TableByName(TJZQStrategy.GetDetailTableName(), "");
            vMXView = vpiBillDetail.View;
            for (int i = 0; i < vSourceMXTable.RecordCount; i++)
            {
                vSourceMXRecord = vSourceMXTable.GetRecords(i);
                // 判断数据是否允许导出到汇总
                if (vSourceMXRecord.GetAsBoolean("NeedGather"))
                {
                    int vDWGCID = -1;
                    if (vIsEntParentProject) // 如果选择了一个项目
                    {
                        // Example: two child rows whose DWGCID masters both have DWGCPID 7 are
                        // both merged into the target row with DWGCID 7.
                        vDWGCID = vSourceMXRecord.GetMasterRecord("~DWGCID").GetAsInteger("DWGCPID");
                    }
                    else
                    {
                        vDWGCID = vSourceMXRecord.GetAsInteger("DWGCID");
                    }
                    vFindValue = vDWGCID;
                    // Looks only in the grid's detail view, so an existing target row is reused
                    // and no duplicate is created.
                    vTargetMXRecord = vMXView.Locate("DWGCID", vFindValue);
                    if (vTargetMXRecord == null)
                    {
                        IGSPRecord vBillRecord = CurrentBill.DataRecord;
                       
                        // Sibling master records under the bill's DJID parent; a detail row is
                        // created for each, so every master keeps a matching set of detail rows.
                        IGSPRecordList vMasterRecordList = vBillRecord.GetMasterRecord("~DJID").GetDetailRecords(
                            TJZQStrategy.GetMasterTableName(), "", false);

                        // Table events stay paused while the rows are built and appended, and
                        // resume in finally.
                        tblBillDetail.TableIntf.BeginPauseEvents();
                        try
                        {
                            for (int j = 0; j < vMasterRecordList.Count; j++)
                            {
                                vNewMXRecord = tblBillDetail.NewRecord();
                                GEPSClientUtils.UpdateRecord(vSourceMXRecord, vNewMXRecord, "JZMJ");
                                if (vIsEntParentProject)
                                { //如果选择了一个项目，那么该项目将被统一为一个单位工程
                                    vNewMXRecord.SetAsInteger("DWGCID", vDWGCID);
                                }
                                else
                                {
                                    vNewMXRecord.SetAsInteger("DWGCID", vSourceMXRecord.GetAsInteger("DWGCID"));
                                }
                                // Copies that master record's foreign key value into the new row.
                                vNewMXRecord.SetAsInteger(TJZQStrategy.GetMasterFKName(), vMasterRecordList[j].GetAsInteger(TJZQStrategy.GetMasterFKName()));
                                //当前活动记录
                                if (vNewMXRecord.GetAsInteger(TJZQStrategy.GetMasterFKName()) == CurrentBill.ID)
                                {
                                    vTargetMXRecord = vNewMXRecord;
                                }
                                vFindValue = vNewMXRecord.GetAsInteger("DWGCID");
                                // Base tables are synced only when XM_DWGC does not yet hold this
                                // DWGCID.
                                if (BizModel.TableByName("XM_DWGC", "").Locate("DWGCID", vFindValue) == null) // 同步基础表
                                {
                                    GEPSSCJHTJUtils.SyncModelTablesAfterAppendEachMX(vSourceMXRecord, BizModel, base.ModuleContext.OrgID);
                                }
                                tblBillDetail.Append(vNewMXRecord);
                            }
                        }
                        finally
                        {
                            tblBillDetail.TableIntf.EndPauseEvents();
                        }
                    }
                    UpdateMXFields(vDWGCID, vSourceMXRecord, vTargetMXRecord, vDWGCMultiList);
                    // Each cost-detail child of the source row is summed into the target row's
                    // cost details.
                    vSourceCZMXRecordList = vSourceMXRecord.GetDetailRecords(TJZQStrategy.GetCZMXTableName(), "", false);
                    for (int j = 0; j < vSourceCZMXRecordList.Count; j++)
                    {
                        GenerateCZMXRecord(vSourceCZMXRecordList[j], vTargetMXRecord.ID, TJZQStrategy.GetHZCZMXJEFields());
                    }
                }
            }

            //遍历机构表
            vSourceJGTable = AModel.TableByName(TJZQStrategy.GetDetailJGTableName(), "");
            vTargetJGTable = BizModel.TableByName(TJZQStrategy.GetDetailJGTableName(), "");
            vOrgShowTable = BizModel.TableByName("OrgShow", "");
            for (int i = 0; i < vSourceJGTable.RecordCount; i++)
            {
                if (vIsEntParentProject)
                {
                    // In project mode JGID is the largest Org.OrgID whose XMID equals the parent
                    // project of the row's org, and the NeedGather flag is not checked.
                    vJGID = vSourceJGTable.GetRecords(i).EvalExpr("Org.OrgID[XMID=?~JGID.~XMID.XMPID].Max").AsInteger;
                }
                else
                {
                    vJGID = vSourceJGTable.GetRecords(i).GetAsInteger("JGID");
                    if (!vSourceJGTable.GetRecords(i).GetAsBoolean("NeedGather"))
                    {
                        continue;
                    }
                }
                vFindValue = vJGID;
                // Org rows are merged only when their org appears in OrgShow; others are skipped.
                if (vOrgShowTable.Locate("OrgID", vFindValue) != null)
                {
                    //如果本级没有，则上级同步到本级
                    vFindValue = new object[] { CurrentBill.ID, vJGID };
                    // Target org rows are keyed by master foreign key plus JGID; a missing one is
                    // created for the current bill before JZMJ and the JG amount fields are
                    // copied.
                    vTargetJGRecord = vTargetJGTable.Locate(TJZQStrategy.GetMasterFKName() + ";JGID", vFindValue);
                    if (vTargetJGRecord == null)
                    {
                        vTargetJGRecord = vTargetJGTable.NewRecord();
                        vTargetJGRecord.SetAsInteger(TJZQStrategy.GetMasterFKName(), CurrentBill.ID);
                        vTargetJGRecord.SetAsInteger("JGID", vJGID);
                        vTargetJGTable.Append(vTargetJGRecord);
                    }
                    GEPSClientUtils.UpdateRecord(vSourceJGTable.GetRecords(i), vTargetJGRecord, "JZMJ;" + TJZQStrategy.GetJGMXJEFields());
                }
            }

            // 重算预算金额
            if (vSourceJGTable.RecordCount > 0)
            {
                // Org area and amount totals are recalculated from the merged detail, and only
                // when the source had org rows.
                GEPSSCJHTJUtils.ReCalcJGMJField(vSourceJGTable, vTargetJGTable, TJZQStrategy.GetMasterFKName(), TJZQStrategy.GetDetailTableName(), CurrentBill.ID);
                GEPSSCJHTJUtils.ReCalcJGJEFields(vSourceJGTable, vTargetJGTable, TJZQStrategy.GetJGMXJEFields(), TJZQStrategy.GetMasterFKName(), TJZQStrategy.GetDetailTableName(), CurrentBill.ID);
            }
            // 更新组织显示
            BizModel.ExecuteSQL(
                String.Format(
@" Update OrgShow Set Visible =   
        ((IsChildRecord(OrgPID, {0}) or (OrgID = {0})) and OrgShow.OrgID[(IsChildRecord(OrgPID, ?OrgID) or (OrgID = ?OrgID)) and HasChildren].Exist) 
        or IsParentRecord(OrgPID, {0}) 
"                 , CurrentBill.XTDJRecord.GetAsInteger("BZJGID")
                 , TJZQStrategy.GetDetailTableName()
                 )
            );
        }

        /// <summary>
        /// The list always starts with -1, so it is never empty, for example "-1, 12, 15". An org
        /// row with no XMID collects the XMIDs of its visible descendants that have one. An org
        /// row with an XMID returns just that id. A detail row or no current row gives "-1".
        /// </summary>
        protected string GetXMIDsFilter()
        {
            string FXMIDsFilter = "-1";
            IGSPRecord vCurrentRecord = this.ggBillDetail.DataSource.CurrentRecord;
            if (vCurrentRecord != null)
            {
                if (vCurrentRecord.Table.Name.Contains("OrgShow"))
                {
                    if (vCurrentRecord.GetIsNull("XMID"))
                    {
                        IGSPRecordList vOrgRecordList = vCurrentRecord.Table.CreateRecordList(
                            String.Format("IsChildRecord(OrgPID, {0}) and Visible", vCurrentRecord.GetAsInteger("OrgID")), null);
                        for (int i = 0; i < vOrgRecordList.Count; i++)
                        {
                            if (!vOrgRecordList[i].GetIsNull("XMID"))
                                FXMIDsFilter = FXMIDsFilter + ", " + vOrgRecordList[i].GetAsString("XMID");
                        }
                    }
                    else
                    {
                        // With an XMID the result is that single id, without the leading -1.
                        FXMIDsFilter = vCurrentRecord.GetAsString("XMID");
                    }
                }
            }
            return FXMIDsFilter;
        }

        /// <summary>
        /// Reads the current grid row's DWGCID as text; it expects a current row to exist.
        /// </summary>
        protected string GetDWGCIDsFilter()
        {
            return this.ggBillDetail.DataSource.CurrentRecord.GetAsString("DWGCID");
        }

        protected IGSPTable GetCZMXTable()
        {
            return BizModel.TableByName(TJZQStrategy.GetCZMXTableName(), "");
        }

        /// <summary>
        /// Finds the cost-detail field that is a foreign key to the bill detail table and returns
        /// its name.
        /// </summary>
        protected string GetCZMXToMXFKName()
        {
            IGSPForeignKeyFieldSchema FCZMXToMXFKSchema = GetCZMXTable().TableSchema.FindForeignKey(tblBillDetail.TableName);
            return FCZMXToMXFKSchema.FieldName;
        }

        protected IGSPView GetMXView()
        {
            return this.vpiBillDetail.View;
        }

        /// <summary>
        /// Finds or creates the target cost-detail row keyed by parent detail id and TJZYID, then
        /// adds each listed amount onto it.
        /// </summary>
        protected void GenerateCZMXRecord(
            IGSPRecord ASourceCZMXRecord
            , int ATargetMXRecordID
            , string ACZMXJEFields
            )
        {
            string[] vFieldNames = ACZMXJEFields.Split(';');
            IGSPTable vTable;
            IGSPRecord vTargetCZMXRecord;
            int i;
            Object vFindValue;

            vFindValue = new object[] { ATargetMXRecordID, ASourceCZMXRecord.GetAsInteger("TJZYID") };
            // Matching on both keys lets several source rows with the same TJZYID add up in one
            // target row.
            vTargetCZMXRecord = GetCZMXTable().Locate(GetCZMXToMXFKName() + ";TJZYID", vFindValue);
            if (vTargetCZMXRecord == null)
            {
                vTable = GetCZMXTable();
                vTargetCZMXRecord = vTable.NewRecord();
                vTargetCZMXRecord.SetValue("TJZYID", ASourceCZMXRecord.GetValue("TJZYID"));
                vTargetCZMXRecord.SetAsInteger(GetCZMXToMXFKName(), ATargetMXRecordID);
                vTable.Append(vTargetCZMXRecord);
            }
            for (i = 0; i < vFieldNames.Length; i++)
            {
                // Field names absent from the source row are skipped. Example: target 100 and
                // source 40 give 140.
                if (ASourceCZMXRecord.FindField(vFieldNames[i]) != null)
                {
                    vTargetCZMXRecord.SetAsFloat(vFieldNames[i], ASourceCZMXRecord.GetAsFloat(vFieldNames[i]) + vTargetCZMXRecord.GetAsFloat(vFieldNames[i]));
                }
            }
        }

        public void AddDefaultDetail(IGSPRecord AMasterRecord)
        {
            // Delegates to the strategy, giving it the table behind the detail view.
            TJZQStrategy.AddDefaultDetail(AMasterRecord, GetMXView().Table);
        }

        /// <summary>
        /// True only when something is selected and no selected detail row has a null XMID or an
        /// XMID for which the expression finds no detail row.
        /// </summary>
        public bool CanDeleteCurrent()
        {
            //当前不允许删除自建独立项目和自建单位工程
            bool FCanDelete = false;
            IGSPRecordList vSelectedRecords = this.ggBillDetail.GetSelectedRecords();
            if (vSelectedRecords != null && vSelectedRecords.Count > 0)
            {
                FCanDelete = true;
                for (int i = 0; i < vSelectedRecords.Count; i++)
                {
                    if (vSelectedRecords[i].Table.Name.Contains(TJZQStrategy.GetDetailTableName())
                        && (vSelectedRecords[i].GetIsNull("XMID") || (!vSelectedRecords[i].GetIsNull("XMID") && !vSelectedRecords[i].EvalExpr(
                            String.Format("{0}.ID[XMID=?XMID].Exist", TJZQStrategy.GetDetailTableName())).AsBoolean)))
                    {
                        FCanDelete = false;
                        break;
                    }
                }
            }
            return FCanDelete;
        }

        public void AddNewDWGC()
        {
            // Opens the selection editor on the detail view; the selected unit projects are
            // expected to come back through DoSelectDWGCs.
            using (GEPSEditor vEditor = this.CreateEditor("edtrSelectDWGC", vwBillDetail.ViewIntf))
            {
                if (vEditor != null)
                {
                    try { vEditor.Activate(); }
                    finally { vEditor.Dispose(); }
                }
            }
        }
        /// <summary>
        /// Appends every bill detail row matching the condition to the given list; duplicates are
        /// not filtered.
        /// </summary>
        private void BuildDeleteList(string ACondition, IGSPRecordList ADeleteRecordList)
        {
            IGSPRecordList vRecords = tblBillDetail.TableIntf.CreateRecordList(ACondition, null);
            for (int i = 0; i < vRecords.Count; i++)
            {
                ADeleteRecordList.Add(vRecords[i]);
            }
        }
        /// <summary>
        /// Deletes the selected rows after confirmation, then recalculates totals, refreshes
        /// OrgShow and removes org rows left without detail.
        /// </summary>
        public void DeleteDWGC()
        {
            if (MsgBox.ConfirmDlgYesNo("确定删除选中的单位工程吗 ？") == DialogResult.Yes)
            {
                IGSPTable vDetailTable, vDetailJGTable;
                IGSPRecordList vSelectedRecords = this.ggBillDetail.GetSelectedRecords();
                IGSPRecordList vDeleteRecordList = GEPSUtils.CreateRecordList();
                IGSPRecordList vMasterRecordList, vOrgList, vDeleteJGs;
                int vDWGCID, j, k, l, n;
                IGSPRecord vBillRecord = CurrentBill.DataRecord;
                vMasterRecordList = vBillRecord.GetMasterRecord("~DJID").GetDetailRecords(
                    TJZQStrategy.GetMasterTableName(), "", false);

                IGSPRecord vTmpRecord;
                string vFKFieldName = tblBillDetail.TableSchema.FindForeignKey(TJZQStrategy.GetMasterTableName()).FieldName;
                for (j = 0; j < vSelectedRecords.Count; j++)
                {
                    // An org row deletes the current bill's detail rows for its XMID only; a
                    // detail row deletes its DWGCID under every master record.
                    if (vSelectedRecords[j].Table.Name.Contains("OrgShow")) //项目
                    {
                        BuildDeleteList(String.Format("(XMID = {0}) and ({1} = {2})",
                             vSelectedRecords[j].GetAsInteger("XMID"), TJZQStrategy.GetMasterFKName(), CurrentBill.ID), vDeleteRecordList);
                    }
                    else
                    {
                        vDWGCID = vSelectedRecords[j].GetAsInteger("DWGCID");
                        for (k = 0; k < vMasterRecordList.Count; k++)
                        {
                            BuildDeleteList(String.Format("(DWGCID={0}) and ({1}={2})", vDWGCID, vFKFieldName,
                                vMasterRecordList[k].GetAsInteger(vFKFieldName)), vDeleteRecordList);
                        }
                    }
                }
                // All rows are removed in one batch after the whole list is built.
                BizModel.ModelIntf.BatchRemoveRecord(vDeleteRecordList);
                if (vDeleteRecordList.Count > 0)
                {
                    //重算预算金额
                    GEPSSCJHTJUtils.ReCalcJGMJField(null, BizModel.TableByName(TJZQStrategy.GetDetailJGTableName(), ""), TJZQStrategy.GetMasterFKName(), TJZQStrategy.GetDetailTableName(), CurrentBill.ID);
                    GEPSSCJHTJUtils.ReCalcJGJEFields(null, BizModel.TableByName(TJZQStrategy.GetDetailJGTableName(), ""), TJZQStrategy.GetJGMXJEFields(), TJZQStrategy.GetMasterFKName(), TJZQStrategy.GetDetailTableName(), CurrentBill.ID);

                    // 更新组织显示
                    BizModel.ExecuteSQL(
                        String.Format(
@" Update OrgShow Set Visible =   
        ((IsChildRecord(OrgPID, {0}) or (OrgID = {0})) and OrgShow.OrgID[(IsChildRecord(OrgPID, ?OrgID) or (OrgID = ?OrgID)) and HasChildren].Exist) 
        or IsParentRecord(OrgPID, {0}) 
"                 , (CurrentBill == null) || CurrentBill.IsEmpty ? -1 : CurrentBill.XTDJRecord.GetAsInteger("BZJGID")
                         , TJZQStrategy.GetDetailTableName()
                         )
                    );
                    for (l = 0; l < vDeleteRecordList.Count; l++)
                    {
                        vDetailTable = BizModel.TableByName(TJZQStrategy.GetDetailTableName(), "");
                        object vFindValue = new object[] { CurrentBill.DataRecord.ID, vDeleteRecordList[l].GetAsInteger("XMID") };
                        // Orphan org cleanup runs only when the deleted row's XMID no longer
                        // appears in the bill's detail.
                        if (vDetailTable.Locate("BillID;XMID", vFindValue) == null)
                        {
                            // Collects OrgShow rows that neither hold an XMID used in the bill's
                            // detail nor have a descendant holding one; their org rows for this
                            // bill are then deleted.
                            vOrgList = BizModel.TableByName("OrgShow", "")
                                  .CreateRecordList(String.Format("not ((XMID in {0}.XMID[{1}]) or OrgShow.OrgID[IsChildRecord(OrgPID, ?OrgID) and (XMID in {0}.XMID[{1}])].Exist)"
                                      , TJZQStrategy.GetDetailTableName()
                                      , "BillID = " + CurrentBill.DataRecord.ID.ToString()), null);
                            vDetailJGTable = BizModel.TableByName(TJZQStrategy.GetDetailJGTableName(), "");
                            vDeleteJGs = GEPSUtils.CreateRecordList();
                            for (n = 0; n < vOrgList.Count; n++)
                            {
                                vFindValue = new object[] { CurrentBill.DataRecord.ID, vOrgList[n].GetAsInteger("OrgID") };
                                vTmpRecord = vDetailJGTable.Locate("BillID;JGID", vFindValue);
                                if (vTmpRecord != null)
                                {
                                    vDeleteJGs.Add(vTmpRecord);
                                }
                            }
                            if (vDeleteJGs.Count > 0)
                            {
                                BizModel.ModelIntf.BatchRemoveRecord(vDeleteJGs);
                            }
                        }
                    }
                }
                // Logged after confirmation even when nothing was deleted.
                LogCommand();
            }
        }

        /// <summary>
        /// These checks return false and the generate methods below do nothing here; they are
        /// virtual so other frames can override them.
        /// </summary>
        public virtual bool CanHZCurrentReport()
        {
            return false;
        }

        public virtual bool CanHZCurrentYS()
        {
            return false;
        }

        /// <summary>
        /// Module codes are compared ignoring case, and the detail grid must hold at least one row.
        /// </summary>
        public virtual bool CanGenerateYSData()
        {
            return ((String.Compare(ModuleFrame.ModuleCode, "MODULE.YDSCTJ", true) == 0) || (String.Compare(ModuleFrame.ModuleCode, "MODULE.YDSCJH", true) == 0))
                && ggBillDetail.HasRecord;
        }

        public virtual void GenerateReportedData(IGSPModel AReportedModel)
        {
        }

        public virtual void GenerateSelectedReportedData(IGSPModel ASelectedReportedModel)
        {

        }

        public virtual void GenerateYSData(IGSPModel AYSModel)
        {
        }

        public virtual void GenerateSelectedYSData(IGSPModel ASelectedYSModel)
        {

        }

        /// <summary>
        /// Runs base initialization first, then binds both tables to the module database; the
        /// detail table name comes from the strategy.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            this.tblBillDetail.Database = ModuleFrame.BizDB;
            this.tblBillDetail.TableName = TJZQStrategy.GetDetailTableName();
            this.tblOrg.Database = ModuleFrame.BizDB;
        }

        /// <summary>
        /// Copies the chosen records into the detail table once for every master record, giving
        /// each copy that master's foreign key value.
        /// </summary>
        public void DoSelectDWGCs(IGSPRecordList ARecords, object AParam)
        {
            IGSPRecord vBillRecord = CurrentBill.DataRecord;
            string FKSchemaName = tblBillDetail.TableSchema.FindForeignKey(TJZQStrategy.GetMasterTableName()).FieldName;
            IGSPRecordList vMasterRecords = vBillRecord.GetMasterRecord("~DJID").GetDetailRecords(
                TJZQStrategy.GetMasterTableName(), "", false);
            tblBillDetail.TableIntf.BeginPauseEvents();
            try
            {
                for (int i = 0; i < vMasterRecords.Count; i++) // 为每一个工程建立明细记录
                {
                    // The field list passed to CopyRecords names DWGCID, the master foreign key
                    // with its value, and JZMJ.
                    GEPSClientUtils.CopyRecords(ARecords, tblBillDetail.TableIntf, String.Format("!DWGCID;!{0}={1};JZMJ", FKSchemaName, vMasterRecords[i].GetAsInteger(FKSchemaName)), null);
                }
                // 数据的同步
                if (ARecords.Count > 0)
                {
                    // The strategy is notified only when at least one record was chosen.
                    TJZQStrategy.AddNewDWGC(ARecords);
                }
                this.LogCommand();
            }
            finally
            {
                tblBillDetail.TableIntf.EndPauseEvents();
            }
        }

        public DateTime GetTJRQ()
        {
            return TJZQStrategy.GetTJRQ();
        }

        /// <summary>
        /// Releases the designer container before the base frame disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the org provider at index 0 so OrgShow filtered by Visible becomes the master
        /// level, links detail rows to it by XMID, and registers the delete and collapse-all
        /// actions on the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSSCJHTJDetailFrame));
            this.tblOrg = new Braletor.GSP.WinForm.GSPTable();
            this.vwOrg = new Braletor.GSP.WinForm.GSPView();
            this.vpiOrg = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acDeleteDWGC = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acCollapseAll = new Braletor.GSP.WinForm.Actions.GSPGridCollapseAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(0, this.vpiOrg);
            // 
            // vpiBillDetail
            // 
            this.vpiBillDetail.ForeignKeyFieldName = "XMID";
            this.vpiBillDetail.IsDefault = false;
            this.vpiBillDetail.MasterIndex = 0;
            this.vpiBillDetail.MasterPrimaryKeyFieldName = "XMID";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acDeleteDWGC);
            this.alModuleDetail.Actions.Add(this.acCollapseAll);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // tblOrg
            // 
            this.tblOrg.Database = null;
            this.tblOrg.Name = "tblOrg";
            this.tblOrg.Owner = this;
            this.tblOrg.TableName = "OrgShow";
            // 
            // vwOrg
            // 
            this.vwOrg.Filter = "Visible";
            this.vwOrg.Name = "vwOrg";
            this.vwOrg.Owner = this;
            this.vwOrg.Table = this.tblOrg;
            // 
            // vpiOrg
            // 
            this.vpiOrg.Filter = "";
            this.vpiOrg.ForeignKeyFieldName = "XMID";
            this.vpiOrg.MasterPrimaryKeyFieldName = "";
            this.vpiOrg.Name = "vpiOrg";
            this.vpiOrg.Owner = this.dsBillDetail.ViewProviders;
            this.vpiOrg.ParentKeyFieldName = "";
            this.vpiOrg.PrimaryKeyFieldName = "";
            this.vpiOrg.ViewProvider = this.vwOrg;
            // 
            // acDeleteDWGC
            // 
            this.acDeleteDWGC.CheckExpr = null;
            this.acDeleteDWGC.ConfirmMsg = null;
            this.acDeleteDWGC.ConfirmNoneMsg = null;
            this.acDeleteDWGC.ConfirmPartMsg = null;
            this.acDeleteDWGC.EnableExpr = null;
            this.acDeleteDWGC.Grid = this.ggBillDetail;
            this.acDeleteDWGC.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteDWGC.Image")));
            this.acDeleteDWGC.ImageIndex = 7;
            this.acDeleteDWGC.Name = "acDeleteDWGC";
            this.acDeleteDWGC.Owner = this;
            this.acDeleteDWGC.Text = "删除单位工程";
            this.acDeleteDWGC.VisibleExpr = null;
            // 
            // acCollapseAll
            // 
            this.acCollapseAll.CollapseType = Braletor.GSP.WinForm.Actions.GSPCollapseType.All;
            this.acCollapseAll.EnableExpr = null;
            this.acCollapseAll.Grid = this.ggBillDetail;
            this.acCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("acCollapseAll.Image")));
            this.acCollapseAll.ImageIndex = 30;
            this.acCollapseAll.Name = "acCollapseAll";
            this.acCollapseAll.Owner = this;
            this.acCollapseAll.Text = "折叠全部";
            this.acCollapseAll.VisibleExpr = null;
            // 
            // GEPSSCJHTJDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSSCJHTJDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
