namespace Braletor.GEPS.Business.Modules.XTCSSZ
{
    
    
    [global::System.ComponentModel.ToolboxItemAttribute(false)]
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegisterAttribute("TGEPSXTCSSZ_QTCSSZDetailFram", "其他参数设置Frame", Braletor.GEPS.ClientFramework.Core.GEPSType.gtModuleFrame)]
    public class GEPSXTCSSZ_QTCSSZDetailFram : Braletor.GEPS.ClientFramework.Templates.GEPSModuleDetailFrame
    {
        private global::System.Windows.Forms.GroupBox gbFBJFCL;
        
        private Braletor.GSP.WinForm.GSPDBCheckBox cbXYJSZYFBJF;
        
        private Braletor.GEPS.Data.GEPSTable tblOption;
        
        private Braletor.GEPS.Data.GEPSDataSource dsOption;
        
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiOption;
        
	    private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _afterUpdateCZHSTZField;

        protected override void OnInit()
        {
            base.OnInit();
            tblOption.Database = BizDB;
            this.HandleFBHBMS();
        }
		
		/// <summary>
		/// OnInitialize
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();
			this._afterUpdateCZHSTZField = new Braletor.GSP.Core.TGSPAfterUpdateFieldHandler(new Braletor.GSP.Core.GSPAfterUpdateFieldEvent(this.OnAfterUpdateCZHSTZ));
        }
		
		/// <summary>
		/// 相关选项修改后处理事件
		/// </summary>
		private void OnAfterUpdateCZHSTZ(Braletor.GSP.Core.IGSPField AField, bool AIsExprUpdate)
		{
            Braletor.GSP.Core.IGSPRecord AModuleRecord=null;
            if(string.Equals(AField.FieldName,"CZJHCBHSTZ"))
            {
                AModuleRecord = BizModel.TableByName("Module", "").Locate("Code", "MODULE.JHCBHS");
            }
            else if (string.Equals(AField.FieldName, "CZMBZRCBHSTZ"))
            {
                AModuleRecord = BizModel.TableByName("Module", "").Locate("Code", "MODULE.MBZRCBHS");
            }
            if(AModuleRecord != null)
            {
                AModuleRecord.SetAsBoolean("Visible",AField.AsBoolean);
            }
		}
        
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            FOptionActived = false;
            dsOption.Active();
            FOptionActived = true;
            cbIsExistJHCBHSTZ.Enabled = !(dsOption.GetAsBoolean("CZJHCBHSTZ") && (dsOption.GetAsBoolean("HasJHCBHSTZData") || dsOption.GetAsBoolean("CanSGBZJHCBHSTZ")));
            cbIsExistMBZRCBHSTZ.Enabled = !(dsOption.GetAsBoolean("CZMBZRCBHSTZ") && (dsOption.GetAsBoolean("HasMBZRCBHSTZData") || dsOption.GetAsBoolean("CanSGBZMBZRCBHSTZ")));
            Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.AttachAfterUpdateFieldTrigger(tblOption.TableIntf, new string[] { "CZJHCBHSTZ", "CZMBZRCBHSTZ" }, this._afterUpdateCZHSTZField, true, true);
            UpdateDefaultOptions();
            if (Braletor.GEPS.ClientFramework.GEPSClientRuntime.Session.WorkspaceTable.Locate("Code", "AnalysisCenter") == null)
            {
                gbXQHTEWCL.Visible = false;
                gbSGCZWCL.Visible = false;
            }
        }

        protected override void OnDetachTriggers()
        {
            Braletor.GEPS.ClientFramework.Triggers.TriggerInstaller.DetachAfterUpdateFieldTrigger(tblOption.TableIntf, new string[] { "CZJHCBHSTZ", "CZMBZRCBHSTZ" }, this._afterUpdateCZHSTZField, true);
            base.OnDetachTriggers();
        }

        private void HandleFBHBMS()
        {
            if (Braletor.GEPS.ClientFramework.GEPSClientRuntime.Session.SystemOption.GetFieldByName("FBHBMS").AsBoolean)
            {
                cbXYJSLWFBJF.VisibleExpr = "False";
                cbXYJSZYFBJF.Text = cbXYJSZYFBJF.Text.Replace("专业", "");
            }
        }
        
        public GEPSXTCSSZ_QTCSSZDetailFram()
        {
            InitializeComponent();
        }
        
        private Braletor.GSP.WinForm.GSPDBCheckBox cbXYJSLWFBJF;
        
        private global::System.Windows.Forms.GroupBox gbWZTZCLLBXSJS;
        
        private global::System.Windows.Forms.GroupBox gbJXRTJSZ;
        
        private global::System.Windows.Forms.Label label2;
        
        private global::System.Windows.Forms.GroupBox gbCLLBGX;
        
        private global::System.Windows.Forms.Label label1;
        
        private global::System.Windows.Forms.GroupBox gbGDZCSZ;
        
        private Braletor.GSP.WinForm.GSPDBCheckBox cbZDSCTJHJC;
        
        private Braletor.GSP.WinForm.GSPDBSpinEdit seJXRTJSZ;
        
        private global::System.Windows.Forms.Label label10;
        
        private Braletor.GSP.WinForm.GSPDBSpinEdit GSPDBSpinEdit1;
        
        private global::System.Windows.Forms.Label label4;

        private global::System.Windows.Forms.Label label3;

        private void seJFBLZQ_ValueChanged(object sender, global::System.EventArgs e)
        {
            if (seJFBLZQ.Value > 5)
            {
                seJFBLZQ.Value = 5;
            }

            if (this.seJFBLZQ.Value < 1)
            {
                this.seJFBLZQ.Value = 1;
            }
        }

        private void seJXRTJSZ_ValueChanged(object sender, global::System.EventArgs e)
        {
            if (seJXRTJSZ.Value > 31)
            {
                seJXRTJSZ.Value = 31;
            }

            if (seJXRTJSZ.Value < 1)
            {
                seJXRTJSZ.Value = 1;
            }
        }

        private void GSPDBSpinEdit1_ValueChanged(object sender, global::System.EventArgs e)
        {
            if (GSPDBSpinEdit1.Value > 5)
            {
                GSPDBSpinEdit1.Value = 5;
            }

            if (GSPDBSpinEdit1.Value < 1)
            {
                GSPDBSpinEdit1.Value = 1;
            }
        }

        private void seJFBLZQ_KeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar > '9' || e.KeyChar < '0')
            {
                e.Handled = true;
            }

            if (seJFBLZQ.Value > 5)
            {
                seJFBLZQ.Value = 5;
            }

            if (seJFBLZQ.Value < 1)
            {
                seJFBLZQ.Value = 1;
            }
        }

        private void seJXRTJSZ_KeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar > '9' || e.KeyChar < '0')
            {
                e.Handled = true;
            }

            if (seJXRTJSZ.Value > 31)
            {
                seJXRTJSZ.Value = 31;
            }

            if (seJXRTJSZ.Value < 1)
            {
                seJXRTJSZ.Value = 1;
            }
        }

        private void GSPDBSpinEdit1_KeyPress(object sender, global::System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar > '9' || e.KeyChar < '0')
            {
                e.Handled = true;
            }

            if (GSPDBSpinEdit1.Value > 5)
            {
                GSPDBSpinEdit1.Value = 5;
            }

            if (GSPDBSpinEdit1.Value < 1)
            {
                GSPDBSpinEdit1.Value = 1;
            }
        }

        private Braletor.GSP.WinForm.GSPDBSpinEdit seJFBLZQ;

        private global::System.Windows.Forms.Label label5;
        
        private Braletor.GSP.WinForm.GSPDBRadioGroup grgJHTJHZGZ;
        
        private Braletor.GSP.WinForm.GSPDBRadioGroup grgJHTJFBCZJS;

        private void SetModuleVisible(string AFieldValue, bool AVisible)
        {
            Braletor.GSP.Core.IGSPTable ModuleTable = BizModel.TableByName("Module", "");
            Braletor.GSP.Core.IGSPRecord record = ModuleTable.Locate("Code", AFieldValue);
            if (record != null)
            {
                record.SetAsBoolean("Visible", AVisible);
            }
        }
        
        private Braletor.GSP.WinForm.GSPDBRadioGroup grgMBZRCBBZMS;

        private System.Windows.Forms.GroupBox gbCBHSTZ;

        private Braletor.GSP.WinForm.GSPDBCheckBox cbIsExistMBZRCBHSTZ;
        
        private Braletor.GSP.WinForm.GSPDBCheckBox cbIsExistJHCBHSTZ;
        
        private Braletor.GSP.WinForm.GSPDBRadioGroup grgJHCBBZMS;
        
        private System.Windows.Forms.GroupBox gbGCKSQYJFBLHB;

        private Braletor.GSP.WinForm.GSPDBCheckBox cbGCKSQYJFBLHB;

        protected void UpdateDefaultOptions()
        {
        }
		
		private void UpdateOptionsState(int _jslx)
		{
            Braletor.GSP.Core.IGSPTable TableIntf = tblOption.TableIntf;
            TableIntf.GetRecords(0).SetAsInteger("JSDZDCXFS", _jslx);
            this.LogCommand();
		}

        private void rbAJSLXTZ_CheckedChanged(object sender, global::System.EventArgs e)
		{
			this.UpdateOptionsState(3);
        }

        private void rbTYTZ_CheckedChanged(object sender, global::System.EventArgs e)
        {
            this.UpdateOptionsState(2);
        }

        private void rbAYWTZ_CheckedChanged(object sender, global::System.EventArgs e)
		{
			this.UpdateOptionsState(1);
        }

        private void cbGCKSQYJFBLHB_CheckedChanged(object sender, global::System.EventArgs e)
        {
            if (cbGCKSQYJFBLHB.FieldName.Equals("GCKSQYJFBLHB"))
            {
                SetModuleVisible("MODULE.GCKSQ", !cbGCKSQYJFBLHB.Checked);
            }
        }

        private bool FOptionActived;

        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing">
        /// 如果应释放托管资源，为 true；否则为 false。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private global::System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.gbFBJFCL = new System.Windows.Forms.GroupBox();
            this.cbXYJSLWFBJF = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.dsOption = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiOption = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblOption = new Braletor.GEPS.Data.GEPSTable();
            this.cbXYJSZYFBJF = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.gbGDZCSZ = new System.Windows.Forms.GroupBox();
            this.cbZDSCTJHJC = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.gbCLLBGX = new System.Windows.Forms.GroupBox();
            this.seJFBLZQ = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbJXRTJSZ = new System.Windows.Forms.GroupBox();
            this.seJXRTJSZ = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbWZTZCLLBXSJS = new System.Windows.Forms.GroupBox();
            this.GSPDBSpinEdit1 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grgJHTJFBCZJS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.grgJHTJHZGZ = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.grgMBZRCBBZMS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.gbCBHSTZ = new System.Windows.Forms.GroupBox();
            this.cbIsExistMBZRCBHSTZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbIsExistJHCBHSTZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.grgJHCBBZMS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.gbGCKSQYJFBLHB = new System.Windows.Forms.GroupBox();
            this.cbGCKSQYJFBLHB = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.gbXQHTEWCL = new System.Windows.Forms.GroupBox();
            this.gspdbSpinEdit7 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.gspdbSpinEdit5 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.gspdbSpinEdit3 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.gspdbSpinEdit6 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.gspdbSpinEdit4 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.gspdbSpinEdit2 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gbSGCZWCL = new System.Windows.Forms.GroupBox();
            this.gspdbSpinEdit13 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.gspdbSpinEdit12 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.gspdbSpinEdit11 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.gspdbSpinEdit10 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.gspdbSpinEdit9 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.gspdbSpinEdit8 = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label17 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.gbFBJFCL.SuspendLayout();
            this.gbGDZCSZ.SuspendLayout();
            this.gbCLLBGX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seJFBLZQ)).BeginInit();
            this.gbJXRTJSZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seJXRTJSZ)).BeginInit();
            this.gbWZTZCLLBXSJS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GSPDBSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grgJHTJFBCZJS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grgJHTJHZGZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grgMBZRCBBZMS)).BeginInit();
            this.gbCBHSTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grgJHCBBZMS)).BeginInit();
            this.gbGCKSQYJFBLHB.SuspendLayout();
            this.gbXQHTEWCL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit2)).BeginInit();
            this.gbSGCZWCL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit8)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFBJFCL
            // 
            this.gbFBJFCL.Controls.Add(this.cbXYJSLWFBJF);
            this.gbFBJFCL.Controls.Add(this.cbXYJSZYFBJF);
            this.gbFBJFCL.Location = new System.Drawing.Point(31, 28);
            this.gbFBJFCL.Name = "gbFBJFCL";
            this.gbFBJFCL.Size = new System.Drawing.Size(260, 76);
            this.gbFBJFCL.TabIndex = 1;
            this.gbFBJFCL.TabStop = false;
            this.gbFBJFCL.Text = "分包奖罚处理";
            // 
            // cbXYJSLWFBJF
            // 
            this.cbXYJSLWFBJF.AutoSize = true;
            this.cbXYJSLWFBJF.DataSource = this.dsOption;
            this.cbXYJSLWFBJF.EnableExpr = "not @dsOption.XYJSLWFBJFReadonly";
            this.cbXYJSLWFBJF.FieldName = "XYJSLWFBJF";
            this.cbXYJSLWFBJF.Location = new System.Drawing.Point(16, 52);
            this.cbXYJSLWFBJF.Name = "cbXYJSLWFBJF";
            this.cbXYJSLWFBJF.Size = new System.Drawing.Size(210, 16);
            this.cbXYJSLWFBJF.TabIndex = 5;
            this.cbXYJSLWFBJF.Text = "劳务分包奖罚单计入统计/(预)结算";
            this.cbXYJSLWFBJF.UseVisualStyleBackColor = true;
            this.cbXYJSLWFBJF.VisibleExpr = null;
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
            this.vpiOption.ViewProvider = this.tblOption;
            // 
            // tblOption
            // 
            this.tblOption.Database = null;
            this.tblOption.Name = "tblOption";
            this.tblOption.Owner = this;
            this.tblOption.TableName = "SystemOption";
            // 
            // cbXYJSZYFBJF
            // 
            this.cbXYJSZYFBJF.AutoSize = true;
            this.cbXYJSZYFBJF.DataSource = this.dsOption;
            this.cbXYJSZYFBJF.EnableExpr = "not @dsOption.XYJSZYFBJFReadonly";
            this.cbXYJSZYFBJF.FieldName = "XYJSZYFBJF";
            this.cbXYJSZYFBJF.Location = new System.Drawing.Point(16, 25);
            this.cbXYJSZYFBJF.Name = "cbXYJSZYFBJF";
            this.cbXYJSZYFBJF.Size = new System.Drawing.Size(210, 16);
            this.cbXYJSZYFBJF.TabIndex = 4;
            this.cbXYJSZYFBJF.Text = "专业分包奖罚单计入统计/(预)结算";
            this.cbXYJSZYFBJF.UseVisualStyleBackColor = true;
            this.cbXYJSZYFBJF.VisibleExpr = null;
            // 
            // gbGDZCSZ
            // 
            this.gbGDZCSZ.Controls.Add(this.cbZDSCTJHJC);
            this.gbGDZCSZ.Location = new System.Drawing.Point(309, 28);
            this.gbGDZCSZ.Name = "gbGDZCSZ";
            this.gbGDZCSZ.Size = new System.Drawing.Size(260, 76);
            this.gbGDZCSZ.TabIndex = 6;
            this.gbGDZCSZ.TabStop = false;
            this.gbGDZCSZ.Text = "固定资产上账";
            // 
            // cbZDSCTJHJC
            // 
            this.cbZDSCTJHJC.AutoSize = true;
            this.cbZDSCTJHJC.DataSource = this.dsOption;
            this.cbZDSCTJHJC.EnableExpr = "";
            this.cbZDSCTJHJC.FieldName = "ZDSCTJHJC";
            this.cbZDSCTJHJC.Location = new System.Drawing.Point(16, 25);
            this.cbZDSCTJHJC.Name = "cbZDSCTJHJC";
            this.cbZDSCTJHJC.Size = new System.Drawing.Size(240, 16);
            this.cbZDSCTJHJC.TabIndex = 4;
            this.cbZDSCTJHJC.Text = "上账时自动生成内部调剂单和进场验收单";
            this.cbZDSCTJHJC.UseVisualStyleBackColor = true;
            this.cbZDSCTJHJC.VisibleExpr = null;
            // 
            // gbCLLBGX
            // 
            this.gbCLLBGX.Controls.Add(this.seJFBLZQ);
            this.gbCLLBGX.Controls.Add(this.label5);
            this.gbCLLBGX.Controls.Add(this.label1);
            this.gbCLLBGX.Location = new System.Drawing.Point(31, 110);
            this.gbCLLBGX.Name = "gbCLLBGX";
            this.gbCLLBGX.Size = new System.Drawing.Size(260, 76);
            this.gbCLLBGX.TabIndex = 7;
            this.gbCLLBGX.TabStop = false;
            this.gbCLLBGX.Text = "材料类别更新";
            // 
            // seJFBLZQ
            // 
            this.seJFBLZQ.DataSource = this.dsOption;
            this.seJFBLZQ.DisplayExpr = null;
            this.seJFBLZQ.EnableExpr = "";
            this.seJFBLZQ.FieldName = "MXCLZDGXCLLBJB";
            this.seJFBLZQ.Location = new System.Drawing.Point(16, 51);
            this.seJFBLZQ.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seJFBLZQ.Name = "seJFBLZQ";
            this.seJFBLZQ.ReadOnlyExpr = null;
            this.seJFBLZQ.Size = new System.Drawing.Size(38, 21);
            this.seJFBLZQ.TabIndex = 15;
            this.seJFBLZQ.VisibleExpr = null;
            this.seJFBLZQ.ValueChanged += new global::System.EventHandler(this.seJFBLZQ_ValueChanged);
            this.seJFBLZQ.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.seJFBLZQ_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(62, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "级";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "根据明细材料自动更新单据材料类别到第";
            // 
            // gbJXRTJSZ
            // 
            this.gbJXRTJSZ.Controls.Add(this.seJXRTJSZ);
            this.gbJXRTJSZ.Controls.Add(this.label10);
            this.gbJXRTJSZ.Controls.Add(this.label2);
            this.gbJXRTJSZ.Location = new System.Drawing.Point(309, 110);
            this.gbJXRTJSZ.Name = "gbJXRTJSZ";
            this.gbJXRTJSZ.Size = new System.Drawing.Size(260, 76);
            this.gbJXRTJSZ.TabIndex = 7;
            this.gbJXRTJSZ.TabStop = false;
            this.gbJXRTJSZ.Text = "机械日统计设置";
            // 
            // seJXRTJSZ
            // 
            this.seJXRTJSZ.DataSource = this.dsOption;
            this.seJXRTJSZ.DisplayExpr = null;
            this.seJXRTJSZ.EnableExpr = "not @dsOption.JXRTJBReadonly";
            this.seJXRTJSZ.FieldName = "JXRTJBZQ";
            this.seJXRTJSZ.Location = new System.Drawing.Point(97, 38);
            this.seJXRTJSZ.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.seJXRTJSZ.Name = "seJXRTJSZ";
            this.seJXRTJSZ.ReadOnlyExpr = null;
            this.seJXRTJSZ.Size = new System.Drawing.Size(38, 21);
            this.seJXRTJSZ.TabIndex = 11;
            this.seJXRTJSZ.VisibleExpr = null;
            this.seJXRTJSZ.ValueChanged += new global::System.EventHandler(this.seJXRTJSZ_ValueChanged);
            this.seJXRTJSZ.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.seJXRTJSZ_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(143, 40);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 10;
            this.label10.Text = "日";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "统计到每月的";
            // 
            // gbWZTZCLLBXSJS
            // 
            this.gbWZTZCLLBXSJS.Controls.Add(this.GSPDBSpinEdit1);
            this.gbWZTZCLLBXSJS.Controls.Add(this.label4);
            this.gbWZTZCLLBXSJS.Location = new System.Drawing.Point(31, 192);
            this.gbWZTZCLLBXSJS.Name = "gbWZTZCLLBXSJS";
            this.gbWZTZCLLBXSJS.Size = new System.Drawing.Size(260, 76);
            this.gbWZTZCLLBXSJS.TabIndex = 7;
            this.gbWZTZCLLBXSJS.TabStop = false;
            this.gbWZTZCLLBXSJS.Text = "物资台帐材料类别显示级数";
            // 
            // GSPDBSpinEdit1
            // 
            this.GSPDBSpinEdit1.DataSource = this.dsOption;
            this.GSPDBSpinEdit1.DisplayExpr = null;
            this.GSPDBSpinEdit1.EnableExpr = "";
            this.GSPDBSpinEdit1.FieldName = "CLTZLBXSJB";
            this.GSPDBSpinEdit1.Location = new System.Drawing.Point(16, 39);
            this.GSPDBSpinEdit1.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.GSPDBSpinEdit1.Name = "GSPDBSpinEdit1";
            this.GSPDBSpinEdit1.ReadOnlyExpr = null;
            this.GSPDBSpinEdit1.Size = new System.Drawing.Size(38, 21);
            this.GSPDBSpinEdit1.TabIndex = 13;
            this.GSPDBSpinEdit1.VisibleExpr = null;
            this.GSPDBSpinEdit1.ValueChanged += new global::System.EventHandler(this.GSPDBSpinEdit1_ValueChanged);
            this.GSPDBSpinEdit1.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.GSPDBSpinEdit1_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(62, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "级";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "绿色区域(%)：";
            // 
            // grgJHTJFBCZJS
            // 
            this.grgJHTJFBCZJS.ColumnCount = 1;
            this.grgJHTJFBCZJS.DataSource = this.dsOption;
            this.grgJHTJFBCZJS.EnableExpr = "not @dsOption.JHTJFBCZJSFSReadonly";
            this.grgJHTJFBCZJS.FieldName = "JHTJFBCZJSFS";
            this.grgJHTJFBCZJS.Location = new System.Drawing.Point(309, 478);
            this.grgJHTJFBCZJS.Name = "grgJHTJFBCZJS";
            this.grgJHTJFBCZJS.SelectedIndex = -1;
            this.grgJHTJFBCZJS.Size = new System.Drawing.Size(260, 76);
            this.grgJHTJFBCZJS.TabIndex = 9;
            this.grgJHTJFBCZJS.TabStop = false;
            this.grgJHTJFBCZJS.Text = "计划统计分包产值计算";
            this.grgJHTJFBCZJS.VisibleExpr = "False";
            // 
            // grgJHTJHZGZ
            // 
            this.grgJHTJHZGZ.ColumnCount = 1;
            this.grgJHTJHZGZ.DataSource = this.dsOption;
            this.grgJHTJHZGZ.EnableExpr = "not @dsOption.JHTJHZFSReadonly";
            this.grgJHTJHZGZ.FieldName = "JHTJHZFS";
            this.grgJHTJHZGZ.Location = new System.Drawing.Point(31, 478);
            this.grgJHTJHZGZ.Name = "grgJHTJHZGZ";
            this.grgJHTJHZGZ.SelectedIndex = -1;
            this.grgJHTJHZGZ.Size = new System.Drawing.Size(260, 76);
            this.grgJHTJHZGZ.TabIndex = 10;
            this.grgJHTJHZGZ.TabStop = false;
            this.grgJHTJHZGZ.Text = "计划统计汇总规则";
            this.grgJHTJHZGZ.VisibleExpr = "False";
            // 
            // grgMBZRCBBZMS
            // 
            this.grgMBZRCBBZMS.ColumnCount = 1;
            this.grgMBZRCBBZMS.DataSource = this.dsOption;
            this.grgMBZRCBBZMS.EnableExpr = "";
            this.grgMBZRCBBZMS.FieldName = "MBZRCBBZMS";
            this.grgMBZRCBBZMS.Location = new System.Drawing.Point(309, 194);
            this.grgMBZRCBBZMS.Name = "grgMBZRCBBZMS";
            this.grgMBZRCBBZMS.SelectedIndex = -1;
            this.grgMBZRCBBZMS.Size = new System.Drawing.Size(260, 74);
            this.grgMBZRCBBZMS.TabIndex = 11;
            this.grgMBZRCBBZMS.TabStop = false;
            this.grgMBZRCBBZMS.Text = "目标责任成本编制模式设置";
            this.grgMBZRCBBZMS.VisibleExpr = null;
            // 
            // gbCBHSTZ
            // 
            this.gbCBHSTZ.Controls.Add(this.cbIsExistMBZRCBHSTZ);
            this.gbCBHSTZ.Controls.Add(this.cbIsExistJHCBHSTZ);
            this.gbCBHSTZ.Location = new System.Drawing.Point(31, 274);
            this.gbCBHSTZ.Name = "gbCBHSTZ";
            this.gbCBHSTZ.Size = new System.Drawing.Size(260, 76);
            this.gbCBHSTZ.TabIndex = 12;
            this.gbCBHSTZ.TabStop = false;
            this.gbCBHSTZ.Text = "成本核算台账";
            // 
            // cbIsExistMBZRCBHSTZ
            // 
            this.cbIsExistMBZRCBHSTZ.AutoSize = true;
            this.cbIsExistMBZRCBHSTZ.DataSource = this.dsOption;
            this.cbIsExistMBZRCBHSTZ.EnableExpr = "";
            this.cbIsExistMBZRCBHSTZ.FieldName = "CZMBZRCBHSTZ";
            this.cbIsExistMBZRCBHSTZ.Location = new System.Drawing.Point(16, 26);
            this.cbIsExistMBZRCBHSTZ.Name = "cbIsExistMBZRCBHSTZ";
            this.cbIsExistMBZRCBHSTZ.Size = new System.Drawing.Size(168, 16);
            this.cbIsExistMBZRCBHSTZ.TabIndex = 4;
            this.cbIsExistMBZRCBHSTZ.Text = "存在目标责任成本核算台帐";
            this.cbIsExistMBZRCBHSTZ.UseVisualStyleBackColor = true;
            this.cbIsExistMBZRCBHSTZ.VisibleExpr = null;
            // 
            // cbIsExistJHCBHSTZ
            // 
            this.cbIsExistJHCBHSTZ.AutoSize = true;
            this.cbIsExistJHCBHSTZ.DataSource = this.dsOption;
            this.cbIsExistJHCBHSTZ.EnableExpr = "";
            this.cbIsExistJHCBHSTZ.FieldName = "CZJHCBHSTZ";
            this.cbIsExistJHCBHSTZ.Location = new System.Drawing.Point(16, 52);
            this.cbIsExistJHCBHSTZ.Name = "cbIsExistJHCBHSTZ";
            this.cbIsExistJHCBHSTZ.Size = new System.Drawing.Size(144, 16);
            this.cbIsExistJHCBHSTZ.TabIndex = 4;
            this.cbIsExistJHCBHSTZ.Text = "存在计划成本核算台帐";
            this.cbIsExistJHCBHSTZ.UseVisualStyleBackColor = true;
            this.cbIsExistJHCBHSTZ.VisibleExpr = null;
            // 
            // grgJHCBBZMS
            // 
            this.grgJHCBBZMS.ColumnCount = 1;
            this.grgJHCBBZMS.DataSource = this.dsOption;
            this.grgJHCBBZMS.EnableExpr = "";
            this.grgJHCBBZMS.FieldName = "JHCBBZMS";
            this.grgJHCBBZMS.Location = new System.Drawing.Point(309, 276);
            this.grgJHCBBZMS.Name = "grgJHCBBZMS";
            this.grgJHCBBZMS.SelectedIndex = -1;
            this.grgJHCBBZMS.Size = new System.Drawing.Size(260, 75);
            this.grgJHCBBZMS.TabIndex = 13;
            this.grgJHCBBZMS.TabStop = false;
            this.grgJHCBBZMS.Text = "计划成本编制模式设置";
            this.grgJHCBBZMS.VisibleExpr = null;
            // 
            // gbGCKSQYJFBLHB
            // 
            this.gbGCKSQYJFBLHB.Controls.Add(this.cbGCKSQYJFBLHB);
            this.gbGCKSQYJFBLHB.Location = new System.Drawing.Point(309, 560);
            this.gbGCKSQYJFBLHB.Name = "gbGCKSQYJFBLHB";
            this.gbGCKSQYJFBLHB.Size = new System.Drawing.Size(260, 76);
            this.gbGCKSQYJFBLHB.TabIndex = 15;
            this.gbGCKSQYJFBLHB.TabStop = false;
            this.gbGCKSQYJFBLHB.Text = "工程款申请与甲方报量合并";
            this.gbGCKSQYJFBLHB.Visible = false;
            // 
            // cbGCKSQYJFBLHB
            // 
            this.cbGCKSQYJFBLHB.AutoSize = true;
            this.cbGCKSQYJFBLHB.DataSource = this.dsOption;
            this.cbGCKSQYJFBLHB.EnableExpr = "not @dsOption.GCKSQYJFBLHBReadOnly";
            this.cbGCKSQYJFBLHB.FieldName = "GCKSQYJFBLHB";
            this.cbGCKSQYJFBLHB.Location = new System.Drawing.Point(16, 37);
            this.cbGCKSQYJFBLHB.Name = "cbGCKSQYJFBLHB";
            this.cbGCKSQYJFBLHB.Size = new System.Drawing.Size(168, 16);
            this.cbGCKSQYJFBLHB.TabIndex = 4;
            this.cbGCKSQYJFBLHB.Text = "工程款申请与甲方报量合并";
            this.cbGCKSQYJFBLHB.UseVisualStyleBackColor = true;
            this.cbGCKSQYJFBLHB.VisibleExpr = null;
            this.cbGCKSQYJFBLHB.CheckedChanged += new global::System.EventHandler(this.cbGCKSQYJFBLHB_CheckedChanged);
            // 
            // gbXQHTEWCL
            // 
            this.gbXQHTEWCL.Controls.Add(this.gspdbSpinEdit7);
            this.gbXQHTEWCL.Controls.Add(this.gspdbSpinEdit5);
            this.gbXQHTEWCL.Controls.Add(this.gspdbSpinEdit3);
            this.gbXQHTEWCL.Controls.Add(this.gspdbSpinEdit6);
            this.gbXQHTEWCL.Controls.Add(this.gspdbSpinEdit4);
            this.gbXQHTEWCL.Controls.Add(this.gspdbSpinEdit2);
            this.gbXQHTEWCL.Controls.Add(this.label11);
            this.gbXQHTEWCL.Controls.Add(this.label7);
            this.gbXQHTEWCL.Controls.Add(this.label9);
            this.gbXQHTEWCL.Controls.Add(this.label6);
            this.gbXQHTEWCL.Controls.Add(this.label8);
            this.gbXQHTEWCL.Controls.Add(this.label3);
            this.gbXQHTEWCL.Location = new System.Drawing.Point(31, 362);
            this.gbXQHTEWCL.Name = "gbXQHTEWCL";
            this.gbXQHTEWCL.Size = new System.Drawing.Size(260, 100);
            this.gbXQHTEWCL.TabIndex = 17;
            this.gbXQHTEWCL.TabStop = false;
            this.gbXQHTEWCL.Text = "新签合同额完成率";
            // 
            // gspdbSpinEdit7
            // 
            this.gspdbSpinEdit7.DataSource = this.dsOption;
            this.gspdbSpinEdit7.DisplayExpr = null;
            this.gspdbSpinEdit7.EnableExpr = "";
            this.gspdbSpinEdit7.FieldName = "XQHTEWCLHSEQSZ";
            this.gspdbSpinEdit7.Location = new System.Drawing.Point(168, 70);
            this.gspdbSpinEdit7.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit7.Name = "gspdbSpinEdit7";
            this.gspdbSpinEdit7.ReadOnlyExpr = null;
            this.gspdbSpinEdit7.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit7.TabIndex = 16;
            this.gspdbSpinEdit7.VisibleExpr = null;
            // 
            // gspdbSpinEdit5
            // 
            this.gspdbSpinEdit5.DataSource = this.dsOption;
            this.gspdbSpinEdit5.DisplayExpr = null;
            this.gspdbSpinEdit5.EnableExpr = "";
            this.gspdbSpinEdit5.FieldName = "XQHTEWCLLSQSZ";
            this.gspdbSpinEdit5.Location = new System.Drawing.Point(168, 45);
            this.gspdbSpinEdit5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit5.Name = "gspdbSpinEdit5";
            this.gspdbSpinEdit5.ReadOnlyExpr = null;
            this.gspdbSpinEdit5.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit5.TabIndex = 16;
            this.gspdbSpinEdit5.VisibleExpr = null;
            // 
            // gspdbSpinEdit3
            // 
            this.gspdbSpinEdit3.DataSource = this.dsOption;
            this.gspdbSpinEdit3.DisplayExpr = null;
            this.gspdbSpinEdit3.EnableExpr = "";
            this.gspdbSpinEdit3.FieldName = "XQHTEWCLLSJSZ";
            this.gspdbSpinEdit3.Location = new System.Drawing.Point(168, 20);
            this.gspdbSpinEdit3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit3.Name = "gspdbSpinEdit3";
            this.gspdbSpinEdit3.ReadOnlyExpr = null;
            this.gspdbSpinEdit3.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit3.TabIndex = 16;
            this.gspdbSpinEdit3.VisibleExpr = null;
            // 
            // gspdbSpinEdit6
            // 
            this.gspdbSpinEdit6.DataSource = this.dsOption;
            this.gspdbSpinEdit6.DisplayExpr = null;
            this.gspdbSpinEdit6.EnableExpr = "";
            this.gspdbSpinEdit6.FieldName = "XQHTEWCLHSQSZ";
            this.gspdbSpinEdit6.Location = new System.Drawing.Point(94, 70);
            this.gspdbSpinEdit6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit6.Name = "gspdbSpinEdit6";
            this.gspdbSpinEdit6.ReadOnlyExpr = "True";
            this.gspdbSpinEdit6.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit6.TabIndex = 16;
            this.gspdbSpinEdit6.VisibleExpr = null;
            // 
            // gspdbSpinEdit4
            // 
            this.gspdbSpinEdit4.DataSource = this.dsOption;
            this.gspdbSpinEdit4.DisplayExpr = null;
            this.gspdbSpinEdit4.EnableExpr = "";
            this.gspdbSpinEdit4.FieldName = "XQHTEWCLHSEQSZ";
            this.gspdbSpinEdit4.Location = new System.Drawing.Point(94, 45);
            this.gspdbSpinEdit4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit4.Name = "gspdbSpinEdit4";
            this.gspdbSpinEdit4.ReadOnlyExpr = null;
            this.gspdbSpinEdit4.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit4.TabIndex = 16;
            this.gspdbSpinEdit4.VisibleExpr = null;
            // 
            // gspdbSpinEdit2
            // 
            this.gspdbSpinEdit2.DataSource = this.dsOption;
            this.gspdbSpinEdit2.DisplayExpr = null;
            this.gspdbSpinEdit2.EnableExpr = "";
            this.gspdbSpinEdit2.FieldName = "XQHTEWCLLSQSZ";
            this.gspdbSpinEdit2.Location = new System.Drawing.Point(94, 20);
            this.gspdbSpinEdit2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit2.Name = "gspdbSpinEdit2";
            this.gspdbSpinEdit2.ReadOnlyExpr = null;
            this.gspdbSpinEdit2.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit2.TabIndex = 16;
            this.gspdbSpinEdit2.VisibleExpr = null;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(151, 79);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(11, 12);
            this.label11.TabIndex = 12;
            this.label11.Text = "~";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "红色区域(%)：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(151, 54);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 12;
            this.label9.Text = "~";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 12;
            this.label6.Text = "黄色区域(%)：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(151, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "~";
            // 
            // gbSGCZWCL
            // 
            this.gbSGCZWCL.Controls.Add(this.gspdbSpinEdit13);
            this.gbSGCZWCL.Controls.Add(this.label12);
            this.gbSGCZWCL.Controls.Add(this.gspdbSpinEdit12);
            this.gbSGCZWCL.Controls.Add(this.label13);
            this.gbSGCZWCL.Controls.Add(this.gspdbSpinEdit11);
            this.gbSGCZWCL.Controls.Add(this.label14);
            this.gbSGCZWCL.Controls.Add(this.gspdbSpinEdit10);
            this.gbSGCZWCL.Controls.Add(this.label15);
            this.gbSGCZWCL.Controls.Add(this.gspdbSpinEdit9);
            this.gbSGCZWCL.Controls.Add(this.label16);
            this.gbSGCZWCL.Controls.Add(this.gspdbSpinEdit8);
            this.gbSGCZWCL.Controls.Add(this.label17);
            this.gbSGCZWCL.Location = new System.Drawing.Point(309, 362);
            this.gbSGCZWCL.Name = "gbSGCZWCL";
            this.gbSGCZWCL.Size = new System.Drawing.Size(260, 100);
            this.gbSGCZWCL.TabIndex = 17;
            this.gbSGCZWCL.TabStop = false;
            this.gbSGCZWCL.Text = "施工产值完成率";
            // 
            // gspdbSpinEdit13
            // 
            this.gspdbSpinEdit13.DataSource = this.dsOption;
            this.gspdbSpinEdit13.DisplayExpr = null;
            this.gspdbSpinEdit13.EnableExpr = "";
            this.gspdbSpinEdit13.FieldName = "SGCZWCLHSEQSZ";
            this.gspdbSpinEdit13.Location = new System.Drawing.Point(171, 70);
            this.gspdbSpinEdit13.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit13.Name = "gspdbSpinEdit13";
            this.gspdbSpinEdit13.ReadOnlyExpr = null;
            this.gspdbSpinEdit13.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit13.TabIndex = 16;
            this.gspdbSpinEdit13.VisibleExpr = null;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 12);
            this.label12.TabIndex = 12;
            this.label12.Text = "绿色区域(%)：";
            // 
            // gspdbSpinEdit12
            // 
            this.gspdbSpinEdit12.DataSource = this.dsOption;
            this.gspdbSpinEdit12.DisplayExpr = null;
            this.gspdbSpinEdit12.EnableExpr = "";
            this.gspdbSpinEdit12.FieldName = "SGCZWCLLSQSZ";
            this.gspdbSpinEdit12.Location = new System.Drawing.Point(171, 45);
            this.gspdbSpinEdit12.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit12.Name = "gspdbSpinEdit12";
            this.gspdbSpinEdit12.ReadOnlyExpr = null;
            this.gspdbSpinEdit12.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit12.TabIndex = 16;
            this.gspdbSpinEdit12.VisibleExpr = null;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(154, 29);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 12);
            this.label13.TabIndex = 12;
            this.label13.Text = "~";
            // 
            // gspdbSpinEdit11
            // 
            this.gspdbSpinEdit11.DataSource = this.dsOption;
            this.gspdbSpinEdit11.DisplayExpr = null;
            this.gspdbSpinEdit11.EnableExpr = "";
            this.gspdbSpinEdit11.FieldName = "SGCZWCLLSJSZ";
            this.gspdbSpinEdit11.Location = new System.Drawing.Point(171, 20);
            this.gspdbSpinEdit11.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit11.Name = "gspdbSpinEdit11";
            this.gspdbSpinEdit11.ReadOnlyExpr = null;
            this.gspdbSpinEdit11.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit11.TabIndex = 16;
            this.gspdbSpinEdit11.VisibleExpr = null;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 47);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(83, 12);
            this.label14.TabIndex = 12;
            this.label14.Text = "黄色区域(%)：";
            // 
            // gspdbSpinEdit10
            // 
            this.gspdbSpinEdit10.DataSource = this.dsOption;
            this.gspdbSpinEdit10.DisplayExpr = null;
            this.gspdbSpinEdit10.EnableExpr = "";
            this.gspdbSpinEdit10.FieldName = "SGCZWCLHSQSZ";
            this.gspdbSpinEdit10.Location = new System.Drawing.Point(99, 70);
            this.gspdbSpinEdit10.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit10.Name = "gspdbSpinEdit10";
            this.gspdbSpinEdit10.ReadOnlyExpr = "True";
            this.gspdbSpinEdit10.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit10.TabIndex = 16;
            this.gspdbSpinEdit10.VisibleExpr = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(154, 54);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "~";
            // 
            // gspdbSpinEdit9
            // 
            this.gspdbSpinEdit9.DataSource = this.dsOption;
            this.gspdbSpinEdit9.DisplayExpr = null;
            this.gspdbSpinEdit9.EnableExpr = "";
            this.gspdbSpinEdit9.FieldName = "SGCZWCLHSEQSZ";
            this.gspdbSpinEdit9.Location = new System.Drawing.Point(99, 45);
            this.gspdbSpinEdit9.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit9.Name = "gspdbSpinEdit9";
            this.gspdbSpinEdit9.ReadOnlyExpr = null;
            this.gspdbSpinEdit9.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit9.TabIndex = 16;
            this.gspdbSpinEdit9.VisibleExpr = null;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(14, 72);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(83, 12);
            this.label16.TabIndex = 12;
            this.label16.Text = "红色区域(%)：";
            // 
            // gspdbSpinEdit8
            // 
            this.gspdbSpinEdit8.DataSource = this.dsOption;
            this.gspdbSpinEdit8.DisplayExpr = null;
            this.gspdbSpinEdit8.EnableExpr = "";
            this.gspdbSpinEdit8.FieldName = "SGCZWCLLSQSZ";
            this.gspdbSpinEdit8.Location = new System.Drawing.Point(99, 20);
            this.gspdbSpinEdit8.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.gspdbSpinEdit8.Name = "gspdbSpinEdit8";
            this.gspdbSpinEdit8.ReadOnlyExpr = null;
            this.gspdbSpinEdit8.Size = new System.Drawing.Size(51, 21);
            this.gspdbSpinEdit8.TabIndex = 16;
            this.gspdbSpinEdit8.VisibleExpr = null;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(154, 79);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(11, 12);
            this.label17.TabIndex = 12;
            this.label17.Text = "~";
            // 
            // GEPSXTCSSZ_QTCSSZDetailFram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScroll = true;
            this.Controls.Add(this.gbXQHTEWCL);
            this.Controls.Add(this.gbSGCZWCL);
            this.Controls.Add(this.gbGCKSQYJFBLHB);
            this.Controls.Add(this.grgJHCBBZMS);
            this.Controls.Add(this.gbCBHSTZ);
            this.Controls.Add(this.grgMBZRCBBZMS);
            this.Controls.Add(this.grgJHTJHZGZ);
            this.Controls.Add(this.grgJHTJFBCZJS);
            this.Controls.Add(this.gbWZTZCLLBXSJS);
            this.Controls.Add(this.gbJXRTJSZ);
            this.Controls.Add(this.gbCLLBGX);
            this.Controls.Add(this.gbGDZCSZ);
            this.Controls.Add(this.gbFBJFCL);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GEPSXTCSSZ_QTCSSZDetailFram";
            this.Size = new System.Drawing.Size(612, 657);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.gbFBJFCL.ResumeLayout(false);
            this.gbFBJFCL.PerformLayout();
            this.gbGDZCSZ.ResumeLayout(false);
            this.gbGDZCSZ.PerformLayout();
            this.gbCLLBGX.ResumeLayout(false);
            this.gbCLLBGX.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seJFBLZQ)).EndInit();
            this.gbJXRTJSZ.ResumeLayout(false);
            this.gbJXRTJSZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seJXRTJSZ)).EndInit();
            this.gbWZTZCLLBXSJS.ResumeLayout(false);
            this.gbWZTZCLLBXSJS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GSPDBSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grgJHTJFBCZJS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grgJHTJHZGZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grgMBZRCBBZMS)).EndInit();
            this.gbCBHSTZ.ResumeLayout(false);
            this.gbCBHSTZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grgJHCBBZMS)).EndInit();
            this.gbGCKSQYJFBLHB.ResumeLayout(false);
            this.gbGCKSQYJFBLHB.PerformLayout();
            this.gbXQHTEWCL.ResumeLayout(false);
            this.gbXQHTEWCL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit2)).EndInit();
            this.gbSGCZWCL.ResumeLayout(false);
            this.gbSGCZWCL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbSpinEdit8)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbXQHTEWCL;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit7;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit5;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit3;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit6;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit4;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit2;

        private System.Windows.Forms.Label label11;

        private System.Windows.Forms.Label label7;

        private System.Windows.Forms.Label label9;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.Label label8;

        private System.Windows.Forms.GroupBox gbSGCZWCL;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit13;

        private System.Windows.Forms.Label label12;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit12;

        private System.Windows.Forms.Label label13;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit11;

        private System.Windows.Forms.Label label14;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit10;

        private System.Windows.Forms.Label label15;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit9;

        private System.Windows.Forms.Label label16;

        private Braletor.GSP.WinForm.GSPDBSpinEdit gspdbSpinEdit8;

        private System.Windows.Forms.Label label17;
    }
}
