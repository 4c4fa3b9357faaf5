/*
 * Adds one toolbar action to the standard bill frame. When the action runs, it sets the YDC flag
 * on each selected bill-list record that does not already have it. InitializeComponent wires the
 * new button, command and action into the toolbar, command holder and action list inherited from
 * the base frame, next to the built-in commands.
 */
namespace Braletor.GEPS.ClientFramework.Templates
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.BillFrame, Key="TGEPSZLJCFrame", DisplayName="质量检查")]
    public class GEPSZLJCFrame : GEPSBillFrame
    {
        private IContainer components;
        private C1CommandLink tbnDCZGX;
        private GSPAction acDCZGX;
        private C1Command c1CommandDCZGX;

        public GEPSZLJCFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Records already flagged are left alone. LogCommand runs whenever at least one record is
        /// selected, even if every selected record was already flagged.
        /// </summary>
        private void acDCZGX_Executing(object sender, EventArgs e)
        {
            int num = 0;
            IGSPRecordList selectedRecords = base.ggBillList.GetSelectedRecords();
            if (selectedRecords.Count > 0)
            {
                for (num = 0; num <= (selectedRecords.Count - 1); num++)
                {
                    if (!selectedRecords[num].GetAsBoolean("YDC"))
                    {
                        selectedRecords[num].SetAsBoolean("YDC", true);
                    }
                }
                base.LogCommand();
            }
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(GEPSZLJCFrame));
            this.tbnDCZGX = new C1CommandLink();
            this.acDCZGX = new GSPAction();
            this.c1CommandDCZGX = new C1Command();
            base.pnlBillHeader.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            base.pcBillDetail.BeginInit();
            base.wpWorkSpace.SuspendLayout();
            base.tsBillList.SuspendLayout();
            base.tsBillInfo.SuspendLayout();
            base.c1CommandHolder1.BeginInit();
            base.alModule.BeginInit();
            base.SuspendLayout();
            base.alModule.SetAction(base.c1commandNew, this.acNew);
            base.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] { base.c1tbiNew, base.c1tbiDelete, base.c1tbiSave, base.c1tbiCancel, base.c1tbxExportExcelPopupItem, base.c1tbiClose });
            base.alModule.SetAction(base.c1CommandDelete, this.acDelete);
            base.alModule.SetAction(base.c1CommandacExportExcel, this.acExportExcel);
            base.alModule.SetAction(base.c1CommandSwitch, this.acSwitch);
            base.alModule.SetAction(base.c1CommandFirst, this.acFirst);
            base.alModule.SetAction(base.c1CommandPrior, this.acPrior);
            base.alModule.SetAction(base.c1CommandNext, this.acNext);
            base.alModule.SetAction(base.c1CommandLast, this.acLast);
            base.c1CommandHolder1.SetC1ContextMenu(base.ggBillList, base.c1pmBillList);
            base.c1CommandLinkExportExcel.SortOrder = 13;
            base.wpWorkSpace.SelectedTab = base.tsBillList;
            base.tbModule.CommandLinks.AddRange(new C1CommandLink[] { base.btnSwitch, base.btnNew, base.c1btndelete, base.tbnUndo, base.tbnRedo, base.tbnSave, base.tbnCancel, base.c1CommandLinkFirst, base.c1CommandLinkPrior, base.c1CommandLinkNext, base.c1CommandLinkLast, this.tbnDCZGX, base.tbnRefresh, base.c1CommandLinkExportExcel, base.tbnFlow, base.c1tbxsOrgFlow, base.c1tbxiDistribute, base.tbnReport, base.tbnClose });
            base.c1CommandHolder1.Commands.Add(base.c1commandUndo);
            base.c1CommandHolder1.Commands.Add(base.c1commandRedo);
            base.c1CommandHolder1.Commands.Add(base.c1commandSave);
            base.c1CommandHolder1.Commands.Add(base.c1commandCancel);
            base.c1CommandHolder1.Commands.Add(base.c1commandRefresh);
            base.c1CommandHolder1.Commands.Add(base.c1commandFlowMenu);
            base.c1CommandHolder1.Commands.Add(base.c1commandFlowStart);
            base.c1CommandHolder1.Commands.Add(base.c1commandFlowNext);
            base.c1CommandHolder1.Commands.Add(base.c1commandFlowRollBack);
            base.c1CommandHolder1.Commands.Add(base.c1commandFlowMonitor);
            base.c1CommandHolder1.Commands.Add(base.c1commandFlowHistory);
            base.c1CommandHolder1.Commands.Add(base.c1commandReportFlowMenu);
            base.c1CommandHolder1.Commands.Add(base.c1commandDistribute);
            base.c1CommandHolder1.Commands.Add(base.c1commandReport);
            base.c1CommandHolder1.Commands.Add(base.c1commandDesign);
            base.c1CommandHolder1.Commands.Add(base.c1commandReportNext);
            base.c1CommandHolder1.Commands.Add(base.c1commandReject);
            base.c1CommandHolder1.Commands.Add(base.c1commandSetReportRelatoin);
            base.c1CommandHolder1.Commands.Add(base.c1commandReportHistory);
            base.c1CommandHolder1.Commands.Add(base.c1commandClose);
            base.c1CommandHolder1.Commands.Add(base.c1pmBillList);
            base.c1CommandHolder1.Commands.Add(base.c1CommandSwitch);
            base.c1CommandHolder1.Commands.Add(base.c1commandNew);
            base.c1CommandHolder1.Commands.Add(base.c1CommandDelete);
            base.c1CommandHolder1.Commands.Add(base.c1CommandacExportExcel);
            base.c1CommandHolder1.Commands.Add(base.c1CommandFirst);
            base.c1CommandHolder1.Commands.Add(base.c1CommandPrior);
            base.c1CommandHolder1.Commands.Add(base.c1CommandNext);
            base.c1CommandHolder1.Commands.Add(base.c1CommandLast);
            base.c1CommandHolder1.Commands.Add(this.c1CommandDCZGX);
            base.tbnRefresh.SortOrder = 12;
            base.tbnFlow.SortOrder = 14;
            base.c1tbxsOrgFlow.SortOrder = 15;
            base.c1tbxiDistribute.SortOrder = 0x10;
            base.tbnReport.SortOrder = 0x11;
            base.tbnClose.SortOrder = 0x12;
            base.alModule.Actions.Add(this.acDCZGX);
            base.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { base.tbnFlowStart, base.tbnFlowProcess, base.tbnFlowRollback, base.tbnFlowMonitor, base.tbnFlowHistory });
            base.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { base.c1tbxReportNext, base.c1tbxReject, base.c1tbxSetReportRelation, base.c1tbxReportHistory });
            base.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] { base.tbnDesign });
            this.tbnDCZGX.ButtonLook = ButtonLookFlags.TextAndImage;
            this.tbnDCZGX.Command = this.c1CommandDCZGX;
            this.tbnDCZGX.Delimiter = true;
            this.tbnDCZGX.SortOrder = 11;
            this.acDCZGX.EnableExpr = "@dsModule.CanModify and (not isnull(@dsBillList))";
            this.acDCZGX.Image = (Image) manager.GetObject("acDCZGX.Image");
            this.acDCZGX.ImageIndex = 0x70;
            this.acDCZGX.Name = "acDCZGX";
            this.acDCZGX.Owner = this;
            this.acDCZGX.Text = "导出整改项";
            this.acDCZGX.ToolTipText = "导出整改项";
            this.acDCZGX.VisibleExpr = null;
            this.acDCZGX.Executing += new EventHandler(this.acDCZGX_Executing);
            base.alModule.SetAction(this.c1CommandDCZGX, this.acDCZGX);
            this.c1CommandDCZGX.Image = (Image) manager.GetObject("c1CommandDCZGX.Image");
            this.c1CommandDCZGX.Name = "c1CommandDCZGX";
            this.c1CommandDCZGX.Text = "导出整改项";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSZLJCFrame";
            base.pnlBillHeader.ResumeLayout(false);
            base.pnlBillHeader.PerformLayout();
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            base.pcBillDetail.EndInit();
            base.wpWorkSpace.ResumeLayout(false);
            base.tsBillList.ResumeLayout(false);
            base.tsBillInfo.ResumeLayout(false);
            base.c1CommandHolder1.EndInit();
            base.alModule.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Answers false to the base frame's hook, so FSRQ is not kept in step with BZRQ for this
        /// bill.
        /// </summary>
        protected override bool NeedSyncFSRQWithBZRQ()
        {
            return false;
        }
    }
}
