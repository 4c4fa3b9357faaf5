using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.CLWXJSD
{
    partial class GEPSCLWXJSD_DJMXFrame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;
        
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tblWXMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwWXMX = new Braletor.GSP.WinForm.GSPView();
            this.c1pmSelectBill = new C1.Win.C1Command.C1CommandLink();
            this.c1pmBrowseBill = new C1.Win.C1Command.C1CommandLink();
            this.c1pmRemoveBill = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            ((Braletor.GSP.WinForm.Grids.GSPDBGrid)(this.ggBillDetail)).PersistentValue = "DJMX.GSF";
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
            this.acImportExcel.VisibleExpr = "false";
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1pmSelectBill,
            this.c1pmRemoveBill,
            this.c1pmBrowseBill,
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            this.pmBillDetail.VisualStyleBase = (C1.Win.C1Command.VisualStyle)11;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 3;
            // 
            // c1CommandLinkImportExcel
            // 
            this.c1CommandLinkImportExcel.SortOrder = 4;
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_WXJSD_DJMX";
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
            // tblWXMX
            // 
            this.tblWXMX.Database = null;
            this.tblWXMX.Name = "tblWXMX";
            this.tblWXMX.Owner = this;
            this.tblWXMX.TableName = "CL_WXJSD_WXMX";
            // 
            // vwWXMX
            // 
            this.vwWXMX.Filter = "BillID = @dsBillList.ID";
            this.vwWXMX.Name = "vwWXMX";
            this.vwWXMX.Owner = this;
            this.vwWXMX.Table = this.tblWXMX;
            // 
            // c1pmSelectBill
            // 
            this.c1pmSelectBill.Command = this.C1SelectBill;
            // 
            // c1pmBrowseBill
            // 
            this.c1pmBrowseBill.Command = this.c1acBrowseBill;
            this.c1pmBrowseBill.SortOrder = 2;
            // 
            // c1pmRemoveBill
            // 
            this.c1pmRemoveBill.Command = this.c1acDelete;
            this.c1pmRemoveBill.SortOrder = 1;
            this.c1pmRemoveBill.Text = "删除单据";
            // 
            // GEPSCLWXJSD_DJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLWXJSD_DJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GSPTable tblWXMX;
        private GSPView vwWXMX;

        private C1.Win.C1Command.C1CommandLink c1pmSelectBill;
        private C1.Win.C1Command.C1CommandLink c1pmRemoveBill;
        private C1.Win.C1Command.C1CommandLink c1pmBrowseBill;
    }
}
