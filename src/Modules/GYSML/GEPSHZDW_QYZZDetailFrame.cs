/*
 * Manages qualification file rows in table HZDW_ZZ for the HZDWID selected in the list frame.
 * Adding asks FileService for a new file and appends a row linked to it, and viewing opens the
 * file record reached through FileID. After data loads, the frame registers itself as an
 * after-delete trigger, so removing a row also removes its linked file. OnDetachTriggers undoes
 * that registration. Rows imported from Excel get the current HZDWID filled in.
 */
using System;
using System.Linq;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using System.IO;

namespace Braletor.GEPS.Business.Modules.GYSML {
    [System.ComponentModel.ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSHZDW_QYZZDetailFrame", GEPSType.Form)]
    public partial class GEPSHZDW_QYZZDetailFrame : GEPSModuleGridDetailFrame,GSP.Core.IGSPAfterDeleteRecordEvent {
        private const string conFileFilter = "所有文件(*.*)|*.*|所有文档(*.doc;*.xls;*.rtf;*.txt)|*.doc;*.xls;*.rtf;*.txt";

        public GEPSHZDW_QYZZDetailFrame() {
            InitializeComponent();
        }

        protected override void OnAdd() {
            GSP.Core.IGSPRecord fileRecord = null;
            // When NewFile returns false nothing is appended, but the command is still logged.
            if (FileService.NewFile(out fileRecord, conFileFilter)) {
                GSP.Core.IGSPRecord record = tblModuleDetail.NewRecord();
                // The row name is the uploaded file name without its extension, e.g. "证书.pdf"
                // becomes "证书".
                record.SetAsString("MC", System.IO.Path.GetFileNameWithoutExtension(fileRecord.GetAsString("OriginalFileName")));
                record.SetAsInteger("HZDWID", ((GEPSHZDWFrame)ModuleFrame).ListDataSource.GetAsInteger("HZDWID"));
                record.SetAsInteger("FileID", fileRecord.ID);
                tblModuleDetail.Append(record);
                dsModuleDetail.CurrentRecord = record;
            }
            LogCommand();
        }

        protected override void OnAfterLoadData() {
            base.OnAfterLoadData();
            // Registered here and removed in OnDetachTriggers, so the two calls must stay paired.
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblModuleDetail, this, true, true);
        }

        protected override void OnDetachTriggers() {
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblModuleDetail, this, true);
            base.OnDetachTriggers();
        }

        private void acBrowseWJ_Executing(object sender, EventArgs e) {
            FileService.ViewFile(CurrentFileRecord);
        }

        public GSP.Core.IGSPRecord CurrentFileRecord {
            get {
                // "~FileID" follows the FileID field to its master file record.
                return ggModuleDetail.GetCurRecord().GetMasterRecord("~FileID");
            }
        }

        #region IGSPAfterDeleteRecordEvent 成员

        public void OnAfterDeleteRecord(GSP.Core.IGSPRecord ARecord) {
            GSP.Core.IGSPRecord fileRecord = ARecord.GetFieldByName("FileID").MasterRecord;
            // Rows with no linked file record are skipped; otherwise FileID is cleared before the
            // file itself is removed.
            if (fileRecord != null) {
                ARecord.SetIsNull("FileID", true);
                FileService.RemoveFile(fileRecord);
            }
        }

        #endregion

        private void acImportExcel_ExecuteInsertRecord(object sender, Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventArgs e) {
            // Imported rows without an HZDWID field are left as they are.
            if (e.Record.FindField("HZDWID") != null)
            {
                e.Record.SetAsInteger("HZDWID", ((GEPSHZDWFrame)ModuleFrame).ListDataSource.GetAsInteger("HZDWID"));
            }
        }

    }
}
