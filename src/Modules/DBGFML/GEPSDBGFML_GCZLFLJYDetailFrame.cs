/*
 * Edits a tree of detail rows under a bill, stored in table JG_DBGF_ZJMB, where the LX field marks
 * each row as 0 or 1. Selected source records flow from DoHandleFLMXSelectedRecord through
 * CopyTree to AppendBrotherNodes or AppendChildNodes, and then to DoAppendRecords. DoAppendRecords
 * inserts copies below the current row, rebuilds parent links among the copies and renumbers the
 * later siblings' _SeqNo. After each data load, a PID before-update trigger is attached that
 * refuses to make an LX 1 row a parent. Excel import runs inside a BizModel update that is
 * cancelled on failure.
 */
namespace Braletor.GEPS.Business.Modules.DBGFML
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Common;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids;
    using System.ComponentModel;

    /// <summary>
    /// Registered through GEPSTypeRegister under its key; the add, add-child, move, level and
    /// delete actions inherited from the base are laid out in InitializeComponent.
    /// </summary>
    [ToolboxItem(false), GEPSTypeRegister(GEPSType.Frame, Key="TGEPSDBGFML_GCZLFLJYDetailFrame", DisplayName="地标规范目录-过程资料分类建议")]
    public class GEPSDBGFML_GCZLFLJYDetailFrame : GEPSBillTreeGridDetailFrame
    {
        /// <summary>
        /// These are the two LX values the code acts on: CopyTree nests copies under a 0 row, and
        /// DoAfterUpdatePID refuses a 1 row as a PID target.
        /// </summary>
        private const int LX_FL = 0;
        private const int LX_BD = 1;
        /// <summary>
        /// Created once in OnAfterLoadData and then reused, so every load attaches the same
        /// delegate instance.
        /// </summary>
        private TGSPBeforeUpdateFieldHandler _beforeUpdatePIDHandler;
        private IContainer components = null;
        protected internal GSPAction acSelectZLFL;
        protected internal GSPAction acSelectZYHF;
        protected internal C1.Win.C1Command.C1Command c1acSelectZLFL;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkSelectZLFL;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkZLFL;
        protected internal GSPFieldValueItem gspFieldValuePID;

        public GEPSDBGFML_GCZLFLJYDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// With no current row, copies go to the root as siblings; an LX 0 row gets them as
        /// children, and an LX 1 row gets them as siblings; for any other LX value nothing is
        /// copied.
        /// </summary>
        protected void CopyTree(IGSPRecordList ARecords, string bdMappingFields, string flMappingFields, string syncFields)
        {
            IGSPRecord currentRecord = base.dsBillDetail.CurrentRecord;
            if (currentRecord == null)
            {
                this.AppendBrotherNodes(ARecords, bdMappingFields, flMappingFields, syncFields);
            }
            else if (currentRecord.GetAsInteger("LX") == 0)
            {
                this.AppendChildNodes(ARecords, bdMappingFields, flMappingFields, syncFields);
            }
            else if (currentRecord.GetAsInteger("LX") == 1)
            {
                this.AppendBrotherNodes(ARecords, bdMappingFields, flMappingFields, syncFields);
            }
        }

        private void AppendBrotherNodes(IGSPRecordList ASrcRecords, string bdMappingFields, string flMappingFields, string syncFields)
        {
            int curPid = -1;
            int curSxh = 1;
            IGSPRecordList iNextRecords = null;
            IGSPRecord currentRecord = base.dsBillDetail.CurrentRecord;
            if (currentRecord != null)
            {
                if (!currentRecord.GetIsNull("PID"))
                {
                    curPid = currentRecord.GetAsInteger("PID");
                }
                curSxh = currentRecord.GetAsInteger("_SeqNo");
                // Gathers the later siblings under the same parent, or root rows with a null PID
                // when curPid is -1, so their _SeqNo can be pushed past the copies. Example: with
                // a current _SeqNo of 5, two copies get 6 and 7 and the later siblings are
                // renumbered from 8.
                iNextRecords = base.vwBillDetail.ViewIntf.CreateRecordList(string.Format("((PID={0}) or ({0}=-1) and (PID = null)) and (_SeqNo>{1})", curPid, curSxh), (GSPFilterRecordEvent) null);
            }
            this.DoAppendRecords(ASrcRecords, curSxh, curPid, iNextRecords, bdMappingFields, flMappingFields, syncFields);
        }

        private void AppendChildNodes(IGSPRecordList ASrcRecords, string bdMappingFields, string flMappingFields, string syncFields)
        {
            int curPid = -1;
            IGSPRecordList iNextRecords = null;
            IGSPRecord currentRecord = base.dsBillDetail.CurrentRecord;
            if (currentRecord != null)
            {
                // The copies take the current row's ID as their parent, and its existing children
                // are renumbered after them. The start value of 1 gives the first copy _SeqNo 2,
                // because DoAppendRecords increments the counter before it assigns it.
                curPid = currentRecord.ID;
                iNextRecords = currentRecord.GetDetailRecords(currentRecord.Table.Name, "", false);
            }
            this.DoAppendRecords(ASrcRecords, 1, curPid, iNextRecords, bdMappingFields, flMappingFields, syncFields);
        }

        private void DoAppendRecords(IGSPRecordList ASrcRecords, int nCurSXH, int nCurPID, IGSPRecordList iNextRecords, string bdMappingFields, string flMappingFields, string syncFields)
        {
            // Stays -1 when there is no current row, so the first insert lands at index 0;
            // otherwise the copies go directly below the current row, in source order.
            int curIndex = -1;
            if (base.dsBillDetail.CurrentRecord != null)
            {
                curIndex = base.tblBillDetail.IndexOf(base.dsBillDetail.CurrentRecord);
            }
            IGSPRecordList list = GEPSUtils.CreateRecordList();
            base.BizModel.BeginLockObservers();
            try
            {
                GEPSClientUtils.SyncModuleModel(base.BizModel, base.tblBillDetail.TableIntf, ASrcRecords, syncFields, false);
                for (int i = 0; i < ASrcRecords.Count; i++)
                {
                    IGSPRecord record = base.tblBillDetail.NewRecord();
                    record.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                    record.SetAsInteger("BillID", base.CurrentBill.ID);
                    // LX 1 sources use bdMappingFields and all others use flMappingFields; with
                    // DoHandleFLMXSelectedRecord's strings, an LX 1 copy gets DBGFFLZLID from the
                    // source ID, along with MC and LX.
                    if (ASrcRecords[i].GetAsInteger("LX") == 1)
                    {
                        GEPSClientUtils.UpdateRecord(ASrcRecords[i], record, bdMappingFields);
                    }
                    else
                    {
                        GEPSClientUtils.UpdateRecord(ASrcRecords[i], record, flMappingFields);
                    }
                    record.SetAsInteger("_SeqNo", nCurSXH = nCurSXH + 1);
                    base.tblBillDetail.Insert(curIndex = curIndex + 1, record);
                    // The two-way Tag link lets the second pass turn a source parent into its new
                    // copy.
                    record.Tag = ASrcRecords[i];
                    ASrcRecords[i].Tag = record;
                    list.Add(record);
                }
                // Runs as a separate pass because a parent may come later in ASrcRecords than its
                // child. If the source parent has no copy, the row attaches to nCurPID, or to the
                // root with a null PID when nCurPID is -1.
                for (int j = 0; j < list.Count; j++)
                {
                    int pid = -1;
                    IGSPRecord tag = (IGSPRecord) list[j].Tag;
                    if (!tag.GetIsNull("PID"))
                    {
                        IGSPRecord srcParent = tag.GetMasterRecord("~PID");
                        IGSPRecord parentCopy = (IGSPRecord) srcParent.Tag;
                        if (parentCopy != null)
                        {
                            pid = parentCopy.ID;
                        }
                    }
                    if (pid == -1)
                    {
                        if (nCurPID == -1)
                        {
                            list[j].SetIsNull("PID", true);
                        }
                        else
                        {
                            list[j].SetAsInteger("PID", nCurPID);
                        }
                    }
                    else
                    {
                        list[j].SetAsInteger("PID", pid);
                    }
                }
                // Carries on from the last copy's number, so the earlier siblings keep their order
                // ahead of the inserted block and the later siblings follow it.
                if ((iNextRecords != null) && (iNextRecords.Count > 0))
                {
                    for (int k = 0; k < iNextRecords.Count; k++)
                    {
                        iNextRecords[k].SetAsInteger("_SeqNo", nCurSXH = nCurSXH + 1);
                    }
                }
                base.LogCommand();
            }
            finally
            {
                // Sits in finally so observers are unlocked even when a copy step throws.
                base.BizModel.EndLockObservers();
            }
        }

        public virtual void DoHandleFLMXSelectedRecord(IGSPRecordList ARecords, object AParam)
        {
            this.CopyTree(ARecords, "DBGFFLZLID=ID;MC;LX", "DBGFFLMXID=ID;MC;LX", "DBGFFLZLID=ID;DBGFFLMXID=ID");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Before-update trigger on PID: when the new parent row has LX 1, it shows a prompt and
        /// sets canChange to false to reject the change; a null value, meaning root, passes.
        /// </summary>
        private void DoAfterUpdatePID(IGSPField field, ref object newValue, bool isExprUpdate, ref bool canChange)
        {
            if (newValue != null)
            {
                IGSPRecord record = this.tblBillDetail.FindByID((int) newValue);
                if ((record != null) && (record.GetAsInteger("LX") == 1))
                {
                    MsgBox.PromptDlg("不能降级为表单的子分类");
                    canChange = false;
                }
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (this._beforeUpdatePIDHandler == null)
            {
                this._beforeUpdatePIDHandler = new TGSPBeforeUpdateFieldHandler(this.DoAfterUpdatePID);
            }
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(this.tblBillDetail, "PID", this._beforeUpdatePIDHandler, true, true);
        }

        /// <summary>
        /// A false result or any exception cancels the update; the command is logged only after
        /// EndUpdate, when AutoFetchCommand is set and the grid's data source has a model provider.
        /// </summary>
        protected override void OnImportExcel()
        {
            this.BizModel.BeginUpdate();
            try
            {
                if (GSPDBGridFromExcel.Execute((GSPDBGrid) base.Grid, this.acImportExcel, this.acImportExcel.IncludeTitle, this.acImportExcel.IncludeTotal, this.acImportExcel.IncludeFixedCol, this.acImportExcel.ShowOptionForm, (GSPExecuteUpdateExcelFieldEventHandler) null, (GSPBeforeInsertExcelRecordEventHandler) null, (GSPExecuteInsertExcelRecordEventHandler) null, (GSPExecuteBeforeImportExcelRecordsEventHandler) null))
                {
                    this.BizModel.EndUpdate();
                    if (this.acImportExcel.AutoFetchCommand && (((GSPDBGrid) base.Grid).DataSource.ModelProvider != null))
                    {
                        base.LogCommand();
                    }
                }
                else
                {
                    this.BizModel.CancelUpdate();
                }
            }
            catch
            {
                this.BizModel.CancelUpdate();
            }
        }

        /// <summary>
        /// Binds the table name, orders the toolbar buttons by SortOrder, with select-form placed
        /// at 2 between add-child and delete, and links acSelectZLFL to its C1 command.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(GEPSDBGFML_GCZLFLJYDetailFrame));
            this.acSelectZLFL = new GSPAction();
            this.acSelectZYHF = new GSPAction();
            this.c1acSelectZLFL = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectZLFL = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkZLFL = new C1.Win.C1Command.C1CommandLink();
            this.gspFieldValuePID = new GSPFieldValueItem();
            ((ISupportInitialize) this.alModuleDetail).BeginInit();
            ((ISupportInitialize) this.c1chModuleDetail).BeginInit();
            base.SuspendLayout();
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = (System.Drawing.Image) manager.GetObject("c1CommandAdd.Image");
            this.alModuleDetail.SetAction(this.c1CommandAddChild, this.acAddChild);
            this.c1CommandAddChild.Image = (System.Drawing.Image) manager.GetObject("c1CommandAddChild.Image");
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = (System.Drawing.Image) manager.GetObject("c1CommandMoveUp.Image");
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = (System.Drawing.Image) manager.GetObject("c1CommandMoveDown.Image");
            this.alModuleDetail.SetAction(this.c1CommandLevelUp, this.acLevelUp);
            this.c1CommandLevelUp.Image = (System.Drawing.Image) manager.GetObject("c1CommandLevelUp.Image");
            this.alModuleDetail.SetAction(this.c1CommandLevelDown, this.acLevelDown);
            this.c1CommandLevelDown.Image = (System.Drawing.Image) manager.GetObject("c1CommandLevelDown.Image");
            this.c1btnAdd.Text = "新增分类";
            this.c1CommandLinkAddChild.Text = " 新增子分类";
            this.c1btnMoveUp.SortOrder = 4;
            this.c1btnMoveDown.SortOrder = 5;
            this.c1btnLevelUp.SortOrder = 6;
            this.c1btnLevelDown.SortOrder = 7;
            this.acAddChild.FieldValues.Add(this.gspFieldValuePID);
            this.acAddChild.Image = (System.Drawing.Image) manager.GetObject("acAddChild.Image");
            this.acMoveUp.Image = (System.Drawing.Image) manager.GetObject("acMoveUp.Image");
            this.acMoveDown.Image = (System.Drawing.Image) manager.GetObject("acMoveDown.Image");
            this.acLevelUp.Image = (System.Drawing.Image) manager.GetObject("acLevelUp.Image");
            this.acLevelDown.Image = (System.Drawing.Image) manager.GetObject("acLevelDown.Image");
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (System.Drawing.Image) manager.GetObject("c1CommandDelete.Image");
            this.c1btnDelete.SortOrder = 3;
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.c1btnAdd, this.c1CommandLinkAddChild, this.c1CommandLinkSelectZLFL, this.c1btnDelete, this.c1btnMoveUp, this.c1btnMoveDown, this.c1btnLevelUp, this.c1btnLevelDown });
            this.tbxDetail.Location = new System.Drawing.Point(0, 170);
            this.tbxDetail.Size = new System.Drawing.Size(0x281, 0x18);
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.c1CommandLinkExportExcel, this.c1CommandLinkImportExcel });
            this.tblBillDetail.TableName = "JG_DBGF_ZJMB";
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(0x281, 170);
            this.alModuleDetail.Actions.Add(this.acSelectZLFL);
            this.alModuleDetail.Actions.Add(this.acSelectZYHF);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddChild);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandLevelUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandLevelDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acSelectZLFL);
            this.acSelectZLFL.EnableExpr = null;
            this.acSelectZLFL.Image = (System.Drawing.Image) manager.GetObject("acSelectZLFL.Image");
            this.acSelectZLFL.ImageIndex = 20;
            this.acSelectZLFL.Name = "acSelectZLFL";
            this.acSelectZLFL.Owner = this;
            this.acSelectZLFL.Text = "选择资料分类";
            this.acSelectZLFL.VisibleExpr = null;
            this.acSelectZYHF.EnableExpr = null;
            this.acSelectZYHF.Image = (System.Drawing.Image) manager.GetObject("acSelectZYHF.Image");
            this.acSelectZYHF.ImageIndex = 20;
            this.acSelectZYHF.Name = "acSelectZYHF";
            this.acSelectZYHF.Owner = this;
            this.acSelectZYHF.Text = "选择专业划分";
            this.acSelectZYHF.VisibleExpr = null;
            this.alModuleDetail.SetAction(this.c1acSelectZLFL, this.acSelectZLFL);
            this.c1acSelectZLFL.Image = (System.Drawing.Image) manager.GetObject("c1acSelectZLFL.Image");
            this.c1acSelectZLFL.Name = "c1acSelectZLFL";
            this.c1acSelectZLFL.Text = "选择资料分类";
            this.c1CommandLinkSelectZLFL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectZLFL.Command = this.c1acSelectZLFL;
            this.c1CommandLinkSelectZLFL.SortOrder = 2;
            this.c1CommandLinkSelectZLFL.Text = "选择规范表单";
            this.c1CommandLinkZLFL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkZLFL.Command = this.c1acSelectZLFL;
            this.c1CommandLinkZLFL.SortOrder = 7;
            this.gspFieldValuePID.FieldName = "PID";
            this.gspFieldValuePID.FieldVal = "@dsBillDetail.ID";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.Name = "GEPSDBGFML_ZJCKFLDetailFrame";
            base.Size = new System.Drawing.Size(0x281, 0xe9);
            ((ISupportInitialize) this.alModuleDetail).EndInit();
            ((ISupportInitialize) this.c1chModuleDetail).EndInit();
            base.ResumeLayout(false);
        }
    }
}
