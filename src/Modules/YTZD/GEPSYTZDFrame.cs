/*
 * Edits the ZY_YTZD grid and keeps ZY_YTZDKMGJ in step with each row's CBKMID for the current
 * organisation. OnInitialize binds the grid table and hooks Excel import. During import, CBKMID
 * cells hold names, which are turned into IDs through CB_CBKMZD. After each data load the frame
 * fetches CB_CBKMZD and attaches three triggers. Two run after a record is inserted: one sets the
 * order number and LX, the other syncs CBKMID. The third runs after CBKMID is updated. Both sync
 * paths go through HandlYTKMGJ, which updates or appends the ZY_YTZDKMGJ row, marks the source row
 * IsSelf and logs the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;

using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.YTZD
{
    [GEPSTypeRegister(GEPSType.Standard, Key = "TGEPSYTZDFrame", DisplayName = "用途字典")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSYTZDFrame : GEPSModuleGridFrame
    {
        #region 成员变量
        /// <summary>
        /// Assigned in OnAfterLoadData; name lookups during Excel import read from it.
        /// </summary>
        private IGSPTable FCBKMZDTable;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateCBKMIDHandler;
        private TGSPAfterInsertRecordHandler _setSeqNoHandler;
        private TGSPAfterInsertRecordHandler _InsertCBKMHandler;
        private System.ComponentModel.IContainer components;
        #endregion

        #region 构造 & 析构
        public GEPSYTZDFrame()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 在新纪录添加序号等
        /// </summary>
        /// <param name="ARecord"></param>
        private void DoSetSeqNo(IGSPRecord ARecord)
        {            
            // Gives the new record its order number through the shared helper, based on the grid
            // view.
            GSPHelper.SetInsertRecordOrderNo(vpiData.View, ARecord, -1, "");
            // Copies LX from the first record of the module's LX table, so that table must hold at
            // least one record.
            ARecord.SetAsInteger("LX", ((GSPModelProvider)smModule).TableByName("LX").GetRecords(0).GetAsInteger("LX"));
        }

        /// <summary>
        /// 导入后，检测是否有科目名称，如果存在则同步到ZY_YTZDKMGJ中
        /// </summary>
        /// <param name="ARecord"></param>
        private void DoHandleImportRecord(IGSPRecord ARecord)
        {
            // The field may be missing or empty on an inserted row; only a non-null CBKMID is
            // synced.
            IGSPField field = ARecord.FindField("CBKMID");
            if (field != null && !field.IsNull)
            {
                HandlYTKMGJ(field);
            }
        }

        /// <summary>
        /// 根据科目名称查找科目,科目名称相同且科目唯一则返回CBKMID，科目不唯一则返回空
        /// </summary>
        /// <param name="AMC"></param>
        /// <returns></returns>
        private object GetImportCBKMID(string AMC)
        {
            // Single quotes are doubled for the filter, so O'Neil becomes 'O''Neil'. A null name
            // formats as MC = ''.
            IList<IGSPRecord> recordlist = FCBKMZDTable.CreateRecordList(string.Format("MC = '{0}'", AMC == null ? null : AMC.Replace("'", "''")), null);
            // Only a unique name match yields an ID. Zero or several matches return null, which
            // leaves CBKMID null.
            if (recordlist.Count == 1)
            {
                return FCBKMZDTable.Lookup("MC", AMC, "CBKMID");
            }
            else
                return null;

        }
        /// <summary>
        /// 导入时根据科目名称自动获取对应的CBKMID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoExecuteUpdateField(object sender, GSPExecuteUpdateExcelFieldEventArgs e)
        {
            if (e.Field.FieldName == "CBKMID")
            {
                // The cell text is the name, and the field receives the resolved ID or null.
                e.Field.SetAsVariant(GetImportCBKMID(e.FieldValue));
                // Handled is set only for CBKMID; every other column is left to the import action.
                e.Handled = true;
            }
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            tblData.TableName = "ZY_YTZD";
            // Subscribed once at initialise, not per load, so the import handler is never added
            // twice.
            this.acImportExcel.ExecuteUpdateField += new GSPExecuteUpdateExcelFieldEventHandler(DoExecuteUpdateField);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Refetched on each load so that name lookups use the current business model.
            FCBKMZDTable = this.BizModel.TableByName("CB_CBKMZD");

            //设置顺序号
            if (_setSeqNoHandler == null)
            {
                _setSeqNoHandler = new TGSPAfterInsertRecordHandler(DoSetSeqNo);
            }
            // Attached before the sync trigger, so both react to every inserted ZY_YTZD record.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, _setSeqNoHandler, true, false);

            //更新用途科目管理
            if (_InsertCBKMHandler==null)
            {
                _InsertCBKMHandler = new TGSPAfterInsertRecordHandler(DoHandleImportRecord);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblData, _InsertCBKMHandler, true, false);
            if (_DoAfterUpdateCBKMIDHandler == null)
            {
                _DoAfterUpdateCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateCBKMID);
            }

            // Edits to CBKMID on existing rows take the same sync path as inserted rows.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "CBKMID", _DoAfterUpdateCBKMIDHandler, true, true);

        }

        /// <summary>
        /// 用途科目管理特殊处理
        /// </summary>
        /// <param name="AField"></param>
        private void HandlYTKMGJ(IGSPField AField)
        {
            // Updates the existing row for this use and organisation, or creates one, so there is
            // one row per YTID and BZJGID.
            IGSPTable table = this.BizModel.TableByName("ZY_YTZDKMGJ");
            IGSPRecord record;
            // Matches on the row's YTID and the module context's OrgID; both are integers put
            // directly into the filter.
            record = table.LocateEx(string.Format("(YTID = {0}) and (BZJGID = {1})", AField.Record.GetAsInteger("YTID"), this.ModuleContext.OrgID), 0);
            if (record != null)
            {
                // A null CBKMID clears the mapped value rather than deleting the row.
                if (AField.IsNull)
                {
                    record.SetIsNull("CBKMID", true);
                }
                else
                {
                    record.SetAsInteger("CBKMID", AField.AsInteger);
                }
                // Marks the ZY_YTZD record itself, not the ZY_YTZDKMGJ row.
                AField.Record.SetAsBoolean("IsSelf", true);
            }

            else
            {
                // No row exists yet for this YTID and organisation, so a new one is filled in with
                // all three keys and appended.
                record = table.NewRecord();
                record.SetAsInteger("BZJGID", this.ModuleContext.OrgID);
                if (AField.IsNull)
                {
                    record.SetIsNull("CBKMID", true);
                }
                else
                {
                    record.SetAsInteger("CBKMID", AField.AsInteger);
                }
                record.SetAsInteger("YTID", AField.Record.GetAsInteger("YTID"));
                table.Append(record);
                AField.Record.SetAsBoolean("IsSelf", true);
            }
            // Runs after both branches so the ZY_YTZDKMGJ change is recorded with the model's
            // commands.
            this.BizModel.LogCommand();
        }
        /// <summary>
        /// 用途科目管理特殊处理
        /// </summary>
        /// <param name="AField"></param>
        /// <param name="AIsExprUpdate"></param>
        private void DoAfterUpdateCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            // Syncs on every CBKMID update, whether or not it came from an expression.
            HandlYTKMGJ(AField);
        }

       
        protected override void OnDetachTriggers()
        {
            // Removes the sequence-number trigger and the CBKMID update trigger using the cached
            // delegates before the base detach.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblData, _setSeqNoHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "CBKMID", _DoAfterUpdateCBKMIDHandler, true);
            base.OnDetachTriggers();
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer setup that links the grid's context menu, the toolbar and the insert, delete
        /// and Excel commands to their actions.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSYTZDFrame));
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            // 
            // ggData
            // 
            this.ggData.ConfigPath = "";
            // 
            // c1CommandExportExcel
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            // 
            // c1CommandImportExcel
            // 
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            // 
            // c1CommandInsert
            // 
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Shortcut = System.Windows.Forms.Shortcut.None;
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.None;
            // 
            // c1pmGrid
            // 
            this.c1pmGrid.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkGridInsert,
            this.c1CommandLinkGridDelete,
            this.c1CommandLinkSave,
            this.c1CommandLinkCancel,
            this.c1CommandLinkGridImport,
            this.c1CommandLinkGridExport});
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert,
            this.c1CommandLinkDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1CommandLinkImportExcel,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.c1CommandLinkExportAll,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(972, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(863, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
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
            // GEPSYTZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSYTZDFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
