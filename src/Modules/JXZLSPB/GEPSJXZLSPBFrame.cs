/*
 * Provides the bill frame for table JX_ZLSPB, whose New toolbar button becomes a menu offering
 * either a blank bill or a new bill filled from the equipment dictionary. Both that menu path and
 * a separate toolbar command call DoSelectZDJX, which opens the selection editor on the current
 * bill's JXID field; every inserted bill also has SSJGID cleared.
 */
namespace Braletor.GEPS.Business.Modules.JXZLSPB
{
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.XtraTab;


        using C1.Win.C1Command;
        using DevExpress.XtraEditors;
    [GEPSTypeRegister("TGEPSJXZLSPBFrame", "资料审批表", GEPSType.BillFrame)]
    public class GEPSJXZLSPBFrame : GEPSBillFrame
    {
        private IContainer components;
        private GSPAction acSelectZDJX;
        private GSPAction acNewFromZDJX;
        private C1CommandMenu c1CommandMenu1;
        private C1CommandLink c1btnBlockNew;
        private C1Command c1CommandBlockNew;
        private C1CommandLink c1btnNewFromZDJX;
        private C1Command c1CommandNewFromZDJX;
        private C1Command c1CommandSelectZDJX;
        private C1CommandLink c1btnSelectZDJX;

        public GEPSJXZLSPBFrame()
        {
            this.InitializeComponent();
        }

        private void acNewFromZDJX_Executing(object sender, EventArgs e)
        {
            // The blank bill is inserted first so the selection editor opens on the new current
            // record.
            this.acNew.Execute();
            this.DoSelectZDJX();
        }

        private void acSelectZDJX_Executing(object sender, EventArgs e)
        {
            this.DoSelectZDJX();
        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);
            // Runs after the base insertion so the null overrides any value the base set.
            base.CurrentBill.XTDJRecord.SetIsNull("SSJGID", true);
        }

