namespace Braletor.GEPS.Business.Common
{
    /// <summary>What a unit picker picks: DWXMXM picks projects in the unit/project tree.</summary>
    public enum GEPSDWSelectType
    {
        DWXMXM
    }

    /// <summary>Whose records a picker offers: Private, the organisation's own.</summary>
    public enum GEPSDataScope
    {
        Private
    }

    /// <summary>Part of the organisation tree a picker shows or searches: the current organisation (Org), its projects
    /// (Project), every organisation online (Online), the company and the current organisation (CorpAndCurr).</summary>
    public enum GEPSOrgSelectScope
    {
        Org, Project, Online, CorpAndCurr
    }
}
