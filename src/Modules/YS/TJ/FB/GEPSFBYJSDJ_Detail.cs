/*
 * Defines the pre-settlement detail frames as thin subclasses of the output-value statistics
 * frames that only send storage to FB_YJS_* tables. Unlike the settlement variants, none overrides
 * GetBillMappingFields, so copied rows use the inherited mapping without YJS. Filters, persistence
 * values and the material add/delete logic are inherited unchanged.
 */
using System.ComponentModel;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Controls;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 预结算任务单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBYJSRWDDetailFrame", "预结算任务单细表", GEPSType.btBillModule)]
    public class GEPSFBYJSRWDDetailFrame : GEPSFBCZTJRWDDetailFrame
    {
        /// <summary>
        /// Only the storage table changes; the inherited RWD filter and mapping still apply.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_YJS_DJMX";
        }
    }

    /// <summary>
    /// 预结算计时工单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBYJSJSGDDetailFrame", "预结算计时工单细表", GEPSType.btBillModule)]
    public class GEPSFBYJSJSGDDetailFrame : GEPSFBCZTJJSGDDetailFrame
    {
        protected override string GetBillDetailTableName()
        {
            return "FB_YJS_DJMX";
        }
    }

    /// <summary>
    /// 预结算奖罚单细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBYJSJFDDetailFrame", "预结算奖罚单细表", GEPSType.btBillModule)]
    public class GEPSFBYJSJFDDetailFrame : GEPSFBCZTJJFDDetailFrame
    {
        /// <summary>
        /// The inherited DoAddDJ, with its FB_JFD category lookup, writes into this table.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_YJS_DJMX";
        }
    }

    /// <summary>
    /// 预结算材料核算单据细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBYJSCLHSDJDetailFrame", "预结算材料核算单据细表", GEPSType.btBillModule)]
    public class GEPSFBYJSCLHSDJDetailFrame : GEPSFBCZTJCLHSDJDetailFrame
    {
        protected override string GetBillDetailTableName()
        {
            return "FB_YJS_DJMX";
        }

        /// <summary>
        /// Drives both the material-line table created in the inherited OnInitialize and the table
        /// that gets the delete trigger.
        /// </summary>
        protected override string GetCLHSDJMXTableName()
        {
            return "FB_YJS_CLHSDJMX";
        }

        /// <summary>
        /// The inherited add handler finds or appends summary rows here, and the delete trigger
        /// removes them from here.
        /// </summary>
        protected override string GetCLHSMXTableName()
        {
            return "FB_YJS_CLHSMX";
        }
    }

    /// <summary>
    /// 预结算材料核算明细
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBYJSCLHSMXDetailFrame", "预结算材料核算明细", GEPSType.btBillModule)]
    public class GEPSFBYJSCLHSMXDetailFrame : GEPSFBCZTJCLHSMXDetailFrame
    {
        /// <summary>
        /// Assigned to the grid's table by the inherited OnInitialize.
        /// </summary>
        protected override string GetBillDetailTableName()
        {
            return "FB_YJS_CLHSMX";
        }
    }
}
