/*
 * Keeps a material outbound bill's material detail table in step with related stock records. When
 * a detail row is deleted, a trigger removes the CL_ZKMX rows tied to it. When the NeedUpdateCLPC
 * setting is on, each save queries the smUpdatePC sub-model for the saved bill and copies its
 * tables back into the bill's business model. One handler instance is created in the constructor,
 * attached after data loads and detached in OnDetachTriggers.
 */
using System.Linq;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;

using Braletor.GEPS.Data;

using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules {
    /// <summary>
    /// 材料出库单-材料明细 模板类
    /// </summary>
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSCLCKCLMXDetailFrame", DisplayName = "材料出库单-材料明细 模板基类")]
    public partial class GEPSCLCKCLMXDetailFrame : GEPSBillCLDetailFrame {
        /// <summary>
        /// The same delegate instance is passed to both attach and detach, so detaching matches the
        /// handler that was attached.
        /// </summary>
        private TGSPAfterDeleteRecordHandler _afterDeleteRecordHandler;

        public GEPSCLCKCLMXDetailFrame() {
            InitializeComponent();
            _afterDeleteRecordHandler = new TGSPAfterDeleteRecordHandler(new GSPAfterDeleteRecordEvent(DoAfterDeleteRecord));
        }


        /// <summary>
        /// Read from module config in OnLoadConfig and defaults to false, so post-save syncing
        /// stays off unless it is configured.
        /// </summary>
        public bool NeedUpdateCLPC { get; set; }

        protected int PricingType {
            get { return CurrentBill.DataRecord.GetAsInteger("JJFS"); }
        }


        /// <summary>
        /// Builds a CL_ZKMX record list filtered by MXID equal to the deleted row's ID and removes
        /// it in one batch. For example, deleting detail row 42 removes every CL_ZKMX record with
        /// MXID=42.
        /// </summary>
        private void DoAfterDeleteRecord(IGSPRecord ARecord) {
            IGSPTable zktable = ((GEPSFrame)(this.BillFrame)).BizModel.TableByName("CL_ZKMX", "");
            IGSPRecordList mxList = zktable.CreateRecordList(string.Format("MXID={0}", ARecord.ID));
            ((GEPSFrame)(this.BillFrame)).BizModel.ModelIntf.BatchRemoveRecord(mxList);
        }

        protected override void OnLoadConfig() {
            base.OnLoadConfig();
            NeedUpdateCLPC = GetConfigBoolVal("NeedUpdateCLPC", false);

        }

        protected override void OnAfterLoadData() {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblBillDetail, _afterDeleteRecordHandler, true, true);
        }

        protected override void OnDetachTriggers() {
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblBillDetail, _afterDeleteRecordHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments) {
            base.OnAfterSave(responseArguments);
            if (!this.NeedUpdateCLPC) return;
            if (CurrentBill.DataRecord == null) return;

            // The filter is set before Rebuild or Active, so the sub-model loads only the saved
            // bill's data. An already active sub-model is rebuilt instead of being activated
            // again.
            GEPSDBUtils.AddFilterParameter(smUpdatePC, "BillID", CurrentBill.DataRecord.ID.ToString(), GEPDataType.Integer, true);
            if (smUpdatePC.Actived)
                smUpdatePC.Rebuild();
            else
                smUpdatePC.Active();
            DoUpdatePC(smUpdatePC, BizModel, CurrentBill.DataRecord, tblBillDetail.TableName);
            ModuleFrame.DiscardCommand();
        }

        /// <summary>
        /// Copies data from ASrcModel into ADstModel in a fixed order. First it syncs the detail
        /// table and overwrites records with matching IDs. Next it copies the reference tables.
        /// Last it replaces the stock table's rows for this bill. AIsZK selects CL_ZKMX with key
        /// ZKMXID, or CL_ZCMX with key ZCMXID; OnAfterSave uses the default, CL_ZKMX.
        /// </summary>
        private void DoUpdatePC(GSPModelProvider ASrcModel, GSPModelProvider ADstModel, IGSPRecord ACurBillRecord, string AMXTableName, bool AIsZK = true) {
            IGSPTable tableZK = ASrcModel.TableByName(AMXTableName);
            IGSPTable curTableYSZK = ADstModel.TableByName(AMXTableName);
            GEPSClientUtils.SyncModuleModel(ADstModel, curTableYSZK, tableZK.CreateRecordList(), "*", false);

            IGSPRecord curYSZKRecord = null;

            for (int i = 0; i < tableZK.RecordCount; i++) {
                // A source record with no matching ID in the destination table is skipped.
                curYSZKRecord = curTableYSZK.FindByID(tableZK.GetRecords(i).ID);
                if (curYSZKRecord != null)
                    GEPSClientUtils.UpdateRecord(tableZK.GetRecords(i), curYSZKRecord);
            }
            //同步HZDW DJ



            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("HZDW").CreateRecordList(), ADstModel.TableByName("HZDW"), "!HZDWID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("DJ").CreateRecordList(), ADstModel.TableByName("DJ"), "!DJID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_CLZD").CreateRecordList(), ADstModel.TableByName("CL_CLZD"), "!CLID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_DWHSZD").CreateRecordList(), ADstModel.TableByName("CL_DWHSZD"), "!DWHSID;*", null);
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("CL_JGTCD_MX").CreateRecordList(), ADstModel.TableByName("CL_JGTCD_MX"), "!CLJGTCDMXID; *", null);
            string tablename = AIsZK ? "CL_ZKMX" : "CL_ZCMX";
            // Clears this bill's stock rows before the copy. For a header with DJID 7, the
            // statement is "delete from CL_ZKMX where (DJID=7)".
            ADstModel.ExecuteSQL(string.Format("delete from {0} where (DJID={1})", tablename, ACurBillRecord.GetAsInteger("DJID")));
            tableZK = ASrcModel.TableByName(tablename);
            curTableYSZK = ADstModel.TableByName(tablename);
            string pkName = AIsZK ? "ZKMXID" : "ZCMXID";
            GEPSClientUtils.CopyRecords(tableZK.CreateRecordList(), curTableYSZK, "!" + pkName + ";" + "*", null);

            // This runs again after the copy, so destination records whose IDs match the source
            // take the source field values.
            for (int i = 0; i < tableZK.RecordCount; i++) {
                curYSZKRecord = curTableYSZK.FindByID(tableZK.GetRecords(i).ID);
                if (curYSZKRecord != null)
                    GEPSClientUtils.UpdateRecord(tableZK.GetRecords(i), curYSZKRecord);
            }


        }


    }
}
