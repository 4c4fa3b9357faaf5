/*
 * Builds a category-level summary of the materials on the current purchase-plan bill and uses the
 * same figures to stop a save that would exceed quantities. SumCL clears three tables, then fills
 * tblCL (CL_LBHZ) with one row per material, price and date group, adds the accumulated quantities
 * from the smUpdateRelateSL sub-model, and rolls the rows up through tmpCL_LBHZ into the category
 * tree in tblBillDetail. Load, save, cancel, bill change and show each call SumCL, and the
 * _inSumState flag stops it from running inside itself. When the org option is on, BeforeSave runs
 * SumCL and then compares the totals with the smGetGKSL sub-model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Data.Model.BillSnapshot;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
namespace Braletor.GEPS.Business.Modules.CLCG
{
	[GEPSTypeRegister(GEPSType.TGEPSModuleDetailFrame, Key = "TGEPSCLCGJH_CLLBHZDetailFrame"), ToolboxItem(false)]
	public class GEPSCLCGJH_CLLBHZDetailFrame : GEPSBillGridDetailFrame
	{
		private const string conCLHZSQL = " select CLID, CLLBID, CLBM, CLMC, _LevelCode, CZ, JLDW, GGXH, sum(BZSL) as BQCGSL, Sum(LJCGSL) as LJCGSL, DJ, Sum(JE) as JE, DHRQ  from  (   select CLID, ~CLID.CLLBID as CLLBID,  ~CLID.BM as CLBM, ~CLID.MC as CLMC, ~CLID.~CLLBID._LevelCode,          ~CLID.CZ, ~CLID.JLDW, ~CLID.GGXH, BZSL, BZDJ AS DJ, JE, DHRQ, BZSL as LJCGSL   from CL_CGJH_MX   where (CGJHID={0}) ) group by CLID, CZ, DHRQ, DJ;";
		private const string conUpdateLJCGSL = "update CL_LBHZ set LJCGSL = CL_LBHZ.LJCGSL[(CLID=?CLID)].sum ";
		private const string conBuildtmpCL = "select *, Sum(BQCGSL) as BQCGSL, Sum(JE) as JE from CL_LBHZ group by CLID, CZ";
		private const string conBuildCLLBSQL = " select CLLBID, 0 + CLLBPID as CLLBPID: [IsIndexField=True], BM, MC, BCBM, _LevelCode,        tmpCL_LBHZ.BQCGSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as BQCGSL,        tmpCL_LBHZ.BWSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as BWSL,        tmpCL_LBHZ.LJCGSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as LJCGSL,       tmpCL_LBHZ.JE[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as JE,       tmpCL_LBHZ.XYSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as XYSL from CL_CLLBZD  where tmpCL_LBHZ.CLID[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Count > 0 ";
		/// <summary>
		/// Re-entry guard: SumCL calls UpdateRelateSL, which calls OnBillChanged, which calls SumCL
		/// again; the flag makes that inner call return at once.
		/// </summary>
		private bool _inSumState;
		private IContainer components;
		/// <summary>
		/// Supplies CLRelateSL rows per material with LJCGSL and XYSL; OnBillChanged sets its
		/// CLIDs, BillID and OrgID filters.
		/// </summary>
		private GEPSSubModel smUpdateRelateSL;
		/// <summary>
		/// Per-material rows, shown under their category through vpiCL; OnInit binds it to BizDB.
		/// </summary>
		private GEPSTable tblCL;
		private GSPViewProviderItem vpiCL;
		/// <summary>
		/// Used only by BeforeSave; it takes the same filters as smUpdateRelateSL plus XYRQ.
		/// </summary>
		private GEPSSubModel smGetGKSL;
		public GEPSCLCGJH_CLLBHZDetailFrame()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// OnBillChanged runs first so the sub-model filters match the current bill. Its nested
		/// SumCL returns at once because _inSumState is set. Each CLRelateSL LJCGSL is added to
		/// every tblCL row of that material, and XYSL is overwritten. Example: row LJCGSL 7 and
		/// relate LJCGSL 20 gives 27.
		/// </summary>
		private void UpdateRelateSL()
		{
			this.OnBillChanged(base.CurrentBill.DataRecord);
			if (this.smUpdateRelateSL.Actived)
			{
				this.smUpdateRelateSL.Rebuild();
			}
			else
			{
				this.smUpdateRelateSL.Active();
			}
			IGSPTable gSPTable = this.smUpdateRelateSL.TableByName("CLRelateSL", "");
			for (int i = 0; i < gSPTable.RecordCount; i++)
			{
				string filter = string.Format("(CLID={0})", gSPTable.GetRecords(i).GetAsInteger("CLID"));
				IGSPRecordList gSPRecordList = this.tblCL.CreateRecordList(filter, null);
				for (int j = 0; j < gSPRecordList.Count; j++)
				{
					gSPRecordList[j].SetAsFloat("LJCGSL", gSPRecordList[j].GetAsFloat("LJCGSL") + gSPTable.GetRecords(i).GetAsFloat("LJCGSL"));
					gSPRecordList[j].SetAsFloat("XYSL", gSPTable.GetRecords(i).GetAsFloat("XYSL"));
				}
			}
		}
		/// <summary>
		/// Splits of one material by date and price are first merged into tmpCL_LBHZ by CLID and
		/// CZ. Category rows are then built from that table.
		/// </summary>
		private void BuildCLLBData()
		{
			IGSPTable iGSPTable = base.BizDB.TableByName("tmpCL_LBHZ");
			iGSPTable.AppendFrom(base.BizModel.ExecuteSQL(conBuildtmpCL));
			// Each category sums every tmpCL_LBHZ row whose _LevelCode starts with or equals its
			// own. Category 01 therefore includes materials under 0102. Categories with no
			// materials are dropped.
			this.tblBillDetail.TableIntf.AppendFrom(base.BizModel.ExecuteSQL(" select CLLBID, 0 + CLLBPID as CLLBPID: [IsIndexField=True], BM, MC, BCBM, _LevelCode,        tmpCL_LBHZ.BQCGSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as BQCGSL,        tmpCL_LBHZ.BWSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as BWSL,        tmpCL_LBHZ.LJCGSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as LJCGSL,       tmpCL_LBHZ.JE[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as JE,       tmpCL_LBHZ.XYSL[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Sum as XYSL from CL_CLLBZD  where tmpCL_LBHZ.CLID[(pos(?_LevelCode, _LevelCode)=1) or (?_LevelCode=_LevelCode)].Count > 0 "));
		}
		/// <summary>
		/// With checkIsActive false the summary runs even when the frame is not shown. BeforeSave
		/// and OnShow use this. An empty bill is never summed.
		/// </summary>
		private void SumCL(bool checkIsActive = true)
		{
			if (!this._inSumState && !base.CurrentBill.IsEmpty && (!checkIsActive || base.IsShown))
			{
				this._inSumState = true;
				try
				{
					// AppendFrom adds to what is there, so all three tables are emptied first to
					// avoid doubled rows.
					this.ClearHZData();
					// Rows are grouped by CLID, CZ, DHRQ and DJ, so one material at two prices
					// gives two rows.
					this.tblCL.TableIntf.AppendFrom(base.BizModel.ExecuteSQL(string.Format(" select CLID, CLLBID, CLBM, CLMC, _LevelCode, CZ, JLDW, GGXH, sum(BZSL) as BQCGSL, Sum(LJCGSL) as LJCGSL, DJ, Sum(JE) as JE, DHRQ  from  (   select CLID, ~CLID.CLLBID as CLLBID,  ~CLID.BM as CLBM, ~CLID.MC as CLMC, ~CLID.~CLLBID._LevelCode,          ~CLID.CZ, ~CLID.JLDW, ~CLID.GGXH, BZSL, BZDJ AS DJ, JE, DHRQ, BZSL as LJCGSL   from CL_CGJH_MX   where (CGJHID={0}) ) group by CLID, CZ, DHRQ, DJ;", base.CurrentBill.ID)));
					// Sets each row's LJCGSL to the total across all rows of the same CLID. Two
					// split rows of 3 and 4 both become 7 before UpdateRelateSL adds the related
					// amount.
					this.BizModel.ExecuteSQL("update CL_LBHZ set LJCGSL = CL_LBHZ.LJCGSL[(CLID=?CLID)].sum ");
					this.UpdateRelateSL();
					this.BuildCLLBData();
				}
				finally
				{
					this._inSumState = false;
				}
			}
		}
		private void ClearHZData()
		{
			base.BizDB.TableByName("tmpCL_LBHZ").Clear();
			this.tblCL.Clear();
			this.tblBillDetail.Clear();
		}
		/// <summary>
		/// An inserted bill always needs the check. Otherwise it returns false only when the change
		/// log touches DJ alone, or DJ plus the main table, and those changes are limited.
		/// Main-table records may change nothing but SXBZ, and DJ fields must all be in the list
		/// below. Any other change returns true.
		/// </summary>
		private bool NeedCheckGK()
		{
			if (base.BillFrame.DataStateModulePream == DataState.dsInsert)
			{
				return true;
			}
			GEPSChangeLog gEPSChangeLog = GEPSChangeLogBuilder.BuildFromGSPCommandLog(base.BizModel.CommandLog.CommandLog);
			if ((gEPSChangeLog.Count == 1 && gEPSChangeLog[0].TableName == "DJ") || (gEPSChangeLog.Count == 2 && gEPSChangeLog.Find("DJ") != null && gEPSChangeLog.Find(base.BillFrame.MainTable.TableName) != null))
			{
				GEPSTableChangeLog mainTableLog = gEPSChangeLog.Find(base.BillFrame.MainTable.TableName);
				if (mainTableLog != null)
				{
					foreach (GEPSRecordChangeLog recordLog in mainTableLog)
					{
						if (recordLog.Count > 1 || (recordLog.Count == 1 && recordLog[0].FieldName != "SXBZ"))
						{
							return true;
						}
					}
				}
				GEPSTableChangeLog djTableLog = gEPSChangeLog.Find("DJ");
				if (djTableLog != null)
				{
					List<string> list = new List<string>
					{
						"SHBZ",
						"SHYJ",
						"SPRQ",
						"SPR",
						"SXBZ",
						"DJZT"
					};
					foreach (GEPSRecordChangeLog djRecordLog in djTableLog)
					{
						foreach (GEPSFieldChangeLog fieldLog in djRecordLog)
						{
							if (!list.Contains(fieldLog.FieldName))
							{
								return true;
							}
						}
					}
				}
				return false;
			}
			return true;
		}
		/// <summary>
		/// Stops quietly on a failed base check, a delete, an empty bill, the org option being off
		/// or NeedCheckGK returning false. Otherwise it blocks saving when a material is over its
		/// XYSL.
		/// </summary>
		public override void BeforeSave(IGEPSArguments arguments, ref bool canSave)
		{
			base.BeforeSave(arguments, ref canSave);
			if (!canSave)
			{
				return;
			}
			if (base.BillFrame.DataStateModulePream == DataState.dsDelete)
			{
				return;
			}
			if (base.CurrentBill.IsEmpty)
			{
				return;
			}
			if (!base.ModuleFrame.OrgOption.GetAsBoolean("CLLJCGJHLBNCLJXYJHL"))
			{
				return;
			}
			if (!this.NeedCheckGK())
			{
				return;
			}
			// Rebuilds tmpCL_LBHZ from the current unsaved lines whether or not the frame is
			// shown.
			this.SumCL(false);
			if (this.smGetGKSL.Actived)
			{
				this.smGetGKSL.Rebuild();
			}
			else
			{
				this.smGetGKSL.Active();
			}
			IGSPTable relateTable = this.smGetGKSL.ModelIntf.TableByName("CLRelateSL", "");
			IGSPTable lbhzTable = base.BizModel.TableByName("tmpCL_LBHZ", "");
			// A material missing from CLRelateSL with a nonzero BQCGSL blocks the save at once.
			// The dialog shows 0 as its XYSL and the whole BQCGSL as the excess. Found materials
			// get this bill's BQCGSL added to their LJCGSL.
			for (int i = 0; i < lbhzTable.RecordCount; i++)
			{
				IGSPRecord relateRecord = relateTable.Locate("CLID", lbhzTable[i].GetAsInteger("CLID"));
				if (relateRecord == null)
				{
					if (lbhzTable[i].GetAsFloat("BQCGSL") != 0.0)
					{
						RuleConfirmForm.DoShowDialog(new string[]
						{
							lbhzTable[i].GetAsString("CLMC"),
							lbhzTable[i].GetAsString("GGXH"),
							lbhzTable[i].GetAsString("BQCGSL"),
							"0",
							Math.Round(lbhzTable[i].GetAsFloat("BQCGSL"), 5).ToString()
						});
						canSave = false;
						return;
					}
				}
				else
				{
					relateRecord.SetAsFloat("LJCGSL", relateRecord.GetAsFloat("LJCGSL") + lbhzTable[i].GetAsFloat("BQCGSL"));
				}
			}
			// Blank LJCGSL or XYSL counts as 0. Example: LJCGSL 120 and XYSL 100 lists an excess
			// of 20; all such rows go into one dialog.
			IGSPTable excessTable = this.smGetGKSL.ModelIntf.ExecuteSQL("select *  from CLRelateSL where LJCGSL>XYSL", false);
			if (excessTable.RecordCount > 0)
			{
				List<string[]> list = new List<string[]>();
				for (int j = 0; j < excessTable.RecordCount; j++)
				{
					IGSPRecord excessRecord = excessTable[j];
					list.Add(new string[]
					{
						excessRecord.GetAsString("MC"),
						excessRecord.GetAsString("GGXH"),
						string.IsNullOrEmpty(excessRecord.GetAsString("LJCGSL")) ? "0" : Math.Round(excessRecord.GetAsFloat("LJCGSL"), 5).ToString(),
						string.IsNullOrEmpty(excessRecord.GetAsString("XYSL")) ? "0" : Math.Round(excessRecord.GetAsFloat("XYSL"), 5).ToString(),
						Math.Round((string.IsNullOrEmpty(excessRecord.GetAsString("LJCGSL")) ? 0.0 : excessRecord.GetAsFloat("LJCGSL")) - (string.IsNullOrEmpty(excessRecord.GetAsString("XYSL")) ? 0.0 : excessRecord.GetAsFloat("XYSL")), 5).ToString()
					});
				}
				RuleConfirmForm.DoShowDialog(list);
				canSave = false;
			}
		}
		/// <summary>
		/// Refreshes the summary once the bill data is loaded.
		/// </summary>
		protected override void OnAfterLoadData()
		{
			base.OnAfterLoadData();
			this.SumCL(true);
		}
		/// <summary>
		/// Re-summarises after saving so the totals reflect the stored data.
		/// </summary>
		protected override void OnAfterSave(IGEPSArguments responseArguments)
		{
			base.OnAfterSave(responseArguments);
			this.SumCL(true);
		}
		/// <summary>
		/// Clears the summary so no totals remain for the deleted bill.
		/// </summary>
		protected override void OnBeforeDeleteBill(IGSPRecordList deleteRecords)
		{
			base.OnBeforeDeleteBill(deleteRecords);
			this.ClearHZData();
		}
		/// <summary>
		/// Builds both sub-models' filters from this bill's CL_CGJH_MX lines and org. XYRQ comes
		/// from ~DJID.BZRQ. A null record skips the filters but still resummarises.
		/// </summary>
		protected override void OnBillChanged(IGSPRecord record)
		{
			base.OnBillChanged(record);
			if (record != null)
			{
				IGSPRecordList filterRecords = base.BillFrame.BizDB.TableByName("CL_CGJH_MX").CreateRecordList(string.Format("BillID={0}", record.ID), null);
				GEPSDBUtils.AddFilterParameter(this.smUpdateRelateSL, "CLIDs", GEPSCLHelper.GetIDs(filterRecords, "CLID"), GEPDataType.FLEDAT_INTEGERARRAY, true);
				GEPSDBUtils.AddFilterParameter(this.smUpdateRelateSL, "BillID", record.ID.ToString(), GEPDataType.FLEDAT_INTEGER, true);
				GEPSDBUtils.AddFilterParameter(this.smUpdateRelateSL, "OrgID", base.Module.ModuleContext.OrgID.ToString(), GEPDataType.FLEDAT_INTEGER, true);
				GEPSDBUtils.AddFilterParameter(this.smGetGKSL, "CLIDs", GEPSCLHelper.GetIDs(filterRecords, "CLID"), GEPDataType.FLEDAT_INTEGERARRAY, true);
				GEPSDBUtils.AddFilterParameter(this.smGetGKSL, "BillID", record.ID.ToString(), GEPDataType.FLEDAT_INTEGER, true);
				GEPSDBUtils.AddFilterParameter(this.smGetGKSL, "OrgID", base.Module.ModuleContext.OrgID.ToString(), GEPDataType.FLEDAT_INTEGER, true);
				GEPSDBUtils.AddFilterParameter(this.smGetGKSL, "XYRQ", GEPSUtils.QuoteDatetimeStr(record.EvalExpr("~DJID.BZRQ").AsString), GEPDataType.FLEDAT_DATE, true);
			}
			this.SumCL(true);
		}
		/// <summary>
		/// Rebuilds the summary after changes are undone.
		/// </summary>
		public override void OnCancel()
		{
			base.OnCancel();
			this.SumCL(true);
		}
		protected override void OnInit()
		{
			base.OnInit();
			this.tblCL.Database = base.BizDB;
		}
		/// <summary>
		/// Forces the summary regardless of IsShown.
		/// </summary>
		protected override void OnShow()
		{
			base.OnShow();
			if (!base.CurrentBill.IsEmpty)
			{
				this.SumCL(false);
			}
		}
		/// <summary>
		/// Expands the category tree one level after each rebind.
		/// </summary>
		private void ggBillDetail_AfterReBind(object sender, EventArgs e)
		{
			this.ggBillDetail.ExpandAll(1);
		}
		/// <summary>
		/// This frame supplies no detail snapshot.
		/// </summary>
		public override BillDetailInfo GetModuleDetailSnapshot()
		{
			return null;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// tblBillDetail becomes a tree keyed by CLLBID and CLLBPID. vpiCL is inserted as the
		/// second view provider, linking tblCL rows to categories by CLLBID. The import action is
		/// hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.smUpdateRelateSL = new GEPSSubModel();
			this.tblCL = new GEPSTable();
			this.vpiCL = new GSPViewProviderItem();
			this.smGetGKSL = new GEPSSubModel();
			this.alModuleDetail.BeginInit();
			this.c1chModuleDetail.BeginInit();
			base.SuspendLayout();
			this.tbxDetail.Border.BottomEdge = false;
			this.tbxDetail.Border.LeftEdge = false;
			this.tbxDetail.Border.RightEdge = false;
			this.tbxDetail.Border.TopEdge = false;
			this.tbxDetail.Border.Width = 0;
			this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
			this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
			this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
			{
				this.c1CommandLinkExportExcel,
				this.c1CommandLinkImportExcel
			});
			this.tblBillDetail.TableName = "CLLB_LBHZ";
			this.dsBillDetail.ViewProviders.Insert(1, this.vpiCL);
			this.vpiBillDetail.IsDefault = false;
			this.vpiBillDetail.ParentKeyFieldName = "CLLBPID";
			this.vpiBillDetail.PrimaryKeyFieldName = "CLLBID";
			this.vpiBillDetail.ViewProvider = this.tblBillDetail;
			this.acImportExcel.VisibleExpr = "false";
			this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
			this.ggBillDetail.PersistentValue = "CLLBHZ.GSF";
			this.ggBillDetail.AfterReBind += new EventHandler(this.ggBillDetail_AfterReBind);
			this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
			this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
			this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
			this.smUpdateRelateSL.ModuleCode = null;
			this.smUpdateRelateSL.Name = "smUpdateRelateSL";
			this.smUpdateRelateSL.Owner = this;
			this.smUpdateRelateSL.PersistentValue = "RelateSL.sml";
			this.tblCL.Database = null;
			this.tblCL.Name = "tblCL";
			this.tblCL.Owner = this;
			this.tblCL.TableName = "CL_LBHZ";
			this.vpiCL.Filter = "";
			this.vpiCL.ForeignKeyFieldName = "CLLBID";
			this.vpiCL.IsDefault = false;
			this.vpiCL.MasterIndex = 0;
			this.vpiCL.MasterPrimaryKeyFieldName = "CLLBID";
			this.vpiCL.Name = "vpiCL";
			this.vpiCL.Owner = this.dsBillDetail.ViewProviders;
			this.vpiCL.ParentKeyFieldName = "";
			this.vpiCL.PrimaryKeyFieldName = "";
			this.vpiCL.ViewProvider = this.tblCL;
			this.smGetGKSL.ModuleCode = null;
			this.smGetGKSL.Name = "smUpdateRelateSL";
			this.smGetGKSL.Owner = this;
			this.smGetGKSL.PersistentValue = "RelateGKSL.sml";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Name = "GEPSCLCGJH_CLLBHZDetailFrame";
			this.alModuleDetail.EndInit();
			this.c1chModuleDetail.EndInit();
			base.ResumeLayout(false);
		}
	}
}
