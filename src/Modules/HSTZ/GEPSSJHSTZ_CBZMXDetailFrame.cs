/*
 * Shows detail rows drawn from a source model and adds an action that opens a popup module for the
 * selected row. InitParams must be called first to set the source model, because the hook run
 * before each mirror reload reads it to fill the BillID query parameter. DJLX comes from config
 * when config loads, and an optional ManualMode option hides the toolbar after data loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.HSTZ

{
	/// <summary>
	/// 成本账明细显示单元
	/// </summary>
	[ToolboxItem(false)]
	[GEPSTypeRegister((GEPSType)0x10000, Key = "TGEPSSJHSTZ_CBZMXDetailFrame", DisplayName = "实际核算台帐 -- 成本帐明细显示单元")]
	public partial class GEPSSJHSTZ_CBZMXDetailFrame : GEPSBillMirrorGridDetailFrame
	{
		private GSPModelProvider FSourceModel;

		/// <summary>
		/// Returns true when there is no config node or its ShowExpr is empty; otherwise it
		/// evaluates ShowExpr against the database and returns the boolean result.
		/// </summary>
		public virtual bool NeedShow
		{
			get
			{
				if (ConfigNode != null)
				{
					string sExpr = GEPSClientUtils.ReadStrFromNode(this, ConfigNode, "ShowExpr", "");
					if (!string.IsNullOrEmpty(sExpr))
					{
						return BizDB.Database.EvalExpr(sExpr).AsBoolean;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Finds the DJ record whose DJLX matches, then the CB_CBZ record whose DJID points to it,
		/// and sets BillID to that record's ID. If either lookup finds nothing, the parameter gets
		/// the string "Null". Needs FSourceModel to have been set by InitParams.
		/// </summary>
		private void UpdateBillIDParameter()
		{
			IGSPRecord djRec = null;
			IGSPRecord czbRec = null;
			GSPDBParam param = smData.Parameters.Find("BillID");
			//判断djrec是否为空
			djRec = FSourceModel.TableByName("DJ","").Locate("DJLX", DJLX);
            if (djRec == null)
			{
				param.Value = "Null";
				return;
			}
            czbRec = FSourceModel.TableByName("CB_CBZ","").Locate("DJID", djRec.ID);
			param.Value = czbRec == null ? "Null" : czbRec.ID.ToString();
		}

		public GEPSSJHSTZ_CBZMXDetailFrame()
			: base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True only when a ManualMode option name is configured and the bill frame's org option
		/// with that name reads as true.
		/// </summary>
		private bool IsManualMode()
		{
			bool rlt = false;
			string mmode = this.GetConfigStrVal("ManualMode", "");
			if (!string.IsNullOrEmpty(mmode))
				rlt = this.BillFrame.OrgOption.GetAsBoolean(mmode);

			return rlt;
		}

		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			this.tbxDetail.Visible = !IsManualMode();
		}

		/// <summary>
		/// 重载Frame的InitParam,明细数据用CurrentMirror提供.
		/// </summary>
		public void InitParams(GSPModelProvider SourceModel)
		{
			this.FSourceModel = SourceModel;
			this.smData.SourceModel = SourceModel;
		}

		protected override void OnLoadConfig()
		{
			base.OnLoadConfig();
            DJLX = GetConfigStrVal("DJLX");
		}

		protected override void OnBeforeReloadMirrorModel()
		{
			base.OnBeforeReloadMirrorModel();
			// Runs before the reload so the query uses a BillID taken from the current source
			// model.
			UpdateBillIDParameter();
		}

        public string DJLX { get; set; }
		private void acCKCurKMHSDJ_Updating(object sender, EventArgs e)
		{
			// Enabled only when the action's EnableExpr allows it and exactly one grid row is
			// selected.
			acCKCurKMHSDJ.Enabled = acCKCurKMHSDJ.EnableState && ggData.GetSelectedRecords().Count == 1;
		}

		private void acCKCurKMHSDJ_Executing(object sender, EventArgs e)
		{
			// Year and month from the current bill are passed as both the start and the end of the
			// range, so the popup covers that one period. It is also filtered by the selected
			// row's CBKMID.
			IGEPSPopupModule moduleCKsdgchj = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", this.ModuleContext, "查看当前科目核算单据", false);
			GEPSWebModuleFrame frame = (GEPSWebModuleFrame)moduleCKsdgchj.Module;
			frame.SetModulePropStrValue("HideCBKMDW", "1");
			frame.SetModulePropStrValue("CXFilterOrgID", this.ModuleContext.OrgID.ToString());
			frame.SetModulePropStrValue("CXIncludeZXM", "false");
			frame.SetModulePropStrValue("CXRQMSType", 0.ToString());
			frame.SetModulePropStrValue("CXYDType_KSNF", this.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
			frame.SetModulePropStrValue("CXYDType_JSNF", this.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
			frame.SetModulePropStrValue("CXKSYF", this.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
			frame.SetModulePropStrValue("CXJSYF", this.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
			frame.SetModulePropStrValue("CBKMID", this.dsData.GetAsInteger("CBKMID").ToString());
			frame.SetModulePropStrValue("CBKMMC", this.dsData.GetAsString("MC"));
			frame.SetModulePropStrValue("CBLXs", "3");
			frame.SetModulePropStrValue("HideCBLX", "true");
			frame.SetModulePropStrValue("DefaultCBLX", "3");
            frame.SetModulePropStrValue("YWCBZ",DJLX);
			frame.Width = 1000;

			moduleCKsdgchj.Show();
		}
	}



}
