/*
 * Keeps the XMID field on the current bill's ~DJID master record in step with SSJGID on the DJ
 * table. After data loads, two handlers are attached: a field trigger on DJ.SSJGID and an insert
 * trigger on the bill list table. OnDetachTriggers later removes them. A new bill-list record
 * resets XMID to 0. A change to SSJGID copies the XMID reached through ~DJID.~SSJGID, or sets XMID
 * to null when that value is 0.
 */
namespace Braletor.GEPS.Business.Modules.ZLDJPD
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Common;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [ToolboxItem(false), GEPSTypeRegister(GEPSType.BillFrame, Key="TGEPSZLDJPDFrame", DisplayName="质量等级评定")]
    public class GEPSZLDJPDFrame : GEPSBillFrame
    {
        private IContainer components;
        private const int InitParaMeter = 0;
        private TGSPAfterUpdateFieldHandler _afterUpdateSSJGIDFieldTrigger;
        private TGSPAfterInsertRecordHandler _afterAfterInsertZLDJRecordHandler;

        public GEPSZLDJPDFrame()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Both handlers are created once and kept in fields across repeated loads, so
            // OnDetachTriggers can pass the same instances that were attached.
            if (this._afterUpdateSSJGIDFieldTrigger == null)
            {
                this._afterUpdateSSJGIDFieldTrigger = new TGSPAfterUpdateFieldHandler(this.OnAfterUpdateSSJGIDField);
            }
            if (this._afterAfterInsertZLDJRecordHandler == null)
            {
                this._afterAfterInsertZLDJRecordHandler = new TGSPAfterInsertRecordHandler(this.OnafterAfterInsertZLDJRecordHandler);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(base.smModule.TableByName("DJ", ""), "SSJGID", this._afterUpdateSSJGIDFieldTrigger, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(base.tblBillList, this._afterAfterInsertZLDJRecordHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Triggers are removed before the base detach runs, the reverse of OnAfterLoadData,
            // which attaches them after the base load.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(base.smModule.TableByName("DJ", ""), "SSJGID", this._afterUpdateSSJGIDFieldTrigger, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(base.tblBillList, this._afterAfterInsertZLDJRecordHandler, true);
            base.OnDetachTriggers();
        }

        private void OnAfterUpdateSSJGIDField(IGSPField AField, bool AIsExprUpdate)
        {
            // For example, if the expression yields 15, the master's XMID becomes 15. If it yields
            // 0, XMID is not assigned here and the next check sets it to null.
            int num = base.CurrentBill.DataRecord.EvalExpr("~DJID.~SSJGID.XMID").AsInteger;
            if (num != 0)
            {
                base.CurrentBill.DataRecord.GetMasterRecord("~DJID").SetAsInteger("XMID", num);
            }
            // A 0 left by the insert handler, or a 0 result from the expression, is stored as null
            // rather than as zero.
            if ((base.CurrentBill.DataRecord.GetMasterRecord("~DJID").GetAsInteger("XMID") == 0) || (num == 0))
            {
                base.CurrentBill.DataRecord.GetMasterRecord("~DJID").SetIsNull("XMID", true);
            }
        }

        /// <summary>
        /// Sets XMID on the current bill's ~DJID master to 0. OnAfterUpdateSSJGIDField later turns
        /// that 0 into null or a real value.
        /// </summary>
        private void OnafterAfterInsertZLDJRecordHandler(IGSPRecord record)
        {
            base.CurrentBill.DataRecord.GetMasterRecord("~DJID").SetAsInteger("XMID", 0);
        }
    }
}
