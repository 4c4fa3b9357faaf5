/*
 * Adds only a context menu to the grid detail frame: cmDetail is attached to the inherited
 * ggDetail grid and registered in the inherited c1chModuleDetail, while the grid and its data come
 * from GEPSQueryGridDetailFrame.
 */
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Templates.Module;
using C1.Win.C1Command;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.CLSJZ
{
    [ToolboxItem(false)]
    public class GEPSWZTZLBMXDetailFrame : GEPSQueryGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private C1ContextMenuPlus cmDetail;

        public GEPSWZTZLBMXDetailFrame()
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

        private void InitializeComponent()
        {
            this.cmDetail = new C1ContextMenuPlus();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggDetail, this.cmDetail);
            this.c1chModuleDetail.Commands.Add(this.cmDetail);
            // 
            // cmDetail
            // 
            this.cmDetail.Name = "cmDetail";
            this.cmDetail.Tag = null;
            this.cmDetail.VisualStyleBase = VisualStyle.Office2010Blue;
            // 
            // GEPSWZTZLBMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSWZTZLBMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
