using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
namespace Braletor.GEPS.Business.Modules.XMFXFX
{
    [GEPSTypeRegister(GEPSType.Frame, Key = "TGEPSXMFXFXDetailFrame", DisplayName = "项目风险分析明细")]
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSXMFXFXDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region 用户添加的事件
        public GEPSXMFXFXDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        //标准新增
        private void acInsertChild_BeforeInsert(object sender, Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeOperateEventArgs e)
        {
            Braletor.GSP.Core.IGSPRecord Record = ((GSPDBDataSource)dsBillDetail).CurrentRecord;
            int Fatherskey = 0;
            if (Record.GetIsNull("XM_FXFX_MXPID"))
            {
                e.Record.SetAsInteger("XM_FXFX_MXPID", Record.ID);
                Fatherskey = Record.ID;
            }
            else
            {
                e.Record.SetAsInteger("XM_FXFX_MXPID", Record.GetAsInteger("XM_FXFX_MXPID"));
                Fatherskey = Record.GetAsInteger("XM_FXFX_MXPID");
            }
            Braletor.GSP.Core.IGSPTable itable = BizDB.TableByName("XM_FXFX_MX").ExecuteSQL("select XH from XM_FXFX_MX where (XMFXFXID=" + Record.GetAsInteger("XMFXFXID") + ") and (XM_FXFX_MXPID=" + Fatherskey + ") order by XH asc", false);
            if (itable.RecordCount != 0)
            {
                Braletor.GSP.Core.IGSPRecord xy = itable.GetRecords(itable.RecordCount - 1);
                string Txh = xy.GetFieldByName("XH").AsString;
                //Txh 获取序号
                int xh = Convert.ToInt32(Txh);
                //数字化便于下一步加操作
                e.Record.SetAsInteger("XH", xh + 1);
            }
            else
            {
                e.Record.SetAsInteger("XH", 1);
            }

        }
        //一级菜单新增
        private void acAdd_BeforeInsert(object sender, Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeOperateEventArgs e)
        {
            Braletor.GSP.Core.IGSPRecord Record = ((GSPDBDataSource)dsBillDetail).CurrentRecord;
            Braletor.GSP.Core.IGSPTable itable = BizDB.TableByName("XM_FXFX_MX").ExecuteSQL("select XH from XM_FXFX_MX where (XMFXFXID=" + CurrentBill.ID + ") and (XM_FXFX_MXPID=null) order by XH asc", false);
            if (itable.RecordCount != 0)
            {
                Braletor.GSP.Core.IGSPRecord xy = itable.GetRecords(itable.RecordCount - 1);
                e.Record.SetAsInteger("XH", xy.GetAsInteger("XH") + 1);
            }
            else
            {
                e.Record.SetAsInteger("XH", 1);
            }
        }
        private void acInsertChild_Updating(object sender, EventArgs e)
        {
            acInsertChild.Enabled = ((GSPDBDataSource)dsBillDetail).CurrentRecord != null;
        }
        #endregion

