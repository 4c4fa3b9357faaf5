/*
 * Reads an Excel sheet row by row into two views inside one FModel transaction: a row whose
 * FDWColNo cell is empty becomes an LB record, and any other row becomes a CL record. LB records
 * get a parent from earlier LB rows by BM length, unless FLevelEnabled passes this to
 * GEPSExcelRecords. CL records are tied to the nearest earlier LB row or, when only CL rows are
 * imported, to an LB record whose BM prefixes theirs. Both kinds get a BCBM holding the rest of
 * the BM and, where the table has one, a _SeqNo. Each record also gets an FCWXXInfo row linking
 * its ID to its Excel row; ValidateData runs SQL rules that tag offending records and fill those
 * rows. The user can then keep the import, which commits and lets ImportResultProcess remove
 * tagged records through FScrModel, or cancel it, which rolls back.
 */
namespace Braletor.GEPS.Business.Modules.ExcelOpUtils_R
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using C1.C1Excel;
    using Braletor.GEPS.ClientFramework.ExcelOpUtils;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Grids;

    public class GEPSLBExcelImport : GEPSExcelImportForm
    {
        /// <summary>
        /// Rows per progress-bar tick: StartProgressBar divides the row count by it, and
        /// ForwardProgressBar advances one step every this many rows.
        /// </summary>
        private const int CStepDelta = 10;
        /// <summary>
        /// Model on which ImportResultProcess opens its own transaction to batch-remove tagged
        /// records after FModel has committed.
        /// </summary>
        public IGSPModel FScrModel;
        /// <summary>
        /// Records kept by ImportResultProcess; Execute returns true only when this is above zero,
        /// and it stays 0 when the user cancels.
        /// </summary>
        public int FRightCount;
        /// <summary>
        /// Number of FCWXXInfo rows with a non-empty message, tallied by ValidateData and reset to
        /// 0 when DoImport ends.
        /// </summary>
        protected int FErrorCount;
        /// <summary>
        /// Every LB and CL record read in this run, in Excel row order with its row; the parent and
        /// foreign-key lookups scan it from the end.
        /// </summary>
        private GEPSExcelRecords FImportedRecords;
        /// <summary>
        /// Excel column tested by IsLBRow: FExcelCols[2], or the 单位 column for LB imports; -1 when
        /// unmapped.
        /// </summary>
        private int FDWColNo;
        /// <summary>
        /// Excel column of the BM value, taken from the first field; -1 when unmapped.
        /// </summary>
        private int FBMColNo;
        /// <summary>
        /// Rows handled since the last progress tick; it runs from 0 to CStepDelta - 1 between
        /// calls.
        /// </summary>
        private int FStepCount;
        /// <summary>
        /// Designer container, created only by the parameterless constructor.
        /// </summary>
        private IContainer components;

        public GEPSLBExcelImport()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Used by Execute&lt;T&gt; through reflection with a null owner; components stays null
        /// here, which Dispose allows for.
        /// </summary>
        public GEPSLBExcelImport(Form AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Sets the parent key (FLBPIDFieldName), BCBM and _SeqNo of a new LB record from its BM
        /// value ABM. It returns false only when a parent is set whose BM is not a prefix of ABM.
        /// Without FLevelEnabled the parent comes from earlier LB records, so parents must come
        /// before their children in the sheet. Example: rows 01, 0101, 0102 give 0101 parent 01 and
        /// BCBM 01, and give 0102 the same parent as 0101 and BCBM 02.
        /// </summary>
        protected virtual bool SetCLLBRecordParentKey(int AExcelRow, string ABM, IGSPRecord ARecord, GEPSExcelRecords AImportedRecords)
        {
            IGSPRecord record;
            string cLPBMBeforeSet;
            int seqNo;
            IGEPData data;
            bool flag = true;
            // Parent lookup is left to GEPSExcelRecords.SetParentKey, which is given the Excel
            // row.
            if (this.FLevelEnabled)
            {
                AImportedRecords.SetParentKey(ARecord, AExcelRow, this.FLBPIDFieldName);
            }
            else
            {
                // Walks back from the newest imported record, skipping CL records and any LB
                // record with a longer BM, until one with a BM no longer than ABM is found; if
                // none is found, the parent stays null.
                int index = AImportedRecords.Count - 1;
                while (index >= 0)
                {
                    if (AImportedRecords.GetItems(index).FRecord.Table == ARecord.Table)
                    {
                        cLPBMBeforeSet = AImportedRecords.GetItems(index).FRecord.GetAsString("BM");
                        // A missing BM counts as empty, so such a record is taken as the parent of
                        // any non-empty ABM.
                        if (cLPBMBeforeSet == null)
                        {
                            cLPBMBeforeSet = string.Empty;
                        }
                        if (cLPBMBeforeSet.Length <= ABM.Length)
                        {
                            // Same length means a sibling: the new record takes that record's
                            // parent, which is null for a top-level BM.
                            if (cLPBMBeforeSet.Length == ABM.Length)
                            {
                                ARecord.SetValue(this.FLBPIDFieldName, AImportedRecords.GetItems(index).FRecord.GetValue(this.FLBPIDFieldName));
                                break;
                            }
                            // A shorter BM is taken as the direct parent. Example: 0101 read after
                            // 01 gets the ID of 01.
                            ARecord.SetValue(this.FLBPIDFieldName, AImportedRecords.GetItems(index).FRecord.ID);
                            break;
                        }
                    }
                    index--;
                }
            }
            if (!ARecord.GetIsNull(this.FLBPIDFieldName))
            {
                // The parent is looked up by ID in the table; LB records are appended as soon as
                // they are read, so earlier rows are already there.
                record = ARecord.Table.FindByID(ARecord.GetAsInteger(this.FLBPIDFieldName));
                // True when the parent BM is a prefix of ABM; the record is still filled in when
                // it is false.
                flag = string.Equals(record.GetAsString("BM"), ABM.Substring(0, record.GetAsString("BM").Length));
                // BCBM keeps the part of ABM past the parent BM, e.g. parent 01 and ABM 0105 give
                // 05.
                ARecord.SetAsString("BCBM", ABM.Substring(record.GetAsString("BM").Length));
                if (ARecord.FindField("_SeqNo") != null)
                {
                    // Next number among children of the same parent: the highest existing _SeqNo
                    // plus one, or 1 for a first child. Earlier LB rows of this run are already in
                    // the table, so they count.
                    data = ARecord.Table.EvalExpr(string.Format("_SeqNo[{0}={1}].Max", this.FLBPIDFieldName, ARecord.GetAsInteger(this.FLBPIDFieldName)));
                    if (data.IsNull)
                    {
                        seqNo = 1;
                    }
                    else
                    {
                        seqNo = data.AsInteger + 1;
                    }
                    ARecord.SetAsInteger("_SeqNo", seqNo);
                }
                return flag;
            }
            // With no parent, the whole ABM is kept as BCBM, and numbering runs over the records
            // whose parent key is null.
            ARecord.SetAsString("BCBM", ABM);
            if (ARecord.FindField("_SeqNo") != null)
            {
                data = ARecord.Table.EvalExpr(string.Format("_SeqNo[IsNull({0})].Max", this.FLBPIDFieldName));
                if (data.IsNull)
                {
                    seqNo = 1;
                }
                else
                {
                    seqNo = data.AsInteger + 1;
                }
                ARecord.SetAsInteger("_SeqNo", seqNo);
            }
            return flag;
        }

        /// <summary>
        /// Links a new CL record to an LB record by setting FLBIDFieldName, a BCBM equal to its BM
        /// minus the LB BM, and a _SeqNo within that LB. It returns false when the BM cell is empty
        /// (then nothing is set), when no LB record is found, or when the LB BM is not a prefix of
        /// the CL BM.
        /// </summary>
        protected virtual bool SetCLRecordForeignKey(int ARow, int ADWColNo, int ABMColNo, IGSPRecord ARecord, IGSPRecordList AImportedRecords)
        {
            // The BM is read through the FBMColNo field; ADWColNo and ABMColNo are not consulted.
            string cellValue = this.GetCellValue(ARow, this.FBMColNo);
            if (cellValue.Length == 0)
            {
                return false;
            }
            IGEPData data;
            int seqNo;
            IGSPRecord lBRecordOfCL = null;
            // In CL-only imports the LB of the previous CL row is tried first, which fits runs of
            // rows under one LB; failing that, the LB view is searched by BM prefix.
            if (this.OnlyImportCL())
            {
                if (!this.GuessSameLBWithPreRecord(cellValue, out lBRecordOfCL))
                {
                    lBRecordOfCL = this.GetLBRecordFromLBView(cellValue);
                }
            }
            else
            {
                // Otherwise the LB is the nearest earlier LB row of the sheet, i.e. the newest
                // imported record from another table; its BM is only checked through the return
                // value.
                int index = ((ICollection<IGSPRecord>)AImportedRecords).Count - 1;
                while (index >= 0)
                {
                    if (AImportedRecords[index].Table != ARecord.Table)
                    {
                        lBRecordOfCL = AImportedRecords[index];
                        break;
                    }
                    index--;
                }
            }
            bool flag = (lBRecordOfCL != null) && cellValue.StartsWith(lBRecordOfCL.GetAsString("BM"));
            if (lBRecordOfCL != null)
            {
                ARecord.SetAsInteger(this.FLBIDFieldName, lBRecordOfCL.ID);
                // Example: LB BM 0102 and CL BM 0102007 give BCBM 007.
                ARecord.SetAsString("BCBM", cellValue.Substring(lBRecordOfCL.GetAsString("BM").Length));
                if (ARecord.FindField("_SeqNo") != null)
                {
                    // Starts from the highest _SeqNo already stored in the table for this LB.
                    data = ARecord.Table.EvalExpr(string.Format("_SeqNo[{0}={1}].Max", this.FLBIDFieldName, ARecord.GetAsInteger(this.FLBIDFieldName)));
                    if (data.IsNull)
                    {
                        seqNo = 1;
                    }
                    else
                    {
                        seqNo = data.AsInteger + 1;
                    }
                    // Earlier rows of this import are not yet appended to the table, so they are
                    // counted here as well.
                    for (int k = 0; k < ((ICollection<IGSPRecord>)AImportedRecords).Count; k++)
                    {
                        IGSPRecord pre = AImportedRecords[k];
                        // Example: the table holds 3 under this LB and two earlier rows of this
                        // run got 4 and 5, so this record gets 6.
                        if ((pre.Table == ARecord.Table) && !pre.GetIsNull(this.FLBIDFieldName) && (pre.GetAsInteger(this.FLBIDFieldName) == lBRecordOfCL.ID) && (pre.GetAsInteger("_SeqNo") >= seqNo))
                        {
                            seqNo = pre.GetAsInteger("_SeqNo") + 1;
                        }
                    }
                    ARecord.SetAsInteger("_SeqNo", seqNo);
                }
            }
            else
            {
                // No LB found: the record is numbered among the records whose LB key is null.
                if (ARecord.FindField("_SeqNo") != null)
                {
                    data = ARecord.Table.EvalExpr(string.Format("_SeqNo[IsNull({0})].Max", this.FLBIDFieldName));
                    if (data.IsNull)
                    {
                        seqNo = 1;
                    }
                    else
                    {
                        seqNo = data.AsInteger + 1;
                    }
                    ARecord.SetAsInteger("_SeqNo", seqNo);
                }
                // A BCBM of NULL followed by the record ID is what CRule_CLBCBM selects, so such
                // records are reported as having no LB.
                ARecord.SetAsString("BCBM", "NULL" + ARecord.ID.ToString());
            }
            return flag;
        }

        /// <summary>
        /// Runs one rule query CSql whose rows are offending values. For each row it finds the
        /// records with that SFieldName value (and that aid value, if SAidFieldName is given) in
        /// the table named by the query result. It tags those records as errors and appends the
        /// formatted CMsg to their FCWXXInfo row; records without such a row are tagged but get no
        /// message.
        /// </summary>
        protected void CheckRules(string CSql, string CMsg, string SFieldName, string SAidFieldName)
        {
            IGSPTable table = this.FModel.ExecuteSQL(CSql, false);
            IGSPTable matchTable;
            string sFilter;
            string fieldValue;
            string aidValue;
            string message;
            for (int i = 0; i < table.RecordCount; i++)
            {
                // Set as soon as the rule returns any row, even if no record matches below;
                // DoImport then shows the summary dialog.
                this.FNeedReportError = true;
                fieldValue = table.GetRecords(i).GetAsString(SFieldName);
                if (SAidFieldName == string.Empty)
                {
                    // Single quotes in the value are doubled so the SQL literal stays closed; a
                    // null value becomes an empty literal.
                    sFilter = "Select ID From " + table.Name + " where " + SFieldName + " = '" + (fieldValue ?? string.Empty).Replace("'", "''") + "'";
                    message = string.Format(CMsg, fieldValue);
                }
                else
                {
                    aidValue = table.GetRecords(i).GetAsString(SAidFieldName);
                    // The aid field may equal the value as read, or the value converted by
                    // UpperCase in the query.
                    sFilter = "Select ID  From " + table.Name + " where (" + SFieldName + " = '" + (fieldValue ?? string.Empty).Replace("'", "''") + "') and ((" + SAidFieldName + " = '" + (aidValue ?? string.Empty).Replace("'", "''") + "') or (" + SAidFieldName + " = UpperCase('" + (aidValue ?? string.Empty).Replace("'", "''") + "')))";
                    // CMsg receives the SFieldName value as {0} and the aid value as {1}.
                    message = string.Format(CMsg, fieldValue, aidValue);
                }
                matchTable = this.FModel.ExecuteSQL(sFilter, false);
                for (int j = 0; j < matchTable.RecordCount; j++)
                {
                    IGSPRecord record = matchTable.GetRecords(j);
                    this.MarkRecordError(record);
                    // The error row is found by WJID, the record ID written there by
                    // NewCWXXRecord.
                    IGSPRecord errorInfoRecord = this.FCWXXInfo.Locate("WJID", record.ID);
                    if (errorInfoRecord != null)
                    {
                        string asString = errorInfoRecord.GetAsString("CWYY");
                        // Messages from several rules are concatenated in one CWYY.
                        errorInfoRecord.SetAsString("CWYY", asString + message);
                    }
                }
            }
        }

        /// <summary>
        /// Tries the LB of the most recently imported record for ABM, returning true with ALBRecord
        /// set when that LB's BM prefixes ABM. It returns false when nothing has been imported yet
        /// or the prefix does not match. It also returns false when the LB is not in the LB view,
        /// and then first prompts the user to check that the LB records were imported.
        /// </summary>
        private bool GuessSameLBWithPreRecord(string ABM, out IGSPRecord ALBRecord)
        {
            ALBRecord = null;
            IGSPRecord lastRecord = this.FImportedRecords.GetLastRecord();
            if (lastRecord != null)
            {
                IGSPRecord lastLBRecord = this.FLBImportView.Table.FindByID(lastRecord.GetAsInteger(this.FLBIDFieldName));
                if (lastLBRecord == null)
                {
                    MsgBox.PromptDlg("没找到合适的类别，请查看材料类别是否已导入成功");
                    return false;
                }
                if (this.IsLBOfRes(lastLBRecord, ABM))
                {
                    ALBRecord = lastLBRecord;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Plain prefix test, so an LB with an empty BM matches every CL BM.
        /// </summary>
        private bool IsLBOfRes(IGSPRecord ALBRecord, string AResBM)
        {
            string asString = ALBRecord.GetAsString("BM");
            return AResBM.StartsWith(asString);
        }

        /// <summary>
        /// Finds the LB in the LB view with the longest BM that is a proper prefix of sBM, trying
        /// shorter prefixes one character at a time until one matches or the length reaches zero;
        /// returns null if none matches. sBM must be non-empty, which SetCLRecordForeignKey
        /// ensures. Example: for 0102005 it tries 010200, 01020, then 0102, and stops there if that
        /// LB exists.
        /// </summary>
        private IGSPRecord GetLBRecordFromLBView(string sBM)
        {
            string str = sBM;
            int length = str.Length - 1;
            IGSPRecord record = this.FLBImportView.Locate("BM", str.Substring(0, length));
            while ((record == null) && (length > 0))
            {
                length--;
                record = this.FLBImportView.Locate("BM", str.Substring(0, length));
            }
            return record;
        }

        /// <summary>
        /// True only for eiCL, the mode in which LB records are looked up rather than read from the
        /// sheet.
        /// </summary>
        private bool OnlyImportCL()
        {
            return (this.FImportOption == GEPSLBExcelImportOption.eiCL);
        }

        /// <summary>
        /// Puts the private CErrorTag sentinel in Tag, replacing any earlier value.
        /// </summary>
        private void MarkRecordError(IGSPRecord ARecord)
        {
            ARecord.Tag = this.CErrorTag;
        }

        /// <summary>
        /// Reference comparison with the sentinel, so only records tagged by MarkRecordError count.
        /// </summary>
        private bool RecordErrorMarked(IGSPRecord ARecord)
        {
            return (ARecord.Tag == this.CErrorTag);
        }

        /// <summary>
        /// Returns the trimmed cell text, or empty for an unmapped column (-1), a missing cell or a
        /// cell without a value.
        /// </summary>
        private string GetCellValue(int ARow, int ACol)
        {
            if (ACol == -1)
            {
                return string.Empty;
            }
            XLCell cell = this.FSheet.GetCell(ARow, ACol);
            if ((cell != null) && (cell.Value != null))
            {
                return cell.Text.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// A row is an LB row when its FDWColNo cell is empty; with that column unmapped, every row
        /// counts as an LB row.
        /// </summary>
        private bool IsLBRow(int ARow)
        {
            string cellValue = this.GetCellValue(ARow, this.FDWColNo);
            return string.IsNullOrEmpty(cellValue);
        }

        /// <summary>
        /// Main import: maps columns, resolves missing views by table name, then reads rows from
        /// the first-row setting to the sheet end inside an FModel transaction with observers
        /// locked. LB records are appended at once so later rows find them as parents, while CL
        /// records are collected and appended together after the loop. ValidateData then decides
        /// whether the summary dialog appears before the commit or rollback.
        /// </summary>
        protected override void DoImport()
        {
            IGSPField field;
            string cellValue;
            // Must run first: FExcelCols, FBMColNo and FDWColNo are filled here and used for every
            // row.
            this.InitExcelCols();
            if ((this.FLBImportView == null) && this.NeedImportLB())
            {
                this.FLBImportView = this.FModel.TableByName(this.FLBTableName, string.Empty) as IGSPView;
            }
            if ((this.FImportView == null) && this.NeedImportRes())
            {
                this.FImportView = this.FModel.TableByName(this.FTableName, string.Empty) as IGSPView;
            }
            // Created fresh for each run; the key-setting methods read it both through this field
            // and as a parameter.
            this.FImportedRecords = new GEPSExcelRecords(this.FSheet);
            Cursor.Current = Cursors.WaitCursor;
            this.StartProgressBar();
            this.FModel.BeginLockObservers();
            this.FModel.BeginTransaction();
            try
            {
                IGSPRecordList resRecords = GSPEngine.Instance().CreateRecordList();
                IGSPRecordList errorInfoRecords = GSPEngine.Instance().CreateRecordList();
                // The first data row comes from the form's first-row control; rows before it are
                // not read.
                for (int i = Convert.ToInt32(this.GetedtFirstRow.Value); i < this.FSheet.Rows.Count; i++)
                {
                    IGSPRecord record;
                    if (this.IsLBRow(i))
                    {
                        if (!this.NeedImportLB())
                        {
                            continue;
                        }
                        record = this.FLBImportView.NewRecord();
                        // Stays true while every mapped cell of the row is empty, so blank rows
                        // are not imported.
                        bool flag = true;
                        for (int j = 0; j < this.FExcelCols.Count; j++)
                        {
                            if (this.NeedImportLBCol(j))
                            {
                                field = record.FindField(this.FLBImportFields[j]);
                                if (!field.Readonly)
                                {
                                    cellValue = this.GetCellValue(i, this.FExcelCols[j]);
                                    if (flag && (cellValue != string.Empty))
                                    {
                                        flag = false;
                                    }
                                    // CBKMID cells hold display text, converted through the
                                    // ~CBKMID.MC display expression instead of as a raw value.
                                    if (this.FLBImportFields[j] == "CBKMID")
                                    {
                                        GSPExcelHelper.ExcelValueToFieldValue(field, "~CBKMID.MC", cellValue);
                                    }
                                    else
                                    {
                                        GSPExcelHelper.ExcelValueToFieldValue(field, string.Empty, cellValue);
                                    }
                                }
                            }
                        }
                        if (!flag)
                        {
                            string bM = this.GetCellValue(i, this.FBMColNo);
                            this.SetCLLBRecordParentKey(i, bM, record, this.FImportedRecords);
                            // Appended now so that parent lookups and _SeqNo maxima for later LB
                            // rows see this record.
                            this.FLBImportView.Append(record);
                            errorInfoRecords.Add(this.NewCWXXRecord(i, record));
                            this.FImportedRecords.Add(record, i);
                        }
                    }
                    else
                    {
                        if (!this.NeedImportRes())
                        {
                            continue;
                        }
                        record = this.FImportView.NewRecord();
                        for (int j = 0; j < this.FExcelCols.Count; j++)
                        {
                            if (this.NeedImportCLCol(j))
                            {
                                cellValue = this.GetCellValue(i, this.FExcelCols[j]);
                                field = record.FindField(this.FImportFields[j]);
                                // Unknown or read-only target fields are skipped, but
                                // DoImportRecord below still receives the cell value.
                                if ((field != null) && !field.Readonly)
                                {
                                    GSPExcelHelper.ExcelValueToFieldValue(field, this.FDisplayExprs[j], cellValue);
                                }
                                // Called for every mapped column with the record, the records
                                // imported so far, the field name and the cell text.
                                this.DoImportRecord(record, this.FImportedRecords.GetRecordList(), this.FImportFields[j], cellValue);
                            }
                        }
                        this.SetCLRecordForeignKey(i, this.FDWColNo, this.FBMColNo, record, this.FImportedRecords.GetRecordList());
                        // Held back until the loop ends, which is why SetCLRecordForeignKey counts
                        // pending records when numbering _SeqNo.
                        resRecords.Add(record);
                        errorInfoRecords.Add(this.NewCWXXRecord(i, record));
                        this.FImportedRecords.Add(record, i);
                    }
                    this.ForwardProgressBar();
                }
                if (this.NeedImportRes())
                {
                    this.FImportView.Table.Append(resRecords);
                }
                // Error rows go into FCWXXInfo before validation so that CheckRules can find each
                // record's row by WJID.
                this.FCWXXInfo.Append(errorInfoRecords);
                // Cleared here because the rule checks set it when any rule returns rows.
                this.FNeedReportError = false;
                this.ValidateData();
                if (this.FNeedReportError)
                {
                    // The summary shows the number of records read and the number of error rows,
                    // with the collected messages as detail.
                    string choice = ExcelInfo.Execute(string.Format("符合条件的记录共有 {0} 条，其中问题记录 {1} 条。", this.FImportedRecords.Count, this.FErrorCount), Ferrorlist.ToString());
                    while (choice == "Ignore")
                    {
                        // Ignore passes the sheet, error table and first row to
                        // GEPSReWriteExcelExporter, then the dialog is shown again.
                        GEPSReWriteExcelExporter.Execute(this.FSheet, this.FCWXXInfo, Convert.ToInt32(this.GetedtFirstRow.Value));
                        choice = ExcelInfo.Execute(string.Format("符合条件的记录共有 {0} 条，其中问题记录 {1} 条。", this.FImportedRecords.Count, this.FErrorCount), Ferrorlist.ToString());
                    }
                    // Only "OK" runs ImportResultProcess, which removes flagged records and sets
                    // FRightCount. Any other choice rolls the transaction back without it, so
                    // FRightCount stays 0.
                    if (choice == "OK")
                    {
                        // FModel commits first; ImportResultProcess then removes tagged records in
                        // its own FScrModel transaction.
                        this.FModel.EndTransaction();
                        this.FRightCount = this.ImportResultProcess();
                        MsgBox.PromptDlg(string.Format("导入Excel完成，共导入[{0}]条记录", this.FRightCount));
                    }
                    else
                    {
                        this.FModel.Rollback();
                    }
                }
                else
                {
                    // No rule returned rows, so the import is committed without asking.
                    this.FModel.EndTransaction();
                    this.FRightCount = this.ImportResultProcess();
                    MsgBox.PromptDlg(string.Format("导入Excel完成，共导入[{0}]条记录", this.FRightCount));
                }
            }
            catch (Exception exception)
            {
                // Any failure undoes the whole import before the exception leaves the method.
                this.FModel.Rollback();
                throw exception;
            }
            finally
            {
                // Runs on success and failure alike: the count is reset for the next run,
                // observers are unlocked, the bar is hidden and the cursor restored.
                this.FErrorCount = 0;
                this.FModel.EndLockObservers();
                this.EndProgressBar();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the rule sets enabled by the four import flags, then counts the FCWXXInfo rows that
        /// received a message. Example: two rows with messages from two rules each give FErrorCount
        /// 2, not 4.
        /// </summary>
        private void ValidateData()
        {
            if (this.FIsCLZDImport)
            {
                this.CheckRules(this.CRule_CLBM, this.CMsg_CLBM, "BM", string.Empty);
                this.CheckRules(this.CRule_CLMCGGXH, this.CMsg_CLMCGGXH, "MC", "GGXH");
                this.CheckRules(this.CRule_CLBCBM, this.CMsg_CLBCBM, "MC", string.Empty);
                this.CheckRules(this.CRule_CLMC, this.CMsg_CLMC, "BM", string.Empty);
                this.CheckRules(this.CRule_CLLBIsNull, this.CMsg_CLLBIsNull, "MC", string.Empty);
            }
            if (this.FIsCLLBImport)
            {
                this.CheckRules(this.CRule_CLLBBM, this.CMsg_CLLBBM, "BM", string.Empty);
                this.CheckRules(this.CRule_CLLBMC, this.CMsg_CLLBMC, "MC", string.Empty);
                this.CheckRules(this.CRule_CLLBMCIsNull, this.CMsg_CLLBMCIsNull, "BM", string.Empty);
            }
            if (this.FIsJXZDImport)
            {
                this.CheckRules(this.CRule_JXBM, this.CMsg_JXBM, "BM", string.Empty);
                this.CheckRules(this.CRule_JXMCGGXH, this.CMsg_JXMCGGXH, "MC", "GGXH");
                this.CheckRules(this.CRule_JXBCBM, this.CMsg_JXBCBM, "MC", string.Empty);
                this.CheckRules(this.CRule_JXMC, this.CMsg_JXMC, "BM", string.Empty);
                this.CheckRules(this.CRule_JXLBIsNull, this.CMsg_JXLBIsNull, "MC", string.Empty);
            }
            if (this.FIsJXLBImport)
            {
                this.CheckRules(this.CRule_JXLBBM, this.CMsg_JXLBBM, "BM", string.Empty);
                this.CheckRules(this.CRule_JXLBMC, this.CMsg_JXLBMC, "MC", string.Empty);
                this.CheckRules(this.CRule_JXLBMCIsNull, this.CMsg_JXLBMCIsNull, "BM", string.Empty);
            }
            for (int i = 0; i < this.FCWXXInfo.RecordCount; i++)
            {
                if (!string.IsNullOrEmpty(this.FCWXXInfo.GetRecords(i).GetAsString("CWYY")))
                {
                    this.FErrorCount++;
                    // AppendLine plus an extra newline leaves a blank line between entries in the
                    // dialog detail.
                    this.Ferrorlist.AppendLine(this.FCWXXInfo.GetRecords(i).GetAsString("CWYY") + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Hides the progress bar; the returned value is the assigned false.
        /// </summary>
        private bool EndProgressBar()
        {
            return (this.GetpbImport.Visible = false);
        }

        /// <summary>
        /// Example: after 25 rows the bar value has risen by 2 and FStepCount is 5.
        /// </summary>
        private void ForwardProgressBar()
        {
            this.FStepCount++;
            if (this.FStepCount == CStepDelta)
            {
                this.GetpbImport.Value += 1;
                this.FStepCount = 0;
            }
        }

        /// <summary>
        /// Creates, without appending, an error row that links the record ID (WJID) to its Excel
        /// row (ExcelID) with an empty message; DoImport appends these in one batch.
        /// </summary>
        private IGSPRecord NewCWXXRecord(int ARow, IGSPRecord ARecord)
        {
            IGSPRecord record = this.FCWXXInfo.NewRecord();
            record.SetAsInteger("WJID", ARecord.ID);
            record.SetAsInteger("ExcelID", ARow);
            record.SetAsString("CWYY", "");
            return record;
        }

        /// <summary>
        /// A column feeds CL records when it is mapped to an Excel column and has a target field
        /// name; FExcelCols, FImportFields and FDisplayExprs are indexed by the same position.
        /// </summary>
        private bool NeedImportCLCol(int ACol)
        {
            return ((this.FExcelCols[ACol] != -1) && !string.IsNullOrEmpty(this.FImportFields[ACol]));
        }

        /// <summary>
        /// The same test for LB records, using the parallel FLBImportFields list.
        /// </summary>
        private bool NeedImportLBCol(int ACol)
        {
            return ((this.FExcelCols[ACol] != -1) && !string.IsNullOrEmpty(this.FLBImportFields[ACol]));
        }

        private void StartProgressBar()
        {
            this.GetpbImport.Visible = true;
            this.GetpbImport.Minimum = 0;
            // Rows from the first data row divided by CStepDelta, rounded down. Rows skipped with
            // continue in DoImport do not tick, so the value can end below Maximum but not above
            // it. Example: 105 rows from row 5 give 10.
            this.GetpbImport.Maximum = (this.FSheet.Rows.Count - Convert.ToInt32(this.GetedtFirstRow.Value)) / CStepDelta;
            this.GetpbImport.Value = 0;
            this.FStepCount = 0;
        }

        private bool NeedImportRes()
        {
            // CL rows are read for eiAll and eiCL.
            return ((GEPSLBExcelImportOption.eiAll == this.FImportOption) || (this.FImportOption == GEPSLBExcelImportOption.eiCL));
        }

        private bool NeedImportLB()
        {
            // LB rows are read for eiAll and eiLB.
            return ((GEPSLBExcelImportOption.eiAll == this.FImportOption) || (this.FImportOption == GEPSLBExcelImportOption.eiLB));
        }

        /// <summary>
        /// Builds FExcelCols parallel to FExcelFields: the Excel column chosen in FDropDownFields
        /// for each field, or -1 when none is chosen. FBMColNo is always the first field's column.
        /// FDWColNo is the third field's column unless FIsCLLBImport or FIsJXLBImport is set, when
        /// it is looked up under the 单位 key and is -1 if absent; so the field lists must keep these
        /// positions.
        /// </summary>
        private void InitExcelCols()
        {
            for (int i = 0; i <= (this.FExcelFields.Count - 1); i++)
            {
                if (!this.FDropDownFields.ContainsKey(this.FExcelFields[i]))
                {
                    this.FExcelCols.Add(-1);
                }
                else
                {
                    this.FExcelCols.Add(Convert.ToInt32(this.FDropDownFields[this.FExcelFields[i]]));
                }
            }
            if (!this.FIsCLLBImport && !this.FIsJXLBImport)
            {
                this.FDWColNo = this.FExcelCols[2];
            }
            else
            {
                this.FDWColNo = this.FDropDownFields.ContainsKey("单位") ? Convert.ToInt32(this.FDropDownFields["单位"]) : -1;
            }
            this.FBMColNo = this.FExcelCols[0];
        }

        /// <summary>
        /// Removes the error-marked imported records (those with an error-info row; a row already
        /// there that a rule also marked stays) from the category table when categories are
        /// imported, otherwise from the dictionary table. Returns the imported-row count minus removed
        /// records. Example: 50 rows with 3 marked give 47. An exception rolls back and is not
        /// rethrown.
        /// </summary>
        protected int ImportResultProcess()
        {
            int num = 0;
            try
            {
                this.FScrModel.BeginLockObservers();
                this.FScrModel.BeginTransaction();
                // The LB table is used whenever LB rows were imported, so in eiAll mode only
                // tagged LB records are removed.
                IGSPTable importedTable = this.NeedImportLB() ? this.FLBImportView.Table : this.FImportView.Table;
                this.FScrModel.TableByName(this.NeedImportLB() ? this.FLBImportView.Table.Name : this.FImportView.Table.Name, "");
                // Starts from the FCWXXInfo row count, one row per imported record.
                num = this.FCWXXInfo.RecordCount;
                IGSPRecordList aRecords = GSPEngine.Instance().CreateRecordList();
                for (int i = 0; i < importedTable.RecordCount; i++)
                {
                    IGSPRecord record = importedTable[i];
                    // A record is removed only when it carries the error tag and also has an error
                    // row.
                    if (this.RecordErrorMarked(record) && (this.FCWXXInfo.Locate("WJID", record.ID) != null))
                    {
                        aRecords.Add(record);
                    }
                }
                this.FScrModel.BatchRemoveRecord(aRecords);
                num -= ((ICollection<IGSPRecord>)aRecords).Count;
            }
            catch
            {
                // On failure the rollback is followed by EndTransaction in finally, and the count
                // reached so far is returned.
                this.FScrModel.Rollback();
            }
            finally
            {
                this.FScrModel.EndTransaction();
                this.FScrModel.EndLockObservers();
            }
            return num;
        }

        /// <summary>
        /// Entry point. It asks for a file when sFileName is empty and returns false if the user
        /// cancels or picks nothing. It then creates T through its one-argument constructor with a
        /// null owner and sets up the FCWXXInfo table on AModel. It imports at once when every
        /// system field is matched and the workbook has one sheet, and otherwise shows the form
        /// modally; either way it returns true only when at least one record was kept.
        /// </summary>
        public static bool Execute<T>(IGSPModel AModel, IGSPModel AScrModel, IGSPView ALBImportView, IGSPView AImportView, GEPSLBExcelImportOption AImportOption = GEPSLBExcelImportOption.eiAll, string sFileName = "") where T: GEPSLBExcelImport

        {
            if(string.IsNullOrEmpty(sFileName))
{
                if (!ExcelOpUtils.SelectImportExcelFile(out sFileName))
                    return false;
                else if (string.IsNullOrEmpty(sFileName))
                    return false;
            }

            System.Type resultObjectType = typeof(T);
            // T needs a constructor taking one reference argument, as the Form overload does.
            var result = System.Activator.CreateInstance(resultObjectType, new object[] { null }) as GEPSLBExcelImport;

            using (result)
            {
                // Temporary virtual table with ID, WJID (imported record ID), ExcelID (indexed
                // Excel row) and CWYY (message text); NewCWXXRecord, CheckRules and
                // ImportResultProcess rely on these names.
                result.FCWXXInfo = GSPEngine.Instance().CreateTempTable("CWXXInfo", AModel, null);
                var TableSchema = result.FCWXXInfo.TableSchema;
                IGSPFieldSchema fschema = TableSchema.FieldSchemas.Add(TGSPFieldKind.Define);
                fschema.FieldName = "ID";
                fschema = TableSchema.FieldSchemas.Add();
                fschema.FieldName = "WJID";
                fschema.DataType = TGSPDataType.Integer;
                fschema.DisplayName = "外键字段";
                fschema = TableSchema.FieldSchemas.Add();
                fschema.FieldName = "ExcelID";
                fschema.DataType = TGSPDataType.Integer;
                fschema.DisplayName = "Excel行号";
                fschema.IsIndexField = true;
                fschema = TableSchema.FieldSchemas.Add();
                fschema.FieldName = "CWYY";
                fschema.DataType = TGSPDataType.String;
                fschema.DisplayName = "错误原因";
                result.FCWXXInfo.Mode = TGSPMode.Virtual;
                result.FModel = AModel;
                result.FScrModel = AScrModel;
                result.FLBImportView = ALBImportView;
                result.FImportView = AImportView;
                result.FImportOption = AImportOption;
                result.SetFileName(sFileName);

                if (result.MatchedFields() == result.FSystemFields.Count && result.FXlS.Sheets.Count == 1)
                {
                    result.DoImport();
                    return result.FRightCount > 0 ? true : false;
                }
                else
                {
                    result.ShowDialog();
                    return result.FRightCount > 0;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when present; it is null for instances built by the
        /// owner constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && ((this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Target LB field name for each Excel field, parallel to FExcelCols; an empty name leaves
        /// that column out of LB records.
        /// </summary>
        public List<string> FLBImportFields { get; set; }

        /// <summary>
        /// Field on CL records that holds the linked LB record ID.
        /// </summary>
        public string FLBIDFieldName { get; set; }

        /// <summary>
        /// Field on LB records that holds the parent LB record ID; null for top-level records.
        /// </summary>
        public string FLBPIDFieldName { get; set; }

        /// <summary>
        /// Table name used to fetch the LB view when none was supplied.
        /// </summary>
        public string FLBTableName { get; set; }

        /// <summary>
        /// View that LB records are appended to; it is also searched by BM in CL-only imports.
        /// </summary>
        public IGSPView FLBImportView { get; set; }

        public IGSPView FLBExcelView { get; set; }

        public IGSPView FZDExcelView { get; set; }

        /// <summary>
        /// Error table with one row per imported record, keyed by WJID; filled by DoImport and
        /// CheckRules and read by ImportResultProcess and the re-export.
        /// </summary>
        public IGSPTable FCWXXInfo { get; set; }

        public GEPSLBExcelImportOption FImportOption { get; set; }

        /// <summary>
        /// When true, LB parents come from GEPSExcelRecords.SetParentKey instead of the BM-length
        /// scan.
        /// </summary>
        public bool FLevelEnabled { get; set; }

        /// <summary>
        /// The four Is flags choose the rule sets ValidateData runs; the two LB flags also change
        /// how FDWColNo is found.
        /// </summary>
        public bool FIsCLLBImport { get; set; }

        public bool FIsJXLBImport { get; set; }

        public bool FIsCLZDImport { get; set; }

        public bool FIsJXZDImport { get; set; }

        /// <summary>
        /// Set by CheckRules when a rule returns rows; a true value after validation makes DoImport
        /// show the summary dialog.
        /// </summary>
        protected bool FNeedReportError { get; set; }

        /// <summary>
        /// Messages shown as detail in the summary dialog, appended by ValidateData.
        /// </summary>
        protected StringBuilder Ferrorlist = new StringBuilder();

        /// <summary>
        /// Private sentinel put in a record's Tag to mark errors; compared by reference.
        /// </summary>
        private readonly object CErrorTag = new object();

        /// <summary>
        /// Excel column for each field, -1 when unmapped, built by InitExcelCols.
        /// </summary>
        private List<int> FExcelCols = new List<int>();

        /// <summary>
        /// Each CRule_ query lists values that break a rule, here BM values used more than once;
        /// CheckRules formats the paired CMsg_ text with that value as {0}.
        /// </summary>
        private string CRule_CLBM = "SELECT BM, COUNT(CLID) AS A FROM CL_CLZD GROUP BY BM HAVING (A > 1)";

        private string CMsg_CLBM = "材料编码[{0}]有重复;";

        /// <summary>
        /// Repeated MC and GGXH pairs; GGXH is passed as the aid field and fills {1}.
        /// </summary>
        private string CRule_CLMCGGXH = "SELECT MC, GGXH, COUNT(CLID) AS A FROM CL_CLZD GROUP BY MC,GGXH HAVING (A > 1)";

        private string CMsg_CLMCGGXH = "名称为[{0}]，规格型号为[{1}]的材料，名称和规格型号同时重复;";

        private string CRule_CLLBBM = "SELECT BM, COUNT(CLLBID) AS A FROM CL_CLLBZD GROUP BY BM HAVING (A > 1)";

        private string CMsg_CLLBBM = "导入系统后材料类别编码为{0}，材料类别编码[{0}]有重复;";

        private string CRule_CLLBMC = "SELECT CLLBPID, MC, COUNT(CLLBID) AS A FROM CL_CLLBZD GROUP BY CLLBPID,MC HAVING (A > 1)";

        private string CMsg_CLLBMC = "类别名称[{0}]在相同类别下有重复;";

        /// <summary>
        /// Selects CL records whose BCBM is null or starts with NULL, the value
        /// SetCLRecordForeignKey writes when no LB record is found.
        /// </summary>
        private string CRule_CLBCBM = "SELECT MC FROM CL_CLZD WHERE (BCBM is Null) or (BCBM like 'NULL%')";

        private string CMsg_CLBCBM = "名称为[{0}]的材料编码有误,可能的原因是没有该材料对应的材料类别;";

        private string CRule_JXBM = "SELECT BM, COUNT(JXID) AS A FROM JX_JXZD GROUP BY BM HAVING (A > 1)";

        private string CMsg_JXBM = "机械编码[{0}]有重复;";

        private string CRule_JXMCGGXH = "SELECT MC, GGXH, COUNT(JXID) AS A FROM JX_JXZD GROUP BY MC,GGXH HAVING (A > 1)";

        private string CMsg_JXMCGGXH = "名称为[{0}]，规格型号为[{1}]的机械，名称和规格型号同时重复;";

        private string CRule_JXLBBM = "SELECT BM, COUNT(JXLBID) AS A FROM JX_JXLBZD GROUP BY BM HAVING (A > 1)";

        private string CMsg_JXLBBM = "导入系统后机械类别编码为{0}，机械类别编码[{0}]有重复;";

        private string CRule_JXLBMC = "SELECT JXLBPID, MC, COUNT(JXLBID) AS A FROM JX_JXLBZD GROUP BY JXLBPID,MC HAVING (A > 1)";

        private string CMsg_JXLBMC = "类别名称[{0}]在相同类别下有重复;";

        private string CRule_JXBCBM = "SELECT MC FROM JX_JXZD WHERE BCBM is Null";

        private string CMsg_JXBCBM = "名称为[{0}]的机械编码有误,可能的原因是没有该机械对应的机械类别;";

        private string CRule_CLMC = "SELECT BM, MC FROM CL_CLZD Where MC is Null";

        private string CMsg_CLMC = "编码为[{0}]的材料名称不能为空;";

        private string CRule_CLLBIsNull = "SELECT MC, CLLBID FROM CL_CLZD Where CLLBID is Null";

        private string CMsg_CLLBIsNull = "名称为[{0}]的材料字典找不到对应的类别;";

        private string CRule_CLLBMCIsNull = "SELECT BM, MC FROM CL_CLLBZD Where MC is Null";

        private string CMsg_CLLBMCIsNull = "编码为[{0}]的材料类别名称不能为空;";

        private string CRule_JXMC = "SELECT BM, MC FROM JX_JXZD Where MC is Null";

        private string CMsg_JXMC = "编码为[{0}]的机械名称不能为空;";

        private string CRule_JXLBIsNull = "SELECT MC, JXLBID FROM JX_JXZD Where JXLBID is Null";

        private string CMsg_JXLBIsNull = "名称为[{0}]的机械字典找不到对应的类别;";

        private string CRule_JXLBMCIsNull = "SELECT BM, MC FROM JX_JXLBZD Where MC is Null";

        private string CMsg_JXLBMCIsNull = "编码为[{0}]的机械类别名称不能为空;";
    }
}
