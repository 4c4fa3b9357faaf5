/*
 * Rebuilds a plan's income and expense summary in the business model from the previous month's
 * summary data and keeps its parent totals current. Sum deletes the plan's summary rows, copies in
 * reference tables and source rows, links each row to its nearest ancestor organization's row,
 * rolls children totals into the module organization's row, and copies detail rows under each
 * summary. After loading, a trigger reruns the expense rollup when week amounts in ZJ_SZJH_BMZC
 * change.
 */
using System;
using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
    #pragma warning disable 1591

    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Form, Key = "TGEPSZJSZJHSZHZFrame", DisplayName = "资金收支计划收支汇总细表")]
    public partial class GEPSZJSZJHSZHZFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public GEPSZJSZJHSZHZFrame()
        {
            InitializeComponent();
        }

        private void acSum_Executing(object sender, EventArgs e)
        {
            Sum();
        }

        private void Sum()
        {
            using (GEPSSubModel cSource = this.GetSumModel())
            {
                IGSPTable cSzhz = cSource.TableByName("SZHZ");
                IGSPTable cSzhzmx = cSource.TableByName("SZHZMX");

                IGSPTable cZJ_SZJH_SZHZ = this.BizModel.TableByName("ZJ_SZJH_SZHZ");
                IGSPTable cZJ_SZJH_SZHZ_MX = this.BizModel.TableByName("ZJ_SZJH_SZHZ_MX");

                // Existing summary rows of this plan are removed first, so the copy below starts
                // from an empty plan.
                BizModel.ModelIntf.BatchRemoveRecord(cZJ_SZJH_SZHZ.CreateRecordList(
                    string.Format("SZJHID={0}",SZJHRecord.ID), null));

                // Reference rows are inserted while command recording is paused; the finally block
                // resumes it even if a sync throws.
                BizModel.ModelIntf.BeginPauseCommand();
                try
                {
                    GEPSClientUtils.SyncTable(cSource.TableByName("ZY_SXZD"), BizModel.TableByName("ZY_SXZD"),
                        TSyncType.stInsert, "*");
                    GEPSClientUtils.SyncTable(cSource.TableByName("XM"), BizModel.TableByName("XM"),
                        TSyncType.stInsert, "*");
                    GEPSClientUtils.SyncTable(cSource.TableByName("Org"), BizModel.TableByName("Org"),
                        TSyncType.stInsert, "*");
                }
                finally
                {
                    BizModel.ModelIntf.EndPauseCommand();
                }
                // Every source summary row is copied field by field into a new row of this plan.
                for (int i = 0; i < cSzhz.RecordCount; i++)
                {
                    IGSPRecord cNewRecord = cZJ_SZJH_SZHZ.NewRecord();
                    GEPSClientUtils.UpdateRecord(cSzhz.GetRecords(i), cNewRecord);
                    cZJ_SZJH_SZHZ.Append(cNewRecord);
                }
                // Parent links must be set before the rollup, which sums child rows by PID.
                CalcuPID(SZJHRecord.ID);
                CalcuCurrentOrg(SZJHRecord.ID);

                int ASZJHSZHZID;
                int AZZJGID;
                IGSPRecordList recordList;
                for (int i = 0; i < cZJ_SZJH_SZHZ.RecordCount; i++)
                {
                    ASZJHSZHZID = cZJ_SZJH_SZHZ[i].GetAsInteger("SZJHSZHZID");
                    AZZJGID = cZJ_SZJH_SZHZ[i].GetAsInteger("ZZJGID");
                    // Source detail rows are matched by ZZJGID and each copy is pointed at its
                    // summary row through SZJHSZHZID.
                    recordList = cSzhzmx.CreateRecordList(string.Format("ZZJGID = {0}", AZZJGID), null);
                    for (int j = 0; j < recordList.Count; j++)
                    {
                        IGSPRecord record = cZJ_SZJH_SZHZ_MX.NewRecord();
                        GEPSClientUtils.UpdateRecord(recordList[j], record);
                        record.SetAsInteger("SZJHSZHZID", ASZJHSZHZID);
                        cZJ_SZJH_SZHZ_MX.Append(record);
                    }
                }

                //生成日志
                LogCommand();
            }
        }

        private GEPSSubModel GetSumModel()
        {
            GEPSSubModel result = new GEPSSubModel();

            result.PersistentValue = "MODULE.ZJJH.SZHZ";
            DateTime fDate = new DateTime(SZJHRecord.GetAsInteger("NF"), SZJHRecord.GetAsInteger("YF"), 1).AddMonths(-1);
            GEPSDBUtils.AddIntegerFilterParameter(result, "OrgID", ModuleContext.OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(result, "NF", fDate.Year, true);
            GEPSDBUtils.AddIntegerFilterParameter(result, "YF", fDate.Month, true);

            result.Active();

            return result;
        }

        /// <summary>
        /// For each grid row, climbs the Org parent chain through ~OrgPID until an ancestor has a
        /// summary row, and stores that row's SZJHSZHZID as PID. With C under B under A and no row
        /// for B, C's PID points at A's row; with no ancestor row, PID is unchanged.
        /// </summary>
        private void CalcuPID(int ASZJHID)
        {
            IGSPTable cOrg = tblBillDetail.Database.TableByName("Org");

            IGSPRecord mOrgRecord;
            IGSPRecord mRecord;
            

            for (int i = 0; i < vwBillDetail.RecordCount; i++)
            {
                int ACurrentOrgID=vwBillDetail.ViewIntf.GetRecords(i).GetAsInteger("ZZJGID");
                mOrgRecord = cOrg.Locate("OrgID", ACurrentOrgID);
                mOrgRecord = mOrgRecord.GetMasterRecord("~OrgPID");
                while (mOrgRecord!=null)
                {
                    mRecord = vwBillDetail.Locate("ZZJGID", mOrgRecord.GetAsInteger("OrgID"));
                    if (mRecord != null)
                    {
                        vwBillDetail.ViewIntf.GetRecords(i).SetAsInteger("PID", 
                            mRecord.GetAsInteger("SZJHSZHZID"));
                        break;
                    }
                    
                    mOrgRecord = mOrgRecord.GetMasterRecord("~OrgPID"); ;
                }
            }
        }

        //更新ZJ_SZJH_SZHZ中与ASZJHID相关的字段，主要包括：JHSRJE,JHZCJE,FBF,SBF,CLF,QTF。

        private void CalcuCurrentOrg(int ASZJHID)
        {
            // Each amount becomes the sum of that field over child rows whose PID is this row's
            // ID; JHZCJE and QTF also add the plan's HJ total from ZJ_SZJH_BMZC, e.g. children 30
            // and 50 plus HJ 20 give 100. Only the module organization's row for this plan is
            // updated.
            tblBillDetail.TableIntf.ExecuteSQL(string.Format(
                @"Update ZJ_SZJH_SZHZ
                Set JHSRJE=ZJ_SZJH_SZHZ.JHSRJE[PID=?SZJHSZHZID].Sum,
                JHZCJE=ZJ_SZJH_SZHZ.JHZCJE[PID=?SZJHSZHZID].Sum+ZJ_SZJH_BMZC.HJ[SZJHID=?SZJHID].Sum,
                FBF=ZJ_SZJH_SZHZ.FBF[PID=?SZJHSZHZID].Sum,
                SBF=ZJ_SZJH_SZHZ.SBF[PID=?SZJHSZHZID].Sum,
                CLF=ZJ_SZJH_SZHZ.CLF[PID=?SZJHSZHZID].Sum,
                QTF=ZJ_SZJH_SZHZ.QTF[PID=?SZJHSZHZID].Sum+ZJ_SZJH_BMZC.HJ[SZJHID=?SZJHID].Sum
                Where (SZJHID={0})And(ZZJGID={1})", ASZJHID,ModuleContext.OrgID), false);
        }

        /// <summary>
        /// After a week amount changes, only JHZCJE and QTF are recomputed, with the same child sum
        /// plus HJ total as CalcuCurrentOrg.
        /// </summary>
        private void DoAfterUpdateBMZC(IGSPField AField, bool AIsExprUpdate)
        {
            tblBillDetail.TableIntf.ExecuteSQL(string.Format(
                @"Update ZJ_SZJH_SZHZ
                Set JHZCJE=ZJ_SZJH_SZHZ.JHZCJE[PID=?SZJHSZHZID].Sum+ZJ_SZJH_BMZC.HJ[SZJHID=?SZJHID].Sum,
                QTF=ZJ_SZJH_SZHZ.QTF[PID=?SZJHSZHZID].Sum+ZJ_SZJH_BMZC.HJ[SZJHID=?SZJHID].Sum
                Where (SZJHID={0})And(ZZJGID={1})", 
                AField.Record.GetAsInteger("SZJHID"), ModuleContext.OrgID), false);
        }

        private IGSPRecord GetSZJHRecord()
        {
            return CurrentBill.DataRecord;
        }

        private IGSPRecord SZJHRecord
        {
            get { return GetSZJHRecord(); }
        }

        private TGSPAfterUpdateFieldHandler _DoAfterUpdateBMZCHandler;

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Outside enterprise projects, parent links are recomputed for the loaded rows on
            // every load.
            if (!ModuleContext.EntProject)
            {
                CalcuPID(-1);
            }

            // The delegate is cached so OnDetachTriggers removes the same instance that was
            // attached.
            if (_DoAfterUpdateBMZCHandler == null)
            {
                _DoAfterUpdateBMZCHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateBMZC);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizModel.TableByName("ZJ_SZJH_BMZC"),
                    new string[] { "Week1", "Week2", "Week3", "Week4" }, _DoAfterUpdateBMZCHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Removes the week-field trigger before the base frame detaches its own triggers.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizModel.TableByName("ZJ_SZJH_BMZC"),
                new string[] { "Week1", "Week2", "Week3", "Week4" }, _DoAfterUpdateBMZCHandler, true);

            base.OnDetachTriggers();
        }
    }
}
