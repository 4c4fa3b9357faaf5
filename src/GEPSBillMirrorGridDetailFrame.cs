/*
 * Shows a mirror table of the current bill in a grid and offers Excel export from its context
 * menu. The constructor wires tblData into vpiData, dsData and ggData, adds a toolbar, and binds
 * the export command to acExportExcel through the action list. MirrorTableNames adds TableName so
 * that the mirror load includes that table. After each mirror reload, OnAfterReloadMirrorModel
 * picks a table and grid settings if none are set, activates the data, and adds any child tables
 * the grid settings name. Finally it activates the actions.
 */
using System.Windows.Forms;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business
{
    /// <summary>Mirror detail page with a grid: ggData shows the mirror table TableName (tblData in dbData; none named:
    /// the definition's first table) of the current bill; changes of the tables given to AttachSyncTableTrigger go into the bill's model.</summary>
    public class GEPSBillMirrorGridDetailFrame : GEPSBillMirrorDetailFrame
    {
        public GSPTable tblData;
        public GSPViewProviderItem vpiData;
        public GEPSDataSource dsData;
        public GEPSToolBar tbxDetail;
        public GEPSGrid ggData;
        public C1ContextMenuPlus pmHZBillDetail;
        public GSPGridExportExcelAction acExportExcel;
        public C1Command c1ExportCommand, c1HZCommand;
        public C1CommandLink c1ExportCommandLink;

        public GEPSBillMirrorGridDetailFrame()
        {
            // These are paired with EndInit and ResumeLayout at the end of the constructor, so the
            // controls and actions are set up before layout and action initialisation run.
            alModuleDetail.BeginInit();
            SuspendLayout();
            tblData = new GSPTable { Name = "tblData", Owner = this, Database = dbData };
            dsData = new GEPSDataSource { Name = "dsData", Owner = this };
            // vpiData is inserted at index 0 as the first provider. Child providers added after a
            // reload refer to it through MasterIndex.
            vpiData = new GSPViewProviderItem { Name = "vpiData", ViewProvider = tblData, Owner = dsData.ViewProviders };
            dsData.ViewProviders.Insert(0, vpiData);
            ggData = new GEPSGrid { Name = "ggData", Dock = DockStyle.Fill, Owner = this, DataSource = dsData };
            tbxDetail = new GEPSToolBar { Name = "tbxDetail", Dock = DockStyle.Top, CommandHolder = c1chModuleDetail };
            pmHZBillDetail = new C1ContextMenuPlus { Name = "pmHZBillDetail" };
            // c1HZCommand is the same object as the context menu, not a separate command.
            c1HZCommand = pmHZBillDetail;
            acExportExcel = new GSPGridExportExcelAction { Name = "acExportExcel", Owner = this, Grid = ggData, Text = "导出Excel", ToolTipText = "导出Excel" };
            c1ExportCommand = new C1Command { Name = "c1ExportCommand", Text = acExportExcel.Text };
            c1chModuleDetail.Commands.Add(c1ExportCommand);
            c1chModuleDetail.Commands.Add(pmHZBillDetail);
            alModuleDetail.Actions.Add(acExportExcel);
            // Clicking the command, on the toolbar or in the menu, runs the grid export.
            alModuleDetail.SetAction(c1ExportCommand, acExportExcel);
            c1ExportCommandLink = new C1CommandLink(c1ExportCommand) { ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image };
            pmHZBillDetail.CommandLinks.Add(c1ExportCommandLink);
            c1chModuleDetail.SetC1ContextMenu(ggData, pmHZBillDetail);
            // The toolbar is added last, so WinForms docks it first at the top and the grid fills
            // the rest.
            Controls.Add(ggData);
            Controls.Add(tbxDetail);
            alModuleDetail.EndInit();
            ResumeLayout(false);
        }

        /// <summary>The mirror table the grid shows.</summary>
        public string TableName
        {
            // The name lives on tblData, so setting it rebinds the grid's table.
            get { return tblData.TableName; }
            set { tblData.TableName = value; }
        }

        public string DatabaseName { get; set; }

        public string Instructions { get; set; }

        public GEPSDataSource DataSource
        {
            get { return dsData; }
        }

        public GSPDBGrid Grid
        {
            get { return ggData; }
        }

        public GSPDBParams Parameters
        {
            get { return smData.Parameters; }
        }

        public string ModuleSubModelID(string AName)
        {
            return MasterFrame.ModuleSubModelID(AName);
        }

        protected override System.Collections.Generic.IEnumerable<string> MirrorTableNames()
        {
            // The name is added only if it is missing, compared case-insensitively. For example,
            // base ["HT"] with TableName "ht" stays ["HT"].
            System.Collections.Generic.List<string> LNames = new System.Collections.Generic.List<string>(base.MirrorTableNames());
            if (!string.IsNullOrEmpty(TableName) && !LNames.Exists(n => string.Equals(n, TableName, System.StringComparison.OrdinalIgnoreCase)))
                LNames.Add(TableName);
            return LNames;
        }

        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            if (string.IsNullOrEmpty(TableName) && MirrorQuery() != null)
                TableName = MirrorQuery().Tables[0].Name; // a page that names no table shows its definition's first
            // For example, a model file X.GSM gives grid settings X.GSF.
            if (string.IsNullOrEmpty(ggData.PersistentValue) && !string.IsNullOrEmpty(smData.PersistentValue))
                ggData.PersistentValue = System.IO.Path.ChangeExtension(smData.PersistentValue, ".GSF"); // the definition's grid settings
            // The data source is activated and rebuilt before the grid, so the grid binds to
            // loaded views.
            dsData.Active();
            dsData.Rebuild();
            ggData.Active = true;
            // a further table of the grid settings shows its rows under the rows of the one before (by the field referring to it)
            for (int i = dsData.ViewProviders.Count; i < ggData.GridSetting.TableSettings.Count && smData.ModelIntf.FindTable(ggData.GridSetting.TableSettings[i].RefTableName ?? "") != null; i++)
            {
                // The loop starts at the current provider count and stops at the first table
                // setting whose table is not in the model. For example, with three table settings
                // and one provider, i=1 adds a table under provider 0 and i=2 adds one under
                // provider 1.
                GSPTable LTable = new GSPTable { Owner = this, Database = dbData, TableName = ggData.GridSetting.TableSettings[i].RefTableName };
                dsData.ViewProviders.Add(new GSPViewProviderItem { ViewProvider = LTable, MasterIndex = i - 1 });
                dsData.Active();
                dsData.Rebuild();
                // Each added provider needs a rebuild and a rebind before the next one can be
                // chained to it.
                ggData.ReBind(true, true);
            }
            // The actions are activated last, once the grid is bound.
            alModuleDetail.Active();
        }
    }
}
