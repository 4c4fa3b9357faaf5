using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;
using C1.C1Excel;

namespace Braletor.GSP.WinForm.Actions
{
    /// <summary>Base of the actions that work on a grid: expressions read the grid's current record.</summary>
    public class GSPGridAction : GSPAction
    {
        public GSPGridAction()
        {
        }

        public GSPGridAction(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPDBGrid Grid { get; set; }

        protected override IGSPRecord ExprRecord
        {
            get { return Grid == null ? null : Grid.GetCurRecord(); }
        }

        protected override bool CanExecuteTarget()
        {
            return Grid != null;
        }

        /// <summary>Closes the change as one undo step and shows it.</summary>
        protected void Done()
        {
            if (Grid.DataSource != null && Grid.DataSource.ModelProvider != null)
                Grid.DataSource.ModelProvider.LogCommand();
            if (Grid.DataSource != null)
                Grid.DataSource.Rebuild();
        }
    }

    /// <summary>Deletes the grid's selected records (tree rows with their children).</summary>
    public class GSPGridDeleteAction : GSPGridAction
    {
        public GSPGridDeleteAction()
        {
        }

        public GSPGridDeleteAction(IContainer AContainer) : base(AContainer)
        {
        }

        protected override bool CanExecuteTarget()
        {
            return Grid != null && Grid.GetCurRecord() != null;
        }

        public override void ExecuteTarget(object ATarget)
        {
            DeleteRecords(Grid.GetSelectedRecords());
            Done();
        }

        /// <summary>Deletes the records and, in a tree, their children.</summary>
        protected void DeleteRecords(IEnumerable<IGSPRecord> ARecords)
        {
            HashSet<IGSPRecord> LDone = new HashSet<IGSPRecord>();
            foreach (IGSPRecord LRecord in new List<IGSPRecord>(ARecords))
                Delete(LRecord, LDone);
        }

        private void Delete(IGSPRecord ARecord, HashSet<IGSPRecord> ADone)
        {
            if (!ADone.Add(ARecord))
                return;
            GSPViewProviderItem LItem = Grid.DataSource == null ? null : Grid.DataSource.ItemOf(ARecord);
            if (LItem != null && LItem.IsTree)
                foreach (IGSPRecord LChild in LItem.ChildrenOf(ARecord).ToArray())
                    Delete(LChild, ADone);
            ARecord.Delete();
        }
    }

    /// <summary>Collapses the grid's tree rows: all, those below Level, or the current row.</summary>
    public class GSPGridCollapseAction : GSPGridAction
    {
        public GSPGridCollapseAction()
        {
        }

        public GSPGridCollapseAction(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPCollapseType CollapseType { get; set; }
        public int Level { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            if (CollapseType == GSPCollapseType.InCurDT)
                Grid.SetRowExpanded(Grid.Row, false);
            else
                Grid.CollapseAll(CollapseType == GSPCollapseType.Level ? Level : 0);
        }
    }

    /// <summary>Expands the grid's tree rows: all, those above Level, or the current row.</summary>
    public class GSPGridExpandAction : GSPGridAction
    {
        public GSPGridExpandAction()
        {
        }

        public GSPGridExpandAction(IContainer AContainer) : base(AContainer)
        {
        }

        public GSPExpandType ExpandType { get; set; }
        public int Level { get; set; }

        public override void ExecuteTarget(object ATarget)
        {
            if (ExpandType == GSPExpandType.InCurDT)
                Grid.SetRowExpanded(Grid.Row, true);
            else
                Grid.ExpandAll(ExpandType == GSPExpandType.Level ? Level : -1);
        }
    }

    /// <summary>Writes the rows shown in the grid (title row first) to an .xls file the user picks.</summary>
    public class GSPGridExportExcelAction : GSPGridAction
    {
        public GSPGridExportExcelAction()
        {
        }

        public GSPGridExportExcelAction(IContainer AContainer) : base(AContainer)
        {
        }

        public override void ExecuteTarget(object ATarget)
        {
            using (SaveFileDialog LDialog = new SaveFileDialog { Filter = "Excel文件|*.xls", DefaultExt = "xls", Title = "导出到Excel文件" })
                if (LDialog.ShowDialog() == DialogResult.OK)
                    Export(Grid, LDialog.FileName);
        }

        /// <summary>Writes the visible columns of the grid's shown rows to AFileName.</summary>
        public static void Export(GSPDBGrid AGrid, string AFileName)
        {
            C1XLBook LBook = new C1XLBook();
            XLSheet LSheet = LBook.Sheets[0];
            int LCol = 0;
            for (int c = 0; c < AGrid.ColumnCount; c++)
            {
                if (!AGrid.Columns[c].Visible)
                    continue;
                LSheet[0, LCol].Value = AGrid.Columns[c].HeaderText;
                for (int r = 0; r < AGrid.RowCount; r++)
                    LSheet[r + 1, LCol].Value = AGrid.GetCellText(c, r);
                LCol++;
            }
            LBook.Save(AFileName);
        }
    }

    /// <summary>Imports the rows of an Excel file into the grid's data (see GSPDBGridFromExcel); ExecuteInsertRecord and
    /// ExecuteUpdateField let the frame take over inserting records and writing fields.</summary>
    public class GSPGridImportExcelAction : GSPGridAction
    {
        public GSPGridImportExcelAction()
        {
            IncludeTitle = true;
        }

        public GSPGridImportExcelAction(IContainer AContainer) : base(AContainer)
        {
            IncludeTitle = true;
        }

        public event GSPExecuteInsertExcelRecordEventHandler ExecuteInsertRecord;
        public event GSPExecuteUpdateExcelFieldEventHandler ExecuteUpdateField;

        /// <summary>The file starts with the grid's title rows.</summary>
        public bool IncludeTitle { get; set; }
        /// <summary>The file holds the grid's fixed columns too.</summary>
        public bool IncludeFixedCol { get; set; }
        public bool IncludeTotal { get; set; }
        public bool ShowOptionForm { get; set; }
        /// <summary>The import is logged as one undo step.</summary>
        public bool AutoFetchCommand { get; set; }
        public string ImportTableName { get; set; }
        public string IndexFieldNames { get; set; }
        public string MasterKeyFields { get; set; }
        public string MasterLinkFields { get; set; }
        /// <summary>Values (expressions) every imported record gets.</summary>
        public CollectionBase<GSPFieldValueItem> FieldValues { get; } = new CollectionBase<GSPFieldValueItem>();

        public override void ExecuteTarget(object ATarget)
        {
            if (GSPDBGridFromExcel.Execute(Grid, this, IncludeTitle, IncludeTotal, IncludeFixedCol, ShowOptionForm,
                ExecuteUpdateField, null, DoInsertRecord, null) && AutoFetchCommand)
                Done();
        }

        private void DoInsertRecord(object ASender, GSPExecuteInsertExcelRecordEventArgs AArgs)
        {
            GSPScopeContext LContext = new GSPScopeContext(Owner, AArgs.Record, null);
            foreach (GSPFieldValueItem LValue in FieldValues)
                AArgs.Record.SetValue(LValue.FieldName, GSPExprEngine.Evaluate(LValue.FieldVal, LContext));
            ExecuteInsertRecord?.Invoke(this, AArgs);
        }
    }
}
