/*
 * Applies the cost-subject read-only rule to fifteen settlement modules that share one record
 * condition. InitMatchMap pairs each module code with one or more detail-grid field paths. Match
 * accepts exactly the fifteen codes registered there, and GetRecordCondition hands back the one
 * static expression. Only the module list and the expression text differ from the neighbouring
 * handlers, which follow the same three-override pattern.
 */
using System;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Handlers
{
    /// <summary>
    /// Registered for DataBinding with Order 0, the same registration that the other two handlers
    /// use.
    /// </summary>
    [GEPSTypeRegisterAttribute(GEPSType.DataBinding, Order = 0)]
    public class GEPSJSDCBKMGJReadOnlyRuleHandler : GEPSCBKMGJReadOnlyRuleHandler
    {
        /// <summary>
        /// Unlike the subcontract handler's expression, this one has no JSTZBZ check: it keeps only
        /// the two ~djid flags plus the modify permission.
        /// </summary>
        private static string CJSDCBKMNotReadOnlyCondition = "NOT @dsBillList.~djid.JSDJZBZ and NOT @dsBillList.~djid.CBZJZBZ and @dsMODULE.CanMODULEModify";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="AModule"></param>
        public GEPSJSDCBKMGJReadOnlyRuleHandler(IGEPSModule AModule)
            : base(AModule)
        {

        }

        protected override void InitMatchMap()
        {
            // A module code is registered once for each field path, with one call per pairing, so
            // CLZLJSD has six entries and JXZLJSD has seven.
            AddMatchMap("MODULE.CLCGJSD", "CLMX.GSF");
            AddMatchMap("MODULE.CLCGJSD", "QTFY.GSF");
            AddMatchMap("MODULE.CLDBJSD", "CLMX.GSF");
            AddMatchMap("MODULE.CLDBJSD", "QTFY.GSF");
            AddMatchMap("MODULE.CLWXJSD", "WXMX.GSF");
            AddMatchMap("MODULE.CLWXJSD", "QTFY.GSF");
            AddMatchMap("MODULE.CLZLJSD", "BSMX.GSF");
            AddMatchMap("MODULE.CLZLJSD", "JCCFY.GSF");
            AddMatchMap("MODULE.CLZLJSD", "QTMX.GSF");
            AddMatchMap("MODULE.CLZLJSD", "TZMX.GSF");
            AddMatchMap("MODULE.CLZLJSD", "WXMX.GSF");
            AddMatchMap("MODULE.CLZLJSD", "ZLMX.GSF");
            AddMatchMap("MODULE.SHJSD", "CLMX.GSF");
            AddMatchMap("MODULE.SHJSD", "FJFMX.GSF");
            AddMatchMap("MODULE.SHJSD", "QTFY.GSF");
            AddMatchMap("MODULE.SHDBJSD", "CLMX.GSF");
            AddMatchMap("MODULE.SHDBJSD", "FJFMX.GSF");
            AddMatchMap("MODULE.SHDBJSD", "QTFY.GSF");
            AddMatchMap("MODULE.CLYZFJSD", "FYMX.GSF");
            AddMatchMap("MODULE.CLYZFJSD", "QTFY.GSF");
            AddMatchMap("MODULE.LSJXJSD", "JXMX.GSF");
            AddMatchMap("MODULE.LSJXJSD", "QTFY.GSF");
            AddMatchMap("MODULE.JXZLJSD", "FYMX.GSF");
            AddMatchMap("MODULE.JXZLJSD", "JBMX.GSF");
            AddMatchMap("MODULE.JXZLJSD", "JCCF.GSF");
            AddMatchMap("MODULE.JXZLJSD", "JCCQTF.GSF");
            AddMatchMap("MODULE.JXZLJSD", "PCMX.GSF");
            AddMatchMap("MODULE.JXZLJSD", "TZMX.GSF");
            AddMatchMap("MODULE.JXZLJSD", "ZLMX.GSF");
            // JXACJS is the only module here that maps to Detail.GSF.
            AddMatchMap("MODULE.JXACJS", "Detail.GSF");

            // The four subcontract settlement codes each pair CLHSMX.GSF with QTFY.GSF.
            AddMatchMap("MODULE.LWFBYJS", "CLHSMX.GSF");
            AddMatchMap("MODULE.LWFBYJS", "QTFY.GSF");
            AddMatchMap("MODULE.LWFBJS", "CLHSMX.GSF");
            AddMatchMap("MODULE.LWFBJS", "QTFY.GSF");
            AddMatchMap("MODULE.ZYFBYJS", "CLHSMX.GSF");
            AddMatchMap("MODULE.ZYFBYJS", "QTFY.GSF");
            AddMatchMap("MODULE.ZYFBJS", "CLHSMX.GSF");
            AddMatchMap("MODULE.ZYFBJS", "QTFY.GSF");

            // QTZCHTJSD has a single field path, FYMX.GSF.
            AddMatchMap("MODULE.QTZCHTJSD", "FYMX.GSF");

        }


        public override bool Match(IGEPSModule AModule)
        {
            // Tests the upper-cased ModuleCode against the same fifteen codes as InitMatchMap. A
            // code added to one list must also be added to the other to keep them aligned, and a
            // null ModuleCode would throw.
            return AModule.ModuleCode.ToUpper().Equals("MODULE.CLCGJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.CLDBJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.CLWXJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.CLZLJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.SHJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.SHDBJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.CLYZFJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.LSJXJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.JXZLJSD") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.JXACJS") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.LWFBYJS") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.LWFBJS") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.ZYFBYJS") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.ZYFBJS") ||
                AModule.ModuleCode.ToUpper().Equals("MODULE.QTZCHTJSD");
        }

        /// <summary>
        /// Returns the shared static expression whichever matched module is active.
        /// </summary>
        protected override string GetRecordCondition()
        {
            return CJSDCBKMNotReadOnlyCondition;
        }
    }
}
