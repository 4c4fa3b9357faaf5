/*
 * Bill frame for the material price collection form. After each data load, it caches the HZDW
 * table and attaches two triggers. One stamps the collector on new list records. The other sets
 * GYSID on detail rows when the supplier name GYSMC changes. OnDetachTriggers removes both
 * triggers.
 */
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Business.Modules.CL;

using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLJGCJD
{
    [GEPSTypeRegisterAttribute("TGEPSCLJGCJDFrame", "材料价格信息采集单", GEPSType.Bill)]
    public class GEPSCLJGCJDFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillFrame
    {

        /// <summary>
        /// Assigned in OnAfterLoadData before the GYSMC trigger is attached, so the handler can
        /// read it.
        /// </summary>
        private Braletor.GSP.Core.IGSPTable FGYSTable;

        /// <summary>
        /// Kept as fields so the detach calls pass the same delegate instances that were attached.
        /// </summary>
        Braletor.GSP.Core.TGSPAfterInsertRecordHandler _afterinsertrecordhandler;
        Braletor.GSP.Core.TGSPBeforeUpdateFieldHandler _beforeupdatefieldhandler;

        public GEPSCLJGCJDFrame()
        {
            //监听主表触发事件
            this._afterinsertrecordhandler = new Braletor.GSP.Core.TGSPAfterInsertRecordHandler(this.DoAfterInsertRecord);
            this._beforeupdatefieldhandler = new Braletor.GSP.Core.TGSPBeforeUpdateFieldHandler(this.DoBeforeUpdateGYSMC);
        }

        private void DoAfterInsertRecord(IGSPRecord ARecord)
        {
            // Writes the current session's user name into CJR of each newly inserted list record.
            ARecord.SetAsString("CJR", FrameworkAuthorization.GetCurrentSession().UserName);
        }

        /// <summary>
        /// Finds the HZDW record whose MC equals the new name. If there is no match, GYSID is left
        /// unchanged, and ACanChange is never touched. Example: a name matching ID 7 while GYSID is
        /// null or 5 sets GYSID to 7.
        /// </summary>
        private void DoBeforeUpdateGYSMC(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            IGSPRecord lRecord = null;
            lRecord = this.FGYSTable.Locate("MC", ANewValue);
            if (lRecord == null)
            {
                return;
            }
            // Writes only when GYSID is null or different, skipping redundant updates.
            if ((AField.Record.GetIsNull("GYSID") || (AField.Record.GetAsInteger("GYSID") != lRecord.ID)))
            {
                AField.Record.SetAsInteger("GYSID", lRecord.ID);
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            this.FGYSTable = this.BizDB.TableByName("HZDW");
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblBillList, _afterinsertrecordhandler, true, true);
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(this.BizDB.TableByName("CL_JGCJD_MX"), "GYSMC", this._beforeupdatefieldhandler, true, true);

        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblBillList, this._afterinsertrecordhandler, true);
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(this.BizDB.TableByName("CL_JGCJD_MX"), "GYSMC", this._beforeupdatefieldhandler,  true);
            base.OnDetachTriggers();
        }
    }
}
