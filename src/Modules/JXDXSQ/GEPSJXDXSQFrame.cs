/*
 * Bill frame that adds three ways to start a new bill: blank, from annual overhaul-plan equipment
 * (NDDXJH), or from available equipment. Each "add from" action first runs the standard new
 * action, then opens a selection editor on the bill list. The NDDXJH path edits the TZID field of
 * the current record. The available-equipment path opens its own editor against the bill list
 * view. After a bill is inserted, its SXDWID is filled from the HZDW row that belongs to the
 * current organisation.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.C1Extension;




namespace Braletor.GEPS.Business.Modules.JXDXSQ
{
    /// <summary>
    /// 大修申请
    /// </summary>
    [GEPSTypeRegister(GEPSType.BillFrame, Key = "TGEPSJXDXSQFrame")]
	public partial class GEPSJXDXSQFrame : GEPSBillFrame
	{	

        /// <summary>
        /// InitializeComponent builds the add menu and its actions, and hooks their Executing
        /// events to the handlers below.
        /// </summary>
        public GEPSJXDXSQFrame()
		{
			InitializeComponent();
		}

        /// <summary>
        /// 空白新增按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1CommandNewEmpty_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            acNew.Execute();
        }

        /// <summary>
        /// 从年度大修计划机械设备中新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void acAddFromNDDXJHExecute(object sender, EventArgs e)
        {
            // The new action runs first, so the editor opened next works on whatever record is
            // current after the insert.
            acNew.Execute();
            acRefNDDXJHExecute(sender, e);
        }



        /// <summary>
        /// 从可用的机械设备中新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void acAddFromZYJXExecute(object sender, EventArgs e)
        {
            acNew.Execute();
            acSelectJXInUseExecute(sender, e);
        }

        /// <summary>
        /// 选择年度大修计划机械设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void acRefNDDXJHExecute(object sender, EventArgs e)
        {
            // Opens edtrRefNDDXJH on the TZID field of the current bill-list record. GetEditField
            // returns this same field.
            ActivateModifyFieldEditor("edtrRefNDDXJH",tblBillList.ViewIntf, dsBillList.CurrentRecord, "TZID");
        }


        /// <summary>
        /// 选择可用的机械设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void acSelectJXInUseExecute(object sender, EventArgs e)
        {
            // The editor is disposed when Activate returns. If CreateEditor returns null, nothing
            // is shown.
            using (GEPSEditor editor = GEPSEditor.CreateEditor(this.Module, this, "edtrSelectJXInUse", this.tblBillList.ViewIntf))
            {
                if (editor != null)
                {
                    editor.Activate();
                }
            }
        }

        /// <summary>
        /// 选择机械设备时编辑的字段
        /// </summary>
        /// <returns></returns>
        public virtual IGSPField GetEditField()
        {
            return dsBillList.CurrentRecord.GetFieldByName("TZID");
        }

        public virtual IGSPRecord GetEditRecord()
        {
            return dsBillList.CurrentRecord;
        }



        /// <summary>
        /// 新增单据后
        /// </summary>
        /// <param name="record">当前记录</param>
        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            // Finds the HZDW row whose GLJGID equals the current organisation and stores that
            // row's ID in SXDWID.
            IGSPRecord inRecord = BizModel.TableByName("HZDW", "").Locate("GLJGID", new object[] { ModuleContext.OrgID });
            record.SetAsInteger("SXDWID", inRecord.ID);
        }





	}//end class
}//end namespace
