/*
 * Imports rows from a user-chosen Excel sheet into a two-table grid: table 0 is the FL table and
 * table 1 is the BD table. Execute picks the file, then DoImport loads the workbook and lets the
 * import form choose the sheet, the column mapping and the first data row. Each data row becomes a
 * BD record when any of four unit title columns holds a value, and an FL record otherwise. FL rows
 * with a level column are linked to earlier FL rows to form a hierarchy. Each appended record gets
 * a _SeqNo one past its siblings' maximum.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GEPS;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.DBGFML
{
	public class GEPSDBGFMLGridFromExcel : GSPDBGridFromExcel	
	{
        /// <summary>
        /// Compared against the LX field in UpdateSeqNo to choose which sibling set a record's
        /// sequence number is computed from.
        /// </summary>
        const int LX_FL = 0;
        const int LX_BD = 1;
        /// <summary>
        /// Error code used when reporting a cell conversion failure; the catch in DoImport checks
        /// for it to show the message and cancel the whole import instead of rethrowing.
        /// </summary>
        const int EDataMessageError = 14000;
        GSPDBGrid FGrid;
		C1.C1Excel.C1XLBook FXLS;
		/// <summary>
		/// Set in DoImport after the sheet is chosen; GetTitleCol and IsBD read it, so they must
		/// not run before that assignment.
		/// </summary>
		C1.C1Excel.XLSheet FSheet;
		/// <summary>
		/// When false, GetTitleCol returns -1 for every title, which leaves the level and unit
		/// columns undetected.
		/// </summary>
		bool FIncludeTitle;	

        public GEPSDBGFMLGridFromExcel(GSPDBGrid AGird)
            : base(AGird)
		{
            FGrid = AGird;
			FXLS = new C1.C1Excel.C1XLBook();
		}

		/// <summary>
		/// Returns false if the user cancels the file dialog or if DoImport reports failure. The
		/// three handlers are attached to the new instance, so they affect only this import.
		/// </summary>
		public static bool Execute(GSPDBGrid AGird, bool AIncludeTitle, bool AIncludeFixedCol, GSPExecuteUpdateExcelFieldEventHandler AOnExecuteUpdate,
			GSPBeforeInsertExcelRecordEventHandler AOnBeforeInsert, GSPExecuteInsertExcelRecordEventHandler AOnExecuteInsert)
		{
            string AFileName;
            int ARecordCount = 0;
            OpenFileDialog OpenDialog = new OpenFileDialog();  
            OpenDialog.Filter = "Excel文件|*.xls|所有文件|*.*";
            OpenDialog.DefaultExt = "*.xls";
            OpenDialog.Title = "从Excel文件导入";
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                AFileName = OpenDialog.FileNames[0];
            }
            else
            {
                return false;
            }
            // The imported record count is kept only inside DoImport; the caller receives just the
            // success flag.
            GEPSDBGFMLGridFromExcel AInstance = new GEPSDBGFMLGridFromExcel(AGird);
            AInstance.FIncludeTitle = AIncludeTitle;
            AInstance.UpdateFieldValueEvents += AOnExecuteUpdate;
            AInstance.BeforeInsertRecordEvents += AOnBeforeInsert;
            AInstance.ExecInsertRecordEvents += AOnExecuteInsert;
            bool DoImportResult = AInstance.DoImport(AFileName, ref ARecordCount);
            return DoImportResult;
		}

        /// <summary>
        /// Builds one TGSPFieldInfo per grid column of table AIndex, so the list is indexed by grid
        /// column number and DoImport reads it with J directly. FieldIndex stays -1 when no schema
        /// field can be resolved, and the importer then skips that column.
        /// </summary>
        public void DoImport_BuildFieldIndexs(int AIndex, out IList<TGSPFieldInfo> AFieldInfoArray)
        {
            AFieldInfoArray = new List<TGSPFieldInfo>();
            IGSPTableSchema ATableSchema = FGrid.GridSetting.TableSettings[AIndex].TableSchema;
            for (int I = 0; I < FGrid.ColCount; I++)
            {
                GSPDBColSetting AColSetting = FGrid.GetColSetting(I);
                GSPDBFieldSetting AFieldSetting = FGrid.GridSetting.TableSettings[AIndex].FieldSettings[AColSetting.Index];
                TGSPFieldInfo AFieldInfo = new TGSPFieldInfo
                {

                    FieldIndex = -1,
                    IsForeignKey = false,
                    MasterTableName = "",
                    MasterFieldName = "",
                    MasterFieldIndex = -1,
                    FieldSetting = AFieldSetting
                };
                string AFieldName = GSPHelper.TrimFieldName(AFieldSetting.EditFieldName);
                string ADisplayExpr = GSPHelper.TrimExpression(AFieldSetting.DisplayExpr);
                AFieldInfo.FieldName = AFieldName;
                AFieldInfo.DisplayExpr = ADisplayExpr;
                // With no edit field, the column is resolved from its display expression.
                if (string.IsNullOrEmpty(AFieldName))
                {
                    DoImport_AnalyzeFieldInfo(ATableSchema, ADisplayExpr, ref AFieldInfo);
                }
                else
                {
                    int AIndexOfEditField = ATableSchema.FieldSchemas.IndexOf(AFieldName);
                    if (AIndexOfEditField != -1)
                    {
                        // For a calculated edit field, a field resolved from the display
                        // expression takes priority. The calculated field's own index is used only
                        // when that analysis leaves FieldIndex at -1.
                        if (ATableSchema.FieldSchemas[AIndexOfEditField].FieldKind == TGSPFieldKind.fkCalculated)
                        {
                            if (ADisplayExpr != "")
                            {
                                DoImport_AnalyzeFieldInfo(ATableSchema, ADisplayExpr, ref AFieldInfo);
                            }
                            if (AFieldInfo.FieldIndex == -1)
                            {
                                AFieldInfo.FieldIndex = AIndexOfEditField;
                            }
                        }
                        else
                        {
                            AFieldInfo.FieldIndex = AIndexOfEditField;
                        }
                    }
                    else
                    {
                        // If the edit name is not a schema field, the name itself is analyzed as
                        // an expression.
                        DoImport_AnalyzeFieldInfo(ATableSchema, AFieldName, ref AFieldInfo);
                    }
                }
                AFieldInfoArray.Add(AFieldInfo);
            }
        }

		bool DoImport(string AFileName, ref int ARecordCount)
		{
            //获取所有Sheet名称
            IList<string> SheetNames = new List<string>();
            GEPSClientUtils.LoadExcelFile(FXLS, AFileName);
            for (int i = 0; i < FXLS.Sheets.Count; i++)
            {
                if (FXLS.Sheets[i].Rows.Count > 0)
                {
                    SheetNames.Add(FXLS.Sheets[i].Name);
                }
            }
            // A workbook whose sheets all have zero rows raises an exception rather than returning
            // false.
            if (SheetNames.Count == 0)
            {
                throw new System.Exception(string.Format("文件[{0}]没有数据，无法导入", AFileName));
            }
            bool DoImportResult = false;
            GSPGirdExcelImportForm Form = new GSPGirdExcelImportForm();
            int SheetIndex = 0, StartRowIndex = 1;
            List<int> SheetColsIndex = new List<int>();

            // The form fills SheetIndex, StartRowIndex and SheetColsIndex. SheetColsIndex maps
            // each non-fixed grid column to an Excel column, with -1 meaning unmapped.
            if (!Form.Execute(FGrid, FXLS, ref SheetIndex, ref SheetColsIndex, AFileName, ref StartRowIndex))
            {
                return false;
            }
            FSheet = FXLS.Sheets[SheetIndex];

            // Only non-editable fixed columns are skipped. Grid column J maps to SheetColsIndex[J
            // - AFixedCols].
            int AFixedCols = FGrid.FixedCols - FGrid.FixedEditCols;
            IList<TGSPFieldInfo> AFLFieldInfoArray;
            IList<TGSPFieldInfo> ABDFieldInfoArray;
            DoImport_BuildFieldIndexs(0, out AFLFieldInfoArray);
            DoImport_BuildFieldIndexs(1, out ABDFieldInfoArray);
            IGSPTable ATableFL = FGrid.GridSetting.TableSettings[0].Table;
            IGSPTable ATableBD = FGrid.GridSetting.TableSettings[1].Table;
            int ARowLevel = -1;
            int AFLMXIDCol = -1;
            int ABDMXIDCol = -1;

            int ALevelCol = GetTitleCol("级别");
            int ASGDWCol = GetTitleCol("施工单位");
            int AJLDWCol = GetTitleCol("监理单位");
            int AJSDWCol = GetTitleCol("建设单位");
            int ACJDAGCol = GetTitleCol("城建档案馆");

            // Master foreign key indexes are looked up only when a level column exists. Otherwise
            // both stay -1 and the hierarchy linking below is skipped.
            if (ALevelCol != -1)
            {
                IGSPForeignKeyFieldSchema AForeignKey = ATableFL.TableSchema.FindForeignKey(ATableFL.FullName);
                if (AForeignKey != null)
                    AFLMXIDCol = AForeignKey.Index;
                AForeignKey = ATableBD.TableSchema.FindForeignKey(ATableFL.FullName);
                if (AForeignKey != null)
                    ABDMXIDCol = AForeignKey.Index;
            }

            // FL records already inserted, with their levels at the same positions in
            // ALevelListFL. These are scanned backwards to find a parent for each new row.
            IGSPRecordList ARecordListFL = GSPEngine.Instance().CreateRecordList();
            IList<IGSPRecord> ARecordListBD = new List<IGSPRecord>();
            IList<int> ALevelListFL = new List<int>();
            // All changes go through the FL table model's update. Every failure path calls
            // CancelUpdate, and only a completed loop calls EndUpdate.
            ATableFL.Model.BeginUpdate();
            try
            {
                for (int I = StartRowIndex; I < FSheet.Rows.Count; I++)
                {
                    try
                    {
                        ARecordListBD.Clear();
                        bool ARecordIsEmpty = true;
                        TGSPExcelRecord AExcelRecord = new TGSPExcelRecord();

                        IGSPRecord ARecord;
                        int ATableIndex; 
                        int AMasterFieldIndex;
                        IList<TGSPFieldInfo> AFieldInfoArray;
                        if (IsBD(I, ASGDWCol, AJLDWCol, AJSDWCol, ACJDAGCol))
                        {
                            ARecord = ATableBD.NewRecord();
                            ATableIndex = 1;
                            AMasterFieldIndex = ABDMXIDCol;
                            AFieldInfoArray = ABDFieldInfoArray;
                        }
                        else
                        {
                            ARecord = ATableFL.NewRecord();
                            ATableIndex = 0;
                            AMasterFieldIndex = AFLMXIDCol;
                            AFieldInfoArray = AFLFieldInfoArray;
                        }

                        for (int J = AFixedCols; J < FGrid.ColCount; J++)
                        {
                            int AExcelCol = SheetColsIndex[J - AFixedCols];
                            if (AExcelCol == -1)
                            {
                                continue;
                            }
                            string AValue;
                            // An empty cell gives an empty string but does not count toward the
                            // row being non-empty. A row with every mapped cell empty is dropped.
                            if (FSheet[I, AExcelCol].Value == null)
                            {
                                AValue = "";
                            }
                            else
                            {
                                AValue = FSheet[I, AExcelCol].Text;
                                ARecordIsEmpty = false;
                            }
                            int AFieldIndex = AFieldInfoArray[J].FieldIndex;
                            if (AFieldIndex == -1)
                            {
                                continue;
                            }
                            IGSPField AField = ARecord.GetFields(AFieldIndex);
                            // Calculated fields with no edit field name are never written, even
                            // when the column is mapped.
                            if (FGrid.GridSetting.TableSettings[ATableIndex].FieldSettings[FGrid.GetColSetting(J).Index].EditFieldName == null && AField.FieldKind == TGSPFieldKind.fkCalculated)
                            {
                                continue;
                            }
                            try
                            {
                                // A handler that returns true has taken over the conversion;
                                // otherwise the default converter writes the value and may add
                                // records to ARecordListBD.
                                if (!OnUpdateFieldValue(AField, AFieldInfoArray[J].FieldSetting, AValue))
                                {
                                    GSPExcelHelper.ExcelValueToFieldValue(AField, AFieldInfoArray[J], AValue, ARecordListBD);
                                }
                                TGSPExcelField AExcelField = new TGSPExcelField();
                                AExcelField.Field = AField;
                                AExcelField.FieldValue = AValue;
                                AExcelRecord.list.Add(AExcelField);

                            }
                            catch (Exception AException)
                            {
                                GSPException.GSPError(string.Format("导入Excel发生错误，位置为第{0}行，第{1}列, 详细信息：{2}", I + 1, AExcelCol + 1,
                                    AException.Message), EDataMessageError);
                            }
                        }
                        if (ARecordIsEmpty)
                            continue;
                        // Once the row is known to be non-empty, each record the converter
                        // collected gets Tag 0, and the list is cleared for the next row.
                        foreach (IGSPRecord DeleteRecord in ARecordListBD)
                        {
                            DeleteRecord.Tag = 0;
                        }
                        ARecordListBD.Clear();
                        if (AFLMXIDCol != -1)
                        {
                            if (ALevelCol != -1)
                            {
                                // A missing or empty level cell counts as level 1.
                                if (FSheet.GetCell(I, ALevelCol) != null && FSheet.GetCell(I, ALevelCol).Value!=null)
                                    ARowLevel = Convert.ToInt32(FSheet.GetCell(I, ALevelCol).Value);
                                else
                                    ARowLevel = 1;
                            }
                            else
                                ARowLevel = 0;

                            //ATableFLMXID可能有级别关系，它的值依据上一个级别数据来填充。
                             for (int K = ARecordListFL.Count - 1; K >= 0; K--)
                            {
                                //对于与最后一行同级别，只需要把它的上级ID赋值给最后一行
                                if (ALevelListFL[K] == ARowLevel)
                                {
                                    // The nearest earlier row at the same level is a sibling, so
                                    // it shares that row's parent: its master field value is
                                    // copied. For example, after rows at levels 1, 2 and 2, a new
                                    // level-2 row takes the parent of the last level-2 row.
                                    ARecord.GetFields(AMasterFieldIndex).Assign(ARecordListFL[K].GetFields(AFLMXIDCol));
                                    break;
                                }
                                //对于比最后一行级别大的行，他的类别属性，应该存在与它相近并且级别不大于最后一行的行上。
                                else if (ALevelListFL[K] < ARowLevel)
                                {
                                    // The nearest earlier row with a lower level is the parent.
                                    // For example, a level-3 row following a level-2 record with
                                    // ID 7 gets 7. If no earlier row matches, the master field
                                    // keeps whatever conversion set.
                                    object ARecordID = ARecordListFL[K].ID;
                                    ARecord.GetFields(AMasterFieldIndex).SetAsVariant(ARecordID);
                                    break;
                                }
                            }
                        }
                        //判断如果是表单，而又没有目录挂接，则终止导入
                        if (IsBD(I,ASGDWCol,AJLDWCol,AJSDWCol,ACJDAGCol))
                        {
                            // A BD row must end up under an FL record. If it has no DBGFFLMXID,
                            // the whole import is cancelled, including rows already added.
                            if (ARecord.GetIsNull("DBGFFLMXID"))
                            {
                                MsgBox.PromptDlg(string.Format("导入Excel发生错误，位置为第{0}行, 详细信息：{1}", I + 1, "表单未挂接在任何目录下"));
                                ATableFL.Model.CancelUpdate();
                                return false;
                            }
                        }
                        DoInsertRecord(ref ARecord, AExcelRecord,ref ARecordCount);
                        // Only FL rows can become parents for later rows, so BD rows are not
                        // recorded here.
                        if (!IsBD(I, ASGDWCol, AJLDWCol, AJSDWCol, ACJDAGCol))
                        {
                            ARecordListFL.Add(ARecord);
                            ALevelListFL.Add(ARowLevel);
                        }
                    }
                    catch (GSPException AException)
                    {
                        // Conversion errors are shown to the user and cancel the import. Any other
                        // GSPException is rethrown and reaches the outer catch, which cancels the
                        // update.
                        if (AException.ErrorCode == EDataMessageError)
                        {
                            MsgBox.PromptDlg(AException.Message);
                            ATableFL.Model.CancelUpdate();
                            return false;

                        }
                        else
                        {
                            throw;
                        }
                    }
                }
                ATableFL.Model.EndUpdate();
                DoImportResult = true;
            }
            catch (Exception)
            {
                ATableFL.Model.CancelUpdate();
                throw;
            }
            if (DoImportResult)
            {
                MsgBox.PromptDlg(string.Format("从Excel文件中导入 {0} 条记录", ARecordCount));
            }
            return DoImportResult;
        }

        /// <summary>
        /// Sets _SeqNo to one more than the largest _SeqNo among the record's siblings. For
        /// example, siblings with 1 and 3 give 4, and no siblings give 1. Siblings are determined
        /// by LX.
        /// </summary>
        private void UpdateSeqNo(IGSPRecord record)
        {
            int nowIndex = 0;
            if (record.GetAsInteger("LX") == LX_FL)//档案分类
            {
                IGSPRecordList temp;
                //如果父ID 为空
                if (record.GetIsNull("PID"))
                {
                    temp = record.Table.CreateRecordList(string.Format("(PID is Null) and (BillID={0})", record.GetAsInteger("BillID")), null);
                }
                else
                {
                    temp = record.Table.CreateRecordList(string.Format("PID={0}", record.GetAsInteger("PID")), null);
                }
                foreach (IGSPRecord recordtemp in temp)
                {
                    nowIndex = Math.Max(recordtemp.GetAsInteger("_SeqNo"), nowIndex);
                }
                record.SetAsInteger("_SeqNo", ++nowIndex);
            }
            else//档案表单
            {
                // Records that are not FL are grouped by their DBGFFLMXID value.
                IGSPRecordList temp = record.Table.CreateRecordList(string.Format("DBGFFLMXID={0}", record.GetAsInteger("DBGFFLMXID")), null);
                foreach (IGSPRecord recordtemp in temp)
                {
                    nowIndex = Math.Max(recordtemp.GetAsInteger("_SeqNo"), nowIndex);
                }
                record.SetAsInteger("_SeqNo", ++nowIndex);
            }
        }

        /// <summary>
        /// The record is appended only when OnBeforeInsertRecord returns true and
        /// OnExecuteInsertRecord returns false. Only then is its sequence number set and the count
        /// increased.
        /// </summary>
        void DoInsertRecord(ref IGSPRecord ARecord, TGSPExcelRecord AExcelRecord, ref int ARecordCount)
        {
            bool ACancel = OnBeforeInsertRecord(-1, AExcelRecord, ARecord);
            if (ACancel)
            {
                bool AIsExec = OnExecuteInsertRecord(AExcelRecord, ARecord);
                if (!AIsExec && ARecord != null)
                {
                    ARecord.Table.Append(ARecord);
                    UpdateSeqNo(ARecord);
                    ARecordCount++;
                }
            }
        }

        /// <summary>
        /// 判断是否是子表行
        /// </summary>
        /// <param name="ASGDWCol"></param>
        /// <param name="AJLDWCol"></param>
        /// <param name="AJSDWCol"></param>
        /// <param name="ACJDAGCol"></param>
        /// <returns></returns>
        bool IsBD(int ARow, int ASGDWCol, int AJLDWCol, int AJSDWCol, int ACJDAGCol)
        {
            // A row is treated as BD when at least one of the four title columns was found and its
            // cell in this row holds a value.
            if (ASGDWCol != -1 && FSheet[ARow, ASGDWCol] != null && FSheet[ARow, ASGDWCol].Value != null ||
                AJLDWCol != -1 && FSheet[ARow, AJLDWCol] != null && FSheet[ARow, AJLDWCol].Value != null ||
                AJSDWCol != -1 && FSheet[ARow, AJSDWCol] != null && FSheet[ARow, AJSDWCol].Value != null ||
                ACJDAGCol != -1 && FSheet[ARow, ACJDAGCol] != null && FSheet[ARow, ACJDAGCol].Value != null)
                return true;
            return false;
        }

        /// <summary>
        /// Searches the first TitleRows.Count sheet rows, row by row, for a cell whose text matches
        /// ATitleName ignoring case. It returns the column of the first match, or -1.
        /// </summary>
        int GetTitleCol(string ATitleName)
        {
            int ARowCount = FGrid.GridSetting.TitleRows.Count;
            int ARet = -1;
            if (FIncludeTitle)
            {
                for (int I = 0; I < ARowCount; I++)
                {
                    for (int J = 0; J < FSheet.Columns.Count; J++)
                    {
                        if (FSheet[I, J] != null && FSheet[I, J].Value != null && FSheet[I, J].Text.ToLower().Equals(ATitleName.ToLower()))
                        {
                            ARet = J;
                            return ARet;
                        }
                    }
                }
            }
            return ARet;
        }  
	}
}
