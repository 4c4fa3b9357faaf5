namespace Braletor.GEPS.Business.Modules.GYSML
{
    partial class GEPSHZDW_SSLBDetailFrame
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHZDW_SSLBDetailFrame));
            this.c1CommandLinkSelectLB = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectLB = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete2 = new C1.Win.C1Command.C1Command();
            this.acSelectLB = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.TableName = "HZDW_LB";
            // 
            // vwModuleDetail
            // 
            this.vwModuleDetail.Filter = "HZDWID=@dsList.HZDWID";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            // 
            // ggModuleDetail
            // 
            this.ggModuleDetail.PersistentValue = "SSLB.GSF";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Text = "删除所属类别";
            // 
            // tbxDetailPopupMenu
            // 
            this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "@dsModule.CanModify and (@dsModuleDetail.HZDWLBID <> @dsGYSLB.HZDWLBID)";
            this.acDelete.Text = "删除所属类别";
            this.acDelete.Updating += new System.EventHandler(this.acDelete_Updating);
            // 
            // tbxDetailToolbar
            // 
            this.tbxDetailToolbar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectLB,
            this.c1CommandLinkDelete});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectLB);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectLB);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete2);
            // 
            // c1CommandLinkSelectLB
            // 
            this.c1CommandLinkSelectLB.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkSelectLB.Command = this.c1CommandSelectLB;
            // 
            // c1CommandSelectLB
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectLB, this.acSelectLB);
            this.c1CommandSelectLB.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectLB.Image")));
            this.c1CommandSelectLB.Name = "c1CommandSelectLB";
            this.c1CommandSelectLB.Text = "选择所属类别";
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkDelete.Command = this.c1CommandDelete2;
            this.c1CommandLinkDelete.SortOrder = 1;
            // 
            // c1CommandDelete2
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete2, this.acDelete);
            this.c1CommandDelete2.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete2.Image")));
            this.c1CommandDelete2.Name = "c1CommandDelete2";
            this.c1CommandDelete2.Text = "删除所属类别";
            // 
            // acSelectLB
            // 
            this.acSelectLB.EnableExpr = "@dsModule.CanModify and not IsNull(@dsList)";
            this.acSelectLB.Image = ((System.Drawing.Image)(resources.GetObject("acSelectLB.Image")));
            this.acSelectLB.ImageIndex = 21;
            this.acSelectLB.Name = "acSelectLB";
            this.acSelectLB.Owner = this;
            this.acSelectLB.Text = "选择所属类别";
            this.acSelectLB.VisibleExpr = null;
            // 
            // GEPSHZDW_SSLBDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHZDW_SSLBDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectLB;
        private C1.Win.C1Command.C1Command c1CommandSelectLB;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectLB;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        private C1.Win.C1Command.C1Command c1CommandDelete2;
    }
}
