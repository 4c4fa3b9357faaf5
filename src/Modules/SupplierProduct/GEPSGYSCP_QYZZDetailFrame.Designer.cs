using System;
using System.Drawing;
using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.SupplierProduct
{
    partial class GEPSGYSCP_QYZZDetailFrame
    {
        private System.ComponentModel.IContainer components = null;
        protected internal GSPAction acBrowseWJ;
        private C1CommandLink c1btnAdd;
        private C1CommandLink c1btnDelete;
        private C1CommandLink c1btnBrowseWJ;
        private C1Command c1CommandacAdd;
        private C1Command c1CommandacDelete;
        private C1Command c1CommandacBrowseWJ;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGYSCP_QYZZDetailFrame));
            this.acBrowseWJ = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandacAdd = new C1.Win.C1Command.C1Command();
            this.c1CommandacDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandacBrowseWJ = new C1.Win.C1Command.C1Command();
            this.c1btnAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1btnBrowseWJ = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "QYZZ.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnBrowseWJ});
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
            this.tblBillDetail.TableName = "HZDW_CPZZ";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "HZDWCPID = @dsBillList.HZDWCPID";
            // 
            // acAdd
            // 
            this.acAdd.Text = "增加资质文件";
            this.acAdd.ToolTipText = "增加资质文件";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除资质文件";
            this.acDelete.ToolTipText = "删除资质文件";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBrowseWJ);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacBrowseWJ);
            // 
            // acBrowseWJ
            // 
            this.acBrowseWJ.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acBrowseWJ.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseWJ.Image")));
            this.acBrowseWJ.ImageIndex = 37;
            this.acBrowseWJ.Name = "acBrowseWJ";
            this.acBrowseWJ.Owner = this;
            this.acBrowseWJ.Text = "查看资质文件";
            this.acBrowseWJ.VisibleExpr = null;
            // 
            // c1CommandacAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandacAdd, this.acAdd);
            this.c1CommandacAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacAdd.Image")));
            this.c1CommandacAdd.Name = "c1CommandacAdd";
            this.c1CommandacAdd.Text = "增加资质文件";
            // 
            // c1CommandacDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandacDelete, this.acDelete);
            this.c1CommandacDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacDelete.Image")));
            this.c1CommandacDelete.Name = "c1CommandacDelete";
            this.c1CommandacDelete.Text = "删除资质文件";
            // 
            // c1CommandacBrowseWJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandacBrowseWJ, this.acBrowseWJ);
            this.c1CommandacBrowseWJ.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacBrowseWJ.Image")));
            this.c1CommandacBrowseWJ.Name = "c1CommandacBrowseWJ";
            this.c1CommandacBrowseWJ.Text = "查看资质文件";
            this.acBrowseWJ.Executing += new System.EventHandler(this.acBrowseWJ_Executing);
            // 
            // c1btnAdd
            // 
            this.c1btnAdd.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnAdd.Command = this.c1CommandacAdd;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnDelete.Command = this.c1CommandacDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1btnBrowseWJ
            // 
            this.c1btnBrowseWJ.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text)));
            this.c1btnBrowseWJ.Command = this.c1CommandacBrowseWJ;
            this.c1btnBrowseWJ.SortOrder = 2;
            // 
            // GEPSGYSCP_QYZZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSGYSCP_QYZZDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
