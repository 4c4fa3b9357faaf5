using System;
using System.Collections.Generic;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.ClientFramework.Handlers
{
    /// <summary>The row whose check box the user changed, and its new state.</summary>
    public class GridCheckBoxCanTriggerArgs : EventArgs
    {
        public IGSPRecord Record { get; set; }
        public bool Checked { get; set; }
    }

    /// <summary>Asked before a check carries to the rows under (and over) the changed row; false keeps it to that row.</summary>
    public delegate bool GridCheckBoxCanTriggerHandler(object ASender, GridCheckBoxCanTriggerArgs AArgs);

    /// <summary>
    /// Check boxes of a tree grid (a boolean field): checking or clearing a row does the same to every row under it;
    /// with ACheckParents a row over it is checked when all rows directly under it are, and cleared otherwise.
    /// </summary>
    public class GEPSGridCheckBoxHandler
    {
        private readonly GSPDBGrid FGrid;
        private readonly string FFieldName;
        private readonly bool FCheckParents;

        public GEPSGridCheckBoxHandler(GSPDBGrid AGrid, string AFieldName, bool ACheckParents)
        {
            FGrid = AGrid;
            FFieldName = AFieldName;
            FCheckParents = ACheckParents;
            FGrid.QueryEditHideEvents += DoQueryEditHide;
        }

        public event GridCheckBoxCanTriggerHandler CanTrigger;

        private void DoQueryEditHide(object ASender, GridQueryEditHideEventArgs AArgs)
        {
            if (AArgs.Handled || !AArgs.CanHide || AArgs.Field == null || AArgs.Record == null
                || !string.Equals(AArgs.Field.FieldName, FFieldName, StringComparison.OrdinalIgnoreCase))
                return;
            GSPDBCustomGrid.WriteField(AArgs.Field, AArgs.EditText);
            AArgs.Handled = true;
            GridCheckBoxCanTriggerArgs LArgs = new GridCheckBoxCanTriggerArgs { Record = AArgs.Record, Checked = AArgs.Record.GetAsBoolean(FFieldName) };
            if (CanTrigger != null && !CanTrigger(this, LArgs))
                return;
            Apply(AArgs.Record, LArgs.Checked);
        }

        /// <summary>Gives ARecord's rows under it the state AChecked (and updates the rows over it).</summary>
        public void Apply(IGSPRecord ARecord, bool AChecked)
        {
            IList<GSPRowNode> LRows = FGrid.RowNodes;
            int LIndex = -1;
            for (int i = 0; i < LRows.Count && LIndex < 0; i++)
                if (LRows[i].RecordIntf == ARecord)
                    LIndex = i;
            if (LIndex < 0)
                return;
            for (int i = LIndex + 1; i < LRows.Count && LRows[i].Level > LRows[LIndex].Level; i++)
                if (LRows[i].RecordIntf.GetAsBoolean(FFieldName) != AChecked)
                    LRows[i].RecordIntf.SetAsBoolean(FFieldName, AChecked);
            if (!FCheckParents)
                return;
            for (int LParent = ParentOf(LRows, LIndex); LParent >= 0; LParent = ParentOf(LRows, LParent))
            {
                bool LAll = true;
                for (int i = LParent + 1; i < LRows.Count && LRows[i].Level > LRows[LParent].Level; i++)
                    if (LRows[i].Level == LRows[LParent].Level + 1 && !LRows[i].RecordIntf.GetAsBoolean(FFieldName))
                        LAll = false;
                if (LRows[LParent].RecordIntf.GetAsBoolean(FFieldName) != LAll)
                    LRows[LParent].RecordIntf.SetAsBoolean(FFieldName, LAll);
            }
        }

        private static int ParentOf(IList<GSPRowNode> ARows, int AIndex)
        {
            for (int i = AIndex - 1; i >= 0; i--)
                if (ARows[i].Level < ARows[AIndex].Level)
                    return i;
            return -1;
        }
    }
}
