using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Excel
{
    /// <summary>Files kept with a module's records: adds a file (a new file record and its stored content) and gives a
    /// stored file back as a local file.</summary>
    public interface IGEPSFileService
    {
        bool AddFile(string AFileName, out IGSPRecord AFileRecord);
        string LoadFile(IGSPRecord AFileRecord, bool AReadOnly = true);
    }
}
