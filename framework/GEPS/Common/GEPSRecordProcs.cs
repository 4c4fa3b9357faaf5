using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>Supplies the record an editor works on when the framework (not the caller) creates it.</summary>
    public delegate IGSPRecord GEPSHandleEditRecordProc(object AParam);

    /// <summary>Supplies the records an editor works on when the framework (not the caller) creates it.</summary>
    public delegate IGSPRecordList GEPSHandleSelectRecordsProc(object AParam);
}
