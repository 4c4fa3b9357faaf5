/*
 * Shows a bill's BSMX rows plus a command that opens the NewCL rows of the current bill. OnInit
 * binds tblNewCL to BizDB, and OnLoadData activates vwNewCL, whose filter limits it to the bill in
 * dsBillList.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using System.ComponentModel;
using Braletor.GEPS.Business.Modules.CLZLJSD;

namespace Braletor.GEPS.Business.Modules.CLCZJSD
{
    [GEPSTypeRegister(GEPSType.GEPSFrame, Key = "TGEPSCZZZCLJSD_BSMXFrame", DisplayName = "BSMX单据细表")]
    [ToolboxItem(false)]
    public partial class GEPSCZZZCLJSD_BSMXFrame : GEPSBillGridDetailFrame
    {
        public GEPSCZZZCLJSD_BSMXFrame()
        {
            this.InitializeComponent();
        }

        private void acView_Executing(object sender, EventArgs e)
        {
            // Passes the filtered view, the module and the bill ID to the NewCL form.
            GEPSZLZZCLJSD_NewCLForm.Execute(this.vwNewCL.ViewIntf, Module, CurrentBill.ID);
        }

        private void acView_Updating(object sender, EventArgs e)
        {
            // The command is enabled only while the bill has at least one NewCL row.
            this.acView.Enabled = this.vwNewCL.RecordCount > 0;
        }

        #region 覆盖方法

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.vwNewCL.Active();
        }

        protected override void OnInit()
        {
            base.OnInit();
            this.tblNewCL.Database = this.BizDB;
        }

        #endregion
    }
}
