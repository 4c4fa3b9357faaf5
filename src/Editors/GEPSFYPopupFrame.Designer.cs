namespace Braletor.GEPS.Business.Editors
{
    public class GEPSFYPopupFrame : Braletor.GEPS.ClientFramework.Editors.GEPSModuleGridMultiCheckBoxPopupFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GEPSFYPopupFrame() : base()
        {
            InitializeComponent();
        }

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
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).BeginInit();
            this.tbxToolDock.SuspendLayout();
            this.tbxToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandSelectAll, this.acSelectAll);
            this.alModule.SetAction(this.c1CommandDeSelectAll, this.acDeSelectAll);
            // 
            // ggData
            // 
            this.ggData.Size = new System.Drawing.Size(480, 291);
            // 
            // btnCancel
            // 
            this.alModule.SetAction(this.btnCancel, this.acCancel);
            // 
            // btnOK
            // 
            this.alModule.SetAction(this.btnOK, this.acOK);
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Size = new System.Drawing.Size(480, 291);
            // 
            // tbxToolDock
            // 
            this.tbxToolDock.Size = new System.Drawing.Size(480, 25);
            // 
            // tblData
            // 
            this.tblData.TableName = "CL_SHFJFZD";
            // 
            // tbxToolBar
            // 
            this.tbxToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1edtFocus,
            this.c1CLFocus,
            this.c1CLSelectAll,
            this.c1CLDeSelectAll});
            // 
            // c1CommandHolder
            // 
            this.c1CommandHolder.Commands.Add(this.c1CommandControlFocus);
            this.c1CommandHolder.Commands.Add(this.clCommandFocus);
            this.c1CommandHolder.Commands.Add(this.c1CommandSelectAll);
            this.c1CommandHolder.Commands.Add(this.c1CommandDeSelectAll);
            // 
            // clCommandFocus
            // 
            this.alModule.SetAction(this.clCommandFocus, this.acFocus);
            // 
            // smModule
            // 
            this.smModule.ModuleCode = "MODULE.ZD.SHFJF";
            // 
            // GEPSFYPopupFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "EDITOR.SHFJFZD.CHECK";
            this.ModuleCode = "MODULE.ZD.SHFJF";
            this.Name = "GEPSFYPopupFrame";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).EndInit();
            this.tbxToolDock.ResumeLayout(false);
            this.tbxToolBar.ResumeLayout(false);
            this.tbxToolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
