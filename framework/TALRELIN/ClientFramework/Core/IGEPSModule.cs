namespace Braletor.TALRELIN.ClientFramework.Core
{
    /// <summary>Module as the TALRELIN modules name it (the GEPS module).</summary>
    public interface IGEPSModule : Braletor.GEPS.ClientFramework.Core.IGEPSModule
    {
    }
}
