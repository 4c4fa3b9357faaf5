/*
 * Runs a WinForms editor for a machinery dictionary, grouped under a category tree. The left grid
 * ggLB shows categories from JX_JXLBZD. The data grid ggData shows JX_JXZD rows whose category is
 * the selected one or one of its descendants, per vwData's filter. Moving records to another
 * category goes through a chooser dialog, stamps each record with the current organisation ID,
 * logs and saves, then repositions both cursors. When the organisation option JXZJGJKM_ZY is set,
 * a cost-account extension is built after each load, and the two reset actions delegate to it.
 */
using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Modules.ExcelOpUtils_R;

namespace Braletor.GEPS.Business.Modules.ZD
{
    /// <summary>
    /// 机械字典模块
    /// </summary>
    [GEPSTypeRegister(GEPSType.frmJX, Key = "TGEPSJXZDFrame", DisplayName = "机械字典")]
    public class GEPSJXZDFrame : GEPSCLJXZDBaseFrame
    {
        #region 私有变量

        /// <summary>
        /// Assigned only in OnAfterLoadData when NeedZDGJKM is true, so it stays null otherwise;
        /// the reset handlers test the flag before touching it.
        /// </summary>
        GEPS.Business.Modules.JXZYCBKMGJ.GEPSJXZDCBKMGJExtension _cbkmgjExtension;

        /// <summary>
        /// Read from the organisation option JXZJGJKM_ZY in OnInit and read again after every load.
        /// </summary>
        private bool NeedZDGJKM;

        #region Class Constructor/Destructor
        public GEPSJXZDFrame()
            : base()
        {
            InitializeComponent();

            ((GSPDBCustomGrid)ggData).AutoClipbrd = true;
            tbModule.Visible = false;
            panel4.Visible = false;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
        }
        #endregion

        #endregion
        #region Command Method
        private void acMoveLBExecute(object Sender)
        {
            int JXLBID;
            var records = this.ggData.GetSelectedRecords();
            // WBSLevel - 1 is passed as the level argument; JXLBID receives the chosen category,
            // and the code treats -1 as no category chosen, leaving the records untouched.
            GEPSEditCLJXLBForm.Execute(typeof(GEPSEditJXLBForm), this.Module, this.dsData, records, FrameworkAuthorization.GetCurrentSession().WBSLevel - 1, out JXLBID, -1);
            if (JXLBID != -1)//基础项目支持至少2级明细
            {
                for (int i = 0; i < records.Count; ++i)
                {
                    // Each selected record is synced into BizModel with the filter BZJGID=<current
                    // org> before its own BZJGID is overwritten with that org ID.
                    GEPSClientUtils.SyncModuleModel(BizModel, tblData.TableIntf, records[i], string.Format("BZJGID={0}", Module.ModuleContext.OrgID), false);
                    records[i].SetAsInteger("BZJGID", Module.ModuleContext.OrgID);//明细页面修改类别后，BZJGID更新
                }
                // Saving first and then selecting the target category makes vwData's filter
                // (JXLBID equals or descends from @dsLB.JXLBID) include the moved rows, so
                // records[0] can become current.
                LogCommand();
                Save(null);
                SetJXLBCursor(JXLBID);
                this.dsData.CurrentRecord = records[0];
            }
        }
        #endregion
        #region Promise Override


        protected override void OnAfterInsertData(Braletor.GSP.Core.IGSPRecord ARecord)
        {
            base.OnAfterInsertData(ARecord);

            // The ~JXLBID.CBKMID expression copies the cost account from the record's category, so
            // a new row starts with its category's account.
            ARecord.SetValue("CBKMID", ARecord.EvalExpr("~JXLBID.CBKMID").AsVariant);
            ARecord.SetAsInteger("BZJGID", ModuleContext.OrgID);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            NeedZDGJKM = OrgOption.GetAsBoolean("JXZJGJKM_ZY");
            if (NeedZDGJKM)
            {
                // A new extension is built on every load with the category and data tables, both
                // grids and smGetParentData, replacing any earlier one.
                this._cbkmgjExtension = new GEPS.Business.Modules.JXZYCBKMGJ.GEPSJXZDCBKMGJExtension(tblData, tblLB, ggData, ggLB, Module, smGetParentData);
                this._cbkmgjExtension.OnAfterLoadData();
            }
            ggLB.CollapseAll(1);
        }

