/*
 * Adds a supplier-category tree beside the inherited supplier preliminary-evaluation bill list, so
 * bills are viewed and created one category at a time. The category grid ggGYSLB is bound to
 * dsGYSLB, which reads table ZY_HZDWLBZD through tblGYSLB and is narrowed by the filter on
 * gspViewProviderItem1. Before the current category row changes, ConfirmSave can ask the user to
 * save pending edits or block the change. After it changes, the row's ID is written to the
 * smModule argument GYSLBID and the bill model is activated or rebuilt. New bills take their
 * HZDWLBID from the current category row.
 */
using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Data;
using Braletor.GEPS.Common;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
namespace Braletor.GEPS.Business.Modules
{
    /// <summary>
    /// Registers the frame under the TGEPSGYSCPWithLBFrame key so the framework can create it by
    /// type.
    /// </summary>
    [GEPSTypeRegister(GEPSType.TGEPSGYSCPWithLBFrame, Key = "TGEPSGYSCPWithLBFrame", DisplayName = "带类别的供应商初评")]
    public class GEPSGYSCPWithLBFrame : Braletor.GEPS.Business.Modules.GEPSGYSCPFrame
    {
       
        protected internal Braletor.GSP.WinForm.GSPDatabase dbGYSLBModule;
        protected internal Braletor.GEPS.Data.GEPSSubModel smGYSLBModule;
        /// <summary>
        /// The current row of this source is the selected category, and its ID feeds both the
        /// GYSLBID argument and the HZDWLBID of new bills.
        /// </summary>
        protected internal Braletor.GEPS.Data.GEPSDataSource dsGYSLB;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem gspViewProviderItem1;
        protected internal DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        protected internal Braletor.GEPS.Controls.GEPSGrid ggGYSLB;
        private Panel panelLeft;
        private Panel panelBottom;
        private GEPSSearchControl gepsSearchControlGYS;
        protected internal Braletor.GSP.WinForm.GSPTable tblGYSLB;

        #region Event
        protected virtual void acJRML_Updating(object sender, EventArgs e)
        {
            // Enabled only when the action's own EnableState holds, HasJRMLBrowseRight returns
            // true, and the bill master's PJZT equals either HZDW_PDZT_HG or HZDW_PDZT_SY.
            this.acJRML.Enabled = this.acJRML.EnableState && HasJRMLBrowseRight() && (this.CurrentBill.DataRecord.GetMasterRecord("~HZDWCPID").GetAsInteger("PJZT") == GEPSModelTypes.HZDW_PDZT_HG
                || this.CurrentBill.DataRecord.GetMasterRecord("~HZDWCPID").GetAsInteger("PJZT") == GEPSModelTypes.HZDW_PDZT_SY);
        }

        private void gepsSearchControlGYS_SearchControlBtnClicked(object sender, SearchEventArgs e)
        {
            string strFilter = e.Filter;
            bool SearchNumber = false;
            // Builds a filter on field MC over the category tree, using HZDWLBID as key and
            // HZDWLBPID as parent, then Rebuild reapplies it to the grid.
            this.gspViewProviderItem1.Filter = Braletor.GEPS.ClientFramework.GEPSSearchFunction.SearchWhere(strFilter, "MC",
            this.tblGYSLB, "HZDWLBID", "HZDWLBPID", ref SearchNumber);
            this.Rebuild();
        }
        #endregion



        /// <summary>
        /// Shown by ConfirmSave before the user leaves a category with unsaved edits.
        /// </summary>
        private string SSavePrompt = "当前类别下的供应商初评已修改，是否保存?  警告：选择[否]将放弃所有修改！";

        public GEPSGYSCPWithLBFrame()
        {
            InitializeComponent();

            // The split container fills the frame, and the inherited spStrech moves into its right
            // panel, overriding the DockStyle.None set in InitializeComponent.
            this.splitContainerControl1.BringToFront();
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Panel2.Controls.Add(spStrech);
            this.spStrech.Dock = DockStyle.Fill;
        }


