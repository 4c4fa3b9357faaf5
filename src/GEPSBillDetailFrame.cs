using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business
{
    /// <summary>Detail page of a bill frame with a layout of its own (its tables are bound to the owner's database by
    /// SetDatabase in OnInit); access to the bill frame, its model and its current bill.</summary>
    public class GEPSBillDetailFrame : GEPSModuleDetailFrame
    {
        public GEPSBillFrame BillFrame
        {
            get { return base.Owner as GEPSBillFrame; }
        }

        public IGEPSBill CurrentBill
        {
            get { return BillFrame == null ? null : BillFrame.CurrentBill; }
        }

        /// <summary>Binds the frame's own tables to ADatabase (the owner's).</summary>
        public virtual void SetDatabase(GSPDatabase ADatabase)
        {
        }

        /// <summary>A new bill was inserted and is the current one: the page follows it.</summary>
        public virtual void New()
        {
            OnBillChanged(CurrentBill == null ? null : CurrentBill.DataRecord);
        }

        protected override void OnInit()
        {
            base.OnInit();
            SetDatabase(BizDB);
        }
    }
}
