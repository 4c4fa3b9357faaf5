namespace Braletor.GEPS.ClientFramework.Security
{
    /// <summary>An accounting period: year and month.</summary>
    public struct TZQYearAndMonth
    {
        public int Year;
        public int Month;
    }
}
