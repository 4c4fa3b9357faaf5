/*
 * Restricts the cost-subject field of a single module, QTSRJZD, using one registered field path
 * and one record condition.
 */
using System;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Handlers
{
    /// <summary>
    /// 其他收入 成本科目只读规则
    /// </summary>
    [GEPSTypeRegisterAttribute(GEPSType.DataBinding, Order = 0)]
    public class GEPSQTSRJZDCBKMGJReadOnlyRuleHandler : GEPSCBKMGJReadOnlyRuleHandler
    {
        /// <summary>
        /// Only one bill flag, JZBZ reached through ~DJID, is negated here, alongside the module's
        /// modify permission.
        /// </summary>
        private static string CQTSRJZDCBKMReadOnlyCondition = "NOT @dsBillList.~DJID.JZBZ and @dsMODULE.CanMODULEModify";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AModule"></param>
        public GEPSQTSRJZDCBKMGJReadOnlyRuleHandler(IGEPSModule AModule)
            : base(AModule)
        {

        }

        public override bool Match(IGEPSModule AModule)
        {
            // A single upper-cased comparison, so any casing of the code matches.
            return AModule.ModuleCode.ToUpper().Equals("MODULE.QTSRJZD");
        }

        protected override void InitMatchMap()
        {
            AddMatchMap("MODULE.QTSRJZD", "Fymx.GSF");
        }
        protected override string GetRecordCondition()
        {
            return CQTSRJZDCBKMReadOnlyCondition;
        }
    }
}
