/*
 * Keeps one or two native gantt charts, and optionally a chart frame, in step with a tree grid of
 * plan tasks. It can also import or edit the plan through an MS Project file. Table triggers on
 * tblBillDetail forward inserts, deletes and edits of the MC, JHKS, JHJS, JZKS and JZJS fields to
 * every gantt, with rows mapped to task indexes through the grid's DataRowOffset. The gantts call
 * back through IGEPSNativeGanttCallBack for row heights, outline codes and scrolling. Work that
 * must wait until layout or binding has finished is posted as private window messages and run
 * later in WndProc. Before a save, and after a Project edit, deleted tasks are checked for
 * references; a save is refused when any are found.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using DevExpress.XtraTab;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using C1.Win.C1Command;
using System.ComponentModel;
using System.IO;
using Braletor.GEPS.Business;
using System.Runtime.InteropServices;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.JD
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.GEPSComplexFrame, Key = "TGEPSJDDetailFrame", DisplayName = "带gantt图细表")]
    public partial class GEPSJDDetailFrame : GEPSBillTreeGridDetailFrame, IGEPSNativeGanttCallBack
    {
        /// <summary>
        /// Native entry point used to get the gantt factory from Gantt.dll; ActiveChilds falls back
        /// to a managed factory when the DLL cannot be found.
        /// </summary>
        [DllImport("Gantt.dll")]
        static extern int DllGetClassObject(ref Guid ClassId, ref Guid InterfaceId, [MarshalAs(UnmanagedType.Interface)] out object ppunk);

        /// <summary>
        /// Private message numbers posted to this control's own handle and dispatched in WndProc;
        /// each only needs to differ from the messages the control already handles.
        /// </summary>
        private const int NATIVE_IMPORT_PROJECT = 3056;
        private const int NATIVE_SYNCPOS = 3057;
        private const int NATIVE_ACTIVE_SIZEST = 3058;

        /// <summary>
        /// Live gantts, each drawn into its own tab page; index 0 is always the plain gantt on
        /// tsGantt, and every sync loop walks them all so they stay identical.
        /// </summary>
        IList<IGEPSNativeGantt> gantts = new List<IGEPSNativeGantt>();
        /// <summary>
        /// Created only when the "chart" config flag is set; it stays null otherwise, so every use
        /// checks for null.
        /// </summary>
        private GEPSGQFXTDetailFrame _chartDetail = null;

        /// <summary>
        /// True while AddTask writes default values back into a new record, so OnAfterUpdateField
        /// and OnBeforeUpdateField ignore those writes instead of pushing them back into the
        /// gantts.
        /// </summary>
        private bool _IsInserting = false;
 
        /// <summary>
        /// Config flags read in OnLoadConfig; they decide how many gantts ActiveChilds creates and
        /// which entries the view combo gets.
        /// </summary>
        private bool _fullGantt = false;
        private bool _chart = false;

        /// <summary>
        /// Trigger delegates are built once and kept so that OnDetachTriggers passes the same
        /// instances that OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertRecordHandler;
        private TGSPAfterDeleteRecordHandler _afterDeleteRecordHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateFieldHandler;
        private TGSPBeforeUpdateFieldHandler _beforeUpdateFieldHandler;

        /// <summary>
        /// Local path of the Project file most recently opened for edit or import; it is handed to
        /// each GEPSProjectController and used to clear cache files when an import fails.
        /// </summary>
        private string ysFileName = string.Empty;

        public GEPSJDDetailFrame ()
        {
            // InitializeComponent must run first, because the statements below use ggBillDetail
            // and vwBillDetail.
            InitializeComponent();
            _afterInsertRecordHandler = new TGSPAfterInsertRecordHandler(OnAfterInsertRecord);
            _afterDeleteRecordHandler = new TGSPAfterDeleteRecordHandler(OnAfterDeleteRecord);
            _afterUpdateFieldHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateField);
            _beforeUpdateFieldHandler = new TGSPBeforeUpdateFieldHandler(OnBeforeUpdateField);

            ggBillDetail.TopLeftChangedEvents += new EventHandler(ggBillDetail_TopLeftChangedEvents);

            // Replaces the designer filter, which also had "not Deleted", so the grid shows every
            // detail row of the current bill; acShowDeleted switches between the two forms.
            vwBillDetail.Filter = "(BillID = @dsBillList.ID)";
        }

        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            // The base decides first; this check only adds reasons to refuse, and it is skipped
            // entirely when the plan is maintained in MS Project mode.
            base.OnBeforeSave(arguments, ref canSave);
            if (!canSave || EditMode == GEPSModelTypes.OrgOption_JDJHBZFS_MSProject) return;
            // Rebuilds the pending command log as per-table change logs, so the delete operations
            // made since the last save can be read out.
            GEPSChangeLog cl = GEPSChangeLogBuilder.BuildFromGSPCommandLog(BizModel.CommandLog.CommandLog);
            List<int> delId = new List<int>();
            for (int i = 0; i < cl.Count; i++)
            {
                GEPSTableChangeLog tlog = cl[i];
                // Only changes to the detail table behind the tree grid matter here; the
                // comparison ignores case.
                if (!Braletor.Common.GrandStrUtils.SameText(vpiBillDetail.View.Table.Name, tlog.TableName, true)) continue;
                foreach (GEPSRecordChangeLog rlog in tlog)
                {
                    if (rlog.ChangeType == GEPSRecordChangeType.Delete)
                        delId.Add(rlog.RecordID);
                }
            }
            // ProcessDeleteRecord also fills _currentOpenLog with one line per reference found; a
            // save is refused only when the check failed and that text is not empty.
            bool isValid = ProcessDeleteRecord(delId);
            if (!isValid && !String.IsNullOrEmpty(_currentOpenLog))
            {
                canSave = false;
                GEPSException.GEPSError(_currentOpenLog);
            }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // When RZTableName is configured, the log grid's table points at it; without it the
            // log grid is never activated and WriteProjectLog does nothing.
            _rzTableName = GetConfigStrVal("RZTableName");
            if (!string.IsNullOrEmpty(_rzTableName))
            {
                tblLog.TableName = _rzTableName;
            }

            _fullGantt = GetConfigBoolVal("fullgantt");
            _chart = GetConfigBoolVal("chart");
            // The view combo is enabled and visible only when a second view exists, because the
            // plain gantt entry is always present.
            cbView.Enabled = _fullGantt || _chart;
            this.c1cbView.Command.Visible = this.cbView.Visible = this.cbView.Enabled;

            // Entries are added in the same order as the pages of wpGantt (tsGantt, tsTask,
            // tsChart); cbView_SelectedIndexChanged uses the combo index directly as the page
            // index.
            if (_fullGantt)
                cbView.Items.Add("跟踪甘特图");
             
            if (_chart)
                cbView.Items.Add("工期分析图");

        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Native windows do not follow WinForms layout, so each time the frame becomes visible
            // again their bounds are reset to the panel size.
            if (this.Visible && this.Actived)
            {
              SetGanttSize();
            }
        }

        /// <summary>
        /// Adds one new record as a task in one gantt, under the task of its "~PID" master record,
        /// or at top level (-1) when it has none. For each of JHKS, JHJS and GJLJ, a null record
        /// value takes the gantt's default, and any other value is pushed into the gantt. With two
        /// gantts, the first one fills the empty fields, so the second one receives those same
        /// values and both show the same dates.
        /// </summary>
        private void AddTask(IGEPSNativeGantt gantt, IGSPRecord record)
        {
            _IsInserting = true;
            try {
                // Stamps the record with the current organisation; EditMode later compares BZJGID
                // with the module's OrgID to choose where the edit mode comes from.
                record.SetAsInteger("BZJGID", this.ModuleContext.OrgID);

                int newIndex;
                IGSPRecord iPID = record.GetMasterRecord("~PID");
                if (iPID == null)
                {
                    newIndex = gantt.AddChildTask(-1, record.GetAsString("MC"));
                } else {
                    newIndex = gantt.AddChildTask(GetTaskIndex(iPID), record.GetAsString("MC"));
                }

                if (record.GetIsNull("JHKS"))
                {
                    record.SetAsFloat("JHKS", gantt.GetTaskStart(newIndex));
                }
                else
                {
                    gantt.SetTaskStart(newIndex, record.GetAsFloat("JHKS"));
                }

                if (record.GetIsNull("JHJS"))
                {
                    record.SetAsFloat("JHJS", gantt.GetTaskFinish(newIndex));
                }
                else
                {
                    gantt.SetTaskFinish(newIndex, record.GetAsFloat("JHJS"));
                }

                if (record.GetIsNull("GJLJ"))
                {
                    record.SetAsBoolean("GJLJ", gantt.GetTaskCritical(newIndex));
                }
                else
                {
                    gantt.SetTaskCritical(newIndex, record.GetAsBoolean("GJLJ"));
                }

                // New tasks are expanded and become the gantt's current task, which is the task
                // UpdateOutLineCode later uses when a grid action runs.
                gantt.SetTaskExpanded(newIndex, true);
                gantt.SetCurOperTask(newIndex);
            } finally {
                // Reset in finally so that an exception from the gantt does not leave field
                // triggers switched off for good.
                _IsInserting = false;
            }

        }
        private int _expandLevel = 1;
        /// <summary>
        /// Runs for each record appended to tblBillDetail, but not during an import, which rebuilds
        /// the gantts itself.
        /// </summary>
        private void OnAfterInsertRecord(IGSPRecord record)
        {
            if (_isImporting) return;
            _expandLevel = record.GetAsInteger("Level") - 1;
            foreach (IGEPSNativeGantt gantt in gantts)
            {
               AddTask(gantt, record);
            }
        }

        private void OnAfterDeleteRecord(IGSPRecord ARecord)
        {
            if (_isImporting) return;
            // The task index comes from the record's grid row; a record that has no row in the
            // grid (-1) is not removed from any gantt.
            int idx = GetTaskIndex(ARecord);
            if (idx != -1)
            {
                foreach (IGEPSNativeGantt gantt in gantts)
                {
                   gantt.DeleteTask(idx);
                }
            }
            
        }

        /// <summary>
        /// Attached only to the four date fields; it raises an error when a field that has a value
        /// would be set to null, so a task's dates can be changed but never cleared.
        /// </summary>
        private void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            if (_IsInserting || _isImporting) return;
            if (!AField.IsNull && ANewValue == null)
            {
                GSPException.GSPError("此字段不允许修改为空值");
            }
        }
 
        /// <summary>
        /// Mirrors an edited field into every gantt at the same task index. For the date fields,
        /// only the first gantt pass rewrites the stored value: start fields move to 08:00 of the
        /// parsed date and finish fields to 17:00. Model events are paused around that write so it
        /// does not call this trigger again. Later gantts then read the adjusted value. A record
        /// with no grid row (-1) is ignored.
        /// </summary>
        private void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if (_IsInserting || _isImporting) return;
            int ANewTaskIndex = GetTaskIndex(AField.Record);
            if (ANewTaskIndex == -1) return;
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                if (AField.FieldName.Equals("MC"))
                {
                    gantt.SetTaskText(ANewTaskIndex, AField.AsString);
                }
                else if (AField.FieldName.Equals("JHKS"))
                {
                    AField.Record.Table.Model.BeginPauseEvents();
                    try
                    {
                        if (gantt == gantts[0]) AField.AsDateTime = System.DateTime.Parse(AField.AsString).AddHours(8);
                    }
                    finally {
                        AField.Record.Table.Model.EndPauseEvents();
                    }
                    gantt.SetTaskStart(ANewTaskIndex, AField.AsFloat);
                }
                else if (AField.FieldName.Equals("JHJS"))
                {
                    AField.Record.Table.Model.BeginPauseEvents();
                    try
                    {
                        // Finish values are written as an OLE Automation date, the same double
                        // form that SetTaskFinish and the other gantt setters take through
                        // AsFloat.
                        if (gantt == gantts[0]) AField.AsFloat = System.DateTime.Parse(AField.AsString).AddHours(17).ToOADate();
                    }
                    finally
                    {
                        AField.Record.Table.Model.EndPauseEvents();
                    }
                    gantt.SetTaskFinish(ANewTaskIndex, AField.AsFloat);
              }
                else if (AField.FieldName.Equals("JZKS"))
                {
                     AField.Record.Table.Model.BeginPauseEvents();
                    try
                    {
                        if (gantt == gantts[0]) AField.AsDateTime = System.DateTime.Parse(AField.AsString).AddHours(8);
                    }
                     finally
                     {
                         AField.Record.Table.Model.EndPauseEvents();
                     }
                    gantt.SetTaskBaselineStart(ANewTaskIndex, AField.AsFloat);
                }
                else if (AField.FieldName.Equals("JZJS"))
                {
                     AField.Record.Table.Model.BeginPauseEvents();
                    try
                    {
                        if (gantt == gantts[0]) AField.AsFloat = System.DateTime.Parse(AField.AsString).AddHours(17).ToOADate();
                    }
                     finally
                     {
                         AField.Record.Table.Model.EndPauseEvents();
                     }
                    gantt.SetTaskBaselineFinish(ANewTaskIndex, AField.AsFloat);
                }
            }
        }

 
        private IGEPSNativeGantt CreateGantt(IGEPSNativeGanttFactory factory, Control parent, bool full)
        {
            // The gantt is created as a child of the tab page's window handle; CallBack lets it
            // call into this frame for row heights, outline codes and top-row changes.
            IGEPSNativeGantt gantt = factory.CreateNativeGantt(parent.Handle, full);
            gantt.ParentWindow = parent.Handle;
            gantt.CallBack = this;
            return gantt;
        }


        /// <summary>
        /// Builds the gantt views once, from OnInit. The factory interface GUID is passed as both
        /// the class id and the interface id. A non-zero result throws, and a missing Gantt.dll
        /// switches to the managed GEPSNativeGanttFactory. The plain gantt is always created on
        /// tsGantt; the full one on tsTask and the chart frame on tsChart only when their config
        /// flags are set.
        /// </summary>
        private void ActiveChilds()
        {
            Guid guid = typeof(IGEPSNativeGanttFactory).GUID;
            object factory = null;
            try {
            if (DllGetClassObject(ref guid, ref guid, out factory) != 0)
            {
                throw new ApplicationException("Error DllGetClassObject for IGEPSNativeGanttFactory");
            }
            } catch (DllNotFoundException) { factory = new GEPSNativeGanttFactory(); }
            IGEPSNativeGantt gantt = this.CreateGantt((factory as IGEPSNativeGanttFactory), tsGantt, false);
            gantts.Add(gantt);

            if (this._fullGantt)
            {
                gantt = this.CreateGantt((factory as IGEPSNativeGanttFactory), tsTask, true);
                gantts.Add(gantt);
            }
            if (_chart)
            {
                _chartDetail = new GEPSGQFXTDetailFrame();
                _chartDetail.MasterFrame = this.MasterFrame;
                _chartDetail.Parent = this.tsChart;
                _chartDetail.Dock = DockStyle.Fill;
                // The chart frame shares this frame's master frame, so it follows the same bill;
                // OnBillChanged forwards later bill changes to it.
                _chartDetail.BuildChart();
            }
            this.Visible = true;            
        }

        private void pnlGantt_SizeChanged(object sender, EventArgs e)
        {
            // Posted instead of called so that the new bounds are applied after the current layout
            // pass has finished and pnlGantt has its final size.
            Braletor.Common.Win32.PostMessage(this.Handle, NATIVE_ACTIVE_SIZEST, 0, 0);
        }


        private void ggBillDetail_TopLeftChangedEvents(object sender, EventArgs e)
        {
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                // Keeps vertical scrolling in step; SetTopRow is called only when the values
                // differ, which avoids setting the same row again.
                if (ggBillDetail.TopRow != gantt.GetTopRow()) gantt.SetTopRow(ggBillDetail.TopRow);
            }
        }

        /// <summary>
        /// 针对甘特图窗口进行设置（位置和大小）
        /// </summary>
        private void SetGanttSize()
        {
            // Every gantt fills the whole panel; the tab pages decide which one is visible.
            foreach (IGEPSNativeGantt AGantt in this.gantts)
            {
                AGantt.SetBounds(0, 0, this.pnlGantt.Width, this.pnlGantt.Height);
            }
            this.pnlGantt.Invalidate(true);
        }
       
        /// <summary>
        /// 打开计划后刷新几乎只能运行一次的方法。必须赋初值的属性
        /// </summary>
        protected override void OnInit()
        {
            // Runs before data is loaded; ActiveChilds must run here so the gantts exist before
            // the triggers attached in OnAfterLoadData start calling into them.
            base.OnInit();
            _showDeleted = false;
            this.ActiveChilds();
           
        }
        protected override void OnLoadData()
        {
            mmoLog.ReadOnly = true;
            tpGatt.Text = this.cbView.Text;
            tcRight.SelectedTabPageIndex = 0;
            base.OnLoadData();
            // The grid has to be active before its rows and expanded states can be read by
            // SyncTasks.
            ggBillDetail.Active = true;//只有激活数据集才能绑定勾选的项目信息
            wpGantt.SelectedTab = tsGantt;
            SetActionByEditMode();

            if (!string.IsNullOrEmpty(_rzTableName))
            {
                // The log table is placed in the detail table's database before the log grid is
                // activated, so the log is read from the same place as the plan.
                tblLog.Database = tblBillDetail.Database;
                ggLog.Active = true;
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Triggers are attached only after the data has loaded, so loading the existing rows
            // does not add duplicate tasks to the gantts.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _afterInsertRecordHandler, false, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblBillDetail, _afterDeleteRecordHandler, false, true);

            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "MC", _afterUpdateFieldHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "JHKS", _afterUpdateFieldHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "JHJS", _afterUpdateFieldHandler, false, true);

            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "JZKS", _afterUpdateFieldHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "JZJS", _afterUpdateFieldHandler, false, true);

            // Before-update checks cover only the date fields; an MC value may still be set to
            // null.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "JHKS", _beforeUpdateFieldHandler, true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "JHJS", _beforeUpdateFieldHandler, true, true);

            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "JZKS", _beforeUpdateFieldHandler, true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, "JZJS", _beforeUpdateFieldHandler, true, true);

            // Sorting is turned off because a task index is a grid row minus DataRowOffset; a
            // sorted grid would no longer match the gantt's task order.
            ggBillDetail.GridSetting.AllowSort = false;
            ggLog.GridSetting.AllowSort = false;

            ClearProjectCacheFile();//删除备份文件

            _needRefresh = false;
            // Expands the tree to level 1 first; the posted NATIVE_SYNCPOS then makes SyncTasks
            // run after this load sequence, so it reads the expanded states.
            ggBillDetail.ExpandAll(1);
            Braletor.Common.Win32.PostMessage(this.Handle, NATIVE_SYNCPOS, 0, 0);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches every trigger attached in OnAfterLoadData, using the same delegate
            // instances, before the base detaches its own.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _afterInsertRecordHandler, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblBillDetail, _afterDeleteRecordHandler, true);

            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "MC", _afterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "JHKS", _afterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "JHJS", _afterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "JZKS", _afterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "JZJS", _afterUpdateFieldHandler, true);

            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "JHKS", _beforeUpdateFieldHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "JHJS", _beforeUpdateFieldHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "JZKS", _beforeUpdateFieldHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, "JZJS", _beforeUpdateFieldHandler, true);

            base.OnDetachTriggers();
        }

        private void DisposeGantt(IGEPSNativeGantt gantt)
        {
            if (gantt != null)
            {
                // Clears the callback before the COM object is released, so the gantt no longer
                // keeps a reference to this frame.
                gantt.CallBack = null;
                if (System.Runtime.InteropServices.Marshal.IsComObject(gantt)) System.Runtime.InteropServices.Marshal.FinalReleaseComObject(gantt);
            }
        }

        protected override void  OnDispose()
        {
            // Every gantt is released and the list cleared before the base dispose, so later loops
            // over gantts find nothing.
            for (int i = 0; i < this.gantts.Count; i++)
            {
                this.DisposeGantt(this.gantts[i]);
            }
            this.gantts.Clear(); 
	        base.OnDispose();
        }

        /// <summary>
        /// Maps a grid row to a gantt task index. For example, with one title row DataRowOffset is
        /// 1, so grid row 5 becomes task 4; -1 ("no row") is passed through unchanged.
        /// </summary>
        private int GetTaskIndex(int ARow)
        {
            if (ARow == -1) return -1;
            //ARow此时表示要更新的行所在的datasource中的位索引。但是使用任务项目插件再映射这个值时出错。
            //因为任务项目插件是按表格里的行数来定位的，应该是datasource中的位索引加上表头所占用的数目，才是  当前任务项目插件内定位的位置
            return ARow - ggBillDetail.DataRowOffset;
        }

        private int GetTaskIndex(IGSPRecord ARecord)
        {
            // FindRow gives -1 for a record that is not shown, and that -1 is passed through to
            // the callers.
            int row = ggBillDetail.FindRow(ARecord);
            return GetTaskIndex(row);
        }

        /// <summary>
        /// The grid action itself restructures the records; this applies the same change to the
        /// selected task in each gantt, and then LogCommand records the step.
        /// </summary>
        private void LevelUp()
        {
            int idx = GetTaskIndex(ggBillDetail.Row);
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.LevelUp(idx);
            }
        }

        private void acLevelUp_Executing(object sender, EventArgs e)
        {
            LevelUp();
            LogCommand();
        }

        private void LevelDown()
        {
            int idx = GetTaskIndex(ggBillDetail.Row);
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.LevelDown(idx);
            }
       }

        private void acLevelDown_Executing(object sender, EventArgs e)
        {
            LevelDown();
            LogCommand();
        }

        private void MoveUp()
        {
            int idx = GetTaskIndex(ggBillDetail.Row);
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.MoveUp(idx);
            }
          }

        private void acMoveUp_Executing(object sender, EventArgs e)
        {
            MoveUp();
            LogCommand();
        }

        private void MoveDown()
        {
            int idx = GetTaskIndex(ggBillDetail.Row);
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.MoveDown(idx);
            }
        }

        private void acMoveDown_Executing(object sender, EventArgs e)
        {
            MoveDown();
            LogCommand();
        }

        /// <summary>
        /// Expanding or collapsing a grid node does the same to the matching task, so the rows of
        /// both sides stay lined up.
        /// </summary>
        private void ggBillDetail_UpdateRowExpandedEvents(object sender, GridUpdateRowExpandedEventArgs e)
        {
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.SetTaskExpanded(GetTaskIndex(e.Row), e.Expanded);
            }
         }

        private void ggBillDetail_AfterReBind(object sender, EventArgs e)
        {
            // Posted because after a rebind the grid rows may not be final yet; SyncTasks then
            // rebuilds every gantt from the new rows.
            Braletor.Common.Win32.PostMessage(this.Handle, NATIVE_SYNCPOS, 0, 0);
        }

        /// <summary>
        /// Any manual add or delete switches the bill to GEPS edit mode. Each gantt with a current
        /// task (-1 means none) then recalculates outline codes, which come back through the
        /// UpdateOutLineCode callback.
        /// </summary>
        private void UpdateOutLineCode()
        {
            CurrentBill.DataRecord.SetAsInteger("EditMode", GEPSModelTypes.OrgOption_JDJHBZFS_GEPS);
            int curOperTask;
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                curOperTask = gantt.GetCurOperTask();
                if (curOperTask != -1)
                {
                    gantt.UpdateOutLineCode(curOperTask);
                }
            }
        }

        private void acAdd_Executing(object sender, EventArgs e)
        {
            UpdateOutLineCode();
            LogCommand();
        }

        private void acAddChild_Executing(object sender, EventArgs e)
        {
            UpdateOutLineCode();
            LogCommand();
        }

        private void acDelete_Executing(object sender, EventArgs e)
        {
            UpdateOutLineCode();
            LogCommand();
        }

        /// <summary>
        /// 只有两状态下计划树可以删除任务：1.非Project模式下可新增。2.Project模式下且任务未发布到进度表。
        /// </summary>
        private void acDelete_Updating(object sender, EventArgs e)
        {
            // In MS Project mode a task can be deleted only when it is the single selected record
            // and is either marked Deleted or has no ProjectUniqueID; in every other mode the base
            // enable state is kept.
            if (this.EditMode == GEPSModelTypes.OrgOption_JDJHBZFS_MSProject)
            {
                acDelete.Enabled = acDelete.Enabled && 
                    (this.dsBillDetail.CurrentRecord != null) && 
                    ggBillDetail.GetSelectedRecords().Count == 1 && 
                    (this.dsBillDetail.CurrentRecord.GetAsBoolean("Deleted") || this.dsBillDetail.CurrentRecord.GetIsNull("ProjectUniqueID"));
            }
        }

         
        private void DoLogCommand(object sender, EventArgs e)
        {
            LogCommand();
        }

        /// <summary>
        /// Called when an MS Project edit session ends with the records it removed. If any of them
        /// is still referenced, the log text is shown as an error and _needRefresh is set;
        /// otherwise the bill is saved at once. The log is written in both cases.
        /// </summary>
        private void DoEditProjectCompleted(object sender, List<IGSPRecord> delRecords)
        {
            List<int> delId = delRecords.ConvertAll<int>(delegate(IGSPRecord r) { return r.ID; });
            bool isValid = ProcessDeleteRecord(delId);
            WriteProjectLog(_currentOpenLog);
            if (!isValid && !String.IsNullOrEmpty(_currentOpenLog))
            {
                _needRefresh = true;
                GEPSException.GEPSError(_currentOpenLog);
            }
            else
            {
               BillFrame.Save();
            }
        }

        private GEPSProjectController CreateProjectController(string file, IGSPRecord masterRecord)
        {
            // The controller gets both the file it works on and ysFileName, and is hooked so that
            // its changes enter this frame's command log.
            GEPSProjectController ctrl = new GEPSProjectController(this.BillFrame, file, ysFileName, masterRecord, this);
            ctrl.RefreshView(vpiBillDetail.View);
            ctrl.OnLogCommand = new EventHandler(DoLogCommand);
            ctrl.OnEditCompleted = new EditCompletedEventHandler(DoEditProjectCompleted);
            return ctrl;
        }

        /// <summary>
        /// Opens the bill's Project file for editing. A bill without a file first gets the
        /// configured Data.mpp template attached and its FileID set; otherwise the stored file is
        /// checked out through EditFile. Nothing happens when Project is not installed or the
        /// installation check fails; the reason is left in _currentOpenLog.
        /// </summary>
        private void EditProject()
        {
            _currentOperatorType = OperatorType.Edit;
            if (!GEPSProjectController.ProjectIsInstalled) return;
            IGSPRecord file;
            IGSPRecord iJdgcgjjz = CurrentBill.DataRecord;
            if (iJdgcgjjz.GetIsNull("FileID")) {
                if (FileService.AddFile(GEPSClientUtils.GetConfigFile(BillFrame.ModuleCode, "Data.mpp"), out file))
                {
                    iJdgcgjjz.SetAsInteger("FileID", file.ID);
                    LogCommand();
                } 
            }
            else
            {
                file = iJdgcgjjz.GetMasterRecord("~FileID");
                FileService.EditFile(file);
            }
            string sFileName = FileService.GetLocalFileName(file);
            ysFileName = sFileName;
            if (!GEPSProjectController.CheckMPPInstallation(sFileName, OperatorType.Edit, out _currentOpenLog)) return; 
            GEPSProjectController ctrl = CreateProjectController(sFileName, iJdgcgjjz);
            ctrl.EditProject();
        }

        private void acEditProject_Executing(object sender, EventArgs e)
        {
            if (NeedRefresh()) return;
            EditProject();
        }

        private void acEditProject_Updating(object sender, EventArgs e)
        {
            // Replaces the designer EnableExpr: editing needs modify rights and at least one
            // detail task.
            acEditProject.Enabled = CanModify && vwBillDetail.ViewIntf.RecordCount > 0;
        }

        private void acImportExcel_Executing(object sender, EventArgs e)
        {
            // An Excel import switches the bill to GEPS edit mode; SyncTasks(true) then rebuilds
            // the gantts and recalculates every outline code.
            CurrentBill.DataRecord.SetAsInteger("EditMode", GEPSModelTypes.OrgOption_JDJHBZFS_GEPS);
            SyncTasks(true);
            LogCommand();
        }

        private bool NeedRefresh()
        {
            return false;
        }

        /// <summary>
        /// Imports an .mpp file over the current plan. With no bill record, a new SC_SGZJDJH record
        /// is appended first. With no stored file, the user picks a new one; with an existing file
        /// and existing tasks, the overwrite must be confirmed before the file is replaced. A
        /// cancelled choice leaves file null and ends the import; a failed installation check also
        /// cancels the bill edit.
        /// </summary>
        private void ImportProject()
        {
            _currentOperatorType = OperatorType.Import;
            if (!GEPSProjectController.ProjectIsInstalled) return;
            IGSPRecord iJdgcgjjz = CurrentBill.DataRecord;
            if (iJdgcgjjz == null)
            {
                var iTableJDFA = this.BizModel.TableByName("SC_SGZJDJH", "");
                IGSPRecord jdgcgjjzRecord = iTableJDFA.NewRecord();
                iTableJDFA.Append(jdgcgjjzRecord);
                iJdgcgjjz = CurrentBill.DataRecord;
            } 
            IGSPRecord file = null;
            if (iJdgcgjjz.GetIsNull("FileID"))
            {
                if (FileService.NewFile(out file, "MSProject文件(*.mpp)|*.mpp"))
                {
                    iJdgcgjjz.SetAsInteger("FileID", file.ID);
                    LogCommand();
                }
            }
            else if (vwBillDetail.RecordCount == 0 || MsgBox.ConfirmDlgYesNo("导入Project将会覆盖现有数据，是否继续？") == DialogResult.Yes)
            {
                file = CurrentBill.DataRecord.GetMasterRecord("~FileID");
                if (FileService.ReplaceFile(file, "MSProject文件(*.mpp)|*.mpp"))
                {
                    LogCommand();
                }
                else
                {
                    file = null;
                }
            }
            if (file == null) return;
            string sFileName = FileService.GetLocalFileName(file);
            ysFileName = sFileName;
            if (!GEPSProjectController.CheckMPPInstallation(sFileName, OperatorType.Import, out _currentOpenLog))
            {
                this.BillFrame.Cancel();
                return;
            }
            string ver = GEPSProjectController.GetProjectFileVer(sFileName);
            if (!string.IsNullOrEmpty(ver)) ver = "，文件版本是" + ver;
            // Log text names the import, adds an overwrite note when tasks already exist, and the
            // file version when one can be read.
            _currentOpenLog = string.Format("导入Project文件{0}",
                vwBillDetail.ViewIntf.RecordCount > 0 ? "（覆盖原来计划）" : String.Empty) + ver;
             
            List<IGSPRecord> delRecordList = new List<IGSPRecord>();
            // The current detail records are collected before the gantts are cleared; they go to
            // SyncProjectToGSP as the records the import replaces.
            for (int i = 0; i < vwBillDetail.ViewIntf.RecordCount; i++)
            {
                delRecordList.Add(vwBillDetail.ViewIntf.GetRecords(i));
            }

             
            // Observers are locked while the gantts are cleared and unlocked in finally even if a
            // clear throws.
            this.BizModel.ModelIntf.BeginLockObservers();
            try
            {
                foreach (IGEPSNativeGantt gantt in gantts)
                    gantt.ClearTask();
            }
            finally
            {
                this.BizModel.ModelIntf.EndLockObservers();
            }
             
              
            ImportProject(iJdgcgjjz, sFileName, delRecordList);
        }

        /// <summary>
        /// Set by SyncProjectToGSP and by a failed edit check, and cleared after each load.
        /// </summary>
        private bool _needRefresh;
        private bool _showDeleted;
        private string _currentOpenLog;
        private OperatorType _currentOperatorType;
        /// <summary>
        /// True for the whole of an import; insert, delete and field triggers all return at once,
        /// because the gantts are rebuilt from the imported data afterwards.
        /// </summary>
        private bool _isImporting = false;

        /// <summary>
        /// Runs the actual import for a bill record and a local file. The bill is switched to MS
        /// Project edit mode first. Grid and gantt redraws are suspended while the controller
        /// syncs, and the rows are then sorted by _SeqNo. On an exception, FetchCommand is called,
        /// the file's cache copies are cleared and the bill edit is cancelled. A COMException whose
        /// message contains the text checked below ends the import quietly; any other is rethrown.
        /// </summary>
        private void ImportProject(IGSPRecord iJDWDRecord, string sFileName, List<IGSPRecord> delRecordList)
        {
            GEPSProjectController ctrl = CreateProjectController(sFileName, iJDWDRecord);
            iJDWDRecord.SetAsInteger("EditMode", GEPSModelTypes.OrgOption_JDJHBZFS_MSProject);
            _isImporting = true;

            try
            {
                BillFrame.Grid.BeginUpdate();
                GanttBeginUpdate(); 
                    try
                    {
                        ctrl.SyncProjectToGSP(null, delRecordList, out _needRefresh);
                        vwBillDetail.ViewIntf.Sort("_SeqNo");
                    } 
                    finally
                    {
                        GanttEndUpdate();
                        BillFrame.Grid.EndUpdate();
                    }
                LogCommand();
            }
            catch (System.Exception ae)
            {
                this.BizModel.ModelIntf.FetchCommand();
                ClearProjectCacheFile(ysFileName);
                this.BillFrame.Cancel();
                if (ae is System.Runtime.InteropServices.COMException && ae.Message.Contains("此方法出现意外错误"))
                {
                    //用户试图在此版本下打开高版本的文件mpp
                }
                else throw;
            } finally
            {
                _isImporting = false;
            }
        }

        /// <summary>
        /// 任何导入进度计划（Project）的操作都应该清理打开过的Project缓存文件
        /// </summary>
        private void ClearProjectCacheFile()
        {
            // Returns without doing anything when there is no bill, no bill record or no stored
            // file, so it can be called after every load.
            if (CurrentBill == null || CurrentBill.DataRecord == null || CurrentBill.DataRecord.GetIsNull("FileID")) return;
            var fileRecord = CurrentBill.DataRecord.GetMasterRecord("~FileID");
            var sFileName = FileService.GetLocalFileName(fileRecord);
            ClearProjectCacheFile(sFileName);
        }

        /// <summary>
        /// Deletes every file under the file's folder, including subfolders, whose name is the full
        /// file name followed by "." and any ending. Read-only flags are cleared first, and a file
        /// that cannot be deleted is skipped.
        /// </summary>
        private void ClearProjectCacheFile(string AFile)
        {
            if (string.IsNullOrEmpty(AFile)) return;
            var sFileNameWithoutExt = Path.GetFileName(AFile);
            var path = Path.GetDirectoryName(AFile);
            if (!System.IO.Directory.Exists(path)) return;
            foreach (var f in System.IO.Directory.GetFiles(path, sFileNameWithoutExt + ".*", SearchOption.AllDirectories))
            {
                try
                {
                    var file = new FileInfo(f);
                    if (file.IsReadOnly)
                        file.IsReadOnly = false;
                    System.IO.File.Delete(f);
                }
                catch { }
            }
            
        }
        
        /// <summary>
        /// BeginUpdate and EndUpdate are always used as a pair, with the end in a finally block, so
        /// the gantts do not stay frozen after an error.
        /// </summary>
        private void GanttBeginUpdate(){ 
            foreach (IGEPSNativeGantt gantt in gantts) gantt.BeginUpdate();
        }

        private void GanttEndUpdate()
        {
            foreach (IGEPSNativeGantt gantt in gantts) gantt.EndUpdate();
        }

        private void acImportProject_Executing(object sender, EventArgs e)
        {
            if (NeedRefresh()) return;
            ImportProject();
        }

        /// <summary>
        /// Attaches the configured Data.mpp template as the bill's file and has the controller
        /// build a Project file from the current detail rows.
        /// </summary>
        private void RestoreProject()
        {
            if (!GEPSProjectController.ProjectIsInstalled) return;
            IGSPRecord iJdgcgjjz = CurrentBill.DataRecord;
            IGSPRecord file = null;
            if (FileService.AddFile(GEPSClientUtils.GetConfigFile(BillFrame.ModuleCode, "Data.mpp"), out file))
            {
                iJdgcgjjz.SetAsInteger("FileID", file.ID);
                LogCommand();
            }
            string sFileName = FileService.GetLocalFileName(file);
            GEPSProjectController ctrl = CreateProjectController(sFileName, iJdgcgjjz);
             
            ctrl.CreateProjectFile(dsBillDetail);
        }

        /// <summary>
        /// Checks deleted detail IDs for references and removes the free ones, in batches of 1000.
        /// For 2500 IDs the query runs at the 1000th, 2000th and 2500th ID. Each ID that has no
        /// reference and no child row (PID lookup) is queued. A queued batch is removed only while
        /// no referenced ID has been seen yet; after that, later batches are dropped. All reference
        /// messages end up in _currentOpenLog. An empty list returns true without showing the
        /// progress form.
        /// </summary>
        private bool ProcessDeleteRecord(List<int> delRecords)
        {
            if (delRecords.Count == 0) return true;
            List<string> errors = new List<string>();
            IGSPTable iJDJHMX = vpiBillDetail.View.Table;
            bool isValid = true;
            var deleteIds = new List<int>();
            int index = 0;
            IGSPRecordList delRecordList = GEPSUtils.CreateRecordList();//采取批量删除，而不是删除成功一笔提交一笔
            GEPSOfficeDialog.ProgressForm("正在整理引用数据，请稍候...", "正在整理引用数据", delRecords.Count);
            try
            {
                foreach (int recordId in delRecords)
                {
                    index++;
                    GEPSOfficeDialog.SetStep(index);
                    deleteIds.Add(recordId);
                    // A batch is closed either at every 1000th ID or at the last one, so a final
                    // partial batch is always queried.
                    if (index % 1000 == 0 || index == delRecords.Count)
                    {
                        // One query per batch: the table name plus the batch's IDs; the first
                        // table of the result holds a row for each reference, keyed by RWID.
                        var subModel = new GEPSSubModel() { PersistentValue = "Module.JDJH.QueryRelationData" };
                        GEPSDBUtils.AddStringFilterParameter(subModel, "TableName", vpiBillDetail.View.Table.Name, false, true);
                        GEPSDBUtils.AddIntegerListFilterParameter(subModel, "JDIDs", deleteIds, true);
                        subModel.Active();
                        var itable = subModel.ModelIntf.GetDatabases(0).Tables[0];
                        foreach (int jdId in deleteIds)
                        {
                            var sbDeleteReason = new System.Text.StringBuilder();
                            IGSPRecordList iRwzdyjdRecordList = itable.CreateRecordList(String.Format("RWID = {0}", jdId));
                            if (iRwzdyjdRecordList.Count == 0)
                            {
                                if (iJDJHMX.Locate("PID", jdId) == null)
                                {
                                    IGSPRecord iRecord = vpiBillDetail.View.Table.FindByID(jdId);
                                    if (iRecord != null) delRecordList.Add(iRecord);
                                }
                                continue;
                            }
                            for (int i = 0; i < iRwzdyjdRecordList.Count; i++)
                            {
                                IGSPRecord iRwzdyjdRecord = iRwzdyjdRecordList[i];
                                var billNoSuffix = string.Empty;
                                // A reference that carries a DJBH also names that bill number in
                                // its message.
                                if (!iRwzdyjdRecord.GetIsNull("DJBH")) // 是合同任务项目，此时应该报告给用户那个子模块正在引用该合同任务
                                    billNoSuffix = "," + String.Format("单据编号{0}", iRwzdyjdRecord.GetAsString("DJBH"));
                                errors.Add(String.Format("任务\"{0} {1}\"被{2}引用", iRwzdyjdRecord.GetAsString("XSWBS"), iRwzdyjdRecord.GetAsString("RWMC"),
                                    iRwzdyjdRecord.GetAsString("MKMC")) + billNoSuffix);
                                sbDeleteReason.AppendLine(String.Format("被{0}引用", iRwzdyjdRecord.GetAsString("MKMC")) + billNoSuffix);
                            }

                            if (sbDeleteReason.Length > 0)
                            {
                                isValid = false;

                            }
                        }
                        // A new ID list and a cleared record list make sure the next batch does
                        // not query or remove the same records again.
                        deleteIds = new List<int>();
                        if (isValid && delRecordList.Count > 0)
                        {
                            iJDJHMX.Model.BatchRemoveRecord(delRecordList);
                            LogCommand();
                        }
                        delRecordList.Clear();

                    }
                }
            }
            finally
            {
                // The progress form is cleared even if a query throws.
                GEPSOfficeDialog.ClearInstance();
                delRecordList = null;//释放易消耗的资源
            }
            _currentOpenLog = String.Join("\r\n", errors.ToArray());
             
            return isValid;
        }

        /// <summary>
        /// Clears the bill's FileID before the file is removed, and logs the step.
        /// </summary>
        private void RemoveProject()
        {
            IGSPRecord iJdgcgjjz = CurrentBill.DataRecord; 
            IGSPRecord file = iJdgcgjjz.GetMasterRecord("~FileID");
            iJdgcgjjz.SetIsNull("FileID", true);
            FileService.RemoveFile(file);
            LogCommand();
        }

        private void ggBillDetail_QueryEditorModeEvents(object sender, GridQueryEditorModeEventArgs e)
        {
            if (!CanGetEditMode()) return ;
            // Editing cells in the grid is allowed only in GEPS edit mode and only when the base
            // allows it, except ActiveRiskNotify, which can always be edited; the result is left
            // unchanged until the bill data is ready.
            e.CanShow = (e.CanShow &&
                this.EditMode == GEPSModelTypes.OrgOption_JDJHBZFS_GEPS)//GEPS排计划
                || e.Field.FieldName.Equals("ActiveRiskNotify"); 
        }

        /// <summary>
        /// Callback for the gantt: it uses 20 when the grid is not active, so the gantt rows can
        /// still be laid out before the grid has settings.
        /// </summary>
        public int TitleRowHeight()
        {
            if (ggBillDetail.Actived)
                return ggBillDetail.GridSetting.TitleRows[0].RowHeight;
            return 20;
        }

        public int DefRowHeight()
        {
            if (ggBillDetail.Actived)
                return ggBillDetail.GridSetting.TableSettings[0].DefRowHeight;
            return 20;
        }

        /// <summary>
        /// The gantt passes an index into dsBillDetail.RowNodes, which uses the same order as the
        /// tasks built by SyncTasks.
        /// </summary>
        public string GetOutLineCode(int ATaskIndex)
        {
            return dsBillDetail.RowNodes[ATaskIndex].RecordIntf.GetAsString("DGH");
        }

        public void UpdateOutLineCode(int ATaskIndex, string ATaskOutLineCode, int ATaskID)
        {
            // Writes the outline code and the task id the gantt produced back into DGH and BSH of
            // the matching row.
            dsBillDetail.RowNodes[ATaskIndex].RecordIntf.SetAsString("DGH", ATaskOutLineCode);
            dsBillDetail.RowNodes[ATaskIndex].RecordIntf.SetAsInteger("BSH", ATaskID);
        }

        /// <summary>
        /// Called when the gantt scrolls: the grid takes the new top row, and every gantt that
        /// differs is moved to it, so both gantts and the grid show the same rows.
        /// </summary>
        public void UpdateTopRow(int ATopRow)
        {
            if (ggBillDetail.TopRow != ATopRow)
                ggBillDetail.TopRow = ATopRow;
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                if (ggBillDetail.TopRow != gantt.GetTopRow())
                    gantt.SetTopRow(ggBillDetail.TopRow);
            }
        }

        /// <summary>
        /// 初始化传递每个任务数据
        /// </summary>
        private void SyncTasks(bool AIsSetOutLineCode = false)
        {
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.BeginUpdate();
                try
                {
                    gantt.ClearTask();
                    // The gantt is cleared before this check, so with no schema or no rows it
                    // stays empty; continue still runs EndUpdate through the finally block.
                    if ((tblBillDetail == null) || (tblBillDetail.TableSchema == null) || dsBillDetail.RowNodes.Count == 0)
                        continue;
                    // Field positions are looked up once per gantt, so the loop reads fields by
                    // index instead of by name.
                    int iMCIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("MC");
                    int iDGHIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("DGH");
                    int iXSWBSIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("XSWBS");
                    int iPlanBeginIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("JHKS");
                    int iPlanFinishIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("JHJS");
                    int iActualBeginIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("SJKS");
                    int iActualFinishIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("SJJS");
                    int iBaseBeginIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("JZKS");
                    int iBaseFinishIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("JZJS");
                    int iIDIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("_SeqNo");
                    int iBSHIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("BSH");
                    int iPIDIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("PID");
                    int iProjectUniqueIDIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("ProjectUniqueID");
                    int iBZJGIDIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("BZJGID");
                    int iGJLJIndex = tblBillDetail.TableSchema.FieldSchemas.IndexOf("GJLJ");
                    int taskIndex;
                    double fValue;
                    for (int i = 0; i < dsBillDetail.RowNodes.Count; i++)
                    {
                        IGSPRecord iJDJHMX = dsBillDetail.RowNodes[i].RecordIntf;
                        if (dsBillDetail.RowNodes[i].Level == 0)
                            taskIndex = gantt.AddTask(-1, iJDJHMX.GetFields(iMCIndex).AsString);
                        else
                        {
                            int PI = dsBillDetail.RowNodes[i].ParentRowIndex;
                            taskIndex = gantt.AddChildTask(PI, iJDJHMX.GetFields(iMCIndex).AsString);
                        }
                        fValue = iJDJHMX.GetFields(iPlanBeginIndex).AsFloat;
                        if (fValue != 0)
                        {
                            gantt.SetTaskStart(taskIndex, fValue);
                            fValue = iJDJHMX.GetFields(iPlanFinishIndex).AsFloat;
                            if (fValue != 0)
                            {
                                gantt.SetTaskFinish(taskIndex, fValue);
                            }
                        }
                        fValue = iJDJHMX.GetFields(iBaseBeginIndex).AsFloat;
                        if (fValue != 0)
                        {
                            gantt.SetTaskBaselineStart(taskIndex, fValue);
                            fValue = iJDJHMX.GetFields(iBaseFinishIndex).AsFloat;
                            if (fValue != 0)
                            {
                                gantt.SetTaskBaselineFinish(taskIndex, fValue);
                            }
                        }
                        if (!iJDJHMX.GetFields(iGJLJIndex).IsNull)
                        {
                            gantt.SetTaskCritical(taskIndex, iJDJHMX.GetFields(iGJLJIndex).AsBoolean);
                        }
                        gantt.SetTaskExpanded(taskIndex, ggBillDetail.GetRowExpanded(ConvertDSIndexToRowIndex(i)));
                        if (AIsSetOutLineCode)
                        {
                            gantt.UpdateOutLineCode(taskIndex);
                        }
                    }
                }
                finally
                {
                    gantt.EndUpdate();
                }
            }
            // After an import the dataset moves to its first record; ResetGanntChart then reads
            // that record's JHKS as the status date.
            if (_isImporting) dsBillDetail.First();
            ResetGanntChart();
        }

        /// <summary>
        /// Inverse of GetTaskIndex(int): row node 4 with DataRowOffset 1 is grid row 5.
        /// </summary>
        private int ConvertDSIndexToRowIndex(int rowNodeIndex)
        {
            int row = ggBillDetail.DataRowOffset + rowNodeIndex;
            return row;
        }
         
        /// <summary>
        /// Sets each gantt's project range to the smallest JHKS and the largest JHJS over the
        /// detail table. With no tasks the range runs from today to twelve months later, and the
        /// status date is today.
        /// </summary>
        private void ResetGanntChart()
        {
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                if (vpiBillDetail.View.RecordCount > 0)
                {
                    gantt.SetProjectStart(
                        vpiBillDetail.View.Table.EvalExpr(String.Format("{0}.{1}[].Min", tblBillDetail.TableName, "JHKS")).AsFloat);
                    gantt.SetProjectFinish(
                        vpiBillDetail.View.Table.EvalExpr(String.Format("{0}.{1}[].Max", tblBillDetail.TableName, "JHJS")).AsFloat);
                    gantt.SetProjectStatusDate(dsBillDetail.GetAsFloat("JHKS"));
                }
                else
                {
                    gantt.SetProjectStart(DateTime.Today.ToOADate());
                    gantt.SetProjectFinish(DateTime.Today.AddMonths(12).ToOADate());
                    gantt.SetProjectStatusDate(DateTime.Today.ToOADate());
                } 
            }
        }

        /// <summary>
        /// Scrolls each gantt to the task of the current grid row, then moves it back to the grid's
        /// top row where the two differ.
        /// </summary>
        private void acFocusTask_Executing(object sender, EventArgs e)
        {
            if (NeedRefresh()) return;
            int curTaskIndex = GetTaskIndex(ggBillDetail.Row);
            foreach (IGEPSNativeGantt gantt in gantts)
            {
                gantt.FocusTask(curTaskIndex);
                if (ggBillDetail.TopRow != gantt.GetTopRow())
                    gantt.SetTopRow(ggBillDetail.TopRow);
            }
        }

        /// <summary>
        /// Chooses the actions that fit the edit mode. In MS Project mode, editing and importing
        /// the Project file are shown and the manual grid actions are hidden through VisibleExpr
        /// "False"; in any other mode the reverse. View and show-deleted are always hidden. The log
        /// page and the tab header are hidden, and the 错误信息 column is shown only when the log page
        /// is, with a grid rebuild only when that changes.
        /// </summary>
        private void SetActionByEditMode()
        {
            //设置操作项的可用性
            string ansiStr = "true";
            this.acEditProject.Visible = EditMode == GEPSModelTypes.OrgOption_JDJHBZFS_MSProject;
            if (EditMode == GEPSModelTypes.OrgOption_JDJHBZFS_MSProject)
                ansiStr = "False";
            else
                ansiStr = "True";
            acImportProject.Visible = acEditProject.Visible;
            this.acViewProject.Visible = false;
            this.acShowDeleted.Visible = false;

            acAdd.VisibleExpr = ansiStr;
            acAddChild.VisibleExpr = ansiStr;
            acImportExcel.VisibleExpr = ansiStr;
            acExportExcel.VisibleExpr = ansiStr;
            acMoveUp.VisibleExpr = ansiStr;
            acMoveDown.VisibleExpr = ansiStr;
            acLevelUp.VisibleExpr = ansiStr;
            acLevelDown.VisibleExpr = ansiStr;
            acDelete.VisibleExpr = ansiStr;
            this.tpRZ.PageVisible = false;
            if (this.tpRZ.PageVisible)
                this.tcRight.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
             else
                this.tcRight.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            GSPDBColSetting tmpField = ggBillDetail.GridSetting.ColSettings.FindColSetting("错误信息");
            if (tmpField != null)
            {
                bool b = tpRZ.PageVisible;
                if (tmpField.Visible != b)
                {
                    tmpField.Visible = b;
                    ggBillDetail.GridSetting.Rebuild();
                }
            }
    }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            // The edit mode can change with the bill, so the actions are set again, and the chart
            // frame follows the new bill.
            SetActionByEditMode();
            if (_chartDetail != null) _chartDetail.OnBillChanged(record);
        }

       

        /// <summary>
        /// Guards EditMode, which reads CurrentBill.DataRecord and the model tables.
        /// </summary>
        private bool CanGetEditMode()
        {
            return (BizModel.Actived && CurrentBill.DataRecord != null);
        }



        /// <summary>
        /// Handles the three private messages and passes everything else to the base. For
        /// NATIVE_IMPORT_PROJECT, WParam points to a Unicode file name allocated in global memory;
        /// it is freed here even if reading it throws, and the import runs with an empty list of
        /// records to replace. NATIVE_SYNCPOS runs SyncTasks, and NATIVE_ACTIVE_SIZEST runs
        /// SetGanttSize.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NATIVE_IMPORT_PROJECT)
            {
                IntPtr mPtr = new IntPtr();
                mPtr = m.WParam;
                string sFileName = null;
                try
                {
                    sFileName = Marshal.PtrToStringUni(mPtr);
                }
                finally
                {
                    Marshal.FreeHGlobal(mPtr);
                }
                ImportProject(CurrentBill.DataRecord, sFileName, new List<IGSPRecord>());
                return;
            }
            if (m.Msg == NATIVE_SYNCPOS)
            {
                SyncTasks();
                return;
            }
            if (m.Msg == NATIVE_ACTIVE_SIZEST)
            {
                //在窗体刚出现的时候，必须调用此方法，不然无法调整正确大小 
                SetGanttSize();
                return;
            }
            base.WndProc(ref m);
        }

        //从子模块往里传编辑方式的数据
        public int EditMode
        {
            // For an empty bill, or one whose BZJGID equals the current organisation, the mode
            // comes from the JDJHBZFS option in the first OrgOption row; for a bill from another
            // organisation it comes from the bill's own EditMode field.
            get
            {
                if (CurrentBill.IsEmpty || CurrentBill.DataRecord.GetAsInteger("BZJGID") == ModuleContext.OrgID)
                    return this.BizModel.TableByName("OrgOption", "")[0].GetAsInteger("JDJHBZFS");  //配置
                else
                {
                    return CurrentBill.DataRecord.GetAsInteger("EditMode");
                }

            }
        }

        private void cbView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the combo index as the wpGantt page index and names the outer tab after the
            // chosen entry; focusing a task is offered only while a gantt page is shown.
            this.wpGantt.SelectedIndex = (sender as ComboBox).SelectedIndex;
            this.tpGatt.Text = (sender as ComboBox).Text;
            this.acFocusTask.VisibleExpr = (wpGantt.SelectedTab != this.tsChart).ToString();
        }

        /// <summary>
        /// 以只读副本方式打开当前计划对应的Project文件
        /// </summary>
        private void acViewProject_Executing(object sender, EventArgs e)
        {
            // Opens the Project file as a read-only temp copy. The stored file is loaded when no
            // local copy exists yet, and it is opened only when the installation check passes.
            // Viewing the copy leaves the bill's file untouched.
            if (NeedRefresh())
            {
                return;
            }
            _currentOperatorType = OperatorType.View;
            if (vpiBillDetail.View.RecordCount < 1)
            {
                Braletor.GSP.WinForm.MsgBox.ErrorDlg("当前没有计划，不能查看");
                return;
            }
            if (!GEPSProjectController.ProjectIsInstalled) return;
            IGSPRecord iJdgcgjjz = CurrentBill.DataRecord;
            IGSPRecord file = iJdgcgjjz.GetMasterRecord("~FileID");
            var originFile = FileService.GetLocalFileName(file);
            if (!File.Exists(originFile))
            {
                originFile = FileService.LoadFile(file);
            }
            string sOldVersionFileName;
            if (GEPSProjectController.CheckMPPInstallation(originFile, OperatorType.View, out sOldVersionFileName))
            {
                var targetFile = GEPSProjectController.GetTempProjFile();
                File.Copy(originFile, targetFile, true);
                FileInfo file4 = new FileInfo(targetFile);
                file4.IsReadOnly = true;
                GEPSProjectController.ViewProjectFile(targetFile);
            }
        }

        private void acViewProject_Updating(object sender, EventArgs e)
        {
            // Viewing needs the base enable state, at least one task and a bill record.
            acViewProject.Enabled = acViewProject.EnableState && vpiBillDetail.View.RecordCount > 0 && CurrentBill.DataRecord != null;
        }

        private string _rzTableName;

        /// <summary>
        /// 与打开Project相关操作预留了日志接口
        /// </summary>
        private void WriteProjectLog(string content)
        {
            // Appends one entry to the configured log table and does nothing when no log table is
            // configured. The entry's kind is the Description attribute of the current
            // OperatorType value, or the value's name when it has none. The enum's special field
            // is skipped because only the named values are constants.
            if (string.IsNullOrEmpty(_rzTableName)) return;
            IGSPTable tableDB = BizDB.TableByName(_rzTableName);

            string rzContent = _currentOperatorType.ToString();
            FieldInfo[] declaredFields = typeof(OperatorType).GetFields();
            foreach (FieldInfo fj in declaredFields)
            {
                if (fj.IsSpecialName)
                    continue;
                OperatorType tmp = (OperatorType)fj.GetRawConstantValue();
                if (tmp == _currentOperatorType)
                {
                    object[] r = fj.GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (r == null || r.Length <= 0)
                        break;
                    rzContent = ((DescriptionAttribute)r[0]).Description;
                    break;
                }
            }
            IGSPRecord rzRecord = tableDB.NewRecord();
            rzRecord.SetAsInteger("BillID", this.CurrentBill.DataRecord.ID);
            rzRecord.SetAsString("CZY", FrameworkAuthorization.GetCurrentSession().UserName);
            rzRecord.SetAsInteger("BZJGID", this.ModuleContext.OrgID);
            rzRecord.SetAsString("SJ", rzContent);
            rzRecord.SetAsString("RZNR", content);
            // Inserted at position 0 and then selected with dsLog.First, so the newest entry is
            // the current one in the log grid.
            tableDB.Insert(0, rzRecord);

            dsLog.First();
            LogCommand();
        }

        private void acShowDeleted_Executing(object sender, EventArgs e)
        {
            if (NeedRefresh()) return;
            // Toggles between showing all detail rows and hiding those marked Deleted; the action
            // text switches to describe what a second click will do.
            _showDeleted = !_showDeleted;
            if (_showDeleted)
            {
                vwBillDetail.Filter = "(BillID = @dsBillList.ID)";
                this.acShowDeleted.Text = "隐藏Project中删除的任务";
            }
            else
            {
                vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (not Deleted)";
                this.acShowDeleted.Text = "显示Project中删除的任务";
            }
        }
    }
}
