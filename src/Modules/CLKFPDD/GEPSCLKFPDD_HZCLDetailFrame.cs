/*
 * Stocktake material-detail frame whose action rebuilds the detail rows from a summary of this and
 * lower-level data. The action, enabled by @dsModule.CanModify, runs DoGenerateHZData, which loads
 * a sub-model filtered by the bill's CLLBID, ID, NF and YF and takes its CLHZ table. If that table
 * has as many rows as the grid view and every one of its rows is found there, nothing changes.
 * Otherwise the view is cleared, the summary rows are copied into CL_PDD_MX through a field
 * mapping, AutoSetMasterCLLBID is called on the bill record, and the command is logged.
 */
using System;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Business.Modules.CL;
using System.ComponentModel;
using System.Collections.Generic;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Common;
using System.Windows.Forms;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Modules.CLKFPDD
{
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.Component, Key = "TGEPSCLKFPDD_HZCLDetailFrame", DisplayName = "盘点单 - 材料明细")]
    public class GEPSCLKFPDD_HZCLDetailFrame : GEPSBillGridDetailFrame
    {
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1Command c1CommandHZCL;
        private C1.Win.C1Command.C1CommandLink c1btnHZCL;
        /// <summary>
        /// Bound to c1CommandHZCL, which the toolbar button c1btnHZCL shows; its Executing event
        /// calls acHZCL_Executing.
        /// </summary>
        protected internal GSPAction acHZCL;

        public GEPSCLKFPDD_HZCLDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A new sub-model is built on each call; the four filter parameters are added before
        /// Active so they are in place when it is opened.
        /// </summary>
        public IGSPModel DoGenerateHZData_LoadHZCLModel()
        {
            GEPSSubModel ResultModel = new GEPSSubModel();
            ResultModel.Owner = this;
            ResultModel.PersistentValue = ModuleSubModelID("HZCL");

            GEPSDBUtils.AddFilterParameter(ResultModel, "CLLBID", CurrentBill.DataRecord.GetAsString("CLLBID"), GEPDataType.DbKey, true);
            GEPSDBUtils.AddFilterParameter(ResultModel, "BillID", CurrentBill.ID.ToString(), GEPDataType.DbKey, true);
            GEPSDBUtils.AddFilterParameter(ResultModel, "NF", CurrentBill.DataRecord.GetAsString("NF"), GEPDataType.DbKey, true);

            // YF is read as an integer and turned back into a string because AddFilterParameter
            // takes string values.
            GEPSDBUtils.AddFilterParameter(ResultModel, "YF", CurrentBill.DataRecord.GetAsInteger("YF").ToString(), GEPDataType.DbKey, true);

            ResultModel.Active();

            return ResultModel.ModelIntf;
        }

        /// <summary>
        /// Checks only that each source row has a match in the target on the fields both tables
        /// share; it does not check the other direction, so the caller also compares row counts. An
        /// empty source returns true.
        /// </summary>
        private bool SameRecords(IGSPTable sourceTable, IGSPTable targetTable)
        {
            IGSPFieldSchemas sourceFieldSchemas = sourceTable.TableSchema.FieldSchemas;
            IGSPFieldSchemas targetFieldSchemas = targetTable.TableSchema.FieldSchemas;

            // 缓存两个表都有的键值
            List<string> keys = new List<string>();
            for (int i = 0; i < sourceFieldSchemas.Count; i++)
            {
                string keyname = sourceFieldSchemas[i].FieldName;
                // Example: source fields CLID, ZMSL, XYZ against a target with CLID and ZMSL give
                // the keys CLID and ZMSL.
                if (targetFieldSchemas.Find(keyname) != null)
                {
                    keys.Add(keyname);
                }
            }

            // 遍历原表
            for (int i = 0; i < sourceTable.RecordCount; i++)
            {
                // 生成当前行的Key值
                List<object> lcKeyValues = new List<object>();
                foreach (string k in keys)
                {
                    lcKeyValues.Add(sourceTable.GetRecords(i).GetValue(k));
                }

                // 检查目标表中是否有这行
                if (targetTable.Locate(string.Join(";", keys.ToArray()), lcKeyValues.ToArray()) == null) 
                {
                    return false;
                }
            }
            return true;
        }

        private void DoGenerateHZData()
        {
            // The default list names the fields that CopyRecords takes from the summary; the
            // FBJGID=JGID entry pairs two different field names.
            string mapping = GetConfigStrVal("HZMappingFields", "CLID;DWHSID;ZMSL;ZMDJ;SJDJ;SJSL;BZ;FBJGID=JGID");

            IGSPModel m = DoGenerateHZData_LoadHZCLModel();
            IGSPTable sourceTable = m.TableByName("CLHZ");

            // 没有变化不覆盖
            if ((sourceTable.RecordCount == vwBillDetail.ViewIntf.RecordCount)
                && SameRecords(sourceTable, vwBillDetail.ViewIntf.Table))
            {
                return;
            }

            // The view is cleared even when the summary is empty, so an empty summary leaves the
            // detail empty; copying, AutoSetMasterCLLBID and logging only run when there are rows.
            vwBillDetail.ViewIntf.Clear();
            if (sourceTable.RecordCount > 0)
            {
                GEPSClientUtils.CopyRecords(sourceTable.CreateRecordList("", null), tblBillDetail, mapping, true, null);
                GEPSCLHelper.AutoSetMasterCLLBID(CurrentBill.DataRecord, vwBillDetail.TableIntf);

                LogCommand();
            }            
        }

        private void acHZCL_Executing(object sender, System.EventArgs e)
        {
            DoGenerateHZData();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLKFPDD_HZCLDetailFrame));
            this.c1CommandHZCL = new C1.Win.C1Command.C1Command();
            this.c1btnHZCL = new C1.Win.C1Command.C1CommandLink();
            this.acHZCL = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.PersistentValue = "CLMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnHZCL});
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
            this.tblBillDetail.TableName = "CL_PDD_MX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acHZCL);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandHZCL);
            // 
            // c1CommandHZCL
            // 
            this.alModuleDetail.SetAction(this.c1CommandHZCL, this.acHZCL);
            this.c1CommandHZCL.Image = ((System.Drawing.Image)(resources.GetObject("acHZCL1.Image")));
            this.c1CommandHZCL.Name = "c1CommandHZCL";
            this.c1CommandHZCL.Text = "汇总本/下级数据";
            // 
            // c1btnHZCL
            // 
            this.c1btnHZCL.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1btnHZCL.Command = this.c1CommandHZCL;
            // 
            // acHZCL
            // 
            this.acHZCL.AutoExecuteTarget = false;
            this.acHZCL.EnableExpr = "@dsModule.CanModify";
            this.acHZCL.Image = ((System.Drawing.Image)(resources.GetObject("acHZCL.Image")));
            this.acHZCL.ImageIndex = 15;
            this.acHZCL.Name = "gspAction1";
            this.acHZCL.Owner = this;
            this.acHZCL.Text = "汇总本/下级数据";
            this.acHZCL.ToolTipText = "汇总本/下级数据";
            this.acHZCL.VisibleExpr = null;
            this.acHZCL.Executing += new System.EventHandler(this.acHZCL_Executing);
            // 
            // GEPSCLKFPDD_HZCLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLKFPDD_HZCLDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
