/*
 * Shows a grid of module records on the left and hosts the frame of the selected module on the
 * right, and offers an "add all" action that runs automatic creation across every listed module
 * for one chosen year and month. Configuration supplies a comma-separated module order and whether
 * the add-all action is shown. After data loads, the list is sorted into that order and its first
 * record is made current. Changing the current record in dsModuleList closes the hosted frame and
 * shows the new one. Add-all asks for the period, runs the checks, then drives one temporary frame
 * per permitted module and reports the collected statuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Security;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.CBZ
{
    /// <summary>
    /// 带左边类别列表的成本账
    /// </summary>
    [GEPSTypeRegister("TGEPSCBZWithLBFrame", "带单据类别的成本账", GEPSType.客户端面板)]
    public class GEPSCBZWithLBFrame : GEPSModuleFrame
    {
        /// <summary>
        /// Save and cancel are hidden on this frame by setting their visibility expressions to the
        /// literal False.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            acSave.VisibleExpr = "False";
            acCancel.VisibleExpr = "False";
        }

        /// <summary>
        /// Holds the frame now docked in Panel2. ShowModule replaces it, and CloseModule sets it
        /// back to null once the frame agrees to close.
        /// </summary>
        private IGEPSFrame FModuleFrame;//子单据面板
        /// <summary>
        /// Comma-separated module codes read from config, for example "A,B,C". BuildIndex uses each
        /// code's position as its sort key.
        /// </summary>
        private string FModuleList;//单据排序模块列表
        /// <summary>
        /// Defaults to true when the NeedAddAll node is absent. SetAddAllState turns it into the
        /// visibility of acAddAll.
        /// </summary>
        private bool FNeedAddAll;//需要先提示统一新增

        public GEPSCBZWithLBFrame()
            : base()
        {
            this.InitializeComponent();
        }

        private void SetAddAllState()
        {
            if (FNeedAddAll)
            {
                acAddAll.VisibleExpr = "True";
                return;
            }
            acAddAll.VisibleExpr = "False";
        }

        /// <summary>
        /// 是否为手工模式。
        /// </summary>
        /// <returns></returns>
        private bool IsManualMode()
        {
            // An absent ManualMode setting yields an empty string, which is passed to
            // OrgOption.GetAsBoolean as is.
            string configManualMode = this.GetConfigStrVal("ManualMode", "");
            return OrgOption.GetAsBoolean(configManualMode);
        }

        /// <summary>
        /// 是否能够统一新建成本账
        /// </summary>
        /// <returns></returns>
        private bool CanAddAll(int nf, int yf)
        {
            // Manual mode skips the server query entirely. Otherwise CB_KFTHSDX must have rows.
            // Exactly one row passes alone, and two or more also need CZTJ rows. For example, 3
            // rows with an empty CZTJ shows a prompt and returns false.
            if (this.IsManualMode())
            {
                return true;
            }
            GEPSSubModel model = new GEPSSubModel();
            model.PersistentValue = "Module.CBZ.CheckCanAddAll";
            GEPSDBUtils.AddIntegerFilterParameter(model, "OrgID", base.ModuleContext.OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(model, "NF", nf, true);
            GEPSDBUtils.AddIntegerFilterParameter(model, "YF", yf, true);
            model.Active();
            IGSPTable tableByName = model.TableByName("CB_KFTHSDX", "");
            if (tableByName.RecordCount == 0)
            {
                MsgBox.PromptDlg("本项目不存在可分摊核算对象，因此无法统一新增");
                return false;
            }
            bool specifiedOrgComCBZ = tableByName.RecordCount == 1;
            bool resultCheck = model.TableByName("CZTJ", "").RecordCount > 0;
            bool canAdd = specifiedOrgComCBZ || resultCheck;
            if (canAdd)
            {
                return canAdd;
            }
            MsgBox.PromptDlg("本月产值统计未做，或者本月产值统计的预算未挂核算对象，因此无法统一新增");
            return false;
        }

        #region 界面控件数据处理

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            //界面信息
            ggModuleList.PersistentValue = GEPSClientUtils.GetConfigFile("MODULE.CBZ", "ModuleList.GSF");
            //数据
            FModuleList = GEPSClientUtils.ReadStrFromNode(this, this.ConfigNode, "ModuleList", "");
            FNeedAddAll = GEPSClientUtils.ReadBoolFromNode(this, this.ConfigNode, "NeedAddAll", true);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggModuleList.Active = true;
        }

        /// <summary>
        /// Gives each record a _SeqNo equal to its code's index in FModuleList, and unlisted codes
        /// all share modList.Count. Example: list "A,B" with records C, B, A gives 2, 1, 0, so the
        /// sorted order is A, B, C.
        /// </summary>
        private void BuildIndex()
        {
            //没有记录时，无需生成index
            if (tblModuleList.RecordCount == 0)
                return;

            //对模块列表按照指定顺序排序
            IGSPRecordList ModRecords = tblModuleList.CreateRecordList(" ", null);
            List<string> modList = new List<string>(FModuleList.Split(','));
            foreach (IGSPRecord modRecord in ModRecords)
            {
                string modCode = modRecord.GetAsString("ModuleCode");
                int index = modList.IndexOf(modCode);
                if (index < 0)
                {
                    //配置项中未包含在最后增加1个index既可以排序到最后
                    index = modList.Count;
                }
                // Sorting needs every record to carry _SeqNo, so this loop must finish before the
                // Sort call below.
                modRecord.SetAsInteger("_SeqNo", index);
            }
            tblModuleList.Sort("_SeqNo");
            //初始选中第一个
            dsModuleList.CurrentRecord = tblModuleList[0];
        }

        /// <summary>
        /// BuildIndex runs after the base load so that tblModuleList already holds its records;
        /// SetAddAllState then applies the config flag.
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            BuildIndex();
            SetAddAllState();
        }
        #endregion

        #region Module处理
        /// <summary>
        /// Removes only the first GEPSModuleFrame found in Panel2, disposes it, and then creates,
        /// docks and activates the frame for the record's ModuleCode.
        /// </summary>
        private void ShowModule(IGSPRecord AModuleRecord)
        {
            //第一步：获取模块信息
            string modCode = AModuleRecord.GetAsString("ModuleCode");

            //第二步：清除之前的模块
            spClient.Panel2.SuspendLayout();
            foreach (Control areaModuleCtrl in spClient.Panel2.Controls)
            {
                GEPSModuleFrame areaModFrame = areaModuleCtrl as GEPSModuleFrame;
                if (areaModFrame != null)
                {
                    spClient.Panel2.Controls.Remove(areaModFrame);
                    areaModFrame.Owner = null;
                    areaModFrame.Dispose();
                    break;
                }
            }

            //第三步：创建并加载新的模块
            FModuleFrame = GEPSModuleUtils.CreateModuleByModuleCode(this, modCode, base.ModuleContext, true);
            // The created frame is assumed to be a GEPSModuleFrame, because this cast throws for
            // any other type.
            GEPSModuleFrame modFrame = (GEPSModuleFrame)FModuleFrame;
            //面板设置并加载配置
            modFrame.Owner = this;
            modFrame.Parent = spClient.Panel2;
            modFrame.Dock = DockStyle.Fill;
            spClient.Panel2.Controls.Add(modFrame);
            modFrame.BringToFront();
            spClient.Panel2.ResumeLayout();
            // A frame that is already active is rebuilt rather than activated a second time.
            if (modFrame.Actived)
            {
                modFrame.Rebuild();
                return;
            }
            modFrame.Active();
        }

        /// <summary>
        /// Returns false both when no frame is hosted and when the frame refuses to close, so
        /// callers must check FModuleFrame themselves to tell these cases apart.
        /// </summary>
        private bool CloseModule()
        {
            if (FModuleFrame != null)
            {
                if (FModuleFrame.CanClose())
                {
                    FModuleFrame.Close();
                    FModuleFrame = null;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Manual mode bypasses the check. Otherwise the result comes from GEPSCheckCBKMGJForm for
        /// this org and period.
        /// </summary>
        protected virtual bool CheckCBKMGJ(int AYear, int AMonth)
        {
            if (this.IsManualMode())
            {
                return true;
            }
            return GEPSCheckCBKMGJForm.Execute(base.Module, AYear, AMonth, base.ModuleContext.OrgID, this.GetCheckKMGJSubModelID(), null);
        }
        private string GetCheckKMGJSubModelID()
        {
            // Without a CheckCBKMGJSubModelID setting, the id defaults to ConfigPath followed by
            // ".CheckCBKMGJ".
            return base.GetConfigStrVal("CheckCBKMGJSubModelID", string.Concat(new object[] { base.ConfigPath, ".", "CheckCBKMGJ" }));
        }
        #region 界面事件处理

        //统一新增成本账
        private void acAddAll_Executing(object sender, EventArgs e)
        {
            IGSPRecord editRecord;
            // If the period dialog is dismissed, the method simply returns; only failed checks
            // call base.Cancel.
            if (!GetZQ(out editRecord))
            {
                return;
            }
            int nf = editRecord.GetAsInteger("NF");
            int yf = editRecord.GetAsInteger("YF");
            if (!CanAddAll(nf, yf))
            {
                base.Cancel();
                return;
            }
            if (!this.CheckCBKMGJ(nf, yf))
            {
                base.Cancel();
                return;
            }
            //循环所有的单据，新增成本账
            IGSPRecordList ModuleRecords = dsModuleList.ViewProviders[0].View.CreateRecordList("", null);
            List<GEPSCBZAddAllStatus> Statuses = new List<GEPSCBZAddAllStatus>();
            foreach (IGSPRecord modRecord in ModuleRecords)
            {
                string modCode = modRecord.GetAsString("ModuleCode");
                // Modules without add rights are skipped and contribute no status to the summary.
                bool canCreate = GEPSRightCalculator.Instance.CanOperate(modCode, GEPSOperateType.Add, null, null, base.ModuleContext, false, false);
                if (canCreate)
                {
                    // Each temporary frame is created with false as the last argument and is
                    // separate from FModuleFrame. IsAutoNewTZ is set before Active so that
                    // activation sees it.
                    IGEPSFrame modFrame = GEPSModuleUtils.CreateModuleByModuleCode(this, modCode, base.ModuleContext, false);
                    GEPSModuleFrame ModuleFrame = (GEPSModuleFrame)modFrame;
                    try
                    {
                        ModuleFrame.Owner = this;
                        ICBZProxy proxy = (ICBZProxy)ModuleFrame;
                        proxy.IsAutoNewTZ = true;
                        ModuleFrame.Active();
                        GEPSCBZAddAllStatus loopStatus = proxy.AutoNewTZ(nf, yf);
                        Statuses.Add(loopStatus);
                        // Close runs only when AutoNewTZ returns normally. The finally block
                        // disposes the frame even if an exception occurs.
                        ModuleFrame.Close();
                    }
                    finally
                    {
                        if (ModuleFrame != null)
                            ModuleFrame.Dispose();
                    }
                }
            }
            // One combined message is shown after all modules are processed, and then the list is
            // refreshed.
            GEPSCBZAddAllStatus.ShowMessage(Statuses);
            this.DoRefresh();
        }

        private bool GetZQ(out IGSPRecord editRecord)
        {
            // The period comes from the first ZQ record. The editor edits that record in place, so
            // the caller reads NF and YF from it afterwards.
            editRecord = this.BizModel.TableByName("ZQ", "")[0];
            using (GEPSEditor editor = GEPSEditor.CreateEditor(Module,this,"edtrSelectCycle",null)){
                if (editor != null)
                {
                    ((GEPSModifyFieldEditor)editor).EditRecord = editRecord;
                    return editor.Activate();
                }
            }
            return false;
        }
        
        //ModuleList
        private void dsModuleList_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // If the hosted frame refuses to close, the newly selected module is not shown and the
            // old frame stays in place.
            bool okClose = true;
            if (FModuleFrame != null)
            {
                okClose = this.CloseModule();
            }
            if (okClose)
            {
                this.ShowModule(e.Record);
            }
        }
        #endregion
        #endregion

        #region 组件设计器生成的代码

        private IContainer components;
        private SplitContainer spClient;
        private GSPDBGrid ggModuleList;
        private GEPSTable tblModuleList;
        private GEPSDataSource dsModuleList;
        private GSPViewProviderItem vpiModuleList;
        private C1CommandLink c1CLAddAll;
        private C1Command c1AddAll;
        protected GSPAction acAddAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the module grid in Panel1 and leaves Panel2 for ShowModule. It binds ggModuleList
        /// to dsModuleList, then vpiModuleList, then tblModuleList (table ModuleList), and wires
        /// the RecordChanged and acAddAll.Executing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GEPSCBZWithLBFrame));
            this.spClient = new SplitContainer();
            this.ggModuleList = new GSPDBGrid();
            this.dsModuleList = new GEPSDataSource();
            this.vpiModuleList = new GSPViewProviderItem();
            this.tblModuleList = new GEPSTable();
            this.c1CLAddAll = new C1CommandLink();
            this.c1AddAll = new C1Command();
            this.acAddAll = new GSPAction();
            ((ISupportInitialize)this.c1CommandHolder1).BeginInit();
            ((ISupportInitialize)this.dkModule).BeginInit();
            this.dkModule.SuspendLayout();
            ((ISupportInitialize)this.alModule).BeginInit();
            this.spClient.Panel1.SuspendLayout();
            this.spClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbModule
            // 
            this.tbModule.Border.BottomEdge = false;
            this.tbModule.Border.LeftEdge = false;
            this.tbModule.Border.RightEdge = false;
            this.tbModule.Border.TopEdge = false;
            this.tbModule.Border.Width = 0;
            this.tbModule.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CLAddAll,
            this.tbnUndo,
            this.tbnRedo,
            this.tbnSave,
            this.tbnCancel,
            this.tbnRefresh,
            this.tbnFlow,
            this.c1tbxsOrgFlow,
            this.c1tbxiDistribute,
            this.tbnReport,
            this.tbnClose,
            this.c1CommandLinkExportAll});
            this.tbModule.Margin = new Padding(2, 0, 2, 0);
            this.tbModule.Size = new Size(757, 24);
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
            this.c1CommandHolder1.Commands.Add(this.c1AddAll);
            // 
            // toolbar links
            // 
            this.tbnUndo.SortOrder = 1;
            this.tbnRedo.SortOrder = 2;
            this.tbnSave.SortOrder = 3;
            this.tbnCancel.SortOrder = 4;
            this.tbnRefresh.SortOrder = 5;
            this.tbnFlow.SortOrder = 6;
            this.c1tbxsOrgFlow.SortOrder = 7;
            this.tbnReport.SortOrder = 9;
            this.tbnClose.SortOrder = 10;
            this.c1tbxiDistribute.SortOrder = 8;
            // 
            // dkModule
            // 
            this.dkModule.Margin = new Padding(2, 2, 2, 2);
            this.dkModule.Size = new Size(766, 48);
            // 
            // tbOrgFilter
            // 
            this.tbOrgFilter.Border.BottomEdge = false;
            this.tbOrgFilter.Border.LeftEdge = false;
            this.tbOrgFilter.Border.RightEdge = false;
            this.tbOrgFilter.Border.TopEdge = false;
            this.tbOrgFilter.Border.Width = 0;
            this.tbOrgFilter.Margin = new Padding(2, 0, 2, 0);
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acAddAll);
            // 
            // ccmExportAll
            // 
            this.ccmExportAll.Text = "导出Excel";
            // 
            // c1CommandLinkExportAll
            // 
            this.c1CommandLinkExportAll.SortOrder = 11;
            // 
            // c1commandReport
            // 
            this.c1commandReport.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnDesign});
            // 
            // c1commandFlowMenu
            // 
            this.c1commandFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.tbnFlowStart,
            this.tbnFlowProcess,
            this.tbnFlowRollback,
            this.tbnFlowMonitor,
            this.tbnFlowHistory});
            // 
            // c1DistributeFlowMenu
            // 
            this.c1DistributeFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkDistribute,
            this.c1lCancelDistribute,
            this.c1CommandLinkDistributeHistory});
            // 
            // c1commandReportFlowMenu
            // 
            this.c1commandReportFlowMenu.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1tbxReportNext,
            this.c1tbxReject,
            this.c1CommandLinkBatchReportNext,
            this.c1CommandLinkBatchReject,
            this.c1tbxSetReportRelation,
            this.c1tbxReportHistory});
            // 
            // spClient
            // 
            this.spClient.Dock = DockStyle.Fill;
            this.spClient.Location = new Point(0, 48);
            this.spClient.Name = "spClient";
            this.spClient.Panel1.Controls.Add(this.ggModuleList);
            this.spClient.Size = new Size(766, 402);
            this.spClient.SplitterDistance = 133;
            this.spClient.TabIndex = 3;
            // 
            // ggModuleList
            // 
            this.ggModuleList.DataSource = this.dsModuleList;
            this.ggModuleList.Dock = DockStyle.Fill;
            this.ggModuleList.EnableExpr = null;
            this.ggModuleList.imageList = null;
            this.ggModuleList.InLoadRowState = false;
            this.ggModuleList.Location = new Point(0, 0);
            this.ggModuleList.Name = "ggModuleList";
            this.ggModuleList.Owner = this;
            this.ggModuleList.PersistentStyle = PersistentStyle.File;
            this.ggModuleList.PersistentValue = "ModuleList.GSF";
            this.ggModuleList.ReadonlyExpr = null;
            this.ggModuleList.Size = new Size(133, 402);
            this.ggModuleList.TabIndex = 0;
            this.ggModuleList.VisibleExpr = null;
            // 
            // dsModuleList
            // 
            this.dsModuleList.Name = "dsModuleList";
            this.dsModuleList.Owner = this;
            this.dsModuleList.ViewProviders.Insert(0, this.vpiModuleList);
            this.dsModuleList.RecordChanged += new RecordChangeEventHandler(this.dsModuleList_RecordChanged);
            // 
            // vpiModuleList
            // 
            this.vpiModuleList.Filter = "";
            this.vpiModuleList.ForeignKeyFieldName = "";
            this.vpiModuleList.MasterPrimaryKeyFieldName = "";
            this.vpiModuleList.Name = "vpiModuleList";
            this.vpiModuleList.Owner = this.dsModuleList.ViewProviders;
            this.vpiModuleList.ParentKeyFieldName = "";
            this.vpiModuleList.PrimaryKeyFieldName = "";
            this.vpiModuleList.ViewProvider = this.tblModuleList;
            // 
            // tblModuleList
            // 
            this.tblModuleList.Database = this.dbModule;
            this.tblModuleList.Name = "gepsTable1";
            this.tblModuleList.Owner = this;
            this.tblModuleList.TableName = "ModuleList";
            // 
            // c1CLAddAll
            // 
            this.c1CLAddAll.ButtonLook = ButtonLookFlags.Text | ButtonLookFlags.Image;
            this.c1CLAddAll.Command = this.c1AddAll;
            // 
            // c1AddAll
            // 
            this.alModule.SetAction(this.c1AddAll, this.acAddAll);
            this.c1AddAll.Image = (Image)resources.GetObject("c1AddAll.Image");
            this.c1AddAll.Name = "c1AddAll";
            this.c1AddAll.Text = "统一新增";
            // 
            // acAddAll
            // 
            this.acAddAll.AutoExecuteTarget = false;
            this.acAddAll.EnableExpr = null;
            this.acAddAll.Image = (Image)resources.GetObject("acAddAll.Image");
            this.acAddAll.ImageIndex = 6;
            this.acAddAll.Name = "acAddAll";
            this.acAddAll.Owner = this;
            this.acAddAll.Text = "统一新增";
            this.acAddAll.VisibleExpr = null;
            this.acAddAll.Executing += new EventHandler(this.acAddAll_Executing);
            // 
            // GEPSCBZWithLBFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.spClient);
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "GEPSCBZWithLBFrame";
            this.Controls.SetChildIndex(this.dkModule, 0);
            this.Controls.SetChildIndex(this.spClient, 0);
            ((ISupportInitialize)this.c1CommandHolder1).EndInit();
            ((ISupportInitialize)this.dkModule).EndInit();
            this.dkModule.ResumeLayout(false);
            ((ISupportInitialize)this.alModule).EndInit();
            this.spClient.Panel1.ResumeLayout(false);
            this.spClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
