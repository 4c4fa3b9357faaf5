namespace Braletor.GEPS.Business.Filters
{
    partial class GEPSCBKMXSJBFilterDetailFrame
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
            this.gbKMXSJB = new System.Windows.Forms.GroupBox();
            this.edtKMXSJB = new Braletor.GSP.WinForm.GSPDBSpinEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            this.gbKMXSJB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtKMXSJB)).BeginInit();
            this.SuspendLayout();
            // 
            // gbKMXSJB
            // 
            this.gbKMXSJB.Controls.Add(this.edtKMXSJB);
            this.gbKMXSJB.Controls.Add(this.label1);
            this.gbKMXSJB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbKMXSJB.Location = new System.Drawing.Point(0, 0);
            this.gbKMXSJB.Name = "gbKMXSJB";
            this.gbKMXSJB.Size = new System.Drawing.Size(229, 81);
            this.gbKMXSJB.TabIndex = 0;
            this.gbKMXSJB.TabStop = false;
            this.gbKMXSJB.Text = "科目显示级别";
            // 
            // edtKMXSJB
            // 
            this.edtKMXSJB.DataSource = null;
            this.edtKMXSJB.DisplayExpr = null;
            this.edtKMXSJB.EnableExpr = null;
            this.edtKMXSJB.FieldName = null;
            this.edtKMXSJB.Location = new System.Drawing.Point(70, 24);
            this.edtKMXSJB.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edtKMXSJB.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtKMXSJB.Name = "edtKMXSJB";
            this.edtKMXSJB.ReadOnlyExpr = null;
            this.edtKMXSJB.Size = new System.Drawing.Size(83, 21);
            this.edtKMXSJB.TabIndex = 1;
            this.edtKMXSJB.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtKMXSJB.VisibleExpr = null;
            this.edtKMXSJB.ValueChanged += new System.EventHandler(this.edtKMXSJB_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "显示到第                 级";
            // 
            // GEPSCBKMXSJBFilterDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbKMXSJB);
            this.Name = "GEPSCBKMXSJBFilterDetailFrame";
            this.Size = new System.Drawing.Size(229, 81);
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            this.gbKMXSJB.ResumeLayout(false);
            this.gbKMXSJB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtKMXSJB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbKMXSJB;
        private System.Windows.Forms.Label label1;
        private Braletor.GSP.WinForm.GSPDBSpinEdit edtKMXSJB;
    }
}
