using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business
{
    /// <summary>The running client: its session, the server clock and the application (main window context).</summary>
    public static class GEPSClientRuntime
    {
        private static readonly GEPSClientApplication FApplication = new GEPSClientApplication();

        /// <summary>The signed-in session (FrameworkAuthorization.GetCurrentSession()).</summary>
        public static GEPSSession Session
        {
            get { return FrameworkAuthorization.GetCurrentSession(); }
        }

        public static DateTime ServerDateTime
        {
            get { return GEPSServiceAgent.ServerDateTime; }
        }

        public static GEPSClientApplication Application
        {
            get { return FApplication; }
        }
    }

    /// <summary>The client application: Context holds the main window (set by the start).</summary>
    public class GEPSClientApplication
    {
        public ApplicationContext Context { get; set; }
    }
}
