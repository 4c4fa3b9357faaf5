/*
 * Edits cost-ledger bills (list table CB_CBZ) on top of GEPSTZBillFrame, and adds a summary tab
 * that hosts a mirror grid detail frame. Before each load it can add an IsAddAll filter. A new
 * record gets its cost-subject table and its MX, DTMX and JZMX detail rows from the model passed
 * to OnInitNewData. ManualMode is resolved from config and org options, then published as the
 * module state field IsManualMode, which the action's VisibleExpr reads to show or hide the
 * view-all-accounting-documents action. AutoNewTZ creates and saves a bill for one period and
 * returns a status object rather than throwing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Modules.Common.CB;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.CBZ
{
    [GEPSTypeRegister("TGEPSCBZFrame", "成本账",GEPSType.Normal)]    
    public class GEPSCBZFrame : GEPSTZBillFrame, ICBZProxy
    {
        public GEPSCBZFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否新增子台帐核算
        /// </summary>
        public override bool IsAutoNewTZ { get; set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Runs after base initialization so the frame opens on the summary tab.
            pcBillDetail.SelectedTabPage = tsHZ;
        }

        /// <summary>
        /// 加载前可以设置过滤条件
        /// </summary>
        protected override void OnBeforeLoadData()
        {
            if (IsAutoNewTZ)
            {
                // The filter is added only when the flag is set, so a normal load carries no
                // IsAddAll parameter at all.
                GEPSDBUtils.AddBooleanFilterParameter(smModule, "IsAddAll", IsAutoNewTZ, true);
            }
            base.OnBeforeLoadData();
        }

        protected override void Redo()
        {
            base.Redo();
            // Only GEPSCBZ_FTDetailFrame instances reload their mirror model after the base redo;
            // other detail frames are left as the base step leaves them.
            for (int i = 0; i < DetailFrames.Count; i++)
            {
                if (DetailFrames[i] is GEPSCBZ_FTDetailFrame)
                {
                    ((GEPSCBZ_FTDetailFrame)DetailFrames[i]).ReloadMirrorModel();
                }
            }
        }

        protected override void Undo()
        {
            base.Undo();
            // Same reload as in Redo, done after the base undo so the mirror reflects the restored
            // data.
            for (int i = 0; i < DetailFrames.Count; i++)
            {
                if (DetailFrames[i] is GEPSCBZ_FTDetailFrame)
                {
                    ((GEPSCBZ_FTDetailFrame)DetailFrames[i]).ReloadMirrorModel();
                }
            }
        }

        public override bool ManualMode
        {
            get
            {
                // With no OrgOption the result is false even if the base would say true. Otherwise
                // the ManualMode config value names an org option: if the config gives "X", the
                // result is OrgOption.GetAsBoolean("X"). An empty config value falls back to
                // base.ManualMode.
                bool IsSysEmpty = false;
                if (OrgOption != null)
                {
                    string Str = GetConfigStrVal("ManualMode", "");
                    if (!string.IsNullOrEmpty(Str))
                    {
                        IsSysEmpty = OrgOption.GetAsBoolean(Str);
                    }
                    else
                    {
                        IsSysEmpty = base.ManualMode;
                    }
                }
                return IsSysEmpty;
            }
        }


        protected override void OnInitNewData(IGSPModel ANewDataModel)
        {
            //明细表赋初值 其中 成本科目赋初值

            InitMXData(ANewDataModel);
        }

        /// <summary>
        /// Each source table is optional, and a table missing from the model is skipped. The
        /// cost-subject table is appended in full ("*") before the MX, DTMX and JZMX rows are
        /// copied with their own field lists.
        /// </summary>
        private void InitMXData(IGSPModel ANewDataModel)
        {
            //明细表赋初值 其中 成本科目赋初值

            IGSPTable MXTable = ANewDataModel.FindTable("Business", "MX");

            IGSPTable KMTable = ANewDataModel.FindTable("Business", "CB_CBKMZD");
            if (KMTable != null)
            {
                GEPSClientUtils.SyncTable(KMTable, BizModel.TableByName("CB_CBKMZD", ""), TSyncType.Append, "*");
            }

            if (MXTable != null)
            {
                GEPSClientUtils.CopyRecords(smModule,
                    MXTable.CreateRecordList("", null),
                    BizModel.TableByName("CB_CBZ_MX", ""),
                    "CBKMID; HSDXID; ?JLDW; ?BZSL; JE; NeedBH", true, null);
            }

            IGSPTable DTMXTable = ANewDataModel.FindTable("Business", "DTMX");
            if (DTMXTable != null)
            {
                GEPSClientUtils.CopyRecords(smModule,
                    DTMXTable.CreateRecordList("", null),
                    BizModel.TableByName("CB_CBZ_DTMX", ""),
                    "CBKMID; ?JLDW; ?BZSL; JE; ?DTJE; NeedBH", true, null);
            }
            IGSPTable JZMXTable = ANewDataModel.FindTable("Business", "JZMX");
            if (JZMXTable != null)
            {
                GEPSClientUtils.CopyRecords(smModule,
                    JZMXTable.CreateRecordList("", null),
                    BizModel.TableByName("CB_CBZ_JZMX", ""),
                    "CBKMID; ?JLDW; ?BZSL; JE", true, null);
            }
        }


        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Seeds the state field with the value ManualMode has when the state is built.
            AddModuleStateField("IsManualMode", ManualMode.ToString(), TGSPDataType.dtBoolean);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Refreshed after every load so the action's VisibleExpr sees the current manual-mode
            // value.
            SetModuleStateValue("IsManualMode", ManualMode);
        }
        private void acCKHSDJ_Updating(object sender, EventArgs e)
        {
            // Enabled only when the action's base state allows it, a bill row is selected, and
            // CanSave() is false.
            acCKHSDJ_delphi.Enabled = acCKHSDJ_delphi.EnableState && dsBillList.CurrentRecord != null && !CanSave();
        }

        private void pcBillDetail_Selected(object sender, TabPageEventArgs e)
        {
            // The summary grid is rebuilt only when its tab is chosen and the frame is active, so
            // switching to other tabs costs nothing.
            if (e.Page == tsHZ && HZDetailFrame.Actived)
            {
                HZDetailFrame.Rebuild();
            }
        }

        public bool NeedShowCBKMDW()
        {
            return this.GetConfigBoolVal("NeedShowCBKMDW", false);
        }

        private void acCKHSDJ_Executing(object sender, EventArgs e)
        {
            // Reads CurrentBill.DataRecord.ID, so it relies on a current bill; the Updating
            // handler disables the action when no list record is current.
            IGEPSPopupModule cbsMolule = GEPSModuleUtils.CreatePopupModule("MODULE.CKCBZHSDJ", this.ModuleContext, "查看全部核算单据", false);
            ((GEPSWebModuleFrame)cbsMolule.Module).SetModulePropStrValue("CBZID", this.CurrentBill.DataRecord.ID.ToString());
            ((GEPSWebModuleFrame)cbsMolule.Module).SetModulePropStrValue("NeedShowCBKMDW", NeedShowCBKMDW().ToString());
            ((GEPSWebModuleFrame)cbsMolule.Module).Width = 1000;
            cbsMolule.Show();
        }

        /// <summary>
        /// 根据成本账核算单完成的自动下账单核算。
        /// </summary>
        public GEPSCBZAddAllStatus AutoNewTZ(int NF, int YF)
        {
            // The period is set before acNew runs, so the new bill is created for that year and
            // month.
            this.CycleYear = NF;
            this.CycleMonth = YF;
            try
            {
                this.acNew.Execute();
                this.acSave.Execute();
            }
            catch (Exception e)
            {
                // Any exception from New or Save discards the pending edit before it is wrapped
                // into a failure status with the module name.
                Cancel();
                return GEPSCBZAddAllStatus.BuildStatusByException(this.ModuleName, e);
            }
            return GEPSCBZAddAllStatus.BuildSuccessStatus(this.ModuleName);
        }

        protected override string GetDeleteTzdIdModelName()
        {
            return "Module.CBZ.GetJZTZDs";
        }

        protected override bool CheckCBKMGJ(int AYear, int AMonth)
        {
            IGEPSModule sysModel = this.Module;
            var AOrgID = this.ModuleContext.OrgID;
            // Delegates the check for this period to the form, passing the module, the context org
            // ID, the configured sub-model ID and _process.
            return GEPSCheckCBKMGJForm.Execute(sysModel, AYear, AMonth, AOrgID, GetCheckKMGJSubModelID(), this._process);
        }

        private string GetCheckKMGJSubModelID()
        {
            // Without a config value the ID is built from ConfigPath: "A.B" gives
            // "A.B.CheckCBKMGJ".
            return this.GetConfigStrVal("CheckCBKMGJSubModelID", string.Format("{0}.CheckCBKMGJ", this.ConfigPath));
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when the managed-dispose path is taken and the container
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCBZFrame));
            this.acCKHSDJ_delphi = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.tsHZ = new DevExpress.XtraTab.XtraTabPage();
            this.HZDetailFrame = new GEPSCBZMirrorGridDetailFrame();
            this.c1LinkCKHSDJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CKHSDJ = new C1.Win.C1Command.C1Command();
            this.pnlBillHeader.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.pcBillDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.tsHZ.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.pnlBillHeader.Size = new System.Drawing.Size(1353, 219);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(1227, 22);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(1353, 44);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Margin = new System.Windows.Forms.Padding(5);
            this.ggBillList.Size = new System.Drawing.Size(1081, 169);
            this.ggBillList.Text = "36";
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(1353, 175);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(0, 60);
            this.spStrech.Margin = new System.Windows.Forms.Padding(5);
            this.spStrech.Size = new System.Drawing.Size(1089, 508);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Margin = new System.Windows.Forms.Padding(5);
            this.wpWorkSpace.Size = new System.Drawing.Size(1089, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 25);
            this.tsBillList.Margin = new System.Windows.Forms.Padding(5);
            this.tsBillList.Size = new System.Drawing.Size(1081, 169);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 25);
            this.tsBillInfo.Margin = new System.Windows.Forms.Padding(5);
            this.tsBillInfo.Size = new System.Drawing.Size(1353, 219);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Margin = new System.Windows.Forms.Padding(5);
            this.pcBillDetail.SelectedTabPage = this.tsHZ;
            this.pcBillDetail.Size = new System.Drawing.Size(1089, 305);
            this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsHZ});
            this.pcBillDetail.Selected += new DevExpress.XtraTab.TabPageEventHandler(this.pcBillDetail_Selected);
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "CB_CBZ";
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.c1LinkCKHSDJ,
            this.c1CommandLinkExportAll,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Margin = new System.Windows.Forms.Padding(21, 0, 21, 0);
            this.tbModule.Size = new System.Drawing.Size(1292, 24);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CKHSDJ);
            this.tbnFlow.SortOrder = 15;
            this.c1tbxsOrgFlow.SortOrder = 16;
            this.tbnReport.SortOrder = 18;
            this.tbnClose.SortOrder = 19;
            this.c1tbxiDistribute.SortOrder = 17;
            // 
            // dkModule
            // 
            this.dkModule.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.dkModule.Size = new System.Drawing.Size(1089, 60);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.Location = new System.Drawing.Point(0, 24);
            this.tbOrgFilter.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acCKHSDJ_delphi);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 14;
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // c1commandFlowNext
            // 
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            // 
            // c1commandFlowStart
            // 
            this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            // 
            // c1commandFlowMonitor
            // 
            this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            // 
            // c1commandFlowHistory
            // 
            this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            // 
            // c1commandReject
            // 
            this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            // 
            // c1commandSetReportRelatoin
            // 
            this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            // 
            // c1commandReportHistory
            // 
            this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            // 
            // c1commandDesign
            // 
            this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            // 
            // c1commandClose
            // 
            this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            // 
            // acCKHSDJ_delphi
            // 
            this.acCKHSDJ_delphi.EnableExpr = null;
            this.acCKHSDJ_delphi.ImageIndex = 36;
            this.acCKHSDJ_delphi.Name = "acCKHSDJ_Delphi";
            this.acCKHSDJ_delphi.Owner = this;
            this.acCKHSDJ_delphi.Text = "查看全部核算单据";
            this.acCKHSDJ_delphi.VisibleExpr = "not @dsModule.IsManualMode";
            this.acCKHSDJ_delphi.Executing += new System.EventHandler(this.acCKHSDJ_Executing);
            this.acCKHSDJ_delphi.Updating += new System.EventHandler(this.acCKHSDJ_Updating);
            // 
            // tsHZ
            // 
            this.tsHZ.Controls.Add(this.HZDetailFrame);
            this.tsHZ.Margin = new System.Windows.Forms.Padding(4);
            this.tsHZ.Name = "tsHZ";
            this.tsHZ.Size = new System.Drawing.Size(1089, 278);
            this.tsHZ.Text = "汇总";
            // 
            // HZDetailFrame
            // 
            this.HZDetailFrame.Caption = "汇总";
            this.HZDetailFrame.ConfigPath = null;
            this.HZDetailFrame.DatabaseName = "Business";
            this.HZDetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HZDetailFrame.Location = new System.Drawing.Point(0, 0);
            this.HZDetailFrame.Margin = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.HZDetailFrame.Name = "HZDetailFrame";
            this.HZDetailFrame.Owner = this;
            this.HZDetailFrame.PersistentValue = "Mirror.smi";
            this.HZDetailFrame.Size = new System.Drawing.Size(1089, 278);
            this.HZDetailFrame.TabIndex = 0;
            this.HZDetailFrame.TableName = null;
            // 
            // c1LinkCKHSDJ
            // 
            this.c1LinkCKHSDJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1LinkCKHSDJ.Command = this.c1CKHSDJ;
            this.c1LinkCKHSDJ.SortOrder = 13;
            // 
            // c1CKHSDJ
            // 
            this.alModule.SetAction(this.c1CKHSDJ, this.acCKHSDJ_delphi);
            this.c1CKHSDJ.ImageIndex = 36;
            this.c1CKHSDJ.Name = "c1CKHSDJ";
            this.c1CKHSDJ.Text = "查看核算单据";
            // 
            // GEPSCBZFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "GEPSCBZFrame";
            this.Size = new System.Drawing.Size(1089, 568);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.pcBillDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.tsHZ.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.ComponentModel.IContainer components;

        private GSPAction acCKHSDJ_delphi;
        private XtraTabPage tsHZ;
        /// <summary>
        /// Public so callers outside the frame can reach the summary detail frame; it is placed
        /// inside tsHZ and filled from "Mirror.smi".
        /// </summary>
        public GEPSCBZMirrorGridDetailFrame HZDetailFrame;
        private C1.Win.C1Command.C1Command c1CKHSDJ;
        private C1.Win.C1Command.C1CommandLink c1LinkCKHSDJ;
    }
}
