namespace Braletor.GEPS.Business.Modules.CLCZJSD
{
    partial class GEPSCZZZCLJSD_BSMXFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCZZZCLJSD_BSMXFrame));
            this.tblNewCL = new Braletor.GSP.WinForm.GSPTable();
            this.vwNewCL = new Braletor.GSP.WinForm.GSPView();
            this.c1CommandView = new C1.Win.C1Command.C1Command();
            this.acView = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "BSMX.GSF";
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
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_CZJSD_BSMX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acView);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);

            // 
            // tblNewCL
            // 
            this.tblNewCL.Database = null;
            this.tblNewCL.Name = "tblNewCL";
            this.tblNewCL.Owner = this;
            this.tblNewCL.TableName = "CL_CZJSD_NewCL";
            // 
            // vwNewCL
            // 
            this.vwNewCL.Filter = "CLCZJSDID = @dsBillList.ID";
            this.vwNewCL.Name = "vwNewCL";
            this.vwNewCL.Owner = this;
            this.vwNewCL.Table = this.tblNewCL;
            // 
            // c1CommandView
            // 
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandView.Name = "c1CommandView";
            this.c1CommandView.Text = "查看现场生成材料";
            // 
            // acView
            // 
            this.acView.EnableExpr = ((string)(null));
            this.acView.Image = ((System.Drawing.Image)(resources.GetObject("acView.Image")));
            this.acView.ImageIndex = 37;
            this.acView.Name = "acView";
            this.acView.Owner = this;
            this.acView.Text = "查看现场生成材料";
            this.acView.VisibleExpr = ((string)(null));
            this.acView.Executing += new System.EventHandler(this.acView_Executing);
            this.acView.Updating += new System.EventHandler(this.acView_Updating);
            // 
            // GEPSCZZZCLJSD_BSMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCZZZCLJSD_BSMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        protected internal Braletor.GSP.WinForm.GSPTable tblNewCL;
        protected internal Braletor.GSP.WinForm.GSPView vwNewCL;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acView;
        protected internal C1.Win.C1Command.C1Command c1CommandView;
    }
}
