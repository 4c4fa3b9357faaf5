using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm.Actions
{
    /// <summary>What the grid actions ask of their grid (GSPDBGrid and GEPSGrid implement it).</summary>
    public interface IGSPActionGrid
    {
        GSPDBDataSource DataSource { get; }
        IGSPRecordList GetSelectedRecords();
        void Expand(GSPExpandType AType);
        void Collapse(GSPCollapseType AType);
        /// <summary>Writes the rows as shown to an Excel file.</summary>
        void ExportToExcel(string AFileName);
    }

    /// <summary>An action on a grid; its own work is in the subclasses or the Executing handlers.</summary>
    public class GSPGridAction : GSPAction
    {
        public GSPGridAction()
        {
        }

        public GSPGridAction(IContainer AContainer) : base(AContainer)
        {
        }

        /// <summary>The grid (a control that implements IGSPActionGrid).</summary>
        public Control Grid { get; set; }

        protected IGSPActionGrid ActionGrid
        {
            get { return Grid as IGSPActionGrid; }
        }

        protected override IGSPRecord ExprRecord
        {
            get { return ActionGrid == null || ActionGrid.DataSource == null ? null : ActionGrid.DataSource.CurrentRecord; }
        }
    }

    /// <summary>Deletes the grid's selected records (the current one when none is selected).</summary>
    public class GSPGridDeleteAction : GSPGridAction
    {
        protected override bool CanExecuteTarget()
        {
            return ExprRecord != null;
        }

        public override void ExecuteTarget(object ATarget)
        {
            IGSPActionGrid LGrid = ActionGrid;
            if (LGrid == null || LGrid.DataSource == null)
                return;
            GSPDBDataSource LSource = LGrid.DataSource;
            IGSPRecordList LRecords = LGrid.GetSelectedRecords();
            if (LRecords.Count == 0 && LSource.CurrentRecord != null)
                LRecords.Add(LSource.CurrentRecord);
            int LIndex = LRecords.Count == 0 ? 0 : LSource.IndexOf(LRecords[0]);
            foreach (IGSPRecord LRecord in new System.Collections.Generic.List<IGSPRecord>(LRecords))
                LRecord.Delete();
            if (LSource.ModelProvider != null)
                LSource.ModelProvider.LogCommand();
            LSource.Rebuild();
            int LCount = LSource.RowNodes.Count;
            LSource.CurrentRecord = LCount == 0 ? null : LSource.RowNodes[System.Math.Min(System.Math.Max(LIndex, 0), LCount - 1)].RecordIntf;
        }
    }

    /// <summary>Expands the grid's tree rows (ExpandType).</summary>
    public class GSPGridExpandAction : GSPGridAction
    {
        public GSPExpandType ExpandType { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            if (ActionGrid != null)
                ActionGrid.Expand(ExpandType);
        }
    }

    /// <summary>Collapses the grid's tree rows (CollapseType).</summary>
    public class GSPGridCollapseAction : GSPGridAction
    {
        public GSPCollapseType CollapseType { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            if (ActionGrid != null)
                ActionGrid.Collapse(CollapseType);
        }
    }

    /// <summary>Asks for a file and exports the grid's rows to it.</summary>
    public class GSPGridExportExcelAction : GSPGridAction
    {
        public override void ExecuteTarget(object ATarget)
        {
            if (ActionGrid == null)
                return;
            string LFileName;
            if (Braletor.GEPS.ClientFramework.ExcelOpUtils.ExcelOpUtils.SelectExportExcelFile(out LFileName))
                ActionGrid.ExportToExcel(LFileName);
        }
    }
}
