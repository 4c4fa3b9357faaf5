/*
 * Keeps a master total equal to the sum of detail amounts. Detail tables are found rather than
 * given: they are the other tables in the master's model whose schema has both the detail key
 * field and the detail sum field. Every insert, delete, or change of key or amount in one of them
 * runs Recalculate, which rebuilds every master's total from a full scan. A row moved from one
 * master to another therefore corrects both totals. Settings come either from the five-argument
 * constructor, which also attaches, or from the one-argument constructor plus LoadFromConfigXML.
 */
using System;
using System.Collections.Generic;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Keeps a master sum: master.AMasterSumField = sum of ADetailSumField over the records of the
    /// model's other tables that have ADetailKeyField = master.AMasterKeyField. Recomputed after any
    /// insert, delete or change of those fields in such a table. Made from a frame's config (Triggers/Trigger
    /// Class="TGEPSDefSumJETrigger"), the fields are its elements MasterKeyField, DetailKeyField, MasterSumField, DetailSumField.
    /// </summary>
    [GEPSTypeRegister(GEPSType.tpClientTableTrigger, Key = "TGEPSDefSumJETrigger", DisplayName = "汇总明细金额")]
    public class GEPSDefSumJETrigger : GEPSTableTrigger, IGSPAfterUpdateFieldEvent, IGSPAfterInsertRecordEvent, IGSPAfterDeleteRecordEvent
    {
        private string FMasterKeyField;
        private string FDetailKeyField;
        private string FMasterSumField;
        private string FDetailSumField;
        /// <summary>
        /// Filled by FindDetailTables from the model's current tables. Attach, detach and
        /// Recalculate all iterate this list, so a table added to the model later is not seen.
        /// </summary>
        private readonly List<IGSPTable> FDetailTables = new List<IGSPTable>();

        public GEPSDefSumJETrigger(IGSPTable AMasterTable, string AMasterKeyField, string ADetailKeyField, string AMasterSumField, string ADetailSumField)
            : base(AMasterTable)
        {
            FMasterKeyField = AMasterKeyField;
            FDetailKeyField = ADetailKeyField;
            FMasterSumField = AMasterSumField;
            FDetailSumField = ADetailSumField;
            FindDetailTables();
            AttachTriggers();
        }

        /// <summary>
        /// Sets no field names, finds no detail tables and attaches nothing; LoadFromConfigXML
        /// supplies the names and tables.
        /// </summary>
        public GEPSDefSumJETrigger(IGSPTable AMasterTable)
            : base(AMasterTable)
        {
        }

        public override void LoadFromConfigXML(IXMLNode ANode, GEPSTabControl ADetailPages)
        {
            FMasterKeyField = ANode.FindSingleChildByName("MasterKeyField").AsString;
            FDetailKeyField = ANode.FindSingleChildByName("DetailKeyField").AsString;
            FMasterSumField = ANode.FindSingleChildByName("MasterSumField").AsString;
            FDetailSumField = ANode.FindSingleChildByName("DetailSumField").AsString;
            // Must run after the names are read, because the table search tests for DetailKeyField
            // and DetailSumField.
            FindDetailTables();
        }

        private void FindDetailTables()
        {
            // Without a model, no detail tables are found and the trigger has nothing to watch.
            if (TriggerTable.Model != null)
                foreach (IGSPDatabase LDatabase in TriggerTable.Model.Databases)
                    foreach (IGSPTable LTable in LDatabase.Tables)
                        if (LTable != TriggerTable && LTable.TableSchema.FindFieldSchema(FDetailKeyField) != null
                            && LTable.TableSchema.FindFieldSchema(FDetailSumField) != null)
                            FDetailTables.Add(LTable);
        }

        public override void AttachTriggers()
        {
            base.AttachTriggers();
            foreach (IGSPTable LTable in FDetailTables)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(LTable, new[] { FDetailKeyField, FDetailSumField }, this, true, true);
                TriggerInstaller.AttachAfterInsertRecordTrigger(LTable, this, true, true);
                TriggerInstaller.AttachAfterDeleteRecordTrigger(LTable, this, true, true);
            }
        }

        public override void DetachTriggers()
        {
            foreach (IGSPTable LTable in FDetailTables)
            {
                TriggerInstaller.DetachAfterUpdateFieldTrigger(LTable, new[] { FDetailKeyField, FDetailSumField }, this);
                TriggerInstaller.DetachAfterInsertRecordTrigger(LTable, this);
                TriggerInstaller.DetachAfterDeleteRecordTrigger(LTable, this);
            }
            base.DetachTriggers();
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            // Which field changed is ignored; each of the three events runs the same full
            // recalculation.
            Recalculate();
        }

        public void OnAfterInsertRecord(IGSPRecord ARecord)
        {
            Recalculate();
        }

        public void OnAfterDeleteRecord(IGSPRecord ARecord)
        {
            Recalculate();
        }

        /// <summary>Sets the sum of every master record.</summary>
        public void Recalculate()
        {
            // Each event costs master rows times detail rows. Masters with a null key keep their
            // current total.
            for (int LIndex = 0; LIndex < TriggerTable.RecordCount; LIndex++)
            {
                IGSPRecord LMaster = TriggerTable.GetRecords(LIndex);
                if (LMaster.GetIsNull(FMasterKeyField))
                    continue;
                // Keys are compared as integers on both sides.
                int LKey = LMaster.GetAsInteger(FMasterKeyField);
                double LSum = 0;
                foreach (IGSPTable LTable in FDetailTables)
                    for (int LRow = 0; LRow < LTable.RecordCount; LRow++)
                    {
                        IGSPRecord LRecord = LTable.GetRecords(LRow);
                        // Example: master key 7 with detail rows (7, 100), (7, 250.5), (8, 40) and
                        // one row with a null key gives the sum 350.5.
                        if (!LRecord.GetIsNull(FDetailKeyField) && LRecord.GetAsInteger(FDetailKeyField) == LKey)
                            LSum += LRecord.GetAsFloat(FDetailSumField);
                    }
                // Writes only when the total differs, so an unchanged total raises no field change
                // on the master.
                if (LMaster.GetAsFloat(FMasterSumField) != LSum)
                    LMaster.SetAsFloat(FMasterSumField, LSum);
            }
        }
    }
}
