using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GSP.WinForm.Actions
{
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
            GSPDBGrid LGrid = Grid as GSPDBGrid;
            if (LGrid != null && GSPDBGridFromExcel.Execute(LGrid, this, IncludeTitle, IncludeTotal, IncludeFixedCol, ShowOptionForm,
                ExecuteUpdateField, null, DoInsertRecord, null) && LGrid.DataSource != null)
            {
                if (AutoFetchCommand && LGrid.DataSource.ModelProvider != null)
                    LGrid.DataSource.ModelProvider.LogCommand();
                LGrid.DataSource.Rebuild();
            }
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
