using System;

namespace Braletor.GEPS.Business.Modules.XMCBZBFX
{
    /// <summary>The figure sets a cost analysis shows, one bit each.</summary>
    [Flags]
    public enum GEPSCBFXXMSet
    {
        收入预算 = 1, 计划成本 = 2, 目标责任成本 = 4, 实际成本 = 8
    }
}
