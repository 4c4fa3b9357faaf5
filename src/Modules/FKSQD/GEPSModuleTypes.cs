namespace Braletor.GEPS.Business.Modules.FKSQD
{
    /// <summary>Registration kinds of the payment request modules.</summary>
    public enum GEPSModuleTypes
    {
        /// <summary>The payment request bill (付款申请单).</summary>
        MT_FKSQD
    }
}
