using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Controls
{
    /// <summary>Detail page of a bill frame showing records as a form (grgDetail) with a toolbar below; the subclass
    /// names the grid's settings and data sources.</summary>
    public class GEPSBillRecordGridDetailFrame : GEPSDetailFrame
    {
        public GEPSRecordGrid grgDetail;
        public GEPSToolBar tbxDetail;

        public GEPSBillRecordGridDetailFrame()
        {
            grgDetail = new GEPSRecordGrid { Name = "grgDetail", Dock = DockStyle.Fill, Owner = this };
            tbxDetail = new GEPSToolBar { Name = "tbxDetail", Dock = DockStyle.Bottom, CommandHolder = c1chModuleDetail };
            Controls.Add(grgDetail);
            Controls.Add(tbxDetail);
        }

        public IGEPSModuleContext ModuleContext
        {
            get { return MasterFrame == null ? null : MasterFrame.ModuleContext; }
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            foreach (Braletor.GSP.WinForm.Grids.DataSourceItem LItem in grgDetail.DataSourceList)
                if (LItem.DataSource != null)
                    LItem.DataSource.Active();
            grgDetail.Active = true;
            alModuleDetail.Active();
        }
    }
}
