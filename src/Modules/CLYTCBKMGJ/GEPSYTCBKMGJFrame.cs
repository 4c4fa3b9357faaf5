/*
 * Keeps a per-organisation companion table, ZY_YTZDKMGJ, in step with edits made in the grid over
 * tblData. After each data load the frame attaches field triggers to CBKMID and KMGJBZ. When
 * either field changes, its handler finds the ZY_YTZDKMGJ row with the same YTID and the current
 * ModuleContext.OrgID, or creates and appends one, then copies the new value into it. The CBKMID
 * handler also sets the grid row's IsSelf flag. Handlers are attached in OnAfterLoadData and
 * removed in OnDetachTriggers, and both steps use the delegate instances held in the two fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using C1.Win.C1Command;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.CLYTCBKMGJ
{
    /// <summary>
    /// 用途成本科目挂接 Frame
    /// </summary>
    [GEPSTypeRegister("TGEPSYTCBKMGJFrame", "用途成本科目挂接", GEPSType.Frame)]
    public class GEPSYTCBKMGJFrame : GEPSModuleGridFrame
    {
        /// <summary>
        /// Delegates are kept in fields so that attaching after each load and detaching later
        /// always use the same instances.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateCBKMIDHandler = null;
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateBZHandler = null;

        public GEPSYTCBKMGJFrame()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The organisation that both handlers write comes from ModuleContext.OrgID.
            OrgFilterToolbar.Visible = false;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // OnAfterLoadData can run on every load, so the delegate is built only the first time
            // and reused afterwards.
            if (_DoAfterUpdateCBKMIDHandler == null)
            {
                _DoAfterUpdateCBKMIDHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateCBKMID);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "CBKMID",
                _DoAfterUpdateCBKMIDHandler, true, true);

            if (_DoAfterUpdateBZHandler == null)
            {
                _DoAfterUpdateBZHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateBZ);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblData, "KMGJBZ",
                _DoAfterUpdateBZHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches with the cached delegates; if no load has run yet, these fields are still
            // null.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "CBKMID",
                _DoAfterUpdateCBKMIDHandler, true);

            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblData, "KMGJBZ",
                _DoAfterUpdateBZHandler, true);
            base.OnDetachTriggers();
        }

        private void DoAfterUpdateCBKMID(IGSPField AField, bool AIsExprUpdate)
        {
            // The companion table is fetched from BizModel by name on every change.
            IGSPTable tYTZDKMGJ = BizModel.TableByName("ZY_YTZDKMGJ", "");

            // Matches on the edited row's YTID and the current organisation. For example, YTID 5
            // with OrgID 12 gives the filter "(YTID = 5) and (BZJGID = 12)". A null result selects
            // the insert branch below.
            IGSPRecord result = tYTZDKMGJ.LocateEx(string.Format("(YTID = {0}) and (BZJGID = {1})", AField.Record.GetAsInteger("YTID"), ModuleContext.OrgID), 0);
            if (result != null)
            {
                // A cleared grid cell is mirrored as a null CBKMID instead of being read as an
                // integer.
                if (AField.IsNull)
                    result.SetIsNull("CBKMID", true);
                else
                    result.SetAsInteger("CBKMID", AField.AsInteger);

                // IsSelf is set on the edited grid row, not on the companion row.
                AField.Record.SetAsBoolean("IsSelf", true);
                BizModel.LogCommand();
            }
            else
            {
                // No companion row exists yet for this YTID and organisation, so one is built with
                // the org, the new CBKMID (or null) and the YTID, then appended.
                result = tYTZDKMGJ.NewRecord();
                result.SetAsInteger("BZJGID", ModuleContext.OrgID);
                if (AField.IsNull)
                    result.SetIsNull("CBKMID", true);
                else
                    result.SetAsInteger("CBKMID", AField.AsInteger);
                result.SetAsInteger("YTID", AField.Record.GetAsInteger("YTID"));
                tYTZDKMGJ.Append(result);

                AField.Record.SetAsBoolean("IsSelf", true);
                BizModel.LogCommand();
            }
        }

        private void DoAfterUpdateBZ(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPTable tYTZDKMGJ = BizModel.TableByName("ZY_YTZDKMGJ", "");

            IGSPRecord rYTZDKMGJ = tYTZDKMGJ.LocateEx(string.Format("(YTID = {0}) and (BZJGID = {1})", AField.Record.GetAsInteger("YTID"), ModuleContext.OrgID), 0);
            if (rYTZDKMGJ != null)
            {
                // Assign takes its value from the edited KMGJBZ field itself, so no separate null
                // check is made here, unlike in the CBKMID handler.
                rYTZDKMGJ.GetFieldByName("BZ").Assign(AField);
            }
            else
            {
                // Same insert path as the CBKMID handler, but IsSelf on the grid row is left
                // unchanged.
                rYTZDKMGJ = tYTZDKMGJ.NewRecord();
                rYTZDKMGJ.SetAsInteger("BZJGID", ModuleContext.OrgID);
                rYTZDKMGJ.GetFieldByName("BZ").Assign(AField);
                rYTZDKMGJ.SetAsInteger("YTID", AField.Record.GetAsInteger("YTID"));
                tYTZDKMGJ.Append(rYTZDKMGJ);
                BizModel.LogCommand();
            }
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-held components before the base frame disposes its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSYTCBKMGJFrame));
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.SuspendLayout();
            // 
            // tblData
            // 
            this.tblData.TableName = "ZY_YTZD";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggData, this.c1pmGrid);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Visible = false;
            this.alModule.SetAction(this.c1CommandImportExcel, this.acImportExcel);
            this.c1CommandImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandImportExcel.Image")));
            this.c1CommandImportExcel.Visible = false;
            this.alModule.SetAction(this.c1CommandInsert, this.acInsert);
            this.c1CommandInsert.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandInsert.Image")));
            this.c1CommandInsert.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1CommandInsert.Visible = false;
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.c1CommandDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDelete.Image")));
            this.c1CommandDelete.Shortcut = System.Windows.Forms.Shortcut.None;
            this.c1CommandDelete.Visible = false;
            this.c1pmGrid.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkGridInsert,
            this.c1CommandLinkGridDelete,
            this.c1CommandLinkSave,
            this.c1CommandLinkCancel,
            this.c1CommandLinkGridImport,
            this.c1CommandLinkGridExport});
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkInsert,
            this.c1CommandLinkDelete,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.c1CommandLinkImportExcel,
            this.c1CommandLinkExportExcel,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose});
            this.tbModule.Size = new System.Drawing.Size(882, 24);
            // 
            // c1CommandHolder1.Commands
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1CommandImportExcel);
            this.c1CommandHolder1.Commands.Add(this.c1pmGrid);
            this.c1CommandHolder1.Commands.Add(this.c1CommandInsert);
            this.c1CommandHolder1.Commands.Add(this.c1CommandDelete);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(863, 48);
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
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnDesign});
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            // 
            // GEPSCLYTCBKMGJFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSCLYTCBKMGJFrame";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }

}
