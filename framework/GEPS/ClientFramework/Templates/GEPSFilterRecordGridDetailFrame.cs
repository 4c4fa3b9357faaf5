using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Server;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using GSPDatabase = Braletor.GSP.WinForm.GSPDatabase;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.ClientFramework.Templates
{
    /// <summary>A filter frame that edits one filter record (table BasicFilter of mdlFilter, data source dsFilter) in a
    /// record grid (fields from the .LEF settings file, else the table's fields). mdlFilter is the server's model when
    /// its PersistentValue names one; otherwise its tables come from the settings file Config/Module/ConfigPath/&lt;PersistentValue&gt;
    /// (Filter.GSP; tables and fields as in Schema.xml), or BasicFilter of the schema. Each table gets one record.</summary>
    [ToolboxItem(false)]
    public class GEPSFilterRecordGridDetailFrame : GEPSFilterDetailFrame
    {
        public const string CBasicFilter = "BasicFilter";

        protected GEPSModel mdlFilter;
        protected GSPModelProxy FilterModelProxy;
        protected GSPDatabase dbBasicFilter;
        protected GSPTable tblBasicFilter;
        protected GEPSDataSource dsFilter;
        protected GEPSRecordGrid grgFilter;

        public GEPSFilterRecordGridDetailFrame()
        {
            mdlFilter = new GEPSModel { Name = "mdlFilter", Owner = this };
            FilterModelProxy = new GSPModelProxy { Name = "FilterModel", Owner = this };
            dbBasicFilter = new GSPDatabase { Name = "dbBasicFilter", Owner = this, Model = FilterModelProxy };
            tblBasicFilter = new GSPTable { Name = "tblBasicFilter", Owner = this, Database = dbBasicFilter, TableName = CBasicFilter };
            dsFilter = new GEPSDataSource { Name = "dsFilter", Owner = this };
            GSPViewProviderItem LItem = new GSPViewProviderItem { Name = "vpiFilter", ViewProvider = tblBasicFilter, Filter = "" };
            dsFilter.ViewProviders.Insert(0, LItem);
            LItem.Owner = dsFilter.ViewProviders;
            grgFilter = new GEPSRecordGrid { Name = "grgFilter", Owner = this, Dock = DockStyle.Fill, PersistentValue = "Filter.lef" };
            grgFilter.DataSourceList.Add(new DataSourceItem { DataSource = dsFilter });
            Controls.Add(grgFilter);
        }

        /// <summary>The model whose tables the filter edits (set from mdlFilter when it loads).</summary>
        public GSPModelProxy FilterModel
        {
            get { return FilterModelProxy; }
        }

        public GSPModelProxy EditModel
        {
            get { return FilterModelProxy; }
        }

        /// <summary>The filter's tables (loaded first, so they are there before the frame is shown).</summary>
        public GSPDatabase FilterDB
        {
            get
            {
                LoadFilterModel();
                return dbBasicFilter;
            }
        }

        public GSPTable TblBasicFilter
        {
            get { return tblBasicFilter; }
        }

        public GEPSDataSource FilterDataSource
        {
            get { return dsFilter; }
        }

        /// <summary>The filter record (first record of BasicFilter).</summary>
        public IGSPRecord FilterRecord
        {
            get { return dsFilter.CurrentRecord ?? FilterTable[0]; }
        }

        private IGSPTable FilterTable
        {
            get { return FilterModelProxy.ModelIntf.TableByName(CBasicFilter); }
        }

        public GEPSRecordGrid FilterRecordGrid
        {
            get { return grgFilter; }
        }


        protected override void OnInitialize()
        {
            base.OnInitialize();
            LoadFilterModel();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            LoadFilterModel();
            dsFilter.Active();
            if (string.IsNullOrEmpty(grgFilter.ConfigPath))
                grgFilter.ConfigPath = ConfigPath ?? (Module == null ? null : Module.ConfigPath);
            grgFilter.Active = true;
        }

        private void LoadFilterModel()
        {
            if (!mdlFilter.Actived)
            {
                string LModule = mdlFilter.ConfigPath ?? (Module == null ? null : Module.ModuleCode);
                string LName = mdlFilter.PersistentValue;
                if (!string.IsNullOrEmpty(LName) && (GEPSServiceAgent.Server.FindQuery(LName) != null || GEPSServiceAgent.Server.FindQuery(LModule + "." + LName) != null))
                {
                    mdlFilter.ModuleCode = LModule;
                    mdlFilter.Active();
                }
                else
                    mdlFilter.ModelIntf = CreateFilterModel(SettingFile(string.IsNullOrEmpty(LName) ? "Filter.GSP" : LName));
                foreach (IGSPDatabase LDatabase in mdlFilter.ModelIntf.Databases)
                    foreach (IGSPTable LTable in LDatabase.Tables)
                        if (LTable.RecordCount == 0)
                            LTable.Append(LTable.NewRecord());
            }
            if (FilterModelProxy.ModelIntf != mdlFilter.ModelIntf)
                FilterModelProxy.ModelIntf = mdlFilter.ModelIntf;
            IGSPTable LFilter = mdlFilter.ModelIntf.FindTable(CBasicFilter);
            if (grgFilter.GridSetting.RecordSettings.Count == 0 && LFilter != null)
            {
                // Without a settings file (which replaces this) the grid shows the filter's fields but not its key.
                GSPDBRecordSetting LSetting = new GSPDBRecordSetting();
                foreach (IGSPFieldSchema LField in LFilter.TableSchema.FieldSchemas)
                    if (!string.Equals(LField.FieldName, LFilter.TableSchema.PrimaryKey, System.StringComparison.OrdinalIgnoreCase))
                        LSetting.FieldSettings.Add(new GSPDBRecordFieldSetting { EditFieldName = LField.FieldName, Caption = string.IsNullOrEmpty(LField.DisplayName) ? LField.FieldName : LField.DisplayName });
                grgFilter.GridSetting.RecordSettings.Add(LSetting);
            }
        }

        /// <summary>The settings file AName of the filter (its ConfigPath folder, else the module's; with or without
        /// the "MODULE." prefix); null when none.</summary>
        private string SettingFile(string AName)
        {
            foreach (string LFolder in new[] { ConfigPath, Module == null ? null : Module.ConfigPath })
                if (!string.IsNullOrEmpty(LFolder))
                {
                    string LShort = LFolder.StartsWith("MODULE.", System.StringComparison.OrdinalIgnoreCase) ? LFolder.Substring(7) : LFolder;
                    foreach (string LPath in new[] { LFolder, LShort, "MODULE." + LShort })
                    {
                        string LFile = Path.Combine(GEPSServiceAgent.Server.ConfigFolder, "Module", LPath, AName);
                        if (File.Exists(LFile))
                            return LFile;
                    }
                }
            return null;
        }

        /// <summary>A client-only model with the tables of the settings file (Schema.xml form), else BasicFilter.</summary>
        private static IGSPModel CreateFilterModel(string AFile)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            LModel.Name = "Filter";
            LModel.AllowLogCommand = false;
            if (AFile == null)
            {
                GEPSServiceAgent.LoadTable(LModel, CBasicFilter, "False", null);
                return LModel;
            }
            foreach (ServerTableSchema LSource in ServerSchema.Load(AFile).Tables.Values)
            {
                ServerTable LRows = new ServerTable(LSource.Name) { Key = LSource.Key };
                LRows.Fields.AddRange(LSource.Fields);
                GSPEngine.Instance().CreateTempTable(LSource.Name, LModel, GEPSServiceAgent.CreateTableSchema("", LRows)).Mode = TGSPMode.Normal;
            }
            return LModel;
        }
    }
}
