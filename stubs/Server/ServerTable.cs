// Stands in for the application server's result sets: a table of rows as plain .NET values, and its tab-separated file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Braletor.GEPS.Server
{
    /// <summary>One row: field name (case-insensitive) to int, double, string, bool or null.</summary>
    public class ServerRow : Dictionary<string, object>
    {
        public ServerRow() : base(StringComparer.OrdinalIgnoreCase) { }
        public ServerRow(IDictionary<string, object> ARow) : base(ARow, StringComparer.OrdinalIgnoreCase) { }

        public object Get(string AField)
        {
            object LValue;
            return TryGetValue(AField, out LValue) ? LValue : null;
        }
    }

    /// <summary>A table of rows with its field list (name and type).</summary>
    public class ServerTable
    {
        public string Name;
        public string Key = "ID";
        public List<ServerField> Fields = new List<ServerField>();
        public List<ServerRow> Rows = new List<ServerRow>();

        public ServerTable(string AName)
        {
            Name = AName;
        }

        public ServerField FindField(string AName)
        {
            return Fields.Find(f => string.Equals(f.Name, AName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Index of the row whose key field holds AID, -1 when none.</summary>
        public int IndexOf(int AID)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                object LValue = Rows[i].Get(Key);
                if (LValue is int && (int)LValue == AID)
                    return i;
            }
            return -1;
        }

        /// <summary>Stores AValue in ARow under AField, converted to the field's type; adds the field when new.</summary>
        public void SetValue(ServerRow ARow, string AField, object AValue)
        {
            ServerField LField = FindField(AField);
            if (LField == null)
            {
                LField = new ServerField(AField, ServerSchema.TypeOf(AValue));
                Fields.Add(LField);
            }
            try
            {
                ARow[LField.Name] = ServerSchema.Convert(AValue, LField.Type);
            }
            catch (Exception e)
            {
                throw new ServerException(string.Format("{0}.{1}: value '{2}' is not of type {3}", Name, LField.Name, AValue, LField.Type), e);
            }
        }

        public ServerTable Clone()
        {
            ServerTable LTable = new ServerTable(Name);
            LTable.Key = Key;
            LTable.Fields.AddRange(Fields);
            foreach (ServerRow LRow in Rows)
                LTable.Rows.Add(new ServerRow(LRow));
            return LTable;
        }

        /// <summary>Writes the table: a header line "Name:type" per field, then one line per row; \N is null.</summary>
        public void Write(string AFileName)
        {
            StringBuilder LText = new StringBuilder();
            LText.Append(string.Join("\t", Fields.ConvertAll(f => f.Name + ":" + f.Type))).Append('\n');
            foreach (ServerRow LRow in Rows)
            {
                for (int i = 0; i < Fields.Count; i++)
                {
                    if (i > 0) LText.Append('\t');
                    LText.Append(Encode(LRow.Get(Fields[i].Name)));
                }
                LText.Append('\n');
            }
            File.WriteAllText(AFileName, LText.ToString(), new UTF8Encoding(false));
        }

        /// <summary>Reads a table written by Write.</summary>
        public static ServerTable Read(string AName, string AKey, string AFileName)
        {
            ServerTable LTable = new ServerTable(AName);
            LTable.Key = AKey;
            string[] LLines = File.ReadAllText(AFileName, Encoding.UTF8).Split('\n');
            foreach (string LHead in LLines[0].Split('\t'))
            {
                int LPos = LHead.LastIndexOf(':');
                if (LHead.Length > 0)
                    LTable.Fields.Add(new ServerField(LPos < 0 ? LHead : LHead.Substring(0, LPos), LPos < 0 ? "string" : LHead.Substring(LPos + 1)));
            }
            for (int i = 1; i < LLines.Length; i++)
            {
                if (LLines[i].Length == 0)
                    continue;
                string[] LValues = LLines[i].Split('\t');
                ServerRow LRow = new ServerRow();
                for (int j = 0; j < LTable.Fields.Count && j < LValues.Length; j++)
                    LRow[LTable.Fields[j].Name] = ServerSchema.Convert(Decode(LValues[j]), LTable.Fields[j].Type);
                LTable.Rows.Add(LRow);
            }
            return LTable;
        }

        private static string Encode(object AValue)
        {
            if (AValue == null) return "\\N";
            if (AValue is bool) return (bool)AValue ? "1" : "0";
            if (AValue is double) return ((double)AValue).ToString("R", CultureInfo.InvariantCulture);
            return System.Convert.ToString(AValue, CultureInfo.InvariantCulture)
                .Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Decode(string AText)
        {
            if (AText == "\\N") return null;
            if (AText.IndexOf('\\') < 0) return AText;
            StringBuilder LResult = new StringBuilder();
            for (int i = 0; i < AText.Length; i++)
            {
                char c = AText[i];
                if (c == '\\' && i + 1 < AText.Length)
                {
                    char n = AText[++i];
                    LResult.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else
                    LResult.Append(c);
            }
            return LResult.ToString();
        }
    }

    /// <summary>An error the server reports (bad change list, unknown query, ...).</summary>
    public class ServerException : Exception
    {
        public ServerException(string AMessage) : base(AMessage) { }
        public ServerException(string AMessage, Exception AInner) : base(AMessage, AInner) { }
    }
}
