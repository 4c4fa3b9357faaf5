/*
 * Edits the detail rows of a safety special-fund input bill, which live in two linked tables:
 * measure-item rows (AQ_ZXZJTRTJ_AQCSXMX, tblAQCSXMX) and organization rows (AQ_ZXZJTRTJ_JGMX,
 * tblBillDetail). HasLowerJG runs a server query, and its boolean result sets the layout: a flat
 * organization list when false, or a tree with organization rows under their measure item when
 * true. The same flag decides which triggers are attached and detached. Triggers reject duplicate
 * measure items, stamp the module organization on new rows and push measure-item changes down to
 * child rows. The summary action pulls totals for the bill and merges them into both tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.C1Excel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using DevExpress.XtraPivotGrid;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework;


namespace Braletor.GEPS.Business.Modules.AQZXZJTRTJ {
    /// <summary>
    /// 模块详细类
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegisterAttribute(GEPSType.TGEPSDetailFrame, Key = "TGEPSAQZXZJTRTJDetailFrame", DisplayName = "安全专项资金投入统计明细")]
    public class GEPSAQZXZJTRTJDetailFrame : GEPSBillGridDetailFrame {
        /// <summary>
        /// Mapping used to copy a summary row into AQ_ZXZJTRTJ_JGMX. The first placeholder takes
        /// the bill ID and the second takes the parent measure-item row ID, so bill 15 and parent 7
        /// give "ZXZJTRTJID=15;AQZXZJTRTJAQCSXMXID=7;AQCSXMID;JGID;JE".
        /// </summary>
        private const string CJGMappingFields = "ZXZJTRTJID={0};AQZXZJTRTJAQCSXMXID={1};AQCSXMID;JGID;JE";
        /// <summary>
        /// Mapping used to create an AQ_ZXZJTRTJ_AQCSXMX row from a query row. Only the bill ID is
        /// filled in, so bill 15 gives "ZXZJTRTJID=15;AQCSXMID".
        /// </summary>
        private const string CAQCSXMappingFields = "ZXZJTRTJID={0};AQCSXMID";

        /// <summary>
        /// These delegates are cached so that OnDetachTriggers removes the same instances that
        /// OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _DoAfterInsertJGMXRecordHandler = null;       
        private TGSPBeforeUpdateFieldHandler _DoBeforeUpdateAQCSXMFieldHandler = null;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateAQCSXMFieldHandler = null;

        private IContainer components = null;
        private GSPInsertAction acInsertChild;
        private GSPAction acSummary;
        private GSPTable tblAQCSXMX;
        private GSPView vwAQCSXMX;
        private GSPViewProviderItem vpiAQCSX;

        public GEPSAQZXZJTRTJDetailFrame() {
            InitializeComponent();
        }

        protected override void OnBillChanged(IGSPRecord record) {
            base.OnBillChanged(record);
            ChangeMXGridSetting();
        }

        /// <summary>
        /// Runs the "MODULE.HasLowerJG" query. It filters by the bill's BZJGID, or by
        /// ModuleContext.OrgID when no bill record is current, and returns the HasLowerJG column of
        /// the first result row. Every call runs a new query; the result is not cached.
        /// </summary>
        private bool HasLowerJG() {
            using (GEPSSubModel sub_model = new GEPSSubModel()) {
                if (CurrentBill.DataRecord != null)
                    GEPSDBUtils.AddIntegerFilterParameter(sub_model, "OrgID", CurrentBill.DataRecord.GetAsInteger("BZJGID"), true);
                else
                    GEPSDBUtils.AddIntegerFilterParameter(sub_model, "OrgID", ModuleContext.OrgID, true);
                sub_model.PersistentValue = "MODULE.HasLowerJG";                
                sub_model.Active();
                IGSPTable result = sub_model.TableByName("HasLowerJG", "");
                // Only record 0 is read; any further rows are ignored.
                return result.GetRecords(0).GetAsBoolean("HasLowerJG");
            }
        }

        protected override void OnInit() {
            base.OnInit();
            // The designer leaves this table's Database null, so it is bound to BizDB here.
            tblAQCSXMX.Database = BizDB;
            // Writes the module-state field that the main frame's BuildModuleState declares with
            // default False.
            ModuleFrame.SetModuleStateValue("HasLowerJG", HasLowerJG());
        }

        /// <summary>
        /// Called on every bill change, because the flag is queried by the current bill's BZJGID.
        /// </summary>
        private void ChangeMXGridSetting() {
            bool hasLowerJG = HasLowerJG();
            ModuleFrame.SetModuleStateValue("HasLowerJG", hasLowerJG);
            // Without lower organizations, the detail view has no master (MasterIndex -1) and the
            // insert action acts as a plain add. Otherwise the view is nested under the
            // measure-item view at index 0 and the action inserts child rows.
            if (!hasLowerJG) {
                vpiBillDetail.IsTreeWithMasterView = false;
                vpiBillDetail.IsDefault = false;
                vpiBillDetail.MasterIndex = -1;
                acInsertChild.Text = "新增";
                acInsertChild.ImageIndex = acAdd.ImageIndex;
            } else {
                vpiBillDetail.IsTreeWithMasterView = true;
                vpiBillDetail.IsDefault = true;
                vpiBillDetail.MasterIndex = 0;
                acInsertChild.Text = "新增下级";
                acInsertChild.ImageIndex = 49;
            }
            // The data source and grid are rebuilt so the changed view-provider settings show up
            // as the new tree or flat layout.
            dsBillDetail.Rebuild();
            ggBillDetail.ReBind(true, false);
        }

        protected override void OnAfterLoadData() {
            base.OnAfterLoadData();
            // Each handler is created once and reused on later loads, so every attach and detach
            // uses the same delegate.
            if (_DoAfterInsertJGMXRecordHandler == null)
                _DoAfterInsertJGMXRecordHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertJGMXRecord);
            if (_DoBeforeUpdateAQCSXMFieldHandler == null)
                _DoBeforeUpdateAQCSXMFieldHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateAQCSXMField);
            if (_DoAfterUpdateAQCSXMFieldHandler == null)
                _DoAfterUpdateAQCSXMFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateAQCSXMField);

            // The organization table always gets the insert stamp and the duplicate check. The
            // measure-item table gets its AQCSXMID triggers only while the flag is true.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _DoAfterInsertJGMXRecordHandler, false, true);            
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "AQCSXMID", _DoBeforeUpdateAQCSXMFieldHandler, true, true);

            if (HasLowerJG())
                TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblAQCSXMX, "AQCSXMID", _DoBeforeUpdateAQCSXMFieldHandler, true, true);
            if (HasLowerJG())
                TriggerInstaller.AttachAfterUpdateFieldTrigger(tblAQCSXMX, "AQCSXMID", _DoAfterUpdateAQCSXMFieldHandler, true, true);
        }

        /// <summary>
        /// Detaches under the same flag checks before the base detach runs. The after-update detach
        /// also requires ModuleContext.EntProject.
        /// </summary>
        protected override void OnDetachTriggers() {
            if (HasLowerJG() && ModuleContext.EntProject)
                TriggerInstaller.DetachAfterUpdateFieldTrigger(tblAQCSXMX, "AQCSXMID", _DoAfterUpdateAQCSXMFieldHandler, false);
            if (HasLowerJG())
                TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblAQCSXMX, "AQCSXMID", _DoBeforeUpdateAQCSXMFieldHandler, false);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "AQCSXMID", _DoBeforeUpdateAQCSXMFieldHandler, false);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _DoAfterInsertJGMXRecordHandler, true);

            base.OnDetachTriggers();
        }

        /// <summary>
        /// Duplicate guard for AQCSXMID. Without lower organizations, it searches the organization
        /// table for the new value on the current bill. With lower organizations, it checks only
        /// edits made on measure-item rows and searches that table instead. A match shows a prompt
        /// and sets ACanChange to false, which rejects the value. An empty table skips the search.
        /// </summary>
        private void DoBeforeUpdateAQCSXMField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange) {
            if (!HasLowerJG()) {
                IGSPTable jgmx_table = BizModel.TableByName("AQ_ZXZJTRTJ_JGMX", "");
                if (jgmx_table.RecordCount <= 0)
                    return;
                object[] key_objs = {ANewValue, CurrentBill.DataRecord.ID};
                // For example, choosing measure item 12 on bill 15 locates a row with AQCSXMID=12
                // and ZXZJTRTJID=15.
                IGSPRecord jgmx_record = jgmx_table.Locate(AField.FieldName + ";ZXZJTRTJID", key_objs);
                if (jgmx_record != null) {
                    MsgBox.PromptDlg("已经存在此措施项目，请重新选择");
                    ACanChange = false;
                    return;
                }
            }
            else if (AField.Record.Table.Name == "AQ_ZXZJTRTJ_AQCSXMX") {
                IGSPTable jgmx_table = BizModel.TableByName("AQ_ZXZJTRTJ_AQCSXMX", "");
                if (jgmx_table.RecordCount <= 0)
                    return;
                object[] key_objs = { ANewValue, CurrentBill.DataRecord.ID };
                IGSPRecord jgmx_record = jgmx_table.Locate(AField.FieldName + ";ZXZJTRTJID", key_objs);
                if (jgmx_record != null) {
                    MsgBox.PromptDlg("已经存在此措施项目，请重新选择");
                    ACanChange = false;
                }
            }
        }

        /// <summary>
        /// Runs after a measure-item row's AQCSXMID changes. In the lower-organization,
        /// enterprise-project case, a row that has no organization children and a non-null AQCSXMID
        /// gets one child row for the module organization. After that, every organization row
        /// linked to this row takes the new AQCSXMID, so the children match their parent.
        /// </summary>
        private void DoAfterUpdateAQCSXMField(IGSPField AField, bool AIsExprUpdate) {
            if (HasLowerJG() && ModuleContext.EntProject) {
                IGSPRecordList jgmx_list = AField.Record.GetDetailRecords("AQ_ZXZJTRTJ_JGMX", "~AQZXZJTRTJAQCSXMXID", false);
                if (jgmx_list.Count == 0 && !AField.Record.GetIsNull("AQCSXMID")) {
                    IGSPRecord record = tblBillDetail.NewRecord();
                    record.SetAsInteger("JGID", ModuleContext.OrgID);
                    record.SetAsInteger("AQCSXMID", AField.Record.GetAsInteger("AQCSXMID"));
                    record.SetAsInteger("AQZXZJTRTJAQCSXMXID", AField.Record.ID);
                    tblBillDetail.Append(record);
                }
            }
            IGSPTable sync_table = BizModel.TableByName("AQ_ZXZJTRTJ_JGMX", "");
            if (sync_table.RecordCount <= 0)
                return;
            // For parent row ID 7 the filter is "AQZXZJTRTJAQCSXMXID=7".
            IGSPRecordList jg_list = sync_table.CreateRecordList(String.Format("AQZXZJTRTJAQCSXMXID="+AField.Record.ID), null);
            for (int i = 0; i < jg_list.Count; i++) {
                jg_list[i].SetAsInteger("AQCSXMID", AField.Record.GetAsInteger("AQCSXMID"));                
            }
        }       

        /// <summary>
        /// Sets JGID on each new organization row to ModuleContext.OrgID, but only when the record
        /// has a JGID field.
        /// </summary>
        private void DoAfterInsertJGMXRecord(IGSPRecord record) {
            IGSPField jg_field = record.FindField("JGID");
            if (jg_field != null)
                jg_field.Record.SetAsInteger(jg_field.FieldName, ModuleContext.OrgID);            
        }

        private void acSummary_Executing(object sender, EventArgs e) {
            DoSummaryData();
        }

        /// <summary>
        /// With lower organizations, child insert is enabled only while a measure-item row is
        /// current, since organization rows sit under it. Without lower organizations, Enabled is
        /// left as it is.
        /// </summary>
        private void acInsertChild_Updating(object sender, EventArgs e) {
            if (HasLowerJG())
                acInsertChild.Enabled = acInsertChild.EnableState && CanModify && dsBillDetail.CurrentRecord != null 
                    && dsBillDetail.CurrentRecord.Table.Name == tblAQCSXMX.TableName;
        }

        /// <summary>
        /// Runs the "Module.AQZXZJTRTJ.HZData" query filtered by the module organization and the
        /// bill's NF and YF values, merges the result into the bill, then logs the command.
        /// </summary>
        private void DoSummaryData() {
            using (GEPSSubModel runner = new GEPSSubModel()) {
                runner.PersistentValue = "Module.AQZXZJTRTJ.HZData";
                GEPSDBUtils.AddIntegerFilterParameter(runner, "OrgID", ModuleContext.OrgID, true);                
                GEPSDBUtils.AddIntegerFilterParameter(runner, "NF", CurrentBill.DataRecord.GetAsInteger("NF"), true);               
                GEPSDBUtils.AddIntegerFilterParameter(runner, "YF", CurrentBill.DataRecord.GetAsInteger("YF"), true);
                runner.Active();
                SyncSummaryData(runner);
                LogCommand();
            }
        }

        private IGSPTable GetAQCSXMXTable() {
            return BizModel.TableByName("AQ_ZXZJTRTJ_AQCSXMX", "");
        }

        private IGSPTable GetJGMXTable() {
            return BizModel.TableByName("AQ_ZXZJTRTJ_JGMX", "");
        }

        /// <summary>
        /// Merges the AQCSXMQueryResult rows. A measure item the bill lacks gets a new row flagged
        /// HZBS. A JGID and measure-item pair the organization table lacks gets a row built from a
        /// tblBillDetail record, copied with all fields and then given the query's JGID. Existing
        /// organization rows keep their JE.
        /// </summary>
        private void SyncAQCSXMData(GEPSSubModel AModel) {
            IGSPRecord aqcsxm_record1, aqcsxm_record2;
            IGSPRecord item_record = null;
            IGSPTable aqcsxm_table = GetAQCSXMXTable();
            IGSPTable jgmx_table = GetJGMXTable();
            IGSPRecordList aqcs_result = AModel.TableByName("AQCSXMQueryResult", "").CreateRecordList("", null);
            for (int i = 0; i < aqcs_result.Count; i++) {
                object[] key_objs_cs = {aqcs_result[i].GetAsInteger("AQCSXMID"),CurrentBill.DataRecord.ID};
                aqcsxm_record2 = aqcsxm_table.Locate("AQCSXMID;ZXZJTRTJID", key_objs_cs);
                if (aqcsxm_record2 == null) {
                    // The parent row created or found here supplies the AQZXZJTRTJAQCSXMXID link
                    // for the organization row built below.
                    item_record = GEPSClientUtils.CopyRecord(aqcs_result[i], aqcsxm_table, String.Format(CAQCSXMappingFields, CurrentBill.DataRecord.ID), null);
                    item_record.SetAsBoolean("HZBS", true);
                }
                else
                    item_record = aqcsxm_record2;
                object[] key_objs_jg = {aqcs_result[i].GetAsInteger("JGID"), aqcs_result[i].GetAsInteger("AQCSXMID"),CurrentBill.DataRecord.ID};
                aqcsxm_record1 = jgmx_table.Locate("JGID;AQCSXMID;ZXZJTRTJID", key_objs_jg);
                if (aqcsxm_record1 == null) {                    
                    IGSPRecord source_record = tblBillDetail.NewRecord();
                    source_record.SetAsInteger("ZXZJTRTJID", CurrentBill.DataRecord.ID);
                    source_record.SetAsInteger("AQZXZJTRTJAQCSXMXID", item_record.ID);
                    source_record.SetAsFloat("JE", aqcs_result[i].GetAsFloat("JE"));
                    source_record.SetAsInteger("AQCSXMID", aqcs_result[i].GetAsInteger("AQCSXMID"));
                    //复制生成对应JG措施项目
                    aqcsxm_record2 = GEPSClientUtils.CopyRecord(source_record, jgmx_table, "*", null);
                    aqcsxm_record2.SetAsInteger("JGID", aqcs_result[i].GetAsInteger("JGID"));
                }
            }
        }

        /// <summary>
        /// Copies the ZY_SXZD and Org lookup rows inside a command pause, then walks the query's
        /// AQ_ZXZJTRTJ_JGMX rows. A missing measure item becomes a new HZBS-flagged parent. An
        /// organization row matched on JGID, AQCSXMID and bill ID gets the new JE, and a missing
        /// one is copied under its parent. SyncAQCSXMData runs afterwards in both branches.
        /// </summary>
        private void SyncSummaryData(GEPSSubModel AModel) {
            IGSPRecord jg_record;
            IGSPRecord aqcsxm_record, aqcsxm_record1;
            IGSPTable aqcs_table = GetAQCSXMXTable(); ;
            IGSPTable jg_table, jgmx_table = GetJGMXTable();
            jg_table = AModel.TableByName("AQ_ZXZJTRTJ_JGMX", "");
            BizModel.ModelIntf.BeginPauseCommand();
            GEPSClientUtils.CopyRecords(AModel.TableByName("ZY_SXZD", "").CreateRecordList("", null), BizModel.TableByName("ZY_SXZD", ""), "!SXID;*", null);
            GEPSClientUtils.CopyRecords(AModel.TableByName("Org", "").CreateRecordList("", null), BizModel.TableByName("Org", ""), "!OrgID;*", null);
            BizModel.ModelIntf.EndPauseCommand();
            IGSPRecordList item_list = jg_table.CreateRecordList("", null);
            IGSPRecordList aqcs_result = AModel.TableByName("AQCSXMQueryResult", "").CreateRecordList("", null);
            if (jg_table.RecordCount <= 0) {
                SyncAQCSXMData(AModel);
                return;
            }
            for (int i = 0; i < item_list.Count; i++) {
                object[] key_objs_cs = { item_list[i].GetAsInteger("AQCSXMID"), CurrentBill.DataRecord.ID };
                aqcsxm_record1 = aqcs_table.Locate("AQCSXMID;ZXZJTRTJID", key_objs_cs);
                if (aqcsxm_record1 == null) {
                    aqcsxm_record1 = GEPSClientUtils.CopyRecord(item_list[i], aqcs_table, String.Format(CAQCSXMappingFields, CurrentBill.DataRecord.ID), null);
                    aqcsxm_record1.SetAsBoolean("HZBS", true);
                }
                object[] key_objs = { item_list[i].GetAsInteger("JGID"), item_list[i].GetAsInteger("AQCSXMID"),CurrentBill.DataRecord.ID };
                aqcsxm_record = jgmx_table.Locate("JGID;AQCSXMID;ZXZJTRTJID", key_objs);
                // For example, a result row with JGID 3, AQCSXMID 12 and JE 500 on bill 15 sets JE
                // to 500 when row (3, 12, 15) exists, and otherwise creates that row.
                if (aqcsxm_record != null)
                    aqcsxm_record.SetAsFloat("JE", item_list[i].GetAsFloat("JE"));
                else {
                    jg_record = GEPSClientUtils.CopyRecord(item_list[i], jgmx_table, String.Format(CJGMappingFields, CurrentBill.DataRecord.ID, aqcsxm_record1.ID), null);
                    jg_record.SetAsInteger("JGID", item_list[i].GetAsInteger("JGID"));
                }
            }
            SyncAQCSXMData(AModel);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The measure-item view provider is inserted at index 0, so it is the master that
        /// vpiBillDetail.MasterIndex 0 points to. acAdd adds measure-item rows through vwAQCSXMX,
        /// acSummary runs DoSummaryData, and acInsertChild_Updating adjusts the child-insert
        /// action.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSAQZXZJTRTJDetailFrame));
            acInsertChild = new GSPInsertAction();
            vwAQCSXMX = new GSPView();
            tblAQCSXMX = new GSPTable();
            acSummary = new GSPAction();
            vpiAQCSX = new GSPViewProviderItem();
            ((ISupportInitialize)alModuleDetail).BeginInit();
            ((ISupportInitialize)c1chModuleDetail).BeginInit();
            SuspendLayout();
            // 
            // ggBillDetail
            // 
            c1chModuleDetail.SetC1ContextMenu(ggBillDetail, pmBillDetail);
            // 
            // tbxDetail
            // 
            tbxDetail.Border.BottomEdge = false;
            tbxDetail.Border.LeftEdge = false;
            tbxDetail.Border.RightEdge = false;
            tbxDetail.Border.TopEdge = false;
            tbxDetail.Border.Width = 0;
            // 
            // c1CommandExportExcel
            // 
            alModuleDetail.SetAction(c1CommandExportExcel, acExportExcel);
            // 
            // c1ImportExcel
            // 
            alModuleDetail.SetAction(c1ImportExcel, acImportExcel);
            c1ImportExcel.Visible = false;
            // 
            // pmBillDetail
            // 
            pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkExportExcel, c1CommandLinkImportExcel });
            // 
            // tblBillDetail
            // 
            tblBillDetail.TableName = "AQ_ZXZJTRTJ_JGMX";
            // 
            // dsBillDetail
            // 
            dsBillDetail.ViewProviders.Insert(0, vpiAQCSX);
            // 
            // vpiBillDetail
            // 
            vpiBillDetail.MasterIndex = 0;
            // 
            // acAdd
            // 
            acAdd.ViewProvider = vwAQCSXMX;
            // 
            // alModuleDetail
            // 
            alModuleDetail.Actions.Add(acInsertChild);
            alModuleDetail.Actions.Add(acSummary);
            // 
            // c1chModuleDetail
            // 
            c1chModuleDetail.Commands.Add(c1CommandExportExcel);
            c1chModuleDetail.Commands.Add(c1ImportExcel);
            c1chModuleDetail.Commands.Add(pmBillDetail);
            // 
            // acInsertChild
            // 
            acInsertChild.DataSource = dsBillDetail;
            acInsertChild.EnableExpr = "@dsModule.CanModify";
            acInsertChild.Image = (Image)resources.GetObject("acInsertChild.Image");
            acInsertChild.Kind = GSPInsertKind.Child;
            acInsertChild.Name = "acInsertChild";
            acInsertChild.OrderFieldName = null;
            acInsertChild.Owner = this;
            acInsertChild.Text = "下级新增";
            acInsertChild.ViewProvider = vwBillDetail;
            acInsertChild.VisibleExpr = null;
            acInsertChild.Updating += new EventHandler(acInsertChild_Updating);
            // 
            // vwAQCSXMX
            // 
            vwAQCSXMX.Filter = "BillID = @dsBillList.ID";
            vwAQCSXMX.Name = "vwAQCSXMX";
            vwAQCSXMX.Owner = this;
            vwAQCSXMX.Table = tblAQCSXMX;
            // 
            // tblAQCSXMX
            // 
            tblAQCSXMX.Database = null;
            tblAQCSXMX.Name = "tblJGMX";
            tblAQCSXMX.Owner = this;
            tblAQCSXMX.TableName = "AQ_ZXZJTRTJ_AQCSXMX";
            // 
            // acSummary
            // 
            acSummary.EnableExpr = "@dsModule.CanModify";
            acSummary.Image = (Image)resources.GetObject("acSummary.Image");
            acSummary.Name = "acSummary";
            acSummary.Owner = this;
            acSummary.Text = "汇总";
            acSummary.VisibleExpr = null;
            acSummary.Executing += new EventHandler(acSummary_Executing);
            // 
            // vpiAQCSX
            // 
            vpiAQCSX.Filter = "";
            vpiAQCSX.ForeignKeyFieldName = "";
            vpiAQCSX.MasterIndex = 0;
            vpiAQCSX.MasterPrimaryKeyFieldName = "";
            vpiAQCSX.Name = "vpiAQCSX";
            vpiAQCSX.Owner = dsBillDetail.ViewProviders;
            vpiAQCSX.ParentKeyFieldName = "";
            vpiAQCSX.PrimaryKeyFieldName = "";
            vpiAQCSX.ViewProvider = vwAQCSXMX;
            // 
            // GEPSAQZXZJTRTJDetailFrame
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "GEPSAQZXZJTRTJDetailFrame";
            ((ISupportInitialize)alModuleDetail).EndInit();
            ((ISupportInitialize)c1chModuleDetail).EndInit();
            ResumeLayout(false);
        }
    }
}
