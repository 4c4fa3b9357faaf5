/*
 * Builds a pivot-grid query page in code. The constructor chains tblData into dsData through the
 * view provider vpiData and binds gdsData to dsData. On each data load, tblData may first take a
 * table name from the query model. The data source is then activated, rebuilt and rebound, so the
 * grid shows the freshly loaded rows.
 */
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using DevExpress.XtraPivotGrid;

namespace Braletor.GEPS.ClientFramework.Templates.Module
{
    /// <summary>Query result page shown as a pivot: the rows of tblData (in the page's query model) summed over the
    /// pivot Fields the subclass places in the row, column and data areas.</summary>
    public class GEPSQueryPivotGridDetailFrame : GEPSQueryDetailFrame
    {
        public GSPTable tblData;
        public GEPSDataSource dsData;
        public GSPViewProviderItem vpiData;
        public GEPSPivotGrid gdsData;

        public GEPSQueryPivotGridDetailFrame()
        {
            tblData = new GSPTable { Name = "tblData", Owner = this, Database = dbData };
            dsData = new GEPSDataSource { Name = "dsData", Owner = this };
            vpiData = new GSPViewProviderItem { Name = "vpiData", ViewProvider = tblData, Owner = dsData.ViewProviders };
            // Inserted at index 0, so tblData is the first view provider of dsData.
            dsData.ViewProviders.Insert(0, vpiData);
            gdsData = new GEPSPivotGrid { Name = "gdsData", Dock = DockStyle.Fill, DataSource = dsData };
            Controls.Add(gdsData);
        }

        public PivotGridFieldCollection Fields
        {
            get { return gdsData.Fields; }
        }

        protected internal override void OnLoadData()
        {
            base.OnLoadData();
            // A TableName set in advance wins. The lookup runs only while the name is empty and a
            // model exists, and it stops at the first database that has any table, taking that
            // database's first table.
            if (string.IsNullOrEmpty(tblData.TableName) && smData.ModelIntf != null)
                foreach (Braletor.GSP.Core.IGSPDatabase LDatabase in smData.ModelIntf.Databases)
                    if (LDatabase.Tables.Count > 0)
                    {
                        tblData.TableName = LDatabase.Tables[0].Name;
                        break;
                    }
            dsData.Active();
            dsData.Rebuild();
            gdsData.DataSource = dsData;
            gdsData.Refresh();
        }
    }
}
