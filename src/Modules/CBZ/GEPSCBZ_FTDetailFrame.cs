/*
 * Edits how each detail row of a bill is allocated, working on a mirror model, smData, whose
 * CB_CBZ_DTMX rows hold the amounts to allocate (BZSL, JE) and whose CB_CBZ_MX rows split them
 * across accounting objects with a ratio BL. After every mirror reload it attaches field handlers
 * and triggers that keep the grid table, the detail rows and the allocation rows consistent; which
 * set it attaches depends on the bill frame's manual mode. A new bill gets allocation rows at
 * once: 100% to a single accounting object, or an automatic split by output otherwise. Before
 * saving, DoBalanceFTMX pushes rounding residues onto one allocation row per detail, and
 * CheckFTBalance then refuses the save if any detail still differs beyond tolerance. OnDone
 * detaches the handlers and disposes the triggers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.Common.CB;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CBZ
{
    /// <summary>
    /// Registered as an editor under the key "TGEPSCBZ_FTDetailFrame"; the grid is bound to
    /// CB_CBKMZD while edits are mirrored into smData.
    /// </summary>
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSCBZ_FTDetailFrame", DisplayName = "成本账分摊")]
    [ToolboxItem(false)]
    public class GEPSCBZ_FTDetailFrame : GEPSCBZMirrorGridDetailFrame
    {
        /// <summary>
        /// Links BZSL and JE on allocation rows through the detail's unit price; only created
        /// outside manual mode.
        /// </summary>
        private GEPSSLAndJESyncTrigger FSLJESyncTrigger { get; set; }
        /// <summary>
        /// Links allocation JE and BL against the detail's JE; DoBalanceFTMX disposes it around its
        /// direct SQL updates and creates it again afterwards.
        /// </summary>
        private GEPSCalcJEBLFeedBackBLTrigger FBLJESyncTrigger { get; set; }
        /// <summary>
        /// Handler instances are kept in fields so that OnDone can detach the exact delegates that
        /// were attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler afterUpdateDTField;
        private TGSPAfterUpdateFieldHandler afterUpdateFTField;

        public GEPSCBZ_FTDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Manual mode shows selecting and deleting subjects; the automatic split is offered
            // only when manual mode is off.
            acSelect.VisibleExpr = "@dsModule.ManualMode";
            acDelete.VisibleExpr = "@dsModule.ManualMode";
            acZDFT.VisibleExpr = "not @dsModule.ManualMode";
        }

        /// <summary>
        /// 分摊单 新建分摊单时需要设置分摊单中默认的核算比例。
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();

            // The table of accounting objects decides the default: exactly one object takes
            // everything, and none or several go to the automatic split without prompting.
            IGSPTable tbHsdx = smData.TableByName("CB_KFTHSDX", "");

            if (tbHsdx.RecordCount == 1)
            {
                SetDefaultHSDXBL(tbHsdx[0]);
            }
            else
            {
                AutoDivide(false);
            }

            // 关联的人工分摊表也需要进行刷新
            ((GEPSBillMirrorDetailFrame)((GEPSCBZFrame)BillFrame).HZDetailFrame).ReloadMirrorModel();
        }

        /// <summary>
        /// 设置分摊单增加核算比例
        /// </summary>
        /// <param name="hsdxRecord">核算对象记录</param>
        private void SetDefaultHSDXBL(IGSPRecord hsdxRecord)
        {
            // Every detail row with a non-null CBKMID gets one allocation row for the given
            // object, copying its keys, unit, BZSL and JE with BL = 100. Rows with no subject get
            // no allocation.
            IGSPTable tbDTMX = smData.TableByName("CB_CBZ_DTMX", "");
            IGSPTable tbMX = smData.TableByName("CB_CBZ_MX", "");
            for (int i = 0; i < tbDTMX.RecordCount; i++)
            {
                IGSPRecord dtmxRecord = tbDTMX[i];
                if (!dtmxRecord.GetIsNull("CBKMID"))
                {
                    IGSPRecord mxRecord =
                        tbMX.NewRecord(
                            "CBZID;CBZDTMXID;CBKMID;HSDXID;JLDW;BZSL;JE;BL",
                            new object[] {
                                dtmxRecord.GetAsInteger("CBZID"), dtmxRecord.GetAsInteger("CBZDTMXID"),
                                dtmxRecord.GetAsInteger("CBKMID"), hsdxRecord.GetAsInteger("HSDXID"),
                                dtmxRecord.GetAsString("JLDW"),
                                dtmxRecord.GetAsFloat("BZSL"), dtmxRecord.GetAsFloat("JE"),
                                100d});
                    tbMX.Append(mxRecord);
                }
            }

            LogCommand();
        }

        /// <summary>
        /// ANeedCheckMessage is passed straight to CheckCanDivide; a detail row is split only when
        /// the divider allows it.
        /// </summary>
        private void AutoDivide(bool ANeedCheckMessage)
        {
            GEPSCostDivider costDivider = CreateDivider();

            if (costDivider.CheckCanDivide(ANeedCheckMessage))
            {
                //获取当前成本账科目明细
                IGSPRecordList recordList = smData.TableByName("CB_CBZ_DTMX", "")
                                                  .CreateRecordList("", null);

                // Divides BZSL and JE of every detail row into CB_CBZ_MX, keying the new rows by
                // CBZDTMXID, JLDW and CBKMID.
                costDivider.Divide(recordList, smData.TableByName("CB_CBZ_MX", ""),
                    "BZSL;JE", "CBZDTMXID; JLDW; CBKMID");

                LogCommand();
            }
        }

        /// <summary>
        /// Builds the divider from the bill's NF and YF and the context's OrgID; a subclass can
        /// override it to divide another way.
        /// </summary>
        protected virtual GEPSCostDivider CreateDivider()
        {
            int yearNumber = CurrentBill.DataRecord.GetAsInteger("NF");
            int monthNumber = CurrentBill.DataRecord.GetAsInteger("YF");
            int currentOrgKey = ModuleContext.OrgID;
            return new GEPSCostDividerByOutput(yearNumber, monthNumber, currentOrgKey);
        }

        /// <summary>
        /// 检查分摊余额是否为0，若不为0则弹出提示，不让保存
        /// </summary>
        private bool CheckFTBalance()
        {
            // For each detail row, sums the allocated BZSL and JE over its CB_CBZ_MX rows and
            // keeps rows whose quantity, rounded to 5 places, differs by more than 0.000001, or
            // whose amount, rounded to 2 places, differs by more than 0.001. Example: JE 100.00
            // against allocations 33.33 × 3 = 99.99 leaves 0.01, so the save is refused.
            IGSPTable tbDSFT = smData.ExecuteSQL("select CBZDTMXID, BZSL as TXSL, JE as TXJE, \r\n" +
                "  CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL,   CB_CBZ_MX.JE[CBZDTMXID=" +
                "?CBZDTMXID].SUM as YTJE from CB_CBZ_DTMX  having ((fround(AsFloat(TXSL), 5)-fr" +
                "ound(AsFloat(YTSL), 5))<-0.000001) or ((fround(AsFloat(TXSL), 5)-fround(AsFlo" +
                "at(YTSL), 5))>0.000001)  \r\nor ((fround(AsFloat(TXJE), 2) - fround(AsFloat(YTJE), " +
                "2)) < -0.001)  or ((fround(AsFloat(TXJE), 2) - fround(AsFloat(YTJE), 2)) > 0.0" +
                "01)");

            if (tbDSFT.RecordCount == 0)
            {
                return true;
            }
            else
            {
                MsgBox.PromptDlg("待分摊值和已分摊值不等，不能保存");
                return false;
            }
        }

        /// <summary>
        /// 平衡分摊单明细的某些字段，使其符合平衡关系
        /// </summary>
        private void DoBalanceFTMX()
        {
            // First pass: finds detail rows whose allocated sums differ exactly, without rounding,
            // so even tiny residues are caught.
            IGSPTable tbDSFT = smData.ExecuteSQL("select CBZDTMXID, BZSL as TXSL, JE as TXJE, \r\n" +
                "  CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL,   CB_CBZ_MX.JE[CBZDTMXID=" +
                "?CBZDTMXID].SUM as YTJE from CB_CBZ_DTMX  having (AsFloat(TXSL) <> AsFloat(YTSL" +
                ")) or (AsFloat(TXJE) <> AsFloat(YTJE)) ");

            if (tbDSFT.RecordCount != 0)
            {
                //锁定要被处理的分摊数据
                IGSPRecordList rlDSFT = tbDSFT.CreateRecordList("", null);
                // Each out-of-balance detail is rebalanced only if its BL sum is exactly 100 and
                // its JE is non-zero.
                for (int i = 0; i < rlDSFT.Count; i++)
                {
                    //过滤出占分摊比例100%的数据
                    IGSPTable tbBLDSFT =
                        smData.ExecuteSQL(String.Format("select CBZDTMXID, \r\n" +
                            "  CB_CBZ_MX.BL[CBZDTMXID=?CBZDTMXID].SUM as BL from CB_CBZ_DTMX where" +
                            " (CBZDTMXID = {0}) having (AsFloat(BL) <> 100) ", rlDSFT[i].ID));

                    //选择分摊比例占比不为100的数据，使分摊比例等于100
                    if (tbBLDSFT.RecordCount == 0 && Math.Abs(rlDSFT[i].GetAsFloat("TXJE") - 0) > 0)
                    {
                        //需要进行平衡处理的记录 或者选择一个不含0值得记录
                        IGSPTable tbPHMX = smData.ExecuteSQL(String.Format("select * from CB_CBZ_MX where" +
                                                     " CBZDTMXID = {0}", rlDSFT[i].ID));

                        // The first allocation row with a non-zero JE absorbs the residue.
                        IGSPRecord rPHMX = tbPHMX.LocateEx("JE <> 0", 0);

                        // The JE/BL trigger is dropped before the update so that rewriting JE does
                        // not also recompute BL on that row; it is rebuilt after LogCommand.
                        if (FBLJESyncTrigger != null)
                        {
                            FBLJESyncTrigger.Dispose();
                            FBLJESyncTrigger = null;
                        }

                        //进行平衡处理
                        smData.ExecuteSQL(String.Format("update CB_CBZ_MX set JE = {0} - CB_CBZ_MX.JE" +
                                                        "[(CBZDTMXID = {1}) and (CBZMXID <> {2})].SUM where CBZMXID = {3}",
                                                        rlDSFT[i].GetAsFloat("TXJE"), rlDSFT[i].ID, rPHMX.ID, rPHMX.ID));
                        //提交
                        smData.LogCommand();
                        // Only JE is rewritten in this pass: the chosen row gets detail JE minus
                        // the others' JE. Example: 100 against 33.33, 33.33 and 33.33 makes the
                        // first row 100 − 66.66 = 33.34.
                        FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(smData.TableByName("CB_CBZ_MX", ""), "CB_CBZ_DTMX", "CBZDTMXID",
                               "CBZDTMXID", "JE", "BL", "JE");
                    }
                    else
                    {
                        // Returns from the whole method, skipping the second pass, at the first
                        // detail whose ratios do not sum to 100 or whose amount is zero.
                        return;
                    }
                }
            }

            //===============过滤出占分摊比例100%的数据==================
            IGSPTable tbBLDSFT2 =
                          smData.ExecuteSQL("select CBZDTMXID, JE as TXJE, \r\n" +
                                "  CB_CBZ_MX.BL[CBZDTMXID=?CBZDTMXID].SUM as BL from CB_CBZ_DTMX" +
                                " where JE <> 0 having (AsFloat(BL) <> 100) ");
            IGSPRecordList rlDSFT2 = tbBLDSFT2.CreateRecordList("", null);
            if (rlDSFT2.Count != 0)
            {
                for (int i = 0; i < rlDSFT2.Count; i++)
                {
                    IGSPTable tbDSFT2 =
                        smData.ExecuteSQL(String.Format("select CBZDTMXID, BZSL as TXSL, JE as TXJE, \r\n" +
                         "  CB_CBZ_MX.BZSL[CBZDTMXID=?CBZDTMXID].SUM as YTSL,   CB_CBZ_MX.JE[CBZDTMXID=" +
                         "?CBZDTMXID].SUM as YTJE from CB_CBZ_DTMX  where (CBZDTMXID = {0}) having " +
                         "(AsFloat(TXSL) <> AsFloat(YTSL)) or (AsFloat(TXJE) <> AsFloat(YTJE)) ",
                                          rlDSFT2[i].ID));

                    // A detail's ratio is corrected only when its quantity and amount already
                    // match exactly.
                    if (tbDSFT2.RecordCount == 0 && Math.Abs(rlDSFT2[i].GetAsFloat("TXJE") - 0) > 0)
                    {
                        IGSPTable tbPHMX = smData.ExecuteSQL(String.Format("select * from CB_CBZ_MX where" +
                                                         " CBZDTMXID = {0}", rlDSFT2[i].ID));

                        // The first allocation row with a non-zero BL takes 100 minus the other
                        // rows' BL. Example: 33.33 × 3 = 99.99 makes the first row 33.34.
                        IGSPRecord rPHMX = tbPHMX.LocateEx("BL <> 0", 0);

                        if (FBLJESyncTrigger != null)
                        {
                            FBLJESyncTrigger.Dispose();
                            FBLJESyncTrigger = null;
                        }
                        smData.ExecuteSQL(String.Format("update CB_CBZ_MX set BL = {0} - CB_CBZ_MX.BL" +
                                                        "[(CBZDTMXID = {1}) and (CBZMXID <> {2})].SUM where CBZMXID = {3}",
                                                        100, rlDSFT2[i].ID, rPHMX.ID, rPHMX.ID));
                        smData.LogCommand();

                        FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(smData.TableByName("CB_CBZ_MX", ""), "CB_CBZ_DTMX",
                               "CBZDTMXID",
                               "CBZDTMXID", "JE", "BL", "JE");
                    }
                    else
                    {
                        // Stops the second pass at the first detail whose amounts are still out of
                        // balance.
                        break;
                    }
                }
            }

        }

        private void acZDFT_Executing(object sender, EventArgs e)
        {
            // Asks for confirmation first; AutoDivide(true) passes true on to CheckCanDivide.
            if (MsgBox.ConfirmDlgYesNo("确认要按核算对象的产值完成比例自动分摊吗？") == DialogResult.Yes)
                AutoDivide(true);
        }

        private void acDelete_Executing(object sender, EventArgs e)
        {
            // Grid rows are mapped to detail rows in BizModel through CBZDTMXID. Rows with a null
            // id, or ids not found, are skipped.
            IGSPRecordList selectedRecords = ggData.GetSelectedRecords();

            for (int i = 0; i < selectedRecords.Count; i++)
            {
                if (!selectedRecords[i].GetIsNull("CBZDTMXID"))
                {
                    IGSPRecord record = BizModel.TableByName("CB_CBZ_DTMX", "").FindByID(selectedRecords[i].GetAsInteger("CBZDTMXID"));
                    if (record != null)
                    {
                        record.Delete();
                    }
                }
            }
            LogCommand();
            // The mirror is reloaded so that the grid and smData show the deletions; the reload
            // also attaches the sync handlers again.
            ReloadMirrorModel();
        }

        /// <summary>
        /// Copies any edited grid field onto the same-named field of the matching CB_CBZ_DTMX row
        /// in smData; fields that row lacks are ignored.
        /// </summary>
        private void DoAfterUpdateDTField(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord record = smData.TableByName("CB_CBZ_DTMX", "").FindByID(AField.Record.GetAsInteger("CBZDTMXID"));

            IGSPField field = record.FindField(AField.FieldName);
            if (field != null)
            {
                Variant aValue = AField.AsVariant;
                field.SetAsVariant(aValue);
            }
        }

        private void DoAfterUpdateFTField(IGSPField AField, bool AIsExprUpdate)
        {
            // The BL writes below could fire this handler again; returning on BL keeps those
            // writes from starting another recomputation.
            if (string.Equals(AField.FieldName, "BL"))
            {
                return;
            }
            // The CB_CBKMZD row for this detail receives the total of the edited field over all of
            // the detail's allocation rows.
            IGSPRecord DTMXRecord = AField.Record.GetMasterRecord("~CBZDTMXID");

            IGSPRecord CBKMZDRecord =
                smData.TableByName("CB_CBKMZD", "").Locate("CBZDTMXID", DTMXRecord.ID);

            CBKMZDRecord.SetAsFloat(AField.FieldName, this.CalcSumValue(DTMXRecord, AField.FieldName));
            //进行反算分摊比例
            if (string.Equals(AField.FieldName, "JE"))
            {
                IGSPRecord record = AField.Record;
                // The detail row is found by the bill's CBZID and this row's CBKMID. If it is
                // missing or its JE is zero, BL is set to 0 rather than divided by zero.
                IGSPRecord cbkmInfo =
                    smData.TableByName("CB_CBZ_DTMX", "").Locate("CBZID;CBKMID",
                                                                         new Object[] {
                                                                             CurrentBill.DataRecord.GetAsInteger("CBZID"),
                                                                             record.GetAsInteger("CBKMID")
                                                                         });
                if (cbkmInfo == null || Math.Abs(cbkmInfo.GetAsFloat("JE") - 0) <= 0)
                {
                    record.SetAsFloat("BL", 0);
                    return;
                }

                // Every allocation row sharing this detail and subject gets BL = JE / detail JE ×
                // 100. Example: detail JE 200 and row JE 50 give BL 25.
                IGSPRecordList cbkmdtmx =
                    AField.Record.Table.CreateRecordList(String.Format("(CBZDTMXID={0}) and (CBKMID={1})", record.GetAsInteger("CBZDTMXID"), record.GetAsInteger("CBKMID")), null);
                for (int i = 0; i < cbkmdtmx.Count; i++)
                {
                    cbkmdtmx[i].SetAsFloat("BL", cbkmdtmx[i].GetAsFloat("JE") / cbkmInfo.GetAsFloat("JE") * 100);
                }
            }
        }

        /// <summary>
        /// Adds up one field over a detail's CB_CBZ_MX rows; with no rows it returns 0.
        /// </summary>
        private double CalcSumValue(IGSPRecord iDTMXRecord, string ASumFieldName)
        {
            double value = 0.0;
            IGSPRecordList mxRecords = iDTMXRecord.GetDetailRecords("CB_CBZ_MX", "", false);
            for (int i = 0; i < mxRecords.Count; i++)
            {
                value += mxRecords[i].GetAsFloat(ASumFieldName);
            }
            return value;
        }

        #region 模块的事件关联

        protected override void OnDone()
        {
            // Handlers are detached only while smData is active, and each only if present, since
            // the manual-mode handler and the detail handler may not both be attached; the
            // triggers are disposed either way.
            if (smData.Actived)
            {
                if (tblData.TableSchema.FieldEventContainer.AfterUpdateEventList.Exist(afterUpdateDTField))
                {
                    tblData.TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(afterUpdateDTField);
                }
                if (smData.TableByName("CB_CBZ_MX", "").TableSchema.FieldEventContainer.AfterUpdateEventList.
                        Exist(afterUpdateFTField))
                {
                    smData.TableByName("CB_CBZ_MX", "").TableSchema.FieldEventContainer.
                        AfterUpdateEventList.Detach(afterUpdateFTField);
                }


            }
            if (FSLJESyncTrigger != null)
            {
                FSLJESyncTrigger.Dispose();
                FSLJESyncTrigger = null;
            }
            if (FBLJESyncTrigger != null)
            {
                FBLJESyncTrigger.Dispose();
                FBLJESyncTrigger = null;
            }

            base.OnDone();
        }

        /// <summary>
        /// The delegate is created once and reused, so every reload attaches the same instance that
        /// OnDone later detaches.
        /// </summary>
        private void AttachSyncDTMXTriggers()
        {
            if (afterUpdateDTField == null)
            {
                afterUpdateDTField =
                    new TGSPAfterUpdateFieldHandler(DoAfterUpdateDTField);
            }
            tblData.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(
                afterUpdateDTField, "", true);
        }

        /// <summary>
        /// Sums edits on allocation rows back to the grid and recomputes ratios; attached only in
        /// manual mode.
        /// </summary>
        private void AttachSyncSumValueTriggers()
        {
            if (afterUpdateFTField == null)
            {
                afterUpdateFTField =
                    new TGSPAfterUpdateFieldHandler(DoAfterUpdateFTField);
            }
            smData.TableByName("CB_CBZ_MX", "").TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(
                afterUpdateFTField, "", true);
        }

        private void AttachSyncFTJEAndFTSLFieldTriggers()
        {
            IGSPTable mxTable = smData.TableByName("CB_CBZ_MX", "");

            if (FSLJESyncTrigger != null)
            {
                FSLJESyncTrigger.Dispose();
                FSLJESyncTrigger = null;
            }

            // The expression gives the unit price: null when the detail's BZSL is null, 0 when it
            // is 0, else JE / BZSL. Example: JE 500 over BZSL 100 gives 5.
            FSLJESyncTrigger = new GEPSSLAndJESyncTrigger(mxTable, "BZSL", "JE", "IIF(~CBZDTMXID.BZSL = Null, Null, ~CBZDTMXID.BZSL = 0, 0, ~CBZDTMXID.JE / ~CBZDTMXID.BZSL)");
        }

        private void AttachSyncFTBLAndFTJEFieldTriggers()
        {
            IGSPTable mxTable = smData.TableByName("CB_CBZ_MX", "");

            // Any earlier trigger is disposed first so that repeated reloads never leave two of
            // them on the same table.
            if (FBLJESyncTrigger != null)
            {
                FBLJESyncTrigger.Dispose();
                FBLJESyncTrigger = null;
            }
            FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(mxTable, "CB_CBZ_DTMX", "CBZDTMXID",
                                                                 "CBZDTMXID", "JE", "BL", "JE");
        }

        /// <summary>
        /// The detail-sync handler is always attached. Manual mode adds only the sum-back handler;
        /// otherwise the quantity/amount and amount/ratio triggers are attached instead.
        /// </summary>
        private void AttachModelSyncEvents()
        {
            AttachSyncDTMXTriggers();
            if (((GEPSCBZFrame)BillFrame).ManualMode)
            {
                AttachSyncSumValueTriggers();
            }
            else
            {
                AttachSyncFTJEAndFTSLFieldTriggers();
                AttachSyncFTBLAndFTJEFieldTriggers();
            }
        }

        private void DetachModelSyncEvents()
        {
        }

        /// <summary>
        /// A modal editor may change the data, so the mirror is reloaded once it closes.
        /// </summary>
        public override void AfterCloseEditor(GEPSCloseEditorType closeEditorType, String editorIdentity)
        {
            base.AfterCloseEditor(closeEditorType, editorIdentity);
            if (closeEditorType == GEPSCloseEditorType.Modal)
            {
                ReloadMirrorModel();
            }
        }

        /// <summary>
        /// Triggers and handlers are attached again after every reload, after the base reload and
        /// the table sync triggers.
        /// </summary>
        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            AttachSyncTableTrigger("CB_CBZ_MX");
            AttachSyncTableTrigger("CB_CBZ_DTMX");
            AttachModelSyncEvents();
        }

        /// <summary>
        /// Returns a view over the current bill's detail rows in BizModel, filtered by BillID.
        /// </summary>
        public IGSPView GetModifyView()
        {
            return BizModel.TableByName("CB_CBZ_DTMX", "").
                CreateView(String.Format("{0} ={1}", "BillID", CurrentBill.ID), null);
        }

        /// <summary>
        /// Balancing runs before the base check and before the delete test, so residues are removed
        /// before CheckFTBalance measures them. Deletions skip the balance check, and otherwise
        /// canSave stays true only if both checks pass.
        /// </summary>
        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            //保存之前需要平衡分摊明细
            DoBalanceFTMX();
            base.OnBeforeSave(arguments, ref canSave);
            //check balance
            if (ModuleFrame.DataStateModulePream == DataState.Delete)
            {
                return;
            }
            canSave = canSave && CheckFTBalance();
        }

        #endregion

        #region 设计代码

        /// <summary>
        /// Disposes the designer components, then the base frame.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar commands and actions and binds the grid to CB_CBKMZD; the select and
        /// delete actions start hidden until OnInit sets their visibility expressions.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1linkSelect = new C1.Win.C1Command.C1CommandLink();
            this.c1Select = new C1.Win.C1Command.C1Command();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            this.c1Delete = new C1.Win.C1Command.C1Command();
            this.c1btnZDFT = new C1.Win.C1Command.C1CommandLink();
            this.c1ZDFT = new C1.Win.C1Command.C1Command();
            this.acSelect = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acZDFT = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acDelete = new Braletor.GSP.WinForm.Actions.GSPAction();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandLinkCKCurKMHSDJ
            // 
            this.c1CommandLinkCKCurKMHSDJ.Delimiter = true;
            this.c1CommandLinkCKCurKMHSDJ.SortOrder = 3;
            // 
            // c1CommandCKCurKMHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKCurKMHSDJ, this.acCKCurKMHSDJ);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1linkSelect,
            this.c1btnDelete,
            this.c1btnZDFT,
            this.c1CommandLinkCKCurKMHSDJ});
            this.tbxDetail.Location = new System.Drawing.Point(0, 286);
            // 
            // tblData
            // 
            this.tblData.TableName = "CB_CBKMZD";
            // 
            // pmHZBillDetail
            // 
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1ExportCommandLink});
            // 
            // ggData
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            this.ggData.PersistentValue = "FTDetail.GSF";
            // 
            // acExportExcel
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // smData
            // 
            this.smData.PersistentValue = "FTMirror.smi";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSelect);
            this.alModuleDetail.Actions.Add(this.acZDFT);
            this.alModuleDetail.Actions.Add(this.acDelete);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKCurKMHSDJ);
            this.c1chModuleDetail.Commands.Add(this.c1Select);
            this.c1chModuleDetail.Commands.Add(this.c1Delete);
            this.c1chModuleDetail.Commands.Add(this.c1ZDFT);
            // 
            // c1linkSelect
            // 
            this.c1linkSelect.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1linkSelect.Command = this.c1Select;
            // 
            // c1Select
            // 
            this.alModuleDetail.SetAction(this.c1Select, this.acSelect);
            this.c1Select.Name = "c1Select";
            this.c1Select.Text = "选择成本科目";
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnDelete.Command = this.c1Delete;
            this.c1btnDelete.SortOrder = 1;
            // 
            // c1Delete
            // 
            this.alModuleDetail.SetAction(this.c1Delete, this.acDelete);
            this.c1Delete.Name = "c1Delete";
            this.c1Delete.Text = "删除成本科目";
            // 
            // c1btnZDFT
            // 
            this.c1btnZDFT.ButtonLook = ((C1.Win.C1Command.ButtonLookFlags)((C1.Win.C1Command.ButtonLookFlags.Text | C1.Win.C1Command.ButtonLookFlags.Image)));
            this.c1btnZDFT.Command = this.c1ZDFT;
            this.c1btnZDFT.SortOrder = 2;
            // 
            // c1ZDFT
            // 
            this.alModuleDetail.SetAction(this.c1ZDFT, this.acZDFT);
            this.c1ZDFT.Name = "c1ZDFT";
            this.c1ZDFT.Text = "按产值比例自动分摊";
            // 
            // acSelect
            // 
            this.acSelect.EnableExpr = "@dsModule.CanModify";
            this.acSelect.ImageIndex = 20;
            this.acSelect.Name = "acSelect";
            this.acSelect.Owner = this;
            this.acSelect.Text = "选择成本科目";
            this.acSelect.Visible = false;
            this.acSelect.VisibleExpr = null;
            // 
            // acZDFT
            // 
            this.acZDFT.EnableExpr = "@dsModule.CanModify";
            this.acZDFT.ImageIndex = 138;
            this.acZDFT.Name = "acZDFT";
            this.acZDFT.Owner = this;
            this.acZDFT.Text = "按产值比例自动分摊";
            this.acZDFT.VisibleExpr = null;
            this.acZDFT.Executing += new System.EventHandler(this.acZDFT_Executing);
            // 
            // acDelete
            // 
            this.acDelete.EnableExpr = "@dsModule.CanModify and (@dsData <> null)";
            this.acDelete.ImageIndex = 7;
            this.acDelete.Name = "acDelete";
            this.acDelete.Owner = this;
            this.acDelete.Text = "删除成本科目";
            this.acDelete.Visible = false;
            this.acDelete.VisibleExpr = null;
            this.acDelete.Executing += new System.EventHandler(this.acDelete_Executing);
            // 
            // GEPSCBZ_FTDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCBZ_FTDetailFrame";
            this.PersistentValue = "FTMirror.smi";
            this.TableName = "CB_CBKMZD";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        private C1.Win.C1Command.C1CommandLink c1linkSelect;
        private C1.Win.C1Command.C1Command c1Select;
        private C1.Win.C1Command.C1CommandLink c1btnDelete;
        private C1.Win.C1Command.C1Command c1Delete;
        private C1.Win.C1Command.C1CommandLink c1btnZDFT;
        private C1.Win.C1Command.C1Command c1ZDFT;
        private System.ComponentModel.IContainer components;

        #endregion
        /// <summary>
        /// Actions placed on the toolbar by InitializeComponent; OnInit makes them visible
        /// according to manual mode.
        /// </summary>
        private GSP.WinForm.Actions.GSPAction acSelect;
        private GSP.WinForm.Actions.GSPAction acZDFT;
        private GSP.WinForm.Actions.GSPAction acDelete;
    }
}
