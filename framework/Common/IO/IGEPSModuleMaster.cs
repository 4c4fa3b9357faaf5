using Braletor.GSP.Core;

namespace Braletor.Common.IO
{
    /// <summary>A module frame whose attachment pages hang under one master record (the record the frame shows).</summary>
    public interface IGEPSModuleMaster
    {
        IGSPRecord MasterRecord { get; }
    }
}