        private void DoSelectZDJX()
        {
            base.ActivateModifyFieldEditor("edtrSelectZDJX", this.tblBillList.ViewIntf, this.dsBillList.CurrentRecord, "JXID");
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSJXZLSPBFrame));
            this.acSelectZDJX = new GSPAction();
            this.acNewFromZDJX = new GSPAction();
            this.c1CommandMenu1 = new C1CommandMenu();
            this.c1btnBlockNew = new C1CommandLink();
            this.c1CommandBlockNew = new C1Command();
            this.c1btnNewFromZDJX = new C1CommandLink();
            this.c1CommandNewFromZDJX = new C1Command();
            this.c1btnSelectZDJX = new C1CommandLink();
            this.c1CommandSelectZDJX = new C1Command();
            this.pnlBillHeader.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            this.pcBillDetail.BeginInit();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            this.c1CommandHolder1.BeginInit();
            this.dkModule.SuspendLayout();
            this.alModule.BeginInit();
            base.SuspendLayout();
            this.tblBillList.TableName = "JX_ZLSPB";
            this.acNew.Text = "空白单据";
            this.pnlBillHeader.Size = new Size(0x2f6, 0xad);
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Shortcut = Shortcut.None;
            this.c1commandNew.Text = "空白单据";
            this.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbiNew, this.c1tbiDelete, this.c1tbiSave, this.c1tbiCancel, this.c1tbxExportExcelPopupItem, this.c1tbiClose });
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.btnNew.Command = this.c1CommandMenu1;
            this.c1CommandLinkFirst.SortOrder = 8;
            this.c1CommandLinkPrior.SortOrder = 9;
            this.c1CommandLinkNext.SortOrder = 10;
            this.c1CommandLinkLast.SortOrder = 11;
            this.c1CommandLinkExportExcel.SortOrder = 13;
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(0xd1, 0xd9, 0xdd);
            this.pcBillDetail.AppearancePage.Header.GradientMode = LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(0xec, 0xe9, 0xd8);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(0xec, 0xe9, 0xd8);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] { this.btnSwitch, this.btnNew, this.c1btndelete, this.tbnUndo, this.tbnRedo, this.tbnSave, this.c1btnSelectZDJX, this.tbnCancel, this.c1CommandLinkFirst, this.c1CommandLinkPrior, this.c1CommandLinkNext, this.c1CommandLinkLast, this.tbnRefresh, this.c1CommandLinkExportExcel, this.tbnFlow, this.c1tbxsOrgFlow, this.c1tbxiDistribute, this.tbnReport, this.tbnClose });
            this.tbModule.Size = new Size(0x458, 0x18);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandMenu1);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBlockNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewFromZDJX);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSelectZDJX);
            this.tbnCancel.SortOrder = 7;
            this.tbnRefresh.SortOrder = 12;
            this.tbnFlow.SortOrder = 14;
            this.c1tbxsOrgFlow.SortOrder = 15;
            this.tbnReport.SortOrder = 0x11;
            this.tbnClose.SortOrder = 0x12;
            this.c1tbxiDistribute.SortOrder = 0x10;
            this.alModule.Actions.Add(this.acSelectZDJX);
            this.alModule.Actions.Add(this.acNewFromZDJX);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkDistribute, this.c1lCancelDistribute, this.c1CommandLinkDistributeHistory });
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbxReportNext, this.c1tbxReject, this.c1CommandLinkBatchReportNext, this.c1CommandLinkBatchReject, this.c1tbxSetReportRelation, this.c1tbxReportHistory });
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.tbnFlowStart, this.tbnFlowProcess, this.tbnFlowRollback, this.tbnFlowMonitor, this.tbnFlowHistory });
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] { this.tbnDesign });
            this.acSelectZDJX.EnableExpr = "@dsModule.CanModify";
            this.acSelectZDJX.Image = (Image)resources.GetObject("acSelectZDJX.Image");
            this.acSelectZDJX.ImageIndex = 20;
            this.acSelectZDJX.Name = "acSelectZDJX";
            this.acSelectZDJX.Owner = this;
            this.acSelectZDJX.Text = "选择字典机械设备";
            this.acSelectZDJX.ToolTipText = "选择字典机械设备";
            this.acSelectZDJX.VisibleExpr = null;
            this.acSelectZDJX.Executing += new EventHandler(this.acSelectZDJX_Executing);
            this.acNewFromZDJX.EnableExpr = "@dsModule.CanAdd";
            this.acNewFromZDJX.Image = (Image)resources.GetObject("acNewFromZDJX.Image");
            this.acNewFromZDJX.ImageIndex = 6;
            this.acNewFromZDJX.Name = "acNewFromZDJX";
            this.acNewFromZDJX.Owner = this;
            this.acNewFromZDJX.Text = "从字典中新增";
            this.acNewFromZDJX.ToolTipText = "从字典中新增";
            this.acNewFromZDJX.VisibleExpr = null;
            this.acNewFromZDJX.Executing += new EventHandler(this.acNewFromZDJX_Executing);
            this.c1CommandMenu1.CommandLinks.AddRange(new C1CommandLink[] { this.c1btnBlockNew, this.c1btnNewFromZDJX });
            this.c1CommandMenu1.HideNonRecentLinks = false;
            this.c1CommandMenu1.Image = (Image)resources.GetObject("c1CommandMenu1.Image");
            this.c1CommandMenu1.Name = "c1CommandMenu1";
            this.c1CommandMenu1.Shortcut = Shortcut.CtrlI;
            this.c1CommandMenu1.ShowToolTips = true;
            this.c1CommandMenu1.Text = "新增";
            this.c1CommandMenu1.VisualStyleBase = VisualStyle.Office2013;
            this.c1btnBlockNew.Command = this.c1CommandBlockNew;
            this.alModule.SetAction(this.c1CommandBlockNew, this.acNew);
            this.c1CommandBlockNew.Image = (Image)resources.GetObject("c1Command1.Image");
            this.c1CommandBlockNew.Name = "c1CommandBlockNew";
            this.c1CommandBlockNew.Text = "空白单据";
            this.c1btnNewFromZDJX.Command = this.c1CommandNewFromZDJX;
            this.c1btnNewFromZDJX.SortOrder = 1;
            this.alModule.SetAction(this.c1CommandNewFromZDJX, this.acNewFromZDJX);
            this.c1CommandNewFromZDJX.Image = (Image)resources.GetObject("c1Command2.Image");
            this.c1CommandNewFromZDJX.Name = "c1CommandNewFromZDJX";
            this.c1CommandNewFromZDJX.Text = "从字典中新增";
            this.c1btnSelectZDJX.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1btnSelectZDJX.Command = this.c1CommandSelectZDJX;
            this.c1btnSelectZDJX.SortOrder = 6;
            this.alModule.SetAction(this.c1CommandSelectZDJX, this.acSelectZDJX);
            this.c1CommandSelectZDJX.Image = (Image)resources.GetObject("c1Command3.Image");
            this.c1CommandSelectZDJX.Name = "c1CommandSelectZDJX";
            this.c1CommandSelectZDJX.Text = "选择字典机械设备";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSJXZLSPBFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            this.pcBillDetail.EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            this.c1CommandHolder1.EndInit();
            this.dkModule.ResumeLayout(false);
            this.alModule.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
