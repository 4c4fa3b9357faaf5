using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>A frame that the main window or a popup shows: its module, model and closing.</summary>
    public interface IGEPSFrame
    {
        string ModuleCode { get; }
        string ModuleName { get; }
        string ConfigPath { get; }
        GSPDatabase BizDB { get; }
        GSPModelProvider BizModel { get; }
        /// <summary>The component the frame shows (the frame itself unless it wraps another one).</summary>
        object Component { get; }
        bool CanClose();
        void Close();
    }
}
