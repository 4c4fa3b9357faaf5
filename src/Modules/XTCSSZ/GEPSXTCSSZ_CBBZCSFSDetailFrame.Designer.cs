using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.XTCSSZ
{
    partial class GEPSXTCSSZ_CBBZCSFSDetailFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXTCSSZ_CBBZCSFSDetailFrame));
            this.dsCBKMLXZD = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiCBCSFS = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblCBKMLXZD = new Braletor.GSP.WinForm.GSPTable();
            this.dsFYX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiFYXFL = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.gsvFYXFL = new Braletor.GSP.WinForm.GSPView();
            this.tblFYXFL = new Braletor.GSP.WinForm.GSPTable();
            this.vpiFYX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.gsvFYX = new Braletor.GSP.WinForm.GSPView();
            this.tblFYX = new Braletor.GSP.WinForm.GSPTable();
            this.dsOption = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiOption = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.gsvOption = new Braletor.GSP.WinForm.GSPView();
            this.tblOption = new Braletor.GSP.WinForm.GSPTable();
            this.vpiCBKMLX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.acSave = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acCancel = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.gepsPanel1 = new Braletor.GEPS.Controls.GEPSPanel();
            this.pnl_CBKMLX = new System.Windows.Forms.Panel();
            this.ggCBKMLX = new Braletor.GEPS.Controls.GEPSGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlMKSelect = new Braletor.GEPS.Controls.GEPSPanel();
            this.grgMKSelect = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.radioGroupItem1 = new Braletor.GSP.WinForm.RadioGroupItem();
            this.radioGroupItem2 = new Braletor.GSP.WinForm.RadioGroupItem();
            this.pnl_CBCSFS = new System.Windows.Forms.Panel();
            this.pnlGSF = new System.Windows.Forms.Panel();
            this.tcCSFS = new Braletor.GEPS.Controls.GEPSTabControl();
            this.tpDJSLFS = new DevExpress.XtraTab.XtraTabPage();
            this.ggDJSLFS = new Braletor.GEPS.Controls.GEPSGrid();
            this.tpDJSLCLZDFS = new DevExpress.XtraTab.XtraTabPage();
            this.ggDJSLCLZDFS = new Braletor.GEPS.Controls.GEPSGrid();
            this.tpZFFS = new DevExpress.XtraTab.XtraTabPage();
            this.ggZFFS = new Braletor.GEPS.Controls.GEPSGrid();
            this.tpFYFS = new DevExpress.XtraTab.XtraTabPage();
            this.ggFYFS = new Braletor.GEPS.Controls.GEPSGrid();
            this.pnlCSFS = new System.Windows.Forms.Panel();
            this.grgCSFS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gepsPanel1)).BeginInit();
            this.gepsPanel1.SuspendLayout();
            this.pnl_CBKMLX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMKSelect)).BeginInit();
            this.pnlMKSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grgMKSelect)).BeginInit();
            this.pnl_CBCSFS.SuspendLayout();
            this.pnlGSF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcCSFS)).BeginInit();
            this.tcCSFS.SuspendLayout();
            this.tpDJSLFS.SuspendLayout();
            this.tpDJSLCLZDFS.SuspendLayout();
            this.tpZFFS.SuspendLayout();
            this.tpFYFS.SuspendLayout();
            this.pnlCSFS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grgCSFS)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSave);
            this.alModuleDetail.Actions.Add(this.acCancel);
            // 
            // dsCBKMLXZD
            // 
            this.dsCBKMLXZD.Name = "dsCBKMLXZD";
            this.dsCBKMLXZD.Owner = this;
            this.dsCBKMLXZD.ViewProviders.Insert(0, this.vpiCBCSFS);
            this.dsCBKMLXZD.RecordChanged +=new RecordChangeEventHandler(dsCBKMLXZD_RecordChanged);
            // 
            // vpiCBCSFS
            // 
            this.vpiCBCSFS.Filter = "";
            this.vpiCBCSFS.ForeignKeyFieldName = "";
            this.vpiCBCSFS.MasterPrimaryKeyFieldName = "";
            this.vpiCBCSFS.Name = "vpiCBCSFS";
            this.vpiCBCSFS.Owner = this.dsCBKMLXZD.ViewProviders;
            this.vpiCBCSFS.ParentKeyFieldName = "CBKMLXPID";
            this.vpiCBCSFS.PrimaryKeyFieldName = "CBKMLXID";
            this.vpiCBCSFS.ViewProvider = this.tblCBKMLXZD;
            // 
            // tblCBKMLXZD
            // 
            this.tblCBKMLXZD.Database = null;
            this.tblCBKMLXZD.Name = "tblCBKMLXZD";
            this.tblCBKMLXZD.Owner = this;
            this.tblCBKMLXZD.TableName = "CB_CBKMLXZD";
            // 
            // dsFYX
            // 
            this.dsFYX.Name = "dsFYX";
            this.dsFYX.Owner = this;
            this.dsFYX.ViewProviders.Insert(0, this.vpiFYXFL);
            this.dsFYX.ViewProviders.Insert(1, this.vpiFYX);
                      
            // 
            // vpiFYXFL
            // 
            this.vpiFYXFL.Filter = "";
            this.vpiFYXFL.ForeignKeyFieldName = "";
            this.vpiFYXFL.IsDefault = false;
            this.vpiFYXFL.MasterPrimaryKeyFieldName = "";
            this.vpiFYXFL.Name = "vpiFYXFL";
            this.vpiFYXFL.Owner = this.dsFYX.ViewProviders;
            this.vpiFYXFL.ParentKeyFieldName = "";
            this.vpiFYXFL.PrimaryKeyFieldName = "";
            this.vpiFYXFL.ViewProvider = this.gsvFYXFL;
            // 
            // gsvFYXFL
            // 
            this.gsvFYXFL.Filter = "~CBLXCSFSOptionID.CSFS  = @dsOption.CSFS";
            this.gsvFYXFL.Name = "gsvFYX";
            this.gsvFYXFL.Owner = this;
            this.gsvFYXFL.Table = this.tblFYXFL;
            // 
            // tblFYXFL
            // 
            this.tblFYXFL.Database = null;
            this.tblFYXFL.Name = "tblCSFYX";
            this.tblFYXFL.Owner = this;
            this.tblFYXFL.TableName = "YS_FYX_FL";
            // 
            // vpiFYX
            // 
            this.vpiFYX.Filter = "";
            this.vpiFYX.ForeignKeyFieldName = "";
            this.vpiFYX.IsDefault = false;
            this.vpiFYX.MasterPrimaryKeyFieldName = "";
            this.vpiFYX.Name = "vpiFYX";
            this.vpiFYX.Owner = this.dsFYX.ViewProviders;
            this.vpiFYX.ParentKeyFieldName = "";
            this.vpiFYX.PrimaryKeyFieldName = "";
            this.vpiFYX.ViewProvider = this.gsvFYX;
            // 
            // gsvFYX
            // 
            this.gsvFYX.Filter = "CSFS = @dsOption.CSFS";
            this.gsvFYX.Name = "gsvFYX";
            this.gsvFYX.Owner = this;
            this.gsvFYX.Table = this.tblFYX;
            // 
            // tblFYX
            // 
            this.tblFYX.Database = null;
            this.tblFYX.Name = "tblFYX";
            this.tblFYX.Owner = this;
            this.tblFYX.TableName = "YSFYX";         
           
            // 
            // dsOption
            // 
            this.dsOption.Name = "dsOption";
            this.dsOption.Owner = this;
            this.dsOption.ViewProviders.Insert(0, this.vpiOption);
                       
            // 
            // vpiOption
            // 
            this.vpiOption.Filter = "";
            this.vpiOption.ForeignKeyFieldName = "";
            this.vpiOption.MasterPrimaryKeyFieldName = "";
            this.vpiOption.Name = "vpiOption";
            this.vpiOption.Owner = this.dsOption.ViewProviders;
            this.vpiOption.ParentKeyFieldName = "";
            this.vpiOption.PrimaryKeyFieldName = "";
            this.vpiOption.ViewProvider = this.gsvOption;
            // 
            // gsvOption
            // 
            this.gsvOption.Filter = "(CBKMLXID = @dsCBKMLXZD.ID)";
            this.gsvOption.Name = "gsvOption";
            this.gsvOption.Owner = this;
            this.gsvOption.Table = this.tblOption;
            // 
            // tblOption
            // 
            this.tblOption.Database = null;
            this.tblOption.Name = "tblOption";
            this.tblOption.Owner = this;
            this.tblOption.TableName = "CBLXCSFSOption";

            // 
            // vpiCBKMLX
            // 
            this.vpiCBKMLX.Filter = "";
            this.vpiCBKMLX.ForeignKeyFieldName = "";
            this.vpiCBKMLX.MasterPrimaryKeyFieldName = "";
            this.vpiCBKMLX.Name = "vpiCBKMLX";
            this.vpiCBKMLX.Owner = this.dsCBKMLXZD.ViewProviders;
            this.vpiCBKMLX.ParentKeyFieldName = "";
            this.vpiCBKMLX.PrimaryKeyFieldName = "";
            this.vpiCBKMLX.ViewProvider = null;
            // 
            // acSave
            // 
            this.acSave.EnableExpr = null;
            this.acSave.Image = ((System.Drawing.Image)(resources.GetObject("acSave.Image")));
            this.acSave.ImageIndex = 2;
            this.acSave.Name = "acSave";
            this.acSave.Owner = this;
            this.acSave.Text = "确定";
            this.acSave.VisibleExpr = null;
            // 
            // acCancel
            // 
            this.acCancel.EnableExpr = null;
            this.acCancel.Image = ((System.Drawing.Image)(resources.GetObject("acCancel.Image")));
            this.acCancel.ImageIndex = 3;
            this.acCancel.Name = "acCancel";
            this.acCancel.Owner = this;
            this.acCancel.Text = "取消";
            this.acCancel.VisibleExpr = null;
            // 
            // gepsPanel1
            // 
            this.gepsPanel1.Control = null;
            this.gepsPanel1.Controls.Add(this.pnl_CBKMLX);
            this.gepsPanel1.Controls.Add(this.pnlMKSelect);
            this.gepsPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.gepsPanel1.Location = new System.Drawing.Point(0, 0);
            this.gepsPanel1.Name = "gepsPanel1";
            this.gepsPanel1.Size = new System.Drawing.Size(200, 600);
            this.gepsPanel1.TabIndex = 2;
            // 
            // pnl_CBKMLX
            // 
            this.pnl_CBKMLX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_CBKMLX.Controls.Add(this.ggCBKMLX);
            this.pnl_CBKMLX.Controls.Add(this.splitter1);
            this.pnl_CBKMLX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_CBKMLX.Location = new System.Drawing.Point(0, 92);
            this.pnl_CBKMLX.Name = "pnl_CBKMLX";
            this.pnl_CBKMLX.Size = new System.Drawing.Size(200, 508);
            this.pnl_CBKMLX.TabIndex = 1;
            // 
            // ggCBKMLX
            // 
            this.ggCBKMLX.AutoClipbrd = false;
            this.ggCBKMLX.ConfigPath = "Module.XTCSSZCBCS";
            this.ggCBKMLX.DataSource = this.dsCBKMLXZD;
            this.ggCBKMLX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggCBKMLX.EnableExpr = null;
            this.ggCBKMLX.ExtendObject = null;
            this.ggCBKMLX.GridName = null;
            this.ggCBKMLX.imageList = null;
            this.ggCBKMLX.InLoadRowState = false;
            this.ggCBKMLX.Location = new System.Drawing.Point(0, 0);
            this.ggCBKMLX.Name = "ggCBKMLX";
            this.ggCBKMLX.Owner = this;
            this.ggCBKMLX.PersistentStyle = PersistentStyle.psPersonal;
            this.ggCBKMLX.PersistentValue = "CSCBKMLX.GSF";
            this.ggCBKMLX.ReadonlyExpr = "False";
            this.ggCBKMLX.Size = new System.Drawing.Size(195, 506);
            this.ggCBKMLX.TabIndex = 3;
            this.ggCBKMLX.VisibleExpr = null;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(195, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 506);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // pnlMKSelect
            // 
            this.pnlMKSelect.Control = null;
            this.pnlMKSelect.Controls.Add(this.grgMKSelect);
            this.pnlMKSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMKSelect.Location = new System.Drawing.Point(0, 0);
            this.pnlMKSelect.Name = "pnlMKSelect";
            this.pnlMKSelect.Size = new System.Drawing.Size(200, 92);
            this.pnlMKSelect.TabIndex = 0;
            // 
            // grgMKSelect
            // 
            this.grgMKSelect.ColumnCount = 1;
            this.grgMKSelect.DataSource = null;
            this.grgMKSelect.EnableExpr = null;
            this.grgMKSelect.FieldName = "";
            this.grgMKSelect.Items.Add(this.radioGroupItem1);
            this.grgMKSelect.Items.Add(this.radioGroupItem2);
            this.grgMKSelect.Location = new System.Drawing.Point(5, 2);
            this.grgMKSelect.Name = "grgMKSelect";
            this.grgMKSelect.SelectedIndex = 0;
            this.grgMKSelect.Size = new System.Drawing.Size(189, 81);
            this.grgMKSelect.TabIndex = 1;
            this.grgMKSelect.TabStop = false;
            this.grgMKSelect.Text = "模块选择";
            this.grgMKSelect.VisibleExpr = null;
            this.grgMKSelect.SelectedIndexChanged += new System.EventHandler(this.grgMKSelect_SelectedIndexChanged);
            // 
            // radioGroupItem1
            // 
            this.radioGroupItem1.AutoSize = true;
            this.radioGroupItem1.Checked = true;
            this.radioGroupItem1.Location = new System.Drawing.Point(3, 3);
            this.radioGroupItem1.Name = "radioGroupItem1";
            this.radioGroupItem1.Size = new System.Drawing.Size(95, 16);
            this.radioGroupItem1.TabIndex = 0;
            this.radioGroupItem1.TabStop = true;
            this.radioGroupItem1.Text = "目标责任成本";
            // 
            // radioGroupItem2
            // 
            this.radioGroupItem2.AutoSize = true;
            this.radioGroupItem2.Location = new System.Drawing.Point(3, 33);
            this.radioGroupItem2.Name = "radioGroupItem2";
            this.radioGroupItem2.Size = new System.Drawing.Size(71, 16);
            this.radioGroupItem2.TabIndex = 1;
            this.radioGroupItem2.Text = "计划成本";
            // 
            // pnl_CBCSFS
            // 
            this.pnl_CBCSFS.Controls.Add(this.pnlGSF);
            this.pnl_CBCSFS.Controls.Add(this.pnlCSFS);
            this.pnl_CBCSFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_CBCSFS.Location = new System.Drawing.Point(200, 0);
            this.pnl_CBCSFS.Name = "pnl_CBCSFS";
            this.pnl_CBCSFS.Size = new System.Drawing.Size(500, 600);
            this.pnl_CBCSFS.TabIndex = 3;
            // 
            // pnlGSF
            // 
            this.pnlGSF.Controls.Add(this.tcCSFS);
            this.pnlGSF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGSF.Location = new System.Drawing.Point(0, 92);
            this.pnlGSF.Name = "pnlGSF";
            this.pnlGSF.Size = new System.Drawing.Size(500, 508);
            this.pnlGSF.TabIndex = 2;
            // 
            // tcCSFS
            // 
            this.tcCSFS.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tcCSFS.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.tcCSFS.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.tcCSFS.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.tcCSFS.AppearancePage.Header.Options.UseBackColor = true;
            this.tcCSFS.AppearancePage.Header.Options.UseForeColor = true;
            this.tcCSFS.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcCSFS.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.tcCSFS.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.tcCSFS.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tcCSFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcCSFS.Location = new System.Drawing.Point(0, 0);
            this.tcCSFS.Name = "tcCSFS";
            this.tcCSFS.PaintStyleName = "Flat";
            this.tcCSFS.SelectedTabPage = this.tpDJSLFS;
            this.tcCSFS.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tcCSFS.Size = new System.Drawing.Size(500, 508);
            this.tcCSFS.TabIndex = 5;
            this.tcCSFS.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpDJSLFS,
            this.tpDJSLCLZDFS,
            this.tpZFFS,
            this.tpFYFS});
            // 
            // tpDJSLFS
            // 
            this.tpDJSLFS.Controls.Add(this.ggDJSLFS);
            this.tpDJSLFS.Name = "tpDJSLFS";
            this.tpDJSLFS.Size = new System.Drawing.Size(496, 481);
            this.tpDJSLFS.Text = "单价数量方式";
            // 
            // ggDJSLFS
            // 
            this.ggDJSLFS.AutoClipbrd = false;
            this.ggDJSLFS.ConfigPath = "Module.XTCSSZCBCS";
            this.ggDJSLFS.DataSource = this.dsFYX;
            this.ggDJSLFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDJSLFS.Enabled = false;
            this.ggDJSLFS.EnableExpr = null;
            this.ggDJSLFS.ExtendObject = null;
            this.ggDJSLFS.GridName = null;
            this.ggDJSLFS.imageList = null;
            this.ggDJSLFS.InLoadRowState = false;
            this.ggDJSLFS.Location = new System.Drawing.Point(0, 0);
            this.ggDJSLFS.Name = "ggDJSLFS";
            this.ggDJSLFS.Owner = this;
            this.ggDJSLFS.PersistentStyle = PersistentStyle.psPersonal;
            this.ggDJSLFS.PersistentValue = "FYX_DJSLFS.GSF";
            this.ggDJSLFS.ReadonlyExpr = "True";
            this.ggDJSLFS.Size = new System.Drawing.Size(496, 481);
            this.ggDJSLFS.TabIndex = 1;
            this.ggDJSLFS.VisibleExpr = null;            
            // 
            // tpDJSLCLZDFS
            // 
            this.tpDJSLCLZDFS.Controls.Add(this.ggDJSLCLZDFS);
            this.tpDJSLCLZDFS.Name = "tpDJSLCLZDFS";
            this.tpDJSLCLZDFS.Size = new System.Drawing.Size(496, 481);
            this.tpDJSLCLZDFS.Text = "单价数量方式（可选材料字典）";
            // 
            // ggDJSLCLZDFS
            // 
            this.ggDJSLCLZDFS.AutoClipbrd = false;
            this.ggDJSLCLZDFS.ConfigPath = "Module.XTCSSZCBCS";
            this.ggDJSLCLZDFS.DataSource = this.dsFYX;
            this.ggDJSLCLZDFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDJSLCLZDFS.Enabled = false;
            this.ggDJSLCLZDFS.EnableExpr = null;
            this.ggDJSLCLZDFS.ExtendObject = null;
            this.ggDJSLCLZDFS.GridName = null;
            this.ggDJSLCLZDFS.imageList = null;
            this.ggDJSLCLZDFS.InLoadRowState = false;
            this.ggDJSLCLZDFS.Location = new System.Drawing.Point(0, 0);
            this.ggDJSLCLZDFS.Name = "ggDJSLCLZDFS";
            this.ggDJSLCLZDFS.Owner = this;
            this.ggDJSLCLZDFS.PersistentStyle = PersistentStyle.psPersonal;
            this.ggDJSLCLZDFS.PersistentValue = "FYX_DJSLCLZDFS.GSF";
            this.ggDJSLCLZDFS.ReadonlyExpr = "True";
            this.ggDJSLCLZDFS.Size = new System.Drawing.Size(496, 481);
            this.ggDJSLCLZDFS.TabIndex = 0;
            this.ggDJSLCLZDFS.Text = "ggDJSLCLZDFS";
            this.ggDJSLCLZDFS.VisibleExpr = null;
            // 
            // tpZFFS
            // 
            this.tpZFFS.Controls.Add(this.ggZFFS);
            this.tpZFFS.Name = "tpZFFS";
            this.tpZFFS.Size = new System.Drawing.Size(496, 481);
            this.tpZFFS.Text = "租费方式";
            // 
            // ggZFFS
            // 
            this.ggZFFS.AutoClipbrd = false;
            this.ggZFFS.ConfigPath = "Module.XTCSSZCBCS";
            this.ggZFFS.DataSource = this.dsFYX;
            this.ggZFFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZFFS.Enabled = false;
            this.ggZFFS.EnableExpr = null;
            this.ggZFFS.ExtendObject = null;
            this.ggZFFS.GridName = null;
            this.ggZFFS.imageList = null;
            this.ggZFFS.InLoadRowState = false;
            this.ggZFFS.Location = new System.Drawing.Point(0, 0);
            this.ggZFFS.Name = "ggZFFS";
            this.ggZFFS.Owner = this;
            this.ggZFFS.PersistentStyle = PersistentStyle.psPersonal;
            this.ggZFFS.PersistentValue = "FYX_ZFFS.GSF";
            this.ggZFFS.ReadonlyExpr = "True";
            this.ggZFFS.Size = new System.Drawing.Size(496, 481);
            this.ggZFFS.TabIndex = 1;
            this.ggZFFS.VisibleExpr = null;            
            // 
            // tpFYFS
            // 
            this.tpFYFS.Controls.Add(this.ggFYFS);
            this.tpFYFS.Name = "tpFYFS";
            this.tpFYFS.Size = new System.Drawing.Size(496, 481);
            this.tpFYFS.Text = "费用方式";
            // 
            // ggFYFS
            // 
            this.ggFYFS.AutoClipbrd = false;
            this.ggFYFS.ConfigPath = "Module.XTCSSZCBCS";
            this.ggFYFS.DataSource = this.dsFYX;
            this.ggFYFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggFYFS.Enabled = false;
            this.ggFYFS.EnableExpr = null;
            this.ggFYFS.ExtendObject = null;
            this.ggFYFS.GridName = null;
            this.ggFYFS.imageList = null;
            this.ggFYFS.InLoadRowState = false;
            this.ggFYFS.Location = new System.Drawing.Point(0, 0);
            this.ggFYFS.Name = "ggFYFS";
            this.ggFYFS.Owner = this;
            this.ggFYFS.PersistentStyle = PersistentStyle.psPersonal;
            this.ggFYFS.PersistentValue = "FYX_FYFS.GSF";
            this.ggFYFS.ReadonlyExpr = "True";
            this.ggFYFS.Size = new System.Drawing.Size(496, 481);
            this.ggFYFS.TabIndex = 1;
            this.ggFYFS.VisibleExpr = null;            
            // 
            // pnlCSFS
            // 
            this.pnlCSFS.Controls.Add(this.grgCSFS);
            this.pnlCSFS.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCSFS.Location = new System.Drawing.Point(0, 0);
            this.pnlCSFS.Name = "pnlCSFS";
            this.pnlCSFS.Size = new System.Drawing.Size(500, 92);
            this.pnlCSFS.TabIndex = 1;
            // 
            // grgCSFS
            // 
            this.grgCSFS.ColumnCount = 2;
            this.grgCSFS.DataSource = this.dsOption;
            this.grgCSFS.EnableExpr = null;
            this.grgCSFS.FieldName = "CSFS";
            this.grgCSFS.Location = new System.Drawing.Point(11, 14);
            this.grgCSFS.Name = "grgCSFS";
            this.grgCSFS.SelectedIndex = -1;
            this.grgCSFS.Size = new System.Drawing.Size(476, 69);
            this.grgCSFS.TabIndex = 1;
            this.grgCSFS.TabStop = false;
            this.grgCSFS.Text = "测算方式";
            this.grgCSFS.VisibleExpr = null;
            this.grgCSFS.SelectedIndexChanged += new System.EventHandler(this.grgGSPDBGroupSelectedIndexChanged);
            // 
            // GEPSXTCSSZ_CBBZCSFSDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_CBCSFS);
            this.Controls.Add(this.gepsPanel1);
            this.Name = "GEPSXTCSSZ_CBBZCSFSDetailFrame";
            this.Size = new System.Drawing.Size(700, 600);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gepsPanel1)).EndInit();
            this.gepsPanel1.ResumeLayout(false);
            this.pnl_CBKMLX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMKSelect)).EndInit();
            this.pnlMKSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grgMKSelect)).EndInit();
            this.pnl_CBCSFS.ResumeLayout(false);
            this.pnlGSF.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcCSFS)).EndInit();
            this.tcCSFS.ResumeLayout(false);
            this.tpDJSLFS.ResumeLayout(false);
            this.tpDJSLCLZDFS.ResumeLayout(false);
            this.tpZFFS.ResumeLayout(false);
            this.tpFYFS.ResumeLayout(false);
            this.pnlCSFS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grgCSFS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GEPS.Data.GEPSDataSource dsCBKMLXZD;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiCBKMLX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSave;
        private Braletor.GSP.WinForm.Actions.GSPAction acCancel;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiCBCSFS;
        private Braletor.GEPS.Data.GEPSDataSource dsFYX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiFYX;
        private Braletor.GEPS.Data.GEPSDataSource dsOption;
        private Braletor.GSP.WinForm.GSPView gsvOption;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiOption;        
        private Braletor.GSP.WinForm.GSPTable tblCBKMLXZD;
        private Braletor.GSP.WinForm.GSPTable tblFYX;
        private Braletor.GSP.WinForm.GSPTable tblOption;
        private Braletor.GSP.WinForm.GSPView gsvFYX;
        private Braletor.GEPS.Controls.GEPSPanel gepsPanel1;
        private System.Windows.Forms.Panel pnl_CBKMLX;
        private Braletor.GEPS.Controls.GEPSGrid ggCBKMLX;
        private System.Windows.Forms.Splitter splitter1;
        private Braletor.GEPS.Controls.GEPSPanel pnlMKSelect;
        public GSPDBRadioGroup grgMKSelect;
        private RadioGroupItem radioGroupItem2;
        private System.Windows.Forms.Panel pnl_CBCSFS;
        private System.Windows.Forms.Panel pnlGSF;
        private Braletor.GEPS.Controls.GEPSTabControl tcCSFS;
        private DevExpress.XtraTab.XtraTabPage tpDJSLFS;
        private Braletor.GEPS.Controls.GEPSGrid ggDJSLFS;
        private DevExpress.XtraTab.XtraTabPage tpZFFS;
        private Braletor.GEPS.Controls.GEPSGrid ggZFFS;
        private DevExpress.XtraTab.XtraTabPage tpFYFS;
        private Braletor.GEPS.Controls.GEPSGrid ggFYFS;
        private System.Windows.Forms.Panel pnlCSFS;
        private GSPDBRadioGroup grgCSFS;
        private RadioGroupItem radioGroupItem1;
        protected internal GSPTable tblFYXFL;
        private GSPViewProviderItem vpiFYXFL;
        private GSPView gsvFYXFL;
        private DevExpress.XtraTab.XtraTabPage tpDJSLCLZDFS;
        private GEPSGrid ggDJSLCLZDFS;       
    }
}
