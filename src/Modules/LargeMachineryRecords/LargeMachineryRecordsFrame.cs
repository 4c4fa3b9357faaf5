/*
 * Registers a bill-editing frame whose extra action creates a new record and opens a field editor
 * on its TZID field, cancelling the new record when the editor returns false.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.Common;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.LargeMachineryRecords
{
    [GEPSTypeRegister("TGEPSDXJXZLGLFrame", "大型机械设备资料管理", GEPSType.ftBillIntegratedHorizontal)]

    public partial class LargeMachineryRecordsFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillFrame
    {
        public LargeMachineryRecordsFrame()
            : base()
        {
            InitializeComponent();
        }

        private void acAddFromXCJX_Executing(object sender, EventArgs e)
        {
            // Runs first so the editor below is given the freshly added record as the current one.
            this.acNew.Execute();
            if (!this.ActivateModifyFieldEditor("edtrAddFromXCJX", this.vpiBillList.ViewProvider.ViewIntf, (this.dsBillList as GSPDBDataSource).CurrentRecord, "TZID"))
            {
                // Rolls back the record added above, so no blank entry is left.
                this.Cancel();
            }

        }
    }
}
