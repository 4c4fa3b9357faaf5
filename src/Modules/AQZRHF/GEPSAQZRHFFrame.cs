/*
 * A module frame that shows AQ_ZRHF records in a left-hand grid beside a detail frame, with
 * toolbar actions to pick a JCGF and to delete rows. Picking opens an editor over the AQ_ZRHF
 * view, and a before-insert trigger rejects a JCGFID that is already present. After an AQ_ZRHF
 * insert, the chosen JCGF's AQ_JCGF_JCX rows are copied into AQ_ZRHF_JCX in one batch. A second
 * trigger, on the detail frame's JCX table, copies matching AQ_JCGF_JCXM rows into AQ_ZRHF_JCXM
 * for each inserted JCX record. Triggers are attached after data loads and removed in
 * OnDetachTriggers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Modules.AQZRHF
{
    [GEPSTypeRegister("TGEPSAQZRHFFrame", "单据", GEPSType.gtFrame)]
    public class GEPSAQZRHFFrame : GEPSModuleFrame
    {
        /// <summary>
        /// Handler wrappers are built once in the constructor and kept in fields, so Detach is
        /// given the same instances that Attach received.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertZRHFJCXHandler;
        private TGSPAfterInsertRecordHandler _afterInsertZRHFHandler;
        private TGSPBeforeInsertRecordHandler _beforeSelectJCGF;
        private IContainer components;
        private GSPAction acSelectJCGF;
        private GEPSGridDeleteAction acDeleteJCGF;
        private C1CommandLink tbnSelectJCGF;
        private C1Command c1commandSelectJCGF;
        private C1CommandLink tbnDeleteJCGF;
        private C1Command c1commandDeleteJCGF;
        private GSPTable tblZRHF;
        private GEPSDataSource dsZRHF;
        private GSPViewProviderItem vpiZRHF;
        private GEPSAQZRHFDetailFrame AQZRHFDetailFrame;
        private SplitterControl splitterControl1;
        private GEPSGrid ggJCGF;

        /// <summary>
        /// 构造函数，完成事件的初始化等工作
        /// </summary>
        public GEPSAQZRHFFrame()
        {
            InitializeComponent();

            this._afterInsertZRHFJCXHandler = new TGSPAfterInsertRecordHandler(new GSPAfterInsertRecordEvent(OnAfterInsertZRHFJCX));
            this._afterInsertZRHFHandler = new TGSPAfterInsertRecordHandler(new GSPAfterInsertRecordEvent(OnAfterInsertZRHF));
            this._beforeSelectJCGF = new TGSPBeforeInsertRecordHandler(new GSPBeforeInsertRecordEvent(OnBeforeSelectJCGF));
        }

        /// <summary>
        /// 记录插入后事件处理（选择规范后，生成检查细则记录）
        /// </summary>
        protected void OnAfterInsertZRHF(IGSPRecord ARecord)
        {
            // Finds the newly inserted row again by its ZRHFID and stamps JGID with the current
            // organization ID.
            BizDB.TableByName("AQ_ZRHF").Locate("ZRHFID", ARecord.ID).SetAsInteger("JGID", ModuleContext.OrgID);
            int vZRHFID = ARecord.ID;
            IGSPRecordList vJCXList = GEPSUtils.CreateRecordList();
            int vJCGFID = ARecord.GetAsInteger("JCGFID");
            IGSPTable vJCGF_JCXTable = BizDB.TableByName("AQ_JCGF_JCX");
            IGSPTable vZRHF_JCXTable = BizDB.TableByName("AQ_ZRHF_JCX");
            // The filter is built from an integer. For example, JCGFID 5 gives "JCGFID = 5", which
            // loads every JCX template row of the chosen JCGF.
            IGSPRecordList vRLJCGF_JCX = vJCGF_JCXTable.CreateRecordList(string.Format("JCGFID = {0}", vJCGFID), null);
            for (int i = 0; i < vRLJCGF_JCX.Count; i++)
            {
                // Each new row copies the template's own ID and its parent ID, so the hierarchy of
                // checklist rows is kept, and links to the parent ZRHF record.
                IGSPRecord vRecord = vZRHF_JCXTable.NewRecord();
                vRecord.SetAsInteger("JCGFJCXID", vRLJCGF_JCX[i].GetAsInteger("JCGFJCXID"));
                vRecord.SetAsInteger("JCGFJCXPID", vRLJCGF_JCX[i].GetAsInteger("JCGFJCXPID"));
                vRecord.SetAsInteger("ZRHFID", vZRHFID);
                vJCXList.Add(vRecord);
            }
            // The batch insert is skipped when the chosen JCGF has no JCX template rows.
            if (vJCXList.Count > 0)
            {
                BizModel.ModelIntf.BatchInsertRecord(vJCXList, null);
            }
        }

        /// <summary>
        /// 检查细则记录插入后事件处理（选择规范后，生成检查记录）
        /// </summary>
        protected void OnAfterInsertZRHFJCX(IGSPRecord ARecord)
        {
            IGSPTable vJCGF_JCXMTable = BizDB.TableByName("AQ_JCGF_JCXM");
            IGSPTable vZRHF_JCXMTable = BizDB.TableByName("AQ_ZRHF_JCXM");
            // Same pattern one level down: loads the JCXM template rows that belong to the
            // JCGFJCXID of the JCX record just inserted.
            IGSPRecordList vRLJCGFJCXM = vJCGF_JCXMTable.CreateRecordList(string.Format("JCGFJCXID = {0}", ARecord.GetAsInteger("JCGFJCXID")), null);
            IGSPRecordList vDetails = GEPSUtils.CreateRecordList();
            for (int h = 0; h < vRLJCGFJCXM.Count; h++)
            {
                IGSPRecord vRecord = vZRHF_JCXMTable.NewRecord();
                vRecord.SetAsInteger("JCGFJCXMID", vRLJCGFJCXM[h].GetAsInteger("JCGFJCXMID"));
                // ARecord.ID is the new ZRHF_JCX row's own ID, which becomes the parent key of
                // each JCXM row.
                vRecord.SetAsInteger("ZRHFJCXID", ARecord.ID);
                vDetails.Add(vRecord);
            }
            if (vDetails.Count > 0)
            {
                BizModel.ModelIntf.BatchInsertRecord(vDetails, null);
            }
        }

        /// <summary>
        /// 选择规范时判断该规范是否已存在
        /// </summary>
        protected void OnBeforeSelectJCGF(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // ARecord is the candidate row. Any existing AQ_ZRHF record with the same JCGFID
            // blocks the insert.
            IGSPRecord vRecord = BizDB.TableByName("AQ_ZRHF").Locate("JCGFID", ARecord.GetAsInteger("JCGFID"));
            // When a duplicate is found, ACanInsert becomes false, the insert is cancelled, and
            // the prompt names the JCGF by its MC field.
            ACanInsert = (vRecord == null);
            if (!ACanInsert)
            {
                MsgBox.PromptDlg(string.Format("检查规范:{0}已经存在,不能重复！", ARecord.GetAsString("MC")));
            }
        }

        /// <summary>
        /// 卸载触发器
        /// </summary>
        protected override void OnDetachTriggers()
        {
            // Removes the three handlers added in OnAfterLoadData, passing the stored instances,
            // before base teardown runs.
            TriggerInstaller.DetachAfterInsertRecordTrigger(AQZRHFDetailFrame.JCXTable, _afterInsertZRHFJCXHandler, true);
            TriggerInstaller.DetachAfterInsertRecordTrigger(tblZRHF.TableIntf, _afterInsertZRHFHandler, true);
            TriggerInstaller.DetachBeforeInsertRecordTrigger(tblZRHF.TableIntf, _beforeSelectJCGF, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// 加载触发器
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();           
            // The handlers are attached only after base.OnAfterLoadData returns, so they are in
            // place once the data has loaded.
            TriggerInstaller.AttachAfterInsertRecordTrigger(AQZRHFDetailFrame.JCXTable, _afterInsertZRHFJCXHandler, true, true);
            TriggerInstaller.AttachAfterInsertRecordTrigger(tblZRHF.TableIntf, _afterInsertZRHFHandler, true, true);
            TriggerInstaller.AttachBeforeInsertRecordTrigger(tblZRHF.TableIntf, _beforeSelectJCGF, true, true);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // The grid is activated after the base class has loaded the module data.
            ggJCGF.Active = true;
        }

        /// <summary>
        /// 选择规范
        /// </summary>
        private void acSelectJCGFExecute(object sender, EventArgs e)
        {
            // Rows picked in the edtrSelectJCGF editor are inserted through tblZRHF's view, so
            // they pass the duplicate check and the after-insert copying. The using block disposes
            // the editor once Activate returns.
            using (GEPSEditor vEditor = GEPSEditor.CreateEditor(this, this, "edtrSelectJCGF", tblZRHF.ViewIntf))
            {
                vEditor.Activate();
            }
        }

        /// <summary>
        /// <see cref="Form.Dispose(bool)"/>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSAQZRHFFrame));
            this.acSelectJCGF = new GSPAction();
            this.acDeleteJCGF = new GEPSGridDeleteAction();
            this.ggJCGF = new GEPSGrid();
            this.dsZRHF = new GEPSDataSource();
            this.vpiZRHF = new GSPViewProviderItem();
            this.tblZRHF = new GSPTable();
            this.tbnSelectJCGF = new C1CommandLink();
            this.c1commandSelectJCGF = new C1Command();
            this.tbnDeleteJCGF = new C1CommandLink();
            this.c1commandDeleteJCGF = new C1Command();
            this.splitterControl1 = new SplitterControl();
            this.AQZRHFDetailFrame = new GEPSAQZRHFDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.Windows.Forms.Control)this).SuspendLayout();
            // 
            // acReport
            // 
            ((Braletor.GSP.WinForm.Actions.Action)this.acReport).Visible = false;
            // 
            // tbModule
            // 
            ((C1ToolBar)this.tbModule).CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
{
    this.tbnSelectJCGF,
    this.tbnDeleteJCGF,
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
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandUndo);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandRedo);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandSave);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandCancel);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandRefresh);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandFlowMenu);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandFlowStart);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandFlowNext);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandFlowRollBack);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandFlowMonitor);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandFlowHistory);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandReportFlowMenu);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandDistribute);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandReport);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandDesign);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandReportNext);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandReject);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandSetReportRelatoin);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandReportHistory);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandClose);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1BatchReportNext);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1BatchReject);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1DistributeFlowMenu);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1Distribute);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1CancelDistribute);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1DistributeHistory);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandSelectJCGF);
            ((System.Collections.ArrayList)this.c1CommandHolder1.Commands).Add(this.c1commandDeleteJCGF);
            // 
            // tbnUndo
            // 
            this.tbnUndo.SortOrder = 2;
            // 
            // tbnRedo
            // 
            this.tbnRedo.SortOrder = 3;
            // 
            // tbnSave
            // 
            this.tbnSave.SortOrder = 4;
            // 
            // tbnCancel
            // 
            this.tbnCancel.SortOrder = 5;
            // 
            // tbnRefresh
            // 
            this.tbnRefresh.SortOrder = 6;
            // 
            // tbnFlow
            // 
            this.tbnFlow.SortOrder = 7;
            // 
            // c1tbxsOrgFlow
            // 
            this.c1tbxsOrgFlow.SortOrder = 8;
            // 
            // tbnReport
            // 
            this.tbnReport.SortOrder = 10;
            // 
            // tbnClose
            // 
            this.tbnClose.SortOrder = 11;
            // 
            // c1tbxiDistribute
            // 
            this.c1tbxiDistribute.SortOrder = 9;
            // 
            // alModule
            // 
            this.alModule.SetAction(this.c1CancelDistribute, this.acCancelDistribute);
            this.alModule.SetAction(this.c1commandReportFlowMenu, this.acReportFlowMenu);
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
{
    this.c1tbxReportNext,
    this.c1tbxReject,
    this.c1CommandLinkBatchReportNext,
    this.c1CommandLinkBatchReject,
    this.c1tbxSetReportRelation,
    this.c1tbxReportHistory});
            this.alModule.SetAction(this.c1DistributeFlowMenu, this.acDistributeFlowMenu);
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
{
    this.c1CommandLinkDistribute,
    this.c1lCancelDistribute,
    this.c1CommandLinkDistributeHistory});
            this.alModule.SetAction(this.c1Distribute, this.acDistribute);
            this.alModule.SetAction(this.c1DistributeHistory, this.acDistributeHistory);
            this.alModule.SetAction(this.c1BatchReportNext, this.acBatchReportNext);
            this.alModule.SetAction(this.c1BatchReject, this.acBatchReject);
            this.alModule.SetAction(this.c1commandDistribute, this.acDistributeFlowMenu);
            this.alModule.SetAction(this.c1commandReportNext, this.acReportNext);
            this.alModule.SetAction(this.c1commandUndo, this.acUndo);
            this.alModule.SetAction(this.c1commandRedo, this.acRedo);
            this.alModule.SetAction(this.c1commandSave, this.acSave);
            this.alModule.SetAction(this.c1commandCancel, this.acCancel);
            this.alModule.SetAction(this.c1commandRefresh, this.acRefresh);
            this.alModule.SetAction(this.c1commandFlowMenu, this.acFlowMenu);
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
{
    this.tbnFlowStart,
    this.tbnFlowProcess,
    this.tbnFlowRollback,
    this.tbnFlowMonitor,
    this.tbnFlowHistory});
            this.alModule.SetAction(this.c1commandFlowStart, this.acFlowStart);
            this.alModule.SetAction(this.c1commandFlowNext, this.acFlowNext);
            this.alModule.SetAction(this.c1commandFlowRollBack, this.acFlowRollBack);
            this.alModule.SetAction(this.c1commandFlowMonitor, this.acFlowMonitor);
            this.alModule.SetAction(this.c1commandFlowHistory, this.acFlowHistory);
            this.alModule.SetAction(this.c1commandReject, this.acReject);
            this.alModule.SetAction(this.c1commandSetReportRelatoin, this.acSetReportRelatoin);
            this.alModule.SetAction(this.c1commandReportHistory, this.acReportHistory);
            this.alModule.SetAction(this.c1commandReport, this.acReport);
            this.c1commandReport.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[]
{
    this.tbnDesign});
            this.alModule.SetAction(this.c1commandDesign, this.acDesign);
            this.alModule.SetAction(this.c1commandClose, this.acClose);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acSelectJCGF);
            this.alModule.Actions.Add(this.acDeleteJCGF);
            // 
            // acSelectJCGF
            // 
            this.acSelectJCGF.EnableExpr = "@dsModule.CanAdd";
            this.acSelectJCGF.Image = ((Image)(resources.GetObject("acSelectJCGF.Image")));
            this.acSelectJCGF.ImageIndex = 6;
            this.acSelectJCGF.Name = "acSelectJCGF";
            this.acSelectJCGF.Owner = this;
            this.acSelectJCGF.Text = "选择规范";
            this.acSelectJCGF.VisibleExpr = null;
            this.acSelectJCGF.Executing += new EventHandler(this.acSelectJCGFExecute);
            // 
            // acDeleteJCGF
            // 
            this.acDeleteJCGF.CheckExpr = null;
            this.acDeleteJCGF.ConfirmMsg = "确实要删除选中记录吗";
            this.acDeleteJCGF.ConfirmNoneMsg = null;
            this.acDeleteJCGF.ConfirmPartMsg = null;
            this.acDeleteJCGF.EnableExpr = "@dsModule.CanDelete";
            this.acDeleteJCGF.Grid = this.ggJCGF;
            this.acDeleteJCGF.Image = ((Image)(resources.GetObject("acDeleteJCGF.Image")));
            this.acDeleteJCGF.ImageIndex = 7;
            this.acDeleteJCGF.Name = "acDeleteJCGF";
            this.acDeleteJCGF.Owner = this;
            this.acDeleteJCGF.Text = "删除规范";
            this.acDeleteJCGF.VisibleExpr = null;
            // 
            // ggJCGF
            // 
            this.ggJCGF.AutoClipbrd = true;
            this.ggJCGF.ConfigPath = null;
            this.ggJCGF.DataSource = this.dsZRHF;
            this.ggJCGF.Dock = DockStyle.Left;
            this.ggJCGF.EnableExpr = null;
            this.ggJCGF.GridName = null;
            this.ggJCGF.imageList = null;
            this.ggJCGF.InLoadRowState = false;
            this.ggJCGF.Location = new Point(0, 48);
            this.ggJCGF.Name = "ggJCGF";
            this.ggJCGF.Owner = this;
            this.ggJCGF.PersistentStyle = PersistentStyle.gpPersistentAndCustomizable;
            this.ggJCGF.PersistentValue = "JCGF.GSF";
            this.ggJCGF.ReadonlyExpr = null;
            this.ggJCGF.Size = new Size(220, 402);
            this.ggJCGF.TabIndex = 2;
            this.ggJCGF.Text = "ggJCGF";
            this.ggJCGF.VisibleExpr = null;
            // 
            // dsZRHF
            // 
            this.dsZRHF.Name = "dsZRHF";
            this.dsZRHF.Owner = this;
            this.dsZRHF.ViewProviders.Insert(0, this.vpiZRHF);
            // 
            // vpiZRHF
            // 
            this.vpiZRHF.Filter = "";
            this.vpiZRHF.ForeignKeyFieldName = "";
            this.vpiZRHF.MasterPrimaryKeyFieldName = "";
            this.vpiZRHF.Name = "vpiZRHF";
            this.vpiZRHF.Owner = this.dsZRHF.ViewProviders;
            this.vpiZRHF.ParentKeyFieldName = "";
            this.vpiZRHF.PrimaryKeyFieldName = "";
            this.vpiZRHF.ViewProvider = this.tblZRHF;
            // 
            // tblZRHF
            // 
            this.tblZRHF.Database = dbModule;
            this.tblZRHF.Name = "tblZRHF";
            this.tblZRHF.Owner = this;
            this.tblZRHF.TableName = "AQ_ZRHF";
            // 
            // tbnSelectJCGF
            // 
            this.tbnSelectJCGF.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.tbnSelectJCGF.Command = this.c1commandSelectJCGF;
            // 
            // c1commandSelectJCGF
            // 
            this.alModule.SetAction(this.c1commandSelectJCGF, this.acSelectJCGF);
            this.c1commandSelectJCGF.Image = ((Image)(resources.GetObject("c1commandSelectJCGF.Image")));
            this.c1commandSelectJCGF.Name = "c1commandSelectJCGF";
            this.c1commandSelectJCGF.Text = "选择规范";
            // 
            // tbnDeleteJCGF
            // 
            this.tbnDeleteJCGF.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.tbnDeleteJCGF.Command = this.c1commandDeleteJCGF;
            this.tbnDeleteJCGF.SortOrder = 1;
            // 
            // c1commandDeleteJCGF
            // 
            this.alModule.SetAction(this.c1commandDeleteJCGF, this.acDeleteJCGF);
            this.c1commandDeleteJCGF.Image = ((Image)(resources.GetObject("c1commandDeleteJCGF.Image")));
            this.c1commandDeleteJCGF.Name = "c1commandDeleteJCGF";
            this.c1commandDeleteJCGF.Text = "删除规范";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new Point(220, 48);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new Size(6, 402);
            this.splitterControl1.TabIndex = 3;
            this.splitterControl1.TabStop = false;
            // 
            // AQZRHFDetailFrame
            // 
            this.AQZRHFDetailFrame.Caption = null;
            this.AQZRHFDetailFrame.ConfigPath = null;
            this.AQZRHFDetailFrame.Dock = DockStyle.Fill;
            this.AQZRHFDetailFrame.Location = new Point(226, 48);
            this.AQZRHFDetailFrame.Name = "AQZRHFDetailFrame";
            this.AQZRHFDetailFrame.Owner = this;
            this.AQZRHFDetailFrame.Size = new Size(540, 402);
            this.AQZRHFDetailFrame.TabIndex = 4;
            // 
            // GEPSAQZRHFFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.Controls.Add(this.AQZRHFDetailFrame);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.ggJCGF);
            this.Name = "GEPSAQZRHFFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.ggJCGF, 0);
            this.Controls.SetChildIndex(this.splitterControl1, 0);
            this.Controls.SetChildIndex(this.AQZRHFDetailFrame, 0);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.Windows.Forms.Control)this).ResumeLayout(false);

        }
    }
}
