namespace Braletor.GSP.WinForm
{
    /// <summary>Marks a form that shows module frames (a module window or a popup module form); code that looks
    /// for the module a window holds walks such a form's controls.</summary>
    public interface IGEPSModuleHost
    {
    }

    /// <summary>Marks a window that keeps its own font (message boxes, hints): code that looks for the front
    /// window of the user's work passes over it.</summary>
    public interface IFontIgnoreWindow
    {
    }
}
