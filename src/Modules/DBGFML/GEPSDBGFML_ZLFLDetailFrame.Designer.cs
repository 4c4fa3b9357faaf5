namespace Braletor.GEPS.Business.Modules.DBGFML
{
    partial class GEPSDBGFML_ZLFLDetailFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSDBGFML_ZLFLDetailFrame));
            this.tblFLMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwFLMX = new Braletor.GSP.WinForm.GSPView();
            this.vpimFLMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acZLMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acZLMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acZLLevelUp = new Braletor.GSP.WinForm.Actions.GSPLevelUpAction();
            this.acZLLevelDown = new Braletor.GSP.WinForm.Actions.GSPLevelDownAction();
            this.acNewBD = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDeleteZL = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acNewML = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItemDBGFID = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acNewChildML = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.gspFieldValueItemDBGFID_3 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acDBGFMLImportExcel = new Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction();
            this.c1acNewML = new C1.Win.C1Command.C1Command();
            this.c1acNewChildML = new C1.Win.C1Command.C1Command();
            this.c1acNewBD = new C1.Win.C1Command.C1Command();
            this.c1acDeleteZL = new C1.Win.C1Command.C1Command();
            this.c1acZLMoveUp = new C1.Win.C1Command.C1Command();
            this.c1acZLMoveDown = new C1.Win.C1Command.C1Command();
            this.c1acZLLevelUp = new C1.Win.C1Command.C1Command();
            this.c1acZLLevelDown = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkNewML = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkXZZML = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkXZBD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkSCZL = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkSJSY = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkSJXY = new C1.Win.C1Command.C1CommandLink();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbdDetail)).BeginInit();
            this.tbdDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSaveAs
            // 
            this.acSaveAs.Updating += new System.EventHandler(this.acSaveAs_Updating);
            // 
            // acView
            // 
            this.acView.Updating += new System.EventHandler(this.acView_Updating);
            // 
            // acImportFJ
            // 
            this.acImportFJ.Updating += new System.EventHandler(this.acImportFJ_Updating);
            // 
            // acClearFile
            // 
            this.acClearFile.Updating += new System.EventHandler(this.acClearFile_Updating);
            // 
            // acArchive
            // 
            this.acArchive.VisibleExpr = "false";
            // 
            // acCompare
            // 
            this.acCompare.VisibleExpr = "false";
            // 
            // acTJZSK
            // 
            this.acTJZSK.VisibleExpr = "false";
            this.acTJZSK.EnableExpr = "false";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddEmpty, this.acAddEmpty);
            this.c1CommandAddEmpty.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAddTemplate,
            this.c1btnAddFromDisk});
            this.c1CommandAddEmpty.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddEmpty.Image")));
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Visible = false;
            this.alModuleDetail.SetAction(this.c1CommandEdit, this.acEdit);
            this.c1CommandEdit.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandEdit.Image")));
            this.c1CommandEdit.Visible = false;
            this.alModuleDetail.SetAction(this.c1CommandImportFJ, this.acImportFJ);
            this.c1CommandImportFJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportFJ.Image")));
            this.alModuleDetail.SetAction(this.c1CommandClearFile, this.acClearFile);
            this.c1CommandClearFile.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandClearFile.Image")));
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandView.Image")));
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            this.c1CommandSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSaveAs.Image")));
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.SortOrder = 9;
            this.c1btnDelete.Text = "清除附件";
            // 
            // c1btnEdit
            // 
            this.c1btnEdit.SortOrder = 10;
            // 
            // c1btnImportFJ
            // 
            this.c1btnImportFJ.SortOrder = 11;
            this.c1btnImportFJ.Text = "导入表单模板";
            // 
            // c1btnView
            // 
            this.c1btnView.SortOrder = 13;
            this.c1btnView.Text = "查看表单模板";
            // 
            // c1btnSaveAs
            // 
            this.c1btnSaveAs.SortOrder = 14;
            this.c1btnSaveAs.Text = "另存表单模板";
            // 
            // c1btnMoveUp
            // 
            this.c1btnMoveUp.SortOrder = 5;
            // 
            // c1btnMoveDown
            // 
            this.c1btnMoveDown.SortOrder = 6;
            // 
            // c1CommandAddTemplate
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddTemplate, this.acAddByTemplate);
            this.c1CommandAddTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddTemplate.Image")));
            this.c1CommandAddTemplate.Shortcut = System.Windows.Forms.Shortcut.None;
            // 
            // c1CommandAddFromDisk
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddFromDisk, this.acAddFromDisk);
            this.c1CommandAddFromDisk.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddFromDisk.Image")));
            // 
            // c1btnClearFile
            // 
            this.c1btnClearFile.SortOrder = 12;
            this.c1btnClearFile.Text = "清除表单模板";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAddEmpty,
            this.c1CommandLinkNewML,
            this.c1CommandLinkXZZML,
            this.c1CommandLinkXZBD,
            this.c1CommandLinkSCZL,
            this.c1btnMoveUp,
            this.c1btnMoveDown,
            this.c1CommandLinkSJSY,
            this.c1CommandLinkSJXY,
            this.c1btnDelete,
            this.c1btnEdit,
            this.c1btnCompare,
            this.c1btnImportFJ,
            this.c1btnClearFile,
            this.c1btnView,
            this.c1btnSaveAs});
            this.tbxDetail.Size = new System.Drawing.Size(1277, 24);
            // 
            // alDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acDBGFMLImportExcel);
            this.c1ImportExcel.Image = null;
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "JG_DBGF_FLZL";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(0, this.vpimFLMX);
            // 
            // vpiBillDetail
            // 
            this.vpiBillDetail.MasterPrimaryKeyFieldName = "DBGFFLMXID";
            this.vpiBillDetail.PrimaryKeyFieldName = "DBGFFLMXID";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.GridName = "资料分类";
            this.ggBillDetail.Size = new System.Drawing.Size(937, 399);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acZLMoveUp);
            this.alModuleDetail.Actions.Add(this.acZLMoveDown);
            this.alModuleDetail.Actions.Add(this.acZLLevelUp);
            this.alModuleDetail.Actions.Add(this.acZLLevelDown);
            this.alModuleDetail.Actions.Add(this.acNewBD);
            this.alModuleDetail.Actions.Add(this.acDeleteZL);
            this.alModuleDetail.Actions.Add(this.acNewML);
            this.alModuleDetail.Actions.Add(this.acNewChildML);
            this.alModuleDetail.Actions.Add(this.acDBGFMLImportExcel);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddEmpty);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandEdit);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportFJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandClearFile);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSaveAs);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddFromDisk);
            this.c1chModuleDetail.Commands.Add(this.c1acNewML);
            this.c1chModuleDetail.Commands.Add(this.c1acNewChildML);
            this.c1chModuleDetail.Commands.Add(this.c1acNewBD);
            this.c1chModuleDetail.Commands.Add(this.c1acDeleteZL);
            this.c1chModuleDetail.Commands.Add(this.c1acZLMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1acZLMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1acZLLevelUp);
            this.c1chModuleDetail.Commands.Add(this.c1acZLLevelDown);
            // 
            // tblFLMX
            // 
            this.tblFLMX.Database = null;
            this.tblFLMX.Name = "tblFLMX";
            this.tblFLMX.Owner = this;
            this.tblFLMX.TableName = "JG_DBGF_FLMX";
            // 
            // vwFLMX
            // 
            this.vwFLMX.Filter = "@dsBillList.ID=DBGFID";
            this.vwFLMX.Name = "vwFLMX";
            this.vwFLMX.Owner = this;
            this.vwFLMX.Table = this.tblFLMX;
            // 
            // vpimFLMX
            // 
            this.vpimFLMX.Filter = "";
            this.vpimFLMX.ForeignKeyFieldName = "";
            this.vpimFLMX.MasterPrimaryKeyFieldName = "";
            this.vpimFLMX.Name = "vpimFLMX";
            this.vpimFLMX.Owner = this.dsBillDetail.ViewProviders;
            this.vpimFLMX.ParentKeyFieldName = "";
            this.vpimFLMX.PrimaryKeyFieldName = "";
            this.vpimFLMX.ViewProvider = this.vwFLMX;
            // 
            // acZLMoveUp
            // 
            this.acZLMoveUp.DataSource = this.dsBillDetail;
            this.acZLMoveUp.EnableExpr = "@dsModule.CanModify";
            this.acZLMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acZLMoveUp.Image")));
            this.acZLMoveUp.ImageIndex = 50;
            this.acZLMoveUp.Name = "acZLMoveUp";
            this.acZLMoveUp.OrderFieldName = "_SeqNo";
            this.acZLMoveUp.Owner = this;
            this.acZLMoveUp.Text = "上移";
            this.acZLMoveUp.VisibleExpr = null;
            // 
            // acZLMoveDown
            // 
            this.acZLMoveDown.DataSource = this.dsBillDetail;
            this.acZLMoveDown.EnableExpr = "@dsModule.CanModify";
            this.acZLMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acZLMoveDown.Image")));
            this.acZLMoveDown.ImageIndex = 51;
            this.acZLMoveDown.Name = "acZLMoveDown";
            this.acZLMoveDown.OrderFieldName = "_SeqNo";
            this.acZLMoveDown.Owner = this;
            this.acZLMoveDown.Text = "下移";
            this.acZLMoveDown.VisibleExpr = null;
            // 
            // acZLLevelUp
            // 
            this.acZLLevelUp.DataSource = this.dsBillDetail;
            this.acZLLevelUp.EnableExpr = "@dsModule.CanModify";
            this.acZLLevelUp.FixedPos = false;
            this.acZLLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("acZLLevelUp.Image")));
            this.acZLLevelUp.ImageIndex = 52;
            this.acZLLevelUp.Name = "acZLLevelUp";
            this.acZLLevelUp.OrderFieldName = null;
            this.acZLLevelUp.Owner = this;
            this.acZLLevelUp.Text = "升级";
            this.acZLLevelUp.VisibleExpr = null;
            // 
            // acZLLevelDown
            // 
            this.acZLLevelDown.DataSource = this.dsBillDetail;
            this.acZLLevelDown.EnableExpr = "@dsModule.CanModify";
            this.acZLLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("acZLLevelDown.Image")));
            this.acZLLevelDown.ImageIndex = 53;
            this.acZLLevelDown.Name = "acZLLevelDown";
            this.acZLLevelDown.OrderFieldName = null;
            this.acZLLevelDown.Owner = this;
            this.acZLLevelDown.Text = "降级";
            this.acZLLevelDown.VisibleExpr = null;
            // 
            // acNewBD
            // 
            this.acNewBD.DataSource = this.dsBillDetail;
            this.acNewBD.EnableExpr = "@dsModule.CanModify and not IsNull(@dsBillDetail)";
            this.acNewBD.Image = ((System.Drawing.Image)(resources.GetObject("acNewBD.Image")));
            this.acNewBD.ImageIndex = 42;
            this.acNewBD.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.InsertNew;
            this.acNewBD.Name = "acNewBD";
            this.acNewBD.OrderFieldName = null;
            this.acNewBD.Owner = this;
            this.acNewBD.Text = "新增表单";
            this.acNewBD.ViewProvider = this.vwBillDetail;
            this.acNewBD.VisibleExpr = null;
            this.acNewBD.BeforeInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeInsertEventHandler(this.acNewBD_BeforeInsert);
            // 
            // acDeleteZL
            // 
            this.acDeleteZL.CheckExpr = null;
            this.acDeleteZL.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteZL.ConfirmNoneMsg = null;
            this.acDeleteZL.ConfirmPartMsg = null;
            this.acDeleteZL.EnableExpr = "@dsModule.CanModify";
            this.acDeleteZL.Grid = this.ggBillDetail;
            this.acDeleteZL.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteZL.Image")));
            this.acDeleteZL.ImageIndex = 7;
            this.acDeleteZL.Name = "acDeleteZL";
            this.acDeleteZL.Owner = this;
            this.acDeleteZL.Text = "删除";
            this.acDeleteZL.VisibleExpr = null;
            // 
            // acNewML
            // 
            this.acNewML.DataSource = this.dsBillDetail;
            this.acNewML.EnableExpr = "@dsModule.CanModify";
            this.acNewML.FieldValues.Add(this.gspFieldValueItemDBGFID);
            this.acNewML.Image = ((System.Drawing.Image)(resources.GetObject("acNewML.Image")));
            this.acNewML.ImageIndex = 6;
            this.acNewML.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.InsertNew;
            this.acNewML.Name = "acNewML";
            this.acNewML.OrderFieldName = "_SeqNo";
            this.acNewML.Owner = this;
            this.acNewML.Text = "新增目录";
            this.acNewML.ViewProvider = this.vwFLMX;
            this.acNewML.VisibleExpr = null;
            // 
            // gspFieldValueItemDBGFID
            // 
            this.gspFieldValueItemDBGFID.FieldName = "DBGFID";
            this.gspFieldValueItemDBGFID.FieldVal = "@dsBillList.DBGFID";
            // 
            // acNewChildML
            // 
            this.acNewChildML.DataSource = this.dsBillDetail;
            this.acNewChildML.EnableExpr = "@dsModule.CanModify";
            this.acNewChildML.FieldValues.Add(this.gspFieldValueItemDBGFID_3);
            this.acNewChildML.Image = ((System.Drawing.Image)(resources.GetObject("acNewChildML.Image")));
            this.acNewChildML.ImageIndex = 41;
            this.acNewChildML.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.InsertChild;
            this.acNewChildML.Name = "acNewChildML";
            this.acNewChildML.OrderFieldName = "_SeqNo";
            this.acNewChildML.Owner = this;
            this.acNewChildML.Text = "新增子目录";
            this.acNewChildML.ViewProvider = this.vwFLMX;
            this.acNewChildML.VisibleExpr = null;
            this.acNewChildML.Updating += new System.EventHandler(this.acNewChildML_Updating);
            // 
            // gspFieldValueItemDBGFID_3
            // 
            this.gspFieldValueItemDBGFID_3.FieldName = "DBGFID";
            this.gspFieldValueItemDBGFID_3.FieldVal = "@dsBillList.DBGFID";
            // 
            // acDBGFMLImportExcel
            // 
            this.acDBGFMLImportExcel.AutoExecuteTarget = false;
            this.acDBGFMLImportExcel.EnableExpr = "@dsModule.CanModify";
            this.acDBGFMLImportExcel.Grid = this.ggBillDetail;
            this.acDBGFMLImportExcel.ImageIndex = 87;
            this.acDBGFMLImportExcel.Name = "acDBGFMLImportExcel";
            this.acDBGFMLImportExcel.Owner = this;
            this.acDBGFMLImportExcel.Text = "导入Excel";
            this.acDBGFMLImportExcel.ToolTipText = "导入Excel";
            this.acDBGFMLImportExcel.VisibleExpr = "";
            this.acDBGFMLImportExcel.ExecuteUpdateField += new Braletor.GSP.WinForm.Grids.GSPExecuteUpdateExcelFieldEventHandler(this.acDBGFMLImportExcel_ExecuteUpdateField);
            this.acDBGFMLImportExcel.Executing += new System.EventHandler(this.acDBGFMLImportExcel_Executing);
            // 
            // c1acNewML
            // 
            this.alModuleDetail.SetAction(this.c1acNewML, this.acNewML);
            this.c1acNewML.Image = ((System.Drawing.Image)(resources.GetObject("c1acNewML.Image")));
            this.c1acNewML.Name = "c1acNewML";
            this.c1acNewML.Text = "新增目录";
            // 
            // c1acNewChildML
            // 
            this.alModuleDetail.SetAction(this.c1acNewChildML, this.acNewChildML);
            this.c1acNewChildML.Image = ((System.Drawing.Image)(resources.GetObject("c1acNewChildML.Image")));
            this.c1acNewChildML.Name = "c1acNewChildML";
            this.c1acNewChildML.Text = "新增子目录";
            // 
            // c1acNewBD
            // 
            this.alModuleDetail.SetAction(this.c1acNewBD, this.acNewBD);
            this.c1acNewBD.Image = ((System.Drawing.Image)(resources.GetObject("c1acNewBD.Image")));
            this.c1acNewBD.Name = "c1acNewBD";
            this.c1acNewBD.Text = "新增表单";
            // 
            // c1acDeleteZL
            // 
            this.alModuleDetail.SetAction(this.c1acDeleteZL, this.acDeleteZL);
            this.c1acDeleteZL.Image = ((System.Drawing.Image)(resources.GetObject("c1acDeleteZL.Image")));
            this.c1acDeleteZL.Name = "c1acDeleteZL";
            this.c1acDeleteZL.Text = "删除";
            // 
            // c1acZLMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1acZLMoveUp, this.acZLMoveUp);
            this.c1acZLMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1acZLMoveUp.Image")));
            this.c1acZLMoveUp.Name = "c1acZLMoveUp";
            this.c1acZLMoveUp.Text = "上移";
            // 
            // c1acZLMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1acZLMoveDown, this.acZLMoveDown);
            this.c1acZLMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1acZLMoveDown.Image")));
            this.c1acZLMoveDown.Name = "c1acZLMoveDown";
            this.c1acZLMoveDown.Text = "下移";
            // 
            // c1acZLLevelUp
            // 
            this.alModuleDetail.SetAction(this.c1acZLLevelUp, this.acZLLevelUp);
            this.c1acZLLevelUp.Image = ((System.Drawing.Image)(resources.GetObject("c1acZLLevelUp.Image")));
            this.c1acZLLevelUp.Name = "c1acZLLevelUp";
            this.c1acZLLevelUp.Text = "升级";
            // 
            // c1acZLLevelDown
            // 
            this.alModuleDetail.SetAction(this.c1acZLLevelDown, this.acZLLevelDown);
            this.c1acZLLevelDown.Image = ((System.Drawing.Image)(resources.GetObject("c1acZLLevelDown.Image")));
            this.c1acZLLevelDown.Name = "c1acZLLevelDown";
            this.c1acZLLevelDown.Text = "降级";
            // 
            // c1CommandLinkNewML
            // 
            this.c1CommandLinkNewML.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkNewML.Command = this.c1acNewML;
            this.c1CommandLinkNewML.SortOrder = 1;
            this.c1CommandLinkNewML.Text = "新增分类";
            // 
            // c1CommandLinkXZZML
            // 
            this.c1CommandLinkXZZML.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkXZZML.Command = this.c1acNewChildML;
            this.c1CommandLinkXZZML.SortOrder = 2;
            this.c1CommandLinkXZZML.Text = "新增子分类";
            // 
            // c1CommandLinkXZBD
            // 
            this.c1CommandLinkXZBD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkXZBD.Command = this.c1acNewBD;
            this.c1CommandLinkXZBD.SortOrder = 3;
            // 
            // c1CommandLinkSCZL
            // 
            this.c1CommandLinkSCZL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkSCZL.Command = this.c1acDeleteZL;
            this.c1CommandLinkSCZL.SortOrder = 4;
            // 
            // c1CommandLinkSJSY
            // 
            this.c1CommandLinkSJSY.Command = this.c1acZLLevelUp;
            this.c1CommandLinkSJSY.SortOrder = 7;
            // 
            // c1CommandLinkSJXY
            // 
            this.c1CommandLinkSJXY.Command = this.c1acZLLevelDown;
            this.c1CommandLinkSJXY.SortOrder = 8;
            // 
            // GEPSDBGFML_ZLFLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSDBGFML_ZLFLDetailFrame";
            this.Size = new System.Drawing.Size(1168, 423);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbdDetail)).EndInit();
            this.tbdDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected internal Braletor.GSP.WinForm.GSPTable tblFLMX;
        protected internal Braletor.GSP.WinForm.GSPView vwFLMX;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpimFLMX;
        protected internal Braletor.GSP.WinForm.Actions.GSPMoveUpAction acZLMoveUp;
        protected internal Braletor.GSP.WinForm.Actions.GSPMoveDownAction acZLMoveDown;
        protected internal Braletor.GSP.WinForm.Actions.GSPLevelUpAction acZLLevelUp;
        protected internal Braletor.GSP.WinForm.Actions.GSPLevelDownAction acZLLevelDown;
        protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acNewBD;
        protected internal Braletor.GEPS.Controls.GEPSGridDeleteAction acDeleteZL;
        protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acNewML;
        protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItemDBGFID;
        protected internal Braletor.GSP.WinForm.Actions.GSPInsertAction acNewChildML;
        protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItemDBGFID_3;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction acDBGFMLImportExcel;
        protected internal C1.Win.C1Command.C1Command c1acNewML;
        protected internal C1.Win.C1Command.C1Command c1acNewChildML;
        protected internal C1.Win.C1Command.C1Command c1acNewBD;
        protected internal C1.Win.C1Command.C1Command c1acDeleteZL;
        protected internal C1.Win.C1Command.C1Command c1acZLMoveUp;
        protected internal C1.Win.C1Command.C1Command c1acZLMoveDown;
        protected internal C1.Win.C1Command.C1Command c1acZLLevelUp;
        protected internal C1.Win.C1Command.C1Command c1acZLLevelDown;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkNewML;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkXZZML;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkXZBD;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkSCZL;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkSJSY;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkSJXY;

    }
}
