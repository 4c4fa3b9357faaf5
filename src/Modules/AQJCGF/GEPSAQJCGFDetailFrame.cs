/*
 * Runs a two-grid editor: the upper grid shows the selected standard's check rows as a tree, the
 * lower grid the items of the current check row. OnLoadData binds both tables to the business
 * database, then activates the grids, and the handlers tie new items to the current parent rows.
 */
using System;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;
namespace Braletor.GEPS.Business.Modules.AQJCGF
{
	[System.ComponentModel.ToolboxItem(false)]
	public partial class GEPSAQJCGFDetailFrame : Braletor.GEPS.ClientFramework.Templates.GEPSModuleDetailFrame
	{
		public GEPSAQJCGFDetailFrame()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// 新增检查项目按钮的状态事件，考虑到检查表下级时不允许新增检查项目的问题
		/// </summary>
		protected internal void acAddJCXMUpdate(object sender, EventArgs e)
		{
			// Enabled only when the declared EnableExpr holds and IsCanAddJCXM allows the current
			// check row.
			this.acAddJCXM.Enabled = this.acAddJCXM.EnableState && IsCanAddJCXM(this.dsJCX.ID);
		}

		private bool IsCanAddJCXM(int AJCXID)
		{
			if (this.BizDB.Actived)
			{
				IGSPTable tbl = this.BizDB.TableByName("AQ_JCGF_JCX");
				IGSPRecord recJCBX = tbl.Locate("JCGFJCXID", AJCXID);
				IGSPRecord recChild = tbl.Locate("JCGFJCXPID", AJCXID);
				// True for any child row, or for a top-level row without children; e.g. top-level
				// row 5 with a row whose JCGFJCXPID is 5 yields false.
				return (!recJCBX.GetDataIsNull("JCGFJCXPID")) ||
					(recJCBX.GetDataIsNull("JCGFJCXPID") && (recChild == null));
			}
			else
			{
				return false;
			}

		}

		protected override void OnLoadData()
		{
			base.OnLoadData();

			// Tables are bound to the database before the grids are activated.
			this.tblJCX.Database = this.BizDB;
			this.tblJCXM.Database = this.BizDB;

			this.ggMaster.Active = true;
			this.ggDetail.Active = true;
		}

		protected override void OnDefineReport(Braletor.GEPS.ClientFramework.Report.GEPSReportDefine reportDefine)
		{
			reportDefine.DefineGrid(this.ggMaster, null);
			reportDefine.DefineGrid(this.ggDetail, null);
		}

		private void acImportJCX_ExecuteInsertRecord(object sender, Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventArgs e)
		{
			// Imported rows take JCGFID from the outer frame's current standard record.
			e.Record.SetAsInteger("JCGFID", ((this.ModuleFrame as GEPSAQJCGFFrame).StandardDataSource as GSPDBDataSource).CurrentRecord.GetAsInteger("JCGFID"));
		}

		private void acImportJCXM_ExecuteInsertRecord(object sender, Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventArgs e)
		{
			e.Record.SetAsInteger("JCGFJCXID", this.dsJCX.CurrentRecord.GetAsInteger("JCGFJCXID"));
		}
	}
}
