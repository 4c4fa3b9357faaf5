/*
 * Fills the bill's inspection item and its attachment's name from each other. After data loads it
 * hooks an after-update trigger on JCXM in the bill list and one on MC in the attachment detail
 * table. It unhooks both when triggers are detached. Each handler writes only into an empty
 * target, so text already present is never overwritten.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;

using C1.Win.C1Command;
using C1.Win.C1Command;

using Braletor.GEPS.Business.Modules.JXZHJC;
using Braletor.GEPS.Business.Modules.JXZXJC;

namespace Braletor.GEPS.Business.Modules.JXZHJC
{
    [GEPSTypeRegister(GEPSType.gptWorkSpace, Key = "TGEPSJXZHJCFrame", DisplayName = "机械设备综合检查")]
    public partial class GEPSJXZHJCFrame : GEPSZDYWDDJFrame
    {
        /// <summary>
        /// Built once and kept, so that detaching passes the same delegate instances that attaching
        /// used.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateJCXMFieldHander;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateFJMCFieldHander;

        public GEPSJXZHJCFrame()
        {
            InitializeComponent();

            _DoAfterUpdateJCXMFieldHander = new TGSPAfterUpdateFieldHandler(DoAfterUpdateJCXMField);
            _DoAfterUpdateFJMCFieldHander = new TGSPAfterUpdateFieldHandler(DoAfterUpdateFJMCField);
        }
        /// <summary>
        /// The casts in the attach and detach methods depend on the attachment pane being this
        /// type.
        /// </summary>
        protected override GEPSModuleDetailFrame CreateFJDetailFrame()
        { 
            return new GEPSJXZXJCDetailFrame() { Owner = this };
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillList, "JCXM", _DoAfterUpdateJCXMFieldHander, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(((GEPSJXZXJCDetailFrame)this.FJDetailFrame).TblBillDetail.TableIntf, "MC", _DoAfterUpdateFJMCFieldHander, true, true);
        }
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillList, "JCXM", _DoAfterUpdateJCXMFieldHander, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(((GEPSJXZXJCDetailFrame)this.FJDetailFrame).TblBillDetail.TableIntf, "MC", _DoAfterUpdateFJMCFieldHander, true);

            base.OnDetachTriggers();
        }
        /// <summary>
        /// Copies the new MC text into the bill's JCXM only while JCXM is null. For example, MC set
        /// to "pump" with JCXM empty gives JCXM "pump", but a later MC change leaves JCXM alone.
        /// </summary>
        private void DoAfterUpdateFJMCField(IGSPField AField, bool AIsExprUpdate)
        {
            if (this.CurrentBill.DataRecord.GetIsNull("JCXM"))
            {
                this.CurrentBill.DataRecord.SetAsString("JCXM", AField.AsString);
            }
        }
        /// <summary>
        /// Looks up the DJ_FJ row whose DJID matches the current bill's DJID. When Locate finds no
        /// row, nothing is written. MC is filled only while it is null.
        /// </summary>
        private void DoAfterUpdateJCXMField(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord lDJRecord;
            lDJRecord = BizDB.TableByName("DJ_FJ").Locate("DJID", CurrentBill.DataRecord.GetAsInteger("DJID"));
            if (lDJRecord != null && lDJRecord.GetIsNull("MC"))
            {
                lDJRecord.SetAsString("MC", AField.AsString);
            }
        }

    }

}
