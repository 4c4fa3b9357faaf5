using Braletor.GSP.WinForm.Actions;
namespace Braletor.GEPS.Business.Editors
{
    partial class GEPSJFFSPopupFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.CheckBox cbGCLJFFS;
        public System.Windows.Forms.CheckBox cbYZJFFS;
        public System.Windows.Forms.CheckBox cbRZJFFS;
        private System.Windows.Forms.GroupBox gbJFFS;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private ActionList alJFFS;
        private GSPAction acOK;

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
            this.gbJFFS = new System.Windows.Forms.GroupBox();
            this.cbGCLJFFS = new System.Windows.Forms.CheckBox();
            this.cbYZJFFS = new System.Windows.Forms.CheckBox();
            this.cbRZJFFS = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.alJFFS = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acOK = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.gbJFFS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alJFFS)).BeginInit();
            this.SuspendLayout();
            // 
            // gbJFFS
            // 
            this.gbJFFS.Controls.Add(this.cbGCLJFFS);
            this.gbJFFS.Controls.Add(this.cbYZJFFS);
            this.gbJFFS.Controls.Add(this.cbRZJFFS);
            this.gbJFFS.Location = new System.Drawing.Point(16, 12);
            this.gbJFFS.Name = "gbJFFS";
            this.gbJFFS.Size = new System.Drawing.Size(230, 99);
            this.gbJFFS.TabIndex = 0;
            this.gbJFFS.TabStop = false;
            this.gbJFFS.Text = "计费方式";
            // 
            // cbGCLJFFS
            // 
            this.cbGCLJFFS.AutoSize = true;
            this.cbGCLJFFS.Location = new System.Drawing.Point(21, 64);
            this.cbGCLJFFS.Name = "cbGCLJFFS";
            this.cbGCLJFFS.Size = new System.Drawing.Size(60, 16);
            this.cbGCLJFFS.TabIndex = 2;
            this.cbGCLJFFS.Text = "工程量";
            this.cbGCLJFFS.UseVisualStyleBackColor = true;
            // 
            // cbYZJFFS
            // 
            this.cbYZJFFS.AutoSize = true;
            this.cbYZJFFS.Location = new System.Drawing.Point(21, 42);
            this.cbYZJFFS.Name = "cbYZJFFS";
            this.cbYZJFFS.Size = new System.Drawing.Size(48, 16);
            this.cbYZJFFS.TabIndex = 1;
            this.cbYZJFFS.Text = "月租";
            this.cbYZJFFS.UseVisualStyleBackColor = true;
            // 
            // cbRZJFFS
            // 
            this.cbRZJFFS.AutoSize = true;
            this.cbRZJFFS.Location = new System.Drawing.Point(21, 20);
            this.cbRZJFFS.Name = "cbRZJFFS";
            this.cbRZJFFS.Size = new System.Drawing.Size(48, 16);
            this.cbRZJFFS.TabIndex = 0;
            this.cbRZJFFS.Text = "日租";
            this.cbRZJFFS.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.alJFFS.SetAction(this.btnOk, this.acOK);
            this.btnOk.Location = new System.Drawing.Point(90, 126);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(171, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // alJFFS
            // 
            this.alJFFS.Actions.Add(this.acOK);
            this.alJFFS.ContainerControl = this;
            this.alJFFS.ImageList = null;
            this.alJFFS.Name = "alJFFS";
            this.alJFFS.Owner = this;
            // 
            // acOK
            // 
            this.acOK.EnableExpr = null;
            this.acOK.Name = "gspAction1";
            this.acOK.Owner = this;
            this.acOK.Text = "确定";
            this.acOK.VisibleExpr = null;
            this.acOK.Executing += new System.EventHandler(this.acOK_Executing);
            this.acOK.Updating += new System.EventHandler(this.acOK_Updating);
            // 
            // GEPSJFFSPopupFrame
            // 
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbJFFS);
            this.MaximumSize = new System.Drawing.Size(262, 166);
            this.MinimumSize = new System.Drawing.Size(262, 166);
            this.Name = "GEPSJFFSPopupFrame";
            this.Size = new System.Drawing.Size(262, 166);
            this.gbJFFS.ResumeLayout(false);
            this.gbJFFS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alJFFS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
