/*
 * Detail frame for stocktake material rows: when a row is inserted while the model is in insert
 * mode and the bill header's MXBZ flag is true, the row's FBJGID is set to the module's
 * organization ID.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Business.Modules;
using C1.Win.C1Command;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Modules.CL;

namespace Braletor.GEPS.Business.Modules.CLKFPDD
{
    [GEPSTypeRegister(GEPSType.Component, Key = "TGEPSCLKFPDD_CLMXDetailFrame", DisplayName = "典型单据明细窗体基类（带一个表格）")]
    public class GEPSCLKFPDD_CLMXDetailFrame : GEPSBillCLDetailFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSCLKFPDD_CLMXDetailFrame()
        {
            InitializeComponent();
        }

        public override void  OnAfterInsertRecord(IGSPRecord ARecord)
        {
 	        // The base handling runs first, so the FBJGID value set below is applied after
 	        // whatever the base does with the new record.
 	        base.OnAfterInsertRecord(ARecord);

            // In any other command mode FBJGID is left as it is, even when MXBZ is set.
            if (ARecord.Table.Model.DoCommandMode == TGSPDoCommandMode.Insert)
            {
                if (CurrentBill.DataRecord.GetAsBoolean("MXBZ"))
                {
                    ARecord.SetAsInteger("FBJGID", ModuleContext.OrgID);
                }
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GEPSCLKFPDD_CLMXDetailFrame";
        }
    }
}
