using System;

namespace Braletor.GEPS.Business.Modules.XMCBZBFX
{
    /// <summary>The figures a cost analysis shows (flags; the analysis-items filter picks them).</summary>
    [Flags]
    public enum GEPSCBFXXMSet
    {
        收入预算 = 1,
        计划成本 = 2,
        目标责任成本 = 4,
        实际成本 = 8
    }
}
