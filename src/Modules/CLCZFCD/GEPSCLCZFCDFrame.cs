/*
 * Registered bill frame that, after each new bill is inserted, appends one detail row to
 * CL_CZFCD_MX linked to that bill.
 */
namespace Braletor.GEPS.Business.Modules.CLCZFCD
{
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GSP.Core;

    [GEPSTypeRegister("TGEPSCLCZFCDFrame", "单据", GEPSType.DeploySingle)]
    public class GEPSCLCZFCDFrame : GEPSBillFrame
    {
        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            IGSPRecord detailRecord = this.BizModel.TableByName("CL_CZFCD_MX", "").NewRecord();
            // The detail row is tied to the new bill through its ID and starts with LX set to 3.
            detailRecord.SetAsInteger("CZFCDID", record.ID);
            detailRecord.SetAsInteger("LX", 3);
            this.BizModel.TableByName("CL_CZFCD_MX", "").Append(detailRecord);
        }
    }
}
