using System.Collections.Generic;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Data.Model.BillSnapshot
{
    /// <summary>Snapshot of one detail page of a bill: its table and a copy of the field values of its rows.</summary>
    public class BillDetailInfo
    {
        public BillDetailInfo(string ATableName, IEnumerable<IGSPRecord> ARecords)
        {
            TableName = ATableName;
            foreach (IGSPRecord LRecord in ARecords)
            {
                Dictionary<string, object> LValues = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
                foreach (IGSPFieldSchema LField in LRecord.Table.TableSchema.FieldSchemas)
                    LValues[LField.FieldName] = LRecord.GetValue(LField.FieldName);
                Rows.Add(LValues);
            }
        }

        public string TableName { get; private set; }
        public List<Dictionary<string, object>> Rows { get; } = new List<Dictionary<string, object>>();
    }
}