        #region 组件设计器生成的代码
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMFXFXDetailFrame));
            this.c1CommandLinkAdd = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAdd = new C1.Win.C1Command.C1Command();
            this.c1CommandLinkAddInsertChild = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAddInsertChild = new C1.Win.C1Command.C1Command();
            this.acInsertChild = new Braletor.GSP.WinForm.Actions.GSPInsertAction();
            this.c1CommandLinkDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.vwMaster = new Braletor.GSP.WinForm.GSPView();
            this.tblMaster = new Braletor.GSP.WinForm.GSPTable();
            this.vpiMaster = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkAdd,
            this.c1CommandLinkAddInsertChild,
            this.c1CommandLinkDelete});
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
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(PID <> NULL)";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(0, this.vpiMaster);
            // 
            // vpiBillDetail
            // 
            this.vpiBillDetail.ForeignKeyFieldName = "XM_FXFX_MXPID";
            this.vpiBillDetail.IsDefault = false;
            this.vpiBillDetail.MasterIndex = 0;
            this.vpiBillDetail.MasterPrimaryKeyFieldName = "XM_FXFX_MXID";
            // 
            // acAdd
            // 
            this.acAdd.ViewProvider = this.vwMaster;
            this.acAdd.BeforeInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeInsertEventHandler(this.acAdd_BeforeInsert);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acInsertChild);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAddInsertChild);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // c1CommandLinkAdd
            // 
            this.c1CommandLinkAdd.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkAdd.Command = this.c1CommandAdd;
            this.c1CommandLinkAdd.Text = "增加风险分类";
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd.Image")));
            this.c1CommandAdd.Name = "c1CommandAdd";
            this.c1CommandAdd.Text = "新增";
            // 
            // c1CommandLinkAddInsertChild
            // 
            this.c1CommandLinkAddInsertChild.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkAddInsertChild.Command = this.c1CommandAddInsertChild;
            this.c1CommandLinkAddInsertChild.SortOrder = 1;
            this.c1CommandLinkAddInsertChild.Text = "增加评估内容";
            // 
            // c1CommandAddInsertChild
            // 
            this.alModuleDetail.SetAction(this.c1CommandAddInsertChild, this.acInsertChild);
            this.c1CommandAddInsertChild.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAddInsertChild.Image")));
            this.c1CommandAddInsertChild.Name = "c1CommandAddInsertChild";
            this.c1CommandAddInsertChild.Text = "gspInsertAction1";
            // 
            // acInsertChild
            // 
            this.acInsertChild.DataSource = this.dsBillDetail;
            this.acInsertChild.EnableExpr = "@dsModule.CanModify";
            this.acInsertChild.Image = ((System.Drawing.Image)(resources.GetObject("acInsertChild.Image")));
            this.acInsertChild.ImageIndex = 6;
            this.acInsertChild.Kind = Braletor.GSP.WinForm.Actions.GSPInsertKind.CurrentChild;
            this.acInsertChild.Name = "acInsertChild";
            this.acInsertChild.OrderFieldName = null;
            this.acInsertChild.Owner = this;
            this.acInsertChild.Text = "gspInsertAction1";
            this.acInsertChild.ViewProvider = this.vwBillDetail;
            this.acInsertChild.VisibleExpr = null;
            this.acInsertChild.BeforeInsert += new Braletor.GSP.WinForm.Actions.Operators.TGSPDataSourceBeforeInsertEventHandler(this.acInsertChild_BeforeInsert);
            this.acInsertChild.Updating += new System.EventHandler(this.acInsertChild_Updating);
            // 
            // c1CommandLinkDelete
            // 
            this.c1CommandLinkDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkDelete.Command = this.c1CommandDelete;
            this.c1CommandLinkDelete.SortOrder = 2;
            this.c1CommandLinkDelete.Text = "删除分类/评估内容";
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除";
            // 
            // vwMaster
            // 
            this.vwMaster.Filter = "(BillID = @dsBillList.ID) and (PID = null)";
            this.vwMaster.Name = "vwMaster";
            this.vwMaster.Owner = this;
            this.vwMaster.Table = this.tblMaster;
            // 
            // tblMaster
            // 
            this.tblMaster.Database = null;
            this.tblMaster.Name = "tblMaster";
            this.tblMaster.Owner = this;
            this.tblMaster.TableName = "XM_FXFX_MX";
            // 
            // vpiMaster
            // 
            this.vpiMaster.Filter = "";
            this.vpiMaster.ForeignKeyFieldName = "";
            this.vpiMaster.MasterPrimaryKeyFieldName = "";
            this.vpiMaster.Name = "vpiMaster";
            this.vpiMaster.Owner = this.dsBillDetail.ViewProviders;
            this.vpiMaster.ParentKeyFieldName = "";
            this.vpiMaster.PrimaryKeyFieldName = "";
            this.vpiMaster.ViewProvider = this.vwMaster;
            // 
            // GEPSXMFXFXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXMFXFXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private GSPInsertAction acInsertChild;
        private C1.Win.C1Command.C1Command c1CommandAdd;
        private C1.Win.C1Command.C1Command c1CommandAddInsertChild;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAdd;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkAddInsertChild;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkDelete;
        private GSPView vwMaster;
        private GSPTable tblMaster;
        private GSPViewProviderItem vpiMaster;

    }
}
