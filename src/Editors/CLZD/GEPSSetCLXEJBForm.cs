/*
 * Shows a small modal dialog for choosing a limit level (no limit, must limit or optional limit)
 * and whether subcategories count, then writes that level into the XEJB field of matching records.
 * Execute builds a filter expression from the checkbox and maps the checked radio button to 0, 1
 * or 2. It then applies the level to each record in the master table and in the current material
 * table whose expression is true and whose BZJGID equals the given organization ID. A cancelled
 * dialog changes nothing, and the return value says whether OK was pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.Business.Editors.CLZD
{
    public class GEPSSetCLXEJBForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 设置类别下所有材料配置限额级别。
        /// </summary>
        /// <param name="aCLLBID">材料类别ID。</param>
        /// <param name="aOrgID">组织机构的ID。</param>
        /// <param name="aDataMaster">主数据集。</param>
        /// <param name="aAllData">当前材料数据集。</param>
        public static bool Execute(int aCLLBID, int aOrgID,  IGSPTable aDataMaster, IGSPTable aAllData)
        {
            string dStr = string.Empty;
            int dKLines = 0;

            bool result = false;
            using (GEPSSetCLXEJBForm dFrm = new GEPSSetCLXEJBForm())
            {
                // ShowDialog blocks until a button sets DialogResult. The using block keeps the
                // form alive while its controls are read below and disposes it afterwards.
                result = dFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                if (result)
                {
                    // With the checkbox set, a record matches its own category or any descendant
                    // through the CLLBPID parent link. For example, aCLLBID 5 gives
                    // "IsChildRecord(~CLLBID.CLLBPID, 5) or (CLLBID = 5)".
                    if(dFrm.cbIncludeChild.Checked)
                        dStr = string.Format("IsChildRecord(~CLLBID.CLLBPID, {0}) or (CLLBID = {0})", aCLLBID);
                    else
                        dStr = string.Format("CLLBID = {0}", aCLLBID);
                    // If none of the three buttons were checked, dKLines would keep its initial 0.
                    if(dFrm.rbNoLimit.Checked)
                        dKLines = 0;
                    else if(dFrm.rbMustLimit.Checked)
                        dKLines = 1;
                    else if(dFrm.rbOptionalLimit.Checked)
                        dKLines = 2;


                    // Both tables get the same filter and organization test. The master table is
                    // updated first, then the current data.
                    for (int i = 0; i < aDataMaster.RecordCount; ++i)
                    {
                        IGSPRecord dRec = aDataMaster.GetRecords(i);
                        if(dRec.EvalExpr(dStr).AsBoolean && dRec.GetAsInteger("BZJGID") == aOrgID)
                            dRec.SetAsInteger("XEJB", dKLines);
                    }
                   for (int i = 0; i < aAllData.RecordCount; ++i)
                   {
                        IGSPRecord dRec = aAllData.GetRecords(i);
                        if (dRec.EvalExpr(dStr).AsBoolean && dRec.GetAsInteger("BZJGID") == aOrgID)
                            dRec.SetAsInteger("XEJB", dKLines);
                   }
                }
            }
            return result;

        }

        /// <summary>
        /// Setting DialogResult closes the modal form and makes ShowDialog in Execute return OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private IContainer components;
        private GroupBox groupBox1;
        private RadioButton rbOptionalLimit;
        private RadioButton rbMustLimit;
        private RadioButton rbNoLimit;
        private Button btnCancel;
        private Button btnOk;
        private CheckBox cbIncludeChild;


        public GEPSSetCLXEJBForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.rbOptionalLimit = new RadioButton();
            this.rbMustLimit = new RadioButton();
            this.rbNoLimit = new RadioButton();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.cbIncludeChild = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbOptionalLimit);
            this.groupBox1.Controls.Add(this.rbMustLimit);
            this.groupBox1.Controls.Add(this.rbNoLimit);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(267, 102);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设置当前类别下所有材料";
            // 
            // rbOptionalLimit
            // 
            this.rbOptionalLimit.AutoSize = true;
            this.rbOptionalLimit.Location = new Point(6, 73);
            this.rbOptionalLimit.Name = "rbOptionalLimit";
            this.rbOptionalLimit.Size = new Size(71, 16);
            this.rbOptionalLimit.TabIndex = 3;
            this.rbOptionalLimit.Text = "可以限额";
            this.rbOptionalLimit.UseVisualStyleBackColor = true;
            // 
            // rbMustLimit
            // 
            this.rbMustLimit.AutoSize = true;
            this.rbMustLimit.Location = new Point(6, 51);
            this.rbMustLimit.Name = "rbMustLimit";
            this.rbMustLimit.Size = new Size(71, 16);
            this.rbMustLimit.TabIndex = 2;
            this.rbMustLimit.Text = "必须限额";
            this.rbMustLimit.UseVisualStyleBackColor = true;
            // 
            // rbNoLimit
            // 
            this.rbNoLimit.AutoSize = true;
            this.rbNoLimit.Checked = true;
            this.rbNoLimit.Location = new Point(6, 29);
            this.rbNoLimit.Name = "rbNoLimit";
            this.rbNoLimit.Size = new Size(59, 16);
            this.rbNoLimit.TabIndex = 1;
            this.rbNoLimit.TabStop = true;
            this.rbNoLimit.Text = "不限额";
            this.rbNoLimit.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(204, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(123, 142);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // cbIncludeChild
            // 
            this.cbIncludeChild.AutoSize = true;
            this.cbIncludeChild.Location = new Point(18, 120);
            this.cbIncludeChild.Name = "cbIncludeChild";
            this.cbIncludeChild.Size = new Size(84, 16);
            this.cbIncludeChild.TabIndex = 3;
            this.cbIncludeChild.Text = "包含子类别";
            this.cbIncludeChild.UseVisualStyleBackColor = true;
            // 
            // GEPSSetCLXEJBForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(291, 178);
            this.Controls.Add(this.cbIncludeChild);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GEPSSetCLXEJBForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "设置限额级别";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
