/*
 * Shows stock-count bills in one of two modes, detail or summary, held in FPDDLX and switched
 * through the two view actions. OnInitialize finds the detail tab pages by the type of frame each
 * one hosts, and OnInit saves the list's starting filter. ChangePDDLX needs both of those in
 * place: it rebuilds the bill-list filter from the saved filter and shows the tabs that belong to
 * the mode. Insert, delete, load, save, cancel and tab-change hooks use the mode to set the bill's
 * flags and to refresh the summary frame's totals.
 */
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.CLKFPDD
{
    /// <summary>
    /// 框架页
    /// </summary>
    [GEPSTypeRegister(GEPSType.Task, Key = "TGEPSCLKFPDDFrame", DisplayName = "盘点单 ")]
    public partial class GEPSCLKFPDDFrame : GEPSBillFrame
    {
        /// <summary>
        /// Current mode, compared against GEPSModelTypes.CL_KFPDD_LX_MX and CL_KFPDD_LX_HZ. It
        /// stays at the int default until OnInitialize sets detail mode.
        /// </summary>
        private int FPDDLX;
        /// <summary>
        /// The list filter as it was at OnInit. Each mode change appends to this saved value, not
        /// to the live filter, so conditions never pile up.
        /// </summary>
        private string FBillFilter = string.Empty;

        /// <summary>
        /// Summary frame hosted on tsCLHZ. OnInitialize assigns it, and DoSumCL and OnBeforeDelete
        /// call it only in summary mode.
        /// </summary>
        private GEPSCLKFPDD_CLHZMXDetailFrame FCLHZMX;

        private DevExpress.XtraTab.XtraTabPage tsCLMX;
        private DevExpress.XtraTab.XtraTabPage tsHZXJ;
        private DevExpress.XtraTab.XtraTabPage tsCLHZ;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSCLKFPDDFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 查看单据汇总
        /// </summary>
        public void acViewDJHZExecute(object Sender, System.EventArgs e)
        {
            // Acts only while the action is unchecked. ChangePDDLX then sets the check state of
            // both view actions.
            if (!acViewDJHZ.Checked)
            {
                ChangePDDLX(GEPSModelTypes.CL_KFPDD_LX_HZ);
            }
        }

        /// <summary>
        /// 查看单据明细
        /// </summary>
        public void acViewDJMXExecute(object Sender, System.EventArgs e)
        {
            if (!acViewDJMX.Checked)
            {
                ChangePDDLX(GEPSModelTypes.CL_KFPDD_LX_MX);
            }
        }

        private void alModule_Update(object Action, ActionEventArgs e)
        {
            // The side toolbar and its dock show while either view action is visible. The designer
            // ties that visibility to EntCorp.
            tbxtView.Visible = acViewDJMX.Visible || acViewDJHZ.Visible;
            dkBillView.Visible = acViewDJMX.Visible || acViewDJHZ.Visible;
        }

        /// <summary>
		/// 自定义变量
		/// </summary>
        protected override void BuildModuleState()
		{
			base.BuildModuleState();
			// Boolean state flag that starts as true. OnIdleProcess keeps it equal to "mode is
			// detail".
			base.AddModuleStateField("MXPDLX", "True", TGSPDataType.dtBoolean);
		}

		protected override bool CanReportNext()
		{
			bool Result = false;
			// The current bill must come from the current org, and the mode must fit the context.
			// A detail bill can be reported only under EntProject, and a summary bill only outside
			// it. For example, with org 7 and a bill whose BZJGID is 7, a summary bill under
			// EntProject gives false.
			Result = base.CanReportNext() && base.CurrentBill.DataRecord.GetAsInteger("BZJGID") == base.ModuleContext.OrgID && (FPDDLX == GEPSModelTypes.CL_KFPDD_LX_MX && base.ModuleContext.EntProject || FPDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ && !base.ModuleContext.EntProject);
			return Result;
		}

        /// <summary>
        /// 更换单据类型
        /// </summary>
        /// <param name="APDDLX"></param>
        private void ChangePDDLX(int APDDLX)
        {
            // If the user declines to save pending edits, nothing changes: the mode, tabs and
            // filter stay as they were.
            if (!this.ConfirmSave())
            {
                return;
            }

            FPDDLX = APDDLX;
            acViewDJHZ.Checked = APDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ;
            acViewDJMX.Checked = APDDLX == GEPSModelTypes.CL_KFPDD_LX_MX;
            tsCLMX.PageVisible = APDDLX == GEPSModelTypes.CL_KFPDD_LX_MX;
            tsHZXJ.PageVisible = APDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ;
            tsCLHZ.PageVisible = APDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ;

            if (FPDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ)
            {
                // With FBillFilter "True" and org 12, the filter becomes "(True) and ((HZBZ) and
                // (BZJGID = 12))", so only this org's summary-flagged bills are listed.
                vpiBillList.Filter = string.Format("({0}) and ((HZBZ) and (BZJGID = {1}))", FBillFilter, base.ModuleContext.OrgID);
                pcBillDetail.SelectedTabPage = tsHZXJ;
            }
            else
            {
                // Detail mode lists bills flagged MXBZ, plus every bill drawn up by another org.
                vpiBillList.Filter = string.Format("({0}) and ((MXBZ) or (BZJGID <> {1}))", FBillFilter, base.ModuleContext.OrgID);
                pcBillDetail.SelectedTabPage = tsCLMX;
            }
        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);
            // Runs only outside command replay. It copies the org from the master record reached
            // through ~DJID.
            if (ARecord.Table.Model.DoCommandMode == TGSPDoCommandMode.dcNone)
            {
                ARecord.SetAsInteger("BZJGID", ARecord.GetMasterRecord("~DJID").GetAsInteger("BZJGID"));
            }

            if (FPDDLX == GEPSModelTypes.CL_KFPDD_LX_MX)
            {
                // The using block disposes the temporary submodel at the end, whichever branch
                // runs.
                using (GEPSSubModel smKFZD = new GEPSSubModel())
                {
                    smKFZD.PersistentValue = "EDITOR.KF.DROPDOWN";
                    GEPSDBUtils.AddIntegerFilterParameter(smKFZD, "OrgID", this.ModuleContext.OrgID, true);
                    if (smKFZD.Actived)
                    {
                        smKFZD.Rebuild();
                    }
                    else
                    {
                        smKFZD.Active();
                    }

                    // A default is filled in only when the org has exactly one entry. With zero or
                    // several entries, KFID is left unset.
                    if (smKFZD.TableByName("CL_KFZD").RecordCount == 1)
                    {
                        IGSPTable tblKFZD = smModule.TableByName("CL_KFZD");
                        IGSPRecord ARecordSrc = smKFZD.TableByName("CL_KFZD").GetRecords(0);

                        // The entry is added to the module's own CL_KFZD table, if it is missing,
                        // between a pause and a resume of the model's commands. Only the listed
                        // fields are copied.
                        smModule.ModelIntf.BeginPauseCommand();
                        if (tblKFZD.Locate("KFID", ARecordSrc.GetAsInteger("KFID")) == null)
                        {
                            GEPSUtils.CopyRecord(ARecordSrc, smModule.TableByName("CL_KFZD"), "KFID;BZJGID;BM;MC;BZ");
                        }
                        smModule.ModelIntf.EndPauseCommand();

                        ARecord.SetAsInteger("KFID", ARecordSrc.ID);
                    }
                }
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            DoSumCL();
            // Reapplies the mode after loading, which restores the filter and the tab visibility.
            ChangePDDLX(FPDDLX);
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
            DoSumCL();
        }

        protected override void OnBeforeDelete(IGSPRecordList ADeleteRecords, ref bool canDelete)
        {
            base.OnBeforeDelete(ADeleteRecords, ref canDelete);

            if (canDelete && FPDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ)
            {
                // Once deletion is allowed in summary mode, the summary frame's rows are cleared
                // first.
                FCLHZMX.ClearMX();
            }
        }

        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);

            if (!ACanInsert)
            {
                return;
            }

            // Flags are set only for bills the user creates directly, not for bills created while
            // a command is replayed.
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcNone)
            {
                return;
            }

            if (base.ModuleContext.EntProject)
            {
                // Under EntProject, both flags are set, so the bill passes either mode's filter.
                ARecord.SetAsBoolean("MXBZ", true);
                ARecord.SetAsBoolean("HZBZ", true);
            }
            else
            {
                ARecord.SetAsBoolean("MXBZ", FPDDLX == GEPSModelTypes.CL_KFPDD_LX_MX);
                ARecord.SetAsBoolean("HZBZ", FPDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ);
            }
        }

        protected override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            DoSumCL();
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            DoSumCL();
        }

        private void DoSumCL()
        {
            // Totals are computed only when a bill is current, the summary tab is selected and the
            // mode is summary.
            if (dsBillList.CurrentRecord != null && pcBillDetail.SelectedTabPage == tsCLHZ && FPDDLX == GEPSModelTypes.CL_KFPDD_LX_HZ)
            {
                FCLHZMX.DoSumCL();
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            if (vpiBillList.Filter == "")
            {
                // An empty filter is replaced with "True" so that the formatted "(...) and ..."
                // expression stays valid.
                FBillFilter = "True";
            }
            else
            {
                FBillFilter = vpiBillList.Filter;
            }

            ChangePDDLX(FPDDLX);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            for (int i = 0; i < (int)pcBillDetail.TabPages.Count; i++)
            {
                // Each tab is classified by the type of its detail frame. A tab that matches none
                // of the three types is ignored.
                Control ADetailFrame = DetailFrameOfPage(pcBillDetail.TabPages[i].Text);
                if (ADetailFrame is GEPSCLKFPDD_CLMXDetailFrame)
                {
                    tsCLMX = pcBillDetail.TabPages[i];
                }
                else if (ADetailFrame is GEPSCLKFPDD_HZCLDetailFrame)
                {
                    tsHZXJ = pcBillDetail.TabPages[i];
                }
                else if (ADetailFrame is GEPSCLKFPDD_CLHZMXDetailFrame)
                {
                    tsCLHZ = pcBillDetail.TabPages[i];
                    this.FCLHZMX = (GEPSCLKFPDD_CLHZMXDetailFrame)ADetailFrame;
                }
            }

            pcBillDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(DoDetailPageChange);

            FPDDLX = GEPSModelTypes.CL_KFPDD_LX_MX;
            // The view dock starts visible only when EntCorp is set. alModule_Update adjusts it
            // later.
            dkBillView.Visible = base.ModuleContext.EntCorp;
        }

        protected override void OnIdleProcess()
        {
            base.OnIdleProcess();

            SetModuleStateValue("MXPDLX", FPDDLX == GEPSModelTypes.CL_KFPDD_LX_MX);
        }

        private void DoDetailPageChange(object Sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Opening the summary tab while a bill is current recomputes its totals. The tab can
            // only be shown in summary mode.
            if (pcBillDetail.SelectedTabPage == tsCLHZ && dsBillList.CurrentRecord != null)
            {
                FCLHZMX.DoSumCL();
            }
        }
    }
}
