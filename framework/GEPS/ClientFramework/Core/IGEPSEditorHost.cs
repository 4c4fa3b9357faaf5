using Braletor.GEPS.Data;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>What an editor edits in: the host's model.</summary>
    public interface IGEPSEditorHost
    {
        GEPSSubModel EditModel { get; }
        /// <summary>The host itself (the frame whose variables editors' texts read).</summary>
        object Component { get; }
    }
}
