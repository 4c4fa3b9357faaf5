/*
 * Hosts a radio group, a record grid over the BasicFilter table and two nested filter frames on
 * separate tabs, all bound to dsFilter. The radio group writes the CXWD field, and each nested
 * frame's visibility expression shows it only for one CXWD value. OnLoadData seeds both frames'
 * RootOrgID with the module's org and then attaches an OrgID trigger. That trigger copies every
 * later OrgID change into both frames, and OnDetachTriggers removes it.
 */
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Filters
{
    [System.ComponentModel.ToolboxItem(false)]
    public class GEPSCBGSCXWDFilterDetailFrame 
        : Braletor.GEPS.ClientFramework.Templates.GEPSFilterDetailFrame
    {
        public GEPSCBGSCXWDFilterDetailFrame()
        {
            InitializeComponent();

            // The handler is kept in a field so that attaching and detaching pass the same
            // delegate.
            _GEPSRecordEventHandler
                = new TGSPAfterUpdateFieldHandler(ReBuildMXHZAfterUpdateFSRQorHTIDorGYSMC);
        }

        #region Triggers

        /// <summary>
        /// When OrgID is null, both frames fall back to the module's org. Otherwise both take the
        /// field's integer; for example, OrgID 42 sets both RootOrgID values to 42.
        /// </summary>
        private void ReBuildMXHZAfterUpdateFSRQorHTIDorGYSMC(IGSPField AField,
                                                             System.Boolean AIsExprUpdate)
        {
            if (AField.IsNull)
            {
                HTFilterFrame.RootOrgID = Module.ModuleContext.OrgID;
                XMFilterFrame.RootOrgID = Module.ModuleContext.OrgID;
            }
            else
            {
                HTFilterFrame.RootOrgID = AField.AsInteger;
                XMFilterFrame.RootOrgID = AField.AsInteger;
            }
        }

        #endregion

        #region Override

        protected override void OnLoadData()
        {
            base.OnLoadData();
            dsFilter.Active();
            grgFilter.Active = true;
            // The frames are seeded before the trigger is attached, so they have a root org even
            // if OrgID never changes.
            HTFilterFrame.RootOrgID = Module.ModuleContext.OrgID;
            XMFilterFrame.RootOrgID = Module.ModuleContext.OrgID;

            TriggerInstaller.AttachAfterUpdateFieldTrigger(
                tblFilter.TableIntf,
                new string[] { "OrgID" },
                _GEPSRecordEventHandler,
                false, true);
        }

        protected override void OnDetachTriggers()
        {
            // This detaches the trigger before the base teardown runs, using the same field list
            // and handler as the attach.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(
                tblFilter.TableIntf,
                new string[] { "OrgID" },
                _GEPSRecordEventHandler,
                true);

            base.OnDetachTriggers();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this.HTFilterFrame.DJLXs = "SGHT";
            // A CXWD of 2 shows the HT frame and a CXWD of 1 shows the XM frame, so any other
            // value hides both.
            this.HTFilterFrame.VisibleExpr = "@dsFilter.CXWD = 2";
            this.XMFilterFrame.VisibleExpr = "@dsFilter.CXWD = 1";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Override

        #region Designer

        private void InitializeComponent()
        {
            this.grgFilter = new Braletor.GEPS.Controls.GEPSRecordGrid();
            this.dataSourceItem1 = new Braletor.GSP.WinForm.Grids.DataSourceItem();
            this.dsFilter = new Braletor.GSP.WinForm.GSPDBDataSource();
            this.vpiFilter = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblFilter = new Braletor.GSP.WinForm.GSPTable();
            this.HTFilterFrame = new Braletor.GEPS.Business.Filters.GEPSHTFilterDetailFrame();
            this.gepsTabControl1 = new Braletor.GEPS.Controls.GEPSTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.XMFilterFrame = new Braletor.GEPS.Business.Filters.GEPSXMFilterDetailFrame();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gspdbRadioGroup1 = new Braletor.GSP.WinForm.GSPDBRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gepsTabControl1)).BeginInit();
            this.gepsTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gspdbRadioGroup1)).BeginInit();
            this.SuspendLayout();
            //
            // grgFilter
            //
            this.grgFilter.ConfigPath = null;
            this.grgFilter.DataSourceList.Add(this.dataSourceItem1);
            this.grgFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.grgFilter.EnableExpr = null;
            this.grgFilter.ExtendObject = null;
            this.grgFilter.FileType = Braletor.GEPS.Controls.GEPSRecordGridSettingFileType.Personal;
            this.grgFilter.GridName = null;
            this.grgFilter.imageList = null;
            this.grgFilter.Location = new System.Drawing.Point(0, 52);
            this.grgFilter.Name = "grgFilter";
            this.grgFilter.Owner = this;
            this.grgFilter.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.IniFilePersistence;
            this.grgFilter.PersistentValue = "Filter.lef";
            this.grgFilter.ReadonlyExpr = null;
            this.grgFilter.Size = new System.Drawing.Size(320, 39);
            this.grgFilter.TabIndex = 0;
            this.grgFilter.Text = "gepsRecordGrid1";
            this.grgFilter.VisibleExpr = null;
            //
            // dataSourceItem1
            //
            this.dataSourceItem1.DataSource = this.dsFilter;
            this.dataSourceItem1.Name = "dataSourceItem1";
            this.dataSourceItem1.Owner = this;
            //
            // dsFilter
            //
            this.dsFilter.Name = "dsFilter";
            this.dsFilter.Owner = this;
            this.dsFilter.ViewProviders.Insert(0, this.vpiFilter);
            //
            // vpiFilter
            //
            this.vpiFilter.Filter = "";
            this.vpiFilter.ForeignKeyFieldName = "";
            this.vpiFilter.MasterPrimaryKeyFieldName = "";
            this.vpiFilter.Name = "vpiFilter";
            this.vpiFilter.Owner = this.dsFilter.ViewProviders;
            this.vpiFilter.ParentKeyFieldName = "";
            this.vpiFilter.PrimaryKeyFieldName = "";
            this.vpiFilter.ViewProvider = this.tblFilter;
            //
            // tblFilter
            //
            this.tblFilter.Database = this.dbFilter;
            this.tblFilter.Name = "tblFilter";
            this.tblFilter.Owner = this;
            this.tblFilter.TableName = "BasicFilter";
            //
            // HTFilterFrame
            //
            this.HTFilterFrame.Caption = null;
            this.HTFilterFrame.ConfigPath = "Filter.HT";
            this.HTFilterFrame.DJLXs = null;
            this.HTFilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HTFilterFrame.Enabled = false;
            this.HTFilterFrame.IncludeBG = false;
            this.HTFilterFrame.Location = new System.Drawing.Point(0, 0);
            this.HTFilterFrame.Name = "HTFilterFrame";
            this.HTFilterFrame.Owner = this;
            this.HTFilterFrame.Size = new System.Drawing.Size(316, 240);
            this.HTFilterFrame.TabIndex = 1;
            //
            // gepsTabControl1
            //
            this.gepsTabControl1.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.gepsTabControl1.AppearancePage.Header.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(217)))), ((int)(((byte)(221)))));
            this.gepsTabControl1.AppearancePage.Header.ForeColor = System.Drawing.Color.Black;
            this.gepsTabControl1.AppearancePage.Header.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gepsTabControl1.AppearancePage.Header.Options.UseBackColor = true;
            this.gepsTabControl1.AppearancePage.Header.Options.UseForeColor = true;
            this.gepsTabControl1.AppearancePage.HeaderActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gepsTabControl1.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.gepsTabControl1.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.gepsTabControl1.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.gepsTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gepsTabControl1.Location = new System.Drawing.Point(0, 91);
            this.gepsTabControl1.Name = "gepsTabControl1";
            this.gepsTabControl1.PaintStyleName = "Flat";
            this.gepsTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.gepsTabControl1.Size = new System.Drawing.Size(320, 284);
            this.gepsTabControl1.TabIndex = 2;
            this.gepsTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            //
            // xtraTabPage1
            //
            this.xtraTabPage1.Controls.Add(this.XMFilterFrame);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(316, 257);
            this.xtraTabPage1.Text = "项目";
            //
            // XMFilterFrame
            //
            this.XMFilterFrame.Caption = null;
            this.XMFilterFrame.ConfigPath = "Filter.XM";
            this.XMFilterFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.XMFilterFrame.Enabled = false;
            this.XMFilterFrame.Location = new System.Drawing.Point(0, 0);
            this.XMFilterFrame.Name = "XMFilterFrame";
            this.XMFilterFrame.Owner = this;
            this.XMFilterFrame.Size = new System.Drawing.Size(316, 257);
            this.XMFilterFrame.TabIndex = 0;
            //
            // xtraTabPage2
            //
            this.xtraTabPage2.Controls.Add(this.HTFilterFrame);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(316, 240);
            this.xtraTabPage2.Text = "合同";
            //
            // gspdbRadioGroup1
            //
            this.gspdbRadioGroup1.ColumnCount = 2;
            this.gspdbRadioGroup1.DataSource = this.dsFilter;
            this.gspdbRadioGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gspdbRadioGroup1.EnableExpr = null;
            this.gspdbRadioGroup1.FieldName = "CXWD";
            this.gspdbRadioGroup1.Location = new System.Drawing.Point(0, 0);
            this.gspdbRadioGroup1.Name = "gspdbRadioGroup1";

            this.gspdbRadioGroup1.SelectedIndex = -1;
            this.gspdbRadioGroup1.Size = new System.Drawing.Size(320, 52);
            this.gspdbRadioGroup1.TabIndex = 3;
            this.gspdbRadioGroup1.TabStop = false;
            this.gspdbRadioGroup1.Text = "查询维度";
            this.gspdbRadioGroup1.VisibleExpr = null;
            //
            // GEPSCBGSCXWDFilterDetailFrame
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ConfigPath = "FILTER.CBGSCXWD";
            this.Controls.Add(this.gepsTabControl1);
            this.Controls.Add(this.grgFilter);
            this.Controls.Add(this.gspdbRadioGroup1);
            this.Name = "GEPSCBGSCXWDFilterDetailFrame";
            this.Size = new System.Drawing.Size(320, 375);
            ((System.ComponentModel.ISupportInitialize)(this.alFilterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gepsTabControl1)).EndInit();
            this.gepsTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gspdbRadioGroup1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This is created in the constructor and shared by OnLoadData and OnDetachTriggers.
        /// </summary>
        private Braletor.GSP.Core.TGSPAfterUpdateFieldHandler _GEPSRecordEventHandler;
        private System.ComponentModel.IContainer components;
        private Braletor.GEPS.Controls.GEPSRecordGrid grgFilter;
        private Braletor.GEPS.Business.Filters.GEPSHTFilterDetailFrame HTFilterFrame;
        private Braletor.GSP.WinForm.GSPDBDataSource dsFilter;
        private Braletor.GSP.WinForm.GSPTable tblFilter;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiFilter;
        private Braletor.GSP.WinForm.Grids.DataSourceItem dataSourceItem1;
        private Braletor.GEPS.Controls.GEPSTabControl gepsTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private Braletor.GSP.WinForm.GSPDBRadioGroup gspdbRadioGroup1;
        private Braletor.GEPS.Business.Filters.GEPSXMFilterDetailFrame XMFilterFrame;

        #endregion
    }
}
