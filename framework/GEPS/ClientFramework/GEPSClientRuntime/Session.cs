/*
 * Forwards each table, model and record to the current session on every read, so nothing is cached
 * here and a later sign-in shows at once.
 */
using System;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.GEPSClientRuntime
{
    /// <summary>The current session's tables, for code that names them as GEPSClientRuntime.Session.X in full.</summary>
    public static class Session
    {
        /// <summary>
        /// GEPSFlowGridHandler finds a module's CanAudit flag here by Code.
        /// </summary>
        public static IGSPTable ModuleDeployTable
        {
            // Reading before any sign-in signs in the default user on the server, which can throw
            // GEPSServerException.
            get { return FrameworkAuthorization.GetCurrentSession().ModuleDeployTable; }
        }

        public static IGSPModel RightModel
        {
            get { return FrameworkAuthorization.GetCurrentSession().RightModel; }
        }

        public static IGSPRecord SystemOption
        {
            get { return FrameworkAuthorization.GetCurrentSession().SystemOption; }
        }

        public static IGSPTable WorkspaceTable
        {
            get { return FrameworkAuthorization.GetCurrentSession().WorkspaceTable; }
        }
    }
}
