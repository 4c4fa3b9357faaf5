namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    partial class GEPSZLJXJSD_ZLMXFrame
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
            System.ComponentModel.ComponentResourceManager c1CommandHolder_Actions_resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLJXJSD_ZLMXFrame));
            this.tblDJMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwDJMX = new Braletor.GSP.WinForm.GSPView();
            this.c1btnSelect = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelect = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "ZLMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelect,
            this.c1btnDelete});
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
            this.tblBillDetail.TableName = "JX_ZLJSD_ZLMX";
            // 
            // acDelete
            // 
            this.acDelete.AutoExecuteTarget = false;
            this.acDelete.Executing += new System.EventHandler(this.acDeleteExecuting);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // tblDJMX
            // 
            this.tblDJMX.Database = null;
            this.tblDJMX.Name = "tblDJMX";
            this.tblDJMX.Owner = this;
            this.tblDJMX.TableName = "JX_ZLJSD_DJMX";
            // 
            // vwDJMX
            // 
            this.vwDJMX.Filter = "BillID = @dsBillList.ID";
            this.vwDJMX.Name = "vwDJMX";
            this.vwDJMX.Owner = this;
            this.vwDJMX.Table = this.tblDJMX;
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnSelect.Command = this.c1CommandSelect;
            this.c1btnSelect.Text = "选择租赁机械设备";
            //
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(c1CommandHolder_Actions_resources.GetObject("c1Command1.Image")));
            this.c1CommandSelect.Name = "c1CommandSelect";
            this.c1CommandSelect.Text = "选择租赁机械设备";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            this.c1btnDelete.Text = "删除机械设备";
            //
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(c1CommandHolder_Actions_resources.GetObject("c1Command2.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.Image = ((System.Drawing.Image)(c1CommandHolder_Actions_resources.GetObject("acSelect.Image")));
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择租赁机械设备";
            this.acSelect.VisibleExpr = null;
            this.acSelect.Executing += new System.EventHandler(this.acSelect_Executing);
            // 
            // GEPSZLJXJSD_ZLMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZLJXJSD_ZLMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private Braletor.GSP.WinForm.GSPTable tblDJMX;
        private Braletor.GSP.WinForm.GSPView vwDJMX;
    }
}
