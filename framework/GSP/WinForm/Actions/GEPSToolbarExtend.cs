using C1.Win.C1Command;

namespace Braletor.GSP.WinForm.Actions
{
    /// <summary>The buttons of a frame's toolbar, and the toolbar itself (Component) for code that changes its links.</summary>
    public class GEPSToolbarExtend : IGEPSToolbar
    {
        private readonly C1ToolBar FToolBar;

        public GEPSToolbarExtend(C1ToolBar AToolBar)
        {
            FToolBar = AToolBar;
        }

        public int Count
        {
            get { return FToolBar == null ? 0 : FToolBar.CommandLinks.Count; }
        }

        public C1CommandLink GetItem(int AIndex)
        {
            return FToolBar.CommandLinks[AIndex];
        }

        /// <summary>The toolbar control (a C1ToolBar).</summary>
        public object Component()
        {
            return FToolBar;
        }
    }
}
