/*
 * Delete, cut, copy and paste actions for GSPDBGrid grids, built on one shared record-deleting
 * helper and an in-memory clipboard. The delete action filters the selection with CheckExpr and
 * passes the filtered list to its own ExecuteTarget through FRecords for the length of
 * base.Execute. Cut copies the selection, then deletes it with the same helper, with no CheckExpr
 * filter. Copy and cut store field values under a clipboard name, and paste rebuilds records from
 * them in the grid's view. Every change that reaches the helper ends with Done, which logs an undo
 * command and rebuilds the data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Controls
{
    /// <summary>Deletes the grid's selected records that pass CheckExpr: asks ConfirmMsg when all pass, ConfirmPartMsg
    /// when only some do, and shows ConfirmNoneMsg when none does.</summary>
    public class GEPSGridDeleteAction : GSPGridDeleteAction
    {
        public GEPSGridDeleteAction()
        {
        }

        /// <summary>
        /// An empty CheckExpr lets every selected record pass; otherwise it is evaluated once per
        /// record, with that record as the scope.
        /// </summary>
        public string CheckExpr { get; set; }
        public string ConfirmNoneMsg { get; set; }
        public string ConfirmPartMsg { get; set; }
        public bool IsTree { get; set; }
        public GSPDBDataSource DataSource { get; set; }

        public override bool Execute()
        {
            if (!(Grid is GSPDBGrid))
                return base.Execute();
            List<IGSPRecord> LAll = new List<IGSPRecord>(((GSPDBGrid)Grid).GetSelectedRecords());
            List<IGSPRecord> LRecords = LAll.FindAll(r => string.IsNullOrEmpty(CheckExpr) || GSPExprEngine.EvaluateBool(CheckExpr, new GSPScopeContext(Owner, r, null)));
            // With 5 selected, 5 passing gives ConfirmMsg and 3 passing gives ConfirmPartMsg. An
            // empty selection counts as all passing (0 == 0) and goes on with ConfirmMsg.
            string LMsg = LRecords.Count == LAll.Count ? ConfirmMsg : LRecords.Count == 0 ? null : ConfirmPartMsg;
            if (LRecords.Count == 0 && LAll.Count > 0)
            {
                if (!string.IsNullOrEmpty(ConfirmNoneMsg))
                    MessageBox.Show(ConfirmNoneMsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // ConfirmMsg is swapped only for this call and restored in finally, so the next
            // Execute starts from the configured text even if base.Execute throws.
            string LOld = ConfirmMsg;
            ConfirmMsg = LMsg;
            FRecords = LRecords;
            try
            {
                return base.Execute();
            }
            finally
            {
                ConfirmMsg = LOld;
                FRecords = null;
            }
        }

        /// <summary>
        /// Set only while Execute runs, so a delete reached through it removes just the records
        /// that passed CheckExpr; at any other time it is null and the whole current selection is
        /// used.
        /// </summary>
        private List<IGSPRecord> FRecords;

        public override void ExecuteTarget(object ATarget)
        {
            GSPDBGrid LGrid = Grid as GSPDBGrid;
            if (LGrid == null)
                base.ExecuteTarget(ATarget);
            else
                GEPSGridActionHelper.Delete(LGrid, FRecords ?? new List<IGSPRecord>(LGrid.GetSelectedRecords()));
        }
    }

    internal static class GEPSGridActionHelper
    {
        /// <summary>Deletes the records (in a tree, with their children), logs one undo step and moves to the row at the
        /// place of the first one.</summary>
        internal static void Delete(GSPDBGrid AGrid, IEnumerable<IGSPRecord> ARecords)
        {
            HashSet<IGSPRecord> LDone = new HashSet<IGSPRecord>();
            // The index of the first record the data source can find (IndexOf is retried while it
            // stays negative); it marks where the current row lands after the delete.
            int LIndex = -1;
            // Iterates a copy, so deleting records cannot disturb the enumeration of ARecords.
            foreach (IGSPRecord LRecord in new List<IGSPRecord>(ARecords))
            {
                if (LIndex < 0 && AGrid.DataSource != null)
                    LIndex = AGrid.DataSource.IndexOf(LRecord);
                Delete(AGrid, LRecord, LDone);
            }
            Done(AGrid);
            // After deleting rows 3 and 4 of 6, rows 0–3 remain and row 3 becomes current (the row
            // that followed). After deleting rows 3 and 4 of 5, min(3, 2) selects the new last
            // row. An index of -1 falls back to row 0.
            List<GSPRowNode> LRows = AGrid.DataSource == null ? null : AGrid.DataSource.RowNodes;
            if (LRows != null)
                AGrid.DataSource.CurrentRecord = LRows.Count == 0 ? null : LRows[Math.Min(Math.Max(LIndex, 0), LRows.Count - 1)].RecordIntf;
        }

        private static void Delete(GSPDBGrid AGrid, IGSPRecord ARecord, HashSet<IGSPRecord> ADone)
        {
            // A record already handled, for example a child whose parent was also selected, is
            // skipped, so nothing is deleted twice.
            if (!ADone.Add(ARecord))
                return;
            GSPViewProviderItem LItem = AGrid.DataSource == null ? null : AGrid.DataSource.ItemOf(ARecord);
            // In a tree, children are deleted before their parent. The children are copied to an
            // array first so the recursion does not walk a changing list.
            if (LItem != null && LItem.IsTree)
                foreach (IGSPRecord LChild in LItem.ChildrenOf(ARecord).ToArray())
                    Delete(AGrid, LChild, ADone);
            ARecord.Delete();
        }

        /// <summary>Closes the change as one undo step and shows it.</summary>
        internal static void Done(GSPDBGrid AGrid)
        {
            if (AGrid.DataSource == null)
                return;
            if (AGrid.DataSource.ModelProvider != null)
                AGrid.DataSource.ModelProvider.LogCommand();
            AGrid.DataSource.Rebuild();
        }
    }

    /// <summary>Field values of copied records, by clipboard name (the action's PersistentValue).</summary>
    internal static class GEPSGridClipboard
    {
        /// <summary>
        /// One static store shared by every action and grid in the process. Names are
        /// case-insensitive and a null name is stored as "".
        /// </summary>
        internal static readonly Dictionary<string, List<Dictionary<string, object>>> Items = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);

        internal static void Copy(string AName, IEnumerable<IGSPRecord> ARecords)
        {
            List<Dictionary<string, object>> LItems = new List<Dictionary<string, object>>();
            foreach (IGSPRecord LRecord in ARecords)
            {
                Dictionary<string, object> LValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // Calculated fields and ID are left out, so a pasted record keeps its own key and
                // its computed values.
                foreach (IGSPField LField in LRecord.GetFields())
                    if (LField.FieldKind != TGSPFieldKind.fkCalculated && !string.Equals(LField.FieldName, "ID", StringComparison.OrdinalIgnoreCase))
                        LValues[LField.FieldName] = LField.IsNull ? null : LField.Value;
                LItems.Add(LValues);
            }
            // A new copy replaces whatever was stored under the name before. Copying zero records
            // still stores an empty list, which enables paste.
            Items[AName ?? ""] = LItems;
        }
    }

    /// <summary>Copies the grid's selected records (their field values) to the clipboard named PersistentValue.</summary>
    public class GEPSGridCopyAction : GSPGridAction
    {
        public GEPSGridCopyAction()
        {
        }

        public GEPSGridCopyAction(IContainer AContainer) : base(AContainer)
        {
        }

        public string ConfigPath { get; set; }
        public string PersistentValue { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            GSPDBGrid LGrid = Grid as GSPDBGrid;
            if (LGrid != null)
                GEPSGridClipboard.Copy(PersistentValue, LGrid.GetSelectedRecords());
        }
    }

    /// <summary>Copies the grid's selected records to the clipboard named PersistentValue, then deletes them.</summary>
    public class GEPSGridCutAction : GSPGridDeleteAction
    {
        public GEPSGridCutAction()
        {
        }

        public string ConfigPath { get; set; }
        public string PersistentValue { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            GSPDBGrid LGrid = Grid as GSPDBGrid;
            if (LGrid == null)
                return;
            IGSPRecordList LRecords = LGrid.GetSelectedRecords();
            // The copy is taken before the delete, while the selected records still hold their
            // values.
            GEPSGridClipboard.Copy(PersistentValue, LRecords);
            GEPSGridActionHelper.Delete(LGrid, LRecords);
        }
    }

    /// <summary>Inserts the records of the clipboard named PersistentValue into the grid's view, after (or Before) the
    /// current record, with the FieldValues.</summary>
    public class GEPSGridPasteAction : GSPGridAction
    {
        public GEPSGridPasteAction()
        {
        }

        public GEPSGridPasteAction(IContainer AContainer) : base(AContainer)
        {
        }

        public string PersistentValue { get; set; }
        public bool Before { get; set; }
        public string OrderFieldName { get; set; }
        public CollectionBase<GSPFieldValueItem> FieldValues { get; } = new CollectionBase<GSPFieldValueItem>();

        protected override bool CanExecuteTarget()
        {
            // Paste is available once anything has been copied under this name, even an empty
            // list.
            return Grid != null && GEPSGridClipboard.Items.ContainsKey(PersistentValue ?? "");
        }

        public override void ExecuteTarget(object ATarget)
        {
            List<Dictionary<string, object>> LItems;
            GSPDBGrid LGrid = Grid as GSPDBGrid;
            GSPViewProviderItem LItem = LGrid == null || LGrid.DataSource == null ? null : LGrid.DataSource.ItemOf(null);
            if (LItem == null || LItem.View == null || !GEPSGridClipboard.Items.TryGetValue(PersistentValue ?? "", out LItems))
                return;
            IGSPRecord LCurrent = LGrid.GetCurRecord();
            // The order value of the current record, or 0. Pasted records are spread between it
            // and the value one unit away.
            double LOrder = LCurrent == null || string.IsNullOrEmpty(OrderFieldName) || LCurrent.FindField(OrderFieldName) == null ? 0 : LCurrent.GetAsFloat(OrderFieldName);
            IGSPRecord LLast = null;
            for (int i = 0; i < LItems.Count; i++)
            {
                IGSPRecord LRecord = LItem.View.NewRecord();
                // Null values are skipped, so the new record keeps the defaults it got from
                // NewRecord.
                foreach (KeyValuePair<string, object> LValue in LItems[i])
                    if (LRecord.FindField(LValue.Key) != null && LValue.Value != null)
                        LRecord.SetValue(LValue.Key, LValue.Value);
                GSPScopeContext LContext = new GSPScopeContext(Owner, LCurrent, null);
                // FieldValues are evaluated against the current record, not the new one, and
                // override the copied values.
                foreach (GSPFieldValueItem LValue in FieldValues)
                    LRecord.SetValue(LValue.FieldName, GSPExprEngine.Evaluate(LValue.FieldVal, LContext));
                // With current order 5 and 3 records, pasting after gives 5.25, 5.5 and 5.75, and
                // pasting Before gives 4.75, 4.5 and 4.25. This applies only when there is a
                // current record and the new record has the field.
                if (LCurrent != null && LRecord.FindField(OrderFieldName ?? "") != null)
                    LRecord.SetAsFloat(OrderFieldName, LOrder + (Before ? -1 : 1) * (i + 1) / (double)(LItems.Count + 1));
                LItem.View.Append(LRecord);
                LLast = LRecord;
            }
            // Done runs once for all appended records, so the whole paste is one undo step; the
            // last pasted record then becomes current.
            GEPSGridActionHelper.Done(LGrid);
            if (LLast != null)
                LGrid.DataSource.CurrentRecord = LLast;
        }
    }
}
