/*
 * Edits inspection and calibration detail records in table ZL_JYSYSBGLJJMX and mirrors a set of
 * their fields onto the current bill's header record. The mirrored values come from the detail row
 * sorted last by BCJXRQ. OnAfterLoadData attaches triggers for insert, delete and changes to those
 * fields, and each trigger re-runs DoUpdateBillRecord. OnDetachTriggers removes the same cached
 * delegates. Attachments are resolved through the current detail's ~FileID master record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.C1Extension;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.JYSYSBGL
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "TGEPSJYSYSBGL_JXDetailFrame", DisplayName = "检验试验设备管理-检/校明细")]
    public class GEPSJYSYSBGL_JXDetailFrame : GEPSDJFJDetailFrame
    {
        /// <summary>
        /// The delegates are created once and reused, so a detach removes the same instances that
        /// the attach added.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateHandler;
        private TGSPAfterInsertRecordHandler _DoAfterInsertRecord;
        private TGSPAfterDeleteRecordHandler _DoAfterDeleteRecord;
        private IContainer components;
        /// <summary>
        /// These fields are copied from the latest detail row to the bill. They are also the only
        /// fields whose changes fire the update trigger.
        /// </summary>
        private string[] arrUpdateFields=new string[]{"BCJXRQ","ZSBH","JXJG","JXZQ","XCJXRQ","JXFSID","JXDW","SJXRY"};

        public GEPSJYSYSBGL_JXDetailFrame()
        {
            InitializeComponent();      
        }
        private void DoAfterDeleteRecord(IGSPRecord ARecord)
        {
            DoUpdateBillRecord(arrUpdateFields);
        }
        private void DoAfterInsertRecord(IGSPRecord ARecord)
        {
            DoUpdateBillRecord(arrUpdateFields);
        }
        /// <summary>
        /// A change to BCJXRQ can change which row counts as latest, so every field is recopied. A
        /// change to any other field recopies only that field.
        /// </summary>
        private void DoAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if (string.Compare(AField.FieldName, "BCJXRQ", true) == 0)
            {
                DoUpdateBillRecord(arrUpdateFields);
                return;
            }
            DoUpdateBillRecord(new string[] {AField.FieldName });
        }
        /// <summary>
        /// Reads the bill's details through a new view rather than the grid view. For example, with
        /// two rows, RecordCount is 2, so index 1, the row sorted last by BCJXRQ, supplies each
        /// value.
        /// </summary>
        private void DoUpdateBillRecord(params string[] AUpdateFields)
        {
            // With no bill selected there is no header record to write to.
            if (this.CurrentBill.IsEmpty)
                return;
            IGSPView view = this.tblBillDetail.CreateView(string.Format("BillID = {0}", this.CurrentBill.ID), (GSPFilterRecordEvent)null);
            foreach (string item in AUpdateFields)
            {
                // Once the last detail is deleted, each listed field on the bill is cleared to
                // null instead of keeping a stale value.
                if(view.RecordCount==0)
                    this.CurrentBill.DataRecord.SetDataIsNull(item,true);
                else
                {
                    view.Sort("BCJXRQ");
                    object obj = view.GetRecords(view.RecordCount-1).GetValue(item);
                    this.CurrentBill.DataRecord.SetValue(item, obj);
                }
            }
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (_DoAfterUpdateHandler == null)
                _DoAfterUpdateHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateField);
            if (_DoAfterInsertRecord == null)
                _DoAfterInsertRecord = new TGSPAfterInsertRecordHandler(DoAfterInsertRecord);
            if (_DoAfterDeleteRecord == null)
                _DoAfterDeleteRecord = new TGSPAfterDeleteRecordHandler(DoAfterDeleteRecord);
            // The field trigger uses the same arrUpdateFields array as the detach call, so both
            // cover the same set of fields.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, arrUpdateFields, _DoAfterUpdateHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _DoAfterInsertRecord, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblBillDetail, _DoAfterDeleteRecord, true, true);
        }
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, arrUpdateFields, _DoAfterUpdateHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _DoAfterInsertRecord, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblBillDetail, _DoAfterDeleteRecord, true);
            base.OnDetachTriggers();
        }
        protected override void OnBuildFilter(bool includeChilds)
        {
        }
        /// <summary>
        /// Returns null when no detail record is current, so there is no attachment context.
        /// </summary>
        protected override IGSPRecord GetCurrentFileRecord()
        {
            if (this.dsBillDetail.CurrentRecord != null)
                return this.dsBillDetail.CurrentRecord.GetMasterRecord("~FileID");
            return null;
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
            ((ISupportInitialize)(this.sccDirectory)).BeginInit();
            this.sccDirectory.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.tbdDetail)).BeginInit();
            this.tbdDetail.SuspendLayout();
            ((ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acAddByTemplate
            // 
            this.acAddByTemplate.Visible = false;
            // 
            // acMoveUp
            // 
            this.acMoveUp.Visible = false;
            // 
            // acMoveDown
            // 
            this.acMoveDown.Visible = false;
            // 
            // acImportFJ
            // 
            this.acImportFJ.Text = "新增附件";
            this.acImportFJ.ToolTipText = "新增附件";
            // 
            // acAddFromDisk
            // 
            this.acAddFromDisk.Visible = false;
            // 
            // acAddEmpty
            // 
            this.acAddEmpty.Visible = false;
            // 
            // acClearFile
            // 
            this.acClearFile.Text = "删除附件";
            this.acClearFile.ToolTipText = "删除附件";
            // 
            // acCompare
            // 
            this.acCompare.Visible = false;
            // 
            // c1CommandAddEmpty
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddEmpty, this.acAddEmpty);
            this.c1CommandAddEmpty.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1btnAddTemplate,
            this.c1btnAddFromDisk});
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Text = "删除检校信息";
            this.c1CommandDelete.ToolTipText = "删除检校信息";
            // 
            // c1CommandEdit
            // 
            this.alModuleDetail.SetAction(this.c1CommandEdit, this.acEdit);
            // 
            // c1CommandImportFJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportFJ, this.acImportFJ);
            this.c1CommandImportFJ.Text = "新增附件";
            // 
            // c1CommandClearFile
            // 
            this.alModuleDetail.SetAction(this.c1CommandClearFile, this.acClearFile);
            this.c1CommandClearFile.Text = "删除附件";
            this.c1CommandClearFile.ToolTipText = "删除附件";
            // 
            // c1CommandView
            // 
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            // 
            // c1CommandSaveAs
            // 
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            // 
            // c1CommandMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            // 
            // c1CommandMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.Text = "删除检校信息";
            this.c1btnDelete.ToolTipText = "删除检校信息";
            // 
            // c1CommandAddFromDisk
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddFromDisk, this.acAddFromDisk);
            // 
            // c1commandCompare
            // 
            this.alModuleDetail.SetAction(this.c1commandCompare, this.acCompare);
            this.c1commandCompare.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1btnCompareWithFile,
            this.c1btnCompareWithTemplate,
            this.c1btnCompareWithLastVersion,
            this.c1btnCompareWithHistory,
            this.c1btnFreeCompare,
            this.c1btnArchive});
            // 
            // c1commandCompareWithFile
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithFile, this.acCompareWithFile);
            // 
            // c1commandCompareWithTemplate
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithTemplate, this.acCompareWithTemplate);
            // 
            // c1commandCompareWithLastVersion
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithLastVersion, this.acCompareWithLastVersion);
            // 
            // c1commandCompareWithHistory
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithHistory, this.acCompareWithHistory);
            // 
            // c1commandFreeCompare
            // 
            this.alModuleDetail.SetAction(this.c1commandFreeCompare, this.acFreeCompare);
            // 
            // c1commandArchive
            // 
            this.alModuleDetail.SetAction(this.c1commandArchive, this.acArchive);
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "BillID";
            this.gspFieldValueItem2.FieldVal = "@dsBillList.ID";
            // 
            // c1CommandTJZSK
            // 
            this.alModuleDetail.SetAction(this.c1CommandTJZSK, this.acTJZSK);
            // 
            // gtvFJML
            // 
            this.gtvFJML.LineColor = Color.Black;
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1btnAddEmpty,
            this.c1btnDelete,
            this.c1btnEdit,
            this.c1btnImportFJ,
            this.c1btnClearFile,
            this.c1btnView,
            this.c1btnSaveAs,
            this.c1btnMoveUp,
            this.c1btnMoveDown,
            this.c1btnCompare,
            this.c1btnTJZSK});
            this.tbxDetail.Size = new Size(619, 24);
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "ZL_JYSYSBGLJJMX";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "@dsBillList.ID=BillID";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除检校信息";
            this.acDelete.ToolTipText = "删除检校信息";
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "BillID";
            this.gspFieldValueItem1.FieldVal = "@dsBillList.ID";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.GridName = "检校明细";
            this.ggBillDetail.PersistentValue = "JXMX.GSF";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddEmpty);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandEdit);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportFJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandClearFile);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSaveAs);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddFromDisk);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompare);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithFile);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithLastVersion);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithHistory);
            this.c1chModuleDetail.Commands.Add(this.c1commandFreeCompare);
            this.c1chModuleDetail.Commands.Add(this.c1commandArchive);
            this.c1chModuleDetail.Commands.Add(this.c1CommandTJZSK);
            // 
            // GEPSJYSYSBGL_JXDetailFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ConfigPath = "Module.JYSYSBGL";
            this.Name = "GEPSJYSYSBGL_JXDetailFrame";
            ((ISupportInitialize)(this.sccDirectory)).EndInit();
            this.sccDirectory.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.tbdDetail)).EndInit();
            this.tbdDetail.ResumeLayout(false);
            ((ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
