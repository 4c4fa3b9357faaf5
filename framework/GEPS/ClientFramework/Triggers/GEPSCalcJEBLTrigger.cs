/*
 * Keeps detail amounts in proportion to a master amount. Changes to the detail table's watched
 * fields and to the master's JE field all reach OnAfterUpdateField, which routes them by the
 * changed record's table. A master change rewrites JE on every detail row that points at it; a
 * detail change looks up the row's master and rewrites that one row. The subclass also watches JE
 * and applies the inverse formula to it.
 */
using System;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// Keeps an amount share of detail rows: JE = master JE * BL / 100. A change of a row's BL, or of
    /// the master's JE (for all its rows), recomputes JE. Rows find their master by
    /// detail.ADetailKeyField = master.AMasterKeyField ("ID" = the record ID).
    /// </summary>
    public class GEPSCalcJEBLTrigger : GEPSTableTrigger, IGSPAfterUpdateFieldEvent
    {
        protected readonly IGSPTable FMasterTable;
        protected readonly string FMasterKeyField;
        protected readonly string FDetailKeyField;
        protected readonly string FMasterJEField;
        protected readonly string FBLField;
        protected readonly string FJEField;
        /// <summary>
        /// Set while the trigger writes JE or BL, so the field events raised by those writes return
        /// at once instead of recursing.
        /// </summary>
        protected bool FInUpdate;

        public GEPSCalcJEBLTrigger(IGSPTable ADetailTable, string AMasterTableName, string AMasterKeyField, string ADetailKeyField,
            string AMasterJEField, string ABLField, string AJEField)
            : base(ADetailTable)
        {
            // Null when the detail table has no model or the model has no table of that name; then
            // the master's JE field is not watched.
            FMasterTable = ADetailTable.Model == null ? null : ADetailTable.Model.FindTable(AMasterTableName);
            FMasterKeyField = AMasterKeyField;
            FDetailKeyField = ADetailKeyField;
            FMasterJEField = AMasterJEField;
            FBLField = ABLField;
            FJEField = AJEField;
            AttachTriggers();
        }

        /// <summary>Detail fields whose change this trigger handles.</summary>
        protected virtual string[] DetailFields
        {
            // Virtual so the feedback subclass can add JE. Attach and detach both read it, so they
            // always work on the same field list.
            get { return new[] { FBLField }; }
        }

        public override void AttachTriggers()
        {
            base.AttachTriggers();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, DetailFields, this, false, true);
            if (FMasterTable != null)
                TriggerInstaller.AttachAfterUpdateFieldTrigger(FMasterTable, FMasterJEField, this, true, true);
        }

        public override void DetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, DetailFields, this);
            if (FMasterTable != null)
                TriggerInstaller.DetachAfterUpdateFieldTrigger(FMasterTable, FMasterJEField, this);
            base.DetachTriggers();
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if (FInUpdate)
                return;
            FInUpdate = true;
            try
            {
                // A record of the master table means its JE changed. Anything else is a detail
                // row, whose master is looked up by the row's detail key value.
                if (AField.Record.Table == FMasterTable)
                    MasterJEChanged(AField.Record);
                else
                    DetailChanged(AField, FindMaster(FMasterTable, FMasterKeyField, AField.Record.GetValue(FDetailKeyField)));
            }
            finally
            {
                FInUpdate = false;
            }
        }

        protected virtual void DetailChanged(IGSPField AField, IGSPRecord AMaster)
        {
            if (AMaster != null)
                SetJE(AField.Record, AMaster.GetAsFloat(FMasterJEField));
        }

        private void MasterJEChanged(IGSPRecord AMaster)
        {
            // A key named "ID" (in any case) reads the record's ID property instead of a field.
            object LKey = string.Equals(FMasterKeyField, "ID", StringComparison.OrdinalIgnoreCase) ? AMaster.ID : AMaster.GetValue(FMasterKeyField);
            double LMasterJE = AMaster.GetAsFloat(FMasterJEField);
            for (int LIndex = 0; LIndex < TriggerTable.RecordCount; LIndex++)
            {
                IGSPRecord LRecord = TriggerTable.GetRecords(LIndex);
                // Rows with a null key are skipped. Both sides are converted to Int64, so a boxed
                // Int32 5 matches a boxed Int64 5, where object Equals on the boxed values would
                // return false.
                if (!LRecord.GetIsNull(FDetailKeyField) && Equals(Convert.ToInt64(LRecord.GetValue(FDetailKeyField)), Convert.ToInt64(LKey)))
                    SetJE(LRecord, LMasterJE);
            }
        }

        private void SetJE(IGSPRecord ARecord, double AMasterJE)
        {
            // A row with a null BL keeps its JE. Example: master JE 2000 and BL 15 give 2000 * 15
            // / 100 = 300, which is then passed through RoundTo for the JE field.
            if (!ARecord.GetIsNull(FBLField))
                ARecord.SetAsFloat(FJEField, RoundTo(ARecord, FJEField, AMasterJE * ARecord.GetAsFloat(FBLField) / 100));
        }
    }

    /// <summary>
    /// GEPSCalcJEBLTrigger that also feeds a changed JE back into BL: BL = JE / master JE * 100
    /// (0 when the master's JE is 0).
    /// </summary>
    public class GEPSCalcJEBLFeedBackBLTrigger : GEPSCalcJEBLTrigger
    {
        public GEPSCalcJEBLFeedBackBLTrigger(IGSPTable ADetailTable, string AMasterTableName, string AMasterKeyField, string ADetailKeyField,
            string AMasterJEField, string ABLField, string AJEField)
            : base(ADetailTable, AMasterTableName, AMasterKeyField, ADetailKeyField, AMasterJEField, ABLField, AJEField)
        {
        }

        protected override string[] DetailFields
        {
            get { return new[] { FBLField, FJEField }; }
        }

        protected override void DetailChanged(IGSPField AField, IGSPRecord AMaster)
        {
            // Any watched field other than JE (compared case-insensitively) is BL, and it takes
            // the base path that computes JE.
            if (!string.Equals(AField.FieldName, FJEField, StringComparison.OrdinalIgnoreCase))
            {
                base.DetailChanged(AField, AMaster);
                return;
            }
            if (AMaster == null)
                return;
            double LMasterJE = AMaster.GetAsFloat(FMasterJEField);
            // Example: master JE 2000 and row JE 300 give BL 300 / 2000 * 100 = 15. The BL change
            // this write raises is suppressed by FInUpdate, so JE is not recomputed from the
            // rounded BL.
            AField.Record.SetAsFloat(FBLField, LMasterJE == 0 ? 0 : RoundTo(AField.Record, FBLField, AField.Record.GetAsFloat(FJEField) / LMasterJE * 100));
        }
    }
}
