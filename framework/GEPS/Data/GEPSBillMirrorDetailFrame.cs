using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Data
{
    /// <summary>Detail page that works on a mirror of the current bill's rows: smData (dbData) holds what its definition
    /// (PersistentValue) loads with its Parameters (and CurrentBillID, the current bill's ID), and copies of the bill model's rows of the current bill for the tables
    /// the bill's model has;
    /// ReloadMirrorModel fills it again; the tables given to AttachSyncTableTrigger write their changes back into the
    /// bill's model (matched by ID), so they are saved with the bill.</summary>
    public class GEPSBillMirrorDetailFrame : GEPSModuleDetailFrame
    {
        private readonly List<IGSPTable> FSyncTables = new List<IGSPTable>();
        private readonly TGSPAfterInsertRecordHandler FAfterInsertHandler;
        private readonly TGSPAfterDeleteRecordHandler FAfterDeleteHandler;
        private readonly TGSPAfterUpdateFieldHandler FAfterUpdateHandler;
        private bool FSyncing;

        public GEPSSubModel smData;
        public GSPDatabase dbData;

        public GEPSBillMirrorDetailFrame()
        {
            FAfterInsertHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertMirror);
            FAfterDeleteHandler = new TGSPAfterDeleteRecordHandler(DoAfterDeleteMirror);
            FAfterUpdateHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateMirror);
            smData = new GEPSSubModel { Name = "smData", Owner = this };
            dbData = new GSPDatabase { Name = "dbData", Owner = this, Model = smData };
        }

        public GEPSBillFrame BillFrame
        {
            get { return base.Owner as GEPSBillFrame; }
        }

        public new GEPSBillFrame MasterFrame
        {
            get { return base.Owner as GEPSBillFrame; }
        }

        public IGEPSBill CurrentBill
        {
            get { return BillFrame == null ? null : BillFrame.CurrentBill; }
        }

        /// <summary>Definition (named query) of the mirror model; none: the mirror copies the bill model's tables.</summary>
        public string PersistentValue
        {
            get { return smData.PersistentValue; }
            set { smData.PersistentValue = value; }
        }

        /// <summary>Names of the tables the mirror copies from the bill's model when it has no definition.</summary>
        protected virtual IEnumerable<string> MirrorTableNames()
        {
            List<string> LNames = new List<string>();
            foreach (IGSPDatabase LDatabase in smData.ModelIntf.Databases)
                foreach (IGSPTable LTable in LDatabase.Tables)
                    LNames.Add(LTable.Name);
            return LNames;
        }

        /// <summary>The definition as the page's module has it ("ConfigPath.PersistentValue", as loading takes it), else the
        /// shared one; null when none.</summary>
        protected QueryDefinition MirrorQuery()
        {
            if (string.IsNullOrEmpty(smData.PersistentValue))
                return null;
            return (string.IsNullOrEmpty(ConfigPath) ? null : GEPSServiceAgent.Server.FindQuery(ConfigPath + "." + smData.PersistentValue))
                ?? GEPSServiceAgent.Server.FindQuery(smData.PersistentValue);
        }

        /// <summary>Fills the mirror again from the bill (OnBeforeReloadMirrorModel, load, OnAfterReloadMirrorModel).</summary>
        public void ReloadMirrorModel()
        {
            // the parameters the definition names (Params) are there for the page's code to set
            foreach (string LName in MirrorQuery() == null ? new List<string>() : MirrorQuery().Params)
                if (smData.Parameters.Find(LName) == null)
                    smData.Parameters.Add(new GSPDBParam { Code = LName });
            OnBeforeReloadMirrorModel();
            DetachSyncTables();
            if (smData.SourceModel == null)
                smData.SourceModel = BizModel;
            if (MirrorQuery() != null)
            {
                // the definition reads the bill it mirrors as @CurrentBillID
                GSPDBParam LParam = smData.Parameters.Find("CurrentBillID");
                if (LParam == null)
                    smData.Parameters.Add(LParam = new GSPDBParam { Code = "CurrentBillID", GEPDataType = GEPDataType.Integer });
                LParam.Value = CurrentBill == null || CurrentBill.DataRecord == null ? null : CurrentBill.DataRecord.ID.ToString();
                smData.Rebuild();
            }
            // The tables the bill's model has hold the bill's rows as they stand (saved or not), and so do the definition's
            // tables computed from lines it copies from the bill (FromBill); its other computed tables keep what it computed.
            QueryDefinition LQuery = MirrorQuery();
            foreach (string LName in new List<string>(MirrorTableNames()))
                if (LQuery == null || !LQuery.Tables.Exists(t => !string.IsNullOrEmpty(t.Sql) && !FromBill(t) && string.Equals(t.Name, LName, System.StringComparison.OrdinalIgnoreCase)))
                    CopyFromBill(LName);
            OnAfterReloadMirrorModel();
            GSPDataEvents.Notify(smData);
        }

        /// <summary>Puts the current bill's rows of the bill model's table ATableName into the mirror table of that name.</summary>
        protected void CopyFromBill(string ATableName)
        {
            IGSPTable LSource = BizModel == null ? null : BizModel.ModelIntf.FindTable(ATableName);
            // the page's own definition's table computed from the current bill (SRFTD's subjects with the sums of its lines)
            QueryTable LOwn = MirrorQuery() == null || BizModel == null ? null : MirrorQuery().Tables.Find(t => FromBill(t) && string.Equals(t.Name, ATableName, System.StringComparison.OrdinalIgnoreCase));
            if (LSource == null && LOwn == null)
                return;
            // a table the bill's definition computes (ZJSZJH's OrgShow from its summary rows) is computed from the bill's rows as they stand
            QueryTable LComputed = string.IsNullOrEmpty(ConfigPath) || GEPSServiceAgent.Server.FindQuery(ConfigPath) == null ? null
                : GEPSServiceAgent.Server.FindQuery(ConfigPath).Tables.Find(t => !string.IsNullOrEmpty(t.Sql) && string.Equals(t.Name, ATableName, System.StringComparison.OrdinalIgnoreCase));
            if (LOwn != null)
                LSource = GSPExprEngine.ExecuteSQL(BizModel.ModelIntf, LOwn.Sql, new GEPSParamExprContext(null, BizModel.ModelIntf,
                    new Dictionary<string, object> { { "CurrentBillID", CurrentBill == null || CurrentBill.DataRecord == null ? (object)null : CurrentBill.DataRecord.ID } }));
            else if (LComputed != null)
                LSource = GSPExprEngine.ExecuteSQL(BizModel.ModelIntf, LComputed.Sql, new GEPSParamExprContext(null, BizModel.ModelIntf, null));
            IGSPModel LModel = smData.ModelIntf;
            IGSPTable LMirror = LModel.FindTable(ATableName) ?? GEPSServiceAgent.LoadTable(LModel, ATableName, "false", null);
            LModel.BeginPauseCommand();
            try
            {
                LMirror.Clear();
                IGSPRecord LBill = CurrentBill == null ? null : CurrentBill.DataRecord;
                string LFilter = LBill == null ? "false" : LSource.TableSchema.FieldSchemas.Find("BillID") != null ? "BillID = " + LBill.ID
                    : LSource.TableSchema.FieldSchemas.Find("DJID") != null && LBill.FindField("DJID") != null ? "DJID = " + LBill.GetAsInteger("DJID") : "";
                Braletor.GEPS.ClientFramework.GEPSClientUtils.CopyRecords(LSource.CreateRecordList(LFilter), LMirror, "*", true, SameID);
                LMirror.Model.CommandLog.MakeSavePoint();
            }
            finally
            {
                LModel.EndPauseCommand();
            }
        }

        /// <summary>Changes to the mirror table ATableName (inserts, deletes, field values) go into the bill's model.</summary>
        public void AttachSyncTableTrigger(string ATableName)
        {
            IGSPTable LMirror = smData.ModelIntf.FindTable(ATableName);
            if (LMirror == null)
            {
                CopyFromBill(ATableName);
                LMirror = smData.ModelIntf.FindTable(ATableName);
            }
            if (LMirror == null || FSyncTables.Contains(LMirror))
                return;
            FSyncTables.Add(LMirror);
            LMirror.TableSchema.RecordEventContainer.AfterInsertEventList.Add(FAfterInsertHandler);
            LMirror.TableSchema.RecordEventContainer.AfterDeleteEventList.Add(FAfterDeleteHandler);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(LMirror, FieldNames(LMirror), FAfterUpdateHandler);
            // the bill's row takes a change before the page's own handlers of the field run (they may fill the mirror again from the bill)
            GSPFieldEventList<IGSPAfterUpdateFieldEvent> LList = LMirror.TableSchema.FieldEventContainer.AfterUpdateEventList as GSPFieldEventList<IGSPAfterUpdateFieldEvent>;
            int LLast = LList == null ? -1 : LList.Entries.Count - 1;
            if (LLast > 0 && Equals(LList.Entries[LLast].Handler, FAfterUpdateHandler))
            {
                var LEntry = LList.Entries[LLast];
                LList.Entries.RemoveAt(LLast);
                LList.Entries.Insert(0, LEntry);
            }
        }

        private static string[] FieldNames(IGSPTable ATable)
        {
            List<string> LNames = new List<string>();
            foreach (IGSPFieldSchema LField in ATable.TableSchema.FieldSchemas)
                LNames.Add(LField.FieldName);
            return LNames.ToArray();
        }

        private void DetachSyncTables()
        {
            foreach (IGSPTable LMirror in FSyncTables)
            {
                LMirror.TableSchema.RecordEventContainer.AfterInsertEventList.Remove(FAfterInsertHandler);
                LMirror.TableSchema.RecordEventContainer.AfterDeleteEventList.Remove(FAfterDeleteHandler);
                TriggerInstaller.DetachAfterUpdateFieldTrigger(LMirror, FieldNames(LMirror), FAfterUpdateHandler);
            }
            FSyncTables.Clear();
        }

        /// <summary>The copy of a row keeps its ID (a computed row's key field), so that the bill's row and its mirror find each other.</summary>
        private static IGSPRecord SameID(IGSPTable ATable, IGSPRecord ASource)
        {
            IGSPRecord LRecord = ATable.NewRecord();
            LRecord.ID = ASource.FindField(ATable.TableSchema.PrimaryKey) != null ? ASource.GetAsInteger(ATable.TableSchema.PrimaryKey) : ASource.ID;
            return LRecord;
        }

        /// <summary>A table the definition computes from the current bill's rows of a table it copies from the bill
        /// (SRFTD's subjects from its lines).</summary>
        private bool FromBill(QueryTable ATable)
        {
            return !string.IsNullOrEmpty(ATable.Sql) && ATable.Sql.Contains("@CurrentBillID") && MirrorQuery().Tables.Exists(t => string.IsNullOrEmpty(t.Sql)
                && System.Text.RegularExpressions.Regex.IsMatch(ATable.Sql, @"\b" + t.Name + @"\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
        }

        private IGSPTable SourceOf(IGSPRecord ARecord)
        {
            return BizModel == null ? null : BizModel.ModelIntf.FindTable(ARecord.Table.Name);
        }

        private void DoAfterInsertMirror(IGSPRecord ARecord)
        {
            IGSPTable LSource = SourceOf(ARecord);
            if (!FSyncing && LSource != null && LSource.FindByID(ARecord.ID) == null)
                Braletor.GEPS.ClientFramework.GEPSClientUtils.CopyRecord(ARecord, LSource, "*", true, SameID);
        }

        private void DoAfterDeleteMirror(IGSPRecord ARecord)
        {
            IGSPTable LSource = SourceOf(ARecord);
            IGSPRecord LRecord = LSource == null || FSyncing ? null : LSource.FindByID(ARecord.ID);
            if (LRecord != null)
                LRecord.Delete();
        }

        private void DoAfterUpdateMirror(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPTable LSource = AField.Record == null ? null : SourceOf(AField.Record);
            IGSPRecord LRecord = LSource == null || FSyncing ? null : LSource.FindByID(AField.Record.ID);
            if (LRecord == null || LRecord.FindField(AField.FieldName) == null)
                return;
            FSyncing = true;
            try
            {
                LRecord.SetValue(AField.FieldName, AField.Value);
            }
            finally
            {
                FSyncing = false;
            }
        }

        protected virtual void OnBeforeReloadMirrorModel()
        {
        }

        protected virtual void OnAfterReloadMirrorModel()
        {
        }

        protected virtual void OnNew()
        {
        }

        /// <summary>A new bill (after its frame's default data): the mirror follows the bill, then OnNew.</summary>
        protected internal override void OnInitialize()
        {
            base.OnInitialize();
            if (BillFrame != null)
                BillFrame.acNew.AfterInsert += (s, e) => { ReloadMirrorModel(); OnNew(); };
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            ReloadMirrorModel();
        }

        protected internal override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            ReloadMirrorModel();
        }

        public override void OnCancel()
        {
            base.OnCancel();
            ReloadMirrorModel();
        }

        /// <summary>Shown (its tab selected, or its owner shown): the page reads the bill as it stands, other pages may
        /// have changed it.</summary>
        protected override void OnVisibleChanged(System.EventArgs AArgs)
        {
            base.OnVisibleChanged(AArgs);
            if (Visible && Actived && BillFrame != null)
                ReloadMirrorModel();
        }

        /// <summary>After the bill's save: the definition's computed tables read the rows as now stored.</summary>
        protected internal override void OnAfterSave(IGEPSArguments AResponseArguments)
        {
            base.OnAfterSave(AResponseArguments);
            ReloadMirrorModel();
        }

        protected internal override void OnDone()
        {
            DetachSyncTables();
            base.OnDone();
        }
    }
}
