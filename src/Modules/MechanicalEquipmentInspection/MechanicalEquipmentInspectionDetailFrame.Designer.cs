using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.MechanicalEquipmentInspection
{
    [System.ComponentModel.ToolboxItem(false)]
    public class MechanicalEquipmentInspectionDetailFrame : GEPSDJFJDetailFrame
    {
        private System.ComponentModel.IContainer components;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelect;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acRemove;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acViewJCFJ;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acJCFJSaveAs;
        protected internal C1.Win.C1Command.C1Command clCommandSelect;
        protected internal C1.Win.C1Command.C1CommandLink c1btnSelect;
        protected internal C1.Win.C1Command.C1Command clCommandRemove;
        protected internal C1.Win.C1Command.C1CommandLink c1btnRemove;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenuView;
        private C1.Win.C1Command.C1CommandLink clCommandLinkViewJCFJ;
        private C1.Win.C1Command.C1Command clCommandViewJCFJ;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkViewZGFJ;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenuSaveAs;
        private C1.Win.C1Command.C1CommandLink clCommandLinkJCFJSaveAs;
        private C1.Win.C1Command.C1Command clCommandJCFJSaveAs;
        private C1.Win.C1Command.C1CommandLink clCommandLinkSaveAs;
        private C1.Win.C1Command.C1CommandMenu clCommandMenuViewJCFJ;
        private C1.Win.C1Command.C1CommandLink c1btnViewJCFJ;
        private C1.Win.C1Command.C1CommandMenu clCommandMenuJCFJSaveAs;
        private C1.Win.C1Command.C1CommandLink c1btnJCFJSaveAs;
        private Braletor.GSP.WinForm.Actions.GSPAction acMenuViewFJ;
        private Braletor.GSP.WinForm.Actions.GSPAction acMenuSaveAsFJ;

        public MechanicalEquipmentInspectionDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取检查附件中当前记录的附件记录
        /// </summary>
        /// <returns></returns>
        private Braletor.GSP.Core.IGSPRecord GetJCFileRecord()
        {
            if (CurrentBill.IsEmpty)
            {
                return null;
            }
            // 根据检查项ID获取DJ_FJ中DJID等于检查项ID的记录
            Braletor.GSP.Core.IGSPRecord djRec =
                BizDB.TableByName("DJ_FJ").Locate("DJID", CurrentBill.DataRecord.EvalExpr("~AQJCID.DJID").AsInteger);
            if (djRec == null)
            {
                return null;
            }
            // 获取记录中FILEID值
            if (djRec.GetIsNull("FileID"))
            {
                return null;
            }
            return djRec.GetMasterRecord("~FileID");
        }

        /// <summary>
        /// 引入安全检查项
        /// </summary>
        private void acSelect_Executing(object sender, System.EventArgs e)
        {
            string strEditorCode = string.Empty;
            // 根据所在模块确定检查项编辑器
            if (ModuleFrame is MechanicalEquipmentInspectionFrame)
            {
                strEditorCode = "EDITOR.JXZXJC";
            }
            else
            {
                strEditorCode = "EDITOR.JXZHJC";
            }
            string xmlStr = string.Format(@"<Editor Code= ""{0}"">  <Caption>选择检查项</Caption>  <ClearBeforeAppendRecords>False</ClearBeforeAppendRecords>  <CallBackProc>OnHandleSelectedRecords=DoSelectRecord</CallBackProc></Editor>",
               strEditorCode);
            Braletor.Common.Xml.IXMLNode editorNode = Braletor.Common.Xml.XMLUtils.XMLStringToNode(xmlStr);
            // 初始化选择汇数据层检查项窗口
            using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor editor
                = Braletor.GEPS.ClientFramework.Editors.GEPSEditor.CreateEditor(
                                                                        Module,
                                                                        this,
                                                                        editorNode, vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }

        /// <summary>
        /// 处理选择汇数据层检查项结果
        /// </summary>
        protected void DoSelectRecord(Braletor.GSP.Core.IGSPRecordList ARecords, object AParam)
        {
            // 新建一条检查项记录
            OnAdd();
            Braletor.GSP.Core.IGSPRecord dr = tblBillDetail.Locate("DJID",
                CurrentBill.DataRecord.GetAsInteger("DJID"));
            if (dr.GetIsNull("FileID"))
            {
                dr.SetAsString("MC", "无");
            }
            // 结果集中记录的检查项集合ID赋值到该条检查项记录中
            CurrentBill.DataRecord.SetValue("AQJCID", ARecords[0].GetValue("AQJCID"));
            LogCommand();
        }

        //移除附件
        private void acRemove_Executing(object sender, System.EventArgs e)
        {
            //当前检查项记录有附件
            Braletor.GSP.Core.IGSPRecord fileRecord = GetCurrentFileRecord();
            dsBillDetail.CurrentRecord.SetIsNull("FileID", true);
            FileService.RemoveFile(fileRecord);
            // 记录执行日志
            LogCommand();
        }
        private void acRemove_Updating(object sender, System.EventArgs e)
        {
            // 当前检查项记录有附件，功能可用
            acRemove.Enabled = CanModify && null != GetCurrentFileRecord();
        }

        //查看检查附件
        private void acViewJCFJ_Executing(object sender, System.EventArgs e)
        {
            FileService.ViewFile(GetJCFileRecord());
        }

        private void acViewJCFJ_Updating(object sender, System.EventArgs e)
        {
            acViewJCFJ.Enabled = acViewJCFJ.EnableState && null != GetJCFileRecord();
        }

        //另存检查附件
        private void acJCFJSaveAs_Executing(object sender, System.EventArgs e)
        {
            FileService.SaveAsFile(GetJCFileRecord());
        }

        private void acJCFJSaveAs_Updating(object sender, System.EventArgs e)
        {
            acJCFJSaveAs.Enabled = acJCFJSaveAs.EnableState && null != GetJCFileRecord();
        }

        /// <summary>
        /// 上传模板修改添加附件的可见性
        /// </summary>
        public void DisableActionAddEmpty()
        {
            acAddEmpty.VisibleExpr = "False";
            c1CommandAddEmpty.Visible = false;
            tbxDetail.CommandLinks.Remove(c1btnAddEmpty);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // 整个模块不允许使用清除附件功能
            acClearFile.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "设计器生成的代码"
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MechanicalEquipmentInspectionDetailFrame));
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acRemove = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acViewJCFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acJCFJSaveAs = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnSelect = new C1.Win.C1Command.C1CommandLink();
            this.clCommandSelect = new C1.Win.C1Command.C1Command();
            this.c1btnRemove = new C1.Win.C1Command.C1CommandLink();
            this.clCommandRemove = new C1.Win.C1Command.C1Command();
            this.c1CommandMenuView = new C1.Win.C1Command.C1CommandMenu();
            this.clCommandLinkViewJCFJ = new C1.Win.C1Command.C1CommandLink();
            this.clCommandViewJCFJ = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkViewZGFJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenuSaveAs = new C1.Win.C1Command.C1CommandMenu();
            this.clCommandLinkJCFJSaveAs = new C1.Win.C1Command.C1CommandLink();
            this.clCommandJCFJSaveAs = new C1.Win.C1Command.C1Command();
            this.clCommandLinkSaveAs = new C1.Win.C1Command.C1CommandLink();
            this.clCommandMenuViewJCFJ = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnViewJCFJ = new C1.Win.C1Command.C1CommandLink();
            this.clCommandMenuJCFJSaveAs = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnJCFJSaveAs = new C1.Win.C1Command.C1CommandLink();
            this.acMenuViewFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acMenuSaveAsFJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.sccDirectory)).BeginInit();
            this.sccDirectory.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbdDetail)).BeginInit();
            this.tbdDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gepsPanel1)).BeginInit();
            this.gepsPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acEdit
            // 
            this.acEdit.Text = "编辑整改附件";
            this.acEdit.ToolTipText = "编辑整改附件";
            // 
            // acSaveAs
            // 
            this.acSaveAs.Text = "另存整改附件";
            this.acSaveAs.ToolTipText = "另存整改附件";
            // 
            // acView
            // 
            this.acView.Text = "查看整改附件";
            this.acView.ToolTipText = "查看整改附件";
            // 
            // acImportFJ
            // 
            this.acImportFJ.Text = "导入整改附件";
            this.acImportFJ.ToolTipText = "导入整改附件";
            // 
            // c1CommandAddEmpty
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddEmpty, this.acAddEmpty);
            this.c1CommandAddEmpty.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkImportPhoto,
            this.c1btnAddTemplate,
            this.c1btnAddFromDisk});
            this.c1CommandAddEmpty.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddEmpty.Image")));
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Text = "删除检查项";
            // 
            // c1CommandEdit
            // 
            this.alModuleDetail.SetAction(this.c1CommandEdit, this.acEdit);
            this.c1CommandEdit.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandEdit.Image")));
            this.c1CommandEdit.Text = "编辑整改附件";
            // 
            // c1CommandImportFJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportFJ, this.acImportFJ);
            this.c1CommandImportFJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportFJ.Image")));
            this.c1CommandImportFJ.Text = "导入整改附件";
            // 
            // c1CommandClearFile
            // 
            this.alModuleDetail.SetAction(this.c1CommandClearFile, this.acClearFile);
            this.c1CommandClearFile.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandClearFile.Image")));
            // 
            // c1CommandView
            // 
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandView.Image")));
            this.c1CommandView.Text = "查看整改附件";
            // 
            // c1CommandSaveAs
            // 
            this.alModuleDetail.SetAction(this.c1CommandSaveAs, this.acSaveAs);
            this.c1CommandSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSaveAs.Image")));
            this.c1CommandSaveAs.Text = "另存整改附件";
            // 
            // c1CommandMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            this.c1CommandMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveUp.Image")));
            // 
            // c1CommandMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            this.c1CommandMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandMoveDown.Image")));
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.SortOrder = 2;
            // 
            // c1btnEdit
            // 
            this.c1btnEdit.SortOrder = 5;
            this.c1btnEdit.Text = "编辑附件";
            // 
            // c1btnImportFJ
            // 
            this.c1btnImportFJ.Text = "导入附件";
            // 
            // c1btnView
            // 
            this.c1btnView.Command = this.clCommandMenuViewJCFJ;
            this.c1btnView.SortOrder = 7;
            this.c1btnView.Text = "查看附件";
            // 
            // c1btnSaveAs
            // 
            this.c1btnSaveAs.Command = this.clCommandMenuJCFJSaveAs;
            this.c1btnSaveAs.SortOrder = 8;
            this.c1btnSaveAs.Text = "另存附件";
            // 
            // c1btnMoveUp
            // 
            this.c1btnMoveUp.SortOrder = 9;
            // 
            // c1btnMoveDown
            // 
            this.c1btnMoveDown.SortOrder = 10;
            // 
            // c1CommandAddFromDisk
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddFromDisk, this.acAddFromDisk);
            this.c1CommandAddFromDisk.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddFromDisk.Image")));
            // 
            // c1btnClearFile
            // 
            this.c1btnClearFile.SortOrder = 6;
            // 
            // c1commandCompare
            // 
            this.alModuleDetail.SetAction(this.c1commandCompare, this.acCompare);
            this.c1commandCompare.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnCompareWithFile,
            this.c1btnCompareWithTemplate,
            this.c1btnCompareWithLastVersion,
            this.c1btnCompareWithHistory,
            this.c1btnFreeCompare,
            this.c1btnArchive});
            // 
            // c1commandCompareWithFile
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithFile, this.acCompareWithFile);
            this.c1commandCompareWithFile.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithFile.Image")));
            // 
            // c1commandCompareWithTemplate
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithTemplate, this.acCompareWithTemplate);
            this.c1commandCompareWithTemplate.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithTemplate.Image")));
            // 
            // c1commandCompareWithLastVersion
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithLastVersion, this.acCompareWithLastVersion);
            this.c1commandCompareWithLastVersion.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCompareWithLastVersion.Image")));
            // 
            // c1commandCompareWithHistory
            // 
            this.alModuleDetail.SetAction(this.c1commandCompareWithHistory, this.acCompareWithHistory);
            // 
            // c1commandFreeCompare
            // 
            this.alModuleDetail.SetAction(this.c1commandFreeCompare, this.acFreeCompare);
            this.c1commandFreeCompare.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFreeCompare.Image")));
            // 
            // c1commandArchive
            // 
            this.alModuleDetail.SetAction(this.c1commandArchive, this.acArchive);
            this.c1commandArchive.Image = ((System.Drawing.Image)(resources.GetObject("c1commandArchive.Image")));
            // 
            // c1CommandTJZSK
            // 
            this.alModuleDetail.SetAction(this.c1CommandTJZSK, this.acTJZSK);
            // 
            // sccDirectory
            // 
            this.sccDirectory.Size = new System.Drawing.Size(999, 360);
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(226, 360);
            // 
            // gtvFJML
            // 
            this.gtvFJML.LineColor = System.Drawing.Color.Black;
            this.gtvFJML.Size = new System.Drawing.Size(226, 331);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 331);
            // 
            // tbdDetail
            // 
            this.tbdDetail.Size = new System.Drawing.Size(999, 24);
            // 
            // gepsPanel1
            // 
            this.gepsPanel1.Location = new System.Drawing.Point(0, 360);
            this.gepsPanel1.Size = new System.Drawing.Size(999, 24);
            // 
            // c1ImportPhoto
            // 
            this.alModuleDetail.SetAction(this.c1ImportPhoto, this.acImportPhoto);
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
            this.c1btnSelect,
            this.c1btnDelete,
            this.c1btnImportFJ,
            this.c1btnRemove,
            this.c1btnEdit,
            this.c1btnClearFile,
            this.c1btnView,
            this.c1btnSaveAs,
            this.c1btnMoveUp,
            this.c1btnCompare,
            this.c1btnMoveDown,
            this.c1btnTJZSK});
            this.tbxDetail.Size = new System.Drawing.Size(1094, 24);
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除检查项";
            this.acDelete.ToolTipText = "删除检查项";
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(768, 360);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acRemove);
            this.alModuleDetail.Actions.Add(this.acViewJCFJ);
            this.alModuleDetail.Actions.Add(this.acJCFJSaveAs);
            this.alModuleDetail.Actions.Add(this.acMenuViewFJ);
            this.alModuleDetail.Actions.Add(this.acMenuSaveAsFJ);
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
            this.c1chModuleDetail.Commands.Add(this.c1commandCompare);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithFile);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithTemplate);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithLastVersion);
            this.c1chModuleDetail.Commands.Add(this.c1commandCompareWithHistory);
            this.c1chModuleDetail.Commands.Add(this.c1commandFreeCompare);
            this.c1chModuleDetail.Commands.Add(this.c1commandArchive);
            this.c1chModuleDetail.Commands.Add(this.c1CommandTJZSK);
            this.c1chModuleDetail.Commands.Add(this.c1ImportPhoto);
            this.c1chModuleDetail.Commands.Add(this.clCommandSelect);
            this.c1chModuleDetail.Commands.Add(this.clCommandRemove);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMenuView);
            this.c1chModuleDetail.Commands.Add(this.clCommandViewJCFJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMenuSaveAs);
            this.c1chModuleDetail.Commands.Add(this.clCommandJCFJSaveAs);
            this.c1chModuleDetail.Commands.Add(this.clCommandMenuViewJCFJ);
            this.c1chModuleDetail.Commands.Add(this.clCommandMenuJCFJSaveAs);
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanAdd";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择检查项";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += new System.EventHandler(this.acSelect_Executing);
            // 
            // acRemove
            // 
            this.acRemove.EnableExpr = null;
            this.acRemove.Image = ((System.Drawing.Image)(resources.GetObject("acRemove.Image")));
            this.acRemove.ImageIndex = 7;
            this.acRemove.Name = "acRemove";
            this.acRemove.Owner = this;
            this.acRemove.Text = "删除整改附件";
            this.acRemove.ToolTipText = "删除整改附件";
            this.acRemove.VisibleExpr = null;
            this.acRemove.Executing += new System.EventHandler(this.acRemove_Executing);
            this.acRemove.Updating += new System.EventHandler(this.acRemove_Updating);
            // 
            // acViewJCFJ
            // 
            this.acViewJCFJ.EnableExpr = null;
            this.acViewJCFJ.Image = ((System.Drawing.Image)(resources.GetObject("acViewJCFJ.Image")));
            this.acViewJCFJ.ImageIndex = 74;
            this.acViewJCFJ.Name = "acViewJCFJ";
            this.acViewJCFJ.Owner = this;
            this.acViewJCFJ.Text = "查看检查附件";
            this.acViewJCFJ.VisibleExpr = null;
            this.acViewJCFJ.Executing += new System.EventHandler(this.acViewJCFJ_Executing);
            this.acViewJCFJ.Updating += new System.EventHandler(this.acViewJCFJ_Updating);
            // 
            // acJCFJSaveAs
            // 
            this.acJCFJSaveAs.EnableExpr = null;
            this.acJCFJSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("acJCFJSaveAs.Image")));
            this.acJCFJSaveAs.ImageIndex = 21;
            this.acJCFJSaveAs.Name = "acJCFJSaveAs";
            this.acJCFJSaveAs.Owner = this;
            this.acJCFJSaveAs.Text = "另存检查附件";
            this.acJCFJSaveAs.VisibleExpr = null;
            this.acJCFJSaveAs.Executing += new System.EventHandler(this.acJCFJSaveAs_Executing);
            this.acJCFJSaveAs.Updating += new System.EventHandler(this.acJCFJSaveAs_Updating);
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelect.Command = this.clCommandSelect;
            this.c1btnSelect.OwnerDraw = true;
            this.c1btnSelect.SortOrder = 1;
            // 
            // clCommandSelect
            // 
            this.alModuleDetail.SetAction(this.clCommandSelect, this.acSelect);
            this.clCommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("clCommandSelect.Image")));
            this.clCommandSelect.Name = "clCommandSelect";
            this.clCommandSelect.Text = "选择检查项";
            // 
            // c1btnRemove
            // 
            this.c1btnRemove.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnRemove.Command = this.clCommandRemove;
            this.c1btnRemove.OwnerDraw = true;
            this.c1btnRemove.SortOrder = 4;
            this.c1btnRemove.Text = "删除附件";
            // 
            // clCommandRemove
            // 
            this.alModuleDetail.SetAction(this.clCommandRemove, this.acRemove);
            this.clCommandRemove.Image = ((System.Drawing.Image)(resources.GetObject("clCommandRemove.Image")));
            this.clCommandRemove.Name = "clCommandRemove";
            this.clCommandRemove.Text = "删除整改附件";
            // 
            // c1CommandMenuView
            // 
            this.c1CommandMenuView.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.clCommandLinkViewJCFJ,
            this.c1CommandLinkViewZGFJ});
            this.c1CommandMenuView.HideNonRecentLinks = false;
            this.c1CommandMenuView.Name = "c1CommandMenuView";
            this.c1CommandMenuView.ShowToolTips = true;
            this.c1CommandMenuView.Text = "查看附件";
            this.c1CommandMenuView.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // clCommandLinkViewJCFJ
            // 
            this.clCommandLinkViewJCFJ.Command = this.clCommandViewJCFJ;
            // 
            // clCommandViewJCFJ
            // 
            this.alModuleDetail.SetAction(this.clCommandViewJCFJ, this.acViewJCFJ);
            this.clCommandViewJCFJ.Image = ((System.Drawing.Image)(resources.GetObject("clCommandViewJCFJ.Image")));
            this.clCommandViewJCFJ.Name = "clCommandViewJCFJ";
            this.clCommandViewJCFJ.Text = "查看检查附件";
            // 
            // c1CommandLinkViewZGFJ
            // 
            this.c1CommandLinkViewZGFJ.Command = this.c1CommandView;
            this.c1CommandLinkViewZGFJ.SortOrder = 1;
            // 
            // c1CommandMenuSaveAs
            // 
            this.c1CommandMenuSaveAs.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.clCommandLinkJCFJSaveAs,
            this.clCommandLinkSaveAs});
            this.c1CommandMenuSaveAs.HideNonRecentLinks = false;
            this.c1CommandMenuSaveAs.Name = "c1CommandMenuSaveAs";
            this.c1CommandMenuSaveAs.ShowToolTips = true;
            this.c1CommandMenuSaveAs.Text = "另存附件";
            this.c1CommandMenuSaveAs.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // clCommandLinkJCFJSaveAs
            // 
            this.clCommandLinkJCFJSaveAs.Command = this.clCommandJCFJSaveAs;
            // 
            // clCommandJCFJSaveAs
            // 
            this.alModuleDetail.SetAction(this.clCommandJCFJSaveAs, this.acJCFJSaveAs);
            this.clCommandJCFJSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("clCommandJCFJSaveAs.Image")));
            this.clCommandJCFJSaveAs.Name = "clCommandJCFJSaveAs";
            this.clCommandJCFJSaveAs.Text = "另存检查附件";
            // 
            // clCommandLinkSaveAs
            // 
            this.clCommandLinkSaveAs.Command = this.c1CommandSaveAs;
            this.clCommandLinkSaveAs.SortOrder = 1;
            // 
            // clCommandMenuViewJCFJ
            // 
            this.alModuleDetail.SetAction(this.clCommandMenuViewJCFJ, this.acMenuViewFJ);
            this.clCommandMenuViewJCFJ.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnViewJCFJ});
            this.clCommandMenuViewJCFJ.HideNonRecentLinks = false;
            this.clCommandMenuViewJCFJ.Image = ((System.Drawing.Image)(resources.GetObject("clCommandMenuViewJCFJ.Image")));
            this.clCommandMenuViewJCFJ.Name = "clCommandMenuViewJCFJ";
            this.clCommandMenuViewJCFJ.ShowToolTips = true;
            this.clCommandMenuViewJCFJ.Text = "查看附件";
            this.clCommandMenuViewJCFJ.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.clCommandMenuViewJCFJ.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1btnViewJCFJ
            // 
            this.c1btnViewJCFJ.Command = this.clCommandViewJCFJ;
            // 
            // clCommandMenuJCFJSaveAs
            // 
            this.alModuleDetail.SetAction(this.clCommandMenuJCFJSaveAs, this.acMenuSaveAsFJ);
            this.clCommandMenuJCFJSaveAs.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnJCFJSaveAs});
            this.clCommandMenuJCFJSaveAs.HideNonRecentLinks = false;
            this.clCommandMenuJCFJSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("clCommandMenuJCFJSaveAs.Image")));
            this.clCommandMenuJCFJSaveAs.Name = "clCommandMenuJCFJSaveAs";
            this.clCommandMenuJCFJSaveAs.ShowToolTips = true;
            this.clCommandMenuJCFJSaveAs.Text = "另存附件";
            this.clCommandMenuJCFJSaveAs.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.clCommandMenuJCFJSaveAs.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1btnJCFJSaveAs
            // 
            this.c1btnJCFJSaveAs.Command = this.clCommandJCFJSaveAs;
            // 
            // acMenuViewFJ
            // 
            this.acMenuViewFJ.EnableExpr = null;
            this.acMenuViewFJ.Image = ((System.Drawing.Image)(resources.GetObject("acMenuViewFJ.Image")));
            this.acMenuViewFJ.ImageIndex = 74;
            this.acMenuViewFJ.Name = "acMenuViewFJ";
            this.acMenuViewFJ.Owner = this;
            this.acMenuViewFJ.Text = "查看附件";
            this.acMenuViewFJ.VisibleExpr = null;
            // 
            // acMenuSaveAsFJ
            // 
            this.acMenuSaveAsFJ.EnableExpr = null;
            this.acMenuSaveAsFJ.Image = ((System.Drawing.Image)(resources.GetObject("acMenuSaveAsFJ.Image")));
            this.acMenuSaveAsFJ.ImageIndex = 21;
            this.acMenuSaveAsFJ.Name = "acMenuSaveAsFJ";
            this.acMenuSaveAsFJ.Owner = this;
            this.acMenuSaveAsFJ.Text = "另存附件";
            this.acMenuSaveAsFJ.VisibleExpr = null;
            // 
            // MechanicalEquipmentInspectionDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MechanicalEquipmentInspectionDetailFrame";
            this.Size = new System.Drawing.Size(999, 423);
            ((System.ComponentModel.ISupportInitialize)(this.sccDirectory)).EndInit();
            this.sccDirectory.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbdDetail)).EndInit();
            this.tbdDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gepsPanel1)).EndInit();
            this.gepsPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
