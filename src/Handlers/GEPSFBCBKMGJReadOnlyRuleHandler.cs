/*
 * Supplies the cost-subject read-only rule for six subcontract modules as a subclass of
 * GEPSCBKMGJReadOnlyRuleHandler. Match picks a module by its code, InitMatchMap pairs each of
 * those codes with one field path, and GetRecordCondition returns a single expression string
 * shared by all six.
 */
using System;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Handlers
{
    /// <summary>
    /// 分包 成本科目数据只读限制
    /// </summary>
    [GEPSTypeRegisterAttribute(GEPSType.DataBinding, Order=0)]
    public class GEPSFBCBKMGJReadOnlyRuleHandler : GEPSCBKMGJReadOnlyRuleHandler
    {
        /// <summary>
        /// Static expression that joins with 'and' three negated dsBillList flags and the module's
        /// CanModuleModify value; the same string serves every matched module.
        /// </summary>
        private static string CFBCBKMGJReadOnlyRecordCondition = "NOT @dsBillList.~djid.JSDJZBZ and NOT @dsBillList.JSTZBZ and NOT @dsBillList.~DJID.CBZJZBZ and @dsModule.CanModuleModify";

        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AModule"></param>
        public GEPSFBCBKMGJReadOnlyRuleHandler(IGEPSModule AModule)
            : base(AModule)
        {

        }
        #endregion
        protected override string GetRecordCondition()
        {
            return CFBCBKMGJReadOnlyRecordCondition;
        }

        protected override void InitMatchMap()
        {
            // The two task-order codes map to Detail.GSF, while the other four codes map to
            // BillInfo.LEF.
            AddMatchMap("MODULE.LWFBRWD", "Detail.GSF");
            AddMatchMap("MODULE.LWFBJSGD", "BillInfo.LEF");
            AddMatchMap("MODULE.LWFBJFD", "BillInfo.LEF");
            AddMatchMap("MODULE.ZYFBRWD", "Detail.GSF");
            AddMatchMap("MODULE.ZYFBJSGD", "BillInfo.LEF");
            AddMatchMap("MODULE.ZYFBJFD", "BillInfo.LEF");
        }

        public override bool Match(IGEPSModule AModule)
        {
            // Compares the upper-cased code, so 'module.lwfbrwd' becomes 'MODULE.LWFBRWD' and
            // returns true; ModuleCode must not be null, since ToUpper is called on it.
            return AModule.ModuleCode.ToUpper().Equals("MODULE.LWFBRWD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.LWFBJSGD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.LWFBJFD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.ZYFBRWD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.ZYFBJSGD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.ZYFBJFD");
        }
    }
}
