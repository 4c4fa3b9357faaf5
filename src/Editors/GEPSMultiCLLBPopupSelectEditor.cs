/*
 * A multi-check popup editor that, after the base save, passes the bill record and the modify
 * view's table to GEPSCLHelper to set the master CLLBID. CLLBID starts at -1 on each
 * initialization, while CLLBLX gets no value here.
 */
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSMultiCLLBPopupSelectEditor", GEPSType.Editor)]
    public class GEPSMultiCLLBPopupSelectEditor : GEPSModuleGridMultiCheckBoxEditor
    {
        public int CLLBID
        {
            get;
            set;
        }
        public int CLLBLX {
            get;
            set; 
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            CLLBID = -1;
        }

        protected override void OnSaveData()
        {
            base.OnSaveData();

            // The helper runs only when a modify view exists. The bill record passed to it is null
            // if the module is not a bill module.
            if (ModifyViewEditor != null)
            {
                GEPSCLHelper.AutoSetMasterCLLBID(GetBillRecord(), ModifyViewEditor.Table);
            }
        }

        private IGSPRecord GetBillRecord()
        {
            var module = Module as IGEPSBillModule;
            return module != null ? module.CurrentBill.DataRecord : null;
        }
    }
}
