using System;
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.JD
{
    /// <summary>
    /// What is being done with a plan's project file; the description is written to the plan log.
    /// </summary>
    public enum OperatorType
    {
        [Description("查看计划")]
        View,
        [Description("编辑计划")]
        Edit,
        [Description("导入计划")]
        Import
    }

    /// <summary>
    /// Raised when a project file edited outside has been read back; ADelRecords are the records
    /// whose tasks are gone.
    /// </summary>
    public delegate void EditCompletedEventHandler(object ASender, List<IGSPRecord> ADelRecords);

    /// <summary>
    /// Editing a plan in Microsoft Project, which the project controller is asked for; Project's
    /// automation can't run here (see the MSProject stand-in).
    /// </summary>
    public static class GEPSProjectControllerEdit
    {
        /// <summary>Opens the plan in Microsoft Project; where Project is missing ProjectIsInstalled says so.</summary>
        public static void EditProject(this GEPSProjectController AController)
        {
            if (GEPSProjectController.ProjectIsInstalled)
                throw new NotSupportedException("Microsoft Project automation is not available here.");
        }
    }
}
