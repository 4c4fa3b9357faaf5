/*
 * Manages special inspections of machinery: the machine list (dsKind over tblKind) selects which
 * inspection bills are shown, and new bills take their organisation from the current machine. JCXM
 * on a bill and MC on its DJ_FJ attachment row fill each other in, but only when the receiving
 * value is null. A machine cannot be deleted while it still has detail records, and delete is
 * enabled only for machines whose BZJGID equals the user's OrgID. Trigger handlers are attached in
 * OnAfterLoadData and removed in OnDetachTriggers.
 */
using System;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions.Operators;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.JXZXJC
{
    /// <summary>
    /// 机械专项检查
    /// </summary>
    [GEPSTypeRegister(GEPSType.FORM, Key = "TGEPSJXZXJCFrame", DisplayName = "机械专项检查")]
    public partial class GEPSJXZXJCFrame : GEPSZDYFLWDDJFrame
    {
        #region 全局变量

        /// <summary>
        /// The three handlers are kept in fields so that OnAfterLoadData and OnDetachTriggers pass
        /// the same delegate objects to attach and detach.
        /// </summary>
        private TGSPAfterUpdateFieldHandler _DoAfterUpdateJCXMFieldHandler;
        private TGSPAfterUpdateFieldHandler _OnAfterUpdateFJMCFieldHanderl;
        private TGSPBeforeDeleteRecordHandler _DoBeforeDeleteJXRecordHandler;

        #endregion

        #region 构造、初始化
        /// <summary>
        /// 初始化变量
        /// </summary>
        public GEPSJXZXJCFrame()
            :base()
        {
            InitializeComponent();
            this._DoAfterUpdateJCXMFieldHandler = new TGSPAfterUpdateFieldHandler(DoAfterUpdateJCXMField);
            this._OnAfterUpdateFJMCFieldHanderl = new TGSPAfterUpdateFieldHandler(OnAfterUpdateFJMCField);
            this._DoBeforeDeleteJXRecordHandler = new TGSPBeforeDeleteRecordHandler(DoBeforeDeleteJXRecord);
        }
        
        #endregion

        #region 事件处理

        private void acDeleteJX_BeforeDelete(object sender, TGSPDataSourceBeforeOperateEventArgs e)
        {
            // The delete action throws on a machine with detail records; DoBeforeDeleteJXRecord
            // enforces the same rule at the table trigger with a prompt instead.
            if (e.Record.HasDetailRecord(false))
                throw new GEPSException("当前机械下已有检查项，不能删除！", -1);
        }

        private void acSelectTZJX_Executing(object sender, EventArgs e)
        {
            // The editor works on tblKind's view and is disposed as soon as Activate returns.
            using (GEPSEditor editor = GEPSEditor.CreateEditor(base.Module, this, "edtrSelectXCTZJX", tblKind.ViewIntf))
            {
                editor.Activate();
            }
        }        

        #endregion

        #region 重载方法

        /// <summary>
        /// 显示记录
        /// </summary>
        /// <param name="record">当前记录</param>
        public override void LocateBillRecord(IGSPRecord record)
        {
            // The filter comes before the locate so that only the bill's machine is visible; for a
            // master AQJCJXID of 15 the filter is "AQJCJXID = 15".
            vpiKind.Filter = string.Format("AQJCJXID = {0}", record.GetMasterRecord("~AQJCJXID").GetAsInteger("AQJCJXID"));

            dsKind.CurrentRecord = tblKind.Locate("AQJCJXID", record.GetMasterRecord("~AQJCJXID").GetAsInteger("AQJCJXID"));

            // The bill is selected last, after dsKind has moved to its machine.
            dsBillList.CurrentRecord = record;
        }

        /// <summary>
        /// 创建明细框架
        /// </summary>
        /// <returns>机械明细框架</returns>
        protected override GEPSModuleDetailFrame CreateFJDetailFrame()
        {
            // OnAfterLoadData and OnDetachTriggers cast FJDetailFrame to this type, so it must
            // stay a GEPSJXZXJCDetailFrame.
            return new GEPSJXZXJCDetailFrame {Owner = this};
        }

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);

            // Only in add mode is the new bill's SSJGID copied from the current machine's
            // JCJXBZJGID.
            if(smModule.ModelIntf.DoCommandMode == TGSPDoCommandMode.dcmAdd)
            {
                this.CurrentBill.XTDJRecord.SetValue("SSJGID", dsKind.GetValue("JCJXBZJGID"));
            }
        }

        /// <summary>
        /// 加载数据后处理
        /// </summary>
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            //明细相关事件
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "JCXM",
                this._DoAfterUpdateJCXMFieldHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(((GEPSJXZXJCDetailFrame)this.FJDetailFrame).TblBillDetail.TableIntf, "MC",
                _OnAfterUpdateFJMCFieldHanderl, true, true);
            TriggerInstaller.AttachBeforeDeleteRecordTrigger(this.tblKind, this._DoBeforeDeleteJXRecordHandler,true,true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "JCXM",
                this._DoAfterUpdateJCXMFieldHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(((GEPSJXZXJCDetailFrame)this.FJDetailFrame).TblBillDetail.TableIntf, "MC",
                _OnAfterUpdateFJMCFieldHanderl, true);
            TriggerInstaller.DetachBeforeDeleteRecordTrigger(this.tblKind, this._DoBeforeDeleteJXRecordHandler,true);
            base.OnDetachTriggers();
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// 附件名称更新后，检查项目为空时同步填写
        /// </summary>
        protected void OnAfterUpdateFJMCField(IGSPField AField, Boolean AIsExprUpdate)
        {
            // Fills the item only when it is null, so an entered JCXM is never overwritten.
            if (this.CurrentBill.DataRecord.GetIsNull("JCXM"))
                this.CurrentBill.DataRecord.SetAsString("JCXM", AField.AsString);
        }

        private void DoAfterUpdateJCXMField(IGSPField AField, Boolean AIsExprUpdate)
        {
            // Finds the attachment row by the current bill's DJID; nothing happens when none
            // exists or its MC is already set.
            IGSPRecord record = this.BizDB.TableByName("DJ_FJ").Locate("DJID", this.CurrentBill.DataRecord.GetAsInteger("DJID"));
            if (record != null && record.GetIsNull("MC"))
                record.SetAsString("MC", AField.AsString);
        }

        private void DoBeforeDeleteJXRecord(IGSPRecord ARecord, ref Boolean ACanDelete)
        {
            // Any detail record of the machine blocks the deletion and shows a prompt.
            ACanDelete = !ARecord.HasDetailRecord(false);
            if (!ACanDelete)
                MsgBox.PromptDlg("当前机械下已有检查项，不能删除！");
        }

        protected void dsKind_RecordChanging(object sender, Braletor.GSP.WinForm.RecordChangingEventArgs e)
        {
            // canChange starts false, so the move is refused unless OnBillChanging sets it to
            // true.
            Boolean canChange = false;
            this.OnBillChanging(sender, e.OldRecord, e.NewRecord, ref canChange);
            e.AllowChange = canChange;
        }

        private void acDeleteJX_Updating(object sender, EventArgs e)
        {
            // Besides the action's own enable state, a machine must be selected and its BZJGID
            // must equal ModuleContext.OrgID.
            this.acDeleteJX.Enabled = this.acDeleteJX.EnableState
                && this.dsKind.CurrentRecord != null
                && this.dsKind.CurrentRecord.GetAsInteger("BZJGID") == this.ModuleContext.OrgID;
        }

        #endregion
    }
}
