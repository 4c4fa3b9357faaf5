using System.Collections.Generic;
using Braletor.GSP.Core;
using C1.C1Excel;

namespace Braletor.GEPS.ClientFramework.ExcelOpUtils
{
    /// <summary>The records made by an import, each with the sheet row it came from.</summary>
    public class GEPSExcelRecords
    {
        /// <summary>A record and its sheet row.</summary>
        public class TExcelRecord
        {
            public IGSPRecord FRecord;
            public int FExcelRow;
        }

        private readonly XLSheet FSheet;
        private readonly List<TExcelRecord> FItems = new List<TExcelRecord>();

        public GEPSExcelRecords(XLSheet ASheet)
        {
            FSheet = ASheet;
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public void Add(IGSPRecord ARecord, int AExcelRow)
        {
            FItems.Add(new TExcelRecord { FRecord = ARecord, FExcelRow = AExcelRow });
        }

        public TExcelRecord GetItems(int AIndex)
        {
            return FItems[AIndex];
        }

        public IGSPRecord GetLastRecord()
        {
            return FItems.Count == 0 ? null : FItems[FItems.Count - 1].FRecord;
        }

        public IGSPRecordList GetRecordList()
        {
            IGSPRecordList LResult = GSPEngine.Instance().CreateRecordList();
            foreach (TExcelRecord LItem in FItems)
                LResult.Add(LItem.FRecord);
            return LResult;
        }

        /// <summary>Sets APIDFieldName of ARecord to the ID of the nearest earlier record of its table whose sheet
        /// row is one outline level higher (null for a top-level row).</summary>
        public void SetParentKey(IGSPRecord ARecord, int AExcelRow, string APIDFieldName)
        {
            int LLevel = FSheet.Rows[AExcelRow].OutlineLevel;
            for (int i = FItems.Count - 1; i >= 0 && LLevel > 0; i--)
                if (FItems[i].FRecord.Table == ARecord.Table && FSheet.Rows[FItems[i].FExcelRow].OutlineLevel < LLevel)
                {
                    ARecord.SetAsInteger(APIDFieldName, FItems[i].FRecord.ID);
                    return;
                }
            ARecord.SetIsNull(APIDFieldName, true);
        }
    }
}