        protected override void DoExportExcel()
        {
            GEPSJXZDExcelExporter.Execute((tblLB.TableIntf as Braletor.GSP.Core.IGSPView), (tblData.TableIntf as Braletor.GSP.Core.IGSPView));
        }

        protected override void DoImportExcel()
        {
            // Refreshing first gives the import the current data; on failure DiscardCommand drops
            // the partial changes and a second refresh reloads the grids.
            DoRefresh();
            IGSPModel dsImport = GetReportDataSource();
            bool imported = GEPSLBExcelImport.Execute<GEPSJXZDExcelImport>(
                dsImport, this.BizModel.ModelIntf, vpiLB.ViewProvider.ViewIntf, vwData.ViewIntf,
                GEPSLBExcelImportOption.eiCL, "");
            if (imported)
            {
                this.BizModel.LogCommand();
            }
            else
            {
                this.BizModel.DiscardCommand();
                DoRefresh();
            }
        }

        protected override string GetCaptionFix()
        {
            return "机械";
        }
        #region Interface Base Implement

        protected override void OnInit()
        {
            base.OnInit();
            // VisibleExpr takes an expression string, so the bool is turned into "True" or
            // "False"; acSetSJLY is hidden when ModuleContext.EntProject is true.
            acSetSJLY.VisibleExpr = (!ModuleContext.EntProject).ToString();//子项工料机库不能修改数据来源
            NeedZDGJKM = this.OrgOption.GetAsBoolean("JXZJGJKM_ZY");
        }

        #endregion

        #endregion
        #region 私有方法
        private void SetJXLBCursor(int AJXLBID)
        {
            // Setting the current category re-evaluates vwData's filter, which shows the rows of
            // that category and its descendants.
            dsLB.CurrentRecord = this.tblLB.Locate("JXLBID", AJXLBID);
        }
        #endregion

        private void acExportExcel_Executing(object sender, EventArgs e)
        {
            DoExportExcel();
        }

        private void acImportExcel_Executing(object sender, EventArgs e)
        {
            DoImportExcel();
            //避免导入Excel后，取消导入的操作会卡死的情况
            dsData.Deactive();
            dsData.Active();
            ggData.Active = false;
            ggData.Active = true;
        }

        private void gepsSearchControlLB_SearchControlBtnClicked(object sender, SearchEventArgs e)
        {
            string WhereExpr = e.Filter;
            bool HasError = false;
            // Builds the category filter from the search text on the MC column, passing the
            // JXLBID/JXLBPID parent links of tblLB; Rebuild then applies it.
            vpiLB.Filter = GEPSSearchFunction.SearchWhere(WhereExpr, "MC", tblLB, "JXLBID", "JXLBPID", ref HasError);
            Rebuild();
        }

        protected override void DoMoveLB()
        {

            int JXLBID;
            var records = this.ggData.GetSelectedRecords();
            // Same steps as acMoveLBExecute: pick a target category, stamp BZJGID, log, save, then
            // select the category and the first moved record.
            GEPSEditCLJXLBForm.Execute(typeof(GEPSEditJXLBForm), this.Module, this.dsData, records, FrameworkAuthorization.GetCurrentSession().WBSLevel - 1, out JXLBID, -1);
            if (JXLBID != -1)//基础项目支持至少2级明细
            {
                for (int i = 0; i < records.Count; ++i)
                {
                    GEPSClientUtils.SyncModuleModel(BizModel, tblData.TableIntf, records[i], string.Format("BZJGID={0}", Module.ModuleContext.OrgID), false);
                    records[i].SetAsInteger("BZJGID", Module.ModuleContext.OrgID);//明细页面修改类别后，BZJGID更新
                }
                LogCommand();
                Save(null);
                SetJXLBCursor(JXLBID);
                this.dsData.CurrentRecord = records[0];
            }
        }

        private void acLBResetKM_Executing(object sender, EventArgs e)
        {
            // Guarded by NeedZDGJKM because _cbkmgjExtension exists only when the option was on at
            // the last load.
            if (NeedZDGJKM)
            {
                _cbkmgjExtension.LBReset();
            }
        }

