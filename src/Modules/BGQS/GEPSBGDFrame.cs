/*
 * Change-order bill frame whose behaviour depends on a source-module flag read from configuration.
 * OnLoadConfig reads IsSRMK and passes it to the module's data filter. When the flag is false,
 * OnLoadConfig also hides the "预算书" tab. BuildModuleState publishes the flag together with a
 * NeedCommit field, which OnAfterLoadData then overwrites with the value stored in the Option
 * table. Saving passes the current bill's HTID, and the report-flow menu is forced off whenever
 * the flag is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using DevExpress.XtraTab;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.BGQS
{
    [GEPSTypeRegister("TGEPSBGDFrame", " 变更单Frame", GEPSType.gtModule)]
    public class GEPSBGDFrame : GEPSBillFrame
    {
        //是否源单模块           
        private bool FIsSRMK = false;

        private System.ComponentModel.IContainer components;

        public GEPSBGDFrame()
        {
            InitializeComponent();
        }

        #region Private Methods

        protected override void BuildModuleState()
        {
            base.BuildModuleState();
            // Object.Equals(FIsSRMK, true).ToString() yields the strings "True" or "False", which
            // are stored as state values.
            base.AddModuleStateField("IsSRMK", Object.Equals(FIsSRMK, true).ToString());
            // NeedCommit starts as "True" here, and OnAfterLoadData replaces it with the value
            // loaded from the Option table.
            base.AddModuleStateField("NeedCommit", "True");
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Reads NeedCommit from the Option table held in BizDB, treated as a property table so
            // the field can be read by name.
            IGSPPropTable DB = (IGSPPropTable)this.BizDB.TableByName("Option");
            this.SetModuleStateValue("NeedCommit", DB.GetAsBoolean("NeedCommit"));
        }

        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // HTID is added to the save arguments only when a bill is current, so an empty bill is
            // saved without it.
            if (!this.CurrentBill.IsEmpty)
            {
                arguments.SetValue<int>("HTID", this.CurrentBill.DataRecord.GetAsInteger("HTID"));
            }
        }

        #endregion

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            //对源单模块进行源单模块过滤
            FIsSRMK = GetConfigBoolVal("IsSRMK");
            GEPSDBUtils.AddFilterParameter(this.smModule, "NeedFilterCommit", Object.Equals(FIsSRMK, true).ToString(), GEPDataType.ftInteger);
            if(FIsSRMK == false){
                // Hides the first tab whose caption is exactly "预算书" and stops there. If no tab
                // matches, nothing changes.
                for (int i = 0; i < this.pcBillDetail.TabPages.Count; i++)
                {
                    if (this.pcBillDetail.TabPages[i].Text == "预算书")
                    {
                        this.pcBillDetail.TabPages[i].PageVisible = false;
                        break;
                    }
                }
            }
        }
        #region Component Designer generated code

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
            this.pnlBillHeader.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            this.pcBillDetail.BeginInit();
            this.c1CommandHolder1.BeginInit();
            this.dkModule.BeginInit();
            this.dkModule.SuspendLayout();
            this.alModule.BeginInit();
            this.SuspendLayout();
            //
            // pnlBillHeader
            //
            this.pnlBillHeader.Size = new System.Drawing.Size(758, 172);
            //
            // c1commandNew
            //
            this.alModule.SetAction(this.c1commandNew, this.acNew);
            this.c1pmBillList.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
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
            // c1CommandHolder1
            //
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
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
            this.pcBillDetail.Size = new System.Drawing.Size(766, 199);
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
            this.c1CommandLinkExportAll,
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
            // acReportFlowMenu
            //
            this.acReportFlowMenu.Updating += new System.EventHandler(this.acReportFlowMenu_Updating);
            //
            // c1commandReport
            //
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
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
            // GEPSBGDFrame
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSBGDFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            this.pcBillDetail.EndInit();
            this.c1CommandHolder1.EndInit();
            this.dkModule.EndInit();
            this.dkModule.ResumeLayout(false);
            this.alModule.EndInit();
            this.ResumeLayout(false);

        }
        private void acReportFlowMenu_Updating(object sender, EventArgs e)
        {
            // Keeps whatever enablement the framework has already computed and additionally turns
            // the menu off for a source module.
            acReportFlowMenu.Enabled = acReportFlowMenu.Enabled && !FIsSRMK;
        }
        #endregion
    }
}
