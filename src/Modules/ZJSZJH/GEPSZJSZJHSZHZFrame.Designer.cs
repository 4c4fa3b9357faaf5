#pragma warning disable 1591, 1587

namespace Braletor.GEPS.Business.Modules.ZJSZJH {
    partial class GEPSZJSZJHSZHZFrame {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZJSZJHSZHZFrame));
            this.acSum = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandSum = new C1.Win.C1Command.C1Command();
            this.c1btnSum = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSum});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "ZJ_SZJH_SZHZ";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSum);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSum);
            // 
            // acSum
            // 
            this.acSum.EnableExpr = "@dsModule.CanModify";
            this.acSum.Image = ((System.Drawing.Image)(resources.GetObject("acSum.Image")));
            this.acSum.ImageIndex = 46;
            this.acSum.Name = "acSum";
            this.acSum.Owner = this;
            this.acSum.Text = "自动汇总";
            this.acSum.VisibleExpr = null;
            this.acSum.Executing += new System.EventHandler(this.acSum_Executing);
            this.alModuleDetail.SetAction(this.c1CommandSum, this.acSum);
            // 
            // c1CommandSum
            // 
            this.c1CommandSum.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSum.Image")));
            this.c1CommandSum.Name = "c1CommandSum";
            this.c1CommandSum.Text = "自动汇总";
            // 
            // c1btnSum
            // 
            this.c1btnSum.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSum.Command = this.c1CommandSum;
            // 
            // GEPSZJSZJHSZHZFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZJSZJHSZHZFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Braletor.GSP.WinForm.Actions.GSPAction acSum;
        private C1.Win.C1Command.C1Command c1CommandSum;
        private C1.Win.C1Command.C1CommandLink c1btnSum;
    }
}
