/*
 * Drives a bill frame whose behaviour depends on the module it is opened for. OnInit picks one of
 * four strategy objects from ModuleCode. That strategy supplies the JFDLX type code stamped on
 * each new FB_JFD record, and it decides whether the current bill belongs to this module, which
 * gates audit and delete rights. The insert handler is built in the constructor, attached to the
 * FB_JFD table after data loads, and detached before the base class removes its default triggers.
 */
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using DevExpress.XtraTab;
using C1.Win.C1Command;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.FBJFD
{
    [GEPSTypeRegister(GEPSType.TGEPSFrameClass, Key = "TGEPSFBJFDFrame", DisplayName = "分包奖罚单")]
    public class GEPSFBJFDFrame : GEPSBillFrame
    {
        public const string DJ_LWFBJFD = "LWFBJFD";
        public const string DJ_ZYFBJFD = "ZYFBJFD";
        public const string DJ_AQJFJL = "AQJFJL";
        public const string DJ_ZLJFJL = "ZLJFJL";

        #region 辅助方法

        /// <summary>
        /// Set once in OnInit by exact, case-sensitive match on ModuleCode, and null until then or
        /// when no module code matches.
        /// </summary>
        private GEPSJFDStrategy FStrategy;

        /// <summary>
        /// 新增记录
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertJFDHandler;
        /// <summary>
        /// Runs for every record inserted into FB_JFD, so in the LWFBJFD module each new bill gets
        /// JFDLX 2.
        /// </summary>
        private void DoAfterInsertJFD(IGSPRecord ARecord)
        {
            ARecord.SetAsInteger("JFDLX", FStrategy.GetJFDLX());
        }


        #endregion

        public GEPSFBJFDFrame()
        {

            InitializeComponent();
            #region 事件注册

            // The delegate is kept in a field so the same instance passed to Attach can later be
            // passed to Detach.
            _afterInsertJFDHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertJFD);
            #endregion
        }

        protected override void OnInit()
        {
            base.OnInit();
            if (ModuleCode == "MODULE.LWFBJFD")
            {
                FStrategy = new GEPSLWJFDStrategy();
            }
            else if (ModuleCode == "MODULE.ZYFBJFD")
            {
                FStrategy = new GEPSZYJFDStrategy();
            }
            else if (ModuleCode == "MODULE.AQJFJL")
            {
                FStrategy = new GEPSAQJFJLStrategy();
            }
            else if (ModuleCode == "MODULE.ZLJFJL")
            {
                FStrategy = new GEPSZLJFJLStrategy();
            }
        }

        /// <summary>
        /// 窗体加载后会触发
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Attached only after the base load, so records filled in by loading do not go through
            // this handler.
            TriggerInstaller.AttachAfterInsertRecordTrigger(smModule.TableByName("FB_JFD"), _afterInsertJFDHandler, true, true);
        }
        /// <summary>
        /// 卸载窗体触发器，在OnDestroy中自动调用
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterInsertRecordTrigger(smModule.TableByName("FB_JFD"), _afterInsertJFDHandler, true);
            //这里一定要调用基类的方法，基类的方法中实现了对默认触发器的卸载
            base.OnDetachTriggers();
        }

        protected override bool HasAuditRight()
        {
            // The && chain short-circuits, so an empty bill returns false before DataRecord is
            // read; a bill with JFDLX 3 in the ZLJFJL module, whose strategy expects 4, also
            // returns false.
            return !CurrentBill.IsEmpty && FStrategy.IsSelfBill(CurrentBill.DataRecord.GetAsInteger("JFDLX")) && base.HasAuditRight();
        }

        protected override bool CanDeleteBill()
        {
            // With no current bill, the type check is skipped and the base rule alone decides.
            if (CurrentBill.IsEmpty) return base.CanDeleteBill();
            return (base.CanDeleteBill()) && FStrategy.IsSelfBill(CurrentBill.DataRecord.GetAsInteger("JFDLX"));
        }

        /// <summary>
        /// Suspends layout and calls BeginInit on the containers before changing sizes and command
        /// links, then resumes them at the end.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            // 
            // c1pmBillList
            // 
            this.c1pmBillList.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1tbiNew,
            this.c1tbiDelete,
            this.c1tbiSave,
            this.c1tbiCancel,
            this.c1tbxExportExcelPopupItem,
            this.c1tbiClose});
            // 
            // c1CommandDelete
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            // 
            // c1CommandacExportExcel
            // 
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            // 
            // c1CommandSwitch
            // 
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            // 
            // c1CommandFirst
            // 
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            // 
            // c1CommandPrior
            // 
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            // 
            // c1CommandNext
            // 
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            // 
            // c1CommandLast
            // 
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // ggBillList
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            this.ggBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(758, 137);
            // 
            // tsBillList
            // 
            this.tsBillList.Location = new System.Drawing.Point(4, 22);
            this.tsBillList.Size = new System.Drawing.Size(758, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Location = new System.Drawing.Point(4, 22);
            this.tsBillInfo.Size = new System.Drawing.Size(758, 172);
            // 
            // pcBillDetail
            // 
            this.pcBillDetail.Appearance.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.Appearance.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(209, 217, 221);
            this.pcBillDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pcBillDetail.AppearancePage.Header.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(236, 233, 216);
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.pcBillDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.pcBillDetail.AppearancePage.PageClient.BackColor = System.Drawing.Color.White;
            this.pcBillDetail.AppearancePage.PageClient.Options.UseBackColor = true;
            this.pcBillDetail.Size = new System.Drawing.Size(766, 198);
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] {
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
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            // 
            // c1commandFlowMenu
            // 
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1commandFlowNext
            // 
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            // 
            // c1commandFlowRollBack
            // 
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnDesign});
            // 
            // GEPSFBJFDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSFBJFDFrame";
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

    internal class GEPSJFDStrategy
    {
        /// <summary>
        /// These integers are what JFDLX stores; ZY is 1 and LW is 2, so LW and ZY each map to a
        /// distinct code.
        /// </summary>
        public const int JFD_LX_ZYFBJFD = 1;
        public const int JFD_LX_LWFBJFD = 2;
        public const int JFD_LX_AQJFJL = 3;
        public const int JFD_LX_ZLJFJL = 4;

        /// <summary>
        /// The base strategy returns 0 and matches no bill, so it grants no audit or delete right.
        /// </summary>
        public virtual int GetJFDLX()
        {
            return 0;
        }
        
        public virtual bool IsSelfBill(int AJFDLX)
        {
            return false;
        }
    }

    internal class GEPSLWJFDStrategy : GEPSJFDStrategy
    {
        public override int GetJFDLX()
        {
            return JFD_LX_LWFBJFD;
        }

        public override bool IsSelfBill(int AJFDLX)
        {
            return AJFDLX == JFD_LX_LWFBJFD;
        }
    }

    internal class GEPSZYJFDStrategy : GEPSJFDStrategy
    {
        public override int GetJFDLX()
        {
            return JFD_LX_ZYFBJFD;
        }

        public override bool IsSelfBill(int AJFDLX)
        {
            return AJFDLX == JFD_LX_ZYFBJFD;
        }
    }

    internal class GEPSAQJFJLStrategy : GEPSJFDStrategy
    {
        public override int GetJFDLX()
        {
            return JFD_LX_AQJFJL;
        }

        public override bool IsSelfBill(int AJFDLX)
        {
            return AJFDLX == JFD_LX_AQJFJL;
        }
    }

    internal class GEPSZLJFJLStrategy : GEPSJFDStrategy
    {
        public override int GetJFDLX()
        {
            return JFD_LX_ZLJFJL;
        }

        /// <summary>
        /// True only for bills stamped 4 by this same strategy's GetJFDLX.
        /// </summary>
        public override bool IsSelfBill(int AJFDLX)
        {
            return AJFDLX == JFD_LX_ZLJFJL;
        }

    }

}
