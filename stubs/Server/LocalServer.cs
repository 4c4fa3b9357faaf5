// Stands in for the application server: runs in-process, keeps one tab-separated file per table in a data folder,
// seeds it from Config/Seed.xml on first run, hands out record IDs from one persisted sequence, saves change lists
// all or nothing, and serves the named queries of Config/Queries.xml and the module list of Config/Modules.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Braletor.GEPS.Server
{
    /// <summary>The local server. Settings (Config/Server.xml attributes): DataFolder, UserCode, FirstID.</summary>
    public partial class LocalServer
    {
        private const string SequenceFile = "_Sequence.txt";
        private readonly object FLock = new object();
        private readonly Dictionary<string, ServerTable> FTables = new Dictionary<string, ServerTable>(StringComparer.OrdinalIgnoreCase);
        private const int IDBlock = 1000;
        private int FNextID;
        private int FReservedID;

        public string ConfigFolder { get; private set; }
        public string DataFolder { get; private set; }
        public Dictionary<string, string> Settings { get; private set; }
        public ServerSchema Schema { get; private set; }
        public Dictionary<string, QueryDefinition> Queries { get; private set; }
        /// <summary>The module list (table "ModuleDeploy", one row per module).</summary>
        public ServerTable Modules { get; private set; }

        /// <summary>Opens the server on a config folder; the data folder is ADataFolder, else the DataFolder setting, else "Data" beside the program.</summary>
        public LocalServer(string AConfigFolder, string ADataFolder = null)
        {
            ConfigFolder = AConfigFolder;
            Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string LFile = Path.Combine(AConfigFolder, "Server.xml");
            if (File.Exists(LFile))
                foreach (XAttribute LAttr in XDocument.Load(LFile).Root.Attributes())
                    Settings[LAttr.Name.LocalName] = LAttr.Value;
            string LBase = AppDomain.CurrentDomain.BaseDirectory;
            DataFolder = Path.GetFullPath(Path.Combine(LBase, ADataFolder ?? Setting("DataFolder", "Data")));
            LFile = Path.Combine(AConfigFolder, "Schema.xml");
            Schema = File.Exists(LFile) ? ServerSchema.Load(LFile) : new ServerSchema();
            LFile = Path.Combine(AConfigFolder, "Queries.xml");
            Queries = File.Exists(LFile) ? QueryDefinition.Load(LFile) : new Dictionary<string, QueryDefinition>(StringComparer.OrdinalIgnoreCase);
            LFile = Path.Combine(AConfigFolder, "Modules.xml");
            Modules = File.Exists(LFile) ? ReadRows("ModuleDeploy", XDocument.Load(LFile).Root.Elements()) : new ServerTable("ModuleDeploy");
            Directory.CreateDirectory(DataFolder);
            if (!File.Exists(Path.Combine(DataFolder, SequenceFile)))
                Seed();
            FNextID = FReservedID = int.Parse(File.ReadAllText(Path.Combine(DataFolder, SequenceFile)).Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>Opens the server on the Config folder beside the program.</summary>
        public static LocalServer Open()
        {
            return new LocalServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"));
        }

        public string Setting(string AName, string ADefault)
        {
            string LValue;
            return Settings.TryGetValue(AName, out LValue) && LValue.Length > 0 ? LValue : ADefault;
        }

        /// <summary>Server clock.</summary>
        public DateTime Now
        {
            get { return DateTime.Now; }
        }

        /// <summary>Reserves ACount new record IDs of the one global sequence and returns the first. The sequence file
        /// holds the end of the block handed out so far (blocks of 1000), so no ID is given twice across restarts.</summary>
        public int FetchNewRecordID(int ACount = 1)
        {
            lock (FLock)
            {
                if (FNextID + ACount > FReservedID)
                {
                    WriteText(SequenceFile, (FNextID + ACount + IDBlock).ToString(CultureInfo.InvariantCulture));
                    FReservedID = FNextID + ACount + IDBlock;
                }
                int LID = FNextID;
                FNextID += ACount;
                return LID;
            }
        }

        /// <summary>A copy of the rows of a stored table that pass AFilter (null: all rows).</summary>
        public ServerTable LoadTable(string AName, Func<ServerRow, bool> AFilter = null)
        {
            lock (FLock)
            {
                ServerTable LTable = GetTable(AName).Clone();
                if (AFilter != null)
                    LTable.Rows = LTable.Rows.FindAll(r => AFilter(r));
                return LTable;
            }
        }

        /// <summary>The named query or sub-model of that name (case-insensitive); null when none.</summary>
        public QueryDefinition FindQuery(string AName)
        {
            QueryDefinition LQuery;
            return AName != null && Queries.TryGetValue(AName, out LQuery) ? LQuery : null;
        }

        /// <summary>The rows of a query table: the source table's rows that pass AFilter, with the query's fields, named as the query table.</summary>
        public ServerTable RunQuery(QueryTable AQueryTable, Func<ServerRow, bool> AFilter)
        {
            ServerTable LTable = LoadTable(AQueryTable.Source, AFilter);
            LTable.Name = AQueryTable.Name;
            if (AQueryTable.Fields.Count > 0)
            {
                ServerTableSchema LNamed = Schema.Find(AQueryTable.Name); // a field the source lacks is typed as the table named so
                LTable.Fields = AQueryTable.Fields.ConvertAll(f => LTable.FindField(f) ?? (LNamed != null ? LNamed.FindField(f) : null) ?? new ServerField(f, "string"));
                foreach (ServerRow LRow in LTable.Rows)
                    foreach (string LName in new List<string>(LRow.Keys))
                        if (LTable.FindField(LName) == null)
                            LRow.Remove(LName);
            }
            return LTable;
        }

        /// <summary>The user row (table Users: UserID, Code, Name, OrgID) of AUserCode, or of the UserCode setting, or the first user.</summary>
        public ServerRow SignIn(string AUserCode = null)
        {
            AUserCode = AUserCode ?? Setting("UserCode", null);
            ServerTable LUsers = LoadTable("Users");
            ServerRow LUser = LUsers.Rows.Find(r => AUserCode == null || string.Equals((string)r.Get("Code"), AUserCode, StringComparison.OrdinalIgnoreCase));
            if (LUser == null)
                throw new ServerException("Unknown user: " + AUserCode);
            return LUser;
        }

        /// <summary>Applies a change list all or nothing: checks every change on copies of the tables, writes every
        /// changed table to a temporary file, then puts the files in place. Throws ServerException and keeps the
        /// stored data when any change fails.</summary>
        public void Save(ChangeList AChanges)
        {
            lock (FLock)
            {
                List<ServerTable> LChanged = new List<ServerTable>();
                foreach (TableChange LChange in PostCostSubjectLinks(AChanges, LChanged) ? new List<TableChange>() : AChanges.Tables)
                {
                    ServerTable LTable = LChanged.Find(t => string.Equals(t.Name, GetTable(LChange.TableName).Name, StringComparison.OrdinalIgnoreCase));
                    if (LTable == null)
                        LChanged.Add(LTable = GetTable(LChange.TableName).Clone());
                    foreach (int LID in LChange.Deletes)
                    {
                        int LIndex = LTable.IndexOf(LID);
                        if (LIndex >= 0)
                            LTable.Rows.RemoveAt(LIndex);
                    }
                    foreach (ServerRow LUpdate in LChange.Updates)
                    {
                        int LIndex = LTable.IndexOf(KeyOf(LTable, LUpdate));
                        if (LIndex < 0)
                            throw new ServerException(string.Format("{0}: no record {1} to update", LTable.Name, LUpdate.Get(LTable.Key)));
                        foreach (KeyValuePair<string, object> LPair in LUpdate)
                            LTable.SetValue(LTable.Rows[LIndex], LPair.Key, LPair.Value);
                        CheckRequired(LTable, LTable.Rows[LIndex]);
                    }
                    foreach (ServerRow LInsert in LChange.Inserts)
                    {
                        if (LTable.IndexOf(KeyOf(LTable, LInsert)) >= 0)
                            throw new ServerException(string.Format("{0}: record {1} exists already", LTable.Name, LInsert.Get(LTable.Key)));
                        ServerRow LRow = new ServerRow();
                        foreach (KeyValuePair<string, object> LPair in LInsert)
                            LTable.SetValue(LRow, LPair.Key, LPair.Value);
                        CheckRequired(LTable, LRow);
                        LTable.Rows.Add(LRow);
                    }
                }
                CheckMonthLedgers(AChanges, LChanged);
                Post(AChanges, LChanged);
                List<string> LTemps = new List<string>();
                try
                {
                    foreach (ServerTable LTable in LChanged)
                    {
                        string LTemp = FileOf(LTable.Name) + ".tmp";
                        LTemps.Add(LTemp);
                        LTable.Write(LTemp);
                    }
                }
                catch (Exception e)
                {
                    LTemps.ForEach(f => File.Delete(f));
                    throw new ServerException("Save failed: " + e.Message, e);
                }
                foreach (ServerTable LTable in LChanged)
                {
                    MoveInPlace(FileOf(LTable.Name) + ".tmp", FileOf(LTable.Name));
                    FTables[LTable.Name] = LTable;
                }
            }
        }

        /// <summary>Refuses a row whose required field (schema attribute Required) is empty.</summary>
        private void CheckRequired(ServerTable ATable, ServerRow ARow)
        {
            ServerTableSchema LSchema = Schema.Find(ATable.Name);
            if (LSchema != null)
                foreach (ServerField LField in LSchema.Fields)
                    if (LField.Required && string.IsNullOrEmpty(System.Convert.ToString(ARow.Get(LField.Name))))
                        throw new ServerException(string.Format("必填字段{0}不能为空", LField.Caption ?? LField.Name));
        }

        private static int KeyOf(ServerTable ATable, ServerRow ARow)
        {
            object LKey = ServerSchema.Convert(ARow.Get(ATable.Key), "int");
            if (LKey == null)
                throw new ServerException(string.Format("{0}: record without {1}", ATable.Name, ATable.Key));
            return (int)LKey;
        }

        /// <summary>The cached table, read from its file, or empty with the schema's fields.</summary>
        private ServerTable GetTable(string AName)
        {
            ServerTable LTable;
            if (FTables.TryGetValue(AName, out LTable))
                return LTable;
            if (string.Equals(AName, "ModuleDeploy", StringComparison.OrdinalIgnoreCase))
                return Modules;
            ServerTableSchema LSchema = Schema.Find(AName);
            string LKey = LSchema != null ? LSchema.Key : "ID";
            if (File.Exists(FileOf(AName)))
                LTable = ServerTable.Read(LSchema != null ? LSchema.Name : AName, LKey, FileOf(AName));
            else
            {
                LTable = new ServerTable(LSchema != null ? LSchema.Name : AName);
                LTable.Key = LKey;
            }
            if (LSchema != null)
                foreach (ServerField LField in LSchema.Fields)
                    if (LTable.FindField(LField.Name) == null)
                        LTable.Fields.Add(LField);
            FTables[AName] = LTable;
            return LTable;
        }

        private string FileOf(string ATableName)
        {
            return Path.Combine(DataFolder, ATableName.ToUpperInvariant() + ".tsv");
        }

        /// <summary>Rows from XML elements: the element is the row, its attributes the field values.</summary>
        private ServerTable ReadRows(string ATableName, IEnumerable<XElement> ANodes)
        {
            ServerTable LTable = new ServerTable(ATableName);
            ServerTableSchema LSchema = Schema.Find(ATableName);
            if (LSchema != null)
            {
                LTable.Key = LSchema.Key;
                LTable.Fields.AddRange(LSchema.Fields);
            }
            foreach (XElement LNode in ANodes)
            {
                ServerRow LRow = new ServerRow();
                foreach (XAttribute LAttr in LNode.Attributes())
                {
                    string LName = LAttr.Name.LocalName;
                    if (LTable.FindField(LName) == null)
                        LTable.Fields.Add(new ServerField(LName, GuessType(LAttr.Value)));
                    LTable.SetValue(LRow, LName, LAttr.Value);
                }
                LTable.Rows.Add(LRow);
            }
            return LTable;
        }

        private static string GuessType(string AText)
        {
            int LInt;
            return int.TryParse(AText, NumberStyles.Integer, CultureInfo.InvariantCulture, out LInt) ? "int" : "string";
        }

        /// <summary>First run: writes the seed rows of Config/Seed.xml (one element per row, named after its table) and starts the sequence above every seeded key.</summary>
        private void Seed()
        {
            int LNext = int.Parse(Setting("FirstID", "100000"), CultureInfo.InvariantCulture);
            string LFile = Path.Combine(ConfigFolder, "Seed.xml");
            if (File.Exists(LFile))
            {
                Dictionary<string, List<XElement>> LByTable = new Dictionary<string, List<XElement>>(StringComparer.OrdinalIgnoreCase);
                foreach (XElement LNode in XDocument.Load(LFile).Root.Elements())
                {
                    string LName = LNode.Name.LocalName;
                    if (!LByTable.ContainsKey(LName))
                        LByTable[LName] = new List<XElement>();
                    LByTable[LName].Add(LNode);
                }
                foreach (KeyValuePair<string, List<XElement>> LPair in LByTable)
                {
                    ServerTable LTable = ReadRows(LPair.Key, LPair.Value);
                    foreach (ServerRow LRow in LTable.Rows)
                        if (LRow.Get(LTable.Key) is int)
                            LNext = Math.Max(LNext, (int)LRow.Get(LTable.Key) + 1);
                    LTable.Write(FileOf(LTable.Name));
                }
            }
            WriteText(SequenceFile, LNext.ToString(CultureInfo.InvariantCulture));
        }

        private void WriteText(string AFileName, string AText)
        {
            string LFile = Path.Combine(DataFolder, AFileName);
            File.WriteAllText(LFile + ".tmp", AText);
            MoveInPlace(LFile + ".tmp", LFile);
        }

        private static void MoveInPlace(string ATemp, string AFile)
        {
            if (File.Exists(AFile))
                File.Replace(ATemp, AFile, null);
            else
                File.Move(ATemp, AFile);
        }
    }
}
