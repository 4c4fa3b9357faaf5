/*
 * Fills a bill's detail grid with per-organisation totals from the smHZData sub-model. Both
 * summary actions call DoGenerateData. It puts JGIDs, OnlySelf, NF and YF into the sub-model
 * arguments, runs the sub-model, and merges its HZResult rows into the detail table by JGID. The
 * Update handler controls which actions are enabled, so rows of the module's own organisation
 * cannot be summarised from a selection or deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ServiceAgent;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.AQ.ProjectCasualtyStatistics
{
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSXMSWSGTJMXFrame", "项目伤亡事故统计-明细", GEPSType.Frame | GEPSType.MustNew)]
    public class GEPSXMSWSGTJMXFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// JGID values from the last selection passed to DoGenerateData. The list is refilled only
        /// when records are given, so the reported-summary path sends what the previous call left
        /// here, or an empty array on first use.
        /// </summary>
        private List<int> FOrgIDs = new List<int>();

        public GEPSXMSWSGTJMXFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reruns the sub-model and then inserts or updates detail rows from its result. A null
        /// ARecords sets OnlySelf to false; a record list sets it to true and limits JGIDs to those
        /// rows. Example: selecting rows with JGID 5 and 8 sends JGIDs [5, 8]. A result row for 8
        /// that already exists in the view is updated in place, while a JGID with no row first gets
        /// a new detail row.
        /// </summary>
        private void DoGenerateData(IGSPRecordList ARecords, GEPSSubModel ASubModel)
        {
            if (ARecords != null)
            {
                FOrgIDs.Clear();
                for (int I = 0; I < ARecords.Count; I++)
                    FOrgIDs.Add(ARecords[I].GetAsInteger("JGID"));
                ASubModel.Arguments.SetValue<bool>("OnlySelf", true);
            }
            else
            {
                ASubModel.Arguments.SetValue<bool>("OnlySelf", false);
            }
            ASubModel.Arguments.SetValue<int[]>("JGIDs", FOrgIDs.ToArray());
            ASubModel.Arguments.SetValue<int>("NF", this.BillFrame.CurrentBill.DataRecord.GetAsInteger("NF"));
            ASubModel.Arguments.SetValue<int>("YF", this.BillFrame.CurrentBill.DataRecord.GetAsInteger("YF"));
            // Rebuild applies the new arguments to a sub-model that is already active; the first
            // call activates it instead.
            if (ASubModel.Actived)
                ASubModel.Rebuild();
            else
                ASubModel.Active();
            IGSPRecordList LSubRecordList = ASubModel.TableByName("HZResult", "").
                CreateRecordList();
            // An empty result returns here, before LogCommand runs.
            if (LSubRecordList.Count == 0) return;
            for (int I = 0; I < LSubRecordList.Count; I++)
            {
                IGSPRecord LNewRecord = vwBillDetail.Locate("JGID", LSubRecordList[I].GetAsInteger("JGID"));
                if (LNewRecord == null)
                {
                    LNewRecord = tblBillDetail.NewRecord();
                    LNewRecord.SetAsInteger("XMSWSGTJID", BillFrame.CurrentBill.ID);
                    LNewRecord.SetAsInteger("JGID", LSubRecordList[I].GetAsInteger("JGID"));
                    // The new row gets the current bill's ID and its JGID and goes through
                    // SyncModuleModel keyed on JGID. It is appended to the view before the result
                    // values are copied in below.
                    GEPSClientUtils.SyncModuleModel(this.BizModel, tblBillDetail.TableIntf,
                        LNewRecord, "JGID", false);
                    vwBillDetail.ViewIntf.Append(LNewRecord);
                }
                GEPSClientUtils.UpdateRecord(LSubRecordList[I], LNewRecord, "*; IsSelf=False");
            }
            LogCommand();
        }

        #region Actions
        private void acSummaryReported_Executing(object sender, EventArgs e)
        {
            DoGenerateData(null, smHZData);
        }

        private void acSummarySelected_Executing(object sender, EventArgs e)
        {
            DoGenerateData(ggBillDetail.GetSelectedRecords(), smHZData);
        }

        private void alModuleDetail_Update(object sender, ActionEventArgs e)
        {
            // Needs a current row whose JGID is not the module's own organisation, whose FBDWID is
            // null, and a bill that can be modified.
            acSummarySelected.Enabled = (dsBillDetail.CurrentRecord != null) && 
                (dsBillDetail.GetAsInteger("JGID") != ModuleContext.OrgID)
                && dsBillDetail.GetIsNull("FBDWID") && CanModify; 
            acDelete.Enabled = acDelete.EnableState && GetCanDelete();
        }

        /// <summary>
        /// Returns false at the first selected row whose JGID equals ModuleContext.OrgID; an empty
        /// selection returns true.
        /// </summary>
        private bool GetCanDelete()
        {
            IGSPRecordList LList = ggBillDetail.GetSelectedRecords();
            for (int I = 0; I < LList.Count; I++)
            {
                if (LList[I].GetAsInteger("JGID") == ModuleContext.OrgID)
                    return false;
            }
            return true;
        }

        #endregion

        #region 自动生成代码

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSXMSWSGTJMXFrame));
            this.acSummaryReported = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSummarySelected = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectOrg = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acSelectFBDW = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.smHZData = new Braletor.GEPS.Data.GEPSSubModel();
            this.c1acDelete = new C1.Win.C1Command.C1Command();
            this.c1acSummaryReported = new C1.Win.C1Command.C1Command();
            this.c1acSummarySelected = new C1.Win.C1Command.C1Command();
            this.c1acSelectOrg = new C1.Win.C1Command.C1Command();
            this.c1acSelectFBDW = new C1.Win.C1Command.C1Command();
            this.c1btnSummaryReported = new C1.Win.C1Command.C1CommandLink();
            this.c1btnSummarySelected = new C1.Win.C1Command.C1CommandLink();
            this.c1btnSelectOrg = new C1.Win.C1Command.C1CommandLink();
            this.c1btnSelectFBDW = new C1.Win.C1Command.C1CommandLink();
            this.c1btnDelete = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggBillDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            this.ggBillDetail.Size = new System.Drawing.Size(545, 163);
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSummaryReported,
            this.c1btnSummarySelected,
            this.c1btnSelectOrg,
            this.c1btnSelectFBDW,
            this.c1btnDelete});
            this.tbxDetail.Size = new System.Drawing.Size(545, 24);
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            // 
            // tblBillDetail
            // 
            this.tblBillDetail.TableName = "AQ_XMSWSGTJ_MX";
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.Actions.Add(this.acSummaryReported);
            this.alModuleDetail.Actions.Add(this.acSummarySelected);
            this.alModuleDetail.Actions.Add(this.acSelectOrg);
            this.alModuleDetail.Actions.Add(this.acSelectFBDW);
            this.alModuleDetail.Update += new System.EventHandler<Braletor.GSP.WinForm.Actions.ActionEventArgs>(this.alModuleDetail_Update);
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1acDelete);
            this.c1chModuleDetail.Commands.Add(this.c1acSummaryReported);
            this.c1chModuleDetail.Commands.Add(this.c1acSummarySelected);
            this.c1chModuleDetail.Commands.Add(this.c1acSelectOrg);
            this.c1chModuleDetail.Commands.Add(this.c1acSelectFBDW);
            // 
            // acSummaryReported
            // 
            this.acSummaryReported.EnableExpr = "(not IsNull(@dsBillDetail.ID))  and @dsModule.Canmodify";
            this.acSummaryReported.Image = ((System.Drawing.Image)(resources.GetObject("acSummaryReported.Image")));
            this.acSummaryReported.ImageIndex = 15;
            this.acSummaryReported.Name = "acSummaryReported";
            this.acSummaryReported.Owner = this;
            this.acSummaryReported.Text = "汇总下级上报数据";
            this.acSummaryReported.VisibleExpr = "not (@dsModule.EntProject and not @dsModule.EntParentProject)";
            this.acSummaryReported.Executing += new System.EventHandler(this.acSummaryReported_Executing);
            // 
            // acSummarySelected
            // 
            this.acSummarySelected.EnableExpr = null;
            this.acSummarySelected.Image = ((System.Drawing.Image)(resources.GetObject("acSummarySelected.Image")));
            this.acSummarySelected.ImageIndex = 15;
            this.acSummarySelected.Name = "acSummarySelected";
            this.acSummarySelected.Owner = this;
            this.acSummarySelected.Text = "汇总选中机构数据";
            this.acSummarySelected.VisibleExpr = "not (@dsModule.EntProject and not @dsModule.EntParentProject)";
            this.acSummarySelected.Executing += new System.EventHandler(this.acSummarySelected_Executing);
            // 
            // acSelectOrg
            // 
            this.acSelectOrg.EnableExpr = null;
            this.acSelectOrg.Image = ((System.Drawing.Image)(resources.GetObject("acSelectOrg.Image")));
            this.acSelectOrg.ImageIndex = 9;
            this.acSelectOrg.Name = "acSelectOrg";
            this.acSelectOrg.Owner = this;
            this.acSelectOrg.Text = "选择下级单位";
            this.acSelectOrg.VisibleExpr = null;
            // 
            // acSelectFBDW
            // 
            this.acSelectFBDW.EnableExpr = null;
            this.acSelectFBDW.Image = ((System.Drawing.Image)(resources.GetObject("acSelectFBDW.Image")));
            this.acSelectFBDW.ImageIndex = 9;
            this.acSelectFBDW.Name = "acSelectFBDW";
            this.acSelectFBDW.Owner = this;
            this.acSelectFBDW.Text = "选择分包单位";
            this.acSelectFBDW.VisibleExpr = null;
            // 
            // smHZData
            // 
            this.smHZData.ModuleCode = null;
            this.smHZData.Name = "smHZData";
            this.smHZData.Owner = this;
            this.smHZData.PersistentValue = "HZData.sml";
            // 
            // c1acDelete
            // 
            this.alModuleDetail.SetAction(this.c1acDelete, this.acDelete);
            this.c1acDelete.Image = ((System.Drawing.Image)(resources.GetObject("c1acDelete.Image")));
            this.c1acDelete.Name = "c1acDelete";
            this.c1acDelete.Text = "删除";
            // 
            // c1acSummaryReported
            // 
            this.alModuleDetail.SetAction(this.c1acSummaryReported, this.acSummaryReported);
            this.c1acSummaryReported.Image = ((System.Drawing.Image)(resources.GetObject("c1acSummaryReported.Image")));
            this.c1acSummaryReported.Name = "c1acSummaryReported";
            this.c1acSummaryReported.Text = "汇总下级上报数据";
            // 
            // c1acSummarySelected
            // 
            this.alModuleDetail.SetAction(this.c1acSummarySelected, this.acSummarySelected);
            this.c1acSummarySelected.Image = ((System.Drawing.Image)(resources.GetObject("c1acSummarySelected.Image")));
            this.c1acSummarySelected.Name = "c1acSummarySelected";
            this.c1acSummarySelected.Text = "汇总选中机构数据";
            // 
            // c1acSelectOrg
            // 
            this.alModuleDetail.SetAction(this.c1acSelectOrg, this.acSelectOrg);
            this.c1acSelectOrg.Image = ((System.Drawing.Image)(resources.GetObject("c1acSelectOrg.Image")));
            this.c1acSelectOrg.Name = "c1acSelectOrg";
            this.c1acSelectOrg.Text = "选择下级单位";
            // 
            // c1acSelectFBDW
            // 
            this.alModuleDetail.SetAction(this.c1acSelectFBDW, this.acSelectFBDW);
            this.c1acSelectFBDW.Image = ((System.Drawing.Image)(resources.GetObject("c1acSelectFBDW.Image")));
            this.c1acSelectFBDW.Name = "c1acSelectFBDW";
            this.c1acSelectFBDW.Text = "选择分包单位";
            // 
            // c1btnSummaryReported
            // 
            this.c1btnSummaryReported.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSummaryReported.Command = this.c1acSummaryReported;
            // 
            // c1btnSummarySelected
            // 
            this.c1btnSummarySelected.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSummarySelected.Command = this.c1acSummarySelected;
            this.c1btnSummarySelected.SortOrder = 1;
            // 
            // c1btnSelectOrg
            // 
            this.c1btnSelectOrg.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectOrg.Command = this.c1acSelectOrg;
            this.c1btnSelectOrg.SortOrder = 2;
            // 
            // c1btnSelectFBDW
            // 
            this.c1btnSelectFBDW.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectFBDW.Command = this.c1acSelectFBDW;
            this.c1btnSelectFBDW.SortOrder = 3;
            // 
            // c1btnDelete
            // 
            this.c1btnDelete.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnDelete.Command = this.c1acDelete;
            this.c1btnDelete.SortOrder = 4;
            // 
            // GEPSXMSWSGTJMXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSXMSWSGTJMXFrame";
            this.Size = new System.Drawing.Size(545, 187);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private GSPAction acSummaryReported;
        private GSPAction acSummarySelected;
        private GSPAction acSelectOrg;
        private GSPAction acSelectFBDW;
        private GEPSSubModel smHZData;
        private C1Command c1acDelete;
        private C1Command c1acSummaryReported;
        private C1Command c1acSummarySelected;
        private C1Command c1acSelectOrg;
        private C1Command c1acSelectFBDW;
        private C1CommandLink c1btnSummaryReported;
        private C1CommandLink c1btnSummarySelected;
        private C1CommandLink c1btnSelectOrg;
        private C1CommandLink c1btnSelectFBDW;
        private C1CommandLink c1btnDelete;

        #endregion

    }
}
