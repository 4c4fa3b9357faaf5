/*
 * Frames for monthly, quarterly and yearly production plans and for monthly production statistics.
 * Each one picks its detail page set and its statistics-period strategy from the enterprise level
 * flags of ModuleContext. The plan frames share one set of page sets and the statistics frame uses
 * its own. The frames differ mostly in which strategy they create.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    /// <summary>
    /// Common base of the plan frames, set apart from the statistics frames under GEPSSCJHTJFrame;
    /// it adds no members.
    /// </summary>
    public abstract class GEPSSCJHFrame : GEPSSCJHTJFrame
    {
    }

    [GEPSTypeRegister("TGEPSYDSCJHFrame", "月度生产计划", GEPSType.Com_CREQueryFrame)]
    public class GEPSYDSCJHFrame : GEPSSCJHFrame
    {
        protected override GEPSSCJHTJDetailFrames CreateDetailFrames()
        {
            // The flags are checked as project, then corporation, then group, so a context with
            // several flags set takes the first match; with none set, no page set is made and null
            // is returned.
            if (ModuleContext.EntProject)
            {
                return new GEPSXMSCJHDetailFrames();
            }
            if (ModuleContext.EntCorp)
            {
                return new GEPSGSSCJHDetailFrames();
            }
            if (ModuleContext.EntGroup)
            {
                return new GEPSJTSCJHDetailFrames();
            }
            return null;
        }

        /// <summary>
        /// The monthly plan uses the same strategy at every enterprise level.
        /// </summary>
        protected override GEPSSCTJZQStrategy CreateTJZQStrategy()
        {
            return new GEPSYDSCJHStrategy();
        }
    }
    [GEPSTypeRegister("TGEPSJDSCJHFrame", "季度生产计划", GEPSType.Com_CREQueryFrame)]

    public class GEPSJDSCJHFrame : GEPSSCJHFrame
    {
        protected override GEPSSCJHTJDetailFrames CreateDetailFrames()
        {
            if (ModuleContext.EntProject)
            {
                return new GEPSXMSCJHDetailFrames();
            }
            if (ModuleContext.EntCorp)
            {
                return new GEPSGSSCJHDetailFrames();
            }
            if (ModuleContext.EntGroup)
            {
                return new GEPSJTSCJHDetailFrames();
            }
            return null;
        }

        protected override GEPSSCTJZQStrategy CreateTJZQStrategy()
        {
            return new GEPSJDSCJHStrategy();
        }
    }
    [GEPSTypeRegister("TGEPSNDSCJHFrame", "年度生产计划", GEPSType.Com_CREQueryFrame)]
    public class GEPSNDSCJHFrame : GEPSSCJHFrame
    {
        protected override GEPSSCJHTJDetailFrames CreateDetailFrames()
        {
            if (ModuleContext.EntProject)
            {
                return new GEPSXMSCJHDetailFrames();
            }
            if (ModuleContext.EntCorp)
            {
                return new GEPSGSSCJHDetailFrames();
            }
            if (ModuleContext.EntGroup)
            {
                return new GEPSJTSCJHDetailFrames();
            }
            return null;
        }

        protected override GEPSSCTJZQStrategy CreateTJZQStrategy()
        {
            // Group is checked before corporation here, the reverse of CreateDetailFrames; a
            // project context, or one with no level set, gets the plain yearly strategy.
            if (ModuleContext.EntGroup)
            {
                return new GEPSJTNDSCJHStrategy();
            }
            if (ModuleContext.EntCorp)
            {
                return new GEPSGSNDSCJHStrategy();
            }
            return new GEPSNDSCJHStrategy();
        }
    }

    /// <summary>
    /// Common base of the statistics frames; it adds no members.
    /// </summary>
    public abstract class GEPSSCTJFrame : GEPSSCJHTJFrame
    {
    }
    [GEPSTypeRegister("TGEPSYDSCTJFrame", "月度生产统计", GEPSType.Com_CREQueryFrame)]
    public class GEPSYDSCTJFrame : GEPSSCTJFrame
    {
        /// <summary>
        /// Statistics page sets are chosen in the same level order as the plan frames, also
        /// returning null when no flag is set.
        /// </summary>
        protected override GEPSSCJHTJDetailFrames CreateDetailFrames()
        {
            if (ModuleContext.EntProject)
            {
                return new GEPSXMSCTJDetailFrames();
            }
            if (ModuleContext.EntCorp)
            {
                return new GEPSGSSCTJDetailFrames();
            }
            if (ModuleContext.EntGroup)
            {
                return new GEPSJTSCTJDetailFrames();
            }
            return null;
        }

        protected override GEPSSCTJZQStrategy CreateTJZQStrategy()
        {
            // Only a project context gets its own monthly statistics strategy; corporation, group
            // and no level all share the plain one.
            if (ModuleContext.EntProject)
            {
                return new GEPSXMYDSCTJStrategy();
            }
            return new GEPSYDSCTJStrategy();
        }
    }
}
