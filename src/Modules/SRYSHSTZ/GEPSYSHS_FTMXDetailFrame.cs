/*
 * Splits pending rows in R_CB_HSTZ_DTMX into share rows in CB_HSTZ_MX on a cost-allocation bill
 * and keeps the two tables consistent. Each mirror-model reload re-attaches field handlers: edits
 * in the frame's own table are copied to the matching pending row, and the bill frame's ManualMode
 * decides between summing shares back by hand or letting triggers keep quantity, amount and ratio
 * in step. Before a save, two SQL checks compare share ratios with 100 and share amounts with the
 * pending amount. A remaining amount gap blocks the save. OnDone detaches the handlers and
 * disposes the triggers.
 */
namespace Braletor.GEPS.Business.Modules.SRYSHSTZ
{
    using Braletor.GEPS.Business.Modules.HSTZ;
    using Braletor.GEPS.Business.Modules.HSTZ.YS;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.ClientFramework.Triggers;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Grids;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(true), GEPSTypeRegister("TGEPSYSHS_FTMXDetailFrame", (GEPSType) 0x10000L)]
    public class GEPSYSHS_FTMXDetailFrame : GEPSYSHSTZMXDetailFrame
    {
        private const int CKLX_FT = 1;
        /// <summary>
        /// Delegates are created once and kept in fields so that OnDone can detach the same
        /// instances that were attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler afterUpdateDTField;
        private TGSPAfterUpdateFieldHandler afterUpdateFTField;
        /// <summary>
        /// Returns only pending rows whose JE differs from the summed JE of their share rows; CE is
        /// that difference rounded to two places, e.g. DTJE 100 and YTJE 99.99 give CE 0.01.
        /// </summary>
        private string CCheckBalanceSQL = " select DTMXID, JE as DTJE, CB_HSTZ_MX.JE[R_DTMXID=?DTMXID].SUM as YTJE,  fround((JE- CB_HSTZ_MX.JE[R_DTMXID=?DTMXID].SUM), 2) AS CE from R_CB_HSTZ_DTMX  having AsFloat(YTJE) <> AsFloat(DTJE) ";
        /// <summary>
        /// Returns a row for each pending row whose shares' BL total is not 100, so an empty result
        /// means every ratio set adds up.
        /// </summary>
        private string CCheckBLEqualSQL = " select CB_HSTZ_MX.BL[R_DTMXID=?DTMXID].SUM as YTBL  from R_CB_HSTZ_DTMX  having AsFloat(YTBL) <> 100";
        private IContainer components;

        public GEPSYSHS_FTMXDetailFrame()
        {
            this.InitializeComponent();
        }

        private GEPSSLAndJESyncTrigger FSLJESyncTrigger { get; set; }

        private GEPSCalcJEBLFeedBackBLTrigger FBLJESyncTrigger { get; set; }

        /// <summary>
        /// The pending-row copy handler is attached in both modes; manual mode then sums edited
        /// values itself, while automatic mode relies on the two triggers.
        /// </summary>
        private void AttachModelSyncEvents()
        {
            this.AttachSyncDTMXTriggers();
            if (((GEPSHSTZFrame) base.BillFrame).ManualMode)
            {
                this.AttachSyncSumValueTriggers();
            }
            else
            {
                this.AttachSyncFTJEAndFTSLFieldTriggers();
                this.AttachSyncFTBLAndFTJEFieldTriggers();
            }
        }

        /// <summary>
        /// The handler goes on tblData's schema, so any field edited in this frame's table is
        /// forwarded by DoAfterUpdateDTField.
        /// </summary>
        private void AttachSyncDTMXTriggers()
        {
            if (this.afterUpdateDTField == null)
            {
                this.afterUpdateDTField = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateDTField);
            }
            this.tblData.TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(this.afterUpdateDTField, "", true);
        }

        /// <summary>
        /// Any previous trigger is disposed before a new one is built, so a reload does not leave
        /// an old trigger running on the same schema.
        /// </summary>
        private void AttachSyncFTBLAndFTJEFieldTriggers()
        {
            IGSPTable iDTMXSchema = base.smData.TableByName("CB_HSTZ_MX", "");
            if (this.FBLJESyncTrigger != null)
            {
                this.FBLJESyncTrigger.Dispose();
                this.FBLJESyncTrigger = null;
            }
            this.FBLJESyncTrigger = new GEPSCalcJEBLFeedBackBLTrigger(iDTMXSchema, "R_CB_HSTZ_DTMX", "DTMXID", "R_DTMXID", "JE", "BL", "JE");
        }

        private void AttachSyncFTJEAndFTSLFieldTriggers()
        {
            IGSPTable iDTMXSchema = base.smData.TableByName("CB_HSTZ_MX", "");
            if (this.FSLJESyncTrigger != null)
            {
                this.FSLJESyncTrigger.Dispose();
                this.FSLJESyncTrigger = null;
            }
            // Unit price is the pending row's JE divided by its BZSL: null when BZSL is null and 0
            // when BZSL is 0, so no division by zero occurs.
            this.FSLJESyncTrigger = new GEPSSLAndJESyncTrigger(iDTMXSchema, "BZSL", "JE", "IIF(~R_DTMXID.BZSL = Null, Null, ~R_DTMXID.BZSL = 0, 0, ~R_DTMXID.JE / ~R_DTMXID.BZSL)");
        }

        private void AttachSyncSumValueTriggers()
        {
            if (this.afterUpdateFTField == null)
            {
                this.afterUpdateFTField = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateFTField);
            }
            base.smData.TableByName("CB_HSTZ_MX", "").TableSchema.FieldEventContainer.AfterUpdateEventList.Attach(this.afterUpdateFTField, "", true);
        }

        /// <summary>
        /// Adds up one field over all CB_HSTZ_MX detail rows of the given pending record; a pending
        /// record with no shares yields 0.
        /// </summary>
        private double CalcSumValue(IGSPRecord iDTMXRecord, string ASumFieldName)
        {
            double num = 0.0;
            IGSPRecordList list = iDTMXRecord.GetDetailRecords("CB_HSTZ_MX", "", false);
            for (int i = 0; i < list.Count; i++)
            {
                num += list[i].GetAsFloat(ASumFieldName);
            }
            return num;
        }

        /// <summary>
        /// Writes the new value to the same-named field of the pending row that R_DTMXID points to;
        /// nothing happens if that row or field is not found.
        /// </summary>
        private void DoAfterUpdateDTField(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPTable table = base.smData.TableByName("R_CB_HSTZ_DTMX", "");
            IGSPRecord iRecord = table.FindByID(AField.Record.GetAsInteger("R_DTMXID"));
            if (iRecord != null)
            {
                IGSPField field = iRecord.FindField(AField.FieldName);
                if (field != null)
                {
                    field.SetAsVariant(AField.AsVariant);
                }
            }
        }

        /// <summary>
        /// BL edits return at once, so the BL values written further down do not re-run the
        /// summing.
        /// </summary>
        private void DoAfterUpdateFTField(IGSPField AField, bool AIsExprUpdate)
        {
            if (!string.Equals(AField.FieldName, "BL"))
            {
                // The edited field's total over all shares of the parent pending row is stored on
                // the CB_CBKMZD record located by that pending row's ID.
                IGSPRecord masterRecord = AField.Record.GetMasterRecord("~R_DTMXID");
                IGSPTable table = base.smData.TableByName("CB_CBKMZD", "");
                IGSPRecord iRecord = table.Locate("R_DTMXID", masterRecord.ID);
                iRecord.SetAsFloat(AField.FieldName, this.CalcSumValue(masterRecord, AField.FieldName));
                if (string.Equals(AField.FieldName, "JE"))
                {
                    IGSPRecord record = AField.Record;
                    // The pending row is found by the current bill's CBHSTZID together with the
                    // edited share's CBKMID.
                    IGSPRecord pendingRecord = base.smData.TableByName("R_CB_HSTZ_DTMX", "").Locate("CBHSTZID;CBKMID", new object[] { base.CurrentBill.DataRecord.GetAsInteger("CBHSTZID"), record.GetAsInteger("CBKMID") });
                    // With no pending row or a zero pending amount, the ratio is set to 0 instead
                    // of dividing by zero.
                    if ((pendingRecord == null) || (Math.Abs((double) (pendingRecord.GetAsFloat("JE") - 0.0)) < 1E-06))
                    {
                        record.SetAsFloat("BL", 0.0);
                    }
                    else
                    {
                        // Every share of the same pending row and cost item gets BL = JE / pending
                        // JE * 100, e.g. 50 of 200 gives 25.
                        IGSPRecordList list = AField.Record.Table.CreateRecordList(string.Format("(R_DTMXID={0}) and (CBKMID={1})", record.GetAsInteger("R_DTMXID"), record.GetAsInteger("CBKMID")), null);
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].SetAsFloat("BL", (list[i].GetAsFloat("JE") / pendingRecord.GetAsFloat("JE")) * 100.0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the pending rows behind the selected grid rows, not the grid rows themselves;
        /// rows without R_DTMXID are skipped, and the reload rebuilds the grid from the result.
        /// </summary>
        protected override void DoDelete()
        {
            IGSPRecordList selectedRecords = this.ggData.GetSelectedRecords();
            for (int i = 0; i < selectedRecords.Count; i++)
            {
                if (!selectedRecords[i].GetIsNull("R_DTMXID"))
                {
                    IGSPRecord dtmxRecord = this.BizModel.TableByName("R_CB_HSTZ_DTMX", "").FindByID(selectedRecords[i].GetAsInteger("R_DTMXID"));
                    if (dtmxRecord != null)
                    {
                        dtmxRecord.Delete();
                    }
                }
            }
            base.LogCommand();
            base.ReloadMirrorModel();
        }

        /// <summary>
        /// View over the pending rows whose BillID is the current bill's ID.
        /// </summary>
        public IGSPView GetModifyView()
        {
            return this.BizModel.TableByName("R_CB_HSTZ_DTMX", "").CreateView(string.Format("BillID ={0}", base.CurrentBill.ID), null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            new ComponentResourceManager(typeof(GEPSYSHS_FTMXDetailFrame));
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.pmHZBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] { this.c1ExportCommandLink });
            this.c1chModuleDetail.SetC1ContextMenu(this.ggData, this.pmHZBillDetail);
            this.ggData.PersistentValue = "MXBillDetail.GSF";
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSYSHS_FTMXDetailFrame";
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Every mirror reload (after delete, editor close or new) passes through here, so triggers
        /// and handlers are attached again on the rebuilt model.
        /// </summary>
        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            base.AttachSyncTableTrigger("R_CB_HSTZ_DTMX");
            this.AttachModelSyncEvents();
        }

        /// <summary>
        /// Only a successful editor close reloads the mirror model.
        /// </summary>
        public override void AfterCloseEditor(GEPSCloseEditorType closeEditorType, string editorIdentity)
        {
            base.AfterCloseEditor(closeEditorType, editorIdentity);
            if (closeEditorType == GEPSCloseEditorType.Sucess)
            {
                base.ReloadMirrorModel();
            }
        }

        /// <summary>
        /// Checks run only outside browse state. Amount gaps are filled automatically only when
        /// every ratio set totals 100; otherwise the first gap result is used and any gap blocks
        /// the save.
        /// </summary>
        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            if (base.ModuleFrame.DataStateModulePream != DataState.Browse)
            {
                IGSPTable table = base.smData.ExecuteSQL(this.CCheckBLEqualSQL);
                IGSPTable gapTable = base.smData.ExecuteSQL(this.CCheckBalanceSQL);
                if (table.RecordCount == 0)
                {
                    if (gapTable.RecordCount != 0)
                    {
                        IGSPTable shareTable = base.smData.TableByName("CB_HSTZ_MX", "");
                        // Tag is set to 1 while shares are adjusted and cleared afterwards.
                        base.smData.ModelIntf.Tag = 1;
                        foreach (IGSPRecord gapRecord in gapTable.CreateRecordList("", null))
                        {
                            // The first share with BL > 0 absorbs the whole difference, e.g. three
                            // shares of 33.33 against 100 give CE 0.01 and the first becomes
                            // 33.34; pending rows with no such share keep their gap.
                            IGSPRecord firstShare = shareTable.LocateEx(string.Format("(R_DTMXID = {0}) and (BL > 0)", gapRecord.GetAsInteger("DTMXID")), 0);
                            if (firstShare != null)
                            {
                                firstShare.SetAsFloat("JE", firstShare.GetAsFloat("JE") + gapRecord.GetAsFloat("CE"));
                            }
                        }
                        base.smData.ModelIntf.Tag = null;
                        base.LogCommand();
                    }
                    // Re-run so the check below sees amounts after adjustment.
                    gapTable = base.smData.ExecuteSQL(this.CCheckBalanceSQL);
                }
                if (gapTable.RecordCount > 0)
                {
                    MsgBox.PromptDlg("待分摊金额和已分摊金额不等，不能保存");
                    canSave = false;
                }
                // The base checks run only if this method has not already refused the save.
                if (canSave)
                {
                    base.OnBeforeSave(arguments, ref canSave);
                }
            }
        }

        /// <summary>
        /// Handlers are detached only while smData is active; triggers are disposed either way.
        /// </summary>
        protected override void OnDone()
        {
            if (base.smData.Actived)
            {
                this.tblData.TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(this.afterUpdateDTField);
                base.smData.TableByName("CB_HSTZ_MX", "").TableSchema.FieldEventContainer.AfterUpdateEventList.Detach(this.afterUpdateFTField);
            }
            if (this.FSLJESyncTrigger != null)
            {
                this.FSLJESyncTrigger.Dispose();
                this.FSLJESyncTrigger = null;
            }
            if (this.FBLJESyncTrigger != null)
            {
                this.FBLJESyncTrigger.Dispose();
                this.FBLJESyncTrigger = null;
            }
            base.OnDone();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
        }

        /// <summary>
        /// With exactly one CB_KFTHSDX record, each pending row gets a default full share before
        /// the ZZDetailFrame is reloaded.
        /// </summary>
        protected override void OnNew()
        {
            base.OnNew();
            IGSPTable table = base.smData.TableByName("CB_KFTHSDX", "");
            if (table.RecordCount == 1)
            {
                this.SetDefaultHSDXBL(table[0]);
            }
            ((GEPSHSTZFrame) base.BillFrame).ZZDetailFrame.ReloadMirrorModel();
        }

        protected override void setCKHSDJParameters(GEPSWebModuleFrame webframe)
        {
            base.setCKHSDJParameters(webframe);
            // Passes CKLX as the string "1" to the web module frame.
            webframe.SetModulePropStrValue("CKLX", 1.ToString());
        }

        /// <summary>
        /// Adds one CB_HSTZ_MX row per pending row that has a CBKMID, copying its bill, unit,
        /// quantity and amount with BL 100 for the single allocation object; rows without CBKMID
        /// are skipped and the command is logged once after the loop.
        /// </summary>
        private void SetDefaultHSDXBL(IGSPRecord hsdxRecord)
        {
            IGSPTable pendingTable = base.smData.TableByName("R_CB_HSTZ_DTMX", "");
            IGSPTable shareTable = base.smData.TableByName("CB_HSTZ_MX", "");
            for (int i = 0; i < pendingTable.RecordCount; i++)
            {
                IGSPRecord pendingRecord = pendingTable[i];
                if (!pendingRecord.GetIsNull("CBKMID"))
                {
                    IGSPRecord shareRecord = shareTable.NewRecord("CBHSTZID;R_DTMXID;CBKMID;HSDXID;JLDW;BZSL;JE;BL", new object[] { pendingRecord.GetAsInteger("CBHSTZID"), pendingRecord.GetAsInteger("DTMXID"), pendingRecord.GetAsInteger("CBKMID"), hsdxRecord.GetAsInteger("HSDXID"), pendingRecord.GetAsString("JLDW"), pendingRecord.GetAsFloat("BZSL"), pendingRecord.GetAsFloat("JE"), 100.0 });
                    shareTable.Append(shareRecord);
                }
            }
            base.LogCommand();
        }
    }
}
