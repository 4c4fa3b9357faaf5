/*
 * Shows a modal dialog of settlement and payment detail for one contract, or for one supplier,
 * within an organization and a date range. Three grids show this data: HTMX rows at the top, and
 * JSMX and ZFMX rows on two tabs below. Their tables read the "Business" database through a single
 * sub-model, smModule. Execute stores its arguments in private fields, and OnInitialize turns
 * those fields into filter parameters on smModule before activating it and the grids. Toolbar
 * actions open the bill behind the selected settlement or payment row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Common
{
    /// <summary>
    /// Dialog form whose settings arrive only through the static Execute method; the parameterless
    /// constructor sets none of the filter fields.
    /// </summary>
    public class GEPSJSZFMXForm : GEPSSubForm
    {
        /// <summary>
        /// 材料付款
        /// </summary>
        private const int EnumZFDLX_CL = 1;

        /// <summary>
        /// 机械付款
        /// </summary>
        private const int EnumZFDLX_JX = 2;

        /// <summary>
        /// 劳务分包付款
        /// </summary>
        private const int EnumZFDLX_LWFB = 3;

        /// <summary>
        /// 专业分包付款
        /// </summary>
        private const int EnumZFDLX_ZYFB = 4;

        /// <summary>
        /// 其他
        /// </summary>
        private const int EnumZFDLX_QT = 5;

        /// <summary>
        /// Contract ID to filter on; the value -1 switches filtering from contract to supplier
        /// (FGYSID).
        /// </summary>
        private int FHTID;
        /// <summary>
        /// Supplier ID, used only when FHTID is -1.
        /// </summary>
        private int FGYSID;
        private int FOrgID;
        private DateTime FKSRQ;
        private DateTime FJSRQ;
        /// <summary>
        /// Passed straight through as the FKSQDJID filter parameter; Execute defaults it to -1.
        /// </summary>
        private int FFKSQDJID;
        /// <summary>
        /// Passed straight through as the CXLX filter parameter; Execute defaults it to 4.
        /// </summary>
        private int FCXLX;

        public GEPSJSZFMXForm()
        {
            InitializeComponent();
        }

		public GEPSJSZFMXForm(IGSPComponent owner, IGEPSModule module)
            : base(owner, module)
        {
            InitializeComponent();
        }

        /// <summary>
        /// AddFilerParameter must run before ActivateControls, because activation calls
        /// smModule.Active() and the filters have to be in place by then.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            AddFilerParameter();
            ActivateControls();

            // The designer leaves both image lists null, so icons such as ImageIndex 36 on the
            // browse actions depend on these assignments.
            alModule.ImageList = GEPSIconsFrame.Instance.ImageList;
            ggHTMX.imageList = GEPSIconsFrame.Instance.ImageList;
        }

        /// <summary>
        /// Creates, fills and shows the dialog modally, and disposes it when ShowDialog returns.
        /// Example: Execute(m, -1, 12, 3, d1, d2) filters by supplier list [12] in organization 3
        /// with FKSQDJID -1 and CXLX 4.
        /// </summary>
        public static void Execute(IGEPSModule AModule, int AHTID, int AGYSID, int AOrgID,
            DateTime AKSRQ, DateTime AJSRQ, int AFKSQDJID = -1, int ACXLX = 4)
        {
            using (GEPSJSZFMXForm form = new GEPSJSZFMXForm(null, AModule))
            {
                form.Width = 800;
			    form.Height = 600;
                // These fields must be set before the form initializes, since AddFilerParameter
                // reads them from OnInitialize.
                form.FHTID = AHTID;
                form.FGYSID = AGYSID;
                form.FOrgID = AOrgID;
                form.FKSRQ = AKSRQ;
                form.FJSRQ = AJSRQ;
                form.FCXLX = ACXLX;
                form.FFKSQDJID = AFKSQDJID;
                // Matches smModule.PersistentValue set in InitializeComponent.
                form.ConfigPath = "Editor.JSZFMX";
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the bill behind the current settlement row, using that row's DJLX, DJID and BZJGID
        /// and the fixed module code "MODULE*".
        /// </summary>
        private void acBrowseJSD_Executing(object sender, EventArgs e)
        {
            string DJLX = dsJSMX.GetAsString("DJLX");
            GEPSModuleUtils.BrowseBill(DJLX, new int[] { dsJSMX.GetAsInteger("DJID") },
                new GEPSModuleContext(dsJSMX.GetAsInteger("BZJGID")), null, "MODULE*");
        }

        /// <summary>
        /// Picks the payment-request module from the row's FKDLX using the five EnumZFDLX
        /// constants; for example FKDLX 3 gives "MODULE.LWFBFKSQD". Any other value leaves
        /// moduleCode at its initial value when it is passed to BrowseBill.
        /// </summary>
        private void acBrowseZFD_Executing(object sender, EventArgs e)
        {
            string moduleCode = "";
            int FKDLX = dsZFMX.GetAsInteger("FKDLX");
            switch (FKDLX)
            {
                case EnumZFDLX_CL:
                    moduleCode = "MODULE.CLFKSQD";
                    break;
                case EnumZFDLX_JX:
                    moduleCode = "MODULE.JXFKSQD";
                    break;
                case EnumZFDLX_LWFB:
                    moduleCode = "MODULE.LWFBFKSQD";
                    break;
                case EnumZFDLX_ZYFB:
                    moduleCode = "MODULE.ZYFBFKSQD";
                    break;
                case EnumZFDLX_QT:
                    moduleCode = "MODULE.FKSQD";
                    break;
            }
            GEPSModuleUtils.BrowseBill(dsZFMX.GetAsString("DJLX"), new int[] { dsZFMX.GetAsInteger("DJID") },
                new GEPSModuleContext(dsZFMX.GetAsInteger("BZJGID")), null, moduleCode);
        }

        private void acClose_Executing(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Activates the model and the three grids. It then sets the initial enabled state of the
        /// browse actions, which stay off while their data source has no current record.
        /// </summary>
        private void ActivateControls()
        {
            smModule.Active();
            ggHTMX.Active = true;
            ggJSMX.Active = true;
            ggZFMX.Active = true;
            acBrowseJSD.Enabled = dsJSMX.CurrentRecord != null;
            acBrowseZFD.Enabled = dsZFMX.CurrentRecord != null;
        }

        /// <summary>
        /// Builds the query parameters on smModule. The date range, OrgID, FKSQDJID and CXLX are
        /// always added. HT_GYSType is 1 with HTIDs [FHTID] when a contract is given, or 0 with
        /// GYSIDs [FGYSID] when FHTID is -1. Example: FHTID 7 gives HT_GYSType 1 and HTIDs [7], and
        /// FGYSID is ignored.
        /// </summary>
        private void AddFilerParameter()
        {
            GEPSDBUtils.AddDateTimeFilterParameter(smModule, "KSRQ", FKSRQ);
            GEPSDBUtils.AddDateTimeFilterParameter(smModule, "JSRQ", FJSRQ);
            if (FHTID != -1)
            {
                GEPSDBUtils.AddIntegerFilterParameter(smModule, "HT_GYSType", 1);
                List<Int32> FFilterHTIDList = new List<int>();
                FFilterHTIDList.Add(FHTID);
                GEPSDBUtils.AddIntegerListFilterParameter(smModule, "HTIDs", FFilterHTIDList);
            }
            else
            {
                GEPSDBUtils.AddIntegerFilterParameter(smModule, "HT_GYSType", 0);
                List<int> VGYSIDList = new List<int>();
                VGYSIDList.Add(FGYSID);
                GEPSDBUtils.AddIntegerListFilterParameter(smModule, "GYSIDs", VGYSIDList);
            }
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "OrgID", FOrgID);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "FKSQDJID", FFKSQDJID);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "CXLX", FCXLX);
        }
        #region "状态控制"

        /// <summary>
        /// Refreshes the enabled state on every action update so the button follows the current
        /// settlement row.
        /// </summary>
        private void acBrowseJSD_Updating(object sender, EventArgs e)
        {
            acBrowseJSD.Enabled = dsJSMX.CurrentRecord != null;
        }

        /// <summary>
        /// Same rule for the payment grid: the action is enabled only while dsZFMX has a current
        /// record.
        /// </summary>
        private void acBrowseZFD_Updating(object sender, EventArgs e)
        {
            acBrowseZFD.Enabled = dsZFMX.CurrentRecord != null;
        }
        #endregion

        /// <summary>
        /// Deactivates the action list before disposing the command holder whose commands it is
        /// bound to, then lets the base class finish.
        /// </summary>
        protected override void OnDispose()
        {
            alModule.Deactive();
            c1CommandHolder1.Dispose();
            base.OnDispose();
        }

        #region Dispose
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
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSJSZFMXForm));
            this.dsiHTMX = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.dsHTMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiHTMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tbHTMX = new Braletor.GSP.WinForm.GSPTable();
            this.dbModule = new Braletor.GSP.WinForm.GSPDatabase();
            this.smModule = new Braletor.GEPS.Data.GEPSSubModel();
            this.dsJSMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJSMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tbJSMX = new Braletor.GSP.WinForm.GSPTable();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.c1CommandBrowseJSD = new C1.Win.C1Command.C1Command();
            this.c1CommandBrowseZFD = new C1.Win.C1Command.C1Command();
            this.c1CommandClose = new C1.Win.C1Command.C1Command();
            this.dsZFMX = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiZFMX = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tbZFMX = new Braletor.GEPS.Data.GEPSTable();
            this.clModule = new Braletor.GSP.WinForm.GSPDBStreamCommandLog();
            this.alModule = new Braletor.GSP.WinForm.Actions.ActionList();
            this.acBrowseJSD = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acBrowseZFD = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.acClose = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.btnClose = new System.Windows.Forms.Button();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.ggHTMX = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.pcDetail = new DevExpress.XtraTab.XtraTabControl();
            this.tbsJSMX = new DevExpress.XtraTab.XtraTabPage();
            this.ggJSMX = new Braletor.GEPS.Controls.GEPSGrid();
            this.tbxJSMXDetail = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkBrowseJSD = new C1.Win.C1Command.C1CommandLink();
            this.tbsZFMX = new DevExpress.XtraTab.XtraTabPage();
            this.ggZFMX = new Braletor.GEPS.Controls.GEPSGrid();
            this.tbxZFMXDetail = new Braletor.GEPS.Controls.GEPSToolBar();
            this.c1CommandLinkBrowseZFD = new C1.Win.C1Command.C1CommandLink();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).BeginInit();
            this.pcDetail.SuspendLayout();
            this.tbsJSMX.SuspendLayout();
            this.tbsZFMX.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dsiHTMX
            // 
            this.dsiHTMX.DataSource = this.dsHTMX;
            this.dsiHTMX.Name = "dsiHTMX";
            this.dsiHTMX.Owner = this;
            // 
            // dsHTMX
            // 
            this.dsHTMX.Name = "dsHTMX";
            this.dsHTMX.Owner = this;
            this.dsHTMX.ViewProviders.Insert(0, this.vpiHTMX);
            // 
            // vpiHTMX
            // 
            this.vpiHTMX.Filter = "";
            this.vpiHTMX.ForeignKeyFieldName = "";
            this.vpiHTMX.MasterPrimaryKeyFieldName = "";
            this.vpiHTMX.Name = "vpiHTMX";
            this.vpiHTMX.Owner = this.dsHTMX.ViewProviders;
            this.vpiHTMX.ParentKeyFieldName = "";
            this.vpiHTMX.PrimaryKeyFieldName = "";
            this.vpiHTMX.ViewProvider = this.tbHTMX;
            // 
            // tbHTMX
            // 
            this.tbHTMX.Database = this.dbModule;
            this.tbHTMX.Name = "tbHTMX";
            this.tbHTMX.Owner = this;
            this.tbHTMX.TableName = "HTMX";
            // 
            // dbModule
            // 
            this.dbModule.DatabaseName = "Business";
            this.dbModule.Model = this.smModule;
            this.dbModule.Name = "dbModule";
            this.dbModule.Owner = this;
            // 
            // smModule
            // 
            this.smModule.ModuleCode = null;
            this.smModule.Name = "smModule";
            this.smModule.Owner = this;
            this.smModule.PersistentValue = "Editor.JSZFMX";
            // 
            // dsJSMX
            // 
            this.dsJSMX.Name = "dsJSMX";
            this.dsJSMX.Owner = this;
            this.dsJSMX.ViewProviders.Insert(0, this.vpiJSMX);
            // 
            // vpiJSMX
            // 
            this.vpiJSMX.Filter = "";
            this.vpiJSMX.ForeignKeyFieldName = "";
            this.vpiJSMX.MasterPrimaryKeyFieldName = "";
            this.vpiJSMX.Name = "vpiJSMX";
            this.vpiJSMX.Owner = this.dsJSMX.ViewProviders;
            this.vpiJSMX.ParentKeyFieldName = "";
            this.vpiJSMX.PrimaryKeyFieldName = "";
            this.vpiJSMX.ViewProvider = this.tbJSMX;
            // 
            // tbJSMX
            // 
            this.tbJSMX.Database = this.dbModule;
            this.tbJSMX.Name = "tbJSMX";
            this.tbJSMX.Owner = this;
            this.tbJSMX.TableName = "JSMX";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1CommandBrowseJSD);
            this.c1CommandHolder1.Commands.Add(this.c1CommandBrowseZFD);
            this.c1CommandHolder1.Commands.Add(this.c1CommandClose);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1CommandBrowseJSD
            // 
            this.alModule.SetAction(this.c1CommandBrowseJSD, this.acBrowseJSD);
            this.c1CommandBrowseJSD.Name = "c1CommandBrowseJSD";
            this.c1CommandBrowseJSD.Text = "查看结算单";
            // 
            // c1CommandBrowseZFD
            // 
            this.alModule.SetAction(this.c1CommandBrowseZFD, this.acBrowseZFD);
            this.c1CommandBrowseZFD.Name = "c1CommandBrowseZFD";
            this.c1CommandBrowseZFD.Text = "查看支付单";
            // 
            // c1CommandClose
            // 
            this.alModule.SetAction(this.c1CommandClose, this.acClose);
            this.c1CommandClose.Name = "c1CommandClose";
            this.c1CommandClose.Text = "关闭";
            // 
            // dsZFMX
            // 
            this.dsZFMX.Name = "dsZFMX";
            this.dsZFMX.Owner = this;
            this.dsZFMX.ViewProviders.Insert(0, this.vpiZFMX);
            // 
            // vpiZFMX
            // 
            this.vpiZFMX.Filter = "";
            this.vpiZFMX.ForeignKeyFieldName = "";
            this.vpiZFMX.MasterPrimaryKeyFieldName = "";
            this.vpiZFMX.Name = "vpiZFMX";
            this.vpiZFMX.Owner = this.dsZFMX.ViewProviders;
            this.vpiZFMX.ParentKeyFieldName = "";
            this.vpiZFMX.PrimaryKeyFieldName = "";
            this.vpiZFMX.ViewProvider = this.tbZFMX;
            // 
            // tbZFMX
            // 
            this.tbZFMX.Database = this.dbModule;
            this.tbZFMX.Name = "tbZFMX";
            this.tbZFMX.Owner = this;
            this.tbZFMX.TableName = "ZFMX";
            // 
            // clModule
            // 
            this.clModule.Name = "clModule";
            this.clModule.Owner = this;
            this.clModule.TargetModel = this.smModule;
            // 
            // alModule
            // 
            this.alModule.Actions.Add(this.acBrowseJSD);
            this.alModule.Actions.Add(this.acBrowseZFD);
            this.alModule.Actions.Add(this.acClose);
            this.alModule.ContainerControl = this;
            this.alModule.ImageList = null;
            this.alModule.Name = "alModule";
            this.alModule.Owner = this;
            // 
            // acBrowseJSD
            // 
            this.acBrowseJSD.EnableExpr = "@dsJSMX <> null";
            this.acBrowseJSD.ImageIndex = 36;
            this.acBrowseJSD.Name = "acBrowseJSD";
            this.acBrowseJSD.Owner = this;
            this.acBrowseJSD.Text = "查看结算单";
            this.acBrowseJSD.VisibleExpr = null;
            this.acBrowseJSD.Executing += new System.EventHandler(this.acBrowseJSD_Executing);
            // 
            // acBrowseZFD
            // 
            this.acBrowseZFD.EnableExpr = "@dsZFMX<> null";
            this.acBrowseZFD.ImageIndex = 36;
            this.acBrowseZFD.Name = "acBrowseZFD";
            this.acBrowseZFD.Owner = this;
            this.acBrowseZFD.Text = "查看支付单";
            this.acBrowseZFD.VisibleExpr = null;
            this.acBrowseZFD.Executing += new System.EventHandler(this.acBrowseZFD_Executing);
            // 
            // acClose
            // 
            this.acClose.EnableExpr = null;
            this.acClose.Name = "acClose";
            this.acClose.Owner = this;
            this.acClose.Text = "关闭";
            this.acClose.VisibleExpr = null;
            this.acClose.Executing += new System.EventHandler(this.acClose_Executing);
            // 
            // btnClose
            // 
            this.alModule.SetAction(this.btnClose, this.acClose);
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(453, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.pnlTop);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlDetail);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(540, 339);
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.ggHTMX);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(540, 100);
            this.pnlTop.TabIndex = 1;
            // 
            // ggHTMX
            // 
            this.ggHTMX.AutoClipbrd = true;
            this.ggHTMX.ConfigPath = null;
            this.ggHTMX.DataSourceList.Add(this.dsiHTMX);
            this.ggHTMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggHTMX.EnableExpr = null;
            this.ggHTMX.ExtendObject = null;
            this.ggHTMX.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.Gsf;
            this.ggHTMX.GridName = null;
            this.ggHTMX.imageList = null;
            this.ggHTMX.Location = new System.Drawing.Point(0, 0);
            this.ggHTMX.Name = "ggHTMX";
            this.ggHTMX.Owner = this;
            this.ggHTMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggHTMX.PersistentValue = "HTMX.LEF";
            this.ggHTMX.ReadonlyExpr = null;
            this.ggHTMX.Size = new System.Drawing.Size(540, 100);
            this.ggHTMX.TabIndex = 2;
            this.ggHTMX.Text = "ggHTMX";
            this.ggHTMX.VisibleExpr = null;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.pcDetail);
            this.pnlDetail.Controls.Add(this.panel1);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Location = new System.Drawing.Point(0, 0);
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.Size = new System.Drawing.Size(540, 234);
            this.pnlDetail.TabIndex = 2;
            // 
            // pcDetail
            // 
            this.pcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcDetail.Location = new System.Drawing.Point(0, 0);
            this.pcDetail.Name = "pcDetail";
            this.pcDetail.SelectedTabPage = this.tbsJSMX;
            this.pcDetail.Size = new System.Drawing.Size(540, 196);
            this.pcDetail.TabIndex = 3;
            this.pcDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tbsJSMX,
            this.tbsZFMX});
            // 
            // tbsJSMX
            // 
            this.tbsJSMX.Controls.Add(this.ggJSMX);
            this.tbsJSMX.Controls.Add(this.tbxJSMXDetail);
            this.tbsJSMX.Name = "tbsJSMX";
            this.tbsJSMX.Size = new System.Drawing.Size(534, 169);
            this.tbsJSMX.Text = "结算明细";
            // 
            // ggJSMX
            // 
            this.ggJSMX.AutoClipbrd = true;
            this.ggJSMX.ConfigPath = null;
            this.ggJSMX.DataSource = this.dsJSMX;
            this.ggJSMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggJSMX.EnableExpr = null;
            this.ggJSMX.ExtendObject = null;
            this.ggJSMX.GridName = null;
            this.ggJSMX.imageList = null;
            this.ggJSMX.InLoadRowState = false;
            this.ggJSMX.Location = new System.Drawing.Point(0, 23);
            this.ggJSMX.Name = "ggJSMX";
            this.ggJSMX.Owner = this;
            this.ggJSMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggJSMX.PersistentValue = "JSMX.GSF";
            this.ggJSMX.ReadonlyExpr = null;
            this.ggJSMX.Size = new System.Drawing.Size(534, 146);
            this.ggJSMX.TabIndex = 1;
            this.ggJSMX.Text = "gepsGrid1";
            this.ggJSMX.VisibleExpr = null;
            // 
            // tbxJSMXDetail
            // 
            this.tbxJSMXDetail.AccessibleName = "Tool Bar";
            this.tbxJSMXDetail.AutoSize = false;
            this.tbxJSMXDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxJSMXDetail.BackgroundImage")));
            this.tbxJSMXDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxJSMXDetail.Border.BottomEdge = false;
            this.tbxJSMXDetail.Border.LeftEdge = false;
            this.tbxJSMXDetail.Border.RightEdge = false;
            this.tbxJSMXDetail.Border.TopEdge = false;
            this.tbxJSMXDetail.Border.Width = 0;
            this.tbxJSMXDetail.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxJSMXDetail.CommandHolder = this.c1CommandHolder1;
            this.tbxJSMXDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkBrowseJSD});
            this.tbxJSMXDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbxJSMXDetail.Location = new System.Drawing.Point(0, 0);
            this.tbxJSMXDetail.Margin = new System.Windows.Forms.Padding(0);
            this.tbxJSMXDetail.Movable = false;
            this.tbxJSMXDetail.Name = "tbxJSMXDetail";
            this.tbxJSMXDetail.Size = new System.Drawing.Size(534, 23);
            this.tbxJSMXDetail.Text = "gepsToolBar1";
            this.tbxJSMXDetail.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxJSMXDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2003Silver;
            // 
            // c1CommandLinkBrowseJSD
            // 
            this.c1CommandLinkBrowseJSD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkBrowseJSD.Command = this.c1CommandBrowseJSD;
            // 
            // tbsZFMX
            // 
            this.tbsZFMX.Controls.Add(this.ggZFMX);
            this.tbsZFMX.Controls.Add(this.tbxZFMXDetail);
            this.tbsZFMX.Name = "tbsZFMX";
            this.tbsZFMX.Size = new System.Drawing.Size(534, 168);
            this.tbsZFMX.Text = "支付明细";
            // 
            // ggZFMX
            // 
            this.ggZFMX.AutoClipbrd = true;
            this.ggZFMX.ConfigPath = null;
            this.ggZFMX.DataSource = this.dsZFMX;
            this.ggZFMX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggZFMX.EnableExpr = null;
            this.ggZFMX.ExtendObject = null;
            this.ggZFMX.GridName = null;
            this.ggZFMX.imageList = null;
            this.ggZFMX.InLoadRowState = false;
            this.ggZFMX.Location = new System.Drawing.Point(0, 23);
            this.ggZFMX.Name = "ggZFMX";
            this.ggZFMX.Owner = this;
            this.ggZFMX.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggZFMX.PersistentValue = "ZFMX.GSF";
            this.ggZFMX.ReadonlyExpr = null;
            this.ggZFMX.Size = new System.Drawing.Size(534, 145);
            this.ggZFMX.TabIndex = 1;
            this.ggZFMX.Text = "gepsGrid1";
            this.ggZFMX.VisibleExpr = null;
            // 
            // tbxZFMXDetail
            // 
            this.tbxZFMXDetail.AccessibleName = "Tool Bar";
            this.tbxZFMXDetail.AutoSize = false;
            this.tbxZFMXDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbxZFMXDetail.BackgroundImage")));
            this.tbxZFMXDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tbxZFMXDetail.Border.BottomEdge = false;
            this.tbxZFMXDetail.Border.LeftEdge = false;
            this.tbxZFMXDetail.Border.RightEdge = false;
            this.tbxZFMXDetail.Border.TopEdge = false;
            this.tbxZFMXDetail.Border.Width = 0;
            this.tbxZFMXDetail.ButtonAlign = System.Drawing.StringAlignment.Near;
            this.tbxZFMXDetail.CommandHolder = this.c1CommandHolder1;
            this.tbxZFMXDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkBrowseZFD});
            this.tbxZFMXDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbxZFMXDetail.Location = new System.Drawing.Point(0, 0);
            this.tbxZFMXDetail.Margin = new System.Windows.Forms.Padding(0);
            this.tbxZFMXDetail.Movable = false;
            this.tbxZFMXDetail.Name = "tbxZFMXDetail";
            this.tbxZFMXDetail.Size = new System.Drawing.Size(534, 23);
            this.tbxZFMXDetail.Text = "gepsToolBar1";
            this.tbxZFMXDetail.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.tbxZFMXDetail.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2003Silver;
            // 
            // c1CommandLinkBrowseZFD
            // 
            this.c1CommandLinkBrowseZFD.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1CommandLinkBrowseZFD.Command = this.c1CommandBrowseZFD;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 196);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 38);
            this.panel1.TabIndex = 2;
            // 
            // GEPSJSZFMXForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 339);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "GEPSJSZFMXForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "结算支付明细";
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcDetail)).EndInit();
            this.pcDetail.ResumeLayout(false);
            this.tbsJSMX.ResumeLayout(false);
            this.tbsZFMX.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Command log that targets smModule, the same model the database component uses.
        /// </summary>
        protected internal Braletor.GSP.WinForm.GSPDBStreamCommandLog clModule;
        protected internal Braletor.GSP.WinForm.Actions.ActionList alModule;
        protected internal Braletor.GEPS.Data.GEPSTable tbZFMX;
        protected internal Braletor.GEPS.Data.GEPSDataSource dsZFMX;
        protected internal Braletor.GSP.WinForm.GSPViewProviderItem vpiZFMX;
        protected internal C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acBrowseJSD;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acBrowseZFD;
        protected internal Braletor.GSP.WinForm.Actions.GSPAction acClose;
        protected internal C1.Win.C1Command.C1Command c1CommandBrowseJSD;
        protected internal C1.Win.C1Command.C1Command c1CommandBrowseZFD;
        protected internal C1.Win.C1Command.C1Command c1CommandClose;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiJSMX;
        private Braletor.GEPS.Data.GEPSDataSource dsHTMX;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiHTMX;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dsiHTMX;
        /// <summary>
        /// Shared model: dbModule and clModule both point to it, and it carries every filter
        /// parameter that AddFilerParameter adds.
        /// </summary>
        private Braletor.GEPS.Data.GEPSSubModel smModule;
        private Braletor.GSP.WinForm.GSPTable tbJSMX;
        private Braletor.GEPS.Data.GEPSDataSource dsJSMX;
        private Braletor.GSP.WinForm.GSPTable tbHTMX;
        private Braletor.GSP.WinForm.GSPDatabase dbModule;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        protected internal System.Windows.Forms.Panel pnlTop;
        protected internal Braletor.GEPS.Controls.GEPSRecordGrid ggHTMX;
        protected internal System.Windows.Forms.Panel pnlDetail;
        protected internal DevExpress.XtraTab.XtraTabControl pcDetail;
        protected internal DevExpress.XtraTab.XtraTabPage tbsJSMX;
        protected internal Braletor.GEPS.Controls.GEPSGrid ggJSMX;
        protected internal Braletor.GEPS.Controls.GEPSToolBar tbxJSMXDetail;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkBrowseJSD;
        protected internal DevExpress.XtraTab.XtraTabPage tbsZFMX;
        protected internal Braletor.GEPS.Controls.GEPSGrid ggZFMX;
        protected internal Braletor.GEPS.Controls.GEPSToolBar tbxZFMXDetail;
        protected internal C1.Win.C1Command.C1CommandLink c1CommandLinkBrowseZFD;
        protected internal System.Windows.Forms.Panel panel1;
        protected internal System.Windows.Forms.Button btnClose;
    }
}
