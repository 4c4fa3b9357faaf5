using System.ComponentModel;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.CLZLJSDTB
{
    partial class GEPSZLZZCLJSDTB_WXMXFrame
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLZZCLJSDTB_WXMXFrame));
            this.acSelectWXX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandacDelete = new C1.Win.C1Command.C1Command();
            this.c1CommandacSelectWXX = new C1.Win.C1Command.C1Command();
            this.c1btnSelectWXX = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.tblWXMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwWXMX = new Braletor.GSP.WinForm.GSPView();
            this.vpiWXMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            ((Braletor.GSP.WinForm.Grids.GSPDBGrid)(this.ggBillDetail)).PersistentValue = "WXMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectWXX,
            this.c1btnDelete});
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
            this.tblBillDetail.TableName = "CL_ZLJSD_ZLMX_TB";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and ((LX=1) or (lx =3))";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(1, this.vpiWXMX);
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除维修项";
            this.acDelete.ToolTipText = "删除维修项";
            this.acDelete.Updating += new System.EventHandler(this.acDelete_Updating);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelectWXX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandacSelectWXX);
            // 
            // acSelectWXX
            // 
            this.acSelectWXX.EnableExpr = "@dsModule.CanModify";
            this.acSelectWXX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectWXX.Image")));
            this.acSelectWXX.ImageIndex = 21;
            this.acSelectWXX.Name = "acSelectWXX";
            this.acSelectWXX.Owner = this;
            this.acSelectWXX.Text = "选择合同维修项";
            this.acSelectWXX.VisibleExpr = null;
            this.acSelectWXX.Executing += new System.EventHandler(this.acSelectWXX_Executing);
            // 
            // c1CommandacDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandacDelete, this.acDelete);
            this.c1CommandacDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacDelete.Image")));
            this.c1CommandacDelete.Name = "c1CommandacDelete";
            this.c1CommandacDelete.Text = "删除维修项";
            // 
            // c1CommandacSelectWXX
            // 
            this.alModuleDetail.SetAction(this.c1CommandacSelectWXX, this.acSelectWXX);
            this.c1CommandacSelectWXX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacSelectWXX.Image")));
            this.c1CommandacSelectWXX.Name = "c1CommandacSelectWXX";
            this.c1CommandacSelectWXX.Text = "选择合同维修项";
            // 
            // c1btnSelectWXX
            // 
            this.c1btnSelectWXX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectWXX.Command = this.c1CommandacSelectWXX;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandacDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // tblWXMX
            // 
            this.tblWXMX.Database = null;
            this.tblWXMX.Name = "tblWXX";
            this.tblWXMX.Owner = this;
            this.tblWXMX.TableName = "CL_ZLJSD_WXXMX_TB";
            // 
            // vwWXMX
            // 
            this.vwWXMX.Filter = "BillID=@dsBillList.ID";
            this.vwWXMX.Name = "vwWXX";
            this.vwWXMX.Owner = this;
            this.vwWXMX.Table = this.tblWXMX;
            // 
            // vpiWXMX
            // 
            this.vpiWXMX.Filter = "";
            this.vpiWXMX.ForeignKeyFieldName = "";
            this.vpiWXMX.MasterPrimaryKeyFieldName = "";
            this.vpiWXMX.Name = "vpiWXX";
            this.vpiWXMX.Owner = this.dsBillDetail.ViewProviders;
            this.vpiWXMX.ParentKeyFieldName = "";
            this.vpiWXMX.PrimaryKeyFieldName = "";
            this.vpiWXMX.ViewProvider = this.vwWXMX;
            // 
            // GEPSZLZZCLJSDTB_WXMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSZLZZCLJSDTB_WXMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Braletor.GSP.WinForm.Actions.GSPAction acSelectWXX;
        private C1.Win.C1Command.C1Command c1CommandacDelete;
        private C1.Win.C1Command.C1Command c1CommandacSelectWXX;

        private C1.Win.C1Command.C1CommandLink c1btnSelectWXX;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;

        private GSPTable tblWXMX;
        private GSPView vwWXMX;
        private GSPViewProviderItem vpiWXMX;
    }
}
