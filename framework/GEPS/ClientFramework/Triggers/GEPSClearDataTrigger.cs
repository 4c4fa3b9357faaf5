/*
 * Works in two steps around a change of a watched master field. OnBeforeUpdateField collects into
 * FPending each record of each clear view whose foreign key to the trigger table equals the
 * master's ID and that passes the view's filter. Each record is paired with the master field names
 * to null for its view. It then asks the user and vetoes the change if the answer is No.
 * OnAfterUpdateField nulls those master fields and removes the collected records in one batch.
 * FPending is the only link between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Triggers
{
    /// <summary>
    /// When one of the watched fields of a master record changes, clears the detail records of that
    /// master in the given views, after the user confirms: the records are deleted and the master's fields
    /// AClearFieldNames[i] ("A;B") of view i set to null (SHXP: a ticket's surcharges and its contract line). AFilters[i] limits
    /// the records of view i; AMasterFilter limits the master records. InClearState is true while the
    /// records are cleared, so detail triggers can leave them alone.
    /// </summary>
    public class GEPSClearDataTrigger : GEPSTableTrigger, IGSPBeforeUpdateFieldEvent, IGSPAfterUpdateFieldEvent
    {
        private readonly List<string> FFieldNames;
        private readonly List<IGSPView> FClearViews;
        private readonly List<string> FClearFieldNames;
        private readonly List<string> FFilters;
        private readonly string FMasterFilter;
        /// <summary>
        /// Records to remove, each paired with the ';' or ','-separated master field names to null.
        /// It is filled in the before-event and consumed in the after-event of the same change.
        /// </summary>
        private readonly List<KeyValuePair<IGSPRecord, string>> FPending = new List<KeyValuePair<IGSPRecord, string>>();

        public GEPSClearDataTrigger(IGSPTable ATable, List<string> AFieldNames, List<IGSPView> AClearViews,
            List<string> AClearFieldNames = null, List<string> AFilters = null, string AMasterFilter = null)
            : base(ATable)
        {
            FFieldNames = AFieldNames ?? new List<string>();
            FClearViews = AClearViews ?? new List<IGSPView>();
            FClearFieldNames = AClearFieldNames;
            FFilters = AFilters;
            FMasterFilter = AMasterFilter;
            AttachTriggers();
        }

        public bool InClearState { get; private set; }

        public override void AttachTriggers()
        {
            base.AttachTriggers();
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(TriggerTable, FFieldNames.ToArray(), this, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(TriggerTable, FFieldNames.ToArray(), this, false, true);
        }

        public override void DetachTriggers()
        {
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(TriggerTable, FFieldNames.ToArray(), this);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(TriggerTable, FFieldNames.ToArray(), this);
            base.DetachTriggers();
        }

        /// <summary>
        /// Returns null past the end of a list or for a null list. The optional parallel lists may
        /// therefore be shorter than the views, and views without an entry get no filter and no
        /// fields to null.
        /// </summary>
        private static string Item(List<string> AList, int AIndex)
        {
            return AList != null && AIndex < AList.Count ? AList[AIndex] : null;
        }

        public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            // Cleared first, so a change that returns early never leaves records from an earlier
            // change for the after-event to remove.
            FPending.Clear();
            // Nothing is collected while a clearing is running, when the field is currently null,
            // or when the new value equals the old one.
            if (InClearState || AField.IsNull || AField.Compare(ANewValue) == TGSPCompareResult.crEqual)
                return;
            IGSPRecord LMaster = AField.Record;
            if (!string.IsNullOrEmpty(FMasterFilter) && !LMaster.EvalExpr(FMasterFilter).AsBoolean)
                return;
            for (int LIndex = 0; LIndex < FClearViews.Count; LIndex++)
            {
                IGSPView LView = FClearViews[LIndex];
                // A view is skipped when it is null or when its table has no foreign key to the
                // trigger table's name.
                IGSPForeignKeyFieldSchema LKey = LView == null ? null : LView.Table.TableSchema.FindForeignKey(TriggerTable.Name);
                if (LKey == null)
                    continue;
                string LFilter = Item(FFilters, LIndex);
                for (int LRow = 0; LRow < LView.RecordCount; LRow++)
                {
                    IGSPRecord LRecord = LView.GetRecords(LRow);
                    // Detail rows are matched by the master's record ID, not by any master field.
                    if (!LRecord.GetIsNull(LKey.FieldName) && LRecord.GetAsInteger(LKey.FieldName) == LMaster.ID
                        && (string.IsNullOrEmpty(LFilter) || LRecord.EvalExpr(LFilter).AsBoolean))
                        FPending.Add(new KeyValuePair<IGSPRecord, string>(LRecord, Item(FClearFieldNames, LIndex)));
                }
            }
            // With no dependent records, the change goes through without a prompt.
            if (FPending.Count == 0)
                return;
            // The prompt names the field by its display name, and falls back to the field name
            // when there is no schema or no display name.
            string LCaption = AField.FieldSchema == null || string.IsNullOrEmpty(AField.FieldSchema.DisplayName) ? AField.FieldName : AField.FieldSchema.DisplayName;
            if (MsgBox.ConfirmDlgYesNo(string.Format("修改[{0}]会清除相关的细表数据，是否继续？", LCaption)) != DialogResult.Yes)
            {
                // Answering No vetoes the field change and drops the collected records, so the
                // after-event does nothing.
                ACanChange = false;
                FPending.Clear();
            }
        }

        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            if (FPending.Count == 0)
                return;
            // Raised while master fields are nulled and records removed. The before-event then
            // ignores the nulling of a watched field, and detail triggers can check the flag.
            InClearState = true;
            try
            {
                List<IGSPRecord> LRemove = new List<IGSPRecord>();
                foreach (KeyValuePair<IGSPRecord, string> LItem in FPending)
                {
                    LRemove.Add(LItem.Key);
                    // A null name list nulls nothing. Each name is trimmed, so "A; B" nulls A and
                    // B on the master record, not on the removed rows.
                    foreach (string LName in (LItem.Value ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                        AField.Record.SetIsNull(LName.Trim(), true);
                }
                if (LRemove.Count > 0)
                    TriggerTable.Model.BatchRemoveRecord(LRemove);
            }
            finally
            {
                // Cleared in finally, so even a failed removal leaves no stale records and
                // InClearState returns to false.
                FPending.Clear();
                InClearState = false;
            }
        }
    }
}
