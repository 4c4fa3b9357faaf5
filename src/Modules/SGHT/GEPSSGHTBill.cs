/*
 * Wraps a contract bill so that, in a child-project context, a contract whose LX equals
 * SR_SGHT_LX_FLHT cannot be modified or deleted. In every other case the base permission is
 * returned unchanged.
 */
using System;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Modules.SGHT
{
    public class GEPSSGHTBill : GEPSBill
    {
        public GEPSSGHTBill(IGEPSBillModule ABillModule, IGSPRecord ABillRecord)
            : base(ABillModule, ABillRecord)
        {
        }

        /// <summary>
        /// Returns false when there is no DataRecord, so a bill without data is never locked by
        /// this rule.
        /// </summary>
        private Boolean GetFLHT()
        {
            if (DataRecord != null)
            {
                Int32 LX = DataRecord.GetAsInteger("LX");
                if (LX == GEPSModelTypes.SR_SGHT_LX_FLHT)
                {
                    return true;
                }
            }
            return false;
        }

        private Boolean GetEntChildProject()
        {
            return BillModule.ModuleContext.EntChildProject;
        }

        public override bool CanModify
        {
            get
            {
                // The base permission can only be narrowed here, never widened.
                Boolean result = base.CanModify;
                if (GetEntChildProject() && GetFLHT())//子工程单位，并且是分离合同
                {
                    result = false;
                }
                return result;
            }
        }

        public override bool CanDelete
        {
            get
            {
                bool result = base.CanDelete;
                if (GetEntChildProject() && GetFLHT())//子工程单位，并且是分离合同 
                {
                    result = false;
                }
                return result;
            }
        }

    }
}
