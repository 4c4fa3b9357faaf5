/*
 * Runs a bill frame for periodic fund plans. It adds a second "new" route for supplementary plans
 * that sit under a top-level plan. Before a normal insert, the user picks a year and month, and
 * duplicate periods for the same organisation are refused. After insert, rows from the previous
 * month are copied into ZJ_SZJH_SRMX. A payment summary is rebuilt whenever its tab is shown.
 * `_isOnNewBG` is set only while the supplementary action runs `acNew`, and it is what switches
 * the insert logic. `bIsReFresh` suppresses summary rebuilding while tab pages are being
 * reshuffled.
 */
namespace Braletor.GEPS.Business.Modules.ZJSZJH
{
    using C1.Win.C1Command;
    using DevExpress.XtraTab;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Editors;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.Frame, Key="TGEPSZJSZJHFrame", DisplayName="资金计划 ")]
    public class GEPSZJSZJHFrame : GEPSBillFrame
    {
        /// <summary>
        /// True only while RefreshTabSheetVisible removes and reinserts a tab page, so the
        /// page-change handler and OnBillChanged skip SumZFHZ during that shuffle.
        /// </summary>
        private bool bIsReFresh;
        private IContainer components;
        private C1CommandMenu c1CommandDisplayNew;
        private C1CommandLink c1CommandLinkNew;
        private GSPAction acNewZBJH;
        private C1Command c1CommandNewZBJH;
        private C1CommandLink c1CommandLinkNewZBJH;
        private C1CommandLink c1CommandLinkNewZJJH;
        private C1Command c1CommandZJJH;
        /// <summary>
        /// Set only around the acNew call in acNewZBJH_Executing; OnBeforeInsertBill reads it to
        /// pick the supplementary-plan path instead of the period-selection path.
        /// </summary>
        private bool _isOnNewBG;

        public GEPSZJSZJHFrame()
        {
            this.InitializeComponent();
        }

        protected override bool CanReportNext()
        {
            // Besides the base rule, reporting needs a non-empty current bill whose BZJGID equals
            // the module's OrgID, so only the creating organisation can report its bill onward.
            return (base.CanReportNext() && (!base.CurrentBill.IsEmpty && (base.CurrentBill.DataRecord.GetAsInteger("BZJGID") == base.ModuleContext.OrgID)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void DoRefresh()
        {
            int selectedTabPageIndex = 0;
            // The selected detail tab is saved before the base refresh and put back after it, so
            // the user stays on the same tab.
            selectedTabPageIndex = this.pcBillDetail.SelectedTabPageIndex;
            base.DoRefresh();
            this.pcBillDetail.SelectedTabPageIndex = selectedTabPageIndex;
        }

        protected IGSPModel GetSRMXModel(IGSPRecord ABillRecord)
        {
            GEPSSubModel model = new GEPSSubModel {
                Owner = this
            };
            // The system option GCKSQYJFBLHB picks which persistent definition feeds the
            // sub-model; the returned model must still expose a table named SRMXXX for InitSRMX.
            if (FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("GCKSQYJFBLHB"))
            {
                model.PersistentValue = "MODULE.ZJJH.NEWSRMXXX";
            }
            else
            {
                model.PersistentValue = "MODULE.ZJJH.OLDSRMXXX";
            }
            // The filter targets the month before the bill's period: a bill with month 1 of year Y
            // gives month 12 of year Y-1. A month outside 1–12 makes the DateTime constructor
            // throw.
            DateTime time = new DateTime(ABillRecord.GetAsInteger("NF"), ABillRecord.GetAsInteger("YF"), 1).AddMonths(-1);
            GEPSDBUtils.AddIntegerFilterParameter(model, "NF", time.Year.ToString());
            GEPSDBUtils.AddIntegerFilterParameter(model, "YF", time.Month.ToString());
            model.Active();
            return model.ModelIntf;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSZJSZJHFrame));
            this.c1CommandDisplayNew = new C1CommandMenu();
            this.c1CommandLinkNew = new C1CommandLink();
            this.c1CommandLinkNewZBJH = new C1CommandLink();
            this.c1CommandNewZBJH = new C1Command();
            this.acNewZBJH = new GSPAction();
            this.c1CommandLinkNewZJJH = new C1CommandLink();
            this.c1CommandZJJH = new C1Command();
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
            this.pnlBillHeader.Size = new System.Drawing.Size(0x2f6, 0xac);
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = (System.Drawing.Image) resources.GetObject("c1commandNew.Image");
            this.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbiNew, this.c1tbiDelete, this.c1tbiSave, this.c1tbiCancel, this.c1tbxExportExcelPopupItem, this.c1tbiClose });
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = (System.Drawing.Image) resources.GetObject("c1CommandDelete.Image");
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = (System.Drawing.Image) resources.GetObject("c1CommandacExportExcel.Image");
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = (System.Drawing.Image) resources.GetObject("c1CommandSwitch.Image");
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = (System.Drawing.Image) resources.GetObject("c1CommandFirst.Image");
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = (System.Drawing.Image) resources.GetObject("c1CommandPrior.Image");
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = (System.Drawing.Image) resources.GetObject("c1CommandNext.Image");
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = (System.Drawing.Image) resources.GetObject("c1CommandLast.Image");
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new System.Drawing.Size(0x23e, 0xac);
            this.btnNew.Command = this.c1CommandDisplayNew;
            this.c1btndelete.SortOrder = 3;
            this.c1CommandLinkFirst.SortOrder = 8;
            this.c1CommandLinkPrior.SortOrder = 9;
            this.c1CommandLinkNext.SortOrder = 10;
            this.c1CommandLinkLast.SortOrder = 11;
            this.c1CommandLinkExportExcel.SortOrder = 13;
            this.spStrech.Size = new System.Drawing.Size(582, 0x142);
            this.wpWorkSpace.Size = new System.Drawing.Size(582, 0xc6);
            this.tsBillList.Size = new System.Drawing.Size(0x23e, 0xac);
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(0xd1, 0xd9, 0xdd);
            this.pcBillDetail.AppearancePage.Header.ForeColor = Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(0xec, 0xe9, 0xd8);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(0xec, 0xe9, 0xd8);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(582, 0x77);
            this.pcBillDetail.SelectedPageChanged += new TabPageChangedEventHandler(this.pcBillDetail_SelectedPageChanged);
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] { this.btnSwitch, this.btnNew, this.c1CommandLinkNewZJJH, this.c1btndelete, this.tbnUndo, this.tbnRedo, this.tbnSave, this.tbnCancel, this.c1CommandLinkFirst, this.c1CommandLinkPrior, this.c1CommandLinkNext, this.c1CommandLinkLast, this.tbnRefresh, this.c1CommandLinkExportExcel, this.tbnFlow, this.c1CommandLinkExportAll, this.c1tbxsOrgFlow, this.c1tbxiDistribute, this.tbnReport, this.tbnClose });
            this.tbModule.Size = new System.Drawing.Size(0x470, 0x18);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandDisplayNew);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewZBJH);
            this.c1CommandHolder1.Commands.Add(this.c1CommandZJJH);
            this.tbnUndo.SortOrder = 4;
            this.tbnRedo.SortOrder = 5;
            this.tbnSave.SortOrder = 6;
            this.tbnCancel.SortOrder = 7;
            this.tbnRefresh.SortOrder = 12;
            this.tbnFlow.SortOrder = 14;
            this.c1tbxsOrgFlow.SortOrder = 0x10;
            this.tbnReport.SortOrder = 0x12;
            this.tbnClose.SortOrder = 0x13;
            this.c1tbxiDistribute.SortOrder = 0x11;
            this.dkModule.Size = new System.Drawing.Size(582, 0x30);
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.alModule.Actions.Add(this.acNewZBJH);
            this.c1commandUndo.Image = (System.Drawing.Image) resources.GetObject("c1commandUndo.Image");
            this.c1CommandLinkExportAll.SortOrder = 15;
            this.c1commandRefresh.Image = (System.Drawing.Image) resources.GetObject("c1commandRefresh.Image");
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] { this.tbnDesign });
            this.c1commandReport.Image = (System.Drawing.Image) resources.GetObject("c1commandReport.Image");
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.tbnFlowStart, this.tbnFlowProcess, this.tbnFlowRollback, this.tbnFlowMonitor, this.tbnFlowHistory });
            this.c1commandFlowMenu.Image = (System.Drawing.Image) resources.GetObject("c1commandFlowMenu.Image");
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkDistribute, this.c1lCancelDistribute, this.c1CommandLinkDistributeHistory });
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbxReportNext, this.c1tbxReject, this.c1CommandLinkBatchReportNext, this.c1CommandLinkBatchReject, this.c1tbxSetReportRelation, this.c1tbxReportHistory });
            this.c1commandReportFlowMenu.Image = (System.Drawing.Image) resources.GetObject("c1commandReportFlowMenu.Image");
            this.c1commandFlowNext.Image = (System.Drawing.Image) resources.GetObject("c1commandFlowNext.Image");
            this.c1commandFlowRollBack.Image = (System.Drawing.Image) resources.GetObject("c1commandFlowRollBack.Image");
            this.c1commandSave.Image = (System.Drawing.Image) resources.GetObject("c1commandSave.Image");
            this.c1commandDistribute.Image = (System.Drawing.Image) resources.GetObject("c1commandDistribute.Image");
            this.c1commandReportNext.Image = (System.Drawing.Image) resources.GetObject("c1commandReportNext.Image");
            this.c1commandRedo.Image = (System.Drawing.Image) resources.GetObject("c1commandRedo.Image");
            this.c1commandCancel.Image = (System.Drawing.Image) resources.GetObject("c1commandCancel.Image");
            this.c1commandFlowStart.Image = (System.Drawing.Image) resources.GetObject("c1commandFlowStart.Image");
            this.c1commandFlowMonitor.Image = (System.Drawing.Image) resources.GetObject("c1commandFlowMonitor.Image");
            this.c1commandFlowHistory.Image = (System.Drawing.Image) resources.GetObject("c1commandFlowHistory.Image");
            this.c1commandReject.Image = (System.Drawing.Image) resources.GetObject("c1commandReject.Image");
            this.c1commandSetReportRelatoin.Image = (System.Drawing.Image) resources.GetObject("c1commandSetReportRelatoin.Image");
            this.c1commandReportHistory.Image = (System.Drawing.Image) resources.GetObject("c1commandReportHistory.Image");
            this.c1commandDesign.Image = (System.Drawing.Image) resources.GetObject("c1commandDesign.Image");
            this.c1commandClose.Image = (System.Drawing.Image) resources.GetObject("c1commandClose.Image");
            this.c1CommandDisplayNew.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkNew, this.c1CommandLinkNewZBJH });
            this.c1CommandDisplayNew.HideNonRecentLinks = false;
            this.c1CommandDisplayNew.Image = (System.Drawing.Image) resources.GetObject("c1CommandDisplayNew.Image");
            this.c1CommandDisplayNew.Name = "c1CommandDisplayNew";
            this.c1CommandDisplayNew.ShowToolTips = true;
            this.c1CommandDisplayNew.Text = "新增";
            this.c1CommandDisplayNew.VisualStyle = VisualStyle.Office2007Silver;
            this.c1CommandDisplayNew.VisualStyleBase = VisualStyle.Office2007Silver;
            this.c1CommandLinkNew.Command = this.c1commandNew;
            this.c1CommandLinkNew.Text = "新增资金计划";
            this.c1CommandLinkNewZBJH.Command = this.c1CommandNewZBJH;
            this.c1CommandLinkNewZBJH.SortOrder = 1;
            this.alModule.SetAction(this.c1CommandNewZBJH, this.acNewZBJH);
            this.c1CommandNewZBJH.Image = (System.Drawing.Image) resources.GetObject("c1CommandNewZBJH.Image");
            this.c1CommandNewZBJH.Name = "c1CommandNewZBJH";
            this.c1CommandNewZBJH.Text = "新增增补计划";
            this.c1CommandNewZBJH.ToolTipText = "新增增补计划";
            this.acNewZBJH.EnableExpr = "@dsModule.CanAdd and not @dsModule.DataChanged and not IsNull(@dsBillList)";
            this.acNewZBJH.Image = (System.Drawing.Image) resources.GetObject("acNewZBJH.Image");
            this.acNewZBJH.ImageIndex = 0x29;
            this.acNewZBJH.Name = "acNewZBJH";
            this.acNewZBJH.Owner = this;
            this.acNewZBJH.Text = "新增增补计划";
            this.acNewZBJH.ToolTipText = "新增增补计划";
            this.acNewZBJH.VisibleExpr = null;
            this.acNewZBJH.Executing += new EventHandler(this.acNewZBJH_Executing);
            this.c1CommandLinkNewZJJH.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.c1CommandLinkNewZJJH.Command = this.c1CommandZJJH;
            this.c1CommandLinkNewZJJH.SortOrder = 2;
            this.alModule.SetAction(this.c1CommandZJJH, this.acNew);
            this.c1CommandZJJH.Image = (System.Drawing.Image) resources.GetObject("c1CommandZJJH.Image");
            this.c1CommandZJJH.Name = "c1CommandZJJH";
            this.c1CommandZJJH.Text = "新增";
            this.c1CommandZJJH.ToolTipText = "新增";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSZJSZJHFrame";
            base.Size = new System.Drawing.Size(582, 370);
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

        /// <summary>
        /// Source rows are copied only when HZBZ is false. OnBeforeInsertBill sets HZBZ to the
        /// negation of EntProject, so EntProject bills get the copy.
        /// </summary>
        protected override void OnAfterInsertBill(IGSPRecord @record)
        {
            base.OnAfterInsertBill(@record);
            if (!@record.GetAsBoolean("HZBZ"))
            {
                this.InitSRMX(@record);
            }
            this.LocateBillRecord(@record);
        }

        protected override void OnBeforeInsertBill(int index, IGSPRecord  @record, ref bool canInsert)
        {
            // In read-only mode this returns without touching canInsert, and the base hook is not
            // called.
            if (this.BizDB.Model.ModelIntf.DoCommandMode == TGSPDoCommandMode.dcReadOnly)
            {
                return;
            }
            if (!this._isOnNewBG)
            {
                // The cycle editor edits the new record directly and defaults to next month. If no
                // editor is created, canInsert keeps the value passed in.
                using (GEPSEditor editor = GEPSEditor.CreateEditor(this, this, "edtrSelectCycle", null))
                {
                    if (editor != null)
                    {
                        ((GEPSModifyFieldEditor) editor).EditRecord = @record;
                        ((Braletor.GEPS.Business.Editors.SelectCycle.GEPSSelectCycleEditor) editor).Year = DateTime.Now.AddMonths(1).Year;
                        ((Braletor.GEPS.Business.Editors.SelectCycle.GEPSSelectCycleEditor) editor).Month = DateTime.Now.AddMonths(1).Month;
                        canInsert = editor.Activate();
                    }
                }
                if (!canInsert)
                {
                    return;
                }
                // Locate returns null when no bill with the same NF, YF and this organisation's
                // BZJGID exists, so only a free period may be inserted.
                canInsert = @record.Table.Locate("NF;YF;BZJGID", new object[] { @record.GetAsInteger("NF"), @record.GetAsInteger("YF"), base.ModuleContext.OrgID }) == null;
                if (canInsert)
                {
                    @record.SetAsBoolean("HZBZ", !base.ModuleContext.EntProject);
                    base.OnBeforeInsertBill(index, @record, ref canInsert);
                }
                else
                {
                    MsgBox.PromptDlg("同期资金收支计划已经存在！");
                }
            }
            // Supplementary path: the base hook runs first, then the new record is tied to a
            // top-level plan. If the selected bill already has a PID, its master is used, so a
            // supplement is never nested under another supplement. The new record inherits that
            // plan's NF and YF.
            if (this._isOnNewBG)
            {
                base.OnBeforeInsertBill(index, @record, ref canInsert);
                IGSPRecord currentRecord = base.dsBillList.CurrentRecord;
                if (!currentRecord.GetIsNull("PID"))
                {
                    currentRecord = currentRecord.GetMasterRecord("~PID");
                }
                @record.SetAsInteger("PID", currentRecord.ID);
                @record.SetAsInteger("NF", currentRecord.GetAsInteger("NF"));
                @record.SetAsInteger("YF", currentRecord.GetAsInteger("YF"));
            }
        }

        protected override void OnBillChanged(IGSPRecord @record)
        {
            base.OnBillChanged(@record);
            // The summary is rebuilt only when the tab titled 支付汇总 is showing and no tab reshuffle
            // is in progress.
            if (((this.pcBillDetail.SelectedTabPage != null) && this.pcBillDetail.SelectedTabPage.Text.Equals("支付汇总")) && !this.bIsReFresh)
            {
                this.SumZFHZ(@record);
            }
            // Every grid detail frame is rebuilt after a bill change so its contents follow the
            // new current bill.
            for (int i = 0; i < this.Module.ModuleDetails.Count; i++)
            {
                if (this.Module.ModuleDetails[i] is GEPSBillGridDetailFrame)
                {
                    ((GEPSBillGridDetailFrame) this.Module.ModuleDetails[i]).Rebuild();
                }
            }
            if (!base.ModuleContext.EntProject)
            {
                this.SyncCurStateTable(@record);
            }
            if (base.dsBillList.CurrentRecord != null)
            {
                // A null ZJSZJHPID gets the longer confirmation, which warns that deleting a fund
                // plan also deletes its supplementary plans.
                if (!base.dsBillList.CurrentRecord.GetIsNull("ZJSZJHPID"))
                {
                    this.acDelete.ConfirmMsg = "确实要删除选中的单据吗？";
                }
                else
                {
                    this.acDelete.ConfirmMsg = "确实要删除选中的单据吗？\r\n删除资金计划，将同步删除此资金计划下的增补计划!";
                }
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // EntProject modules keep the dropdown offering both new-plan kinds and hide the plain
            // new button; other modules do the reverse.
            if (base.ModuleContext.EntProject)
            {
                this.c1CommandZJJH.Visible = false;
            }
            else
            {
                this.c1CommandDisplayNew.Visible = false;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (!base.ModuleContext.EntProject)
            {
                // Outside EntProject modules, every refresh ends on the detail tab at index 4.
                this.pcBillDetail.SelectedTabPageIndex = 4;
            }
        }

        private void pcBillDetail_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (((this.pcBillDetail.SelectedTabPage != null) && this.pcBillDetail.SelectedTabPage.Text.Equals("支付汇总")) && !this.bIsReFresh)
            {
                this.SumZFHZ(base.CurrentBill.DataRecord);
            }
        }

        private void RefreshTabSheetVisible()
        {
            // The loop walks a copy of the page collection because it removes and reinserts pages.
            // Each page goes back at its old index, with bIsReFresh raised so the page-change
            // handler does nothing meanwhile.
            foreach (XtraTabPage page in new ArrayList(this.pcBillDetail.TabPages))
            {
                int index = this.pcBillDetail.TabPages.IndexOf(page);
                this.bIsReFresh = true;
                this.pcBillDetail.TabPages.Remove(page);
                this.pcBillDetail.TabPages.Insert(index, page);
                this.bIsReFresh = false;
            }
        }

        private void SumZFHZ(IGSPRecord ABillRecord)
        {
            if (ABillRecord != null)
            {
                IGSPTable summaryTable = this.BizDB.TableByName("ZJSZJHZFHZ");
                IGSPTable sourceTable = this.BizDB.TableByName("FGFZFMXBT");
                IGSPTable table = this.BizDB.TableByName("ZJ_SZJH_QTFYZFMX");
                // All edits run inside a paused-command bracket; the finally block ends the pause
                // even if a step throws.
                this.BizDB.Model.ModelIntf.BeginPauseCommand();
                try
                {
                    // Old summary rows for this bill are deleted by SQL before the rebuild, so
                    // repeated tab visits do not pile up duplicates.
                    summaryTable.ExecuteSQL(string.Format("Delete From ZJSZJHZFHZ Where SZJHID={0}", ABillRecord.ID), false);
                    // Only the first source row is checked. If it belongs to another bill, one
                    // unfiltered update points every FGFZFMXBT row at this bill.
                    if ((sourceTable.RecordCount > 0) && (sourceTable.GetRecords(0).GetAsInteger("SZJHID") != ABillRecord.ID))
                    {
                        this.BizDB.Model.ExecuteSQL(string.Format("Update FGFZFMXBT Set SZJHID={0}", ABillRecord.ID));
                    }
                    for (int i = 0; i < sourceTable.RecordCount; i++)
                    {
                        IGSPRecord record = summaryTable.NewRecord();
                        record.SetAsInteger("SZJHID", ABillRecord.ID);
                        // The mapping string lists the fields copied from each source row into the
                        // new summary row; names without "=" are taken under the same name on both
                        // sides.
                        GEPSClientUtils.UpdateRecord(sourceTable.GetRecords(i), record, "MC=ZFLX;LJFSJE=LJGJJE;LJJSJE;LJZFJE;QKJE=AHTQKJE;JHFK");
                        summaryTable.Append(record);
                    }
                }
                finally
                {
                    this.BizDB.Model.ModelIntf.EndPauseCommand();
                }
            }
        }

        protected IGSPRecord SyncSGHT(IGSPRecord ARemoteRecord, IGSPTable ATblSGHT)
        {
            // A local SR_SGHT row is created only when none has the remote row's SGHTID. It copies
            // every field, and its ID is then forced to that SGHTID, so a later lookup for the
            // same contract finds it instead of adding another.
            IGSPRecord record = ATblSGHT.FindByID(ARemoteRecord.GetAsInteger("SGHTID"));
            if (record == null)
            {
                this.BizDB.Model.ModelIntf.BeginPauseCommand();
                try
                {
                    record = ATblSGHT.NewRecord();
                    GEPSClientUtils.UpdateRecord(ARemoteRecord, record);
                    record.ID = ARemoteRecord.GetAsInteger("SGHTID");
                    ATblSGHT.Append(record);
                }
                finally
                {
                    this.BizModel.ModelIntf.EndPauseCommand();
                }
            }
            return record;
        }

        protected void SyncCurStateTable(IGSPRecord record)
        {
            this.BizModel.ModelIntf.BeginPauseCommand();
            try
            {
                // The CurState property table holds the current bill's ID in PKID, or -1 when
                // there is no bill.
                IGSPPropTable table = this.BizModel.TableByName("CurState", "") as IGSPPropTable;
                if (record != null)
                {
                    table.SetAsInteger("PKID", record.ID);
                }
                else
                {
                    table.SetAsInteger("PKID", -1);
                }
            }
            finally
            {
                this.BizModel.ModelIntf.EndPauseCommand();
            }
        }

        protected virtual void InitSRMX(IGSPRecord ABillRecord)
        {
            // For each previous-month source row, SyncSGHT first makes sure the contract it refers
            // to exists locally. A new ZJ_SZJH_SRMX row linked to this bill by SZJHID is then
            // filled from the same source row.
            IGSPModel srmxModel = this.GetSRMXModel(ABillRecord);
            IGSPTable sourceTable = srmxModel.TableByName("SRMXXX", "");
            IGSPTable table = this.BizDB.TableByName("ZJ_SZJH_SRMX");
            IGSPTable tblSGHT = this.BizDB.TableByName("SR_SGHT");
            for (int i = 0; i < sourceTable.RecordCount; i++)
            {
                this.SyncSGHT(sourceTable.GetRecords(i), tblSGHT);
                IGSPRecord srmxRecord = table.NewRecord();
                srmxRecord.SetAsInteger("SZJHID", ABillRecord.ID);
                GEPSClientUtils.UpdateRecord(sourceTable.GetRecords(i), srmxRecord);
                table.Append(srmxRecord);
            }
        }

        private void acNewZBJH_Executing(object sender, EventArgs e)
        {
            // The flag must be set before acNew runs, because OnBeforeInsertBill reads it during
            // the insert. Bill info is shown only when acNew reports success.
            this._isOnNewBG = true;
            this.acNew.ExecuteTarget(sender);
            this._isOnNewBG = false;
            base.LogCommand();
            if (this.acNew.Successed)
            {
                base.ShowBillInfo();
            }
        }
    }
}
