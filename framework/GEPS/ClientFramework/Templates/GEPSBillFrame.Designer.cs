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

        // Data: the bill list table of the module model, its data source, the DJ table, the report data.
        public GEPSSubModel smReportData;
        public GSPTable tblBillList;
        public GSPTable tblXTDJ;
        public GEPSDataSource dsBillList;
        public GSPViewProviderItem vpiBillList;

        // Layout: list/bill tabs over the detail tabs, under the toolbar dock of GEPSFrame.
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

        // Bill actions and their commands (the save, cancel, undo, flow and report ones are GEPSFrame's).
        public GSPInsertAction acNew;
        public GSPAction acDelete, acSwitch, acExportExcel;
        public GSPFirstAction acFirst;
        public GSPPriorAction acPrior;
        public GSPNextAction acNext;
        public GSPLastAction acLast;
        public C1Command c1commandNew, c1CommandDelete, c1CommandSwitch, c1CommandacExportExcel;
        public C1Command c1CommandFirst, c1CommandPrior, c1CommandNext, c1CommandLast;
        public C1ContextMenu c1pmBillList;
        public C1CommandLink btnNew, c1btndelete, btnSwitch, c1CommandLinkFirst, c1CommandLinkPrior, c1CommandLinkNext, c1CommandLinkLast, c1CommandLinkExportExcel;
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

        /// <summary>The new-bill action: running its target (as code that creates bills does) makes a new bill.</summary>
        private class TNewBillAction : GSPInsertAction
        {
            public override void ExecuteTarget(object ATarget)
            {
                ((GEPSBillFrame)Owner).NewBill();
            }
        }

        private T NewAction<T>(string AName) where T : Action, new()
        {
            return new T { Name = AName, Owner = this };
        }

        private void InitializeBillFrameComponent()
        {
            components = new Container();
            smReportData = new GEPSSubModel { Name = "smReportData", Owner = this };
            tblBillList = new GSPTable { Name = "tblBillList", Owner = this, Database = dbModule };
            tblXTDJ = new GSPTable { Name = "tblXTDJ", Owner = this, Database = dbModule, TableName = "DJ" };
            dsBillList = new GEPSDataSource { Name = "dsBillList", Owner = this };
            vpiBillList = new GSPViewProviderItem { Name = "vpiBillList", ViewProvider = tblBillList, Filter = "", Owner = dsBillList.ViewProviders };
            dsBillList.ViewProviders.Insert(0, vpiBillList);

            alModule.BeginInit();
            c1CommandHolder1.BeginInit();
            acNew = NewAction<TNewBillAction>("acNew");
            acNew.DataSource = dsBillList;
            acNew.AutoExecuteTarget = false;
            acDelete = NewAction<GSPAction>("acDelete");
            acSwitch = NewAction<GSPAction>("acSwitch");
            acExportExcel = NewAction<GSPAction>("acExportExcel");
            acFirst = NewAction<GSPFirstAction>("acFirst");
            acPrior = NewAction<GSPPriorAction>("acPrior");
            acNext = NewAction<GSPNextAction>("acNext");
            acLast = NewAction<GSPLastAction>("acLast");
            foreach (GSPDataSourceAction LAction in new GSPDataSourceAction[] { acFirst, acPrior, acNext, acLast })
                LAction.DataSource = dsBillList;
            c1commandNew = NewCommand<C1Command>(acNew, "新增");
            c1CommandDelete = NewCommand<C1Command>(acDelete, "删除");
            c1CommandSwitch = NewCommand<C1Command>(acSwitch, "切换");
            c1CommandacExportExcel = NewCommand<C1Command>(acExportExcel, "导出Excel");
            c1CommandFirst = NewCommand<C1Command>(acFirst, "首张");
            c1CommandPrior = NewCommand<C1Command>(acPrior, "上张");
            c1CommandNext = NewCommand<C1Command>(acNext, "下张");
            c1CommandLast = NewCommand<C1Command>(acLast, "末张");
            c1pmBillList = new C1ContextMenu();
            c1CommandHolder1.Commands.Add(c1pmBillList);
            btnNew = new C1CommandLink(c1commandNew);
            c1btndelete = new C1CommandLink(c1CommandDelete);
            btnSwitch = new C1CommandLink(c1CommandSwitch);
            c1CommandLinkFirst = new C1CommandLink(c1CommandFirst);
            c1CommandLinkPrior = new C1CommandLink(c1CommandPrior);
            c1CommandLinkNext = new C1CommandLink(c1CommandNext);
            c1CommandLinkLast = new C1CommandLink(c1CommandLast);
            c1CommandLinkExportExcel = new C1CommandLink(c1CommandacExportExcel);
            c1tbiNew = new C1CommandLink(c1commandNew);
            c1tbiDelete = new C1CommandLink(c1CommandDelete);
            c1tbiSave = new C1CommandLink(c1commandSave);
            c1tbiCancel = new C1CommandLink(c1commandCancel);
            c1tbxExportExcelPopupItem = new C1CommandLink(c1CommandacExportExcel);
            c1tbiClose = new C1CommandLink(c1commandClose);
            c1pmBillList.CommandLinks.AddRange(new[] { c1tbiNew, c1tbiDelete, c1tbiSave, c1tbiCancel, c1tbxExportExcelPopupItem, c1tbiClose });
            tbModule.CommandLinks.AddRange(new[] { btnSwitch, btnNew, c1btndelete, tbnUndo, tbnRedo, tbnSave, tbnCancel,
                c1CommandLinkFirst, c1CommandLinkPrior, c1CommandLinkNext, c1CommandLinkLast, tbnRefresh, c1CommandLinkExportExcel,
                tbnFlow, c1tbxsOrgFlow, c1tbxiDistribute, tbnReport, tbnClose });

            ggBillList = new GEPSGrid { Name = "ggBillList", Owner = this, DataSource = dsBillList, Dock = DockStyle.Fill, ReadonlyExpr = "true", GridName = "单据列表", PersistentValue = "BillInfo.LEF" };
            c1CommandHolder1.SetC1ContextMenu(ggBillList, c1pmBillList);
            lblBillState = new Label { Name = "lblBillState", AutoSize = true, ForeColor = Color.Red, Location = new Point(8, 6) };
            pnlBillTitle = new Panel { Name = "pnlBillTitle", Dock = DockStyle.Top, Height = 28 };
            pnlBillTitle.Controls.Add(lblBillState);
            grgBillInfo = new GEPSRecordGrid { Name = "grgBillInfo", Owner = this, Dock = DockStyle.Fill, EnableExpr = "@dsModule.CanModify", PersistentValue = "BillInfo.LEF" };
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
            dkModule.ContentPanel = spStrech.Panel1;
            spStrech.Panel2.Controls.Add(pcBillDetail);

            SuspendLayout();
            Controls.Add(spStrech);
            spStrech.BringToFront();
            Size = new Size(766, 520);
            c1CommandHolder1.EndInit();
            alModule.EndInit();
            ResumeLayout(false);
        }
    }
}
