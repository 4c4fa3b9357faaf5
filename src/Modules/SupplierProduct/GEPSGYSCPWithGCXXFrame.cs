/*
 * A bill frame that builds on the base bill frame with an extra grid tab bound to the bill-list
 * data source. The tab is created by the designer code, hidden during initialization, and its grid
 * is activated only after data loads. New suppliers are added by delegating to a static routine of
 * another frame, and new bills get a default HZDWLBID. A selection handler writes the MC values of
 * chosen records into the ZXZZ field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.SupplierProduct
{
    [GEPSTypeRegister(GEPSType.SinglePage, Key = "TGEPSGYSCPWithGCXXFrame", DisplayName = "带工程信息的供应商初评 ")]
    public class GEPSGYSCPWithGCXXFrame : GEPSGYSCPFrame
    {
        IContainer components;
        Panel panel1;
        DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        DevExpress.XtraTab.XtraTabPage tsGCXX;
        GEPSRecordGrid grgGCXX;
        DataSourceItem GSPDBDataSourceItem1;

        public GEPSGYSCPWithGCXXFrame()
        {
            this.InitializeComponent();
        }

        protected override bool AddGYS(IGSPRecord AGYSRecord)
        {
            // The master record reached through "~HZDWCPID" is passed along with this frame's
            // module code, field mappings and module.
            return Braletor.GEPS.Business.Modules.GYSML.WithXYHGF.GEPSHZDWWithXYHZFFrame.AddGYS(AGYSRecord.GetMasterRecord("~HZDWCPID"),
                this.strHZDWModuleCode, this.GetMappingFieldsFromCPToML(), this.ModuleContext, AGYSRecord, GetAttachMappingFields(), this.smModule);
        }

        /// <summary>
        /// 处理专项资质的选择
        /// </summary>
        public void DoHandleZXZZSelectedRecords(IGSPRecordList ARecords, object AParam)
        {
            if (ARecords == null || ARecords.Count == 0)
            {
                return;
            }
            // Without a ZXZZ field on the bill record, the selection is ignored.
            IGSPField field = this.CurrentBill.DataRecord.FindField("ZXZZ");
            if (field == null)
            {
                return;
            }
            // Cleared first so the field holds only this selection; MC values "A", "B", "C" become
            // "A;B;C".
            field.AsString = string.Empty;
            for (int i = 0; i < ARecords.Count; i++)
            {
                // An empty leading MC leaves the field empty, so the next value starts without a
                // separator: "", "B" gives "B".
                if (string.IsNullOrEmpty(field.AsString))
                {
                    field.AsString = ARecords[i].GetAsString("MC");
                }
                else
                {
                    field.AsString += ';' + ARecords[i].GetAsString("MC");
                }
            }

        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);
            // Runs after the base insert, then takes the ID of the first record in ZY_HZDWLBZD.
            ARecord.GetMasterRecord("~HZDWCPID").SetAsInteger("HZDWLBID", this.smModule.TableByName("ZY_HZDWLBZD", "").GetRecords(0).ID);
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The grid reads dsBillList, so it is activated only once that data has loaded.
            this.grgGCXX.Active = true;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Hidden here even though the designer makes this tab the selected page of
            // pcBillDetail.
            this.tsGCXX.PageVisible = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tsGCXX = new DevExpress.XtraTab.XtraTabPage();
            this.grgGCXX = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.GSPDBDataSourceItem1 = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.pnlBillHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            this.wpWorkSpace.SuspendLayout();
            this.tsBillList.SuspendLayout();
            this.tsBillInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).BeginInit();
            this.pcBillDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.tsGCXX.SuspendLayout();
            this.SuspendLayout();
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandJRML, this.acJRML);
            // 
            // lblBillState
            // 
            this.lblBillState.Location = new System.Drawing.Point(987, 18);
            // 
            // pnlBillTitle
            // 
            this.pnlBillTitle.Size = new System.Drawing.Size(1027, 35);
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1commandNew, this.acNew);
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
            // alModule
            // 
            this.alModule.SetAction(this.c1CommandDelete, this.acDelete);
            this.alModule.SetAction(this.c1CommandacExportExcel, this.acExportExcel);
            this.alModule.SetAction(this.c1CommandSwitch, this.acSwitch);
            this.alModule.SetAction(this.c1CommandFirst, this.acFirst);
            this.alModule.SetAction(this.c1CommandPrior, this.acPrior);
            this.alModule.SetAction(this.c1CommandNext, this.acNext);
            this.alModule.SetAction(this.c1CommandLast, this.acLast);
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.SetC1ContextMenu(this.ggBillList, this.c1pmBillList);
            // 
            // ggBillList
            // 
            this.ggBillList.Size = new System.Drawing.Size(1027, 172);
            // 
            // grgBillInfo
            // 
            this.grgBillInfo.Size = new System.Drawing.Size(1027, 137);
            // 
            // tsBillList
            // 
            this.tsBillList.Size = new System.Drawing.Size(1027, 172);
            // 
            // tsBillInfo
            // 
            this.tsBillInfo.Size = new System.Drawing.Size(1027, 172);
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
            this.pcBillDetail.SelectedTabPage = this.tsGCXX;
            this.pcBillDetail.Size = new System.Drawing.Size(1035, 398);
            this.pcBillDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tsGCXX});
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
            this.c1CommandLinkJRML,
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
            this.c1CommandHolder1.Commands.Add(this.c1CommandJRML);
            // 
            // dkModule
            // 
            this.dkModule.Size = new System.Drawing.Size(1035, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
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
            // panel1
            // 
            this.panel1.Controls.Add(this.xtraTabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1035, 398);
            this.panel1.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(1035, 398);
            this.xtraTabControl1.TabIndex = 0;
            // 
            // tsGCXX
            // 
            this.tsGCXX.Controls.Add(this.grgGCXX);
            this.tsGCXX.Name = "tsGCXX";
            this.tsGCXX.Size = new System.Drawing.Size(1035, 374);
            this.tsGCXX.Text = "工程信息";
            // 
            // grgGCXX
            // 
            this.grgGCXX.AutoClipbrd = true;
            this.grgGCXX.ConfigPath = null;
            this.grgGCXX.DataSourceList.Add(this.GSPDBDataSourceItem1);
            this.grgGCXX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grgGCXX.EnableExpr = null;
            this.grgGCXX.ExtendObject = null;
            this.grgGCXX.GridName = null;
            this.grgGCXX.imageList = null;
            this.grgGCXX.Location = new System.Drawing.Point(0, 0);
            this.grgGCXX.Name = "grgGCXX";
            this.grgGCXX.Owner = this;
            this.grgGCXX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.Value;
            this.grgGCXX.PersistentValue = "GCXX.RGF";
            this.grgGCXX.ReadonlyExpr = "not  @dsModule.CanModify";
            this.grgGCXX.Size = new System.Drawing.Size(1035, 374);
            this.grgGCXX.TabIndex = 0;
            this.grgGCXX.Text = "gepsRecordGrid1";
            this.grgGCXX.VisibleExpr = null;
            // 
            // GSPDBDataSourceItem1
            // 
            this.GSPDBDataSourceItem1.DataSource = this.dsBillList;
            this.GSPDBDataSourceItem1.Name = "GSPDBDataSourceItem1";
            new Braletor.GSP.WinForm.Grids.DataSourceCollection().Add(this.GSPDBDataSourceItem1);
            this.GSPDBDataSourceItem1.Owner = this.grgGCXX.DataSourceList;
            // 
            // GEPSGYSCPWithGCXXFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSGYSCPWithGCXXFrame";
            this.pnlBillHeader.ResumeLayout(false);
            this.pnlBillHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            this.wpWorkSpace.ResumeLayout(false);
            this.tsBillList.ResumeLayout(false);
            this.tsBillInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBillDetail)).EndInit();
            this.pcBillDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.tsGCXX.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
