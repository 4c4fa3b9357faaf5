using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.CLZLJSD
{
    /// <summary>
    /// 周转材料租赁结算单明细表
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegisterAttribute(GEPSType.DetailFrame,
        Key = "TGEPSZLZZCLJSD_BSMXFrame",
        DisplayName = "BSMX单据细表")]
    public class GEPSZLZZCLJSD_BSMXFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// 容器
        /// </summary>
        private IContainer components;

        /// <summary>
        /// GSP表：新增材料
        /// </summary>
        protected internal GSPTable tblNewCL;
        protected internal GSPView vwNewCL;
        protected internal GSPAction acView;
        protected internal C1CommandLink c1btnView;
        protected internal C1Command c1CommandView;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSZLZZCLJSD_BSMXFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 查看现场生成材料界面
        /// </summary>
        private void acView_Executing(object sender, System.EventArgs e)
        {
            GEPSZLZZCLJSD_NewCLForm.Execute(vwNewCL.ViewIntf, Module, CurrentBill.ID);
        }

        /// <summary>
        /// 查看现场生成材料 执行后
        /// </summary>
        private void acView_Updating(object sender, System.EventArgs e)
        {
            acView.Enabled = vwNewCL.RecordCount > 0;
        }

        /// <summary>
        /// 数据加载操作时的处理
        /// </summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();

            vwNewCL.Active();//激活 查看现场生成材料
        }
        /// <summary>
        /// 控件的初始化，必须做
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            tblNewCL.Database = BizDB;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSZLZZCLJSD_BSMXFrame));
            this.tblNewCL = new GSPTable();
            this.vwNewCL = new GSPView();
            this.c1btnView = new C1CommandLink();
            this.c1CommandView = new C1Command();
            this.acView = new GSPAction();
            ((ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.PersistentValue = "BSMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1btnView});
            // 
            // c1CommandExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((Image)(resources.GetObject("c1CommandExportExcel.Image")));
            // 
            // c1ImportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            this.c1ImportExcel.Image = ((Image)(resources.GetObject("c1ImportExcel.Image")));
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1CommandLink[] {
                this.c1CommandLinkExportExcel,
                this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_ZLJSD_BSMX";
            // 
            // acExportExcel
            // 
            this.acExportExcel.Image = ((Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            // 
            // acImportExcel
            // 
            this.acImportExcel.Image = ((Image)(resources.GetObject("acImportExcel.Image")));
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.VisibleExpr = "";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acView);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandView);
            // 
            // tblNewCL
            // 
            this.tblNewCL.Database = null;
            this.tblNewCL.Name = "tblNewCL";
            this.tblNewCL.Owner = this;
            this.tblNewCL.TableName = "CL_ZLJSD_NewCL";
            // 
            // vwNewCL
            // 
            this.vwNewCL.Filter = "CLZLJSDID = @dsBillList.ID";
            this.vwNewCL.Name = "vwNewCL";
            this.vwNewCL.Owner = this;
            this.vwNewCL.Table = this.tblNewCL;
            // 
            // c1btnView
            // 
            this.c1btnView.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnView.Command = this.c1CommandView;
            // 
            // c1CommandView
            // 
            this.alModuleDetail.SetAction(this.c1CommandView, this.acView);
            this.c1CommandView.Image = ((Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandView.Name = "c1CommandView";
            this.c1CommandView.Text = "查看现场生成材料";
            // 
            // acView
            // 
            this.acView.EnableExpr = null;
            this.acView.Image = ((Image)(resources.GetObject("acView.Image")));
            this.acView.ImageIndex = 37;
            this.acView.Name = "acView";
            this.acView.Owner = this;
            this.acView.Text = "查看现场生成材料";
            this.acView.VisibleExpr = null;
            this.acView.Executing += new EventHandler(this.acView_Executing);
            this.acView.Updating += new EventHandler(this.acView_Updating);
            // 
            // GEPSZLZZCLJSD_BSMXFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GEPSZLZZCLJSD_BSMXFrame";
            ((ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
