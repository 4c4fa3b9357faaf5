/*
 * Drives a detail grid of HZDW_CPZZ rows, each tying a stored file to the current bill's HZDWCPID.
 * Adding asks FileService for a new file and appends a row that points at it, and viewing opens
 * the file linked from the selected row. Deleting a row also removes its file through the
 * after-delete trigger, which this frame registers on itself after data loads and removes when
 * triggers detach.
 */
using System;
using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.SupplierProduct
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSGYSCP_QYZZDetailFrame", GEPSType.grGridDetailFrame)]
    public partial class GEPSGYSCP_QYZZDetailFrame : GEPSBillGridDetailFrame, IGSPAfterDeleteRecordEvent
    {
        public GEPSGYSCP_QYZZDetailFrame() : base()
        {
            InitializeComponent();
        }

        public override void OnAdd()
        {
            //文件类型不做限制
            string AFileFilter = "所有文件(*.*)|*.*|所有文档(*.doc;*.xls;*.rtf;*.txt)|*.doc;*.xls;*.rtf;*.txt";
            IGSPRecord AFileRecord;
            // Only a confirmed file produces a row, while LogCommand runs either way.
            if (FileService.NewFile(out AFileRecord, AFileFilter))
            {
                IGSPRecord AFURecord = tblBillDetail.NewRecord();
                //使用标准文件名（去扩展名）作为名称。不使用附件名称，是因为附件名称是唯一的。
                AFURecord.SetAsString("MC", System.IO.Path.GetFileNameWithoutExtension(AFileRecord.GetAsString("OriginalFileName")));
                AFURecord.SetAsInteger("HZDWCPID", this.CurrentBill.DataRecord.GetAsInteger("HZDWCPID"));
                AFURecord.SetAsInteger("FileID", AFileRecord.ID);
                tblBillDetail.Append(AFURecord);
            }

            LogCommand();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.tblBillDetail, this, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterDeleteRecordTrigger(this.tblBillDetail, this, true);
            base.OnDetachTriggers();
        }

        private void acBrowseWJ_Executing(object sender, EventArgs e)
        {
            this.FileService.ViewFile(CurrentFileRecord);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IGSPRecord CurrentFileRecord
        {
            get
            {
                // Follows the selected row's FileID link to its file record.
                return this.ggBillDetail.GetCurRecord().GetMasterRecord("~FileID");
            }
        }

        /// <summary>
        /// 表格附件删除时，同时删除对应的附件文件
        /// </summary>
        public void OnAfterDeleteRecord(Braletor.GSP.Core.IGSPRecord ARecord)
        {
            IGSPRecord APrRec = ARecord.GetFieldByName("FileID").MasterRecord;
            if (APrRec != null)
            {
                // The deleted row's FileID is cleared before its file record is passed to
                // RemoveFile. Rows with no linked file are left alone.
                ARecord.SetIsNull("FileID", true);
                this.FileService.RemoveFile(APrRec);
            }
        }

        protected override void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
            // Imported rows get the current bill's HZDWCPID only when their record has that field.
            if (e.Record.FindField("HZDWCPID") != null)
            {
                e.Record.SetAsInteger("HZDWCPID", this.CurrentBill.DataRecord.GetAsInteger("HZDWCPID"));
            }
        }
    }
}
