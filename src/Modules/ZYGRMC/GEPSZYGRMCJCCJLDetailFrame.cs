/*
 * Grid detail frame for the RY_JCCJL table. New rows are stamped with the current organisation ID
 * and synced with the module model. A save is stopped when a row's exit date precedes its entry
 * date, or when a row matches "not Validate".
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
	[ToolboxItem(false)]
	[GEPSTypeRegister(GEPSType.ModuleDetail, Key = "TGEPSZYGRMCJCCJLDetailFrame", DisplayName = "自有工人名册--进出场记录明细")]
	public partial class GEPSZYGRMCJCCJLDetailFrame : GEPSModuleGridDetailFrame
	{
		public GEPSZYGRMCJCCJLDetailFrame()
			: base()
		{
			InitializeComponent();
		}

		#region 事件
		protected override void OnBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
		{
			base.OnBeforeInsertRecord(AIndex, ARecord, ref ACanInsert);
			// Stamping is skipped when the base handler has already vetoed the insert.
			if (!ACanInsert)
			{ return; }
			ARecord.SetAsInteger("JGID", this.ModuleContext.OrgID);
			// JGID is set before the sync, so the sync sees the organisation ID. It also lets the
			// row pass the view filter on JGID = @dsModule.OrgID.
			GEPSClientUtils.SyncModuleModel(BizDB.Model, tblModuleDetail.TableIntf, ARecord, "JGID", true);
		}

		protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
		{
			base.OnBeforeSave(arguments, ref canSave);
			if (!canSave)
			{
				return;
			}
			IGSPRecord record;

			// Rows with no exit date are not matched. For example, entry on day 10 with exit on
			// day 8 is found and reported.
			record = tblModuleDetail.LocateEx("(CCRQ <> NULL) AND (CCRQ < JCRQ)", ALocatePosition.First);
			if (record != null)
			{
				GEPSException.GEPSError("出场日期不能早于进场日期");
			}

			record = tblModuleDetail.LocateEx("not Validate", ALocatePosition.First);
			if (record != null)
			{
				GEPSException.GEPSError("进出场日期不允许重叠");
			}
		}
		#endregion

		
	}
}
