using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ServiceAgent
{
    /// <summary>The client's one way to the server: sign-in data, loading tables, named queries and module models
    /// into engine models, saving a model's changes, new record IDs and the server clock.</summary>
    public static class GEPSServiceAgent
    {
        private static LocalServer FServer;

        /// <summary>The server (opened on the program's Config folder on first use).</summary>
        public static LocalServer Server
        {
            get
            {
                if (FServer == null)
                    Connect(LocalServer.Open());
                return FServer;
            }
        }

        /// <summary>Uses AServer from now on: the engine's source of new record IDs and the data components' data service
        /// (null: disconnects; the next use opens the default server).</summary>
        public static void Connect(LocalServer AServer)
        {
            FServer = AServer;
            if (AServer != null)
                foreach (var LTable in AServer.Schema.Tables.Values)
                    foreach (var LConst in LTable.Constants)
                        GSPExprEngine.Constants[LTable.Name + "." + LConst.Key] = LConst.Value;
            GSPEngine.NewIDSource = AServer == null ? null : (Func<int>)(() => FServer.FetchNewRecordID());
            GEPSDataAccess.Instance.Service = AServer == null ? null : new GEPSDataService();
        }

        public static DateTime ServerDateTime
        {
            get { return Server.Now; }
        }

        /// <summary>A new record ID from the server's one sequence.</summary>
        public static int FetchNewRecordID()
        {
            return Server.FetchNewRecordID();
        }

        /// <summary>Loads what AName names into AModel: a named query (Config/Queries.xml), else the model of a module
        /// code (its main table with DJ, detail tables and Org); a bill module's, by its query or not, with the orgs it is reported to (ReportFlowTrack),
        /// else a stored table. AParams are the query's parameters (read as @Name by the filters). Replaces the rows of tables the model has already.</summary>
        public static void LoadModel(IGSPModel AModel, string AName, IDictionary<string, object> AParams)
        {
            LoadModel(AModel, null, AName, AParams);
        }

        /// <summary>As LoadModel(AModel, AName, AParams); a name not found as given is tried as "AModuleCode.AName", and an
        /// empty name loads the module's model.</summary>
        public static void LoadModel(IGSPModel AModel, string AModuleCode, string AName, IDictionary<string, object> AParams)
        {
            if (string.IsNullOrEmpty(AName))
                AName = AModuleCode;
            else if (!string.IsNullOrEmpty(AModuleCode) && Server.FindQuery(AName) == null && Server.FindQuery(AModuleCode + "." + AName) != null)
                AName = AModuleCode + "." + AName;
            QueryDefinition LQuery = Server.FindQuery(AName);
            ServerRow LModule = AName == null ? null : Server.Modules.Rows.Find(r => string.Equals((string)r.Get("Code"), AName, StringComparison.OrdinalIgnoreCase));
            if (LQuery != null)
            {
                LoadQuery(AModel, LQuery, AParams);
                if (LModule != null && Equals(LModule.Get("Kind"), "Bill"))
                    LoadTable(AModel, "ReportFlowTrack", null, AParams);
                return;
            }
            if (LModule == null)
            {
                if (Server.Schema.Find(AName) == null)
                    throw new GEPSServerException("Unknown query or module: " + AName);
                LoadTable(AModel, AName, null, AParams);
                return;
            }
            List<string> LTables = new List<string>();
            foreach (string LName in (LModule.Get("MainTable") + ";" + LModule.Get("DetailTables") + ";DJ;Org"
                + (Equals(LModule.Get("Kind"), "Bill") ? ";ReportFlowTrack" : "")).Split(';'))
                if (LName.Trim().Length > 0 && !LTables.Exists(t => string.Equals(t, LName.Trim(), StringComparison.OrdinalIgnoreCase)))
                    LTables.Add(LName.Trim());
            foreach (string LName in LTables)
            {
                QueryTable LQueryTable = new QueryTable { Name = LName, Source = LName };
                Fill(AModel, LQueryTable, WithCostSubjectLinks(LQueryTable, Server.RunQuery(LQueryTable, null), AParams, AName), AParams);
            }
        }

        /// <summary>The rows of a dictionary whose subject an organisation links on its own (the tables of the query
        /// CostSubjectLinks: CL_CLZD, JX_JXZD, ZY_YTZD) as a model of the organisation ContextOrgID loads them: each with the
        /// subject the organisation's link screen shows (the query's row of the same key), which its bills' lines take
        /// (~CLID.CBKMID, GEPSAssignDefaultCBKMTrigger). The dictionary's own screens (a module of that main table, and its
        /// queries AName.X) keep the dictionary's subject unless it links them directly (LinksDirectly), as do the rows a query computes and those the query leaves out.</summary>
        private static ServerTable WithCostSubjectLinks(QueryTable AQuery, ServerTable ARows, IDictionary<string, object> AParams, string AName)
        {
            QueryDefinition LLinks = Server.FindQuery("CostSubjectLinks");
            QueryTable LLink = LLinks == null ? null : LLinks.Tables.Find(t => string.Equals(t.Name, AQuery.Source ?? AQuery.Name, StringComparison.OrdinalIgnoreCase));
            if (LLink == null || !string.IsNullOrEmpty(AQuery.Sql) || AParams == null || !AParams.ContainsKey("ContextOrgID") || AName == null
                || Server.Modules.Rows.Exists(r => string.Equals((string)r.Get("MainTable"), LLink.Name, StringComparison.OrdinalIgnoreCase)
                    && (string.Equals((string)r.Get("Code"), AName, StringComparison.OrdinalIgnoreCase) || AName.StartsWith(r.Get("Code") + ".", StringComparison.OrdinalIgnoreCase)))
                    && !LinksDirectly(LLink.Name, AParams))
                return ARows;
            ServerTable LSubjects = RunSql(LLink, AParams);
            foreach (ServerRow LSubject in LSubjects.Rows)
            {
                int LIndex = ARows.IndexOf((int)LSubject.Get(LSubjects.Key));
                if (LIndex >= 0)
                    ARows.SetValue(ARows.Rows[LIndex], "CBKMID", LSubject.Get("CBKMID"));
            }
            return ARows;
        }

        /// <summary>Whether the organisation ContextOrgID, under the group, links the subjects of ATable's items directly (JGCSSZ's
        /// 科目挂接方式设置: 物资资源/机械资源直接挂接科目): its dictionary screen's subject cell (CLZD, JXZD) is then its own
        /// link, which src's link extensions write (CL_CLKMGJ, JX_JXKMGJ), not the group's dictionary.</summary>
        private static bool LinksDirectly(string ATable, IDictionary<string, object> AParams)
        {
            string LOption = string.Equals(ATable, "CL_CLZD", StringComparison.OrdinalIgnoreCase) ? "WZZJGJKM_ZY"
                : string.Equals(ATable, "JX_JXZD", StringComparison.OrdinalIgnoreCase) ? "JXZJGJKM_ZY" : null;
            return LOption != null && AParams != null && AParams.ContainsKey("ContextOrgID") && RunSql(new QueryTable { Name = "Org", Sql = "select OrgID from Org where (OrgID = @ContextOrgID) and "
                + "(OrgPID is not null) and OrgOption.OrgID[(OrgID = @ContextOrgID) and IsNull(" + LOption + ", False)].Exist" }, AParams).Rows.Count > 0;
        }

        /// <summary>Loads the rows of a stored table that pass AFilter (an expression over the row; parameters as @Name)
        /// into the model's table of that name, created from the schema when missing.</summary>
        public static IGSPTable LoadTable(IGSPModel AModel, string ATableName, string AFilter, IDictionary<string, object> AParams)
        {
            QueryTable LQueryTable = new QueryTable { Name = ATableName, Source = ATableName, Filter = AFilter };
            return Fill(AModel, LQueryTable, Server.RunQuery(LQueryTable, null), AParams);
        }

        private static void LoadQuery(IGSPModel AModel, QueryDefinition AQuery, IDictionary<string, object> AParams)
        {
            foreach (QueryTable LTable in AQuery.Tables)
                Fill(AModel, LTable, string.IsNullOrEmpty(LTable.Sql) ? WithCostSubjectLinks(LTable, Server.RunQuery(LTable, null), AParams, AQuery.Name) : RunSql(LTable, AParams), AParams);
        }

        /// <summary>The rows a query table's Sql computes: the stored tables the statement names, and those its ~FK fields
        /// lead to, are loaded into a scratch model, where the select runs with the parameters as @Name.</summary>
        private static ServerTable RunSql(QueryTable AQuery, IDictionary<string, object> AParams)
        {
            GSPMemModel LModel = new GSPMemModel();
            List<string> LNames = new List<string>();
            string LText = AQuery.Sql;
            foreach (Match LMatch in Regex.Matches(AQuery.Sql, @"\b\w+\b"))
                if (Server.Schema.Find(LMatch.Value) != null && !LNames.Exists(n => string.Equals(n, Server.Schema.Find(LMatch.Value).Name, StringComparison.OrdinalIgnoreCase)))
                    LNames.Add(Server.Schema.Find(LMatch.Value).Name);
            for (int i = 0; i < LNames.Count; i++)
            {
                foreach (ServerField LFormula in Server.Schema.Find(LNames[i]).Fields.FindAll(f => !string.IsNullOrEmpty(f.Expr))) // and the tables its formulas read
                {
                    LText += " " + LFormula.Expr;
                    foreach (Match LMatch in Regex.Matches(LFormula.Expr, @"\b\w+\b"))
                        if (Server.Schema.Find(LMatch.Value) != null && !LNames.Exists(n => string.Equals(n, Server.Schema.Find(LMatch.Value).Name, StringComparison.OrdinalIgnoreCase)))
                            LNames.Add(Server.Schema.Find(LMatch.Value).Name);
                }
                foreach (Match LMatch in Regex.Matches(LText, @"~(\w+)"))
                {
                    ServerField LField = Server.Schema.Find(LNames[i]).FindField(LMatch.Groups[1].Value);
                    if (LField != null && LField.Ref != null && Server.Schema.Find(LField.Ref) != null && !LNames.Exists(n => string.Equals(n, LField.Ref, StringComparison.OrdinalIgnoreCase)))
                        LNames.Add(Server.Schema.Find(LField.Ref).Name);
                }
            }
            foreach (string LName in LNames)
                LoadTable(LModel, LName, null, null);
            IGSPTable LResult = GSPExprEngine.ExecuteSQL(LModel, AQuery.Sql, new GEPSParamExprContext(null, LModel, AParams));
            ServerTable LRows = new ServerTable(AQuery.Name);
            ServerTableSchema LSchema = Server.Schema.Find(AQuery.Source ?? AQuery.Name);
            LRows.Key = LSchema != null ? LSchema.Key : "ID";
            LRows.Fields.Add(new ServerField(LRows.Key, "int"));
            foreach (IGSPFieldSchema LField in LResult.TableSchema.FieldSchemas) // the result's ID is the row's key
                if (LRows.FindField(LField.FieldName) == null && !string.Equals(LField.FieldName, "ID", StringComparison.OrdinalIgnoreCase))
                    LRows.Fields.Add(new ServerField(LField.FieldName, LField.DataType == TGSPDataType.dtInteger ? "int" : LField.DataType == TGSPDataType.dtFloat ? "float"
                        : LField.DataType == TGSPDataType.dtBoolean ? "bool" : LField.DataType == TGSPDataType.dtDateTime ? "date" : "string"));
            if (LSchema != null) // the result table's other fields, empty
                LRows.Fields.AddRange(LSchema.Fields.FindAll(f => LRows.FindField(f.Name) == null));
            for (int i = 0; i < LResult.RecordCount; i++)
            {
                ServerRow LRow = new ServerRow { { LRows.Key, LResult[i].ID } };
                foreach (ServerField LField in LRows.Fields)
                    if (LResult.TableSchema.FindFieldSchema(LField.Name) != null && LResult[i].GetValue(LField.Name) != null)
                        LRows.SetValue(LRow, LField.Name, ToServer(LResult[i].GetValue(LField.Name)));
                LRows.Rows.Add(LRow);
            }
            return LRows;
        }

        /// <summary>Puts the rows into the model's table (without logging them as changes), then drops the records the filter rejects.</summary>
        private static IGSPTable Fill(IGSPModel AModel, QueryTable AQuery, ServerTable ARows, IDictionary<string, object> AParams)
        {
            AModel.BeginPauseCommand();
            AModel.BeginPauseEvents();
            try
            {
                IGSPTable LTable = AModel.FindTable(ARows.Name) ?? CreateTable(AModel, AQuery.Source ?? ARows.Name, ARows);
                if (AQuery.Temp && LTable is GSPMemTable)
                    ((GSPMemTable)LTable).TableKind = TGSPTableKind.dtkTemp;
                LTable.Clear();
                foreach (ServerRow LRow in ARows.Rows)
                    ((GSPMemTable)LTable).LoadRecord(LRow);
                if (LTable.TableSchema.FindFieldSchema("_SeqNo") != null) // in the order 上移/下移 gave them
                    LTable.Sort("_SeqNo");
                object LParamFilter = null;
                if (!string.IsNullOrEmpty(AQuery.FilterParam) && AParams != null)
                    AParams.TryGetValue(AQuery.FilterParam, out LParamFilter);
                string LFilter = AQuery.Filter;
                if (!string.IsNullOrEmpty(LParamFilter as string))
                    LFilter = string.IsNullOrEmpty(LFilter) ? (string)LParamFilter : "(" + LFilter + ") and (" + LParamFilter + ")";
                if (!string.IsNullOrEmpty(LFilter))
                {
                    List<IGSPRecord> LRejected = new List<IGSPRecord>();
                    for (int i = 0; i < LTable.RecordCount; i++)
                        if (!GSPExprEngine.EvaluateBool(LFilter, new GEPSParamExprContext(LTable[i], AModel, AParams)))
                            LRejected.Add(LTable[i]);
                    LRejected.ForEach(r => LTable.Remove(r));
                }
                return LTable;
            }
            finally
            {
                AModel.EndPauseEvents();
                AModel.EndPauseCommand();
            }
        }

        /// <summary>Sends the model's changes since its save point in one step, then makes a new save point. Throws
        /// GEPSServerException, with nothing stored, when the server refuses any change.</summary>
        public static void Save(IGSPModel AModel)
        {
            Save(AModel.CommandLog.GetChanges());
            AModel.CommandLog.MakeSavePoint();
        }

        /// <summary>Sends a change list (of the tables the server stores; client-only tables are left out) in one step, with
        /// the arguments the saving frame gives (the server's postings read them); an organisation's subjects of a dictionary it links
        /// directly (LinksDirectly) go to its link rows, not into the dictionary's rows.</summary>
        public static void Save(IList<GSPTableChange> AChanges, IGEPSArguments AArguments = null)
        {
            ChangeList LChanges = new ChangeList();
            foreach (string LName in AArguments == null ? new string[0] : AArguments.Names)
                LChanges.Arguments[LName] = AArguments[LName];
            foreach (GSPTableChange LTableChange in AChanges)
            {
                GSPRecordChange LFirst = LTableChange.Records.Find(r => r.Record != null);
                IGSPTable LTable = LFirst != null ? LFirst.Record.Table : null;
                if (LTable != null && LTable.Mode == TGSPMode.Design)
                    continue;
                TableChange LChange = LChanges.Table(LTableChange.TableName);
                bool LOwnLinks = LinksDirectly(LTableChange.TableName, LChanges.Arguments);
                string LKey = LTable != null ? LTable.TableSchema.PrimaryKey : "ID";
                foreach (GSPRecordChange LRecordChange in LTableChange.Records)
                {
                    if (LRecordChange.ChangeType == GSPChangeType.Delete)
                    {
                        LChange.Deletes.Add(LRecordChange.RecordID);
                        continue;
                    }
                    ServerRow LRow = new ServerRow { { LKey, LRecordChange.RecordID } };
                    foreach (GSPFieldChange LField in LRecordChange.Fields)
                    {
                        IGSPFieldSchema LFieldSchema = LTable != null ? LTable.TableSchema.FindFieldSchema(LField.FieldName) : null;
                        if ((LFieldSchema == null || LFieldSchema.FieldKind != TGSPFieldKind.CalcField)
                            && !(LOwnLinks && LRecordChange.ChangeType == GSPChangeType.Update && (LField.FieldName == "CBKMID" || LField.FieldName == "IsSelf")))
                            LRow[LField.FieldName] = ToServer(LField.NewValue);
                    }
                    if (LRecordChange.ChangeType == GSPChangeType.Insert)
                        LChange.Inserts.Add(LRow);
                    else
                        LChange.Updates.Add(LRow);
                }
            }
            try
            {
                Server.Save(LChanges);
            }
            catch (ServerException e)
            {
                throw new GEPSServerException(e.Message, e);
            }
        }

        private static object ToServer(object AValue)
        {
            if (AValue is DateTime)
                return ((DateTime)AValue).ToOADate();
            return AValue is DBNull ? null : AValue;
        }

        /// <summary>The module list as a table of AModel ("ModuleDeploy"; fields: ID, Code, Name, FrameKey, MainTable,
        /// DetailTables, Kind, BizTypeCode, ConfigFile, CanAudit, BrowseMode, Area, Folder).</summary>
        public static IGSPTable LoadModuleDeployTable(IGSPModel AModel)
        {
            return Fill(AModel, new QueryTable { Name = "ModuleDeploy", Source = "ModuleDeploy" }, Server.Modules, null);
        }

        /// <summary>A new table in AModel named as ARows, with their fields (types, key, tree parent and references from the schema of ASource).</summary>
        private static IGSPTable CreateTable(IGSPModel AModel, string ASource, ServerTable ARows)
        {
            GSPTableSchema LSchema = CreateTableSchema(ASource, ARows);
            if (AModel is GSPMemModel) // a model's first database is its business database (TableByName(X, "Business"))
                return ((GSPMemModel)AModel).AddTable(LSchema, AModel.GetDatabases(0) == null ? "Business" : "");
            IGSPTable LTable = GSPEngine.Instance().CreateTempTable(ARows.Name, AModel, LSchema);
            LTable.Mode = TGSPMode.Normal;
            return LTable;
        }

        /// <summary>The engine schema of a stored table, with every field the server schema gives it (only ID when unknown).</summary>
        public static GSPTableSchema CreateTableSchema(string ATableName)
        {
            ServerTableSchema LSource = Server.Schema.Find(ATableName);
            ServerTable LTable = new ServerTable(LSource != null ? LSource.Name : ATableName);
            if (LSource != null)
            {
                LTable.Key = LSource.Key;
                LTable.Fields.AddRange(LSource.Fields);
            }
            else
                LTable.Fields.Add(new ServerField("ID", "int"));
            return CreateTableSchema(ATableName, LTable);
        }

        /// <summary>An engine schema named as ARows with their fields; key, tree parent, types, captions, precision, formulas and
        /// references and defaults come from the server schema of ASource.</summary>
        public static GSPTableSchema CreateTableSchema(string ASource, ServerTable ARows)
        {
            ServerTableSchema LSource = Server.Schema.Find(ASource);
            GSPTableSchema LSchema = new GSPTableSchema(ARows.Name);
            LSchema.PrimaryKey = ARows.Key;
            LSchema.ParentKey = LSource != null && LSource.Parent != null ? LSource.Parent : "";
            foreach (ServerField LField in ARows.Fields)
            {
                ServerField LDefined = (LSource != null ? LSource.FindField(LField.Name) : null) ?? LField;
                GSPFieldSchema LFieldSchema = LSchema.AddField(LField.Name, DataTypeOf(LDefined.Type), LDefined.Ref);
                LFieldSchema.DisplayName = LDefined.Caption ?? LField.Name;
                LFieldSchema.Precision = LDefined.Precision;
                LFieldSchema.Required = LDefined.Required;
                LFieldSchema.CascadeDelete = LDefined.Cascade;
                LFieldSchema.Expression = LDefined.Expr ?? LField.Expr;
                LFieldSchema.DefaultExpr = LDefined.Default;
                LFieldSchema.FillExpr = LDefined.Fill;
                if (LDefined.Items != null)
                    LFieldSchema.ExtPropDefs.AsString = "Items=" + LDefined.Items;
            }
            return LSchema;
        }

        private static TGSPDataType DataTypeOf(string AType)
        {
            switch (AType)
            {
                case "int": return TGSPDataType.dtInteger;
                case "float": return TGSPDataType.dtFloat;
                case "bool": return TGSPDataType.dtBoolean;
                case "date": return TGSPDataType.dtDateTime;
                default: return TGSPDataType.dtString;
            }
        }
    }

    /// <summary>The data service of the data components (GEPSDataAccess.Instance.Service): loads and saves through the agent.</summary>
    public class GEPSDataService : IGEPSDataService
    {
        /// <summary>Loads the model; the load's parameters come back as the model's arguments (a ledger page reads its ZQ there).</summary>
        public void LoadModel(string AModuleCode, string AName, IDictionary<string, object> AParams, IGEPSArguments AArguments, IGSPModel AModel)
        {
            GEPSServiceAgent.LoadModel(AModel, AModuleCode, AName, AParams);
            if (AArguments != null && AParams != null)
                foreach (KeyValuePair<string, object> LParam in AParams)
                    AArguments.SetValue(LParam.Key, LParam.Value);
        }

        public IGEPSArguments Save(string AModuleCode, string AName, DataState AState, IList<GSPTableChange> AChanges, IGEPSArguments AArguments)
        {
            GEPSServiceAgent.Save(AChanges, AArguments);
            return null;
        }
    }

    /// <summary>Expression context of a server filter: the row's record, its model, and the parameters as @Name.</summary>
    public class GEPSParamExprContext : IGSPExprContext
    {
        private readonly IDictionary<string, object> FParams;

        public GEPSParamExprContext(IGSPRecord ARecord, IGSPModel AModel, IDictionary<string, object> AParams)
        {
            Record = ARecord;
            Model = AModel;
            FParams = AParams;
        }

        public IGSPRecord Record { get; private set; }
        public IGSPRecord OuterRecord { get { return null; } }
        public IGSPModel Model { get; private set; }

        public object GetVariable(string AName)
        {
            if (FParams != null)
                foreach (KeyValuePair<string, object> LPair in FParams)
                    if (string.Equals(LPair.Key, AName, StringComparison.OrdinalIgnoreCase))
                        return LPair.Value;
            return null;
        }
    }
}
