using System.Reflection;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;

namespace Braletor.TALRELIN.Common
{
    /// <summary>Editor of the TALRELIN modules (a GEPSEditor). The setting HandleFBJGRecords names the host's (else the
    /// module's) method that supplies the records the editor works on; it becomes the editor's OnHandleFBJGRecords.</summary>
    public class TALRELINEditor : GEPSEditor
    {
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            PropertyInfo LProperty = GetType().GetProperty("OnHandleFBJGRecords", typeof(TALRELINHandleFBJGRecordsProc));
            if (LProperty != null && GetConfigStrVal("HandleFBJGRecords", "").Length > 0)
                LProperty.SetValue(this, (TALRELINHandleFBJGRecordsProc)(() => HostMethodValue("HandleFBJGRecords") as IGSPRecordList));
        }
    }

    /// <summary>Supplies the records (FBJG) a TALRELIN editor works on.</summary>
    public delegate IGSPRecordList TALRELINHandleFBJGRecordsProc();
}
