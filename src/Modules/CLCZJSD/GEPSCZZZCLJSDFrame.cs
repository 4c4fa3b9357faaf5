/*
 * Loads the detail rows of a settlement bill from a sub-model whenever the bill's JSRQ or ZLHTID
 * field changes. OnAfterLoadData attaches two after-update triggers on those fields of
 * tblBillList, and OnDetachTriggers removes them. DoDeleteNewCLofCurJSD clears the bill's NewCL
 * rows held by the BSMX detail frame. DoDealDetailData queries GetDetailData and hands the result
 * to CopyDetailData, which fills the FCMX, TZMX, BSMX, WXMX, WXXMX and NewCL tables of BizDB.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using System.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business.Modules.CLZLJSD;
using Braletor.GEPS.Business.Modules.CLCZJSD;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.CLCZJSD
{
    [GEPSTypeRegister("TGEPSCZZZCLJSDFrame", "周转材料出租结算单", DataModuleGEPSType.GEPSBillModule)]
    public partial class GEPSCZZZCLJSDFrame : GEPSBillFrame
    {
        /// <summary>
        /// Handler instances are kept in fields so that OnDetachTriggers detaches the same
        /// delegates that OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoDeleteNewCLofCurJSDUpdateFieldEventHander;
        private TGSPAfterUpdateFieldHandler _DoDealDetailDataUpdateFieldEventHander;

        public GEPSCZZZCLJSDFrame()
        {
            InitializeComponent();
            this._DoDeleteNewCLofCurJSDUpdateFieldEventHander = new TGSPAfterUpdateFieldHandler(DoDeleteNewCLofCurJSD);
            this._DoDealDetailDataUpdateFieldEventHander = new TGSPAfterUpdateFieldHandler(DoDealDetailData);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Both handlers watch the same two fields, and DoDeleteNewCLofCurJSD is attached
            // first.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, new string[] { TBL_CL_CZJSD.F_JSRQ, TBL_CL_CZJSD.F_ZLHTID }, this._DoDeleteNewCLofCurJSDUpdateFieldEventHander, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, new string[] { TBL_CL_CZJSD.F_JSRQ, TBL_CL_CZJSD.F_ZLHTID }, this._DoDealDetailDataUpdateFieldEventHander, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches with the same field list used when attaching, before the base class runs
            // its own detach.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, new string[] { TBL_CL_CZJSD.F_JSRQ, TBL_CL_CZJSD.F_ZLHTID }, this._DoDeleteNewCLofCurJSDUpdateFieldEventHander, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, new string[] { TBL_CL_CZJSD.F_JSRQ, TBL_CL_CZJSD.F_ZLHTID }, this._DoDealDetailDataUpdateFieldEventHander, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Builds and activates a sub-model filtered by the bill's ID, ZLHTID and JSRQ, with JSRQ
        /// passed as a quoted datetime string; the caller owns the returned model and must dispose
        /// it.
        /// </summary>
        private GEPSSubModel GetDetailData()
        {
            GEPSSubModel model = new GEPSSubModel();
            model.Owner = this;
            model.PersistentValue = this.ModuleSubModelID("CZCLJSDDetail");
            GEPSDBUtils.AddFilterParameter(model, "JSDID", this.CurrentBill.DataRecord.GetAsString(TBL_CL_CZJSD.F_ID), GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(model, "ZLHTID", this.CurrentBill.DataRecord.GetAsString(TBL_CL_CZJSD.F_ZLHTID), GEPDataType.String, true);
            GEPSDBUtils.AddFilterParameter(model, "JSRQ", GEPSUtils.QuoteDatetimeStr(this.CurrentBill.DataRecord.GetAsString(TBL_CL_CZJSD.F_JSRQ)), GEPDataType.Datetime, true);
            model.Active();
            return model;
        }

        private void CopyDetailData(IGSPModel ASrcModel)
        {
            // In each mapping list a bare name copies the same-named field, and NAME=expr fills
            // the target from a source expression, so JSSJ takes JFSJ and JSDJ takes ZLDJ.
            GEPSClientUtils.CopyRecords(this.smModule, ASrcModel.TableByName("CZMX", "").CreateRecordList("", null),
                this.BizDB.TableByName(TBL_CL_CZJSD_FCMX.__Name),
                "CLID; ZLHTCLMXID;  CZCCDMXID; KSRQ; JSRQ; JFDW; JFSJ; ZLDJ; ZLSL; JSSJ=JFSJ; JSDJ=ZLDJ; XZ; JLDW",
                true, null);

            // JSSJ counts days inclusively, so a row whose JSRQ equals KSRQ gets Round(0)+1 = 1.
            GEPSClientUtils.CopyRecords(this.smModule, ASrcModel.TableByName("TZKJ", "").CreateRecordList("", null),
                this.BizDB.TableByName(TBL_CL_CZJSD_TZMX.__Name),
                "CLID; ZLHTCLMXID; CZCCDMXID; KSRQ; JSRQ; TZDJ; TZSL=HTSL; JSSJ=Round(JSRQ-KSRQ)+1; JSDJ=TZDJ; JLDW",
                true, null);

            GEPSClientUtils.CopyRecords(this.smModule, ASrcModel.TableByName("BSMX", "").CreateRecordList("", null),
                this.BizDB.TableByName(TBL_CL_CZJSD_BSMX.__Name),
                "CLID; PCDJ; BSSL=SL; JSDJ=PCDJ; JSSL=SL; JLDW",
                true, null);

            GEPSClientUtils.CopyRecords(this.smModule, ASrcModel.TableByName("WXMX", "").CreateRecordList("", null),
                this.BizDB.TableByName(TBL_CL_CZJSD_WXMX.__Name),
                "CZFCDMXID; _JE=WXJE",
                true, null);

            GEPSClientUtils.CopyRecords(this.smModule, ASrcModel.TableByName("WXXMX", "").CreateRecordList("", null),
                this.BizDB.TableByName(TBL_CL_CZJSD_WXXMX.__Name),
                "CZFCDWXXMXID; JE",
                true, null);

            // 加载维修细表时，获取已经复制过来的维修细表
            IGSPRecordList wxRecords = ASrcModel.TableByName("WXXMX", "").CreateRecordList("", null);
            IGSPTable wxTable = this.BizDB.TableByName(TBL_CL_CZJSD_WXMX.__Name);
            IGSPTable wxxmTable = this.BizDB.TableByName(TBL_CL_CZJSD_WXXMX.__Name);
            // Links each copied WXXMX row to its WXMX parent. The row is found by this bill's ID
            // and its CZFCDWXXMXID, then given the largest CZJSDWXMXID among WXMX rows whose
            // CZFCDMXID matches the source row's. This must run after both the WXMX and WXXMX
            // copies above, and rows that are not located stay unlinked.
            for (int i = 0; i < wxRecords.Count; i++)
            {
                IGSPRecord wxxmRecord = wxxmTable.Locate("CZJSDID;CZFCDWXXMXID", new object[] { CurrentBill.ID, wxRecords[i].GetValue("CZFCDWXXMXID") });
                if (wxxmRecord != null)
                {
                    wxxmRecord.SetValue(TBL_CL_CZJSD_WXXMX.F_CZJSDWXMXID, wxTable.EvalExpr(string.Format("CZJSDWXMXID[CZFCDMXID = {0}].Max", wxRecords[i].GetAsInteger(TBL_CL_CZJSD_WXMX.F_CZFCDMXID))).AsVariant);
                }
            }

            // Copies only CLID and CCSL into the NewCL table, which the BSMX detail frame shows
            // through vwNewCL.
            GEPSClientUtils.CopyRecords(ASrcModel.TableByName("NewCL", "").CreateRecordList("", null),
                this.BizDB.TableByName(TBL_CL_CZJSD_NewCL.__Name),
                "CLID; CCSL",
                null);
        }

        private void DoDealDetailData(IGSPField AField, bool AIsExprUpdate)
        {
            // Both fields are filter parameters of GetDetailData, so nothing is loaded until the
            // bill has a ZLHTID and a JSRQ.
            if (CurrentBill.DataRecord.GetIsNull(TBL_CL_CZJSD.F_ZLHTID) || 
                CurrentBill.DataRecord.GetIsNull(TBL_CL_CZJSD.F_JSRQ))
            {
                return;
            }

            // The using block disposes the sub-model once its rows are copied into BizDB.
            using (GEPSSubModel detailData = GetDetailData())
            {
                this.CopyDetailData(detailData.ModelIntf);
            }
        }

        private void DoDeleteNewCLofCurJSD(IGSPField AField, bool AIsExprUpdate)
        {
            // Removes every NewCL row whose CLCZJSDID equals the current bill ID from the shared
            // BizModel, reading it through the table held by the BSMX detail frame.
            GEPSCZZZCLJSD_BSMXFrame bsmxFrame = (GEPSCZZZCLJSD_BSMXFrame)this.DetailFrameOfClass(typeof(GEPSCZZZCLJSD_BSMXFrame).Name);
            this.BizModel.ModelIntf.BatchRemoveRecord(bsmxFrame.tblNewCL.CreateRecordList(string.Format("CLCZJSDID={0}", this.CurrentBill.ID), null));
        }

    }
}
