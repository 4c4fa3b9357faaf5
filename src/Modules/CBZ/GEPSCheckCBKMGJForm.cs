/*
 * Shows a modal dialog that lists the bills whose cost subjects are not fully linked for one
 * organisation, year, month and business type. The user can open a bill, refresh, export to Excel,
 * or confirm building the cost ledger anyway. The static Execute builds and activates the form,
 * and shows it only when the query returned rows. The constructor stores the scope values, and
 * OnInitialize turns them into filter parameters on smData. tblData reads the table "QueryResult"
 * through dbData, whose model is smData. Closing an opened bill rebuilds smData, so the list picks
 * up any new links.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.ExcelOpUtils;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.DbUtils;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Business.Modules.Common;

using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.CBZ
{
    /// <summary>
    /// 检查科目挂接窗体
    /// </summary>
    public class GEPSCheckCBKMGJForm : GEPSSubForm
    {
        private System.ComponentModel.IContainer components;
        protected C1CommandHolder c1CommandHolder1;
        protected Panel pnlClient;
        protected Panel pnlGrid;
        protected GEPSGrid ggData;
        protected GEPSDataSource dsData;
        protected Panel pnlToobar;
        protected C1CommandDock tbxToolDock;
        protected GEPSToolBar tbxToolBar;
        protected Panel pnlBottom;
        protected Panel pnlButton;
        protected Button btnOK;
        protected Button btnCancel;
        protected ActionList alData;
        protected GSPTable tblData;
        protected GEPSSubModel smData;
        protected GSPDatabase dbData;
        protected GSPViewProviderItem vpiData;
        protected GSPAction acOK;
        protected GSPAction acCancel;
        private GSPAction acBrowseBill;
        private GSPAction acExportExcel;
        private GSPAction acRefresh;
        private C1Command c1CommandBrowseBill;
        private C1CommandLink c1CommandLinkBrowseBill;
        private C1CommandLink c1CommandLinkRefresh;
        private C1Command c1CommandRefresh;
        private C1CommandLink c1CommandLinkExportExcel;
        private C1Command c1CommandExportExcel;
        private Panel pnlTop;
        private Label lblSM;
        private Label lblSeparate;

        /// <summary>
        /// Set only by the parameterised constructor and read in OnInitialize as filter values.
        /// With the parameterless constructor they keep their default values.
        /// </summary>
        protected int Year { get; set; }

        protected int Month { get; set; }

        protected int OrgID { get; set; }

        protected string BizType { get; set; }

        public GEPSCheckCBKMGJForm()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="owner">父组件</param>
        public GEPSCheckCBKMGJForm(IGSPComponent owner, IGEPSModule module, int AYear, int AMonth, int AOrgID, string ASubModelID)
            : base(owner, module)
        {
            InitializeComponent();
            Year = AYear;
            Month = AMonth;
            OrgID = AOrgID;
            BizType = module.BizType;
            // Names the sub-model that supplies the rows. This must come after
            // InitializeComponent, because that call sets PersistentValue to null.
            smData.PersistentValue = ASubModelID;
        }

        /// <summary>
        /// Returns true when the query finds no rows, without showing the dialog, or when the
        /// dialog closes with OK. It returns false when the dialog closes any other way. With a
        /// non-null process, it hangs the process up before showing the dialog, ends the process on
        /// cancel and ends the hang-up on OK. For example, RecordCount 0 returns true and leaves
        /// the process untouched.
        /// </summary>
        public static bool Execute(IGEPSModule AModule, int AYear, int AMonth, int AOrgID, string ASubModelID, GEPSTZProcessForm process)
        {
            using (GEPSCheckCBKMGJForm form = new GEPSCheckCBKMGJForm(null, AModule, AYear, AMonth, AOrgID, ASubModelID))
            {
                if (GEPSClientRuntime.Application.Context != null && GEPSClientRuntime.Application.Context.MainForm != null)
                {
                    form.Icon = GEPSClientRuntime.Application.Context.MainForm.Icon;
                }
                form.ShowInTaskbar = false;
                // Activates the form before RecordCount is read, so the check sees the rows of the
                // activated query.
                form.Active();
                if (form.tblData.RecordCount > 0)
                {
                    if (process != null)
                    {
                        OptionPro op = new OptionPro(process.HangUp);
                        op();
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            op = new OptionPro(process.End);
                            op();
                            return false;
                        }
                        op = new OptionPro(process.EndHangUp);
                        op();
                    }
                    else if (form.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Each scope value becomes a named filter: OrgID, then NF for the year, YF for the
            // month, BizType, and JSRQ, which GEPSCBBizUtils.GetJSRQ derives from the year and
            // month.
            GEPSDBUtils.AddIntegerFilterParameter(smData, "OrgID", OrgID, true);
            GEPSDBUtils.AddIntegerFilterParameter(smData, "NF", Year, true);
            GEPSDBUtils.AddIntegerFilterParameter(smData, "YF", Month, true);
            GEPSDBUtils.AddStringFilterParameter(smData, "BizType", BizType, false, true);
            GEPSDBUtils.AddDateTimeFilterParameter(smData, "JSRQ", GEPSCBBizUtils.GetJSRQ(Year, Month), true);
        }

        protected override void OnAfterActive()
        {
            // The action list is activated before the base activation and deactivated before the
            // base deactivation, so its actions run only while the form is active.
            alData.Active();
            base.OnAfterActive();
            ggData.Active = true;
        }
        protected override void OnBeforeDeactive(CancelEventArgs e)
        {
            alData.Deactive();
            base.OnBeforeDeactive(e);
        }

        private void DoBrowseBill()
        {
            IGSPRecord record = dsData.CurrentRecord;
            if (record != null)
            {
                // The default module code is used unless the current row has a non-null
                // ModuleCodeMask. The FindField check covers results that lack that column.
                string formModuleCode = "CBKMGJ";
                if (record.FindField("ModuleCodeMask") != null && !record.GetIsNull("ModuleCodeMask"))
                {
                    formModuleCode = record.GetAsString("ModuleCodeMask");
                }
                // Opens the single bill given by the row's DJLX type and DJID id in an MDI view.
                // DoAfterBrowseBillFormClosed is passed as the close callback.
                GEPSModuleUtils.BrowseBill(record.GetAsString("DJLX"), new int[]{record.GetAsInteger("DJID")}, Module.ModuleContext, null, formModuleCode, true, true, "", true, true, ViewMode.MDI, true, "", false, DoAfterBrowseBillFormClosed);

            }
        }

        private void DoAfterBrowseBillFormClosed(object sender, EventArgs e)
        {
            DoRefresh();

        }

        private void DoRefresh()
        {
            // Rebuilds smData, the model behind dbData, tblData and the grid. The refresh action
            // and the bill close callback both come here.
            smData.Rebuild();
        }

        private void acOK_Executing(object sender, EventArgs e)
        {
            // With an empty list OK closes at once. Otherwise the user must answer Yes to build
            // the ledger despite the unlinked bills, and No leaves the dialog open.
            if (tblData.RecordCount == 0 || MsgBox.ConfirmDlgYesNo(@"这些单据成本科目未挂接完全，确定要建成本帐吗？") == DialogResult.Yes)
                DialogResult = DialogResult.OK;
        }

        private void acCancel_Executing(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void acBrowseBill_Executing(object sender, EventArgs e)
        {
            DoBrowseBill();
        }

        private void ggData_DoubleClickEvents(object sender, EventArgs e)
        {
            DoBrowseBill();
        }

        private void acRefresh_Executing(object sender, EventArgs e)
        {
            DoRefresh();
        }

        private void acExportExcel_Executing(object sender, EventArgs e)
        {
            // Exports a static view of tblData, passing the grid along with it.
            GEPSCommonExcelExporter.Execute(tblData.TableIntf.CreateStaticView("", null), ggData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSCheckCBKMGJForm));
            this.c1CommandHolder1 = new C1CommandHolder();
            this.c1CommandBrowseBill = new C1Command();
            this.c1CommandRefresh = new C1Command();
            this.c1CommandExportExcel = new C1Command();
            this.tbxToolBar = new GEPSToolBar();
            this.c1CommandLinkBrowseBill = new C1CommandLink();
            this.c1CommandLinkRefresh = new C1CommandLink();
            this.c1CommandLinkExportExcel = new C1CommandLink();
            this.tbxToolDock = new C1CommandDock();
            this.pnlToobar = new Panel();
            this.pnlClient = new Panel();
            this.pnlGrid = new Panel();
            this.ggData = new GEPSGrid();
            this.dsData = new GEPSDataSource();
            this.vpiData = new GSPViewProviderItem();
            this.tblData = new GSPTable();
            this.dbData = new GSPDatabase();
            this.smData = new GEPSSubModel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.pnlButton = new Panel();
            this.pnlBottom = new Panel();
            this.alData = new ActionList();
            this.acBrowseBill = new GSPAction();
            this.acRefresh = new GSPAction();
            this.acExportExcel = new GSPAction();
            this.acOK = new GSPAction();
            this.acCancel = new GSPAction();
            this.pnlTop = new Panel();
            this.lblSM = new Label();
            this.lblSeparate = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).BeginInit();
            this.tbxToolDock.SuspendLayout();
            this.pnlToobar.SuspendLayout();
            this.pnlClient.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alData)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandBrowseBill);
            this.c1CommandHolder1.Commands.Add(this.c1CommandRefresh);
            this.c1CommandHolder1.Commands.Add(this.c1CommandExportExcel);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1CommandBrowseBill
            // 
            this.alData.SetAction(this.c1CommandBrowseBill, this.acBrowseBill);
            this.c1CommandBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandBrowseBill.Image")));
            this.c1CommandBrowseBill.Name = "c1CommandBrowseBill";
            this.c1CommandBrowseBill.Text = "打开单据挂接科目";
            // 
            // c1CommandRefresh
            // 
            this.alData.SetAction(this.c1CommandRefresh, this.acRefresh);
            this.c1CommandRefresh.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandRefresh.Image")));
            this.c1CommandRefresh.Name = "c1CommandRefresh";
            this.c1CommandRefresh.Text = "刷新";
            // 
            // c1CommandExportExcel
            // 
            this.alData.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.c1CommandExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandExportExcel.Image")));
            this.c1CommandExportExcel.Name = "c1CommandExportExcel";
            this.c1CommandExportExcel.Text = "导出Excel";
            // 
            // tbxToolBar
            // 
            this.tbxToolBar.AccessibleName = "Tool Bar";
            this.tbxToolBar.AutoSize = false;
            this.tbxToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxToolBar.BackgroundImage")));
            this.tbxToolBar.BackgroundImageLayout = ImageLayout.Stretch;
            this.tbxToolBar.Border.BottomEdge = false;
            this.tbxToolBar.Border.LeftEdge = false;
            this.tbxToolBar.Border.RightEdge = false;
            this.tbxToolBar.Border.TopEdge = false;
            this.tbxToolBar.Border.Width = 0;
            this.tbxToolBar.ButtonAlign = StringAlignment.Near;
            this.tbxToolBar.CommandHolder = null;
            this.tbxToolBar.CommandLinks.AddRange(new C1CommandLink[] {
            this.c1CommandLinkBrowseBill,
            this.c1CommandLinkRefresh,
            this.c1CommandLinkExportExcel});
            this.tbxToolBar.Dock = DockStyle.Top;
            this.tbxToolBar.Location = new Point(0, 0);
            this.tbxToolBar.Margin = new Padding(0);
            this.tbxToolBar.Movable = false;
            this.tbxToolBar.Name = "tbxToolBar";
            this.tbxToolBar.Size = new Size(806, 24);
            this.tbxToolBar.Text = "c1ToolBar1";
            this.tbxToolBar.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxToolBar.VisualStyleBase = (C1.Win.C1Command.VisualStyle)12;
            // 
            // c1CommandLinkBrowseBill
            // 
            this.c1CommandLinkBrowseBill.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLinkBrowseBill.Command = this.c1CommandBrowseBill;
            this.c1CommandLinkBrowseBill.OwnerDraw = true;
            // 
            // c1CommandLinkRefresh
            // 
            this.c1CommandLinkRefresh.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLinkRefresh.Command = this.c1CommandRefresh;
            this.c1CommandLinkRefresh.Delimiter = true;
            this.c1CommandLinkRefresh.OwnerDraw = true;
            this.c1CommandLinkRefresh.SortOrder = 1;
            // 
            // c1CommandLinkExportExcel
            // 
            this.c1CommandLinkExportExcel.ButtonLook = ButtonLookFlags.TextAndImage;
            this.c1CommandLinkExportExcel.Command = this.c1CommandExportExcel;
            this.c1CommandLinkExportExcel.Delimiter = true;
            this.c1CommandLinkExportExcel.OwnerDraw = true;
            this.c1CommandLinkExportExcel.SortOrder = 2;
            // 
            // tbxToolDock
            // 
            this.tbxToolDock.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tbxToolDock.Controls.Add(this.tbxToolBar);
            this.tbxToolDock.Dock = DockStyle.None;
            this.tbxToolDock.Id = 1;
            this.tbxToolDock.Location = new Point(0, 0);
            this.tbxToolDock.Name = "tbxToolDock";
            this.tbxToolDock.Size = new Size(806, 806);
            // 
            // pnlToobar
            // 
            this.pnlToobar.BackColor = Color.White;
            this.pnlToobar.Controls.Add(this.tbxToolDock);
            this.pnlToobar.Dock = DockStyle.Top;
            this.pnlToobar.Location = new Point(0, 0);
            this.pnlToobar.Name = "pnlToobar";
            this.pnlToobar.Size = new Size(806, 25);
            this.pnlToobar.TabIndex = 2;
            // 
            // pnlClient
            // 
            this.pnlClient.Controls.Add(this.pnlGrid);
            this.pnlClient.Controls.Add(this.pnlToobar);
            this.pnlClient.Dock = DockStyle.Fill;
            this.pnlClient.Location = new Point(0, 31);
            this.pnlClient.Name = "pnlClient";
            this.pnlClient.Size = new Size(806, 397);
            this.pnlClient.TabIndex = 4;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.ggData);
            this.pnlGrid.Dock = DockStyle.Fill;
            this.pnlGrid.Location = new Point(0, 25);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new Size(806, 372);
            this.pnlGrid.TabIndex = 0;
            // 
            // ggData
            // 
            this.ggData.ConfigPath = "MODULE.CBZ";
            this.ggData.DataSource = this.dsData;
            this.ggData.Dock = DockStyle.Fill;
            this.ggData.EnableExpr = null;
            this.ggData.ExtendObject = null;
            this.ggData.GridName = null;
            this.ggData.imageList = null;
            this.ggData.InLoadRowState = false;
            this.ggData.Location = new Point(0, 0);
            this.ggData.Name = "ggData";
            this.ggData.Owner = this;
            this.ggData.PersistentStyle = (Braletor.GSP.WinForm.PersistentStyle)1;
            this.ggData.PersistentValue = "CheckCBKMGJ.GSF";
            this.ggData.ReadonlyExpr = "False";
            this.ggData.Size = new Size(806, 372);
            this.ggData.TabIndex = 0;
            this.ggData.Text = "ggData";
            this.ggData.VisibleExpr = null;
            this.ggData.DoubleClickEvents += new GSPDBCustomGrid.GSPGridNotifyHandler(this.ggData_DoubleClickEvents);
            // 
            // dsData
            // 
            this.dsData.Name = "dsData";
            this.dsData.Owner = this;
            this.dsData.ViewProviders.Insert(0, this.vpiData);
            // 
            // vpiData
            // 
            this.vpiData.Filter = "";
            this.vpiData.ForeignKeyFieldName = "";
            this.vpiData.MasterPrimaryKeyFieldName = "";
            this.vpiData.Name = "vpiData";
            this.vpiData.Owner = this.dsData.ViewProviders;
            this.vpiData.ParentKeyFieldName = "";
            this.vpiData.PrimaryKeyFieldName = "";
            this.vpiData.ViewProvider = this.tblData;
            // 
            // tblData
            // 
            this.tblData.Database = this.dbData;
            this.tblData.Name = "tblData";
            this.tblData.Owner = this;
            this.tblData.TableName = "QueryResult";
            // 
            // dbData
            // 
            this.dbData.DatabaseName = "Business";
            this.dbData.Model = this.smData;
            this.dbData.Name = "dbModule";
            this.dbData.Owner = this;
            // 
            // smData
            // 
            this.smData.ModuleCode = null;
            this.smData.Name = "smModule";
            this.smData.Owner = this;
            this.smData.PersistentValue = null;
            // 
            // btnOK
            // 
            this.alData.SetAction(this.btnOK, this.acOK);
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.Location = new Point(7, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.alData.SetAction(this.btnCancel, this.acCancel);
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.Location = new Point(89, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = DockStyle.Right;
            this.pnlButton.Location = new Point(626, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(180, 44);
            this.pnlButton.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlButton);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 428);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(806, 44);
            this.pnlBottom.TabIndex = 3;
            // 
            // alData
            // 
            this.alData.Actions.Add(this.acOK);
            this.alData.Actions.Add(this.acCancel);
            this.alData.Actions.Add(this.acBrowseBill);
            this.alData.Actions.Add(this.acExportExcel);
            this.alData.Actions.Add(this.acRefresh);
            this.alData.ContainerControl = this;
            this.alData.ImageList = null;
            this.alData.Name = "alData";
            this.alData.Owner = this;
            // 
            // acBrowseBill
            // 
            this.acBrowseBill.EnableExpr = "not IsNull(@dsData)";
            this.acBrowseBill.Image = ((System.Drawing.Image)(resources.GetObject("acBrowseBill.Image")));
            this.acBrowseBill.ImageIndex = 20;
            this.acBrowseBill.Name = "acBrowseBill";
            this.acBrowseBill.Owner = this;
            this.acBrowseBill.Text = "打开单据挂接科目";
            this.acBrowseBill.VisibleExpr = null;
            this.acBrowseBill.Executing += new System.EventHandler(this.acBrowseBill_Executing);
            // 
            // acRefresh
            // 
            this.acRefresh.EnableExpr = null;
            this.acRefresh.Image = ((System.Drawing.Image)(resources.GetObject("acRefresh.Image")));
            this.acRefresh.ImageIndex = 4;
            this.acRefresh.Name = "acRefresh";
            this.acRefresh.Owner = this;
            this.acRefresh.Text = "刷新";
            this.acRefresh.VisibleExpr = null;
            this.acRefresh.Executing += new System.EventHandler(this.acRefresh_Executing);
            // 
            // acExportExcel
            // 
            this.acExportExcel.EnableExpr = "not IsNull(@dsData)";
            this.acExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("acExportExcel.Image")));
            this.acExportExcel.ImageIndex = 87;
            this.acExportExcel.Name = "acExportExcel";
            this.acExportExcel.Owner = this;
            this.acExportExcel.Text = "导出Excel";
            this.acExportExcel.ToolTipText = "导出Excel";
            this.acExportExcel.VisibleExpr = null;
            this.acExportExcel.Executing += new System.EventHandler(this.acExportExcel_Executing);
            // 
            // acOK
            // 
            this.acOK.EnableExpr = null;
            this.acOK.Name = "acOK";
            this.acOK.Owner = this;
            this.acOK.Text = "确定";
            this.acOK.VisibleExpr = null;
            this.acOK.Executing += new System.EventHandler(this.acOK_Executing);
            // 
            // acCancel
            // 
            this.acCancel.EnableExpr = null;
            this.acCancel.Name = "acCancel";
            this.acCancel.Owner = this;
            this.acCancel.Text = "取消";
            this.acCancel.VisibleExpr = null;
            this.acCancel.Executing += new System.EventHandler(this.acCancel_Executing);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblSeparate);
            this.pnlTop.Controls.Add(this.lblSM);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(806, 31);
            this.pnlTop.TabIndex = 5;
            // 
            // lblSM
            // 
            this.lblSM.Dock = DockStyle.Fill;
            this.lblSM.Location = new Point(0, 0);
            this.lblSM.Name = "lblSM";
            this.lblSM.Size = new Size(806, 31);
            this.lblSM.TabIndex = 0;
            this.lblSM.Text = " 以下单据成本科目未挂接完全，请打开单据挂接科目后建账。";
            this.lblSM.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblSeparate
            // 
            this.lblSeparate.BorderStyle = BorderStyle.Fixed3D;
            this.lblSeparate.Dock = DockStyle.Bottom;
            this.lblSeparate.Location = new Point(0, 30);
            this.lblSeparate.Name = "lblSeparate";
            this.lblSeparate.Size = new Size(806, 1);
            this.lblSeparate.TabIndex = 2;
            // 
            // GEPSCheckCBKMGJForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(806, 472);
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "GEPSCheckCBKMGJForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "检查科目挂接";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxToolDock)).EndInit();
            this.tbxToolDock.ResumeLayout(false);
            this.pnlToobar.ResumeLayout(false);
            this.pnlClient.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alData)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
