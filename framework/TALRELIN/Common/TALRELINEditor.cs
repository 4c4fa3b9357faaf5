using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;

namespace Braletor.TALRELIN.Common
{
    /// <summary>Editor of the TALRELIN modules (a GEPSEditor).</summary>
    public class TALRELINEditor : GEPSEditor
    {
    }

    /// <summary>Supplies the records (FBJG) a TALRELIN editor works on.</summary>
    public delegate IGSPRecordList TALRELINHandleFBJGRecordsProc();
}
