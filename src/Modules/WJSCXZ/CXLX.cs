namespace Braletor.GEPS.Business.Modules.WJSCXZ
{
    /// <summary>Kind of settlement a payment query looks at: material, machinery, labour subcontract, specialist subcontract, other.</summary>
    public enum CXLX
    {
        CXLX_CL = 1, CXLX_JX = 2, CXLX_LWFB = 3, CXLX_ZYFB = 4, CXLX_QT = 5
    }
}
