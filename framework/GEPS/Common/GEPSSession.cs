using System;
using System.Collections.Generic;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Common
{
    /// <summary>The signed-in user's session: user, organisation tree, projects, system and organisation options,
    /// the deployed modules, workspaces and new record IDs. Its tables live in <see cref="RightModel"/>.</summary>
    public class GEPSSession
    {
        public GEPSSession(ServerRow AUser)
        {
            UserID = (int)AUser["UserID"];
            UserCode = Convert.ToString(AUser.Get("Code"));
            UserName = Convert.ToString(AUser.Get("Name"));
            OrgID = AUser.Get("OrgID") is int ? (int)AUser.Get("OrgID") : 0;
            RightModel = GSPEngine.Instance().CreateModel();
            RightModel.Name = "RightModel";
            OrgTable = GEPSServiceAgent.LoadTable(RightModel, "Org", null, null);
            EntTable = GEPSServiceAgent.LoadTable(RightModel, "XM", null, null);
            OrgOptionTable = GEPSServiceAgent.LoadTable(RightModel, "OrgOption", null, null);
            IGSPTable LOptions = GEPSServiceAgent.LoadTable(RightModel, "SystemOption", null, null);
            SystemOption = LOptions.RecordCount > 0 ? LOptions[0] : LOptions.NewRecord();
            ModuleDeployTable = GEPSServiceAgent.LoadModuleDeployTable(RightModel);
            WorkspaceTable = GEPSServiceAgent.LoadTable(RightModel, "Workspace", null, null);
        }

        public int UserID { get; private set; }
        public string UserCode { get; private set; }
        public string UserName { get; private set; }
        /// <summary>Organisation of the user (the start organisation of the main window).</summary>
        public int OrgID { get; private set; }
        /// <summary>Number of levels of the WBS/category trees (system option WBSLevel, default 5).</summary>
        public int WBSLevel
        {
            get { return SystemOption.FindField("WBSLevel") != null && !SystemOption.GetIsNull("WBSLevel") ? SystemOption.GetAsInteger("WBSLevel") : 5; }
        }
        /// <summary>Model holding the session tables: Org, XM, OrgOption, SystemOption, ModuleDeploy, Workspace.</summary>
        public IGSPModel RightModel { get; private set; }
        /// <summary>Organisation tree (OrgID, OrgPID, Code, Name, Type, XMID, ...).</summary>
        public IGSPTable OrgTable { get; private set; }
        /// <summary>Projects (table XM).</summary>
        public IGSPTable EntTable { get; private set; }
        public IGSPTable OrgOptionTable { get; private set; }
        /// <summary>The project (XM record) of the user's organisation: that of the nearest project node at or above it;
        /// null when none.</summary>
        public IGSPRecord dsXM
        {
            get
            {
                IGSPRecord LOrg = OrgTable.Locate("OrgID", OrgID);
                while (LOrg != null && LOrg.GetAsInteger("Type") != EntDeploy.Project)
                    LOrg = LOrg.GetIsNull("OrgPID") ? null : OrgTable.Locate("OrgID", LOrg.GetAsInteger("OrgPID"));
                return LOrg == null ? null : EntTable.Locate("OrgID", LOrg.GetAsInteger("OrgID"));
            }
        }
        /// <summary>The one SystemOption record.</summary>
        public IGSPRecord SystemOption { get; private set; }
        public IGSPRecord dsSystemOption
        {
            get { return SystemOption; }
        }
        /// <summary>The module list (see GEPSServiceAgent.LoadModuleDeployTable for its fields).</summary>
        public IGSPTable ModuleDeployTable { get; private set; }
        /// <summary>Workspaces (Code, Name).</summary>
        public IGSPTable WorkspaceTable { get; private set; }

        public int FetchNewRecordID()
        {
            return GEPSServiceAgent.FetchNewRecordID();
        }

        /// <summary>The OrgOption record of an organisation (a detached empty one when it has none).</summary>
        public IGSPRecord GetOrgOption(int AOrgID)
        {
            IGSPRecord LRecord = OrgOptionTable.Locate("OrgID", AOrgID);
            if (LRecord == null)
            {
                LRecord = OrgOptionTable.NewRecord();
                LRecord.SetAsInteger("OrgID", AOrgID);
            }
            return LRecord;
        }

        /// <summary>Deploy record of a module code (null when not deployed).</summary>
        public IGSPRecord _GetModuleDeployRecord(string AModuleCode, int AEntDeploy)
        {
            return ModuleDeployTable.Locate("Code", AModuleCode);
        }

        /// <summary>The user's setting of a deployed module (null when the module is not deployed).</summary>
        public GEPSUserModuleSetting _GetUserModuleRecord(string AModuleCode, int AEntDeploy, int AOrgID)
        {
            IGSPRecord LRecord = _GetModuleDeployRecord(AModuleCode, AEntDeploy);
            return LRecord == null ? null : new GEPSUserModuleSetting(LRecord);
        }
    }
}
