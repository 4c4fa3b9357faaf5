namespace Braletor.GEPS.ClientFramework.Editors
{
    /// <summary>Check-box popup frame for several records: with select all and deselect all.</summary>
    public class GEPSModuleGridMultiCheckBoxPopupFrame : GEPSModuleGridCheckBoxPopupFrame
    {
        protected override bool CheckAllVisible()
        {
            return true;
        }
    }
}
