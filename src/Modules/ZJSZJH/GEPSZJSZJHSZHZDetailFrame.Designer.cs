#pragma warning disable 1591, 1587

namespace Braletor.GEPS.Business.Modules.ZJSZJH {
    partial class GEPSZJSZJHSZHZDetailFrame {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZJSZJHSZHZDetailFrame));
            this.acSum = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandSum = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkSum = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSum});
            // 
            // tblData
            // 
            this.tblData.TableName = "OrgShow";
            // 
            // vpiData
            // 
            this.vpiData.Filter = "EXISTHZ";
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            // 
            // ggData
            // 
            this.ggData.PersistentValue = "Szhz.gsf";
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            // 
            // acExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSum);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSum);
            // 
            // acSum
            // 
            this.acSum.EnableExpr = "@dsModule.CanModify";
            this.acSum.Image = ((System.Drawing.Image)(resources.GetObject("acSum.Image")));
            this.acSum.ImageIndex = 46;
            this.acSum.Name = "gspAction1";
            this.acSum.Owner = this;
            this.acSum.Text = "自动汇总";
            this.acSum.ToolTipText = "自动汇总";
            this.acSum.VisibleExpr = null;
            this.acSum.Executing += new System.EventHandler(this.gspAction1_Executing);
            this.alModuleDetail.SetAction(this.c1CommandSum, this.acSum);
            // 
            // c1CommandSum
            // 
            this.c1CommandSum.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSum.Image")));
            this.c1CommandSum.Name = "c1CommandSum";
            this.c1CommandSum.Text = "自动汇总";
            // 
            // c1CommandLinkSum
            // 
            this.c1CommandLinkSum.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkSum.Command = this.c1CommandSum;
            // 
            // GEPSZJSZJHSZHZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZJSZJHSZHZDetailFrame";
            this.TableName = "OrgShow";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSum;
        private C1.Win.C1Command.C1Command c1CommandSum;
        private Braletor.GSP.WinForm.Actions.GSPAction acSum;
    }
}
