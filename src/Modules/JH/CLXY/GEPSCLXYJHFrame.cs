/*
 * Adds a bill frame that keeps the material summary detail page re-summed after load, save,
 * cancel, bill change and tab change, and that can block a save. Before saving, when the project
 * and org options call for it, it points two submodels at the bill's materials, bill ID and org,
 * rebuilds them, and adds the current summary quantities to their cumulative needs. Any material
 * whose cumulative need then exceeds its total plan, or else its part plan, is listed in a dialog
 * and the save is refused. At most one of the two dialogs is shown per save attempt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Braletor.Common;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using DataTable = System.Data.DataTable;

namespace Braletor.GEPS.Business.Modules.JH.CLXY
{
    [GEPSTypeRegister(GEPSType.FRAME, Key = "TGEPSCLXYJHFrame", DisplayName = "材料需要计划 ")]
    public partial class GEPSCLXYJHFrame : GEPSBillFrame
    {
        /// <summary>
        /// Each message and column heading is passed to RuleConfirmXYJHForm.DoShowDialog: the ZJH
        /// pair for the total plan check, the BWJH pair for the part plan check.
        /// </summary>
        private string ZJHInstruction = "如下材料累计需用计划量已超过累计总量计划量：";
        private string BWJHInstruction = "如下材料累计需用计划量已超过累计部位计划量：";
        private string ZJHFieldName = "累计总量计划量";
        private string BWJHFieldName = "累计部位计划量";

        public GEPSCLXYJHFrame()
        {
            InitializeComponent();
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();

            // Registers the boolean state field BZBWJH with default "false"; OnAfterLoadData sets
            // it back to false after every load.
            AddModuleStateField("BZBWJH", "false", TGSPDataType.dtBoolean);        //是否按照部位计划进行提取
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            SetModuleStateValue("BZBWJH", false);
            DoSumCL();
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
            // Re-sums after save and cancel as well, so the summary page reflects the stored or
            // restored rows.
            DoSumCL();
        }

        protected override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            // With a null record the filter parameters are left as they were, but the summary is
            // still refreshed. Both submodels get the same three filters (the CLIDs from this
            // bill's CL_XYJH_MX rows, the bill ID and the org ID), so they differ only by their
            // persisted definition files.
            if (ARecord != null)
            {
                // 单据改变后，更改累计总量用材计划量
                IGSPRecordList CLs = BizDB.TableByName("CL_XYJH_MX").CreateRecordList(string.Format("BillID={0}", ARecord.ID));
                GEPSDBUtils.AddFilterParameter(smGetZJHGKSL, "CLIDs", GEPSCLHelper.GetIDs(CLs, "CLID"), GEPDataType.dbIDList);
                GEPSDBUtils.AddFilterParameter(smGetZJHGKSL, "BillID", ARecord.ID.ToString(), GEPDataType.dbIDValue);
                GEPSDBUtils.AddFilterParameter(smGetZJHGKSL, "OrgID", Module.ModuleContext.OrgID.ToString(), GEPDataType.dbIDValue);
                GEPSDBUtils.AddFilterParameter(smGetBWJHGKSL, "CLIDs", GEPSCLHelper.GetIDs(CLs, "CLID"), GEPDataType.dbIDList);
                GEPSDBUtils.AddFilterParameter(smGetBWJHGKSL, "BillID", ARecord.ID.ToString(), GEPDataType.dbIDValue);
                GEPSDBUtils.AddFilterParameter(smGetBWJHGKSL, "OrgID", Module.ModuleContext.OrgID.ToString(), GEPDataType.dbIDValue);
            }
            DoSumCL();
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            DoSumCL();
        }

        /// <summary>
        /// 汇总材料
        /// </summary>
        private void DoSumCL()
        {
            // The detail frame is found by the caption of the selected tab, and only the material
            // summary frame is re-summed; on any other tab nothing happens.
            Control f = DetailFrameOfPage(pcBillDetail.SelectedTabPage.Text);
            if (f is GEPSCLXYJH_CLHZDetailFrame)
                ((GEPSCLXYJH_CLHZDetailFrame)f).DoSumCL();
        }


        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Switching tabs triggers a re-sum, so opening the summary page shows fresh totals.
            pcBillDetail.SelectedPageChanged += DoBillDetailChange;
        }


        private void DoBillDetailChange(object Sender, TabPageChangedEventArgs e)
        {
            DoSumCL();
        }

        /// <summary>
        /// The checks run in order. Browse state returns false, and an empty bill returns false.
        /// Insert state returns true even when AuditProcessID is present. Otherwise the result is
        /// false only when the arguments carry AuditProcessID.
        /// </summary>
        private bool NeedCheckGK(GEPSArguments args)
        {
            //取消
            if (dataStateModule == DataState.dsBrowse)
                return false;

            //空单
            if (CurrentBill.IsEmpty)
                return false;

            //新建
            if (dataStateModule == DataState.dsInsert)
                return true;

            //审批后保存
            if (args.Exists("AuditProcessID"))
                return false;

            return true;
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            // The base runs first. Every early return below leaves canSave as the base set it, so
            // the limit check can only turn a save off, never on.
            base.OnBeforeSave(arguments, ref canSave);

            //只有工程下才生成
            if (!ModuleContext.EntProject)
                return;

            if (!canSave)
                return;

            // 如果是取消，不用计算
            if (DataStateModulePream == DataState.dsBrowse)
                return;

            //判断当前计划是否为空
            if (CurrentBill.IsEmpty)
                return;

            // 组织单位是否控制累计需用计划量
            if (!OrgOption.GetAsBoolean("CLLJXYJHLBNCLJZLJHL") && !OrgOption.GetAsBoolean("CLLJXYJHLBNCLJBWJHL"))
                return;

            // This point is reached only when at least one of the two limit options is enabled.
            if (!NeedCheckGK(arguments))
                return;

            //生成最新累计使用量
            DoCLHZSumCL();

            //重算总量模型和部位模型
            if (smGetZJHGKSL.Actived)
                smGetZJHGKSL.Rebuild();
            else
                smGetZJHGKSL.Active();
            // Either branch refreshes the model with the parameters that DoCLHZSumCL has just
            // reset through OnBillChanged; running them before that call would query with stale
            // CLIDs.
            if (smGetBWJHGKSL.Actived)
                smGetBWJHGKSL.Rebuild();
            else
                smGetBWJHGKSL.Active();

            //材料列表汇总累计需用量
            IGSPTable tblgetSLZJH = smGetZJHGKSL.ModelIntf.TableByName("CLRelateSL");
            IGSPTable tblgetSLBWJH = smGetBWJHGKSL.ModelIntf.TableByName("CLRelateSL");
            //最新材料汇总列表
            IGSPTable tblCLX = BizModel.TableByName("CL_LBHZ");
            // Example: a model row has LJXYSL 120 and the summary row has BZSL 30, giving 150;
            // with ZJHSL 140 the material is reported with an excess of 10. Materials missing from
            // a model are not added there and cannot be reported by it.
            for (int i = 0; i < tblCLX.RecordCount; i++)
            {
                IGSPRecord recZJH = tblgetSLZJH.Locate("CLID", tblCLX[i].GetAsInteger("CLID"));
                IGSPRecord recBWJH = tblgetSLBWJH.Locate("CLID", tblCLX[i].GetAsInteger("CLID"));
                if (recZJH != null)
                {
                    recZJH.SetAsFloat("LJXYSL", recZJH.GetAsFloat("LJXYSL") + tblCLX[i].GetAsFloat("BZSL"));
                }
                if (recBWJH != null)
                {
                    recBWJH.SetAsFloat("LJXYSL", recBWJH.GetAsFloat("LJXYSL") + tblCLX[i].GetAsFloat("BZSL"));
                }
            }
            //查询累计需用量超过累计总量计划量的材料
            IGSPTable tblZJHGK = smGetZJHGKSL.ModelIntf.ExecuteSQL("select *  from CLRelateSL where LJXYSL>ZJHSL", false);

            List<string[]> dtZJHGK = new List<string[]>();
            // The total query runs regardless, but it only blocks the save when
            // CLLJXYJHLBNCLJZLJHL is enabled. Empty values show as "0", and numbers are rounded to
            // 5 decimals, with the fifth column holding the difference.
            if (OrgOption.GetAsBoolean("CLLJXYJHLBNCLJZLJHL") && tblZJHGK.RecordCount > 0)
            {
                for (int i = 0; i < tblZJHGK.RecordCount;i++ )
                {
                    dtZJHGK.Add(new string[]{
                        tblZJHGK[i].GetAsString("MC"),
                        tblZJHGK[i].GetAsString("GGXH"),
                         string.IsNullOrEmpty(tblZJHGK[i].GetAsString("LJXYSL"))?"0":Math.Round(tblZJHGK[i].GetAsFloat("LJXYSL"),5).ToString(),
                         string.IsNullOrEmpty(tblZJHGK[i].GetAsString("ZJHSL"))?"0":Math.Round(tblZJHGK[i].GetAsFloat("ZJHSL"), 5).ToString(),
                         Math.Round((string.IsNullOrEmpty(tblZJHGK[i].GetAsString("LJXYSL"))? 0:tblZJHGK[i].GetAsFloat("LJXYSL"))-(string.IsNullOrEmpty(tblZJHGK[i].GetAsString("ZJHSL"))?0:tblZJHGK[i].GetAsFloat("ZJHSL")),5).ToString()
                    });
                }
                RuleConfirmXYJHForm.DoShowDialog(dtZJHGK, ZJHInstruction, ZJHFieldName);
                // Because canSave is now false, the part plan check below is skipped.
                canSave = false;
            }

            if (canSave && OrgOption.GetAsBoolean("CLLJXYJHLBNCLJBWJHL"))
            {
                // This uses the same row layout as the total check, compared against BWJHSL.
                IGSPTable tblBWJHGK = smGetBWJHGKSL.ModelIntf.ExecuteSQL("select *  from CLRelateSL where LJXYSL>BWJHSL", false);
                List<string[]> dtBWJHGK = new List<string[]>();
                if (tblBWJHGK.RecordCount > 0)
                {
                    for (int i = 0; i < tblBWJHGK.RecordCount; i++)
                    {
                        dtBWJHGK.Add(new string[]{
                        tblBWJHGK[i].GetAsString("MC"),
                        tblBWJHGK[i].GetAsString("GGXH"),
                         string.IsNullOrEmpty(tblBWJHGK[i].GetAsString("LJXYSL"))?"0":Math.Round(tblBWJHGK[i].GetAsFloat("LJXYSL"),5).ToString(),
                         string.IsNullOrEmpty(tblBWJHGK[i].GetAsString("BWJHSL"))?"0":Math.Round(tblBWJHGK[i].GetAsFloat("BWJHSL"), 5).ToString(),
                         Math.Round((string.IsNullOrEmpty(tblBWJHGK[i].GetAsString("LJXYSL"))? 0:tblBWJHGK[i].GetAsFloat("LJXYSL"))-(string.IsNullOrEmpty(tblBWJHGK[i].GetAsString("BWJHSL"))?0:tblBWJHGK[i].GetAsFloat("BWJHSL")),5).ToString()
                    });
                    }
                    RuleConfirmXYJHForm.DoShowDialog(dtBWJHGK, BWJHInstruction, BWJHFieldName);
                    canSave = false;
                }

            }
        }


        /// <summary>
        /// 汇总材料
        /// </summary>
        private void DoCLHZSumCL()
        {
            // OnBillChanged resets both submodels' filters from the current detail rows and
            // re-sums the selected tab. The explicit call then re-sums the "材料汇总" page even when
            // another tab is selected, before OnBeforeSave reads CL_LBHZ.
            OnBillChanged(CurrentBill.DataRecord);
            Control f = DetailFrameOfPage("材料汇总");
            if (f is GEPSCLXYJH_CLHZDetailFrame)
                ((GEPSCLXYJH_CLHZDetailFrame)f).DoSumCL();
        }

    }
}
