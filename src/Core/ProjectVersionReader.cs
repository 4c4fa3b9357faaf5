using System;
using System.IO;
using OpenMcdf;

namespace Braletor.GEPS.Business.Core
{
    /// <summary>Reads which version of the planning program wrote a project file (.mpp).</summary>
    public static class ProjectVersionReader
    {
        /// <summary>The file format version of the project file AFileName ("90" for the 2000-2003 format, "12", "14"...):
        /// the root storage of the compound file holds a storage "   1&lt;version&gt;". Empty when the file is missing or
        /// no such file.</summary>
        public static string GetVersion(string AFileName)
        {
            if (string.IsNullOrEmpty(AFileName) || !File.Exists(AFileName))
                return string.Empty;
            try
            {
                using (RootStorage LRoot = RootStorage.OpenRead(AFileName))
                    foreach (EntryInfo LEntry in LRoot.EnumerateEntries())
                    {
                        if (LEntry.Type != EntryType.Storage || !LEntry.Name.StartsWith("   1") || LEntry.Name.Length < 5)
                            continue;
                        string LVersion = LEntry.Name.Substring(4);
                        return LVersion.Length == 1 ? LVersion + "0" : LVersion;
                    }
            }
            catch (Exception E) when (E is IOException || E is FileFormatException || E is InvalidDataException)
            {
            }
            return string.Empty;
        }
    }
}
