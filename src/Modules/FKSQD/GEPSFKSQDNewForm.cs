/*
 * Collects the values for a new payment request in a modal dialog whose grid edits one record of
 * the "Params" table. OK stays disabled until both required fields are filled. On OK, the caller's
 * handler copies that record into the new bill record.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Common.Components;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

namespace Braletor.GEPS.Business.Modules.FKSQD
{
    /// <summary>
    /// 新增付款申请单窗口
    /// </summary>
    public partial class GEPSFKSQDNewForm : GEPSSubForm
    {
        public GEPSFKSQDNewForm()
        {
            InitializeComponent();
        }

        private void acOK_Updating(object sender, EventArgs e)
        {
            // The action re-evaluates this in its Updating event, so OK becomes enabled only once
            // both FKRQ and GYSID hold values.
            acOK.Enabled = !dsParams.GetIsNull("FKRQ") && !dsParams.GetIsNull("GYSID");
        }

        public GEPSFKSQDNewForm(Form AOwner, IGEPSModule AModule)
        {
            InitializeComponent();
            Owner = AOwner;
            Module = AModule;
            grgData.Active = true;
        }

        public static bool Execute(Form AOwner, IGEPSModule AModule, IGSPRecord ANewBillRecord, HandleNewParamsProc AHandleNewParamsPro)
        {

            using (GEPSFKSQDNewForm form = new GEPSFKSQDNewForm(AOwner, AModule))
            {

                // Only OK counts as success; Cancel or closing the window returns false and skips
                // the handler.
                bool Result = form.ShowDialog() == DialogResult.OK;
                if (Result)
                {

                    // The handler runs inside the using block so the form's data source is still
                    // undisposed when its current record is read.
                    AHandleNewParamsPro(form.dsParams.CurrentRecord, ANewBillRecord);
                }
                return Result;
            }


        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void acOK_Executing(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog in Execute returns
            // this value.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void acCancel_Executing(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
