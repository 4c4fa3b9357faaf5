/*
 * Whenever a bill is inserted while the model is in edit mode, one default detail row is appended
 * to the CL_ZLJSD_ZLMX_TB table and linked to that bill.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.CLZLJSDTB
{
    [GEPSTypeRegister("TGEPSZLZZCLJSDTBFrame", "周转材料租赁结算单(填报)", GEPSType.BillFrame)]
    public class GEPSZLZZCLJSDTBFrame : GEPSBillFrame
    {
        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);

            // In any other command mode, no detail row is added.
            if (this.BizModel.ModelIntf.DoCommandMode == TGSPDoCommandMode.EditMode)
            {
                IGSPRecord record;
                var tbBillItem = this.BizModel.TableByName("CL_ZLJSD_ZLMX_TB", "");
                record = tbBillItem.NewRecord();
                // The row gets a fresh ID from the session before it is appended.
                record.ID = GEPSClientRuntime.Session.FetchNewRecordID();
                // BillID ties the detail row to the bill that was just inserted.
                record.SetAsInteger("BillID", CurrentBill.ID);
                record.SetAsInteger("LX", GEPSModelTypes.CL_ZLJSD_ZLMX_TB_LX_WXQT); //默认为无需签退
                tbBillItem.Append(record);
            }
        }
    }
}
