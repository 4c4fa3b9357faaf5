namespace Braletor.GEPS.Business.Modules.Common
{
    partial class GEPSTZProcessForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbProcess = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pbProcess
            // 
            this.pbProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbProcess.Location = new System.Drawing.Point(0, 0);
            this.pbProcess.MarqueeAnimationSpeed = 10;
            this.pbProcess.Name = "pbProcess";
            this.pbProcess.Size = new System.Drawing.Size(893, 26);
            this.pbProcess.Step = 1;
            this.pbProcess.TabIndex = 0;
            // 
            // GEPSTZProcessForm
            // 
            this.ClientSize = new System.Drawing.Size(893, 26);
            this.ControlBox = false;
            this.Controls.Add(this.pbProcess);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GEPSTZProcessForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "processBar";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar pbProcess;
    }
}
