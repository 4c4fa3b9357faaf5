/*
 * Shows or hides one detail tab of a bill frame based on the current bill's SYDZD flag. The tab is
 * found by its caption during initialization. Its visibility is recomputed when the bill changes
 * and when the SHHTID or SYDZD field of tblBillList is updated, through a trigger attached after
 * data loads and detached with the same handler.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;

using Braletor.GSP.Core;

using DevExpress.XtraTab;

namespace Braletor.GEPS.Business.Modules
{
    [GEPSTypeRegister("TGEPSSHJSDFrame", "材料商混结算单", GEPSType.BillFrame)]
    public class GEPSSHJSDFrame : GEPSBillFrame
    {
        /// <summary>
        /// Stays null when no page has the matching caption, and SetDZDVisbile then does nothing.
        /// </summary>
        XtraTabPage FSHDZDSheet;

        /// <summary>
        /// Created once and reused, so the same delegate is attached after each load and later
        /// detached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _updateHTIDHandler;

        /// <summary>
        /// Hides the page when there is no current record or SYDZD is false; otherwise shows it and
        /// selects it.
        /// </summary>
        private void SetDZDVisbile()
        {
            if (FSHDZDSheet == null)
                return;
            IGSPRecord record = this.CurrentBill.DataRecord;
            if (record == null || !record.GetAsBoolean("SYDZD"))
            {
                FSHDZDSheet.PageVisible = false;
                return;
            }
            FSHDZDSheet.PageVisible = true;
            pcBillDetail.SelectedTabPage = FSHDZDSheet;
        }

        /// <summary>
        /// The changed field is ignored, so updates to SHHTID and to SYDZD both just recompute
        /// visibility.
        /// </summary>
        private void DoUpdateHTID(IGSPField AField, bool AIsExprUpdate)
        {
            SetDZDVisbile();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            FSHDZDSheet = null;
            // Matching is by exact caption text, and the first matching page is kept.
            foreach (XtraTabPage sheet in pcBillDetail.TabPages)
            {
                if (sheet.Text == "商砼对账单明细")
                {
                    FSHDZDSheet = sheet;
                    break;
                }
            }
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            SetDZDVisbile();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (_updateHTIDHandler == null)
                _updateHTIDHandler = new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(DoUpdateHTID));
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "SHHTID", _updateHTIDHandler, false, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "SYDZD", _updateHTIDHandler, false, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "SHHTID", _updateHTIDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "SYDZD", _updateHTIDHandler, true);
            base.OnDetachTriggers();
        }
    }
}
