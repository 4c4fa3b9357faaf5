using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>Supplies the record an editor edits (AParam: the caller's argument, may be null).</summary>
    public delegate IGSPRecord GEPSHandleEditRecordProc(object AParam);

    /// <summary>Supplies the records an editor works on (AParam: the caller's argument, may be null).</summary>
    public delegate IGSPRecordList GEPSHandleSelectRecordsProc(object AParam);
}
