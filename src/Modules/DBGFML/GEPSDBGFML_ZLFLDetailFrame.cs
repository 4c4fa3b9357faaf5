/*
 * Edits one bill's classification tree (JG_DBGF_FLMX rows) together with its form rows
 * (JG_DBGF_FLZL) in a single grid, and attaches a template file to form rows. IsCurrentBD tells
 * the two kinds apart by the current record's table name, and the enable rules for the file,
 * child-insert and form actions depend on it. Inserting a form sets its parent classification and
 * a ZJMLID taken from JG_DBGF_ZJML. Excel import checks each ZJMLID cell against a sub-model
 * loaded for the current bill and copies missing rows into the local ZJML table.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.Common.IO;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions.Operators;
using Braletor.GEPS.ClientFramework.Helpers;
using C1.Win.C1Command;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.DBGFML
{
    [GEPSTypeRegister(GEPSType.MODULE_FRAME, Key = "TGEPSDBGFML_ZLFLDetailFrame", DisplayName = "地标规范目录-资料分类")]
    [ToolboxItem(false)]
    public partial class GEPSDBGFML_ZLFLDetailFrame : GEPSDJFJDetailFrame
    {
        public GEPSDBGFML_ZLFLDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Import is enabled only on a form row, and only if the action's own expression also
        /// allows it.
        /// </summary>
        private void acImportFJ_Updating(object sender, EventArgs e)
        {
            acImportFJ.Enabled = acImportFJ.EnableState && IsCurrentBD();
        }

        /// <summary>
        /// The parent is chosen from the current row. With a form under classification 12 selected,
        /// the new form also gets DBGFFLMXID 12 and becomes its sibling. With classification 12
        /// itself selected, its ID 12 is used. With no current row, DBGFFLMXID is left unset.
        /// </summary>
        private void acNewBD_BeforeInsert(object sender, TGSPDataSourceBeforeOperateEventArgs e)
        {
            if (dsBillDetail.CurrentRecord != null)
            {
                if (IsCurrentBD())
                    e.Record.SetAsInteger("DBGFFLMXID", dsBillDetail.GetAsInteger("DBGFFLMXID"));
                else
                    e.Record.SetAsInteger("DBGFFLMXID", dsBillDetail.ID);
            }
            // Takes the current bill's JG_DBGF_ZJML row whose SFNZ is true and copies its ID into
            // ZJMLID.
            IGSPRecord lastML = (BizModel.TableByName("JG_DBGF_ZJML")).LocateEx(String.Format("(DBGFID={0}) and SFNZ", CurrentBill.ID),0);
            e.Record.SetAsInteger("ZJMLID", lastML.ID);
        }

        /// <summary>
        /// Child classifications can only be added under a classification row, never under a form.
        /// </summary>
        private void acNewChildML_Updating(object sender, EventArgs e)
        {
            acNewChildML.Enabled = (acNewChildML as GSPAction).EnableState && !IsCurrentBD();
        }

        /// <summary>
        /// GetCurrentFileRecord returns null on classification rows, so save-as, view and clear are
        /// disabled there too.
        /// </summary>
        private void acSaveAs_Updating(object sender, EventArgs e)
        {
            acSaveAs.Enabled = acSaveAs.EnableState && GetCurrentFileRecord() != null;
        }

        private void acView_Updating(object sender, EventArgs e)
        {
            acView.Enabled = acView.EnableState && GetCurrentFileRecord() != null;
        }

        protected override void OnClearFile()
        {
            if (MsgBox.ConfirmDlgYesNoCancel("确定要清除当前选中记录的表单模板？") == System.Windows.Forms.DialogResult.Yes)
            {
                IGSPRecord record = dsBillDetail.CurrentRecord;
                if (!record.GetIsNull("FileID"))
                {
                    // The file record is fetched while FileID still links to it, because clearing
                    // FileID on the next line drops that link.
                    IGSPRecord fileRecord = record.GetMasterRecord("~FileID");
                    record.SetIsNull("FileID", true);
                    FileService.RemoveFile(fileRecord);
                    LogCommand();
                }
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            ((GSPDBGrid)ggBillDetail).CollapseAll(1);
        }

        private void acClearFile_Updating(object sender, EventArgs e)
        {
            acClearFile.Enabled = acClearFile.EnableState && GetCurrentFileRecord() != null;
        }

        protected override void OnImportFJ()
        {
            // Confirmation is asked only when a file is already attached. LogCommand below runs
            // even if the file dialog is cancelled.
            if (GetCurrentFileRecord() == null || MsgBox.ConfirmDlgYesNoCancel("确认覆盖已有表单模板？") == System.Windows.Forms.DialogResult.Yes)
            {
                IGSPRecord record = dsBillDetail.CurrentRecord;
                IGSPRecord fileRecord = null;
                string oldFilename = "";
                if (!record.GetIsNull("FileID"))
                    fileRecord = record.GetFieldByName("FileID").MasterRecord;
                if (fileRecord != null)
                    oldFilename = GrandFileUtils.ExtractFileNameOnly(fileRecord.GetAsString("OriginalFileName"));
                if (FileService.NewFile(out fileRecord, "所有文件(*.*)|*.*|所有文档(*.doc;*.docx;*.xls;*.xlsx;*.rtf;*.txt)|*.doc;*.docx;*.xls;*.xlsx;*.rtf;*.txt"))
                {
                    // The old file is removed through OnDeletedAttachment while FileID still points
                    // at it; then the link is cleared and the new file ID written.
                    OnDeletedAttachment(record);
                    record.SetIsNull("FileID", true);

                    record.SetAsInteger("FileID", fileRecord.ID);
                    // MC is renamed only if it is empty or still equals the old file name. For
                    // example, MC "A" with old file "A" becomes new file "B", but an edited MC
                    // "Custom" is kept.
                    if (record.GetIsNull("MC") || record.GetAsString("MC") == oldFilename)
                        record.SetAsString("MC", GrandFileUtils.ExtractFileNameOnly(fileRecord.GetAsString("OriginalFileName")));
                }
                LogCommand();
            }
        }

        private bool IsCurrentBD()
        {
            if (dsBillDetail.CurrentRecord != null)
            {
                // The comparison ignores case, so "jg_dbgf_flzl" also counts as a form row.
                return string.Compare(dsBillDetail.CurrentRecord.Table.Name, tblBillDetail.TableName, true) == 0;
            }
            else
            {
                return false;
            }
        }

        protected override IGSPRecord GetCurrentFileRecord()
        {
            if (IsCurrentBD())
                return dsBillDetail.CurrentRecord.GetMasterRecord("~FileID");
            else
                return null;
        }

        /// <summary>
        /// Left empty, so no filter is built here. The classification view filters itself with its
        /// own expression on the bill list ID.
        /// </summary>
        protected override void OnBuildFilter(bool AIncludChild)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ConfigPath = @"MODULE.DBGFML";
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves this table's Database null, so the table cannot load until this
            // runs.
            tblFLMX.Database = BizDB;
            // Hides the generic add actions. Rows are added through the classification and form
            // insert actions instead.
            acAddEmpty.Visible = false;
            acAdd.Visible = false;
        }

        #region 导入Excel
        private void acDBGFMLImportExcel_Executing(object sender, EventArgs e)
        {
            // LogCommand runs only when the import returns true, AutoFetchCommand is set and the
            // grid's data source has a model provider.
            if (GEPSDBGFMLGridFromExcel.Execute(Grid, acDBGFMLImportExcel.IncludeTitle, acDBGFMLImportExcel.IncludeFixedCol,
                                                acDBGFMLImportExcel_ExecuteUpdateField, null, null) && acDBGFMLImportExcel.AutoFetchCommand)
            {
                if (((GSPDBGrid)Grid).DataSource.ModelProvider != null)
                    LogCommand();
            }
        }

        private void acDBGFMLImportExcel_ExecuteUpdateField(object sender, GSPExecuteUpdateExcelFieldEventArgs e)
        {
            // A ZJMLID cell holds a ZJML name (MC). An unknown name sets Handled and then throws,
            // which aborts the import with the offending value in the message.
            if (String.Equals(e.Field.FieldName, "ZJMLID") && !String.IsNullOrEmpty(e.FieldValue))
            {
                //如果值不存在目录清单中则提示错误        
                IGSPTable rTable = GetZJMLModel().TableByName("JG_DBGF_ZJML");
                IGSPRecord ARecord = rTable.Locate("DBGFID; MC", new object[] { CurrentBill.ID, e.FieldValue });
                if (ARecord == null)
                {
                    e.Handled = true;
                    throw new Exception(String.Format("字段值{0}无法导入", e.FieldValue));
                }
                IGSPTable ATable = BizModel.TableByName("JG_DBGF_ZJML");
                SyncZJML(ARecord, ATable, e.FieldValue);
            }
        }

        private void SyncZJML(IGSPRecord ARemoteRecord, IGSPTable ATable, string AMC)
        {
            // A copy is made only when no local row has the same DBGFID and MC, so repeated
            // imports of one name add nothing.
            IGSPRecord ZJMLRecord = ATable.Locate("DBGFID; MC", new object[] { CurrentBill.ID, AMC });
            if (ZJMLRecord == null)
            {
                BizModel.ModelIntf.BeginPauseCommand();
                try
                {
                    ZJMLRecord = ATable.NewRecord();
                    GEPSClientUtils.UpdateRecord(ARemoteRecord, ZJMLRecord);
                    // The remote ID is kept so the imported ZJMLID refers to the same row in both
                    // models.
                    ZJMLRecord.ID = ARemoteRecord.ID;
                    ATable.Append(ZJMLRecord);
                }
                finally
                {
                    // The finally block ends the command pause even if copying or appending
                    // throws.
                    BizModel.ModelIntf.EndPauseCommand();
                }
            }
        }

        private IGSPModel GetZJMLModel()
        {
            // A new sub-model, filtered to the current bill's DBGFID, is built and activated on
            // every call, so each non-empty ZJMLID cell loads it again.
            GEPSSubModel sm = new GEPSSubModel();
            sm.PersistentValue = @"MODULE.GFML.ImportExcel"; //借用规范目录的打开模式
            GEPSDBUtils.AddIntegerFilterParameter(sm, "DBGFID", CurrentBill.ID, true);
            sm.Active();
            return sm.ModelIntf;
        }
        #endregion
    }
}
