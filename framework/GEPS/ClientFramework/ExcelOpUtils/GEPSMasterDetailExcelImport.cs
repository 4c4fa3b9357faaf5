using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>
    /// Import of a master-detail sheet (as GEPSMasterDetailExcelExporter writes it): system fields 0..FEndColNo
    /// are the master's, the ranges of FDetailImportInfos the details'. A row with a master cell starts a master
    /// record; a row whose SpecColName cell of a detail is filled adds a detail record to the current master, or updates
    /// the master's detail record that has that cell's value.
    /// Master fields "~FK.F" describe the record FK points at: it is found by the required "~FK.F" cells
    /// (updated when OverrideMaster) or made new. Rows in error are reported and left out with their details.
    /// </summary>
    public class GEPSMasterDetailExcelImport : GEPSExcelImportForm
    {
        public List<GEPSDetailImportInfo> FDetailImportInfos = new List<GEPSDetailImportInfo>();
        /// <summary>Last system field of the master (-1: all).</summary>
        public int FEndColNo = -1;
        /// <summary>"F=V;F2=V2": values given to every new master record.</summary>
        public string FFieldValues;

        public GEPSMasterDetailExcelImport()
        {
        }

        public GEPSMasterDetailExcelImport(Form AOwner)
            : base(AOwner)
        {
        }

        protected virtual void InitDetailInfos(List<IGSPView> ADetailViews)
        {
        }

        /// <summary>True: a master found again is overwritten by the sheet's values.</summary>
        protected virtual bool OverrideMaster()
        {
            return false;
        }

        /// <summary>Asks for the file (unless AFileName is given) and imports it with a T; the dialog is shown
        /// when some system field has no column. True when imported.</summary>
        public static bool Execute<T>(IGSPModel AModel, IGSPView AImportView, List<IGSPView> ADetailViews, string AFieldValues, string AFileName = "")
            where T : GEPSMasterDetailExcelImport
        {
            if (string.IsNullOrEmpty(AFileName) && !ExcelOpUtils.SelectImportExcelFile(out AFileName))
                return false;
            using (T LForm = (T)Activator.CreateInstance(typeof(T), new object[] { null }))
            {
                LForm.FModel = AModel;
                LForm.FImportView = AImportView;
                if (LForm.FTableName == "Null" && AImportView != null)
                    LForm.FTableName = AImportView.Table.Name;
                LForm.FFieldValues = AFieldValues;
                LForm.InitDetailInfos(ADetailViews);
                LForm.SetFileName(AFileName);
                if (LForm.MatchedFields() != LForm.FSystemFields.Count)
                    return LForm.ShowDialog() == DialogResult.OK;
                LForm.DoImport();
                return true;
            }
        }

        private int MasterEnd
        {
            get { return FEndColNo < 0 ? FSystemFields.Count - 1 : FEndColNo; }
        }

        protected override void DoImport()
        {
            if (FImportView == null)
                FImportView = FModel.TableByName(FTableName, "") as IGSPView;
            StringBuilder LErrors = new StringBuilder();
            Dictionary<int, string> LRowErrors = new Dictionary<int, string>();
            IGSPRecordList LImported = GSPEngine.Instance().CreateRecordList();
            int LFirst = Convert.ToInt32(GetedtFirstRow.Value);
            int LCount = 0;
            IGSPRecord LMaster = null;
            FModel.BeginLockObservers();
            FModel.BeginTransaction();
            try
            {
                for (int r = LFirst; r < FSheet.Rows.Count; r++)
                {
                    StringBuilder LError = new StringBuilder();
                    List<IGSPRecord> LNew = new List<IGSPRecord>();
                    List<KeyValuePair<IGSPRecord, IGSPRecord>> LUpdates = new List<KeyValuePair<IGSPRecord, IGSPRecord>>();
                    bool LHasMaster = false;
                    for (int i = 0; i <= MasterEnd; i++)
                        LHasMaster = LHasMaster || CellText(r, ExcelColOf(i)).Length > 0;
                    if (LHasMaster)
                    {
                        LMaster = ImportMaster(r, LNew, LError, LImported);
                        LCount++;
                    }
                    foreach (GEPSDetailImportInfo LInfo in FDetailImportInfos)
                    {
                        int LSpec = FSystemFields.IndexOf(LInfo.SpecColName ?? "");
                        if (LSpec < 0 || CellText(r, ExcelColOf(LSpec)).Length == 0)
                            continue;
                        if (!LHasMaster)
                            LCount++;
                        if (LMaster == null)
                        {
                            LError.Append("没有对应的主记录;");
                            continue;
                        }
                        IGSPRecord LDetail = LInfo.ImportView.NewRecord();
                        if (!string.IsNullOrEmpty(LInfo.MasterIDFieldName) && LDetail.FindField(LInfo.MasterIDFieldName) != null)
                            LDetail.SetAsInteger(LInfo.MasterIDFieldName, LMaster.FindField(LInfo.MasterIDFieldName) != null
                                ? LMaster.GetAsInteger(LInfo.MasterIDFieldName) : LMaster.ID);
                        LError.Append(ImportRow(LDetail, r, LInfo.StartColNo, LInfo.EndColNo, LImported));
                        IGSPRecord LSame = SameDetail(LInfo, LDetail, FImportFields[LSpec]);
                        if (LSame != null)
                            LUpdates.Add(new KeyValuePair<IGSPRecord, IGSPRecord>(LSame, LDetail));
                        else
                            LNew.Add(LDetail);
                    }
                    if (LError.Length > 0)
                    {
                        if (LHasMaster)
                            LMaster = null;
                        LRowErrors.Add(r, LError.ToString());
                        LErrors.AppendLine(string.Format("第{0}行: {1}", r + 1, LError));
                        continue;
                    }
                    foreach (IGSPRecord LRecord in LNew)
                    {
                        List<IGSPField> LLinks = new List<IGSPField>(LRecord.GetFields()).FindAll(f => !f.IsNull && GSPExcelHelper.MasterTable(f) != null
                            && (LNew.Exists(n => n.ID == f.AsInteger && n.Table == GSPExcelHelper.MasterTable(f))
                            || FImportFields.Exists(p => p.StartsWith("~" + f.FieldName + ".", StringComparison.OrdinalIgnoreCase))));
                        List<int> LOld = LLinks.ConvertAll(f => f.AsInteger);
                        LRecord.Table.Append(LRecord);
                        LImported.Add(LRecord);
                        for (int i = 0; i < LLinks.Count; i++)
                            MergeReplacedLink(LRecord, LLinks[i].FieldName, LOld[i], LNew, LImported);
                    }
                    foreach (KeyValuePair<IGSPRecord, IGSPRecord> LUpdate in LUpdates)
                    {
                        foreach (IGSPField LField in LUpdate.Value.GetFields())
                            if (!LField.IsNull && LField.FieldName != LUpdate.Key.Table.TableSchema.PrimaryKey)
                                LUpdate.Key.FindField(LField.FieldName).AsVariant = LField.AsVariant;
                        LImported.Add(LUpdate.Key);
                    }
                }
                if (!ConfirmErrors(LCount, LRowErrors, LErrors.ToString(), LFirst))
                {
                    FModel.Rollback();
                    return;
                }
                FModel.EndTransaction();
            }
            catch
            {
                FModel.Rollback();
                throw;
            }
            finally
            {
                FModel.EndLockObservers();
            }
            MsgBox.PromptDlg(string.Format("导入Excel完成，共导入[{0}]条记录", LImported.Count));
        }

        /// <summary>The detail record of the same master that has the imported record's value in the field of the
        /// detail's key column (SpecColName), e.g. a person's entry of that 进场日期: the sheet's row is that record,
        /// which it updates (a sheet exported and imported again adds no second entry or certificate).</summary>
        private static IGSPRecord SameDetail(GEPSDetailImportInfo AInfo, IGSPRecord ADetail, string APath)
        {
            IGSPField LKey = ADetail.FindField(GEPSExcelTableInfo.FirstField(APath));
            IGSPField LLink = string.IsNullOrEmpty(AInfo.MasterIDFieldName) ? null : ADetail.FindField(AInfo.MasterIDFieldName);
            if (LKey == null || LKey.IsNull || LLink == null || LLink.IsNull)
                return null;
            IGSPTable LTable = AInfo.ImportView.Table;
            for (int r = 0; r < LTable.RecordCount; r++)
            {
                IGSPRecord LRecord = LTable.GetRecords(r);
                if (LRecord.GetAsInteger(LLink.FieldName) == LLink.AsInteger && Equals(LRecord.FindField(LKey.FieldName).AsVariant, LKey.AsVariant))
                    return LRecord;
            }
            return null;
        }

        /// <summary>When the screen's insert trigger gave the new record ARecord a record of its own in place of the linked
        /// record made or found by the import (AOldID, e.g. a person for a new roster row), the imported values go to that
        /// record, the row's later records point at the screen's one and a made one is dropped.</summary>
        private static void MergeReplacedLink(IGSPRecord ARecord, string AField, int AOldID, List<IGSPRecord> ANew, IGSPRecordList AImported)
        {
            IGSPRecord LMine = ARecord.GetIsNull(AField) || ARecord.GetAsInteger(AField) == AOldID ? null : ARecord.GetMasterRecord("~" + AField);
            IGSPRecord LOld = LMine == null ? null : ANew.Find(r => r.ID == AOldID && r.Table == LMine.Table) ?? LMine.Table.FindByID(AOldID);
            if (LOld == null)
                return;
            foreach (IGSPField LField in LOld.GetFields())
                if (!LField.IsNull && LField.FieldName != LOld.Table.TableSchema.PrimaryKey && LMine.FindField(LField.FieldName) != null)
                    LMine.FindField(LField.FieldName).AsVariant = LField.AsVariant;
            foreach (IGSPRecord LLater in ANew)
                if (LLater != ARecord && LLater.FindField(AField) != null && !LLater.GetIsNull(AField) && LLater.GetAsInteger(AField) == AOldID)
                    LLater.SetAsInteger(AField, LMine.ID);
            // (a record the import found, e.g. the person of another organisation's roster row, stays that row's)
            if (!ANew.Contains(LOld))
                return;
            LOld.Table.Remove(LOld);
            AImported.Remove(LOld);
        }

        /// <summary>The master record of row ARow: the records "~FK." fields point at are found or made first.
        /// New records go to ANew; errors to AError.</summary>
        private IGSPRecord ImportMaster(int ARow, List<IGSPRecord> ANew, StringBuilder AError, IGSPRecordList AImported)
        {
            IGSPRecord LRecord = FImportView.NewRecord();
            bool LIsNew = true;
            foreach (string LPair in (FFieldValues ?? "").Split(';'))
                if (LPair.IndexOf('=') > 0 && LRecord.FindField(LPair.Substring(0, LPair.IndexOf('=')).Trim()) != null)
                    GSPExcelHelper.ExcelValueToFieldValue(LRecord.FindField(LPair.Substring(0, LPair.IndexOf('=')).Trim()), "", LPair.Substring(LPair.IndexOf('=') + 1));
            Dictionary<string, IGSPRecord> LLinked = new Dictionary<string, IGSPRecord>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i <= MasterEnd; i++)
            {
                string LPath = i < FImportFields.Count ? FImportFields[i] : "";
                if (!LPath.StartsWith("~") || LPath.IndexOf('.') < 0 || ExcelColOf(i) < 0)
                    continue;
                string LKey = GEPSExcelTableInfo.FirstField(LPath);
                if (LLinked.ContainsKey(LKey) || LRecord.FindField(LKey) == null)
                    continue;
                IGSPRecord LLink = FindLinked(LRecord.FindField(LKey), LKey, ARow);
                bool LNewLink = LLink == null;
                if (LNewLink)
                {
                    IGSPTable LTable = GSPExcelHelper.MasterTable(LRecord.FindField(LKey));
                    if (LTable == null)
                        continue;
                    LLink = LTable.NewRecord();
                    ANew.Add(LLink);
                }
                LLinked.Add(LKey, LLink);
                LRecord.SetAsInteger(LKey, LLink.ID);
                if (!LNewLink)
                {
                    IGSPRecord LOld = FImportView.Locate(LKey, LLink.ID);
                    if (LOld != null)
                    {
                        LRecord = LOld;
                        LIsNew = false;
                    }
                }
                if (!LNewLink && !OverrideMaster())
                    continue;
                for (int j = 0; j <= MasterEnd; j++)
                {
                    string LText = CellText(ARow, ExcelColOf(j));
                    string LField = j < FImportFields.Count ? FImportFields[j] : "";
                    if (ExcelColOf(j) < 0 || !LField.StartsWith("~" + LKey + ".", StringComparison.OrdinalIgnoreCase))
                        continue;
                    try
                    {
                        WriteImportField(LLink, LField.Substring(LField.IndexOf('.') + 1), LField.Substring(LField.IndexOf('.') + 1), LText);
                    }
                    catch (Exception LException)
                    {
                        AError.AppendFormat("[{0}]{1};", FSystemFields[j], LException.Message);
                    }
                }
            }
            if (LIsNew)
                ANew.Add(LRecord);
            for (int i = 0; i <= MasterEnd; i++)
            {
                string LPath = i < FImportFields.Count ? FImportFields[i] : "";
                string LText = CellText(ARow, ExcelColOf(i));
                if (LText.Length == 0 && i < FRequiredFields.Count && FRequiredFields[i])
                    AError.AppendFormat("[{0}]不能为空;", FSystemFields[i]);
                if (ExcelColOf(i) < 0 || LPath.Length == 0)
                    continue;
                try
                {
                    if (!LPath.StartsWith("~") && (LIsNew || OverrideMaster()))
                        WriteImportField(LRecord, LPath, i < FDisplayExprs.Count ? FDisplayExprs[i] : LPath, LText);
                    DoImportRecord(LRecord, AImported, LPath, LText);
                }
                catch (Exception LException)
                {
                    AError.AppendFormat("[{0}]{1};", FSystemFields[i], LException.Message);
                }
            }
            return LRecord;
        }

        /// <summary>The record of AField's master table whose fields match the required "~AKey.F" cells of ARow
        /// (null when none, or when no such cell is required).</summary>
        private IGSPRecord FindLinked(IGSPField AField, string AKey, int ARow)
        {
            IGSPTable LTable = GSPExcelHelper.MasterTable(AField);
            if (LTable == null)
                return null;
            List<int> LKeys = new List<int>();
            for (int i = 0; i <= MasterEnd; i++)
                if (i < FRequiredFields.Count && FRequiredFields[i] && ExcelColOf(i) >= 0 && FImportFields[i].StartsWith("~" + AKey + ".", StringComparison.OrdinalIgnoreCase)
                    && FImportFields[i].IndexOf('~', 1) < 0)
                    LKeys.Add(i);
            if (LKeys.Count == 0)
                return null;
            for (int r = 0; r < LTable.RecordCount; r++)
            {
                IGSPRecord LRecord = LTable.GetRecords(r);
                bool LMatch = true;
                foreach (int i in LKeys)
                    LMatch = LMatch && string.Equals(Convert.ToString(GEPSExcelTableInfo.ReadPath(LRecord, FImportFields[i].Substring(FImportFields[i].IndexOf('.') + 1))),
                        CellText(ARow, ExcelColOf(i)), StringComparison.OrdinalIgnoreCase);
                if (LMatch)
                    return LRecord;
            }
            return null;
        }
    }
}
