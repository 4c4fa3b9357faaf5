/*
 * Base frame for the statistics bills. OnInitialize binds the bill list to the table a subclass
 * names, shows or hides two detail tab pages through the Need* hooks, and then selects the first
 * tab. A TJZQ integer field is added to the module state and refreshed after every bill change.
 * The virtual Create* and Need* hooks default to null, false or empty for subclasses to override.
 * InitializeComponent adds an Excel import entry to the bill list context menu.
 */
namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Business.Modules.YS.TJ.Common;
    using Braletor.GEPS.Common;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.XtraTab;
    [ToolboxItem(false)]
    public class GEPSFBYSTJFrame : GEPSYSTJFrame
    {
        private IContainer components;
        private GSPGridImportExcelAction acImportExcel;
        private C1CommandLink c1tbiImportExcel;
        private C1Command c1CommandImportExcel;

        public GEPSFBYSTJFrame()
        {
            this.InitializeComponent();
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            // Runs after the base has handled the change, so the TJZQ state field, registered in
            // BuildModuleState, holds the value for the newly current bill.
            base.SetModuleStateValue("TJZQ", this.TJZQ);
        }

        /// <summary>
        /// Scans tab pages for an exact caption match and changes only the first match; an unknown
        /// caption changes nothing. Hiding also clears the caption, so a later call with the same
        /// caption will not find that page again.
        /// </summary>
        private void SetPageVisible(string APageCaption, bool AVisible)
        {            
            for (int num = 0; num < this.pcBillDetail.TabPages.Count; num++)
            {
                if (this.pcBillDetail.TabPages[num].Text == APageCaption)
                {
                    this.pcBillDetail.TabPages[num].PageVisible = AVisible;
                    if (AVisible)
                    {
                        break;
                    }
                    this.pcBillDetail.TabPages[num].Text = "";
                    break;
                }
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The default GetBillListTablename returns an empty string, so a subclass must
            // override it to bind a real table, as GEPSFBCZTJFrame does with FB_CZTJ.
            this.tblBillList.TableName = this.GetBillListTablename();
            this.SetPageVisible("奖罚单明细", this.NeedJFDDetailFrame());
            this.SetPageVisible("计时工单明细", this.NeedJSGDDetailFrame());
            // Reset after pages may have been hidden, so the first page is the selected one.
            this.pcBillDetail.SelectedTabPageIndex = 0;
        }

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            base.AddModuleStateField("TJZQ", this.TJZQ.ToString(), TGSPDataType.IntegerField);
        }

        protected override string GetHTJSBZ()
        {
            return "False";
        }

        protected override bool NeedSyncFSRQWithBZRQ()
        {
            return false;
        }

        protected override string GetHTDJLX()
        {
            if (!this.IsZYFB())
            {
                return GEPSModelTypes.DJ_LWFBHT;
            }
            return GEPSModelTypes.DJ_ZYFBHT;
        }

        /// <summary>
        /// 是否专业分包
        /// </summary>
        /// <returns></returns>
        protected bool IsZYFB()
        {
            // ToUpper makes the match case-insensitive, so a module code such as "ys_zyfb_tj"
            // counts as ZYFB. GetHTDJLX then returns DJ_ZYFBHT instead of DJ_LWFBHT.
            return this.Module.ModuleCode.ToUpper().Contains("ZYFB");
        }

        protected virtual string GetBillListTablename()
        {
            return string.Empty;
        }

        protected virtual GEPSFBTJDJDetailFrame CreateRWDDetailFrame()
        {
            return null;
        }

        protected virtual bool NeedJSGDDetailFrame()
        {
            return false;
        }

        protected virtual GEPSFBTJDJDetailFrame CreateJSGDDetailFrame()
        {
            return null;
        }

        protected virtual bool NeedJFDDetailFrame()
        {
            return false;
        }

        protected virtual GEPSFBTJDJDetailFrame CreateJFDDetailFrame()
        {
            return null;
        }

        protected virtual GEPSFBTJDJDetailFrame CreateCLHSDJDetailFrame()
        {
            return null;
        }

        protected virtual GEPSBillGridDetailFrame CreateCLHSMXDetailFrame()
        {
            return null;
        }

        protected virtual bool NeedQTFYDetailFrame()
        {
            return false;
        }

        protected virtual GEPSBillGridDetailFrame CreateQTFYDetailFrame()
        {
            return null;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSFBYSTJFrame));
            this.acImportExcel = new GSPGridImportExcelAction();
            this.c1tbiImportExcel = new C1CommandLink();
            this.c1CommandImportExcel = new C1Command();
            this.pnlBillHeader.SuspendLayout();
            ((ISupportInitialize) this.spStrech).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((ISupportInitialize) this.pcBillDetail).BeginInit();
            ((ISupportInitialize) this.c1CommandHolder1).BeginInit();
            ((ISupportInitialize) this.dkModule).BeginInit();
            this.dkModule.SuspendLayout();
            ((ISupportInitialize) this.alModule).BeginInit();
            base.SuspendLayout();
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = (Image) resources.GetObject("c1commandNew.Image");
            this.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbiNew, this.c1tbiDelete, this.c1tbiSave, this.c1tbiCancel, this.c1tbxExportExcelPopupItem, this.c1tbiClose, this.c1tbiImportExcel });
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (Image) resources.GetObject("c1CommandDelete.Image");
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = (Image) resources.GetObject("c1CommandacExportExcel.Image");
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = (Image) resources.GetObject("c1CommandSwitch.Image");
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = (Image) resources.GetObject("c1CommandFirst.Image");
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = (Image) resources.GetObject("c1CommandPrior.Image");
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = (Image) resources.GetObject("c1CommandNext.Image");
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = (Image) resources.GetObject("c1CommandLast.Image");
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(209, 217, 221);
            this.pcBillDetail.AppearancePage.Header.ForeColor = Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new Size(766, 199);
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] { 
                this.btnSwitch, this.btnNew, this.c1btndelete, this.tbnUndo, this.tbnRedo, this.tbnSave, this.tbnCancel, this.c1CommandLinkFirst, this.c1CommandLinkPrior, this.c1CommandLinkNext, this.c1CommandLinkLast, this.tbnRefresh, this.c1CommandLinkExportExcel, this.c1CommandLinkExportAll, this.tbnFlow, this.c1tbxsOrgFlow, 
                this.c1tbxiDistribute, this.tbnReport, this.tbnClose
             });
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExport);
            this.c1CommandHolder1.Commands.Add(this.c1ExportExcel);
            this.c1CommandHolder1.Commands.Add(this.ccmExportAll);
            this.c1CommandHolder1.Commands.Add(this.c1pmBillList);
            this.c1CommandHolder1.Commands.Add(this.c1CommandSwitch);
            this.c1CommandHolder1.Commands.Add(this.c1commandNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            this.c1CommandHolder1.Commands.Add(this.c1CommandacExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandFirst);
            this.c1CommandHolder1.Commands.Add(this.c1CommandPrior);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNext);
            this.c1CommandHolder1.Commands.Add(this.c1CommandLast);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.dkModule.Size = new Size(766, 48);
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.alModule.Actions.Add(this.acImportExcel);
            this.c1commandUndo.Image = (Image) resources.GetObject("c1commandUndo.Image");
            this.c1commandRefresh.Image = (Image) resources.GetObject("c1commandRefresh.Image");
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] { this.tbnDesign });
            this.c1commandReport.Image = (Image) resources.GetObject("c1commandReport.Image");
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.tbnFlowStart, this.tbnFlowProcess, this.tbnFlowRollback, this.tbnFlowMonitor, this.tbnFlowHistory });
            this.c1commandFlowMenu.Image = (Image) resources.GetObject("c1commandFlowMenu.Image");
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkDistribute, this.c1lCancelDistribute, this.c1CommandLinkDistributeHistory });
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbxReportNext, this.c1tbxReject, this.c1CommandLinkBatchReportNext, this.c1CommandLinkBatchReject, this.c1tbxSetReportRelation, this.c1tbxReportHistory });
            this.c1commandReportFlowMenu.Image = (Image) resources.GetObject("c1commandReportFlowMenu.Image");
            this.c1commandFlowNext.Image = (Image) resources.GetObject("c1commandFlowNext.Image");
            this.c1commandFlowRollBack.Image = (Image) resources.GetObject("c1commandFlowRollBack.Image");
            this.c1commandSave.Image = (Image) resources.GetObject("c1commandSave.Image");
            this.c1commandDistribute.Image = (Image) resources.GetObject("c1commandDistribute.Image");
            this.c1commandReportNext.Image = (Image) resources.GetObject("c1commandReportNext.Image");
            this.c1commandRedo.Image = (Image) resources.GetObject("c1commandRedo.Image");
            this.c1commandCancel.Image = (Image) resources.GetObject("c1commandCancel.Image");
            this.c1commandFlowStart.Image = (Image) resources.GetObject("c1commandFlowStart.Image");
            this.c1commandFlowMonitor.Image = (Image) resources.GetObject("c1commandFlowMonitor.Image");
            this.c1commandFlowHistory.Image = (Image) resources.GetObject("c1commandFlowHistory.Image");
            this.c1commandReject.Image = (Image) resources.GetObject("c1commandReject.Image");
            this.c1commandSetReportRelatoin.Image = (Image) resources.GetObject("c1commandSetReportRelatoin.Image");
            this.c1commandReportHistory.Image = (Image) resources.GetObject("c1commandReportHistory.Image");
            this.c1commandDesign.Image = (Image) resources.GetObject("c1commandDesign.Image");
            this.c1commandClose.Image = (Image) resources.GetObject("c1commandClose.Image");
            this.acImportExcel.EnableExpr = "@dsModule.CanModify";
            this.acImportExcel.Grid = null;
            this.acImportExcel.Image = (Image) resources.GetObject("acImportExcel.Image");
            this.acImportExcel.ImageIndex = 87;
            this.acImportExcel.Name = "acImportExcel";
            this.acImportExcel.Owner = this;
            this.acImportExcel.Text = "导入Excel";
            this.acImportExcel.ToolTipText = "导入Excel";
            this.acImportExcel.VisibleExpr = null;
            this.c1tbiImportExcel.Command = this.c1CommandImportExcel;
            this.c1tbiImportExcel.SortOrder = 6;
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = (Image) resources.GetObject("c1CommandImportExcel.Image");
            this.c1CommandImportExcel.Name = "c1CommandImportExcel";
            this.c1CommandImportExcel.Text = "导入Excel";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSFBYSTJFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((ISupportInitialize) this.spStrech).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((ISupportInitialize) this.pcBillDetail).EndInit();
            ((ISupportInitialize) this.c1CommandHolder1).EndInit();
            ((ISupportInitialize) this.dkModule).EndInit();
            this.dkModule.ResumeLayout(false);
            ((ISupportInitialize) this.alModule).EndInit();
            base.ResumeLayout(false);
        }
    }
}
