namespace Braletor.GEPS.Business.Modules.SC
{
    /// <summary>Statistics period of production plans: year, quarter, month.</summary>
    public enum GEPSTJZQFS
    {
        zqN, zqJ, zqY
    }
}
