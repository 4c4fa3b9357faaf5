/*
 * Shows a master grid over the CLMXZ table and, below it, a detail grid over DJMXZ rows filtered
 * by the view expression CLID=@dsMaster.CLID. As a result, the current master row decides which
 * rows the detail grid lists. Both grids keep their layout in files and get a context menu in the
 * inherited c1chModuleDetail. Double-clicking a detail row opens the bill it refers to through
 * BrowseCurrentBill.
 */
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.CLSJZ
{
    [ToolboxItem(false)]
    public class GEPSWZTZCLMXDetailFrame : GEPSQueryDetailFrame
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These fields are protected internal so that subclasses and this assembly can reach the
        /// grids and data objects.
        /// </summary>
        protected internal System.Windows.Forms.SplitContainer splitContainer1;
        protected internal GEPSGrid ggMaster;
        protected internal GEPSGrid ggDetail;
        protected internal GSPTable tblMaster;
        protected internal GSPTable tblDetail;
        protected internal GEPSDataSource dsMaster;
        protected internal GEPSDataSource dsDetail;
        protected internal GSPViewProviderItem vpiMaster;
        protected internal GSPViewProviderItem vpiDetail;
        protected internal C1ContextMenuPlus cmMaster;
        protected internal C1ContextMenuPlus cmDetail;
        protected internal GSPView vwDetail;

        public GEPSWZTZCLMXDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the bill of the current detail row, passing its DJID as a one-element array along
        /// with the row's ModuleCode. It does nothing when the grid has no rows or when ModuleCode
        /// is null or empty.
        /// </summary>
        public void BrowseCurrentBill()
        {
            if (ggDetail.RowCount <= 0)
            {
                return;
            }
            int t_didOld = ggDetail.GetCurRecord().GetAsInteger("DJID");
            string t_moduleCode = ggDetail.GetCurRecord().GetAsString("ModuleCode");
            if (!string.IsNullOrEmpty(t_moduleCode))
            {
                GEPSModuleUtils.BrowseBill(t_moduleCode, new int[] { t_didOld }, ModuleContext);
            }
        }

        private void dsMaster_RecordChanged(object sender, RecordChangeEventArgs e)
        {

        }

        private void ggDetail_DoubleClickEvents(object sender, EventArgs e)
        {
            BrowseCurrentBill();
        }

        /// <summary>
        /// The grids are switched on only after the base class has loaded data.
        /// </summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();

            ggMaster.Active = true;
            ggDetail.Active = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Chains each grid to its data: ggMaster→dsMaster→vpiMaster→tblMaster (CLMXZ) and
        /// ggDetail→dsDetail→vpiDetail→vwDetail→tblDetail (DJMXZ). Both tables use the inherited
        /// dbData.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ggMaster = new GEPSGrid();
            this.dsMaster = new GEPSDataSource();
            this.vpiMaster = new GSPViewProviderItem();
            this.tblMaster = new GSPTable();
            this.ggDetail = new GEPSGrid();
            this.dsDetail = new GEPSDataSource();
            this.vpiDetail = new GSPViewProviderItem();
            this.vwDetail = new GSPView();
            this.tblDetail = new GSPTable();
            this.cmMaster = new C1ContextMenuPlus();
            this.cmDetail = new C1ContextMenuPlus();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.cmMaster);
            this.c1chModuleDetail.Commands.Add(this.cmDetail);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.ggMaster);
            this.splitContainer1.Panel2.Controls.Add(this.ggDetail);
            this.splitContainer1.Size = new System.Drawing.Size(532, 439);
            this.splitContainer1.SplitterDistance = 177;
            this.splitContainer1.TabIndex = 0;
            // 
            // ggMaster
            // 
            this.ggMaster.AutoClipbrd = false;
            this.c1chModuleDetail.SetC1ContextMenu(this.ggMaster, this.cmMaster);
            this.ggMaster.ConfigPath = null;
            this.ggMaster.DataSource = this.dsMaster;
            this.ggMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggMaster.EnableExpr = null;
            this.ggMaster.ExtendObject = null;
            this.ggMaster.GridName = "主表";
            this.ggMaster.imageList = null;
            this.ggMaster.InLoadRowState = false;
            this.ggMaster.Location = new System.Drawing.Point(0, 0);
            this.ggMaster.Name = "ggMaster";
            this.ggMaster.Owner = this;
            this.ggMaster.PersistentStyle = PersistentStyle.File;
            this.ggMaster.PersistentValue = "Master.GSF";
            this.ggMaster.ReadonlyExpr = null;
            this.ggMaster.Size = new System.Drawing.Size(532, 177);
            this.ggMaster.TabIndex = 0;
            this.ggMaster.Text = "gspdbGrid1";
            this.ggMaster.VisibleExpr = null;
            // 
            // dsMaster
            // 
            this.dsMaster.Name = "dsMaster";
            this.dsMaster.Owner = this;
            this.dsMaster.ViewProviders.Insert(0, this.vpiMaster);
            this.dsMaster.RecordChanged += new RecordChangeEventHandler(this.dsMaster_RecordChanged);
            // 
            // vpiMaster
            // 
            this.vpiMaster.Filter = "";
            this.vpiMaster.ForeignKeyFieldName = "";
            this.vpiMaster.MasterPrimaryKeyFieldName = "";
            this.vpiMaster.Name = "vpiMaster";
            this.vpiMaster.Owner = this.dsMaster.ViewProviders;
            this.vpiMaster.ParentKeyFieldName = "";
            this.vpiMaster.PrimaryKeyFieldName = "";
            this.vpiMaster.ViewProvider = this.tblMaster;
            // 
            // tblMaster
            // 
            this.tblMaster.Database = this.dbData;
            this.tblMaster.Name = "tblMaster";
            this.tblMaster.Owner = this;
            this.tblMaster.TableName = "CLMXZ";
            // 
            // ggDetail
            // 
            this.ggDetail.AutoClipbrd = false;
            this.c1chModuleDetail.SetC1ContextMenu(this.ggDetail, this.cmDetail);
            this.ggDetail.ConfigPath = null;
            this.ggDetail.DataSource = this.dsDetail;
            this.ggDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDetail.EnableExpr = null;
            this.ggDetail.ExtendObject = null;
            this.ggDetail.GridName = "细表";
            this.ggDetail.imageList = null;
            this.ggDetail.InLoadRowState = false;
            this.ggDetail.Location = new System.Drawing.Point(0, 0);
            this.ggDetail.Name = "ggDetail";
            this.ggDetail.Owner = this;
            this.ggDetail.PersistentStyle = PersistentStyle.File;
            this.ggDetail.PersistentValue = "Detail.GSF";
            this.ggDetail.ReadonlyExpr = null;
            this.ggDetail.Size = new System.Drawing.Size(532, 258);
            this.ggDetail.TabIndex = 0;
            this.ggDetail.Text = "gspdbGrid2";
            this.ggDetail.VisibleExpr = null;
            this.ggDetail.DoubleClickEvents += new GSPDBCustomGrid.GSPGridNotifyHandler(this.ggDetail_DoubleClickEvents);
            // 
            // dsDetail
            // 
            this.dsDetail.Name = "dsDetail";
            this.dsDetail.Owner = this;
            this.dsDetail.ViewProviders.Insert(0, this.vpiDetail);
            // 
            // vpiDetail
            // 
            this.vpiDetail.Filter = "";
            this.vpiDetail.ForeignKeyFieldName = "";
            this.vpiDetail.MasterPrimaryKeyFieldName = "";
            this.vpiDetail.Name = "vpiDetail";
            this.vpiDetail.Owner = this.dsDetail.ViewProviders;
            this.vpiDetail.ParentKeyFieldName = "";
            this.vpiDetail.PrimaryKeyFieldName = "";
            this.vpiDetail.ViewProvider = this.vwDetail;
            // 
            // vwDetail
            // 
            this.vwDetail.Filter = "CLID=@dsMaster.CLID";
            this.vwDetail.Name = "vwDetail";
            this.vwDetail.Owner = this;
            this.vwDetail.Table = this.tblDetail;
            // 
            // tblDetail
            // 
            this.tblDetail.Database = this.dbData;
            this.tblDetail.Name = "tblDetail";
            this.tblDetail.Owner = this;
            this.tblDetail.TableName = "DJMXZ";
            // 
            // cmMaster
            // 
            this.cmMaster.Name = "cmMaster";
            this.cmMaster.Tag = null;
            this.cmMaster.VisualStyleBase = VisualStyle.Office2010Blue;
            // 
            // cmDetail
            // 
            this.cmDetail.Name = "cmDetail";
            this.cmDetail.Tag = null;
            this.cmDetail.VisualStyleBase = VisualStyle.Office2010Blue;
            // 
            // GEPSWZTZCLMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "GEPSWZTZCLMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
