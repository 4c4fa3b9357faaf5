using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Controls
{
    /// <summary>Deletes the grid's selected records that pass CheckExpr: asks ConfirmMsg when all pass, ConfirmPartMsg
    /// when only some do, and shows ConfirmNoneMsg when none does.</summary>
    public class GEPSGridDeleteAction : GSPGridDeleteAction
    {
        public GEPSGridDeleteAction()
        {
        }

        public GEPSGridDeleteAction(IContainer AContainer) : base(AContainer)
        {
        }

        public string CheckExpr { get; set; }
        public string ConfirmNoneMsg { get; set; }
        public string ConfirmPartMsg { get; set; }
        public bool IsTree { get; set; }
        public GSPDBDataSource DataSource { get; set; }

        public override bool Execute()
        {
            if (Grid == null)
                return base.Execute();
            List<IGSPRecord> LAll = new List<IGSPRecord>(Grid.GetSelectedRecords());
            List<IGSPRecord> LRecords = LAll.FindAll(r => string.IsNullOrEmpty(CheckExpr) || GSPExprEngine.EvaluateBool(CheckExpr, new GSPScopeContext(Owner, r, null)));
            string LMsg = LRecords.Count == LAll.Count ? ConfirmMsg : LRecords.Count == 0 ? null : ConfirmPartMsg;
            if (LRecords.Count == 0 && LAll.Count > 0)
            {
                if (!string.IsNullOrEmpty(ConfirmNoneMsg))
                    MessageBox.Show(ConfirmNoneMsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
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

        private List<IGSPRecord> FRecords;

        public override void ExecuteTarget(object ATarget)
        {
            DeleteRecords(FRecords ?? new List<IGSPRecord>(Grid.GetSelectedRecords()));
            Done();
        }
    }

    /// <summary>Field values of copied records, by clipboard name (the action's PersistentValue).</summary>
    internal static class GEPSGridClipboard
    {
        internal static readonly Dictionary<string, List<Dictionary<string, object>>> Items = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);

        internal static void Copy(string AName, IEnumerable<IGSPRecord> ARecords)
        {
            List<Dictionary<string, object>> LItems = new List<Dictionary<string, object>>();
            foreach (IGSPRecord LRecord in ARecords)
            {
                Dictionary<string, object> LValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (IGSPField LField in LRecord.GetFields())
                    if (LField.FieldKind != TGSPFieldKind.fkCalculated && !string.Equals(LField.FieldName, "ID", StringComparison.OrdinalIgnoreCase))
                        LValues[LField.FieldName] = LField.IsNull ? null : LField.Value;
                LItems.Add(LValues);
            }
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
            GEPSGridClipboard.Copy(PersistentValue, Grid.GetSelectedRecords());
        }
    }

    /// <summary>Copies the grid's selected records to the clipboard named PersistentValue, then deletes them.</summary>
    public class GEPSGridCutAction : GSPGridDeleteAction
    {
        public GEPSGridCutAction()
        {
        }

        public GEPSGridCutAction(IContainer AContainer) : base(AContainer)
        {
        }

        public string ConfigPath { get; set; }
        public string PersistentValue { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPRecordList LRecords = Grid.GetSelectedRecords();
            GEPSGridClipboard.Copy(PersistentValue, LRecords);
            DeleteRecords(LRecords);
            Done();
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
            return Grid != null && GEPSGridClipboard.Items.ContainsKey(PersistentValue ?? "");
        }

        public override void ExecuteTarget(object ATarget)
        {
            List<Dictionary<string, object>> LItems;
            GSPViewProviderItem LItem = Grid.DataSource == null ? null : Grid.DataSource.ItemOf(null);
            if (LItem == null || LItem.View == null || !GEPSGridClipboard.Items.TryGetValue(PersistentValue ?? "", out LItems))
                return;
            IGSPRecord LCurrent = Grid.GetCurRecord();
            double LOrder = LCurrent == null || string.IsNullOrEmpty(OrderFieldName) || LCurrent.FindField(OrderFieldName) == null ? 0 : LCurrent.GetAsFloat(OrderFieldName);
            IGSPRecord LLast = null;
            for (int i = 0; i < LItems.Count; i++)
            {
                IGSPRecord LRecord = LItem.View.NewRecord();
                foreach (KeyValuePair<string, object> LValue in LItems[i])
                    if (LRecord.FindField(LValue.Key) != null && LValue.Value != null)
                        LRecord.SetValue(LValue.Key, LValue.Value);
                GSPScopeContext LContext = new GSPScopeContext(Owner, LCurrent, null);
                foreach (GSPFieldValueItem LValue in FieldValues)
                    LRecord.SetValue(LValue.FieldName, GSPExprEngine.Evaluate(LValue.FieldVal, LContext));
                if (LCurrent != null && LRecord.FindField(OrderFieldName ?? "") != null)
                    LRecord.SetAsFloat(OrderFieldName, LOrder + (Before ? -1 : 1) * (i + 1) / (double)(LItems.Count + 1));
                LItem.View.Append(LRecord);
                LLast = LRecord;
            }
            Done();
            if (LLast != null)
                Grid.DataSource.CurrentRecord = LLast;
        }
    }
}
