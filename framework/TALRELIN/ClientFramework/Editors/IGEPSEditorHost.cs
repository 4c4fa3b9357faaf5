namespace Braletor.TALRELIN.ClientFramework.Editors
{
    /// <summary>Editor host as the TALRELIN modules name it (the GEPS editor host).</summary>
    public interface IGEPSEditorHost : Braletor.GEPS.ClientFramework.Core.IGEPSEditorHost
    {
    }
}
