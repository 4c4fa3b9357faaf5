/*
 * Shows engineering settlement bills and, for a parent-project enterprise, lets the user switch
 * the list between a detail mode and a summary mode. The private flag FIsDJHZMode holds the mode.
 * ChangeDJMode sets it after a save check, recolors the two side buttons, copies it into the
 * IsDJHZMode module-state field, and toggles actions on the YSS detail frame. The list filters
 * compare the mode with each bill's HZBZ column, and new bills get HZBZ stamped from the flag.
 * Deleting bills in detail mode also deletes linked settlement estimates, whose IDs are gathered
 * before the base delete runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Business.Modules.YS;


namespace Braletor.GEPS.Business.Modules.GCJS
{
    /// <summary>
    /// 工程结算单
    /// </summary>
    /// <remarks>
    /// 2013-08-14    启用
    /// </remarks>
    [GEPSTypeRegister("TGEPSGCJSFrame", "工程结算Frame", GEPSType.Frame)]
    public class GEPSGCJSFrame : GEPSBillFrame
    {
        /// <summary>
        /// False means detail mode, true means summary mode. It is read by the filters, by insert,
        /// new and delete, and by CanReportNext.
        /// </summary>
        bool FIsDJHZMode = false;
        /// <summary>
        /// OnInitialize replaces this instance with the detail frame the base class hosts, so
        /// ChangeDJMode must not run before that.
        /// </summary>
        GEPSGCJSYSSDetailFrame FYSSDetailFrame = new GEPSGCJSYSSDetailFrame();
        private System.ComponentModel.IContainer components;

        public GEPSGCJSFrame()
            : base()
        {
            InitializeComponent();
        }

        private void acDJHZExecute(object sender, EventArgs e)
        {

            ChangeDJMode(true);
        }

        private void acDJMXExecute(object sender, EventArgs e)
        {
           
            ChangeDJMode(false);
        }
        protected override void OnInit()
        {
            base.OnInit();
            // The mode expression is AND-merged into the existing list filter, so the base filter
            // still applies.
            vpiBillList.Filter = GEPSUtils.MergeAndStr(vpiBillList.Filter, GetDJModeFilterExpr());
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Defaults to False, so the list starts in detail mode until OnIdleProcess pushes the
            // flag.
            AddModuleStateField("IsDJHZMode", "False", TGSPDataType.dtBoolean);
        }
        protected override bool CanReportNext()
        {
            // For a parent-project enterprise, reporting onward is allowed only in summary mode;
            // otherwise the base decides alone.
            return base.CanReportNext() && (!ModuleContext.EntParentProject || FIsDJHZMode);
        }

        private void ChangeDJMode(bool AIsDJHZMode)
        {
            
            //若修改未保存，询问是否保存
            if (!this.ConfirmSave())
            {
                // The user declined, or saving failed, so the mode and the button colors stay as
                // they were.
                return;
            }

            FIsDJHZMode = AIsDJHZMode;

            if (FIsDJHZMode)
            {
                //单据汇总
                btnDJHZ.BackColor = System.Drawing.Color.FromArgb(173, 223, 249);
                btnDJMX.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                //单据明细
                btnDJHZ.BackColor = System.Drawing.Color.Transparent;
                btnDJMX.BackColor = System.Drawing.Color.FromArgb(173, 223, 249);
            }

            // The field is written only when a current record exists and actually carries
            // IsDJHZMode.
            if (dsModule != null && dsModule.CurrentRecord != null && dsModule.CurrentRecord.FindField("IsDJHZMode") != null)
            {
                dsModule.CurrentRecord.SetValue("IsDJHZMode", FIsDJHZMode);
            }
            //审日月合价，汇总模式下只读
            ((GEPSBillGridDetailFrame)FYSSDetailFrame).ggBillDetail.ReadonlyExpr = FIsDJHZMode.ToString();
            FYSSDetailFrame.acSumData.Visible = FIsDJHZMode;//审定单窗体
            FYSSDetailFrame.acSelectYS.Visible = !FIsDJHZMode;
            FYSSDetailFrame.acEditYS.Visible = !FIsDJHZMode;
            FYSSDetailFrame.acEditYYS.Visible = !FIsDJHZMode;
            ((GSPAction)((GEPSBillGridDetailFrame)FYSSDetailFrame).acAdd).VisibleExpr = (!FIsDJHZMode).ToString();
            FYSSDetailFrame.acAddYS.VisibleExpr = (!FIsDJHZMode).ToString();
            ((GSPAction)((GEPSBillGridDetailFrame)FYSSDetailFrame).acDelete).VisibleExpr = (!FIsDJHZMode).ToString();


            //审定单Tab头的位置也动一下
            try
            {
                // With no detail rows tab 0 is selected, otherwise tab 1. Any exception here is
                // ignored so the mode switch still completes.
                if (((GEPSBillGridDetailFrame)FYSSDetailFrame).vwBillDetail.RecordCount == 0)
                {
                    //审定单Tab头的位置
                    ((TabControl)wpWorkSpace).SelectedIndex = 0;

                }
                else
                {
                    //审定单Tab头的位置
                    ((TabControl)wpWorkSpace).SelectedIndex = 1;
                }
            }
            catch
            {

            }


           //审定单界面有按钮涉及到预算和采购项目权限，有需要过滤，所以这里
            if (NeedOrgTreeFilter() && BizModel.Actived)//20140129 start时不需要进行刷新
            {
                // Runs only while the model is active, so the call from OnInitialize skips this
                // rebuild.
                BuildFilterOrgTree();
            }
        }

        //删除结算书
        private void DeleteJSYSs(List<string> AYSIDList)
        {
            //逐项处理
            for (int i = 0; i < AYSIDList.Count; ++i)
            {
                // Each ID string is converted to an int and deleted through the "MODULE.SRYS"
                // module, one call per ID.
                GEPSYSBZFrame.DeleteYS("MODULE.SRYS", this.ModuleContext, Convert.ToInt32(AYSIDList[i]), true, null);
            }
        }

        //重载了标准版的Load事件
        protected override void OnAfterLoadData()
        {
            // The finally block makes sure EndPauseCommand runs even if the update throws.
            this.BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                // Clears the summary flag on every bill whose BZJGID differs from the current org.
                // For example, with OrgID 12 the statement becomes "update SR_GCJS set HZBZ=False
                // where BZJGID <> 12".
                this.BizModel.ExecuteSQL(string.Format("update SR_GCJS set HZBZ=False where BZJGID <> {0}", ModuleContext.OrgID));
            }
            finally
            {
                this.BizModel.ModelIntf.EndPauseCommand();
            }


            base.OnAfterLoadData();
        }
        //重载新增事件
        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            // Outside local command mode the selector editor is skipped, and canInsert and the
            // base handler are left untouched.
            if (this.BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcmLocal)
            {
                return;
            }

            GEPSEditor LEditor = (GEPSEditor)CreateEditorObject("edtrSelectSGHT",null);
            try
            {
                if (LEditor != null)
                {
                    ((GEPSModifyFieldEditor)LEditor).EditRecord = record;
                    // The editor's Activate result decides the insert; only on success is HZBZ
                    // stamped from the mode and the base handler called.
                    canInsert = LEditor.Activate();

                    if (canInsert)
                    {
                        record.SetAsBoolean("HZBZ", FIsDJHZMode);
                        base.OnBeforeInsertBill(index, record, ref canInsert);
                    }
                }
            }
            finally
            {
                if (LEditor != null)
                {
                    // The editor is disposed whether or not the insert went ahead.
                    LEditor.Dispose();
                }
            }

        }


        protected override void OnDelete(IGSPRecordList selectedRecords)
        {
            List<string> LYSIDList = new List<string>();
            try
            {
                //先记录待删除的结算书
                BuildNeedDeleteJSYSs(ggBillList.GetSelectedRecords(), LYSIDList);

                base.OnDelete(selectedRecords);

                //清理结算书
                if (! FIsDJHZMode)
                {
                    // In summary mode the linked estimates are kept.
                    DeleteJSYSs(LYSIDList);
                }
            }
            finally
            {
                LYSIDList.Clear();
            }
        }

        protected override void OnNew()
        {
            base.OnNew();

            //汇总模式的数据自动填充
            if (FIsDJHZMode)
            {
                // The handler is built over the detail frame's smSumData and is not kept in a
                // field.
                new GEPSSRDJSumDataHandler(this.Module, FYSSDetailFrame.smSumData);
            }
        }

        protected override string GetCurrentViewFilter()
        {
            // Adds "HZBZ=True" or "HZBZ=False" according to the current flag.
            return GEPSUtils.MergeAndStr(base.GetCurrentViewFilter(), string.Format("HZBZ={0}", GetIsDJHZMode().ToString()));
        }

        //得到单据模式的过滤条件
        private string GetDJModeFilterExpr()
        {
            // Compares the module-state field with each row's HZBZ, so the list follows the value
            // OnIdleProcess keeps in that field.
            return "@dsModule.IsDJHZMode = HZBZ";
        }

        //得到当前状态
        private bool GetIsDJHZMode()
        {
            return FIsDJHZMode;
        }

        //查询出来待删除的结算书
        private void BuildNeedDeleteJSYSs(IGSPRecordList AGCYSRecords, List<string> AYSIDList)
        {
            // The placeholders are {0} the bill's GCJSID, {1} the JSYS estimate type and {2} the
            // current org. Only estimates of that type owned by this org are collected.
            string LSQL = "Select YSID from SR_GCJS_YSMX Where (GCJSID = {0}) And (~YSID.LX = {1}) and (~YSID.YSOrgID = {2})";
            for (int i = 0; i < AGCYSRecords.Count; ++i)
            {
                IGSPTable LGCYSTable = BizModel.ExecuteSQL(string.Format(LSQL, AGCYSRecords[i].GetAsInteger("GCJSID"), GEPSModelTypes.YS_LX_JSYS, ModuleContext.OrgID));
                for (int j = 0; j < LGCYSTable.RecordCount; ++j)
                {
                    AYSIDList.Add(LGCYSTable.GetRecords(j).GetAsString("YSID"));
                }
            }
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The mode buttons and their toolbar are shown only for parent-project enterprises;
            // otherwise the flag stays false.
            acDJMX.Visible = ModuleContext.EntParentProject;
            acDJHZ.Visible = ModuleContext.EntParentProject;
            tbBillView.Visible = ModuleContext.EntParentProject;
            //从基类得到结算书的引用对象
            FYSSDetailFrame = (GEPSGCJSYSSDetailFrame)DetailFrameOfClass("GEPSGCJSYSSDetailFrame");
            //界面上隐藏生成审定单按钮，因为界面上已经有打开按钮，占用空间；
            FYSSDetailFrame.acSumData.Visible = false;


            //双击工程预算进入明细模式，单击进入汇总模式 20140124
            if (ModuleContext.EntParentProject)
            {
                // Starts in detail mode, which also sets the button colors and the detail frame's
                // actions.
                ChangeDJMode(false);
            }
        }

        protected override void OnIdleProcess()
        {
            base.OnIdleProcess();

            // Repeated on every idle pass, so expressions that read the module state see the
            // current mode.
            SetModuleStateValue("IsDJHZMode", GetIsDJHZMode());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGCJSFrame));
            this.acDJHZ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDJMX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.tbBillView = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1btnDJMX = new C1.Win.C1Command.C1CommandLink();
            this.cmdDJMX = new C1.Win.C1Command.C1CommandControl();
            this.btnDJMX = new System.Windows.Forms.Button();
            this.cmdLinkDJHZ = new C1.Win.C1Command.C1CommandLink();
            this.cmdDJHZ = new C1.Win.C1Command.C1CommandControl();
            this.btnDJHZ = new System.Windows.Forms.Button();
            this.pnlBillHeader.SuspendLayout();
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
            this.tbBillView.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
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
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(729, 173);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
            // 
            // spStrech
            // 
            this.spStrech.Location = new System.Drawing.Point(29, 48);
            this.spStrech.Size = new System.Drawing.Size(737, 402);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(737, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(729, 173);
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
            this.pcBillDetail.Size = new System.Drawing.Size(737, 199);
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
            this.c1CommandLinkExportAll,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1057, 24);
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
            this.c1CommandHolder1.Commands.Add(this.cmdDJMX);
            this.c1CommandHolder1.Commands.Add(this.cmdDJHZ);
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
            // alModule
            // 
            this.alModule.Actions.Add(this.acDJHZ);
            this.alModule.Actions.Add(this.acDJMX);
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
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
            // acDJHZ
            // 
            this.acDJHZ.EnableExpr = null;
            this.acDJHZ.Name = "acDJHZ";
            this.acDJHZ.Owner = this;
            this.acDJHZ.Text = "单据汇总";
            this.acDJHZ.VisibleExpr = null;
            this.acDJHZ.Executing += new System.EventHandler(this.acDJHZExecute);
            // 
            // acDJMX
            // 
            this.acDJMX.EnableExpr = null;
            this.acDJMX.Name = "acDJMX";
            this.acDJMX.Owner = this;
            this.acDJMX.Text = "单据明细";
            this.acDJMX.VisibleExpr = null;
            this.acDJMX.Executing += new System.EventHandler(this.acDJMXExecute);
            // 
            // tbBillView
            // 
            this.tbBillView.AccessibleName = "Tool Bar";
            this.tbBillView.AutoSize = false;
            this.tbBillView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbBillView.BackgroundImage")));
            this.tbBillView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tbBillView.Border.BottomEdge = false;
            this.tbBillView.Border.LeftEdge = false;
            this.tbBillView.Border.RightEdge = false;
            this.tbBillView.Border.TopEdge = false;
            this.tbBillView.Border.Width = 0;
            this.tbBillView.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbBillView.CommandHolder = this.c1CommandHolder1;
            this.tbBillView.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnDJMX,
            this.cmdLinkDJHZ});
            this.tbBillView.Controls.Add(this.btnDJMX);
            this.tbBillView.Controls.Add(this.btnDJHZ);
            this.tbBillView.Dock = System.Windows.Forms.DockStyle.Left;
            this.tbBillView.Horizontal = false;
            this.tbBillView.Location = new System.Drawing.Point(0, 48);
            this.tbBillView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tbBillView.Movable = false;
            this.tbBillView.Name = "tbBillView";
            this.tbBillView.Size = new System.Drawing.Size(29, 402);
            this.tbBillView.Text = "c1ToolBar1";
            this.tbBillView.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbBillView.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1btnDJMX
            // 
            this.c1btnDJMX.Command = this.cmdDJMX;
            this.c1btnDJMX.OwnerDraw = true;
            this.c1btnDJMX.Text = "New Command";
            // 
            // cmdDJMX
            // 
            this.cmdDJMX.Control = this.btnDJMX;
            this.cmdDJMX.Name = "cmdDJMX";
            this.cmdDJMX.Text = "New Command";
            // 
            // btnDJMX
            // 
            this.alModule.SetAction(this.btnDJMX, this.acDJMX);
            this.btnDJMX.BackColor = System.Drawing.Color.Transparent;
            this.btnDJMX.Location = new System.Drawing.Point(0, 1);
            this.btnDJMX.Name = "btnDJMX";
            this.btnDJMX.Size = new System.Drawing.Size(27, 77);
            this.btnDJMX.TabIndex = 0;
            this.btnDJMX.Text = "单据明细";
            this.btnDJMX.UseVisualStyleBackColor = false;
            // 
            // cmdLinkDJHZ
            // 
            this.cmdLinkDJHZ.Command = this.cmdDJHZ;
            this.cmdLinkDJHZ.OwnerDraw = true;
            this.cmdLinkDJHZ.SortOrder = 1;
            this.cmdLinkDJHZ.Text = "New Command";
            // 
            // cmdDJHZ
            // 
            this.cmdDJHZ.Control = this.btnDJHZ;
            this.cmdDJHZ.Name = "cmdDJHZ";
            this.cmdDJHZ.Text = "New Command";
            // 
            // btnDJHZ
            // 
            this.alModule.SetAction(this.btnDJHZ, this.acDJHZ);
            this.btnDJHZ.BackColor = System.Drawing.Color.Transparent;
            this.btnDJHZ.Location = new System.Drawing.Point(0, 80);
            this.btnDJHZ.Name = "btnDJHZ";
            this.btnDJHZ.Size = new System.Drawing.Size(27, 77);
            this.btnDJHZ.TabIndex = 7;
            this.btnDJHZ.Text = "单据汇总";
            this.btnDJHZ.UseVisualStyleBackColor = false;
            // 
            // GEPSGCJSFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.tbBillView);
            this.Name = "GEPSGCJSFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.tbBillView, 0);
            this.Controls.SetChildIndex(this.spStrech, 0);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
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
            this.tbBillView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The two buttons are bound to acDJMX and acDJHZ, and ChangeDJMode highlights whichever
        /// matches the current mode.
        /// </summary>
        private C1.Win.C1Command.C1CommandControl cmdDJMX;
        private System.Windows.Forms.Button btnDJMX;
        private C1.Win.C1Command.C1CommandControl cmdDJHZ;
        private System.Windows.Forms.Button btnDJHZ;
        protected internal GEPSToolBar tbBillView;
        private C1.Win.C1Command.C1CommandLink c1btnDJMX;
        private C1.Win.C1Command.C1CommandLink cmdLinkDJHZ;
        private GSPAction acDJHZ;
        private GSPAction acDJMX;
    }

}
