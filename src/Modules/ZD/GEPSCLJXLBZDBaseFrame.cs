/*
 * Base tree-grid frame for a category dictionary that adds Excel export and import of category
 * data and pushes a CBKMID change from a record down to its child records. Export binds a
 * sub-model database named "Business", opens the table named by GetDetailTableName and hands it,
 * with the grid's table, to DoExportLBExcel. Import calls DoImportLBExcel, then reloads the
 * dataset and grid. After data loads, before and after update triggers on CBKMID are attached: the
 * before trigger stores the old value in FOldCBKMID, which the after trigger reads to choose which
 * children to overwrite. Subclasses supply the table name, the child lookup and the import and
 * export bodies.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ServiceAgent;
using System.Collections.Generic;

namespace Braletor.GEPS.Business.Modules.ZD
{
    /// <summary>
    /// 材料机械类别树网维护框架
    /// </summary>
    [GEPSTypeRegister(GEPSType.ClientModel, Key = "TGEPSCLJXLBZDBaseFrame", DisplayName = "材料机械类别字典基类 ")]
    public class GEPSCLJXLBZDBaseFrame : GEPSModuleTreeGridFrame
    {
        #region 成员变量
        /// <summary>
        /// Holds the CBKMID value captured by DoBeforeUpdateCBKMID. It is only meaningful between
        /// the before and after triggers of the same edit.
        /// </summary>
        private object FOldCBKMID;
        private GEPSSubModel FExcelExportModule;
        private GSPDatabase FExcelExportDatabase;

        /// <summary>
        /// Created once and kept so that repeated loads reuse one delegate each, and
        /// OnDetachTriggers detaches the same instances that were attached.
        /// </summary>
        Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _DoAfterUpdateCBKMIDHandler;
        Braletor.GSP.Core.TGSPBeforeUpdateFieldHandler _DoBeforeUpdateCBKMIDHandler;
        #endregion

        public GEPSCLJXLBZDBaseFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取表名从而获取类型(类别表或定额表)
        /// </summary>
        /// <returns></returns>
        protected virtual string GetDetailTableName()
        {
            // The base returns empty, and acExportLBExcelExecute_GetCLView passes this name to
            // TableByName, so a subclass must override it for export to find a table.
            return string.Empty;
        }

        /// <summary>
        /// 获取子级类别数据集
        /// </summary>
        /// <param name="ALBRecord"></param>
        /// <returns></returns>
        protected virtual IGSPRecordList GetChildLBRecords(IGSPRecord ALBRecord)
        {
            // The base returns null, but DoAfterUpdateCBKMID reads Count on the result without
            // checking, so a subclass must return a list (possibly empty) for CBKMID edits to
            // work.
            IGSPRecordList LChildRecords = null;
            return LChildRecords;
        }

        #region 导出 导入 EXCEL
        /// <summary>
        /// 导出主数据EXCEL执行方法
        /// </summary>
        /// <returns></returns>
        public IGSPView acExportLBExcelExecute_GetCLView()
        {
            // Every call rebinds the sub-model to this module's code and its "ExcelExport"
            // sub-model ID. Active is called only if the database is not yet open, so later
            // exports reuse it. This needs OnInitialize to have created both objects.
            this.FExcelExportModule.ModuleCode = this.ModuleCode;
            this.FExcelExportModule.PersistentValue = this.GetSubModelID("ExcelExport");
            this.FExcelExportDatabase.DatabaseName = "Business";
            this.FExcelExportDatabase.Model = this.FExcelExportModule;
            if (!this.FExcelExportDatabase.Actived)
                this.FExcelExportDatabase.Active();
            IGSPView LBView = this.FExcelExportDatabase.TableByName(this.GetDetailTableName());
            return LBView;
        }

        /// <summary>
        /// 导出类别EXCEL
        /// </summary>
        private void acExportLBExcel_Executing(object sender, EventArgs e)
        {
            this.DoExportLBExcel(this.tblData.TableIntf, this.acExportLBExcelExecute_GetCLView());
        }

        /// <summary>
        /// 导入类别EXCEL
        /// </summary>
        private void acImportLBExcel_Executing(object sender, EventArgs e)
        {
            // Logging happens only when the import reports success, but the reload below runs
            // either way. Reactivating the dataset and toggling the grid's Active off and on
            // rebinds the grid to the reloaded data before it is expanded to the default level.
            if (this.DoImportLBExcel())
                this.BizModel.LogCommand();
            this.dsData.Deactive();
            this.dsData.Active();
            this.ggData.Active = false;
            this.ggData.Active = true;
            this.ggData.ExpandAll(TreeOrGridOpenParameter.IDefaultLevel);
        }
        #endregion

        #region 其他
        /// <summary>
        /// 加载数据后的操作
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (this._DoAfterUpdateCBKMIDHandler == null)
                this._DoAfterUpdateCBKMIDHandler = new Braletor.GSP.Core.TGSPAfterUpdateFieldHandler(this.DoAfterUpdateCBKMID);
            if (this._DoBeforeUpdateCBKMIDHandler == null)
                this._DoBeforeUpdateCBKMIDHandler = new Braletor.GSP.Core.TGSPBeforeUpdateFieldHandler(this.DoBeforeUpdateCBKMID);
            // The two triggers are attached after the base load, so they fire only for edits made
            // once the data is in place.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblData, "CBKMID", this._DoAfterUpdateCBKMIDHandler, true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(this.tblData, "CBKMID", this._DoBeforeUpdateCBKMIDHandler, true, true);
        }

        /// <summary>
        /// 释放触发器
        /// </summary>
        protected override void OnDetachTriggers()
        {
            // The triggers are detached before the base cleanup runs.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblData, "CBKMID", this._DoAfterUpdateCBKMIDHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(this.tblData, "CBKMID", this._DoBeforeUpdateCBKMIDHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// 当类别更新时
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="AIsExprUpdate"></param>
        private void DoAfterUpdateCBKMID(IGSPField AField, Boolean AIsExprUpdate)
        {
            // Child writes happen while model events are paused, and the finally block resumes
            // events even if a child write throws.
            smModule.ModelIntf.BeginPauseEvents();
            try
            {
                IGSPRecordList LChildRecords = GetChildLBRecords(AField.Record);
                for (int i = 0; i < LChildRecords.Count; i++)
                {
                    // A child follows the parent only if it held the parent's old value or had
                    // none. For example, if a parent's value changes from 5 to 7, children holding
                    // 5 or null become 7, while a child holding 9 keeps 9.
                    if (object.Equals(this.FOldCBKMID, LChildRecords[i].GetValue("CBKMID")) || LChildRecords[i].GetValue("CBKMID") == null)
                    {
                        Object LValue = AField.AsVariant;
                        LChildRecords[i].SetValue("CBKMID", LValue);
                    }
                }
            }
            finally
            {
                this.smModule.ModelIntf.EndPauseEvents();
            }
            // The command is logged after events resume.
            this.LogCommand();
        }

        /// <summary>
        /// 更新类别前的操作
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="ANewValue"></param>
        /// <param name="AIsExprUpdate"></param>
        /// <param name="ACanChange"></param>
        private void DoBeforeUpdateCBKMID(IGSPField AField, ref object ANewValue, Boolean AIsExprUpdate, ref Boolean ACanChange)
        {
            // ANewValue and ACanChange are left unchanged, so this trigger never blocks or alters
            // the edit. It only records the value being replaced.
            FOldCBKMID = AField.AsVariant;
        }
        #endregion

        #region Module操作集
        /// <summary>
        /// 导出主数据EXCEL抽象方法
        /// </summary>
        /// <param name="ALBView"></param>
        /// <param name="ACLView"></param>
        protected virtual void DoExportLBExcel(IGSPView ALBView, IGSPView ACLView)
        { }

        /// <summary>
        /// 导入主数据EXCEL抽象方法
        /// </summary>
        /// <returns></returns>
        protected virtual bool DoImportLBExcel()
        {
            // Because the base reports success, the import action logs a command and reloads even
            // when a subclass adds no import logic.
            return true;
        }
        #endregion

        #region 初始化
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // These objects exist only after OnInitialize, and acExportLBExcelExecute_GetCLView
            // dereferences them on every export.
            this.FExcelExportModule = new GEPSSubModel();
            this.FExcelExportModule.Owner = this;
            this.FExcelExportDatabase = new GSPDatabase();
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        protected internal GSPAction acExportLBExcel;
        protected internal GSPAction acImportLBExcel;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJXLBZDBaseFrame));
            this.acExportLBExcel = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acImportLBExcel = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandGridInsertChild, this.acInsertChild);
            this.c1CommandGridInsertChild.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandGridInsertChild.Image")));
            this.alModule.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            this.alModule.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            this.alModule.SetAction(this.c1CommandLevelUp, this.acLevelUp);
            this.c1CommandLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLevelUp.Image")));
            this.alModule.SetAction(this.c1CommandLevelDown, this.acLevelDown);
            this.c1CommandLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLevelDown.Image")));
            this.alModule.SetAction(this.c1CommandExpandAll, this.acExpandAll);
            this.c1CommandExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExpandAll.Image")));
            this.alModule.SetAction(this.c1CommandCollapseAll, this.acCollapseAll);
            this.c1CommandCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCollapseAll.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            this.ggData.Size = new System.Drawing.Size(858, 402);
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Shortcut = System.Windows.Forms.Shortcut.None;
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1pmGrid.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkGridInsert,
            this.c1CommandLinkGridInsertChild,
            this.c1CommandLinkGridMoveUp,
            this.c1CommandLinkGridMoveDown,
            this.c1CommandLinkGridLevelUp,
            this.c1CommandLinkGridLevelDown,
            this.c1CommandLinkGridDelete,
            this.c1CommandLinkSave,
            this.c1CommandLinkCancel,
            this.c1CommandLinkGridImport,
            this.c1CommandLinkGridExport});
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert,
            this.c1CommandLinkInsertChild,
            this.c1CommandLinkDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1btnExpandAll,
            this.c1btnCollapseAll,
            this.c1CommandLinkMoveUp,
            this.c1CommandLinkMoveDown,
            this.c1CommandLinkLevelUp,
            this.c1CommandLinkLevelDown,
            this.c1CommandLinkExportAll,
            this.c1CommandLinkImportExcel,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Location = new System.Drawing.Point(0, 24);
            this.tbModule.Size = new System.Drawing.Size(1223, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandGridInsertChild);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLevelDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExpandAll);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCollapseAll);
            this.dkModule.Size = new System.Drawing.Size(858, 48);
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.Location = new System.Drawing.Point(0, 0);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acExportLBExcel);
            this.alModule.Actions.Add(this.acImportLBExcel);
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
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
            // acExportLBExcel
            // 
            this.acExportLBExcel.EnableExpr = null;
            this.acExportLBExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportLBExcel.Image")));
            this.acExportLBExcel.ImageIndex = 87;
            this.acExportLBExcel.Name = "acExportLBExcel";
            this.acExportLBExcel.Owner = this;
            this.acExportLBExcel.Text = "导出Excel";
            this.acExportLBExcel.VisibleExpr = null;
            this.acExportLBExcel.Executing += new System.EventHandler(this.acExportLBExcel_Executing);
            // 
            // acImportLBExcel
            // 
            this.acImportLBExcel.EnableExpr = "@dsModule.CanAdd";
            this.acImportLBExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportLBExcel.Image")));
            this.acImportLBExcel.ImageIndex = 87;
            this.acImportLBExcel.Name = "acImportLBExcel";
            this.acImportLBExcel.Owner = this;
            this.acImportLBExcel.Text = "导入Excel";
            this.acImportLBExcel.VisibleExpr = null;
            this.acImportLBExcel.Executing += new System.EventHandler(this.acImportLBExcel_Executing);
            // 
            // GEPSCLJXLBZDBaseFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.c1CommandHolder1.SetC1ContextMenu(this, this.c1pmGrid);
            this.Name = "GEPSCLJXLBZDBaseFrame";
            this.Size = new System.Drawing.Size(858, 450);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