        private void dsGYSLB_RecordChanging(object sender, RecordChangingEventArgs e)
        {
            // A false result from ConfirmSave cancels the row change, so the user stays on the
            // current category.
            e.AllowChange = ConfirmSave();
        }

        private void dsGYSLB_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // With no category selected, GYSLBID is set to 0 rather than left holding the previous
            // category's ID.
            if (this.dsGYSLB.CurrentRecord == null)
            {
                this.smModule.Arguments.SetValue<int>("GYSLBID", 0);
            }
            else
            {
                this.smModule.Arguments.SetValue<int>("GYSLBID", dsGYSLB.ID);
            }

            // If the bill list grid is not active yet, only the argument is stored and no reload
            // happens here.
            if (!this.ggBillList.Active) {
                return;
            }
            GEPSClientUtils.BeginWait();
            try
            {
                // The first change activates the bill model; later changes rebuild it and call
                // OnAfterLoadData directly.
                if (!this.smModule.Actived)
                {
                    this.smModule.Active();
                }
                else
                {
                    this.smModule.Rebuild();
                    OnAfterLoadData();
                }
            }
            finally
            {
                GEPSClientUtils.EndWait();
            }
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // On the first load the category grid is activated and expanded to level 1; later
            // loads only rebuild the category model.
            if (!this.smGYSLBModule.Actived)
            {
                this.ggGYSLB.Active = true;
                this.ggGYSLB.ExpandAll(1);
            }
            else
            {
                this.smGYSLBModule.Rebuild();
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
        }

        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);

