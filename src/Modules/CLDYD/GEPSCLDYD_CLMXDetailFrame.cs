/*
 * Extends the CL_DYD_MX bill detail frame with a view over CL_DYD_XYMX rows, filtered by the
 * current dsBillList ID and inserted first among dsBillDetail's view providers, so the grid holds
 * rows of both tables. acSelect and acBrowseXGSL are enabled only while the current detail record
 * comes from CL_DYD_XYMX. New CL_DYD_MX rows copy DYDXYMXID from the current detail record, and
 * GetSelectRecords hands out only the selected CL_DYD_XYMX rows. The XYMX table gets its database
 * in OnInit.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Business.Modules.CL;
using System.ComponentModel;
using Braletor.GEPS.Data;
using C1.C1Excel;
using DevExpress.XtraPivotGrid;
using Braletor.GEPS.Business.Modules.CLDYD;
using Braletor.GEPS.ServiceAgent;
using System.Windows.Forms;


namespace Braletor.GEPS.Business.Modules.CLDYD
{
    /// <summary>
    /// GEPS单据表身_代用材料调整单材料明细
    /// </summary>
    [GEPSTypeRegister(GEPSType.GeneralFrame, Key = "TGEPSCLDYD_CLMXDetailFrame", DisplayName = "材料代用单-材料明细")]
    public class GEPSCLDYD_CLMXDetailFrame : GEPSBillCLDetailFrame
    {
        private IContainer components = null;
        /// <summary>
        /// Its Database stays null from InitializeComponent until OnInit assigns the bill frame's
        /// BizDB.
        /// </summary>
        private GSPTable tblXYMX;
        private GSPView vwXYMX;
        private GSPAction acBrowseXGSL;
        private C1.Win.C1Command.C1Command c1CommandtxtXZDYCL;
        private GSPViewProviderItem vpiCL_DYD_XYMX;

        public GEPSCLDYD_CLMXDetailFrame()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Without this the CL_DYD_XYMX view has no data source. The cast throws if BillFrame
            // is not a GEPSFrame.
            this.tblXYMX.Database = ((GEPSFrame)this.BillFrame).BizDB;
        }

        private void acBrowseXGSL_Updating(object sender, EventArgs e)
        {
            // Keeps any earlier disabling and narrows it to records whose table schema is
            // CL_DYD_XYMX. The null check comes first so a missing record is never dereferenced.
            this.acBrowseXGSL.Enabled = this.acBrowseXGSL.Enabled && this.dsBillDetail.CurrentRecord != null &&
                                        this.dsBillDetail.CurrentRecord.Table.TableSchema.Name == "CL_DYD_XYMX";
        }

        /// <summary>
        /// 新增代用明细时关联当前限用记录
        /// </summary>
        /// <param name="index"></param>
        /// <param name="record"></param>
        /// <param name="canInsert"></param>

        protected override void DoBeforeInsertRecord(int index, IGSPRecord record, ref bool canInsert)
        {
            base.DoBeforeInsertRecord(index, record, ref canInsert);

            // Only rows added to CL_DYD_MX are linked. Rows of other tables pass through
            // unchanged, as do inserts made while no detail record is current.
            if (string.Equals(record.Table.Name, this.tblBillDetail.TableName) &&
                this.dsBillDetail.CurrentRecord != null)
            {
                // Reads DYDXYMXID from whatever detail record is current at this point. If that is
                // a CL_DYD_XYMX row with DYDXYMXID 42, the new row gets 42.
                record.SetAsInteger("DYDXYMXID", this.dsBillDetail.GetAsInteger("DYDXYMXID"));
            }
        }

        private void acSelect_Updating(object sender, EventArgs e)
        {
            // Enabled only while acSelect's prior state allows it and the current record's table
            // Name is CL_DYD_XYMX.
            this.acSelect.Enabled = this.acSelect.Enabled && this.dsBillDetail.CurrentRecord != null
                                    && String.Equals(this.dsBillDetail.CurrentRecord.Table.Name, "CL_DYD_XYMX");
        }

        public IGSPRecord GetEditRecord(object para)
        {
            // para is ignored. The result may be null when no detail record is current.
            return this.dsBillDetail.CurrentRecord;
        }

        public IGSPRecordList GetSelectRecords(object para)
        {
            // para is ignored.
            return this.GetXYMXSelectRecords();
        }

        /// <summary>
        /// 取选中记录中的限用明细记录
        /// </summary>
        /// <returns></returns>
        private IGSPRecordList GetXYMXSelectRecords()
        {
            IGSPRecordList selRecords = this.ggBillDetail.GetSelectedRecords();
            IGSPRecordList records = GSPEngine.Instance().CreateRecordList();
            // If three rows are selected and two come from CL_DYD_XYMX, those two are returned in
            // selection order. An empty selection yields an empty list, not null.
            for (int i = 0; i < selRecords.Count; i++)
            {
                if (selRecords[i].Table.TableSchema.Name == "CL_DYD_XYMX")
                {
                    records.Add(selRecords[i]);
                }
            }
            return records;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLDYD_CLMXDetailFrame));
            this.tblXYMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwXYMX = new Braletor.GSP.WinForm.GSPView();
            this.acBrowseXGSL = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandtxtXZDYCL = new C1.Win.C1Command.C1Command();
            this.vpiCL_DYD_XYMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelect
            // 
            this.acSelect.Text = "选择代用材料";
            this.acSelect.ToolTipText = "选择代用材料";
            this.acSelect.Updating += new System.EventHandler(this.acSelect_Updating);
            // 
            // c1btnSelect
            // 
            this.c1btnSelect.SortOrder = 1;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.SortOrder = 2;
            // 
            // c1CommandAdd
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Visible = false;
            // 
            // c1CommandDelete
            // 
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandSelect
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Text = "选择代用材料";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.GridName = "代用明细";
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnAdd,
            this.c1btnSelect,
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
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "CL_DYD_MX";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Insert(0, this.vpiCL_DYD_XYMX);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acBrowseXGSL);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            this.c1chModuleDetail.Commands.Add(this.c1CommandtxtXZDYCL);
            // 
            // tblXYMX
            // 
            this.tblXYMX.Database = null;
            this.tblXYMX.Name = "tblXYMX";
            this.tblXYMX.Owner = this;
            this.tblXYMX.TableName = "CL_DYD_XYMX";
            // 
            // vwXYMX
            // 
            this.vwXYMX.Filter = "BillID = @dsBillList.ID";
            this.vwXYMX.Name = "vwXYMX";
            this.vwXYMX.Owner = this;
            this.vwXYMX.Table = this.tblXYMX;
            // 
            // acBrowseXGSL
            // 
            this.acBrowseXGSL.EnableExpr = "not IsNull(@dsBillDetail)";
            this.acBrowseXGSL.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseXGSL.Image")));
            this.acBrowseXGSL.ImageIndex = 21;
            this.acBrowseXGSL.Name = "acBrowseXGSL";
            this.acBrowseXGSL.Owner = this;
            this.acBrowseXGSL.Text = "查看相关计划数量";
            this.acBrowseXGSL.ToolTipText = "查看相关计划数量";
            this.acBrowseXGSL.VisibleExpr = null;
            this.acBrowseXGSL.Updating += new System.EventHandler(this.acBrowseXGSL_Updating);
            // 
            // c1CommandtxtXZDYCL
            // 
            this.c1CommandtxtXZDYCL.Name = "c1CommandtxtXZDYCL";
            this.c1CommandtxtXZDYCL.Text = "选择代用材料";
            // 
            // vpiCL_DYD_XYMX
            // 
            this.vpiCL_DYD_XYMX.Filter = "";
            this.vpiCL_DYD_XYMX.ForeignKeyFieldName = "";
            this.vpiCL_DYD_XYMX.MasterPrimaryKeyFieldName = "";
            this.vpiCL_DYD_XYMX.Name = "vpiCL_DYD_XYMX";
            this.vpiCL_DYD_XYMX.Owner = this.dsBillDetail.ViewProviders;
            this.vpiCL_DYD_XYMX.ParentKeyFieldName = "";
            this.vpiCL_DYD_XYMX.PrimaryKeyFieldName = "";
            this.vpiCL_DYD_XYMX.ViewProvider = this.vwXYMX;
            // 
            // GEPSCLDYD_CLMXDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLDYD_CLMXDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
