namespace Braletor.GEPS.Business.Common
{
    /// <summary>What a unit (DW) select editor offers: cooperating units (HZDW), organisations (Org), projects (XM).</summary>
    public enum GEPSDWSelectType
    {
        DW,
        ZZJG,
        XM,
        /// <summary>Projects, picked in the project list.</summary>
        DWXMXM
    }

    /// <summary>Which units a unit select editor lists.</summary>
    public enum GEPSDataScope
    {
        All,
        Private
    }

    /// <summary>Which organisations or projects a select editor lists.</summary>
    public enum GEPSOrgSelectScope
    {
        Online,
        CorpAndCurr,
        Org,
        Project
    }
}
