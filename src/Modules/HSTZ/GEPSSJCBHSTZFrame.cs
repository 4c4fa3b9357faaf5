/*
 * Works as a ledger frame derived from GEPSHSTZFrame that keeps a sub-model, smCBZ, in step with
 * the selected bill and opens a popup query module from two toolbar actions. The sub-model reads
 * NF, YF and BZJGID from dsBillList, as set up in the designer. It is activated after data loads
 * and rebuilt whenever the bill changes. Before loading, each cost-detail tab is shown or hidden
 * by deployment and then handed the sub-model. Both actions open "MODULE.CKSJHSDJ" with query
 * defaults taken from the current bill; the detail-grid action also narrows the query to one
 * subject.
 */
using System;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using GEPSType = Braletor.GEPS.ClientFramework.Core.GEPSType;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Modules.Common.CB;
using System.Windows.Forms;


namespace Braletor.GEPS.Business.Modules.HSTZ
{
    //实际成本核算台帐
    [GEPSTypeRegister(GEPSType.TGEPSSJHSTZFrame,
     Key = "TGEPSSJHSTZFrame",
     DisplayName = "实际成本核算台帐"
     )]
    public partial class GEPSSJCBHSTZFrame : GEPSHSTZFrame
    {
        /// <summary>
        /// Sent as the popup's CXRQMSType property; the popup module decides what the value means.
        /// </summary>
        public const int cCXRQMSType = 0;

        public GEPSSJCBHSTZFrame()
        {
            InitializeComponent();
        }

        public GSPModelProvider CBZModel
        {
            get
            {
                return this.smCBZ;
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Activated only after the base load, so the sub-model's parameters read values from
            // the loaded dsBillList.
            this.smCBZ.Active();
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);

            // An active sub-model is rebuilt so it re-reads its parameters for the new bill; an
            // inactive one is activated for the first time.
            if (this.smCBZ.Actived)
                this.smCBZ.Rebuild();
            else
                this.smCBZ.Active();
        }
        protected override bool needShowProcess()
        {
            return false;
        }
        //检查是否能生成核算台账
        protected override bool CheckCanCreateTZ(int AYear, int AMonth)
        {
            // Every code in this list is passed, with year, month and the current org, to the
            // shared check; a cost bill type left out of the list is not part of that check.
            string[] arrDJ = new string[] { GEPSModelTypes.DJ_XHCLCBZ, GEPSModelTypes.DJ_ZYZZCLCBZ, GEPSModelTypes.DJ_ZLZZCLCBZ, GEPSModelTypes.DJ_ZYJXCBZ, GEPSModelTypes.DJ_ZLJXCBZ, GEPSModelTypes.DJ_LWFBCBZ, GEPSModelTypes.DJ_ZYFBCBZ, GEPSModelTypes.DJ_LSSSCBZ, GEPSModelTypes.DJ_AQWSCBZ, GEPSModelTypes.DJ_FYCBZ };
            return GEPSCBBizUtils.CheckCanCreateTZ(this.ModuleContext.EntDeploy, AYear, AMonth, arrDJ, this.ModuleContext.OrgID);
        }
        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // Visibility is set before InitParams, as the inline note says; tabs whose frame is
            // another type are left as the base class set them.
            for (int i = 0; i < pcBillDetail.TabPages.Count; i++)
            {
                //先设根据单据可见、再初始化参数
                GEPSDetailFrame detailFrame = this.DetailFrameOfPage(pcBillDetail.TabPages[i].Text);
                if (detailFrame is GEPSSJHSTZ_CBZMXDetailFrame)
                {
                    string djlx = (detailFrame as GEPSSJHSTZ_CBZMXDetailFrame).DJLX;
                    // A tab is hidden when no deployed module has a BizTypeCode equal to the
                    // frame's DJLX.
                    pcBillDetail.TabPages[i].PageVisible = GEPSClientRuntime.Session.ModuleDeployTable.Locate("BizTypeCode", djlx) != null;

                    (detailFrame as GEPSSJHSTZ_CBZMXDetailFrame).InitParams(this.smCBZ);
                }               
            }
        }

        //核算单据
        private void acCKHSDJ_Updating(object sender, EventArgs e)
        {
            // Needs a current bill and CanSave() returning false, on top of the action's own
            // EnableState.
            this.acCKHSDJ.Enabled = this.acCKHSDJ.EnableState && this.dsBillList.CurrentRecord != null
                && !this.CanSave();
        }

        private void acCKHSDJ_Executing(object sender, EventArgs e)
        {
            IGEPSPopupModule popupModule = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", this.ModuleContext, "查看全部核算单据", false);
            this.SetCKSJHSDJDefaultParams((GEPSWebModuleFrame)popupModule.Module);
            popupModule.Show();
        }

        private void SetCKSJHSDJDefaultParams(GEPSWebModuleFrame AFrame)
        {
            // Start and end year both come from the bill's NF, and start and end month both come
            // from YF, so year N and month M give the range N/M to N/M.
            AFrame.SetModulePropStrValue("HideCBKMDW", "1");
            AFrame.SetModulePropStrValue("CXFilterOrgID", ModuleContext.OrgID.ToString());
            AFrame.SetModulePropStrValue("CXIncludeZXM", "false");
            AFrame.SetModulePropStrValue("CXRQMSType", cCXRQMSType.ToString());
            AFrame.SetModulePropStrValue("CXYDType_KSNF", CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            AFrame.SetModulePropStrValue("CXYDType_JSNF", CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            AFrame.SetModulePropStrValue("CXKSYF", CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            AFrame.SetModulePropStrValue("CXJSYF", CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            // The cost type is fixed to "3" and its selector is hidden.
            AFrame.SetModulePropStrValue("CBLXs", "3");
            AFrame.SetModulePropStrValue("HideCBLX", "true");
            AFrame.SetModulePropStrValue("DefaultCBLX", "3");
            AFrame.Width = 1000;
        }

        private void acCKCurKMHSDJ_Updating(object sender, EventArgs e)
        {
            GSPDBGrid grid = this.ZZDetailFrame.Grid;            
            // Exactly one selected row is required, because the Executing handler reads a single
            // record.
            this.ZZDetailFrame.acCKCurKMHSDJ.Enabled = this.ZZDetailFrame.acCKCurKMHSDJ.EnableState &&  grid.GetSelectedRecords().Count == 1;
        }

        private void acCKCurKMHSDJ_Executing(object sender, EventArgs e)
        {
            IGEPSPopupModule popupModule = GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", this.ModuleContext, "查看当前科目核算单据", false);
            GEPSWebModuleFrame form = (GEPSWebModuleFrame)popupModule.Module;
            SetCKSJHSDJDefaultParams((form));
            // Reads the data source's current record, which the single-row check in Updating is
            // relied on to match.
            IGSPRecord record = this.ZZDetailFrame.DataSource.CurrentRecord;
            // Adds the subject's CBKMID and MC on top of the shared defaults to narrow the popup
            // to that subject.
            form.SetModulePropStrValue("CBKMID", record.GetAsInteger("CBKMID").ToString());
            form.SetModulePropStrValue("CBKMMC", record.GetAsString("MC"));
            popupModule.Show();
        }
    }
}
