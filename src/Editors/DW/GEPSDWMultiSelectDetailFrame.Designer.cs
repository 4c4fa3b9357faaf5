namespace Braletor.GEPS.Business.Editors.DW
{
    partial class GEPSDWMultiSelectDetailFrame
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
            ((System.ComponentModel.ISupportInitialize)(this.sccData)).BeginInit();
            this.sccData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alSelectDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CHSelect)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.pnlSelection.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.pnlOnlyBJG.SuspendLayout();
            this.SuspendLayout();
            // 
            // sccData
            // 
            // 
            // sccData.Panel1
            // 
            this.sccData.Panel1.Controls.Add(this.pnlOnlyBJG);
            // 
            // pmSelect
            // 
            this.pmSelect.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiMoveIn,
            this.c1tbiMoveInAll});
            // 
            // c1CHSelect
            // 
            this.c1CHSelect.Commands.Add(this.pmSelect);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveIn);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveInAll);
            this.c1CHSelect.Commands.Add(this.pmRemove);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveOut);
            this.c1CHSelect.Commands.Add(this.c1CommandMoveOutAll);
            // 
            // pmRemove
            // 
            this.pmRemove.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiMoveOut,
            this.c1tbiMoveOutAll});
            // 
            // ggData
            // 
            this.ggData.Size = new System.Drawing.Size(480, 202);
            // 
            // ggResultData
            // 
            this.ggResultData.Size = new System.Drawing.Size(480, 209);
            // 
            // pnlData
            // 
            this.pnlData.Location = new System.Drawing.Point(0, 23);
            this.pnlData.Size = new System.Drawing.Size(480, 202);
            // 
            // pnlOnlyBJG
            // 
            this.pnlOnlyBJG.Controls.Add(this.chkOnlyBJG);
            this.pnlOnlyBJG.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOnlyBJG.Location = new System.Drawing.Point(0, 0);
            this.pnlOnlyBJG.Name = "pnlOnlyBJG";
            this.pnlOnlyBJG.Size = new System.Drawing.Size(480, 23);
            this.pnlOnlyBJG.TabIndex = 1;
            // 
            // chkOnlyBJG
            // 
            this.chkOnlyBJG.AutoSize = true;
            this.chkOnlyBJG.DataSource = null;
            this.chkOnlyBJG.EnableExpr = null;
            this.chkOnlyBJG.FieldName = null;
            this.chkOnlyBJG.Location = new System.Drawing.Point(10, 3);
            this.chkOnlyBJG.Name = "chkOnlyBJG";
            this.chkOnlyBJG.Size = new System.Drawing.Size(108, 16);
            this.chkOnlyBJG.TabIndex = 0;
            this.chkOnlyBJG.Text = "只显示本层使用";
            this.chkOnlyBJG.UseVisualStyleBackColor = true;
            this.chkOnlyBJG.VisibleExpr = null;
            // 
            // GEPSDWMultiSelectDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSDWMultiSelectDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.sccData)).EndInit();
            this.sccData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alSelectDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CHSelect)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.pnlSelection.ResumeLayout(false);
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
