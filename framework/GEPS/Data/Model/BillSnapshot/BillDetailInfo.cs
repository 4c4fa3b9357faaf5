namespace Braletor.GEPS.Data.Model.BillSnapshot
{
    /// <summary>What a bill detail page contributes to a snapshot of the bill (GetModuleDetailSnapshot of a detail
    /// frame; null when the page contributes nothing).</summary>
    public class BillDetailInfo
    {
    }
}
