namespace Braletor.GEPS.Business.Modules.CLZZCCD 
{
    [System.ComponentModel.ToolboxItem(false)]
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegisterAttribute(Braletor.GEPS.ClientFramework.Core.GEPSType.BillDetailFrame, Key = "TGEPSZLZZCLCCD_WXXMXDetailFrame", DisplayName = "维修项明细")]
    public class GEPSZLZZCLCCD_WXXMXDetailFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillGridDetailFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Braletor.GSP.WinForm.GSPTable tblWXMX;
        private Braletor.GSP.WinForm.GSPView vwWXMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiWXMX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectWXX;
        private C1.Win.C1Command.C1Command c1CommandSelectWXX;
        private C1.Win.C1Command.C1Command c1CommandDelete;
        private C1.Win.C1Command.C1CommandLink c1btnSelectWXX;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLZZCLCCD_WXXMXDetailFrame));
            this.tblWXMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwWXMX = new Braletor.GSP.WinForm.GSPView();
            this.vpiWXMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.c1btnSelectWXX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectWXX = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandDelete = new C1.Win.C1Command.C1Command();
            this.acSelectWXX = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);

            this.ggBillDetail.PersistentValue = "WXXMX.GSF";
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
            this.acImportExcel.VisibleExpr = "false";
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_ZLCCD_MX";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(ZLCCDID = @dsBillList.ID) and ((LX=1) or (lx =3))";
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
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectWXX);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            // 
            // tblWXMX
            // 
            this.tblWXMX.Database = null;
            this.tblWXMX.Name = "tblWXMX";
            this.tblWXMX.Owner = this;
            this.tblWXMX.TableName = "CL_ZLCCD_WXXMX";
            // 
            // vwWXMX
            // 
            this.vwWXMX.Filter = "~ZLCCDMXID.ZLCCDID=@dsBillList.ID";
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
            this.vpiWXMX.Owner = this.dsBillDetail.ViewProviders;
            this.vpiWXMX.ParentKeyFieldName = "";
            this.vpiWXMX.PrimaryKeyFieldName = "";
            this.vpiWXMX.ViewProvider = this.vwWXMX;
            // 
            // c1btnSelectWXX
            // 
            this.c1btnSelectWXX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectWXX.Command = this.c1CommandSelectWXX;
            this.c1btnSelectWXX.Text = "选择合同维修项";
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
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1CommandDelete;
            this.c1btnDelete.SortOrder = 1;
            this.c1btnDelete.Text = "删除合同维修项";
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandDelete.Name = "c1CommandDelete";
            this.c1CommandDelete.Text = "删除维修项";
            // 
            // acSelectWXX
            // 
            this.acSelectWXX.EnableExpr = "@dsModule.CanModify";
            this.acSelectWXX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectWXX.Image")));
            this.acSelectWXX.ImageIndex = 21;
            this.acSelectWXX.Name = "acSelectWXX";
            this.acSelectWXX.Owner = this;
            this.acSelectWXX.Text = "选择维修项";
            this.acSelectWXX.VisibleExpr = null;
            this.acSelectWXX.Executing += new System.EventHandler(this.acSelectWXX_Executing);
            // 
            // GEPSZLZZCLCCD_WXXMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZLZZCLCCD_WXXMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 初始化对象
        /// </summary>
        public GEPSZLZZCLCCD_WXXMXDetailFrame()
        {   
            InitializeComponent();
        }
        #region /// 界面事件
        private void acDelete_Updating(object sender, System.EventArgs e)
        {
            acDelete.Enabled = acDelete.Enabled && dsBillDetail.CurrentRecord != null && string.Equals(dsBillDetail.CurrentRecord.Table.TableSchema.Name, "CL_ZLCCD_WXXMX");
        }

        private void acSelectWXX_Executing(object sender, System.EventArgs e)
        {   
            using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor editor = this.CreateEditor("edtrSelectWXX", vwWXMX.ViewIntf))
            {
                editor.Activate();
            }
        }
        #endregion
        #region /// 基本逻辑 
        protected override void OnInit()
        {
            base.OnInit();
            tblWXMX.Database = BillFrame.BizDB;  
        }
        private string GetCBKMStr(object ACBKMID)
        {
            if (ACBKMID == null)
            {
                return "NULL";
            }
            else
            {
                return ACBKMID.ToString();
            }
        }
        private void SelectWXXMX(Braletor.GSP.Core.IGSPRecordList ARecords, object AParam)
        {
            int vZLCCDMXID = dsBillDetail.GetAsInteger("ZLCCDMXID");
            if (string.Equals(dsBillDetail.CurrentRecord.Table.Name, "CL_ZLCCD_MX"))
            {
                dsBillDetail.SetAsFloat("_WXJE", 0);
            }            
            Braletor.GEPS.ClientFramework.GEPSClientUtils.CopyRecords(ARecords, tblWXMX.TableIntf, string.Format("!ZLCCDMXID={0}; !ZLHTWXXMXID; DJ", vZLCCDMXID), null);
        }
        #endregion 
    }
}
