/*
 * Keeps a bill's list of source bills (CL_WXJSD_DJMX rows keyed by WXDID) in step with the lines
 * copied from them into tblWXMX (CL_WXJSD_WXMX). Picking bills through the edtrSelectWXDJ editor
 * leads to DoHandleSelectBills, which adds one detail row per new WXDID and sets JSBZ on each
 * linked source bill. Triggers attached to tblBillDetail after data loads copy a source bill's
 * CL_WXD_MX lines on insert, and on delete clear JSBZ and remove the copied rows. OnInit must run
 * before OnLoadData so tblWXMX has a database when it is activated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.CLWXJSD
{
    [ToolboxItem(false), GEPSTypeRegister(GEPSType.Module, Key = "TGEPSCLWXJSD_DJMXFrame", DisplayName = "维修结算单-单据明细")]
    public partial class GEPSCLWXJSD_DJMXFrame : GEPS.Business.Modules.Common.GEPSBillDJDetailFrame
    {
        public GEPSCLWXJSD_DJMXFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both handlers are created once in OnAfterLoadData and kept here, so OnDetachTriggers
        /// detaches the same instances that were attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _synWXMXAddHandler = null;
        private TGSPBeforeDeleteRecordHandler _synWXMXDelHandler = null;

        /// <summary>
        /// Follows the record's WXDID link and then that record's DJID link to reach the source
        /// bill, which carries the JSBZ flag and the DJLX type.
        /// </summary>
        protected IGSPRecord GetXTDJRecord(IGSPRecord record)
        {
            return record.GetMasterRecord("~WXDID.~DJID");
        }

        /// <summary>
        /// After-insert trigger: for the inserted row's WXDID, builds one tblWXMX row per CL_WXD_MX
        /// line, each stamped with the current bill ID and that line's WXDMXID and _JE. For
        /// example, a source bill with 3 lines yields 3 rows, all inserted in one batch.
        /// </summary>
        protected void OnSynWXMXAdd(IGSPRecord record)
        {
            var newRecords = GSPEngine.Instance().CreateRecordList();
            
            var wxmxs = BizDB.TableByName("CL_WXD_MX").CreateRecordList(string.Format("WXDID = {0}", record.GetAsInteger("WXDID")), null);
            for (int i = 0; i < wxmxs.Count; i++)
            {
                var newRec = tblWXMX.NewRecord();
                newRec.SetAsInteger("WXJSDID", BillFrame.CurrentBill.ID);
                newRec.SetAsInteger("WXDMXID", wxmxs[i].GetAsInteger("WXDMXID"));
                newRec.SetAsFloat("_JE", wxmxs[i].GetAsFloat("_JE"));            
                
                newRecords.Add(newRec);
            }

            BizModel.ModelIntf.BatchInsertRecord(newRecords);
        }

        /// <summary>
        /// Before-delete trigger: clears the source bill's JSBZ flag, then removes the
        /// CL_WXJSD_WXXMX rows and afterwards the CL_WXJSD_WXMX rows whose links lead back to the
        /// deleted row's WXDID.
        /// </summary>
        protected void OnSynWXMXDel(IGSPRecord ARecord, ref Boolean ACanDelete)
        {
            GetXTDJRecord(ARecord).SetAsBoolean("JSBZ", false);

            var wxxmxs = BizDB.TableByName("CL_WXJSD_WXXMX").CreateRecordList(string.Format("~WXDMXWXMXID.~WXDMXID.WXDID = {0}", ARecord.GetAsInteger("WXDID")), null);
            BizModel.ModelIntf.BatchRemoveRecord(wxxmxs);

            var wxmxs = BizDB.TableByName("CL_WXJSD_WXMX").CreateRecordList(string.Format("~WXDMXID.WXDID = {0}", ARecord.GetAsInteger("WXDID")), null);
            BizModel.ModelIntf.BatchRemoveRecord(wxmxs);
        }

        protected internal override string GetDJMXModuleCode()
        {
            return "MODULE.CLWXD";
        }

        protected override void OnSelectBill()
        {
            // The editor works on vwBillDetail's view interface and is disposed once Activate
            // returns.
            using (GEPSEditor editor = CreateEditor("edtrSelectWXDJ", vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }

        protected override void OnBrowseBill()
        {
            // Needs a current detail row; the linked source bill is opened by its DJLX type and
            // ID.
            IGSPRecord curDJRecord = GetXTDJRecord(dsBillDetail.CurrentRecord);
            GEPSModuleUtils.BrowseBill(curDJRecord.GetAsString("DJLX"), new int[] { curDJRecord.ID }, ModuleContext, null, "MODULE*");
        }

        protected override void OnInit()
        {
            base.OnInit();

            // tblWXMX is created with a null database in InitializeComponent; it is bound to the
            // bill's database here, before OnLoadData activates it.
            tblWXMX.Database = BillFrame.BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // The table is activated before the view built on it; the view keeps rows whose BillID
            // equals the current bill list ID.
            tblWXMX.Active();
            vwWXMX.Active();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            if (_synWXMXAddHandler == null)
            {
                _synWXMXAddHandler = new TGSPAfterInsertRecordHandler(OnSynWXMXAdd);
            }

            if (_synWXMXDelHandler == null)
            {
                _synWXMXDelHandler = new TGSPBeforeDeleteRecordHandler(OnSynWXMXDel);
            }

            // Both triggers watch tblBillDetail, so inserting or deleting a detail row runs the
            // WXMX sync handlers above.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _synWXMXAddHandler, true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail, _synWXMXDelHandler, true, true);
        }

        /// <summary>
        /// Detaches the cached handler instances before the base class detaches its own triggers.
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _synWXMXAddHandler, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail, _synWXMXDelHandler, true);

            base.OnDetachTriggers();
        }

        /// <summary>
        /// Skips any WXDID already in vwBillDetail, so choosing 5 and 7 while 5 is listed inserts
        /// only 7. After the batch insert, only the newly added rows get their source bill's JSBZ
        /// set to true.
        /// </summary>
        public virtual void DoHandleSelectBills(IGSPRecordList ARecords, object AParam)
        {
            IGSPRecordList newRecords = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < ARecords.Count; i++)
            {
                if (vwBillDetail.Locate("WXDID", ARecords[i].GetAsInteger("WXDID")) == null)
                {
                    var newRec = vwBillDetail.NewRecord();
                    newRec.SetAsInteger("WXJSDID", BillFrame.CurrentBill.ID);
                    newRec.SetAsInteger("WXDID", ARecords[i].GetAsInteger("WXDID"));
                    newRecords.Add(newRec);
                }
            }

            BizModel.ModelIntf.BatchInsertRecord(newRecords);

            for (int i = 0; i < newRecords.Count; i++)
            {
                GetXTDJRecord(newRecords[i]).SetAsBoolean("JSBZ", true);
            }            
        }
    }
}
