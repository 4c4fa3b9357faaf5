// Stands in for the application server's table dictionary: the schema of the stored tables, read from Config/Schema.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Braletor.GEPS.Server
{
    /// <summary>A stored field: name, type (int, float, string, bool, date), caption, referenced table.</summary>
    public class ServerField
    {
        public string Name;
        public string Type = "string";
        public string Caption;
        /// <summary>Table a foreign key field points to (null when none).</summary>
        public string Ref;
        /// <summary>A row goes when the row its Ref field points to is deleted (the row belongs to it).</summary>
        public bool Cascade;
        public int Precision;
        /// <summary>A saved row must give this field a value.</summary>
        public bool Required;
        /// <summary>Formula over the other fields of the row (the client computes the field from it; null when none).</summary>
        public string Expr;
        /// <summary>Formula a stored field is filled from while it is empty (the client fills it after a change to the row; null when none).</summary>
        public string Fill;
        /// <summary>Captions of the values 0, 1 ... of an integer field ("A;B"; null when none).</summary>
        public string Items;
        /// <summary>Expression a new row's field starts with (null when none).</summary>
        public string Default;

        public ServerField(string AName, string AType)
        {
            Name = AName;
            Type = ServerSchema.NormalizeType(AType);
        }
    }

    /// <summary>A stored table: name, primary key, tree parent field, fields, named constants.</summary>
    public class ServerTableSchema
    {
        public string Name;
        public string Key;
        public string Parent;
        public string Caption;
        public List<ServerField> Fields = new List<ServerField>();
        public Dictionary<string, int> Constants = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public ServerField FindField(string AName)
        {
            return Fields.Find(f => string.Equals(f.Name, AName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>All stored tables, by name (case-insensitive).</summary>
    public class ServerSchema
    {
        public Dictionary<string, ServerTableSchema> Tables = new Dictionary<string, ServerTableSchema>(StringComparer.OrdinalIgnoreCase);

        public ServerTableSchema Find(string AName)
        {
            ServerTableSchema LTable;
            return AName != null && Tables.TryGetValue(AName, out LTable) ? LTable : null;
        }

        /// <summary>Reads &lt;Schema&gt;&lt;Table Name Key Parent&gt;&lt;Field Name Type Ref Caption Precision Required Expr Fill Default/&gt;&lt;Const Name Value/&gt;...</summary>
        public static ServerSchema Load(string AFileName)
        {
            ServerSchema LSchema = new ServerSchema();
            foreach (XElement LNode in XDocument.Load(AFileName).Root.Elements("Table"))
            {
                ServerTableSchema LTable = new ServerTableSchema();
                LTable.Name = (string)LNode.Attribute("Name");
                LTable.Key = (string)LNode.Attribute("Key") ?? "ID";
                LTable.Parent = (string)LNode.Attribute("Parent");
                LTable.Caption = (string)LNode.Attribute("Caption");
                foreach (XElement LFieldNode in LNode.Elements("Field"))
                {
                    ServerField LField = new ServerField((string)LFieldNode.Attribute("Name"), (string)LFieldNode.Attribute("Type"));
                    LField.Ref = (string)LFieldNode.Attribute("Ref");
                    LField.Cascade = (string)LFieldNode.Attribute("Cascade") == "1";
                    LField.Caption = (string)LFieldNode.Attribute("Caption");
                    LField.Precision = (int?)LFieldNode.Attribute("Precision") ?? 0;
                    LField.Required = (string)LFieldNode.Attribute("Required") == "1";
                    LField.Expr = (string)LFieldNode.Attribute("Expr");
                    LField.Fill = (string)LFieldNode.Attribute("Fill");
                    LField.Items = (string)LFieldNode.Attribute("Items");
                    LField.Default = (string)LFieldNode.Attribute("Default");
                    LTable.Fields.Add(LField);
                }
                foreach (XElement LConst in LNode.Elements("Const"))
                    LTable.Constants[(string)LConst.Attribute("Name")] = (int)LConst.Attribute("Value");
                if (LTable.FindField(LTable.Key) == null)
                    LTable.Fields.Insert(0, new ServerField(LTable.Key, "int"));
                LSchema.Tables[LTable.Name] = LTable;
            }
            return LSchema;
        }

        /// <summary>Maps the type names to int, float, string, bool or date.</summary>
        public static string NormalizeType(string AType)
        {
            switch ((AType ?? "string").ToLowerInvariant())
            {
                case "int": case "integer": return "int";
                case "float": case "double": case "decimal": return "float";
                case "bool": case "boolean": return "bool";
                case "date": case "datetime": return "date";
                default: return "string";
            }
        }

        /// <summary>Type name of a .NET value (for fields the schema does not know).</summary>
        public static string TypeOf(object AValue)
        {
            if (AValue is int || AValue is long || AValue is short) return "int";
            if (AValue is double || AValue is float || AValue is decimal) return "float";
            if (AValue is bool) return "bool";
            if (AValue is DateTime) return "date";
            return "string";
        }

        /// <summary>Converts a value to the stored form of a type: int, double (dates as OLE automation dates), string, bool or null.</summary>
        public static object Convert(object AValue, string AType)
        {
            if (AValue == null || AValue is DBNull)
                return null;
            string LText = AValue as string;
            if (LText != null && LText.Length == 0 && AType != "string")
                return null;
            switch (AType)
            {
                case "int":
                    if (AValue is bool) return (bool)AValue ? 1 : 0;
                    return System.Convert.ToInt32(LText != null ? (object)int.Parse(LText, CultureInfo.InvariantCulture) : AValue, CultureInfo.InvariantCulture);
                case "float":
                case "date":
                    if (AValue is DateTime) return ((DateTime)AValue).ToOADate();
                    if (LText != null)
                    {
                        DateTime LDate;
                        double LNumber;
                        if (double.TryParse(LText, NumberStyles.Float, CultureInfo.InvariantCulture, out LNumber)) return LNumber;
                        if (AType == "date" && DateTime.TryParse(LText, CultureInfo.InvariantCulture, DateTimeStyles.None, out LDate)) return LDate.ToOADate();
                        throw new FormatException("Not a number: " + LText);
                    }
                    return System.Convert.ToDouble(AValue, CultureInfo.InvariantCulture);
                case "bool":
                    if (LText != null) return LText == "1" || LText.Equals("true", StringComparison.OrdinalIgnoreCase);
                    return System.Convert.ToBoolean(AValue, CultureInfo.InvariantCulture);
                default:
                    return System.Convert.ToString(AValue, CultureInfo.InvariantCulture);
            }
        }
    }
}
