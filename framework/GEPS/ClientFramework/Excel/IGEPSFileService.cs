using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Excel
{
    /// <summary>Attached files of a module: a local file stored as a file record, a file record fetched to a local file.</summary>
    public interface IGEPSFileService
    {
        /// <summary>Stores the local file AFileName; AFileRecord is its new file record. False when not stored.</summary>
        bool AddFile(string AFileName, out IGSPRecord AFileRecord);
        /// <summary>The local file holding AFileRecord's content.</summary>
        string LoadFile(IGSPRecord AFileRecord, bool AReadOnly = true);
    }
}
