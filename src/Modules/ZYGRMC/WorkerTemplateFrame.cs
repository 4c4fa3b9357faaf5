/*
 * Maintains salary-template rows in table ZY_GZMB for the current module's OrgID, shown through
 * vwGZMB and the grid ggGZMB. On load, an org with no rows gets copies of the existing table rows,
 * with GZMBPID relinked to the copies. Triggers on tblGZMB hand each insert, delete and change to
 * BM, MC, BDS or SFHJ to GEPSZYGRHelper, once for every RY record's RY_GZ details. Save, Cancel,
 * Refresh and Quit all decide from the command log whether there are unsaved edits: Save sets a
 * new save point and Cancel undoes back to it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.ZYGRMC
{
    [GEPSTypeRegister(GEPSType.Unit, Key="TGEPSZYGRGZMBGLFrame", DisplayName="自有工人工资模板管理Editor")]
    public class WorkerTemplateFrame:GEPSModuleSubFrame
    {
        /// <summary>
        /// Created once in OnAfterLoadData and then reused, so OnDetachTriggers removes the same
        /// delegate instances that were attached; Refresh depends on this when it detaches and
        /// re-attaches.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertRecordHandler;
        private TGSPBeforeDeleteRecordHandler _beforeDeleteRecordHandler;
        private TGSPBeforeInsertRecordHandler _beforeInsertRecordHandler;
        private TGSPBeforeUpdateFieldHandler _beforeUpdateRecordHandler;

        protected internal Braletor.GEPS.Controls.GEPSToolBar gepsToolBar1;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsGZMB;
        protected internal GSPInsertAction acAdd;
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private Braletor.GEPS.Controls.GEPSGrid ggGZMB;
        private GSPTable tblGZMB;
        private GSPView vwGZMB;
        private GSPViewProviderItem vpiGZMB;
        private ImageList imgActions;
        private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1Command c1CommandCancel;
        private GSPAction acCancel;
        private C1.Win.C1Command.C1Command c1CommandDel;
        private GSPGridDeleteAction acDel;
        private C1.Win.C1Command.C1Command c1CommandInsert;
        private GSPInsertAction acInsert;
        private C1.Win.C1Command.C1Command c1CommandMoveDown;
        private GSPMoveDownAction acMoveDown;
        private C1.Win.C1Command.C1Command c1CommandMoveUp;
        private GSPMoveUpAction acMoveUp;
        private C1.Win.C1Command.C1Command c1CommandQuit;
        private GSPAction acQuit;
        private C1.Win.C1Command.C1Command c1CommandRefresh;
        private GSPAction acRefresh;
        private C1.Win.C1Command.C1Command c1CommandSave;
        private GSPAction acSave;
        private C1.Win.C1Command.C1CommandLink c1btnAdd;
        private C1.Win.C1Command.C1CommandLink c1btnInsert;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1CommandLink c1btnMoveUp;
        private C1.Win.C1Command.C1CommandLink c1btnMoveDown;
        private C1.Win.C1Command.C1CommandLink c1btnSave;
        private C1.Win.C1Command.C1CommandLink c1btnCancel;
        private C1.Win.C1Command.C1CommandLink c1btnRefresh;
        private C1.Win.C1Command.C1CommandLink c1btnQuit;
        private GSPGridAction acDelGZ;

        public WorkerTemplateFrame()
        {
            InitializeComponent();
        }

        private void acSave_Executing(object sender, EventArgs e)
        {
            Save();
        }

        private void acCancel_Executing(object sender, EventArgs e)
        {
            DoCancel();
        }

        /// <summary>
        /// Refresh is enabled only when nothing is unsaved. After the rebuild, triggers are
        /// detached and OnAfterLoadData attaches them again using the existing handler fields, so
        /// no duplicate delegates are created.
        /// </summary>
        private void acRefresh_Executing(object sender, EventArgs e)
        {
            OnRebuild();
            OnDetachTriggers();
            OnAfterLoadData();
        }

        private void acQuit_Executing(object sender, EventArgs e)
        {
            DialogResult result = DialogResult.None;
            if(DataChanged())
            {
                result = MsgBox.ConfirmDlgYesNoCancel("数据已经发生变化, 是否保存?");
                if(result == DialogResult.Yes)
                {
                    Save();
                    // Save skips saving when ValidateTemplate rejects the rows, so DataChanged
                    // stays true; result becomes Cancel and the editor stays open with the edits
                    // intact.
                    if (DataChanged())
                    {
                        result = DialogResult.Cancel;
                    }
                }
            }
            // result stays None when there are no changes, so the editor closes. Only Cancel, or a
            // save that did not complete, keeps it open, and No closes without saving.
            if (result != DialogResult.Cancel)
            {
                Editor.Ok();
            }
        }

        private bool DataChanged()
        {
            // Compares the command log's current position with the position recorded by
            // MakeSavePoint; an inactive smModule always counts as unchanged.
            return smModule.Actived && (clModule.CommandLog as GSPCommandLog).Position != (clModule.CommandLog as GSPCommandLog).SavePoint;
        }

        private void acSave_Updating(object sender, EventArgs e)
        {
            // The Updating handlers combine each action's own EnableState with the change test:
            // Save and Cancel need pending edits, and Refresh needs none.
            acSave.Enabled = acSave.EnableState && DataChanged();
        }

        private void acCancel_Updating(object sender, EventArgs e)
        {
            acCancel.Enabled = acCancel.EnableState && DataChanged();
        }

        private void acRefresh_Updating(object sender, EventArgs e)
        {
            acRefresh.Enabled = acRefresh.EnableState && !DataChanged();
        }
        /// <summary>
        /// Fills BM and MC with fixed default text before a new row is shown. ACanInsert is left as
        /// passed, so the insert is never refused here.
        /// </summary>
        private void DoBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            ARecord.SetAsString("BM", "唯一编码");
            ARecord.SetAsString("MC", "工资项目名称");
        }
        private void DoAfterInsertRecord(IGSPRecord ARecord)
        {
            // Tags the row with this org before the helper sees it. The loop then costs one helper
            // call per RY record, because every RY record's RY_GZ detail list is passed with the
            // new row.
            ARecord.SetAsInteger("JGID", this.Module.ModuleContext.OrgID); //插入记录时，设置单位ID
            IGSPRecordList list = this.BizDB.TableByName("RY").CreateRecordList("",null);
            for (int i = 0; i < list.Count; i++)
            {
                GEPSZYGRHelper.InsertRecord(list[i].GetDetailRecords("RY_GZ", "", false), ARecord);
            }
        }
        /// <summary>
        /// Runs the same loop over RY records with DeleteRecord before the row goes. ACanDelete is
        /// not changed, so deletion always proceeds.
        /// </summary>
        private void DoBeforeDeleteRecord(IGSPRecord ARecord, ref bool ACanDelete)
        {
            IGSPRecordList list = this.BizDB.TableByName("RY").CreateRecordList("", null);
            for (int i = 0; i < list.Count; i++)
            {
                GEPSZYGRHelper.DeleteRecord(list[i].GetDetailRecords("RY_GZ", "", false), ARecord);
            }
        }
        /// <summary>
        /// Shared by the triggers on BM, MC, BDS and SFHJ. The helper receives only the field and
        /// the new value as text, with null passed as an empty string; ACanChange is not touched.
        /// </summary>
        private void DoBeforeUpdateRecord(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            IGSPRecordList list = this.BizDB.TableByName("RY").CreateRecordList("", null);
            for (int i = 0; i < list.Count; i++)
            {
                GEPSZYGRHelper.UpdateRecord(list[i].GetDetailRecords("RY_GZ", "", false), AField, 
                    ANewValue == null ? "" : ANewValue.ToString());
            }
        }

        private void DoCancel()
        {
            if(smModule.HasCommand())
            {
                GEPSException.GEPSError("模型中还有未取出的命令，某些操作未记录命名日志");
            }
            // Observers are locked while undoing, and the finally block unlocks them even if
            // UndoToSavePoint throws. Undo runs only when the log reports CanUndo.
            smModule.BeginLockObservers();
            try
            {
                if (clModule.CommandLog.CanUndo)
                {
                    clModule.CommandLog.UndoToSavePoint();
                }
            }
            finally
            {
                smModule.EndLockObservers();
            }
        }

        private void Save()
        {
            if(smModule.HasCommand())
            {
                GEPSException.GEPSError("模型中还有未取出的命令，某些操作未记录命名日志");
            }
            // Validation covers only vwGZMB's rows, which are those of this org. When it fails,
            // nothing is saved and the save point stays where it was.
            if (GEPSZYGRHelper.ValidateTemplate(vwGZMB.ViewIntf.CreateRecordList("",null)))
            {
                smModule.Save(DataState.Browse, null);
                //设置当前操作为保存点
                clModule.CommandLog.MakeSavePoint();
            }
        }
        
        private void InitGZMB()
        {
            // An org that already has rows in the view keeps them, so copying happens only the
            // first time an org opens the editor.
            if(vwGZMB.RecordCount>0)
            {
                return;
            }
            // The count is taken before appending, so only indexes 0 to count-1, the pre-existing
            // rows, are copied. For example, 3 source rows give 6 rows afterwards, and the copies
            // are not read.
            int count = tblGZMB.RecordCount;
            for (int i = 0; i < count; i++)
            {
                IGSPRecord record = tblGZMB.NewRecord();
                record.SetAsString("BM", tblGZMB.TableIntf.GetRecords(i).GetAsString("BM"));
                record.SetAsString("MC", tblGZMB.TableIntf.GetRecords(i).GetAsString("MC"));
                record.SetAsString("BDS", tblGZMB.TableIntf.GetRecords(i).GetAsString("BDS"));
                record.SetAsInteger("JGID", this.Module.ModuleContext.OrgID);
                record.SetAsBoolean("SFHJ", tblGZMB.TableIntf.GetRecords(i).GetAsBoolean("SFHJ"));
                record.SetAsInteger("_SeqNo", tblGZMB.TableIntf.GetRecords(i).GetAsInteger("_SeqNo"));
                // Tag keeps the source row's GZMBPID because the copied parent does not exist yet;
                // the second loop resolves it once every copy is appended.
                record.Tag = tblGZMB.TableIntf.GetRecords(i).GetAsInteger("GZMBPID");
                tblGZMB.Append(record);
            }
            IGSPRecordList list = tblGZMB.CreateRecordList(string.Format("JGID={0}",
                this.Module.ModuleContext.OrgID), null);
            for (int i = 0; i < list.Count; i++)
            {
                // A Tag of null or 0 means the source row had no parent, so GZMBPID is left unset.
                if (list[i].Tag != null && (int)list[i].Tag != 0)
                {
                    // Finds the source parent by ID, takes its BM, and locates the row with that
                    // BM in this org. For example, Tag 12 points to a row with BM 'A'; if this
                    // org's copy of 'A' has ID 40, GZMBPID becomes 40.
                    IGSPRecord record=tblGZMB.LocateEx(string.Format("(BM='{0}') and (JGID={1})",
                        tblGZMB.FindByID((int)list[i].Tag).GetAsString("BM"),
                        this.Module.ModuleContext.OrgID),0);
                    list[i].SetAsInteger("GZMBPID", record.ID);
                }
            }
            // Logging moves the command log past its save point, so DataChanged turns true and the
            // copies are saved at once.
            LogCommand();
            if (DataChanged())
            {
                Save();
            }
        }

        protected override void OnInitialize()
        {
            ModuleCode = "EDITOR.ZYGR.GZMBGL";
            Caption = "工资模板维护";
            base.OnInitialize();
            
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggGZMB.Active = true;
            dsModule.Active();            
            // InitGZMB reads vwGZMB, whose filter refers to @dsModule.OrgID, so it runs after
            // dsModule is activated. Because the tblGZMB triggers are attached only in
            // OnAfterLoadData, the copies it appends are not passed to the helper.
            InitGZMB();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (_afterInsertRecordHandler == null)
            {
                _afterInsertRecordHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertRecord);
            }
            if(_beforeDeleteRecordHandler==null)
            {
                _beforeDeleteRecordHandler = new TGSPBeforeDeleteRecordHandler(DoBeforeDeleteRecord);
            }
            if (_beforeInsertRecordHandler == null)
            {
                _beforeInsertRecordHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertRecord);
            }
            if(_beforeUpdateRecordHandler==null)
            {
                _beforeUpdateRecordHandler = new TGSPBeforeUpdateFieldHandler(DoBeforeUpdateRecord);
            }
            // One handler is attached per trigger, and four field triggers share
            // _beforeUpdateRecordHandler; every attachment here must have a matching detach in
            // OnDetachTriggers.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblGZMB, _afterInsertRecordHandler,
                true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblGZMB, _beforeDeleteRecordHandler,
                true, true);
            TriggerInstaller.AttachBeforeInsertRecordTrigger(tblGZMB, _beforeInsertRecordHandler,
                true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblGZMB,"BM", _beforeUpdateRecordHandler,
                true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblGZMB, "MC", _beforeUpdateRecordHandler,
                true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblGZMB, "BDS", _beforeUpdateRecordHandler,
                true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblGZMB, "SFHJ", _beforeUpdateRecordHandler,
                true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblGZMB, _afterInsertRecordHandler, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblGZMB, _beforeDeleteRecordHandler, true);
            TriggerInstaller.DetachBeforeInsertRecordTrigger(tblGZMB, _beforeInsertRecordHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblGZMB, "BM", _beforeUpdateRecordHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblGZMB, "MC", _beforeUpdateRecordHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblGZMB, "BDS", _beforeUpdateRecordHandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblGZMB, "SFHJ", _beforeUpdateRecordHandler, true);
            // The triggers are detached before the base class does its own detaching.
            base.OnDetachTriggers();
        }

        #region 自代码生成器生成

        /// <summary>
        /// Refuses the delete when a sibling under the same GZMBPID has a BDS formula containing
        /// the BM of the current or any selected item, using a plain substring test. The warning returns before any
        /// confirmation is shown.
        /// </summary>
        private void acDelGZ_Executing(object sender, EventArgs e)
        {
            IGSPRecord recordDelete = ggGZMB.GetCurRecord();
            IGSPRecordList list = tblGZMB.CreateRecordList(string.Format("GZMBPID={0}",
                recordDelete.GetAsInteger("GZMBPID")), null);
            for (int i = 0; i < list.Count; i++)
            {
                // This is a substring test, so a BM of "A1" also matches a BDS of "A10+B". The
                // current row belongs to its own sibling list, so its own BDS counts too.
                if(list[i].GetAsString("BDS").IndexOf(recordDelete.GetAsString("BM"))!=-1)
                {
                    MsgBox.WarningDlg("数据无法删除，该数据已经被其他数据引用");
                    return;
                }
            }
            IGSPRecordList selected = ggGZMB.GetSelectedRecords();
            for (int j = 0; selected != null && j < selected.Count; j++)
            {
                IGSPRecordList siblings = tblGZMB.CreateRecordList(string.Format("GZMBPID={0}",
                    selected[j].GetAsInteger("GZMBPID")), null);
                for (int i = 0; i < siblings.Count; i++)
                {
                    // Repeats the reference check for every selected row, each against its own
                    // GZMBPID siblings. A null selection skips the loop.
                    if (siblings[i].GetAsString("BDS").IndexOf(selected[j].GetAsString("BM")) != -1)
                    {
                        MsgBox.WarningDlg("数据无法删除，该数据已经被其他数据引用");
                        return;
                    }
                }
            }
            if (DialogResult.Yes == MsgBox.ConfirmDlgYesNo("是否确认要删除选中的记录？"))
            {
                IGSPRecordList deleteList = null;
                deleteList = ggGZMB.GetSelectedRecords();
                if (deleteList == null)
                {
                    return;
                }
                for (int i = 0; i < deleteList.Count; i++)
                {
                    // Each Delete fires DoBeforeDeleteRecord, giving one helper pass over all RY
                    // records per deleted row.
                    deleteList[i].Delete();
                }
                // Logging the deletes makes them count as unsaved edits that Cancel can undo.
                LogCommand();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkerTemplateFrame));
            this.gepsToolBar1 = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1CommandCancel = new C1.Win.C1Command.C1Command();
            this.c1CommandDel = new C1.Win.C1Command.C1Command();
            this.c1CommandInsert = new C1.Win.C1Command.C1Command();
            this.c1CommandMoveDown = new C1.Win.C1Command.C1Command();
            this.c1CommandMoveUp = new C1.Win.C1Command.C1Command();
            this.c1CommandQuit = new C1.Win.C1Command.C1Command();
            this.c1CommandRefresh = new C1.Win.C1Command.C1Command();
            this.c1CommandSave = new C1.Win.C1Command.C1Command();
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1btnInsert = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btnMoveUp = new C1.Win.C1Command.C1CommandLink();
            this.c1btnMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1btnSave = new C1.Win.C1Command.C1CommandLink();
            this.c1btnCancel = new C1.Win.C1Command.C1CommandLink();
            this.c1btnRefresh = new C1.Win.C1Command.C1CommandLink();
            this.c1btnQuit = new C1.Win.C1Command.C1CommandLink();
            this.ggGZMB = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsGZMB = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiGZMB = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwGZMB = new Braletor.GSP.WinForm.GSPView();
            this.tblGZMB = new Braletor.GSP.WinForm.GSPTable();
            this.acAdd = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.imgActions = new System.Windows.Forms.ImageList(this.components);
            this.acInsert = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDel = new Braletor.GSP.WinForm.Actions.GSPGridDeleteAction();
            this.acMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acSave = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acCancel = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acRefresh = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acQuit = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelGZ = new GSPGridAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acAdd);
            this.alModule.Actions.Add(this.acInsert);
            this.alModule.Actions.Add(this.acDel);
            this.alModule.Actions.Add(this.acMoveUp);
            this.alModule.Actions.Add(this.acMoveDown);
            this.alModule.Actions.Add(this.acSave);
            this.alModule.Actions.Add(this.acCancel);
            this.alModule.Actions.Add(this.acRefresh);
            this.alModule.Actions.Add(this.acQuit);
            this.alModule.Actions.Add(this.acDelGZ);
            this.alModule.ImageList = this.imgActions;
            // 
            // gepsToolBar1
            // 
            this.gepsToolBar1.AccessibleName = "Tool Bar";
            this.gepsToolBar1.AutoSize = false;
            this.gepsToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gepsToolBar1.BackgroundImage")));
            this.gepsToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gepsToolBar1.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.gepsToolBar1.CommandHolder = this.c1CommandHolder1;
            this.gepsToolBar1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnInsert,
            this.c1btnDelete,
            this.c1btnMoveUp,
            this.c1btnMoveDown,
            this.c1btnSave,
            this.c1btnCancel,
            this.c1btnRefresh,
            this.c1btnQuit});
            this.gepsToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gepsToolBar1.Location = new System.Drawing.Point(0, 0);
            this.gepsToolBar1.Margin = new System.Windows.Forms.Padding(0);
            this.gepsToolBar1.Movable = false;
            this.gepsToolBar1.Name = "gepsToolBar1";
            this.gepsToolBar1.Size = new System.Drawing.Size(592, 23);
            this.gepsToolBar1.Text = "gepsToolBar1";
            this.gepsToolBar1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.gepsToolBar1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Black;
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandAdd);
            this.c1CommandHolder1.Commands.Add(this.c1CommandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveDown);
            this.c1CommandHolder1.Commands.Add(this.c1CommandMoveUp);
            this.c1CommandHolder1.Commands.Add(this.c1CommandQuit);
            this.c1CommandHolder1.Commands.Add(this.c1CommandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSave);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1CommandAdd
            // 
            this.alModule.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增工资项";
            // 
            // c1CommandCancel
            // 
            this.alModule.SetAction(this.c1CommandCancel, this.acCancel);
            this.c1CommandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandCancel.Image")));
            this.c1CommandCancel.Name = "c1CommandCancel";
            this.c1CommandCancel.Text = "取消";
            // 
            // c1CommandDel
            // 
            this.alModule.SetAction(this.c1CommandDel, this.acDelGZ);
            this.c1CommandDel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDel.Image")));
            this.c1CommandDel.Name = "c1CommandDel";
            this.c1CommandDel.Text = "删除工资项";
            // 
            // c1CommandInsert
            // 
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Name = "c1CommandInsert";
            this.c1CommandInsert.Text = "插入工资项";
            // 
            // c1CommandMoveDown
            // 
            this.alModule.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            this.c1CommandMoveDown.Name = "c1CommandMoveDown";
            this.c1CommandMoveDown.Text = "gspMoveDownAction1";
            // 
            // c1CommandMoveUp
            // 
            this.alModule.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            this.c1CommandMoveUp.Name = "c1CommandMoveUp";
            this.c1CommandMoveUp.Text = "gspMoveUpAction1";
            // 
            // c1CommandQuit
            // 
            this.alModule.SetAction(this.c1CommandQuit, this.acQuit);
            this.c1CommandQuit.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandQuit.Image")));
            this.c1CommandQuit.Name = "c1CommandQuit";
            this.c1CommandQuit.Text = "关闭";
            // 
            // c1CommandRefresh
            // 
            this.alModule.SetAction(this.c1CommandRefresh, this.acRefresh);
            this.c1CommandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandRefresh.Image")));
            this.c1CommandRefresh.Name = "c1CommandRefresh";
            this.c1CommandRefresh.Text = "刷新";
            // 
            // c1CommandSave
            // 
            this.alModule.SetAction(this.c1CommandSave, this.acSave);
            this.c1CommandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSave.Image")));
            this.c1CommandSave.Name = "c1CommandSave";
            this.c1CommandSave.Text = "保存";
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnAdd.Command = this.c1CommandAdd;
            this.c1btnAdd.OwnerDraw = true;
            // 
            // c1btnInsert
            // 
            this.c1btnInsert.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnInsert.Command = this.c1CommandInsert;
            this.c1btnInsert.OwnerDraw = true;
            this.c1btnInsert.SortOrder = 1;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDel;
            this.c1btnDelete.OwnerDraw = true;
            this.c1btnDelete.SortOrder = 2;
            // 
            // c1btnMoveUp
            // 
            this.c1btnMoveUp.Command = this.c1CommandMoveUp;
            this.c1btnMoveUp.OwnerDraw = true;
            this.c1btnMoveUp.SortOrder = 3;
            // 
            // c1btnMoveDown
            // 
            this.c1btnMoveDown.Command = this.c1CommandMoveDown;
            this.c1btnMoveDown.OwnerDraw = true;
            this.c1btnMoveDown.SortOrder = 4;
            // 
            // c1btnSave
            // 
            this.c1btnSave.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSave.Command = this.c1CommandSave;
            this.c1btnSave.OwnerDraw = true;
            this.c1btnSave.SortOrder = 5;
            // 
            // c1btnCancel
            // 
            this.c1btnCancel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnCancel.Command = this.c1CommandCancel;
            this.c1btnCancel.OwnerDraw = true;
            this.c1btnCancel.SortOrder = 6;
            // 
            // c1btnRefresh
            // 
            this.c1btnRefresh.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnRefresh.Command = this.c1CommandRefresh;
            this.c1btnRefresh.OwnerDraw = true;
            this.c1btnRefresh.SortOrder = 7;
            // 
            // c1btnQuit
            // 
            this.c1btnQuit.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnQuit.Command = this.c1CommandQuit;
            this.c1btnQuit.OwnerDraw = true;
            this.c1btnQuit.SortOrder = 8;
            // 
            // ggGZMB
            // 
            this.ggGZMB.ConfigPath = null;
            this.ggGZMB.DataSource = this.dsGZMB;
            this.ggGZMB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggGZMB.EnableExpr = null;
            this.ggGZMB.ExtendObject = null;
            this.ggGZMB.GridName = null;
            this.ggGZMB.imageList = null;
            this.ggGZMB.InLoadRowState = false;
            this.ggGZMB.Location = new System.Drawing.Point(0, 23);
            this.ggGZMB.Name = "ggGZMB";
            this.ggGZMB.Owner = this;
            this.ggGZMB.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Config;
            this.ggGZMB.PersistentValue = "GZMB.GSF";
            this.ggGZMB.ReadonlyExpr = null;
            this.ggGZMB.Size = new System.Drawing.Size(592, 297);
            this.ggGZMB.TabIndex = 1;
            this.ggGZMB.Text = "gepsGrid1";
            this.ggGZMB.VisibleExpr = null;
            // 
            // dsGZMB
            // 
            this.dsGZMB.Name = "dsGZMB";
            this.dsGZMB.Owner = this;
            this.dsGZMB.ViewProviders.AddRange(new Braletor.GSP.WinForm.GSPViewProviderItem[] {
            this.vpiGZMB});
            // 
            // vpiGZMB
            // 
            this.vpiGZMB.Filter = "";
            this.vpiGZMB.ForeignKeyFieldName = "";
            this.vpiGZMB.MasterPrimaryKeyFieldName = "";
            this.vpiGZMB.Name = "vpiGZMB";
            this.vpiGZMB.Owner = this.dsGZMB.ViewProviders;
            this.vpiGZMB.ParentKeyFieldName = "";
            this.vpiGZMB.PrimaryKeyFieldName = "";
            this.vpiGZMB.ViewProvider = this.vwGZMB;
            // 
            // vwGZMB
            // 
            this.vwGZMB.Filter = "JGID = @dsModule.OrgID";
            this.vwGZMB.Name = "vwGZMB";
            this.vwGZMB.Owner = this;
            this.vwGZMB.Table = this.tblGZMB;
            // 
            // tblGZMB
            // 
            this.tblGZMB.Database = this.dbModule;
            this.tblGZMB.Name = "tblGZMB";
            this.tblGZMB.Owner = this;
            this.tblGZMB.TableName = "ZY_GZMB";
            // 
            // acAdd
            // 
            this.acAdd.DataSource = this.dsGZMB;
            this.acAdd.EnableExpr = "not IsNull(@dsGZMB.GZMBPID)";
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 6;
            this.acAdd.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.After;
            this.acAdd.Name = "acAdd";
            this.acAdd.OrderFieldName = null;
            this.acAdd.Owner = this;
            this.acAdd.Text = "新增工资项";
            this.acAdd.ViewProvider = this.vwGZMB;
            this.acAdd.VisibleExpr = null;
            // 
            // imgActions
            // 
            this.imgActions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgActions.ImageStream")));
            this.imgActions.TransparentColor = System.Drawing.Color.Magenta;
            this.imgActions.Images.SetKeyName(0, "0.bmp");
            this.imgActions.Images.SetKeyName(1, "1.bmp");
            this.imgActions.Images.SetKeyName(2, "2.bmp");
            this.imgActions.Images.SetKeyName(3, "3.bmp");
            this.imgActions.Images.SetKeyName(4, "4.bmp");
            this.imgActions.Images.SetKeyName(5, "5.bmp");
            this.imgActions.Images.SetKeyName(6, "6.bmp");
            this.imgActions.Images.SetKeyName(7, "7.bmp");
            this.imgActions.Images.SetKeyName(8, "8.bmp");
            this.imgActions.Images.SetKeyName(9, "9.bmp");
            this.imgActions.Images.SetKeyName(10, "10.bmp");
            this.imgActions.Images.SetKeyName(11, "11.bmp");
            this.imgActions.Images.SetKeyName(12, "12.bmp");
            this.imgActions.Images.SetKeyName(13, "13.bmp");
            this.imgActions.Images.SetKeyName(14, "14.bmp");
            this.imgActions.Images.SetKeyName(15, "15.bmp");
            this.imgActions.Images.SetKeyName(16, "16.bmp");
            this.imgActions.Images.SetKeyName(17, "17.bmp");
            this.imgActions.Images.SetKeyName(18, "18.bmp");
            this.imgActions.Images.SetKeyName(19, "19.bmp");
            this.imgActions.Images.SetKeyName(20, "20.bmp");
            this.imgActions.Images.SetKeyName(21, "21.bmp");
            this.imgActions.Images.SetKeyName(22, "22.bmp");
            this.imgActions.Images.SetKeyName(23, "23.bmp");
            this.imgActions.Images.SetKeyName(24, "24.bmp");
            this.imgActions.Images.SetKeyName(25, "25.bmp");
            this.imgActions.Images.SetKeyName(26, "26.bmp");
            this.imgActions.Images.SetKeyName(27, "27.bmp");
            this.imgActions.Images.SetKeyName(28, "28.bmp");
            this.imgActions.Images.SetKeyName(29, "29.bmp");
            this.imgActions.Images.SetKeyName(30, "30.bmp");
            this.imgActions.Images.SetKeyName(31, "31.bmp");
            this.imgActions.Images.SetKeyName(32, "32.bmp");
            this.imgActions.Images.SetKeyName(33, "33.bmp");
            this.imgActions.Images.SetKeyName(34, "34.bmp");
            this.imgActions.Images.SetKeyName(35, "35.bmp");
            this.imgActions.Images.SetKeyName(36, "36.bmp");
            this.imgActions.Images.SetKeyName(37, "37.bmp");
            this.imgActions.Images.SetKeyName(38, "38.bmp");
            this.imgActions.Images.SetKeyName(39, "39.bmp");
            this.imgActions.Images.SetKeyName(40, "40.bmp");
            this.imgActions.Images.SetKeyName(41, "41.bmp");
            this.imgActions.Images.SetKeyName(42, "42.bmp");
            this.imgActions.Images.SetKeyName(43, "43.bmp");
            this.imgActions.Images.SetKeyName(44, "44.bmp");
            this.imgActions.Images.SetKeyName(45, "45.bmp");
            this.imgActions.Images.SetKeyName(46, "46.bmp");
            this.imgActions.Images.SetKeyName(47, "47.bmp");
            this.imgActions.Images.SetKeyName(48, "48.bmp");
            this.imgActions.Images.SetKeyName(49, "49.bmp");
            this.imgActions.Images.SetKeyName(50, "50.bmp");
            this.imgActions.Images.SetKeyName(51, "51.bmp");
            this.imgActions.Images.SetKeyName(52, "52.bmp");
            this.imgActions.Images.SetKeyName(53, "53.bmp");
            this.imgActions.Images.SetKeyName(54, "54.bmp");
            this.imgActions.Images.SetKeyName(55, "55.bmp");
            this.imgActions.Images.SetKeyName(56, "56.bmp");
            this.imgActions.Images.SetKeyName(57, "57.bmp");
            this.imgActions.Images.SetKeyName(58, "58.bmp");
            this.imgActions.Images.SetKeyName(59, "59.bmp");
            this.imgActions.Images.SetKeyName(60, "60.bmp");
            this.imgActions.Images.SetKeyName(61, "61.bmp");
            this.imgActions.Images.SetKeyName(62, "62.bmp");
            this.imgActions.Images.SetKeyName(63, "63.bmp");
            this.imgActions.Images.SetKeyName(64, "64.bmp");
            this.imgActions.Images.SetKeyName(65, "65.bmp");
            this.imgActions.Images.SetKeyName(66, "66.bmp");
            this.imgActions.Images.SetKeyName(67, "67.bmp");
            this.imgActions.Images.SetKeyName(68, "68.bmp");
            this.imgActions.Images.SetKeyName(69, "69.bmp");
            this.imgActions.Images.SetKeyName(70, "70.bmp");
            this.imgActions.Images.SetKeyName(71, "71.bmp");
            this.imgActions.Images.SetKeyName(72, "72.bmp");
            this.imgActions.Images.SetKeyName(73, "73.bmp");
            this.imgActions.Images.SetKeyName(74, "74.bmp");
            this.imgActions.Images.SetKeyName(75, "75.bmp");
            this.imgActions.Images.SetKeyName(76, "76.bmp");
            this.imgActions.Images.SetKeyName(77, "77.bmp");
            this.imgActions.Images.SetKeyName(78, "78.bmp");
            this.imgActions.Images.SetKeyName(79, "79.bmp");
            this.imgActions.Images.SetKeyName(80, "80.bmp");
            this.imgActions.Images.SetKeyName(81, "81.bmp");
            this.imgActions.Images.SetKeyName(82, "82.bmp");
            this.imgActions.Images.SetKeyName(83, "83.bmp");
            this.imgActions.Images.SetKeyName(84, "84.bmp");
            this.imgActions.Images.SetKeyName(85, "85.bmp");
            this.imgActions.Images.SetKeyName(86, "86.bmp");
            this.imgActions.Images.SetKeyName(87, "87.bmp");
            this.imgActions.Images.SetKeyName(88, "88.bmp");
            this.imgActions.Images.SetKeyName(89, "89.bmp");
            this.imgActions.Images.SetKeyName(90, "90.bmp");
            this.imgActions.Images.SetKeyName(91, "91.bmp");
            this.imgActions.Images.SetKeyName(92, "92.bmp");
            this.imgActions.Images.SetKeyName(93, "93.bmp");
            this.imgActions.Images.SetKeyName(94, "94.bmp");
            this.imgActions.Images.SetKeyName(95, "95.bmp");
            this.imgActions.Images.SetKeyName(96, "96.bmp");
            this.imgActions.Images.SetKeyName(97, "97.bmp");
            this.imgActions.Images.SetKeyName(98, "98.bmp");
            this.imgActions.Images.SetKeyName(99, "99.bmp");
            this.imgActions.Images.SetKeyName(100, "100.bmp");
            this.imgActions.Images.SetKeyName(101, "101.bmp");
            this.imgActions.Images.SetKeyName(102, "102.bmp");
            this.imgActions.Images.SetKeyName(103, "103.bmp");
            this.imgActions.Images.SetKeyName(104, "104.bmp");
            this.imgActions.Images.SetKeyName(105, "105.bmp");
            this.imgActions.Images.SetKeyName(106, "106.bmp");
            this.imgActions.Images.SetKeyName(107, "107.bmp");
            this.imgActions.Images.SetKeyName(108, "108.bmp");
            this.imgActions.Images.SetKeyName(109, "109.bmp");
            this.imgActions.Images.SetKeyName(110, "110.bmp");
            this.imgActions.Images.SetKeyName(111, "111.bmp");
            this.imgActions.Images.SetKeyName(112, "112.bmp");
            this.imgActions.Images.SetKeyName(113, "113.bmp");
            this.imgActions.Images.SetKeyName(114, "114.bmp");
            this.imgActions.Images.SetKeyName(115, "115.bmp");
            this.imgActions.Images.SetKeyName(116, "116.bmp");
            this.imgActions.Images.SetKeyName(117, "117.bmp");
            this.imgActions.Images.SetKeyName(118, "118.bmp");
            this.imgActions.Images.SetKeyName(119, "119.bmp");
            this.imgActions.Images.SetKeyName(120, "120.bmp");
            this.imgActions.Images.SetKeyName(121, "121.bmp");
            this.imgActions.Images.SetKeyName(122, "122.bmp");
            this.imgActions.Images.SetKeyName(123, "123.bmp");
            this.imgActions.Images.SetKeyName(124, "124.bmp");
            this.imgActions.Images.SetKeyName(125, "125.bmp");
            this.imgActions.Images.SetKeyName(126, "126.bmp");
            this.imgActions.Images.SetKeyName(127, "127.bmp");
            this.imgActions.Images.SetKeyName(128, "128.bmp");
            this.imgActions.Images.SetKeyName(129, "129.bmp");
            this.imgActions.Images.SetKeyName(130, "130.bmp");
            this.imgActions.Images.SetKeyName(131, "131.bmp");
            this.imgActions.Images.SetKeyName(132, "132.bmp");
            this.imgActions.Images.SetKeyName(133, "133.bmp");
            this.imgActions.Images.SetKeyName(134, "134.bmp");
            this.imgActions.Images.SetKeyName(135, "135.bmp");
            this.imgActions.Images.SetKeyName(136, "136.bmp");
            this.imgActions.Images.SetKeyName(137, "137.bmp");
            this.imgActions.Images.SetKeyName(138, "138.bmp");
            this.imgActions.Images.SetKeyName(139, "139.bmp");
            this.imgActions.Images.SetKeyName(140, "140.bmp");
            this.imgActions.Images.SetKeyName(141, "141.bmp");
            this.imgActions.Images.SetKeyName(142, "142.bmp");
            this.imgActions.Images.SetKeyName(143, "143.bmp");
            this.imgActions.Images.SetKeyName(144, "144.bmp");
            this.imgActions.Images.SetKeyName(145, "145.bmp");
            this.imgActions.Images.SetKeyName(146, "146.bmp");
            this.imgActions.Images.SetKeyName(147, "147.bmp");
            this.imgActions.Images.SetKeyName(148, "148.bmp");
            // 
            // acInsert
            // 
            this.acInsert.DataSource = this.dsGZMB;
            this.acInsert.EnableExpr = "not IsNull(@dsGZMB.GZMBPID)";
            this.acInsert.Image = ((System.Drawing.Image)(resources.GetObject("acInsert.Image")));
            this.acInsert.ImageIndex = 57;
            this.acInsert.Name = "acInsert";
            this.acInsert.OrderFieldName = null;
            this.acInsert.Owner = this;
            this.acInsert.Text = "插入工资项";
            this.acInsert.ViewProvider = this.vwGZMB;
            this.acInsert.VisibleExpr = null;
            // 
            // acDel
            // 
            this.acDel.ConfirmMsg = "确定要删除选定的记录吗";
            this.acDel.EnableExpr = "not IsNull(@dsGZMB.GZMBPID)";
            this.acDel.Grid = this.ggGZMB;
            this.acDel.Image = ((System.Drawing.Image)(resources.GetObject("acDel.Image")));
            this.acDel.ImageIndex = 7;
            this.acDel.Name = "acDel";
            this.acDel.Owner = this;
            this.acDel.Text = "删除工资项";
            this.acDel.VisibleExpr = null;
            // 
            // acMoveUp
            // 
            this.acMoveUp.DataSource = this.dsGZMB;
            this.acMoveUp.EnableExpr = null;
            this.acMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acMoveUp.Image")));
            this.acMoveUp.ImageIndex = 50;
            this.acMoveUp.Name = "acMoveUp";
            this.acMoveUp.OrderFieldName = null;
            this.acMoveUp.Owner = this;
            this.acMoveUp.Text = "gspMoveUpAction1";
            this.acMoveUp.VisibleExpr = null;
            // 
            // acMoveDown
            // 
            this.acMoveDown.DataSource = this.dsGZMB;
            this.acMoveDown.EnableExpr = null;
            this.acMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveDown.Image")));
            this.acMoveDown.ImageIndex = 51;
            this.acMoveDown.Name = "acMoveDown";
            this.acMoveDown.OrderFieldName = null;
            this.acMoveDown.Owner = this;
            this.acMoveDown.Text = "gspMoveDownAction1";
            this.acMoveDown.VisibleExpr = null;
            // 
            // acSave
            // 
            this.acSave.EnableExpr = null;
            this.acSave.Image = ((System.Drawing.Image)(resources.GetObject("acSave.Image")));
            this.acSave.ImageIndex = 2;
            this.acSave.Name = "acSave";
            this.acSave.Owner = this;
            this.acSave.Text = "保存";
            this.acSave.VisibleExpr = null;
            this.acSave.Executing += new System.EventHandler(this.acSave_Executing);
            this.acSave.Updating += new System.EventHandler(this.acSave_Updating);
            // 
            // acCancel
            // 
            this.acCancel.EnableExpr = null;
            this.acCancel.Image = ((System.Drawing.Image)(resources.GetObject("acCancel.Image")));
            this.acCancel.ImageIndex = 3;
            this.acCancel.Name = "acCancel";
            this.acCancel.Owner = this;
            this.acCancel.Text = "取消";
            this.acCancel.VisibleExpr = null;
            this.acCancel.Executing += new System.EventHandler(this.acCancel_Executing);
            this.acCancel.Updating += new System.EventHandler(this.acCancel_Updating);
            // 
            // acRefresh
            // 
            this.acRefresh.EnableExpr = null;
            this.acRefresh.Image = ((System.Drawing.Image)(resources.GetObject("acRefresh.Image")));
            this.acRefresh.ImageIndex = 4;
            this.acRefresh.Name = "acRefresh";
            this.acRefresh.Owner = this;
            this.acRefresh.Text = "刷新";
            this.acRefresh.VisibleExpr = null;
            this.acRefresh.Executing += new System.EventHandler(this.acRefresh_Executing);
            this.acRefresh.Updating += new System.EventHandler(this.acRefresh_Updating);
            // 
            // acQuit
            // 
            this.acQuit.EnableExpr = null;
            this.acQuit.Image = ((System.Drawing.Image)(resources.GetObject("acQuit.Image")));
            this.acQuit.ImageIndex = 0;
            this.acQuit.Name = "acQuit";
            this.acQuit.Owner = this;
            this.acQuit.Text = "关闭";
            this.acQuit.VisibleExpr = null;
            this.acQuit.Executing += new System.EventHandler(this.acQuit_Executing);
            // 
            // acDelGZ
            // 
            this.acDelGZ.EnableExpr = "not IsNull(@dsGZMB.GZMBPID)";
            this.acDelGZ.Grid = this.ggGZMB;
            this.acDelGZ.Image = ((System.Drawing.Image)(resources.GetObject("acDelGZ.Image")));
            this.acDelGZ.ImageIndex = 7;
            this.acDelGZ.Name = "acDelGZ";
            this.acDelGZ.Owner = this;
            this.acDelGZ.Text = "删除工资项";
            this.acDelGZ.VisibleExpr = null;
            this.acDelGZ.Executing += new System.EventHandler(this.acDelGZ_Executing);
            // 
            // WorkerTemplateFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.ggGZMB);
            this.Controls.Add(this.gepsToolBar1);
            this.Name = "WorkerTemplateFrame";
            this.Size = new System.Drawing.Size(592, 320);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
