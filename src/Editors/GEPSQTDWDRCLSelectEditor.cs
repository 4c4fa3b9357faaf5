/*
 * Selection editor that, on each initialization after the base setup, clears DJLX and takes OrgID
 * from the module context.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSQTDWDRCLSelectEditor")]
    public class GEPSQTDWDRCLSelectEditor : GEPSCLSelectEditor
    {
        public string DJLX
        {
            get;
            set;
        }
        public int OrgID
        {
            get;
            set;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            DJLX = null;
            // Read at initialization, so later changes to the context's OrgID are not reflected.
            OrgID = Module.ModuleContext.OrgID;
        }

    }
}
