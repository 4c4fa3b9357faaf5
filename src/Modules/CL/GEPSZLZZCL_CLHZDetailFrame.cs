/*
 * Shows a detail grid whose rows come from a configured SQL statement run for the current bill.
 * OnLoadConfig reads the grid layout and the statement text. ReBuildCLHZ clears the detail table,
 * runs the statement with the bill ID and copies the result in, and OnCancel calls it again after
 * the base cancel. The designer wiring binds ggCLHZ through dsCLHZ, vpiCLHZ and vwCLHZ to
 * tblModuleDetail, filtered to the selected bill's ID.
 */
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CL
{
    /// <summary>
    /// 材料汇总详细frame
    /// </summary>
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSZLZZCL_CLHZDetailFrame")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSZLZZCL_CLHZDetailFrame : GEPSModuleGridDetailFrame
    {
        #region 定义变量

        /// <summary>
        /// 生成材料汇总语句文本
        /// </summary>
        private string FHZSQL;

        private System.ComponentModel.IContainer components;
        protected internal GEPSGrid ggCLHZ;
        protected internal GEPSDataSource dsCLHZ;
        protected internal GSPView vwCLHZ;
        protected internal GSPViewProviderItem vpiCLHZ;

        #endregion

        public GEPSZLZZCL_CLHZDetailFrame()
        {
            InitializeComponent();
        }

        #region 报表相关

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            reportDefine.DefineDetailGrid(ggCLHZ);
        }

        #endregion

        #region 配置信息和载入数据（OnLoad和OnConfig）

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggCLHZ.Active = true;
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // 载入Grid样式
            Braletor.Common.Xml.IXMLNode node = GetConfigNode("GridSetting", false);
            if (node != null)
            {
                ggCLHZ.LoadGridSettingFromXML(node);
            }
            // A missing HZSQL node leaves FHZSQL as an empty string. The text is used as a format
            // string whose {0} placeholder receives the bill ID in ReBuildCLHZ.
            FHZSQL = GetConfigNodeText("HZSQL", false, string.Empty);
        }

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
        }


        /// <summary>
        /// Clearing comes first, so the table stays empty when the module frame is not a bill frame
        /// or the current bill is empty.
        /// </summary>
        public void ReBuildCLHZ()
        {
            // 把原有的子表数据清空
            this.tblModuleDetail.Clear();
            // 只在单据界面里构建材料汇总
            GEPSBillFrame frame = this.ModuleFrame as GEPSBillFrame;
            if (frame != null)
            {
                if (!frame.CurrentBill.IsEmpty)
                {
                    // 从服务器中获取汇总数据加载
                    string sql = string.Format(this.FHZSQL, frame.CurrentBill.ID);
                    // For example, a format ending in "BillID={0}" with bill ID 42 gives
                    // "BillID=42". Every returned record is then copied with all fields ("*") into
                    // tblModuleDetail.
                    Braletor.GSP.Core.IGSPTable table = this.BizModel.ExecuteSQL(sql);
                    // 复制数据
                    Braletor.GEPS.ClientFramework.GEPSClientUtils.CopyRecords(table.CreateRecordList("", null), this.tblModuleDetail.TableIntf, "*", null);
                }
            }
        }

        #region 覆盖过程

        /// <summary>
        /// 覆盖父类方法
        /// </summary>
        public override void OnCancel()
        {
            base.OnCancel();
            // Runs after base.OnCancel so the summary is rebuilt for whatever bill is current once
            // the cancel has finished.
            this.ReBuildCLHZ();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Export is enabled only when dsCLHZ is not null, and import is hidden. vwCLHZ limits
        /// tblModuleDetail rows to those whose BillID equals the ID in dsbillList.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLZZCL_CLHZDetailFrame));
            this.ggCLHZ = new GEPSGrid();
            this.dsCLHZ = new GEPSDataSource();
            this.vpiCLHZ = new GSPViewProviderItem();
            this.vwCLHZ = new GSPView();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = (System.Drawing.Image)resources.GetObject("c1CommandAdd.Image");
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (System.Drawing.Image)resources.GetObject("c1CommandDelete.Image");
            // 
            // tbxDetailPopupMenu
            // 
            this.tbxDetailPopupMenu.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CommandLinkExportExcel,
                this.c1CommandLinkImportExcel});
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = "not IsNull(@dsCLHZ)";
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // tbxDetailToolbar
            // 
            this.tbxDetailToolbar.Border.BottomEdge = false;
            this.tbxDetailToolbar.Border.LeftEdge = false;
            this.tbxDetailToolbar.Border.RightEdge = false;
            this.tbxDetailToolbar.Border.TopEdge = false;
            this.tbxDetailToolbar.Border.Width = 0;
            this.tbxDetailToolbar.Location = new System.Drawing.Point(0, 389);
            this.tbxDetailToolbar.Size = new System.Drawing.Size(619, 24);
            // 
            // tblModuleDetail
            // 
            this.tblModuleDetail.TableName = "CLHZ";
            // 
            // ggModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggModuleDetail, this.tbxDetailPopupMenu);
            this.ggModuleDetail.Size = new System.Drawing.Size(619, 389);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.tbxDetailPopupMenu);
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandImportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // ggCLHZ
            // 
            this.ggCLHZ.ConfigPath = null;
            this.ggCLHZ.DataSource = this.dsCLHZ;
            this.ggCLHZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggCLHZ.EnableExpr = null;
            this.ggCLHZ.ExtendObject = null;
            this.ggCLHZ.GridName = null;
            this.ggCLHZ.imageList = null;
            this.ggCLHZ.InLoadRowState = false;
            this.ggCLHZ.Location = new System.Drawing.Point(0, 0);
            this.ggCLHZ.Name = "ggCLHZ";
            this.ggCLHZ.Owner = this;
            this.ggCLHZ.PersistentStyle = PersistentStyle.File;
            this.ggCLHZ.PersistentValue = "CLHZ.GSF";
            this.ggCLHZ.ReadonlyExpr = null;
            this.ggCLHZ.Size = new System.Drawing.Size(619, 413);
            this.ggCLHZ.TabIndex = 0;
            this.ggCLHZ.Text = "ggCLHZ";
            this.ggCLHZ.VisibleExpr = null;
            // 
            // dsCLHZ
            // 
            this.dsCLHZ.Name = "dsCLHZ";
            this.dsCLHZ.Owner = this;
            this.dsCLHZ.ViewProviders.Insert(0, this.vpiCLHZ);
            // 
            // vpiCLHZ
            // 
            this.vpiCLHZ.Filter = "";
            this.vpiCLHZ.ForeignKeyFieldName = "";
            this.vpiCLHZ.MasterPrimaryKeyFieldName = "";
            this.vpiCLHZ.Name = "vpiCLHZ";
            this.vpiCLHZ.Owner = this.dsCLHZ.ViewProviders;
            this.vpiCLHZ.ParentKeyFieldName = "";
            this.vpiCLHZ.PrimaryKeyFieldName = "";
            this.vpiCLHZ.ViewProvider = this.vwCLHZ;
            // 
            // vwCLHZ
            // 
            this.vwCLHZ.Filter = "BillID=@dsbillList.ID";
            this.vwCLHZ.Name = "vwCLHZ";
            this.vwCLHZ.Owner = this;
            this.vwCLHZ.Table = this.tblModuleDetail;
            // 
            // GEPSZLZZCL_CLHZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ggCLHZ);
            this.Name = "GEPSZLZZCL_CLHZDetailFrame";
            this.Size = new System.Drawing.Size(619, 413);
            this.Controls.SetChildIndex(this.ggCLHZ, 0);
            this.Controls.SetChildIndex(this.tbxDetailToolbar, 0);
            this.Controls.SetChildIndex(this.ggModuleDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
