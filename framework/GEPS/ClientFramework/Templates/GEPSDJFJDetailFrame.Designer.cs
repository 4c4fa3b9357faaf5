using System.Drawing;
using System.Windows.Forms;
using Braletor.C1Extension;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Action = Braletor.GSP.WinForm.Actions.Action;

namespace Braletor.GEPS.ClientFramework.Templates
{
    partial class GEPSDJFJDetailFrame
    {
        // Data: the attachment rows of the current bill (DJ_FJ by DJID), the file records, the attachment folders.
        public GSPTable tblBillDetail;
        public GSPView vwBillDetail;
        public GSPViewProviderItem vpiBillDetail;
        public GEPSDataSource dsBillDetail;
        public GSPFieldValueItem gspFieldValueItem1, gspFieldValueItem2;
        public GSPTable tblFileInfo;
        public GSPTable tblFJML;

        // Layout: folder tree left (hidden unless a subclass shows it), toolbar and grid right.
        public SplitContainerControl sccDirectory;
        public Panel panel1, panel2;
        public TreeView gtvFJML;
        public GEPSToolbarDock tbdDetail;
        public GEPSToolBar tbxDetail;
        public GEPSPanel gepsPanel1;
        public GSPDBGrid ggBillDetail;
        public C1ContextMenuPlus pmBillDetail;

        // Actions, commands and links.
        public GSPInsertAction acAdd;
        public GEPSGridDeleteAction acDelete;
        public GSPGridExportExcelAction acExportExcel;
        public GSPGridImportExcelAction acImportExcel;
        public GSPMoveUpAction acMoveUp;
        public GSPMoveDownAction acMoveDown;
        public GSPInsertAction acAddByTemplate;
        public GSPAction acAddEmpty, acAddFromDisk, acImportFJ, acImportPhoto, acClearFile, acEdit, acView, acSaveAs;
        public GSPAction acCompare, acCompareWithFile, acCompareWithHistory, acCompareWithLastVersion, acCompareWithTemplate, acFreeCompare, acArchive, acTJZSK;
        public C1CommandMenu c1CommandAddEmpty, c1CommandAddTemplate, c1commandCompare;
        public C1Command c1CommandAddFromDisk, c1CommandImportFJ, c1ImportPhoto, c1CommandClearFile, c1CommandEdit, c1CommandView, c1CommandSaveAs;
        public C1Command c1CommandDelete, c1CommandMoveUp, c1CommandMoveDown, c1CommandExportExcel, c1ImportExcel;
        public C1Command c1commandCompareWithFile, c1commandCompareWithHistory, c1commandCompareWithLastVersion, c1commandCompareWithTemplate, c1commandFreeCompare, c1commandArchive, c1CommandTJZSK;
        public C1CommandLink c1btnAddEmpty, c1btnAddFromDisk, c1btnAddTemplate, c1btnImportFJ, c1CommandLinkImportPhoto, c1btnClearFile, c1btnEdit, c1btnView, c1btnSaveAs;
        public C1CommandLink c1btnDelete, c1btnMoveUp, c1btnMoveDown, c1CommandLinkExportExcel, c1CommandLinkImportExcel;
        public C1CommandLink c1btnCompare, c1btnCompareWithFile, c1btnCompareWithHistory, c1btnCompareWithLastVersion, c1btnCompareWithTemplate, c1btnFreeCompare, c1btnArchive, c1btnTJZSK;

