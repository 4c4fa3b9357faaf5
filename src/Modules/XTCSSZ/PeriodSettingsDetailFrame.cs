/*
 * Edits the first record of the SystemOption table and copies it back into the session's cached
 * options after a save. Data flows from tblOption through vpiOption into dsOption, and every
 * editor binds to dsOption by FieldName, so the table is the only shared state. OnInit must give
 * tblOption its database before OnAfterLoadData activates dsOption. Each group pairs a period-type
 * combo, a day spin edit and an exception check box, with the spin edits clamped to 1–31. Each
 * control's EnableExpr, evaluated against dsOption, decides whether that control can be edited.
 */
namespace Braletor.GEPS.Business.Modules.XTCSSZ
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// ToolboxItem(false) keeps the frame out of the designer toolbox, and the GEPSTypeRegister
    /// attribute registers it under its key string as a TabSheet.
    /// </summary>
    [ToolboxItem(false), GEPSTypeRegister("TGEPSXTCSSZ_ZQCSSZDetailFram", "周期参数设置Frame", GEPSType.TabSheet)]
    public class PeriodSettingsDetailFrame : GEPSModuleDetailFrame
    {
        private IContainer components;
        private GroupBox groupBox1;
        private GSPDBSpinEdit seJFBLZQ;
        private GSPDBComboBox JFBLZQLX;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Reads the SystemOption table; it has no database until OnInit assigns BizDB.
        /// </summary>
        private GEPSTable tblOption;
        /// <summary>
        /// Single data source that every bound editor reads and writes through vpiOption.
        /// </summary>
        private GEPSDataSource dsOption;
        private GSPDBCheckBox cbJFBLLW;
        private GroupBox groupBox2;
        private GSPDBCheckBox cbJHTJLW;
        private GSPDBSpinEdit seJHTJZQ;
        private Label label6;
        private Label label5;
        private Label label4;
        private GroupBox groupBox3;
        private GSPDBComboBox cbCLZZQMS;
        private Label label8;
        private Label label7;
        private GSPDBSpinEdit seCLZZQ;
        private Label label9;
        private GSPDBCheckBox cbCLZLW;
        private GroupBox groupBox6;
        private GSPDBCheckBox cbCBZLW;
        private GSPDBSpinEdit seCBZZQ;
        private Label label16;
        private GSPDBComboBox cbCBZZQMS;
        private Label label17;
        private Label label18;
        private GroupBox groupBox5;
        private GSPDBCheckBox cbSBPDLW;
        private GSPDBSpinEdit seSBPDZQ;
        private Label label13;
        private GSPDBComboBox cbSBPDZQMS;
        private Label label14;
        private Label label15;
        private GroupBox groupBox4;
        private GSPDBCheckBox cbCLPDLW;
        private GSPDBSpinEdit seCLPDZQ;
        private Label label10;
        private GSPDBComboBox cbCLPDZQMS;
        private Label label11;
        private Label label12;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private GSPViewProviderItem vpiOption;

        /// <summary>
        /// The combo styles are set after InitializeComponent because the combos are only created
        /// there; DropDownList allows a value to be chosen from the list but not typed.
        /// </summary>
        public PeriodSettingsDetailFrame()
        {
            this.InitializeComponent();
            ((ComboBox) this.JFBLZQLX).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox) this.cbCLPDZQMS).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox) this.cbCLZZQMS).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox) this.cbCBZZQMS).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ComboBox) this.cbSBPDZQMS).DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            ((GSPComponent) this.dsOption).Active();
            // Discards command log entries made during load and activation, so the log is empty
            // before the user makes any edit.
            base.BizModel.CommandLog.CommandLog.Clear();
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);
            // Runs after the base save, so the values copied into the session are the ones just
            // saved.
            this.SyncSystemOption();
        }

        protected override void OnInit()
        {
            base.OnInit();
            ((GSPTable) this.tblOption).Database = base.BizDB;
        }

        /// <summary>
        /// Matches fields by name, not by position: for each session field index i, it looks for
        /// the field with the same name in tblOption's first record. Session fields with no match
        /// keep their old values, and tblOption fields the session lacks are ignored.
        /// </summary>
        public void SyncSystemOption()
        {
            for(int i = 0; i < GEPSClientRuntime.Session.SystemOption.FieldCount; i++)
            {
                if(((GSPTableProvider) this.tblOption).TableIntf.GetRecords(0).FindField(GEPSClientRuntime.Session.SystemOption.GetFields(i).FieldName) != null)
                {
                    // Example: if session field i is named CLZZQ and tblOption's record holds
                    // CLZZQ = 25, the session's record 0 field i becomes 25.
                    GEPSClientRuntime.Session.SystemOption.Table.GetRecords(0).GetFields(i).SetAsVariant(((GSPTableProvider) this.tblOption).TableIntf.GetRecords(0).FindField(GEPSClientRuntime.Session.SystemOption.GetFields(i).FieldName).AsVariant);
                }
            }
        }

        /// <summary>
        /// All six KeyPress handlers share this body.
        /// </summary>
        private void seCBZZQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character outside '0'..'9' is marked handled, so the spin edit never receives
            // it.
            if((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
            // The clamp acts on the spin edit's current Value, before the pressed key is applied;
            // 0x1f is 31, the same as the designer Maximum.
            if(this.seCBZZQ.Value > 0x1f)
            {
                this.seCBZZQ.Value = 0x1f;
            }
            if(this.seCBZZQ.Value < 1)
            {
                this.seCBZZQ.Value = 1M;
            }
        }

        /// <summary>
        /// All six ValueChanged handlers share this body. Setting Value here raises ValueChanged
        /// again, but the second pass finds the value in range and stops. Example: 0 becomes 1 and
        /// 40 becomes 31.
        /// </summary>
        private void seCBZZQ_ValueChanged(object sender, EventArgs e)
        {
            if(this.seCBZZQ.Value > 0x1f)
            {
                this.seCBZZQ.Value = 0x1f;
            }
            if(this.seCBZZQ.Value < 1)
            {
                this.seCBZZQ.Value = 1M;
            }
        }

        private void seCLPDZQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
            if(this.seCLPDZQ.Value > 0x1f)
            {
                this.seCLPDZQ.Value = 0x1f;
            }
            if(this.seCLPDZQ.Value < 1)
            {
                this.seCLPDZQ.Value = 1M;
            }
        }

        private void seCLPDZQ_ValueChanged(object sender, EventArgs e)
        {
            if(this.seCLPDZQ.Value > 0x1f)
            {
                this.seCLPDZQ.Value = 0x1f;
            }
            if(this.seCLPDZQ.Value < 1)
            {
                this.seCLPDZQ.Value = 1M;
            }
        }

        private void seCLZZQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
            if(this.seCLZZQ.Value > 0x1f)
            {
                this.seCLZZQ.Value = 0x1f;
            }
            if(this.seCLZZQ.Value < 1)
            {
                this.seCLZZQ.Value = 1M;
            }
        }

        private void seCLZZQ_ValueChanged(object sender, EventArgs e)
        {
            if(this.seCLZZQ.Value > 0x1f)
            {
                this.seCLZZQ.Value = 0x1f;
            }
            if(this.seCLZZQ.Value < 1)
            {
                this.seCLZZQ.Value = 1M;
            }
        }

        private void seJFBLZQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
            if(this.seJFBLZQ.Value > 0x1f)
            {
                this.seJFBLZQ.Value = 0x1f;
            }
            if(this.seJFBLZQ.Value < 1)
            {
                this.seJFBLZQ.Value = 1M;
            }
        }

        private void seJFBLZQ_ValueChanged(object sender, EventArgs e)
        {
            if(this.seJFBLZQ.Value > 0x1f)
            {
                this.seJFBLZQ.Value = 0x1f;
            }
            if(this.seJFBLZQ.Value < 1)
            {
                this.seJFBLZQ.Value = 1M;
            }
        }

        private void seJHTJZQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
            if(this.seJHTJZQ.Value > 0x1f)
            {
                this.seJHTJZQ.Value = 0x1f;
            }
            if(this.seJHTJZQ.Value < 1)
            {
                this.seJHTJZQ.Value = 1M;
            }
        }

        private void seJHTJZQ_ValueChanged(object sender, EventArgs e)
        {
            if(this.seJHTJZQ.Value > 0x1f)
            {
                this.seJHTJZQ.Value = 0x1f;
            }
            if(this.seJHTJZQ.Value < 1)
            {
                this.seJHTJZQ.Value = 1M;
            }
        }

        private void seSBPDZQ_KeyPress(object sender, KeyPressEventArgs e)
        {
            if((e.KeyChar > '9') || (e.KeyChar < '0'))
            {
                e.Handled = true;
            }
            if(this.seSBPDZQ.Value > 0x1f)
            {
                this.seSBPDZQ.Value = 0x1f;
            }
            if(this.seSBPDZQ.Value < 1)
            {
                this.seSBPDZQ.Value = 1M;
            }
        }

        private void seSBPDZQ_ValueChanged(object sender, EventArgs e)
        {
            if(this.seSBPDZQ.Value > 0x1f)
            {
                this.seSBPDZQ.Value = 0x1f;
            }
            if(this.seSBPDZQ.Value < 1)
            {
                this.seSBPDZQ.Value = 1M;
            }
        }

        /// <summary>
        /// Releases components only on an explicit dispose, then lets the base class release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout at the top is paired with an EndInit and ResumeLayout
        /// at the end. Between them, tblOption is bound to table SystemOption, vpiOption links it
        /// to dsOption, and each editor binds to a field with an EnableExpr. groupBox2 and label22
        /// are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.cbJFBLLW = new GSPDBCheckBox();
            this.dsOption = new GEPSDataSource();
            this.vpiOption = new GSPViewProviderItem();
            this.tblOption = new GEPSTable();
            this.seJFBLZQ = new GSPDBSpinEdit();
            this.JFBLZQLX = new GSPDBComboBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.cbJHTJLW = new GSPDBCheckBox();
            this.seJHTJZQ = new GSPDBSpinEdit();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.groupBox3 = new GroupBox();
            this.cbCLZLW = new GSPDBCheckBox();
            this.seCLZZQ = new GSPDBSpinEdit();
            this.label9 = new Label();
            this.cbCLZZQMS = new GSPDBComboBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.groupBox4 = new GroupBox();
            this.cbCLPDLW = new GSPDBCheckBox();
            this.seCLPDZQ = new GSPDBSpinEdit();
            this.label10 = new Label();
            this.cbCLPDZQMS = new GSPDBComboBox();
            this.label11 = new Label();
            this.label12 = new Label();
            this.groupBox5 = new GroupBox();
            this.cbSBPDLW = new GSPDBCheckBox();
            this.seSBPDZQ = new GSPDBSpinEdit();
            this.label13 = new Label();
            this.cbSBPDZQMS = new GSPDBComboBox();
            this.label14 = new Label();
            this.label15 = new Label();
            this.groupBox6 = new GroupBox();
            this.cbCBZLW = new GSPDBCheckBox();
            this.seCBZZQ = new GSPDBSpinEdit();
            this.label16 = new Label();
            this.cbCBZZQMS = new GSPDBComboBox();
            this.label17 = new Label();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label21 = new Label();
            this.label22 = new Label();
            ((ISupportInitialize) this.alModuleDetail).BeginInit();
            ((ISupportInitialize) this.c1chModuleDetail).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.seJFBLZQ).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize) this.seJHTJZQ).BeginInit();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize) this.seCLZZQ).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize) this.seCLPDZQ).BeginInit();
            this.groupBox5.SuspendLayout();
            ((ISupportInitialize) this.seSBPDZQ).BeginInit();
            this.groupBox6.SuspendLayout();
            ((ISupportInitialize) this.seCBZZQ).BeginInit();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.Controls.Add(this.cbJFBLLW);
            this.groupBox1.Controls.Add(this.seJFBLZQ);
            this.groupBox1.Controls.Add(this.JFBLZQLX);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(31, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(260, 130);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "甲方报量周期设置";
            // cbJFBLLW
            this.cbJFBLLW.AutoSize = true;
            this.cbJFBLLW.DataSource = this.dsOption;
            this.cbJFBLLW.EnableExpr = "not @dsOption.JFBLZQReadOnly and (JFBLZQLX=1)";
            this.cbJFBLLW.FieldName = "JFBLLW";
            this.cbJFBLLW.Location = new Point(19, 93);
            this.cbJFBLLW.Name = "cbJFBLLW";
            this.cbJFBLLW.Size = new Size(204, 16);
            this.cbJFBLLW.TabIndex = 4;
            this.cbJFBLLW.Text = "例外--最后一个周期截至12月31日";
            this.cbJFBLLW.UseVisualStyleBackColor = true;
            this.cbJFBLLW.VisibleExpr = null;
            // dsOption
            ((GSPComponent) this.dsOption).Name = "dsOption";
            ((GSPComponent) this.dsOption).Owner = this;
            this.dsOption.ViewProviders.Insert(0, this.vpiOption);
            // vpiOption
            this.vpiOption.Filter = "";
            this.vpiOption.ForeignKeyFieldName = "";
            this.vpiOption.MasterPrimaryKeyFieldName = "";
            ((GSPComponent) this.vpiOption).Name = "vpiOption";
            this.vpiOption.Owner = this.dsOption.ViewProviders;
            this.vpiOption.ParentKeyFieldName = "";
            this.vpiOption.PrimaryKeyFieldName = "";
            this.vpiOption.ViewProvider = this.tblOption;
            // tblOption
            ((GSPTable) this.tblOption).Database = null;
            ((GSPComponent) this.tblOption).Name = "tblOption";
            ((GSPComponent) this.tblOption).Owner = this;
            ((GSPViewProvider) this.tblOption).TableName = "SystemOption";
            // seJFBLZQ
            this.seJFBLZQ.DataSource = this.dsOption;
            this.seJFBLZQ.DisplayExpr = null;
            this.seJFBLZQ.EnableExpr = "not @dsOption.JFBLZQReadOnly and (JFBLZQLX=1)";
            this.seJFBLZQ.FieldName = "JFBLZQ";
            this.seJFBLZQ.Location = new Point(160, 56);
            this.seJFBLZQ.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.seJFBLZQ.Name = "seJFBLZQ";
            this.seJFBLZQ.ReadOnlyExpr = null;
            this.seJFBLZQ.Size = new Size(38, 21);
            this.seJFBLZQ.TabIndex = 3;
            this.seJFBLZQ.VisibleExpr = null;
            this.seJFBLZQ.ValueChanged += new EventHandler(this.seJFBLZQ_ValueChanged);
            this.seJFBLZQ.KeyPress += new KeyPressEventHandler(this.seJFBLZQ_KeyPress);
            // JFBLZQLX
            this.JFBLZQLX.AfterUpdateField = null;
            this.JFBLZQLX.AutoComplete = false;
            this.JFBLZQLX.DataSource = this.dsOption;
            this.JFBLZQLX.EnableExpr = "not @dsOption.JFBLZQReadOnly";
            this.JFBLZQLX.FieldName = "JFBLZQLX";
            this.JFBLZQLX.FormattingEnabled = true;
            this.JFBLZQLX.Location = new Point(100, 27);
            this.JFBLZQLX.Name = "JFBLZQLX";
            this.JFBLZQLX.Size = new Size(123, 20);
            this.JFBLZQLX.StartHint = null;
            this.JFBLZQLX.StartHintFontColor = Color.Gray;
            this.JFBLZQLX.TabIndex = 2;
            this.JFBLZQLX.VisibleExpr = null;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(206, 58);
            this.label3.Name = "label3";
            this.label3.Size = new Size(17, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "日";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 58);
            this.label2.Name = "label2";
            this.label2.Size = new Size(137, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "截止到周期最后一个月的";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "报量账期:";
            // groupBox2
            this.groupBox2.Controls.Add(this.cbJHTJLW);
            this.groupBox2.Controls.Add(this.seJHTJZQ);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new Point(313, 307);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(260, 130);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "计划统计周期设置";
            this.groupBox2.Visible = false;
            // cbJHTJLW
            this.cbJHTJLW.AutoSize = true;
            this.cbJHTJLW.DataSource = this.dsOption;
            this.cbJHTJLW.EnableExpr = "not @dsOption.JHTJLWReadonly";
            this.cbJHTJLW.FieldName = "JHTJLW";
            this.cbJHTJLW.Location = new Point(16, 93);
            this.cbJHTJLW.Name = "cbJHTJLW";
            this.cbJHTJLW.Size = new Size(204, 16);
            this.cbJHTJLW.TabIndex = 7;
            this.cbJHTJLW.Text = "例外--最后一个周期截至12月31日";
            this.cbJHTJLW.UseVisualStyleBackColor = true;
            this.cbJHTJLW.VisibleExpr = null;
            // seJHTJZQ
            this.seJHTJZQ.DataSource = this.dsOption;
            this.seJHTJZQ.DisplayExpr = null;
            this.seJHTJZQ.EnableExpr = "not @dsOption.JHTJZQReadonly";
            this.seJHTJZQ.FieldName = "JHTJZQ";
            this.seJHTJZQ.Location = new Point(159, 56);
            this.seJHTJZQ.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.seJHTJZQ.Name = "seJHTJZQ";
            this.seJHTJZQ.ReadOnlyExpr = null;
            this.seJHTJZQ.Size = new Size(38, 21);
            this.seJHTJZQ.TabIndex = 6;
            this.seJHTJZQ.VisibleExpr = null;
            this.seJHTJZQ.ValueChanged += new EventHandler(this.seJHTJZQ_ValueChanged);
            this.seJHTJZQ.KeyPress += new KeyPressEventHandler(this.seJHTJZQ_KeyPress);
            // label6
            this.label6.AutoSize = true;
            this.label6.Location = new Point(203, 58);
            this.label6.Name = "label6";
            this.label6.Size = new Size(17, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "日";
            // label5
            this.label5.AutoSize = true;
            this.label5.Location = new Point(16, 58);
            this.label5.Name = "label5";
            this.label5.Size = new Size(137, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "截止到周期最后一个月的";
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(16, 28);
            this.label4.Name = "label4";
            this.label4.Size = new Size(83, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "月/季/年周期:";
            // groupBox3
            this.groupBox3.Controls.Add(this.cbCLZLW);
            this.groupBox3.Controls.Add(this.seCLZZQ);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.cbCLZZQMS);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new Point(31, 162);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(260, 130);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "材料账周期设置";
            // cbCLZLW
            this.cbCLZLW.AutoSize = true;
            this.cbCLZLW.DataSource = this.dsOption;
            this.cbCLZLW.EnableExpr = "not @dsOption.CLZZQReadonly";
            this.cbCLZLW.FieldName = "CLZLW";
            this.cbCLZLW.Location = new Point(19, 87);
            this.cbCLZLW.Name = "cbCLZLW";
            this.cbCLZLW.Size = new Size(204, 16);
            this.cbCLZLW.TabIndex = 4;
            this.cbCLZLW.Text = "例外--最后一个周期截至12月31日";
            this.cbCLZLW.UseVisualStyleBackColor = true;
            this.cbCLZLW.VisibleExpr = null;
            // seCLZZQ
            this.seCLZZQ.DataSource = this.dsOption;
            this.seCLZZQ.DisplayExpr = null;
            this.seCLZZQ.EnableExpr = "not @dsOption.CLZZQReadonly";
            this.seCLZZQ.FieldName = "CLZZQ";
            this.seCLZZQ.Location = new Point(160, 51);
            this.seCLZZQ.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.seCLZZQ.Name = "seCLZZQ";
            this.seCLZZQ.ReadOnlyExpr = null;
            this.seCLZZQ.Size = new Size(38, 21);
            this.seCLZZQ.TabIndex = 6;
            this.seCLZZQ.VisibleExpr = null;
            this.seCLZZQ.ValueChanged += new EventHandler(this.seCLZZQ_ValueChanged);
            this.seCLZZQ.KeyPress += new KeyPressEventHandler(this.seCLZZQ_KeyPress);
            // label9
            this.label9.AutoSize = true;
            this.label9.Location = new Point(206, 53);
            this.label9.Name = "label9";
            this.label9.Size = new Size(17, 12);
            this.label9.TabIndex = 5;
            this.label9.Text = "日";
            // cbCLZZQMS
            this.cbCLZZQMS.AfterUpdateField = null;
            this.cbCLZZQMS.AutoComplete = false;
            this.cbCLZZQMS.DataSource = this.dsOption;
            this.cbCLZZQMS.EnableExpr = "not @dsOption.CLZZQReadonly";
            this.cbCLZZQMS.FieldName = "CLZQLX";
            this.cbCLZZQMS.FormattingEnabled = true;
            this.cbCLZZQMS.Location = new Point(100, 18);
            this.cbCLZZQMS.Name = "cbCLZZQMS";
            this.cbCLZZQMS.Size = new Size(121, 20);
            this.cbCLZZQMS.StartHint = null;
            this.cbCLZZQMS.StartHintFontColor = Color.Gray;
            this.cbCLZZQMS.TabIndex = 4;
            this.cbCLZZQMS.VisibleExpr = null;
            // label8
            this.label8.AutoSize = true;
            this.label8.Location = new Point(17, 53);
            this.label8.Name = "label8";
            this.label8.Size = new Size(137, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "截止到周期最后一个月的";
            // label7
            this.label7.AutoSize = true;
            this.label7.Location = new Point(17, 27);
            this.label7.Name = "label7";
            this.label7.Size = new Size(59, 12);
            this.label7.TabIndex = 3;
            this.label7.Text = "材料帐期:";
            // groupBox4
            this.groupBox4.Controls.Add(this.cbCLPDLW);
            this.groupBox4.Controls.Add(this.seCLPDZQ);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.cbCLPDZQMS);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Location = new Point(313, 26);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(260, 130);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "材料盘点周期设置";
            // cbCLPDLW
            this.cbCLPDLW.AutoSize = true;
            this.cbCLPDLW.DataSource = this.dsOption;
            this.cbCLPDLW.EnableExpr = "not @dsOption.CLPDZQReadonly";
            this.cbCLPDLW.FieldName = "CLPDLW";
            this.cbCLPDLW.Location = new Point(19, 87);
            this.cbCLPDLW.Name = "cbCLPDLW";
            this.cbCLPDLW.Size = new Size(204, 16);
            this.cbCLPDLW.TabIndex = 4;
            this.cbCLPDLW.Text = "例外--最后一个周期截至12月31日";
            this.cbCLPDLW.UseVisualStyleBackColor = true;
            this.cbCLPDLW.VisibleExpr = null;
            // seCLPDZQ
            this.seCLPDZQ.DataSource = this.dsOption;
            this.seCLPDZQ.DisplayExpr = null;
            this.seCLPDZQ.EnableExpr = "Not @dsOption.CLPDZQReadonly";
            this.seCLPDZQ.FieldName = "CLPDZQ";
            this.seCLPDZQ.Location = new Point(160, 51);
            this.seCLPDZQ.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.seCLPDZQ.Name = "seCLPDZQ";
            this.seCLPDZQ.ReadOnlyExpr = null;
            this.seCLPDZQ.Size = new Size(38, 21);
            this.seCLPDZQ.TabIndex = 6;
            this.seCLPDZQ.VisibleExpr = null;
            this.seCLPDZQ.ValueChanged += new EventHandler(this.seCLPDZQ_ValueChanged);
            this.seCLPDZQ.KeyPress += new KeyPressEventHandler(this.seCLPDZQ_KeyPress);
            // label10
            this.label10.AutoSize = true;
            this.label10.Location = new Point(206, 53);
            this.label10.Name = "label10";
            this.label10.Size = new Size(17, 12);
            this.label10.TabIndex = 5;
            this.label10.Text = "日";
            // cbCLPDZQMS
            this.cbCLPDZQMS.AfterUpdateField = null;
            this.cbCLPDZQMS.AutoComplete = false;
            this.cbCLPDZQMS.DataSource = this.dsOption;
            this.cbCLPDZQMS.EnableExpr = "not @dsOption.CLPDZQReadonly";
            this.cbCLPDZQMS.FieldName = "CLPDZQLX";
            this.cbCLPDZQMS.FormattingEnabled = true;
            this.cbCLPDZQMS.Location = new Point(100, 18);
            this.cbCLPDZQMS.Name = "cbCLPDZQMS";
            this.cbCLPDZQMS.Size = new Size(121, 20);
            this.cbCLPDZQMS.StartHint = null;
            this.cbCLPDZQMS.StartHintFontColor = Color.Gray;
            this.cbCLPDZQMS.TabIndex = 4;
            this.cbCLPDZQMS.VisibleExpr = null;
            // label11
            this.label11.AutoSize = true;
            this.label11.Location = new Point(17, 53);
            this.label11.Name = "label11";
            this.label11.Size = new Size(137, 12);
            this.label11.TabIndex = 3;
            this.label11.Text = "截止到周期最后一个月的";
            // label12
            this.label12.AutoSize = true;
            this.label12.Location = new Point(17, 27);
            this.label12.Name = "label12";
            this.label12.Size = new Size(59, 12);
            this.label12.TabIndex = 3;
            this.label12.Text = "盘点周期:";
            // groupBox5
            this.groupBox5.Controls.Add(this.cbSBPDLW);
            this.groupBox5.Controls.Add(this.seSBPDZQ);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.cbSBPDZQMS);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Location = new Point(31, 298);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(260, 130);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "机械设备盘点周期设置";
            // cbSBPDLW
            this.cbSBPDLW.AutoSize = true;
            this.cbSBPDLW.DataSource = this.dsOption;
            this.cbSBPDLW.EnableExpr = "not @dsOption.SBPDZQReadonly";
            this.cbSBPDLW.FieldName = "SBPDLW";
            this.cbSBPDLW.Location = new Point(19, 87);
            this.cbSBPDLW.Name = "cbSBPDLW";
            this.cbSBPDLW.Size = new Size(204, 16);
            this.cbSBPDLW.TabIndex = 4;
            this.cbSBPDLW.Text = "例外--最后一个周期截至12月31日";
            this.cbSBPDLW.UseVisualStyleBackColor = true;
            this.cbSBPDLW.VisibleExpr = null;
            // seSBPDZQ
            this.seSBPDZQ.DataSource = this.dsOption;
            this.seSBPDZQ.DisplayExpr = null;
            this.seSBPDZQ.EnableExpr = "not @dsOption.SBPDZQReadonly";
            this.seSBPDZQ.FieldName = "SBPDZQ";
            this.seSBPDZQ.Location = new Point(160, 51);
            this.seSBPDZQ.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.seSBPDZQ.Name = "seSBPDZQ";
            this.seSBPDZQ.ReadOnlyExpr = null;
            this.seSBPDZQ.Size = new Size(38, 21);
            this.seSBPDZQ.TabIndex = 6;
            this.seSBPDZQ.VisibleExpr = null;
            this.seSBPDZQ.ValueChanged += new EventHandler(this.seSBPDZQ_ValueChanged);
            this.seSBPDZQ.KeyPress += new KeyPressEventHandler(this.seSBPDZQ_KeyPress);
            // label13
            this.label13.AutoSize = true;
            this.label13.Location = new Point(206, 53);
            this.label13.Name = "label13";
            this.label13.Size = new Size(17, 12);
            this.label13.TabIndex = 5;
            this.label13.Text = "日";
            // cbSBPDZQMS
            this.cbSBPDZQMS.AfterUpdateField = null;
            this.cbSBPDZQMS.AutoComplete = false;
            this.cbSBPDZQMS.DataSource = this.dsOption;
            this.cbSBPDZQMS.EnableExpr = "not @dsOption.SBPDZQReadonly";
            this.cbSBPDZQMS.FieldName = "SBPDZQLX";
            this.cbSBPDZQMS.FormattingEnabled = true;
            this.cbSBPDZQMS.Location = new Point(100, 18);
            this.cbSBPDZQMS.Name = "cbSBPDZQMS";
            this.cbSBPDZQMS.Size = new Size(121, 20);
            this.cbSBPDZQMS.StartHint = null;
            this.cbSBPDZQMS.StartHintFontColor = Color.Gray;
            this.cbSBPDZQMS.TabIndex = 4;
            this.cbSBPDZQMS.VisibleExpr = null;
            // label14
            this.label14.AutoSize = true;
            this.label14.Location = new Point(17, 53);
            this.label14.Name = "label14";
            this.label14.Size = new Size(137, 12);
            this.label14.TabIndex = 3;
            this.label14.Text = "截止到周期最后一个月的";
            // label15
            this.label15.AutoSize = true;
            this.label15.Location = new Point(17, 27);
            this.label15.Name = "label15";
            this.label15.Size = new Size(59, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "盘点周期:";
            // groupBox6
            this.groupBox6.Controls.Add(this.cbCBZLW);
            this.groupBox6.Controls.Add(this.seCBZZQ);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.cbCBZZQMS);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Location = new Point(313, 162);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(260, 130);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "成本帐周期设置";
            // cbCBZLW
            this.cbCBZLW.AutoSize = true;
            this.cbCBZLW.DataSource = this.dsOption;
            this.cbCBZLW.EnableExpr = "not @dsOption.CBZZQReadonly";
            this.cbCBZLW.FieldName = "CBZLW";
            this.cbCBZLW.Location = new Point(19, 87);
            this.cbCBZLW.Name = "cbCBZLW";
            this.cbCBZLW.Size = new Size(204, 16);
            this.cbCBZLW.TabIndex = 4;
            this.cbCBZLW.Text = "例外--最后一个周期截至12月31日";
            this.cbCBZLW.UseVisualStyleBackColor = true;
            this.cbCBZLW.VisibleExpr = null;
            // seCBZZQ
            this.seCBZZQ.DataSource = this.dsOption;
            this.seCBZZQ.DisplayExpr = null;
            this.seCBZZQ.EnableExpr = "not @dsOption.CBZZQReadonly";
            this.seCBZZQ.FieldName = "CBZZQ";
            this.seCBZZQ.Location = new Point(160, 51);
            this.seCBZZQ.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.seCBZZQ.Name = "seCBZZQ";
            this.seCBZZQ.ReadOnlyExpr = null;
            this.seCBZZQ.Size = new Size(38, 21);
            this.seCBZZQ.TabIndex = 6;
            this.seCBZZQ.VisibleExpr = null;
            this.seCBZZQ.ValueChanged += new EventHandler(this.seCBZZQ_ValueChanged);
            this.seCBZZQ.KeyPress += new KeyPressEventHandler(this.seCBZZQ_KeyPress);
            // label16
            this.label16.AutoSize = true;
            this.label16.Location = new Point(206, 53);
            this.label16.Name = "label16";
            this.label16.Size = new Size(17, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "日";
            // cbCBZZQMS
            this.cbCBZZQMS.AfterUpdateField = null;
            this.cbCBZZQMS.AutoComplete = false;
            this.cbCBZZQMS.DataSource = this.dsOption;
            this.cbCBZZQMS.EnableExpr = "not @dsOption.CBZZQReadonly";
            this.cbCBZZQMS.FieldName = "CBZQLX";
            this.cbCBZZQMS.FormattingEnabled = true;
            this.cbCBZZQMS.Location = new Point(100, 18);
            this.cbCBZZQMS.Name = "cbCBZZQMS";
            this.cbCBZZQMS.Size = new Size(121, 20);
            this.cbCBZZQMS.StartHint = null;
            this.cbCBZZQMS.StartHintFontColor = Color.Gray;
            this.cbCBZZQMS.TabIndex = 4;
            this.cbCBZZQMS.VisibleExpr = null;
            // label17
            this.label17.AutoSize = true;
            this.label17.Location = new Point(17, 53);
            this.label17.Name = "label17";
            this.label17.Size = new Size(137, 12);
            this.label17.TabIndex = 3;
            this.label17.Text = "截止到周期最后一个月的";
            // label18
            this.label18.AutoSize = true;
            this.label18.Location = new Point(17, 27);
            this.label18.Name = "label18";
            this.label18.Size = new Size(59, 12);
            this.label18.TabIndex = 3;
            this.label18.Text = "成本帐期:";
            // label19
            this.label19.AutoSize = true;
            this.label19.Location = new Point(31, 466);
            this.label19.Name = "label19";
            this.label19.Size = new Size(35, 12);
            this.label19.TabIndex = 8;
            this.label19.Text = "说明:";
            // label20
            this.label20.AutoSize = true;
            this.label20.Location = new Point(68, 466);
            this.label20.Name = "label20";
            this.label20.Size = new Size(245, 12);
            this.label20.TabIndex = 9;
            this.label20.Text = "1.截止日期设置中31日代表所处月份的月底。";
            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new Point(68, 482);
            this.label21.Name = "label21";
            this.label21.Size = new Size(461, 12);
            this.label21.TabIndex = 10;
            this.label21.Text = "2.成本账期影响所有成本相关的台帐，包括：收入产值、分包产值、成本明细账等等。";
            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new Point(68, 499);
            this.label22.Name = "label22";
            this.label22.Size = new Size(209, 12);
            this.label22.TabIndex = 11;
            this.label22.Text = "3.计划统计周期设置影响统计和计划。";
            this.label22.Visible = false;
            // PeriodSettingsDetailFrame
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScroll = true;
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PeriodSettingsDetailFrame";
            this.Size = new Size(612, 567);
            ((ISupportInitialize) this.alModuleDetail).EndInit();
            ((ISupportInitialize) this.c1chModuleDetail).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.seJFBLZQ).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize) this.seJHTJZQ).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize) this.seCLZZQ).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((ISupportInitialize) this.seCLPDZQ).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((ISupportInitialize) this.seSBPDZQ).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((ISupportInitialize) this.seCBZZQ).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
