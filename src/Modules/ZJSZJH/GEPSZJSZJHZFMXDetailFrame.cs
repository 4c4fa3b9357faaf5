/*
 * Shows a bill's payment types in the left grid and, on the right, a tab control holding either a
 * subcontractor-detail grid or an other-fees grid. Which tab is shown follows the ZFLXSX value of
 * the current payment-type row. DoHandleSelectedGYS takes the records picked in a selection step,
 * loads last month's figures for those partners into a separate model, and then merges them into
 * the local tables HZDW, HT, ZJ_SZJH_FGFZFMX and ZJ_SZJH_FGFZFMX_HTMX. OnInit must point every
 * table at the bill frame's business database before any data loads. Each bill change writes the
 * bill's ID into FGFZFMXBT.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
	/// <summary>
	/// 资金支付方明细支付明细模块界面。
	/// </summary>
	[ToolboxItem(false)]
	[GEPSTypeRegister(GEPSType.Template, Key           = "TGEPSZJSZJHZFMXDetailFrame",
										  DisplayName  = "资金收支计划支付明细")]
	public partial class GEPSZJSZJHZFMXDetailFrame : GEPSBillGridDetailFrame
	{
		public GEPSZJSZJHZFMXDetailFrame()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 子窗体初始化。
		/// </summary>
		protected override void OnInit()
		{
			base.OnInit();
			// All four tables share the owning frame's BizDB, so they read from and write to the
			// same database as the bill.
			tblBillDetail.Database = ((GEPSFrame)BillFrame).BizDB;
			tblFGFMX.Database = ((GEPSFrame)BillFrame).BizDB;
			tblHTMX.Database = ((GEPSFrame)BillFrame).BizDB;
			tblQTFYMX.Database = ((GEPSFrame)BillFrame).BizDB;
		}

		protected override void OnLoadData()
		{
			base.OnLoadData();
			// Grids are switched on only after the base load has filled the data sources.
			ggFGFMX.Active = true;
			ggQTFYMX.Active = true;
		}

		private void dsBillDetail_RecordChanged(object sender, RecordChangeEventArgs e)
		{
			// A value of 5 (zflxsxQTFY) shows the other-fees tab, and any other value shows the
			// subcontractor tab. Tab headers are hidden, so PageVisible alone decides which grid
			// the user sees.
			if (dsBillDetail.CurrentRecord.GetAsInteger("ZFLXSX") == (int)GEPSZFLXSX.zflxsxQTFY)
			{
				// 如果是其他费用
				xtpFGFMX.PageVisible = false;
				xtpQTFYMX.PageVisible = true;
			}
			else
			{
				xtpFGFMX.PageVisible = true;
				xtpQTFYMX.PageVisible = false;
			}
		}

        public void DoHandleSelectedGYS(IGSPRecordList AHZDWRecords, object AParam)
        {
            // The ID string is split on ';' into integers and becomes the HZDWIDs filter of the
            // remote query.
            IGSPModel wIFGFRemoteModel = GetFGFXXModel(GEPSUtils.StrToIntArray(BuildStrHZDWIDs(AHZDWRecords), ';'));
            SyncFGFMX(wIFGFRemoteModel);
        }

        private void acDeleteFGF_Updating(object sender, EventArgs e)
        {
            // dsFGFMX carries two view providers, the detail view and the contract-detail table.
            // This check enables delete only when the current record comes from ZJ_SZJH_FGFZFMX.
            // Because && short-circuits, Table is never read from a null record.
            acDeleteFGF.Enabled = acDelete.EnableState &&
                                 (dsFGFMX.CurrentRecord != null) &&
                                 (dsFGFMX.CurrentRecord.Table.Name.Equals(tblFGFMX.TableName));
        }

        private string BuildStrHZDWIDs(IGSPRecordList AHZDWRecords)
        {
            // The list starts with -1, so it is never empty. For records with HZDWID 12 and 30 the
            // result is "-1;12;30"; for an empty list it is "-1".
            string wResult = "-1";
            for (int i = 0; i < AHZDWRecords.Count; i++)
            {
                wResult = wResult + ";" + AHZDWRecords[i].GetAsString("HZDWID");
            }
            return wResult;
            
        }

        private void RefreshTitle(IGSPRecord ASZJHRecord)
        {
            int wDJID = 0;
            // With no bill the value -1 is written in place of an ID.
            if (ASZJHRecord == null)
                wDJID = -1;
            else
                wDJID = ASZJHRecord.ID;
            BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                // The statement has no WHERE clause, so it sets SZJHID on every row of FGFZFMXBT.
                BizModel.ExecuteSQL(string.Format("Update FGFZFMXBT Set SZJHID={0}", wDJID));
            }
            finally
            {
                BizModel.ModelIntf.EndPauseCommand();
            }
        }

        private IGSPRecord SyncHZDW(IGSPRecord ARemoteRecord ,IGSPTable ATblHZDW)
        {
            // Local partner rows use HZDWID as their own ID, so the next lookup for the same
            // partner finds this row and refreshes it rather than adding a second one.
            IGSPRecord wHZDWRecord = ATblHZDW.FindByID(ARemoteRecord.GetAsInteger("HZDWID"));
            if (wHZDWRecord == null)
            {
                BizModel.ModelIntf.BeginPauseCommand();
                try
                {
                    wHZDWRecord = ATblHZDW.NewRecord();
                    GEPSClientUtils.UpdateRecord(ARemoteRecord,wHZDWRecord);
                    wHZDWRecord.ID = ARemoteRecord.GetAsInteger("HZDWID");
                    ATblHZDW.Append(wHZDWRecord);
                }
                finally
                {
                    // The finally block makes sure EndPauseCommand follows BeginPauseCommand even
                    // if creating or appending the record throws.
                    BizModel.ModelIntf.EndPauseCommand();
                }
            }
            else
            {
                GEPSClientUtils.UpdateRecord(ARemoteRecord,wHZDWRecord);
            }

            return wHZDWRecord;
        }

        private void SyncHT(IGSPRecord ARemoteRecord, IGSPTable ATblHT)
        {
            // A remote row with a null HTID adds no contract record.
            if (!ARemoteRecord.GetIsNull("HTID"))
            {
                IGSPRecord wHTRecord = ATblHT.FindByID(ARemoteRecord.GetAsInteger("HTID"));
                if (wHTRecord == null)
                {
                    BizModel.ModelIntf.BeginPauseCommand();
                    try
                    {
                        wHTRecord = ATblHT.NewRecord();
                        GEPSClientUtils.UpdateRecord(ARemoteRecord, wHTRecord);
                        wHTRecord.ID = ARemoteRecord.GetAsInteger("HTID");
                        ATblHT.Append(wHTRecord);
                    }
                    finally
                    {
                        BizModel.ModelIntf.EndPauseCommand();
                    }
                }
                else
                {
                    GEPSClientUtils.UpdateRecord(ARemoteRecord, wHTRecord);
                }

            }
        }

        protected virtual bool NeedSyncFGFHTMX(IGSPRecord ARemoteRecord)
        {
            // A row qualifies if it has a contract or any nonzero amount. With HTID null and all
            // four amounts 0 the result is false, and no contract-detail row is written. The
            // method is virtual, so derived frames can change the rule.
            return (!ARemoteRecord.GetIsNull("HTID") || 
                    ARemoteRecord.GetAsFloat("LJGJJE") != 0 ||
                     ARemoteRecord.GetAsFloat("LJJSJE") != 0 ||
                      ARemoteRecord.GetAsFloat("LJZFJE") != 0 ||
                       ARemoteRecord.GetAsFloat("HTJE") != 0);
        }

        private void SyncFGFHTMX(IGSPRecord ARemoteRecord, IGSPTable ATbleHTMX, int AFGFID)
        {
            bool wNeedSync = NeedSyncFGFHTMX(ARemoteRecord);
            if (wNeedSync)
            {
                // Matches on the parent detail ID together with the remote HTID, so each
                // subcontractor row gets one contract-detail row per contract.
                IGSPRecord wHTMXRecord = ATbleHTMX.Locate("SZJHFGFZFMXID;HTID",
                                                          new object[]{AFGFID,ARemoteRecord.GetValue("HTID")});
                if (wHTMXRecord == null)
                {
                    wHTMXRecord = ATbleHTMX.NewRecord();
                    // A new row gets only its parent key here. The copy that follows fills the
                    // rest, and it also refreshes rows that already exist.
                    wHTMXRecord.SetAsInteger("SZJHFGFZFMXID", AFGFID);
                    ATbleHTMX.Append(wHTMXRecord);
                }
                GEPSClientUtils.UpdateRecord(ARemoteRecord, wHTMXRecord);
            }

        }

        private void SyncFGFMX(IGSPModel ARemoteModel)
        {
            IGSPTable wFGFRemoteTable = ARemoteModel.TableByName("FGFZFXX", "");
            IGSPTable wFGFMXTable = BizModel.TableByName("ZJ_SZJH_FGFZFMX", "");
            IGSPTable wFGFHTMXTable = BizModel.TableByName("ZJ_SZJH_FGFZFMX_HTMX", "");
            IGSPTable wHZDWTable = BizModel.TableByName("HZDW", "");
            IGSPTable wHTTable = BizModel.TableByName("HT", "");
            for (int i = 0; i < wFGFRemoteTable.RecordCount; i++)
            {
                SyncHZDW(wFGFRemoteTable.GetRecords(i), wHZDWTable);
                SyncHT(wFGFRemoteTable.GetRecords(i), wHTTable);

                // A detail row counts as the same when bill, partner (GYSID, taken from HZDWID)
                // and payment type all match. An existing match is not copied over again; only its
                // contract detail is synced.
                IGSPRecord wFGFMXRecord = wFGFMXTable.Locate("SZJHID;GYSID;ZJZFLXID",
                                                              new object[]{SZJHRecord.ID,
                                                                           wFGFRemoteTable.GetRecords(i).GetAsInteger("HZDWID"),
                                                                           dsBillDetail.GetAsInteger("ZJZFLXID")});
                if (wFGFMXRecord == null)
                {
                    wFGFMXRecord = wFGFMXTable.NewRecord();
                    wFGFMXRecord.SetAsInteger("SZJHID", SZJHRecord.ID);
                    GEPSClientUtils.UpdateRecord(wFGFRemoteTable.GetRecords(i), wFGFMXRecord, "GYSID=HZDWID;LX=BTID");
                    // These are set after the field copy, so BTID and ZJZFLXID always take the
                    // current payment type, whatever the copy wrote.
                    wFGFMXRecord.SetAsInteger("BTID", dsBillDetail.GetAsInteger("ZJZFLXID"));
                    wFGFMXRecord.SetAsInteger("ZJZFLXID", dsBillDetail.GetAsInteger("ZJZFLXID"));
                    wFGFMXTable.Append(wFGFMXRecord);
                }
                SyncFGFHTMX(wFGFRemoteTable.GetRecords(i), wFGFHTMXTable, wFGFMXRecord.ID);
            }
        }

        private IGSPModel GetFGFXXModel(List<int> AHZDWIDs)
        {

            GEPSSubModel wSubModel = new GEPSSubModel();
            wSubModel.PersistentValue = "MODULE.ZJJH.FGFXX";
            // The query looks at the month before the bill's NF/YF. Year N, month 1 gives year
            // N-1, month 12; month 7 gives month 6 of the same year. A YF outside 1–12 makes the
            // DateTime constructor throw.
            DateTime wCurrentDate =  new DateTime(SZJHRecord.GetAsInteger("NF"),
                                                      SZJHRecord.GetAsInteger("YF"),1).AddMonths(-1);
            GEPSDBUtils.AddIntegerListFilterParameter(wSubModel,"HZDWIDs",AHZDWIDs,true);
            GEPSDBUtils.AddIntegerFilterParameter(wSubModel, "NF", wCurrentDate.Year, true);
            GEPSDBUtils.AddIntegerFilterParameter(wSubModel, "YF", wCurrentDate.Month, true);
            GEPSDBUtils.AddIntegerFilterParameter(wSubModel, "OrgID", ModuleContext.OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(wSubModel, "ZFLXSX", dsBillDetail.GetAsInteger("ZFLXSX"), true);
            // BZJGID comes from the master record reached through ~DJID of the current bill's
            // record.
            GEPSDBUtils.AddIntegerFilterParameter(wSubModel,"BZJGID",CurrentBill.DataRecord.GetMasterRecord("~DJID").GetAsInteger("BZJGID"),true);
            // The submodel is activated before its interface is returned, so SyncFGFMX receives a
            // loaded FGFZFXX table.
            wSubModel.Active();
            return wSubModel.ModelIntf;
        }

        private IGSPRecord GetSZJHRecord()
        {
            // The current bill's record supplies SZJHID for new detail rows, the NF/YF used in the
            // remote query, and the ID used by RefreshTitle.
            return CurrentBill.DataRecord;
        }

        private IGSPRecord SZJHRecord
        {
            get { return GetSZJHRecord(); }
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            // Runs after the base handling for each new bill, including a null bill, which writes
            // -1.
            RefreshTitle(record);
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            // Both detail grids join the report definition alongside whatever the base frame
            // defines.
            reportDefine.DefineGrid(ggFGFMX);
            reportDefine.DefineGrid(ggQTFYMX);
        }

        public override Braletor.GEPS.Data.Model.BillSnapshot.BillDetailInfo GetModuleDetailSnapshot()
        {
            return null;
        }
    }
}
