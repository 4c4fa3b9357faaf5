/*
 * Builds a two-pane detail frame: the left tab hosts a category list frame, and the right tab
 * hosts a panel where a file-detail frame is built for the directory record linked to the current
 * category. When the left list's current record changes, or the ZJMLID field of a JG_ZLDJ_MX
 * record is updated, the right-hand frame is torn down and rebuilt from that directory record's
 * JMPZ value. The ZJMLID trigger is attached after data loads and detached with the other
 * triggers. When no frame fills the panel, a centered tip is drawn in its place.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Braletor.GEPS.ClientFramework.Components;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.GCZLJL
{
     /// <summary>
    /// 文件明细框架
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister(GEPSType.FrameForm, Key = "TGEPSGCZLJLDetailFrame", DisplayName = "工程资料记录-明细")]
    public class GEPSGCZLJLDetailFrame : GEPSBillDetailFrame
    {
        /// <summary>
        /// LX values on a category record; they only pick which tip text is drawn.
        /// </summary>
        private const int LX_FL = 0;  
        private const int LX_BD = 1;  

        private GEPSDetailFrame FZLDetailFrame;
        private System.ComponentModel.IContainer components;
        protected internal SplitterControl splitterControl1;
        protected internal Panel pnlGCZL;
        protected internal GEPSGCZLJL_ZLMLDetailFrame ZLMLDetailFrame;
        private XtraTabControl tcZJML;
        private XtraTabPage tpZJML;
        private XtraTabControl tcGCZL;
        private XtraTabPage tpGCZL;

        public GEPSGCZLJLDetailFrame()
        {
            InitializeComponent();
        }

        #region Trigger
        /// <summary>
        /// Kept in a field so the same delegate instance can be detached later.
        /// </summary>
        private TGSPAfterUpdateFieldHandler FAfterUpdateZJMLIDHandler = null;
        private void DoAfterUpdateZJMLID(IGSPField AField, bool AIsExprUpdate)
        {
            IGSPRecord ZJMLRecord = null;
            // A cleared ZJMLID leaves ZJMLRecord null, so the right frame is removed. In interface
            // command mode, the record's JG_ZLDJ_ZL detail records are also batch-removed.
            if (AField.IsNull)
            {
                if (BizModel.ModelIntf.DoCommandMode == TGSPDoCommandMode.dmInterface)
                {
                    BizModel.ModelIntf.BatchRemoveRecord(AField.Record.GetDetailRecords("JG_ZLDJ_ZL", "~ZLDJMXID", false));
                }
            }
            else
            {
                // The field's master record is the directory record that ZJMLID refers to.
                ZJMLRecord = AField.MasterRecord;
            }

            ChangeZLDetailFrame(ZJMLRecord);
        }
        #endregion
        #region Override
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();

            // Created once, so repeated loads reuse the one delegate that OnDetachTriggers
            // removes.
            if (FAfterUpdateZJMLIDHandler == null)
            {
                FAfterUpdateZJMLIDHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateZJMLID);
            }

            TriggerInstaller.AttachAfterUpdateFieldTrigger(BizModel.TableByName("JG_ZLDJ_MX"), "ZJMLID",
                FAfterUpdateZJMLIDHandler, false, true);
        }
        protected override void OnDetachTriggers()
        {
            // Must pass the same delegate instance that was attached in OnAfterLoadData.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(BizModel.TableByName("JG_ZLDJ_MX"), "ZJMLID",
                FAfterUpdateZJMLIDHandler, true);

            base.OnDetachTriggers();
        }
        protected override void OnInitialize()
        {
            // Subscribes to the left list's record changes after base initialization has set up
            // its data source.
            base.OnInitialize();
            ((GSPDBDataSource)ZLMLDetailFrame.BillDetailDataSource).RecordChanged += new RecordChangeEventHandler(ZLMLDetailFramedsBillDetailRecordChange);
        }


        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            // The right-hand grid goes into the report only while a file frame is hosted.
            if (FZLDetailFrame != null)
                reportDefine.DefineDetailGrid(((GEPSGCZLJL_GCZLDetailFrame)FZLDetailFrame).ggBillDetail);
        }
        private void DrawTip(string tip)
        {
            // Draws straight onto the panel, so the text is not retained; pnlGCZL_Paint redraws it
            // on each repaint.
            using (Graphics g = pnlGCZL.CreateGraphics())
            {
                g.Clear(pnlGCZL.BackColor);
                SizeF size = g.MeasureString(tip, pnlGCZL.Font);
                // Centers the text. For example, a 417x316 panel and 100x12 text give a position
                // of (158.5, 152).
                g.DrawString(tip, pnlGCZL.Font, Brushes.Black, (pnlGCZL.Width - size.Width) / 2, (pnlGCZL.Height - size.Height) / 2);
            }
        }
        private void ZLMLDetailFramedsBillDetailRecordChange(object Sender, RecordChangeEventArgs e)
        {
            IGSPRecord ZJMLRecord = e.Record;
            if (ZJMLRecord != null)
            {
                if (ZJMLRecord.GetAsInteger("LX") == LX_FL)
                {
                    DrawTip("左侧选中表单可以上传文件");
                }
                else
                {
                    DrawTip("左侧指定表单目录样式，可以上传文件");
                }
            }
            IGSPRecord ZJMLRecord2 = null;
            // A null record or a null ZJMLID passes null, which leaves the right pane empty.
            if (ZJMLRecord != null && !ZJMLRecord.GetIsNull("ZJMLID"))
            {
                ZJMLRecord2 = e.Record.GetFieldByName("ZJMLID").MasterRecord;
            }            
            ChangeZLDetailFrame(ZJMLRecord2);
        }
        #endregion

        /// <summary>
        /// 根据左侧资料分类刷新资料框架
        /// </summary>
        /// <param name="AZJMLRecord"></param>
        private void ChangeZLDetailFrame(IGSPRecord AZJMLRecord)
        {
            // The old frame is deactivated and disposed first, so the panel never hosts more than
            // one.
            if (FZLDetailFrame != null)
            {
                FZLDetailFrame.Deactive();
                FZLDetailFrame.Dispose();
                FZLDetailFrame = null;
            }

            // The JMPZ string and the current category record are what the new frame is built
            // from; without JMPZ no frame is created.
            if (AZJMLRecord != null && !AZJMLRecord.GetIsNull("JMPZ"))
            {
                FZLDetailFrame = new GEPSGCZLJL_GCZLDetailFrame(AZJMLRecord.GetAsString("JMPZ"), ZLMLDetailFrame.CurrentFLRecord);
                FZLDetailFrame.Parent = pnlGCZL;
                // The child frame shares this frame's master frame.
                FZLDetailFrame.MasterFrame = this.MasterFrame;
                FZLDetailFrame.Dock = DockStyle.Fill;
                FZLDetailFrame.Active();
            }
        }

        private void pnlGCZL_Paint(object sender, PaintEventArgs e)
        {
            IGSPRecord record = ZLMLDetailFrame.CurrentFLRecord;
            string tip = "左侧选中表单可以上传文件";
            // The second tip is used only when LX equals LX_BD; a null record keeps the first tip.
            if (record != null && record.GetAsInteger("LX") == LX_BD)
            {
                tip = "左侧指定表单目录样式，可以上传文件";
            }
            DrawTip(tip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the left tab docked Left at 709 wide, a 5-pixel splitter at x=709, and the
        /// right tab filling the rest of the 1132-wide frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitterControl1 = new SplitterControl();
            this.pnlGCZL = new Panel();
            this.ZLMLDetailFrame = new GEPSGCZLJL_ZLMLDetailFrame();
            this.tcZJML = new XtraTabControl();
            this.tpZJML = new XtraTabPage();
            this.tcGCZL = new XtraTabControl();
            this.tpGCZL = new XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcZJML)).BeginInit();
            this.tcZJML.SuspendLayout();
            this.tpZJML.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcGCZL)).BeginInit();
            this.tcGCZL.SuspendLayout();
            this.tpGCZL.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new Point(709, 0);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new Size(5, 343);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // pnlGCZL
            // 
            this.pnlGCZL.Dock = DockStyle.Fill;
            this.pnlGCZL.Location = new Point(0, 0);
            this.pnlGCZL.Name = "pnlGCZL";
            this.pnlGCZL.Size = new Size(417, 316);
            this.pnlGCZL.TabIndex = 2;
            this.pnlGCZL.Paint += new PaintEventHandler(this.pnlGCZL_Paint);
            // 
            // ZLMLDetailFrame
            // 
            this.ZLMLDetailFrame.Caption = "资料分类";
            this.ZLMLDetailFrame.ConfigPath = null;
            this.ZLMLDetailFrame.Dock = DockStyle.Fill;
            this.ZLMLDetailFrame.Instructions = null;
            this.ZLMLDetailFrame.Location = new Point(0, 0);
            this.ZLMLDetailFrame.Name = "ZLMLDetailFrame";
            this.ZLMLDetailFrame.Owner = this;
            this.ZLMLDetailFrame.Size = new Size(703, 316);
            this.ZLMLDetailFrame.TabIndex = 0;
            // 
            // tcZJML
            // 
            this.tcZJML.BorderStyle = BorderStyles.NoBorder;
            this.tcZJML.Dock = DockStyle.Left;
            this.tcZJML.HeaderLocation = TabHeaderLocation.Right;
            this.tcZJML.HeaderOrientation = TabOrientation.Horizontal;
            this.tcZJML.Location = new Point(0, 0);
            this.tcZJML.Name = "tcZJML";
            this.tcZJML.SelectedTabPage = this.tpZJML;
            this.tcZJML.Size = new Size(709, 343);
            this.tcZJML.TabIndex = 1;
            this.tcZJML.TabPages.AddRange(new XtraTabPage[] { this.tpZJML });
            // 
            // tpZJML
            // 
            this.tpZJML.Controls.Add(this.ZLMLDetailFrame);
            this.tpZJML.Name = "tpZJML";
            this.tpZJML.Size = new Size(703, 316);
            this.tpZJML.Text = "资料分类";
            // 
            // tcGCZL
            // 
            this.tcGCZL.Dock = DockStyle.Fill;
            this.tcGCZL.HeaderLocation = TabHeaderLocation.Right;
            this.tcGCZL.Location = new Point(709, 0);
            this.tcGCZL.Name = "tcGCZL";
            this.tcGCZL.SelectedTabPage = this.tpGCZL;
            this.tcGCZL.Size = new Size(423, 343);
            this.tcGCZL.TabIndex = 1;
            this.tcGCZL.TabPages.AddRange(new XtraTabPage[] { this.tpGCZL });
            // 
            // tpGCZL
            // 
            this.tpGCZL.Controls.Add(this.pnlGCZL);
            this.tpGCZL.Name = "tpGCZL";
            this.tpGCZL.Size = new Size(417, 316);
            this.tpGCZL.Text = "资料明细";
            // 
            // GEPSGCZLJLDetailFrame
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.tcGCZL);
            this.Controls.Add(this.tcZJML);
            this.Name = "GEPSGCZLJLDetailFrame";
            this.Size = new Size(1132, 343);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tcZJML)).EndInit();
            this.tcZJML.ResumeLayout(false);
            this.tpZJML.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcGCZL)).EndInit();
            this.tcGCZL.ResumeLayout(false);
            this.tpGCZL.ResumeLayout(false);
            this.ResumeLayout(false);
        }
     }
}
