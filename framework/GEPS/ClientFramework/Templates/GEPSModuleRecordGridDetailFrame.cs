using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>Detail page of a module frame showing one record as a form (grgDetail: field per row) of DataSource,
    /// which the subclass sets (a data source over the owner's model).</summary>
    public class GEPSModuleRecordGridDetailFrame : GEPSModuleDetailFrame
    {
        private GEPSDataSource FDataSource;

        public GEPSRecordGrid grgDetail;

        public GEPSModuleRecordGridDetailFrame()
        {
            grgDetail = new GEPSRecordGrid { Name = "grgDetail", Dock = DockStyle.Fill, Owner = this };
            Controls.Add(grgDetail);
        }

        /// <summary>The data source whose current record the grid shows.</summary>
        public GEPSDataSource DataSource
        {
            get { return FDataSource; }
            set
            {
                FDataSource = value;
                grgDetail.DataSourceList.Clear();
                if (value != null)
                    grgDetail.DataSourceList.Add(new DataSourceItem { Name = value.Name, DataSource = value });
            }
        }

        public GEPSRecordGrid Grid
        {
            get { return grgDetail; }
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            if (FDataSource != null)
                FDataSource.Active();
            grgDetail.Active = true;
        }
    }
}
