/*
 * Provides a bill frame whose single list grid is shared by four tab pages, each showing bills of
 * one ZLLX value from 1 to 4, and whose wizard page flips between that list and a detail frame for
 * the current bill. A tab change first has to pass ConfirmSave; then the grid moves onto the new
 * page, the ZLLX filter is reset and the list is rebuilt. Two static helpers drive an unseen
 * instance without the user: one creates one bill per tab for a record when the existence query
 * finds none, the other loads and deletes the bills tied to a set of records. Grid rights and
 * read-only rules are attached through the hook pair and run when the grid binds or its setting
 * activates.
 */
namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    using C1.Win.C1Command;
    using DevExpress.XtraTab;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.GEPSClientRuntime;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Security;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GEPS.ServiceAgent;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Grids;
    using Braletor.GSP.WinForm.Grids.Settings;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    [GEPSTypeRegister("TGEPSJGZLZJFrame", "竣工资料组卷", GEPSType.gtModuleMemo)]
    public class GEPSJGZLZJFrame : GEPSBillFrame
    {
        private IContainer components;
        private GEPSGrid ggList;
        private GEPSJGZLZJDetailFrame DetailFrame;
        private GEPSTabControl tcModule;
        private TabPage tcMaster;
        private TabPage tcDetail;
        private WizardPage wpModule;
        private XtraTabPage tpSGDW;
        private XtraTabPage tpJLDW;
        private XtraTabPage tpJSDW;
        private XtraTabPage tpCJDA;

        public GEPSJGZLZJFrame()
        {
            this.InitializeComponent();
            // Starts on type 1, which matches tpSGDW being the selected page set in
            // InitializeComponent.
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "ZLLX", 1, true);
        }

        private void acSwitch_Executing(object sender, EventArgs e)
        {
            this.DoSwitch();
        }

        private void DoSwitch()
        {
            // Without a current record there is nothing to show on the detail page, so the switch
            // does nothing.
            if (base.CurrentBill.DataRecord != null)
            {
                this.wpModule.SelectedIndex = (this.wpModule.SelectedIndex == 0) ? 1 : 0;
                if (this.wpModule.SelectedIndex == 1)
                {
                    // The detail frame is loaded only when entering page 1; going back to page 0
                    // reloads nothing.
                    this.DetailFrame.SwitchToBill(base.CurrentBill);
                }
                // Record navigation, the report flow menu and export-all act on the list, so they
                // are shown only on the master page (index 0).
                this.c1CommandFirst.Visible = this.wpModule.SelectedIndex == 0;
                this.c1CommandPrior.Visible = this.wpModule.SelectedIndex == 0;
                this.c1CommandNext.Visible = this.wpModule.SelectedIndex == 0;
                this.c1CommandLast.Visible = this.wpModule.SelectedIndex == 0;
                this.c1commandReportFlowMenu.Visible = this.wpModule.SelectedIndex == 0;
                this.ccmExportAll.Visible = this.wpModule.SelectedIndex == 0;
            }
        }

        public static void CreateJGZLZJ(IGSPRecord record, IGEPSModuleContext AModuleContext)
        {
            // Bills are created only when the query on BZJGID and DWGCID returns no rows, so a
            // repeated call adds no duplicates.
            if (!IsJGZLZJExist(record.GetAsInteger("BZJGID"), record.GetAsInteger("DWGCID")))
            {
                using (GEPSJGZLZJFrame target = new GEPSJGZLZJFrame())
                {
                    target.ModuleCode = "MODULE.JGZLZJ";
                    target.ModuleDeployID = GEPSClientRuntime.Session._GetModuleDeployRecord("MODULE.JGZLZJ", AModuleContext.EntDeploy).ID;
                    target.SetModuleContext(AModuleContext);
                    GEPSDBUtils.AddIntegerListFilterParameter(target.smModule, "DWGCIDs", new List<int> { -1 }, true);
                    target.Active();
                    GEPSClientUtils.SyncModuleModel(target.BizModel, target.tblBillList.TableIntf, record, "DWGCID;DBGFID", false);
                    // One bill per tab page: with four pages i runs 0 to 3 and the saved bills get
                    // ZLLX 1, 2, 3 and 4, the same values the tab-change handler filters on. Each
                    // pass runs the new action, fills the keys, logs and saves before the next one
                    // starts.
                    for (int i = 0; i < target.tcModule.TabPages.Count; i++)
                    {
                        target.acNew.ExecuteTarget(target.acNew);
                        target.CurrentBill.DataRecord.SetAsInteger("ZLLX", i + 1);
                        target.CurrentBill.DataRecord.SetAsInteger("DWGCID", record.GetAsInteger("DWGCID"));
                        target.CurrentBill.DataRecord.SetAsInteger("DBGFID", record.GetAsInteger("DBGFID"));
                        target.LogCommand();
                        target.Save(null);
                    }
                    target.Close();
                }
            }
        }

        public static void DeleteJGZLZJ(IGSPRecordList records, IGEPSModuleContext AModuleContext)
        {
            using (GEPSJGZLZJFrame frame = new GEPSJGZLZJFrame())
            {
                frame.ModuleCode = "MODULE.JGZLZJ";
                frame.ModuleDeployID = GEPSClientRuntime.Session._GetModuleDeployRecord("MODULE.JGZLZJ", AModuleContext.EntDeploy).ID;
                frame.SetModuleContext(AModuleContext);
                // Seeding with -1 keeps the list non-empty even for an empty records; records with
                // DWGCID 7 and 9 give the filter -1, 7, 9.
                List<int> dwgcIDs = new List<int> {
                    -1
                };
                List<int> zldjIDs = new List<int>();
                foreach (IGSPRecord record in records)
                {
                    dwgcIDs.Add(record.GetAsInteger("DWGCID"));
                    zldjIDs.Add(record.ID);
                }
                GEPSDBUtils.AddIntegerListFilterParameter(frame.smModule, "DWGCIDs", dwgcIDs, true);
                GEPSDBUtils.AddIntegerListFilterParameter(frame.smModule, "ZLDJIDs", zldjIDs, true);
                // ZLLX gets an empty value here, not the 1 the constructor set.
                GEPSDBUtils.AddIntegerFilterParameter(frame.smModule, "ZLLX", "");
                frame.Active();
                // Builds a record list from the loaded bill table with the condition "True" and
                // hands it to the frame's delete routine.
                frame.OnDelete(frame.tblBillList.CreateRecordList("True", null));
                frame.Close();
            }
        }

        private void ggList_DoubleClickEvents(object sender, EventArgs e)
        {
            this.DoSwitch();
        }

        /// <summary>
        /// Opens a temporary sub model bound to Module.GetJGZLZJ with the two ids as filters and
        /// reports whether its Result table has any rows; the using block disposes the model.
        /// </summary>
        private static bool IsJGZLZJExist(int bzjgId, int dwgcId)
        {
            using (GEPSSubModel model = new GEPSSubModel())
            {
                model.PersistentValue = "Module.GetJGZLZJ";
                GEPSDBUtils.AddIntegerFilterParameter(model, "BZJGID", bzjgId, true);
                GEPSDBUtils.AddIntegerFilterParameter(model, "DWGCID", dwgcId, true);
                model.Active();
                IGSPTable table = model.TableByName("Result", "");
                return (table.RecordCount > 0);
            }
        }

        /// <summary>
        /// Page navigation is parented to the master tab, so it sits with the list and not with the
        /// detail frame.
        /// </summary>
        protected override System.Windows.Forms.Control GetPageNavParent()
        {
            return this.tcMaster;
        }

        /// <summary>
        /// Mirrors UnHookHandleGridRightEvent, which removes the same two handlers; adding one here
        /// without removing it there leaves a handler attached.
        /// </summary>
        protected override void HookHandleGridRightEvent()
        {
            this.ggList.CustomGridSetting.AfterActive += new EventHandler(this.OnHandleBillListGridSetting);
            this.ggList.BeginBindEvents += new GSPDBCustomGrid.GSPGridNotifyHandler(this.OnHandleBillListGridRight);
        }

        /// <summary>
        /// Designer layout: the four tab pages are added in the order SGDW, JLDW, JSDW, CJDA, which
        /// CreateJGZLZJ relies on for ZLLX 1 to 4; the grid starts inside tpSGDW, and the switch,
        /// double-click and tab events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSJGZLZJFrame));
            this.ggList = new GEPSGrid();
            this.tcModule = new GEPSTabControl();
            this.tpSGDW = new XtraTabPage();
            this.tpJLDW = new XtraTabPage();
            this.tpJSDW = new XtraTabPage();
            this.tpCJDA = new XtraTabPage();
            this.wpModule = new WizardPage();
            this.tcMaster = new TabPage();
            this.tcDetail = new TabPage();
            this.DetailFrame = new GEPSJGZLZJDetailFrame();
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
            this.tcModule.BeginInit();
            this.tcModule.SuspendLayout();
            this.tpSGDW.SuspendLayout();
            this.wpModule.SuspendLayout();
            this.tcMaster.SuspendLayout();
            this.tcDetail.SuspendLayout();
            base.SuspendLayout();
            this.acSwitch.Executing += new EventHandler(this.acSwitch_Executing);
            this.pnlBillHeader.Size = new Size(0x2f6, 0xac);
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new Size(0x3eb, 0xac);
            this.spStrech.Location = new Point(0, 0);
            this.spStrech.Size = new Size(0x3f3, 0x1c2);
            this.spStrech.Visible = false;
            this.wpWorkSpace.Size = new Size(0x3f3, 0xc6);
            this.tsBillList.Size = new Size(0x3eb, 0xac);
            this.pcBillDetail.Appearance.BackColor = SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = Color.FromArgb(0xd1, 0xd9, 0xdd);
            this.pcBillDetail.AppearancePage.Header.ForeColor = Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = Color.FromArgb(0xec, 0xe9, 0xd8);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = Color.FromArgb(0xec, 0xe9, 0xd8);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new Size(0x3f3, 0xf7);
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] { this.btnSwitch, this.btnNew, this.tbnUndo, this.tbnRedo, this.c1btndelete, this.tbnSave, this.tbnCancel, this.tbnRefresh, this.tbnFlow, this.c1CommandLinkFirst, this.c1CommandLinkPrior, this.c1CommandLinkNext, this.c1CommandLinkLast, this.c1tbxsOrgFlow, this.c1tbxiDistribute, this.tbnReport, this.tbnClose, this.c1CommandLinkExportAll, this.c1CommandLinkExportExcel });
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
            this.dkModule.Size = new Size(0x3f3, 0x30);
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.tbnFlowStart, this.tbnFlowProcess, this.tbnFlowRollback, this.tbnFlowMonitor, this.tbnFlowHistory });
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkDistribute, this.c1lCancelDistribute, this.c1CommandLinkDistributeHistory });
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] { this.c1tbxReportNext, this.c1tbxReject, this.c1CommandLinkBatchReportNext, this.c1CommandLinkBatchReject, this.c1tbxSetReportRelation, this.c1tbxReportHistory });
            this.ggList.ConfigPath = null;
            this.ggList.DataSource = this.dsBillList;
            this.ggList.Dock = DockStyle.Fill;
            this.ggList.EnableExpr = null;
            this.ggList.ExtendObject = null;
            this.ggList.GridName = null;
            this.ggList.imageList = null;
            this.ggList.InLoadRowState = false;
            this.ggList.Location = new Point(0, 0);
            this.ggList.Name = "ggList";
            this.ggList.Owner = this;
            this.ggList.PersistentStyle = PersistentStyle.Temporary;
            this.ggList.PersistentValue = "BillInfo.LEF";
            this.ggList.ReadonlyExpr = null;
            this.ggList.Size = new Size(0x3e1, 0x157);
            this.ggList.TabIndex = 1;
            this.ggList.Text = "ggList";
            this.ggList.VisibleExpr = null;
            this.ggList.DoubleClickEvents += new GSPDBCustomGrid.GSPGridNotifyHandler(this.ggList_DoubleClickEvents);
            this.tcModule.Dock = DockStyle.Fill;
            this.tcModule.Location = new Point(3, 3);
            this.tcModule.Name = "tcModule";
            this.tcModule.PaintStyleName = "Flat";
            this.tcModule.SelectedTabPage = this.tpSGDW;
            this.tcModule.Size = new Size(0x3e5, 0x172);
            this.tcModule.TabIndex = 2;
            this.tcModule.TabPages.AddRange(new XtraTabPage[] { this.tpSGDW, this.tpJLDW, this.tpJSDW, this.tpCJDA });
            this.tcModule.SelectedPageChanged += new TabPageChangedEventHandler(this.tcModule_SelectedPageChanged);
            this.tcModule.SelectedPageChanging += new TabPageChangingEventHandler(this.tcModule_SelectedPageChanging);
            this.tpSGDW.Controls.Add(this.ggList);
            this.tpSGDW.Name = "tpSGDW";
            this.tpSGDW.Size = new Size(0x3e1, 0x157);
            this.tpSGDW.Text = "施工单位资料";
            this.tpJLDW.Name = "tpJLDW";
            this.tpJLDW.Size = new Size(0x2ec, 0x157);
            this.tpJLDW.Text = "监理单位资料";
            this.tpJSDW.Name = "tpJSDW";
            this.tpJSDW.Size = new Size(0x2ec, 0x157);
            this.tpJSDW.Text = "建设单位资料";
            this.tpCJDA.Name = "tpCJDA";
            this.tpCJDA.Size = new Size(0x2ec, 0x157);
            this.tpCJDA.Text = "城建档案资料";
            this.wpModule.Controls.Add(this.tcMaster);
            this.wpModule.Controls.Add(this.tcDetail);
            this.wpModule.Dock = DockStyle.Fill;
            this.wpModule.Location = new Point(0, 0x30);
            this.wpModule.Name = "wpModule";
            this.wpModule.SelectedIndex = 0;
            this.wpModule.Size = new Size(0x3f3, 0x192);
            this.wpModule.TabIndex = 0;
            this.tcMaster.Controls.Add(this.tcModule);
            this.tcMaster.Location = new Point(4, 0x16);
            this.tcMaster.Name = "tcMaster";
            this.tcMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tcMaster.Size = new Size(0x3eb, 0x178);
            this.tcMaster.TabIndex = 0;
            this.tcMaster.Text = "Master";
            this.tcMaster.UseVisualStyleBackColor = true;
            this.tcDetail.Controls.Add(this.DetailFrame);
            this.tcDetail.Location = new Point(4, 0x16);
            this.tcDetail.Name = "tcDetail";
            this.tcDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tcDetail.Size = new Size(0x2f6, 0x178);
            this.tcDetail.TabIndex = 1;
            this.tcDetail.Text = "Detail";
            this.tcDetail.UseVisualStyleBackColor = true;
            this.DetailFrame.Caption = "";
            this.DetailFrame.ConfigPath = null;
            this.DetailFrame.Dock = DockStyle.Fill;
            this.DetailFrame.Location = new Point(3, 3);
            this.DetailFrame.Name = "DetailFrame";
            this.DetailFrame.Owner = this;
            this.DetailFrame.Size = new Size(0x2f0, 0x172);
            this.DetailFrame.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.wpModule);
            base.Name = "GEPSJGZLZJFrame";
            base.Size = new Size(0x3f3, 0x1c2);
            base.Controls.SetChildIndex(this.spStrech, 0);
            base.Controls.SetChildIndex(this.dkModule, 0);
            base.Controls.SetChildIndex(this.wpModule, 0);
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
            this.tcModule.EndInit();
            this.tcModule.ResumeLayout(false);
            this.tpSGDW.ResumeLayout(false);
            this.wpModule.ResumeLayout(false);
            this.tcMaster.ResumeLayout(false);
            this.tcDetail.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Activates the bill table first, then applies rights once with the current bill's
        /// XTDJRecord or, when that is null, once per list row with that row's ~DJID master record.
        /// </summary>
        private void OnHandleBillListGridRight(object sender, EventArgs e)
        {
            this.tblBillList.Active();
            if (base.CurrentBill.XTDJRecord != null)
            {
                GEPSRightApplier.Instance.ApplyToBillListGridSetting(base.ModuleCode, (GSPDBCustomGridSetting) this.ggList.GridSetting, this.GetParentTableKeyName(), base.CurrentBill.XTDJRecord, base.ModuleContext);
            }
            else
            {
                // Each row is made current in turn because the rights applier is called per row;
                // afterwards the last row is current, and with no rows the current record is left
                // as it was.
                for (int i = 0; i < this.dsBillList.RowNodes.Count; i++)
                {
                    this.dsBillList.CurrentRecord = this.dsBillList.RowNodes[i].RecordIntf;
                    GEPSRightApplier.Instance.ApplyToBillListGridSetting(base.ModuleCode, (GSPDBCustomGridSetting) this.ggList.GridSetting, this.GetParentTableKeyName(), this.dsBillList.CurrentRecord.GetMasterRecord("~DJID"), base.ModuleContext);
                }
                if (this.dsBillList.RowNodes.Count > 0)
                {
                    this.dsBillList.CurrentRecord = this.dsBillList.RowNodes[this.dsBillList.RowNodes.Count - 1].RecordIntf;
                }
            }
        }

        protected override void OnHandleBillListGridSetting(object sender, EventArgs e)
        {
            // Fields listed in FIgnoreAuditEditFields stay editable only while dsModule allows
            // changes despite audit and ExtraReadonly is off.
            if (!string.IsNullOrEmpty(base.FIgnoreAuditEditFields))
            {
                GEPSModuleUtils.DealGridCanModifyIgnoreAudit(sender as GSPDBCustomGridSetting, base.FIgnoreAuditEditFields, "@dsModule.CanModifyIgnoreAudit and not @dsModule.ExtraReadonly");
            }
            // The ExtraReadonly rule is always added; ReadonlyExpr adds a second rule under the
            // same caption only when it is set.
            GEPSClientUtils.AddReadOnlyRule(sender as GSPDBCustomGridSetting, "模块额外只读控制条件", "", "@dsModule.ExtraReadonly", true, -1);
            if (!string.IsNullOrEmpty(base.ReadonlyExpr))
            {
                GEPSClientUtils.AddReadOnlyRule(sender as GSPDBCustomGridSetting, "模块额外只读控制条件", "", base.ReadonlyExpr, true, -1);
            }
            // Flow columns are handled only when the list and info grids use different persistent
            // values; the column prefix is ~, the parent key name and a dot, e.g. ~K. for key K.
            if (this.ggBillList.PersistentValue != this.grgBillInfo.PersistentValue)
            {
                GEPSFlowGridHandler.HandleFlowGrid(base.ModuleCode, base.ModuleContext, this.ggList, "~" + this.GetParentTableKeyName() + ".");
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The grid is switched on only after the base load has finished.
            this.ggList.Active = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void UnHookHandleGridRightEvent()
        {
            this.ggList.CustomGridSetting.AfterActive -= new EventHandler(this.OnHandleBillListGridSetting);
            this.ggList.BeginBindEvents -= new GSPDBCustomGrid.GSPGridNotifyHandler(this.OnHandleBillListGridRight);
        }

        public override GEPSGrid Grid
        {
            get
            {
                return this.ggList;
            }
        }

        private void tcModule_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The one grid is moved between pages rather than each page having its own; the ZLLX
            // filter becomes TabIndex + 1, and Rebuild reloads the list with it.
            this.ggList.Parent = e.Page;
            GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "ZLLX", e.Page.TabIndex + 1, true);
            this.Rebuild();
        }

        private void tcModule_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // When ConfirmSave returns false the change is cancelled and the current page stays
            // selected.
            e.Cancel = !this.ConfirmSave();
        }
    }
}
