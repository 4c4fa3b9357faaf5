/*
 * Detail grid for a transfer bill whose detail rows form a chain. Each new row points to the
 * previous last row through JYSYSBGLDBMXPID, and its DCDWID starts from that row's DRDWID. The
 * bill's SYDWID follows the DRDWID of the latest row by DBRQ. OnAfterLoadData attaches five
 * handlers to tblBillDetail and OnDetachTriggers removes them. Between them, the handlers refuse a
 * new row while the last row lacks DRDWID and refuse deleting any row but the last. Every insert,
 * delete or DRDWID change ends by recomputing SYDWID in DoUpdateBillRecord.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.JYSYSBGL
{
    /// <summary>
    /// 调拨明细
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSControl, Key = "TGEPSJYSYSBGL_DBDetailFrame", DisplayName = "检验试验设备管理-调拨明细")]
    [ToolboxItem(false)]
    public class GEPSJYSYSBGL_DBDetailFrame : GEPSBillGridDetailFrame
    {
        #region Fields

        /// <summary>
        /// The handler delegates are built once and cached in these fields, so that detaching
        /// passes the same instances that were attached. They stay null until OnAfterLoadData first
        /// runs.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _doAfterUpdateField;

        private TGSPBeforeInsertRecordHandler _doBeforeInsertRecord;
        
        private TGSPAfterInsertRecordHandler _DoAfterInsertRecord;

        private TGSPAfterDeleteRecordHandler _DoAfterDeleteRecord;

        private TGSPBeforeDeleteRecordHandler _DoBeforeDeleteRecord;

        private IContainer components;
        #endregion

        #region Constructors and Destructors
        public GEPSJYSYSBGL_DBDetailFrame()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Methods
        /// <summary>
        /// 	删除调拨明细记录后，更新主表的调拨单位
        /// </summary>
        /// <param name="ARecord">被删除的调拨明细记录</param>
        private void DoAfterDelelteDetailRecord(IGSPRecord ARecord)
        {
            // Recomputes SYDWID from the rows that remain. If the bill has no rows left, SYDWID
            // becomes null.
            this.DoUpdateBillRecord();
        }

        /// <summary>
        /// 插入调出明细时触发事件
        /// </summary>
        private void DoAfterInsertDBMX(IGSPRecord ARecord)
        {
            // When the view already holds rows, its last row supplies the new record's parent link
            // and its outgoing unit.
            if (this.vwBillDetail.RecordCount > 0)
            {
                ARecord.SetAsInteger("JYSYSBGLDBMXPID", this.vwBillDetail.ViewIntf.GetRecords(this.vwBillDetail.RecordCount - 1).GetAsInteger("JYSYSBGLDBMXID"));
                ARecord.SetAsInteger("DCDWID", this.vwBillDetail.ViewIntf.GetRecords(this.vwBillDetail.RecordCount - 1).GetAsInteger("DRDWID"));
            }
            else
            {
                // When the view has no rows, the record transfers out of the module's own
                // organisation.
                ARecord.SetAsInteger("DCDWID", this.ModuleContext.OrgID);
            }
            DoUpdateBillRecord();
        }


        /// <summary>
        /// 根据明细记录更新主表的调拨单位，如果明细记录为空，调拨单位为空
        /// </summary>
        private void DoUpdateBillRecord()
        {
            // With no current bill there is no header field to update.
            if (this.CurrentBill.IsEmpty)
                return;
            // Builds a separate view over all of this bill's rows in the table, not vwBillDetail.
            IGSPView view = this.tblBillDetail.CreateView(string.Format("BillID = {0}", this.CurrentBill.ID), null);
            if (view.RecordCount == 0)
            {
                this.CurrentBill.DataRecord.GetFieldByName("SYDWID").IsNull = true;
                return;
            }
            // After sorting, the last record is the latest by DBRQ. For example, with DBRQ values
            // 2023-01 (DRDWID 5) and 2023-03 (DRDWID 8), SYDWID becomes 8.
            view.Sort("DBRQ");

            // A DRDWID read as 0 clears SYDWID instead of storing 0.
            if (view.GetRecords(view.RecordCount - 1).GetAsInteger("DRDWID") == 0)
            {
                this.CurrentBill.DataRecord.GetFieldByName("SYDWID").IsNull = true;
                return;
            }
            this.CurrentBill.DataRecord.SetAsInteger("SYDWID", view.GetRecords(view.RecordCount - 1).GetAsInteger("DRDWID"));
        }

        /// <summary>
        /// 插入明细记录时前触发事件
        /// </summary>
        private void DoBeforeInsertDBMXlRecoid(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // An empty view means this is the first row, so insertion is always allowed.
            if (this.vwBillDetail.RecordCount == 0)
                return;

            // The new row takes its DCDWID from this row's DRDWID, so insertion stops while that
            // value is null.
            if (this.vwBillDetail.ViewIntf.GetRecords(this.vwBillDetail.RecordCount - 1).GetFieldByName("DRDWID").DataIsNull)
            {
                MsgBox.PromptDlg("上一条的记录没有选择“调入单位/部门”！不能添加新记录！");
                ACanInsert = false;
            }
        }

        /// <summary>
        /// 更新调入单位时更新byID的子对象的调出单位
        /// </summary>
        private void DoAfterUpdateDRDW(IGSPField AField, bool AIsExprUpdate)
        {
            // 修改子项的调出单位
            IGSPRecordList list = AField.Record.GetDetailRecords(this.tblBillDetail.TableName, "~JYSYSBGLDBMXPID", false);
            // Only the first child linked through ~JYSYSBGLDBMXPID is changed. For example,
            // setting DRDWID to 12 sets that child's DCDWID to 12, which keeps the chain's units
            // continuous.
            if (list.Count > 0)
            {
                list[0].SetAsInteger("DCDWID", AField.Record.GetAsInteger("DRDWID"));
            }
            DoUpdateBillRecord();
        }

        /// <summary>
        /// 删除调拨明细的时候触发，如果存在后期数据就不让删除
        /// </summary>
        private void DoBeforeDeleteDBMXDetailRecord(IGSPRecord ARecord, ref bool ACanDelete)
        {
            // This view is not sorted, so "last" here means last in the view's own record order.
            IGSPView view = this.tblBillDetail.CreateView(string.Format("BillID = {0}", ARecord.GetAsInteger("BillID")), null);
            // Only the bill's last detail record may be deleted. Any earlier record is compared by
            // reference and refused, which keeps the chain unbroken.
            if (view.GetRecords(view.RecordCount - 1) != ARecord)
            {
                MsgBox.PromptDlg("存在后期数据，不能删除！");
                ACanDelete = false;
                return;
            }
            ACanDelete = true;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The null checks keep one delegate per handler across repeated loads.
            if (this._doAfterUpdateField == null)
            {
                this._doAfterUpdateField = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateDRDW);
            }

            if (this._doBeforeInsertRecord == null)
            {
                this._doBeforeInsertRecord = new TGSPBeforeInsertRecordHandler(this.DoBeforeInsertDBMXlRecoid);
            }
            
            if (this._DoAfterInsertRecord == null)
            {
                this._DoAfterInsertRecord = new TGSPAfterInsertRecordHandler(this.DoAfterInsertDBMX);
            }
            if (this._DoAfterDeleteRecord == null)
            {
                this._DoAfterDeleteRecord = new TGSPAfterDeleteRecordHandler(this.DoAfterDelelteDetailRecord);
            }
            if (this._DoBeforeDeleteRecord == null)
            {
                this._DoBeforeDeleteRecord = new TGSPBeforeDeleteRecordHandler(this.DoBeforeDeleteDBMXDetailRecord);
            }

            // The field trigger fires only for DRDWID changes. The other four act on any insert or
            // delete in tblBillDetail.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblBillDetail, "DRDWID", this._doAfterUpdateField, true, true);
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.tblBillDetail, this._doBeforeInsertRecord, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblBillDetail, this._DoAfterInsertRecord, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(this.tblBillDetail, this._DoAfterDeleteRecord, true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(this.tblBillDetail, this._DoBeforeDeleteRecord, true, true);
        }
        protected override void OnDetachTriggers()
        {
            // Uses the cached delegates from OnAfterLoadData so each trigger is found and removed,
            // then lets the base detach its own.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblBillDetail, "DRDWID", this._doAfterUpdateField, true);
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.tblBillDetail, this._doBeforeInsertRecord, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblBillDetail, this._DoAfterInsertRecord, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(this.tblBillDetail, this._DoAfterDeleteRecord, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(this.tblBillDetail, this._DoBeforeDeleteRecord, true);
            base.OnDetachTriggers();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
	    private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
