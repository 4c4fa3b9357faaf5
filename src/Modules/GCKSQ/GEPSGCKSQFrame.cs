/*
 * A payment-application bill frame that adds a toolbar action and field and insert hooks on top of
 * the base bill frame. The action opens the current row's linked contract bill. A trigger keeps
 * SQJE in step with YFJE; it is attached after data loads and detached before the base detaches
 * its triggers. A new bill in Add mode must first be confirmed in an editor dialog. After insert,
 * it receives running totals from a filtered sub-model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Command;

using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Business.Modules.HT;

namespace Braletor.GEPS.Business.Modules.GCKSQ
{
    [GEPSTypeRegister("TGEPSGCKSQFrame", "工程款申请", GEPSType.BillFrame)]
    public class GEPSGCKSQFrame : GEPSBillFrame
    {
        /// <summary>
        /// Created once in the constructor, so the attach and the detach both use the same delegate
        /// instance.
        /// </summary>
        private TGSPBeforeUpdateFieldHandler _beforeUpdateYFJEHandler;
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.Actions.GSPAction acViewHTZFTK;
        private C1.Win.C1Command.C1Command c1tbnViewHTZFTK;
        private C1.Win.C1Command.C1CommandLink c1btnViewHTZFTK;
        
        public GEPSGCKSQFrame()
            : base()
        {
            InitializeComponent();
            // 以下为定制时添加的相关初始化代码
            // 挂接常规事件
            _beforeUpdateYFJEHandler = new TGSPBeforeUpdateFieldHandler(BeforeUpdateYFJE);
        }

        //查看支付条款
        public void acViewHTZFTKExecute(object Sender, EventArgs e)
        {
            // With no current row there is no contract to look up, so the action does nothing.
            if (dsBillList.CurrentRecord == null)
            {
                return;
            }

            // Follows the SGHTID master link; if no contract record is found, nothing is opened.
            IGSPRecord ARecord = dsBillList.CurrentRecord.GetMasterRecord("~SGHTID");
            if (ARecord != null)
            {
                // The module context is scoped to the current row's BZJGID organisation.
                IGEPSModuleContext moduleContext = new GEPSModuleContext(this.dsBillList.CurrentRecord.GetAsInteger("BZJGID"));
                // Opens the contract bill identified by its DJID, passing "ZFFS", the same name as
                // the contract frame's payment tab.
                GEPSModuleUtils.BrowseBill(GEPSModelTypes.DJ_SGHT, new int[] { ARecord.GetAsInteger("DJID") }, moduleContext, null, "MODULE*", false, true, "ZFFS", false, true, ViewMode.Normal, false, "", false, null);
            }
        }

        public void acViewHTZFTKUpdate(object Sender, EventArgs e)
        {
            // Re-evaluated on each action update, so the button is greyed out while the list is
            // empty.
            acViewHTZFTK.Enabled = ggBillList.HasRecord;
        }

        //支付申请的“已付金额”调整“申请金额”的金额（只有在等于申请金额时）
        private void BeforeUpdateYFJE(IGSPField AField, ref object ANewValue, Boolean AIsExprUpdate, ref Boolean ACanChange)
        {
            if (AField.AsVariant != ANewValue)
            {
                // SQJE follows only when it currently equals the old YFJE. For example, SQJE 500,
                // YFJE 500 and a new value of 450 set SQJE to 450; with SQJE 600 it is left alone
                // and ACanChange keeps its incoming value.
                if (object.Equals(AField.Record.GetFieldByName("SQJE").AsVariant, AField.AsVariant))
                {
                    AField.Record.SetValue("SQJE", ANewValue);
                    ACanChange = true;
                }
            }
        }

        //新增后更新累计金额
        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);

            // Only the first SumJE record is copied onto the new bill.
            IGSPTable sumJETable = GetSumJEModel(ARecord).TableByName("SumJE");
            GEPSClientUtils.UpdateRecord(sumJETable.GetRecords(0), ARecord);
        }

        //加载后触发修改的注册
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Attached after the base load, so the trigger only sees edits made once the data is
            // in place.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(tblBillList, "YFJE", _beforeUpdateYFJEHandler, false);
        }

        //卸载前撤销修改的注册
        protected override void OnDetachTriggers()
        {
            // Detached before the base call, while tblBillList is still available.
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(tblBillList, "YFJE", _beforeUpdateYFJEHandler);

            base.OnDetachTriggers();
        }

        //定制新建，弹出支付方式对话框
        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref Boolean ACanInsert)
        {
            // Outside Add mode, ACanInsert is left as passed and the base hook is not called.
            if (this.BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.Add)
                return;

            // The editor is disposed on exit; if it cannot be created, ACanInsert stays as passed
            // in.
            using (GEPSEditor edModifyField = GEPSEditor.CreateEditor(this, this, "edtrSelectSGHTCycle"))
            {
                if (edModifyField != null)
                {
                    (edModifyField as GEPSModifyFieldEditor).EditRecord = ARecord;
                    // Cancelling the dialog blocks the insert; only a confirmed dialog reaches the
                    // base hook.
                    ACanInsert = edModifyField.Activate();
                    if (ACanInsert)
                    {
                        base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
                    }
                }
            }
        }

        //支付方式选择合同时跳转到支付条款中
        private void DoHandleHTFrame(GEPSModuleFrame AModuleFrame)
        {
            //跳转到合同支付条件页面
            (AModuleFrame as GEPSHTFrame).pcBillDetail.SelectedTabPage = (AModuleFrame as GEPSHTFrame).tsZFFS;
        }

        //获得累计金额的对象
        private IGSPModel GetSumJEModel(IGSPRecord ARecord)
        {
            // Saved settings for this sub-model live under ConfigPath plus ".SumData".
            GEPSSubModel subModel = new GEPSSubModel() { Owner = this, PersistentValue = ConfigPath + ".SumData" };
            GEPSDBUtils.AddIntegerFilterParameter(subModel, "SGHTID", ARecord.GetAsInteger("SGHTID"));
            // Unlike the other filters, the organisation comes from the current bill, not from
            // ARecord.
            GEPSDBUtils.AddIntegerFilterParameter(subModel, "BZJGID", this.CurrentBill.DataRecord.GetAsInteger("BZJGID"));
            //累计截止时间；此处为申请日期
            GEPSDBUtils.AddDateTimeFilterParameter(subModel, "SQRQ", ARecord.GetAsFloat("SQRQ"));
            GEPSDBUtils.AddBooleanFilterParameter(subModel, "EntParentProject", this.ModuleContext.EntParentProject);
            // Activated here so the returned model already holds the queried totals.
            subModel.Active();

            return subModel.ModelIntf;
        }

        //获得台账日期
        public DateTime GetTJRQ()
        {
            //保存后台账表中调度日期会随之更新为当前系统日期
            //所以此处打印调用错读直接取当前系统日期为台账日期
            DateTime TJRQ = DateTime.Now;

            // Gives the local time at the moment of each call.
            return TJRQ;
        }

        public bool ValidateNewBillParam(IGSPRecord AParamRecord) 
        {
            // No check is made yet, so every parameter record is accepted.
            Boolean validate = true;

            return validate;
        }

        protected override void Dispose(bool disposing)
        {
            // Only disposes the designer container when disposing is explicitly requested.
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Registers acViewHTZFTK with the action list, wires its Executing and Updating handlers,
        /// and places its text button at sort order 7 on the module toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.acViewHTZFTK = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1btnViewHTZFTK = new C1.Win.C1Command.C1CommandLink();
            this.c1tbnViewHTZFTK = new C1.Win.C1Command.C1Command();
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
            // pnlBillHeader
            //
            this.pnlBillHeader.Size = new System.Drawing.Size(1026, 172);
            //
            // lblBillState
            //
            this.lblBillState.Location = new System.Drawing.Point(986, 18);
            //
            // pnlBillTitle
            //
            this.pnlBillTitle.Size = new System.Drawing.Size(1026, 35);
            //
            // alModule
            //
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.c1tbiNew, this.c1tbiDelete, this.c1tbiSave, this.c1tbiCancel, this.c1tbxExportExcelPopupItem, this.c1tbiClose });
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            //  c1CommandHolder1
            //
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            //
            //ggBillList
            //
            this.ggBillList.Size = new System.Drawing.Size(1026, 172);
            //
            //grgBillInfo
            //
            this.grgBillInfo.Size = new System.Drawing.Size(1026, 137);
            //
            // c1CommandLinkFirst
            //
            this.c1CommandLinkFirst.SortOrder = 8;
            //
            // c1CommandLinkPrior
            //
            this.c1CommandLinkPrior.SortOrder = 9;
            //
            // c1CommandLinkNext
            //
            this.c1CommandLinkNext.SortOrder = 10;
            //
            // c1CommandLinkLast
            //
            this.c1CommandLinkLast.SortOrder = 11;
            //
            // c1CommandLinkExportExcel
            //
            this.c1CommandLinkExportExcel.SortOrder = 13;
            //
            // spStrech
            //
            this.spStrech.Size = new System.Drawing.Size(1034, 385);
            //
            // wpWorkSpace
            //
            this.wpWorkSpace.Size = new System.Drawing.Size(1034, 198);
            //
            // tsBillList
            //
            this.tsBillList.Size = new System.Drawing.Size(1026, 172);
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
            this.pcBillDetail.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.pcBillDetail.Size = new System.Drawing.Size(1034, 182);
            //
            // tblBillList
            //
            this.tblBillList.TableName = "SR_GCKSQ";
            //
            //tbModule
            //
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.btnSwitch, this.btnNew, this.c1btndelete, this.tbnUndo, this.tbnRedo, this.tbnSave, this.tbnCancel, this.c1btnViewHTZFTK, this.c1CommandLinkFirst, this.c1CommandLinkPrior, this.c1CommandLinkNext, this.c1CommandLinkLast, this.tbnRefresh, this.c1CommandLinkExportExcel, this.tbnFlow, this.c1tbxsOrgFlow, this.c1tbxiDistribute, this.tbnReport, this.tbnClose });
            this.tbModule.Size = new System.Drawing.Size(1076, 24);
            //  C1CommandHolder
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
            this.c1CommandHolder1.Commands.Add(this.c1tbnViewHTZFTK);
            this.tbnRefresh.SortOrder = 12;
            this.tbnFlow.SortOrder = 14;
            this.c1tbxsOrgFlow.SortOrder = 15;
            this.tbnReport.SortOrder = 17;
            this.tbnClose.SortOrder = 18;
            this.c1tbxiDistribute.SortOrder = 16;
            //
            // dkModule
            //
            this.dkModule.Size = new System.Drawing.Size(1034, 48);
            //
            // tbOrgFilter
            //
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            //
            // alModule
            //
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.tbnDesign });
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.tbnFlowStart, this.tbnFlowProcess, this.tbnFlowRollback, this.tbnFlowMonitor, this.tbnFlowHistory });
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.c1CommandLinkDistribute, this.c1lCancelDistribute, this.c1CommandLinkDistributeHistory });
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.c1tbxReportNext, this.c1tbxReject, this.c1CommandLinkBatchReportNext, this.c1CommandLinkBatchReject, this.c1tbxSetReportRelation, this.c1tbxReportHistory });
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            //
            // acViewHTZFTK
            //
            this.alModule.Actions.Add(this.acViewHTZFTK);
            this.acViewHTZFTK.EnableExpr = null;
            this.acViewHTZFTK.Name = "acViewHTZFTK";
            this.acViewHTZFTK.Owner = this;
            this.acViewHTZFTK.Text = "查看合同支付条款";
            this.acViewHTZFTK.VisibleExpr = null;
            this.acViewHTZFTK.Executing += new System.EventHandler(this.acViewHTZFTKExecute);
            this.acViewHTZFTK.Updating += new System.EventHandler(this.acViewHTZFTKUpdate);
            //
            // c1btnViewHTZFTK
            //
            this.c1btnViewHTZFTK.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)(C1.Win.C1Command.ButtonLookFlags.Text));
            this.c1btnViewHTZFTK.Command = this.c1tbnViewHTZFTK;
            this.c1btnViewHTZFTK.SortOrder = 7;
            this.c1btnViewHTZFTK.Text = "查看合同支付计划";
            this.alModule.SetAction(this.c1tbnViewHTZFTK, this.acViewHTZFTK);
            this.c1tbnViewHTZFTK.Name = "c1tbnViewHTZFTK";
            this.c1tbnViewHTZFTK.Text = "查看合同支付条款";
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGCKSQFrame";
            this.Size = new System.Drawing.Size(1034, 433);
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
    }

}
