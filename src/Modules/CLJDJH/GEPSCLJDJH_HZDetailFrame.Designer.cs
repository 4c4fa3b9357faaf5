using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.CLJDJH
{
    public partial class GEPSCLJDJH_HZDetailFrame
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLJDJH_HZDetailFrame));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.ggBW = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsJDRW = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiModuleDetail = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJDRW = new Braletor.GSP.WinForm.GSPTable();
            this.dbHZ = new Braletor.GSP.WinForm.GSPDatabase();
            this.smHZData = new Braletor.GEPS.Data.GEPSSubModel();
            this.ggData = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsHZ = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiData = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.vwHZ = new Braletor.GSP.WinForm.GSPView();
            this.tblHZ = new Braletor.GSP.WinForm.GSPTable();
            this.dbChildHZ = new Braletor.GSP.WinForm.GSPDatabase();
            this.smChildHZ = new Braletor.GEPS.Data.GEPSSubModel();
            this.tblCHildHZ = new Braletor.GSP.WinForm.GSPTable();
            this.dsChildHZ = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiCHildH = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.pmBWBillDetail = new Braletor.C1Extension.C1ContextMenuPlus();
            this.C1BWCommandLinkExport = new C1.Win.C1Command.C1CommandLink();
            this.c1BWCommandLinkExportExcel = new C1.Win.C1Command.C1Command();
            this.pmDataBillDetail = new Braletor.C1Extension.C1ContextMenuPlus();
            this.c1DataCommandLink = new C1.Win.C1Command.C1CommandLink();
            this.c1DataCommand = new C1.Win.C1Command.C1Command();
            this.acBWExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            this.C1BWCommand = new C1.Win.C1Command.C1Command();
            this.acDataExportExcel = new Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBWExportExcel);
            this.alModuleDetail.Actions.Add(this.acDataExportExcel);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.pmBWBillDetail);
            this.c1chModuleDetail.Commands.Add(this.pmDataBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1BWCommandLinkExportExcel);
            this.c1chModuleDetail.Commands.Add(this.C1BWCommand);
            this.c1chModuleDetail.Commands.Add(this.c1DataCommand);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.pnlLeft);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.ggData);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1033, 396);
            this.splitContainerControl1.SplitterPosition = 385;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.ggBW);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(385, 396);
            this.pnlLeft.TabIndex = 0;
            // 
            // ggBW
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBW, this.pmBWBillDetail);
            this.ggBW.ConfigPath = null;
            this.ggBW.DataSource = this.dsJDRW;
            this.ggBW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggBW.EnableExpr = null;
            this.ggBW.ExtendObject = null;
            this.ggBW.GridName = null;
            this.ggBW.imageList = null;
            this.ggBW.InLoadRowState = false;
            this.ggBW.Location = new System.Drawing.Point(0, 0);
            this.ggBW.Name = "ggBW";
            this.ggBW.Owner = this;
            this.ggBW.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggBW.PersistentValue = "BW.GSF";
            this.ggBW.ReadonlyExpr = null;
            this.ggBW.Size = new System.Drawing.Size(385, 396);
            this.ggBW.TabIndex = 0;
            this.ggBW.VisibleExpr = null;
            // 
            // dsJDRW
            // 
            this.dsJDRW.Name = "dsJDRW";
            this.dsJDRW.Owner = this;
            this.dsJDRW.ViewProviders.Insert(0, this.vpiModuleDetail);
            this.dsJDRW.RecordChanged += new Braletor.GSP.WinForm.RecordChangeEventHandler(this.dsJDRW_RecordChanged);
            // 
            // vpiModuleDetail
            // 
            this.vpiModuleDetail.Filter = "";
            this.vpiModuleDetail.ForeignKeyFieldName = "";
            this.vpiModuleDetail.MasterPrimaryKeyFieldName = "";
            this.vpiModuleDetail.Name = "vpiModuleDetail";
            this.vpiModuleDetail.Owner = this.dsJDRW.ViewProviders;
            this.vpiModuleDetail.ParentKeyFieldName = "";
            this.vpiModuleDetail.PrimaryKeyFieldName = "";
            this.vpiModuleDetail.ViewProvider = this.tblJDRW;
            // 
            // tblJDRW
            // 
            this.tblJDRW.Database = this.dbHZ;
            this.tblJDRW.Name = "tblJDRW";
            this.tblJDRW.Owner = this;
            this.tblJDRW.TableName = "JD_RW";
            // 
            // dbHZ
            // 
            this.dbHZ.DatabaseName = "Business";
            this.dbHZ.Model = this.smHZData;
            this.dbHZ.Name = "gspDatabase1";
            this.dbHZ.Owner = this;
            // 
            // smHZData
            // 
            this.smHZData.ModuleCode = "MODULE.CLJDJH.GetHZ";
            this.smHZData.Name = "smHZData";
            this.smHZData.Owner = this;
            this.smHZData.PersistentValue = "MODULE.CLJDJH.GetHZ";
            // 
            // ggData
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmDataBillDetail);
            this.ggData.ConfigPath = null;
            this.ggData.DataSource = this.dsHZ;
            this.ggData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new System.Drawing.Point(0, 0);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggData.PersistentValue = "CLHZ.GSF";
            this.ggData.ReadonlyExpr = null;
            this.ggData.Size = new System.Drawing.Size(643, 396);
            this.ggData.TabIndex = 1;
            this.ggData.Text = "ggData";
            this.ggData.VisibleExpr = null;
            // 
            // dsHZ
            // 
            this.dsHZ.Name = "dsHZ";
            this.dsHZ.Owner = this;
            this.dsHZ.ViewProviders.Insert(0, this.vpiData);
            // 
            // vpiData
            // 
            this.vpiData.Filter = "";
            this.vpiData.ForeignKeyFieldName = "";
            this.vpiData.MasterPrimaryKeyFieldName = "";
            this.vpiData.Name = "vpiData";
            this.vpiData.Owner = this.dsHZ.ViewProviders;
            this.vpiData.ParentKeyFieldName = "";
            this.vpiData.PrimaryKeyFieldName = "";
            this.vpiData.ViewProvider = this.vwHZ;
            // 
            // vwHZ
            // 
            this.vwHZ.Filter = "(IsNull( @dsJDRW.RWID) or (@dsJDRW.RWID=RWID) )and(Not IsNull(@dsJDRW.RWID)or(@dsJDRW." +
    "MC=BWMC))";
            this.vwHZ.Name = "vwHZ";
            this.vwHZ.Owner = this;
            this.vwHZ.Table = this.tblHZ;
            // 
            // tblHZ
            // 
            this.tblHZ.Database = this.dbHZ;
            this.tblHZ.Name = "tblHZ";
            this.tblHZ.Owner = this;
            this.tblHZ.TableName = "JDJHHZ";
            // 
            // dbChildHZ
            // 
            this.dbChildHZ.DatabaseName = "Business";
            this.dbChildHZ.Model = this.smChildHZ;
            this.dbChildHZ.Name = "dbChildHZ";
            this.dbChildHZ.Owner = this;
            // 
            // smChildHZ
            // 
            this.smChildHZ.ModuleCode = "MODULE.CLJDJH.GetChildHZ";
            this.smChildHZ.Name = "smChildHZ";
            this.smChildHZ.Owner = this;
            this.smChildHZ.PersistentValue = "MODULE.CLJDJH.GetChildHZ";
            // 
            // tblCHildHZ
            // 
            this.tblCHildHZ.Database = this.dbChildHZ;
            this.tblCHildHZ.Name = "tblCHildHZ";
            this.tblCHildHZ.Owner = this;
            this.tblCHildHZ.TableName = "JDJHHZ";
            // 
            // dsChildHZ
            // 
            this.dsChildHZ.Name = "dsChildHZ";
            this.dsChildHZ.Owner = this;
            this.dsChildHZ.ViewProviders.Insert(0, this.vpiCHildH);
            // 
            // vpiCHildH
            // 
            this.vpiCHildH.Filter = "";
            this.vpiCHildH.ForeignKeyFieldName = "";
            this.vpiCHildH.MasterPrimaryKeyFieldName = "";
            this.vpiCHildH.Name = "vpiCHildH";
            this.vpiCHildH.Owner = this.dsChildHZ.ViewProviders;
            this.vpiCHildH.ParentKeyFieldName = "";
            this.vpiCHildH.PrimaryKeyFieldName = "";
            this.vpiCHildH.ViewProvider = this.tblCHildHZ;
            // 
            // pmBWBillDetail
            // 
            this.pmBWBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.C1BWCommandLinkExport});
            this.pmBWBillDetail.Name = "pmBWBillDetail";
            this.pmBWBillDetail.Tag = null;
            this.pmBWBillDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Silver;
            // 
            // C1BWCommandLinkExport
            // 
            this.C1BWCommandLinkExport.Command = this.c1BWCommandLinkExportExcel;
            this.C1BWCommandLinkExport.Text = "导出Excel";
            // 
            // c1BWCommandLinkExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1BWCommandLinkExportExcel, this.acBWExportExcel);
            this.c1BWCommandLinkExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1BWCommandLinkExportExcel.Image")));
            this.c1BWCommandLinkExportExcel.Name = "c1BWCommandLinkExportExcel";
            this.c1BWCommandLinkExportExcel.Text = "导出Excel";
            // 
            // pmDataBillDetail
            // 
            this.pmDataBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1DataCommandLink});
            this.pmDataBillDetail.Name = "pmDataBillDetail";
            this.pmDataBillDetail.Tag = null;
            this.pmDataBillDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Silver;
            // 
            // c1DataCommandLink
            // 
            this.c1DataCommandLink.Command = this.c1DataCommand;
            // 
            // c1DataCommand
            // 
            this.alModuleDetail.SetAction(this.c1DataCommand, this.acDataExportExcel);
            this.c1DataCommand.Image = ((System.Drawing.Image)(resources.GetObject("c1DataCommand.Image")));
            this.c1DataCommand.Name = "c1DataCommand";
            this.c1DataCommand.Text = "导出Excel";
            // 
            // acBWExportExcel
            // 
            this.acBWExportExcel.EnableExpr = "not IsNull(@dsJDRW)";
            this.acBWExportExcel.Grid = this.ggBW;
            this.acBWExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acBWExportExcel.Image")));
            this.acBWExportExcel.ImageIndex = 87;
            this.acBWExportExcel.Name = "acBWExportExcel";
            this.acBWExportExcel.Owner = this;
            this.acBWExportExcel.Text = "导出Excel";
            this.acBWExportExcel.ToolTipText = "导出Excel";
            this.acBWExportExcel.VisibleExpr = null;
            // 
            // C1BWCommand
            // 
            this.C1BWCommand.Name = "C1BWCommand";
            this.C1BWCommand.Text = "导出Excel";
            // 
            // acDataExportExcel
            // 
            this.acDataExportExcel.EnableExpr = "not IsNull(@dsJDRW)";
            this.acDataExportExcel.Grid = this.ggData;
            this.acDataExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acDataExportExcel.Image")));
            this.acDataExportExcel.ImageIndex = 87;
            this.acDataExportExcel.Name = "acDataExportExcel";
            this.acDataExportExcel.Owner = this;
            this.acDataExportExcel.Text = "导出Excel";
            this.acDataExportExcel.ToolTipText = "导出Excel";
            this.acDataExportExcel.VisibleExpr = null;
            // 
            // GEPSCLJDJH_HZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "GEPSCLJDJH_HZDetailFrame";
            this.Size = new System.Drawing.Size(1033, 396);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.Panel pnlLeft;
        private Braletor.GEPS.Controls.GEPSGrid ggBW;
        protected internal Braletor.GSP.WinForm.GSPTable tblJDRW;
        private Braletor.GSP.WinForm.GSPDatabase dbChildHZ;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsHZ;
        protected internal Braletor.GSP.WinForm.GSPTable tblHZ;
        protected internal Braletor.GSP.WinForm.GSPTable tblCHildHZ;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsChildHZ;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiData;
        protected internal Braletor.GSP.WinForm.GSPView vwHZ;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsJDRW;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiModuleDetail;
        protected internal Braletor.GEPS.Data.GEPSSubModel smHZData;
        protected internal Braletor.GSP.WinForm.GSPDatabase dbHZ;
        protected internal Braletor.GEPS.Data.GEPSSubModel smChildHZ;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiCHildH;
        protected internal Braletor.GEPS.Controls.GEPSGrid ggData;
        protected internal Braletor.C1Extension.C1ContextMenuPlus pmBWBillDetail;
        protected internal Braletor.C1Extension.C1ContextMenuPlus pmDataBillDetail;
        protected internal C1.Win.C1Command.C1CommandLink C1BWCommandLinkExport;
        protected internal C1.Win.C1Command.C1Command c1BWCommandLinkExportExcel;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acBWExportExcel;
        protected internal C1.Win.C1Command.C1CommandLink c1DataCommandLink;
        protected internal C1.Win.C1Command.C1Command c1DataCommand;
        protected internal C1.Win.C1Command.C1Command C1BWCommand;
        protected internal Braletor.GSP.WinForm.Actions.GSPGridExportExcelAction acDataExportExcel;
    }
}
