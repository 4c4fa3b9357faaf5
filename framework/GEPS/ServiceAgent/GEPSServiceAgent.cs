using System;
using System.Collections.Generic;
using Braletor.GEPS.Server;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ServiceAgent
{
    /// <summary>The client's one way to the server: sign-in data, loading tables, named queries and module models
    /// into engine models, saving a model's changes, new record IDs and the server clock.</summary>
    public static class GEPSServiceAgent
    {
        private static LocalServer FServer;
        private static readonly Dictionary<string, IGSPTableSchema> FSchemas = new Dictionary<string, IGSPTableSchema>(StringComparer.OrdinalIgnoreCase);
        [ThreadStatic]
        private static int FLoading;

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

        /// <summary>Uses AServer from now on and makes it the engine's source of new record IDs.</summary>
        public static void Connect(LocalServer AServer)
        {
            FServer = AServer;
            lock (FSchemas)
                FSchemas.Clear();
            GSPEngine.NewIDSource = () => FLoading > 0 ? 0 : FServer.FetchNewRecordID();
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
        /// code (its main table with DJ, detail tables and Org), else a stored table. AParams are the query's parameters
        /// (read as @Name by the filters). Replaces the rows of tables the model has already.</summary>
        public static void LoadModel(IGSPModel AModel, string AName, IDictionary<string, object> AParams)
        {
            QueryDefinition LQuery = Server.FindQuery(AName);
            if (LQuery != null)
            {
                LoadQuery(AModel, LQuery, AParams);
                return;
            }
            IGSPRecord LModule = FindModule(AName);
            if (LModule == null)
            {
                if (Server.Schema.Find(AName) == null)
                    throw new GEPSServerException("Unknown query or module: " + AName);
                LoadTable(AModel, AName, null, AParams);
                return;
            }
            List<string> LTables = new List<string>();
            foreach (string LName in (LModule.GetAsString("MainTable") + ";" + LModule.GetAsString("DetailTables") + ";DJ;Org").Split(';'))
                if (LName.Trim().Length > 0 && !LTables.Exists(t => string.Equals(t, LName.Trim(), StringComparison.OrdinalIgnoreCase)))
                    LTables.Add(LName.Trim());
            foreach (string LName in LTables)
                LoadTable(AModel, LName, null, AParams);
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
                Fill(AModel, LTable, Server.RunQuery(LTable, null), AParams);
        }

        /// <summary>Puts the rows into the model's table (without logging them as changes), then drops the records the filter rejects.</summary>
        private static IGSPTable Fill(IGSPModel AModel, QueryTable AQuery, ServerTable ARows, IDictionary<string, object> AParams)
        {
            FLoading++;
            AModel.BeginPauseCommand();
            AModel.BeginPauseEvents();
            try
            {
                IGSPTable LTable = AModel.FindTable(ARows.Name) ?? CreateTable(AModel, ARows);
                LTable.Clear();
                foreach (ServerRow LRow in ARows.Rows)
                {
                    IGSPRecord LRecord = LTable.NewRecord();
                    foreach (KeyValuePair<string, object> LPair in LRow)
                        if (LPair.Value != null && LRecord.FindField(LPair.Key) != null)
                            LRecord.SetValue(LPair.Key, LPair.Value);
                    LTable.Append(LRecord);
                }
                if (!string.IsNullOrEmpty(AQuery.Filter))
                {
                    List<IGSPRecord> LRejected = new List<IGSPRecord>();
                    for (int i = 0; i < LTable.RecordCount; i++)
                        if (!GSPExprEngine.EvaluateBool(AQuery.Filter, new GEPSParamExprContext(LTable[i], AModel, AParams)))
                            LRejected.Add(LTable[i]);
                    LRejected.ForEach(r => LTable.Remove(r));
                }
                return LTable;
            }
            finally
            {
                AModel.EndPauseEvents();
                AModel.EndPauseCommand();
                FLoading--;
            }
        }

        /// <summary>Sends the model's changes since its save point (tables the server stores) in one step, then makes a
        /// new save point. Throws GEPSServerException, with nothing stored, when the server refuses any change.</summary>
        public static void Save(IGSPModel AModel)
        {
            ChangeList LChanges = new ChangeList();
            foreach (GSPTableChange LTableChange in AModel.CommandLog.GetChanges())
            {
                IGSPTable LTable = AModel.FindTable(LTableChange.TableName);
                if (LTable != null && LTable.Mode == TGSPMode.Design)
                    continue;
                TableChange LChange = LChanges.Table(LTableChange.TableName);
                string LKey = LTable != null ? LTable.TableSchema.PrimaryKey : "ID";
                foreach (GSPRecordChange LRecordChange in LTableChange.Records)
                {
                    if (LRecordChange.ChangeType == GSPChangeType.Delete)
                    {
                        LChange.Deletes.Add(LRecordChange.RecordID);
                        continue;
                    }
                    ServerRow LRow = new ServerRow { { LKey, LRecordChange.RecordID } };
                    if (LRecordChange.ChangeType == GSPChangeType.Insert && LRecordChange.Record != null)
                    {
                        foreach (IGSPField LField in LRecordChange.Record.GetFields())
                            if (LField.FieldKind != TGSPFieldKind.CalcField && !LField.FieldName.StartsWith("_"))
                                LRow[LField.FieldName] = ToServer(LField.IsNull ? null : LField.Value);
                        LChange.Inserts.Add(LRow);
                    }
                    else
                    {
                        foreach (GSPFieldChange LField in LRecordChange.Fields)
                            LRow[LField.FieldName] = ToServer(LField.NewValue);
                        if (LRecordChange.ChangeType == GSPChangeType.Insert)
                            LChange.Inserts.Add(LRow);
                        else
                            LChange.Updates.Add(LRow);
                    }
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
            AModel.CommandLog.MakeSavePoint();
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
            return Fill(AModel, new QueryTable { Name = "ModuleDeploy" }, Server.Modules, null);
        }

        private static IGSPRecord FindModule(string ACode)
        {
            IGSPTable LTable = Braletor.GEPS.ClientFramework.FrameworkAuthorization.CurrentSessionOrNull?.ModuleDeployTable;
            return LTable != null && ACode != null ? LTable.Locate("Code", ACode) : null;
        }

        /// <summary>A new table in AModel with the fields of ARows (types, key, tree parent and references from the schema).</summary>
        private static IGSPTable CreateTable(IGSPModel AModel, ServerTable ARows)
        {
            return GSPEngine.Instance().CreateTempTable(ARows.Name, AModel, GetTableSchema(ARows));
        }

        /// <summary>The engine schema of a stored table (cached per name).</summary>
        public static IGSPTableSchema GetTableSchema(ServerTable ARows)
        {
            throw new NotImplementedException();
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
