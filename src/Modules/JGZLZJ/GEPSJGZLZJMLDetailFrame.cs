/*
 * Edits the catalogue rows (table JG_ZLZJ_ML) of the current case, shown through a view filtered
 * to dsAJ.ID. Rows come from two picker callbacks. Standard-form picks are copied straight in.
 * Process-material picks are copied too, and their detail rows are then fetched and copied into
 * JG_ZLZJ_ZL, linked to the new catalogue IDs. After each data load an insert trigger fills a
 * missing ZJMLID from a default looked up by the bill's DBGFID, and that trigger is detached
 * before data is cleared. Deletion asks for confirmation, with wording that depends on whether
 * linked JG_ZLZJ_ZL rows exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSJGZLZJMLDetailFrame",
        DisplayName = "竣工资料组卷-左下明细")]
    public class GEPSJGZLZJMLDetailFrame : GEPSBillGridDetailFrame
    {
        public GEPSJGZLZJMLDetailFrame()
        {
            InitializeComponent();
            tbxDetail.Wrap = true;
            //项目要求工具栏透明
            tbxDetail.BackColor = Color.Transparent;
            tbxDetail.BackgroundImage = null;
            tbxDetail.BackgroundImageLayout = ImageLayout.None;
        }

        /// <summary>
        /// Its ID is written into ZLZJAJID of every copied row, so it must be set before either
        /// picker callback runs; if it is null, those callbacks throw NullReferenceException.
        /// </summary>
        public IGSPRecord CurrentAJRecord { get; set; }

        /// <summary>
        /// LX value marking a category row; both picker callbacks skip source records whose LX
        /// equals it.
        /// </summary>
        const int LX_FL = 0;
        const int LX_BD = 1;

        public GEPSDataSource DataSourcedsBillDetail
        {
            get
            {
                return dsBillDetail;
            }
        }

        /// <summary>
        /// Scans only the filtered view, so it returns the highest _SeqNo within the current case,
        /// or 0 when the view is empty. Callers pre-increment, so with a maximum of 3 the new rows
        /// get 4, 5, and so on.
        /// </summary>
        private int GetMaxSeqNo()
        {
            int nSeqNo = 0;
            for (int i = 0; i < vwBillDetail.RecordCount; i++)
            {
                nSeqNo = Math.Max(nSeqNo, vwBillDetail[i].GetAsInteger("_SeqNo"));
            }
            return nSeqNo;
        }

        #region 处理多选返回记录方法
        /// <summary>
        /// The mapping copies ZJMLID by name, takes DBGFFLZLID from the source ID and ZLTM from MC,
        /// and fixes LY, ZLZJAJID and _SeqNo. Skipped category rows consume no sequence number.
        /// </summary>
        public void DoHandleGFBDSelectedRecord(IGSPRecordList srcRecords, object param)
        {
            int nSeqNo = GetMaxSeqNo();
            foreach (IGSPRecord srcRecord in srcRecords)
            {
                if (srcRecord.GetAsInteger("LX") != LX_FL)
                {
                    GEPSClientUtils.CopyRecord(srcRecord, tblBillDetail, "ZJMLID;DBGFFLZLID=ID;"
                        + string.Format("ZLTM=MC;LY='{0}';ZLZJAJID={1};_SeqNo={2}",
                        "规范表单", CurrentAJRecord.ID, ++nSeqNo), true);
                }
            }
            LogCommand();
        }

        public void DoHandleGCZLFLSelectedRecord(IGSPRecordList srcMLRecords, object param)
        {
            // Maps each source ZLDJMXID to the ID of the catalogue row created from it.
            // Dictionary.Add throws if the selection holds two records with the same ZLDJMXID.
            Dictionary<int, int> dictMLRecord = new Dictionary<int, int>();
            int nSeqNo = GetMaxSeqNo();
            foreach (IGSPRecord srcMLRecord in srcMLRecords)
            {
                if (srcMLRecord.GetAsInteger("LX") != LX_FL)
                {
                    IGSPRecord TargetMLRecord = GEPSClientUtils.CopyRecord(srcMLRecord, tblBillDetail, "ZJMLID;ZLDJMXID;"
                        + string.Format("ZLTM=MC;LY='{0}';ZLZJAJID={1};YZLMC=MC;_SeqNo={2}",
                        "过程资料", CurrentAJRecord.ID, ++nSeqNo), true);
                    dictMLRecord.Add(srcMLRecord.GetAsInteger("ZLDJMXID"), TargetMLRecord.ID);
                }
            }
            
            // Loads the detail rows for all collected ZLDJMXID keys in one query and passes them
            // to SyncModuleModel against BizModel's JG_ZLZJ_ZL before copying them.
            using (GEPSSubModel module = new GEPSSubModel())
            {
                module.PersistentValue = "Module.GetGCZLMX";
                GEPSDBUtils.AddIntegerListFilterParameter(module, "ZLDJMXIDs", new List<int>(dictMLRecord.Keys), true);
                module.Active();
                IGSPTable tableSelectedMX = module.TableByName("JG_ZLDJ_ZL");
                GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName("JG_ZLZJ_ZL"),
                    tableSelectedMX.CreateRecordList(), "*", true);

                foreach (IGSPRecord record in tableSelectedMX.CreateRecordList())
                {
                    // Copies every field by name and forces LY to the process-material literal;
                    // the same mapping is rebuilt on each iteration.
                    GEPSMappingFields fields = new GEPSMappingFields(BizModel.TableByName("JG_ZLZJ_ZL").TableSchema,
                        "*;LY='过程资料'");
                    IGSPRecord MLRecord = GEPSClientUtils.CopyRecord(BizModel, record, BizModel.TableByName("JG_ZLZJ_ZL"), fields, false);
                    // Links the copied detail to its catalogue row. The indexer throws
                    // KeyNotFoundException if the query returns a ZLDJMXID that was not collected
                    // above.
                    MLRecord.SetAsInteger("ZLZJMLID", dictMLRecord[record.GetAsInteger("ZLDJMXID")]);
                }
            }
            LogCommand();
        } 
        #endregion
        #region 设置明细显示页标题
        protected override string GetDefaultConfigNodePath()
        {
            return "DetailPages/DetailPage[@Caption='目录明细']";
        }

        #endregion

        /// <summary>
        /// Kept in a field so the same delegate instance is attached on every load and passed again
        /// in OnDetachTriggers.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertMLHandler;
        //加载完成后装入触发器
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if(_afterInsertMLHandler==null)
            {
                _afterInsertMLHandler= new TGSPAfterInsertRecordHandler(DoAfterInsertML);
            }
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _afterInsertMLHandler, true, true);
        }

        /// <summary>
        /// Only rows inserted without a ZJMLID are touched. The default comes from a query keyed by
        /// the bill's DBGFID; only debug builds assert it returns one row, and the first row is
        /// read regardless.
        /// </summary>
        private void DoAfterInsertML(IGSPRecord record)
        {
            if(!record.GetIsNull("ZJMLID"))
            {
                return;
            }
            using (GEPSSubModel module = new GEPSSubModel())
            {
                module.PersistentValue = "Module.GetDefaultBDMLYS";
                GEPSDBUtils.AddIntegerFilterParameter(module, "DBGFID",CurrentBill.DataRecord.GetAsInteger("DBGFID"), true);
                module.Active();
                IGSPTable sourceTable = module.TableByName("Result");
                GSPDebug.Assert(sourceTable.RecordCount == 1, "");
                GEPSClientUtils.SyncModuleModel(BizModel, BizModel.TableByName("JG_DBGF_ZJML"),
                  sourceTable[0], "ZJMLID",true);

                record.SetAsInteger("ZJMLID", sourceTable[0].GetAsInteger("ZJMLID"));
            }
        }

        //清空数据前卸载装入触发器
        protected override void OnDetachTriggers()
        {
            // Detaches before the base clears data, so the trigger never fires on the rows being
            // cleared.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _afterInsertMLHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// acDelete has AutoExecuteTarget set to false, so the removal happens here. An empty
        /// selection returns before LogCommand. Events stay paused during the batch removal, and
        /// the finally block resumes them even if removal throws.
        /// </summary>
        private void acDelete_Executing(object sender, EventArgs e)
        {
            IGSPRecordList list = ggBillDetail.GetSelectedRecords();
            if (list.Count == 0)
            {
                return;
            }
            bool hasDetail = CheckDetailRecords(list);
            bool bOk = CheckCanDelete(hasDetail, "删除选中的记录，会同步删除资料明细记录，是否确认删除？",
                "确实要删除选中的记录吗？");
            if (bOk)
            {
                BizModel.ModelIntf.BeginPauseEvents();
                try
                {
                    BizModel.ModelIntf.BatchRemoveRecord(list);
                }
                finally
                {
                    BizModel.ModelIntf.EndPauseEvents();
                }
            }
            LogCommand();
        }
        /// <summary>
        /// Shows one of the two messages and returns true only when the user answers Yes.
        /// </summary>
        private bool CheckCanDelete(bool hasDetail, string HAS_DETAIL_MESSAGE, string NO_DETAIL_MESSAGE)
        {
            bool canDelete;
            if (hasDetail)
            {
                canDelete = Braletor.GSP.WinForm.MsgBox.ConfirmDlgYesNo(HAS_DETAIL_MESSAGE) == DialogResult.Yes;
            }
            else
            {
                canDelete = Braletor.GSP.WinForm.MsgBox.ConfirmDlgYesNo(NO_DETAIL_MESSAGE) == DialogResult.Yes;
            }
            return canDelete;
        }
        /// <summary>
        /// Stops at the first selected row that has any JG_ZLZJ_ZL record whose ZLZJMLID equals its
        /// ID; returns false for an empty list.
        /// </summary>
        private bool CheckDetailRecords(IEnumerable<IGSPRecord> deleteRecords)
        {
            bool hasDetail = false;
            foreach (IGSPRecord record in deleteRecords)
            {
                hasDetail = BizModel.TableByName("JG_ZLZJ_ZL").Locate("ZLZJMLID", record.ID) != null;
                if (hasDetail)
                {
                    break;
                }
            }
            return hasDetail;
        }

        /// <summary>
        /// Keeps the bottom panel as tall as the toolbar dock, falling back to the toolbar's own
        /// height while the dock reports zero height.
        /// </summary>
        private void GEPSJGZLZJMLDetailFrame_SizeChanged(object sender, EventArgs e)
        {
            if (tbdDetail.Height == 0)
            {
                gepsPanel1.Height = tbxDetail.Height;
            }
            else
            {
                gepsPanel1.Height = tbdDetail.Height;
            }
        }

        #region 组件设计器生成的代码
        private IContainer components;
        protected internal GSPAction acSelectGCZL;
        protected internal GSPAction acSelect;
        private C1CommandLink c1CLAdd;
        private C1Command c1Add;
        private C1CommandLink c1CLSelect;
        private C1Command c1Select;
        private C1CommandLink c1CLDelete;
        private C1Command c1Delete;
        private C1CommandLink c1CLMoveUp;
        private C1Command c1MoveUp;
        private C1CommandLink c1CLMoveDown;
        private C1Command c1MoveDown;
        private C1CommandLink c1CLSelectGCZL;
        private C1Command c1SelectGCZL;
        private GSPMoveUpAction acMoveUp;
        private GSPMoveDownAction acMoveDown;
        protected internal GEPSToolbarDock tbdDetail;
        private GEPSPanel gepsPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds tblBillDetail to JG_ZLZJ_ML with the view filter and default ZLZJAJID set to
        /// dsAJ.ID. It links the six toolbar commands to their actions by SortOrder, routes
        /// acDelete through acDelete_Executing, and docks the toolbar panel at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSJGZLZJMLDetailFrame));
            this.acSelectGCZL = new GSPAction();
            this.acSelect = new GSPAction();
            this.c1CLAdd = new C1CommandLink();
            this.c1Add = new C1Command();
            this.c1CLSelect = new C1CommandLink();
            this.c1Select = new C1Command();
            this.c1CLDelete = new C1CommandLink();
            this.c1Delete = new C1Command();
            this.c1CLMoveUp = new C1CommandLink();
            this.c1MoveUp = new C1Command();
            this.c1CLMoveDown = new C1CommandLink();
            this.c1MoveDown = new C1Command();
            this.c1CLSelectGCZL = new C1CommandLink();
            this.c1SelectGCZL = new C1Command();
            this.acMoveUp = new GSPMoveUpAction();
            this.acMoveDown = new GSPMoveDownAction();
            this.tbdDetail = new GEPSToolbarDock();
            this.gepsPanel1 = new GEPSPanel();
            ((ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((ISupportInitialize)(this.tbdDetail)).BeginInit();
            this.tbdDetail.SuspendLayout();
            ((ISupportInitialize)(this.gepsPanel1)).BeginInit();
            this.gepsPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.AutoSize = true;
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CLAdd,
                this.c1CLSelect,
                this.c1CLDelete,
                this.c1CLMoveUp,
                this.c1CLMoveDown,
                this.c1CLSelectGCZL});
            this.tbxDetail.Dock = DockStyle.None;
            this.tbxDetail.Location = new Point(0, 0);
            this.tbxDetail.Size = new Size(431, 24);
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = ((Image)(resources.GetObject("c1ImportExcel.Image")));
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CommandLinkExportExcel,
                this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "JG_ZLZJ_ML";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "ZLZJAJID=@dsAJ.ID";
            // 
            // acAdd
            // 
            this.acAdd.Text = "新增资料";
            this.acAdd.ToolTipText = "新增资料";
            this.acAdd.VisibleExpr = "";
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = "";
            this.acExportExcel.VisibleExpr = "False";
            // 
            // acDelete
            // 
            this.acDelete.AutoExecuteTarget = false;
            this.acDelete.Executing += new EventHandler(this.acDelete_Executing);
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((Image)(resources.GetObject("acImportExcel.Image")));
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "ZLZJAJID";
            this.gspFieldValueItem1.FieldVal = "@dsAJ.ID";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.GridName = "卷内目录";
            this.ggBillDetail.PersistentValue = "ZJML.GSF";
            this.ggBillDetail.Size = new Size(415, 194);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acSelectGCZL);
            this.alModuleDetail.Actions.Add(this.acMoveUp);
            this.alModuleDetail.Actions.Add(this.acMoveDown);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1Add);
            this.c1chModuleDetail.Commands.Add(this.c1Select);
            this.c1chModuleDetail.Commands.Add(this.c1Delete);
            this.c1chModuleDetail.Commands.Add(this.c1MoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1MoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1SelectGCZL);
            // 
            // acSelectGCZL
            // 
            this.acSelectGCZL.EnableExpr = "@dsModule.CanModify";
            this.acSelectGCZL.Image = ((Image)(resources.GetObject("acSelectGCZL.Image")));
            this.acSelectGCZL.ImageIndex = 20;
            this.acSelectGCZL.Name = "acSelectGCZL";
            this.acSelectGCZL.Owner = this;
            this.acSelectGCZL.Text = "选择过程资料分类";
            this.acSelectGCZL.ToolTipText = "选择过程资料分类";
            this.acSelectGCZL.VisibleExpr = null;
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择规范表单";
            this.acSelect.ToolTipText = "选择规范表单";
            this.acSelect.VisibleExpr = null;
            // 
            // c1CLAdd
            // 
            this.c1CLAdd.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CLAdd.Command = this.c1Add;
            // 
            // c1Add
            // 
            this.alModuleDetail.SetAction(this.c1Add, this.acAdd);
            this.c1Add.Image = ((Image)(resources.GetObject("c1Add.Image")));
            this.c1Add.Name = "c1Add";
            this.c1Add.Text = "新增资料";
            // 
            // c1CLSelect
            // 
            this.c1CLSelect.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CLSelect.Command = this.c1Select;
            this.c1CLSelect.SortOrder = 1;
            // 
            // c1Select
            // 
            this.alModuleDetail.SetAction(this.c1Select, this.acSelect);
            this.c1Select.Image = ((Image)(resources.GetObject("c1Select.Image")));
            this.c1Select.Name = "c1Select";
            this.c1Select.Text = "选择规范表单";
            // 
            // c1CLDelete
            // 
            this.c1CLDelete.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CLDelete.Command = this.c1Delete;
            this.c1CLDelete.SortOrder = 2;
            // 
            // c1Delete
            // 
            this.alModuleDetail.SetAction(this.c1Delete, this.acDelete);
            this.c1Delete.Image = ((Image)(resources.GetObject("c1Delete.Image")));
            this.c1Delete.Name = "c1Delete";
            this.c1Delete.Text = "删除";
            // 
            // c1CLMoveUp
            // 
            this.c1CLMoveUp.Command = this.c1MoveUp;
            this.c1CLMoveUp.SortOrder = 3;
            // 
            // c1MoveUp
            // 
            this.alModuleDetail.SetAction(this.c1MoveUp, this.acMoveUp);
            this.c1MoveUp.Image = ((Image)(resources.GetObject("c1MoveUp.Image")));
            this.c1MoveUp.Name = "c1MoveUp";
            // 
            // c1CLMoveDown
            // 
            this.c1CLMoveDown.Command = this.c1MoveDown;
            this.c1CLMoveDown.SortOrder = 4;
            // 
            // c1MoveDown
            // 
            this.alModuleDetail.SetAction(this.c1MoveDown, this.acMoveDown);
            this.c1MoveDown.Image = ((Image)(resources.GetObject("c1MoveDown.Image")));
            this.c1MoveDown.Name = "c1MoveDown";
            // 
            // c1CLSelectGCZL
            // 
            this.c1CLSelectGCZL.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CLSelectGCZL.Command = this.c1SelectGCZL;
            this.c1CLSelectGCZL.SortOrder = 5;
            // 
            // c1SelectGCZL
            // 
            this.alModuleDetail.SetAction(this.c1SelectGCZL, this.acSelectGCZL);
            this.c1SelectGCZL.Image = ((Image)(resources.GetObject("c1SelectGCZL.Image")));
            this.c1SelectGCZL.Name = "c1SelectGCZL";
            this.c1SelectGCZL.Text = "选择过程资料分类";
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsBillDetail;
            this.acMoveUp.EnableExpr = "@dsModule.CanModify";
            this.acMoveUp.Image = ((Image)(resources.GetObject("acMoveUp.Image")));
            this.acMoveUp.ImageIndex = 50;
            this.acMoveUp.Name = "acMoveUp";
            this.acMoveUp.OrderFieldName = null;
            this.acMoveUp.Owner = this;
            this.acMoveUp.VisibleExpr = null;
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsBillDetail;
            this.acMoveDown.EnableExpr = "@dsModule.CanModify";
            this.acMoveDown.Image = ((Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = null;
            this.acMoveDown.Owner = this;
            this.acMoveDown.VisibleExpr = null;
            // 
            // tbdDetail
            // 
            this.tbdDetail.AllowFloat = false;
            this.tbdDetail.AutoDockBottom = false;
            this.tbdDetail.AutoDockRight = false;
            this.tbdDetail.AutoDockTop = false;
            this.tbdDetail.BackColor = Color.Transparent;
            this.tbdDetail.BackgroundImage = ((Image)(resources.GetObject("tbdDetail.BackgroundImage")));
            this.tbdDetail.Controls.Add(this.tbxDetail);
            this.tbdDetail.Id = 1;
            this.tbdDetail.Location = new Point(0, 0);
            this.tbdDetail.Name = "tbdDetail";
            this.tbdDetail.Size = new Size(415, 24);
            // 
            // gepsPanel1
            // 
            this.gepsPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gepsPanel1.Control = null;
            this.gepsPanel1.Controls.Add(this.tbdDetail);
            this.gepsPanel1.Dock = DockStyle.Bottom;
            this.gepsPanel1.Location = new Point(0, 194);
            this.gepsPanel1.Name = "gepsPanel1";
            this.gepsPanel1.Size = new Size(415, 24);
            this.gepsPanel1.TabIndex = 6;
            // 
            // GEPSJGZLZJMLDetailFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.Controls.Add(this.gepsPanel1);
            this.Name = "GEPSJGZLZJMLDetailFrame";
            this.Size = new Size(415, 257);
            this.SizeChanged += new EventHandler(this.GEPSJGZLZJMLDetailFrame_SizeChanged);
            this.Controls.SetChildIndex(this.gepsPanel1, 0);
            this.Controls.SetChildIndex(this.ggBillDetail, 0);
            ((ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((ISupportInitialize)(this.tbdDetail)).EndInit();
            this.tbdDetail.ResumeLayout(false);
            ((ISupportInitialize)(this.gepsPanel1)).EndInit();
            this.gepsPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
