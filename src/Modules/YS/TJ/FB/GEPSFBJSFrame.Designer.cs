namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    partial class GEPSFBJSFrame
    {

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
        }
    }
}
