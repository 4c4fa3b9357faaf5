/*
 * Keeps a split bill's allocation rows (CB_SRFTD_FTMX) in proportion to their parent detail rows
 * (CB_SRFTD_MX). The JE and SL handlers are created once in OnInitialize, attached in
 * OnAfterReloadMirrorModel and removed in OnDetachTriggers. Detaching uses the same handler
 * instances. A new bill gets one default allocation row per detail row, but only when CB_KFTHSDX
 * holds exactly one record. Before saving, the balance query must return no rows.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;
using System.ComponentModel;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.SRFTD
{
    [ToolboxItem(false)]
    [GEPSTypeRegisterAttribute(GEPSType.Expand, Key = "TGEPSSRFTDDetailFrame")]
    public class GEPSSRFTDDetailFrame : GEPSBillMirrorGridDetailFrame
    {
        public GEPSSRFTDDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Held in fields so OnDetachTriggers can pass the same instances that
        /// AttatchCalcJESLTrigger attached.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _afterUpdateJEFieldHandler;
        private TGSPAfterUpdateFieldHandler _afterUpdateSLFieldHandler;
        private IContainer components;
        /// <summary>
        /// Returns each detail row whose JE differs from the sum of its allocation JE, both rounded
        /// to 2 decimals (so 0.1 + 0.2 balances 0.3); any row returned blocks saving.
        /// </summary>
        string CCheckBalanceSQL = " select JE as DTJE, CB_SRFTD_FTMX.JE[SRFTDMXID=?SRFTDMXID].SUM as YTJE " +
                                  " from CB_SRFTD_MX " +
                                  " having fround(AsFloat(YTJE), 2) <> fround(AsFloat(DTJE), 2) ";

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _afterUpdateJEFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateJE);
            _afterUpdateSLFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateSL);

        }

        protected override void OnNew()
        {
            base.OnNew();
            SetDefaultHSDXJE();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Limits the grid to rows whose CBKMID has a matching CBKMZD_IsNotZero record with
            // IsNotZero set.
            vpiData.Filter = "CBKMZD_IsNotZero.CBKMID[(CBKMID = ?CBKMID) and IsNotZero].Exist";
        }

        private void SetDefaultHSDXJE()
        {
            var tblKFTHSDX = smData.TableByName("CB_KFTHSDX");
            // With no record or several records there is no single HSDXID to use as the default,
            // so nothing is added.
            if (tblKFTHSDX.RecordCount != 1)
            {
                return;
            }
            var rdkfthsdx = tblKFTHSDX[0];
            var tblSRFTDMX = smData.TableByName("CB_SRFTD_MX");
            var tblSRFTDFTMX = smData.TableByName("CB_SRFTD_FTMX");
            for (int i = 0; i < tblSRFTDMX.RecordCount; i++)
            {
                var rd = tblSRFTDMX[i];
                // Each default row copies the detail row's full JE and SL, so the new bill already
                // passes the balance check in OnBeforeSave.
                var newrd = tblSRFTDFTMX.NewRecord("SRFTDMXID;HSDXID;JE;SL", new object[] {
                            rd.GetAsInteger("SRFTDMXID"),  rdkfthsdx.GetAsInteger("HSDXID"), rd.GetAsFloat("JE"), rd.GetAsFloat("SL")});
                tblSRFTDFTMX.Append(newrd);
            }
            LogCommand();
        }


        protected void AttatchCalcJESLTrigger()
        {
            TriggerInstaller.AttachAfterUpdateFieldTrigger(smData.TableByName("CB_SRFTD_FTMX"), "JE", _afterUpdateJEFieldHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(smData.TableByName("CB_SRFTD_FTMX"), "SL", _afterUpdateSLFieldHandler, true, true);

        }

        private void DoAfterUpdateJE(IGSPField AField, bool AIsExprUpdate)
        {
            // Derives SL from this row's share of the parent JE. For example, parent JE 200,
            // parent SL 10 and row JE 50 give SL 10*50/200 = 2.5. A zero parent JE, or a null or
            // zero row JE, gives 0 instead of dividing.
            string expr = @"IIF(~SRFTDMXID.JE = 0, 0, JE = NULL, 0, JE = 0, 0, ~SRFTDMXID.SL*JE/~SRFTDMXID.JE)";
            AField.Record.SetAsFloat("SL", AField.Record.EvalExpr(expr).AsFloat);
        }

        private void DoAfterUpdateSL(IGSPField AField, bool AIsExprUpdate)
        {
            // When the parent SL is 0, JE is left as it stands.
            if (AField.Record.EvalExpr("~SRFTDMXID.SL").AsFloat != 0)
            {
                // Derives JE from this row's share of the parent SL. For example, parent JE 200,
                // parent SL 10 and row SL 4 give JE 200*4/10 = 80. A null or zero row SL gives 0.
                string expr = @"IIF((~SRFTDMXID.SL = 0),0,IIF(SL = NULL, 0, SL = 0, 0, ~SRFTDMXID.JE*SL/~SRFTDMXID.SL))";
                AField.Record.SetAsFloat("JE", AField.Record.EvalExpr(expr).AsFloat);
            }

        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(smData.TableByName("CB_SRFTD_FTMX"), "JE", _afterUpdateJEFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(smData.TableByName("CB_SRFTD_FTMX"), "SL", _afterUpdateSLFieldHandler, true);
            base.OnDetachTriggers();
        }


        protected override void OnAfterReloadMirrorModel()
        {
            base.OnAfterReloadMirrorModel();
            AttachSyncTableTrigger("CB_SRFTD_FTMX"); //分摊明细要同步
            AttatchCalcJESLTrigger();//挂上计算一体化的trigger
        }

        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // In the Expand data state the balance check is skipped and canSave keeps the value
            // left by the base call.
            if (ModuleFrame.DataStateModulePream == Data.DataState.Expand) return;
            var tbl=smData.ExecuteSQL(CCheckBalanceSQL);
            // Any returned row means at least one detail JE differs from its allocated total, so
            // the user is told and the save is cancelled.
            if (tbl.RecordCount > 0)
            {
                MsgBox.PromptDlg("待分摊金额和已分摊金额不等，不能保存");
                canSave = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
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
            // 
            // c1ExportCommand
            // 
            this.alModuleDetail.SetAction(this.c1ExportCommand, this.acExportExcel);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1HZCommand);
            this.c1chModuleDetail.Commands.Add(this.pmHZBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1ExportCommand);
            // 
            // GEPSSRFTDDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSSRFTDDetailFrame";
            this.TableName = "CB_CBKMZD";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
