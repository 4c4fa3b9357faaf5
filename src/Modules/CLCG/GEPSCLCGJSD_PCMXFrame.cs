/*
 * Gives a bill a detail grid of batch rows from table CL_CGJSD_PCMX, loaded with the bill's
 * business database and shown through vwPCMX. After each save it activates the smUpdatePC
 * sub-model, filtered by the saved bill's ID, and reads its CL_ZKMX rows. For each batch row
 * linked to one of those rows, BZYJSSL becomes that row's BZYJSSL minus the batch row's own
 * BZJSSL.
 */
using System.ComponentModel;
using Braletor.GEPS.Business.Modules.CLCG;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLCG
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSCLCGJSD_PCMXFrame", "单据细表-批次明细", GEPSType.GBill_MXBill | GEPSType.GBill_SBill)]
    public class GEPSCLCGJSD_PCMXFrame : GEPSBillGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its Database stays null from the designer code until OnInit sets it, so it cannot load
        /// before then.
        /// </summary>
        private Braletor.GEPS.Data.GEPSTable tblPCMX;
        private Braletor.GSP.WinForm.GSPView vwPCMX;
        private Braletor.GEPS.Data.GEPSSubModel smUpdatePC;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiPCMX;
        /// <summary>
        /// 创建实例。
        /// </summary>
        public GEPSCLCGJSD_PCMXFrame()
        {   
            InitializeComponent();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Activated after the base load, by which time OnInit has given the table its
            // database.
            this.vwPCMX.Active();
        }
        protected override void OnInit()
        {
            base.OnInit();
            tblPCMX.Database = this.BillFrame.BizDB;
        }


        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            base.OnAfterSave(responseArguments);

            // With no current bill record there is no ID to filter on, so the whole recalculation
            // is skipped.
            if(CurrentBill.DataRecord!=null)
            {
                // Filters the sub-model by the saved bill's ID, passed as text but typed Int, so
                // only that bill's CL_ZKMX rows come back.
                GEPSDBUtils.AddFilterParameter(smUpdatePC, "CGJSDID", CurrentBill.DataRecord.ID.ToString(), GEPDataType.Int,true);
                // Rebuild on later saves, Active on the first, so each save re-runs the query with
                // the new filter.
                if (smUpdatePC.Actived)
                {
                    smUpdatePC.Rebuild();
                }
                else
                {
                    smUpdatePC.Active();
                }
                IGSPTable tabZKMX = smUpdatePC.TableByName("CL_ZKMX", "Business");
                IGSPTable tabPCMX = this.tblPCMX.TableIntf;
                for (int i = 0; i < tabZKMX.RecordCount; i++)
                {
                    // Selects the batch rows whose ZKMXID equals this CL_ZKMX row's ID; there may
                    // be none, one or several.
                    IGSPRecordList recordList = tabPCMX.CreateRecordList(string.Format("ZKMXID={0}", tabZKMX.GetRecords(i).ID), null);
                    for (int j = 0; j < recordList.Count; j++)
                    {
                        // Example: a CL_ZKMX row with BZYJSSL 100 and a batch row with BZJSSL 30
                        // gives the batch row BZYJSSL 70.
                        recordList[j].SetAsFloat("BZYJSSL", tabZKMX.GetRecords(i).GetAsFloat("BZYJSSL") - recordList[j].GetAsFloat("BZJSSL"));
                    }
                }
                // Called once, after every batch row has been updated.
                this.BillFrame.DiscardCommand();
            }
        }

        #region 释放资源。
        /// <summary>
        /// 释放在此对象使用的所有资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码。
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLCGJSD_PCMXFrame));
            this.tblPCMX = new Braletor.GEPS.Data.GEPSTable();
            this.vwPCMX = new Braletor.GSP.WinForm.GSPView();
            this.smUpdatePC = new Braletor.GEPS.Data.GEPSSubModel();
            this.vpiPCMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.PersistentValue = "PCMX.GSF";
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
            this.tblBillDetail.TableName = "CL_CGJSD_CLHZ";
            // 
            // dsBillDetail
            // 
            this.dsBillDetail.ViewProviders.Add(this.vpiPCMX);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // tblPCMX
            // 
            this.tblPCMX.Database = null;
            this.tblPCMX.Name = "tblPCMX";
            this.tblPCMX.Owner = this;
            this.tblPCMX.TableName = "CL_CGJSD_PCMX";
            // 
            // vwPCMX
            // 
            this.vwPCMX.Filter = "";
            this.vwPCMX.Name = "vwPCMX";
            this.vwPCMX.Owner = this;
            this.vwPCMX.Table = this.tblPCMX;
            // 
            // smUpdatePC
            // 
            this.smUpdatePC.ModuleCode = null;
            this.smUpdatePC.Name = "smUpdatePC";
            this.smUpdatePC.Owner = this;
            this.smUpdatePC.PersistentValue = "UpdatePC.sml";
            // 
            // vpiPCMX
            // 
            this.vpiPCMX.Filter = "BillID = @dsBillList.ID";
            this.vpiPCMX.ForeignKeyFieldName = "";
            this.vpiPCMX.MasterPrimaryKeyFieldName = "";
            this.vpiPCMX.Name = "vpiPCMX";
            this.vpiPCMX.Owner = this.dsBillDetail.ViewProviders;
            this.vpiPCMX.ParentKeyFieldName = "";
            this.vpiPCMX.PrimaryKeyFieldName = "";
            this.vpiPCMX.ViewProvider = this.tblPCMX;
            // 
            // GEPSCLCGJSD_PCMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLCGJSD_PCMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
