/*
 * Wraps a view that is assigned from outside rather than loaded. Assigning ViewIntf stores the
 * view and notifies data listeners. The table and its name follow that view, falling back to the
 * stored name when there is none. The provider counts as active exactly while a view is set.
 */
using System.ComponentModel;
using Braletor.GSP.Core;

namespace Braletor.GSP.WinForm.ConstTemplateForm
{
    /// <summary>A view provider whose view is set from outside (ViewIntf = some view).</summary>
    public class GSPViewProxy : GSPViewProvider
    {
        private IGSPView FView;

        public GSPViewProxy()
        {
        }

        public GSPViewProxy(IContainer AContainer) : base(AContainer)
        {
        }

        public override IGSPView ViewIntf
        {
            get { return FView; }
            set { FView = value; GSPDataEvents.Notify(this); }
        }

        public override IGSPTable TableIntf
        {
            get { return FView == null ? null : FView.Table; }
        }

        public override string TableName
        {
            get { return TableIntf == null ? base.TableName : TableIntf.Name; }
            set { base.TableName = value; }
        }

        public override bool Actived
        {
            get { return FView != null; }
        }

        /// <summary>
        /// Nothing is loaded here; the provider becomes active only by assigning ViewIntf.
        /// </summary>
        public override void Active()
        {
        }
    }
}
