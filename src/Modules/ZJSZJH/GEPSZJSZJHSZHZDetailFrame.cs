/*
 * Keeps a grid of per-organization income and expense summaries, read through the sub-model smData
 * from the business model, in step with the previous month's summary data. The "自动汇总" action runs
 * Sum, which upserts summary rows and their payment-type detail rows from a freshly activated
 * source sub-model, logs the command and reloads the mirror model. After each load, field triggers
 * push later edits across: week amounts in ZJ_SZJH_BMZC update the summary row's expense totals,
 * and remarks typed in OrgShow are copied into the summary row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
    #pragma warning disable 1591

    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Form, Key = "TGEPSZJSZJHSZHZDetailFrame", DisplayName = "成本账分摊")]
    public partial class GEPSZJSZJHSZHZDetailFrame : GEPSBillMirrorGridDetailFrame
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public GEPSZJSZJHSZHZDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Summary table of smData, fetched again by each trigger handler before it is used.
        /// </summary>
        private IGSPTable iSZHZTable;

        protected override void OnInit()
        {
            base.OnInit();
            // smData reads from the bill's business model, filtered by the BillID parameter, which
            // takes the selected bill list row's ID as an integer.
            this.smData.SourceModel = this.BizModel;
            GSPDBParam billParam = new GSPDBParam();
            smData.Parameters.Add(billParam);
            billParam.Code = "BillID";
            billParam.Value = "@dsBillList.ID";
            billParam.GEPDataType = GEPDataType.Integer;
        }

        /// <summary>
        /// 反激活功能
        /// </summary>
        protected override void OnDone()
        {
            base.OnDone();
            // Releases the sub-model's data once the base frame has finished its deactivation.
            this.smData.Deactive();
        }

        private void gspAction1_Executing(object sender, EventArgs e)
        {
            Sum();
            // Reloading refreshes the mirror grid with the rows Sum just wrote, and fires
            // OnAfterReloadMirrorModel, which attaches the sync triggers again.
            this.ReloadMirrorModel();
        }

        private void Sum()
        {
            // The source sub-model is disposed when the summary is done, so its tables are only
            // read inside this block.
            using (GEPSSubModel cSource = this.GetSumModel())
            {
                IGSPTable cSzhz = cSource.TableByName("SZHZ");
                IGSPTable cSzhzmx = cSource.TableByName("SZHZMX");

                IGSPTable cZJ_SZJH_SZHZ = this.smData.TableByName("ZJ_SZJH_SZHZ");
                IGSPTable cZJ_SZJH_SZHZ_MX = this.smData.TableByName("ZJ_SZJH_SZHZ_MX");

                IGSPTable cZJ_SZJH_BMZC = CurrentBill.DataRecord.Table.Model.TableByName("ZJ_SZJH_BMZC", "");

                int ASZJHSZHZID;
                int AZZJGID;
                IGSPRecordList recordList;
                IGSPRecord currentRecord;

                int m_SZJHID = CurrentBill.ID;

                for (int i = 0; i < cSzhz.RecordCount; i++)
                {
                    // A summary row is identified by plan ID plus organization; a match is
                    // updated, otherwise a new row is appended.
                    currentRecord = cZJ_SZJH_SZHZ.Locate("SZJHID;ZZJGID",
                        new object[] { m_SZJHID, cSzhz[i].GetAsInteger("ZZJGID") });

                    // Total of HJ over every department-expense row of this plan; it depends only
                    // on the plan, so each organization gets the same addition.
                    double BMZC = cZJ_SZJH_BMZC.EvalExpr(string.Format("ZJ_SZJH_BMZC.HJ[SZJHID={0}].Sum", m_SZJHID)).AsFloat;
                    if (currentRecord == null)
                    {
                        currentRecord = cZJ_SZJH_SZHZ.NewRecord();
                        currentRecord.SetAsInteger("SZJHID", m_SZJHID);
                        currentRecord.SetAsInteger("ZZJGID", cSzhz[i].GetAsInteger("ZZJGID"));
                        currentRecord.SetAsFloat("JHSRJE", cSzhz[i].GetAsFloat("JHSRJE"));
                        // Expense amount is the source amount plus the department total, e.g.
                        // source JHZCJE 100 and HJ sum 20 give 120.
                        currentRecord.SetAsFloat("JHZCJE", cSzhz[i].GetAsFloat("JHZCJE")+BMZC);
                        currentRecord.SetAsFloat("BMFY", cSzhz[i].GetAsFloat("BMFY") + BMZC);
                        cZJ_SZJH_SZHZ.Append(currentRecord);
                    }
                    else
                    {
                        // Existing rows get only income and expense refreshed; BMFY is set only
                        // when the row is created.
                        currentRecord.SetAsFloat("JHSRJE", cSzhz[i].GetAsFloat("JHSRJE"));
                        currentRecord.SetAsFloat("JHZCJE", cSzhz[i].GetAsFloat("JHZCJE") + BMZC);
                    }
                }

                // Walks every summary row of the plan, including rows that no source row matched,
                // and upserts their detail rows.
                for(int i=0;i<cZJ_SZJH_SZHZ.RecordCount;i++)
                {
                    ASZJHSZHZID = cZJ_SZJH_SZHZ[i].GetAsInteger("SZJHSZHZID");
                    AZZJGID = cZJ_SZJH_SZHZ[i].GetAsInteger("ZZJGID");
                    // Source detail rows for this organization; each is matched on summary ID,
                    // organization and payment type (ZJZFLXID).
                    recordList = cSzhzmx.CreateRecordList(string.Format("OrgID = {0}",AZZJGID),null);
                    for (int j = 0; j < recordList.Count; j++)
                    {
                        currentRecord = cZJ_SZJH_SZHZ_MX.Locate("SZJHSZHZID;OrgID;ZJZFLXID",
                            new object[] { ASZJHSZHZID, AZZJGID, recordList[j].GetAsInteger("ZJZFLXID") });
                        if (currentRecord == null)
                        {
                            currentRecord = cZJ_SZJH_SZHZ_MX.NewRecord();
                            currentRecord.SetAsInteger("ZJZFLXID", recordList[j].GetAsInteger("ZJZFLXID"));
                            currentRecord.SetAsFloat("JHFK", recordList[j].GetAsFloat("JHFK"));
                            currentRecord.SetAsInteger("OrgID", AZZJGID);
                            currentRecord.SetAsInteger("SZJHSZHZID", ASZJHSZHZID);
                            cZJ_SZJH_SZHZ_MX.Append(currentRecord);
                        }
                        else
                        {
                            // An existing detail row keeps its other fields and takes only the new
                            // JHFK amount.
                            currentRecord.SetAsFloat("JHFK", recordList[j].GetAsFloat("JHFK"));
                        }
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
            // Source data comes from the month before the plan's NF/YF, so a plan for month 1
            // reads month 12 of the prior year.
            DateTime fDate = new DateTime(SZJHRecord.GetAsInteger("NF"), SZJHRecord.GetAsInteger("YF"), 1).AddMonths(-1);
            GEPSDBUtils.AddIntegerFilterParameter(result, "OrgID", ModuleContext.OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(result, "NF", fDate.Year, true);
            GEPSDBUtils.AddIntegerFilterParameter(result, "YF", fDate.Month, true);

            // The sub-model is filtered by the module's organization and the derived year and
            // month before activation; the caller owns and disposes it.
            result.Active();
            return result;
        }

        private IGSPRecord GetSZJHRecord()
        {
            // The plan record is the current bill's data record, read afresh on each access.
            return CurrentBill.DataRecord;
        }

        private IGSPRecord SZJHRecord
        {
            get { return GetSZJHRecord(); }
        }

        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();

            // Keeps the mirrored summary, detail and department-expense tables synced after each
            // reload.
            AttachSyncTableTrigger("ZJ_SZJH_SZHZ");
            AttachSyncTableTrigger("ZJ_SZJH_SZHZ_MX");
            AttachSyncTableTrigger("ZJ_SZJH_BMZC");
        }

        /// <summary>
        /// Runs after a Week1 to Week4 change in ZJ_SZJH_BMZC; updates only the summary row of the
        /// edited plan for the module's own organization.
        /// </summary>
        private void DoAfterUpdateBMZC(IGSPField AField, bool AIsExprUpdate)
        {
            iSZHZTable = this.smData.TableByName("ZJ_SZJH_SZHZ");

            IGSPRecord currentRecord = iSZHZTable.Locate("SZJHID;ZZJGID",
                    new object[] { AField.Record.GetAsInteger("SZJHID"), ModuleContext.OrgID });
            if (currentRecord != null)
            {
                double BMZC = AField.Record.Table.EvalExpr(string.Format("ZJ_SZJH_BMZC.HJ[SZJHID={0}].Sum",
                    AField.Record.GetAsInteger("SZJHID"))).AsFloat;

                // Both fields are replaced by the department total alone, not added to source
                // amounts as Sum does.
                currentRecord.SetAsFloat("JHZCJE", BMZC);
                currentRecord.SetAsFloat("BMFY", BMZC);
            }
        }

        private void DoAfterUpdateBZ(IGSPField AField, bool AIsExprUpdate)
        {
            // The plan ID for the lookup comes from PKID in the CurState property table, not from
            // the edited row.
            IGSPPropTable propTable = this.BizModel.TableByName("CurState") as IGSPPropTable;

            iSZHZTable = this.smData.TableByName("ZJ_SZJH_SZHZ");

            IGSPRecord currentRecord = iSZHZTable.Locate("SZJHID;ZZJGID",
                    new object[] { propTable.GetAsInteger("PKID"), AField.Record.GetAsInteger("OrgID") });
            if (currentRecord != null)
            {
                // Copies the remark typed in the OrgShow grid into the matching summary row; rows
                // with no summary are left alone.
                currentRecord.SetAsString("BZ", AField.AsString);
            }
        }

        /// <summary>
        /// Delegates are kept so the same instances passed to attach can later be passed to detach.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateBMZCHandler;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateBZHandler;

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Created on the first load only; each later load attaches the cached delegate again.
            if (_DoAfterUpdateBMZCHandler == null)
            {
                _DoAfterUpdateBMZCHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateBMZC);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizModel.TableByName("ZJ_SZJH_BMZC"),
                new string[] { "Week1", "Week2", "Week3", "Week4" }, _DoAfterUpdateBMZCHandler, true, true);

            if (_DoAfterUpdateBZHandler == null)
            {
                _DoAfterUpdateBZHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateBZ);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(smData.TableByName("OrgShow"),
                "BZ", _DoAfterUpdateBZHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches the handlers for the same week fields and remark field before the base
            // frame detaches its own triggers.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizModel.TableByName("ZJ_SZJH_BMZC"),
                new string[] { "Week1", "Week2", "Week3", "Week4" }, _DoAfterUpdateBMZCHandler, true);

            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizModel.TableByName("OrgShow"),
                "BZ", _DoAfterUpdateBZHandler, true);

            base.OnDetachTriggers();
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            // Adds the ggData grid to the report definition after the base frame defines its
            // parts.
            reportDefine.DefineGrid(ggData, null);
        }
    }
}
