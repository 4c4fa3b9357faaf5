/*
 * Specializes the cost-allocation bill detail frame for the CB_CBZ_DTMX detail rows and their
 * CB_CBZ_MX allocation rows. Auto-division builds a divider from the bill's year, month and
 * organization and spreads each detail's BZSL and JE over the CB_KFTHSDX rows. It runs on a new
 * bill with more than one such row, or through a confirmed toolbar action. Before saving,
 * DoBalanceFTMX writes rounding remainders straight into CB_CBZ_MX: first JE, then BL. During each
 * write the JE/BL feedback trigger is released and then rebuilt. The frame also feeds parameters
 * to the popup that shows accounting documents, and it deletes detail rows linked to selected
 * subject rows.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Grids;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    /// <summary>
    /// Registered as a module frame under this key, so the framework can create it by name.
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSModuleFrame, Key = "TGEPSCBZ_FTBillDetailFrame")]
    public class GEPSCBZ_FTBillDetailFrame : GEPSCBFTBillDetailFrame
    {
        #region Ctor
        public GEPSCBZ_FTBillDetailFrame()
            : base()
        {
            InitializeComponent();
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Together with DTMXTableName and CBKMZDToDTMXFieldName, these names are what the base
        /// frame uses to reach this module's allocation table, detail table and subject-to-detail
        /// link field.
        /// </summary>
        protected override string FTMXTableName
        {
            get
            {
                return "CB_CBZ_MX";
            }
        }

        protected override string DTMXTableName
        {
            get
            {
                return "CB_CBZ_DTMX";
            }
        }

        protected override string CBKMZDToDTMXFieldName
        {
            get
            {
                return "CBZDTMXID";
            }
        }

        protected override void OnNew()
        {
            base.OnNew();
            //当产值明细项数大于1时,自动分摊拿到的值才有意义
            IGSPTable table = smData.TableByName("CB_KFTHSDX");
            // Uses the CB_KFTHSDX row count as the divisor count for the existing rule.
            if (table.RecordCount > 1)
            {
                // Passes false to CheckCanDivide, while the user-triggered action passes true.
                AutoDivide(false);
            }
        }

        private void acAutoDivide_Executing(object sender, EventArgs e)
        {
            if (MsgBox.ConfirmDlgYesNo("确认要按核算对象的产值完成比例自动分摊吗？") == DialogResult.Yes)
            {
                AutoDivide(true);
            }
        }

        /// <summary>
        /// LogCommand runs only when CheckCanDivide succeeds, so a refused division records
        /// nothing. The divider gets every detail record, the allocation table, the fields to split
        /// (BZSL, JE) and the key fields that identify an allocation row.
        /// </summary>
        private void AutoDivide(bool ANeedCheckMessage)
        {
            GEPSCostDivider divider = CreateDivider();
            if (divider.CheckCanDivide(ANeedCheckMessage))
            {
                IGSPRecordList list = DTMXTable.CreateRecordList();
                divider.Divide(list, FTMXTable, "BZSL;JE", "CBZDTMXID; JLDW; CBKMID");
                LogCommand();
            }
        }

        /// <summary>
        /// Virtual, so a subclass can return another divider. This one divides by output for the
        /// bill's NF/YF period and the module's organization.
        /// </summary>
        protected virtual GEPSCostDivider CreateDivider()
        {
            int year = base.CurrentBill.DataRecord.GetAsInteger("NF");
            int month = base.CurrentBill.DataRecord.GetAsInteger("YF");
            int orgID = ModuleContext.OrgID;

            return new GEPSCostDividerByOutput(year, month, orgID);
        }

        /// <summary>
        /// Reports detail rows whose allocated totals miss the detail values. Quantities are
        /// compared after rounding to 5 decimals with a 1e-6 tolerance, amounts after rounding to 2
        /// decimals with a 0.001 tolerance. Example: detail JE 100.00 against allocations summing
        /// to 99.99 gives 0.01 &gt; 0.001, so the row is reported.
        /// </summary>
        protected override string CheckFTBalanceSQL
        {
            get
            {
                return @"select CBZDTMXID, BZSL as TXSL, JE as TXJE, 
                        CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL,
                        CB_CBZ_MX.JE[CBZDTMXID=?CBZDTMXID].SUM as YTJE
                        from CB_CBZ_DTMX
                        having ((fround(AsFloat(TXSL), 5)-fround(AsFloat(YTSL), 5))<-0.000001) or ((fround(AsFloat(TXSL), 5)-fround(AsFloat(YTSL), 5))>0.000001)
                        or ((fround(AsFloat(TXJE), 2) - fround(AsFloat(YTJE), 2)) < -0.001)  or ((fround(AsFloat(TXJE), 2) - fround(AsFloat(YTJE), 2)) > 0.001)";
            }
        }

        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            // Balancing runs first, so the base save logic works on the adjusted allocations.
            DoBalanceFTMX();
            base.OnBeforeSave(arguments, ref canSave);
        }

        private void DoBalanceFTMX()
        {
            // Uses exact comparisons with no rounding, unlike CheckFTBalanceSQL, so even tiny
            // floating-point residues select a detail.
            IGSPTable SQLtable = smData.ExecuteSQL(@"select CBZDTMXID, BZSL as TXSL, JE as TXJE,
                        CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL,
                        CB_CBZ_MX.JE[CBZDTMXID=?CBZDTMXID].SUM as YTJE
                        from CB_CBZ_DTMX
                        having (AsFloat(TXSL) <> AsFloat(YTSL)) or (AsFloat(TXJE) <> AsFloat(YTJE))");

            if (SQLtable.RecordCount != 0)
            {
                IGSPRecordList list = SQLtable.CreateRecordList();

                for (int i = 0, count = list.Count; i < count; i++)
                {
                    // For one mismatched detail, returns a row only when its allocation ratios do
                    // not total exactly 100.
                    IGSPTable table = smData.ExecuteSQL(string.Format(@"select CBZDTMXID,
                        CB_CBZ_MX.BL[CBZDTMXID=?CBZDTMXID].SUM as BL
                        from CB_CBZ_DTMX
                        where (CBZDTMXID = {0})
                        having (AsFloat(BL) <> 100)",
                        list[i].ID));

                    // Adjusts amounts only when the ratios already total 100 and the detail amount
                    // is nonzero; other details are skipped.
                    if ((table.RecordCount == 0) && ((Math.Abs(list[i].GetAsFloat("TXJE") - 0D)) > 0D)) 
                    {
                        IGSPTable temptable = smData.ExecuteSQL(string.Format(@"select * from CB_CBZ_MX where CBZDTMXID = {0}", list[i].ID));

                        // The first allocation row with a nonzero JE takes the remainder.
                        IGSPRecord rec = temptable.LocateEx("JE <> 0", 0);

                        if (FBLJESyncTrigger != null)
                        {
                            FBLJESyncTrigger.Dispose();
                            FBLJESyncTrigger = null;
                        }
                        // Sets that row's JE to the detail JE minus the JE of every other
                        // allocation of the same detail. Example: 100 split as 33.33, 33.33, 33.33
                        // makes the chosen row 100 − 66.66 = 33.34.
                        smData.ExecuteSQL(string.Format("update CB_CBZ_MX set JE = {0} - CB_CBZ_MX.JE[(CBZDTMXID = {1}) and (CBZMXID <> {2})].SUM where CBZMXID = {3}"
                            , list[i].GetAsFloat("TXJE")
                            , list[i].ID
                            , rec.ID
                            , rec.ID
                          ));
                        smData.LogCommand();

                        // Rebuilt with the same arguments after the direct update, so normal JE/BL
                        // syncing resumes for later edits.
                        FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(smData.TableByName("CB_CBZ_MX"), "CB_CBZ_DTMX", "CBZDTMXID", "CBZDTMXID", "JE", "BL", "JE");
                    }
                    else
                    {
                        continue;
                    }
                }
            }

            // Second pass: details with a nonzero amount whose allocation ratios do not sum to
            // 100.
            IGSPTable SQLtableBL = smData.ExecuteSQL(@"select CBZDTMXID, JE as TXJE,
                        CB_CBZ_MX.BL[CBZDTMXID=?CBZDTMXID].SUM as BL
                        from CB_CBZ_DTMX
                        where JE <> 0
                        having (AsFloat(BL) <> 100)");
            //当所有明细比例之和不等于100，则需要使比例平衡
            if (SQLtableBL.RecordCount != 0)
            {
                IGSPRecordList list = SQLtableBL.CreateRecordList();
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    // Returns a row only if this detail's quantity or amount still differs from
                    // its allocations.
                    IGSPTable table = smData.ExecuteSQL(string.Format(@"select CBZDTMXID, BZSL as TXSL, JE as TXJE,
                        CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL,
                        CB_CBZ_MX.JE[CBZDTMXID=?CBZDTMXID].SUM as YTJE
                        from CB_CBZ_DTMX
                        where (CBZDTMXID = {0})
                        having (AsFloat(TXSL) <> AsFloat(YTSL)) or (AsFloat(TXJE) <> AsFloat(YTJE))",
                        list[i].ID));
                    // Ratios are adjusted only when amounts balance and the detail amount is
                    // nonzero.
                    if ((table.RecordCount == 0) && ((Math.Abs(list[i].GetAsFloat("TXJE") - 0D)) > 0D))
                    {
                        IGSPTable temptable = smData.ExecuteSQL(string.Format(@"select * from CB_CBZ_MX where CBZDTMXID = {0}", list[i].ID));

                        // The first allocation with a nonzero BL takes the remainder. Example:
                        // ratios 33.33 ×3 make it 100 − 66.66 = 33.34.
                        IGSPRecord rec = temptable.LocateEx("BL <> 0", 0);

                        if (FBLJESyncTrigger != null)
                        {
                            FBLJESyncTrigger.Dispose();
                            FBLJESyncTrigger = null;
                        }
                        smData.ExecuteSQL(string.Format("update CB_CBZ_MX set BL = {0} - CB_CBZ_MX.BL[(CBZDTMXID = {1}) and (CBZMXID <> {2})].SUM where CBZMXID = {3}"
                            , 100
                            , list[i].ID
                            , rec.ID
                            , rec.ID
                          ));
                        smData.LogCommand();

                        FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(smData.TableByName("CB_CBZ_MX"), "CB_CBZ_DTMX", "CBZDTMXID", "CBZDTMXID", "JE", "BL", "JE");
                    }
                    else
                    {
                        // Unlike the first pass's continue, this return ends the whole second
                        // pass, so later details in the list are not examined.
                        return;
                    }
                }
            }
        }

        private bool NeedShowCBKMDW()
        { 
          // Delegates to the owning bill frame, cast as GEPSCBZFrame.
          return (BillFrame as GEPSCBZFrame).NeedShowCBKMDW();
        }

        private int GetCBZHSDJCKLX()
        {
            // Reads the configured view type by enum name (default CKLX_QB) and returns its
            // integer value. Enum.Parse throws if the stored name is not a member of CBHSDJCKLX.
            string temp = GetConfigStrVal("CBHSDJCKLX", CBHSDJCKLX.CKLX_QB.ToString());
            return (int)Enum.Parse(typeof(CBHSDJCKLX), temp);
        }

        protected override IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            return GEPSModuleUtils.CreatePopupModule("MODULE.CKCBZHSDJ", ModuleContext, "查看当前科目核算单据");
        }

        protected override void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
            // The popup gets the current bill ID, the unit-display flag, the current subject row's
            // CBKMID and MC, and the view type, all as strings.
            webModuleFrame.SetModulePropStrValue("CBZID", base.CurrentBill.DataRecord.ID.ToString());
            webModuleFrame.SetModulePropStrValue("NeedShowCBKMDW", NeedShowCBKMDW().ToString());
            webModuleFrame.SetModulePropStrValue("CBKMID", dsCBKMZD.CurrentRecord.GetAsInteger("CBKMID").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMMC", dsCBKMZD.CurrentRecord.GetAsString("MC"));
            webModuleFrame.SetModulePropStrValue("CKLX", GetCBZHSDJCKLX().ToString());
            webModuleFrame.Width = 1000;
        }

        /// <summary>
        /// 删除单位工程科目.
        /// </summary>
        protected override void OnDeleteCBKM()
        {
            // Each selected subject row with a non-null link field causes the linked detail record
            // to be found by ID and deleted. Rows with no link are skipped.
            IGSPRecordList list = ggCBKMZD.GetSelectedRecords();
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].GetIsNull(CBKMZDToDTMXFieldName))
                {
                    IGSPRecord rec = BizModel.TableByName(DTMXTableName).FindByID(list[i].GetAsInteger(CBKMZDToDTMXFieldName));
                    rec.Delete();
                }
            }
            // The deletions are logged once, after the loop, and the mirror model is then reloaded
            // to reflect them.
            LogCommand();
            ReloadMirrorModel();
        }

        protected override IGSPRecord GetFTMXRowKeyRecord(IGSPRecord AHSDXRecord)
        {
            // Finds the allocation row matching the current subject row's detail key and CBKMID
            // plus the given accounting object's ID. Returns null when there is no current subject
            // row.
            IGSPRecord keyRecord = dsCBKMZD.CurrentRecord;
            if (keyRecord != null)
            {
                return FTMXTable.Locate(string.Format(@"{0};CBKMID;HSDXID"
                    , FTMXToDTMXForeignKeyFieldName)
                    , new object[] { keyRecord.GetAsInteger(FTMXToDTMXForeignKeyFieldName), keyRecord.GetAsInteger("CBKMID"), AHSDXRecord.ID });
            }
            return null;
        }
        #endregion
        #region Dispose
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base frame
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCBZ_FTBillDetailFrame));
            this.c1CommandLinkAutoDivide = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandAutoDivide = new C1.Win.C1Command.C1Command();
            this.acAutoDivide = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.pnlDetailFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectCBKM, this.acSelectCBKM);
            this.c1CommandSelectCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectCBKM.Image")));
            this.alModuleDetail.SetAction(this.c1CommandDeleteCBKM, this.acDeleteCBKM);
            this.c1CommandDeleteCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteCBKM.Image")));
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkSelectCBKM,
            this.c1CommandLinkDeleteCBKM,
            this.c1CommandLinkAutoDivide,
            this.c1CommandLinkCKHSDJ});
            // 
            // pmCBKMZD
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMZD, this.pmCBKMZD);
            this.c1chModuleDetail.SetC1ContextMenu(this.ggHSDX, this.pmCBKMZD);
            this.pmCBKMZD.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportCBKMZD});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKHSDJ, this.acCKHSDJ);
            // 
            // c1CommandLinkCKHSDJ
            // 
            this.c1CommandLinkCKHSDJ.SortOrder = 3;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acAutoDivide);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.pmCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKHSDJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectCBKM);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDeleteCBKM);
            this.c1chModuleDetail.Commands.Add(this.c1CommandAutoDivide);
            // 
            // c1CommandLinkAutoDivide
            // 
            this.c1CommandLinkAutoDivide.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkAutoDivide.Command = this.c1CommandAutoDivide;
            this.c1CommandLinkAutoDivide.OwnerDraw = true;
            this.c1CommandLinkAutoDivide.SortOrder = 2;
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandAutoDivide, this.acAutoDivide);
            this.c1CommandAutoDivide.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandAutoDivide.Image")));
            this.c1CommandAutoDivide.Name = "c1CommandAutoDivide";
            this.c1CommandAutoDivide.Text = "按产值比例自动分摊";
            // 
            // acAutoDivide
            // 
            this.acAutoDivide.EnableExpr = "@dsModule.CanModify";
            this.acAutoDivide.Image = ((System.Drawing.Image)(resources.GetObject("acAutoDivide.Image")));
            this.acAutoDivide.ImageIndex = 138;
            this.acAutoDivide.Name = "acAutoDivide";
            this.acAutoDivide.Owner = this;
            this.acAutoDivide.Text = "按产值比例自动分摊";
            this.acAutoDivide.VisibleExpr = "not @dsModule.ManualMode";
            this.acAutoDivide.Executing += new System.EventHandler(this.acAutoDivide_Executing);
            // 
            // GEPSCBZ_FTBillDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCBZ_FTBillDetailFrame";
            this.pnlDetailFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created components. acAutoDivide is enabled when dsModule.CanModify holds,
        /// hidden in manual mode, and wired to acAutoDivide_Executing.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private C1CommandLink c1CommandLinkAutoDivide;
        private C1Command c1CommandAutoDivide;
        private GSPAction acAutoDivide;
    }
}
