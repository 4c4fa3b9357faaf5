/*
 * Fills the CBKMID field of a bill's master record, and of rows in registered detail tables, with
 * a default ID taken from related records. It re-runs when a master or detail row is inserted,
 * when the bill's YTID changes, when a ZY reference field changes, or when a configured
 * expression's value changes. The default comes first from the record behind the bill's YTID and
 * otherwise from the record reached by the ZY reference path. If neither gives a value, or the
 * enable expression is false, CBKMID is set to null; a true ignore expression leaves the record
 * untouched. Detail tables sit in parallel lists in the order they were added, and each detail
 * lookup maps a record's table back to that index.
 */
using System;
using System.Data;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.Common.Xml;
using System.Collections.Generic;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Table trigger that keeps CBKMID on the master table and its registered detail tables in step
    /// with YTID and the ZY reference records.
    /// </summary>
    [GEPSTypeRegister(GEPSType.tpClientTableTrigger, Key = "TGEPSAssignDefaultCBKMTrigger", DisplayName = "赋缺省成本科目")]
    public class GEPSAssignDefaultCBKMTrigger : GEPSTableTrigger
    {
        /// <summary>
        /// Signature of the callback that detail expression triggers invoke with the detail record
        /// whose expression value changed.
        /// </summary>
        private delegate void DoAfterDetailEnableExprUpdate_Handler(IGSPRecord ADetailRecord);
        /// <summary>
        /// Schema of YTID on the trigger table, or null when the table has no such field; when
        /// null, no YT change trigger is attached and the YT lookup is skipped.
        /// </summary>
        private IGSPFieldSchema FMasterYTField;
        /// <summary>
        /// Foreign key field named by the first segment of the master ZY path; null when the path
        /// is empty or that field is not a foreign key.
        /// </summary>
        private IGSPForeignKeyFieldSchema FMasterZYField;
        private string FMasterZYRefPath = string.Empty;
        private GEPSDynExprUpdateTrigger FMasterEnableExprTrigger;
        private string FMasterEnableExpr = string.Empty;
        /// <summary>
        /// FDetailTables, FDetailZYRefPaths, FDetailZYFields, FDetailBillRefPaths,
        /// FDetailEnableExprs and FDetailIngoreExprs are appended together in AddDetailTable, so
        /// index i in each describes the same detail table.
        /// </summary>
        private List<IGSPTable> FDetailTables;
        private List<string> FDetailZYRefPaths;
        private List<IGSPForeignKeyFieldSchema> FDetailZYFields;
        private List<string> FDetailBillRefPaths;
        private List<string> FDetailEnableExprs;
        /// <summary>
        /// Holds only the expression triggers that were created for non-empty expressions, so it is
        /// not index-aligned with FDetailTables; it is kept so detach can dispose them.
        /// </summary>
        private System.Collections.ArrayList FDetailEnableExprTriggers;
        private string FMasterIngoreExpr;
        private List<string> FDetailIngoreExprs;
        private GEPSDynExprUpdateTrigger FMasterIngoreExprTrigger;
        private System.Collections.ArrayList FDetailIngoreExprTriggers;

        public GEPSAssignDefaultCBKMTrigger(IGSPTable table)
            : base(table)
        {
            // Must run first: the chained constructors call AddMasterTableTrigger, which relies on
            // the handler fields and detail lists created here.
            Initialize();
            FDetailEnableExprTriggers = new System.Collections.ArrayList();
            FDetailIngoreExprTriggers = new System.Collections.ArrayList();
            FMasterYTField = TriggerTable.TableSchema.FieldSchemas.Find("YTID");
        }

        public GEPSAssignDefaultCBKMTrigger(IGSPTable table, string zyRefPath, string enableExpr)
            : this(table)
        {
            FMasterZYRefPath = zyRefPath;
            FMasterYTField = TriggerTable.TableSchema.FieldSchemas.Find("YTID");
            // For a path such as "~ZYID.NAME", AnalyzeZYField looks up "ZYID" and keeps it only if
            // it is a foreign key.
            FMasterZYField = AnalyzeZYField(table, zyRefPath);
            FMasterEnableExpr = enableExpr;
            // Master triggers go live at construction. Detail tables added afterwards are only
            // hooked if AddDetailTable is called with AAttachTrigger true.
            AddMasterTableTrigger();
        }

        public GEPSAssignDefaultCBKMTrigger(IGSPTable table, string zyRefPath, string enableExpr, string ingoreExpr)
            : this(table)
        {
            FMasterZYRefPath = zyRefPath;
            FMasterYTField = TriggerTable.TableSchema.FieldSchemas.Find("YTID");
            FMasterZYField = AnalyzeZYField(table, zyRefPath);
            FMasterEnableExpr = enableExpr;
            // Stored so that ReAssignMasterCBKM can skip the master whenever this expression
            // evaluates true.
            FMasterIngoreExpr = ingoreExpr;
            AddMasterTableTrigger();
        }

        private void Initialize()
        {
            FDetailTables = new List<IGSPTable>();
            FDetailBillRefPaths = new List<string>();
            FDetailZYRefPaths = new List<string>();
            FDetailZYFields = new List<IGSPForeignKeyFieldSchema>();
            FDetailEnableExprs = new List<string>();
            FDetailIngoreExprs = new List<string>();
            // Each handler is wrapped once and kept in a field, so attach and detach pass the same
            // instance.
            this._AfterInsertMasterRecordEventHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertMasterRecord);
            this._AfterInsertDetailRecordEventHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertDetailRecord);
            this._AfterUpdateMasterYTEventHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateMasterYTField);
            this._AfterUpdateMasterZYEventHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateMasterZYField);
            this._AfterUpdateDetailZYEventHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateDetailZYField);
        }

        #region 单据事件响应
        private IGSPAfterInsertRecordEvent _AfterInsertMasterRecordEventHandler;
        private void DoAfterInsertMasterRecord(IGSPRecord record)
        {
            // A new master row refreshes the master and every existing detail row, because details
            // also draw their default from the bill's YTID.
            ReAssignBillCBKM(record);
        }

        private IGSPAfterUpdateFieldEvent _AfterUpdateMasterZYEventHandler;
        private void DoAfterUpdateMasterZYField(IGSPField field, bool isExprUpdate)
        {
            // A ZY change on the master affects only the master's own CBKMID; details follow their
            // own ZY paths.
            ReAssignMasterCBKM(field.Record);
        }

        private IGSPAfterUpdateFieldEvent _AfterUpdateMasterYTEventHandler;
        private void DoAfterUpdateMasterYTField(IGSPField field, bool isExprUpdate)
        {
            // YTID is read through the bill for details too, so a YT change refreshes the whole
            // bill.
            ReAssignBillCBKM(field.Record);
        }

        private IGSPAfterInsertRecordEvent _AfterInsertDetailRecordEventHandler;
        private void DoAfterInsertDetailRecord(IGSPRecord record)
        {
            ReAssignDetailCBKM(record);
        }

        private IGSPAfterUpdateFieldEvent _AfterUpdateDetailZYEventHandler;
        private void DoAfterUpdateDetailZYField(IGSPField field, bool isExprUpdate)
        {
            ReAssignDetailCBKM(field.Record);
        }

        /// <summary>
        /// Called by detail enable and ignore expression triggers. Both run the full detail
        /// reassignment, so the record is re-checked against both expressions.
        /// </summary>
        private void DoAfterDetailExprUpdate(IGSPRecord detailRecord)
        {
            ReAssignDetailCBKM(detailRecord);
        }

        private delegate void DoAfterMasterEnableExprUpdate_Handler(IGSPRecord AMasterRecord);
        /// <summary>
        /// Used for both master expression triggers, so a change to either expression re-evaluates
        /// ignore and enable together.
        /// </summary>
        private void DoAfterMasterExprUpdate(IGSPRecord masterRecord)
        {
            ReAssignMasterCBKM(masterRecord);
        }
        #endregion

        #region 添加子表事件
        /// <summary>
        /// Registers a detail table with an empty ignore expression, so ReAssignDetailCBKM treats
        /// it as never ignored.
        /// </summary>
        public void AddDetailTable(IGSPTable ADetailTable, string ABillRefPath, string AZYRefPath, string AEnableExpr, bool AAttachTrigger)
        {
            FDetailTables.Add(ADetailTable);
            FDetailBillRefPaths.Add(ABillRefPath);
            FDetailZYRefPaths.Add(AZYRefPath);
            IGSPForeignKeyFieldSchema ADetailZYField = AnalyzeZYField(ADetailTable, AZYRefPath);
            FDetailZYFields.Add(ADetailZYField);
            FDetailEnableExprs.Add(AEnableExpr);
            FDetailIngoreExprs.Add(string.Empty);
            // LoadFromConfigXML passes false here; the triggers are installed later when
            // AttachTriggers runs AddDetailTableTriggers over all registered tables.
            if (AAttachTrigger)
            {
                AddDetailTableTrigger(ADetailTable, ADetailZYField, AEnableExpr, string.Empty);
            }
        }

        /// <summary>
        /// Same as the overload above, but stores an ignore expression that, when true for a detail
        /// row, leaves its CBKMID as it is.
        /// </summary>
        public void AddDetailTable(IGSPTable ADetailTable, string ABillRefPath, string AZYRefPath, string AEnableExpr, string AIngoreExpr, bool AAttachTrigger)
        {
            FDetailTables.Add(ADetailTable);
            FDetailBillRefPaths.Add(ABillRefPath);
            FDetailZYRefPaths.Add(AZYRefPath);
            IGSPForeignKeyFieldSchema ADetailZYField = AnalyzeZYField(ADetailTable, AZYRefPath);
            FDetailZYFields.Add(ADetailZYField);
            FDetailEnableExprs.Add(AEnableExpr);
            FDetailIngoreExprs.Add(AIngoreExpr);
            if (AAttachTrigger)
            {
                AddDetailTableTrigger(ADetailTable, ADetailZYField, AEnableExpr, AIngoreExpr);
            }
        }
        #endregion

        #region 增减Trigger
        private void AddMasterTableTrigger()
        {
            // The insert trigger is always attached. The ZY and YT field triggers depend on the
            // schema lookups having found their fields.
            TriggerInstaller.AttachAfterInsertRecordTrigger(TriggerTable, _AfterInsertMasterRecordEventHandler, true, false);
            if (FMasterZYField != null)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(FMasterZYField, _AfterUpdateMasterZYEventHandler, true, false);
            }
            if (FMasterYTField != null)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(FMasterYTField, _AfterUpdateMasterYTEventHandler, true);
            }

            // Creates a dynamic expression trigger only for a non-empty expression; it calls
            // DoAfterMasterExprUpdate whenever the expression's value on a master record changes.
            if (!string.IsNullOrEmpty(FMasterEnableExpr))
            {
                FMasterEnableExprTrigger = new GEPSDynExprUpdateTrigger(TriggerTable.TableSchema, FMasterEnableExpr);
                DoAfterMasterEnableExprUpdate_Handler aTrigger = new DoAfterMasterEnableExprUpdate_Handler(DoAfterMasterExprUpdate);
                FMasterEnableExprTrigger.AttachAfterUpdateTrigger(aTrigger);
            };
            // The ignore expression gets its own watcher, so when it flips from true to false the
            // master is reassigned straight away.
            if (!string.IsNullOrEmpty(FMasterIngoreExpr))
            {
                FMasterIngoreExprTrigger = new GEPSDynExprUpdateTrigger(TriggerTable.TableSchema, FMasterIngoreExpr);
                DoAfterMasterEnableExprUpdate_Handler aTrigger = new DoAfterMasterEnableExprUpdate_Handler(DoAfterMasterExprUpdate);
                FMasterIngoreExprTrigger.AttachAfterUpdateTrigger(aTrigger);
            }
        }

        private void RemoveMasterTableTrigger()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(TriggerTable, _AfterInsertMasterRecordEventHandler, true);
            if (FMasterZYField != null)
            {
                TriggerInstaller.DetachAfterUpdateFieldTrigger(FMasterZYField, _AfterUpdateMasterZYEventHandler, true);
            }
            if (FMasterYTField != null)
            {
                TriggerInstaller.DetachAfterUpdateFieldTrigger(FMasterYTField, _AfterUpdateMasterYTEventHandler, true);
            }
            // Detaching uses the same non-empty checks as attaching, so the expression trigger
            // fields it disposes are the ones AddMasterTableTrigger created.
            if (!string.IsNullOrEmpty(FMasterEnableExpr))
            {
                DoAfterMasterEnableExprUpdate_Handler aTrigger = new DoAfterMasterEnableExprUpdate_Handler(DoAfterMasterExprUpdate);
                FMasterEnableExprTrigger.DetachAfterUpdateTrigger(aTrigger);
                FMasterEnableExprTrigger.Dispose();
                FMasterEnableExprTrigger = null;
            }
            if (!string.IsNullOrEmpty(FMasterIngoreExpr))
            {
                DoAfterMasterEnableExprUpdate_Handler aTrigger = new DoAfterMasterEnableExprUpdate_Handler(DoAfterMasterExprUpdate);
                FMasterIngoreExprTrigger.DetachAfterUpdateTrigger(aTrigger);
                FMasterIngoreExprTrigger.Dispose();
                FMasterIngoreExprTrigger = null;
            }

        }

        /// <summary>
        /// Hooks detail inserts, the detail ZY field and the enable expression. Each expression
        /// trigger is kept in FDetailEnableExprTriggers for later disposal.
        /// </summary>
        private void AddDetailTableTrigger(IGSPTable ADetailTable, IGSPFieldSchema AZYRefField, string AEnableExpr)
        {
            TriggerInstaller.AttachAfterInsertRecordTrigger(ADetailTable, _AfterInsertDetailRecordEventHandler, true, false);
            if (AZYRefField != null)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(AZYRefField, _AfterUpdateDetailZYEventHandler, true, false);
            }
            if (!string.IsNullOrEmpty(AEnableExpr))
            {
                GEPSDynExprUpdateTrigger anExprTrigger = new GEPSDynExprUpdateTrigger(ADetailTable.TableSchema, AEnableExpr);
                DoAfterDetailEnableExprUpdate_Handler aTrigger = new DoAfterDetailEnableExprUpdate_Handler(DoAfterDetailExprUpdate);
                anExprTrigger.AttachAfterUpdateTrigger(aTrigger);
                FDetailEnableExprTriggers.Add(anExprTrigger);
            }
        }

        /// <summary>
        /// Adds the ignore-expression watcher on top of the three-argument overload.
        /// </summary>
        private void AddDetailTableTrigger(IGSPTable ADetailTable, IGSPFieldSchema AZYRefField, string AEnableExpr, string AIngoreExpr)
        {
            AddDetailTableTrigger(ADetailTable, AZYRefField, AEnableExpr);
            if (!string.IsNullOrEmpty(AIngoreExpr))
            {
                GEPSDynExprUpdateTrigger anExprTrigger = new GEPSDynExprUpdateTrigger(ADetailTable.TableSchema, AIngoreExpr);
                DoAfterDetailEnableExprUpdate_Handler aTrigger = new DoAfterDetailEnableExprUpdate_Handler(DoAfterDetailExprUpdate);
                anExprTrigger.AttachAfterUpdateTrigger(aTrigger);
                FDetailIngoreExprTriggers.Add(anExprTrigger);
            }
        }

        /// <summary>
        /// Reinstalls the triggers for every registered detail table from the parallel lists; runs
        /// from AttachTriggers.
        /// </summary>
        private void AddDetailTableTriggers()
        {
            for (int i = 0; i < FDetailTables.Count; i++)
            {
                AddDetailTableTrigger(FDetailTables[i], FDetailZYFields[i], FDetailEnableExprs[i], FDetailIngoreExprs[i]);
            }
        }

        /// <summary>
        /// The expression trigger lists are cleared after disposal so that a later AttachTriggers
        /// starts without stale entries.
        /// </summary>
        private void RemoveDetailTableTriggers()
        {
            for (int i = 0; i < FDetailTables.Count; i++)
            {
                TriggerInstaller.DetachAfterInsertRecordTrigger(FDetailTables[i], _AfterInsertDetailRecordEventHandler, false);
                if (FDetailZYFields[i] != null)
                {
                    TriggerInstaller.DetachAfterUpdateFieldTrigger(FDetailZYFields[i], _AfterUpdateDetailZYEventHandler, false);
                }
            }
            foreach (GEPSDynExprUpdateTrigger anExprTrigger in FDetailEnableExprTriggers)
            {
                anExprTrigger.DetachAfterUpdateTrigger(new DoAfterDetailEnableExprUpdate_Handler(DoAfterDetailExprUpdate));
                anExprTrigger.Dispose();
            }
            foreach (GEPSDynExprUpdateTrigger anExprTrigger in FDetailIngoreExprTriggers)
            {
                anExprTrigger.DetachAfterUpdateTrigger(new DoAfterDetailEnableExprUpdate_Handler(DoAfterDetailExprUpdate));
                anExprTrigger.Dispose();
            }
            FDetailEnableExprTriggers.Clear();
            FDetailIngoreExprTriggers.Clear();
        }
        #endregion

        /// <summary>
        /// Takes the field name from the first path segment, dropping the first character.
        /// "~ZYID.NAME" has its dot at 5, so Substring(1, 4) gives "ZYID", and a path with no dot
        /// such as "~ZYID" also gives "ZYID".
        /// </summary>
        private IGSPForeignKeyFieldSchema AnalyzeZYField(IGSPTable ATable, string AZYRefPath)
        {
            IGSPForeignKeyFieldSchema Result = null;
            if (string.IsNullOrEmpty(AZYRefPath))
            {
                Result = null;
            }
            else
            {
                string refField = string.Empty;
                int i = AZYRefPath.IndexOf('.');
                if (i == -1)
                {
                    refField = AZYRefPath.Substring(1);
                }
                else
                {
                    refField = AZYRefPath.Substring(1, i - 1);
                }
                IGSPFieldSchema aField = ATable.TableSchema.FieldSchemas.Find(refField);
                // A missing field or a field that is not a foreign key both give null, so no ZY
                // update trigger is attached for that table.
                if (aField is IGSPForeignKeyFieldSchema)
                {
                    Result = aField as IGSPForeignKeyFieldSchema;
                }
            }
            return Result;
        }

        #region 重载方法
        /// <summary>
        /// Installs the triggers in this order: base, master, then every detail table in
        /// registration order.
        /// </summary>
        public override void AttachTriggers()
        {
            base.AttachTriggers();

            AddMasterTableTrigger();
            AddDetailTableTriggers();
        }

        /// <summary>
        /// Detail triggers are removed before master triggers, the reverse of the attach order.
        /// </summary>
        public override void DetachTriggers()
        {
            base.DetachTriggers();
            RemoveDetailTableTriggers();
            RemoveMasterTableTrigger();
        }
        #endregion

        #region 刷新
        /// <summary>
        /// Finds a detail table by reference equality and returns its first position, or -1 when
        /// the table was never registered. The position indexes all the parallel detail lists.
        /// </summary>
        private int GetDetailViewIndex(IGSPTable ADetailTable)
        {
            int Result = -1;
            for (int i = 0; i < FDetailTables.Count; ++i)
            {
                if (FDetailTables[i] == ADetailTable)
                {
                    Result = i;
                    break;
                }
            }
            return Result;
        }
        #endregion

        #region 从结点加载

        /// <summary>
        /// Replaces the master settings from the node and appends one detail table for each child
        /// of "DetailTables". Nothing is attached here; AttachTriggers installs the triggers.
        /// </summary>
        public override void LoadFromConfigXML(IXMLNode ANode, GEPSTabControl ADetailPages)
        {
            string aZYRefPath = GEPSClientUtils.ReadStrFromNode(Frame, ANode, "ZYRefPath", string.Empty);
            FMasterZYRefPath = aZYRefPath;
            FMasterYTField = TriggerTable.TableSchema.FieldSchemas.Find("YTID");
            FMasterZYField = AnalyzeZYField(TriggerTable, aZYRefPath);
            FMasterEnableExpr = GEPSClientUtils.ReadTextFromNode(Frame, ANode, "EnableExpr", string.Empty);
            FMasterIngoreExpr = GEPSClientUtils.ReadTextFromNode(Frame, ANode, "IngoreExpr", string.Empty);
            IXMLNode aDetailTablesNode = ANode.FindSingleChildByName("DetailTables");
            if (aDetailTablesNode != null)
            {
                for (int i = 0; i < aDetailTablesNode.Childs.Count; ++i)
                {
                    IXMLNode aSubNode = aDetailTablesNode.Childs[i];
                    string aTableName = GEPSClientUtils.ReadStrFromNode(Frame, aSubNode, "TableName", string.Empty);
                    string aBillRefPath = GEPSClientUtils.ReadStrFromNode(Frame, aSubNode, "BillRefPath", string.Empty);
                    string aZYRefPath2 = GEPSClientUtils.ReadStrFromNode(Frame, aSubNode, "ZYRefPath", string.Empty);
                    string anEnableExpr2 = GEPSClientUtils.ReadTextFromNode(Frame, aSubNode, "EnableExpr", string.Empty);
                    string anIngoreExpr2 = GEPSClientUtils.ReadTextFromNode(Frame, aSubNode, "IngoreExpr", string.Empty);
                    // Registers the detail table without attaching, keeping each child node's
                    // order as the detail index.
                    AddDetailTable(TriggerTable.Model.TableByName(aTableName, ""), aBillRefPath, aZYRefPath2, anEnableExpr2, anIngoreExpr2, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the whole bill. The master is reassigned only when its record has a CBKMID
        /// field, and each detail row is reached through that table's bill reference path.
        /// </summary>
        private void ReAssignBillCBKM(IGSPRecord ABillRecord)
        {
            if (ABillRecord.FindField("CBKMID") != null)
            {
                ReAssignMasterCBKM(ABillRecord);
            }
            if (FDetailTables == null)
                return;
            for (int i = 0; i < FDetailTables.Count; i++)
            {
                // Collects the existing detail rows of table i that belong to this bill through
                // FDetailBillRefPaths[i].
                IGSPRecordList aDetailRecords = ABillRecord.GetDetailRecords(FDetailTables[i].Name, FDetailBillRefPaths[i], false);
                for (int j = 0; j < aDetailRecords.Count; j++)
                {
                    ReAssignDetailCBKM(aDetailRecords[j]);
                }
            }
        }

        /// <summary>
        /// Expects ADetailRecord's table to have been registered through AddDetailTable, since the
        /// returned index is used directly on the parallel lists.
        /// </summary>
        private void ReAssignDetailCBKM(IGSPRecord ADetailRecord)
        {
            int i = GetDetailViewIndex(ADetailRecord.Table);
            // A true ignore expression returns before any change, so the existing CBKMID is kept
            // rather than cleared.
            if (!string.IsNullOrEmpty(FDetailIngoreExprs[i]))
            {
                if (ADetailRecord.EvalExpr(FDetailIngoreExprs[i]).AsBoolean)
                    return;
            }

            bool aUpdateFlag;
            // An empty enable expression means always reassign. A false enable expression clears
            // CBKMID.
            if (string.IsNullOrEmpty(FDetailEnableExprs[i]))
            {
                aUpdateFlag = true;
            }
            else
            {
                aUpdateFlag = ADetailRecord.EvalExpr(FDetailEnableExprs[i]).AsBoolean;
            }
            if (aUpdateFlag)
            {
                ReAssignRecordCBKM(ADetailRecord);
            }
            else
            {
                ClearRecordCBKM(ADetailRecord);
            }
        }

        /// <summary>
        /// Same rules as ReAssignDetailCBKM, using the master's expressions: ignore true keeps the
        /// value, enable false clears it, and an empty enable expression always reassigns.
        /// </summary>
        private void ReAssignMasterCBKM(IGSPRecord ABillRecord)
        {
            if (!string.IsNullOrEmpty(FMasterIngoreExpr))
            {
                if (ABillRecord.EvalExpr(FMasterIngoreExpr).AsBoolean)
                    return;
            }

            bool aUpdateFlag;
            if (string.IsNullOrEmpty(FMasterEnableExpr))
            {
                aUpdateFlag = true;
            }
            else
            {
                aUpdateFlag = ABillRecord.EvalExpr(FMasterEnableExpr).AsBoolean;
            }
            if (aUpdateFlag)
            {
                ReAssignRecordCBKM(ABillRecord);
            }
            else
            {
                ClearRecordCBKM(ABillRecord);
            }
        }

        /// <summary>
        /// A record with no default found gets CBKMID set to null rather than keeping an older
        /// value.
        /// </summary>
        private void ReAssignRecordCBKM(IGSPRecord ARecord)
        {
            object aCBKMId = CalcDefaultCBKMID(ARecord);
            if (aCBKMId == null)
            {
                ClearRecordCBKM(ARecord);
            }
            else
            {
                ARecord.SetValue("CBKMID", aCBKMId);
            }
        }

        private void ClearRecordCBKM(IGSPRecord ARecord)
        {
            ARecord.SetIsNull("CBKMID", true);
        }

        /// <summary>
        /// The YT source wins. The ZY source is consulted only when the trigger table has a YTID
        /// field that gives nothing, or has no YTID field at all.
        /// </summary>
        private object CalcDefaultCBKMID(IGSPRecord ARecord)
        {
            object Result = null;
            if (FMasterYTField != null)
            {
                Result = GetDefaultCBKMIDFromYT(ARecord);
            }
            if (Result == null)
            {
                Result = GetDefaultCBKMIDFromZY(ARecord);
            }
            return Result;
        }

        /// <summary>
        /// Always reads YTID from the bill record, so master and detail rows of one bill get the
        /// same YT-based default.
        /// </summary>
        private object GetDefaultCBKMIDFromYT(IGSPRecord ARecord)
        {
            object Result;
            IGSPRecord aBillRecord = GetBillRecord(ARecord);
            // Gives null when the bill's YTID is empty or the record behind it has no CBKMID.
            // Otherwise that CBKMID is the result.
            if (aBillRecord.GetIsNull("YTID") || aBillRecord.GetMasterRecord("~YTID").GetIsNull("CBKMID"))
            {
                Result = null;
            }
            else
            {
                Result = aBillRecord.GetMasterRecord("~YTID").GetValue("CBKMID");
            }
            return Result;
        }

        private object GetDefaultCBKMIDFromZY(IGSPRecord ARecord)
        {
            object Result = null;
            IGSPRecord aZYRecord;
            // Master records use the master ZY path, and nothing is found when no ZY foreign key
            // field was resolved. Detail records use the ZY path stored for their table's index.
            if (ARecord.Table == TriggerTable)
            {
                if (FMasterZYField == null)
                    return Result;
                aZYRecord = ARecord.GetMasterRecord(FMasterZYRefPath);
                if (aZYRecord != null && !aZYRecord.GetIsNull("CBKMID"))
                {
                    Result = aZYRecord.GetValue("CBKMID");
                }
            }
            else
            {
                int aDetailTableEditIndex = GetDetailViewIndex(ARecord.Table);
                aZYRecord = ARecord.GetMasterRecord(FDetailZYRefPaths[aDetailTableEditIndex]);
                if (aZYRecord != null && !aZYRecord.GetIsNull("CBKMID"))
                {
                    Result = aZYRecord.GetValue("CBKMID");
                }
            }
            return Result;
        }

        /// <summary>
        /// A master record is its own bill. A detail record reaches its bill through the bill
        /// reference path stored for its table.
        /// </summary>
        private IGSPRecord GetBillRecord(IGSPRecord ARecord)
        {
            IGSPRecord Result;
            if (ARecord.Table == TriggerTable)
            {
                Result = ARecord;
            }
            else
            {
                int aDetailTableEditIndex = GetDetailViewIndex(ARecord.Table);
                Result = ARecord.GetMasterRecord(FDetailBillRefPaths[aDetailTableEditIndex]);
            }
            return Result;
        }
    }
}
