using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Braletor.Common.Xml;
using C1.C1Excel;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.ClientFramework
{
    /// <summary>
    /// Client helpers: copying and syncing records between tables and models, reading module config
    /// nodes and files, the wait cursor, expressions and batch deletes. Field mappings are written as
    /// GEPSMappingFields describes ("A;T=S;*;?F;!K").
    /// </summary>
    public static class GEPSClientUtils
    {
        private static int FWaitCount;
        private static Cursor FOldCursor;

        #region Copy and update
        /// <summary>
        /// Copies ASource into ADest (IGSPRecordSet or a table component) by AFields (text or
        /// GEPSMappingFields). With key items ("!") an existing record with those values is used
        /// instead of a new one, and updated when AUpdateExisting. ANewRecord, when given, makes the
        /// new record. Returns the new or found record.
        /// </summary>
        public static IGSPRecord CopyRecord(IGSPRecord ASource, object ADest, object AFields, bool AUpdateExisting = true, GEPSNewRecordFunc ANewRecord = null)
        {
            IGSPRecordSet LDest = RecordSet(ADest);
            IGSPRecord LResult = DoCopy(ASource, LDest, Mapping(LDest, AFields), AUpdateExisting, ANewRecord);
            Notify(ADest);
            return LResult;
        }

        public static IGSPRecord CopyRecord(IGSPRecord ASource, object ADest, object AFields, GEPSNewRecordFunc ANewRecord)
        {
            return CopyRecord(ASource, ADest, AFields, true, ANewRecord);
        }

        /// <summary>CopyRecord with AModel's observers held until the copy is done.</summary>
        public static IGSPRecord CopyRecord(GSPModelProvider AModel, IGSPRecord ASource, object ADest, object AFields, bool AUpdateExisting = true, GEPSNewRecordFunc ANewRecord = null)
        {
            AModel.ModelIntf.BeginLockObservers();
            try
            {
                return CopyRecord(ASource, ADest, AFields, AUpdateExisting, ANewRecord);
            }
            finally
            {
                AModel.ModelIntf.EndLockObservers();
            }
        }

        /// <summary>CopyRecord for each record of ASource (in order).</summary>
        public static void CopyRecords(IEnumerable<IGSPRecord> ASource, object ADest, object AFields, bool AUpdateExisting = true, GEPSNewRecordFunc ANewRecord = null)
        {
            IGSPRecordSet LDest = RecordSet(ADest);
            GEPSMappingFields LMapping = Mapping(LDest, AFields);
            foreach (IGSPRecord LRecord in new List<IGSPRecord>(ASource))
                DoCopy(LRecord, LDest, LMapping, AUpdateExisting, ANewRecord);
            Notify(ADest);
        }

        public static void CopyRecords(IEnumerable<IGSPRecord> ASource, object ADest, object AFields, GEPSNewRecordFunc ANewRecord)
        {
            CopyRecords(ASource, ADest, AFields, true, ANewRecord);
        }

        public static void CopyRecords(GSPModelProvider AModel, IEnumerable<IGSPRecord> ASource, object ADest, object AFields, bool AUpdateExisting = true, GEPSNewRecordFunc ANewRecord = null)
        {
            AModel.ModelIntf.BeginLockObservers();
            try
            {
                CopyRecords(ASource, ADest, AFields, AUpdateExisting, ANewRecord);
            }
            finally
            {
                AModel.ModelIntf.EndLockObservers();
            }
        }

        /// <summary>Writes the mapped fields (default "*": every field both have, but the primary key) of ASource into ADest.</summary>
        public static void UpdateRecord(IGSPRecord ASource, IGSPRecord ADest, string AFields = "*")
        {
            new GEPSMappingFields(ADest.Table.TableSchema, AFields).Apply(ASource, ADest, false);
        }

        private static IGSPRecord DoCopy(IGSPRecord ASource, IGSPRecordSet ADest, GEPSMappingFields AMapping, bool AUpdateExisting, GEPSNewRecordFunc ANewRecord)
        {
            IGSPRecord LRecord = FindByKeys(ASource, ADest, AMapping);
            if (LRecord != null)
            {
                if (AUpdateExisting)
                    AMapping.Apply(ASource, LRecord, false);
                return LRecord;
            }
            LRecord = ANewRecord != null ? ANewRecord(ADest.Table, ASource) : ADest.NewRecord();
            AMapping.Apply(ASource, LRecord, true);
            if (ADest.Table.IndexOf(LRecord) < 0)
                ADest.Append(LRecord);
            return LRecord;
        }

        /// <summary>The record of ADest matching the key items for ASource; null without keys or match.</summary>
        private static IGSPRecord FindByKeys(IGSPRecord ASource, IGSPRecordSet ADest, GEPSMappingFields AMapping)
        {
            List<GEPSMappingField> LKeys = AMapping.Keys;
            if (LKeys.Count == 0)
                return null;
            List<string> LNames = new List<string>();
            List<object> LValues = new List<object>();
            foreach (GEPSMappingField LKey in LKeys)
            {
                object LValue;
                if (!GEPSMappingFields.TryGetValue(LKey, ASource, out LValue))
                    return null;
                if (LKeys.Count == 1 && string.Equals(LKey.TargetFieldName, ADest.Table.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase))
                    return LValue == null ? null : ADest.Table.FindByID(Convert.ToInt32(LValue));
                LNames.Add(LKey.TargetFieldName);
                LValues.Add(LValue);
            }
            return ADest.Locate(string.Join(";", LNames.ToArray()), LValues.ToArray());
        }

        private static GEPSMappingFields Mapping(IGSPRecordSet ADest, object AFields)
        {
            return AFields as GEPSMappingFields ?? new GEPSMappingFields(ADest.Table.TableSchema, AFields as string ?? "*");
        }

        /// <summary>ADest as a record set: IGSPRecordSet, or the view (else table) of a table component.</summary>
        private static IGSPRecordSet RecordSet(object ADest)
        {
            GSPViewProvider LComponent = ADest as GSPViewProvider;
            IGSPRecordSet LResult = LComponent != null ? (IGSPRecordSet)LComponent.ViewIntf ?? LComponent.TableIntf : ADest as IGSPRecordSet;
            if (LResult == null)
                throw new GSPException("复制记录：没有目标表");
            return LResult;
        }

        private static void Notify(object ADest)
        {
            if (ADest is GSPViewProvider)
                GSPDataEvents.Notify(ADest);
        }
        #endregion

        #region Sync
        /// <summary>
        /// Brings ASource (a record, records or a table) into ADest of the module's model: each
        /// record updates the ADest record with the same ID (or the same "!" key values), or is added
        /// with its ID; a record of another table that carries no ADest key (no "!" keys, no field
        /// named as ADest's key, or one whose ID is not that key's value) is no ADest record and is not added. Every field both tables have
        /// is copied; AFields adds or overrides items ("BZJGID=7", "T=S"). With ASyncMasters, the
        /// master records that the foreign keys named in AFields point to are brought from the
        /// source's model into AModel too. Without it, "!" keys only refresh the ADest records they
        /// match, with the items of AFields alone, and add none (a purchase settlement's batches).
        /// </summary>
        public static void SyncModuleModel(GSPModelProvider AModel, IGSPTable ADest, object ASource, string AFields = "*", bool ASyncMasters = false)
        {
            if (ADest == null || ASource == null)
                return;
            bool LRefresh = !ASyncMasters && AFields.Contains("!");
            GEPSMappingFields LMapping = new GEPSMappingFields(ADest.TableSchema, LRefresh ? AFields : "*;" + AFields);
            IGSPModel LModel = AModel != null ? AModel.ModelIntf : ADest.Model;
            LModel.BeginLockObservers();
            try
            {
                foreach (IGSPRecord LRecord in Records(ASource))
                {
                    if (LRecord.Table == ADest)
                        continue; // a record being inserted into ADest itself: nothing to copy (and no second insert)
                    // a record of another table is an ADest record when its ID is its value of ADest's key (a material row
                    // naming its category, CLLBID, is none: with ASyncMasters only its masters are brought in)
                    if (LMapping.Keys.Count > 0 || LRecord.Table.TableSchema.FindFieldSchema(ADest.TableSchema.PrimaryKey) != null
                        && (LRecord.Table.Name == ADest.Name || LRecord.GetAsInteger(ADest.TableSchema.PrimaryKey) == LRecord.ID))
                        SyncRecord(LRecord, ADest, LMapping, !LRefresh, true);
                    if (ASyncMasters)
                        SyncMasters(LRecord, LModel, LMapping);
                }
            }
            finally
            {
                LModel.EndLockObservers();
            }
        }

        private static void SyncMasters(IGSPRecord ASource, IGSPModel AModel, GEPSMappingFields AMapping)
        {
            foreach (GEPSMappingField LItem in AMapping)
            {
                if (LItem.IsOptional)
                    continue;
                IGSPForeignKeyFieldSchema LKey = ASource.Table.TableSchema.FindFieldSchema(LItem.SourceExpr) as IGSPForeignKeyFieldSchema;
                IGSPRecord LMaster = LKey == null || string.IsNullOrEmpty(LKey.MasterTableName) || ASource.GetIsNull(LKey.FieldName)
                    ? null : ASource.GetMasterRecord("~" + LKey.FieldName);
                IGSPTable LTable = LMaster == null ? null : AModel.FindTable(LMaster.Table.Name);
                if (LTable != null && LTable != LMaster.Table)
                    SyncRecord(LMaster, LTable, new GEPSMappingFields(LTable.TableSchema, "*"), true, true);
            }
        }

        /// <summary>Adds (AInsert) or updates (AUpdate) the ADest record of ASource (same ID or "!" keys).</summary>
        private static void SyncRecord(IGSPRecord ASource, IGSPTable ADest, GEPSMappingFields AMapping, bool AInsert, bool AUpdate)
        {
            IGSPRecord LRecord = AMapping.Keys.Count > 0 ? FindByKeys(ASource, ADest, AMapping) : ADest.FindByID(ASource.ID);
            if (LRecord != null)
            {
                if (AUpdate && LRecord != ASource)
                    AMapping.Apply(ASource, LRecord, false);
                return;
            }
            if (!AInsert)
                return;
            LRecord = ADest.NewRecord();
            if (AMapping.Keys.Count == 0)
                LRecord.ID = ASource.ID;
            AMapping.Apply(ASource, LRecord, true);
            ADest.Append(LRecord);
        }

        private static IEnumerable<IGSPRecord> Records(object ASource)
        {
            if (ASource is IGSPRecord)
                return new[] { (IGSPRecord)ASource };
            if (ASource is IEnumerable<IGSPRecord>)
                return new List<IGSPRecord>((IEnumerable<IGSPRecord>)ASource);
            if (ASource is GSPViewProvider)
                ASource = (IGSPRecordSet)((GSPViewProvider)ASource).ViewIntf ?? ((GSPViewProvider)ASource).TableIntf;
            IGSPRecordSet LSet = ASource as IGSPRecordSet;
            if (LSet == null)
                throw new GSPException("同步记录：不支持的数据源 " + ASource.GetType().Name);
            List<IGSPRecord> LResult = new List<IGSPRecord>();
            for (int LIndex = 0; LIndex < LSet.RecordCount; LIndex++)
                LResult.Add(LSet.GetRecords(LIndex));
            return LResult;
        }

        /// <summary>Brings the records of ASource into ADest as ASyncType says (see TSyncType), matched by ID.</summary>
        public static void SyncTable(IGSPTable ASource, IGSPTable ADest, TSyncType ASyncType, string AFields = "*")
        {
            if (ASource == null || ADest == null)
                return;
            bool LInsert = ASyncType != TSyncType.stData;
            bool LUpdate = !(ASyncType == TSyncType.Append || ASyncType == TSyncType.stInsert || ASyncType == TSyncType.DefaultValue || ASyncType == TSyncType.stRecord);
            GEPSMappingFields LMapping = new GEPSMappingFields(ADest.TableSchema, AFields);
            List<IGSPRecord> LSource = new List<IGSPRecord>(Records(ASource));
            ADest.Model.BeginLockObservers();
            try
            {
                if (ASyncType == TSyncType.Rewrite)
                {
                    HashSet<int> LIDs = new HashSet<int>();
                    foreach (IGSPRecord LRecord in LSource)
                        LIDs.Add(LRecord.ID);
                    List<IGSPRecord> LRemove = new List<IGSPRecord>(Records(ADest)).FindAll(r => !LIDs.Contains(r.ID));
                    if (LRemove.Count > 0)
                        ADest.Model.BatchRemoveRecord(LRemove);
                }
                foreach (IGSPRecord LRecord in LSource)
                    SyncRecord(LRecord, ADest, LMapping, LInsert, LUpdate);
            }
            finally
            {
                ADest.Model.EndLockObservers();
            }
        }

        /// <summary>Syncs (insert and update) every table of ASource that ADest has too.</summary>
        public static void SyncModel(IGSPModel ASource, IGSPModel ADest)
        {
            DoSyncModel(ASource, ADest, TSyncType.stSyncAppModel, "*");
        }

        /// <summary>Syncs the tables ATables ("A;B", "*": all shared) of ASource into ADest by ASyncType.</summary>
        public static void DoSyncModel(IGSPModel ASource, IGSPModel ADest, TSyncType ASyncType, string ATables)
        {
            if (ASource == null || ADest == null || ASource == ADest)
                return;
            List<string> LNames = GEPSUtils.StrToStrArray(ATables, ';');
            bool LAll = LNames.Count == 0 || LNames.Contains("*");
            foreach (IGSPDatabase LDatabase in ASource.Databases)
                foreach (IGSPTable LTable in new List<IGSPTable>(LDatabase.Tables))
                {
                    if (!LAll && !LNames.Exists(n => string.Equals(n, LTable.Name, StringComparison.OrdinalIgnoreCase)))
                        continue;
                    IGSPTable LDest = ADest.FindTable(LTable.Name);
                    if (LDest != null)
                        SyncTable(LTable, LDest, ASyncType == TSyncType.stSyncTable || ASyncType == TSyncType.stSyncAppModel ? TSyncType.All : ASyncType, "*");
                }
        }
        #endregion

        #region Config
        /// <summary>The Config folder beside the program.</summary>
        public static string GetConfigPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
        }

        /// <summary>
        /// Full name of config file AFileName of the config path AConfigPath: the folder
        /// Config/Module/&lt;AConfigPath&gt; (the module's folder, as for grid settings and Module.xml; "\" and
        /// "/" separate folders). Names match without regard to case. With AMustExist a missing file
        /// raises an error.
        /// </summary>
        public static string GetConfigFile(string AConfigPath, string AFileName, bool AMustExist = false)
        {
            string LConfigPath = (AConfigPath ?? "").Replace('\\', '/').Trim('/');
            if (!LConfigPath.StartsWith("Module/", StringComparison.OrdinalIgnoreCase))
                LConfigPath = "Module/" + LConfigPath;
            List<string> LParts = new List<string>((LConfigPath + "/" + AFileName).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries));
            string LPath = GetConfigPath();
            foreach (string LPart in LParts)
                LPath = MatchEntry(LPath, LPart);
            if (AMustExist && !File.Exists(LPath))
                throw new GEPSException(string.Format("配置文件[{0}]不存在", LPath), -1);
            return LPath;
        }

        /// <summary>AFolder/AName, with AName spelled as the existing entry when one matches without regard to case.</summary>
        private static string MatchEntry(string AFolder, string AName)
        {
            string LPath = Path.Combine(AFolder, AName);
            if (File.Exists(LPath) || Directory.Exists(LPath) || !Directory.Exists(AFolder))
                return LPath;
            foreach (string LEntry in Directory.GetFileSystemEntries(AFolder))
                if (string.Equals(Path.GetFileName(LEntry), AName, StringComparison.OrdinalIgnoreCase))
                    return LEntry;
            return LPath;
        }

        private static IXMLNode Child(IXMLNode ANode, string AName)
        {
            return ANode == null ? null : ANode.FindSingleChildByName(AName);
        }

        /// <summary>Trimmed text of child AName of ANode; ADefault when there is none or it is empty.</summary>
        public static string ReadStrFromNode(object AOwner, IXMLNode ANode, string AName, string ADefault)
        {
            IXMLNode LChild = Child(ANode, AName);
            return LChild == null || LChild.AsString.Length == 0 ? ADefault : LChild.AsString;
        }

        /// <summary>Text of child AName of ANode as written (multi-line expressions); ADefault when there is none.</summary>
        public static string ReadTextFromNode(object AOwner, IXMLNode ANode, string AName, string ADefault)
        {
            IXMLNode LChild = Child(ANode, AName);
            return LChild == null || LChild.AsString.Length == 0 ? ADefault : LChild.Text;
        }

        /// <summary>Child AName of ANode as a boolean ("true", "1", "-1" are true); ADefault when there is none or it is empty.</summary>
        public static bool ReadBoolFromNode(object AOwner, IXMLNode ANode, string AName, bool ADefault)
        {
            IXMLNode LChild = Child(ANode, AName);
            return LChild == null || LChild.AsString.Length == 0 ? ADefault : LChild.AsBoolean;
        }

        /// <summary>Trimmed value of attribute AName of ANode; ADefault when missing.</summary>
        public static string ReadStrFromNodeAttr(object AOwner, IXMLNode ANode, string AName, string ADefault)
        {
            string LValue = ANode == null ? null : ANode.GetAttribute(AName);
            return LValue == null ? ADefault : LValue.Trim();
        }

        /// <summary>Value of attribute AName of ANode as written; ADefault when missing.</summary>
        public static string ReadTextFromNodeAttr(object AOwner, IXMLNode ANode, string AName, string ADefault)
        {
            string LValue = ANode == null ? null : ANode.GetAttribute(AName);
            return LValue ?? ADefault;
        }

        /// <summary>
        /// Sets the tables of ADataSource from a config node: the i-th child (its TableName attribute,
        /// else its text) names the table of the i-th view provider item (a new item with a new table
        /// component of the same model when there are fewer items). The attributes Filter,
        /// ForeignKeyFieldName, MasterPrimaryKeyFieldName, PrimaryKeyFieldName, ParentKeyFieldName and
        /// MasterIndex are copied to the item. Nothing happens without a node.
        /// </summary>
        public static void LoadTablesFromConfig(object AOwner, GSPDataSource ADataSource, IXMLNode ANode)
        {
            if (ANode == null || ADataSource == null)
                return;
            for (int LIndex = 0; LIndex < ANode.Childs.Count; LIndex++)
            {
                IXMLNode LNode = ANode.Childs[LIndex];
                string LTableName = LNode.GetAttribute("TableName") ?? LNode.AsString;
                if (string.IsNullOrEmpty(LTableName))
                    continue;
                GSPViewProviderItem LItem;
                if (LIndex < ADataSource.ViewProviders.Count)
                    LItem = ADataSource.ViewProviders[LIndex];
                else
                {
                    GSPViewProvider LFirst = ADataSource.ViewProviders.Count > 0 ? ADataSource.ViewProviders[0].ViewProvider : null;
                    LItem = new GSPViewProviderItem { ViewProvider = new GSPTable { Database = LFirst == null ? null : LFirst.Database } };
                    ADataSource.ViewProviders.Add(LItem);
                }
                if (LItem.ViewProvider == null)
                    LItem.ViewProvider = new GSPTable();
                LItem.ViewProvider.TableName = LTableName;
                GEPSUtils.SetObjectPropStrValue(LItem, "Filter", LNode.GetAttribute("Filter"));
                foreach (string LName in new[] { "ForeignKeyFieldName", "MasterPrimaryKeyFieldName", "PrimaryKeyFieldName", "ParentKeyFieldName", "MasterIndex" })
                    if (LNode.GetAttribute(LName) != null)
                        GEPSUtils.SetObjectPropStrValue(LItem, LName, LNode.GetAttribute(LName));
            }
        }

        /// <summary>Shows AGrid with the grid setting in ANode (the form of a .GSF file); nothing happens without a node.</summary>
        public static void LoadGridSettingFromConfig(IXMLNode ANode, GSPDBGrid AGrid)
        {
            if (ANode != null && AGrid != null)
                AGrid.LoadGridSettingFromXML(ANode);
        }

        /// <summary>
        /// Adds to every table of ASetting a read-only rule (AReadonly false: a rule that makes cells
        /// writable) named ARuleName for the cells matching AFieldCondition of the records matching
        /// ARecordCondition (empty: all), at AIndex of the rules (-1: last).
        /// </summary>
        public static void AddReadOnlyRule(GSPDBCustomGridSetting ASetting, string ARuleName, string AFieldCondition, string ARecordCondition, bool AReadonly, int AIndex = 0)
        {
            if (ASetting == null)
                return;
            foreach (GSPDBTableSetting LTable in ASetting.TableSettings)
            {
                GSPDBReadonlyRule LRule = new GSPDBReadonlyRule
                {
                    RuleName = ARuleName, FieldCondition = AFieldCondition, RecordCondition = ARecordCondition, Readonly = AReadonly
                };
                LTable.Rules.Insert(AIndex < 0 || AIndex > LTable.Rules.Count ? LTable.Rules.Count : AIndex, LRule);
            }
        }
        #endregion

        #region Other
        /// <summary>Loads the Excel file AFileName into ABook; a missing file, or one another program holds open, raises a GEPSException saying so.</summary>
        public static void LoadExcelFile(C1XLBook ABook, string AFileName)
        {
            if (!File.Exists(AFileName))
                throw new GEPSException(string.Format("文件[{0}]不存在", AFileName), -1);
            try
            {
                ABook.Load(AFileName);
            }
            catch (IOException LError)
            {
                throw new GEPSException(string.Format("无法读取文件[{0}]，请先关闭打开它的程序。{1}", AFileName, LError.Message), -1);
            }
        }

        /// <summary>Shows the wait cursor until the matching EndWait (calls nest).</summary>
        public static void BeginWait()
        {
            if (FWaitCount++ == 0)
            {
                FOldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        public static void EndWait()
        {
            if (FWaitCount > 0 && --FWaitCount == 0)
                Cursor.Current = FOldCursor ?? Cursors.Default;
        }

        /// <summary>
        /// Value of AExpr (a leading "=" is dropped) with the @variables of AOwner's components,
        /// read as AType.
        /// </summary>
        public static IGEPData EvalExpr(object AOwner, string AExpr, GEPDataType AType)
        {
            string LExpr = (AExpr ?? "").Trim();
            if (LExpr.StartsWith("="))
                LExpr = LExpr.Substring(1);
            object LValue = GSPExprEngine.Evaluate(LExpr, new GSPScopeContext(AOwner, null, null));
            switch (GSPDBParam.Kind(AType))
            {
                case 'i': return new GSPData(LValue == null ? (object)null : GSPValue.ToInt(LValue));
                case 'f':
                case 'd': return new GSPData(LValue == null ? (object)null : GSPValue.ToFloat(LValue));
                case 'b': return new GSPData(LValue == null ? (object)null : GSPValue.ToBool(LValue));
                case 's': return new GSPData(LValue == null ? null : GSPValue.ToStr(LValue));
                default: return new GSPData(LValue);
            }
        }

        /// <summary>AText with each @variable (as in "@dsBill.DWLB") replaced by its value seen from AOwner.</summary>
        public static string TransVarCodes(object AOwner, string AText)
        {
            if (string.IsNullOrEmpty(AText) || AText.IndexOf('@') < 0)
                return AText;
            return Regex.Replace(AText, @"@[A-Za-z_][\w~.]*", LMatch => GSPValue.ToStr(GSPScopeContext.Resolve(AOwner, LMatch.Value.Substring(1))));
        }

        /// <summary>True when AValue is no foreign-key value (0 or less).</summary>
        public static bool IsFKValueNull(int AValue)
        {
            return AValue <= 0;
        }

        /// <summary>The foreign-key value in field AFieldName of ARecord; 0 when there is no record or value.</summary>
        public static int TryGetFKValue(IGSPRecord ARecord, string AFieldName)
        {
            if (ARecord == null || ARecord.FindField(AFieldName) == null || ARecord.GetIsNull(AFieldName))
                return 0;
            return ARecord.GetAsInteger(AFieldName);
        }

        /// <summary>
        /// Deletes those of ARecords for which ACanDeleteExpr holds, after the user confirms
        /// (AConfirmMsg when all can go, APartConfirmMsg when only some can). When none can go,
        /// ADenyMsg is shown instead.
        /// </summary>
        public static void BatchDeleteRecords(IGSPRecordList ARecords, string ACanDeleteExpr, string AConfirmMsg, string APartConfirmMsg, string ADenyMsg)
        {
            if (ARecords == null || ARecords.Count == 0)
                return;
            List<IGSPRecord> LDelete = new List<IGSPRecord>();
            foreach (IGSPRecord LRecord in ARecords)
                if (string.IsNullOrEmpty(ACanDeleteExpr) || LRecord.EvalExpr(ACanDeleteExpr).AsBoolean)
                    LDelete.Add(LRecord);
            if (LDelete.Count == 0)
            {
                MsgBox.PromptDlg(ADenyMsg);
                return;
            }
            if (MsgBox.ConfirmDlgYesNo(LDelete.Count == ARecords.Count ? AConfirmMsg : APartConfirmMsg) != DialogResult.Yes)
                return;
            LDelete[0].Table.Model.BatchRemoveRecord(LDelete);
            LDelete[0].Table.Model.LogCommand();
        }
        #endregion
    }
}
