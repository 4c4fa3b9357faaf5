namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>How a frame shows its module (every spelling src uses).</summary>
    public enum ViewMode
    {
        Default, Normal, Edit, Read, BrowseMode, DetailView, Query, RefObject, MDI, vmNone, vmButtonView
    }
}
