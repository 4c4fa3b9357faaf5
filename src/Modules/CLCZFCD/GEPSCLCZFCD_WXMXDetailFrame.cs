/*
 * Adds repair items to the rental return bill's detail grid. The repair item table CL_CZFCD_WXXMX
 * is inserted into the detail data source alongside the CL_CZFCD_MX rows. A selection editor calls
 * SelectWXXMX to copy the chosen items under the current detail row, and deletion is allowed only
 * on repair item rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using System.Reflection;
using C1.Win.C1Command;
using System.ComponentModel;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.CLCZFCD {
    [ToolboxItem(false)]    
    [GEPSTypeRegister(GEPSType.GEPSControl, Key= "TGEPSCLCZFCD_WXMXDetailFrame", DisplayName= "出租返场单明细")]
    public class GEPSCLCZFCD_WXMXDetailFrame : GEPSBillGridDetailFrame {
        #region 设计器创建代码
        public GEPSCLCZFCD_WXMXDetailFrame() {
            InitializeComponent();
        }
        #endregion
  
        #region 初始化创建代码
        protected override void OnInit() {
            base.OnInit();
            // The designer leaves tblWXMX with no database, so the repair item table has none
            // until this assignment to the frame's business database.
            tblWXMX.Database = ((GEPSFrame)this.BillFrame).BizDB;
        }
        #endregion

        #region 设计器，请勿修改
        private GSPView vwWXMX;
        private GSPViewProviderItem vpiWXMX;
        private GSPAction acSelectWXX;
        private C1Command c1cmSelectWXX;
        private C1Command c1CommandSelectWXX;
        private C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1btnSelectWXX;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private GSPTable tblWXMX;       

        private void InitializeComponent() {            
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLCZFCD_WXMXDetailFrame));
            tblWXMX = new Braletor.GSP.WinForm.GSPTable();
            vwWXMX = new Braletor.GSP.WinForm.GSPView();
            vpiWXMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            acSelectWXX = new Braletor.GSP.WinForm.Actions.GSPAction();
            c1cmSelectWXX = new C1.Win.C1Command.C1Command();
            c1btnSelectWXX = new C1.Win.C1Command.C1CommandLink();
            c1CommandSelectWXX = new C1.Win.C1Command.C1Command();
            c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            c1CommandDelete = new C1.Win.C1Command.C1Command();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "WXMX.GSF";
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
            // tblWXMX
            // 
            this.tblWXMX.Database = null;
            this.tblWXMX.Name = "tblWXMX";
            this.tblWXMX.Owner = this;
            this.tblWXMX.TableName = "CL_CZFCD_WXXMX";
            // 
            // vwWXMX
            // 
            this.vwWXMX.Filter = "~CZFCDMXID.CZFCDID=@dsBillList.ID";
            this.vwWXMX.Name = "vwWXMX";
            this.vwWXMX.Owner = this;
            this.vwWXMX.Table = this.tblWXMX;
            // 
            // vpiWXMX
            // 
            this.vpiWXMX.Filter = "";
            this.vpiWXMX.ForeignKeyFieldName = "";
            this.vpiWXMX.MasterPrimaryKeyFieldName = "";
            this.vpiWXMX.Name = "vpiWXMX";
            this.vpiWXMX.Owner = dsBillDetail.ViewProviders;
            this.vpiWXMX.ParentKeyFieldName = "";
            this.vpiWXMX.PrimaryKeyFieldName = "";
            this.vpiWXMX.ViewProvider = vwWXMX;

            // 
            // tbxDetail
            //
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectWXX,
            this.c1btnDelete});

            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_CZFCD_MX";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and ((LX=1) or (lx =3))";            
            //
            //明细数据源
            //   
            dsBillDetail.ViewProviders.Insert(1, this.vpiWXMX);

            // 
            // acDelete
            // 
            this.acDelete.Text = "删除维修项";
            this.acDelete.ToolTipText = "删除维修项";
            this.acDelete.Updating += new System.EventHandler(this.acDelete_Updating);

            // 
            // acImportExcel
            //
            this.acImportExcel.VisibleExpr = "false";
            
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
            this.c1chModuleDetail.Commands.Add(this.c1cmSelectWXX); //选择维修项
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectWXX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete); //删除维修项            
            
            // 
            // acSelectWXX
            // 
            this.acSelectWXX.EnableExpr = "@dsModule.CanModify";
            this.acSelectWXX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectWXX.Image")));
            this.acSelectWXX.ImageIndex = 20;            
            this.acSelectWXX.Name = "acSelectWXX";
            this.acSelectWXX.Owner = this;
            this.acSelectWXX.Text = "选择维修项";
            this.acSelectWXX.VisibleExpr = null;
            this.acSelectWXX.Executing += new System.EventHandler(this.acSelectWXX_Executing);

            // 
            // c1cmSelectWXX
            // 
            this.alModuleDetail.SetAction(this.c1cmSelectWXX, this.acSelectWXX);
            this.c1cmSelectWXX.Image = ((System.Drawing.Image)(resources.GetObject("c1cmSelectWXX.Image")));
            this.c1cmSelectWXX.Name = "c1cmSelectWXX";
            this.c1cmSelectWXX.Text = "选择维修项";
            // 
            // c1btnSelectWXX
            // 
            this.c1btnSelectWXX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnSelectWXX.Command = this.c1CommandSelectWXX;
            // 
            // c1CommandSelectWXX
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectWXX, this.acSelectWXX);
            this.c1CommandSelectWXX.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandSelectWXX.Name = "c1CommandSelectWXX";
            this.c1CommandSelectWXX.Text = "选择维修项";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image | C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            this.c1CommandDelete.Text = "删除维修项";
            // 
            // GEPSCLCZFCD_WXMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSCLCZFCD_WXMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        //---------------------------------作业动作Excuteing-------------------------------
        #region "窗口动作事件"
        private void acSelectWXX_Executing(object sender, EventArgs e) {
            // The editor works on the repair item view and is disposed as soon as Activate
            // returns.
            using (GEPSEditor AEditor = GEPSEditor.CreateEditor(base.Module, this, "edtrSelectCZHTCLWXX", vwWXMX.ViewIntf)) {
                AEditor.Activate();
            }
        }
        #endregion

        #region "应用于编辑器中的方法"
        public virtual void SelectWXXMX(IGSPRecordList ARecords, object AParam) {
            // The current detail row's ID is placed into the copy mapping. For example, 57 gives
            // "!CZFCDMXID=57; !ZLHTWXXMXID; DJ".
            int ACZFCDMXID = dsBillDetail.GetAsInteger("CZFCDMXID");
            // When the current record is a main detail row, its _WXJE is reset to 0 before the
            // items are copied.
            if (dsBillDetail.CurrentRecord.Table.Name == "CL_CZFCD_MX") {
                dsBillDetail.SetAsFloat("_WXJE", 0);
            }
         
            GEPSClientUtils.CopyRecords(ARecords, tblWXMX.TableIntf, string.Format(
                "!CZFCDMXID={0}; !ZLHTWXXMXID; DJ", ACZFCDMXID));            
        }
        #endregion

        //设置删除动作
        private void acDelete_Updating(object sender, EventArgs e) {
            // This narrows the base enabling: delete stays enabled only when the current record
            // comes from CL_CZFCD_WXXMX, and never for CL_CZFCD_MX rows.
            acDelete.Enabled = acDelete.Enabled && (dsBillDetail.CurrentRecord != null && dsBillDetail.CurrentRecord.Table.Name == "CL_CZFCD_WXXMX");
        }
    }
}
