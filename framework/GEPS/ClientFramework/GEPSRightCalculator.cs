using System;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework
{
    /// <summary>Operations a right is asked for.</summary>
    public enum GEPSOperateType
    {
        Access, Add, Insert, Modify, otlModify = Modify, Delete
    }

    /// <summary>Rights of the signed-in user. The stand-in sign-in has no roles: every operation is allowed, in every
    /// organisation of the session's tree.</summary>
    public class GEPSRightCalculator
    {
        public static readonly GEPSRightCalculator Instance = new GEPSRightCalculator();

        private static GEPSSession Session
        {
            get { return FrameworkAuthorization.GetCurrentSession(); }
        }

        /// <summary>Whether the user may do AOperate in module AModuleCode (on ARecord, whose org is read through AKeyField).</summary>
        public bool CanOperate(string AModuleCode, GEPSOperateType AOperate, IGSPRecord ARecord, string AKeyField,
            IGEPSModuleContext AContext, bool AIncludeChild, bool AShowMessage)
        {
            return true;
        }

        /// <summary>Deploy record by its ID (null when none).</summary>
        public IGSPRecord GetModuleDeployRecord(int AModuleDeployID)
        {
            return Session.ModuleDeployTable.FindByID(AModuleDeployID);
        }

        /// <summary>The organisation record (with IsChildProject) when the user may enter it, else null.</summary>
        public IGSPRecord GetCanEntOrgsRecord(int AOrgID)
        {
            IGSPRecord LOrg = Session.OrgTable.Locate("OrgID", AOrgID);
            if (LOrg != null && LOrg.FindField("IsChildProject") != null)
                LOrg.SetAsBoolean("IsChildProject", new GEPSModuleContext(AOrgID).EntChildProject);
            return LOrg;
        }
    }
}
