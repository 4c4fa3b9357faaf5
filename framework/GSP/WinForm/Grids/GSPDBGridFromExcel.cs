using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids.Settings;
using C1.C1Excel;

namespace Braletor.GSP.WinForm.Grids
{
    /// <summary>Where an imported column's value goes: the field (FieldIndex in the table schema) or, through a foreign
    /// key (~FK.Field), the master table's field.</summary>
    public class TGSPFieldInfo
    {
        public string FieldName { get; set; }
        public string DisplayExpr { get; set; }
        public int FieldIndex { get; set; }
        public GSPDBFieldSetting FieldSetting { get; set; }
        public bool IsForeignKey { get; set; }
        public string MasterTableName { get; set; }
        public string MasterFieldName { get; set; }
        public int MasterFieldIndex { get; set; }
    }

    /// <summary>Imports the rows of an Excel sheet into a grid's data: after the title rows (IncludeTitle), each row
    /// becomes a new record of the grid's view, its cells written to the fields of the grid's visible columns in order
    /// (without the fixed columns unless IncludeFixedCol; columns the settings make read-only are left to the events); in a tree a
    /// row goes under the nearest row above it of a lower outline level (as the grid's export writes them). The events let the caller write fields, skip rows or insert
    /// the records itself.</summary>
    public class GSPDBGridFromExcel
    {
        public GSPDBGridFromExcel(GSPDBGrid AGrid)
        {
            Grid = AGrid;
        }

        public GSPExecuteUpdateExcelFieldEventHandler UpdateFieldValueEvents;
        public GSPBeforeInsertExcelRecordEventHandler BeforeInsertRecordEvents;
        public GSPExecuteInsertExcelRecordEventHandler ExecInsertRecordEvents;
        public GSPExecuteBeforeImportExcelRecordsEventHandler BeforeImportRecordsEvents;

        public GSPDBGrid Grid { get; private set; }
        public bool IncludeTitle { get; set; }
        public bool IncludeFixedCol { get; set; }
        public object Action { get; set; }

        /// <summary>Asks for an .xls file and imports it; false when cancelled.</summary>
        public static bool Execute(GSPDBGrid AGrid, object AAction, bool AIncludeTitle, bool AIncludeTotal, bool AIncludeFixedCol,
            bool AShowOptionForm, GSPExecuteUpdateExcelFieldEventHandler AOnExecuteUpdate, GSPBeforeInsertExcelRecordEventHandler AOnBeforeInsert,
            GSPExecuteInsertExcelRecordEventHandler AOnExecuteInsert, GSPExecuteBeforeImportExcelRecordsEventHandler AOnBeforeImport)
        {
            string LFileName;
            if (!Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.SelectImportExcelFile(out LFileName))
                return false;
            GSPDBGridFromExcel LImport = new GSPDBGridFromExcel(AGrid) { IncludeTitle = AIncludeTitle, IncludeFixedCol = AIncludeFixedCol, Action = AAction };
            LImport.UpdateFieldValueEvents += AOnExecuteUpdate;
            LImport.BeforeInsertRecordEvents += AOnBeforeInsert;
            LImport.ExecInsertRecordEvents += AOnExecuteInsert;
            LImport.BeforeImportRecordsEvents += AOnBeforeImport;
            return LImport.Import(LFileName) >= 0;
        }