        private void acDataResetKM_Executing(object sender, EventArgs e)
        {
            if (NeedZDGJKM)
            {
                _cbkmgjExtension.DataReset();
            }
        }

        #region Designed Source

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose; the base class then releases its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXZDFrame));
            this.gspFieldValueItem3 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gspFieldValueItem4 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gspFieldValueItem5 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gepsSearchControlLB = new Braletor.GEPS.Controls.GEPSSearchControl();
            this.smGetParentData = new Braletor.GEPS.Data.GEPSSubModel();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1 = new C1.Win.C1Command.C1Command();
            this.acLBResetKM = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDataResetKM = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command2 = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.dkCLZD)).BeginInit();
            this.dkCLZD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LBToolBarDock)).BeginInit();
            this.LBToolBarDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // dkCLZD
            // 
            this.dkCLZD.Size = new System.Drawing.Size(722, 48);
            // 
            // c1ToolBar1
            // 
            this.c1ToolBar1.Border.BottomEdge = false;
            this.c1ToolBar1.Border.LeftEdge = false;
            this.c1ToolBar1.Border.RightEdge = false;
            this.c1ToolBar1.Border.TopEdge = false;
            this.c1ToolBar1.Border.Width = 0;
            this.c1ToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.commandLinkExpandAll,
            this.commandLinkCollapseAll,
            this.c1CommandLink1});
            this.c1ToolBar1.Size = new System.Drawing.Size(299, 24);
            // 
            // c1ToolBar2
            // 
            this.c1ToolBar2.Border.BottomEdge = false;
            this.c1ToolBar2.Border.LeftEdge = false;
            this.c1ToolBar2.Border.RightEdge = false;
            this.c1ToolBar2.Border.TopEdge = false;
            this.c1ToolBar2.Border.Width = 0;
            this.c1ToolBar2.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.commandLinkLocateCL,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.c1ToolBar2.Size = new System.Drawing.Size(667, 24);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gepsSearchControlLB);
            this.panel1.Controls.SetChildIndex(this.LBToolBarDock, 0);
            this.panel1.Controls.SetChildIndex(this.gepsSearchControlLB, 0);
            this.panel1.Controls.SetChildIndex(this.ggLB, 0);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(241, 48);
            this.splitterControl1.Size = new System.Drawing.Size(5, 402);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(246, 48);
            this.panel2.Size = new System.Drawing.Size(722, 402);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(0, 186);
            this.panel4.Size = new System.Drawing.Size(722, 216);
            this.panel4.Visible = false;
            // 
            // splitterControl2
            // 
            this.splitterControl2.Location = new System.Drawing.Point(0, 181);
            this.splitterControl2.Size = new System.Drawing.Size(722, 5);
            this.splitterControl2.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(0, 48);
            this.panel3.Size = new System.Drawing.Size(722, 133);
            // 
            // ggLB
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggLB, this.c1pmCLJXZDBaseLB);
            this.ggLB.Location = new System.Drawing.Point(0, 24);
            this.ggLB.Size = new System.Drawing.Size(241, 353);
            // 
            // ggData
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmCLJXZDBaseData);
            this.ggData.Size = new System.Drawing.Size(722, 133);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.commandExpandAll, this.acExpandAll);
            this.alModule.SetAction(this.commandCollapseAll, this.acCollapseAll);
            // 
            // tblLB
            // 
            this.tblLB.TableName = "JX_JXLBZD";
            // 
            // vwData
            // 
            this.vwData.Filter = "(JXLBID=@dsLB.JXLBID) or IsChildRecord(~JXLBID.JXLBPID, @dsLB.JXLBID)";
            // 
            // tblData
            // 
            this.tblData.TableName = "JX_JXZD";
            // 
            // alModule
            // 
            this.alModule.SetAction(this.commandFocus, this.acFocus);
            this.commandFocus.Image = ((System.Drawing.Image)(resources.GetObject("commandFocus.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.commandAdd, this.acNew);
            this.commandAdd.Text = "增加";
            this.alModule.SetAction(this.commandInsert, this.acInsert);
            this.commandInsert.Text = "插入";
            this.alModule.SetAction(this.commandDelete, this.acDelete);
            this.commandDelete.Text = "删除";
            // 
            // commandLinkLocateCL
            // 
            this.commandLinkLocateCL.SortOrder = 2;
            // 
            // c1ToolBar4
            // 
            this.c1ToolBar4.Border.BottomEdge = false;
            this.c1ToolBar4.Border.LeftEdge = false;
            this.c1ToolBar4.Border.RightEdge = false;
            this.c1ToolBar4.Border.TopEdge = false;
            this.c1ToolBar4.Border.Width = 0;
            this.c1ToolBar4.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.commandLinkAddCL,
            this.commandLinkInsertCL,
            this.commandLinkDeleteCL,
            this.commandLinkSetSJLY,
            this.c1CommandLink2});
            this.c1ToolBar4.Size = new System.Drawing.Size(418, 24);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.commandSetSJLY, this.acSetSJLY);
            // 
            // acNew
            // 
            this.acNew.EnableExpr = "(not IsNull(@dsLB)) and(@dsModule.CanAdd)";
            this.acNew.FieldValues.Add(this.gspFieldValueItem3);
            this.acNew.Text = "增加";
            // 
            // acInsert
            // 
            this.acInsert.FieldValues.Add(this.gspFieldValueItem4);
            this.acInsert.Text = "插入";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除";
            // 
            // acPaste
            // 
            this.acPaste.FieldValues.Add(this.gspFieldValueItem5);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.commandCopy, this.acCopy);
            this.commandCopy.Image = ((System.Drawing.Image)(resources.GetObject("commandCopy.Image")));
            this.alModule.SetAction(this.commandCut, this.acCut);
            this.commandCut.Image = ((System.Drawing.Image)(resources.GetObject("commandCut.Image")));
            this.alModule.SetAction(this.commandPaste, this.acPaste);
            this.commandPaste.Image = ((System.Drawing.Image)(resources.GetObject("commandPaste.Image")));
            this.alModule.SetAction(this.commandMoveLB, this.acMoveLB);
            this.acExportExcel.Executing += new System.EventHandler(this.acExportExcel_Executing);
            this.acImportExcel.Executing += new System.EventHandler(this.acImportExcel_Executing);
            this.alModule.SetAction(this.commandExportExcel, this.acExportExcel);
            this.commandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("commandExportExcel.Image")));
            this.alModule.SetAction(this.commandImportExcel, this.acImportExcel);
            this.commandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("commandImportExcel.Image")));
            // 
            // c1pmCLJXZDBaseData
            // 
            this.c1pmCLJXZDBaseData.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave});
            // 
            // LBToolBarDock
            // 
            this.LBToolBarDock.Size = new System.Drawing.Size(241, 24);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportAll});
            this.tbModule.Size = new System.Drawing.Size(90, 24);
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
            this.c1CommandHolder1.Commands.Add(this.commandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.commandCollapseAll);
            this.c1CommandHolder1.Commands.Add(this.commandFocus);
            this.c1CommandHolder1.Commands.Add(this.commandAdd);
            this.c1CommandHolder1.Commands.Add(this.commandInsert);
            this.c1CommandHolder1.Commands.Add(this.commandDelete);
            this.c1CommandHolder1.Commands.Add(this.commandSetSJLY);
            this.c1CommandHolder1.Commands.Add(this.commandDeleteHSDW);
            this.c1CommandHolder1.Commands.Add(this.commandSelectHSDW);
            this.c1CommandHolder1.Commands.Add(this.commandAddHSDW);
            this.c1CommandHolder1.Commands.Add(this.commandCopy);
            this.c1CommandHolder1.Commands.Add(this.commandCut);
            this.c1CommandHolder1.Commands.Add(this.commandPaste);
            this.c1CommandHolder1.Commands.Add(this.commandMoveLB);
            this.c1CommandHolder1.Commands.Add(this.commandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.commandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmCLJXZDBaseData);
            this.c1CommandHolder1.Commands.Add(this.c1pmCLJXZDBaseLB);
            this.c1CommandHolder1.Commands.Add(this.c1Command1);
            this.c1CommandHolder1.Commands.Add(this.c1Command2);
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 3;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 4;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 5;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 6;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 7;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 9;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 10;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 8;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(968, 48);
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
            this.alModule.Actions.Add(this.acLBResetKM);
            this.alModule.Actions.Add(this.acDataResetKM);
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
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
            // 
            // gspFieldValueItem3
            // 
            this.gspFieldValueItem3.FieldName = "JXLBID";
            this.gspFieldValueItem3.FieldVal = "@dsLB.JXLBID";
            // 
            // gspFieldValueItem4
            // 
            this.gspFieldValueItem4.FieldName = "JXLBID";
            this.gspFieldValueItem4.FieldVal = "@dsLB.JXLBID";
            // 
            // gspFieldValueItem5
            // 
            this.gspFieldValueItem5.FieldName = "JXLBID";
            this.gspFieldValueItem5.FieldVal = "@dsLB.JXLBID";
            // 
            // gepsSearchControlLB
            // 
            this.gepsSearchControlLB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gepsSearchControlLB.Location = new System.Drawing.Point(0, 377);
            this.gepsSearchControlLB.Name = "gepsSearchControlLB";
            this.gepsSearchControlLB.Owner = this;
            this.gepsSearchControlLB.Size = new System.Drawing.Size(241, 25);
            this.gepsSearchControlLB.TabIndex = 2;
            this.gepsSearchControlLB.SearchControlBtnClicked += new Braletor.GEPS.Controls.ControlSearchHandle(this.gepsSearchControlLB_SearchControlBtnClicked);
            // 
            // smGetParentData
            // 
            this.smGetParentData.ModuleCode = null;
            this.smGetParentData.Name = "77da942d-b4b4-401e-ae28-9b70ca5cbc98";
            this.smGetParentData.Owner = this;
            this.smGetParentData.PersistentValue = null;
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLink1.Command = this.c1Command1;
            this.c1CommandLink1.SortOrder = 2;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1Command1, this.acLBResetKM);
            this.c1Command1.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1Command1.Name = "c1Command1";
            this.c1Command1.Text = "恢复类别默认科目";
            // 
            // acLBResetKM
            // 
            this.acLBResetKM.EnableExpr = "not IsNull(@dsLB) and @dsModule.CanModuleModify";
            this.acLBResetKM.Image = ((System.Drawing.Image)(resources.GetObject("acLBResetKM.Image")));
            this.acLBResetKM.ImageIndex = 35;
            this.acLBResetKM.Name = "acLBResetKM";
            this.acLBResetKM.Owner = this;
            this.acLBResetKM.Text = "恢复类别默认科目";
            this.acLBResetKM.VisibleExpr = "@dsModule.JXZJGJKM_ZY and not @dsModule.EntGroup";
            this.acLBResetKM.Executing += new System.EventHandler(this.acLBResetKM_Executing);
            // 
            // acDataResetKM
            // 
            this.acDataResetKM.EnableExpr = "not IsNull(@dsLB) and @dsModule.CanModuleModify";
            this.acDataResetKM.Image = ((System.Drawing.Image)(resources.GetObject("acDataResetKM.Image")));
            this.acDataResetKM.ImageIndex = 35;
            this.acDataResetKM.Name = "acDataResetKM";
            this.acDataResetKM.Owner = this;
            this.acDataResetKM.Text = "恢复机械默认科目";
            this.acDataResetKM.VisibleExpr = "@dsModule.JXZJGJKM_ZY and not @dsModule.EntGroup";
            this.acDataResetKM.Executing += new System.EventHandler(this.acDataResetKM_Executing);
            // 
            // c1CommandLink2
            // 
            this.c1CommandLink2.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1CommandLink2.Command = this.c1Command2;
            this.c1CommandLink2.SortOrder = 4;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1Command2, this.acDataResetKM);
            this.c1Command2.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1Command2.Name = "c1Command2";
            this.c1Command2.Text = "恢复机械默认科目";
            // 
            // GEPSJXZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXZDFrame";
            this.Size = new System.Drawing.Size(968, 450);
            ((System.ComponentModel.ISupportInitialize)(this.dkCLZD)).EndInit();
            this.dkCLZD.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LBToolBarDock)).EndInit();
            this.LBToolBarDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem3;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem4;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem5;
        private GEPSSearchControl gepsSearchControlLB;
        private GEPSSubModel smGetParentData;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1Command1;
        private GSPAction acLBResetKM;
        private GSPAction acDataResetKM;
        private C1.Win.C1Command.C1Command c1Command2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
    }
}
