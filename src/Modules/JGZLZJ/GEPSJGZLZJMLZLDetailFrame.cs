/*
 * Shows a list frame on the left and, on the right, a second detail frame chosen by the current
 * left-hand row. When the list's current record changes, or its ZJMLID field is updated, the code
 * resolves the master record through "~ZJMLID" and rebuilds the right-hand frame from that
 * record's JMPZ value. The update trigger is attached after data loads and detached through the
 * same cached handler. Reports include the right-hand grid whenever a frame is shown.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Common;
using System.Drawing;

namespace Braletor.GEPS.Business.Modules.JGZLZJ
{
    [GEPSTypeRegister(GEPSType.Detail, Key = "TGEPSJGZLZJMLZLDetailFrame", DisplayName = "竣工资料组卷-下明细")]
    [ToolboxItem(false)]
    public partial class GEPSJGZLZJMLZLDetailFrame : GEPSBillDetailFrame
    {
        public GEPSJGZLZJMLZLDetailFrame()
        {
            InitializeComponent();
        }

        #region 私有成员
        private GEPSDetailFrame FZLDetailFrame = null;
        private TGSPAfterUpdateFieldHandler _afterUpdateZJMLHandler;
        #endregion

        /// <summary>
        /// Pure pass-through to ZLMLDetailFrame; this class keeps no copy of the value.
        /// </summary>
        public IGSPRecord CurrentAJRecord
        {
            get
            {
                return this.ZLMLDetailFrame.CurrentAJRecord;
            }
            set
            {
                this.ZLMLDetailFrame.CurrentAJRecord = value;
            }
        }

        protected override string GetDefaultConfigNodePath()
        {
            return "DetailPages/DetailPage[@Caption='目录资料明细']";
        }

        /// <summary>
        /// Uses the same delegate instance cached in OnAfterLoadData, so the detach removes exactly
        /// the handler that was attached.
        /// </summary>
        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(
                ZLMLDetailFrame.TblBillDetail,
                "ZJMLID",
                _afterUpdateZJMLHandler,
                true);
            base.OnDetachTriggers();
        }

        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            // The cast holds because ChangeZLDetailFrame is the only place FZLDetailFrame is
            // assigned, and it always creates a GEPSJGZLZJZLDetailFrame.
            if (this.FZLDetailFrame != null)
            {
                reportDefine.DefineDetailGrid(((GEPSJGZLZJZLDetailFrame)this.FZLDetailFrame).ggBillDetail);
            }
        }

        #region Events
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ZLMLDetailFrame.DataSourcedsBillDetail.RecordChanged += new RecordChangeEventHandler(ZJMLDetailFramedsBillDetailRecordChange);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The handler is created once and reused, so repeated loads and the detach all refer
            // to one delegate.
            if (_afterUpdateZJMLHandler == null)
            {
                _afterUpdateZJMLHandler = new TGSPAfterUpdateFieldHandler(this.DoAfterUpdateZJML);
            }
            TriggerInstaller.AttachAfterUpdateFieldTrigger(
                this.ZLMLDetailFrame.TblBillDetail,
                "ZJMLID",
                _afterUpdateZJMLHandler,
                true, true);
        }

        void DoAfterUpdateZJML(IGSPField field, bool aIsExprUpdate)
        {
            // A missing record or a null ZJMLID yields null, which makes ChangeZLDetailFrame clear
            // the right panel without building a new frame.
            IGSPRecord aZJMLRecord = field.Record != null && !field.Record.GetIsNull("ZJMLID") ? field.Record.GetMasterRecord("~ZJMLID") : null;
            ChangeZLDetailFrame(aZJMLRecord, field.Record);
        }

        #region Event Handlers
        void ZJMLDetailFramedsBillDetailRecordChange(object sender, RecordChangeEventArgs e)
        {
            IGSPRecord aZJMLRecord = e.Record != null && !e.Record.GetIsNull("ZJMLID") ? e.Record.GetMasterRecord("~ZJMLID") : null;
            ChangeZLDetailFrame(aZJMLRecord, e.Record);
        }

        /// <summary>
        /// 切换资料列表时释放上一个，加载当前的并显示出来
        /// </summary>
        /// <param name="jmpzRecord"></param>
        private void ChangeZLDetailFrame(IGSPRecord jmpzRecord, IGSPRecord mlRecord)
        {
            // Tears down the previous frame (deactivate, unlink owner, remove from panel, dispose,
            // clear the field), so at most one frame lives in pnlGCZL at a time.
            if (this.FZLDetailFrame != null)
            {
                this.FZLDetailFrame.Deactive();
                this.FZLDetailFrame.Owner = null;
                this.pnlGCZL.Controls.Remove(FZLDetailFrame);
                this.FZLDetailFrame.Dispose();
                this.FZLDetailFrame = null;
            }
            // When there is no master record, or its JMPZ is null, the panel stays empty and its
            // paint tip remains visible.
            if (jmpzRecord != null && !jmpzRecord.GetIsNull("JMPZ"))
            {
                FZLDetailFrame = new GEPSJGZLZJZLDetailFrame(jmpzRecord.GetAsString("JMPZ"),mlRecord);
                this.FZLDetailFrame.Parent = pnlGCZL;
                this.FZLDetailFrame.MasterFrame = MasterFrame;
                this.FZLDetailFrame.Dock = DockStyle.Fill;
                // Hidden while Active runs; the finally block makes it visible again even if
                // Active throws.
                this.FZLDetailFrame.Visible = false;
                try
                {
                    this.FZLDetailFrame.Active();
                }
                finally
                {
                    this.FZLDetailFrame.Visible = true;
                }
            }
        }

        private void pnlGCZL_Paint(object sender, PaintEventArgs e)
        {
            DrawTip("左侧指定表单目录样式，可以上传表单文件");
        }

        #endregion

        private void DrawTip(string tip)
        {
            using (Graphics g = pnlGCZL.CreateGraphics())
            {
                g.Clear(pnlGCZL.BackColor);
                SizeF tipSize = g.MeasureString(tip, pnlGCZL.Font);
                // Centres the text in the panel: on a 144 by 422 panel with a 100 by 12 text, it
                // is drawn at x = (144 − 100) / 2 = 22 and y = (422 − 12) / 2 = 205.
                g.DrawString(tip, pnlGCZL.Font, Brushes.Black, (pnlGCZL.Width - tipSize.Width) / 2, (pnlGCZL.Height - tipSize.Height) / 2);
            }
        }

        #endregion
    }
}
