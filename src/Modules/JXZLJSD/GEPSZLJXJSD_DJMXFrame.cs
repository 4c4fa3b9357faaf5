/*
 * Bill-list tab of a machinery lease settlement form. When bills are picked, DoHandleSelectDJs
 * loads their item and fee lines into the sub-model smFYMX, syncs them into the business model and
 * runs GEPSZLJSDMXBuilder, which fills the bill detail table and the other-fee view vwJCCQTFMX.
 * Once data is loaded, three triggers on the detail table keep related tables in step. After an
 * insert they copy the bill's item lines into JX_ZLJSD_JCCFMX. Before a delete they clear JSBZ on
 * the source DJ record and take the bill's fees off the other-fee rows. After a delete they remove
 * the bill's JX_ZLJSD_JCCFMX lines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Modules.JXZLJSD
{
    [GEPSTypeRegister(GEPSType.TModuleFrame, Key = "TGEPSZLJXJSD_DJMXFrame", DisplayName = "机械租赁结算单-单据明细")]
    public class GEPSZLJXJSD_DJMXFrame : GEPSBillDJDetailFrame
    {
        //Fields
        private TGSPAfterInsertRecordHandler _OnSynQTFYAfterInsertDJMX; // 增加   
        private TGSPAfterDeleteRecordHandler _OnSynQTFYAfterDeleteDJMX; // 删除   
        private TGSPBeforeDeleteRecordHandler _OnUpdateResouceBeforeDel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Bound to JX_ZLJSD_JCCQTFMX; its Database is null until OnInit sets it to BizDB.
        /// </summary>
        GSPTable tblFYMX;
        GSPView vwJCCQTFMX;
        /// <summary>
        /// Holds the JCMX and FYMX lines of the picked bills, restricted through the IDs filter
        /// parameter.
        /// </summary>
        GEPSSubModel smFYMX;

        // Constructor
        public GEPSZLJXJSD_DJMXFrame()
        {
            InitializeComponent();

            // Each delegate is built once and kept in a field, so OnAfterLoadData and
            // OnDetachTriggers attach and detach the same instances.
            _OnSynQTFYAfterInsertDJMX = new TGSPAfterInsertRecordHandler(OnSynQTFYAfterInsertDJMX);
            _OnSynQTFYAfterDeleteDJMX = new TGSPAfterDeleteRecordHandler(OnSynQTFYAfterDeleteDJMX);
            _OnUpdateResouceBeforeDel = new TGSPBeforeDeleteRecordHandler(OnUpdateResouceBeforeDel);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches all three triggers before the base class detaches its own.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail.TableIntf, _OnSynQTFYAfterInsertDJMX, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblBillDetail.TableIntf, _OnSynQTFYAfterDeleteDJMX, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(tblBillDetail.TableIntf, _OnUpdateResouceBeforeDel, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// 维护关联子表JX_ZLJSD_JCCFMX，该表记录租赁结算结构对及其辅助核算
        /// </summary>
        /// <param name="ARecord"></param>
        private void OnSynQTFYAfterInsertDJMX(IGSPRecord ARecord)
        {
            IGSPTable JX_ZLJSD_JCCFMX_Table = this.BizDB.TableByName("JX_ZLJSD_JCCFMX");

            // Activates the sub-model so its JCMX table can be queried; its rows come from the IDs
            // set in DoHandleSelectDJs.
            smFYMX.Active();

            IGSPRecordList JCMXRecordList = smFYMX.TableByName("JCMX").CreateRecordList(string.Format("JCDID = {0}", ARecord.GetAsInteger("ZLJCDID")), null);
            for (int i = 0; i < JCMXRecordList.Count; i++)
            {                
                // Lookup by settlement ID and JCDMXID, so an item line already copied for this
                // settlement is not copied twice.
                if (JX_ZLJSD_JCCFMX_Table.Locate("ZLJSDID; JCDMXID", this.BillFrame.CurrentBill.ID, JCMXRecordList[i].GetAsInteger("JCDMXID")) == null)
                {
                    IGSPRecord newRecord = GEPSClientUtils.CopyRecord(JCMXRecordList[i], 
                                                                      JX_ZLJSD_JCCFMX_Table, 
                                                                      "JXID;JCDMXID=JCDMXID;JSJE=JCCF",
                                                                      null);
                    // Binds the copied item line to the current settlement bill.
                    newRecord.SetAsInteger("ZLJSDID", this.BillFrame.CurrentBill.ID);

                    // CBKMID is not in the copy spec, so it is set here and only when the source
                    // line has one.
                    if (!JCMXRecordList[i].GetIsNull("CBKMID"))
                    {
                        newRecord.SetAsInteger("CBKMID", JCMXRecordList[i].GetAsInteger("CBKMID"));
                    } 
                }                
            }

        }

        /// <summary>
        /// 维护关联子表JX_ZLJSD_JCCFMX，该表记录租赁结算结构对及其辅助核算
        /// </summary>
        /// <param name="ARecord"></param>
        private void OnSynQTFYAfterDeleteDJMX(IGSPRecord ARecord)
        {
            IGSPRecordList recordList = GSPEngine.Instance().CreateRecordList();
            // Starts from every JX_ZLJSD_JCCFMX line of the settlement, then keeps only the
            // deleted bill's lines.
            IGSPRecordList zLJSDList = this.BizDB.TableByName("JX_ZLJSD_JCCFMX").CreateRecordList(string.Format("ZLJSDID={0}", ARecord.GetAsInteger("ZLJSDID")), null);

            IGSPTable jx_jcd_mx_table = this.BizDB.TableByName("JX_JCD_MX");

            for (int i = zLJSDList.Count - 1; i >= 0; i--)
            {
                // Keeps a line when its JCDMXID appears in JX_JCD_MX under the deleted bill's
                // ZLJCDID.
                if (jx_jcd_mx_table.Locate("JCDID; JCDMXID", ARecord.GetAsInteger("ZLJCDID"), zLJSDList[i].GetAsInteger("JCDMXID")) != null)
                {
                    recordList.Add(zLJSDList[i]);
                }
            }

            // All matched lines are removed through the business model in one batch.
            this.BizModel.ModelIntf.BatchRemoveRecord(recordList);            
        }

        /// <summary>
        /// 取消关联单据的结算标志，并从其他费用明细中扣减该单据的金额
        /// </summary>
        /// <param name="ARecord"></param>
        /// <param name="ACanDelete"></param>
        private void OnUpdateResouceBeforeDel(IGSPRecord ARecord, ref bool ACanDelete)
        {

            // Runs before the delete, while ARecord can still be resolved through ~ZLJCDID.DJID to
            // its DJ record.
            GetXTDJRecord(ARecord).SetAsBoolean("JSBZ", false);
            
            IGSPRecordList recordList_Delete = GSPEngine.Instance().CreateRecordList();
            // Loads every other-fee row of the current settlement through tblFYMX.
            IGSPRecordList recordList = this.tblFYMX.CreateRecordList("ZLJSDID = " + this.BillFrame.CurrentBill.ID, null);

            IGSPTable temp_jx_jcd_fymx_table = this.BizDB.TableByName("JX_JCD_FYMX");

            for (int i = 0; i < recordList.Count; i++)
            {
                // Sums the deleted bill's JE for each BM/MC pair, the same amount
                // UpdateAfterSynDJMX added.
                double je = temp_jx_jcd_fymx_table.EvalExpr(string.Format("JE[(JCDID = {0}) and (BM = '{1}') and (MC = '{2}')].Sum", 
                                                    ARecord.GetAsInteger("ZLJCDID"), recordList[i].GetAsString("BM"), recordList[i].GetAsString("MC"))).AsFloat;

                // JE and JSJE drop by that amount; SL and DJ are not changed. Example: a row with
                // JE 60 from bills of 20 and 40 falls to 20 when the 40 bill is deleted.
                recordList[i].SetAsFloat("JE", recordList[i].GetAsFloat("JE") - je);
                recordList[i].SetAsFloat("JSJE", recordList[i].GetAsFloat("JSJE") - je);
            }

            for (int i = recordList.Count - 1; i >= 0; i--)
            {
                // A row whose JE is now exactly zero is queued for removal; ACanDelete is never
                // changed, so the delete goes ahead.
                if (recordList[i].GetAsFloat("JE") == 0)
                {
                    recordList_Delete.Add(recordList[i]);
                }
            }

            this.BizModel.ModelIntf.BatchRemoveRecord(recordList_Delete);
        }

        protected internal override string GetDJMXModuleCode()
        {
            return "MODULE.JXJCD";
        }

        //选择计价明细单事件
        protected override void OnSelectBill()
        {
            // The selection editor is activated inside using, so it is disposed as soon as
            // Activate returns.
            using (GEPSEditor editor = CreateEditor("edtrSelectBill", tblBillDetail.ViewIntf))
            {
                if (editor != null)
                {
                    editor.Activate();
                }
            }
        }

        protected override void OnBrowseBill()
        {
            // Resolves the current grid row to its DJ record and opens that bill by its DJLX and
            // DJID.
            IGSPRecord djRecord = GetXTDJRecord(ggBillDetail.GetCurRecord());
            GEPSModuleUtils.BrowseBill(djRecord.GetAsString("DJLX"), new int[] { djRecord.GetAsInteger("DJID") }, Module.ModuleContext, null, "MODULE*", false, true, "", false, true, default(ViewMode), false, "", false, null);
        }

        /// <summary>
        /// 根据ADJMXRecord获取相关联的DJ表记录
        /// </summary>
        /// <param name="ADJMXRecord"></param>
        /// <returns></returns>
        protected IGSPRecord GetXTDJRecord(IGSPRecord ADJMXRecord)
        {
            // Same ZLJCDID-to-DJ lookup as the builder, but against this frame's BizDB.
            return this.BizDB.TableByName("DJ").FindByID(ADJMXRecord.EvalExpr("~ZLJCDID.DJID").AsInteger);
        }

        protected override void OnInit()
        {
            base.OnInit();

            // Binds tblFYMX to the business database after the base set-up.
            tblFYMX.Database = this.BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // Activates the other-fee view once the base data has loaded.
            vwJCCQTFMX.Active();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Triggers are attached only after data has loaded.
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail.TableIntf, _OnSynQTFYAfterInsertDJMX, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblBillDetail.TableIntf, _OnSynQTFYAfterDeleteDJMX, true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(tblBillDetail.TableIntf, _OnUpdateResouceBeforeDel, true, true);
        }


        /// <summary>
        /// 选择机械单据后，同步相关明细表
        /// </summary>
        public void DoHandleSelectDJs(IGSPRecordList records, object para)
        {            
            // An empty pick returns before the sub-model filter is touched.
            if (records.Count == 0)
            {
                return;
            }

            ArrayList ZLJCDIDArray = new ArrayList();

            for (int i = 0; i < records.Count; i++)
            {
                ZLJCDIDArray.Add(records[i].GetAsInteger("ZLJCDID"));
            }

            // Passes the picked ZLJCDIDs to the sub-model as an integer-list filter parameter.
            GEPSDBUtils.AddFilterParameter(smFYMX, "IDs", GEPSUtils.IntArrayToSet(ZLJCDIDArray), GEPDataType.gedtIntegerList, true);

            // The first use activates the sub-model; later calls rebuild it so the new IDs apply.
            if (!smFYMX.Actived)
            {
                smFYMX.Active();
            }
            else
            {
                smFYMX.Rebuild();
            }

            // Copies the sub-model's JCMX and FYMX lines into JX_JCD_MX and JX_JCD_FYMX. The
            // builder and the triggers read those tables.
            GEPSClientUtils.SyncModuleModel(this.BizModel, this.BizDB.TableByName("JX_JCD_MX"),
                                                    this.smFYMX.TableByName("JCMX").CreateRecordList("", null), "JCDMXID;CBKMID", true);
            GEPSClientUtils.SyncModuleModel(this.BizModel, this.BizDB.TableByName("JX_JCD_FYMX"),
                                                    smFYMX.TableByName("FYMX").CreateRecordList("", null), "ZLJCDFYMXID;CBKMID", true);

            // The other-fee view goes last, in the builder constructor's resource-view slot. It
            // receives the fee rows and totals.
            GEPSJSDMXBuilder.Execute<GEPSZLJSDMXBuilder>(records, this.BillFrame.CurrentBill.DataRecord, tblBillDetail.ViewIntf, this.vwJCCQTFMX.ViewIntf);
            LogCommand();
        }

        //dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //init componment
        private void InitializeComponent()
        {
            this.tblFYMX = new Braletor.GSP.WinForm.GSPTable();
            this.vwJCCQTFMX = new Braletor.GSP.WinForm.GSPView();
            this.smFYMX = new Braletor.GEPS.Data.GEPSSubModel();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.C1SelectBill, this.acSelectBill);
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.alModuleDetail.SetAction(this.c1acBrowseBill, this.acBrowseBill);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(((System.Windows.Forms.Control)(this.ggBillDetail)), this.pmBillDetail);
            // 
            // ggBillDetail
            // 
            this.ggBillDetail.PersistentValue = "DJMX.GSF";
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectBill,
            this.c1btnDelete,
            this.c1btnBrowseBill});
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
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "JX_ZLJSD_JCCDJ";
            // 
            // acExportExcel
            // 
            this.acExportExcel.VisibleExpr = "";
            // 
            // acImportExcel
            // 
            this.acImportExcel.VisibleExpr = "false";
            // 
            // c1chModuleDetail.Commands
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.C1SelectBill);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acBrowseBill);
            // 
            // tblFYMX
            // 
            this.tblFYMX.Database = null;
            this.tblFYMX.Name = "tblFYMX";
            this.tblFYMX.Owner = this;
            this.tblFYMX.TableName = "JX_ZLJSD_JCCQTFMX";
            // 
            // vwJCCQTFMX
            // 
            this.vwJCCQTFMX.Filter = "BillID = @dsBillList.ID";
            this.vwJCCQTFMX.Name = "vwJCCQTFMX";
            this.vwJCCQTFMX.Owner = this;
            this.vwJCCQTFMX.Table = this.tblFYMX;
            // 
            // smFYMX
            // 
            this.smFYMX.ModuleCode = null;
            this.smFYMX.Name = "smFYMX";
            this.smFYMX.Owner = this;
            this.smFYMX.PersistentValue = "FYMX.sml";
            // 
            // GEPSZLJXJSD_DJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSZLJXJSD_DJMXFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
