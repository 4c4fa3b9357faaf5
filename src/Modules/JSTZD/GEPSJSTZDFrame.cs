/*
 * Creates adjustment bills in batches, one per source record, by running the New action, filling
 * the new bill's header and detail tables from that record, and then running Save. There are two
 * entry points. AutoNewJSTZD queries source rows by module biz type, a date and a master biz type.
 * The new-TZD toolbar action opens a multi-select editor, whose callback copies the chosen rows
 * into the local tblJSDList table, sorts them and creates the bills. Both paths set the shared
 * _tzrq date before the loop, and InitBillRecord writes that date into each bill's TZRQ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.Controls;
using System.IO;

namespace Braletor.GEPS.Business.Modules.JSTZD
{
    /// <summary>
    /// 结算调整单主窗体
    /// </summary>
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSJSTZDFrame", DisplayName = "结算调整单")]
    public class GEPSJSTZDFrame : GEPSBillFrame, IJSTZDProxy
    {
        /// <summary>
        /// 调整日期
        /// </summary>
        double _tzrq;
        /// <summary>
        /// 是否自动新建结算调整单
        /// </summary>
        public bool IsAutoNewTZD { get; set; }

        /// <summary>
        /// 自动生成结算调整单
        /// </summary>
        /// <param name="tzrq">调整日期</param>
        /// <returns>单据ID集合</returns>
        public List<int> AutoNewJSTZD(double tzrq, string masterModuleBiztype)
        {
            // _tzrq has to be set before the loop, because InitBillRecord reads it for every bill
            // created below.
            _tzrq = tzrq;
            GEPSSubModel qrySubModel = new GEPSSubModel();
            qrySubModel.Owner = this;
            // EditorModuleCode comes from the "EditModuleCode" config entry loaded in
            // OnLoadConfig, so config must load before this call.
            qrySubModel.PersistentValue = EditorModuleCode;
            GEPSDBUtils.AddStringFilterParameter(qrySubModel, "ModuleBizType", Module.BizType, false, true);
            GEPSDBUtils.AddDateTimeFilterParameter(qrySubModel, "JSJSRQ", _tzrq, true);
            GEPSDBUtils.AddStringFilterParameter(qrySubModel, "MasterModuleBiztype", masterModuleBiztype, false, true);
            qrySubModel.Active();
            IGSPTable queryTable = qrySubModel.TableByName("QueryResult", "");
            List<int> adjDJIDs = new List<int>();
            // Each QueryResult row yields one bill, and CurrentBill.DJID is read right after that
            // row's New/Save sequence. The list therefore follows query order, and an empty result
            // returns an empty list without creating anything.
            for (int i = 0; i < queryTable.RecordCount; i++)
            {
                OnNewJSTZD(queryTable[i]);
                adjDJIDs.Add(CurrentBill.DJID);
            }
            return adjDJIDs;
        }

        /// <summary>
        /// Deletion is allowed for every bill here, whatever the base frame would decide.
        /// </summary>
        public override bool CanDelete()
        {
            return true;
        }

        protected override IGEPSBill CreateBill(IGSPRecord billRecord)
        {
            return new GEPSJSTZDBill(this, billRecord);
        }

        /// <summary>
        /// 清除全部结算调整单
        /// </summary>
        public void ClearAllTZD()
        {
            // The list built from the bill list table goes through the same before-delete hook as
            // a normal delete, and OnDelete runs only if the hook leaves allowDelete true.
            IGSPRecordList records = tblBillList.CreateRecordList(string.Empty, null);
            bool allowDelete = true;
            OnBeforeDelete(records, ref allowDelete);
            if (allowDelete)
                OnDelete(records);
        }

        /// <summary>
        /// Read from config key "EditModuleCode". It is used as the query model path in
        /// AutoNewJSTZD and is passed to the selection editor.
        /// </summary>
        protected string EditorModuleCode
        {
            get;
            set;
        }

        public GEPSJSTZDFrame()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Replaces the designer default "JSDList.GSP" with a path under the client config
            // folder, so tblJSDList gets its model from Module\JSTZD\JSDList.GSP.
            mdlJSDList.PersistentValue = Path.Combine(GEPSClientUtils.GetConfigPath(), @"Module\JSTZD\JSDList.GSP");
        }

        protected override void OnBeforeLoadData()
        {
            // In auto mode, an IsAutoNewTZD filter is added to smModule before the base load, and
            // page navigation is turned off.
            if (this.IsAutoNewTZD)
            {
                GEPSDBUtils.AddBooleanFilterParameter(smModule, "IsAutoNewTZD", this.IsAutoNewTZD, true);
                FEnablePageNav = false;
            }
            base.OnBeforeLoadData();
        }

        private bool FEnablePageNav = true;
        protected override Control GetPageNavParent()
        {
            // Returning null suppresses the page navigator. FEnablePageNav is only ever set to
            // false, never back to true, in this class.
            if (!FEnablePageNav)
                return null;
            return base.GetPageNavParent();
        }

        /// <summary>
        /// 选择单据明细
        /// </summary>
        private void OnSelectJSD()
        {
            // The editor hands the chosen records to DoHandleSelectJSD together with a parameter
            // object, which that method ignores.
            GEPSJSTZDXZDJMultiSelectEditor.Execute(this.Module, this, tblBillList.ViewIntf, DoHandleSelectJSD, EditorModuleCode);
        }

        /// <summary>
        /// 选择页面出发新增调整单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acNewTZD_Executing(object sender, EventArgs e)
        {
            OnSelectJSD();
        }

        /// <summary>
        /// 查看结算单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acViewJSD_Executing(object sender, EventArgs e)
        {
            // Follows the "~JSDJID" master link of the current bill and opens the source bill
            // read-only, using that record's DJLX type and ID.
            IGSPRecord masterRecord = CurrentBill.DataRecord.GetMasterRecord("~JSDJID");
            GEPSModuleUtils.BrowseBill(masterRecord.GetAsString("DJLX"), new int[] { masterRecord.ID },
                    ModuleContext, null, "MODULE*", false, true, "",
                    false, true, ViewMode.Read, false, "", false, null);
        }

        private void acViewJSD_Updating(object sender, EventArgs e)
        {
            // acNewTZD has no EnableExpr, so its enabled state is refreshed here, from CanNewBill,
            // whenever acViewJSD updates.
            this.acNewTZD.Enabled = this.CanNewBill();
        }

        /// <summary>
        /// 初始化单据头表信息
        /// </summary>
        /// <param name="AJSDRecord"></param>
        private void InitBillRecord(IGSPRecord AJSDRecord)
        {
            // The header is filled from the source record first. JSDJID then links the new bill
            // back to the source DJID, and TZRQ takes the batch date.
            GEPSClientUtils.SyncModuleModel(BizModel, tblBillList.TableIntf, AJSDRecord, "DJID", false);
            CurrentBill.DataRecord.SetAsInteger("JSDJID", AJSDRecord.GetAsInteger("DJID"));
            CurrentBill.DataRecord.SetAsFloat("TZRQ", _tzrq);
        }

        /// <summary>
        /// 初始化明细数据
        /// </summary>
        /// <param name="AJSDRecord"></param>
        private void InitDetailData(IGSPRecord AJSDRecord)
        {
            GEPSSubModel newSubModel = new GEPSSubModel();
            newSubModel.Owner = this;
            // The filters include JSRQ read from the new header, so InitBillRecord must run before
            // this method.
            newSubModel.PersistentValue = ConfigPath + ".InitNewData";
            GEPSDBUtils.AddIntegerFilterParameter(newSubModel, "JSDJID", AJSDRecord.GetAsInteger("DJID"), true);
            GEPSDBUtils.AddStringFilterParameter(newSubModel, "BizType", Module.BizType, false, true);
            GEPSDBUtils.AddDateTimeFilterParameter(newSubModel, "JSRQ", CurrentBill.DataRecord.GetAsFloat("JSRQ"), true);
            newSubModel.Active();
            IGSPTable oldTable = newSubModel.FindTable("Business", "JZDJ");
            IGSPTable czTable = newSubModel.FindTable("Business", "CZTJJZDJ");
            // With no JZDJ table in the result, the source record itself becomes the single DJJZMX
            // row. Otherwise the JZDJ rows are copied. In both cases the mapping string sets
            // JZDJID to the new bill's DJID, e.g. "DJID;JZDJID=105" for bill 105.
            if (oldTable == null)
                GEPSClientUtils.CopyRecord(BizModel, AJSDRecord, BizModel.TableByName("DJJZMX", ""), string.Format("DJID;JZDJID={0}", CurrentBill.DJID), true, null);
            else
                GEPSClientUtils.CopyRecords(BizModel, newSubModel.TableByName("JZDJ", "").CreateRecordList("", null), BizModel.TableByName("DJJZMX", ""), string.Format("DJID;JZDJID={0}", CurrentBill.DJID), true, null);
            // Cost detail rows go to CB_JSTZD_MX using the listed field map.
            GEPSClientUtils.CopyRecords(BizModel, newSubModel.TableByName("CBMX", "").CreateRecordList("", null), BizModel.TableByName("CB_JSTZD_MX", "")
                , "CBKMID;HSDXID;?JLDW;?FSSL;FSJE;?JSSL;JSJE;?TZSL;TZJE;NeedBH", true, null);
            // CZTJJZDJ rows, when present, are added to DJJZMX alongside the rows copied above.
            if (czTable != null)
                GEPSClientUtils.CopyRecords(BizModel, newSubModel.TableByName("CZTJJZDJ", "").CreateRecordList("", null), BizModel.TableByName("DJJZMX", ""), string.Format("DJID;JZDJID={0}",
                          CurrentBill.DJID), true, null);
        }

        /// <summary>
        /// 初始化新建数据
        /// </summary>
        /// <param name="AJSDRecord"></param>
        private void InitNewData(IGSPRecord AJSDRecord)
        {
            InitBillRecord(AJSDRecord);
            InitDetailData(AJSDRecord);
            // LogCommand runs only after both the header and the details are filled.
            LogCommand();
        }

        /// <summary>
        /// 新建一张结算调整单
        /// </summary>
        /// <param name="AJSDRecord"></param>
        private void OnNewJSTZD(IGSPRecord AJSDRecord)
        {
            // New must come first so that InitNewData writes into a fresh CurrentBill. Save must
            // come before the next row's New replaces it.
            acNew.Execute();
            InitNewData(AJSDRecord);
            acSave.Execute();
        }

        /// <summary>
        /// 选择结算调整单回写处理过程
        /// </summary>
        /// <param name="records"></param>
        /// <param name="para"></param>
        private void DoHandleSelectJSD(IGSPRecordList records, object para)
        {
            // The manual path always dates adjustments today, as an OLE Automation date;
            // AutoNewJSTZD takes the date from its caller instead.
            this._tzrq = DateTime.Today.ToOADate();

            // Clearing drops rows left from an earlier selection. All fields ("*") of the chosen
            // records are then copied in.
            tblJSDList.Active();
            tblJSDList.Clear();

            GEPSClientUtils.CopyRecords(records, tblJSDList.TableIntf, "*", null);

            // Sorting before the loop sets the order in which the bills are created and saved.
            OnSortJSDList(tblJSDList.TableIntf);

            for (int i = 0; i < (tblJSDList).RecordCount; i++)
                OnNewJSTZD(tblJSDList[i]);
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            EditorModuleCode = GetConfigStrVal("EditModuleCode");
        }

        /// <summary>
        /// 排序结算单
        /// </summary>
        /// <param name="ATable"></param>
        protected virtual void OnSortJSDList(IGSPTable ATable)
        {
            // When the table has no FSRQ field, the rows keep their copy order. Subclasses can
            // override this method to change the order.
            if (ATable.TableSchema.FieldSchemas.Find("FSRQ") != null)
                ATable.Sort("FSRQ");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJSTZDFrame));
            this.acViewJSD = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acNewTZD = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.tbnNewTZD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewTZD = new C1.Win.C1Command.C1Command();
            this.tbnViewJSD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandViewJSD = new C1.Win.C1Command.C1Command();
            this.mdlJSDList = new Braletor.GSP.WinForm.GSPModel();
            this.dbJSDList = new Braletor.GSP.WinForm.GSPDatabase();
            this.tblJSDList = new Braletor.GSP.WinForm.GSPTable();
            base.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Visible = false;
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
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new Size(758, 173);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
            // 
            // c1btndelete
            // 
            this.c1btndelete.SortOrder = 3;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.SortOrder = 9;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.SortOrder = 10;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.SortOrder = 11;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.SortOrder = 12;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 14;
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 22);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(209, 217, 221);
            this.pcBillDetail.AppearancePage.Header.ForeColor = Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new Size(766, 199);
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "CB_JSTZD";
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
            this.tbnNewTZD,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnViewJSD,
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
            this.tbModule.Size = new Size(1122, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewTZD);
            this.c1CommandHolder1.Commands.Add(this.c1CommandViewJSD);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 4;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 5;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 6;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 8;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 13;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 15;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 16;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 18;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 19;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 17;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandReport
            // 
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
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
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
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
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acViewJSD);
            this.alModule.Actions.Add(this.acNewTZD);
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
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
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
            // acViewJSD
            // 
            this.acViewJSD.EnableExpr = "@dsBillList <> Null";
            this.acViewJSD.Image = ((System.Drawing.Image)(resources.GetObject("acViewJSD.Image")));
            this.acViewJSD.ImageIndex = 36;
            this.acViewJSD.Name = "acViewJSD";
            this.acViewJSD.Owner = this;
            this.acViewJSD.Text = "查看结算单";
            this.acViewJSD.VisibleExpr = null;
            this.acViewJSD.Executing += new System.EventHandler(this.acViewJSD_Executing);
            this.acViewJSD.Updating += new System.EventHandler(this.acViewJSD_Updating);
            // 
            // acNewTZD
            // 
            this.acNewTZD.EnableExpr = null;
            this.acNewTZD.Image = ((System.Drawing.Image)(resources.GetObject("acNewTZD.Image")));
            this.acNewTZD.ImageIndex = 6;
            this.acNewTZD.Name = "acNewTZD";
            this.acNewTZD.Owner = this;
            this.acNewTZD.Text = "新增";
            this.acNewTZD.VisibleExpr = null;
            this.acNewTZD.Executing += new System.EventHandler(this.acNewTZD_Executing);
            // 
            // tbnNewTZD
            // 
            this.tbnNewTZD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnNewTZD.Command = this.c1CommandNewTZD;
            this.tbnNewTZD.SortOrder = 2;
            // 
            // c1CommandNewTZD
            // 
            this.alModule.SetAction(this.c1CommandNewTZD, this.acNewTZD);
            this.c1CommandNewTZD.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNewTZD.Image")));
            this.c1CommandNewTZD.Name = "c1CommandNewTZD";
            this.c1CommandNewTZD.Text = "新增";
            // 
            // tbnViewJSD
            // 
            this.tbnViewJSD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.tbnViewJSD.Command = this.c1CommandViewJSD;
            this.tbnViewJSD.SortOrder = 7;
            // 
            // c1CommandViewJSD
            // 
            this.alModule.SetAction(this.c1CommandViewJSD, this.acViewJSD);
            this.c1CommandViewJSD.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandViewJSD.Image")));
            this.c1CommandViewJSD.Name = "c1CommandViewJSD";
            this.c1CommandViewJSD.Text = "查看结算单";
            // 
            // mdlJSDList
            // 
            this.mdlJSDList.Name = "gspModel1";
            this.mdlJSDList.Owner = this;
            this.mdlJSDList.PersistentValue = "JSDList.GSP";
            // 
            // dbJSDList
            // 
            this.dbJSDList.DatabaseName = "JSDList";
            this.dbJSDList.Model = this.mdlJSDList;
            this.dbJSDList.Name = "dbJSDList";
            this.dbJSDList.Owner = this;
            // 
            // tblJSDList
            // 
            this.tblJSDList.Database = this.dbJSDList;
            this.tblJSDList.Name = "tblJSDList";
            this.tblJSDList.Owner = this;
            this.tblJSDList.TableName = "JSDList";
            // 
            // GEPSJSTZDFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GEPSJSTZDFrame";
            base.pnlBillHeader.ResumeLayout(false);
            base.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }


        private GSPAction acViewJSD;
        private GSPAction acNewTZD;
        private C1.Win.C1Command.C1Command c1CommandNewTZD;
        private C1.Win.C1Command.C1Command c1CommandViewJSD;

        private C1.Win.C1Command.C1CommandLink tbnNewTZD;
        private C1.Win.C1Command.C1CommandLink tbnViewJSD;
        /// <summary>
        /// mdlJSDList, dbJSDList and tblJSDList form a model, database and table chain wired in
        /// InitializeComponent. It stages the selected source records for the manual path.
        /// </summary>
        private GSPModel mdlJSDList;
        private GSPDatabase dbJSDList;

        private GSPTable tblJSDList;
    }
}
