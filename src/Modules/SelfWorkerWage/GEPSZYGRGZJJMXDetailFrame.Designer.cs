namespace Braletor.GEPS.Business.Modules.SelfWorkerWage
{
    /// <summary>
    /// 人员工资表明细页
    /// </summary>
	partial class GEPSZYGRGZJJMXDetailFrame
	{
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZYGRGZJJMXDetailFrame));
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acImport = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandSelect = new C1.Win.C1Command.C1Command();
            this.c1CommandImport = new C1.Win.C1Command.C1Command();
            this.c1btnSlect = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btnImport = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "JJMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSlect,
            this.c1btnDelete,
            this.c1btnImport});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1ImportExcel.Image")));
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "RY_GZD_JJMX";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除人员";
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acImport);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImport);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((System.Drawing.Image)(resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 21;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择人员";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += new System.EventHandler(this.acSelect_Executing);
            // 
            // acImport
            // 
            this.acImport.EnableExpr = "@dsModule.CanModify";
            this.acImport.Image = ((System.Drawing.Image)(resources.GetObject("acImport.Image")));
            this.acImport.ImageIndex = 87;
            this.acImport.Name = "acImport";
            this.acImport.Owner = this;
            this.acImport.Text = "从Excel导入";
            this.acImport.VisibleExpr = null;
            this.acImport.Executing += new System.EventHandler(this.acImport_Executing);
            // 
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1Select.Image")));
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择人员";
            // 
            // c1CommandImport
            // 
            this.alModuleDetail.SetAction(this.c1CommandImport, this.acImport);
            this.c1CommandImport.Image = ((System.Drawing.Image)(resources.GetObject("c1Import.Image")));
            this.c1CommandImport.Name = "c1CommandImport";
            this.c1CommandImport.Text = "从Excel导入";
            // 
            // c1btnSlect
            // 
            this.c1btnSlect.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnSlect.Command = this.c1CommandSelect;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1Delete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除人员";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1btnImport
            // 
            this.c1btnImport.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnImport.Command = this.c1CommandImport;
            this.c1btnImport.SortOrder = 2;
            // 
            // GEPSZYGRGZJJMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSZYGRGZJJMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #region 组件设计器生成的变量

        private Braletor.GSP.WinForm.Actions.GSPAction acSelect;
        private Braletor.GSP.WinForm.Actions.GSPAction acImport;
        private C1.Win.C1Command.C1Command c1CommandSelect;
        private C1.Win.C1Command.C1Command c1CommandImport;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1btnSlect;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1CommandLink c1btnImport;
        #endregion
    }
}
