using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// Read-only popup that lists the quantities related to a material plan line (EditRecord, SelectRecords): its model
    /// (smModule, PersistentValue/ModuleCode) is loaded with the parameters AddFilterParameters gives, and its first
    /// table is shown in ggData; quantity fields (names ending in SL) are scaled by UnitConversionFactor.
    /// </summary>
    public class GEPSCLJHBrowseRelateSLPopupFrame : GEPSPopupFrame
    {
        public GSPTable tblData;
        public GEPSDataSource dsData;
        public GEPSGrid ggData;

        public GEPSCLJHBrowseRelateSLPopupFrame()
        {
            tblData = new GSPTable(components) { Name = "tblData", Owner = this, Database = dbModule };
            dsData = new GEPSDataSource(components) { Name = "dsData", Owner = this };
            dsData.ViewProviders.Add(new GSPViewProviderItem { ViewProvider = tblData, Filter = "" });
            ggData = new GEPSGrid { Name = "ggData", Owner = this, DataSource = dsData, Dock = DockStyle.Fill };
            Controls.Add(ggData);
        }

        /// <summary>The plan line whose related quantities are shown.</summary>
        public IGSPRecord EditRecord { get; set; }
        public IGSPRecordList SelectRecords { get; set; }

        /// <summary>Factor from the listed quantities' unit to the plan's unit.</summary>
        protected virtual double UnitConversionFactor
        {
            get { return 1d; }
        }

        /// <summary>Parameters of the model (default: CLID of EditRecord when it has one).</summary>
        protected virtual void AddFilterParameters()
        {
            if (EditRecord != null && EditRecord.FindField("CLID") != null)
                GEPSDBUtils.AddFilterParameter(smModule, "CLID", EditRecord.GetAsString("CLID"), GEPDataType.ftInteger);
        }

        protected override void OnLoadData()
        {
            AddFilterParameters();
            LoadModel();
            IGSPDatabase LDatabase = smModule.ModelIntf.GetDatabases(0);
            if (string.IsNullOrEmpty(tblData.TableName) && LDatabase != null && LDatabase.Tables.Count > 0)
                tblData.TableName = LDatabase.Tables[0].Name;
            IGSPTable LTable = tblData.TableIntf;
            if (LTable != null && UnitConversionFactor != 1d)
                for (int i = 0; i < LTable.RecordCount; i++)
                    foreach (IGSPField LField in LTable[i].GetFields())
                        if (LField.FieldName.EndsWith("SL") && LField.DataType == TGSPDataType.dtFloat)
                            LField.AsFloat = LField.AsFloat * UnitConversionFactor;
            ShowData();
        }
    }
}
