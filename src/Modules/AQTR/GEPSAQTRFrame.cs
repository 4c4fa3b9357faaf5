/*
 * Records safety-investment income and expense bills against projects. The project grid on the
 * left (table XM) and the module-state value SZLX drive the bill list: its filter matches the
 * selected project's OrgID and SZLX, and the bottom tab strip switches SZLX between 1 and 2. After
 * data loads, triggers are attached that keep YSJE and YSBL on the project table consistent with
 * HTJE and number new AQ_SZJL_MX rows, and the CorpVisible flag is computed. OnDetachTriggers
 * removes those triggers. Outside an enterprise project, save, delete and cancel are hidden and
 * the project grid is read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions.Operators;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.AQTR
{
    /// <summary>
    /// 安全投入
    /// </summary>
    [GEPSTypeRegister(GEPSType.gepsUnknow, Key = "TGEPSAQTRFrame", DisplayName = "安全投入")]
    public class GEPSAQTRFrame : GEPSBillFrame
    {
        #region 字段

        private const int AQ_SZJL_SZLX_SR = 1;  //安全投入收入
        private const int AQ_SZJL_SZLX_ZC = 2;  //安全投入支出
        /// <summary>
        /// Guard against ping-pong between the two field handlers: each clears it before writing
        /// the other field, so that write does not fire the opposite handler back. It stays false
        /// until InitModule sets it.
        /// </summary>
        private bool FNeedSyn;
        /// <summary>
        /// Kept as fields so the same delegate instances can be detached in OnDetachTriggers.
        /// </summary>
        private IGSPAfterUpdateFieldEvent YSJEHandler;
        private IGSPAfterUpdateFieldEvent YSBLHandler;
        private const int AddVal = 1;
        private TGSPAfterInsertRecordHandler _afterInsertSZJLMXRecordHandler = null;

        private IContainer components = null;
        private GEPSGrid ggXM;
        private GEPSDataSource dsXM;
        private GSPTable tblXM;
        private GSPViewProviderItem vpiXM;
        private TabControl tsSRZC;
        private TabPage tpSJSR;
        private TabPage tpSJZC;
        private SplitContainerControl splitContainerControl1;

        #endregion

        #region 构造方法

        public GEPSAQTRFrame()
        {
            this.InitializeComponent();

            // Moves the base stretch panel into the right half of the split container, after
            // InitializeComponent has created it.
            this.splitContainerControl1.Panel2.Controls.Add(this.spStrech);
            // This handler wraps HTJEUpdateFieldEvent, but OnAfterLoadData attaches it to updates
            // of YSJE.
            this.YSJEHandler = new TGSPAfterUpdateFieldHandler(this.HTJEUpdateFieldEvent);
            this.YSBLHandler = new TGSPAfterUpdateFieldHandler(this.YSBLUpdateFieldEvent);
            _afterInsertSZJLMXRecordHandler = new TGSPAfterInsertRecordHandler(AfterInsertSZJLMXRecord);
        }
        #endregion

        #region 私有方法
        private void acNew_BeforeInsert(object sender, TGSPDataSourceBeforeOperateEventArgs e)
        {
            // Tab index 0 maps to SZLX 1 (income) and index 1 maps to SZLX 2 (expense), matching
            // the constants.
            e.Record.GetFieldByName("SZLX").AsInteger = this.tsSRZC.SelectedIndex + 1;
        }


        private void SetDetailActionVisible(bool AVisible)
        {
            acSave.Visible = AVisible;
            acDelete.Visible = AVisible;
            acCancel.Visible = AVisible;

            // ReadonlyExpr takes an expression string, so hiding the actions sets it to "True".
            ggXM.ReadonlyExpr = (!AVisible).ToString();
        }
        /// <summary>
        /// Recomputes YSBL as YSJE divided by HTJE, as a percentage. For example, YSJE 25 and HTJE
        /// 200 give 12.5. A null or zero HTJE yields 0 instead of dividing.
        /// </summary>
        private void HTJEUpdateFieldEvent(IGSPField AField, Boolean AIsExprUpdate)
        {
            //触发事件
            if (this.FNeedSyn)
            {
                this.FNeedSyn = false;
                if (this.dsXM.GetIsNull("HTJE") || this.dsXM.GetAsFloat("HTJE") == 0)
                {
                    this.dsXM.SetAsFloat("YSBL", 0);
                }
                else
                {
                    this.dsXM.SetAsFloat("YSBL", (this.dsXM.GetAsFloat("YSJE") / this.dsXM.GetAsFloat("HTJE")) * 100);
                }
                this.FNeedSyn = true;
            }
        }

        /// <summary>
        /// Inverse of HTJEUpdateFieldEvent: YSJE is HTJE times YSBL divided by 100. For example,
        /// HTJE 200 and YSBL 12.5 give 25. A null or zero HTJE sets YSJE to 0.
        /// </summary>
        private void YSBLUpdateFieldEvent(IGSPField AField, Boolean AIsExprUpdate)
        {
            //触发事件
            if (this.FNeedSyn)
            {
                this.FNeedSyn = false;
                if (this.dsXM.GetIsNull("HTJE") || this.dsXM.GetAsFloat("HTJE") == 0)
                {
                    this.dsXM.SetAsFloat("YSJE", 0);
                }
                else
                {
                    this.dsXM.SetAsFloat("YSJE", this.dsXM.GetAsFloat("HTJE") * this.dsXM.GetAsFloat("YSBL") / 100);
                }
                this.FNeedSyn = true;
            }
        }

        /// <summary>
        /// Follows the OrgPID master record to the parent org and returns that org's OrgPID, which
        /// is the grandparent org ID.
        /// </summary>
        private int GetXMBParentOrgID(IGSPRecord AXMOrgRecord)
        {
            IGSPRecord lv_ORG = AXMOrgRecord.GetFieldByName("OrgPID").MasterRecord;
            return lv_ORG.GetAsInteger("OrgPID");
        }

        /// <summary>
        /// Finds the session's XM row for this org, then its parent project through XMPID, and
        /// returns the parent project's OrgID. It returns -1 if either lookup fails or XMPID is
        /// null.
        /// </summary>
        private int GetParentXMOrgID(IGSPRecord AXMOrgRecord)
        {
            IGSPTable lv_XM_Table = GEPSClientRuntime.Session.EntTable;
            IGSPRecord lv_XM = lv_XM_Table.Locate("OrgID", AXMOrgRecord.ID);
            int lv_Result = -1;
            if (lv_XM != null && !lv_XM.GetIsNull("XMPID"))
            {
                lv_XM = lv_XM_Table.Locate("XMID", lv_XM.GetAsInteger("XMPID"));
                if (lv_XM != null)
                {
                    lv_Result = lv_XM.GetAsInteger("OrgID");
                }
            }
            return lv_Result;
        }

        /// <summary>
        /// CorpVisible becomes true at the first XM row whose org is not the current org, does not
        /// have the current org as its grandparent, and does not have it as its parent project's
        /// org. Rows whose org is missing from Org are skipped, and an empty XM table leaves the
        /// flag false.
        /// </summary>
        private void CalcCorpVisibleValue()
        {
            IGSPTable lv_XMTable = this.BizDB.TableByName("XM");
            IGSPTable lv_OrgTable = this.BizDB.TableByName("Org");
            int lv_OrgID;
            IGSPRecord lv_OrgRecord;
            bool lv_IsCorp = false;
            for (int i = 0; i < lv_XMTable.RecordCount; i++)
            {
                lv_OrgID = lv_XMTable.GetRecords(i).GetAsInteger("OrgID");
                lv_OrgRecord = lv_OrgTable.FindByID(lv_OrgID);
                if (lv_OrgRecord != null)
                {
                    if (this.ModuleContext.OrgID != GetXMBParentOrgID(lv_OrgRecord) &&
                        this.ModuleContext.OrgID != GetParentXMOrgID(lv_OrgRecord) &&
                        lv_OrgID != this.ModuleContext.OrgID)
                    {
                        lv_IsCorp = true;
                        break;
                    }
                }
            }
            this.SetModuleStateValue("CorpVisible", lv_IsCorp);
        }

        #endregion

        #region 重载方法
        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // The default "1" matches the initial tab index 0.
            this.AddModuleStateField(
                "SZLX", AQ_SZJL_SZLX_SR.ToString(),
                TGSPDataType.gdtInt);
            this.AddModuleStateField(
                "CorpVisible", false.ToString(),
                TGSPDataType.gdtChar);
        }

        protected override bool NeedOrgTreeFilter()
        {
            return false;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            InitModule();
        }

        private void AfterInsertSZJLMXRecord(IGSPRecord ARecord)
        {
            var table = this.BizDB.TableByName("AQ_SZJL_MX");
            // Sets the row's _SeqNo to the table's current maximum plus 1, or to 1 when there is
            // no value yet. For example, a maximum of 4 gives 5.
            ARecord.SetAsInteger("_SeqNo", table.EvalExpr(@"IIF(_SeqNo[].Max is Null, 0, _SeqNo[].Max) + 1").AsInteger);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches the same handler instances that OnAfterLoadData attached.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblXM, "YSJE", this.YSJEHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblXM, "YSBL", this.YSBLHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.BizDB.TableByName("AQ_SZJL_MX"), this._afterInsertSZJLMXRecordHandler, true);

            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The project grid is activated first. CalcCorpVisibleValue runs last because it reads
            // the loaded XM and Org tables.
            this.ggXM.Active = true;
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblXM, "YSJE", this.YSJEHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblXM, "YSBL", this.YSBLHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.BizDB.TableByName("AQ_SZJL_MX"), this._afterInsertSZJLMXRecordHandler, true, true);
            CalcCorpVisibleValue();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 其它
        public void InitModule()
        {
            // Outside an enterprise project the detail actions are hidden and the grid is locked.
            if (this.ModuleContext.EntProject == false)  //集团框架
            {
                this.SetDetailActionVisible(false);
            }
            // Field synchronisation starts only here, so the handlers do nothing before the module
            // is initialised.
            this.FNeedSyn = true;
        }

        private void tsSRZC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tsSRZC.SelectedIndex == 0)
            {
                // Each tab has its own saved grid layout file.
                this.grgBillInfo.PersistentValue = "SRMX.LEF";
                this.ggBillList.PersistentValue = "SRMX.LEF";
                this.SetModuleStateValue("SZLX", AQ_SZJL_SZLX_SR);
            }
            else
            {
                this.grgBillInfo.PersistentValue = "ZCMX.LEF";
                this.ggBillList.PersistentValue = "ZCMX.LEF";
                this.SetModuleStateValue("SZLX", AQ_SZJL_SZLX_ZC);
            }

            // Toggling Active off and on makes the grids pick up the new layout and the new SZLX
            // value used by the list filter.
            this.ggBillList.Active = false;
            this.ggBillList.Active = true;
            this.grgBillInfo.Active = false;
            this.grgBillInfo.Active = true;

            // Selects detail page SZLX − 1: income shows page 0 and expense shows page 1.
            this.pcBillDetail.SelectedTabPageIndex = int.Parse(this.GetModuleStateValue("SZLX").ToString()) - 1;
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Puts the project grid in Panel1 of the split container and points the bill list at table
        /// AQ_SZJL. Its filter uses the selected project's OrgID and SZLX. The income/expense tab
        /// strip is placed inside the bill list page, and acNew's BeforeInsert and the tab's
        /// SelectedIndexChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ggXM = new GEPSGrid();
            this.dsXM = new GEPSDataSource();
            this.vpiXM = new GSPViewProviderItem();
            this.tblXM = new GSPTable();
            this.tpSJSR = new TabPage();
            this.tsSRZC = new TabControl();
            this.tpSJZC = new TabPage();
            this.splitContainerControl1 = new SplitContainerControl();
            this.pnlBillHeader.SuspendLayout();
            ((ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((ISupportInitialize)(this.alModule)).BeginInit();
            this.tsSRZC.SuspendLayout();
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vpiBillList
            // 
            this.vpiBillList.Filter = "(~DJID.BZJGID = @dsXM.OrgID) and (SZLX = @dsModule.SZLX)";
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new Size(758, 173);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] {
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
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // ggBillList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new Size(747, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new Size(758, 137);
            // 
            // spStrech
            // 
            this.spStrech.Size = new Size(755, 337);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new Size(755, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Controls.Add(this.tsSRZC);
            this.tsBillList.Location = new Point(4, 22);
            this.tsBillList.Size = new Size(747, 172);
            this.tsBillList.Controls.SetChildIndex(this.ggBillList, 0);
            this.tsBillList.Controls.SetChildIndex(this.tsSRZC, 0);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new Point(4, 22);
            this.tsBillInfo.Size = new Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(209, 217, 221);
            this.pcBillDetail.AppearancePage.Header.GradientMode = LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new Size(755, 133);
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "AQ_SZJL";
            // 
            // acNew
            // 
            this.acNew.BeforeInsert += new TGSPDataSourceBeforeInsertEventHandler(this.acNew_BeforeInsert);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] {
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
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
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
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            // 
            // dkModule
            // 
            this.dkModule.Size = new Size(755, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnDesign});
            // 
            // ggXM
            // 
            this.ggXM.AutoClipbrd = true;
            this.ggXM.ConfigPath = null;
            this.ggXM.DataSource = this.dsXM;
            this.ggXM.Dock = DockStyle.Fill;
            this.ggXM.EnableExpr = null;
            this.ggXM.ExtendObject = null;
            this.ggXM.GridName = null;
            this.ggXM.imageList = null;
            this.ggXM.InLoadRowState = false;
            this.ggXM.Location = new Point(0, 0);
            this.ggXM.Name = "ggXM";
            this.ggXM.Owner = this;
            this.ggXM.PersistentStyle = PersistentStyle.File;
            this.ggXM.PersistentValue = "XM.GSF";
            this.ggXM.ReadonlyExpr = null;
            this.ggXM.Size = new Size(225, 337);
            this.ggXM.TabIndex = 5;
            this.ggXM.Text = "ggXM";
            this.ggXM.VisibleExpr = null;
            // 
            // dsXM
            // 
            this.dsXM.Name = "dsXM";
            this.dsXM.Owner = this;
            this.dsXM.ViewProviders.Insert(0, this.vpiXM);
            // 
            // vpiXM
            // 
            this.vpiXM.Filter = "";
            this.vpiXM.ForeignKeyFieldName = "";
            this.vpiXM.MasterPrimaryKeyFieldName = "";
            this.vpiXM.Name = "vpiXM";
            this.vpiXM.Owner = this.dsXM.ViewProviders;
            this.vpiXM.ParentKeyFieldName = "";
            this.vpiXM.PrimaryKeyFieldName = "";
            this.vpiXM.ViewProvider = this.tblXM;
            // 
            // tblXM
            // 
            this.tblXM.Database = this.dbModule;
            this.tblXM.Name = "tblXM";
            this.tblXM.Owner = this;
            this.tblXM.TableName = "XM";
            // 
            // tpSJSR
            // 
            this.tpSJSR.Location = new Point(4, 4);
            this.tpSJSR.Name = "tpSJSR";
            this.tpSJSR.Padding = new Padding(3);
            this.tpSJSR.Size = new Size(115, 0);
            this.tpSJSR.TabIndex = 0;
            this.tpSJSR.Text = "实际收入";
            this.tpSJSR.UseVisualStyleBackColor = true;
            // 
            // tsSRZC
            // 
            this.tsSRZC.Alignment = TabAlignment.Bottom;
            this.tsSRZC.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tsSRZC.Controls.Add(this.tpSJSR);
            this.tsSRZC.Controls.Add(this.tpSJZC);
            this.tsSRZC.Location = new Point(0, 156);
            this.tsSRZC.Name = "tsSRZC";
            this.tsSRZC.SelectedIndex = 0;
            this.tsSRZC.Size = new Size(123, 20);
            this.tsSRZC.TabIndex = 3;
            this.tsSRZC.SelectedIndexChanged += new EventHandler(this.tsSRZC_SelectedIndexChanged);
            // 
            // tpSJZC
            // 
            this.tpSJZC.Location = new Point(4, 4);
            this.tpSJZC.Name = "tpSJZC";
            this.tpSJZC.Padding = new Padding(3);
            this.tpSJZC.Size = new Size(115, 0);
            this.tpSJZC.TabIndex = 1;
            this.tpSJZC.Text = "实际支出";
            this.tpSJZC.UseVisualStyleBackColor = true;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Location = new Point(0, 48);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ggXM);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new Size(755, 337);
            this.splitContainerControl1.SplitterPosition = 225;
            this.splitContainerControl1.CollapsePanel = SplitCollapsePanel.Panel1;
            this.splitContainerControl1.TabIndex = 6;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // GEPSAQTRFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "GEPSAQTRFrame";
            this.Size = new Size(755, 385);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.spStrech, 0);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((ISupportInitialize)(this.alModule)).EndInit();
            this.tsSRZC.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
