/*
 * Runs a batch bill whose material rows in CL_DBJSD_CLMX rescale JSSL when their DWHSID changes.
 * This happens only when the bill's JSFS equals CL_DBJSD_JSFS_ACLHZJS. The before-update handler
 * stores the old row's HSXS in FHSXS, and the after-update handler divides by the new one. After
 * each save, the sub-model built in OnInitialize is filtered by the current bill ID. Batch rows in
 * CL_DBJSD_PCMX then get BZYJSSL set to the matching CL_ZCMX row's BZYJSSL minus their own BZJSSL.
 */
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLDBJS
{
    [GEPSTypeRegister("TGEPSCLDBJSDFrame", "材料调拨结算单", GEPSType.GBill_Batch)]
    public class GEPSCLDBJSDFrame : GEPSBillFrame, IGSPAfterUpdateFieldEvent, IGSPBeforeUpdateFieldEvent
    {
        private IContainer components = null;
        private GEPSSubModel smUpdatePC;
        /// <summary>
        /// Holds the HSXS that applied before the DWHSID change. The before handler sets it, and
        /// the after handler reads it for the same edit.
        /// </summary>
        private double FHSXS;

        public GEPSCLDBJSDFrame()
        {
            InitializeComponent();
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Both triggers watch the same table and field, so each DWHSID edit passes through the
            // before and then the after handler.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(this.BizDB.TableByName("CL_DBJSD_CLMX"), "DWHSID", this, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.BizDB.TableByName("CL_DBJSD_CLMX"), "DWHSID", this, true, true);
        }
        protected override void OnDetachTriggers()
        {
            // Detaches the same two triggers attached in OnAfterLoadData, before the base detach
            // runs.
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(this.BizDB.TableByName("CL_DBJSD_CLMX"), "DWHSID", this, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.BizDB.TableByName("CL_DBJSD_CLMX"), "DWHSID", this, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterSave(IGEPSArguments responseArguments)
        {
            // With no current bill record there is no ID to filter by, so neither the
            // recalculation nor the base save handling runs.
            if (this.dsBillList.CurrentRecord == null)
                return;
            // Uses smUpdatePC, so OnInitialize must already have created it.
            GEPSDBUtils.AddFilterParameter(smUpdatePC, "DBJSDID", this.dsBillList.CurrentRecord.ID.ToString(), GEPDataType.Int,true);
            if (smUpdatePC.Actived)
            {
                smUpdatePC.Rebuild();
            }
            else
            {
                smUpdatePC.Active();
            }
            IGSPTable tabZCMX = smUpdatePC.TableByName("CL_ZCMX", "Business");
            IGSPTable tabPCMX = this.BizDB.TableByName("CL_DBJSD_PCMX");
            for (int i = 0; i < tabZCMX.RecordCount; i++)
            {
                IGSPRecordList recordList = tabPCMX.CreateRecordList(string.Format("ZCMXID={0}", tabZCMX.GetRecords(i).ID), null);
                for (int j = 0; j < recordList.Count; j++)
                {
                    // Example: CL_ZCMX BZYJSSL 50 and batch BZJSSL 20 give the batch row BZYJSSL
                    // 30.
                    recordList[j].SetAsFloat("BZYJSSL", tabZCMX.GetRecords(i).GetAsFloat("BZYJSSL") - recordList[j].GetAsFloat("BZJSSL"));
                }
            }
            this.DiscardCommand();
            // The base handler runs last, after the batch rows are recalculated and DiscardCommand
            // has been called.
            base.OnAfterSave(responseArguments);
        }

        #region IGSPAfterUpdateFieldEvent 成员

        public void OnAfterUpdateField(IGSPField aField, bool AIsExprUpdate)
        {
            IGSPRecord aRecord = aField.Record;
            // The same JSFS check guards the before handler, so FHSXS is only relied on when it
            // was set for this mode.
            if (this.CurrentBill.DataRecord.GetAsInteger("JSFS") == GEPSModelTypes.CL_DBJSD_JSFS_ACLHZJS)
            {
                double kHSXS;
                // A null DWHSID counts as factor 1.
                if (aField.AsVariant == null)
                {
                    kHSXS = 1;
                }
                else
                {
                    //物资换算系数
                    kHSXS = aRecord.GetMasterRecord("~DWHSID").GetAsFloat("HSXS");
                }
                // Example: old factor 10, new factor 2 and JSSL 3 give 3 × 10 / 2 = 15.
                aRecord.SetAsFloat("JSSL", aRecord.GetAsFloat("JSSL") * this.FHSXS / kHSXS);
            }
        }

        #endregion

        #region IGSPBeforeUpdateFieldEvent 成员

        public void OnBeforeUpdateField(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            // Outside this JSFS mode, FHSXS is left unchanged and the after handler also does
            // nothing.
            if (this.CurrentBill.DataRecord.GetAsInteger("JSFS") != GEPSModelTypes.CL_DBJSD_JSFS_ACLHZJS)
            {
                return;
            }
            // Reads the field as it stands rather than ANewValue, so the factor saved is the one
            // linked before the change.
            if (AField.AsVariant != null)
            {
                //物资换算系数
                this.FHSXS = AField.Record.GetMasterRecord("~DWHSID").GetAsFloat("HSXS");
            }
            else
                this.FHSXS = 1;
        }

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.smUpdatePC = new GEPSSubModel();
            // The sub-model key is the module code plus ".UpdatePC".
            this.smUpdatePC.PersistentValue = string.Format("{0}.{1}",this.Module.ModuleCode,"UpdatePC");
        }

        #region 释放资源
        /// <summary>
        /// 释放在此对象使用的所有资源。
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
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion


    }
}
