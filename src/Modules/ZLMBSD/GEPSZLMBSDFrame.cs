/*
 * Shows a master grid of the XM_DWGC table above a bottom tab control that the module framework
 * reaches through PageControl. Loading activates the data source before the grid that reads from
 * it. After loading, a before-delete trigger is attached to ZY_DWGC_HTZLMB, and OnDetachTriggers
 * removes it. That trigger refuses to delete a record while any ZL_DJPD_WBPDMX row points to it
 * and already has evaluation data filled in.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;

using Braletor.Common;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.ZLMBSD
{
    [GEPSTypeRegister(GEPSType.ModuleFrameType, Key = "TGEPSZLMBSDFrame", DisplayName = "质量目标设定 ")]
    public class GEPSZLMBSDFrame : GEPSModuleFrame, IGEPSModuleDetailPages
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.Panel pnlMaster;
        private Braletor.GEPS.Controls.GEPSGrid ggDWGC;
        private Braletor.GEPS.Data.GEPSDataSource dsDWGC;
        private DevExpress.XtraEditors.SplitterControl nsSplitter;
        private GSPTable tblDWGC;
        private GSPViewProviderItem vpiDWGC;
        private GEPSTabControl pcDetail;
        /// <summary>
        /// Cached delegate for the delete check, so that attach and detach are given the same
        /// handler instance.
        /// </summary>
        private Braletor.GSP.Core.TGSPBeforeDeleteRecordHandler _beforeZCZLMBDeleteHandler;
		/// <summary>
		/// Supplies the localized rsCannotDel message that is shown when a delete is refused.
		/// </summary>
		private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSZLMBSDFrame));



        public GEPSZLMBSDFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // The data source is opened first so the grid bound to it has rows when it becomes
            // active.
            this.dsDWGC.Active();

            this.ggDWGC.Active = true;
        }



        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Built only once, so reloading data reuses the same delegate rather than creating a
            // new one for each attach.
            if (_beforeZCZLMBDeleteHandler == null)
            {
                _beforeZCZLMBDeleteHandler = new TGSPBeforeDeleteRecordHandler(DoBeforeZCZLMBDelete);
            }
            // The trigger targets ZY_DWGC_HTZLMB from the business model, not the XM_DWGC table
            // shown in the grid.
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(this.BizModel.TableByName("ZY_DWGC_HTZLMB"), _beforeZCZLMBDeleteHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches the handler from the same table it was attached to, before the base class
            // detaches its own triggers.
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(this.BizModel.TableByName("ZY_DWGC_HTZLMB"), _beforeZCZLMBDeleteHandler,true);
            base.OnDetachTriggers();
        }
        /// <summary>
        /// Scans every row of ZL_DJPD_WBPDMX in the module for references to the record being
        /// deleted.
        /// </summary>
        private void DoBeforeZCZLMBDelete(IGSPRecord ARecord, ref bool ACanDelete)
        {
            // Starts as allowed, so only a matching row with filled data can turn it to false.
            ACanDelete = true;
            IGSPTable qltable = smModule.TableByName("ZL_DJPD_WBPDMX");
            for (int i = 0; i < qltable.RecordCount; i++)
            {
                IGSPRecord r = qltable.GetRecords(i);
                // For example, deleting the record with ID 5 checks each row whose ZCZLMBID is 5.
                if (r.GetAsInteger("ZCZLMBID") == ARecord.ID)
                {
                    // A match blocks the delete if any one of WBHJDJID, PDDW or PDRQ holds a
                    // value, and a prompt is shown for that row.
                    if (r.GetIsNull("WBHJDJID")==false||r.GetIsNull("PDDW")==false||r.GetIsNull("PDRQ")==false)
                    {
                        MsgBox.PromptDlg(resources.GetString("rsCannotDel"));
                        ACanDelete = false;
                    }
                }
            }
        }
        public override bool CanModify()
        {
            // Editing also needs a current row in the grid's data source, so an empty grid cannot
            // be modified.
            return base.CanModify() && (dsDWGC.CurrentRecord != null);
        }

        #region IGEPSModuleDetailPages 成员

        /// <summary>
        /// Exposes the bottom tab control as the host for the module's detail pages.
        /// </summary>
        public GEPSTabControl PageControl
        {
            get
            {
                return pcDetail;
            }
        }

        #endregion


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


#region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            pnlDetail = new System.Windows.Forms.Panel();
            pcDetail = new Braletor.GEPS.Controls.GEPSTabControl();
            pnlMaster = new System.Windows.Forms.Panel();
            ggDWGC = new Braletor.GEPS.Controls.GEPSGrid();
            dsDWGC = new Braletor.GEPS.Data.GEPSDataSource();
            vpiDWGC = new Braletor.GSP.WinForm.GSPViewProviderItem();
            tblDWGC = new Braletor.GSP.WinForm.GSPTable();
            nsSplitter = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).BeginInit();
            this.dkModule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pcDetail)).BeginInit();
            pnlMaster.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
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
            // pnlDetail
            // 
            pnlDetail.Controls.Add(pcDetail);
            pnlDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlDetail.Location = new System.Drawing.Point(0, 273);
            pnlDetail.Name = "pnlDetail";
            pnlDetail.Size = new System.Drawing.Size(766, 177);
            pnlDetail.TabIndex = 2;
            // 
            // pcDetail
            // 
            pcDetail.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            pcDetail.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            pcDetail.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            pcDetail.AppearancePage.Header.Options.UseBackColor = true;
            pcDetail.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            pcDetail.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            pcDetail.AppearancePage.HeaderActive.Options.UseBackColor = true;
            pcDetail.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            pcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            pcDetail.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Bottom;
			pcDetail.Location = new System.Drawing.Point(0, 0);
			pcDetail.Name = "pcDetail";
			pcDetail.PaintStyleName = "Flat";
            pcDetail.Size = new System.Drawing.Size(766, 177);
            pcDetail.TabIndex = 0;
            // 
            // pnlMaster
            // 
            pnlMaster.Controls.Add(ggDWGC);
            pnlMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMaster.Location = new System.Drawing.Point(0, 48);
            pnlMaster.Name = "pnlMaster";
            pnlMaster.Size = new System.Drawing.Size(766, 225);
            pnlMaster.TabIndex = 3;
            // 
            // ggDWGC
            // 
            this.ggDWGC.AutoClipbrd = true;
            this.ggDWGC.ConfigPath = null;
            this.ggDWGC.DataSource = this.dsDWGC;
            this.ggDWGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggDWGC.EnableExpr = null;
            this.ggDWGC.ExtendObject = null;
            this.ggDWGC.GridName = null;
            this.ggDWGC.imageList = null;
            this.ggDWGC.InLoadRowState = false;
            this.ggDWGC.Location = new System.Drawing.Point(0, 0);
            this.ggDWGC.Name = "ggDWGC";
            this.ggDWGC.Owner = this;
            this.ggDWGC.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.TableField;
            this.ggDWGC.PersistentValue = "DWGCXX.LEF";
            this.ggDWGC.ReadonlyExpr = null;
            this.ggDWGC.Size = new System.Drawing.Size(766, 225);
            this.ggDWGC.TabIndex = 0;
            this.ggDWGC.Text = "gepsGrid1";
            this.ggDWGC.VisibleExpr = null;
            // 
            // dsDWGC
            // 
            this.dsDWGC.Name = "dsDWGC";
            this.dsDWGC.Owner = this;
            this.dsDWGC.ViewProviders.Insert(0, this.vpiDWGC);
            // 
            // vpiDWGC
            // 
            this.vpiDWGC.Filter = "";
            this.vpiDWGC.ForeignKeyFieldName = "";
            this.vpiDWGC.MasterPrimaryKeyFieldName = "";
            this.vpiDWGC.Name = "vpiDWGC";
            this.vpiDWGC.Owner = this.dsDWGC.ViewProviders;
            this.vpiDWGC.ParentKeyFieldName = "";
            this.vpiDWGC.PrimaryKeyFieldName = "";
            this.vpiDWGC.ViewProvider = this.tblDWGC;
            // 
            // tblDWGC
            // 
            this.tblDWGC.Database = this.dbModule;
            this.tblDWGC.Name = "tblDWGC";
            this.tblDWGC.Owner = this;
            this.tblDWGC.TableName = "XM_DWGC";
            // 
            // nsSplitter
            // 
            this.nsSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nsSplitter.Location = new System.Drawing.Point(0, 267);
            this.nsSplitter.Name = "nsSplitter";
            this.nsSplitter.Size = new System.Drawing.Size(766, 6);
            this.nsSplitter.TabIndex = 4;
            this.nsSplitter.TabStop = false;
            // 
            // GEPSZLMBSDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nsSplitter);
            this.Controls.Add(pnlMaster);
            this.Controls.Add(pnlDetail);
            this.Name = "GEPSZLMBSDFrame";
            this.Controls.SetChildIndex(pnlDetail, 0);
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(pnlMaster, 0);
            this.Controls.SetChildIndex(this.nsSplitter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dkModule)).EndInit();
            this.dkModule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            pnlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pcDetail)).EndInit();
            pnlMaster.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion
    }
}
