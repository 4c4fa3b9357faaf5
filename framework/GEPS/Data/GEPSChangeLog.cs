using System.Collections.Generic;
using System.Linq;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Data
{
    /// <summary>Kind of change of a record.</summary>
    public enum GEPSRecordChangeType
    {
        New, Update, Delete
    }

    /// <summary>A logged field value (Value null when the field was null).</summary>
    public class GEPSFieldValue
    {
        public GEPSFieldValue(object AValue)
        {
            Value = AValue;
        }

        public object Value { get; private set; }

        public bool IsNull
        {
            get { return Value == null; }
        }
    }

    /// <summary>Old and new value of a changed field.</summary>
    public class GEPSFieldChangeLog
    {
        public string FieldName { get; set; }
        public GEPSFieldValue OldValue { get; set; }
        public GEPSFieldValue NewValue { get; set; }
    }

    /// <summary>A changed record and its changed fields.</summary>
    public class GEPSRecordChangeLog : List<GEPSFieldChangeLog>
    {
        public int RecordID { get; set; }
        public GEPSRecordChangeType ChangeType { get; set; }

        public GEPSFieldChangeLog Find(string AFieldName)
        {
            return Find(f => string.Equals(f.FieldName, AFieldName, System.StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The changed records of a table.</summary>
    public class GEPSTableChangeLog : List<GEPSRecordChangeLog>
    {
        public string TableName { get; set; }
    }

    /// <summary>The changes of a model per table.</summary>
    public class GEPSChangeLog : List<GEPSTableChangeLog>
    {
        /// <summary>The changed records of all tables.</summary>
        public GEPSRecordChangeLog[] RecordChangeLogs
        {
            get { return ConvertAll(t => t.ToArray()).SelectMany(r => r).ToArray(); }
        }

        /// <summary>The changes of that table (case-insensitive), or null.</summary>
        public GEPSTableChangeLog Find(string ATableName)
        {
            return Find(t => string.Equals(t.TableName, ATableName, System.StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>Builds change logs from a command log.</summary>
    public static class GEPSChangeLogBuilder
    {
        /// <summary>The changes since the command log's save point.</summary>
        public static GEPSChangeLog BuildFromGSPCommandLog(IGSPCommandLog ACommandLog)
        {
            GEPSChangeLog LResult = new GEPSChangeLog();
            foreach (GSPTableChange LTable in ACommandLog.GetChanges())
            {
                GEPSTableChangeLog LTableLog = new GEPSTableChangeLog { TableName = LTable.TableName };
                foreach (GSPRecordChange LRecord in LTable.Records)
                {
                    GEPSRecordChangeLog LRecordLog = new GEPSRecordChangeLog { RecordID = LRecord.RecordID,
                        ChangeType = LRecord.ChangeType == GSPChangeType.Insert ? GEPSRecordChangeType.New : LRecord.ChangeType == GSPChangeType.Delete ? GEPSRecordChangeType.Delete : GEPSRecordChangeType.Update };
                    foreach (GSPFieldChange LField in LRecord.Fields)
                        LRecordLog.Add(new GEPSFieldChangeLog { FieldName = LField.FieldName, OldValue = new GEPSFieldValue(LField.OldValue), NewValue = new GEPSFieldValue(LField.NewValue) });
                    LTableLog.Add(LRecordLog);
                }
                LResult.Add(LTableLog);
            }
            return LResult;
        }
    }
}
