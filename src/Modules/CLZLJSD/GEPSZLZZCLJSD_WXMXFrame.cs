/*
 * Shows a second detail grid for a settlement bill. InitializeComponent binds table CL_ZLJSD_WXXMX
 * to a view filtered by BillID = @dsBillList.ID, and registers that view as a provider of
 * dsBillDetail, whose own table is CL_ZLJSD_WXMX. OnInit gives the table its database, and
 * OnLoadData then activates the table and the view in that order.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLZLJSD
{
    #region GEPSZLZZCLJSD_WXMXFrame Class
    /// <summary>
    /// 周转材料结算单-WXMX单据细表
    /// </summary>
    [GEPSTypeRegister(GEPSType.Module, Key = "TGEPSZLZZCLJSD_WXMXFrame", DisplayName = "WXMX单据细表")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSZLZZCLJSD_WXMXFrame : GEPSBillGridDetailFrame
    {
        #region 自动生成代码
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.GSPTable tblWXXMX;
        private Braletor.GSP.WinForm.GSPView vwWXXMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;
        #endregion

        #region 构造函数
        /// <summary>
        /// WXMX单据细表(GEPSZLZZCLJSD_WXMXFrame)的构造函数.
        /// </summary>
        public GEPSZLZZCLJSD_WXMXFrame()
        {
            InitializeComponent();
        }
        #endregion

        protected override void OnInit()
        {
            base.OnInit();
            // The designer leaves Database null, so this has to run before OnLoadData activates
            // the table.
            tblWXXMX.Database = BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            tblWXXMX.Active();
            vwWXXMX.Active();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLZZCLJSD_WXMXFrame));
            this.tblWXXMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwWXXMX = new Braletor.GSP.WinForm.GSPView();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "WXMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            // 
            // c1ImportExcel
            // 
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
            this.tblBillDetail.TableName = "CL_ZLJSD_WXMX";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(1, this.gspViewProviderItem1);
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.VisibleExpr = "";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // tblWXXMX
            // 
            this.tblWXXMX.Database = null;
            this.tblWXXMX.Name = "tblWXXMX";
            this.tblWXXMX.Owner = this;
            this.tblWXXMX.TableName = "CL_ZLJSD_WXXMX";
            // 
            // vwWXXMX
            // 
            this.vwWXXMX.Filter = "BillID = @dsBillList.ID";
            this.vwWXXMX.Name = "vwWXXMX";
            this.vwWXXMX.Owner = this;
            this.vwWXXMX.Table = this.tblWXXMX;
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsBillDetail.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.vwWXXMX;
            // 
            // GEPSZLZZCLJSD_WXMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZLZZCLJSD_WXMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
    }
    #endregion
}
