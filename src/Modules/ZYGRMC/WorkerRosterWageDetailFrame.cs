/*
 * Grid detail frame for the RY_GZ table that recalculates wages when a row's BDS field changes.
 * After each data load it attaches one handler as an after-update trigger on BDS. The handler
 * passes a record list from the whole detail view to GEPSZYGRHelper.CalcZYGRGZ and then logs a
 * command. OnDetachTriggers removes that same handler.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
	[GEPSTypeRegister(GEPSType.ModuleDetail, Key = "TGEPSZYGRMCGZMXDetailFrame", DisplayName = "自有工人名册--工资明细")]
	[ToolboxItem(false)]
	public partial class WorkerRosterWageDetailFrame : GEPSModuleGridDetailFrame
	{
		public WorkerRosterWageDetailFrame()
			: base()
		{
			InitializeComponent();
		}
		#region 事件
		/// <summary>
		/// Created once and reused, so every attach and the detach pass the same delegate.
		/// </summary>
		private TGSPAfterUpdateFieldHandler _DoUpdateGZJEHandler;
		private void DoUpdateGZJE(IGSPField AField, bool AIsExprUpdate)
		{
			// The record list is built from the view with an empty filter, so the recalculation
			// covers the view rather than only the edited row.
			GEPSZYGRHelper.CalcZYGRGZ(((GSPViewProvider)vwModuleDetail).ViewIntf.CreateRecordList("", null));
			this.LogCommand();
		}
		#endregion

		public IGSPView ViewvwModuleDetail { get { return ((GSPViewProvider)vwModuleDetail).ViewIntf; } }

		#region 事件
		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			// Loads can repeat, so the handler is built on the first load only.
			if (_DoUpdateGZJEHandler == null)
			{
				_DoUpdateGZJEHandler = new TGSPAfterUpdateFieldHandler(DoUpdateGZJE);
			}
			TriggerInstaller.AttachAfterUpdateFieldTrigger(tblModuleDetail, "BDS", _DoUpdateGZJEHandler, true, true);
		}

		protected override void OnDetachTriggers()
		{
			// Detaches before base cleanup, using the handler cached at load time.
			TriggerInstaller.DetachAfterUpdateFieldTrigger(tblModuleDetail, "BDS", _DoUpdateGZJEHandler, true);
			base.OnDetachTriggers();
		}
		#endregion
	}
}
