using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm.GridUtils
{
    /// <summary>A list of records that screens fill themselves (for example the rows picked in a grid).</summary>
    public class TGSPRecordList : GSPRecordList
    {
    }
}
