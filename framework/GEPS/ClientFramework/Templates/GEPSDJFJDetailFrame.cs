using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Attachments of a bill: the rows of tblBillDetail (DJ_FJ: DJID, FileID, MC) of the current bill, each
    /// pointing at a file of the file service by FileID. Files are added from disk (one row each) or imported into the
    /// current row, viewed, edited, saved elsewhere, cleared and deleted; the rows are saved with the bill.</summary>
    [GEPSTypeRegister(GEPSType.gtFile, Key = "TGEPSDJFJDetailFrame", DisplayName = "单据附件")]
    public partial class GEPSDJFJDetailFrame : GEPSModuleDetailFrame
    {
        private readonly TGSPBeforeInsertRecordHandler FBeforeInsertHandler;
        private readonly TGSPAfterUpdateFieldHandler FAfterUpdateFileIDHandler;
        private readonly TGSPAfterDeleteRecordHandler FAfterDeleteHandler;
        private IGSPTable FTriggerTable;

        public GEPSDJFJDetailFrame()
        {
            FBeforeInsertHandler = new TGSPBeforeInsertRecordHandler(DoBeforeInsertRecord);
            FAfterUpdateFileIDHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateFileID);
            FAfterDeleteHandler = new TGSPAfterDeleteRecordHandler(OnDeletedAttachment);
            InitializeFJComponent();
            ThisOpenFileDialog = new OpenFileDialog { Multiselect = true, Filter = "所有文件(*.*)|*.*" };
            acAddEmpty.Executing += (s, e) => AddEmpty();
            acAddFromDisk.Executing += (s, e) => AddFromDisk();
            acImportFJ.Executing += (s, e) => OnImportFJ();
            acClearFile.Executing += (s, e) => OnClearFile();
            acEdit.Executing += (s, e) => FileService.EditFile(CurrentFileRecord, true);
            acView.Executing += (s, e) => FileService.ViewFile(CurrentFileRecord);
            acSaveAs.Executing += (s, e) => FileService.SaveAsFile(CurrentFileRecord);
            acEdit.Updating += acEdit_Update;
            acImportFJ.Updating += acImportFJ_Update;
            c1CommandAddTemplate.Popup += OnC1CommandAddPopup;
            c1CommandAddEmpty.Popup += (s, e) => OnAddEmptyPopup();
        }

        /// <summary>Raised before attachment rows are added (once the file is chosen), so a host can make the bill they join.</summary>
        public event EventHandler Added;

        public OpenFileDialog ThisOpenFileDialog { get; set; }

        public GEPSBillFrame BillFrame
        {
            get { return base.Owner as GEPSBillFrame; }
        }

        public IGEPSBill CurrentBill
        {
            get { return BillFrame == null ? null : BillFrame.CurrentBill; }
        }

        public GEPSDataSource DataSource
        {
            get { return dsBillDetail; }
        }

        public GSPTable TblBillDetail
        {
            get { return tblBillDetail; }
        }

        public Braletor.GSP.WinForm.Grids.GSPDBGrid Grid
        {
            get { return ggBillDetail; }
        }

        /// <summary>File record of the current attachment row (null when it has none).</summary>
        public IGSPRecord CurrentFileRecord
        {
            get { return GetCurrentFileRecord(); }
        }

        protected virtual IGSPRecord GetCurrentFileRecord()
        {
            IGSPRecord LRow = dsBillDetail.CurrentRecord;
            return LRow == null || LRow.GetIsNull("FileID") ? null : FileService.FileTable.FindByID(LRow.GetAsInteger("FileID"));
        }

        /// <summary>The attachment rows of the current bill.</summary>
        protected virtual IGSPRecordList GetFJRecords()
        {
            return vwBillDetail.ViewIntf.CreateRecordList("");
        }

        /// <summary>Field of the attachment rows that holds the owner's key (also read from @dsBillList).</summary>
        protected virtual string GetForeignKeyForMasterTable()
        {
            return "DJID";
        }

        /// <summary>Table of earlier versions of the attachments (none here).</summary>
        protected virtual string GetFJHistoryTableName()
        {
            return "";
        }

        protected virtual bool HasAddAttachmentRightInAudit()
        {
            return false;
        }

        protected virtual bool HasEditAttachmentRightInAudit(IGSPRecord ARecord)
        {
            return false;
        }

        /// <summary>True when inserts replayed by undo/redo skip DoBeforeInsertRecord.</summary>
        protected virtual bool IgnoreInUndoRedoOfBeforeInsertRecordHandler
        {
            get { return false; }
        }

        /// <summary>True for documents (Word, Excel, text) by the file name's extension.</summary>
        public bool IsDocFile(IGSPRecord AFileRecord)
        {
            string LExt = AFileRecord == null ? "" : Path.GetExtension(AFileRecord.GetAsString("MC")).ToLowerInvariant();
            return Array.IndexOf(new[] { ".doc", ".docx", ".xls", ".xlsx", ".rtf", ".txt", ".wps" }, LExt) >= 0;
        }

        /// <summary>Folder for local copies, ending with a separator.</summary>
        public string TempPath()
        {
            string LPath = Path.Combine(Path.GetTempPath(), "GEPS") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(LPath);
            return LPath;
        }

        /// <summary>Writes into each attachment row's HasFullEditAttachRight (where the table has that field) whether the
        /// row stays editable on the audited bill (HasEditAttachmentRightInAudit).</summary>
        public void CalculateFullEditAttachRight()
        {
            IGSPTable LTable = tblBillDetail.TableIntf;
            if (LTable == null || LTable.TableSchema.FieldSchemas.Find("HasFullEditAttachRight") == null)
                return;
            IGSPRecordList LRows = GetFJRecords();
            for (int i = 0; i < LRows.Count; i++)
                if (LRows[i].GetAsBoolean("HasFullEditAttachRight") != HasEditAttachmentRightInAudit(LRows[i]))
                    LRows[i].SetAsBoolean("HasFullEditAttachRight", !LRows[i].GetAsBoolean("HasFullEditAttachRight"));
        }

        /// <summary>Compares the file AFileID (e.g. the template the row came from) with the current row's file and
        /// says whether their contents are the same.</summary>
        protected void CompareWithCurFile(int AFileID)
        {
            string LOther = FileService.LoadFile(FileService.FileTable.FindByID(AFileID));
            string LCurrent = FileService.LoadFile(CurrentFileRecord);
            if (LOther == null || LCurrent == null)
                MsgBox.PromptDlg("找不到要比较的文件。");
            else if (File.ReadAllBytes(LOther).SequenceEqual(File.ReadAllBytes(LCurrent)))
                MsgBox.PromptDlg("附件与范本内容相同。");
            else
                MsgBox.PromptDlg("附件与范本内容不同。");
        }

        /// <summary>Sets the enable expression of every attachment-changing action to AExpr.</summary>
        public void UpdateActionEnableExpr(string AExpr)
        {
            foreach (Braletor.GSP.WinForm.Actions.Action LAction in new Braletor.GSP.WinForm.Actions.Action[] { acAdd, acAddEmpty, acAddFromDisk, acImportFJ, acClearFile, acEdit, acDelete, acMoveUp, acMoveDown })
                LAction.EnableExpr = AExpr;
        }

        #region Adding and changing attachments

        /// <summary>A custom document bill is made by adding its document (新建一条检查项记录): without a current bill, a new one,
        /// which comes with its document row (GEPSZDYWDDJFrame.OnNew); true when it did.</summary>
        private bool NewDocumentBill()
        {
            return BillFrame is GEPSZDYWDDJFrame && CurrentBill.IsEmpty && BillFrame.NewBill() != null;
        }

        /// <summary>Adds an attachment row for the file AFileName to the current bill; returns the row. A custom document
        /// bill's one row without a file takes the file instead, keeping its name where it has one (JXZHJC's 检查项目).</summary>
        public IGSPRecord AddAttachment(string AFileName)
        {
            IGSPRecord LFile;
            if (!FileService.AddFile(AFileName, out LFile))
                return null;
            IGSPRecord LRow = FileLessRow();
            if (LRow != null && LRow.GetAsString("MC") != "")
                dsBillDetail.MoveTo(LRow);
            else
            {
                AddRow();
                LRow = dsBillDetail.CurrentRecord;
                LRow.SetAsString("MC", Path.GetFileNameWithoutExtension(AFileName));
            }
            LRow.SetAsInteger("FileID", LFile.ID);
            return LRow;
        }

        private void AddFromDisk()
        {
            if (ThisOpenFileDialog.ShowDialog() != DialogResult.OK)
                return;
            Added?.Invoke(this, EventArgs.Empty);
            foreach (string LName in ThisOpenFileDialog.FileNames)
                AddAttachment(LName);
            LogCommand();
        }

        /// <summary>A custom document bill's one row while it has no file (the row 新增 gave it), else null.</summary>
        private IGSPRecord FileLessRow()
        {
            IGSPRecordList LRows = BillFrame is GEPSZDYWDDJFrame && !CurrentBill.IsEmpty ? GetFJRecords() : null;
            return LRows == null || LRows.Count != 1 || !LRows[0].GetIsNull("FileID") ? null : LRows[0];
        }

        /// <summary>Makes the row an add fills current: a custom document bill's one row while it has neither a file nor a
        /// name (the row 新增 gave it) rather than a second; else a new row (a new bill's when there is none).</summary>
        private void AddRow()
        {
            IGSPRecord LRow = FileLessRow();
            if (LRow != null && LRow.GetAsString("MC") == "")
                dsBillDetail.MoveTo(LRow);
            else if (!NewDocumentBill())
                acAdd.Execute();
        }

        /// <summary>Adds an attachment row without a file (acAddEmpty).</summary>
        private void AddEmpty()
        {
            Added?.Invoke(this, EventArgs.Empty);
            AddRow();
            LogCommand();
        }

        /// <summary>The row src's pick filled that carries the bill's 名称 (OnAdd), till the picker closes.</summary>
        private IGSPRecord FFilled;

        /// <summary>src's add of a picked document (JXZXJCZG/JXZHJCZG 选择检查项: 新建一条检查项记录, then it names the bill's row
        /// without a file 无): a custom document bill whose one row has no file yet (the row 新增 gave it) has that row filled,
        /// and a row carrying the bill's 名称 keeps it (AfterCloseEditor); else as acAddEmpty.</summary>
        public void OnAdd()
        {
            IGSPRecord LRow = FileLessRow();
            if (LRow == null)
                AddEmpty();
            else if (LRow.GetAsString("MC") != "" && LRow.GetAsString("MC") == CurrentBill.DataRecord.GetAsString("MC"))
                FFilled = LRow;
        }

        public override void AfterCloseEditor(GEPSCloseEditorType ACloseType, string AEditorCode)
        {
            base.AfterCloseEditor(ACloseType, AEditorCode);
            if (FFilled != null)
            {
                FFilled.SetAsString("MC", CurrentBill.DataRecord.GetAsString("MC"));
                LogCommand();
            }
            FFilled = null;
        }

        /// <summary>Asks for a file and puts it into the current row (replacing its file).</summary>
        protected virtual void OnImportFJ()
        {
            IGSPRecord LRow = dsBillDetail.CurrentRecord;
            IGSPRecord LFile;
            if (LRow == null || !FileService.NewFile(out LFile, ThisOpenFileDialog.Filter))
                return;
            IGSPRecord LOld = CurrentFileRecord;
            LRow.SetAsInteger("FileID", LFile.ID);
            if (LOld != null)
                FileService.RemoveFile(LOld);
            LogCommand();
        }

        /// <summary>Takes the file out of the current row (the row stays).</summary>
        protected virtual void OnClearFile()
        {
            IGSPRecord LFile = CurrentFileRecord;
            if (LFile == null)
                return;
            dsBillDetail.CurrentRecord.SetIsNull("FileID", true);
            FileService.RemoveFile(LFile);
            LogCommand();
        }

        /// <summary>An attachment row was deleted: its file goes too.</summary>
        protected virtual void OnDeletedAttachment(IGSPRecord ARecord)
        {
            if (!ARecord.GetIsNull("FileID"))
                FileService.RemoveFile(FileService.FileTable.FindByID(ARecord.GetAsInteger("FileID")));
        }

        /// <summary>FileID of a row changed.</summary>
        protected virtual void OnAfterUpdateFileID(IGSPField AField, bool AIsExprUpdate)
        {
        }

        protected virtual void DoBeforeInsertRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
        }

        protected virtual void acEdit_Update(object ASender, EventArgs AArgs)
        {
        }

        protected virtual void acImportFJ_Update(object ASender, EventArgs AArgs)
        {
        }

        protected virtual void OnC1CommandAddPopup(object ASender, EventArgs AArgs)
        {
        }

        protected virtual void OnAddEmptyPopup()
        {
        }

        #endregion

        #region Life cycle

        /// <summary>Shows the rows of the owner's current record: FK = @dsBillList.FK (subclasses add folder filters).</summary>
        protected virtual void OnBuildFilter(bool AIncludeChilds)
        {
            vwBillDetail.Filter = string.Format("{0} = @dsBillList.{0}", GetForeignKeyForMasterTable());
        }

        /// <summary>Sets up the module's browse view of the attachments (none here); called when the module is opened for browsing.</summary>
        protected virtual void OnInitModuleBrowseView()
        {
        }

        /// <summary>After the page's data was loaded and activated.</summary>
        protected virtual void OnActive()
        {
        }

        protected internal override void OnInit()
        {
            base.OnInit();
            foreach (Braletor.GSP.WinForm.GSPTable LTable in new[] { tblBillDetail, tblFileInfo, tblFJML })
                if (LTable.Database == null)
                    LTable.Database = BizDB;
            gspFieldValueItem1.FieldName = GetForeignKeyForMasterTable();
            gspFieldValueItem1.FieldVal = "@dsBillList." + GetForeignKeyForMasterTable();
        }

        protected internal override void OnInitialize()
        {
            base.OnInitialize();
            OnBuildFilter(true);
            if (MasterFrame != null && MasterFrame.ViewMode == ViewMode.BrowseMode)
                OnInitModuleBrowseView();
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            if (BizModel.ModelIntf.FindTable(tblBillDetail.TableName) == null)
                Braletor.GEPS.ServiceAgent.GEPSServiceAgent.LoadTable(BizModel.ModelIntf, tblBillDetail.TableName, null, null);
            // a page whose rows are reached through their master items (DBGFML's categories) and no filter: rows of no master are the bill's own
            if (string.IsNullOrEmpty(vwBillDetail.Filter) && vpiBillDetail.HasMaster && !string.IsNullOrEmpty(vpiBillDetail.ForeignKeyFieldName))
                vwBillDetail.Filter = string.Format("not IsNull({0}) or {1} = @dsBillList.{1}", vpiBillDetail.ForeignKeyFieldName, GetForeignKeyForMasterTable());
            IGSPTable LFiles = FileService.FileTable;
            vwBillDetail.Rebuild();
            dsBillDetail.Active();
            ggBillDetail.Active = true;
            alModuleDetail.Active();
        }

        protected internal override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            FTriggerTable = tblBillDetail.TableIntf;
            IGSPRecordEventContainer LEvents = FTriggerTable.TableSchema.RecordEventContainer;
            LEvents.BeforeInsertEventList.Add(FBeforeInsertHandler);
            LEvents.AfterDeleteEventList.Add(FAfterDeleteHandler);
            if (FTriggerTable.TableSchema.FieldSchemas.Find("FileID") != null)
                TriggerInstaller.AttachAfterUpdateFieldTrigger(FTriggerTable, "FileID", FAfterUpdateFileIDHandler);
            OnActive();
        }

        protected internal override void OnDetachTriggers()
        {
            if (FTriggerTable != null)
            {
                IGSPRecordEventContainer LEvents = FTriggerTable.TableSchema.RecordEventContainer;
                LEvents.BeforeInsertEventList.Remove(FBeforeInsertHandler);
                LEvents.AfterDeleteEventList.Remove(FAfterDeleteHandler);
                if (FTriggerTable.TableSchema.FieldSchemas.Find("FileID") != null)
                    TriggerInstaller.DetachAfterUpdateFieldTrigger(FTriggerTable, "FileID", FAfterUpdateFileIDHandler);
            }
            FTriggerTable = null;
            base.OnDetachTriggers();
        }

        protected internal override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            vwBillDetail.Rebuild();
            dsBillDetail.Rebuild();
        }

        #endregion
    }
}
