using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.AQJCGF
{
	public partial class GEPSAQJCGFDetailFrame
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            C1.Win.C1Command.C1CommandLink c1CommandLink5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQJCGFDetailFrame));
            this.c1commandInsertJCX = new C1.Win.C1Command.C1Command();
            this.gspFieldValueItem3 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gspFieldValueItem1 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.gspFieldValueItem2 = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.ggDetail = new GEPSGrid();
            this.dsJCXM = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiDetail = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCXM = new Braletor.GSP.WinForm.GSPTable();
            this.tbDetail = new GEPSToolBar();
            this.tbnAddJCXM = new C1.Win.C1Command.C1CommandLink();
            this.c1commandAddJCMX = new C1.Win.C1Command.C1Command();
            this.tbnDeleteJCXMX = new C1.Win.C1Command.C1CommandLink();
            this.c1commandDeleteJCXMX = new C1.Win.C1Command.C1Command();
            this.tbnJCXMXMoveUp = new C1.Win.C1Command.C1CommandLink();
            this.c1commandJCXMXMoveUp = new C1.Win.C1Command.C1Command();
            this.tbnJCXMXMoveDown = new C1.Win.C1Command.C1CommandLink();
            this.c1commandJCXMXMoveDown = new C1.Win.C1Command.C1Command();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.ggMaster = new GEPSGrid();
            this.dsJCX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiMaster = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJCX = new Braletor.GSP.WinForm.GSPTable();
            this.tbMaster = new GEPSToolBar();
            this.tbnAddJCX = new C1.Win.C1Command.C1CommandLink();
            this.c1commandAddJCX = new C1.Win.C1Command.C1Command();
            this.tbnAddChildJCX = new C1.Win.C1Command.C1CommandLink();
            this.clcommandAddChildJCX = new C1.Win.C1Command.C1Command();
            this.tbnDeleteJCX = new C1.Win.C1Command.C1CommandLink();
            this.c1commandJCX = new C1.Win.C1Command.C1Command();
            this.tbnMoveJCBXUp = new C1.Win.C1Command.C1CommandLink();
            this.c1commandMoveJCBXUp = new C1.Win.C1Command.C1Command();
            this.tbnMoveJCBXDown = new C1.Win.C1Command.C1CommandLink();
            this.c1commandMoveJCBXDown = new C1.Win.C1Command.C1Command();
            this.tbnLevelJCBXUp = new C1.Win.C1Command.C1CommandLink();
            this.c1commandLevelJCBXUp = new C1.Win.C1Command.C1Command();
            this.tbnLevelJCBXDown = new C1.Win.C1Command.C1CommandLink();
            this.c1commandLevelJCBXDown = new C1.Win.C1Command.C1Command();
            this.splitterControl = new DevExpress.XtraEditors.SplitterControl();
            this.acAddJCX = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acInsertJCX = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acAddChildJCX = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDeleteJCX = new GEPSGridDeleteAction();
            this.acMoveJCBXUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acMoveJCBXDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acLevelJCBXUp = new Braletor.GSP.WinForm.Actions.GSPLevelUpAction();
            this.acLevelJCBXDown = new Braletor.GSP.WinForm.Actions.GSPLevelDownAction();
            this.acAddJCXM = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.acDeleteJCXMX = new GEPSGridDeleteAction();
            this.acJCXMXMoveUp = new Braletor.GSP.WinForm.Actions.GSPMoveUpAction();
            this.acJCXMXMoveDown = new Braletor.GSP.WinForm.Actions.GSPMoveDownAction();
            this.acExportJCX = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.acExportJCXM = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.acImportJCX = new Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction();
            this.acImportJCXM = new Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction();
            this.c1CommandExportJCX = new C1.Win.C1Command.C1Command();
            this.c1CommandExportJCXM = new C1.Win.C1Command.C1Command();
            this.c1CommandImportJCX = new C1.Win.C1Command.C1Command();
            this.c1CommandImportJCXM = new C1.Win.C1Command.C1Command();
            this.pmJCX = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLinkExportJCX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkImportJCX = new C1.Win.C1Command.C1CommandLink();
            this.pmJCXM = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLinkExportJCXM = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLinkImportJCXM = new C1.Win.C1Command.C1CommandLink();
            c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1CommandLink5
            // 
            c1CommandLink5.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            c1CommandLink5.Command = this.c1commandInsertJCX;
            c1CommandLink5.DefaultItem = true;
            c1CommandLink5.OwnerDraw = true;
            c1CommandLink5.SortOrder = 1;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAddJCX);
            this.alModuleDetail.Actions.Add(this.acInsertJCX);
            this.alModuleDetail.Actions.Add(this.acAddChildJCX);
            this.alModuleDetail.Actions.Add(this.acDeleteJCX);
            this.alModuleDetail.Actions.Add(this.acMoveJCBXUp);
            this.alModuleDetail.Actions.Add(this.acMoveJCBXDown);
            this.alModuleDetail.Actions.Add(this.acLevelJCBXUp);
            this.alModuleDetail.Actions.Add(this.acLevelJCBXDown);
            this.alModuleDetail.Actions.Add(this.acAddJCXM);
            this.alModuleDetail.Actions.Add(this.acDeleteJCXMX);
            this.alModuleDetail.Actions.Add(this.acJCXMXMoveUp);
            this.alModuleDetail.Actions.Add(this.acJCXMXMoveDown);
            this.alModuleDetail.Actions.Add(this.acExportJCX);
            this.alModuleDetail.Actions.Add(this.acExportJCXM);
            this.alModuleDetail.Actions.Add(this.acImportJCX);
            this.alModuleDetail.Actions.Add(this.acImportJCXM);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1commandInsertJCX);
            this.c1chModuleDetail.Commands.Add(this.c1commandAddJCX);
            this.c1chModuleDetail.Commands.Add(this.clcommandAddChildJCX);
            this.c1chModuleDetail.Commands.Add(this.c1commandJCX);
            this.c1chModuleDetail.Commands.Add(this.c1commandMoveJCBXUp);
            this.c1chModuleDetail.Commands.Add(this.c1commandMoveJCBXDown);
            this.c1chModuleDetail.Commands.Add(this.c1commandLevelJCBXUp);
            this.c1chModuleDetail.Commands.Add(this.c1commandLevelJCBXDown);
            this.c1chModuleDetail.Commands.Add(this.c1commandAddJCMX);
            this.c1chModuleDetail.Commands.Add(this.c1commandDeleteJCXMX);
            this.c1chModuleDetail.Commands.Add(this.c1commandJCXMXMoveUp);
            this.c1chModuleDetail.Commands.Add(this.c1commandJCXMXMoveDown);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportJCX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportJCXM);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportJCX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportJCXM);
            this.c1chModuleDetail.Commands.Add(this.pmJCX);
            this.c1chModuleDetail.Commands.Add(this.pmJCXM);
            // 
            // c1commandInsertJCX
            // 
            this.alModuleDetail.SetAction(this.c1commandInsertJCX, this.acInsertJCX);
            this.c1commandInsertJCX.Image = ((System.Drawing.Image)(resources.GetObject("c1commandInsertJCX.Image")));
            this.c1commandInsertJCX.Name = "c1commandInsertJCX";
            this.c1commandInsertJCX.Text = "插入检查表/项";
            // 
            // gspFieldValueItem3
            // 
            this.gspFieldValueItem3.FieldName = "JCGFID";
            this.gspFieldValueItem3.FieldVal = "@dsJCGF.ID";
            // 
            // gspFieldValueItem1
            // 
            this.gspFieldValueItem1.FieldName = "JCGFID";
            this.gspFieldValueItem1.FieldVal = "@dsJCGF.ID";
            // 
            // gspFieldValueItem2
            // 
            this.gspFieldValueItem2.FieldName = "JCGFJCXID";
            this.gspFieldValueItem2.FieldVal = "@dsJCX.ID";
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.ggDetail);
            this.pnlDetail.Controls.Add(this.tbDetail);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDetail.Location = new System.Drawing.Point(0, 298);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(589, 211);
            this.pnlDetail.TabIndex = 2;
            // 
            // ggDetail
            // 
            this.ggDetail.AutoClipbrd = true;
            this.c1chModuleDetail.SetC1ContextMenu(this.ggDetail, this.pmJCXM);
            this.ggDetail.ConfigPath = null;
            this.ggDetail.DataSource = this.dsJCXM;
            this.ggDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDetail.EnableExpr = null;
            this.ggDetail.ExtendObject = null;
            this.ggDetail.GridName = "安全检查规范检查项目";
            this.ggDetail.imageList = null;
            this.ggDetail.InLoadRowState = false;
            this.ggDetail.Location = new System.Drawing.Point(0, 24);
            this.ggDetail.Name = "ggDetail";
            this.ggDetail.Owner = this;
            this.ggDetail.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.NotChange;
            this.ggDetail.PersistentValue = "JCXM.GSF";
            this.ggDetail.ReadonlyExpr = null;
            this.ggDetail.Size = new System.Drawing.Size(589, 187);
            this.ggDetail.TabIndex = 1;
            this.ggDetail.Text = "ggDetail";
            this.ggDetail.VisibleExpr = null;
            // 
            // dsJCXM
            // 
            this.dsJCXM.Name = "dsJCXM";
            this.dsJCXM.Owner = this;
            this.dsJCXM.ViewProviders.Insert(0, this.vpiDetail);
            // 
            // vpiDetail
            // 
            this.vpiDetail.Filter = "(JCGFJCXID=@dsJCX.ID)";
            this.vpiDetail.ForeignKeyFieldName = "";
            this.vpiDetail.MasterPrimaryKeyFieldName = "";
            this.vpiDetail.Name = "vpiDetail";
            this.vpiDetail.Owner = this.dsJCXM.ViewProviders;
            this.vpiDetail.ParentKeyFieldName = "";
            this.vpiDetail.PrimaryKeyFieldName = "";
            this.vpiDetail.ViewProvider = this.tblJCXM;
            // 
            // tblJCXM
            // 
            this.tblJCXM.Database = null;
            this.tblJCXM.Name = "tblJCXM";
            this.tblJCXM.Owner = this;
            this.tblJCXM.TableName = "AQ_JCGF_JCXM";
            // 
            // tbDetail
            // 
            this.tbDetail.AccessibleName = "Tool Bar";
            this.tbDetail.AutoSize = false;
            this.tbDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbDetail.Border.BottomEdge = false;
            this.tbDetail.Border.LeftEdge = false;
            this.tbDetail.Border.RightEdge = false;
            this.tbDetail.Border.TopEdge = false;
            this.tbDetail.Border.Width = 0;
            this.tbDetail.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbDetail.CommandHolder = this.c1chModuleDetail;
            this.tbDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnAddJCXM,
            this.tbnDeleteJCXMX,
            this.tbnJCXMXMoveUp,
            this.tbnJCXMXMoveDown});
            this.tbDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbDetail.Location = new System.Drawing.Point(0, 0);
            this.tbDetail.Margin = new System.Windows.Forms.Padding(0);
            this.tbDetail.Movable = false;
            this.tbDetail.Name = "tbDetail";
            this.tbDetail.Size = new System.Drawing.Size(589, 24);
            this.tbDetail.Text = "c1ToolBar1";
            this.tbDetail.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            this.tbDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // tbnAddJCXM
            // 
            this.tbnAddJCXM.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.tbnAddJCXM.Command = this.c1commandAddJCMX;
            this.tbnAddJCXM.OwnerDraw = true;
            // 
            // c1commandAddJCMX
            // 
            this.alModuleDetail.SetAction(this.c1commandAddJCMX, this.acAddJCXM);
            this.c1commandAddJCMX.Image = ((System.Drawing.Image)(resources.GetObject("c1commandAddJCMX.Image")));
            this.c1commandAddJCMX.Name = "c1commandAddJCMX";
            this.c1commandAddJCMX.Text = "新增检查项目";
            // 
            // tbnDeleteJCXMX
            // 
            this.tbnDeleteJCXMX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.tbnDeleteJCXMX.Command = this.c1commandDeleteJCXMX;
            this.tbnDeleteJCXMX.OwnerDraw = true;
            this.tbnDeleteJCXMX.SortOrder = 1;
            // 
            // c1commandDeleteJCXMX
            // 
            this.alModuleDetail.SetAction(this.c1commandDeleteJCXMX, this.acDeleteJCXMX);
            this.c1commandDeleteJCXMX.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDeleteJCXMX.Image")));
            this.c1commandDeleteJCXMX.Name = "c1commandDeleteJCXMX";
            this.c1commandDeleteJCXMX.Text = "删除检查项目";
            // 
            // tbnJCXMXMoveUp
            // 
            this.tbnJCXMXMoveUp.ButtonLook = C1.Win.C1Command.ButtonLookFlags.SmallIcon;
            this.tbnJCXMXMoveUp.Command = this.c1commandJCXMXMoveUp;
            this.tbnJCXMXMoveUp.OwnerDraw = true;
            this.tbnJCXMXMoveUp.SortOrder = 2;
            // 
            // c1commandJCXMXMoveUp
            // 
            this.alModuleDetail.SetAction(this.c1commandJCXMXMoveUp, this.acJCXMXMoveUp);
            this.c1commandJCXMXMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("c1commandJCXMXMoveUp.Image")));
            this.c1commandJCXMXMoveUp.Name = "c1commandJCXMXMoveUp";
            // 
            // tbnJCXMXMoveDown
            // 
            this.tbnJCXMXMoveDown.ButtonLook = C1.Win.C1Command.ButtonLookFlags.SmallIcon;
            this.tbnJCXMXMoveDown.Command = this.c1commandJCXMXMoveDown;
            this.tbnJCXMXMoveDown.OwnerDraw = true;
            this.tbnJCXMXMoveDown.SortOrder = 3;
            // 
            // c1commandJCXMXMoveDown
            // 
            this.alModuleDetail.SetAction(this.c1commandJCXMXMoveDown, this.acJCXMXMoveDown);
            this.c1commandJCXMXMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("c1commandJCXMXMoveDown.Image")));
            this.c1commandJCXMXMoveDown.Name = "c1commandJCXMXMoveDown";
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.ggMaster);
            this.pnlClient.Controls.Add(this.tbMaster);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Location = new System.Drawing.Point(0, 0);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new System.Drawing.Size(589, 298);
            this.pnlClient.TabIndex = 3;
            // 
            // ggMaster
            // 
            this.ggMaster.AutoClipbrd = true;
            this.c1chModuleDetail.SetC1ContextMenu(this.ggMaster, this.pmJCX);
            this.ggMaster.ConfigPath = null;
            this.ggMaster.DataSource = this.dsJCX;
            this.ggMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggMaster.EnableExpr = null;
            this.ggMaster.ExtendObject = null;
            this.ggMaster.GridName = "安全检查规范检查项";
            this.ggMaster.imageList = null;
            this.ggMaster.InLoadRowState = false;
            this.ggMaster.Location = new System.Drawing.Point(0, 24);
            this.ggMaster.Name = "ggMaster";
            this.ggMaster.Owner = this;
            this.ggMaster.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.NotChange;
            this.ggMaster.PersistentValue = "JCX.GSF";
            this.ggMaster.ReadonlyExpr = null;
            this.ggMaster.Size = new System.Drawing.Size(589, 274);
            this.ggMaster.TabIndex = 0;
            this.ggMaster.Text = "ggMaster";
            this.ggMaster.VisibleExpr = null;
            // 
            // dsJCX
            // 
            this.dsJCX.Name = "dsJCX";
            this.dsJCX.Owner = this;
            this.dsJCX.ViewProviders.Insert(0, this.vpiMaster);
            // 
            // vpiMaster
            // 
            this.vpiMaster.Filter = "JCGFID=@dsJCGF.ID";
            this.vpiMaster.ForeignKeyFieldName = "";
            this.vpiMaster.IsDefault = false;
            this.vpiMaster.MasterPrimaryKeyFieldName = "";
            this.vpiMaster.Name = "vpiMaster";
            this.vpiMaster.Owner = this.dsJCX.ViewProviders;
            this.vpiMaster.ParentKeyFieldName = "JCGFJCXPID";
            this.vpiMaster.PrimaryKeyFieldName = "JCGFJCXID";
            this.vpiMaster.ViewProvider = this.tblJCX;
            // 
            // tblJCX
            // 
            this.tblJCX.Database = null;
            this.tblJCX.Name = "tblJCX";
            this.tblJCX.Owner = this;
            this.tblJCX.TableName = "AQ_JCGF_JCX";
            // 
            // tbMaster
            // 
            this.tbMaster.AccessibleName = "Tool Bar";
            this.tbMaster.AutoSize = false;
            this.tbMaster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbMaster.Border.BottomEdge = false;
            this.tbMaster.Border.LeftEdge = false;
            this.tbMaster.Border.RightEdge = false;
            this.tbMaster.Border.TopEdge = false;
            this.tbMaster.Border.Width = 0;
            this.tbMaster.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbMaster.CommandHolder = this.c1chModuleDetail;
            this.tbMaster.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnAddJCX,
            c1CommandLink5,
            this.tbnAddChildJCX,
            this.tbnDeleteJCX,
            this.tbnMoveJCBXUp,
            this.tbnMoveJCBXDown,
            this.tbnLevelJCBXUp,
            this.tbnLevelJCBXDown});
            this.tbMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbMaster.Location = new System.Drawing.Point(0, 0);
            this.tbMaster.Margin = new System.Windows.Forms.Padding(0);
            this.tbMaster.Movable = false;
            this.tbMaster.Name = "tbMaster";
            this.tbMaster.Size = new System.Drawing.Size(589, 24);
            this.tbMaster.Text = "c1ToolBar2";
            this.tbMaster.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            this.tbMaster.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // tbnAddJCX
            // 
            this.tbnAddJCX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.tbnAddJCX.Command = this.c1commandAddJCX;
            this.tbnAddJCX.OwnerDraw = true;
            // 
            // c1commandAddJCX
            // 
            this.alModuleDetail.SetAction(this.c1commandAddJCX, this.acAddJCX);
            this.c1commandAddJCX.Image = ((System.Drawing.Image)(resources.GetObject("c1commandAddJCX.Image")));
            this.c1commandAddJCX.Name = "c1commandAddJCX";
            this.c1commandAddJCX.Text = "新增检查表/项";
            // 
            // tbnAddChildJCX
            // 
            this.tbnAddChildJCX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.tbnAddChildJCX.Command = this.clcommandAddChildJCX;
            this.tbnAddChildJCX.OwnerDraw = true;
            this.tbnAddChildJCX.SortOrder = 2;
            // 
            // clcommandAddChildJCX
            // 
            this.alModuleDetail.SetAction(this.clcommandAddChildJCX, this.acAddChildJCX);
            this.clcommandAddChildJCX.Image = ((System.Drawing.Image)(resources.GetObject("clcommandAddChildJCX.Image")));
            this.clcommandAddChildJCX.Name = "clcommandAddChildJCX";
            this.clcommandAddChildJCX.Text = "新增下级检查表/项";
            // 
            // tbnDeleteJCX
            // 
            this.tbnDeleteJCX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.tbnDeleteJCX.Command = this.c1commandJCX;
            this.tbnDeleteJCX.OwnerDraw = true;
            this.tbnDeleteJCX.SortOrder = 3;
            // 
            // c1commandJCX
            // 
            this.alModuleDetail.SetAction(this.c1commandJCX, this.acDeleteJCX);
            this.c1commandJCX.Image = ((System.Drawing.Image)(resources.GetObject("c1commandJCX.Image")));
            this.c1commandJCX.Name = "c1commandJCX";
            this.c1commandJCX.Text = "删除检查表/项";
            // 
            // tbnMoveJCBXUp
            // 
            this.tbnMoveJCBXUp.ButtonLook = C1.Win.C1Command.ButtonLookFlags.SmallIcon;
            this.tbnMoveJCBXUp.Command = this.c1commandMoveJCBXUp;
            this.tbnMoveJCBXUp.OwnerDraw = true;
            this.tbnMoveJCBXUp.SortOrder = 4;
            // 
            // c1commandMoveJCBXUp
            // 
            this.alModuleDetail.SetAction(this.c1commandMoveJCBXUp, this.acMoveJCBXUp);
            this.c1commandMoveJCBXUp.Image = ((System.Drawing.Image)(resources.GetObject("c1commandMoveJCBXUp.Image")));
            this.c1commandMoveJCBXUp.Name = "c1commandMoveJCBXUp";
            // 
            // tbnMoveJCBXDown
            // 
            this.tbnMoveJCBXDown.ButtonLook = C1.Win.C1Command.ButtonLookFlags.SmallIcon;
            this.tbnMoveJCBXDown.Command = this.c1commandMoveJCBXDown;
            this.tbnMoveJCBXDown.OwnerDraw = true;
            this.tbnMoveJCBXDown.SortOrder = 5;
            // 
            // c1commandMoveJCBXDown
            // 
            this.alModuleDetail.SetAction(this.c1commandMoveJCBXDown, this.acMoveJCBXDown);
            this.c1commandMoveJCBXDown.Image = ((System.Drawing.Image)(resources.GetObject("c1commandMoveJCBXDown.Image")));
            this.c1commandMoveJCBXDown.Name = "c1commandMoveJCBXDown";
            // 
            // tbnLevelJCBXUp
            // 
            this.tbnLevelJCBXUp.ButtonLook = C1.Win.C1Command.ButtonLookFlags.SmallIcon;
            this.tbnLevelJCBXUp.Command = this.c1commandLevelJCBXUp;
            this.tbnLevelJCBXUp.OwnerDraw = true;
            this.tbnLevelJCBXUp.SortOrder = 6;
            // 
            // c1commandLevelJCBXUp
            // 
            this.alModuleDetail.SetAction(this.c1commandLevelJCBXUp, this.acLevelJCBXUp);
            this.c1commandLevelJCBXUp.Image = ((System.Drawing.Image)(resources.GetObject("c1commandLevelJCBXUp.Image")));
            this.c1commandLevelJCBXUp.Name = "c1commandLevelJCBXUp";
            // 
            // tbnLevelJCBXDown
            // 
            this.tbnLevelJCBXDown.Command = this.c1commandLevelJCBXDown;
            this.tbnLevelJCBXDown.OwnerDraw = true;
            this.tbnLevelJCBXDown.SortOrder = 7;
            // 
            // c1commandLevelJCBXDown
            // 
            this.alModuleDetail.SetAction(this.c1commandLevelJCBXDown, this.acLevelJCBXDown);
            this.c1commandLevelJCBXDown.Image = ((System.Drawing.Image)(resources.GetObject("c1commandLevelJCBXDown.Image")));
            this.c1commandLevelJCBXDown.Name = "c1commandLevelJCBXDown";
            // 
            // splitterControl
            // 
            this.splitterControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl.Location = new System.Drawing.Point(0, 293);
            this.splitterControl.Name = "splitterControl";
            this.splitterControl.Size = new System.Drawing.Size(589, 5);
            this.splitterControl.TabIndex = 4;
            this.splitterControl.TabStop = false;
            // 
            // acAddJCX
            // 
            this.acAddJCX.Before = false;
            this.acAddJCX.DataSource = this.dsJCX;
            this.acAddJCX.EnableExpr = "not isnull(@dsJCGF) and (@dsModule.CanAdd)";
            this.acAddJCX.FieldValues.Add(this.gspFieldValueItem3);
            this.acAddJCX.Image = ((System.Drawing.Image)(resources.GetObject("acAddJCX.Image")));
            this.acAddJCX.ImageIndex = 6;
            this.acAddJCX.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Brother;
            this.acAddJCX.Name = "gspInsertAction1";
            this.acAddJCX.OrderFieldName = null;
            this.acAddJCX.Owner = this;
            this.acAddJCX.Text = "新增检查表/项";
            this.acAddJCX.ViewProvider = this.tblJCX;
            this.acAddJCX.VisibleExpr = null;
            // 
            // acInsertJCX
            // 
            this.acInsertJCX.DataSource = this.dsJCX;
            this.acInsertJCX.EnableExpr = "not isnull(@dsJCGF) and @dsModule.CanAdd";
            this.acInsertJCX.FieldValues.Add(this.gspFieldValueItem1);
            this.acInsertJCX.Image = ((System.Drawing.Image)(resources.GetObject("acInsertJCX.Image")));
            this.acInsertJCX.ImageIndex = 57;
            this.acInsertJCX.Name = "acInsertJCX";
            this.acInsertJCX.OrderFieldName = null;
            this.acInsertJCX.Owner = this;
            this.acInsertJCX.Text = "插入检查表/项";
            this.acInsertJCX.ViewProvider = this.tblJCX;
            this.acInsertJCX.VisibleExpr = null;
            // 
            // acAddChildJCX
            // 
            this.acAddChildJCX.DataSource = this.dsJCX;
            this.acAddChildJCX.EnableExpr = "(not isnull(@dsJCGF)) and (not isnull(@dsJCX)) and @dsModule.CanAdd and IsNull(@d" +
                "sJCX.PID) and not @dsJCX.JCXMExists";
            this.acAddChildJCX.Image = ((System.Drawing.Image)(resources.GetObject("acAddChildJCX.Image")));
            this.acAddChildJCX.ImageIndex = 49;
            this.acAddChildJCX.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Child;
            this.acAddChildJCX.Name = "acAddChildJCX";
            this.acAddChildJCX.OrderFieldName = null;
            this.acAddChildJCX.Owner = this;
            this.acAddChildJCX.Text = "新增下级检查表/项";
            this.acAddChildJCX.ViewProvider = this.tblJCX;
            this.acAddChildJCX.VisibleExpr = null;
            // 
            // acDeleteJCX
            // 
            this.acDeleteJCX.CheckExpr = null;
            this.acDeleteJCX.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteJCX.ConfirmNoneMsg = null;
            this.acDeleteJCX.ConfirmPartMsg = null;
            this.acDeleteJCX.EnableExpr = "@dsModule.CanDelete";
            this.acDeleteJCX.Grid = this.ggMaster;
            this.acDeleteJCX.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteJCX.Image")));
            this.acDeleteJCX.ImageIndex = 7;
            this.acDeleteJCX.Name = "acDeleteJCX";
            this.acDeleteJCX.Owner = this;
            this.acDeleteJCX.Text = "删除检查表/项";
            this.acDeleteJCX.VisibleExpr = null;
            // 
            // acMoveJCBXUp
            // 
            this.acMoveJCBXUp.DataSource = this.dsJCX;
            this.acMoveJCBXUp.EnableExpr = "@dsModule.CanModify";
            this.acMoveJCBXUp.Image = ((System.Drawing.Image)(resources.GetObject("acMoveJCBXUp.Image")));
            this.acMoveJCBXUp.ImageIndex = 50;
            this.acMoveJCBXUp.Name = "acMoveJCBXUp";
            this.acMoveJCBXUp.OrderFieldName = null;
            this.acMoveJCBXUp.Owner = this;
            this.acMoveJCBXUp.VisibleExpr = null;
            // 
            // acMoveJCBXDown
            // 
            this.acMoveJCBXDown.DataSource = this.dsJCX;
            this.acMoveJCBXDown.EnableExpr = "@dsModule.CanModify";
            this.acMoveJCBXDown.Image = ((System.Drawing.Image)(resources.GetObject("acMoveJCBXDown.Image")));
            this.acMoveJCBXDown.ImageIndex = 51;
            this.acMoveJCBXDown.Name = "acMoveJCBXDown";
            this.acMoveJCBXDown.OrderFieldName = null;
            this.acMoveJCBXDown.Owner = this;
            this.acMoveJCBXDown.VisibleExpr = null;
            // 
            // acLevelJCBXUp
            // 
            this.acLevelJCBXUp.DataSource = this.dsJCX;
            this.acLevelJCBXUp.EnableExpr = "@dsModule.CanModify";
            this.acLevelJCBXUp.Image = ((System.Drawing.Image)(resources.GetObject("acLevelJCBXUp.Image")));
            this.acLevelJCBXUp.ImageIndex = 52;
            this.acLevelJCBXUp.Name = "acLevelJCBXUp";
            this.acLevelJCBXUp.OrderFieldName = null;
            this.acLevelJCBXUp.Owner = this;
            this.acLevelJCBXUp.VisibleExpr = null;
            // 
            // acLevelJCBXDown
            // 
            this.acLevelJCBXDown.DataSource = this.dsJCX;
            this.acLevelJCBXDown.EnableExpr = "@dsModule.CanModify and not @dsJCX.DetailExists";
            this.acLevelJCBXDown.Image = ((System.Drawing.Image)(resources.GetObject("acLevelJCBXDown.Image")));
            this.acLevelJCBXDown.ImageIndex = 53;
            this.acLevelJCBXDown.Name = "acLevelJCBXDown";
            this.acLevelJCBXDown.OrderFieldName = null;
            this.acLevelJCBXDown.Owner = this;
            this.acLevelJCBXDown.VisibleExpr = null;
            // 
            // acAddJCXM
            // 
            this.acAddJCXM.DataSource = this.dsJCXM;
            this.acAddJCXM.EnableExpr = "not isnull(@dsjcx) and @dsModule.CanAdd";
            this.acAddJCXM.FieldValues.Add(this.gspFieldValueItem2);
            this.acAddJCXM.Image = ((System.Drawing.Image)(resources.GetObject("acAddJCXM.Image")));
            this.acAddJCXM.ImageIndex = 6;
            this.acAddJCXM.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.Brother;
            this.acAddJCXM.Name = "acAddJCXM";
            this.acAddJCXM.OrderFieldName = null;
            this.acAddJCXM.Owner = this;
            this.acAddJCXM.Text = "新增检查项目";
            this.acAddJCXM.ViewProvider = this.tblJCXM;
            this.acAddJCXM.VisibleExpr = null;
            this.acAddJCXM.Updating += new System.EventHandler(this.acAddJCXMUpdate);
            // 
            // acDeleteJCXMX
            // 
            this.acDeleteJCXMX.CheckExpr = null;
            this.acDeleteJCXMX.ConfirmMsg = null;
            this.acDeleteJCXMX.ConfirmNoneMsg = null;
            this.acDeleteJCXMX.ConfirmPartMsg = null;
            this.acDeleteJCXMX.EnableExpr = "@dsModule.CanDelete";
            this.acDeleteJCXMX.Grid = this.ggDetail;
            this.acDeleteJCXMX.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteJCXMX.Image")));
            this.acDeleteJCXMX.ImageIndex = 7;
            this.acDeleteJCXMX.Name = "acDeleteJCXMX";
            this.acDeleteJCXMX.Owner = this;
            this.acDeleteJCXMX.Text = "删除检查项目";
            this.acDeleteJCXMX.VisibleExpr = null;
            // 
            // acJCXMXMoveUp
            // 
            this.acJCXMXMoveUp.DataSource = this.dsJCXM;
            this.acJCXMXMoveUp.EnableExpr = "@dsModule.CanModify";
            this.acJCXMXMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("acJCXMXMoveUp.Image")));
            this.acJCXMXMoveUp.ImageIndex = 50;
            this.acJCXMXMoveUp.Name = "acJCXMXMoveUp";
            this.acJCXMXMoveUp.OrderFieldName = null;
            this.acJCXMXMoveUp.Owner = this;
            this.acJCXMXMoveUp.VisibleExpr = null;
            // 
            // acJCXMXMoveDown
            // 
            this.acJCXMXMoveDown.DataSource = this.dsJCXM;
            this.acJCXMXMoveDown.EnableExpr = "@dsModule.CanModify";
            this.acJCXMXMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("acJCXMXMoveDown.Image")));
            this.acJCXMXMoveDown.ImageIndex = 51;
            this.acJCXMXMoveDown.Name = "acJCXMXMoveDown";
            this.acJCXMXMoveDown.OrderFieldName = null;
            this.acJCXMXMoveDown.Owner = this;
            this.acJCXMXMoveDown.VisibleExpr = null;
            // 
            // acExportJCX
            // 
            this.acExportJCX.EnableExpr = null;
            this.acExportJCX.Grid = this.ggMaster;
            this.acExportJCX.Image = ((System.Drawing.Image)(resources.GetObject("acExportJCX.Image")));
            this.acExportJCX.ImageIndex = 87;
            this.acExportJCX.Name = "acExportJCX";
            this.acExportJCX.Owner = this;
            this.acExportJCX.Text = "导出Excel";
            this.acExportJCX.ToolTipText = "导出Excel";
            this.acExportJCX.VisibleExpr = null;
            // 
            // acExportJCXM
            // 
            this.acExportJCXM.EnableExpr = null;
            this.acExportJCXM.Grid = this.ggDetail;
            this.acExportJCXM.Image = ((System.Drawing.Image)(resources.GetObject("acExportJCXM.Image")));
            this.acExportJCXM.ImageIndex = 87;
            this.acExportJCXM.Name = "acExportJCXM";
            this.acExportJCXM.Owner = this;
            this.acExportJCXM.Text = "导出Excel";
            this.acExportJCXM.ToolTipText = "导出Excel";
            this.acExportJCXM.VisibleExpr = null;
            // 
            // acImportJCX
            // 
            this.acImportJCX.EnableExpr = "not isnull(@dsJCGF) and @dsModule.CanAdd";
            this.acImportJCX.Grid = this.ggMaster;
            this.acImportJCX.Image = ((System.Drawing.Image)(resources.GetObject("acImportJCX.Image")));
            this.acImportJCX.ImageIndex = 87;
            this.acImportJCX.Name = "acImportJCX";
            this.acImportJCX.Owner = this;
            this.acImportJCX.Text = "导入Excel";
            this.acImportJCX.ToolTipText = "导入Excel";
            this.acImportJCX.VisibleExpr = null;
            this.acImportJCX.ExecuteInsertRecord += new Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventHandler(this.acImportJCX_ExecuteInsertRecord);
            // 
            // acImportJCXM
            // 
            this.acImportJCXM.EnableExpr = "not isnull(@dsjcx) and @dsModule.CanAdd";
            this.acImportJCXM.Grid = this.ggDetail;
            this.acImportJCXM.Image = ((System.Drawing.Image)(resources.GetObject("acImportJCXM.Image")));
            this.acImportJCXM.ImageIndex = 87;
            this.acImportJCXM.Name = "acImportJCXM";
            this.acImportJCXM.Owner = this;
            this.acImportJCXM.Text = "导入Excel";
            this.acImportJCXM.ToolTipText = "导入Excel";
            this.acImportJCXM.VisibleExpr = null;
            this.acImportJCXM.ExecuteInsertRecord += new Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventHandler(this.acImportJCXM_ExecuteInsertRecord);
            // 
            // c1CommandExportJCX
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportJCX, this.acExportJCX);
            this.c1CommandExportJCX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportJCX.Image")));
            this.c1CommandExportJCX.Name = "c1CommandExportJCX";
            this.c1CommandExportJCX.Text = "导出Excel";
            // 
            // c1CommandExportJCXM
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportJCXM, this.acExportJCXM);
            this.c1CommandExportJCXM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportJCXM.Image")));
            this.c1CommandExportJCXM.Name = "c1CommandExportJCXM";
            this.c1CommandExportJCXM.Text = "导出Excel";
            // 
            // c1CommandImportJCX
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportJCX, this.acImportJCX);
            this.c1CommandImportJCX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportJCX.Image")));
            this.c1CommandImportJCX.Name = "c1CommandImportJCX";
            this.c1CommandImportJCX.Text = "导入Excel";
            // 
            // c1CommandImportJCXM
            // 
            this.alModuleDetail.SetAction(this.c1CommandImportJCXM, this.acImportJCXM);
            this.c1CommandImportJCXM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportJCXM.Image")));
            this.c1CommandImportJCXM.Name = "c1CommandImportJCXM";
            this.c1CommandImportJCXM.Text = "导入Excel";
            // 
            // pmJCX
            // 
            this.pmJCX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportJCX,
            this.c1CommandLinkImportJCX});
            this.pmJCX.Name = "pmJCX";
            this.pmJCX.Tag = null;
            this.pmJCX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkExportJCX
            // 
            this.c1CommandLinkExportJCX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.c1CommandLinkExportJCX.Command = this.c1CommandExportJCX;
            // 
            // c1CommandLinkImportJCX
            // 
            this.c1CommandLinkImportJCX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.c1CommandLinkImportJCX.Command = this.c1CommandImportJCX;
            this.c1CommandLinkImportJCX.SortOrder = 1;
            // 
            // pmJCXM
            // 
            this.pmJCXM.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportJCXM,
            this.c1CommandLinkImportJCXM});
            this.pmJCXM.Name = "pmJCXM";
            this.pmJCXM.Tag = null;
            this.pmJCXM.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkExportJCXM
            // 
            this.c1CommandLinkExportJCXM.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.c1CommandLinkExportJCXM.Command = this.c1CommandExportJCXM;
            // 
            // c1CommandLinkImportJCXM
            // 
            this.c1CommandLinkImportJCXM.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(((C1.Win.C1Command.ButtonLookFlags.Icon | C1.Win.C1Command.ButtonLookFlags.Text) 
            | C1.Win.C1Command.ButtonLookFlags.SmallIcon)));
            this.c1CommandLinkImportJCXM.Command = this.c1CommandImportJCXM;
            this.c1CommandLinkImportJCXM.SortOrder = 1;
            // 
            // GEPSAQJCGFDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.splitterControl);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlDetail);
            this.Name = "GEPSAQJCGFDetailFrame";
            this.Size = new System.Drawing.Size(589, 509);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnlDetail;
		private System.Windows.Forms.Panel pnlClient;
        private GEPSToolBar tbDetail;
		private DevExpress.XtraEditors.SplitterControl splitterControl;
        private GEPSToolBar tbMaster;
        private C1.Win.C1Command.C1CommandLink tbnAddJCX;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acAddJCX;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acInsertJCX;
        private C1.Win.C1Command.C1Command c1commandInsertJCX;
        private C1.Win.C1Command.C1Command c1commandAddJCX;
        private C1.Win.C1Command.C1CommandLink tbnAddChildJCX;
        private C1.Win.C1Command.C1Command clcommandAddChildJCX;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acAddChildJCX;
		private GEPSGridDeleteAction acDeleteJCX;
		private C1.Win.C1Command.C1Command c1commandJCX;
        private C1.Win.C1Command.C1CommandLink tbnDeleteJCX;
		private Braletor.GSP.WinForm.Actions.GSPMoveUpAction acMoveJCBXUp;
		private Braletor.GSP.WinForm.Actions.GSPMoveDownAction acMoveJCBXDown;
		private Braletor.GSP.WinForm.Actions.GSPLevelUpAction acLevelJCBXUp;
		private Braletor.GSP.WinForm.Actions.GSPLevelDownAction acLevelJCBXDown;
		private C1.Win.C1Command.C1Command c1commandMoveJCBXUp;
		private C1.Win.C1Command.C1Command c1commandMoveJCBXDown;
        private C1.Win.C1Command.C1CommandLink tbnMoveJCBXUp;
        private C1.Win.C1Command.C1CommandLink tbnMoveJCBXDown;
		private C1.Win.C1Command.C1Command c1commandLevelJCBXUp;
		private C1.Win.C1Command.C1Command c1commandLevelJCBXDown;
        private C1.Win.C1Command.C1CommandLink tbnLevelJCBXUp;
        private C1.Win.C1Command.C1CommandLink tbnLevelJCBXDown;
		private Braletor.GSP.WinForm.GSPTable tblJCX;
		private Braletor.GEPS.Data.GEPSDataSource dsJCX;
		private Braletor.GSP.WinForm.GSPViewProviderItem vpiMaster;
		private Braletor.GSP.WinForm.GSPViewProviderItem vpiDetail;
		private Braletor.GSP.WinForm.Actions.GSPInsertAction acAddJCXM;
		private GEPSGridDeleteAction acDeleteJCXMX;
		private Braletor.GSP.WinForm.Actions.GSPMoveUpAction acJCXMXMoveUp;
		private Braletor.GSP.WinForm.Actions.GSPMoveDownAction acJCXMXMoveDown;
		private C1.Win.C1Command.C1Command c1commandAddJCMX;
		private C1.Win.C1Command.C1Command c1commandDeleteJCXMX;
        private C1.Win.C1Command.C1CommandLink tbnAddJCXM;
        private C1.Win.C1Command.C1CommandLink tbnDeleteJCXMX;
		private C1.Win.C1Command.C1Command c1commandJCXMXMoveUp;
        private C1.Win.C1Command.C1CommandLink tbnJCXMXMoveUp;
		private C1.Win.C1Command.C1Command c1commandJCXMXMoveDown;
        private C1.Win.C1Command.C1CommandLink tbnJCXMXMoveDown;
		private Braletor.GEPS.Data.GEPSDataSource dsJCXM;
        private GEPSGrid ggDetail;
        private GEPSGrid ggMaster;
		private Braletor.GSP.WinForm.GSPTable tblJCXM;
		protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem1;
		protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem2;
		protected internal Braletor.GSP.WinForm.Actions.GSPFieldValueItem gspFieldValueItem3;
		protected internal Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acExportJCX;
		protected internal Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acExportJCXM;
		protected internal Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction acImportJCX;
		protected internal Braletor.GSP.WinForm.Actions.GSPGridImportExcelAction acImportJCXM;
		private C1.Win.C1Command.C1Command c1CommandExportJCX;
		private C1.Win.C1Command.C1Command c1CommandExportJCXM;
		private C1.Win.C1Command.C1Command c1CommandImportJCX;
		private C1.Win.C1Command.C1Command c1CommandImportJCXM;
		protected internal Braletor.C1Extension.C1ContextMenuPlus pmJCX;
		protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkExportJCX;
		protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkImportJCX;
		protected internal Braletor.C1Extension.C1ContextMenuPlus pmJCXM;
		protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkExportJCXM;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkImportJCXM;
	}
}
