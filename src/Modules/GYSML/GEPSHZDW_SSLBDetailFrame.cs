/*
 * Lists category rows in table HZDW_LB for the HZDWID selected in the list frame, with a
 * select-category action and a guarded delete.
 */
using System;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Modules.GYSML {
    [System.ComponentModel.ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSHZDW_SSLBDetailFrame", GEPSType.Form)]
    public partial class GEPSHZDW_SSLBDetailFrame : GEPSModuleGridDetailFrame {
        public GEPSHZDW_SSLBDetailFrame() {
            InitializeComponent();
        }

        private void acDelete_Updating(object sender, EventArgs e) {
            // Besides EnableExpr, delete needs at least two rows in the view, so the last row
            // cannot be deleted.
            acDelete.Enabled = acDelete.EnableState && vwModuleDetail.RecordCount > 1;
        }
    }
}
