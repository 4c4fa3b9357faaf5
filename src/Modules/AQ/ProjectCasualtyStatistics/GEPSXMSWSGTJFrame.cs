/*
 * Adds a bill frame that keeps one detail row in AQ_XMSWSGTJ_MX for each master record in the bill
 * list, and limits which bills may be created and reported. After data loads, one trigger fires on
 * master insert and another on edits to YF or NF; both end in DoAfterInsertMasterRecord, which
 * appends a detail row linked by the master ID. OnDetachTriggers removes the same three triggers.
 * Before an iterated insert, an editor fills the new record, and the insert is refused when the
 * current organization already has a bill with the same NF and YF.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.AQ.ProjectCasualtyStatistics
{
    [ToolboxItem(false)]
    [GEPSTypeRegisterAttribute(GEPSType.BillTemplate, Key = "TGEPSXMSWSGTJFrame", DisplayName = "项目伤亡事故统计")]
    public class GEPSXMSWSGTJFrame : GEPSBillFrame
    {
        /// <summary>
        /// Both handlers are built once in the constructor, so attach and detach get the same
        /// delegate instances.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertMasterRecordHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateRQ;
        private IContainer components;

        public GEPSXMSWSGTJFrame()
        {
            InitializeComponent();
            _afterInsertMasterRecordHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertMasterRecord);
            _afterUpdateRQ = new TGSPAfterUpdateFieldHandler(DoAfterUpdateRQ);
        }

        /// <summary>
        /// Appends a detail row that links to the master through XMSWSGTJID and records the current
        /// OrgID as JGID with IsSelf set to true. Master insert calls it, and so does
        /// DoAfterUpdateRQ.
        /// </summary>
        protected void DoAfterInsertMasterRecord(IGSPRecord ARecord)
        {
            IGSPTable table = BizDB.TableByName("AQ_XMSWSGTJ_MX");
            IGSPRecord record = table.NewRecord();
            record.SetAsInteger("XMSWSGTJID", ARecord.ID);
            record.SetAsInteger("JGID", ModuleContext.OrgID);
            record.SetAsBoolean("IsSelf", true);
            table.Append(record);
        }

        protected override bool CanReportNext()
        {
            bool Result = base.CanReportNext();
            if (dsBillList.CurrentRecord != null)
            {
                // With BZJGID 12 and OrgID 12 the base result stands; with OrgID 15 the result is
                // false. When there is no current record, the base result is returned unchanged.
                Result = Result && CurrentBill.XTDJRecord.GetAsInteger("BZJGID") == ModuleContext.OrgID;
            }
            return Result;
        }

        protected override void OnDetachTriggers()
        {
            // These three detach calls mirror the three attach calls in OnAfterLoadData. A single
            // handler serves both YF and NF.
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblBillList.TableIntf, _afterInsertMasterRecordHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "YF", _afterUpdateRQ, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList.TableIntf, "NF", _afterUpdateRQ, true);
            base.OnDetachTriggers();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblBillList.TableIntf, _afterInsertMasterRecordHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "YF", _afterUpdateRQ, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList.TableIntf, "NF", _afterUpdateRQ, true, true);
        }

        private void DoAfterUpdateRQ(IGSPField AField, bool AIsExprUpdate)
        {
            // Only appends when no detail row has this master ID, so repeated YF or NF edits add
            // no duplicate rows.
            if (BizDB.TableByName("AQ_XMSWSGTJ_MX").Locate("XMSWSGTJID", AField.Record.ID) == null)
            {
                DoAfterInsertMasterRecord(AField.Record);
            }
        }

        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            // Outside Iterate mode, canInsert keeps its incoming value and the base check is
            // skipped.
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.Iterate)
            {
                return;
            }
            GEPSEditor anEditor = GEPSEditor.CreateEditor(this, this, "edtrSelectCycle", null);
            try
            {
                // When no editor is created, canInsert keeps its incoming value and the duplicate
                // check still runs.
                if (anEditor != null)
                {
                    (anEditor as GEPSModifyFieldEditor).EditRecord = record;
                    canInsert = anEditor.Activate();
                }
            }
            finally { if (anEditor != null) anEditor.Dispose(); }
            if (!canInsert)
                return;
            // With NF 7, YF 3 and OrgID 12, the filter is "(NF=7) and (YF=3) and
            // (~DJID.BZJGID=12)". Any matching bill blocks the insert.
            canInsert = vpiBillList.ViewProvider.ViewIntf.CreateRecordList(String.Format("(NF={0}) and (YF={1}) and (~DJID.BZJGID={2})", record.GetAsInteger("NF"), record.GetAsInteger("YF"), ModuleContext.OrgID), null).Count == 0;
            if (canInsert)
            {
                base.OnBeforeInsertBill(index, record, ref canInsert);
            }
            else
                MsgBox.PromptDlg("同期统计已经存在！");
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent before base disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
