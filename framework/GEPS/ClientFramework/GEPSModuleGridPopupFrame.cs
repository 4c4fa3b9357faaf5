/*
 * A popup picker that lists one table's rows in a grid and returns the grid's current row as the
 * pick. The constructor chains TblDataPopup into VpiDataPopup, which dsDataPopup feeds to ggData,
 * and ties the OK and Cancel buttons to actions that call DoOK and DoCancel. OnLoadConfig fills in
 * the module, table and filter from settings only where they are still empty.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using GSPTable = Braletor.GSP.WinForm.GSPTable;

namespace Braletor.GEPS.ClientFramework
{
    /// <summary>Popup frame with a grid of TblDataPopup: the picked record is the current row (OK, double click).</summary>
    public class GEPSModuleGridPopupFrame : GEPSPopupFrame
    {
        public GSPTable TblDataPopup;
        public GSPViewProviderItem VpiDataPopup;
        public GEPSDataSource dsDataPopup;
        public GEPSGrid ggData;
        public GSPAction AcOKPopup, AcCancelPopup;
        public Panel panelGrid, panel1;
        public Button btnOK, btnCancel;

        public GEPSModuleGridPopupFrame()
        {
            // The table is created without a table name, so OnLoadConfig normally supplies it from
            // the TableName setting.
            TblDataPopup = new GSPTable(components) { Name = "TblDataPopup", Owner = this, Database = dbModule };
            VpiDataPopup = new GSPViewProviderItem { ViewProvider = TblDataPopup, Filter = "" };
            dsDataPopup = new GEPSDataSource(components) { Name = "dsDataPopup", Owner = this };
            dsDataPopup.ViewProviders.Add(VpiDataPopup);
            AcOKPopup = new GSPAction(components) { Name = "AcOKPopup", Owner = this, Text = "确定" };
            AcOKPopup.Executing += (s, e) => DoOK(true);
            AcCancelPopup = new GSPAction(components) { Name = "AcCancelPopup", Owner = this, Text = "取消" };
            AcCancelPopup.Executing += (s, e) => DoCancel();
            alModule.Actions.Add(AcOKPopup);
            alModule.Actions.Add(AcCancelPopup);
            // Layout is suspended while the controls are built, and ResumeLayout(false) at the end
            // does not force an immediate layout pass.
            SuspendLayout();
            ggData = new GEPSGrid { Name = "ggData", Owner = this, DataSource = dsDataPopup, Dock = DockStyle.Fill };
            panelGrid = new Panel { Name = "panelGrid", Dock = DockStyle.Fill };
            panelGrid.Controls.Add(ggData);
            btnOK = new Button { Name = "btnOK", Text = "确定", Location = new System.Drawing.Point(5, 6) };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(88, 6) };
            Panel LButtons = new Panel { Dock = DockStyle.Right, Width = 170 };
            LButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Bottom, Height = 36 };
            panel1.Controls.Add(LButtons);
            // The Fill panel is added before the Bottom panel, so panel1 docks first and panelGrid
            // takes the remaining space above the buttons.
            Controls.Add(panelGrid);
            Controls.Add(panel1);
            alModule.SetAction(btnOK, AcOKPopup);
            alModule.SetAction(btnCancel, AcCancelPopup);
            ResumeLayout(false);
        }

        /// <summary>Settings ModuleCode (what smModule loads), TableName (the rows offered) and Filter (of those rows), where the frame has none;
        /// DataGridSetting (the form of a .GSF file): the grid's columns.</summary>
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // Values already set in code win over the settings, because each setting is read only
            // when its target is empty.
            if (string.IsNullOrEmpty(ModuleCode))
                ModuleCode = GetConfigStrVal("ModuleCode", "");
            if (string.IsNullOrEmpty(TblDataPopup.TableName))
                TblDataPopup.TableName = GetConfigStrVal("TableName", "");
            if (string.IsNullOrEmpty(VpiDataPopup.Filter))
                VpiDataPopup.Filter = GetConfigStrVal("Filter", "");
            // The column layout comes from the DataGridSetting node, and it is applied here,
            // during configuration, before any data is loaded.
            GEPSClientUtils.LoadGridSettingFromConfig(GetConfigNode("DataGridSetting"), ggData);
        }

        public override IGSPRecordList GetSelectedRecords()
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            // With no current row, for example in an empty view, the list is empty, so the result
            // holds at most one record.
            if (dsDataPopup.CurrentRecord != null)
                LList.Add(dsDataPopup.CurrentRecord);
            return LList;
        }

        public override IGSPRecordList GetSourceRecords()
        {
            IGSPRecordList LList = GSPEngine.Instance().CreateRecordList();
            // Rows are copied in the view's order with VpiDataPopup.Filter applied, and a view
            // that is not yet built gives an empty list.
            if (VpiDataPopup.View != null)
                for (int i = 0; i < VpiDataPopup.View.RecordCount; i++)
                    LList.Add(VpiDataPopup.View[i]);
            return LList;
        }
    }
}
