namespace Braletor.GEPS.Business.Modules.JXJCD
{
    partial class GEPSJXJCDDetailFrame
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXJCDDetailFrame));
            this.acSelectNZJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectTJJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectZDJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkAdd,
            this.c1CommandLinkDelete,
            this.c1CommandLinkSpliter,
            this.c1CommandLinkSelect});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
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
            this.tblBillDetail.TableName = "JX_JCD_MX";
            // 
            // acAdd
            // 
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));
            this.acAdd.ImageIndex = 20;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectNZJX);
            this.alModuleDetail.Actions.Add(this.acSelectTJJX);
            this.alModuleDetail.Actions.Add(this.acSelectZDJX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSpliter);
            // 
            // acSelectNZJX
            // 
            this.acSelectNZJX.EnableExpr = "@dsModule.CanModify";
            this.acSelectNZJX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectNZJX.Image")));
            this.acSelectNZJX.ImageIndex = 20;
            this.acSelectNZJX.Name = "acSelectNZJX";
            this.acSelectNZJX.Owner = this;
            this.acSelectNZJX.Text = "选择内租机械设备";
            this.acSelectNZJX.VisibleExpr = "@dsBillList.LX=1";
            // 
            // acSelectTJJX
            // 
            this.acSelectTJJX.EnableExpr = null;
            this.acSelectTJJX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectTJJX.Image")));
            this.acSelectTJJX.ImageIndex = 20;
            this.acSelectTJJX.Name = "acSelectTJJX";
            this.acSelectTJJX.Owner = this;
            this.acSelectTJJX.Text = "选择调剂机械设备";
            this.acSelectTJJX.VisibleExpr = null;
            // 
            // acSelectZDJX
            // 
            this.acSelectZDJX.EnableExpr = null;
            this.acSelectZDJX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectZDJX.Image")));
            this.acSelectZDJX.ImageIndex = 20;
            this.acSelectZDJX.Name = "acSelectZDJX";
            this.acSelectZDJX.Owner = this;
            this.acSelectZDJX.Text = "选择字典机械设备";
            this.acSelectZDJX.VisibleExpr = null;
            // 
            // GEPSJXJCDDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXJCDDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GSP.WinForm.Actions.GSPAction acSelectNZJX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectTJJX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectZDJX;

    }
}