        private void InitializeFJComponent()
        {
            tblBillDetail = new GSPTable { Name = "tblBillDetail", Owner = this, TableName = "DJ_FJ" };
            vwBillDetail = new GSPView { Name = "vwBillDetail", Owner = this, Table = tblBillDetail };
            dsBillDetail = new GEPSDataSource { Name = "dsBillDetail", Owner = this };
            // MasterIndex 0: itself, a top item; a subclass inserting a master item at 0 (DBGFML's categories) gets the rows under it
            vpiBillDetail = new GSPViewProviderItem { Name = "vpiBillDetail", ViewProvider = vwBillDetail, Owner = dsBillDetail.ViewProviders, MasterIndex = 0 };
            dsBillDetail.ViewProviders.Insert(0, vpiBillDetail);
            gspFieldValueItem1 = new GSPFieldValueItem { FieldName = "DJID", FieldVal = "@dsBillList.DJID" };
            gspFieldValueItem2 = new GSPFieldValueItem { FieldName = "MC", FieldVal = "'新附件'" };
            tblFileInfo = new GSPTable { Name = "tblFileInfo", Owner = this, TableName = GEPSFileService.FileTableName };
            tblFJML = new GSPTable { Name = "tblFJML", Owner = this, TableName = "FJML" };

            alModuleDetail.BeginInit();
            c1chModuleDetail.BeginInit();
            SuspendLayout();
            sccDirectory = new SplitContainerControl { Name = "sccDirectory", Dock = DockStyle.Fill, PanelVisibility = SplitPanelVisibility.Panel2 };
            panel1 = new Panel { Name = "panel1", Dock = DockStyle.Fill };
            panel2 = new Panel { Name = "panel2", Dock = DockStyle.Bottom, Height = 0 };
            gtvFJML = new TreeView { Name = "gtvFJML", Dock = DockStyle.Fill, HideSelection = false };
            tbdDetail = new GEPSToolbarDock { Name = "tbdDetail", Dock = DockStyle.Top, Height = 24 };
            tbxDetail = new GEPSToolBar { Name = "tbxDetail", Dock = DockStyle.Fill, CommandHolder = c1chModuleDetail };
            gepsPanel1 = new GEPSPanel { Name = "gepsPanel1", Dock = DockStyle.Fill };
            ggBillDetail = new GSPDBGrid { Name = "ggBillDetail", Dock = DockStyle.Fill, Owner = this, DataSource = dsBillDetail, PersistentValue = "FJ.GSF" };
            pmBillDetail = new C1ContextMenuPlus { Name = "pmBillDetail" };

            acAdd = NewAction(new GSPInsertAction { DataSource = dsBillDetail, ViewProvider = vwBillDetail }, "acAdd", "增加附件", "@dsModule.CanModify and not IsNull(@dsBillList)");
            acAdd.FieldValues.Add(gspFieldValueItem1);
            acAdd.FieldValues.Add(gspFieldValueItem2);
            acAddEmpty = NewAction(new GSPAction(), "acAddEmpty", "增加", "@dsModule.CanModify and not IsNull(@dsBillList)");
            acAddFromDisk = NewAction(new GSPAction(), "acAddFromDisk", "从磁盘增加", "@dsModule.CanModify and not IsNull(@dsBillList)");
            acAddByTemplate = NewAction(new GSPInsertAction { DataSource = dsBillDetail, ViewProvider = vwBillDetail }, "acAddByTemplate", "从模板增加", "false");
            acImportFJ = NewAction(new GSPAction(), "acImportFJ", "导入附件", "@dsModule.CanModify and not IsNull(@dsBillDetail)");
            acImportPhoto = NewAction(new GSPAction(), "acImportPhoto", "导入照片", "false");
            acClearFile = NewAction(new GSPAction(), "acClearFile", "清除附件", "@dsModule.CanModify and not IsNull(@dsBillDetail.FileID)");
            acEdit = NewAction(new GSPAction(), "acEdit", "编辑附件", "@dsModule.CanModify and not IsNull(@dsBillDetail.FileID)");
            acView = NewAction(new GSPAction(), "acView", "查看附件", "not IsNull(@dsBillDetail.FileID)");
            acSaveAs = NewAction(new GSPAction(), "acSaveAs", "另存附件", "not IsNull(@dsBillDetail.FileID)");
            acDelete = NewAction(new GEPSGridDeleteAction { Grid = ggBillDetail, DataSource = dsBillDetail }, "acDelete", "删除附件", "@dsModule.CanModify and not IsNull(@dsBillDetail)");
            acMoveUp = NewAction(new GSPMoveUpAction { DataSource = dsBillDetail }, "acMoveUp", "上移", "@dsModule.CanModify and not IsNull(@dsBillDetail)");
            acMoveDown = NewAction(new GSPMoveDownAction { DataSource = dsBillDetail }, "acMoveDown", "下移", "@dsModule.CanModify and not IsNull(@dsBillDetail)");
            acExportExcel = NewAction(new GSPGridExportExcelAction { Grid = ggBillDetail }, "acExportExcel", "导出Excel", null);
            acImportExcel = NewAction(new GSPGridImportExcelAction { Grid = ggBillDetail }, "acImportExcel", "导入Excel", "false");
            // Comparing and archiving versions need a document compare tool and version history that are not here.
            acCompare = NewAction(new GSPAction(), "acCompare", "比较", "false");
            acCompareWithFile = NewAction(new GSPAction(), "acCompareWithFile", "与文件比较", "false");
            acCompareWithHistory = NewAction(new GSPAction(), "acCompareWithHistory", "与历史版本比较", "false");
            acCompareWithLastVersion = NewAction(new GSPAction(), "acCompareWithLastVersion", "与上一版本比较", "false");
            acCompareWithTemplate = NewAction(new GSPAction(), "acCompareWithTemplate", "与模板比较", "false");
            acFreeCompare = NewAction(new GSPAction(), "acFreeCompare", "自由比较", "false");
            acArchive = NewAction(new GSPAction(), "acArchive", "归档", "false");
            acTJZSK = NewAction(new GSPAction(), "acTJZSK", "添加至知识库", "false");
            foreach (Action LAction in new Action[] { acAddByTemplate, acImportPhoto, acImportExcel, acCompare, acCompareWithFile, acCompareWithHistory, acCompareWithLastVersion, acCompareWithTemplate, acFreeCompare, acArchive, acTJZSK })
                LAction.VisibleExpr = "false";

            c1CommandAddEmpty = NewMenu(acAddEmpty, out c1btnAddEmpty);
            c1CommandAddTemplate = NewMenu(acAddByTemplate, out c1btnAddTemplate);
            c1commandCompare = NewMenu(acCompare, out c1btnCompare);
            c1CommandAddFromDisk = NewCommand(alModuleDetail, c1chModuleDetail, acAddFromDisk, out c1btnAddFromDisk);
            c1CommandImportFJ = NewCommand(alModuleDetail, c1chModuleDetail, acImportFJ, out c1btnImportFJ);
            c1ImportPhoto = NewCommand(alModuleDetail, c1chModuleDetail, acImportPhoto, out c1CommandLinkImportPhoto);
            c1CommandClearFile = NewCommand(alModuleDetail, c1chModuleDetail, acClearFile, out c1btnClearFile);
            c1CommandEdit = NewCommand(alModuleDetail, c1chModuleDetail, acEdit, out c1btnEdit);
            c1CommandView = NewCommand(alModuleDetail, c1chModuleDetail, acView, out c1btnView);
            c1CommandSaveAs = NewCommand(alModuleDetail, c1chModuleDetail, acSaveAs, out c1btnSaveAs);
            c1CommandDelete = NewCommand(alModuleDetail, c1chModuleDetail, acDelete, out c1btnDelete);
            c1CommandMoveUp = NewCommand(alModuleDetail, c1chModuleDetail, acMoveUp, out c1btnMoveUp);
            c1CommandMoveDown = NewCommand(alModuleDetail, c1chModuleDetail, acMoveDown, out c1btnMoveDown);
            c1CommandExportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acExportExcel, out c1CommandLinkExportExcel);
            c1ImportExcel = NewCommand(alModuleDetail, c1chModuleDetail, acImportExcel, out c1CommandLinkImportExcel);
            c1commandCompareWithFile = NewCommand(alModuleDetail, c1chModuleDetail, acCompareWithFile, out c1btnCompareWithFile);
            c1commandCompareWithHistory = NewCommand(alModuleDetail, c1chModuleDetail, acCompareWithHistory, out c1btnCompareWithHistory);
            c1commandCompareWithLastVersion = NewCommand(alModuleDetail, c1chModuleDetail, acCompareWithLastVersion, out c1btnCompareWithLastVersion);
            c1commandCompareWithTemplate = NewCommand(alModuleDetail, c1chModuleDetail, acCompareWithTemplate, out c1btnCompareWithTemplate);
            c1commandFreeCompare = NewCommand(alModuleDetail, c1chModuleDetail, acFreeCompare, out c1btnFreeCompare);
            c1commandArchive = NewCommand(alModuleDetail, c1chModuleDetail, acArchive, out c1btnArchive);
            c1CommandTJZSK = NewCommand(alModuleDetail, c1chModuleDetail, acTJZSK, out c1btnTJZSK);
            c1CommandAddEmpty.CommandLinks.AddRange(new C1CommandLink[] { c1btnAddFromDisk, c1btnAddTemplate, c1CommandLinkImportPhoto });
            tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { c1btnAddEmpty, c1btnImportFJ, c1btnDelete, c1btnEdit, c1btnView, c1btnSaveAs, c1btnClearFile, c1btnMoveUp, c1btnMoveDown });
            pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] { c1CommandLinkExportExcel });
            c1chModuleDetail.Commands.Add(pmBillDetail);
            c1chModuleDetail.SetC1ContextMenu(ggBillDetail, pmBillDetail);

            tbdDetail.Controls.Add(tbxDetail);
            gepsPanel1.Controls.Add(ggBillDetail);
            panel1.Controls.Add(gtvFJML);
            sccDirectory.Panel1.Controls.Add(panel1);
            sccDirectory.Panel1.Controls.Add(panel2);
            sccDirectory.Panel2.Controls.Add(gepsPanel1);
            sccDirectory.Panel2.Controls.Add(tbdDetail);
            Controls.Add(sccDirectory);
            Name = "GEPSDJFJDetailFrame";
            Size = new Size(600, 300);
            alModuleDetail.EndInit();
            c1chModuleDetail.EndInit();
            ResumeLayout(false);
        }

        private T NewAction<T>(T AAction, string AName, string AText, string AEnableExpr) where T : Action
        {
            AAction.Name = AName;
            AAction.Owner = this;
            AAction.Text = AText;
            AAction.ToolTipText = AText;
            AAction.EnableExpr = AEnableExpr;
            return AAction;
        }

        private C1CommandMenu NewMenu(Action AAction, out C1CommandLink ALink)
        {
            C1CommandMenu LMenu = new C1CommandMenu { Name = "c1" + AAction.Name, Text = AAction.Text };
            c1chModuleDetail.Commands.Add(LMenu);
            alModuleDetail.Actions.Add(AAction);
            alModuleDetail.SetAction(LMenu, AAction);
            ALink = new C1CommandLink(LMenu) { ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image };
            return LMenu;
        }
    }
}
