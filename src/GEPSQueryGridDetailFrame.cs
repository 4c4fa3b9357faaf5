/*
 * Shows a query result page as a grid. The constructor chains tblDetail (on dbData) through
 * vpiDetail into dsDetail and binds ggDetail to dsDetail. OnLoadData, after the base load,
 * activates and rebuilds the data source and then switches the grid on.
 */
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business
{
    /// <summary>Query result page shown as a grid: the rows of tblDetail (in the page's query model) in ggDetail.</summary>
    public class GEPSQueryGridDetailFrame : GEPSQueryDetailFrame
    {
        public GSPTable tblDetail;
        public GEPSDataSource dsDetail;
        public GSPViewProviderItem vpiDetail;
        public GEPSGrid ggDetail;

        public GEPSQueryGridDetailFrame()
        {
            tblDetail = new GSPTable { Name = "tblDetail", Owner = this, Database = dbData };
            dsDetail = new GEPSDataSource { Name = "dsDetail", Owner = this };
            vpiDetail = new GSPViewProviderItem { Name = "vpiDetail", ViewProvider = tblDetail, Owner = dsDetail.ViewProviders };
            // Inserting at index 0 makes tblDetail the data source's first view provider, ahead of
            // any added later.
            dsDetail.ViewProviders.Insert(0, vpiDetail);
            ggDetail = new GEPSGrid { Name = "ggDetail", Dock = DockStyle.Fill, Owner = this, DataSource = dsDetail };
            Controls.Add(ggDetail);
        }

        /// <summary>
        /// This narrows the base Owner; it reads null when the owner is not a GEPSQueryFrame.
        /// </summary>
        public new GEPSQueryFrame Owner
        {
            get { return base.Owner as GEPSQueryFrame; }
            set { base.Owner = value; }
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The source is activated and rebuilt before the grid is turned on, so the grid starts
            // on loaded rows.
            dsDetail.Active();
            dsDetail.Rebuild();
            ggDetail.Active = true;
        }
    }
}
