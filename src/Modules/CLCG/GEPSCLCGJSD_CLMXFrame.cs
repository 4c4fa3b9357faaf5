/*
 * Keeps the JSSL quantity of a detail row consistent when its DWHSID unit changes, but only on
 * bills whose master JSFS equals CL_CGJSD_JSFS_ACLHZJS. Triggers on DWHSID run OnBeforeUpdateField
 * first, which stores the old unit's HSXS factor in FHSXS, then OnAfterUpdateField, which reads
 * the new factor and rescales JSSL.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.CLCG
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSCLCGJSD_CLMXFrame", "单据细表-材料明细", GEPSType.Chart)]
    public partial class GEPSCLCGJSD_CLMXFrame : GEPSBillGridDetailFrame, IGSPBeforeUpdateFieldEvent, IGSPAfterUpdateFieldEvent
    {
        /// <summary>
        /// Old HSXS factor, shared from the before-update handler to the after-update handler.
        /// </summary>
        private double FHSXS = 0;
        public GEPSCLCGJSD_CLMXFrame()
        {
            InitializeComponent();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            String lsFieldName = "DWHSID";
            Boolean lsIsMasterFormula = true;
            // Triggers are attached only after data loading, so loading rows does not rescale
            // JSSL.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillDetail, lsFieldName, this, lsIsMasterFormula, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, lsFieldName, this, lsIsMasterFormula, true);
        }
        protected override void OnDetachTriggers()
        {
            String lsFieldName = "DWHSID";
            // Detaches the same two DWHSID triggers attached in OnAfterLoadData before the base
            // detach runs.
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillDetail, lsFieldName, this, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, lsFieldName, this, true);
            base.OnDetachTriggers();
        }

        #region IGSPBeforeUpdateFieldEvent 成员

        public void OnBeforeUpdateField(IGSPField aField, ref object aNewValue, bool aIsExprUpdate, ref bool aCanChange)
        {
            // Other JSFS values leave FHSXS unchanged; the after handler checks the same
            // condition.
            if (aField.Record.GetMasterRecord("~BillID").GetAsInteger("JSFS") != GEPSModelTypes.CL_CGJSD_JSFS_ACLHZJS)
                return;
            // An empty or unresolved unit counts as factor 1.
            if (aField.AsVariant != null)
            {
                if (aField.Record.GetMasterRecord("~DWHSID") != null)
                    FHSXS = aField.Record.GetMasterRecord("~DWHSID").GetAsFloat("HSXS");
                else
                    FHSXS = 1;
            }
            else
                FHSXS = 1;
        }

        #endregion

        #region IGSPAfterUpdateFieldEvent 成员

        public void OnAfterUpdateField(IGSPField aField, bool aIsExprUpdate)
        {
            IGSPRecord loRecord = aField.Record;
            Double lsNewHSXS;
            if (loRecord.GetMasterRecord("~BillID").GetAsInteger("JSFS") == GEPSModelTypes.CL_CGJSD_JSFS_ACLHZJS)
            {
                if (aField.AsVariant == null)
                    lsNewHSXS = 1;
                else if (loRecord.GetMasterRecord("~DWHSID") != null)
                    lsNewHSXS = loRecord.GetMasterRecord("~DWHSID").GetAsFloat("HSXS");
                else
                    lsNewHSXS = 1;
                // Old factor 10, new factor 2, JSSL 5 gives 5 * 10 / 2 = 25.
                loRecord.SetAsFloat("JSSL", loRecord.GetAsFloat("JSSL") * FHSXS / lsNewHSXS);
            }
        }
        #endregion
    }
}
