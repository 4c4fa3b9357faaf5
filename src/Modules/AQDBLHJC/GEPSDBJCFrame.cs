/*
 * Keeps a bill's check-item rows in step with the value of its JCGFID field. After data loads,
 * triggers watch JCGFID on the bill list table and SSJGID on the XTDJ table. Before JCGFID
 * changes, the existing AQ_DBJC_JCX rows are removed in one batch. After it changes, one new row
 * per matching AQ_ZRHF_JCX item is inserted in one batch. A change to SSJGID clears JCGFID on the
 * matching bill list record.
 */
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Triggers;


namespace Braletor.GEPS.Business.Modules.AQDBLHJC
{
    [GEPSTypeRegister("TGEPSDBJCFrame", "安全达标联合检查", GEPSType.tpBillFrame)]
    class GEPSDBJCFrame : GEPSBillFrame
    {
        
        /// <summary>
        /// Kept in fields so that detaching can pass the same delegate instances that were
        /// attached.
        /// </summary>
        TGSPBeforeUpdateFieldHandler _beforeUpdateJCGFIDHandler = null;
        TGSPAfterUpdateFieldHandler _afterUpdateJCGFIDHandler = null;
        TGSPAfterUpdateFieldHandler _afterUpdateSSJGIDHandler = null;

        public GEPSDBJCFrame()
        {
            _beforeUpdateJCGFIDHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateJCGFID);
            _afterUpdateJCGFIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateJCGFID);
            _afterUpdateSSJGIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateSSJGID);
        }

        #region 委托事件
        void DoAfterUpdateSSJGID(IGSPField AField, bool AIsExprUpdate)
        {
            // Finds the bill list row whose DJID equals the changed record's ID, and clears its
            // JCGFID only when a value is set.
            IGSPRecord record = tblBillList.Locate("DJID", AField.Record.ID);
            if (record != null && record.GetIsNull("JCGFID") == false)
            {
                record.SetIsNull("JCGFID", true);
            }

        }
        void DoAfterUpdateJCGFID(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord djkRecord = AField.Record;
            if (djkRecord == null)
                return;

            IGSPRecordList ajRecordList = GEPSUtils.CreateRecordList();
            IGSPTable lhgfjcx_T= BizModel.TableByName("AQ_ZRHF_JCX","");
            IGSPTable jcx_T = BizModel.TableByName("AQ_DBJC_JCX","");

            // Selects items whose parent ZRHFID has the new JCGFID and a JGID equal to the bill's
            // ~DJID.SSJGID. For example, three matches give three new AQ_DBJC_JCX rows, each
            // pointing back to this record's ID.
            IGSPRecordList lhgfjcx_RList = lhgfjcx_T.CreateRecordList(string.Format("(~ZRHFID.JCGFID = {0}) and (~ZRHFID.JGID = {1})",AField.AsInteger,base.CurrentBill.DataRecord.EvalExpr("~DJID.SSJGID").AsInteger),null);
            for (int i = 0; i < lhgfjcx_RList.Count; i++)
            {
                IGSPRecord dblhjcRecord = jcx_T.NewRecord();
                dblhjcRecord.SetAsInteger("DBJCID",djkRecord.ID);
                dblhjcRecord.SetAsInteger("ZRHFJCXID",lhgfjcx_RList[i].ID);
                ajRecordList.Add(dblhjcRecord);
            }
            // With no matches, no insert call is made, but LogCommand still runs.
            if (ajRecordList.Count > 0)
            {
                tblBillList.TableIntf.Model.BatchInsertRecord(ajRecordList,null);
            }

            LogCommand();
        }
        void DoBeforeUpdateJCGFID(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
        

            IGSPRecord djkRecord = AField.Record;
            // Runs before the value changes, so the rows tied to the old value are gone before
            // DoAfterUpdateJCGFID adds the new set. The filter reads this record's DBJCID field.
            IGSPRecordList ajRecordList = BizDB.TableByName("AQ_DBJC_JCX").CreateRecordList(string.Format("DBJCID={0}", djkRecord.GetAsInteger("DBJCID")), null);
            if (ajRecordList.Count > 0)
            {
                tblBillList.TableIntf.Model.BatchRemoveRecord(ajRecordList);
            }

            LogCommand();

        }

        #endregion



        protected override void OnInitialize()
        {
            base.OnInitialize();
            tblBillList.TableName = "AQ_DBJC";
        
        }
        protected override void OnDetachTriggers()
        {
           
           // Each detach mirrors an attach in OnAfterLoadData, with the same table, field and
           // handler instance.
           TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillList.TableIntf, "JCGFID", _beforeUpdateJCGFIDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "JCGFID", _afterUpdateJCGFIDHandler,true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblXTDJ.TableIntf, "SSJGID", _afterUpdateSSJGIDHandler, true);
            base.OnDetachTriggers();
        }


       protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
        
            // Attached after the base load step, so values set while loading do not reach these
            // handlers.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillList.TableIntf, "JCGFID", _beforeUpdateJCGFIDHandler, true,true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "JCGFID", _afterUpdateJCGFIDHandler, true, true); 
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblXTDJ.TableIntf, "SSJGID", _afterUpdateSSJGIDHandler, true,true);
        }
    }
}
