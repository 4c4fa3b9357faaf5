/*
 * Drives a bill frame whose bills each carry a linked HZDW_PJ evaluation record. When a bill is
 * inserted, outside draft-save mode, a new HZDW_PJ record is created with the bill's DJID, and its
 * ID is stored in HZDWPJID; the ~HZDWPJID master lookups elsewhere follow that link. After data
 * loads, a trigger on tblXTDJ.BZRQ copies each edit into FSRQ on the evaluation master record.
 * OnDetachTriggers removes the trigger again. Before save, the supplier unit ID from that master
 * record is passed to the save as HZDWID.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;

using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
namespace Braletor.GEPS.Business.Modules.GYSPJ
{
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSGYSPJFrame")]
   public class GEPSGYSPJFrame : GEPSBillFrame,IGSPAfterUpdateFieldEvent
    {
        private IContainer components;

        public GEPSGYSPJFrame()
        {
            this.InitializeComponent();
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Publishes the configured GYSLX enum value as an integer module-state field, passed
            // as its decimal text.
            int lx = GetConfigEnumVal("GYSLX");
            this.AddModuleStateField("GYSLX", lx.ToString(), TGSPDataType.dtInteger);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Attached only after base.OnAfterLoadData so tblXTDJ holds loaded data;
            // OnDetachTriggers removes this same registration.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(this.tblXTDJ, "BZRQ", this, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detached before the base teardown, mirroring the attach order after load.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(this.tblXTDJ, "BZRQ", this, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Writes to the master of dsBillList.CurrentRecord rather than to the edited field's own
        /// record, so the current list row must be the bill being edited; if FSRQ is not found, the
        /// edit is not copied.
        /// </summary>
        public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPField Field = (this.dsBillList.CurrentRecord.GetMasterRecord("~HZDWPJID").FindField("FSRQ"));
            if ( Field!= null)
            {
                // Copies the raw float value, so BZRQ and FSRQ get the same number with no
                // conversion.
                Field.AsFloat = AField.AsFloat;
            }
        }

        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            base.OnBeforeInsertBill(index, record, ref canInsert);

            // A veto from the base class stops here, so no orphan HZDW_PJ record is created.
            if (!canInsert)
            {
                return;
            }

            //执行功能为草稿的保存时，不需要新建“评价主表”记录
            if (this.BizModel.ModelIntf.DoCommandMode == TGSPDoCommandMode.cmSave)
            {
                return;
            }

            // The ID is read from the returned record after it has been appended to HZDW_PJ.
            IGSPRecord hzdwpjRecord = NewPJRecord(record.GetAsInteger("DJID"));

            record.SetAsInteger("HZDWPJID", hzdwpjRecord.ID);
        }

        /// <summary>
        /// Virtual, so a derived frame can build the evaluation record differently; the caller only
        /// relies on the returned record's ID.
        /// </summary>
        protected virtual IGSPRecord NewPJRecord(int ADJID)
        {
            IGSPTable hzdwpjTable = this.dbModule.TableByName("HZDW_PJ");

            IGSPRecord hzdwpjRecord = hzdwpjTable.NewRecord();

            hzdwpjRecord.SetAsInteger("DJID", ADJID);

            hzdwpjTable.Append(hzdwpjRecord);

            return hzdwpjRecord;
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);

            //只有当订单被回复且填报状态完成后，供应商单位ID才会有值
            if (this.CurrentBill.DataRecord != null&&!this.CurrentBill.DataRecord.GetMasterRecord("~HZDWPJID").GetIsNull("ZZPDZT"))
            {
                arguments.SetValue<int>("HZDWID", this.CurrentBill.DataRecord.GetMasterRecord("~HZDWPJID").GetAsInteger("HZDWID"));
            }
            else
            {
                // -1 is sent when there is no current bill record or its evaluation master has a
                // null ZZPDZT.
                arguments.SetValue<int>("HZDWID", -1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlBillHeader.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            this.pcBillDetail.BeginInit();
            this.c1CommandHolder1.BeginInit();
            this.dkModule.BeginInit();
            this.dkModule.SuspendLayout();
            this.alModule.BeginInit();
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // C1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // C1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            // 
            // C1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // C1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            // 
            // C1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            // 
            // C1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            // 
            // C1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(766, 198);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1commandUndo);
            this.c1CommandHolder1.Commands.Add(this.c1commandRedo);
            this.c1CommandHolder1.Commands.Add(this.c1commandSave);
            this.c1CommandHolder1.Commands.Add(this.c1commandCancel);
            this.c1CommandHolder1.Commands.Add(this.c1commandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowStart);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowRollBack);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowMonitor);
            this.c1CommandHolder1.Commands.Add(this.c1commandFlowHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1commandDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1commandReport);
            this.c1CommandHolder1.Commands.Add(this.c1commandDesign);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1commandReject);
            this.c1CommandHolder1.Commands.Add(this.c1commandSetReportRelatoin);
            this.c1CommandHolder1.Commands.Add(this.c1commandReportHistory);
            this.c1CommandHolder1.Commands.Add(this.c1commandClose);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReportNext);
            this.c1CommandHolder1.Commands.Add(this.c1BatchReject);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeFlowMenu);
            this.c1CommandHolder1.Commands.Add(this.c1Distribute);
            this.c1CommandHolder1.Commands.Add(this.c1CancelDistribute);
            this.c1CommandHolder1.Commands.Add(this.c1DistributeHistory);
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // GEPSGYSPJFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGYSPJFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            this.pcBillDetail.EndInit();
            this.c1CommandHolder1.EndInit();
            this.dkModule.EndInit();
            this.dkModule.ResumeLayout(false);
            this.alModule.EndInit();
            this.ResumeLayout(false);

        }


    }
}
