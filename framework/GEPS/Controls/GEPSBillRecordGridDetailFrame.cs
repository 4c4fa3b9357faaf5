using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Controls
{
    /// <summary>Detail page of a bill frame showing records as a form (grgDetail) with a toolbar below; the subclass
    /// may name the grid's settings and data sources.</summary>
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

        /// <summary>A page whose subclass names no data source shows the bill's own record (its fields as the bill frame
        /// loads them).</summary>
        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            if (grgDetail.DataSourceList.Count == 0 && MasterFrame is GEPSBillFrame)
                grgDetail.DataSourceList.Add(new Braletor.GSP.WinForm.Grids.DataSourceItem { Name = "dsBillList", DataSource = ((GEPSBillFrame)MasterFrame).dsBillList });
            foreach (Braletor.GSP.WinForm.Grids.DataSourceItem LItem in grgDetail.DataSourceList)
                if (LItem.DataSource != null)
                    LItem.DataSource.Active();
            grgDetail.Active = true;
            alModuleDetail.Active();
        }
    }
}
