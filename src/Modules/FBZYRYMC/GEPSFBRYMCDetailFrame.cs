/*
 * Shows a grid of FB_HT rows above an embedded GEPSXMZYRYMCDetailFrame, and ties that inner
 * frame's FB_ZYRY rows to the current dsHT row. The constructor gives the inner frame's tables
 * fixed names and filters vpiZYRY by the current FBHTID, so the inner list follows the selection
 * in ggHT. After data loads, a before-insert trigger on tblZYRY stamps each new record with that
 * same FBHTID, and OnDetachTriggers removes it. The owning GEPSFBRYMCFrame assigns the database to
 * these tables.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Modules.FBZYRYMC
{
    [GEPSTypeRegister("TGEPSFBRYMCDetailFrame", GEPSType.Frame)]
    [ToolboxItem(false)]
    public class GEPSFBRYMCDetailFrame : GEPSModuleDetailFrame
    {
        /// <summary>
        /// Kept in a field so that OnDetachTriggers detaches the very instance OnAfterLoadData
        /// attached; it is built only on the first load and reused on later loads.
        /// </summary>
        private TGSPBeforeInsertRecordHandler _beforeInsertRYRecordHandler = null;

        private System.ComponentModel.IContainer components;
        public SplitContainerControl splitContainerControl1;
        public GEPSDataSource dsHT;
        public GSPTable tblHT;
        public GEPSXMZYRYMCDetailFrame DetailFrame;
        public GEPSGrid ggHT;
        private GSPViewProviderItem vpiHT;

        public GEPSFBRYMCDetailFrame()
        {
            InitializeComponent();

            //构造函数里去改此值，在设计器里此属性变成只读属性，因为其初始化时使用了 getSQLEngineTableName 方法访问服务造成设计器异常
            SetDetailFrameTableName();

            // New and import stay disabled while dsHT has no current row, because each new FB_ZYRY
            // record takes its FBHTID from that row.
            this.DetailFrame.acNewZYRY.EnableExpr = "@dsModule.CanModify and not IsNull(@dsHT)";
            this.DetailFrame.acImport_EnableExpr = "@dsModule.CanModify and not IsNull(@dsHT)"; 
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            if (_beforeInsertRYRecordHandler == null)
            {
                _beforeInsertRYRecordHandler = new TGSPBeforeInsertRecordHandler(new GSPBeforeInsertRecordEvent(this.OnBeforeInsertRYRecord));
            }
            TriggerInstaller.AttachBeforeInsertRecordTrigger(this.DetailFrame.tblZYRY, _beforeInsertRYRecordHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachBeforeInsertRecordTrigger(this.DetailFrame.tblZYRY, _beforeInsertRYRecordHandler, true);

            base.OnDetachTriggers();
        }

        private void OnBeforeInsertRYRecord(int AIndex, IGSPRecord ARecord, ref bool ACanInsert)
        {
            // Copies FBHTID from the current dsHT row into the record being inserted, matching the
            // vpiZYRY filter so the new row appears under the selected ggHT row; ACanInsert is
            // left unchanged, so the insert always proceeds.
            ARecord.SetAsInteger("FBHTID", this.dsHT.GetAsInteger("FBHTID"));
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();

            // The grid is activated only after the base load has run.
            this.ggHT.Active = true;
        }

        /// <summary>
        /// 分包作业人员名称录入界面变化，客户端名称为GEPSFBRYMCFrame，服务器端不变，还是GEPSYGRYMCFrame。
        /// 设在Frame的构造函数可能造成访问服务不及时，这里直接使用固定的表名。
        /// </summary>
        private void SetDetailFrameTableName()
        {
            this.DetailFrame.tblRY.TableName = "RY";

            this.DetailFrame.tblZYRY.TableName = "FB_ZYRY";
            // Limits the inner list to FB_ZYRY rows whose FBHTID equals that of the current dsHT
            // row, re-evaluated as the selection moves.
            this.DetailFrame.vpiZYRY.Filter = "FBHTID = @dsHT.FBHTID";
            this.DetailFrame.vpiZYRY.ViewProvider = this.DetailFrame.tblZYRY;
            
            this.DetailFrame.tblZS.TableName = "RY_ZS";
            this.DetailFrame.tblJCC.TableName = "RY_JCCJL";
        }

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ggHT = new Braletor.GEPS.Controls.GEPSGrid();
            this.dsHT = new Braletor.GEPS.Data.GEPSDataSource();
            this.DetailFrame = new Braletor.GEPS.Business.Common.GEPSXMZYRYMCDetailFrame();
            this.tblHT = new Braletor.GSP.WinForm.GSPTable();
            this.vpiHT = new Braletor.GSP.WinForm.GSPViewProviderItem();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ggHT);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.DetailFrame);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1024, 477);
            this.splitContainerControl1.SplitterPosition = 131;
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ggHT
            // 
            this.ggHT.AutoClipbrd = true;
            this.ggHT.ConfigPath = null;
            this.ggHT.DataSource = this.dsHT;
            this.ggHT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ggHT.EnableExpr = null;
            this.ggHT.GridName = null;
            this.ggHT.imageList = null;
            this.ggHT.InLoadRowState = false;
            this.ggHT.Location = new System.Drawing.Point(0, 0);
            this.ggHT.Name = "ggHT";
            this.ggHT.Owner = this;
            this.ggHT.PersistentStyle = Braletor.GSP.WinForm.PersistentStyle.File;
            this.ggHT.PersistentValue = "HT.GSF";
            this.ggHT.ReadonlyExpr = "";
            this.ggHT.Size = new System.Drawing.Size(1024, 131);
            this.ggHT.TabIndex = 0;
            this.ggHT.Text = "gepsGrid1";
            this.ggHT.VisibleExpr = null;
            // 
            // dsHT
            // 
            this.dsHT.Name = "dsHT";
            this.dsHT.Owner = this;
            ((Braletor.GSP.WinForm.CollectionBase<Braletor.GSP.WinForm.GSPViewProviderItem>)(this.dsHT.ViewProviders)).Insert(0, this.vpiHT);
            // 
            // DetailFrame
            // 
            this.DetailFrame.Caption = null;
            this.DetailFrame.ConfigPath = null;
            this.DetailFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailFrame.Location = new System.Drawing.Point(0, 0);
            this.DetailFrame.Name = "DetailFrame";
            this.DetailFrame.Owner = this;
            this.DetailFrame.Size = new System.Drawing.Size(1024, 340);
            this.DetailFrame.TabIndex = 0;
            // 
            // tblHT
            // 
            this.tblHT.Database = null;
            this.tblHT.Name = "tblHT";
            this.tblHT.Owner = this;
            this.tblHT.TableName = "FB_HT";
            // 
            // vpiHT
            // 
            this.vpiHT.Filter = "";
            this.vpiHT.ForeignKeyFieldName = "";
            this.vpiHT.MasterPrimaryKeyFieldName = "";
            this.vpiHT.Name = "vpiHT";
            this.vpiHT.Owner = ((Braletor.GSP.WinForm.CollectionBase<Braletor.GSP.WinForm.GSPViewProviderItem>)(this.dsHT.ViewProviders));
            this.vpiHT.ParentKeyFieldName = "";
            this.vpiHT.PrimaryKeyFieldName = "";
            this.vpiHT.ViewProvider = this.tblHT;
            // 
            // GEPSFBRYMCDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "GEPSFBRYMCDetailFrame";
            this.Size = new System.Drawing.Size(1024, 477);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
