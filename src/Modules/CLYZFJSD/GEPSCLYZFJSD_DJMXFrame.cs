/*
 * Bill-detail frame whose rows each reference a YZFJLDID. DoHandleSelectBills adds rows for
 * selected bills not yet present, then sets JSBZ to true on each one's master record. An
 * after-insert trigger copies the CL_YZFJLD_MX lines of the referenced bill into CL_YZFJSD_FYMX
 * with their JE. A before-delete trigger clears JSBZ and batch-removes the fee rows linked to the
 * same YZFJLDID. Both triggers are attached after load and detached together. tblFYMX is bound to
 * BillFrame.BizDB in OnInit and activated with its view in OnLoadData.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLYZFJSD
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Form, Key = "TGEPSCLYZFJSD_DJMXFrame", DisplayName = "运杂费结算单-单据明细")]
    public partial class GEPSCLYZFJSD_DJMXFrame : Braletor.GEPS.Business.Modules.Common.GEPSBillDJDetailFrame
    {
        /// <summary>
        /// Each handler is created once and cached, so detach receives the same delegate that was
        /// attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _syncFYMXAddHandler;
        private TGSPBeforeDeleteRecordHandler _syncFYMXDelHandler;
        /// <summary>
        /// 窗体构造函数。
        /// </summary>
        public GEPSCLYZFJSD_DJMXFrame()
        {
            InitializeComponent();
        }

        protected override void OnBrowseBill()
        {
            base.OnBrowseBill();
            // Opens the master record reached from the current detail row, using its DJLX string
            // as the bill type and its ID as the only bill.
            IGSPRecord rootRecord = GetXTDJRecord(dsBillDetail.CurrentRecord);
            GEPSModuleUtils.BrowseBill(rootRecord.GetAsString("DJLX")
                      , new int[] { rootRecord.ID }
                      , ModuleContext);
        }

        public void DoHandleSelectBills(IGSPRecordList ARecords, object para)
        {
            IGSPRecordList toInsertRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < ARecords.Count; i++)
            {
                // A YZFJLDID already present in vwBillDetail is skipped. For example, selecting 3
                // and 5 while 3 is present inserts only 5.
                if (vwBillDetail.Locate("YZFJLDID", ARecords[i].GetAsInteger("YZFJLDID")) != null)
                    continue;

                IGSPRecord insertRecord = vwBillDetail.NewRecord();
                insertRecord.SetAsInteger("YZFJSDID", BillFrame.CurrentBill.ID);
                insertRecord.SetAsInteger("YZFJLDID", ARecords[i].GetAsInteger("YZFJLDID"));
                toInsertRecords.Add(insertRecord);
            }
            // Rows are inserted in one batch. JSBZ is set afterwards, once each new row can
            // resolve its master record.
            BizModel.ModelIntf.BatchInsertRecord(toInsertRecords);
            for (int i = 0; i < toInsertRecords.Count; i++)
            {
                // The flag marks the source bill as settled. OnSyncFYMXDel sets it back to false
                // when the row is deleted.
                GetXTDJRecord(toInsertRecords[i]).SetAsBoolean("JSBZ", true);
            }
 
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (_syncFYMXAddHandler == null)
            {
                _syncFYMXAddHandler = new TGSPAfterInsertRecordHandler(OnSyncFYMXAdd);
            }
            if (_syncFYMXDelHandler == null)
            {
                _syncFYMXDelHandler = new TGSPBeforeDeleteRecordHandler(OnSyncFYMXDel);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _syncFYMXAddHandler, true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail, _syncFYMXDelHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _syncFYMXAddHandler, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail, _syncFYMXDelHandler, true);
            base.OnDetachTriggers();
        }

        //在运杂明细新建时候同步运费明细。
        private void OnSyncFYMXAdd(IGSPRecord ARecord)
        {
            IGSPRecordList records = GSPEngine.Instance().CreateRecordList();
            // All lines of the referenced bill are loaded and each becomes one fee row carrying
            // its JE.
            IGSPRecordList astDel = BizDB.TableByName("CL_YZFJLD_MX")
                  .CreateRecordList(string.Format("YZFJLDID = {0}", ARecord.GetAsInteger("YZFJLDID")));
            for (int i = 0; i < astDel.Count; i++)
            {
                IGSPRecord newRecord = tblFYMX.NewRecord();
                // The new fee row is tied to the current bill's ID, not to the inserted detail
                // record.
                newRecord.SetAsInteger("YZFJSDID", BillFrame.CurrentBill.ID);
                newRecord.SetAsInteger("YZFJLDMXID", astDel[i].GetAsInteger("YZFJLDMXID"));
                newRecord.SetAsFloat("JE", astDel[i].GetAsFloat("JE"));
                records.Add(newRecord);
            }
            BizModel.ModelIntf.BatchInsertRecord(records);
        }

        //删除运杂明细就要同步删除运费明细。并清除对应单据的结算标记
        private void OnSyncFYMXDel(IGSPRecord ARecord, ref bool ACanDelete)
        {
            IGSPRecordList records = GSPEngine.Instance().CreateRecordList();
            IGSPRecord xtrecord =GetXTDJRecord(ARecord);
            // The settlement flag is cleared before the fee rows are removed. ACanDelete is left
            // unchanged, so the deletion goes ahead.
            xtrecord.SetAsBoolean("JSBZ", false);
            IGSPRecordList astDel = BizDB.TableByName("CL_YZFJSD_FYMX")
                .CreateRecordList(string.Format("~YZFJLDMXID.YZFJLDID={0}", ARecord.GetAsInteger("YZFJLDID")));
            BizModel.ModelIntf.BatchRemoveRecord(astDel);
        }

        private IGSPRecord GetXTDJRecord(IGSPRecord ARecord)
        {
            // The path takes two hops, through YZFJLDID and then through DJID, to reach the source
            // bill record.
            IGSPRecord xtrecord = ARecord.GetMasterRecord("~YZFJLDID.~DJID");
            return xtrecord;
        }

        protected internal override string GetDJMXModuleCode()
        {
            // The base result is discarded and a fixed module code is always returned.
            base.GetDJMXModuleCode();
            return "MODULE.CLYZFJLD";
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The fee table takes the bill frame's database rather than a local one.
            tblFYMX.Database = BillFrame.BizDB;
        }

        protected override void OnSelectBill()
        {
            base.OnSelectBill();
            // The editor is disposed as soon as Activate returns.
            using (GEPSEditor editor = CreateEditor("edtrSelectYZFDJ", vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }
         
        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The table is activated before the view filtered on it.
            tblFYMX.Active();
            vwFYMX.Active();
        }
    }
}
