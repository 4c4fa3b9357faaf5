/*
 * A bill frame, registered under the key TGEPSJXSZDFrame, that adds three actions to the standard
 * bill toolbar: acXZYSDJX, acJRZCTZ and acNewFromYSD. The inherited permission checks (modify,
 * reject, report, report-next) are narrowed using the current record's SZBZ flag and whether its
 * CQJGID equals the module's OrgID. OnAfterLoadData stores the deployment level in _curDeploy. In
 * multi-select modes, GetSelectedRecords uses that level to filter the grid selection.
 * DoHandleNewFromYSD, GetEditField and GetEditRecord are public virtual entry points that work on
 * the current bill-list record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.JXSZD
{
    [GEPSTypeRegister(GEPSType.Bill, Key = "TGEPSJXSZDFrame")]
    public class GEPSJXSZDFrame : GEPSBillFrame
    {
        /// <summary>
        /// 当前做单位，分为集团和企业
        /// </summary>
        public enum GEPSDeploy
        {
            /// <summary>
            /// OnAfterLoadData compares these values as ints against ModuleContext.EntDeploy, so
            /// the numbers matter; only 1 and 2 are mapped there.
            /// </summary>
            dpGroup = 1, dpCorp = 2, dpDepartment = 3, dpProject = 4
        }

        /// <summary>
        /// Assigned only in OnAfterLoadData. If EntDeploy is neither 1 nor 2, it stays at default
        /// 0, which matches no branch in GetSelectedRecords, so multi-mode selection returns an
        /// empty list.
        /// </summary>
        private GEPSDeploy _curDeploy;
        private System.ComponentModel.IContainer components;
        private C1.Win.C1Command.C1Command c1CommandXZYSDJX;
        private C1.Win.C1Command.C1CommandLink c1SelectXZYSDJX;
        private C1.Win.C1Command.C1Command c1CommandJRZCTZ;
        private C1.Win.C1Command.C1CommandLink c1SelectJRZCTZ;
        private GSPAction acXZYSDJX;
        private GSPAction acJRZCTZ;
        private GSPAction acNewFromYSD;
        private C1.Win.C1Command.C1CommandMenu c1CommandNewMenu;
        private C1.Win.C1Command.C1Command c1CommandBlockNew;
        private C1.Win.C1Command.C1CommandLink c1btnNewFromYSD;
        private C1.Win.C1Command.C1Command c1CommandNewFromYSD;
        private C1.Win.C1Command.C1CommandLink c1btnNewMenu;

        public GEPSJXSZDFrame()
        {
            InitializeComponent();
        }

        #region override method

        /// <summary>
        /// Clicking the top-level new menu itself runs the plain acNew; its drop-down links offer
        /// the blank and from-YSD variants.
        /// </summary>
        private void c1Command3_Click(object sender, ClickEventArgs e)
        {
            this.acNew.Execute();
        }

        /// <summary>
        /// 将机械加入固定资产台帐
        /// </summary>
        public void acJRZCTZExecute(object Sender, EventArgs e)
        {
            // An empty ZCBH stops here with a prompt, before any data is touched.
            if (string.IsNullOrEmpty(this.dsBillList.GetAsString("ZCBH")))
            {
                MsgBox.PromptDlg("资产编号不能为空");
                return;
            }
            // The prompt shows ZCBH and the Name resolved through the expression ~CQJGID.Name on
            // the current record.
            DialogResult result = MsgBox.ConfirmDlgYesNo(
                string.Format("您确定将固定资产编号为[{0}]的机械，加入到[{1}]的固定资产台帐中么？",
                this.dsBillList.GetAsString("ZCBH"), this.dsBillList.CurrentRecord.EvalExpr("~CQJGID.Name").AsString));
            if (result == DialogResult.Yes)
            {
                try
                {
                    // Once SZBZ is saved, CanModify and CanReport return false for this record and
                    // acJRZCTZUpdate disables the action.
                    this.dsBillList.SetAsBoolean("SZBZ", true);
                    LogCommand();
                    Save(null);
                }
                catch
                {
                    // Any failure in logging or saving discards the unsaved SZBZ change, then
                    // rethrows to the caller.
                    Cancel();
                    throw;
                }
            }
        }

        public void acJRZCTZUpdate(object Sender, EventArgs e)
        {
            // HasDataChanged must be false, so Save in acJRZCTZExecute persists only the SZBZ
            // flag. The CurrentRecord null check precedes the CurrentRecord.GetAsBoolean call on
            // the last term.
            this.acJRZCTZ.Enabled = CanModuleModify()
                && !HasDataChanged()
                && dsBillList.CurrentRecord != null
                && !this.dsBillList.GetAsBoolean("SZBZ")
                && this.dsBillList.GetAsInteger("CQJGID") == this.ModuleContext.OrgID
                && this.dsBillList.CurrentRecord.GetAsBoolean("SXBZ"); //在账
        }
        #endregion

        #region Action method

        /// <summary>
        /// 从验收单机械设备生成新设备
        /// </summary>
        public void acNewFromYSDExecute(object Sender, EventArgs e)
        {
            // CreateEditor may return null, in which case nothing happens; the using block
            // disposes the editor after Activate returns.
            using (GEPSEditor editor = GEPSEditor.CreateEditor(this.Module, this, "edtrJXNewFromYSD", tblBillList.ViewIntf))
            {
                if (editor != null)
                {
                   editor.Activate();
                }
            }            
        }


        /// <summary>
        /// 选择验收单机械设备
        /// </summary>
        public void acXZYSDJXExecute(object Sender, EventArgs e)
        {
            // Same pattern as acNewFromYSDExecute, but opens the editor named edtrSelectFromYSD.
            using (GEPSEditor editor = GEPSEditor.CreateEditor(this.Module, this, "edtrSelectFromYSD", tblBillList.ViewIntf))
            {
                if (editor != null)
                {
                    editor.Activate();
                }
            }         
        }

        
        #endregion

        #region function method


        public override bool CanModify()
        {
            // A record with SZBZ set is read-only regardless of the base rights.
            bool result = base.CanModify() && !this.dsBillList.GetAsBoolean("SZBZ");
            return result;
        }

        protected override bool CanReject()
        {
            // Example: SZBZ true and CQJGID equal to OrgID gives false; SZBZ true with another
            // org's CQJGID still allows reject.
            bool result = base.CanReject()
                && dsBillList.CurrentRecord != null
                && (!this.dsBillList.GetAsBoolean("SZBZ") || this.dsBillList.GetAsInteger("CQJGID") != this.ModuleContext.OrgID);
            return result;
        }

        protected override bool CanReportNext()
        {
            //如果是本组织的单据，则不进行提报操作
            return base.CanReportNext() && CurrentBill.DataRecord.GetAsInteger("CQJGID") != this.ModuleContext.OrgID;
        }

        protected override bool CanReport()
        {
            // Reporting is blocked once SZBZ is set.
            bool result = base.CanReport() && dsBillList.CurrentRecord != null && !this.dsBillList.GetAsBoolean("SZBZ");
            return result;
        }

        /// <summary>
        /// 新增的时候默认赋值
        /// </summary>
        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            // GZJGID is written after the base call, so it wins over anything the base set for
            // that field.
            base.OnAfterInsertBill(ARecord);

            //设置默认值
            ARecord.SetAsInteger("GZJGID", this.ModuleContext.OrgID);

        }

        protected override void OnBeforeSave(GEPSArguments AArguments, ref bool ACanSave)
        {
            base.OnBeforeSave(AArguments, ref ACanSave);

            // The base runs first and ACanSave is left as the base decided; BZJGID travels to the
            // save as an argument, not a record field.
            AArguments.SetValue<int>("BZJGID", this.Module.ModuleContext.OrgID);

        }

        protected override bool CanReportFlowMenu()
        {
            return base.CanReportFlowMenu();
        }
        /// <summary>
        /// 调整单位
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // EntDeploy 3 or 4 leaves _curDeploy at whatever it held before.
            switch (this.ModuleContext.EntDeploy)
            {
                case (int)GEPSDeploy.dpGroup:
                    this._curDeploy = GEPSDeploy.dpGroup;
                    break;
                case (int)GEPSDeploy.dpCorp:
                    this._curDeploy = GEPSDeploy.dpCorp;
                    break;
            }
        }

        protected override IGSPRecordList GetSelectedRecords()
        {
            // Filtering applies only in MultiCheck and MultiOperate; other states use the base
            // selection unchanged.
            if (this.dataStateModule == DataState.MultiCheck || this.dataStateModule == DataState.MultiOperate)
            {
                IGSPRecordList records = this.ggBillList.GetSelectedRecords();

                // Matching rows are copied into a fresh list, so the grid's own selection is not
                // altered.
                IGSPRecordList result = GSPEngine.Instance().CreateRecordList();
                bool allowed = false;
                for (int i = 0; i < records.Count; i++)
                {
                    allowed = false;
                    // Group level keeps only own-org rows (CQJGID == OrgID), corp level keeps only
                    // other-org rows. Example: at corp level with OrgID 5, rows with CQJGID 5 and
                    // 7 yield just the 7 row, unless its SZBZ is set.
                    if (this._curDeploy == GEPSDeploy.dpGroup && records[i].GetAsInteger("CQJGID") == this.ModuleContext.OrgID )
                    {
                        allowed = true;
                    }
                    //在企业下，只能对不属于本企业下的数据进行操作
                    else if (this._curDeploy == GEPSDeploy.dpCorp && records[i].GetAsInteger("CQJGID") != this.ModuleContext.OrgID)
                    {
                        allowed = true;
                    }

                    if (allowed && ! records[i].GetAsBoolean("SZBZ"))
                    {
                        result.Add(records[i]);
                    }
                }
                return result;
            }
            else
            {
                return base.GetSelectedRecords();
            }

        }

        #endregion
      
        
        /// <summary>
        /// 从验收单机械设备
        /// </summary>
        /// <param name="ARecords"></param>
        public virtual void DoHandleNewFromYSD(IGSPRecordList ARecords, object AParam)
        {
            // acNew inserts a bill and makes it current (OnAfterInsertBill sets GZJGID), then
            // YSDID and JXID are copied from ARecords[0], which must exist.
            this.acNew.Execute();

            GEPSClientUtils.UpdateRecord(ARecords[0], this.dsBillList.CurrentRecord, "YSDID;JXID");
        }

        /// <summary>
        /// 验收单机械设备的机械ID
        /// </summary>
        /// <returns></returns>
        public virtual IGSPField GetEditField()
        {
            // Requires a current record; returns the live JXID field of it.
            IGSPField JXField = this.dsBillList.CurrentRecord.GetFieldByName("JXID");
            return JXField;
        }


        /// <summary>
        /// 当前记录
        /// </summary>
        /// <returns></returns>
        public virtual IGSPRecord GetEditRecord()
        {
            IGSPRecord Record = this.dsBillList.CurrentRecord;
            return Record;
        }
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJXSZDFrame));
            this.c1SelectXZYSDJX = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandXZYSDJX = new C1.Win.C1Command.C1Command();
            this.c1SelectJRZCTZ = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandJRZCTZ = new C1.Win.C1Command.C1Command();
            this.acXZYSDJX = new GSPAction();
            this.acJRZCTZ = new GSPAction();
            this.acNewFromYSD = new GSPAction();
            this.c1btnNewMenu = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1btnNewFromYSD = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandNewFromYSD = new C1.Win.C1Command.C1Command();
            this.c1CommandBlockNew = new C1.Win.C1Command.C1Command();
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
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 173);
            // 
            // c1commandNew
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1commandNew.Text = "空白单据";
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
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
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
            // btnNew
            // 
            this.btnNew.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.btnNew.SortOrder = 0;
            this.c1CommandLinkFirst.SortOrder = 9;
            this.c1CommandLinkPrior.SortOrder = 10;
            this.c1CommandLinkNext.SortOrder = 11;
            this.c1CommandLinkLast.SortOrder = 12;
            this.c1CommandLinkExportExcel.SortOrder = 14;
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
            this.pcBillDetail.Appearance.BackColor = System.Drawing.SystemColors.Window;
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
            // acNew
            // 
            this.acNew.Text = "空白单据";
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
            this.c1btnNewMenu,
            this.c1btndelete,
            this.tbnUndo,
            this.tbnRedo,
            this.c1SelectXZYSDJX,
            this.tbnSave,
            this.c1SelectJRZCTZ,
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
            this.tbModule.Size = new System.Drawing.Size(1207, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandXZYSDJX);
            this.c1CommandHolder1.Commands.Add(this.c1CommandJRZCTZ);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewMenu);
            this.c1CommandHolder1.Commands.Add(this.c1CommandNewFromYSD);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBlockNew);
            this.tbnSave.SortOrder = 6;
            this.tbnCancel.SortOrder = 8;
            this.tbnRefresh.SortOrder = 13;
            this.tbnFlow.SortOrder = 15;
            this.c1tbxsOrgFlow.SortOrder = 16;
            this.tbnReport.SortOrder = 18;
            this.tbnClose.SortOrder = 19;
            this.c1tbxiDistribute.SortOrder = 17;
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
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acXZYSDJX);
            this.alModule.Actions.Add(this.acJRZCTZ);
            this.alModule.Actions.Add(this.acNewFromYSD);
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
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1SelectXZYSDJX
            // 
            this.c1SelectXZYSDJX.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1SelectXZYSDJX.Command = this.c1CommandXZYSDJX;
            this.c1SelectXZYSDJX.Delimiter = true;
            this.c1SelectXZYSDJX.SortOrder = 5;
            // 
            // c1CommandXZYSDJX
            // 
            this.alModule.SetAction(this.c1CommandXZYSDJX, this.acXZYSDJX);
            this.c1CommandXZYSDJX.Image = ((System.Drawing.Image)(resources.GetObject("c1Command1.Image")));
            this.c1CommandXZYSDJX.Name = "c1CommandXZYSDJX";
            this.c1CommandXZYSDJX.Text = "选择验收单机械设备";
            // 
            // c1SelectJRZCTZ
            // 
            this.c1SelectJRZCTZ.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1SelectJRZCTZ.Command = this.c1CommandJRZCTZ;
            this.c1SelectJRZCTZ.SortOrder = 7;
            // 
            // c1CommandJRZCTZ
            // 
            this.alModule.SetAction(this.c1CommandJRZCTZ, this.acJRZCTZ);
            this.c1CommandJRZCTZ.Image = ((System.Drawing.Image)(resources.GetObject("c1Command2.Image")));
            this.c1CommandJRZCTZ.Name = "c1CommandJRZCTZ";
            this.c1CommandJRZCTZ.Text = "加入台帐";
            // 
            // acXZYSDJX
            // 
            this.acXZYSDJX.AutoExecuteTarget = false;
            this.acXZYSDJX.EnableExpr = "@dsModule.CanModify";
            this.acXZYSDJX.Image = ((System.Drawing.Image)(resources.GetObject("acXZYSDJX.Image")));
            this.acXZYSDJX.ImageIndex = 36;
            this.acXZYSDJX.Name = "acXZYSDJX";
            this.acXZYSDJX.Owner = this;
            this.acXZYSDJX.Text = "选择验收单机械设备";
            this.acXZYSDJX.ToolTipText = "选择验收单机械设备";
            this.acXZYSDJX.VisibleExpr = null;
            this.acXZYSDJX.Executing += new System.EventHandler(this.acXZYSDJXExecute);
            // 
            // acJRZCTZ
            // 
            this.acJRZCTZ.AutoExecuteTarget = false;
            this.acJRZCTZ.AutoUpdateTarget = false;
            this.acJRZCTZ.EnableExpr = "@dsModule.CanModify";
            this.acJRZCTZ.Image = ((System.Drawing.Image)(resources.GetObject("acJRZCTZ.Image")));
            this.acJRZCTZ.ImageIndex = 36;
            this.acJRZCTZ.Name = "acJRZCTZ";
            this.acJRZCTZ.Owner = this;
            this.acJRZCTZ.Text = "加入台帐";
            this.acJRZCTZ.ToolTipText = "加入台帐";
            this.acJRZCTZ.VisibleExpr = null;
            this.acJRZCTZ.Executing += new System.EventHandler(this.acJRZCTZExecute);
            this.acJRZCTZ.Updating += new System.EventHandler(this.acJRZCTZUpdate);
            // 
            // acNewFromYSD
            // 
            this.acNewFromYSD.AutoExecuteTarget = false;
            this.acNewFromYSD.AutoUpdateTarget = true;
            this.acNewFromYSD.EnableExpr = "@dsModule.CanAdd";
            this.acNewFromYSD.Image = ((System.Drawing.Image)(resources.GetObject("acNewFromYSD.Image")));
            this.acNewFromYSD.ImageIndex = 36;
            this.acNewFromYSD.Name = "acNewFromYSD";
            this.acNewFromYSD.Owner = this;
            this.acNewFromYSD.Text = "从验收单机械设备新增";
            this.acNewFromYSD.ToolTipText = "从验收单机械设备新增";
            this.acNewFromYSD.VisibleExpr = null;
            this.acNewFromYSD.Executing += new System.EventHandler(this.acNewFromYSDExecute);
            // 
            // c1btnNewMenu
            // 
            this.c1btnNewMenu.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnNewMenu.Command = this.c1CommandNewMenu;
            this.c1btnNewMenu.SortOrder = 1;
            // 
            // c1CommandNewMenu
            // 
            this.c1CommandNewMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.btnNew,
            this.c1btnNewFromYSD});
            this.c1CommandNewMenu.HideNonRecentLinks = false;
            this.c1CommandNewMenu.Image = ((System.Drawing.Image)(resources.GetObject("c1Command3.Image")));
            this.c1CommandNewMenu.Name = "c1CommandNewMenu";
            this.c1CommandNewMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            this.c1CommandNewMenu.ShowToolTips = true;
            this.c1CommandNewMenu.Text = "新增";
            this.c1CommandNewMenu.VisualStyle = (C1.Win.C1Command.VisualStyle)12;
            this.c1CommandNewMenu.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            this.c1CommandNewMenu.Click += new C1.Win.C1Command.ClickEventHandler(this.c1Command3_Click);
            // 
            // c1btnNewFromYSD
            // 
            this.c1btnNewFromYSD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Text;
            this.c1btnNewFromYSD.Command = this.c1CommandNewFromYSD;
            this.c1btnNewFromYSD.SortOrder = 1;
            // 
            // c1CommandNewFromYSD
            // 
            this.alModule.SetAction(this.c1CommandNewFromYSD, this.acNewFromYSD);
            this.c1CommandNewFromYSD.Image = ((System.Drawing.Image)(resources.GetObject("c1Command4.Image")));
            this.c1CommandNewFromYSD.Name = "c1CommandNewFromYSD";
            this.c1CommandNewFromYSD.Text = "从验收单机械设备新增";
            // 
            // c1CommandBlockNew
            // 
            this.alModule.SetAction(this.c1CommandBlockNew, this.acNew);
            this.c1CommandBlockNew.Image = ((System.Drawing.Image)(resources.GetObject("c1Command5.Image")));
            this.c1CommandBlockNew.Name = "c1CommandBlockNew";
            this.c1CommandBlockNew.ShowShortcut = false;
            this.c1CommandBlockNew.Text = "空白单据";
            // 
            // GEPSJXSZDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSJXSZDFrame";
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
