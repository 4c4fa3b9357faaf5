using C1.Win.C1Command;

namespace Braletor.C1Extension
{
    /// <summary>The platform's context menu: a C1ContextMenu that frames attach to their grids with
    /// C1CommandHolder.SetC1ContextMenu; Popup is raised before each opening so frames can adjust the links.</summary>
    public class C1ContextMenuPlus : C1ContextMenu
    {
    }
}
