using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.Common
{
    partial class GEPSBillDJDetailFrame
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
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acSelectBill;
        protected Braletor.GSP.WinForm.Actions.GSPAction acBrowseBill;
        protected C1.Win.C1Command.C1Command C1SelectBill;
        protected C1.Win.C1Command.C1Command c1acDelete;
        protected C1.Win.C1Command.C1Command c1acBrowseBill;
        protected C1.Win.C1Command.C1CommandLink c1btnSelectBill;
        protected C1.Win.C1Command.C1CommandLink c1btnDelete;
        protected C1.Win.C1Command.C1CommandLink c1btnBrowseBill;
        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSBillDJDetailFrame));
            this.c1btnSelectBill = new C1.Win.C1Command.C1CommandLink();
            this.C1SelectBill = new C1.Win.C1Command.C1Command();
            this.acSelectBill = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acBrowseBill = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1acDelete = new C1.Win.C1Command.C1Command();
            this.c1btnBrowseBill = new C1.Win.C1Command.C1CommandLink();
            this.c1acBrowseBill = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.BeginBindEvents += new Braletor.GSP.WinForm.Grids.GSPDBCustomGrid.GSPGridNotifyHandler(this.ggBillDetail_BeginBindEvents);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectBill,
            this.c1btnDelete,
            this.c1btnBrowseBill});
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

            this.pmBillDetail.VisualStyleBase = (C1.Win.C1Command.VisualStyle)11;
            
            // 
            // acExportExcel
            // 
            this.acExportExcel.VisibleExpr = "false";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectBill);
            this.alModuleDetail.Actions.Add(this.acBrowseBill);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.C1SelectBill);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            // 
            // c1btnSelectBill
            // 
            this.c1btnSelectBill.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnSelectBill.Command = this.C1SelectBill;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            // 
            // C1SelectBill
            // 
            this.C1SelectBill.Image = ((System.Drawing.Image)(resources.GetObject("C1SelectBill1.Image")));
            this.C1SelectBill.Name = "C1SelectBill";
            this.C1SelectBill.Text = "选择单据";
            // 
            // acSelectBill
            // 
            this.acSelectBill.EnableExpr = "@dsModule.CanModify";
            this.acSelectBill.Image = ((System.Drawing.Image)(resources.GetObject("acSelectBill.Image")));
            this.acSelectBill.ImageIndex = 20;
            this.acSelectBill.Name = "acSelectBill";
            this.acSelectBill.Owner = this;
            this.acSelectBill.Text = "选择单据";
            this.acSelectBill.ToolTipText = "选择单据";
            this.acSelectBill.VisibleExpr = null;
            this.acSelectBill.Executing += new System.EventHandler(this.acSelectBillExecute);
            // 
            // acBrowseBill
            // 
            this.acBrowseBill.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseBill.Image")));
            this.acBrowseBill.ImageIndex = 61;
            this.acBrowseBill.Name = "acBrowseBill";
            this.acBrowseBill.Owner = this;
            this.acBrowseBill.Text = "查看单据";
            this.acBrowseBill.ToolTipText = "查看单据";
            this.acBrowseBill.VisibleExpr = null;
            this.acBrowseBill.Executing += new System.EventHandler(this.acBrowseBillExecute);
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnDelete.Command = this.c1acDelete;
            this.c1btnDelete.SortOrder = 1;
            this.c1btnDelete.Text = "删除单据";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            // 
            // c1acDelete
            // 
            this.c1acDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acDelete.Image")));
            this.c1acDelete.Name = "c1acDelete";
            this.c1acDelete.Text = "删除";
            // 
            // c1btnBrowseBill
            // 
            this.c1btnBrowseBill.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnBrowseBill.Command = this.c1acBrowseBill;
            this.c1btnBrowseBill.SortOrder = 2;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            // 
            // c1acBrowseBill
            // 
            this.c1acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("c1acBrowseBill1.Image")));
            this.c1acBrowseBill.Name = "c1acBrowseBill";
            this.c1acBrowseBill.Text = "查看单据";
            // 
            // GEPSBillDJDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSBillDJDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
