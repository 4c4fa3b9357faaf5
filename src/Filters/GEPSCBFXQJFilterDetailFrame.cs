/*
 * Edits a cost-analysis period as one record in the table CBFXQJ of dbFilter, shown in a record
 * grid. The constructor binds tblFilter through dsFilter to grgFilter, with a caption for each of
 * the four fields. OnLoadData creates the table as a temporary table in the filter model if the
 * model lacks it, seeds a default row, and then activates the data source and the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>Cost analysis period filter: start and end year and month (dsFilter.KSNF, KSYF, JSNF, JSYF), from
    /// January of this year to this month at first.</summary>
    [ToolboxItem(false)]
    public class GEPSCBFXQJFilterDetailFrame : GEPSFilterDetailFrame
    {
        private readonly Braletor.GSP.WinForm.GSPTable tblFilter;
        private readonly GEPSDataSource dsFilter;
        private readonly GEPSRecordGrid grgFilter;

        public GEPSCBFXQJFilterDetailFrame()
        {
            // This TableName must match the temporary table that OnLoadData creates.
            tblFilter = new Braletor.GSP.WinForm.GSPTable { Name = "tblFilter", Owner = this, Database = dbFilter, TableName = "CBFXQJ" };
            dsFilter = new GEPSDataSource { Name = "dsFilter", Owner = this };
            GSPViewProviderItem LItem = new GSPViewProviderItem { Name = "vpiFilter", ViewProvider = tblFilter, Filter = "" };
            dsFilter.ViewProviders.Insert(0, LItem);
            LItem.Owner = dsFilter.ViewProviders;
            grgFilter = new GEPSRecordGrid { Name = "grgFilter", Owner = this, Dock = DockStyle.Fill };
            grgFilter.DataSourceList.Add(new DataSourceItem { DataSource = dsFilter });
            GSPDBRecordSetting LSetting = new GSPDBRecordSetting();
            // Each entry is "field:caption", split at the colon. For example, "KSNF:开始年份" gives
            // the field KSNF with the caption 开始年份.
            foreach (string LField in new[] { "KSNF:开始年份", "KSYF:开始月份", "JSNF:结束年份", "JSYF:结束月份" })
                LSetting.FieldSettings.Add(new GSPDBRecordFieldSetting { EditFieldName = LField.Split(':')[0], Caption = LField.Split(':')[1] });
            grgFilter.GridSetting.RecordSettings.Add(LSetting);
            Controls.Add(grgFilter);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            IGSPModel LModel = dbFilter.Model.ModelIntf;
            // The table is created only when the model does not have it, so a later load keeps the
            // values the user has edited.
            if (LModel.FindTable("CBFXQJ") == null)
            {
                // The schema has an integer key ID and the four integer period fields.
                ServerTable LRows = new ServerTable("CBFXQJ") { Key = "ID" };
                LRows.Fields.Add(new ServerField("ID", "int"));
                foreach (string LName in new[] { "KSNF", "KSYF", "JSNF", "JSYF" })
                    LRows.Fields.Add(new ServerField(LName, "int"));
                IGSPTable LTable = GSPEngine.Instance().CreateTempTable("CBFXQJ", LModel, GEPSServiceAgent.CreateTableSchema("CBFXQJ", LRows));
                LTable.Mode = TGSPMode.Normal;
                // The default row uses the server's date. For a server date in May, it gives KSNF
                // and JSNF as that year, KSYF as 1 and JSYF as 5.
                DateTime LToday = GEPSServiceAgent.ServerDateTime;
                IGSPRecord LRecord = LTable.NewRecord();
                LRecord.SetAsInteger("KSNF", LToday.Year);
                LRecord.SetAsInteger("KSYF", 1);
                LRecord.SetAsInteger("JSNF", LToday.Year);
                LRecord.SetAsInteger("JSYF", LToday.Month);
                LTable.Append(LRecord);
            }
            // The data source is activated only after the table exists, so the grid binds to it.
            dsFilter.Active();
            grgFilter.Active = true;
        }
    }
}
