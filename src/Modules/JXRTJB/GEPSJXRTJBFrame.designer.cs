using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.JXRTJB
{
    [GEPSTypeRegister("TGEPSJXRTJBFrame", GEPSType.ReportBill)]
    public class GEPSJXRTJBFrame : GEPSBillFrame
    {


        private delegate void OnAfterUpdateFieldHandler(IGSPField AField, bool AIsExprUpdate);

        private class GSPAfterUpdateFieldEventHandler : IGSPAfterUpdateFieldEvent
        {
            public OnAfterUpdateFieldHandler Handler { get; set; }

            public GSPAfterUpdateFieldEventHandler(OnAfterUpdateFieldHandler handler)
            {
                Handler = handler;
            }


            public void OnAfterUpdateField(IGSPField AField, bool AIsExprUpdate)
            {
                Handler(AField, AIsExprUpdate);
            }
        }


        private GSPAfterUpdateFieldEventHandler updateNFYF;
        private GSPAfterUpdateFieldEventHandler updateTZID;
        private GSPAfterUpdateFieldEventHandler updateRTJB;

        public GEPSJXRTJBFrame()
        {
            InitializeComponent();
        }

        public void acSelectZYZYJXExecute(object Sender, EventArgs e)
        {

            ActivateModifyFieldEditor("edtrSelectZYZYJX", tblBillList.ViewIntf,
                                      dsBillList.CurrentRecord, "TZID");
        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);
            if (dsBillList.CurrentRecord != null)
            {
                UpdateDetailDisplay();
            }
        }


        protected override void OnInit()
        {
            base.OnInit();
            updateNFYF = new GSPAfterUpdateFieldEventHandler(DoAfterUpdateNFYF);
            updateTZID = new GSPAfterUpdateFieldEventHandler(DoAfterUpdateTZID);
            updateRTJB = new GSPAfterUpdateFieldEventHandler(DoAfterTBUpdate);
        }


        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, new[] { "NF", "YF" }, updateNFYF,
              true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, new[] { "TZID" }, updateTZID,
             true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizDB.TableByName("JX_RTJB_MX"), "TB", updateRTJB, false, true);
            if (dsBillList.CurrentRecord != null)
            {
                UpdateDetailDisplay();
            }
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new[] { "NF", "YF" }, updateNFYF, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, new[] { "TZID" }, updateTZID, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizDB.TableByName("JX_RTJB_MX"), "TB", updateRTJB, false);
            base.OnDetachTriggers();
        }


        private void DoAfterUpdateNFYF(IGSPField AField, bool AIsExprUpdate)
        {
            UpdateDetailDisplay();
            if (!AField.Record.GetIsNull("TZID") || BizDB.TableByName("JX_RTJB_MX").CreateStaticView(
                    string.Format("BillID={0}", CurrentBill.ID), null).RecordCount != 0)
            {
                if (DialogResult.Yes == MsgBox.ConfirmDlgYesNo("该操作会清空机械、并且清空所有的细表记录，是否继续？")
                    )
                {
                    DoClearMasterRecordFields();
                    DoClearDetailView();
                    LogCommand();
                }
            }
        }

        private void DoAfterUpdateTZID(IGSPField AField, bool AIsExprUpdate)
        {
            if (AField.IsNull)
            {
                AField.Record.SetValue("SYDWID", null);
                AField.Record.SetValue("FBDWID", null);
            }
        }


        private void DoAfterTBUpdate(IGSPField AField, bool AIsExprUpdate )
        {
           AField.Record.SetAsBoolean("WH",AField.AsFloat>0) ;
        }
        protected override void OnBeforeInsertBill(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            base.OnBeforeInsertBill(AIndex, ARecord, ref ACanInsert);
            if (!ACanInsert)
                return;
            if (BizModel.ModelIntf.DoCommandMode != TGSPDoCommandMode.dcNone)
                return;


            if (DateTime.Today.Day > BizDB.TableByName("SystemOption").GetRecords(0).GetAsInteger("JXRTJBZQ"))
            {

                if (DateTime.Today.Month == 12)
                {
                    ARecord.SetAsInteger("NF", DateTime.Today.Year + 1);
                    ARecord.SetAsInteger("YF",1);
                }
                else
                {
                    ARecord.SetAsInteger("YF", (DateTime.Today.Month + 1));
                }
            }
        }

        protected override void OnBillChanged(IGSPRecord ARecord)
        {
            base.OnBillChanged(ARecord);
            if (ARecord != null)
            {
                UpdateDetailDisplay();
            }
        }



        private void DoClearDetailView()
        {
            BizModel.ModelIntf.BatchRemoveRecord(BizDB.TableByName("JX_RTJB_MX").CreateRecordList(
               string.Format("BillID={0}", CurrentBill.ID), null));
        }

        private void DoClearMasterRecordFields()
        {
            IGSPRecord record = CurrentBill.DataRecord;
            record.SetValue("TZID", null);
            record.SetValue("SYDWID", null);
            record.SetValue("FBDWID", null);


        }

        private void UpdateDetailDisplay()
        {
            var frame = (GEPSJXRTJBDetailFrame)DetailFrameOfClass("GEPSJXRTJBDetailFrame");
            frame.UpdateDisplay();
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXRTJBFrame));
            this.acSelectZYZYJX = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1CommandLinkSelectZYZYJX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandSelectZYZYJX = new C1.Win.C1Command.C1Command();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tblBillList
            // 
            this.tblBillList.TableName = "JX_RTJB";
            // 
            // pnlBillHeader
            // 
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // ggBillList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new System.Drawing.Size(758, 173);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 138);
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
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 21);
            this.tsBillList.Size = new System.Drawing.Size(758, 173);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 21);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 173);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandSelectZYZYJX);
            // 
            // dkModule
            // 
            this.dkModule.ContentPanel.Controls.Add(this.wpWorkSpace);
            this.dkModule.Size = new System.Drawing.Size(770, 655);
            // 
            // tbModule
            // 
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnSwitch,
            this.btnNew,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.c1CommandLinkSelectZYZYJX,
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
            this.tbnCancel.SortOrder = 7;
            this.tbnRefresh.SortOrder = 12;
            this.tbnFlow.SortOrder = 14;
            this.c1tbxsOrgFlow.SortOrder = 15;
            this.tbnReport.SortOrder = 17;
            this.tbnClose.SortOrder = 18;
            this.c1tbxiDistribute.SortOrder = 16;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acSelectZYZYJX);
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            this.alModule.SetAction(this.c1CommandSelectZYZYJX, this.acSelectZYZYJX);
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.SortOrder = 13;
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
            // acSelectZYZYJX
            // 
            this.acSelectZYZYJX.AutoExecuteTarget = false;
            this.acSelectZYZYJX.EnableExpr = "@dsModule.CanModify";
            this.acSelectZYZYJX.Image = ((System.Drawing.Image)(resources.GetObject("acSelectZYZYJX.Image")));
            this.acSelectZYZYJX.ImageIndex = 20;
            this.acSelectZYZYJX.Name = "acSelectZYZYJX";
            this.acSelectZYZYJX.Owner = this;
            this.acSelectZYZYJX.Text = "选择在用自有机械设备";
            this.acSelectZYZYJX.ToolTipText = "选择在用自有机械设备";
            this.acSelectZYZYJX.VisibleExpr = null;
            this.acSelectZYZYJX.Executing += new System.EventHandler(this.acSelectZYZYJXExecute);
            // 
            // c1CommandLinkSelectZYZYJX
            // 
            this.c1CommandLinkSelectZYZYJX.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1CommandLinkSelectZYZYJX.Command = this.c1CommandSelectZYZYJX;
            this.c1CommandLinkSelectZYZYJX.SortOrder = 6;
            // 
            // c1CommandSelectZYZYJX
            // 
            this.c1CommandSelectZYZYJX.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectZYZYJX.Image")));
            this.c1CommandSelectZYZYJX.Name = "c1CommandSelectZYZYJX";
            this.c1CommandSelectZYZYJX.Text = "选择在用自有机械设备";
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
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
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
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // GEPSJXRTJBFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXRTJBFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1Command c1CommandSelectZYZYJX;
        private C1.Win.C1Command.C1CommandLink c1CommandLinkSelectZYZYJX;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectZYZYJX;


    }
}
