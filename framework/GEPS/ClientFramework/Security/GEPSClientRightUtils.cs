using System;
using Braletor.GSP.Core;

namespace Braletor.GEPS.ClientFramework.Security
{
    /// <summary>Right checks on organisations and modules.</summary>
    public static class GEPSClientRightUtils
    {
        public static GEPSRightCalculator RightCalculator()
        {
            return GEPSRightCalculator.Instance;
        }

        /// <summary>Throws AMessage when the user may not enter organisation AOrgID.</summary>
        public static void CheckCanEntOrg(int AOrgID, string AMessage)
        {
            if (GEPSRightCalculator.Instance.GetCanEntOrgsRecord(AOrgID) == null)
                throw new InvalidOperationException(AMessage);
        }

        /// <summary>Copies organisation AOrgID from the session's Org table into the Org table of AField's model
        /// (when that model has one and lacks the record), so that ~Org paths of AField resolve.</summary>
        public static void SyncDataFromRightModel(IGSPField AField, int AOrgID)
        {
            IGSPModel LModel = AField.Record.Table.Model;
            IGSPTable LOrgs = LModel != null ? LModel.FindTable("Org") : null;
            IGSPRecord LSource = FrameworkAuthorization.GetCurrentSession().OrgTable.Locate("OrgID", AOrgID);
            if (LOrgs == null || LSource == null || LOrgs.Locate("OrgID", AOrgID) != null)
                return;
            LModel.BeginPauseCommand();
            try
            {
                IGSPRecord LRecord = LOrgs.NewRecord();
                foreach (IGSPField LField in LSource.GetFields())
                    if (LRecord.FindField(LField.FieldName) != null && !LField.IsNull)
                        LRecord.SetValue(LField.FieldName, LField.Value);
                LOrgs.Append(LRecord);
            }
            finally
            {
                LModel.EndPauseCommand();
            }
        }
    }
}
