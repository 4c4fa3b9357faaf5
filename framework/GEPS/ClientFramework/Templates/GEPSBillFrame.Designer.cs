using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.ClientFramework.Templates
{
    partial class GEPSBillFrame
    {
        private IContainer components;

        // Data: module model, its database, the bill list table, its data source, the module state source.
        public GEPSSubModel smModule;
        public GEPSSubModel smReportData;
        public GSPDatabase dbModule;
        public GSPTable tblBillList;
        public GSPTable tblXTDJ;
        public GEPSDataSource dsBillList;
        public GSPViewProviderItem vpiBillList;
        public GEPSDataSource dsModule;
        public GSPDBStreamCommandLog clModule;

        // Layout: toolbar dock on top, list/bill tabs over the detail tabs.
        public GEPSToolbarDock dkModule;
        public GEPSToolBar tbModule;
        public C1ToolBar tbOrgFilter;
        public SplitContainerControl spStrech;
        public TabControl wpWorkSpace;
        public TabPage tsBillList;
        public TabPage tsBillInfo;
        public GEPSGrid ggBillList;
        public Panel pnlBillHeader;
        public Panel pnlBillTitle;
        public Label lblBillState;
        public GEPSRecordGrid grgBillInfo;
        public GEPSTabControl pcBillDetail;

        // Actions and the commands they run on.
        public ActionList alModule;
        public C1CommandHolder c1CommandHolder1;
        public GSPInsertAction acNew;
        public GSPAction acDelete, acSave, acCancel, acClose, acRefresh, acUndo, acRedo, acSwitch, acExportExcel;
        public GSPFirstAction acFirst;
        public GSPPriorAction acPrior;
        public GSPNextAction acNext;
        public GSPLastAction acLast;
        public GSPAction acFlowMenu, acFlowStart, acFlowNext, acFlowRollBack, acFlowMonitor, acFlowHistory;
        public GSPAction acReportFlowMenu, acReportNext, acReject, acBatchReportNext, acBatchReject, acSetReportRelatoin, acReportHistory;
        public GSPAction acDistributeFlowMenu, acDistribute, acCancelDistribute, acDistributeHistory, acReport, acDesign;
        public C1Command c1commandNew, c1CommandDelete, c1commandSave, c1commandCancel, c1commandClose, c1commandRefresh;
        public C1Command c1commandUndo, c1commandRedo, c1CommandSwitch, c1CommandacExportExcel, c1ExportExcel, c1CommandExport, ccmExportAll;
        public C1Command c1CommandFirst, c1CommandPrior, c1CommandNext, c1CommandLast;
        public C1Command c1commandFlowStart, c1commandFlowNext, c1commandFlowRollBack, c1commandFlowMonitor, c1commandFlowHistory;
        public C1Command c1commandReportNext, c1commandReject, c1BatchReportNext, c1BatchReject, c1commandSetReportRelatoin, c1commandReportHistory;
        public C1Command c1commandDistribute, c1Distribute, c1CancelDistribute, c1DistributeHistory, c1commandDesign;
        public C1CommandMenu c1commandFlowMenu, c1commandReportFlowMenu, c1DistributeFlowMenu, c1commandReport;
        public C1ContextMenu c1pmBillList;
        public C1CommandLink btnNew, c1btndelete, tbnSave, tbnCancel, tbnClose, tbnRefresh, tbnUndo, tbnRedo, btnSwitch;
        public C1CommandLink c1CommandLinkFirst, c1CommandLinkPrior, c1CommandLinkNext, c1CommandLinkLast, c1CommandLinkExportExcel, c1CommandLinkExportAll;
        public C1CommandLink tbnFlow, tbnFlowStart, tbnFlowProcess, tbnFlowRollback, tbnFlowMonitor, tbnFlowHistory;
        public C1CommandLink c1tbxsOrgFlow, c1tbxReportNext, c1tbxReject, c1CommandLinkBatchReportNext, c1CommandLinkBatchReject, c1tbxSetReportRelation, c1tbxReportHistory;
        public C1CommandLink c1tbxiDistribute, c1CommandLinkDistribute, c1lCancelDistribute, c1CommandLinkDistributeHistory, tbnReport, tbnDesign;
        public C1CommandLink c1tbiNew, c1tbiDelete, c1tbiSave, c1tbiCancel, c1tbxExportExcelPopupItem, c1tbiClose;

        /// <summary>A command run by AAction, with the action's text.</summary>
        private T NewCommand<T>(Action AAction, string AText) where T : C1Command, new()
        {
            T LCommand = new T { Text = AText };
            c1CommandHolder1.Commands.Add(LCommand);
            if (AAction != null)
            {
                AAction.Text = AText;
                alModule.Actions.Add(AAction);
                alModule.SetAction(LCommand, AAction);
            }
            return LCommand;
        }

        private static T NewAction<T>(string AName) where T : Action, new()
        {
            return new T { Name = AName };
        }

        private void InitializeBillFrameComponent()
        {
            components = new Container();
            smModule = new GEPSSubModel { Name = "smModule", Owner = this };
            smReportData = new GEPSSubModel { Name = "smReportData", Owner = this };
            dbModule = new GSPDatabase { Name = "dbModule", Owner = this, Model = smModule };
            tblBillList = new GSPTable { Name = "tblBillList", Owner = this, Database = dbModule };
            tblXTDJ = new GSPTable { Name = "tblXTDJ", Owner = this, Database = dbModule, TableName = "DJ" };
            dsBillList = new GEPSDataSource { Name = "dsBillList", Owner = this };
            vpiBillList = new GSPViewProviderItem { Name = "vpiBillList", ViewProvider = tblBillList, Owner = dsBillList.ViewProviders };
            dsBillList.ViewProviders.Insert(0, vpiBillList);
            dsModule = new GEPSDataSource { Name = "dsModule", Owner = this };
            clModule = smModule.CommandLog;

            alModule = new ActionList { Name = "alModule", Owner = this };
            c1CommandHolder1 = new C1CommandHolder { Owner = this };
            alModule.BeginInit();
            c1CommandHolder1.BeginInit();
            acNew = NewAction<GSPInsertAction>("acNew");
            acNew.DataSource = dsBillList;
            acNew.AutoExecuteTarget = false;
            acDelete = NewAction<GSPAction>("acDelete");
            acSave = NewAction<GSPAction>("acSave");
            acCancel = NewAction<GSPAction>("acCancel");
            acClose = NewAction<GSPAction>("acClose");
            acRefresh = NewAction<GSPAction>("acRefresh");
            acUndo = NewAction<GSPAction>("acUndo");
            acRedo = NewAction<GSPAction>("acRedo");
            acSwitch = NewAction<GSPAction>("acSwitch");
            acExportExcel = NewAction<GSPAction>("acExportExcel");
            acFirst = new GSPFirstAction { Name = "acFirst", DataSource = dsBillList };
            acPrior = new GSPPriorAction { Name = "acPrior", DataSource = dsBillList };
            acNext = new GSPNextAction { Name = "acNext", DataSource = dsBillList };
            acLast = new GSPLastAction { Name = "acLast", DataSource = dsBillList };
            acFlowMenu = NewAction<GSPAction>("acFlowMenu");
            acFlowStart = NewAction<GSPAction>("acFlowStart");
            acFlowNext = NewAction<GSPAction>("acFlowNext");
            acFlowRollBack = NewAction<GSPAction>("acFlowRollBack");
            acFlowMonitor = NewAction<GSPAction>("acFlowMonitor");
            acFlowHistory = NewAction<GSPAction>("acFlowHistory");
            acReportFlowMenu = NewAction<GSPAction>("acReportFlowMenu");
            acReportNext = NewAction<GSPAction>("acReportNext");
            acReject = NewAction<GSPAction>("acReject");
            acBatchReportNext = NewAction<GSPAction>("acBatchReportNext");
            acBatchReject = NewAction<GSPAction>("acBatchReject");
            acSetReportRelatoin = NewAction<GSPAction>("acSetReportRelatoin");
            acReportHistory = NewAction<GSPAction>("acReportHistory");
            acDistributeFlowMenu = NewAction<GSPAction>("acDistributeFlowMenu");
            acDistribute = NewAction<GSPAction>("acDistribute");
            acCancelDistribute = NewAction<GSPAction>("acCancelDistribute");
            acDistributeHistory = NewAction<GSPAction>("acDistributeHistory");
            acReport = NewAction<GSPAction>("acReport");
            acDesign = NewAction<GSPAction>("acDesign");
            foreach (Action LAction in new Action[] { acFirst, acPrior, acNext, acLast })
                LAction.Owner = this;

            c1commandNew = NewCommand<C1Command>(acNew, "新增");
            c1CommandDelete = NewCommand<C1Command>(acDelete, "删除");
            c1commandSave = NewCommand<C1Command>(acSave, "保存");
            c1commandCancel = NewCommand<C1Command>(acCancel, "取消");
            c1commandClose = NewCommand<C1Command>(acClose, "关闭");
            c1commandRefresh = NewCommand<C1Command>(acRefresh, "刷新");
            c1commandUndo = NewCommand<C1Command>(acUndo, "撤消");
            c1commandRedo = NewCommand<C1Command>(acRedo, "重做");
            c1CommandSwitch = NewCommand<C1Command>(acSwitch, "切换");
            c1CommandacExportExcel = NewCommand<C1Command>(acExportExcel, "导出Excel");
            c1ExportExcel = NewCommand<C1Command>(null, "导出Excel");
            c1CommandExport = NewCommand<C1Command>(null, "导出");
            ccmExportAll = NewCommand<C1Command>(null, "全部导出");
            c1CommandFirst = NewCommand<C1Command>(acFirst, "首张");
            c1CommandPrior = NewCommand<C1Command>(acPrior, "上张");
            c1CommandNext = NewCommand<C1Command>(acNext, "下张");
            c1CommandLast = NewCommand<C1Command>(acLast, "末张");
            c1commandFlowMenu = NewCommand<C1CommandMenu>(acFlowMenu, "流程");
            c1commandFlowStart = NewCommand<C1Command>(acFlowStart, "启动流程");
            c1commandFlowNext = NewCommand<C1Command>(acFlowNext, "提交");
            c1commandFlowRollBack = NewCommand<C1Command>(acFlowRollBack, "退回");
            c1commandFlowMonitor = NewCommand<C1Command>(acFlowMonitor, "流程监控");
            c1commandFlowHistory = NewCommand<C1Command>(acFlowHistory, "流程历史");
            c1commandReportFlowMenu = NewCommand<C1CommandMenu>(acReportFlowMenu, "上报");
            c1commandReportNext = NewCommand<C1Command>(acReportNext, "上报");
            c1commandReject = NewCommand<C1Command>(acReject, "退回");
            c1BatchReportNext = NewCommand<C1Command>(acBatchReportNext, "批量上报");
            c1BatchReject = NewCommand<C1Command>(acBatchReject, "批量退回");
            c1commandSetReportRelatoin = NewCommand<C1Command>(acSetReportRelatoin, "设置上报关系");
            c1commandReportHistory = NewCommand<C1Command>(acReportHistory, "上报历史");
            c1DistributeFlowMenu = NewCommand<C1CommandMenu>(acDistributeFlowMenu, "下发");
            c1commandDistribute = NewCommand<C1Command>(null, "下发");
            c1Distribute = NewCommand<C1Command>(acDistribute, "下发");
            c1CancelDistribute = NewCommand<C1Command>(acCancelDistribute, "取消下发");
            c1DistributeHistory = NewCommand<C1Command>(acDistributeHistory, "下发历史");
            c1commandReport = NewCommand<C1CommandMenu>(acReport, "报表");
            c1commandDesign = NewCommand<C1Command>(acDesign, "报表设计");
            c1pmBillList = new C1ContextMenu();
            c1CommandHolder1.Commands.Add(c1pmBillList);

            btnNew = new C1CommandLink(c1commandNew);
            c1btndelete = new C1CommandLink(c1CommandDelete);
            tbnUndo = new C1CommandLink(c1commandUndo);
            tbnRedo = new C1CommandLink(c1commandRedo);
            tbnSave = new C1CommandLink(c1commandSave);
            tbnCancel = new C1CommandLink(c1commandCancel);
            btnSwitch = new C1CommandLink(c1CommandSwitch);
            c1CommandLinkFirst = new C1CommandLink(c1CommandFirst);
            c1CommandLinkPrior = new C1CommandLink(c1CommandPrior);
            c1CommandLinkNext = new C1CommandLink(c1CommandNext);
            c1CommandLinkLast = new C1CommandLink(c1CommandLast);
            tbnRefresh = new C1CommandLink(c1commandRefresh);
            c1CommandLinkExportExcel = new C1CommandLink(c1CommandacExportExcel);
            c1CommandLinkExportAll = new C1CommandLink(ccmExportAll);
            tbnFlow = new C1CommandLink(c1commandFlowMenu);
            tbnFlowStart = new C1CommandLink(c1commandFlowStart);
            tbnFlowProcess = new C1CommandLink(c1commandFlowNext);
            tbnFlowRollback = new C1CommandLink(c1commandFlowRollBack);
            tbnFlowMonitor = new C1CommandLink(c1commandFlowMonitor);
            tbnFlowHistory = new C1CommandLink(c1commandFlowHistory);
            c1tbxsOrgFlow = new C1CommandLink(c1commandReportFlowMenu);
            c1tbxReportNext = new C1CommandLink(c1commandReportNext);
            c1tbxReject = new C1CommandLink(c1commandReject);
            c1CommandLinkBatchReportNext = new C1CommandLink(c1BatchReportNext);
            c1CommandLinkBatchReject = new C1CommandLink(c1BatchReject);
            c1tbxSetReportRelation = new C1CommandLink(c1commandSetReportRelatoin);
            c1tbxReportHistory = new C1CommandLink(c1commandReportHistory);
            c1tbxiDistribute = new C1CommandLink(c1DistributeFlowMenu);
            c1CommandLinkDistribute = new C1CommandLink(c1Distribute);
            c1lCancelDistribute = new C1CommandLink(c1CancelDistribute);
            c1CommandLinkDistributeHistory = new C1CommandLink(c1DistributeHistory);
            tbnReport = new C1CommandLink(c1commandReport);
            tbnDesign = new C1CommandLink(c1commandDesign);
            c1tbiNew = new C1CommandLink(c1commandNew);
            c1tbiDelete = new C1CommandLink(c1CommandDelete);
            c1tbiSave = new C1CommandLink(c1commandSave);
            c1tbiCancel = new C1CommandLink(c1commandCancel);
            c1tbxExportExcelPopupItem = new C1CommandLink(c1CommandacExportExcel);
            c1tbiClose = new C1CommandLink(c1commandClose);
            c1commandFlowMenu.CommandLinks.AddRange(new[] { tbnFlowStart, tbnFlowProcess, tbnFlowRollback, tbnFlowMonitor, tbnFlowHistory });
            c1commandReportFlowMenu.CommandLinks.AddRange(new[] { c1tbxReportNext, c1tbxReject, c1CommandLinkBatchReportNext, c1CommandLinkBatchReject, c1tbxSetReportRelation, c1tbxReportHistory });
            c1DistributeFlowMenu.CommandLinks.AddRange(new[] { c1CommandLinkDistribute, c1lCancelDistribute, c1CommandLinkDistributeHistory });
            c1commandReport.CommandLinks.AddRange(new[] { tbnDesign });
            c1pmBillList.CommandLinks.AddRange(new[] { c1tbiNew, c1tbiDelete, c1tbiSave, c1tbiCancel, c1tbxExportExcelPopupItem, c1tbiClose });

            dkModule = new GEPSToolbarDock { Name = "dkModule", Dock = DockStyle.Top, Size = new Size(766, 48) };
            tbModule = new GEPSToolBar { Name = "tbModule", CommandHolder = c1CommandHolder1, Dock = DockStyle.Top };
            tbModule.CommandLinks.AddRange(new[] { btnSwitch, btnNew, c1btndelete, tbnUndo, tbnRedo, tbnSave, tbnCancel,
                c1CommandLinkFirst, c1CommandLinkPrior, c1CommandLinkNext, c1CommandLinkLast, tbnRefresh, c1CommandLinkExportExcel,
                tbnFlow, c1tbxsOrgFlow, c1tbxiDistribute, tbnReport, tbnClose = new C1CommandLink(c1commandClose) });
            tbOrgFilter = new C1ToolBar { Name = "tbOrgFilter", CommandHolder = c1CommandHolder1, Dock = DockStyle.Top, Visible = false };
            dkModule.Controls.Add(tbOrgFilter);
            dkModule.Controls.Add(tbModule);

            ggBillList = new GEPSGrid { Name = "ggBillList", Owner = this, DataSource = dsBillList, Dock = DockStyle.Fill, ReadonlyExpr = "true", GridName = "单据列表" };
            c1CommandHolder1.SetC1ContextMenu(ggBillList, c1pmBillList);
            lblBillState = new Label { Name = "lblBillState", AutoSize = true, ForeColor = Color.Red, Location = new Point(8, 6) };
            pnlBillTitle = new Panel { Name = "pnlBillTitle", Dock = DockStyle.Top, Height = 28 };
            pnlBillTitle.Controls.Add(lblBillState);
            grgBillInfo = new GEPSRecordGrid { Name = "grgBillInfo", Owner = this, Dock = DockStyle.Fill };
            grgBillInfo.DataSourceList.Add(new DataSourceItem { Name = "dsBillList", DataSource = dsBillList });
            pnlBillHeader = new Panel { Name = "pnlBillHeader", Dock = DockStyle.Fill };
            pnlBillHeader.Controls.Add(grgBillInfo);
            pnlBillHeader.Controls.Add(pnlBillTitle);
            tsBillList = new TabPage { Name = "tsBillList", Text = "单据列表" };
            tsBillList.Controls.Add(ggBillList);
            tsBillInfo = new TabPage { Name = "tsBillInfo", Text = "单据" };
            tsBillInfo.Controls.Add(pnlBillHeader);
            wpWorkSpace = new TabControl { Name = "wpWorkSpace", Dock = DockStyle.Fill };
            wpWorkSpace.TabPages.Add(tsBillList);
            wpWorkSpace.TabPages.Add(tsBillInfo);
            pcBillDetail = new GEPSTabControl { Name = "pcBillDetail", Dock = DockStyle.Fill };
            spStrech = new SplitContainerControl { Name = "spStrech", Dock = DockStyle.Fill, Horizontal = false, SplitterPosition = 220 };
            spStrech.Panel1.Controls.Add(wpWorkSpace);
            spStrech.Panel2.Controls.Add(pcBillDetail);

            SuspendLayout();
            Controls.Add(spStrech);
            Controls.Add(dkModule);
            Size = new Size(766, 520);
            c1CommandHolder1.EndInit();
            alModule.EndInit();
            ResumeLayout(false);
        }
    }
}
