using System;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.Pagers
{
    /// <summary>
    /// Excel import into a cost-item grid that knows the sheet row of each record: FSheet is the sheet read,
    /// GetTitleCol finds a column by its title, and OnAfterImportRecordFromExcel is called for every record
    /// appended (isFYX: the record is of the grid's own table). The after-insert handler of Execute runs then.
    /// </summary>
    public class GEPSFYXDBGridFromExcel : GSPDBGridFromExcel
    {
        protected GSPDBGrid FGrid;
        protected XLSheet FSheet;
        private int FLastRow;
        private int FCount;
        private GSPExecuteInsertExcelRecordEventHandler FOnAfterInsert;

        public GEPSFYXDBGridFromExcel(GSPDBGrid AGrid)
            : base(AGrid)
        {
            FGrid = AGrid;
        }

        /// <summary>Asks for the file and imports it with AImport; true when records were imported.</summary>
        public static bool Execute(GEPSFYXDBGridFromExcel AImport, bool AIncludeTitle, bool AIncludeFixedCol, GSPExecuteUpdateExcelFieldEventHandler AOnUpdate,
            GSPBeforeInsertExcelRecordEventHandler AOnBeforeInsert, GSPExecuteInsertExcelRecordEventHandler AOnAfterInsert)
        {
            string LFileName;
            if (!ExcelOpUtils.ExcelOpUtils.SelectImportExcelFile(out LFileName))
                return false;
            return Execute(AImport, AIncludeTitle, AIncludeFixedCol, AOnUpdate, AOnBeforeInsert, AOnAfterInsert, LFileName);
        }

        public static bool Execute(GEPSFYXDBGridFromExcel AImport, bool AIncludeTitle, bool AIncludeFixedCol, GSPExecuteUpdateExcelFieldEventHandler AOnUpdate,
            GSPBeforeInsertExcelRecordEventHandler AOnBeforeInsert, GSPExecuteInsertExcelRecordEventHandler AOnAfterInsert, string AFileName)
        {
            AImport.IncludeTitle = AIncludeTitle;
            AImport.IncludeFixedCol = AIncludeFixedCol;
            AImport.UpdateFieldValueEvents += AOnUpdate;
            AImport.BeforeInsertRecordEvents += AOnBeforeInsert;
            AImport.FOnAfterInsert = AOnAfterInsert;
            C1XLBook LBook = new C1XLBook();
            GEPSClientUtils.LoadExcelFile(LBook, AFileName);
            AImport.FSheet = LBook.Sheets[0];
            foreach (XLSheet LSheet in LBook.Sheets)
                if (LSheet.Rows.Count > 0)
                {
                    AImport.FSheet = LSheet;
                    break;
                }
            AImport.FLastRow = -1;
            AImport.FCount = 0;
            AImport.Import(AFileName);
            return AImport.FCount > 0;
        }

        /// <summary>Column of FSheet whose title (in the title rows) is ATitle; -1 when none.</summary>
        public int GetTitleCol(string ATitle)
        {
            for (int r = 0; r < Math.Max(1, FGrid.TitleRowCount) && r < FSheet.Rows.Count; r++)
                for (int c = 0; c < FSheet.Columns.Count; c++)
                    if (FSheet.GetCell(r, c) != null && FSheet.GetCell(r, c).Text.Trim() == ATitle)
                        return c;
            return -1;
        }

        /// <summary>Called for every record appended, with its sheet row.</summary>
        protected virtual void OnAfterImportRecordFromExcel(bool isFYX, int curExcelRow, IGSPRecord importRecord)
        {
        }

        /// <summary>Appends the record itself, so that its sheet row (the next row holding the record's first cell)
        /// is known, then calls OnAfterImportRecordFromExcel and the after-insert handler.</summary>
        protected override bool OnExecuteInsertRecord(TGSPExcelRecord AExcelRecord, IGSPRecord ARecord)
        {
            if (base.OnExecuteInsertRecord(AExcelRecord, ARecord))
                return true;
            GSPViewProviderItem LItem = FGrid.DataSource.ItemOf(null);
            LItem.View.Append(ARecord);
            FCount++;
            string LFirst = AExcelRecord.list.Count == 0 ? "" : AExcelRecord.list[0].FieldValue;
            for (int r = FLastRow + 1; FSheet != null && r < FSheet.Rows.Count; r++)
                for (int c = 0; c < FSheet.Columns.Count; c++)
                    if (FSheet.GetCell(r, c) != null && FSheet.GetCell(r, c).Text == LFirst)
                    {
                        FLastRow = r;
                        r = FSheet.Rows.Count;
                        break;
                    }
            OnAfterImportRecordFromExcel(ARecord.Table == LItem.View.Table, FLastRow, ARecord);
            if (FOnAfterInsert != null)
                FOnAfterInsert(this, new GSPExecuteInsertExcelRecordEventArgs { ExcelRecord = AExcelRecord, Record = ARecord });
            return true;
        }
    }
}