        /// <summary>Imports the first non-empty sheet of the file; returns the number of records inserted.</summary>
        public int Import(string AFileName)
        {
            C1XLBook LBook = new C1XLBook();
            LBook.Load(AFileName);
            XLSheet LSheet = null;
            foreach (XLSheet LItem in LBook.Sheets)
                if (LItem.Rows.Count > 0)
                {
                    LSheet = LItem;
                    break;
                }
            GSPViewProviderItem LItemOf = Grid.DataSource == null ? null : Grid.DataSource.ItemOf(null);
            IGSPView LView = LItemOf == null ? null : LItemOf.View;
            if (LSheet == null || LView == null)
                return 0;
            List<int> LCols = new List<int>();
            for (int c = IncludeFixedCol ? 0 : Grid.FixedCols; c < Grid.ColumnCount; c++)
                if (Grid.Columns[c].Visible)
                    LCols.Add(c);
            List<TGSPExcelRecord> LExcelRecords = new List<TGSPExcelRecord>();
            List<IGSPRecord> LRecords = new List<IGSPRecord>();
            List<int> LLevels = new List<int>();
            List<List<IGSPField>> LNamedKeys = new List<List<IGSPField>>(); // the keys a row's ~FK.F cells found
            for (int r = IncludeTitle ? Grid.DataRowOffset : 0; r < LSheet.Rows.Count; r++)
            {
                TGSPExcelRecord LExcelRecord = new TGSPExcelRecord();
                IGSPRecord LRecord = LView.NewRecord(), LUsed;
                while (LRecord.FindField(LView.Table.TableSchema.PrimaryKey) != null && (LUsed = LView.Table.Locate(LView.Table.TableSchema.PrimaryKey, LRecord.GetValue(LView.Table.TableSchema.PrimaryKey))) != null)
                {   // a key the table's rows already use (a client-only table's, OrgShow's) is not a new row's
                    LRecord = LView.NewRecord();
                    if (Equals(LRecord.GetValue(LView.Table.TableSchema.PrimaryKey), LUsed.GetValue(LView.Table.TableSchema.PrimaryKey)))
                    {   // but where the view gives every new record that key (JXRTJB's page shows its bill's own row) the row is that one's
                        LRecord = LUsed;
                        break;
                    }
                }
                GSPDBTableSetting LTable = Grid.TableSettingAt(r - (IncludeTitle ? Grid.DataRowOffset : 0));
                if (LTable == null || LTable.Table != LView.Table) // a row reads with the settings of the grid's row in its place where that one's item shows the same table (JXRTJB's 台班, 备注, 完好)
                    LTable = Grid.GridSetting.TableSettings.Count == 0 ? null : Grid.GridSetting.TableSettings[0];
                Dictionary<IGSPField, Dictionary<string, string>> LNames = new Dictionary<IGSPField, Dictionary<string, string>>();
                bool LEmpty = true;
                for (int i = 0; i < LCols.Count; i++)
                {
                    string LText = LSheet[r, i].Text;
                    GSPDBFieldSetting LSetting = LTable == null ? null : LTable.FieldSettings[Grid.GetColSetting(LCols[i]).Index];
                    IGSPField LField = LSetting == null || string.IsNullOrEmpty(LSetting.EditFieldName) ? null : LRecord.FindField(LSetting.EditFieldName) ?? MasterField(LView, LSetting.EditFieldName);
                    IGSPField LKey = LField == null || LField.Record == LRecord || !LSetting.EditFieldName.StartsWith("~") ? null : LRecord.FindField(LSetting.EditFieldName.Substring(1, LSetting.EditFieldName.IndexOf('.') - 1));
                    if (LKey != null && !string.IsNullOrEmpty(LText) && OnUpdateFieldValue(LKey, LSetting, LText))
                    {   // a "~FK.F" cell the frame took as the row's key field FK (it finds or makes the record FK points to)
                        LEmpty = false;
                        LExcelRecord.list.Add(new TGSPExcelField { Field = LKey, FieldValue = LText });
                        continue;
                    }
                    if (LKey != null && !string.IsNullOrEmpty(LText))
                    {   // else the row FK points to is the one whose fields read the row's ~FK.F cells (a machine by its name and model)
                        if (!LNames.ContainsKey(LKey))
                            LNames[LKey] = new Dictionary<string, string>();
                        LNames[LKey][LSetting.EditFieldName.Substring(LSetting.EditFieldName.IndexOf('.') + 1)] = LText.Trim();
                        IGSPTable LMaster = GSPExcelHelper.MasterTable(LKey);
                        foreach (IGSPRecord LNamed in LMaster == null ? GSPEngine.Instance().CreateRecordList() : LMaster.CreateRecordList())
                            if (LNames[LKey].All(n => string.Equals(LNamed.GetAsString(n.Key), n.Value, StringComparison.OrdinalIgnoreCase)))
                            {
                                LKey.AsInteger = LNamed.ID;
                                break;
                            }
                    }
                    if (LField == null || LSetting.EditFieldName == LView.Table.TableSchema.PrimaryKey)
                        continue; // a new record keeps its own ID
                    if (string.IsNullOrEmpty(LText))
                    {   // an empty cell keeps its place among the row's values
                        LExcelRecord.list.Add(new TGSPExcelField { Field = LField, FieldValue = "" });
                        continue;
                    }
                    LEmpty = false;
                    int LKeyValue;
                    string LExpr = GSPHelper.TrimExpression(LSetting.DisplayExpr);
                    if (!OnUpdateFieldValue(LField, LSetting, LText) && !Grid.IsReadonlySetting(LTable.Rules, LSetting, LRecord, LCols[i]))
                    {   // a read-only column is not written
                        GridQueryEditHideEventArgs LCaption = new GridQueryEditHideEventArgs { Field = LField, EditText = LText };
                        GSPDBGrid.TakeItemCaption(Grid, LCaption); // a field whose schema names its values takes a caption as its value (租赁方式 外租)
                        if (LExpr.Length == 0 || GSPExcelHelper.MasterTable(LField) == null || int.TryParse(LText, out LKeyValue))
                            GSPDBCustomGrid.WriteField(LField, LCaption.EditText);
                        else if (LExpr.StartsWith("~" + LField.FieldName + ".", StringComparison.OrdinalIgnoreCase))
                            GSPExcelHelper.ExcelValueToFieldValue(LField, LExpr, LText); // a key shown as ~FK.F: the master record whose F reads the cell
                    }   // another name shown for a key (a unit's, IsNull(...)) is not written
                    LExcelRecord.list.Add(new TGSPExcelField { Field = LField, FieldValue = LText });
                }
                if (!LEmpty)
                {
                    int LParent = LRecords.Count - 1;
                    while (LItemOf.IsTree && LParent >= 0 && LLevels[LParent] >= LSheet.Rows[r].OutlineLevel)
                        LParent--;
                    if (LItemOf.IsTree && LParent >= 0) // a tree's row goes under the nearest row above it of a lower outline level
                        LRecord.SetValue(LItemOf.ParentKeyFieldName, LRecords[LParent].GetValue(LItemOf.PrimaryKeyFieldName));
                    LLevels.Add(LSheet.Rows[r].OutlineLevel);
                    LExcelRecords.Add(LExcelRecord);
                    LRecords.Add(LRecord);
                    LNamedKeys.Add(new List<IGSPField>(LNames.Keys));
                }
            }
            if (BeforeImportRecordsEvents != null)
            {
                GSPExecuteBeforeImportExcelRecordsEventArgs LArgs = new GSPExecuteBeforeImportExcelRecordsEventArgs { Records = LExcelRecords };
                BeforeImportRecordsEvents(this, LArgs);
                if (LArgs.Handled)
                    return 0;
            }
            int LCount = 0;
            for (int i = 0; i < LRecords.Count; i++)
                if (!((GSPMemRecord)LRecords[i]).Attached && OnBeforeInsertRecord(i, LExcelRecords[i], LRecords[i]) && !OnExecuteInsertRecord(LExcelRecords[i], LRecords[i]))
                {
                    List<IGSPField> LFields = LNamedKeys[i].Concat(LExcelRecords[i].list.Select(c => c.Field)).Where(f => f != null && f.Record == LRecords[i]).ToList();
                    List<object> LValues = LFields.ConvertAll(f => f.Value); // the sheet's, before the insert triggers (JYSYSBGL's DCDWID) reset them
                    if (LRecords[i].FindField("_SeqNo") != null && LRecords[i].GetIsNull("_SeqNo"))
                        GSPHelper.SetInsertRecordOrderNo(LView, LRecords[i], -1, null); // an imported row goes after the last
                    LView.Append(LRecords[i]);
                    if (LItemOf.IsTree && LRecords[i].FindField("_LevelCode") != null && LRecords[i].GetIsNull("_LevelCode"))
                        GSPHelper.SetLevelCode(LRecords[i]);
                    for (int c = 0; c < LFields.Count; c++)
                        if (LValues[c] != null)
                        {   // set again in its table, in the sheet's order: the table's field events see an imported value as a typed one
                            ((GSPMemRecord)LRecords[i]).PutData(((GSPMemRecord)LRecords[i]).IndexOf(LFields[c].FieldName), null);
                            LFields[c].Value = LValues[c];
                        }
                    LCount++;
                }
            return LCount;
        }

