/*
 * Provides the detail grid for a safety-accident bill, linking each new detail row to the bill
 * that owns it. After each data load, a handler is attached to the detail table that stamps every
 * inserted record with the current bill's ID. The same handler instance is detached when the
 * frame's triggers are torn down. InitializeComponent adds a "select personnel" action to the
 * toolbar and the command holder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.AQSGGL
{
    /// <summary>
    /// 安全事故单据明细模块
    /// </summary>
    [GEPSTypeRegister("TGEPSAQSGGLDetailFrame", "安全事故管理-明细", GEPSType.Bill_Detail)]
    [ToolboxItem(false)]
    public class GEPSAQSGGLDetailFrame : GEPSBillGridDetailFrame
    {
        /// <summary>
        /// Built once and cached, so the detach call can pass the same instance that was attached.
        /// </summary>
        private TGSPAfterInsertRecordHandler _afterInsertRYHandler;
        private System.ComponentModel.IContainer components;
        private Braletor.GSP.WinForm.Actions.GSPAction acSelectRY;
        private C1.Win.C1Command.C1Command c1acSelectRY;
        private C1.Win.C1Command.C1CommandLink c1btnSelectRY;

        /// <summary>
        /// 初始化
        /// </summary>
        public GEPSAQSGGLDetailFrame()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 插入记录后设置人员集对应事故管理的ID
        /// </summary>
        /// <param name="ARecord">新插入记录</param>
        private void DoAfterInsertRY(IGSPRecord ARecord)
        {
            // Sets the new row's SGGLID foreign key to the open bill's ID, so rows inserted under
            // bill 42 carry SGGLID 42.
            ARecord.SetAsInteger("SGGLID", this.BillFrame.CurrentBill.ID);
        }

        /// <summary>
        /// 加载数据后加载插入事件触发器
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The handler is created only on the first load; later reloads reuse it.
            if (_afterInsertRYHandler == null)
                _afterInsertRYHandler = new TGSPAfterInsertRecordHandler(new GSPAfterInsertRecordEvent(DoAfterInsertRY));
            TriggerInstaller.AttachAfterInsertRecordTrigger(this.tblBillDetail.TableIntf, _afterInsertRYHandler, true, true);
        }

        /// <summary>
        /// 卸载触发器时移除插入事件触发器
        /// </summary>
        protected override void OnDetachTriggers()
        {
            // Detaches before the base teardown and passes the cached instance that
            // OnAfterLoadData attached.
            TriggerInstaller.DetachAfterInsertRecordTrigger(this.tblBillDetail.TableIntf, _afterInsertRYHandler, true);
            base.OnDetachTriggers();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSAQSGGLDetailFrame));
            this.acSelectRY = new Braletor.GSP.WinForm.Actions.GSPAction();
            this.c1acSelectRY = new C1.Win.C1Command.C1Command();
            this.c1btnSelectRY = new C1.Win.C1Command.C1CommandLink();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggBillDetail, this.pmBillDetail);
            // 
            // tbxDetail
            // 
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1btnSelectRY});
            // 
            // alModuleDetail
            // 
            this.alModuleDetail.SetAction(this.c1CommandExportExcel, this.acExportExcel);
            this.alModuleDetail.SetAction(this.c1ImportExcel, this.acImportExcel);
            // 
            // pmBillDetail
            // 
            this.pmBillDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkExportExcel,
            this.c1CommandLinkImportExcel});
            this.alModuleDetail.Actions.Add(this.acSelectRY);
            // 
            // acSelectRY
            // 
            this.acSelectRY.EnableExpr = "@dsModule.CanModify";
            this.acSelectRY.Image = ((System.Drawing.Image)(resources.GetObject("acSelectRY.Image")));
            this.acSelectRY.ImageIndex = 20;
            this.acSelectRY.Name = "acSelectRY";
            this.acSelectRY.Owner = this;
            this.acSelectRY.Text = "选择人员";
            this.acSelectRY.VisibleExpr = null;
            // 
            // c1acSelectRY
            // 
            this.alModuleDetail.SetAction(this.c1acSelectRY, this.acSelectRY);
            this.c1acSelectRY.Image = ((System.Drawing.Image)(resources.GetObject("c1acSelectRY.Image")));
            this.c1acSelectRY.Name = "c1acSelectRY";
            this.c1acSelectRY.Text = "选择人员";
            // 
            // c1btnSelectRY
            // 
            this.c1btnSelectRY.ButtonLook = C1.Win.C1Command.ButtonLookFlags.TextAndImage;
            this.c1btnSelectRY.Command = this.c1acSelectRY;
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.c1CommandExportExcel);
            this.c1chModuleDetail.Commands.Add(this.c1ImportExcel);
            this.c1chModuleDetail.Commands.Add(this.pmBillDetail);
            this.c1chModuleDetail.Commands.Add(this.c1acSelectRY);
            // 
            // GEPSAQSGGLDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "GEPSAQSGGLDetailFrame";
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
