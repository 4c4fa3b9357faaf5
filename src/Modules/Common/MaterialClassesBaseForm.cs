/*
 * Two concrete pickers for GEPSEditCLJXLBForm.Execute: one over CL_CLLBZD keyed by CLLBID, one
 * over JX_JXLBZD keyed by JXLBID, and only the first filters its rows.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
namespace Braletor.GEPS.Business.Modules.Common {
    public class GEPSEditCLLBForm : GEPSEditCLJXLBForm {
        protected override string GetPrimaryKeyName() {
            return "CLLBID";
        }

        protected override string GetTableName() {
            return "CL_CLLBZD";
        }

        protected override void SetViewFilter(int ALX) {
            base.SetViewFilter(ALX);
            // With ALX 3 the filter becomes "(LX = 3) and (IsLSLB = False)"; zero or a negative
            // value leaves the view unfiltered.
            if (ALX > 0) {
                this.vwLocalTableCLJXLB.Filter = string.Format("(LX = {0}) and (IsLSLB = False)", ALX);
            }
        }
    }

    public class GEPSEditJXLBForm : GEPSEditCLJXLBForm {
        protected override string GetTableName() {
            return "JX_JXLBZD";
        }

        protected override string GetPrimaryKeyName() {
            return "JXLBID";
        }
    }
}
