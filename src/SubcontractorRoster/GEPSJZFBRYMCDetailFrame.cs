/*
 * Shows a master grid of AQ_JZFBS records and, below it, a reused personnel detail frame whose
 * table is pointed at AQ_JZFBRY and filtered by the selected master's ID. New personnel rows get
 * JZFBSID from the current master twice: through the new-record action's field values and through
 * an after-insert trigger. That trigger is attached on each load and detached in OnDetachTriggers.
 * The new, import and export actions are enabled only when the module can be modified and a master
 * record is selected.
 */
using System;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Templates;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Business.Common;

namespace SubcontractorRoster
{
    [System.ComponentModel.ToolboxItem(false)]
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegister(Braletor.GEPS.ClientFramework.Core.GEPSType.TGEPSBillDetail, Key = "TGEPSJZFBRYMCDetailFrame", DisplayName = "甲直分包人员名册-明细")]
    public class GEPSJZFBRYMCDetailFrame : GEPSModuleDetailFrame
    {
        private TGSPAfterInsertRecordHandler _DoAfterInsertRYHandler;
        private System.ComponentModel.IContainer components;

        public GEPSJZFBRYMCDetailFrame()
            : base()
        {
            InitializeComponent();
            // DetailFrame is created in InitializeComponent, so these expressions can only be set
            // after that call.
            DetailFrame.acNewZYRY.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJZFBS)";
            DetailFrame.acImport_EnableExpr = "@dsModule.CanModify and not IsNull(@dsJZFBS)";
            DetailFrame.acExport.EnableExpr = "@dsModule.CanModify and not IsNull(@dsJZFBS)";
            
        }

        private void JZFBRYDetailFrameacNewZYRYUpdate(object sender, EventArgs e)
        {
            // Runs on each Updating event and combines the action's EnableState with the same
            // checks the expression makes.
            DetailFrame.acNewZYRY.Enabled = DetailFrame.acNewZYRY.EnableState && (dsJZFBS.CurrentRecord != null) && CanModify;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The designer leaves tblJZFBS without a database, so it is bound here.
            tblJZFBS.Database = BizDB;
            // Limits personnel rows to the selected master record, through @dsJZFBS.ID.
            DetailFrame.vpiZYRY.Filter = "JZFBSID=@dsJZFBS.ID";

            DetailFrame.acNewZYRY.Updating += new EventHandler(JZFBRYDetailFrameacNewZYRYUpdate);

            //插入数据时，设置外键
            GSPFieldValueItem vFieldVal = new GSPFieldValueItem();
            vFieldVal.FieldName = "JZFBSID";
            vFieldVal.FieldVal = "@dsJZFBS.ID";
            // Field values attached to the action fill JZFBSID on each new row with the current
            // master's ID.
            DetailFrame.acNewZYRY.FieldValues.Add(vFieldVal);

            DetailFrame.tblZYRY.TableName = "AQ_JZFBRY";
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        private void NewZYRYActionUpdating(object sender, EventArgs e)
        {
            DetailFrame.NewZYRYAction.Enabled = DetailFrame.NewZYRYAction.EnableState && (dsJZFBS.CurrentRecord != null) && CanModify;
        }

        private void DoAfterInsertRY(IGSPRecord ARecord)
        {
            // Sets the same foreign key as the action's field value, so every insert this trigger
            // sees gets it.
            ARecord.SetAsInteger("JZFBSID", dsJZFBS.ID);//新增记录后，把主表查询的ID自动设置上
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // Activating the master grid after the base load fills it with AQ_JZFBS rows.
            ggJZFBS.Active = true;
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The delegate is created once, so the detach call can remove the same instance.
            if (_DoAfterInsertRYHandler == null)
            {
                _DoAfterInsertRYHandler = new TGSPAfterInsertRecordHandler(DoAfterInsertRY);
            }

            TriggerInstaller.AttachAfterInsertRecordTrigger(DetailFrame.ZYRYTable, _DoAfterInsertRYHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            // Detaches before the base call, using the cached delegate from OnAfterLoadData.
            TriggerInstaller.DetachAfterInsertRecordTrigger(DetailFrame.ZYRYTable, _DoAfterInsertRYHandler, true);
            base.OnDetachTriggers();
        }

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
            this.ggJZFBS = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsJZFBS = new Braletor.GEPS.Data.GEPSDataSource();
            this.vpiJZFBS = new Braletor.GSP.WinForm.GSPViewProviderItem();
            this.tblJZFBS = new Braletor.GSP.WinForm.GSPTable();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.DetailFrame = new Braletor.GEPS.Business.Common.GEPSXMZYRYMCDetailFrame();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // ggJZFBS
            // 
            this.ggJZFBS.AutoClipbrd = true;
            this.ggJZFBS.ConfigPath = null;
            this.ggJZFBS.DataSource = this.dsJZFBS;
            this.ggJZFBS.Dock = System.Windows.Forms.DockStyle.Top;
            this.ggJZFBS.EnableExpr = null;
            this.ggJZFBS.ExtendObject = null;
            this.ggJZFBS.GridName = null;
            this.ggJZFBS.imageList = null;
            this.ggJZFBS.InLoadRowState = false;
            this.ggJZFBS.Location = new System.Drawing.Point(0, 0);
            this.ggJZFBS.Name = "ggJZFBS";
            this.ggJZFBS.Owner = this;
            this.ggJZFBS.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.None;
            this.ggJZFBS.PersistentValue = "JZFBS.GSF";
            this.ggJZFBS.ReadonlyExpr = null;
            this.ggJZFBS.Size = new System.Drawing.Size(538, 88);
            this.ggJZFBS.TabIndex = 0;
            this.ggJZFBS.Text = "ggJZFBS";
            this.ggJZFBS.VisibleExpr = null;
            // 
            // dsJZFBS
            // 
            this.dsJZFBS.Name = "dsJZFBS";
            this.dsJZFBS.Owner = this;
            this.dsJZFBS.ViewProviders.Insert(0, this.vpiJZFBS);
            // 
            // vpiJZFBS
            // 
            this.vpiJZFBS.Filter = "";
            this.vpiJZFBS.ForeignKeyFieldName = "";
            this.vpiJZFBS.MasterPrimaryKeyFieldName = "";
            this.vpiJZFBS.Name = "vpiJZFBS";
            this.vpiJZFBS.Owner = this.dsJZFBS.ViewProviders;
            this.vpiJZFBS.ParentKeyFieldName = "";
            this.vpiJZFBS.PrimaryKeyFieldName = "";
            this.vpiJZFBS.ViewProvider = this.tblJZFBS;
            // 
            // tblJZFBS
            // 
            this.tblJZFBS.Database = null;
            this.tblJZFBS.Name = "tblJZFBS";
            this.tblJZFBS.Owner = this;
            this.tblJZFBS.TableName = "AQ_JZFBS";
          
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl1.Location = new System.Drawing.Point(0, 88);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(538, 6);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // DetailFrame
            // 
            this.DetailFrame.Caption = "";
            this.DetailFrame.ConfigPath = null;
            this.DetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailFrame.Location = new System.Drawing.Point(0, 94);
            this.DetailFrame.Name = "DetailFrame";
            this.DetailFrame.Owner = this;
            this.DetailFrame.Size = new System.Drawing.Size(538, 270);
            this.DetailFrame.TabIndex = 2;
            // 
            // GEPSJZFBRYMCDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Controls.Add(this.DetailFrame);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.ggJZFBS);
            this.Name = "GEPSJZFBRYMCDetailFrame";
            this.Size = new System.Drawing.Size(538, 364);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GEPSGrid ggJZFBS;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;

        public Braletor.GEPS.Business.Common.GEPSXMZYRYMCDetailFrame DetailFrame;
        private GEPSDataSource dsJZFBS;
        private GSPTable tblJZFBS;
        private Braletor.GSP.WinForm.GSPViewProviderItem vpiJZFBS;
    }
}
