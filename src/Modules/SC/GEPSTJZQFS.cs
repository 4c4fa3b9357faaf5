namespace Braletor.GEPS.Business.Modules.SC
{
    /// <summary>Statistics period kind: year, quarter, month.</summary>
    public enum GEPSTJZQFS
    {
        zqN, zqJ, zqY
    }
}
