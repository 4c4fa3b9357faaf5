using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.GEPSForm;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.XMJBXX
{
    /// <summary>Project basic information (table XM): the list of projects and the current project's fields.</summary>
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSXMJBXXFrame", DisplayName = "项目基本信息")]
    public class GEPSXMJBXXFrame : GEPSListMasterFrame
    {
        protected override string GetMainTableName()
        {
            return "XM";
        }

        /// <summary>Makes the project of a tracked project lead (ASource, a project tracking record) under the
        /// organisation of AModuleContext: the fields both tables have are copied (and its category and use), and the new
        /// project is saved.</summary>
        public static IGSPRecord AddFromXMXXGZ(IGSPRecord ASource, IGEPSModuleContext AModuleContext)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            IGSPTable LTable;
            LModel.BeginPauseCommand();
            try
            {
                LTable = GEPSServiceAgent.LoadTable(LModel, "XM", "False", null);
            }
            finally
            {
                LModel.EndPauseCommand();
            }
            IGSPRecord LProject = LTable.NewRecord();
            string LKey = ASource.Table.TableSchema.PrimaryKey;
            foreach (IGSPFieldSchema LField in LTable.TableSchema.FieldSchemas)
            {
                string LName = LField.FieldName;
                if (string.Equals(LName, LTable.TableSchema.PrimaryKey, StringComparison.OrdinalIgnoreCase) || ASource.FindField(LName) == null || ASource.GetIsNull(LName))
                    continue;
                LProject.SetValue(LName, ASource.GetValue(LName));
            }
            // the lead's category and use are the project's (named as the contract review pairs them: GCLBID/GCXZID, GCYTID/XMYTID)
            foreach (string[] LPair in new[] { new[] { "GCLBID", "GCXZID" }, new[] { "GCYTID", "XMYTID" } })
                if (ASource.FindField(LPair[0]) != null && !ASource.GetIsNull(LPair[0]) && LProject.FindField(LPair[1]) != null)
                    LProject.SetValue(LPair[1], ASource.GetValue(LPair[0]));
            if (LProject.FindField(LKey) != null)
                LProject.SetAsInteger(LKey, ASource.ID);
            if (AModuleContext != null)
                LProject.SetAsInteger("OrgID", AModuleContext.OrgID);
            LTable.Append(LProject);
            GEPSServiceAgent.Save(LModel);
            return LProject;
        }
    }
}
