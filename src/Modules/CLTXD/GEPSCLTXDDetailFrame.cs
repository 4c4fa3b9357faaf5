/*
 * Builds and maintains the detail rows of a CB_CLTXD bill: when a bill is created, or when TXRQ
 * changes on the main table, it loads an "InitData" sub-model filtered by that date and the bill
 * ID. It copies the model's TXMX rows into the detail table and derives CB_CLTXD_PCMX rows from
 * its ZCMX rows, then fills a default TXJE on each detail. Two field triggers keep TXJE and TXBL
 * consistent as an amount and a percentage of DTJE. Each trigger handler removes the opposite
 * trigger while it writes, so one edit does not bounce between the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.CLTXD
{
    [GEPSTypeRegister(GEPSType.GEPSModuleFrame, Key = "TGEPSCLTXDDetailFrame")]
    public class GEPSCLTXDDetailFrame : GEPSBillCLDetailFrame, IGSPAfterUpdateFieldEvent
    {
        /// <summary>
        /// Delegates are created once in the constructor so that each attach passes the same
        /// handler instance.
        /// </summary>
        private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _CalcTXJE;
        private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _CalcTXBL;
        private System.ComponentModel.IContainer components;

        public GEPSCLTXDDetailFrame()
        {
            InitializeComponent();
            this._CalcTXJE = new TGSPAfterUpdateFieldHandler(this.CalcTXJE);
            this._CalcTXBL = new TGSPAfterUpdateFieldHandler(this.CalcTXBL);
        }

        private IGSPModel FetchInitDataModel()
        {
            GEPSSubModel LSubModel = new GEPSSubModel();
            LSubModel.Owner = this;
            LSubModel.PersistentValue = this.ModuleSubModelID("InitData");
            // The sub-model is filtered by JSRQ, taken from the bill's TXRQ read as a float date
            // value, and by TXDID set to the current bill's ID.
            GEPSDBUtils.AddDateTimeFilterParameter(LSubModel, "JSRQ", this.CurrentBill.DataRecord.GetAsFloat("TXRQ"), true);
            GEPSDBUtils.AddIntegerFilterParameter(LSubModel, "TXDID", this.CurrentBill.ID, true);
            LSubModel.Active();
            return LSubModel.ModelIntf;
        }

        private IGSPRecordList NewDetailRecords_NewPCMXRecords(IGSPRecord AMXRecord, IGSPTable AZCMXTable)
        {
            // /*调整中文件，即计提单明细，读取摊销明细*/
            IGSPRecordList Result = GSPEngine.Instance().CreateRecordList();
            IGSPTable LPCMXTable = this.BizModel.TableByName("CB_CLTXD_PCMX","");
            // Selects the ZCMX rows that belong to this detail: same CLID and LX, and CBCLTXDMXID
            // equal to the detail's PCMXID.
            IGSPRecordList LZCMXList = AZCMXTable.CreateRecordList(String.Format("(CLID={0}) and (LX={1}) and (CBCLTXDMXID = {2}) ", AMXRecord.GetAsInteger("CLID"), AMXRecord.GetAsInteger("LX"), GEPSUtils.VarToStrNULL(AMXRecord.GetValue("PCMXID"))));
            for (int i = 0; i < LZCMXList.Count; i++)
            {
                IGSPRecord LPCMXRecord = LPCMXTable.NewRecord();
                // Links each new row to the detail through CBCLTXDMXID set to the detail's ID, and
                // copies ZCMXID, TXYZ and DTJE from the ZCMX row.
                GEPSClientUtils.UpdateRecord(LZCMXList[i], LPCMXRecord, String.Format("CBCLTXDMXID={0};ZCMXID;TXYZ;DTJE", AMXRecord.ID));
                Result.Add(LPCMXRecord);
            }
            return Result;
        }


        /// <summary>
        /// Adds every source record to ADestRecordList and returns that same list, not a copy.
        /// </summary>
        private IGSPRecordList NewDetailRecords_AppendRecordList(IGSPRecordList ADestRecordList, IGSPRecordList ASrcRecordList)
        {
            IGSPRecordList Result = ADestRecordList;
			for (int i = 0; i< ASrcRecordList.Count; i++)
			{
				ADestRecordList.Add(ASrcRecordList[i]);
			}
            return Result;
        }





        private void NewDetailRecords()
        {
            IGSPModel LIntf = FetchInitDataModel();

            //1.新建调整明细表记录
            GEPSClientUtils.CopyRecords(
                LIntf.TableByName("TXMX","").CreateRecordList(),
                tblBillDetail,
                "PCMXID=CBCLTXDMXID; CLID; LX; BZ", true, null);
            //2.新建摊销明细表记录，这个是直接到数据库里拿出来
            IGSPTable LZCMXTable = LIntf.TableByName("ZCMX","");
            

            // Reads back the details linked to the bill through ~BillID, including the ones just
            // copied, so that step 2 can link new rows to them by ID.
            IGSPRecordList LCLTXDMXList = this.CurrentBill.DataRecord.GetDetailRecords(
                "CB_CLTXD_MX",
                "~BillID",
                false
                );


            IGSPRecordList r = GSPEngine.Instance().CreateRecordList();
            for (int i = 0; i < LCLTXDMXList.Count; i++)
            {
                NewDetailRecords_AppendRecordList(r, NewDetailRecords_NewPCMXRecords(LCLTXDMXList[i], LZCMXTable));
            }
            // All rows are gathered first and appended to CB_CLTXD_PCMX in one call.
            this.BizModel.TableByName("CB_CLTXD_PCMX", "").Append(r);

        }

        /// <summary>
        /// Sets each detail's default TXJE. It starts as DTJE; for LX equal to CB_CLTXD_MX_LX_CK it
        /// becomes DTJE divided by TXCS from the ~CLID master record. Example: DTJE 1200 with TXCS
        /// 12 gives 100. If TXCS is 0 or less, TXJE stays at 1200 and no division by zero occurs.
        /// </summary>
        private void AutoAmortise()
        {
            IGSPRecordList GBDetails = this.CurrentBill.DataRecord.GetDetailRecords("CB_CLTXD_MX", "", false);
            for (int i = 0; i < GBDetails.Count; i++)
            {
                GBDetails[i].SetAsFloat("TXJE", GBDetails[i].GetAsFloat("DTJE"));
                if (GBDetails[i].GetAsInteger("LX") == GEPSModelTypes.CB_CLTXD_MX_LX_CK)
                {
                    IGSPRecord LBillRecord = GBDetails[i].GetMasterRecord("~CLID");
                    int pTXCS = LBillRecord.GetAsInteger("TXCS");
                    if (pTXCS > 0)
                    {
                        GBDetails[i].SetAsFloat("TXJE", GBDetails[i].GetAsFloat("DTJE") / pTXCS);
                    }
                }
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Registers this frame as the handler for TXRQ changes on the main table, which routes
            // them to OnAfterUpdateField.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(((GEPSModuleFrame)base.BillFrame).MainTable, "TXRQ", this, true, true);
            this.AttachTXJETrigger();
            this.AttachTXBLTrigger();
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(((GEPSModuleFrame)base.BillFrame).MainTable, "TXRQ", this, true);

            this.DetachTXBLTrigger();
            this.DetachTXJETrigger();
            base.OnDetachTriggers();
        }
        /// <summary>
        /// The detail rows must be created before AutoAmortise runs, because it reads them back to
        /// set TXJE.
        /// </summary>
        protected override void OnNew()
        {
            this.NewDetailRecords();
            this.AutoAmortise();
            base.LogCommand();
        }



        /// <summary>
        /// Any TXRQ change runs the whole build again through OnNew.
        /// </summary>
        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            this.OnNew();
        }


        /// <summary>
        /// An edit to TXJE runs CalcTXBL.
        /// </summary>
        private void AttachTXJETrigger()
        {
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "TXJE", _CalcTXBL, true, true);
        }

        private void DetachTXJETrigger()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "TXJE", this, true);
        }

        /// <summary>
        /// An edit to TXBL runs CalcTXJE.
        /// </summary>
        private void AttachTXBLTrigger()
        {
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "TXBL", _CalcTXJE, true, true);
        }

        private void DetachTXBLTrigger()
        {
           TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "TXBL", this, true);
        }


        /// <summary>
        /// Called when TXBL changes. Example: DTJE 400 and TXBL 25 give TXJE 100. Writing TXJE
        /// starts CalcTXBL, whose TXBL write does not reach this method because its trigger is off
        /// until the finally block puts it back, even if the write throws.
        /// </summary>
        private void CalcTXJE(IGSPField AField, bool AIsExprUpdate)
        {
            DetachTXBLTrigger();
            try
            {
                IGSPRecord LRecord = AField.Record;
                LRecord.SetAsFloat("TXJE", LRecord.EvalExpr("DTJE * TXBL / 100").AsFloat);
            }
            finally
            {
                AttachTXBLTrigger();
            }
        }

        /// <summary>
        /// Called when TXJE changes. Example: TXJE 100 and DTJE 400 give TXBL 25. When DTJE is 0,
        /// the IIF returns 0 and the division is skipped.
        /// </summary>
        private void CalcTXBL(IGSPField AField, bool AIsExprUpdate)
        {
            DetachTXJETrigger();
            try
            {
                IGSPRecord LRecord = AField.Record;
                LRecord.SetAsFloat("TXBL", LRecord.EvalExpr("IIF(DTJE=0, 0, TXJE / DTJE * 100)").AsFloat);
            }
            finally
            {
                AttachTXJETrigger();
            }
        }   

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCLTXDDetailFrame));
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // acSelect
            // 
            this.acSelect.VisibleExpr = "False";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAdd, this.acAdd);
            this.c1CommandAdd.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAdd2.Image")));
            this.alModuleDetail.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete2.Image")));
            this.alModuleDetail.SetAction(this.c1CommandSelect, this.acSelect);
            this.c1CommandSelect.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelect2.Image")));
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
            this.c1btnAdd,
            this.c1btnDelete,
            this.c1btnSelect});
            this.tbxDetail.Visible = false;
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
            this.tblBillDetail.TableName = "CB_CLTXD_MX";
            // 
            // vwBillDetail
            // 
            this.vwBillDetail.Filter = "(BillID = @dsBillList.ID) and (DTJE <>0)";
            // 
            // acAdd
            // 
            this.acAdd.Image = ((System.Drawing.Image)(resources.GetObject("acAdd.Image")));

            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAdd);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDelete);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelect);
            // 
            // GEPSCLTXDDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLTXDDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
