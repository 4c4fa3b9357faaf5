/*
 * Keeps two detail tabs of a settlement bill frame in step with the current bill. ActiveHZ reloads
 * the frame behind the "租赁汇总明细" page, but only while that page is selected. It runs after refresh,
 * delete, cancel, bill change, a tab switch, and updates to ZLHTID or JSRQ. RefreshTabSheetVisible
 * shows or hides the "加班明细" page found in OnInitialize, using the JSJB flag on the master record
 * reached through "~ZLHTID". It then re-inserts every tab page and restores the selection. Field
 * triggers are attached after data loads and detached before the base detach, through one stored
 * handler.
 */
using System;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Triggers;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.JXCZJSD
{
    [GEPSTypeRegister("TGEPSCZJXJSDFrame", "机械设备出租结算单", GEPSType.Bill)]
    public class GEPSCZJXJSDFrame : GEPSBillFrame
    {
        /// <summary>
        /// Holds the one TGSPAfterUpdateFieldHandler that is passed to both the attach and the
        /// detach call.
        /// </summary>
        private IGSPAfterUpdateFieldEvent _IGSPAfterUpdateFieldEventHandler;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabPage FJBMXSheet;

        public GEPSCZJXJSDFrame()
        {
            InitializeComponent();
            this._IGSPAfterUpdateFieldEventHandler = new TGSPAfterUpdateFieldHandler(this.DoActiveHZ);
        }

        protected override void DoRefresh()
        {
            base.DoRefresh();
            ActiveHZ();
        }

        protected override void OnDelete(IGSPRecordList selectedRecords)
        {
            base.OnDelete(selectedRecords);
            ActiveHZ();
        }

        private void ActiveHZ()
        {
            // Matching on the selected tab's caption means the summary data is reloaded only while
            // that tab is on screen. Switching to it later reloads it through
            // OnBillDetailTabPageChanged.
            if (string.Equals(this.pcBillDetail.SelectedTabPage.Text, "租赁汇总明细"))
            {
                GEPSCZJXJSD_ZLHZMXFrame zlframe = (GEPSCZJXJSD_ZLHZMXFrame)this.DetailFrameOfPage("租赁汇总明细");
                zlframe.LoadTempData();
            }
        }

        /// <summary>
        /// The field and expression flag are not used; any update to ZLHTID or JSRQ just triggers
        /// the summary reload.
        /// </summary>
        private void DoActiveHZ(IGSPField AField, bool AIsExprUpdate)  
        {
            ActiveHZ();
        }

        public override void HandleDetailNotification(Braletor.GSP.WinForm.IGSPComponent detailFrame, Braletor.GEPS.ClientFramework.Templates.GEPSFrame.GEPSDetailFrameNotification ANotification)
        {
            base.HandleDetailNotification(detailFrame, ANotification);
            // Tab visibility is recomputed after the base class has handled every detail-frame
            // notification.
            RefreshTabSheetVisible();
        }
        /// <summary>
        /// 控制租赁汇总明细和机械加班页签的显示
        /// </summary>
        private void RefreshTabSheetVisible()
        {
            // With an empty bill, or no master record, or no "加班明细" page, the overtime page keeps
            // its current visibility. For example, JSJB true makes it visible.
            if (!this.CurrentBill.IsEmpty)
            {
                IGSPRecord record = this.CurrentBill.DataRecord.GetMasterRecord("~ZLHTID");
                if (record != null && this.FJBMXSheet != null)
                {
                    IGSPField field = record.FindField("JSJB");
                    this.FJBMXSheet.PageVisible = field.AsBoolean;
                }
            }
            DevExpress.XtraTab.XtraTabPage Selected = this.pcBillDetail.SelectedTabPage;
            this.pcBillDetail.BeginUpdate();
            try
            {
                // The loop walks a copy because it removes and re-inserts pages in the live
                // collection.
                System.Collections.ArrayList AList = new System.Collections.ArrayList(this.pcBillDetail.TabPages);
                foreach (DevExpress.XtraTab.XtraTabPage APage in AList)
                {
                    // Each page goes back at the index it was removed from, so tab order is
                    // unchanged; for example, a page at index 2 returns to index 2.
                    int AIndex = this.pcBillDetail.TabPages.IndexOf(APage);
                    this.pcBillDetail.TabPages.Remove(APage);
                    this.pcBillDetail.TabPages.Insert(AIndex, APage);
                }
                // The page that was selected before the loop is selected again.
                if (Selected != null)
                {
                    this.pcBillDetail.SelectedTabPage = Selected;
                }
            }
            finally
            {
                // EndUpdate sits in finally so the BeginUpdate above is always paired, even if the
                // loop throws.
                this.pcBillDetail.EndUpdate();
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // One trigger covers both ZLHTID and JSRQ; visibility is then set for the freshly
            // loaded bill.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(base.tblBillList, new string[] { "ZLHTID", "JSRQ" }, this._IGSPAfterUpdateFieldEventHandler, true, true);
            this.RefreshTabSheetVisible();
        }

        protected override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            // A newly chosen bill gets both a summary reload and a visibility update.
            this.ActiveHZ();
            this.RefreshTabSheetVisible();
        }

        protected override void OnCancel()
        {
            base.OnCancel();
            ActiveHZ();
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(base.tblBillList, new string[] { "ZLHTID", "JSRQ" }, this._IGSPAfterUpdateFieldEventHandler, true);
            base.OnDetachTriggers();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The tab-change hook lets the summary load when the user switches to it.
            this.pcBillDetail.SelectedPageChanged += this.OnBillDetailTabPageChanged;
            // Reset to null so that, if no tab has the "加班明细" caption, visibility handling skips
            // the overtime page; the first matching tab is kept.
            this.FJBMXSheet = null;
            for (int i = 0; i < this.pcBillDetail.TabPages.Count; i++)
            {
                if (string.Equals(this.pcBillDetail.TabPages[i].Text, "加班明细"))
                {
                    this.FJBMXSheet = this.pcBillDetail.TabPages[i];
                    break;
                }
            }
        }

        private void OnBillDetailTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            ActiveHZ();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing ) 
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
    	/// <summary>
    	/// Binds toolbar, context-menu and command-holder entries to the inherited actions, between
    	/// the suspend/begin-init and resume/end-init calls on the inherited controls.
    	/// </summary>
    	private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCZJXJSDFrame));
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
            this.SuspendLayout();
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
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
            this.alModule.SetAction(this.c1commandSave, this.acSave);
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.alModule.SetAction(this.c1CancelDistribute, this.acCancelDistribute);
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.alModule.SetAction(this.c1Distribute, this.acDistribute);
            this.alModule.SetAction(this.c1DistributeHistory, this.acDistributeHistory);
            this.alModule.SetAction(this.c1BatchReportNext, this.acBatchReportNext);
            this.alModule.SetAction(this.c1BatchReject, this.acBatchReject);
            this.alModule.SetAction(this.c1commandDistribute, this.acDistributeFlowMenu);
            this.alModule.SetAction(this.c1commandReportNext, this.acReportNext);
            this.alModule.SetAction(this.c1commandUndo, this.acUndo);
            this.alModule.SetAction(this.c1commandRedo, this.acRedo);
            this.alModule.SetAction(this.c1commandCancel, this.acCancel);
            this.alModule.SetAction(this.c1commandRefresh, this.acRefresh);
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.alModule.SetAction(this.c1commandFlowStart, this.acFlowStart);
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.alModule.SetAction(this.c1commandFlowMonitor, this.acFlowMonitor);
            this.alModule.SetAction(this.c1commandFlowHistory, this.acFlowHistory);
            this.alModule.SetAction(this.c1commandReject, this.acReject);
            this.alModule.SetAction(this.c1commandSetReportRelatoin, this.acSetReportRelatoin);
            this.alModule.SetAction(this.c1commandReportHistory, this.acReportHistory);
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.alModule.SetAction(this.c1commandDesign, this.acDesign);
            this.alModule.SetAction(this.c1commandClose, this.acClose);
            // 
            // GEPSCZJXJSDFrame
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCZJXJSDFrame";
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
