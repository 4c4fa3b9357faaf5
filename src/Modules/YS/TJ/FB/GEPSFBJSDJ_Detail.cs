/*
 * Defines the settlement detail frames. Each derives from its output-value statistics counterpart
 * and changes only table names and, for the task-order, timed-work-order and reward/penalty
 * frames, the field mapping. Those three store rows in FB_JS_DJMX and add YJS to the copied
 * fields. The material-accounting frames use FB_JS_CLHSDJMX and FB_JS_CLHSMX and keep the
 * inherited filters, persistence values and add/delete behaviour.
 */
using System.ComponentModel;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 结算任务单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBJSRWDDetailFrame", "结算任务单细表", GEPSType.btBillModule)]
    public class GEPSFBJSRWDDetailFrame : GEPSFBCZTJRWDDetailFrame
    {
        /// <summary>
        /// Replaces the inherited detail table, so task-order rows go to FB_JS_DJMX while the RWD
        /// filter still applies.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_JS_DJMX";
        }

        protected override string GetBillMappingFields()
        {
            // The inherited mapping plus YJS, so copied rows also carry that field.
            return "DJID;JE;DJLX;DJJE=JE;YJS";
        }
    }

    /// <summary>
    /// 结算计时工单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBJSJSGDDetailFrame", "结算计时工单细表", GEPSType.btBillModule)]
    public class GEPSFBJSJSGDDetailFrame : GEPSFBCZTJJSGDDetailFrame
    {
        protected override string GetBillDetailTableName()
        {
            return "FB_JS_DJMX";
        }

        protected override string GetBillMappingFields()
        {
            return "DJID;JE;DJLX;DJJE=JE;YJS";
        }
    }

    /// <summary>
    /// 结算奖罚单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBJSJFDDetailFrame", "结算奖罚单细表", GEPSType.btBillModule)]
    public class GEPSFBJSJFDDetailFrame : GEPSFBCZTJJFDDetailFrame
    {
        /// <summary>
        /// The inherited DoAddDJ, including the FB_JFD category lookup, writes into this table.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_JS_DJMX";
        }

        protected override string GetBillMappingFields()
        {
            return "DJID;JE;DJLX;DJJE=JE;YJS";
        }
    }

    /// <summary>
    /// 结算材料核算单据细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBJSCLHSDJDetailFrame", "结算材料核算单据细表", GEPSType.btBillModule)]
    public class GEPSFBJSCLHSDJDetailFrame : GEPSFBCZTJCLHSDJDetailFrame
    {
        /// <summary>
        /// The mapping is not overridden, so the inherited DJID;DJJE=JE;DJLX applies without YJS.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_JS_DJMX";
        }

        /// <summary>
        /// Used by the inherited OnInitialize and OnAfterLoadData, so both the material-line table
        /// and its delete trigger target this table.
        /// </summary>
        protected override string GetCLHSDJMXTableName()
        {
            return "FB_JS_CLHSDJMX";
        }

        /// <summary>
        /// Used by the inherited add and delete handlers, so summary rows are located, appended and
        /// deleted here.
        /// </summary>
        protected override string GetCLHSMXTableName()
        {
            return "FB_JS_CLHSMX";
        }
    }

    /// <summary>
    /// 结算材料核算明细
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBJSCLHSMXDetailFrame", "结算材料核算明细", GEPSType.btBillModule)]
    public class GEPSFBJSCLHSMXDetailFrame : GEPSFBCZTJCLHSMXDetailFrame
    {
        /// <summary>
        /// The inherited OnInitialize assigns this name to the grid's table.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_JS_CLHSMX";
        }
    }
}
