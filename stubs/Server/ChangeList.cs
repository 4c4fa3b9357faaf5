// Stands in for the change log the client sends to the application server on save.
using System;
using System.Collections.Generic;

namespace Braletor.GEPS.Server
{
    /// <summary>Changes of one table: new rows, changed fields of existing rows (with the key), keys of deleted rows.</summary>
    public class TableChange
    {
        public string TableName;
        public List<ServerRow> Inserts = new List<ServerRow>();
        public List<ServerRow> Updates = new List<ServerRow>();
        public List<int> Deletes = new List<int>();

        public TableChange(string ATableName)
        {
            TableName = ATableName;
        }
    }

    /// <summary>The changes one save sends: applied all together or not at all.</summary>
    public class ChangeList
    {
        public List<TableChange> Tables = new List<TableChange>();
        /// <summary>The arguments of the save (names case-insensitive).</summary>
        public Dictionary<string, object> Arguments = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The change of a table, created when missing.</summary>
        public TableChange Table(string ATableName)
        {
            TableChange LChange = Tables.Find(t => string.Equals(t.TableName, ATableName, StringComparison.OrdinalIgnoreCase));
            if (LChange == null)
                Tables.Add(LChange = new TableChange(ATableName));
            return LChange;
        }
    }
}
