namespace Braletor.GEPS.Business.Modules.Common
{
    /// <summary>An accounting period: year and month.</summary>
    public struct ZQYearAndMonth
    {
        public int Year;
        public int Month;
    }
}
