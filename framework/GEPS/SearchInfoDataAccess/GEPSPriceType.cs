namespace Braletor.GEPS.SearchInfoDataAccess
{
    /// <summary>Price types of the price platform (field JGLX).</summary>
    public enum GEPSPriceType
    {
        ptCLJG = 0, ptJXJG = 1
    }
}
