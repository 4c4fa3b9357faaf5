namespace Braletor.GEPS.Business.Modules
{
    partial class GEPSCLCKCLMXDetailFrame
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLCKCLMXDetailFrame));
            this.smUpdatePC = new Braletor.GEPS.Data.GEPSSubModel();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();

            // 
            // smUpdatePC
            // 
            this.smUpdatePC.ModuleCode = null;
            this.smUpdatePC.Name = "gepsSubModel1";
            this.smUpdatePC.Owner = this;
            this.smUpdatePC.PersistentValue = "UpdatePC.sml";


            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // acSelect
            // 
            this.acSelect.Text = "选择在库材料";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            // 
            // c1CommandSelect
            // 
            this.c1CommandSelect.Text = "选择在库材料";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "CLMX.GSF";
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect});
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
            this.tblBillDetail.TableName = "CL_CKD_MX";
            // 
            // GEPSCLCKCLMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSCLCKCLMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected Braletor.GEPS.Data.GEPSSubModel smUpdatePC;

    }
}
