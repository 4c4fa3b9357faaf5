namespace Braletor.GEPS.Business.Modules.GYSML
{
    partial class GEPSHZDW_QYZZDetailFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHZDW_QYZZDetailFrame));
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command1 = new C1.Win.C1Command.C1Command();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command2 = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.c1Command3 = new C1.Win.C1Command.C1Command();
            this.acBrowseWJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.gspView1 = new Braletor.GSP.WinForm.GSPView();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // vwModuleDetail
            // 
            this.vwModuleDetail.Filter = "HZDWID=@dsList.HZDWID";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Text = "增加资质文件";
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Text = "删除资质文件";
            //
            // tbxDetailPopupMenu
            //
            this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // acImportExcel
            // 
            this.acImportExcel.ExecuteInsertRecord += new Braletor.GSP.WinForm.Grids.GSPExecuteInsertExcelRecordEventHandler(this.acImportExcel_ExecuteInsertRecord);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggModuleDetail, this.tbxDetailPopupMenu);
            // 
            // ggModuleDetail
            // 
            this.ggModuleDetail.PersistentValue = "QYZZ.GSF";
            // 
            // tbxDetailToolbar
            // 
            this.tbxDetailToolbar.Border.BottomEdge = false;
            this.tbxDetailToolbar.Border.LeftEdge = false;
            this.tbxDetailToolbar.Border.RightEdge = false;
            this.tbxDetailToolbar.Border.TopEdge = false;
            this.tbxDetailToolbar.Border.Width = 0;
            this.tbxDetailToolbar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink4,
            this.c1CommandLink5,
            this.c1CommandLink6});
            // 
            // acAdd
            // 
            this.acAdd.EnableExpr = "@dsModule.CanModify and not IsNull(@dsList)";
            this.acAdd.Text = "增加资质文件";
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "@dsModule.CanModify and not IsNull(@dsList)";
            this.acDelete.Text = "删除资质文件";
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.TableName = "HZDW_ZZ";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBrowseWJ);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1Command1);
            this.c1chModuleDetail.Commands.Add(this.c1Command2);
            this.c1chModuleDetail.Commands.Add(this.c1Command3);
            // 
            // c1CommandLink4
            // 
            this.c1CommandLink4.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink4.Command = this.c1Command1;
            // 
            // c1Command1
            // 
            this.alModuleDetail.SetAction(this.c1Command1, this.acAdd);
            this.c1Command1.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1Command1.Name = "c1Command1";
            this.c1Command1.Text = "增加资质文件";
            // 
            // c1CommandLink5
            // 
            this.c1CommandLink5.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink5.Command = this.c1Command2;
            this.c1CommandLink5.SortOrder = 1;
            // 
            // c1Command2
            // 
            this.alModuleDetail.SetAction(this.c1Command2, this.acDelete);
            this.c1Command2.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1Command2.Name = "c1Command2";
            this.c1Command2.Text = "删除资质文件";
            // 
            // c1CommandLink6
            // 
            this.c1CommandLink6.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLink6.Command = this.c1Command3;
            this.c1CommandLink6.Delimiter = true;
            this.c1CommandLink6.SortOrder = 2;
            // 
            // c1Command3
            // 
            this.alModuleDetail.SetAction(this.c1Command3, this.acBrowseWJ);
            this.c1Command3.Image = ((System.Drawing.Image)(resources.GetObject("c1Command3.Image")));
            this.c1Command3.Name = "c1Command3";
            this.c1Command3.Text = "查看资质文件";
            // 
            // acBrowseWJ
            // 
            this.acBrowseWJ.EnableExpr = "not IsNull(@dsModuleDetail) and (@dsModuleDetail.FileID > 0)";
            this.acBrowseWJ.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseWJ.Image")));
            this.acBrowseWJ.ImageIndex = 36;
            this.acBrowseWJ.Name = "acBrowseWJ";
            this.acBrowseWJ.Owner = this;
            this.acBrowseWJ.Text = "查看资质文件";
            this.acBrowseWJ.VisibleExpr = null;
            this.acBrowseWJ.Executing += new System.EventHandler(this.acBrowseWJ_Executing);
            // 
            // gspView1
            // 
            this.gspView1.Filter = "";
            this.gspView1.Name = "gspView1";
            this.gspView1.Owner = this;
            this.gspView1.Table = null;
            // 
            // GEPSHZDW_QYZZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHZDW_QYZZDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected internal Braletor.GSP.WinForm.Actions.GSPAction acBrowseWJ;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink4;
        protected internal C1.Win.C1Command.C1Command c1Command1;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink5;
        protected internal C1.Win.C1Command.C1Command c1Command2;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLink6;
        protected internal C1.Win.C1Command.C1Command c1Command3;
        private Braletor.GSP.WinForm.GSPView gspView1;



    }
}