            record.GetMasterRecord("~HZDWCPID").SetAsInteger("HZDWLBID", this.dsGYSLB.ID);
        }

        protected override bool AddGYS(IGSPRecord gysRecord)
        {
            IGSPRecord gysML = gysRecord.GetMasterRecord("~HZDWCPID");

            // Supplier creation is handed to GEPSGYSWithLBFrame.AddGYS with the bill's master
            // record and the field mapping from this module to the supplier list.
            return Braletor.GEPS.Business.Modules.GYSML.GEPSGYSWithLBFrame.AddGYS(
                gysML, strHZDWModuleCode,
                GetMappingFieldsFromCPToML(),
                this.ModuleContext);
        }

        public override void LocateBillRecord(IGSPRecord record)
        {
            // The category view is narrowed to the bill's HZDWLBID and that row is selected before
            // the bill row itself is selected.
            this.gspViewProviderItem1.Filter = string.Format("HZDWLBID = {0}", record.GetMasterRecord("~HZDWCPID").GetAsInteger("HZDWLBID"));
            this.dsGYSLB.CurrentRecord = this.tblGYSLB.Locate("HZDWLBID", record.GetMasterRecord("~HZDWCPID").GetAsInteger("HZDWLBID"));

            dsBillList.CurrentRecord = record;
        }

        protected virtual bool HasJRMLBrowseRight()
        {
            // Returns true here; subclasses can override it to restrict acJRML.
            return true;
        }

        protected override bool ConfirmSave()
        {
            bool allowChange = true;

            // The prompt appears only when CanSave reports pending edits. Yes allows the change
            // only if the save succeeds, No cancels the edits and allows it, and any other dialog
            // result blocks it.
            if (CanSave())
            {
                DialogResult ret = MsgBox.ConfirmDlgYesNo(SSavePrompt);

                switch (ret)
                {
                    case DialogResult.Yes:
                        allowChange = base.Save(null);
                        break;
                    case DialogResult.No:
                        OnCancel();
                        break;
                    default:
                        allowChange = false;
                        break;
                }
            }

            return allowChange;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSGYSCPWithLBFrame));
            this.tblGYSLB = new Braletor.GSP.WinForm.GSPTable();
            this.dsGYSLB = new Braletor.GEPS.Data.GEPSDataSource();
            this.dbGYSLBModule = new Braletor.GSP.WinForm.GSPDatabase();
            this.smGYSLBModule = new Braletor.GEPS.Data.GEPSSubModel();
            this.gspViewProviderItem1 = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggGYSLB = new Braletor.GEPS.Controls.GEPSGrid();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.gepsSearchControlGYS = new Braletor.GEPS.Controls.GEPSSearchControl();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandJRML, this.acJRML);
            this.c1CommandJRML.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandJRML.Image")));
            this.acJRML.Updating += new System.EventHandler(this.acJRML_Updating);

            // vpiBillList
            // 
            this.vpiBillList.Filter = "";
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(1035, 176);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(995, 18);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(1035, 35);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
                this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));

            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(1035, 141);
            // 
            // spStrech
            // 
            this.spStrech.Dock = System.Windows.Forms.DockStyle.None;
            this.spStrech.Location = new System.Drawing.Point(91, 48);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Size = new System.Drawing.Size(1027, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.pcBillDetail.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.Options.UseForeColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(1035, 399);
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
                this.c1CommandLinkJRML,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast,
            this.tbnRefresh,
            this.c1CommandLinkExportAll,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
                this.c1tbxsOrgFlow,
                this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(1140, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandJRML);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(956, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandUndo
            // 
            this.c1commandUndo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandUndo.Image")));
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
            // 
            // c1commandRefresh
            // 
            this.c1commandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRefresh.Image")));
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.c1commandReport.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReport.Image")));
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.c1commandFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMenu.Image")));
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,this.c1lCancelDistribute,this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.c1commandReportFlowMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportFlowMenu.Image")));
            // 
            // c1commandFlowNext
            // 
            this.c1commandFlowNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowNext.Image")));
            // 
            // c1commandFlowRollBack
            // 
            this.c1commandFlowRollBack.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowRollBack.Image")));
            // 
            // c1commandSave
            // 
            this.c1commandSave.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSave.Image")));
            // 
            // c1commandDistribute
            // 
            this.c1commandDistribute.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDistribute.Image")));
            // 
            // c1commandReportNext
            // 
            this.c1commandReportNext.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportNext.Image")));
            // 
            // c1commandRedo
            // 
            this.c1commandRedo.Image = ((System.Drawing.Image)(resources.GetObject("c1commandRedo.Image")));
            // 
            // c1commandCancel
            // 
            this.c1commandCancel.Image = ((System.Drawing.Image)(resources.GetObject("c1commandCancel.Image")));
            // 
            // c1commandFlowStart
            // 
            this.c1commandFlowStart.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowStart.Image")));
            // 
            // c1commandFlowMonitor
            // 
            this.c1commandFlowMonitor.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowMonitor.Image")));
            // 
            // c1commandFlowHistory
            // 
            this.c1commandFlowHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandFlowHistory.Image")));
            // 
            // c1commandReject
            // 
            this.c1commandReject.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReject.Image")));
            // 
            // c1commandSetReportRelatoin
            // 
            this.c1commandSetReportRelatoin.Image = ((System.Drawing.Image)(resources.GetObject("c1commandSetReportRelatoin.Image")));
            // 
            // c1commandReportHistory
            // 
            this.c1commandReportHistory.Image = ((System.Drawing.Image)(resources.GetObject("c1commandReportHistory.Image")));
            // 
            // c1commandDesign
            // 
            this.c1commandDesign.Image = ((System.Drawing.Image)(resources.GetObject("c1commandDesign.Image")));
            // 
            // c1commandClose
            // 
            this.c1commandClose.Image = ((System.Drawing.Image)(resources.GetObject("c1commandClose.Image")));
            // 
            // tblGYSLB
            // 
            this.tblGYSLB.Database = this.dbGYSLBModule;
            this.tblGYSLB.Name = "tblGYSLB";
            this.tblGYSLB.Owner = this;
            this.tblGYSLB.TableName = "ZY_HZDWLBZD";
            // 
            // dbGYSLBModule
            // 
            this.dbGYSLBModule.DatabaseName = "Business";
            this.dbGYSLBModule.Model = this.smGYSLBModule;
            this.dbGYSLBModule.Name = "dbModule";
            this.dbGYSLBModule.Owner = this;
            // 
            // smGYSLBModule
            // 
            this.smGYSLBModule.ModuleCode = null;
            this.smGYSLBModule.Name = "smGYSLB";
            this.smGYSLBModule.Owner = this;
            this.smGYSLBModule.PersistentValue = "HZDWLBZD.sml";
            // 
            // dsGYSLB
            // 
            this.dsGYSLB.Name = "dsGYSLB";
            this.dsGYSLB.Owner = this;
            this.dsGYSLB.ViewProviders.Insert(0, this.gspViewProviderItem1);
            this.dsGYSLB.RecordChanged += new RecordChangeEventHandler(dsGYSLB_RecordChanged);
            this.dsGYSLB.RecordChanging += new RecordChangingEventHandler(dsGYSLB_RecordChanging);
            // 
            // gspViewProviderItem1
            // 
            this.gspViewProviderItem1.Filter = "";
            this.gspViewProviderItem1.ForeignKeyFieldName = "";
            this.gspViewProviderItem1.MasterPrimaryKeyFieldName = "";
            this.gspViewProviderItem1.Name = "gspViewProviderItem1";
            this.gspViewProviderItem1.Owner = this.dsGYSLB.ViewProviders;
            this.gspViewProviderItem1.ParentKeyFieldName = "";
            this.gspViewProviderItem1.PrimaryKeyFieldName = "";
            this.gspViewProviderItem1.ViewProvider = this.tblGYSLB;
            // 
            // splitContainerControl1
            // 

            this.splitContainerControl1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerControl1.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.Location = new System.Drawing.Point(14, 48);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.panelLeft);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1035, 650);
            this.splitContainerControl1.SplitterPosition = 198;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ggGYSLB
            // 
            this.ggGYSLB.ConfigPath = null;
            this.ggGYSLB.DataSource = this.dsGYSLB;
            this.ggGYSLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggGYSLB.EnableExpr = null;
            this.ggGYSLB.ExtendObject = null;
            this.ggGYSLB.GridName = null;
            this.ggGYSLB.imageList = null;
            this.ggGYSLB.InLoadRowState = false;
            this.ggGYSLB.Location = new System.Drawing.Point(0, 0);
            this.ggGYSLB.Name = "ggGYSLB";
            this.ggGYSLB.Owner = this;
            this.ggGYSLB.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Default;
            this.ggGYSLB.PersistentValue = "GYSLB.GSF";
            this.ggGYSLB.ReadonlyExpr = null;
            this.ggGYSLB.Size = new System.Drawing.Size(198, 625);
            this.ggGYSLB.TabIndex = 0;
            this.ggGYSLB.Text = "ggGYSLB";
            this.ggGYSLB.VisibleExpr = null;
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.ggGYSLB);
            this.panelLeft.Controls.Add(this.panelBottom);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(198, 650);
            this.panelLeft.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.gepsSearchControlGYS);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 625);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(198, 25);
            this.panelBottom.TabIndex = 1;
            // 
            // gepsSearchControlGYS
            // 
            this.gepsSearchControlGYS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gepsSearchControlGYS.Location = new System.Drawing.Point(0, 0);
            this.gepsSearchControlGYS.Name = "gepsSearchControlGYS";
            this.gepsSearchControlGYS.Size = new System.Drawing.Size(198, 25);
            this.gepsSearchControlGYS.TabIndex = 0;
            this.gepsSearchControlGYS.SearchControlBtnClicked += new Braletor.GEPS.Controls.ControlSearchHandle(this.gepsSearchControlGYS_SearchControlBtnClicked);
            // 
            // GEPSGYSCPWithLBFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "GEPSGYSCPWithLBFrame";
            this.Size = new System.Drawing.Size(956, 650);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.spStrech, 0);
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
