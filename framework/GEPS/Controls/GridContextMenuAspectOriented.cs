namespace Braletor.GEPS.Controls
{
    /// <summary>Captions of the tree commands a grid's context menu may carry (screens that don't want them take them
    /// out by caption).</summary>
    public static class GridContextMenuAspectOriented
    {
        public const string SContextMenuExpandAllCaption = "全部展开";
        public const string SContextMenuCollapseAllCaption = "全部折叠";
        public const string SContextMenucExpandCaption = "展开";
    }
}
