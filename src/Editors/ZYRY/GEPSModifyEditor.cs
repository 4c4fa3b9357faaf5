using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;

namespace Braletor.GEPS.Business.Editors.ZYRY
{
    /// <summary>Modify-field editor of the staff (RY) editors: a check-box grid popup whose checked record is written back.</summary>
    public class GEPSModifyEditor : GEPSModifyFieldEditor
    {
        /// <summary>The frame as a check-box popup frame.</summary>
        public new GEPSModuleGridCheckBoxPopupFrame Frame
        {
            get { return base.Frame as GEPSModuleGridCheckBoxPopupFrame; }
        }
    }
}
