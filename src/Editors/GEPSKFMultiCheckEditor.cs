/*
 * Multi-check grid editor that reads two config flags, both defaulting to true. After the base
 * data load, it removes a fixed row for each flag that is false.
 */
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSKFMultiCheckEditor", "多选KF带Check框的", GEPSType.PopupEditor)]
    public class GEPSKFMultiCheckEditor : GEPSModuleGridMultiCheckBoxEditor
    {
        public bool ShowAllKF { get; set; }
        public bool ShowOtherKF { get; set; }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ShowAllKF = this.GetConfigBoolVal("ShowAllKF", true);
            this.ShowOtherKF = this.GetConfigBoolVal("ShowOtherKF", true);
        }
        protected override void InitData()
        {
            base.InitData();
            IGSPRecord rec = null;
            // The row with ID -1 is removed when ShowOtherKF is false, and the row with ID -2 when
            // ShowAllKF is false. This runs after base.InitData, on the rows that call leaves in
            // SelectTable.
            if (!ShowOtherKF)
            {
                rec = this.SelectTable.Locate("ID", -1);
                rec.Delete();
            }
            if (!ShowAllKF)
            {
                rec = this.SelectTable.Locate("ID", -2);
                rec.Delete();
            }
        }
    }
}
