/*
 * Edits the current organization's row of the OrgOption table through check boxes and radio groups
 * that are bound, via dsOrgOption, to fields of tblOrgOption. OnInit binds the table to the
 * business database, sets enable expressions, and in one system mode hides one check box and moves
 * the ones below it up. OnAfterLoadData activates the data source, moves to the organization's
 * record, sets which controls are visible and enabled, and attaches after-update triggers.
 * OnDetachTriggers removes those triggers using the same cached handler instances. The triggers
 * copy a check box value into related fields, or write JFBLMode to the table with SQL.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.JGCSSZ
{
    [GEPSTypeRegister(GEPSType.TGEPSJGCSSZDetailFrame, Key = "TGEPSJGCSSZDetailFrame")]
    [ToolboxItem(false)]
    public class GEPSJGCSSZDetailFrame : GEPSModuleDetailFrame
    {
        /// <summary>
        /// Created once in OnAfterLoadData and kept, so that detaching passes the same delegate
        /// instance that was attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateJFBLModeHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateCBZBZFSHandler;
        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        protected Label label1;
        protected Label label2;
        protected GEPSTable tblOrgOption;
        protected GEPSDataSource dsOrgOption;
        protected GSPDBRadioGroup rgBWSRXS;
        protected GSPDBRadioGroup rgJFBLXS;
        protected Panel pnlComment;
        protected GSPViewProviderItem vpiOption;
        protected GSPDBCheckBox cbJHCBHSCBZ;
        protected GSPDBCheckBox cbMBZRHSCBZ;
        protected GSPDBCheckBox cbSRHSCBZ;
        protected GSPDBCheckBox cbQTFYCBZ;
        protected GSPDBCheckBox cbWZCBZ;
        protected GSPDBCheckBox cbZYFBCBZ;
        protected GSPDBCheckBox cbLWFBCBZ;
        protected GSPDBCheckBox cbJXSBCBZ;
        public GroupBox gbYXZXSRCBZ;
        protected GSPDBRadioGroup gbJDJHBZFS;
        #endregion
        #region 私有函数
        /// <summary>
        /// True only when the module can be modified, the context is an enterprise project that is
        /// not a child project, no OrgOption row has HasJFBL set, and IsParentProjectAHasJFBL
        /// holds.
        /// </summary>
        private bool CanModifyJFBLMode()
        {
            return base.CanModify 
                && base.ModuleContext.EntProject
                && !EntChildProject()
                && tblOrgOption.Locate("HasJFBL", true) == null
                && IsParentProjectAHasJFBL();
        }

        /// <summary>
        /// Child projects always pass. Other projects pass only when the business model has no
        /// SR_JFBL table or that table is empty, so an SR_JFBL table with three records makes this
        /// return false.
        /// </summary>
        private bool IsParentProjectAHasJFBL()
        {
            if (!EntChildProject())
            {
                IGSPTable da = base.ModuleFrame.Module.BizModel.TableByName("SR_JFBL", "");
                return da == null || da.RecordCount == 0;
            }
            return true;
        }

        /// <summary>
        /// Stays false unless the context is an enterprise project and the rights calculator
        /// returns a record for the current OrgID; in that case the record's IsChildProject flag
        /// decides.
        /// </summary>
        private bool EntChildProject()
        {
            bool result = false;
            if (base.ModuleContext.EntProject)
            {
                IGSPRecord r = GEPSClientRightUtils.RightCalculator().GetCanEntOrgsRecord(base.ModuleContext.OrgID);
                if (r != null)
                {
                    result = r.GetAsBoolean("IsChildProject");
                }
            }
            return result;
        }

        #endregion
        public GEPSJGCSSZDetailFrame(): base()
        {
            //此调用是组件设计器所必需的
            InitializeComponent();
        }

        #region 重载事件处理函数
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            dsOrgOption.Active();
            dsOrgOption.CurrentRecord = tblOrgOption.Locate("OrgID", ModuleContext.OrgID);
            // Shown only when the session's module deploy table contains a row whose Code is
            // MODULE.JFBL.
            this.rgJFBLXS.Visible = GEPSClientRuntime.Session.ModuleDeployTable.Locate("Code", "MODULE.JFBL") != null; //强校验-甲方报量
            this.rgJFBLXS.Enabled = this.CanModifyJFBLMode();
            // Enabled when either the self-input flag or the HasMBZRCBHSTZ flag is already true on
            // the record.
            bool bMBZREnable = dsOrgOption.CurrentRecord.GetAsBoolean("SGBZMBZRCBHSTZ") || dsOrgOption.CurrentRecord.GetAsBoolean("HasMBZRCBHSTZ"); //项目下
            cbMBZRHSCBZ.Enabled = bMBZREnable;
            bool bJHEnable = dsOrgOption.CurrentRecord.GetAsBoolean("SGBZJHCBHSTZ") || dsOrgOption.CurrentRecord.GetAsBoolean("HasJHCBHSTZ"); //项目下
            cbJHCBHSCBZ.Enabled = bJHEnable;
            // Once HasJDJH is set on the record, this group stays disabled even when the module
            // can be modified.
            gbJDJHBZFS.Enabled = !dsOrgOption.CurrentRecord.GetAsBoolean("HasJDJH") && base.Module.CanModify();

            if (_afterUpdateJFBLModeHandler == null)
            {
                _afterUpdateJFBLModeHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateJFBLMode);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOrgOption, "JFBLMode", _afterUpdateJFBLModeHandler, true, true);

            if (_afterUpdateCBZBZFSHandler == null)
            {
                _afterUpdateCBZBZFSHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateCBZBZFS);
            }
            // One handler serves all three fields and chooses its action by field name.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblOrgOption, new string[] { "SGBZWZCBZ", "SGBZJXSBCBZ", "SGBZQTFYCBZ" },
                _afterUpdateCBZBZFSHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOrgOption, "JFBLMode", _afterUpdateJFBLModeHandler, true);
            // Uses the same field list and handler instance as the attach call in OnAfterLoadData.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblOrgOption, new string[] { "SGBZWZCBZ", "SGBZJXSBCBZ", "SGBZQTFYCBZ" },
                _afterUpdateCBZBZFSHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Copies the new value into the dependent fields of the same record. For example, setting
        /// SGBZWZCBZ to true also sets the three material fields to true. LogCommand then runs for
        /// any of the three watched fields.
        /// </summary>
        private void DoAfterUpdateCBZBZFS(IGSPField field, bool isExprUpdate)
        {
            if (field.FieldName == @"SGBZWZCBZ")
            {
                //材料只能按照成本帐方式执行
                field.Record.SetValue("SGBZXHCLCBZ", field.Value);
                field.Record.SetValue("SGBZZYZZCLCBZ", field.Value);
                field.Record.SetValue("SGBZZLZZCLCBZ", field.Value);
            }
            else if (field.FieldName == @"SGBZJXSBCBZ")
            {
                //机械只能按照成本帐方式执行
                field.Record.SetValue("SGBZZYJXCBZ", field.Value);
                field.Record.SetValue("SGBZZLJXCBZ", field.Value);
            }
            else if (field.FieldName == @"SGBZQTFYCBZ")
            {
                //其他费用只能按照成本帐方式执行
                field.Record.SetValue("SGBZLSSSCBZ", field.Value);
                field.Record.SetValue("SGBZAQWSCBZ", field.Value);
                field.Record.SetValue("SGBZFYCBZ", field.Value);
            }

            LogCommand();
        }

        private void DoAfterUpdateJFBLMode(IGSPField AField, bool AIsExprUpdate)
        {
            // A value of 2 produces "Update OrgOption Set JFBLMode = 2". The statement has no
            // WHERE clause, so it applies to every row of OrgOption.
            string sql = string.Format("Update OrgOption Set JFBLMode = {0}", AField.AsInteger);
            tblOrgOption.TableIntf.ExecuteSQL(sql, false);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves Database null, so the table gets its database here.
            tblOrgOption.Database = base.BizDB;
            SetJGCSSZEnabled();
            // When the FBHBMS system option is true, the labour subcontract box is hidden and the
            // subcontract box's label loses the word 专业.
            bool isFljsms = FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("FBHBMS");
            //分包核算模式下，隐藏劳务分包成本帐，专业分包成本帐改为分包成本帐
            if (isFljsms)
            {
                cbLWFBCBZ.VisibleExpr = "False";
                cbZYFBCBZ.Text = cbZYFBCBZ.Text.Replace("专业", "");
                // Each check box placed below cbLWFBCBZ moves up 22 pixels to close the gap left
                // by the hidden box. For example, cbZYFBCBZ moves from 89 to 67, next to the
                // hidden box's slot at 66.
                foreach (Control control in gbYXZXSRCBZ.Controls)
                {
                    if (control is GSPDBCheckBox && control.Parent == gbYXZXSRCBZ)
                    {
                        GSPDBCheckBox ctrl = control as GSPDBCheckBox;
                        if (ctrl.Top > cbLWFBCBZ.Top)
                        {
                            ctrl.Top = ctrl.Top - 22;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The group box gets a fixed Enabled value at init, while the three radio groups get an
        /// expression instead. OnAfterLoadData later also sets Enabled directly on rgJFBLXS and
        /// gbJDJHBZFS.
        /// </summary>
        private void SetJGCSSZEnabled()
        {
            gbYXZXSRCBZ.Enabled = base.Module.CanModify();
            rgJFBLXS.EnableExpr = @"@dsModule.CanModify";
            rgBWSRXS.EnableExpr = @"@dsModule.CanModify";
            gbJDJHBZFS.EnableExpr = @"@dsModule.CanModify";
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer path.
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
            this.dsOrgOption = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiOption = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblOrgOption = new Braletor.GEPS.Data.GEPSTable();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rgJFBLXS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.rgBWSRXS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            this.pnlComment = new System.Windows.Forms.Panel();
            this.cbWZCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbJXSBCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbLWFBCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbZYFBCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbQTFYCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbSRHSCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbMBZRHSCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.cbJHCBHSCBZ = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.gbYXZXSRCBZ = new System.Windows.Forms.GroupBox();
            this.gbJDJHBZFS = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgJFBLXS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgBWSRXS)).BeginInit();
            this.pnlComment.SuspendLayout();
            this.gbYXZXSRCBZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbJDJHBZFS)).BeginInit();
            this.SuspendLayout();
            // 
            // dsOrgOption
            // 
            this.dsOrgOption.Name = "dsOrgOption";
            this.dsOrgOption.Owner = this;
            this.dsOrgOption.ViewProviders.Insert(0, this.vpiOption);
            // 
            // vpiOption
            // 
            this.vpiOption.Filter = "";
            this.vpiOption.ForeignKeyFieldName = "";
            this.vpiOption.MasterPrimaryKeyFieldName = "";
            this.vpiOption.Name = "vpiOption";
            this.vpiOption.Owner = this.dsOrgOption.ViewProviders;
            this.vpiOption.ParentKeyFieldName = "";
            this.vpiOption.PrimaryKeyFieldName = "";
            this.vpiOption.ViewProvider = this.tblOrgOption;
            // 
            // tblOrgOption
            // 
            this.tblOrgOption.Database = null;
            this.tblOrgOption.Name = "tblOrgOption";
            this.tblOrgOption.Owner = this;
            this.tblOrgOption.TableName = "OrgOption";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "说明：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(40, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(365, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "1.设置某成本帐自行输入后，系统将不在自动计算该成本帐的数据。";
            // 
            // rgJFBLXS
            // 
            this.rgJFBLXS.ColumnCount = 1;
            this.rgJFBLXS.DataSource = this.dsOrgOption;
            this.rgJFBLXS.EnableExpr = null;
            this.rgJFBLXS.FieldName = "JFBLMode";
            this.rgJFBLXS.Location = new System.Drawing.Point(251, 16);
            this.rgJFBLXS.Name = "rgJFBLXS";
            this.rgJFBLXS.SelectedIndex = -1;
            this.rgJFBLXS.Size = new System.Drawing.Size(255, 88);
            this.rgJFBLXS.TabIndex = 1;
            this.rgJFBLXS.TabStop = false;
            this.rgJFBLXS.Text = "甲方报量形式";
            this.rgJFBLXS.VisibleExpr = null;
            // 
            // rgBWSRXS
            // 
            this.rgBWSRXS.ColumnCount = 1;
            this.rgBWSRXS.DataSource = this.dsOrgOption;
            this.rgBWSRXS.EnableExpr = null;
            this.rgBWSRXS.FieldName = "SGBWBZFS";
            this.rgBWSRXS.Location = new System.Drawing.Point(251, 110);
            this.rgBWSRXS.Name = "rgBWSRXS";
            this.rgBWSRXS.SelectedIndex = -1;
            this.rgBWSRXS.Size = new System.Drawing.Size(255, 88);
            this.rgBWSRXS.TabIndex = 1;
            this.rgBWSRXS.TabStop = false;
            this.rgBWSRXS.Text = "单据中施工部位输入形式";
            this.rgBWSRXS.VisibleExpr = null;
            // 
            // pnlComment
            // 
            this.pnlComment.Controls.Add(this.label2);
            this.pnlComment.Controls.Add(this.label1);
            this.pnlComment.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlComment.Location = new System.Drawing.Point(0, 401);
            this.pnlComment.Name = "pnlComment";
            this.pnlComment.Size = new System.Drawing.Size(640, 52);
            this.pnlComment.TabIndex = 3;
            // 
            // cbWZCBZ
            // 
            this.cbWZCBZ.AutoSize = true;
            this.cbWZCBZ.DataSource = this.dsOrgOption;
            this.cbWZCBZ.EnableExpr = null;
            this.cbWZCBZ.FieldName = "SGBZWZCBZ";
            this.cbWZCBZ.Location = new System.Drawing.Point(15, 23);
            this.cbWZCBZ.Name = "cbWZCBZ";
            this.cbWZCBZ.Size = new System.Drawing.Size(84, 16);
            this.cbWZCBZ.TabIndex = 3;
            this.cbWZCBZ.Text = "物资成本帐";
            this.cbWZCBZ.UseVisualStyleBackColor = true;
            this.cbWZCBZ.VisibleExpr = null;
            // 
            // cbJXSBCBZ
            // 
            this.cbJXSBCBZ.AutoSize = true;
            this.cbJXSBCBZ.DataSource = this.dsOrgOption;
            this.cbJXSBCBZ.EnableExpr = null;
            this.cbJXSBCBZ.FieldName = "SGBZJXSBCBZ";
            this.cbJXSBCBZ.Location = new System.Drawing.Point(15, 45);
            this.cbJXSBCBZ.Name = "cbJXSBCBZ";
            this.cbJXSBCBZ.Size = new System.Drawing.Size(108, 16);
            this.cbJXSBCBZ.TabIndex = 3;
            this.cbJXSBCBZ.Text = "机械设备成本帐";
            this.cbJXSBCBZ.UseVisualStyleBackColor = true;
            this.cbJXSBCBZ.VisibleExpr = null;
            // 
            // cbLWFBCBZ
            // 
            this.cbLWFBCBZ.AutoSize = true;
            this.cbLWFBCBZ.DataSource = this.dsOrgOption;
            this.cbLWFBCBZ.EnableExpr = null;
            this.cbLWFBCBZ.FieldName = "SGBZLWFBCBZ";
            this.cbLWFBCBZ.Location = new System.Drawing.Point(15, 66);
            this.cbLWFBCBZ.Name = "cbLWFBCBZ";
            this.cbLWFBCBZ.Size = new System.Drawing.Size(108, 16);
            this.cbLWFBCBZ.TabIndex = 3;
            this.cbLWFBCBZ.Text = "劳务分包成本帐";
            this.cbLWFBCBZ.UseVisualStyleBackColor = true;
            this.cbLWFBCBZ.VisibleExpr = null;
            // 
            // cbZYFBCBZ
            // 
            this.cbZYFBCBZ.AutoSize = true;
            this.cbZYFBCBZ.DataSource = this.dsOrgOption;
            this.cbZYFBCBZ.EnableExpr = null;
            this.cbZYFBCBZ.FieldName = "SGBZZYFBCBZ";
            this.cbZYFBCBZ.Location = new System.Drawing.Point(15, 89);
            this.cbZYFBCBZ.Name = "cbZYFBCBZ";
            this.cbZYFBCBZ.Size = new System.Drawing.Size(108, 16);
            this.cbZYFBCBZ.TabIndex = 3;
            this.cbZYFBCBZ.Text = "专业分包成本帐";
            this.cbZYFBCBZ.UseVisualStyleBackColor = true;
            this.cbZYFBCBZ.VisibleExpr = null;
            // 
            // cbQTFYCBZ
            // 
            this.cbQTFYCBZ.AutoSize = true;
            this.cbQTFYCBZ.DataSource = this.dsOrgOption;
            this.cbQTFYCBZ.EnableExpr = null;
            this.cbQTFYCBZ.FieldName = "SGBZQTFYCBZ";
            this.cbQTFYCBZ.Location = new System.Drawing.Point(15, 110);
            this.cbQTFYCBZ.Name = "cbQTFYCBZ";
            this.cbQTFYCBZ.Size = new System.Drawing.Size(108, 16);
            this.cbQTFYCBZ.TabIndex = 3;
            this.cbQTFYCBZ.Text = "其他费用成本帐";
            this.cbQTFYCBZ.UseVisualStyleBackColor = true;
            this.cbQTFYCBZ.VisibleExpr = null;
            // 
            // cbSRHSCBZ
            // 
            this.cbSRHSCBZ.AutoSize = true;
            this.cbSRHSCBZ.DataSource = this.dsOrgOption;
            this.cbSRHSCBZ.EnableExpr = null;
            this.cbSRHSCBZ.FieldName = "SGBZSRYSHSTZ";
            this.cbSRHSCBZ.Location = new System.Drawing.Point(15, 133);
            this.cbSRHSCBZ.Name = "cbSRHSCBZ";
            this.cbSRHSCBZ.Size = new System.Drawing.Size(120, 16);
            this.cbSRHSCBZ.TabIndex = 3;
            this.cbSRHSCBZ.Text = "收入预算核算台帐";
            this.cbSRHSCBZ.UseVisualStyleBackColor = true;
            this.cbSRHSCBZ.VisibleExpr = null;
            // 
            // cbMBZRHSCBZ
            // 
            this.cbMBZRHSCBZ.AutoSize = true;
            this.cbMBZRHSCBZ.DataSource = this.dsOrgOption;
            this.cbMBZRHSCBZ.EnableExpr = null;
            this.cbMBZRHSCBZ.FieldName = "SGBZMBZRCBHSTZ";
            this.cbMBZRHSCBZ.Location = new System.Drawing.Point(15, 154);
            this.cbMBZRHSCBZ.Name = "cbMBZRHSCBZ";
            this.cbMBZRHSCBZ.Size = new System.Drawing.Size(144, 16);
            this.cbMBZRHSCBZ.TabIndex = 3;
            this.cbMBZRHSCBZ.Text = "目标责任成本核算台帐";
            this.cbMBZRHSCBZ.UseVisualStyleBackColor = true;
            this.cbMBZRHSCBZ.VisibleExpr = null;
            // 
            // cbJHCBHSCBZ
            // 
            this.cbJHCBHSCBZ.AutoSize = true;
            this.cbJHCBHSCBZ.DataSource = this.dsOrgOption;
            this.cbJHCBHSCBZ.EnableExpr = null;
            this.cbJHCBHSCBZ.FieldName = "SGBZJHCBHSTZ";
            this.cbJHCBHSCBZ.Location = new System.Drawing.Point(15, 177);
            this.cbJHCBHSCBZ.Name = "cbJHCBHSCBZ";
            this.cbJHCBHSCBZ.Size = new System.Drawing.Size(120, 16);
            this.cbJHCBHSCBZ.TabIndex = 3;
            this.cbJHCBHSCBZ.Text = "计划成本核算台帐";
            this.cbJHCBHSCBZ.UseVisualStyleBackColor = true;
            this.cbJHCBHSCBZ.VisibleExpr = null;
            // 
            // gbYXZXSRCBZ
            // 
            this.gbYXZXSRCBZ.Controls.Add(this.cbJHCBHSCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbJXSBCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbLWFBCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbMBZRHSCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbZYFBCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbSRHSCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbQTFYCBZ);
            this.gbYXZXSRCBZ.Controls.Add(this.cbWZCBZ);
            this.gbYXZXSRCBZ.Location = new System.Drawing.Point(15, 16);
            this.gbYXZXSRCBZ.Name = "gbYXZXSRCBZ";
            this.gbYXZXSRCBZ.Size = new System.Drawing.Size(226, 287);
            this.gbYXZXSRCBZ.TabIndex = 4;
            this.gbYXZXSRCBZ.TabStop = false;
            this.gbYXZXSRCBZ.Text = "允许自行输入的成本帐";
            // 
            // gbJDJHBZFS
            // 
            this.gbJDJHBZFS.ColumnCount = 1;
            this.gbJDJHBZFS.DataSource = this.dsOrgOption;
            this.gbJDJHBZFS.EnableExpr = null;
            this.gbJDJHBZFS.FieldName = "JDJHBZFS";
            this.gbJDJHBZFS.Location = new System.Drawing.Point(251, 215);
            this.gbJDJHBZFS.Name = "gbJDJHBZFS";
            this.gbJDJHBZFS.SelectedIndex = -1;
            this.gbJDJHBZFS.Size = new System.Drawing.Size(255, 88);
            this.gbJDJHBZFS.TabIndex = 5;
            this.gbJDJHBZFS.TabStop = false;
            this.gbJDJHBZFS.Text = "进度计划的编辑方式";
            this.gbJDJHBZFS.VisibleExpr = null;
            // 
            // GEPSJGCSSZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.gbJDJHBZFS);
            this.Controls.Add(this.gbYXZXSRCBZ);
            this.Controls.Add(this.pnlComment);
            this.Controls.Add(this.rgBWSRXS);
            this.Controls.Add(this.rgJFBLXS);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "GEPSJGCSSZDetailFrame";
            this.Size = new System.Drawing.Size(640, 453);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgJFBLXS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgBWSRXS)).EndInit();
            this.pnlComment.ResumeLayout(false);
            this.pnlComment.PerformLayout();
            this.gbYXZXSRCBZ.ResumeLayout(false);
            this.gbYXZXSRCBZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbJDJHBZFS)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }

}
