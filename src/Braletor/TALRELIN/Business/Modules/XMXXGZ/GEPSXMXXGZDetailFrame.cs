/*
 * Keeps a bill's header JZQKID in step with its tracking detail rows. After data loads, one shared
 * update handler is attached to the GZSJ and JZQKID fields of tblBillDetail, along with insert and
 * delete handlers, and OnDetachTriggers removes those same four attachments. Inserting a row or
 * changing its GZSJ restamps the row's PXZD with its date plus the current clock time. The
 * handlers then copy the JZQKID of the row with the largest PXZD up to the header, or null it when
 * the bill has no rows.
 */
using Braletor.TALRELIN.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Braletor.TALRELIN.Business.Modules.XMXXGZ
{
    /// <summary>
    /// 项目信息跟踪明细
    /// </summary>
    [ToolboxItem(false)]
    [Braletor.TALRELIN.ClientFramework.Core.TALRELINTypeRegisterAttribute(Braletor.TALRELIN.ClientFramework.Core.TALRELINType.BillInnerFrame, Key = "TGEPSXMXXGZDetailFrame", DisplayName = "项目信息跟踪明细")]
    public class GEPSXMXXGZDetailFrame : TALRELINBillGridDetailFrame
    {
        #region 触发器
        /// <summary>
        /// Created once and reused, so OnDetachTriggers passes the same delegate instances that
        /// OnAfterLoadData attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateFieldHandler;
        private TGSPAfterInsertRecordHandler _DoAfterInsertRecordHandler;
        private TGSPAfterDeleteRecordHandler _DoAfterDeleteRecordHandler;

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            if (_DoAfterUpdateFieldHandler == null)
            {
                _DoAfterUpdateFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateField);
            }
            if (_DoAfterInsertRecordHandler == null)
            {
                _DoAfterInsertRecordHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertRecord);
            }
            if (_DoAfterDeleteRecordHandler == null)
            {
                _DoAfterDeleteRecordHandler = new TGSPAfterDeleteRecordHandler(DoAfterDeleteRecord);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "GZSJ", _DoAfterUpdateFieldHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillDetail, "JZQKID", _DoAfterUpdateFieldHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillDetail, _DoAfterInsertRecordHandler, true, true);
            TriggerInstaller.AttachAfterDeleteRecordTrigger(tblBillDetail, _DoAfterDeleteRecordHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "GZSJ", _DoAfterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillDetail, "JZQKID", _DoAfterUpdateFieldHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillDetail, _DoAfterInsertRecordHandler, true);
            TriggerInstaller.DetachAfterDeleteRecordTrigger(tblBillDetail, _DoAfterDeleteRecordHandler, true);
            base.OnDetachTriggers();
        }

        private void DoAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            //任务完成时间添加时间
            // Only a date change restamps the entry; a status change keeps its stamp. The header
            // status is recomputed after the restamp.
            if (AField.FieldName == "GZSJ")
            {
                AField.Record.SetAsFloat("PXZD", AppendHMS(AField.Record.GetAsFloat("GZSJ")));
            }
            // Runs for JZQKID edits as well, because changing the status on the latest row must
            // change the header value.
            DoUpdateBillRecord();
        }

        private void DoAfterDeleteRecord(IGSPRecord ARecord)
        {
            // After a delete, the header is recomputed only when the bill's data record is not
            // IsAlone.
            if (!base.BillFrame.CurrentBill.DataRecord.IsAlone())
            {
                DoUpdateBillRecord();
            }
        }

        private void DoAfterInsertRecord(IGSPRecord ARecord)
        {
            // A new row takes its sort stamp from its own GZSJ; when GZSJ is 0, AppendHMS falls
            // back to today's date.
            ARecord.SetAsFloat("PXZD", AppendHMS(ARecord.GetAsFloat("GZSJ")));
            DoUpdateBillRecord();
        }

        private void DoUpdateBillRecord()
        {
            // Only this bill's rows are read. An ascending sort on PXZD leaves the latest stamp
            // last; for example, rows stamped 45000.4 and 45001.1 give the header the second row's
            // JZQKID.
            IGSPView gspV = tblBillDetail.CreateStaticView(string.Format("BillID={0}", CurrentBill.ID), null);
            if (gspV.RecordCount > 0)
            {
                gspV.Sort("PXZD");
                CurrentBill.DataRecord.SetValue("JZQKID", gspV.GetRecords(gspV.RecordCount - 1).GetValue("JZQKID"));
            }
            else
                CurrentBill.DataRecord.SetIsNull("JZQKID", true);
        }

        /// <summary>
        /// Keeps the date part of d and replaces its time of day with the current clock time,
        /// returning an OLE Automation date. For example, d = 45000.75 read at 09:05:07 gives 45000
        /// + 32707/86400 ≈ 45000.3786.
        /// </summary>
        private static double AppendHMS(double d) 
        {
            string s = DateTime.FromOADate(d).ToString("yyyy-MM-dd");
            if (d == 0)
            {
                s = DateTime.Now.ToString("yyyy-MM-dd");
            }
            int h = DateTime.Now.Hour;

            int mm = DateTime.Now.Minute;
            int ss = DateTime.Now.Second;
            string hstr, mmstr, ssstr;
            // Pads each part to two digits, so the assembled text reads yyyy-MM-dd HH:mm:ss before
            // it is parsed back.
            hstr = h < 10 ? "0" + h.ToString() : h.ToString();
            mmstr = mm < 10 ? "0" + mm.ToString() : mm.ToString();
            ssstr = ss < 10 ? "0" + ss.ToString() : ss.ToString();
            s = s + " " + hstr + ":" + mmstr + ":" + ssstr;
            return Convert.ToDateTime(s).ToOADate();
        }
        #endregion

        #region 自动生成的代码
        private System.ComponentModel.IContainer components;

        public GEPSXMXXGZDetailFrame(): base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: binds the Excel export and import commands to actions and to the grid's
        /// context menu, and relabels the add and delete actions.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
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
            // acAdd
            // 
            this.acAdd.Text = "增加风险分类";
            this.acAdd.ToolTipText = "增加风险分类";
            // 
            // acDelete
            // 
            this.acDelete.Text = "删除分类/评估内容";
            this.acDelete.ToolTipText = "删除分类/评估内容";

            // 
            // c1chModule
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            // 
            // GEPSXMXXGZDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSXMXXGZDetailFrame";

            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
