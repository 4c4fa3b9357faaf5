using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.ClientFramework.Templates
{
    public partial class GEPSModuleGridFrame
    {
        /// <summary>The grid of the main table and its insert/delete/import/export commands.</summary>
        private void InitializeComponent()
        {
            this.tblData = new Braletor.GSP.WinForm.GSPTable();
            this.dsData = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.c1pmGrid = new C1.Win.C1Command.C1ContextMenu();
            this.acInsert = new GSPInsertAction();
            this.acDelete = new GSPDeleteAction();
            this.acImportExcel = new Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction();
            this.acExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.c1CommandInsert = new C1.Win.C1Command.C1Command();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandImportExcel = new C1.Win.C1Command.C1Command();
            this.c1CommandExportExcel = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkInsert = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkImportExcel = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkExportExcel = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkGridInsert = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkGridDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkGridImport = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkGridExport = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkSave = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkCancel = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            this.tblData.Name = "tblData";
            this.tblData.Owner = this;
            this.tblData.Database = this.dbModule;
            this.vpiData.Name = "vpiData";
            this.vpiData.ViewProvider = this.tblData;
            this.dsData.Name = "dsData";
            this.dsData.Owner = this;
            this.dsData.ViewProviders.Add(this.vpiData);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.DataSource = this.dsData;
            this.ggData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggData.Location = new System.Drawing.Point(0, 48);
            this.ggData.Size = new System.Drawing.Size(766, 402);
            this.ggData.TabIndex = 1;
            this.ggData.PersistentValue = "Data.GSF";
            this.c1pmGrid.Name = "c1pmGrid";
            this.acInsert.Name = "acInsert";
            this.acInsert.Owner = this;
            this.acInsert.Text = "新增";
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除";
            this.acImportExcel.Name = "acImportExcel";
            this.acImportExcel.Owner = this;
            this.acImportExcel.Text = "导入Excel";
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出Excel";
            this.acInsert.DataSource = this.dsData;
            this.acInsert.EnableExpr = "@dsModule.CanAdd";
            this.acDelete.DataSource = this.dsData;
            this.acDelete.EnableExpr = "@dsModule.CanDelete";
            this.acDelete.ConfirmMsg = "确定要删除当前记录吗？";
            this.acImportExcel.Grid = this.ggData;
            this.acImportExcel.EnableExpr = "@dsModule.CanAdd";
            this.acExportExcel.Grid = this.ggData;
            this.acInsert.BeforeInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeInsertEventHandler(this.acInsert_BeforeInsert);
            this.c1CommandInsert.Name = "c1CommandInsert";
            this.c1CommandInsert.Text = "新增";
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandImportExcel.Name = "c1CommandImportExcel";
            this.c1CommandImportExcel.Text = "导入Excel";
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandExportExcel.Name = "c1CommandExportExcel";
            this.c1CommandExportExcel.Text = "导出Excel";
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandLinkInsert.Command = this.c1CommandInsert;
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkImportExcel.Command = this.c1CommandImportExcel;
            this.c1CommandLinkExportExcel.Command = this.c1CommandExportExcel;
            this.c1CommandLinkGridInsert.Command = this.c1CommandInsert;
            this.c1CommandLinkGridDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkGridImport.Command = this.c1CommandImportExcel;
            this.c1CommandLinkGridExport.Command = this.c1CommandExportExcel;
            this.c1CommandLinkSave.Command = this.c1commandSave;
            this.c1CommandLinkCancel.Command = this.c1commandCancel;
            this.Controls.Add(this.ggData);
            this.Controls.SetChildIndex(this.ggData, 0);
            this.Name = "GEPSModuleGridFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
        }

        public Braletor.GSP.WinForm.GSPTable tblData;
        public Braletor.GEPS.Data.GEPSDataSource dsData;
        public Braletor.GSP.WinForm.GSPViewProviderItem vpiData;
        public Braletor.GEPS.Controls.GEPSGrid ggData;
        public C1.Win.C1Command.C1ContextMenu c1pmGrid;
        public GSPInsertAction acInsert;
        public GSPDeleteAction acDelete;
        public Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction acImportExcel;
        public Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acExportExcel;
        public C1.Win.C1Command.C1Command c1CommandInsert;
        public C1.Win.C1Command.C1Command c1CommandDelete;
        public C1.Win.C1Command.C1Command c1CommandImportExcel;
        public C1.Win.C1Command.C1Command c1CommandExportExcel;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkInsert;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkImportExcel;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkExportExcel;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkGridInsert;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkGridDelete;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkGridImport;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkGridExport;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkSave;
        public C1.Win.C1Command.C1CommandLink c1CommandLinkCancel;
    }
}
