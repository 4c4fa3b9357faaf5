namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
	partial class GEPSZJSZJHZFMXDetailFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZJSZJHZFMXDetailFrame));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pblZFMX = new System.Windows.Forms.Panel();
            this.gtcZFMX = new Braletor.GEPS.Controls.GEPSTabControl();
            this.xtpFGFMX = new DevExpress.XtraTab.XtraTabPage();
            this.pnlFGFMX = new System.Windows.Forms.Panel();
            this.ggFGFMX = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsFGFMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiFGFMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwFGFMX = new Braletor.GSP.WinForm.GSPView();
            this.tblFGFMX = new Braletor.GSP.WinForm.GSPTable();
            this.vpiHT = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblHTMX = new Braletor.GSP.WinForm.GSPTable();
            this.tbxFGFMX = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkSelectFGF_CL = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectFGF_CL = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectFGF_JX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectFGF_JX = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectFGF_ZYFB = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectFGF_ZYFB = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectFGF_RGF = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectFGF_RGF = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectFGF_QTDW = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectFGF_QTDW = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDeleteFGF = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDeleteFGF = new C1.Win.C1Command.C1Command();
            this.xtpQTFYMX = new DevExpress.XtraTab.XtraTabPage();
            this.pnlQTFYMX = new System.Windows.Forms.Panel();
            this.ggQTFYMX = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsQTFYMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiQTFY = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwQTFYMX = new Braletor.GSP.WinForm.GSPView();
            this.tblQTFYMX = new Braletor.GSP.WinForm.GSPTable();
            this.tbxQTFYMX = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkAddFYX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddFYX = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDeleteFYX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDeleteFYX = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSelectFYXMZD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectFYXMZD = new C1.Win.C1Command.C1Command();
            this.vpiQTFYMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acSelectFGF_CL = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDeleteFGF = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acSelectFYXMZD = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acAddFYX = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.fviBillID = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.fviZFLXSXID = new Braletor.GSP.WinForm.Actions.GSPFieldValueItem();
            this.acDeleteFYX = new Braletor.GEPS.Controls.GEPSGridDeleteAction();
            this.acSelectFGF_JX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectFGF_ZYFB = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectFGF_RGF = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acExportExcel_FGF = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.acExportExcel_QTFY = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.c1CommandExportExcel_FGF = new C1.Win.C1Command.C1Command();
            this.c1CommandExportExcel_QTFY = new C1.Win.C1Command.C1Command();
            this.pmFGFMX = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLinkExportExcel_FGF = new C1.Win.C1Command.C1CommandLink();
            this.PMQTFYMX = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1CommandLinkExportExcel_QTFY = new C1.Win.C1Command.C1CommandLink();
            this.acSelectFGF_QTDW = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.pblZFMX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gtcZFMX)).BeginInit();
            this.gtcZFMX.SuspendLayout();
            this.xtpFGFMX.SuspendLayout();
            this.pnlFGFMX.SuspendLayout();
            this.xtpQTFYMX.SuspendLayout();
            this.pnlQTFYMX.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.BackgroundImage = this.tbxDetail.BackgroundImage;
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.Location = new System.Drawing.Point(0, 412);
            this.tbxDetail.Size = new System.Drawing.Size(761, 24);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "FGFZFMXBT";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsBillDetail_RecordChanged);
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Dock = System.Windows.Forms.DockStyle.Left;
            this.ggBillDetail.PersistentValue = "ZJZFLX.GSF";
            this.ggBillDetail.Size = new System.Drawing.Size(185, 373);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectFGF_CL);
            this.alModuleDetail.Actions.Add(this.acDeleteFGF);
            this.alModuleDetail.Actions.Add(this.acSelectFYXMZD);
            this.alModuleDetail.Actions.Add(this.acAddFYX);
            this.alModuleDetail.Actions.Add(this.acDeleteFYX);
            this.alModuleDetail.Actions.Add(this.acSelectFGF_JX);
            this.alModuleDetail.Actions.Add(this.acSelectFGF_ZYFB);
            this.alModuleDetail.Actions.Add(this.acSelectFGF_RGF);
            this.alModuleDetail.Actions.Add(this.acExportExcel_FGF);
            this.alModuleDetail.Actions.Add(this.acExportExcel_QTFY);
            this.alModuleDetail.Actions.Add(this.acSelectFGF_QTDW);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFGF_CL);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDeleteFGF);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFYXMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddFYX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDeleteFYX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFGF_JX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFGF_ZYFB);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFGF_RGF);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel_FGF);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel_QTFY);
            this.c1chModuleDetail.Commands.Add(this.pmFGFMX);
            this.c1chModuleDetail.Commands.Add(this.PMQTFYMX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectFGF_QTDW);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(185, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 373);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // pblZFMX
            // 
            this.pblZFMX.Controls.Add(this.gtcZFMX);
            this.pblZFMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pblZFMX.Location = new System.Drawing.Point(188, 0);
            this.pblZFMX.Name = "pblZFMX";
            this.pblZFMX.Size = new System.Drawing.Size(573, 373);
            this.pblZFMX.TabIndex = 5;
            // 
            // gtcZFMX
            // 
            this.gtcZFMX.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.gtcZFMX.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.gtcZFMX.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.gtcZFMX.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gtcZFMX.AppearancePage.Header.Options.UseBackColor = true;
            this.gtcZFMX.AppearancePage.Header.Options.UseForeColor = true;
            this.gtcZFMX.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gtcZFMX.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gtcZFMX.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.gtcZFMX.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.gtcZFMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtcZFMX.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.gtcZFMX.Location = new System.Drawing.Point(0, 0);
            this.gtcZFMX.Name = "gtcZFMX";
            this.gtcZFMX.PaintStyleName = "Flat";
            this.gtcZFMX.SelectedTabPage = this.xtpFGFMX;
            this.gtcZFMX.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.gtcZFMX.Size = new System.Drawing.Size(573, 373);
            this.gtcZFMX.TabIndex = 0;
            this.gtcZFMX.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpFGFMX,
            this.xtpQTFYMX});
            // 
            // xtpFGFMX
            // 
            this.xtpFGFMX.Controls.Add(this.pnlFGFMX);
            this.xtpFGFMX.Controls.Add(this.tbxFGFMX);
            this.xtpFGFMX.Name = "xtpFGFMX";
            this.xtpFGFMX.Size = new System.Drawing.Size(569, 369);
            this.xtpFGFMX.Text = "分供方明细";
            // 
            // pnlFGFMX
            // 
            this.pnlFGFMX.Controls.Add(this.ggFGFMX);
            this.pnlFGFMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFGFMX.Location = new System.Drawing.Point(0, 0);
            this.pnlFGFMX.Name = "pnlFGFMX";
            this.pnlFGFMX.Size = new System.Drawing.Size(569, 345);
            this.pnlFGFMX.TabIndex = 1;
            // 
            // ggFGFMX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggFGFMX, this.pmFGFMX);
            this.ggFGFMX.ConfigPath = null;
            this.ggFGFMX.DataSource = this.dsFGFMX;
            this.ggFGFMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggFGFMX.EnableExpr = null;
            this.ggFGFMX.ExtendObject = null;
            this.ggFGFMX.GridName = null;
            this.ggFGFMX.imageList = null;
            this.ggFGFMX.InLoadRowState = false;
            this.ggFGFMX.Location = new System.Drawing.Point(0, 0);
            this.ggFGFMX.Name = "ggFGFMX";
            this.ggFGFMX.Owner = this;
            this.ggFGFMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psUserFullValue;
            this.ggFGFMX.PersistentValue = "FGFMX.GSF";
            this.ggFGFMX.ReadonlyExpr = null;
            this.ggFGFMX.Size = new System.Drawing.Size(569, 345);
            this.ggFGFMX.TabIndex = 0;
            this.ggFGFMX.Text = "gepsGrid1";
            this.ggFGFMX.VisibleExpr = null;
            // 
            // dsFGFMX
            // 
            this.dsFGFMX.Name = "dsFGFMX";
            this.dsFGFMX.Owner = this;
            this.dsFGFMX.ViewProviders.Insert(0, this.vpiFGFMX);
            this.dsFGFMX.ViewProviders.Insert(1, this.vpiHT);
            // 
            // vpiFGFMX
            // 
            this.vpiFGFMX.Filter = "";
            this.vpiFGFMX.ForeignKeyFieldName = "";
            this.vpiFGFMX.MasterPrimaryKeyFieldName = "";
            this.vpiFGFMX.Name = "vpiFGFMX";
            this.vpiFGFMX.Owner = this.dsFGFMX.ViewProviders;
            this.vpiFGFMX.ParentKeyFieldName = "";
            this.vpiFGFMX.PrimaryKeyFieldName = "";
            this.vpiFGFMX.ViewProvider = this.vwFGFMX;
            // 
            // vwFGFMX
            // 
            this.vwFGFMX.Filter = "(BillID = @dsBillList.ID) and (ZJZFLXID = @dsBillDetail.ZJZFLXID)";
            this.vwFGFMX.Name = "vwFGFMX";
            this.vwFGFMX.Owner = this;
            this.vwFGFMX.Table = this.tblFGFMX;
            // 
            // tblFGFMX
            // 
            this.tblFGFMX.Database = null;
            this.tblFGFMX.Name = "tblFGFMX";
            this.tblFGFMX.Owner = this;
            this.tblFGFMX.TableName = "ZJ_SZJH_FGFZFMX";
            // 
            // vpiHT
            // 
            this.vpiHT.Filter = "~SZJHFGFZFMXID.BillID = @dsBillList.ID";
            this.vpiHT.ForeignKeyFieldName = "";
            this.vpiHT.MasterPrimaryKeyFieldName = "";
            this.vpiHT.Name = "vpiHT";
            this.vpiHT.Owner = this.dsFGFMX.ViewProviders;
            this.vpiHT.ParentKeyFieldName = "";
            this.vpiHT.PrimaryKeyFieldName = "";
            this.vpiHT.ViewProvider = this.tblHTMX;
            // 
            // tblHTMX
            // 
            this.tblHTMX.Database = null;
            this.tblHTMX.Name = "tblHTMX";
            this.tblHTMX.Owner = this;
            this.tblHTMX.TableName = "ZJ_SZJH_FGFZFMX_HTMX";
            // 
            // tbxFGFMX
            // 
            this.tbxFGFMX.AccessibleName = "Tool Bar";
            this.tbxFGFMX.AutoSize = false;
            this.tbxFGFMX.BackgroundImage = global::Braletor.GEPS.Business.Properties.Resources.toolbarBackgroud;
            this.tbxFGFMX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxFGFMX.Border.BottomEdge = false;
            this.tbxFGFMX.Border.LeftEdge = false;
            this.tbxFGFMX.Border.RightEdge = false;
            this.tbxFGFMX.Border.TopEdge = false;
            this.tbxFGFMX.Border.Width = 0;
            this.tbxFGFMX.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxFGFMX.CommandHolder = this.c1chModuleDetail;
            this.tbxFGFMX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectFGF_CL,
            this.c1CommandLinkSelectFGF_JX,
            this.c1CommandLinkSelectFGF_ZYFB,
            this.c1CommandLinkSelectFGF_RGF,
            this.c1CommandLinkSelectFGF_QTDW,
            this.c1CommandLinkDeleteFGF});
            this.tbxFGFMX.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbxFGFMX.Location = new System.Drawing.Point(0, 345);
            this.tbxFGFMX.Margin = new System.Windows.Forms.Padding(0);
            this.tbxFGFMX.Movable = false;
            this.tbxFGFMX.Name = "tbxFGFMX";
            this.tbxFGFMX.Size = new System.Drawing.Size(569, 24);
            this.tbxFGFMX.Text = "gepsToolBar1";
            this.tbxFGFMX.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxFGFMX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkSelectFGF_CL
            // 
            this.c1CommandLinkSelectFGF_CL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectFGF_CL.Command = this.c1CommandSelectFGF_CL;
            this.c1CommandLinkSelectFGF_CL.OwnerDraw = true;
            this.c1CommandLinkSelectFGF_CL.Text = "选择分供方";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectFGF_CL, this.acSelectFGF_CL);
            // 
            // c1CommandSelectFGF_CL
            // 
            this.c1CommandSelectFGF_CL.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectFGF_CL.Image")));
            this.c1CommandSelectFGF_CL.Name = "c1CommandSelectFGF_CL";
            this.c1CommandSelectFGF_CL.Text = "选择分供方";
            this.c1CommandSelectFGF_CL.ToolTipText = "选择分供方";
            // 
            // c1CommandLinkSelectFGF_JX
            // 
            this.c1CommandLinkSelectFGF_JX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectFGF_JX.Command = this.c1CommandSelectFGF_JX;
            this.c1CommandLinkSelectFGF_JX.OwnerDraw = true;
            this.c1CommandLinkSelectFGF_JX.SortOrder = 1;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectFGF_JX, this.acSelectFGF_JX);
            // 
            // c1CommandSelectFGF_JX
            // 
            this.c1CommandSelectFGF_JX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectFGF_JX.Image")));
            this.c1CommandSelectFGF_JX.Name = "c1CommandSelectFGF_JX";
            this.c1CommandSelectFGF_JX.Text = "选择分供方";
            this.c1CommandSelectFGF_JX.ToolTipText = "选择分供方";
            // 
            // c1CommandLinkSelectFGF_ZYFB
            // 
            this.c1CommandLinkSelectFGF_ZYFB.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectFGF_ZYFB.Command = this.c1CommandSelectFGF_ZYFB;
            this.c1CommandLinkSelectFGF_ZYFB.OwnerDraw = true;
            this.c1CommandLinkSelectFGF_ZYFB.SortOrder = 2;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectFGF_ZYFB, this.acSelectFGF_ZYFB);
            // 
            // c1CommandSelectFGF_ZYFB
            // 
            this.c1CommandSelectFGF_ZYFB.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectFGF_ZYFB.Image")));
            this.c1CommandSelectFGF_ZYFB.Name = "c1CommandSelectFGF_ZYFB";
            this.c1CommandSelectFGF_ZYFB.Text = "选择分供方";
            this.c1CommandSelectFGF_ZYFB.ToolTipText = "选择分供方";
            // 
            // c1CommandLinkSelectFGF_RGF
            // 
            this.c1CommandLinkSelectFGF_RGF.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectFGF_RGF.Command = this.c1CommandSelectFGF_RGF;
            this.c1CommandLinkSelectFGF_RGF.OwnerDraw = true;
            this.c1CommandLinkSelectFGF_RGF.SortOrder = 3;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectFGF_RGF, this.acSelectFGF_RGF);
            // 
            // c1CommandSelectFGF_RGF
            // 
            this.c1CommandSelectFGF_RGF.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectFGF_RGF.Image")));
            this.c1CommandSelectFGF_RGF.Name = "c1CommandSelectFGF_RGF";
            this.c1CommandSelectFGF_RGF.Text = "选择分供方";
            this.c1CommandSelectFGF_RGF.ToolTipText = "选择分供方";
            // 
            // c1CommandLinkSelectFGF_QTDW
            // 
            this.c1CommandLinkSelectFGF_QTDW.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectFGF_QTDW.Command = this.c1CommandSelectFGF_QTDW;
            this.c1CommandLinkSelectFGF_QTDW.OwnerDraw = true;
            this.c1CommandLinkSelectFGF_QTDW.SortOrder = 4;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectFGF_QTDW, this.acSelectFGF_QTDW);
            // 
            // c1CommandSelectFGF_QTDW
            // 
            this.c1CommandSelectFGF_QTDW.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectFGF_QTDW.Image")));
            this.c1CommandSelectFGF_QTDW.Name = "c1CommandSelectFGF_QTDW";
            this.c1CommandSelectFGF_QTDW.Text = "选择分供方";
            this.c1CommandSelectFGF_QTDW.ToolTipText = "选择分供方";
            // 
            // c1CommandLinkDeleteFGF
            // 
            this.c1CommandLinkDeleteFGF.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkDeleteFGF.Command = this.c1CommandDeleteFGF;
            this.c1CommandLinkDeleteFGF.OwnerDraw = true;
            this.c1CommandLinkDeleteFGF.SortOrder = 5;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandDeleteFGF, this.acDeleteFGF);
            // 
            // c1CommandDeleteFGF
            // 
            this.c1CommandDeleteFGF.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteFGF.Image")));
            this.c1CommandDeleteFGF.Name = "c1CommandDeleteFGF";
            this.c1CommandDeleteFGF.Text = "删除分供方";
            this.c1CommandDeleteFGF.ToolTipText = "删除分供方";
            // 
            // xtpQTFYMX
            // 
            this.xtpQTFYMX.Controls.Add(this.pnlQTFYMX);
            this.xtpQTFYMX.Controls.Add(this.tbxQTFYMX);
            this.xtpQTFYMX.Name = "xtpQTFYMX";
            this.xtpQTFYMX.Size = new System.Drawing.Size(569, 369);
            this.xtpQTFYMX.Text = "其他费用明细";
            // 
            // pnlQTFYMX
            // 
            this.pnlQTFYMX.Controls.Add(this.ggQTFYMX);
            this.pnlQTFYMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQTFYMX.Location = new System.Drawing.Point(0, 0);
            this.pnlQTFYMX.Name = "pnlQTFYMX";
            this.pnlQTFYMX.Size = new System.Drawing.Size(569, 345);
            this.pnlQTFYMX.TabIndex = 2;
            // 
            // ggQTFYMX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggQTFYMX, this.PMQTFYMX);
            this.ggQTFYMX.ConfigPath = null;
            this.ggQTFYMX.DataSource = this.dsQTFYMX;
            this.ggQTFYMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggQTFYMX.EnableExpr = null;
            this.ggQTFYMX.ExtendObject = null;
            this.ggQTFYMX.GridName = null;
            this.ggQTFYMX.imageList = null;
            this.ggQTFYMX.InLoadRowState = false;
            this.ggQTFYMX.Location = new System.Drawing.Point(0, 0);
            this.ggQTFYMX.Name = "ggQTFYMX";
            this.ggQTFYMX.Owner = this;
            this.ggQTFYMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.psUserFullValue;
            this.ggQTFYMX.PersistentValue = "QTFYMX.GSF";
            this.ggQTFYMX.ReadonlyExpr = null;
            this.ggQTFYMX.Size = new System.Drawing.Size(569, 345);
            this.ggQTFYMX.TabIndex = 0;
            this.ggQTFYMX.Text = "gepsGrid2";
            this.ggQTFYMX.VisibleExpr = null;
            // 
            // dsQTFYMX
            // 
            this.dsQTFYMX.Name = "dsQTFYMX";
            this.dsQTFYMX.Owner = this;
            this.dsQTFYMX.ViewProviders.Insert(0, this.vpiQTFY);
            // 
            // vpiQTFY
            // 
            this.vpiQTFY.Filter = "";
            this.vpiQTFY.ForeignKeyFieldName = "";
            this.vpiQTFY.MasterPrimaryKeyFieldName = "";
            this.vpiQTFY.Name = "vpiQTFY";
            this.vpiQTFY.Owner = this.dsQTFYMX.ViewProviders;
            this.vpiQTFY.ParentKeyFieldName = "";
            this.vpiQTFY.PrimaryKeyFieldName = "";
            this.vpiQTFY.ViewProvider = this.vwQTFYMX;
            // 
            // vwQTFYMX
            // 
            this.vwQTFYMX.Filter = "(BillID = @dsBillList.ID) and (ZJZFLXID = @dsBillDetail.ZJZFLXID)";
            this.vwQTFYMX.Name = "vwQTFYMX";
            this.vwQTFYMX.Owner = this;
            this.vwQTFYMX.Table = this.tblQTFYMX;
            // 
            // tblQTFYMX
            // 
            this.tblQTFYMX.Database = null;
            this.tblQTFYMX.Name = "tblQTFYMX";
            this.tblQTFYMX.Owner = this;
            this.tblQTFYMX.TableName = "ZJ_SZJH_QTFYZFMX";
            // 
            // tbxQTFYMX
            // 
            this.tbxQTFYMX.AccessibleName = "Tool Bar";
            this.tbxQTFYMX.AutoSize = false;
            this.tbxQTFYMX.BackgroundImage = global::Braletor.GEPS.Business.Properties.Resources.toolbarBackgroud;
            this.tbxQTFYMX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxQTFYMX.Border.BottomEdge = false;
            this.tbxQTFYMX.Border.LeftEdge = false;
            this.tbxQTFYMX.Border.RightEdge = false;
            this.tbxQTFYMX.Border.TopEdge = false;
            this.tbxQTFYMX.Border.Width = 0;
            this.tbxQTFYMX.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxQTFYMX.CommandHolder = this.c1chModuleDetail;
            this.tbxQTFYMX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkAddFYX,
            this.c1CommandLinkDeleteFYX,
            this.c1CommandLinkSelectFYXMZD});
            this.tbxQTFYMX.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbxQTFYMX.Location = new System.Drawing.Point(0, 345);
            this.tbxQTFYMX.Margin = new System.Windows.Forms.Padding(0);
            this.tbxQTFYMX.Movable = false;
            this.tbxQTFYMX.Name = "tbxQTFYMX";
            this.tbxQTFYMX.Size = new System.Drawing.Size(569, 24);
            this.tbxQTFYMX.Text = "gepsToolBar1";
            this.tbxQTFYMX.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxQTFYMX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkAddFYX
            // 
            this.c1CommandLinkAddFYX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkAddFYX.Command = this.c1CommandAddFYX;
            this.c1CommandLinkAddFYX.OwnerDraw = true;
            this.c1CommandLinkAddFYX.SortOrder = 1;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddFYX, this.acAddFYX);
            // 
            // c1CommandAddFYX
            // 
            this.c1CommandAddFYX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddFYX.Image")));
            this.c1CommandAddFYX.Name = "c1CommandAddFYX";
            this.c1CommandAddFYX.Text = "新增费用项";
            this.c1CommandAddFYX.ToolTipText = "新增费用项";
            // 
            // c1CommandLinkDeleteFYX
            // 
            this.c1CommandLinkDeleteFYX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkDeleteFYX.Command = this.c1CommandDeleteFYX;
            this.c1CommandLinkDeleteFYX.OwnerDraw = true;
            this.c1CommandLinkDeleteFYX.SortOrder = 2;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandDeleteFYX, this.acDeleteFYX);
            // 
            // c1CommandDeleteFYX
            // 
            this.c1CommandDeleteFYX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteFYX.Image")));
            this.c1CommandDeleteFYX.Name = "c1CommandDeleteFYX";
            this.c1CommandDeleteFYX.Text = "删除费用项";
            this.c1CommandDeleteFYX.ToolTipText = "删除费用项";
            // 
            // c1CommandLinkSelectFYXMZD
            // 
            this.c1CommandLinkSelectFYXMZD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkSelectFYXMZD.Command = this.c1CommandSelectFYXMZD;
            this.c1CommandLinkSelectFYXMZD.OwnerDraw = true;
            this.c1CommandLinkSelectFYXMZD.SortOrder = 3;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectFYXMZD, this.acSelectFYXMZD);
            // 
            // c1CommandSelectFYXMZD
            // 
            this.c1CommandSelectFYXMZD.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectFYXMZD.Image")));
            this.c1CommandSelectFYXMZD.Name = "c1CommandSelectFYXMZD";
            this.c1CommandSelectFYXMZD.Text = "选择费用项目字典";
            this.c1CommandSelectFYXMZD.ToolTipText = "选择费用项目字典";
            // 
            // vpiQTFYMX
            // 
            this.vpiQTFYMX.Filter = "";
            this.vpiQTFYMX.ForeignKeyFieldName = "";
            this.vpiQTFYMX.MasterPrimaryKeyFieldName = "";
            this.vpiQTFYMX.Name = "vpiQTFYMX";
            this.vpiQTFYMX.Owner = null;
            this.vpiQTFYMX.ParentKeyFieldName = "";
            this.vpiQTFYMX.PrimaryKeyFieldName = "";
            this.vpiQTFYMX.ViewProvider = null;
            // 
            // acSelectFGF_CL
            // 
            this.acSelectFGF_CL.EnableExpr = "@dsModule.CanModify";
            this.acSelectFGF_CL.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFGF_CL.Image")));
            this.acSelectFGF_CL.ImageIndex = 20;
            this.acSelectFGF_CL.Name = "acSelectFGF_CL";
            this.acSelectFGF_CL.Owner = this;
            this.acSelectFGF_CL.Text = "选择分供方";
            this.acSelectFGF_CL.ToolTipText = "选择分供方";
            this.acSelectFGF_CL.VisibleExpr = "@dsBillDetail.ZFLXSX = 1";
            // 
            // acDeleteFGF
            // 
            this.acDeleteFGF.CheckExpr = null;
            this.acDeleteFGF.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteFGF.ConfirmNoneMsg = null;
            this.acDeleteFGF.ConfirmPartMsg = null;
            this.acDeleteFGF.EnableExpr = "@dsModule.CanModify";
            this.acDeleteFGF.Grid = this.ggFGFMX;
            this.acDeleteFGF.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteFGF.Image")));
            this.acDeleteFGF.ImageIndex = 7;
            this.acDeleteFGF.Name = "acDeleteFGF";
            this.acDeleteFGF.Owner = this;
            this.acDeleteFGF.Text = "删除分供方";
            this.acDeleteFGF.ToolTipText = "删除分供方";
            this.acDeleteFGF.VisibleExpr = "@dsBillDetail.ZFLXSX <> 5";
            this.acDeleteFGF.Updating += new System.EventHandler(this.acDeleteFGF_Updating);
            // 
            // acSelectFYXMZD
            // 
            this.acSelectFYXMZD.EnableExpr = "@dsModule.CanModify";
            this.acSelectFYXMZD.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFYXMZD.Image")));
            this.acSelectFYXMZD.ImageIndex = 20;
            this.acSelectFYXMZD.Name = "acSelectFYXMZD";
            this.acSelectFYXMZD.Owner = this;
            this.acSelectFYXMZD.Text = "选择费用项目字典";
            this.acSelectFYXMZD.ToolTipText = "选择费用项目字典";
            this.acSelectFYXMZD.VisibleExpr = "@dsBillDetail.ZFLXSX = 5";
            // 
            // acAddFYX
            // 
            this.acAddFYX.DataSource = this.dsQTFYMX;
            this.acAddFYX.EnableExpr = "@dsModule.CanModify";
            this.acAddFYX.FieldValues.Add(this.fviBillID);
            this.acAddFYX.FieldValues.Add(this.fviZFLXSXID);
            this.acAddFYX.Image = ((System.Drawing.Image)(resources.GetObject("acAddFYX.Image")));
            this.acAddFYX.ImageIndex = 6;
            this.acAddFYX.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.ikInsertAfterCurrent;
            this.acAddFYX.Name = "acAddFYX";
            this.acAddFYX.OrderFieldName = null;
            this.acAddFYX.Owner = this;
            this.acAddFYX.Text = "新增费用项";
            this.acAddFYX.ViewProvider = this.vwQTFYMX;
            this.acAddFYX.VisibleExpr = "@dsBillDetail.ZFLXSX = 5";
            // 
            // fviBillID
            // 
            this.fviBillID.FieldName = "BillID";
            this.fviBillID.FieldVal = "@dsBillList.ID";
            // 
            // fviZFLXSXID
            // 
            this.fviZFLXSXID.FieldName = "ZJZFLXID";
            this.fviZFLXSXID.FieldVal = "@dsBillDetail.ZJZFLXID";
            // 
            // acDeleteFYX
            // 
            this.acDeleteFYX.CheckExpr = null;
            this.acDeleteFYX.ConfirmMsg = "确实要删除选中的记录吗？";
            this.acDeleteFYX.ConfirmNoneMsg = null;
            this.acDeleteFYX.ConfirmPartMsg = null;
            this.acDeleteFYX.EnableExpr = "@dsModule.CanModify";
            this.acDeleteFYX.Grid = this.ggQTFYMX;
            this.acDeleteFYX.Image = ((System.Drawing.Image)(resources.GetObject("acDeleteFYX.Image")));
            this.acDeleteFYX.ImageIndex = 7;
            this.acDeleteFYX.Name = "acDeleteFYX";
            this.acDeleteFYX.Owner = this;
            this.acDeleteFYX.Text = "删除费用项";
            this.acDeleteFYX.ToolTipText = "删除费用项";
            this.acDeleteFYX.VisibleExpr = "@dsBillDetail.ZFLXSX = 5";
            // 
            // acSelectFGF_JX
            // 
            this.acSelectFGF_JX.EnableExpr = "@dsModule.CanModify";
            this.acSelectFGF_JX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFGF_JX.Image")));
            this.acSelectFGF_JX.ImageIndex = 20;
            this.acSelectFGF_JX.Name = "acSelectFGF_JX";
            this.acSelectFGF_JX.Owner = this;
            this.acSelectFGF_JX.Text = "选择分供方";
            this.acSelectFGF_JX.ToolTipText = "选择分供方";
            this.acSelectFGF_JX.VisibleExpr = "@dsBillDetail.ZFLXSX = 2";
            // 
            // acSelectFGF_ZYFB
            // 
            this.acSelectFGF_ZYFB.EnableExpr = "@dsModule.CanModify";
            this.acSelectFGF_ZYFB.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFGF_ZYFB.Image")));
            this.acSelectFGF_ZYFB.ImageIndex = 20;
            this.acSelectFGF_ZYFB.Name = "acSelectFGF_ZYFB";
            this.acSelectFGF_ZYFB.Owner = this;
            this.acSelectFGF_ZYFB.Text = "选择分供方";
            this.acSelectFGF_ZYFB.ToolTipText = "选择分供方";
            this.acSelectFGF_ZYFB.VisibleExpr = "@dsBillDetail.ZFLXSX = 4";
            // 
            // acSelectFGF_RGF
            // 
            this.acSelectFGF_RGF.EnableExpr = "@dsModule.CanModify";
            this.acSelectFGF_RGF.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFGF_RGF.Image")));
            this.acSelectFGF_RGF.ImageIndex = 20;
            this.acSelectFGF_RGF.Name = "acSelectFGF_RGF";
            this.acSelectFGF_RGF.Owner = this;
            this.acSelectFGF_RGF.Text = "选择分供方";
            this.acSelectFGF_RGF.ToolTipText = "选择分供方";
            this.acSelectFGF_RGF.VisibleExpr = "@dsBillDetail.ZFLXSX = 3";
            // 
            // acExportExcel_FGF
            // 
            this.acExportExcel_FGF.EnableExpr = "not IsNull(@dsFGFMX)";
            this.acExportExcel_FGF.Grid = this.ggFGFMX;
            this.acExportExcel_FGF.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel_FGF.Image")));
            this.acExportExcel_FGF.ImageIndex = 87;
            this.acExportExcel_FGF.Name = "acExportExcel_FGF";
            this.acExportExcel_FGF.Owner = this;
            this.acExportExcel_FGF.Text = "导出Excel";
            this.acExportExcel_FGF.ToolTipText = "导出Excel";
            this.acExportExcel_FGF.VisibleExpr = null;
            // 
            // acExportExcel_QTFY
            // 
            this.acExportExcel_QTFY.EnableExpr = "not IsNull(@dsQTFYMX)";
            this.acExportExcel_QTFY.Grid = this.ggQTFYMX;
            this.acExportExcel_QTFY.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel_QTFY.Image")));
            this.acExportExcel_QTFY.ImageIndex = 87;
            this.acExportExcel_QTFY.Name = "acExportExcel_QTFY";
            this.acExportExcel_QTFY.Owner = this;
            this.acExportExcel_QTFY.Text = "导出Excel";
            this.acExportExcel_QTFY.ToolTipText = "导出Excel";
            this.acExportExcel_QTFY.VisibleExpr = null;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel_FGF, this.acExportExcel_FGF);
            // 
            // c1CommandExportExcel_FGF
            // 
            this.c1CommandExportExcel_FGF.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel_FGF.Image")));
            this.c1CommandExportExcel_FGF.Name = "c1CommandExportExcel_FGF";
            this.c1CommandExportExcel_FGF.Text = "导出Excel";
            this.c1CommandExportExcel_FGF.ToolTipText = "导出Excel";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel_QTFY, this.acExportExcel_QTFY);
            // 
            // c1CommandExportExcel_QTFY
            // 
            this.c1CommandExportExcel_QTFY.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel_QTFY.Image")));
            this.c1CommandExportExcel_QTFY.Name = "c1CommandExportExcel_QTFY";
            this.c1CommandExportExcel_QTFY.Text = "导出Excel";
            this.c1CommandExportExcel_QTFY.ToolTipText = "导出Excel";
            // 
            // pmFGFMX
            // 
            this.pmFGFMX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel_FGF});
            this.pmFGFMX.Name = "pmFGFMX";
            this.pmFGFMX.Tag = null;
            this.pmFGFMX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkExportExcel_FGF
            // 
            this.c1CommandLinkExportExcel_FGF.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkExportExcel_FGF.Command = this.c1CommandExportExcel_FGF;
            // 
            // PMQTFYMX
            // 
            this.PMQTFYMX.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel_QTFY});
            this.PMQTFYMX.Name = "PMQTFYMX";
            this.PMQTFYMX.Tag = null;
            this.PMQTFYMX.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1CommandLinkExportExcel_QTFY
            // 
            this.c1CommandLinkExportExcel_QTFY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkExportExcel_QTFY.Command = this.c1CommandExportExcel_QTFY;
            // 
            // acSelectFGF_QTDW
            // 
            this.acSelectFGF_QTDW.EnableExpr = "@dsModule.CanModify";
            this.acSelectFGF_QTDW.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFGF_QTDW.Image")));
            this.acSelectFGF_QTDW.ImageIndex = 20;
            this.acSelectFGF_QTDW.Name = "acSelectFGF_QTDW";
            this.acSelectFGF_QTDW.Owner = this;
            this.acSelectFGF_QTDW.Text = "选择分供方";
            this.acSelectFGF_QTDW.ToolTipText = "选择分供方";
            this.acSelectFGF_QTDW.VisibleExpr = "@dsBillDetail.ZFLXSX = 6";
            // 
            // GEPSZJSZJHZFMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pblZFMX);
            this.Controls.Add(this.splitter1);
            this.Name = "GEPSZJSZJHZFMXDetailFrame";
            this.Size = new System.Drawing.Size(761, 436);
            this.Controls.SetChildIndex(this.tbxDetail, 0);
            this.Controls.SetChildIndex(this.ggBillDetail, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.pblZFMX, 0);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.pblZFMX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gtcZFMX)).EndInit();
            this.gtcZFMX.ResumeLayout(false);
            this.xtpFGFMX.ResumeLayout(false);
            this.pnlFGFMX.ResumeLayout(false);
            this.xtpQTFYMX.ResumeLayout(false);
            this.pnlQTFYMX.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pblZFMX;
        private DevExpress.XtraTab.XtraTabPage xtpFGFMX;
        private DevExpress.XtraTab.XtraTabPage xtpQTFYMX;
        /// <summary>
        /// 分供方明细
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSDataSource dsFGFMX;
        /// <summary>
        /// 分供方明细
        /// </summary>
        public Braletor.GSP.WinForm.GSPView vwFGFMX;
        protected internal Braletor.GSP.WinForm.GSPTable tblFGFMX;
        /// <summary>
        /// 其他费用
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSDataSource dsQTFYMX;
        /// <summary>
        /// 其他费用
        /// </summary>
        public Braletor.GSP.WinForm.GSPView vwQTFYMX;
        protected internal Braletor.GSP.WinForm.GSPTable tblQTFYMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiFGFMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiQTFYMX;

        private Braletor.GSP.WinForm.GSPTable tblHTMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiHT;
		private Braletor.GEPS.Controls.GEPSGrid ggFGFMX;
		private Braletor.GEPS.Controls.GEPSGrid ggQTFYMX;
		private Braletor.GSP.WinForm.GSPViewProviderItem vpiQTFY;
        private Braletor.GEPS.Controls.GEPSTabControl gtcZFMX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectFGF_CL;
        private C1.Win.C1Command.C1Command c1CommandSelectFGF_CL;
        private C1.Win.C1Command.C1Command c1CommandDeleteFGF;
        private Braletor.GEPS.Controls.GEPSGridDeleteAction acDeleteFGF;
        public enum GEPSZFLXSX
        {
            zflxsxCLF = 1,
            zflxsxJXSYF = 2,
            zflxsxRGF = 3,
			zflxsxZYFBF = 4,
            zflxsxQTFY = 5,
        }
        private C1.Win.C1Command.C1Command c1CommandSelectFYXMZD;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectFYXMZD;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectFGF_CL;
        private Braletor.GSP.WinForm.Actions.GSPInsertAction acAddFYX;
        private Braletor.GEPS.Controls.GEPSGridDeleteAction acDeleteFYX;
        private C1.Win.C1Command.C1Command c1CommandAddFYX;
        private C1.Win.C1Command.C1Command c1CommandDeleteFYX;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDeleteFGF;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectFYXMZD;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddFYX;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDeleteFYX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectFGF_JX;
        private C1.Win.C1Command.C1Command c1CommandSelectFGF_JX;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectFGF_JX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectFGF_ZYFB;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectFGF_RGF;
        private C1.Win.C1Command.C1Command c1CommandSelectFGF_ZYFB;
        private C1.Win.C1Command.C1Command c1CommandSelectFGF_RGF;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectFGF_ZYFB;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectFGF_RGF;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem fviBillID;
        private Braletor.GSP.WinForm.Actions.GSPFieldValueItem fviZFLXSXID; 
        private Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acExportExcel_FGF;
        private Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acExportExcel_QTFY;
        private C1.Win.C1Command.C1Command c1CommandExportExcel_FGF;
        private C1.Win.C1Command.C1Command c1CommandExportExcel_QTFY;
        protected internal Braletor.C1Extension.C1ContextMenuPlus PMQTFYMX;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkExportExcel_QTFY;
        protected internal Braletor.C1Extension.C1ContextMenuPlus pmFGFMX;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkExportExcel_FGF;
        private Braletor.GEPS.Controls.GEPSToolBar tbxFGFMX;
        private System.Windows.Forms.Panel pnlFGFMX;
        private System.Windows.Forms.Panel pnlQTFYMX;
        private Braletor.GEPS.Controls.GEPSToolBar tbxQTFYMX;
        private C1.Win.C1Command.C1Command c1CommandSelectFGF_QTDW;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectFGF_QTDW;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectFGF_QTDW;
    }
}
