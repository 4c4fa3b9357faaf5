using System;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>Kinds of enterprise node a module runs for (Org.Type): group, branch (corporation), department, project.</summary>
    public static class EntDeploy
    {
        public const int Group = 1;
        public const int Branch = 2;
        public const int Department = 3;
        public const int Project = 4;
    }

    /// <summary>Context of a module: its organisation and the enterprise node (nearest group, corporation or project
    /// at or above it in the session's Org tree).</summary>
    public class GEPSModuleContext : IGEPSModuleContext
    {
        public GEPSModuleContext(int AOrgID)
        {
            OrgID = AOrgID;
            IGSPTable LOrgs = FrameworkAuthorization.GetCurrentSession().OrgTable;
            IGSPRecord LEnt = LOrgs.Locate("OrgID", AOrgID);
            while (LEnt != null && LEnt.GetAsInteger("Type") == Common.EntDeploy.Department)
                LEnt = LOrgs.Locate("OrgID", LEnt.GetAsInteger("OrgPID"));
            if (LEnt == null)
                return;
            EntDeploy = LEnt.GetAsInteger("Type");
            EntID = LEnt.GetAsInteger(EntProject ? "XMID" : "OrgID");
            EntOutlineCode = LEnt.GetAsString("_LevelCode");
            if (EntProject)
            {
                for (IGSPRecord LParent = LOrgs.Locate("OrgID", LEnt.GetAsInteger("OrgPID")); LParent != null; LParent = LOrgs.Locate("OrgID", LParent.GetAsInteger("OrgPID")))
                    EntChildProject |= LParent.GetAsInteger("Type") == Common.EntDeploy.Project;
                for (int i = 0; i < LOrgs.RecordCount; i++)
                    EntParentProject |= LOrgs[i].GetAsInteger("OrgPID") == LEnt.GetAsInteger("OrgID") && LOrgs[i].GetAsInteger("Type") == Common.EntDeploy.Project;
            }
        }

        public int OrgID { get; private set; }
        /// <summary>ID of the enterprise node: a project's XMID (src compares it with XMID fields), else its OrgID.</summary>
        public int EntID { get; private set; }
        /// <summary>Kind of the enterprise node (see <see cref="Common.EntDeploy"/>).</summary>
        public int EntDeploy { get; private set; }
        public bool EntGroup { get { return EntDeploy == Common.EntDeploy.Group; } }
        public bool EntCorp { get { return EntDeploy == Common.EntDeploy.Branch; } }
        public bool EntProject { get { return EntDeploy == Common.EntDeploy.Project; } }
        /// <summary>The project has projects under it.</summary>
        public bool EntParentProject { get; private set; }
        /// <summary>The project lies under another project.</summary>
        public bool EntChildProject { get; private set; }
        /// <summary>Level code (_LevelCode) of the enterprise node.</summary>
        public string EntOutlineCode { get; private set; }
    }
}
