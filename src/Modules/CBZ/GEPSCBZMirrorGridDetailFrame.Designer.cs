namespace Braletor.GEPS.Business.Modules.CBZ
{
    public partial class GEPSCBZMirrorGridDetailFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acCKCurKMHSDJ;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkCKCurKMHSDJ;
        protected internal C1.Win.C1Command.C1Command c1CommandCKCurKMHSDJ;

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
            this.acCKCurKMHSDJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkCKCurKMHSDJ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandCKCurKMHSDJ = new C1.Win.C1Command.C1Command();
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
            this.c1CommandLinkCKCurKMHSDJ});
            this.tbxDetail.Location = new System.Drawing.Point(0, 286);
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            // 
            // ggData
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            // 
            // c1ExportCommand
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acCKCurKMHSDJ);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKCurKMHSDJ);
            // 
            // acCKCurKMHSDJ
            // 
            this.acCKCurKMHSDJ.EnableExpr = "not IsNull(@dsData) and not @dsModule.DataChanged";
            this.acCKCurKMHSDJ.ImageIndex = 36;
            this.acCKCurKMHSDJ.Name = "acCKCurKMHSDJ";
            this.acCKCurKMHSDJ.Owner = this;
            this.acCKCurKMHSDJ.Text = "查看当前科目核算单据";
            this.acCKCurKMHSDJ.VisibleExpr = "not @dsModule.ManualMode";
            this.acCKCurKMHSDJ.Executing += new System.EventHandler(this.acCKCurKMHSDJ_Executing);
            this.acCKCurKMHSDJ.Updating += new System.EventHandler(this.acCKCurKMHSDJ_Updating);
            // 
            // c1CommandLinkCKCurKMHSDJ
            // 
            this.c1CommandLinkCKCurKMHSDJ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1CommandLinkCKCurKMHSDJ.Command = this.c1CommandCKCurKMHSDJ;
            // 
            // c1CommandCKCurKMHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKCurKMHSDJ, this.acCKCurKMHSDJ);
            this.c1CommandCKCurKMHSDJ.Name = "c1CommandCKCurKMHSDJ";
            this.c1CommandCKCurKMHSDJ.Text = "查看当前科目核算单据";
            // 
            // GEPSCBZMirrorGridDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCBZMirrorGridDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
