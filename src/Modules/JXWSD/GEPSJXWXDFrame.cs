/*
 * Runs a bill frame whose toolbar offers a "new" menu and two picker actions; both pickers open a
 * field editor on the current bill record's TZID field. OnAfterLoadData attaches an after-update
 * trigger on TZID, which OnDetachTriggers removes, and the trigger's handler clears FBDWID
 * whenever TZID becomes null.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using System.Windows.Forms;


namespace Braletor.GEPS.Business.Modules.JXWSD
{    
    [GEPSTypeRegister(GEPSType.GEPSFrameBill, Key = "TGEPSJXWXDFrame")]
    public partial class GEPSJXWXDFrame : GEPSBillFrame, IGSPAfterUpdateFieldEvent
    {
        public GEPSJXWXDFrame()
        {
            InitializeComponent();
            // The designer's toolbar list includes btnNew, so it must be removed after
            // InitializeComponent; blank bills are added through the new-menu instead.
            tbModule.CommandLinks.Remove(btnNew);
        }
        //选择可用设备
        private void acSelect_Executing(object sender, System.EventArgs e)
        {
            ActivateModifyFieldEditor("edtrXZKYJX", tblBillList.ViewIntf, dsBillList.CurrentRecord, "TZID");
        }
        //新增    
        private void acNewMenu_Executing(object sender, System.EventArgs e)
        {
            acNew.Execute();
        }

        //从可用机械设备新增
        private void acAddFromZYJX_Executing(object sender, System.EventArgs e)
        {
            // The bill must be created first so the editor opens on the new current record.
            acNew.Execute();
            acSelect_Executing(sender, e);
        }

        //参考维修保养计划
        public void acRefWXBYJH_Executing(object sender, System.EventArgs e)
        {
            ActivateModifyFieldEditor("edtrWXBYJH", tblBillList.ViewIntf, dsBillList.CurrentRecord, "TZID");
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "TZID", this, true,true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "TZID", this, true);
            base.OnDetachTriggers();
        }

        #region IGSPAfterUpdateFieldEvent 成员

        public void OnAfterUpdateField(Braletor.GSP.Core.IGSPField AField, bool AIsExprUpdate)
        {
            // Only TZID is attached, so a cleared TZID also clears FBDWID on the same record.
            if (AField.IsNull)
            {
                AField.Record.SetValue("FBDWID", null);
            }
        }

        #endregion
    }
}