        /// <summary>For a column "~FK.F": F of a new record of the key's master table, so the cell's value reaches the
        /// events under F's name (null for other columns).</summary>
        private IGSPField MasterField(IGSPView AView, string AFieldName)
        {
            TGSPFieldInfo LInfo = new TGSPFieldInfo();
            DoImport_AnalyzeFieldInfo(AView.Table.TableSchema, AFieldName, ref LInfo);
            IGSPTable LMaster = string.IsNullOrEmpty(LInfo.MasterTableName) ? null : AView.Table.Database.Model.FindTable(LInfo.MasterTableName);
            return LMaster == null ? null : LMaster.NewRecord().FindField(LInfo.MasterFieldName);
        }

        /// <summary>Raises UpdateFieldValueEvents; true when a handler wrote the value.</summary>
        protected virtual bool OnUpdateFieldValue(IGSPField AField, GSPDBFieldSetting ASetting, string AValue)
        {
            if (UpdateFieldValueEvents == null)
                return false;
            GSPExecuteUpdateExcelFieldEventArgs LArgs = new GSPExecuteUpdateExcelFieldEventArgs
            {
                Field = AField,
                FieldSetting = new GSPExcelFieldSetting { EditFieldName = ASetting == null ? AField.FieldName : ASetting.EditFieldName },
                FieldValue = AValue
            };
            UpdateFieldValueEvents(this, LArgs);
            return LArgs.Handled;
        }

