namespace Braletor.GEPS.Business.Modules.JD
{
    partial class GEPSJDDetailFrame
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJDDetailFrame));
            this.tblLog = new Braletor.GSP.WinForm.GSPTable();
            this.vwLog = new Braletor.GSP.WinForm.GSPView();
            this.dsLog = new Braletor.GEPS.Data.GEPSDataSource();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.c1CommandacCollapseAll = new C1.Win.C1Command.C1Command();
            this.c1CommandacExpandAll = new C1.Win.C1Command.C1Command();
            this.acEditProject = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandacEditProject = new C1.Win.C1Command.C1Command();
            this.c1btnEditProject = new C1.Win.C1Command.C1CommandLink();
            this.acImportProject = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandacImportProject = new C1.Win.C1Command.C1Command();
            this.c1btnImportProject = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink1ImportExcel = new C1.Win.C1Command.C1CommandLink();
            this.c1btnExportExcel = new C1.Win.C1Command.C1CommandLink();
            this.cbView = new System.Windows.Forms.ComboBox();
            this.c1cbView = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandView = new C1.Win.C1Command.C1CommandControl();
            this.wpGantt = new Braletor.GSP.WinForm.WizardPage();
            this.tsGantt = new System.Windows.Forms.TabPage();
            this.tsTask = new System.Windows.Forms.TabPage();
            this.tsChart = new System.Windows.Forms.TabPage();
            this.pnlGantt = new System.Windows.Forms.Panel();
            this.tcRight = new Braletor.GEPS.Controls.GEPSTabControl();
            this.tpRZ = new DevExpress.XtraTab.XtraTabPage();
            this.sccJDBJRZ = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggLog = new Braletor.GEPS.Controls.GEPSGrid();
            this.mmoLog = new Braletor.GSP.WinForm.GSPDBTextBox();
            this.tpGatt = new DevExpress.XtraTab.XtraTabPage();
            this.c1CommandLinkFocusTask = new C1.Win.C1Command.C1CommandLink();
            this.C1CommandFocusTask = new C1.Win.C1Command.C1Command();
            this.acFocusTask = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.acViewProject = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkViewProject = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandViewProject = new C1.Win.C1Command.C1Command();
            this.acShowDeleted = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkShowDeleted = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandShowDeleted = new C1.Win.C1Command.C1Command();
            this.tbxDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.wpGantt.SuspendLayout();
            this.pnlGantt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcRight)).BeginInit();
            this.tcRight.SuspendLayout();
            this.tpRZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sccJDBJRZ)).BeginInit();
            this.sccJDBJRZ.SuspendLayout();
            this.tpGatt.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1CommandAdd.Text = "同级新增";
            // 
            // c1CommandAddChild
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddChild, this.acAddChild);
            this.c1CommandAddChild.Text = "下级新增";
            // 
            // c1CommandMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveUp, this.acMoveUp);
            // 
            // c1CommandMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandMoveDown, this.acMoveDown);
            // 
            // c1CommandLevelUp
            // 
            this.alModuleDetail.SetAction(this.c1CommandLevelUp, this.acLevelUp);
            // 
            // c1CommandLevelDown
            // 
            this.alModuleDetail.SetAction(this.c1CommandLevelDown, this.acLevelDown);
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.SortOrder = 1;
            // 
            // c1CommandLinkAddChild
            // 
            this.c1CommandLinkAddChild.SortOrder = 2;
            // 
            // c1btnMoveUp
            // 
            this.c1btnMoveUp.Delimiter = false;
            this.c1btnMoveUp.SortOrder = 11;
            // 
            // c1btnMoveDown
            // 
            this.c1btnMoveDown.SortOrder = 12;
            // 
            // c1btnLevelUp
            // 
            this.c1btnLevelUp.SortOrder = 13;
            // 
            // c1btnLevelDown
            // 
            this.c1btnLevelDown.SortOrder = 14;
            // 
            // acAddChild
            // 
            this.acAddChild.Text = "下级新增";
            this.acAddChild.Executing += new System.EventHandler(this.acAddChild_Executing);
            // 
            // acMoveUp
            // 
            this.acMoveUp.Executing += new System.EventHandler(this.acMoveUp_Executing);
            // 
            // acMoveDown
            // 
            this.acMoveDown.Executing += new System.EventHandler(this.acMoveDown_Executing);
            // 
            // acLevelUp
            // 
            this.acLevelUp.Executing += new System.EventHandler(this.acLevelUp_Executing);
            // 
            // acLevelDown
            // 
            this.acLevelDown.Executing += new System.EventHandler(this.acLevelDown_Executing);
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.None;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.SortOrder = 10;
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.ggBillDetail.Location = new System.Drawing.Point(3, 0);
            this.ggBillDetail.Size = new System.Drawing.Size(500, 470);
            this.ggBillDetail.QueryEditorModeEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridQueryEditorModeHandler(this.ggBillDetail_QueryEditorModeEvents);
            this.ggBillDetail.UpdateRowExpandedEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridUpdateRowExpandedHandler(this.ggBillDetail_UpdateRowExpandedEvents);
            this.ggBillDetail.AfterReBind += new System.EventHandler(this.ggBillDetail_AfterReBind);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1cbView,
            this.c1btnAdd,
            this.c1CommandLinkAddChild,
            this.c1CommandLinkViewProject,
            this.c1btnEditProject,
            this.c1btnImportProject,
            this.c1CommandLinkShowDeleted,
            this.c1CommandLinkFocusTask,
            this.c1CommandLink1ImportExcel,
            this.c1btnExportExcel,
            this.c1btnDelete,
            this.c1btnMoveUp,
            this.c1btnMoveDown,
            this.c1btnLevelUp,
            this.c1btnLevelDown});
            this.tbxDetail.Controls.Add(this.cbView);
            this.tbxDetail.Location = new System.Drawing.Point(3, 470);
            this.tbxDetail.Size = new System.Drawing.Size(1123, 24);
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
            // tblBillDetail
            // 
            this.tblBillDetail.Name = "tblLog";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (not Deleted)";
            // 
            // acAdd
            // 
            this.acAdd.Text = "同级新增";
            this.acAdd.ToolTipText = "同级新增";
            this.acAdd.Executing += new System.EventHandler(this.acAdd_Executing);
            // 
            // acDelete
            // 
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            // 
            // acImportExcel
            // 
            this.acImportExcel.Executing += new System.EventHandler(this.acImportExcel_Executing);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acEditProject);
            this.alModuleDetail.Actions.Add(this.acImportProject);
            this.alModuleDetail.Actions.Add(this.acFocusTask);
            this.alModuleDetail.Actions.Add(this.acViewProject);
            this.alModuleDetail.Actions.Add(this.acShowDeleted);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddChild);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandLevelUp);
            this.c1chModuleDetail.Commands.Add(this.c1CommandLevelDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacCollapseAll);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacExpandAll);
            this.c1chModuleDetail.Commands.Add(this.c1CommandViewProject);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacEditProject);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacImportProject);
            this.c1chModuleDetail.Commands.Add(this.c1CommandShowDeleted);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);
            this.c1chModuleDetail.Commands.Add(this.C1CommandFocusTask);
            // 
            // tblLog
            // 
            this.tblLog.Database = null;
            this.tblLog.Name = "tblLog";
            this.tblLog.Owner = this;
            this.tblLog.TableName = null;
            // 
            // vwLog
            // 
            this.vwLog.Filter = "BillID = @dsBillList.ID";
            this.vwLog.Name = "vwLog";
            this.vwLog.Owner = this;
            this.vwLog.Table = this.tblLog;
            // 
            // dsLog
            // 
            this.dsLog.Name = "dsLog";
            this.dsLog.Owner = this;
            this.dsLog.ViewProviders.Insert(0, this.gspViewProviderItem1);
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsLog.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.vwLog;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 494);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // c1CommandacCollapseAll
            // 
            this.c1CommandacCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacCollapseAll.Image")));
            this.c1CommandacCollapseAll.Name = "c1CommandacCollapseAll";
            this.c1CommandacCollapseAll.Text = "全部折叠";
            // 
            // c1CommandacExpandAll
            // 
            this.c1CommandacExpandAll.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExpandAll.Image")));
            this.c1CommandacExpandAll.Name = "c1CommandacExpandAll";
            this.c1CommandacExpandAll.Text = "全部展开";
            // 
            // acEditProject
            // 
            this.acEditProject.EnableExpr = "@dsModule.CanModify and not (@dsBillList IS NULL)";
            this.acEditProject.Image = ((System.Drawing.Image)(resources.GetObject("acEditProject.Image")));
            this.acEditProject.ImageIndex = 8;
            this.acEditProject.Name = "acEditProject";
            this.acEditProject.Owner = this;
            this.acEditProject.Text = "编辑计划";
            this.acEditProject.VisibleExpr = null;
            this.acEditProject.Executing += new System.EventHandler(this.acEditProject_Executing);
            this.acEditProject.Updating += new System.EventHandler(this.acEditProject_Updating);
            // 
            // c1CommandacEditProject
            // 
            this.alModuleDetail.SetAction(this.c1CommandacEditProject, this.acEditProject);
            this.c1CommandacEditProject.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacEditProject.Image")));
            this.c1CommandacEditProject.Name = "c1CommandacEditProject";
            this.c1CommandacEditProject.Text = "编辑计划";
            // 
            // c1btnEditProject
            // 
            this.c1btnEditProject.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnEditProject.Command = this.c1CommandacEditProject;
            this.c1btnEditProject.OwnerDraw = true;
            this.c1btnEditProject.SortOrder = 4;
            // 
            // acImportProject
            // 
            this.acImportProject.EnableExpr = "@dsModule.CanModify and not (@dsBillList is NULL)";
            this.acImportProject.Image = ((System.Drawing.Image)(resources.GetObject("acImportProject.Image")));
            this.acImportProject.ImageIndex = 144;
            this.acImportProject.Name = "acImportProject";
            this.acImportProject.Owner = this;
            this.acImportProject.Text = "导入Project";
            this.acImportProject.VisibleExpr = null;
            this.acImportProject.Executing += new System.EventHandler(this.acImportProject_Executing);
            // 
            // c1CommandacImportProject
            // 
            this.alModuleDetail.SetAction(this.c1CommandacImportProject, this.acImportProject);
            this.c1CommandacImportProject.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacImportProject.Image")));
            this.c1CommandacImportProject.Name = "c1CommandacImportProject";
            this.c1CommandacImportProject.Text = "导入Project";
            // 
            // c1btnImportProject
            // 
            this.c1btnImportProject.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnImportProject.Command = this.c1CommandacImportProject;
            this.c1btnImportProject.OwnerDraw = true;
            this.c1btnImportProject.SortOrder = 5;
            // 
            // c1CommandLink1ImportExcel
            // 
            this.c1CommandLink1ImportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink1ImportExcel.Command = this.c1ImportExcel;
            this.c1CommandLink1ImportExcel.Delimiter = true;
            this.c1CommandLink1ImportExcel.OwnerDraw = true;
            this.c1CommandLink1ImportExcel.SortOrder = 8;
            // 
            // c1btnExportExcel
            // 
            this.c1btnExportExcel.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnExportExcel.Command = this.c1CommandExportExcel;
            this.c1btnExportExcel.OwnerDraw = true;
            this.c1btnExportExcel.SortOrder = 9;
            // 
            // cbView
            // 
            this.cbView.FormattingEnabled = true;
            this.cbView.Items.AddRange(new object[] {
            "甘特图"});
            this.cbView.Location = new System.Drawing.Point(3, 2);
            this.cbView.Name = "cbView";
            this.cbView.Size = new System.Drawing.Size(121, 20);
            this.cbView.TabIndex = 1;
            this.cbView.Text = "甘特图";
            this.cbView.Visible = false;
            this.cbView.SelectedIndexChanged += new System.EventHandler(this.cbView_SelectedIndexChanged);
            // 
            // c1cbView
            // 
            this.c1cbView.Command = this.c1CommandView;
            this.c1cbView.OwnerDraw = true;
            // 
            // c1CommandView
            // 
            this.c1CommandView.Control = this.cbView;
            this.c1CommandView.Name = "c1CommandView";
            // 
            // wpGantt
            // 
            this.wpGantt.Controls.Add(this.tsGantt);
            this.wpGantt.Controls.Add(this.tsTask);
            this.wpGantt.Controls.Add(this.tsChart);
            this.wpGantt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpGantt.Location = new System.Drawing.Point(0, 0);
            this.wpGantt.Name = "wpGantt";
            this.wpGantt.SelectedIndex = 0;
            this.wpGantt.Size = new System.Drawing.Size(619, 443);
            this.wpGantt.TabIndex = 1;
            // 
            // tsGantt
            // 
            this.tsGantt.Location = new System.Drawing.Point(4, 22);
            this.tsGantt.Name = "tsGantt";
            this.tsGantt.Size = new System.Drawing.Size(611, 417);
            this.tsGantt.TabIndex = 0;
            this.tsGantt.Text = "tsGantt";
            // 
            // tsTask
            // 
            this.tsTask.Location = new System.Drawing.Point(4, 22);
            this.tsTask.Name = "tsTask";
            this.tsTask.Size = new System.Drawing.Size(615, 444);
            this.tsTask.TabIndex = 1;
            this.tsTask.Text = "tsTask";
            // 
            // tsChart
            // 
            this.tsChart.Location = new System.Drawing.Point(4, 22);
            this.tsChart.Name = "tsChart";
            this.tsChart.Padding = new System.Windows.Forms.Padding(3);
            this.tsChart.Size = new System.Drawing.Size(615, 444);
            this.tsChart.TabIndex = 2;
            this.tsChart.Text = "tsChart";
            this.tsChart.UseVisualStyleBackColor = true;
            // 
            // pnlGantt
            // 
            this.pnlGantt.Controls.Add(this.tcRight);
            this.pnlGantt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGantt.Location = new System.Drawing.Point(503, 0);
            this.pnlGantt.Name = "pnlGantt";
            this.pnlGantt.Size = new System.Drawing.Size(623, 470);
            this.pnlGantt.TabIndex = 6;
            this.pnlGantt.SizeChanged += new System.EventHandler(this.pnlGantt_SizeChanged);
            // 
            // tcRight
            // 
            this.tcRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcRight.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.tcRight.Location = new System.Drawing.Point(0, 0);
            this.tcRight.Name = "tcRight";
            this.tcRight.PaintStyleName = "Flat";
            this.tcRight.SelectedTabPage = this.tpRZ;
            this.tcRight.Size = new System.Drawing.Size(623, 470);
            this.tcRight.TabIndex = 2;
            this.tcRight.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpGatt,
            this.tpRZ});
            // 
            // tpRZ
            // 
            this.tpRZ.Controls.Add(this.sccJDBJRZ);
            this.tpRZ.Name = "tpRZ";
            this.tpRZ.Size = new System.Drawing.Size(619, 443);
            this.tpRZ.Text = "编辑日志";
            // 
            // sccJDBJRZ
            // 
            this.sccJDBJRZ.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.sccJDBJRZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccJDBJRZ.Horizontal = false;
            this.sccJDBJRZ.Location = new System.Drawing.Point(0, 0);
            this.sccJDBJRZ.Name = "sccJDBJRZ";
            this.sccJDBJRZ.Panel1.Controls.Add(this.ggLog);
            this.sccJDBJRZ.Panel1.Text = "Panel1";
            this.sccJDBJRZ.Panel2.Controls.Add(this.mmoLog);
            this.sccJDBJRZ.Panel2.Text = "Panel2";
            this.sccJDBJRZ.Size = new System.Drawing.Size(619, 443);
            this.sccJDBJRZ.SplitterPosition = 238;
            this.sccJDBJRZ.TabIndex = 6;
            this.sccJDBJRZ.Text = "splitContainerControl1";
            // 
            // ggLog
            // 
            this.ggLog.ConfigPath = null;
            this.ggLog.DataSource = this.dsLog;
            this.ggLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggLog.EnableExpr = null;
            this.ggLog.ExtendObject = null;
            this.ggLog.GridName = null;
            this.ggLog.imageList = null;
            this.ggLog.InLoadRowState = false;
            this.ggLog.Location = new System.Drawing.Point(0, 0);
            this.ggLog.Name = "ggLog";
            this.ggLog.Owner = this;
            this.ggLog.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggLog.PersistentValue = "Log.gsf";
            this.ggLog.ReadonlyExpr = null;
            this.ggLog.Size = new System.Drawing.Size(619, 238);
            this.ggLog.TabIndex = 0;
            this.ggLog.VisibleExpr = null;
            // 
            // mmoLog
            // 
            this.mmoLog.DataSource = this.dsLog;
            this.mmoLog.DisplayExpr = null;
            this.mmoLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mmoLog.EnableExpr = "False";
            this.mmoLog.FieldName = "RZNR";
            this.mmoLog.Location = new System.Drawing.Point(0, 0);
            this.mmoLog.Multiline = true;
            this.mmoLog.Name = "mmoLog";
            this.mmoLog.ReadOnlyExpr = "True";
            this.mmoLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.mmoLog.Size = new System.Drawing.Size(619, 200);
            this.mmoLog.TabIndex = 5;
            this.mmoLog.VisibleExpr = null;
            // 
            // tpGatt
            // 
            this.tpGatt.Controls.Add(this.wpGantt);
            this.tpGatt.Name = "tpGatt";
            this.tpGatt.Size = new System.Drawing.Size(619, 443);
            this.tpGatt.Text = "xtraTabPage1";
            // 
            // c1CommandLinkFocusTask
            // 
            this.c1CommandLinkFocusTask.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkFocusTask.Command = this.C1CommandFocusTask;
            this.c1CommandLinkFocusTask.OwnerDraw = true;
            this.c1CommandLinkFocusTask.SortOrder = 7;
            // 
            // C1CommandFocusTask
            // 
            this.alModuleDetail.SetAction(this.C1CommandFocusTask, this.acFocusTask);
            this.C1CommandFocusTask.Image = ((System.Drawing.Image)(resources.GetObject("C1CommandFocusTask.Image")));
            this.C1CommandFocusTask.Name = "C1CommandFocusTask";
            this.C1CommandFocusTask.Text = "定位到当前节点";
            this.C1CommandFocusTask.ToolTipText = "定位到当前节点";
            // 
            // acFocusTask
            // 
            this.acFocusTask.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acFocusTask.Image = ((System.Drawing.Image)(resources.GetObject("acFocusTask.Image")));
            this.acFocusTask.ImageIndex = 64;
            this.acFocusTask.Name = "acFocusTask";
            this.acFocusTask.Owner = this;
            this.acFocusTask.Text = "定位到当前节点";
            this.acFocusTask.VisibleExpr = null;
            this.acFocusTask.Executing += new System.EventHandler(this.acFocusTask_Executing);
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point(503, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 470);
            this.splitter2.TabIndex = 7;
            this.splitter2.TabStop = false;
            // 
            // acViewProject
            // 
            this.acViewProject.EnableExpr = null;
            this.acViewProject.Image = ((System.Drawing.Image)(resources.GetObject("acViewProject.Image")));
            this.acViewProject.ImageIndex = 36;
            this.acViewProject.Name = "acViewProject";
            this.acViewProject.Owner = this;
            this.acViewProject.Text = "查看计划";
            this.acViewProject.VisibleExpr = null;
            this.acViewProject.Executing += new System.EventHandler(this.acViewProject_Executing);
            this.acViewProject.Updating += new System.EventHandler(this.acViewProject_Updating);
            // 
            // c1CommandLinkViewProject
            // 
            this.c1CommandLinkViewProject.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkViewProject.Command = this.c1CommandViewProject;
            this.c1CommandLinkViewProject.Delimiter = true;
            this.c1CommandLinkViewProject.OwnerDraw = true;
            this.c1CommandLinkViewProject.SortOrder = 3;
            // 
            // c1CommandViewProject
            // 
            this.alModuleDetail.SetAction(this.c1CommandViewProject, this.acViewProject);
            this.c1CommandViewProject.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandViewProject.Image")));
            this.c1CommandViewProject.Name = "c1CommandViewProject";
            this.c1CommandViewProject.Text = "查看计划";
            // 
            // acShowDeleted
            // 
            this.acShowDeleted.EnableExpr = null;
            this.acShowDeleted.Image = ((System.Drawing.Image)(resources.GetObject("acShowDeleted.Image")));
            this.acShowDeleted.ImageIndex = 63;
            this.acShowDeleted.Name = "acShowDeleted";
            this.acShowDeleted.Owner = this;
            this.acShowDeleted.Text = "显示Project中删除的任务";
            this.acShowDeleted.VisibleExpr = null;
            this.acShowDeleted.Executing += new System.EventHandler(this.acShowDeleted_Executing);
            // 
            // c1CommandLinkShowDeleted
            // 
            this.c1CommandLinkShowDeleted.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkShowDeleted.Command = this.c1CommandShowDeleted;
            this.c1CommandLinkShowDeleted.OwnerDraw = true;
            this.c1CommandLinkShowDeleted.SortOrder = 6;
            // 
            // c1CommandShowDeleted
            // 
            this.alModuleDetail.SetAction(this.c1CommandShowDeleted, this.acShowDeleted);
            this.c1CommandShowDeleted.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandShowDeleted.Image")));
            this.c1CommandShowDeleted.Name = "c1CommandShowDeleted";
            this.c1CommandShowDeleted.Text = "显示Project中删除的任务";
            // 
            // GEPSJDDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.pnlGantt);
            this.Controls.Add(this.splitter1);
            this.Name = "GEPSJDDetailFrame";
            this.Size = new System.Drawing.Size(1126, 494);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.tbxDetail, 0);
            this.Controls.SetChildIndex(this.ggBillDetail, 0);
            this.Controls.SetChildIndex(this.pnlGantt, 0);
            this.Controls.SetChildIndex(this.splitter2, 0);
            this.tbxDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.wpGantt.ResumeLayout(false);
            this.pnlGantt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcRight)).EndInit();
            this.tcRight.ResumeLayout(false);
            this.tpRZ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sccJDBJRZ)).EndInit();
            this.sccJDBJRZ.ResumeLayout(false);
            this.tpGatt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Splitter splitter1;
        private C1.Win.C1Command.C1Command c1CommandacCollapseAll;
        private C1.Win.C1Command.C1Command c1CommandacExpandAll;
        private Braletor.GSP.WinForm.Actions.GSPAction acEditProject;
        private C1.Win.C1Command.C1CommandLink c1btnEditProject;
        private C1.Win.C1Command.C1Command c1CommandacEditProject;
        private C1.Win.C1Command.C1Command c1CommandacImportProject;
        private Braletor.GSP.WinForm.Actions.GSPAction acImportProject;
        private C1.Win.C1Command.C1CommandLink c1btnImportProject;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1ImportExcel;
        private C1.Win.C1Command.C1CommandLink c1btnExportExcel;
        private C1.Win.C1Command.C1CommandLink c1cbView;
        private C1.Win.C1Command.C1CommandControl c1CommandView;
        private System.Windows.Forms.ComboBox cbView;
        private System.Windows.Forms.Panel pnlGantt;
        protected internal Braletor.GSP.WinForm.WizardPage wpGantt;
        protected internal System.Windows.Forms.TabPage tsGantt;
        protected internal System.Windows.Forms.TabPage tsTask;
        private System.Windows.Forms.TabPage tsChart;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkFocusTask;
        private C1.Win.C1Command.C1Command C1CommandFocusTask;
        private Braletor.GSP.WinForm.Actions.GSPAction acFocusTask;
        private System.Windows.Forms.Splitter splitter2;
        private Braletor.GSP.WinForm.Actions.GSPAction acViewProject;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkViewProject;
        private C1.Win.C1Command.C1Command c1CommandViewProject;
        private Braletor.GSP.WinForm.Actions.GSPAction acShowDeleted;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkShowDeleted;
        private C1.Win.C1Command.C1Command c1CommandShowDeleted;
        private Braletor.GSP.WinForm.GSPTable tblLog;
        private Braletor.GSP.WinForm.GSPView vwLog;
        private Braletor.GEPS.Data.GEPSDataSource dsLog;
        private Braletor.GEPS.Controls.GEPSTabControl tcRight;
        private DevExpress.XtraTab.XtraTabPage tpRZ;
        private DevExpress.XtraTab.XtraTabPage tpGatt;
        private DevExpress.XtraEditors.SplitContainerControl sccJDBJRZ;
        private Braletor.GEPS.Controls.GEPSGrid ggLog;
        private Braletor.GSP.WinForm.GSPDBTextBox mmoLog;
        private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;
    }
}
