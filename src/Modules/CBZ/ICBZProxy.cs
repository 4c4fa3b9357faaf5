namespace Braletor.GEPS.Business.Modules.CBZ
{
    /// <summary>A cost-sheet module that can create the cost sheets of a period by itself (for "new for all categories").</summary>
    public interface ICBZProxy
    {
        /// <summary>Set before the module loads: it loads for creating sheets automatically.</summary>
        bool IsAutoNewTZ { get; set; }

        /// <summary>Creates the sheets of year ANF, month AYF; what was made and what failed.</summary>
        GEPSCBZAddAllStatus AutoNewTZ(int ANF, int AYF);
    }

    /// <summary>Which accounting bills a cost-sheet page lists (config value CBHSDJCKLX, by name).</summary>
    public enum CBHSDJCKLX
    {
        /// <summary>All of them.</summary>
        CKLX_QB
    }
}
