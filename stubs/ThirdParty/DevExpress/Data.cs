// Stand-in for DevExpress.Data as the code uses it: IGEPData, the value that an expression
// evaluation (IGSPTable.EvalExpr) returns.
namespace DevExpress.Data
{
    /// <summary>A value returned by expression evaluation, readable as each basic type.</summary>
    public interface IGEPData
    {
        bool IsNull { get; }
        bool AsBoolean { get; }
        int AsInteger { get; }
        double AsFloat { get; }
        string AsString { get; }
        object AsVariant { get; }
    }
}
