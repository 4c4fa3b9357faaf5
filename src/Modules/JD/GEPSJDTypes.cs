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
}
