using System;
using System.Windows.Forms;

namespace Braletor.GEPS.ClientFramework.Core
{
    /// <summary>A module shown in a popup window.</summary>
    public interface IGEPSPopupModule
    {
        /// <summary>The module's frame.</summary>
        Control Module { get; }
        event EventHandler OnShow;
        event EventHandler OnClose;
        /// <summary>Shows the popup (modal) and returns when it is closed.</summary>
        void Show();
    }
}
