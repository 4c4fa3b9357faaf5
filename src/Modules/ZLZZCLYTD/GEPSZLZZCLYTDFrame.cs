/*
 * Rebuilds the two detail grids of this bill frame whenever header field ZLHTID or YTRQ changes.
 * After data loads, one cached handler is attached to those fields on tblBillList. On a change, a
 * sub-model filtered by the bill ID, ZLHTID and YTRQ is loaded and activated. Its ZLMX and TZKJ
 * tables are then copied into the "租赁明细" and "停租明细" detail pages.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System.ComponentModel;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.ZLZZCLYTD
{
	/// <summary>
    /// 自有周转材料预提单
    /// </summary>
	[GEPSTypeRegister(GEPSType.Product, Key="TGEPSZLZZCLYTDFrame", DisplayName="自有周转材料预提单")]
	[ToolboxItem(false)]
	public class GEPSZLZZCLYTDFrame : GEPSBillFrame
	{
		/// <summary>
		/// Kept in a field so OnDetachTriggers removes the same delegate instance that
		/// OnAfterLoadData attached.
		/// </summary>
		private TGSPAfterUpdateFieldHandler _afterUpdateYTRQOrHTIDHandler;

		private void DoAfterUpdateYTRQOrHTID(IGSPField AField, bool AIsExprUpdate)
		{
			BuildDetailData();
		}

		private void BuildDetailData()
		{
			IGSPModel TmpSrcModel = null;

			// Both fields are needed as filter values, so while either is null the existing
			// details are left unchanged.
			if (CurrentBill.DataRecord.GetIsNull("ZLHTID") || CurrentBill.DataRecord.GetIsNull("YTRQ"))
			{
				return;
			}

			TmpSrcModel = LoadZLMXModel();
			SyncToDetails(TmpSrcModel);
		}

		private void SyncToDetails(IGSPModel SrcModel)
		{
			GEPSClientUtils.CopyRecords(smModule, SrcModel.TableByName("ZLMX").CreateRecordList(), ((GEPSBillGridDetailFrame)this.DetailFrameOfPage("租赁明细")).TblBillDetail.TableIntf, "CLID; ZLHTCLMXID; ZLJCDMXID; KSRQ; JSRQ; JFDW; JFSJ; ZLDJ; ZLSL; XZ; JLDW", true, null);
			// The entry TZSL=SL maps the source column SL into the target column TZSL; the other
			// names copy column to column.
			GEPSClientUtils.CopyRecords(smModule, SrcModel.TableByName("TZKJ").CreateRecordList(), ((GEPSBillGridDetailFrame)this.DetailFrameOfPage("停租明细")).TblBillDetail.TableIntf, "CLID; ZLHTCLMXID; ZLJCDMXID; KSRQ; JSRQ; TZDJ; TZSL=SL; JLDW", true, null);
		}

		private IGSPModel LoadZLMXModel()
		{
			GEPSSubModel TmpModel = null;

			TmpModel = new GEPSSubModel();
			TmpModel.Owner = this;
			// The three filter parameters below must be added before Active() runs the query.
			TmpModel.PersistentValue = this.ModuleSubModelID("InitDetailData");
			GEPSDBUtils.AddIntegerFilterParameter(TmpModel, "YTDID", CurrentBill.DataRecord.ID, true);
			GEPSDBUtils.AddIntegerFilterParameter(TmpModel, "ZLHTID", CurrentBill.DataRecord.GetAsInteger("ZLHTID"), true);
			GEPSDBUtils.AddDateTimeFilterParameter(TmpModel, "YTRQ", CurrentBill.DataRecord.GetAsFloat("YTRQ"), true);
			TmpModel.Active();
			return TmpModel.ModelIntf;
		}

		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			// Created only once, so repeated loads reuse one delegate instead of creating a new
			// one each time.
			if (_afterUpdateYTRQOrHTIDHandler == null)
			{
				_afterUpdateYTRQOrHTIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateYTRQOrHTID);
			}
			TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, new string[] {"ZLHTID", "YTRQ"}, _afterUpdateYTRQOrHTIDHandler, true, true);
		}

		protected override void OnDetachTriggers()
		{
			TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new string[] {"ZLHTID", "YTRQ"}, _afterUpdateYTRQOrHTIDHandler, true);

			base.OnDetachTriggers();
		}
	}
}
