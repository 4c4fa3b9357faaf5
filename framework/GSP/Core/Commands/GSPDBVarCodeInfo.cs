namespace Braletor.GSP.Core.Commands
{
    /// <summary>A component that has a current record (a data source).</summary>
    public interface IGSPCurrentRecordSource
    {
        IGSPRecord CurrentRecord { get; }
    }

    /// <summary>A component that wraps a view.</summary>
    public interface IGSPViewComponent
    {
        IGSPView ViewIntf { get; }
    }

    /// <summary>A parsed "@dsName.Expr" variable: the data source it names, that source's view, and the expression to evaluate on its current record.</summary>
    public class GSPDBVarCodeInfo
    {
        public IGSPCurrentRecordSource DataSource { get; set; }
        public IGSPViewComponent View { get; set; }
        public string VarCode { get; set; }
    }
}
