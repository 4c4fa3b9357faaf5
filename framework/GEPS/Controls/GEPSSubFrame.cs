using Braletor.GEPS.ClientFramework.Editors;

namespace Braletor.GEPS.Controls
{
    /// <summary>The frame a field editor (GEPSModifyFieldEditor) shows: a popup frame with its editor typed as such.</summary>
    public class GEPSSubFrame : GEPSPopupFrame
    {
        public new GEPSModifyFieldEditor Editor
        {
            get { return base.Editor as GEPSModifyFieldEditor; }
            set { base.Editor = value; }
        }
    }
}
