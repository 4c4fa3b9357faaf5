/*
 * Shows a list of bills beside a list of kind records read from table JX_AQJCJX, and changes a few
 * behaviors of the base frame. Locating a bill first narrows the kind view to that bill's master
 * AQJCJXID, then selects that kind and finally the bill. The attachment detail frame cannot add
 * records, and selecting is allowed only while a kind row is current. A FileID trigger on DJ_FJ is
 * attached after data loads and detached with the other triggers.
 */
using System.Windows.Forms;
using System.Drawing;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.MechanicalEquipmentInspection
{
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSJXZXJCZGFrame", DisplayName = "机械设备专项检查整改")]
    public class MechanicalEquipmentInspectionFrame : GEPSZDYFLWDDJFrame
    {
        /// <summary>
        /// Built once in the constructor, so the attach and detach calls receive the same handler
        /// instance.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateFileIDHandler;
        private System.ComponentModel.IContainer components;

        public MechanicalEquipmentInspectionFrame()
        {
            InitializeComponent();
            _DoAfterUpdateFileIDHandler = new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(DoAfterUpdateFileID));
        }
        protected override int GetStartPos()
        {
            return 1;
        }

        public override void LocateBillRecord(IGSPRecord record)
        {            
            // For a master AQJCJXID of 7 the filter becomes "AQJCJXID = 7", so the kind view shows
            // only that kind before the cursors move.
            vpiKind.Filter = string.Format("AQJCJXID = {0}", record.GetMasterRecord("~AQJCJXID").GetAsInteger("AQJCJXID"));
            //获取安全检查子项的ID，对应于安全检查的分类ID在此列定位
            dsKind.CurrentRecord = tblKind.Locate("AQJCJXID", record.GetMasterRecord("~AQJCJXID").GetAsInteger("AQJCJXID"));

            // The bill cursor is set last, after the kind cursor has moved.
            dsBillList.CurrentRecord = record;
        }

        protected override GEPSModuleDetailFrame CreateFJDetailFrame()
        {    
            var detailFrame = new MechanicalEquipmentInspectionDetailFrame();
            //屏蔽添加操作
            detailFrame.DisableActionAddEmpty(); 
            return detailFrame;
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            //添加附件后事件
            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizDB.TableByName("DJ_FJ"), "FileID", _DoAfterUpdateFileIDHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            //删除附件后事件
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizDB.TableByName("DJ_FJ"), "FileID", _DoAfterUpdateFileIDHandler, true);
            base.OnDetachTriggers();
        }

        protected void DoAfterUpdateFileID(IGSPField AField, bool AIsExprUpdate)
        {
            //修改（删除）附件操作，名称跟随赋值
            if (AField.IsNull)
            {
                // Only a null FileID triggers this; a non-null value leaves MC unchanged.
                AField.Record.SetAsString("MC", "无");//无名称
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            //屏蔽添加功能
            var detailFrame = (MechanicalEquipmentInspectionDetailFrame)FJDetailFrame;
            detailFrame.acAdd.VisibleExpr = "False";
            // A base expression E becomes "E and (@dsKind.ID <> Null)", so both conditions must
            // hold.
            detailFrame.acSelect.EnableExpr = detailFrame.acSelect.EnableExpr + " and (@dsKind.ID <> Null)";
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MechanicalEquipmentInspectionFrame));
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dkKind)).BeginInit();
            this.dkKind.SuspendLayout();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dkBill)).BeginInit();
            this.dkBill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sccZXDYFLWDDJ)).BeginInit();
            this.sccZXDYFLWDDJ.SuspendLayout();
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
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(232, 402);
            // 
            // ggKind
            // 
            this.ggKind.ConfigPath = "MODULE.JXZXJC";
            this.ggKind.Location = new System.Drawing.Point(0, 24);
            this.ggKind.Size = new System.Drawing.Size(232, 378);
            // 
            // dkKind
            // 
            this.dkKind.Size = new System.Drawing.Size(232, 24);
            // 
            // tbKind
            // 
            this.tbKind.Border.BottomEdge = false;
            this.tbKind.Border.LeftEdge = false;
            this.tbKind.Border.RightEdge = false;
            this.tbKind.Border.TopEdge = false;
            this.tbKind.Border.Width = 0;
            // 
            // tblKind
            // 
            this.tblKind.TableName = "JX_AQJCJX";
            // 
            // panelRight
            // 
            this.panelRight.Size = new System.Drawing.Size(713, 402);
            // 
            // dkBill
            // 
            this.dkBill.Size = new System.Drawing.Size(713, 24);
            // 
            // tbBill
            // 
            this.tbBill.Border.BottomEdge = false;
            this.tbBill.Border.LeftEdge = false;
            this.tbBill.Border.RightEdge = false;
            this.tbBill.Border.TopEdge = false;
            this.tbBill.Border.Width = 0;
            this.tbBill.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.c1CommandLinkFirst,
            this.c1CommandLinkPrior,
            this.c1CommandLinkNext,
            this.c1CommandLinkLast});
            // 
            // sccZXDYFLWDDJ
            // 
            this.sccZXDYFLWDDJ.Location = new System.Drawing.Point(0, 48);
            this.sccZXDYFLWDDJ.Size = new System.Drawing.Size(950, 402);
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(705, 172);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(660, 18);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(705, 35);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);           
            this.c1commandNew.Image = ((System.Drawing.Image)(resources.GetObject("c1commandNew.Image")));
            this.c1commandNew.Visible = false;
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
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Visible = false;
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.c1CommandacExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandacExportExcel.Image")));
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.c1CommandSwitch.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSwitch.Image")));
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.c1CommandFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandFirst.Image")));
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.c1CommandPrior.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandPrior.Image")));
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.c1CommandNext.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandNext.Image")));
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.c1CommandLast.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandLast.Image")));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(705, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(705, 137);
            // 
            // btnSwitch
            // 
            this.btnSwitch.OwnerDraw = true;
            // 
            // btnNew
            // 
            this.btnNew.OwnerDraw = true;
            this.btnNew.SortOrder = 0;
            // 
            // c1btndelete
            // 
            this.c1btndelete.OwnerDraw = true;
            this.c1btndelete.SortOrder = 1;
            // 
            // c1CommandLinkFirst
            // 
            this.c1CommandLinkFirst.OwnerDraw = true;
            this.c1CommandLinkFirst.SortOrder = 1;
            // 
            // c1CommandLinkPrior
            // 
            this.c1CommandLinkPrior.OwnerDraw = true;
            this.c1CommandLinkPrior.SortOrder = 2;
            // 
            // c1CommandLinkNext
            // 
            this.c1CommandLinkNext.OwnerDraw = true;
            this.c1CommandLinkNext.SortOrder = 3;
            // 
            // c1CommandLinkLast
            // 
            this.c1CommandLinkLast.OwnerDraw = true;
            this.c1CommandLinkLast.SortOrder = 4;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.OwnerDraw = true;
            this.c1CommandLinkExportExcel.SortOrder = 7;
            // 
            // spStrech
            // 
            this.spStrech.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spStrech.Location = new System.Drawing.Point(0, 24);
            this.spStrech.Size = new System.Drawing.Size(713, 378);
            // 
            // wpWorkSpace
            // 
            this.wpWorkSpace.Size = new System.Drawing.Size(713, 198);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(705, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Size = new System.Drawing.Size(705, 172);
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
            this.pcBillDetail.Size = new System.Drawing.Size(713, 175);
            // 
            // acNew
            // 
            this.acNew.VisibleExpr = "False";
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkExportAll,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(898, 24);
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
            // 
            // tbnUndo
            // 
            this.tbnUndo.OwnerDraw = true;
            this.tbnUndo.SortOrder = 2;
            // 
            // tbnRedo
            // 
            this.tbnRedo.OwnerDraw = true;
            this.tbnRedo.SortOrder = 3;
            // 
            // tbnSave
            // 
            this.tbnSave.OwnerDraw = true;
            this.tbnSave.SortOrder = 4;
            // 
            // tbnCancel
            // 
            this.tbnCancel.OwnerDraw = true;
            this.tbnCancel.SortOrder = 5;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.OwnerDraw = true;
            this.tbnRefresh.SortOrder = 6;
            // 
            // tbnFlow
            // 
            this.tbnFlow.OwnerDraw = true;
            this.tbnFlow.SortOrder = 9;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.OwnerDraw = true;
            this.c1tbxsOrgFlow.SortOrder = 10;
            // 
            // tbnReport
            // 
            this.tbnReport.OwnerDraw = true;
            this.tbnReport.SortOrder = 12;
            // 
            // tbnClose
            // 
            this.tbnClose.OwnerDraw = true;
            this.tbnClose.SortOrder = 13;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.OwnerDraw = true;
            this.c1tbxiDistribute.SortOrder = 11;
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(950, 48);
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
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.OwnerDraw = true;
            this.c1CommandLinkExportAll.SortOrder = 8;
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
            this.c1commandReport.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
            this.c1commandFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.c1DistributeFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
            this.c1commandReportFlowMenu.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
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
            // MechanicalEquipmentInspectionFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MechanicalEquipmentInspectionFrame";
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dkKind)).EndInit();
            this.dkKind.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dkBill)).EndInit();
            this.dkBill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sccZXDYFLWDDJ)).EndInit();
            this.sccZXDYFLWDDJ.ResumeLayout(false);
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
            this.ResumeLayout(false);
        }

        #endregion

    }
}
