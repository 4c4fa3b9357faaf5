using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Data
{
    /// <summary>
    /// Carries bills of a module along the distribution flow (下发): records of a table that hang under a parent
    /// table follow their parent, so when the parent is distributed its children's bills (DJ) are distributed too.
    /// </summary>
    public class GEPSDataFlower
    {
        private readonly IGEPSModule FModule;

        public GEPSDataFlower(IGEPSModule AModule, IGEPSFrame AFrame)
        {
            FModule = AModule ?? AFrame as IGEPSModule;
        }

        /// <summary>True when records of ATableName can follow records of AParentTableName: the module's model knows the
        /// table and it refers to the parent table.</summary>
        public bool CanAssign(string ATableName, string AParentTableName)
        {
            if (FModule == null || FModule.BizModel == null || string.IsNullOrEmpty(ATableName) || string.IsNullOrEmpty(AParentTableName))
                return false;
            IGSPTable LTable = FModule.BizModel.ModelIntf.FindTable(ATableName);
            return LTable != null && LTable.TableSchema.FindForeignKey(AParentTableName) != null;
        }

        /// <summary>Distributes the bill ADJRecord of ARecord (date XFRQ, DJDistributed) unless it is already; with
        /// AAfterValid only a bill that passed its audit goes on. The change is stored right away.</summary>
        public void Assign(IGSPRecord ADJRecord, IGSPRecord ARecord, object AParam, bool AAfterValid)
        {
            if (ADJRecord == null || Flag(ADJRecord, "DJDistributed") || AAfterValid && ADJRecord.GetAsInteger("SHBZ") != GEPSModelTypes.SHBZ_SPTG)
                return;
            ADJRecord.SetAsBoolean("DJDistributed", true);
            if (ADJRecord.FindField("XFRQ") != null && ADJRecord.GetIsNull("XFRQ"))
                ADJRecord.SetAsFloat("XFRQ", GEPSServiceAgent.ServerDateTime.ToOADate());
            IGSPModel LModel = ADJRecord.Table.Model;
            LModel.LogCommand();
            GEPSServiceAgent.Save(LModel);
        }

        /// <summary>True while the distribution of ADJRecord (the bill of ARecord) is in force and can still be taken
        /// back: it is distributed and neither posted (JZBZ) nor settled (JSBZ).</summary>
        public bool CanCancelDistribute(IGSPRecord ARecord, IGSPRecord ADJRecord)
        {
            return ADJRecord != null && (Flag(ADJRecord, "DJDistributed") || ADJRecord.FindField("XFRQ") != null && !ADJRecord.GetIsNull("XFRQ"))
                && !Flag(ADJRecord, "JZBZ") && !Flag(ADJRecord, "JSBZ");
        }

        private static bool Flag(IGSPRecord ARecord, string AFieldName)
        {
            return ARecord.FindField(AFieldName) != null && ARecord.GetAsBoolean(AFieldName);
        }
    }
}
