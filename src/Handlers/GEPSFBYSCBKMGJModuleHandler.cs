/*
 * After a save in one of four fee-item budget modules, recalculates the derived pricing data when
 * the frame asks for it. Base save handling runs first, so this only adds work on top of it. The
 * department type comes from the module code. The calculator then runs twice with the same
 * department and organisation: once for the current budget and once for the current bill, each
 * with its own table key. A wait indicator is shown for the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Business.Modules.YS;
using Braletor.GEPS.Business.Modules.YS.GJ;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Handlers
{
    [GEPSTypeRegister(GEPSType.ModuleHandler, Order = 0)]
    public class GEPSFBYSCBKMGJModuleHandler : GEPSModuleHandler
    {
        public GEPSFBYSCBKMGJModuleHandler(IGEPSModule AModule)
            : base(AModule)
        {
        }

        public override bool Match(IGEPSModule AModule)
        {
            // The handler claims a module only when its code, uppercased, exactly equals one of
            // these four codes.
            return (new List<string> { "MODULE.ZYFBYS", "MODULE.LWFBYS", "MODULE.LWFBYSCBKMGJ", "MODULE.ZYFBYSCBKMGJ" }).Contains(Module.ModuleCode.ToUpper());
        }

        public override void DoAfterSave(IGEPSArguments responseArguments)
        {
            base.DoAfterSave(responseArguments);
            // Recalculation runs only when the module is a GEPSYSBZFrame and its NeedCalcTJ flag
            // is set; other modules get just the base save handling.
            if (Module is GEPSYSBZFrame && ((GEPSYSBZFrame)Module).NeedCalcTJ)
            {
                //计算成本、机械台班、劳动力、工料机四库
                GEPSYSBZFrame yszf = Module as GEPSYSBZFrame;
                // The wait indicator is closed in the finally block, so it is cleared even when
                // either calculator call throws.
                GEPSClientUtils.BeginWait();
                try
                {
                    string depID = "";
                    // Any code containing "LW" selects the labour department. For example,
                    // "MODULE.LWFBYSCBKMGJ" gives DJ_LWFBYJS, while "MODULE.ZYFBYS" gives
                    // DJ_ZYFBYJS.
                    if (Module.ModuleCode.ToUpper().IndexOf("LW") >= 0)
                    {
                        depID = GEPSModelTypes.DJ_LWFBYJS;//劳务费
                    }
                    else
                    {
                        depID = GEPSModelTypes.DJ_ZYFBYJS;//专业费
                    }
                    //取定预算四库
                    String AListTableKey = "Module.FBCBKMGJ.YJS.CZTJData";//劳动力  机械 AListTableKey   //工料机         差价用
                    var argument = new GEPSCZTJJJCXCalculator.CalculatorParams(depID, AListTableKey);
                    GEPSCZTJJJCXCalculator.Execute(yszf.CurrentYS.ID, -1,
                        yszf.ModuleContext.OrgID, yszf.FileService, argument);

                    //单价四库
                    AListTableKey = "Module.FBCBKMGJ.JS.CZTJData";//劳动力  机械 AListTableKey  单项用
                    argument = new GEPSCZTJJJCXCalculator.CalculatorParams(depID, AListTableKey);
                    // This second run is keyed by the current bill's ID rather than the budget's
                    // ID.
                    GEPSCZTJJJCXCalculator.Execute(yszf.CurrentBill.ID, -1,
                        yszf.ModuleContext.OrgID, yszf.FileService, argument);
                }
                finally
                {
                    GEPSClientUtils.EndWait();
                }   
       
            }
        }
    }
}
