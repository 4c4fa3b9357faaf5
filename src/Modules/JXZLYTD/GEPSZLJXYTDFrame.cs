/*
 * Refills two detail grids of a bill from a sub-model query whenever the header fields ZLHTID or
 * YTRQ change. A field trigger starts BuildDetailData, which runs the query and then copies the
 * CCMX and TZKJ tables into the grids of the two named detail pages. The trigger is attached after
 * data loads and detached in OnDetachTriggers, and both calls use the same cached handler.
 */
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.JXZLYTD
{
	[GEPSTypeRegister(GEPSType.TGEPSBillFrame, Key = "TGEPSZLJXYTDFrame", DisplayName = "自有周转材料预提单")]
	public class GEPSZLJXYTDFrame : GEPSBillFrame
	{
        /// <summary>
        /// One delegate instance is kept so the detach call removes the same handler that the
        /// attach call installed.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateYTRQOrHTIDHandler;
        private void DoAfterUpdateYTRQOrHTID(IGSPField AField, bool AIsExprUpdate)
        {
            BuildDetailData();
        }
        
        private void BuildDetailData()
        {
            IGSPModel model = null;
            // Both values are query filters, so the details are left unchanged until both are set.
            if (CurrentBill.DataRecord.GetIsNull("ZLHTID") || CurrentBill.DataRecord.GetIsNull("YTRQ"))
            {
                return;
            }
            model = LoadZLMXModel();
            SyncToDetails(model);
        }

        private void SyncToDetails(IGSPModel SrcModel)
        {
            GEPSClientUtils.CopyRecords(smModule, SrcModel.TableByName("CCMX", "").CreateRecordList(), ((GEPSBillGridDetailFrame)DetailFrameOfPage("租赁明细")).TblBillDetail.TableIntf,"JCDMXID; JXID; KSRQ; JSRQ; TJGZL; ZLDJ; JFDW; XZ");
            // ZLTS counts days inclusively: if KSRQ is day 10 and JSRQ is day 12, Round(2) + 1
            // gives 3.
            GEPSClientUtils.CopyRecords(smModule, SrcModel.TableByName("TZKJ", "").CreateRecordList(), ((GEPSBillGridDetailFrame)DetailFrameOfPage("停租明细")).TblBillDetail.TableIntf, "JCDMXID; JXID; KSRQ; JSRQ; TZDJ; ZLTS = Round(JSRQ - KSRQ) + 1");    
        }

        private IGSPModel LoadZLMXModel()
        {
            GEPSSubModel model = null;
            
            model = new GEPSSubModel();
            model.Owner = this;
            model.PersistentValue = ModuleSubModelID("InitDetailData");
            GEPSDBUtils.AddIntegerFilterParameter(model, "YTDID", CurrentBill.DataRecord.ID);
            GEPSDBUtils.AddIntegerFilterParameter(model, "ZLHTID", CurrentBill.DataRecord.GetAsInteger("ZLHTID"));
            // The date is passed as its float value.
            GEPSDBUtils.AddDateTimeFilterParameter(model, "YTRQ",CurrentBill.DataRecord.GetAsFloat("YTRQ"));
            // Active runs the query, so all filter parameters must be added before this call.
            model.Active();
            return model.ModelIntf;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The handler is created once and reused on later loads.
            if (_afterUpdateYTRQOrHTIDHandler == null)
            {
                _afterUpdateYTRQOrHTIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateYTRQOrHTID);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, new string[] { "ZLHTID", "YTRQ" }, _afterUpdateYTRQOrHTIDHandler);
        }     
        
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new string[] { "ZLHTID", "YTRQ" }, _afterUpdateYTRQOrHTIDHandler);
            base.OnDetachTriggers();
        }

	}
}
