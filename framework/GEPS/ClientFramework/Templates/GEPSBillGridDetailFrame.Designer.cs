using System.Drawing;
using System.Windows.Forms;
using Braletor.C1Extension;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;

namespace Braletor.GEPS.ClientFramework.Templates
{
    partial class GEPSBillGridDetailFrame
    {
        // Data: the detail table (in the owner's database), its view of the current bill's rows, the grid's source.
        public GSPTable tblBillDetail;
        public GSPView vwBillDetail;
        public GSPViewProviderItem vpiBillDetail;
        public Braletor.GEPS.Data.GEPSDataSource dsBillDetail;
        public GSPFieldValueItem gspFieldValueItem1;

        // Layout: toolbar over the grid, context menu on the grid.
        public GEPSToolBar tbxDetail;
        public GEPSGrid ggBillDetail;
        public C1ContextMenuPlus pmBillDetail;

        // Actions and their commands (in alModuleDetail and c1chModuleDetail).
        public GSPInsertAction acAdd;
        public GEPSGridDeleteAction acDelete;
        public GSPGridExportExcelAction acExportExcel;
        public GSPGridImportExcelAction acImportExcel;
        public C1Command c1CommandAdd, c1CommandDelete, c1CommandExportExcel, c1ImportExcel;
        public C1CommandLink c1CommandLinkAdd, c1CommandLinkDelete, c1CommandLinkExportExcel, c1CommandLinkImportExcel;
        /// <summary>The toolbar's links when the page's own designer lists none (a designer lists the whole toolbar).</summary>
        protected readonly System.Collections.Generic.List<C1CommandLink> DefaultLinks = new System.Collections.Generic.List<C1CommandLink>();

        private void InitializeGridDetailComponent()
        {
            tblBillDetail = new GSPTable { Name = "tblBillDetail", Owner = this };
            vwBillDetail = new GSPView { Name = "vwBillDetail", Owner = this, Table = tblBillDetail, Filter = "BillID = @dsBillList.ID" };
            dsBillDetail = new Braletor.GEPS.Data.GEPSDataSource { Name = "dsBillDetail", Owner = this };
            vpiBillDetail = new GSPViewProviderItem { Name = "vpiBillDetail", ViewProvider = vwBillDetail, Owner = dsBillDetail.ViewProviders };
            dsBillDetail.ViewProviders.Insert(0, vpiBillDetail);
            gspFieldValueItem1 = new GSPFieldValueItem { FieldName = "BillID", FieldVal = "@dsBillList.ID" };

            alModuleDetail.BeginInit();
            c1chModuleDetail.BeginInit();
            SuspendLayout();

            ggBillDetail = new GEPSGrid { Name = "ggBillDetail", Dock = DockStyle.Fill, Owner = this, DataSource = dsBillDetail, EnableExpr = "@dsModule.CanModify", PersistentValue = "Detail.GSF" };
            tbxDetail = new GEPSToolBar { Name = "tbxDetail", Dock = DockStyle.Top, CommandHolder = c1chModuleDetail };
            pmBillDetail = new C1ContextMenuPlus { Name = "pmBillDetail" };

            acAdd = new GSPInsertAction { Name = "acAdd", Owner = this, DataSource = dsBillDetail, ViewProvider = vwBillDetail, Text = "增加", ToolTipText = "增加", EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillList)" };
            acAdd.FieldValues.Add(gspFieldValueItem1);
            acDelete = new GEPSGridDeleteAction { Name = "acDelete", Owner = this, Grid = ggBillDetail, DataSource = dsBillDetail, Text = "删除", ToolTipText = "删除", EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillDetail)" };
            acExportExcel = new GSPGridExportExcelAction { Name = "acExportExcel", Owner = this, Grid = ggBillDetail, Text = "导出Excel", ToolTipText = "导出Excel" };
            acImportExcel = new GSPGridImportExcelAction { Name = "acImportExcel", Owner = this, Grid = ggBillDetail, Text = "导入Excel", ToolTipText = "导入Excel", EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillList)", AutoExecuteTarget = false };
            acImportExcel.ExecuteInsertRecord += acImportExcel_ExecuteInsertRecord;
            acImportExcel.Executing += (ASender, AArgs) => OnImportExcel();

            c1CommandAdd = NewCommand(alModuleDetail, c1chModuleDetail, acAdd, out c1CommandLinkAdd);
            c1CommandDelete = NewCommand(alModuleDetail, c1chModuleDetail, acDelete, out c1CommandLinkDelete);
            c1CommandExportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acExportExcel, out c1CommandLinkExportExcel);
            c1ImportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acImportExcel, out c1CommandLinkImportExcel);
            DefaultLinks.AddRange(new C1CommandLink[] { c1CommandLinkAdd, c1CommandLinkDelete });
            pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkExportExcel, c1CommandLinkImportExcel });
            c1chModuleDetail.SetC1ContextMenu(ggBillDetail, pmBillDetail);
            c1chModuleDetail.Commands.Add(pmBillDetail);

            Controls.Add(ggBillDetail);
            Controls.Add(tbxDetail);
            Name = "GEPSBillGridDetailFrame";
            Size = new Size(600, 300);
            alModuleDetail.EndInit();
            c1chModuleDetail.EndInit();
            ResumeLayout(false);
        }
    }
}