        /// <summary>Raises BeforeInsertRecordEvents; false skips the row.</summary>
        protected virtual bool OnBeforeInsertRecord(int AIndex, TGSPExcelRecord AExcelRecord, IGSPRecord ARecord)
        {
            if (BeforeInsertRecordEvents == null)
                return true;
            GSPBeforeInsertExcelRecordEventArgs LArgs = new GSPBeforeInsertExcelRecordEventArgs { ExcelRecord = AExcelRecord };
            BeforeInsertRecordEvents(this, LArgs);
            return LArgs.CanInsert;
        }

        /// <summary>Raises ExecInsertRecordEvents; true when a handler inserted (or dropped) the record itself.</summary>
        protected virtual bool OnExecuteInsertRecord(TGSPExcelRecord AExcelRecord, IGSPRecord ARecord)
        {
            if (ExecInsertRecordEvents == null)
                return false;
            GSPExecuteInsertExcelRecordEventArgs LArgs = new GSPExecuteInsertExcelRecordEventArgs { ExcelRecord = AExcelRecord, Record = ARecord };
            ExecInsertRecordEvents(this, LArgs);
            return LArgs.Handled;
        }

        /// <summary>Fills AInfo for AFieldName ("F" or "~FK.F") of ASchema: the field's index, or the foreign key and
        /// the master table's field.</summary>
        protected void DoImport_AnalyzeFieldInfo(IGSPTableSchema ASchema, string AFieldName, ref TGSPFieldInfo AInfo)
        {
            string LName = (AFieldName ?? "").Trim().TrimStart('=');
            AInfo.FieldName = LName;
            if (LName.StartsWith("~") && LName.IndexOf('.') > 0)
            {
                string LKey = LName.Substring(1, LName.IndexOf('.') - 1);
                IGSPForeignKeyFieldSchema LForeign = ASchema.FindFieldSchema(LKey) as IGSPForeignKeyFieldSchema;
                AInfo.FieldIndex = ASchema.FieldSchemas.IndexOf(LKey);
                AInfo.IsForeignKey = LForeign != null;
                AInfo.MasterTableName = LForeign == null ? "" : LForeign.MasterTableName;
                AInfo.MasterFieldName = LName.Substring(LName.IndexOf('.') + 1);
            }
            else
                AInfo.FieldIndex = ASchema.FieldSchemas.IndexOf(LName);
        }
    }
}
