using System;

namespace Braletor.GEPS.Business.Modules.CBKMGJ
{
    /// <summary>A cost-account adjustment frame that takes its filter (posted flag, adjusted flag, period) before it loads.</summary>
    public interface IGEPSSetFrameProperty
    {
        void SetFrameProperty(int ARZBZ, int AKMGJBZ, DateTime? ABZKSRQ, DateTime? ABZJSRQ);
    }
}
