namespace Braletor.GEPS.Business.Editors.DW
{
    partial class GEPSDWSingleSelectDetailFrame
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

        private void InitializeComponent()
        {
            this.pnlOnlyBJG = new System.Windows.Forms.Panel();
            this.chkOnlyBJG = new Braletor.GSP.WinForm.GSPDBCheckBox();
            this.pnlData.SuspendLayout();
            this.pnlOnlyBJG.SuspendLayout();
            this.SuspendLayout();
            // 
            // ggData
            // 
            this.ggData.Location = new System.Drawing.Point(0, 27);
            this.ggData.Size = new System.Drawing.Size(320, 213);
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.pnlOnlyBJG);
            this.pnlData.Controls.SetChildIndex(this.pnlOnlyBJG, 0);
            this.pnlData.Controls.SetChildIndex(this.ggData, 0);
            // 
            // pnlOnlyBJG
            // 
            this.pnlOnlyBJG.Controls.Add(this.chkOnlyBJG);
            this.pnlOnlyBJG.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOnlyBJG.Location = new System.Drawing.Point(0, 0);
            this.pnlOnlyBJG.Name = "pnlOnlyBJG";
            this.pnlOnlyBJG.Size = new System.Drawing.Size(320, 27);
            this.pnlOnlyBJG.TabIndex = 1;
            // 
            // chkOnlyBJG
            // 
            this.chkOnlyBJG.AutoSize = true;
            this.chkOnlyBJG.DataSource = null;
            this.chkOnlyBJG.EnableExpr = null;
            this.chkOnlyBJG.FieldName = null;
            this.chkOnlyBJG.Location = new System.Drawing.Point(13, 4);
            this.chkOnlyBJG.Name = "chkOnlyBJG";
            this.chkOnlyBJG.Size = new System.Drawing.Size(108, 16);
            this.chkOnlyBJG.TabIndex = 0;
            this.chkOnlyBJG.Text = "只显示本层使用";
            this.chkOnlyBJG.UseVisualStyleBackColor = true;
            this.chkOnlyBJG.VisibleExpr = null;
            // 
            // GEPSDWSingleSelectDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSDWSingleSelectDetailFrame";
            this.pnlData.ResumeLayout(false);
            this.pnlOnlyBJG.ResumeLayout(false);
            this.pnlOnlyBJG.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOnlyBJG;
        private Braletor.GSP.WinForm.GSPDBCheckBox chkOnlyBJG;
    }
}
