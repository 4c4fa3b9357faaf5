using Braletor.GEPS.Data;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>What an editor edits in: the host's model.</summary>
    public interface IGEPSEditorHost
    {
        GEPSSubModel EditModel { get; }
    }
}
