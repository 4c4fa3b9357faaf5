/*
 * Shows the detail rows of the cost summary table and registers them under the aCBZHZTable key.
 * For the current subject it opens the MODULE.CKCBZHSDJ popup, passing the bill ID, the subject's
 * CBKMID and MC, the GEPSCBZFrame's NeedShowCBKMDW flag and a view type read from configuration.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.Business.Modules.CBZ;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    #region 成本账汇总表

    [GEPSTypeRegister(GEPSType.aCBZHZTable, Key = "TGEPSCBZHZBillDetailFrame", DisplayName = "成本帐汇总细表")]
    public class GEPSCBZHZBillDetailFrame : GEPSCBBillDetailFrame
    {
        private System.ComponentModel.IContainer components;

        public GEPSCBZHZBillDetailFrame()
        {
            InitializeComponent();
        }

        protected override IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            return GEPSModuleUtils.CreatePopupModule("MODULE.CKCBZHSDJ", ModuleContext, "查看当前科目核算单据", false);
        }

        protected override void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
            webModuleFrame.SetModulePropStrValue("CBZID", CurrentBill.DataRecord.ID.ToString());
            webModuleFrame.SetModulePropStrValue("NeedShowCBKMDW", NeedShowCBKMDW().ToString());
            // Reads the current subject row of dsCBKMZD, so the popup shows the documents of
            // whichever subject is selected.
            webModuleFrame.SetModulePropStrValue("CBKMID", dsCBKMZD.CurrentRecord.GetAsInteger("CBKMID").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMMC", dsCBKMZD.CurrentRecord.GetAsString("MC"));
            webModuleFrame.SetModulePropStrValue("CKLX", GetCBZHSDJCKLX().ToString());
            webModuleFrame.Width = 1000;
        }

        private bool NeedShowCBKMDW()
        {
            return (BillFrame as GEPSCBZFrame).NeedShowCBKMDW();
        }

        private int GetCBZHSDJCKLX()
        {
            string cklxStr = GetConfigStrVal("CBHSDJCKLX", "CKLX_QB");
            // Configuration key CBHSDJCKLX defaults to "CKLX_QB". The name is parsed into the
            // CBHSDJCKLX enum and passed on as its integer; a name that is not in the enum makes
            // Enum.Parse throw.
            return (int)Enum.Parse(typeof(CBHSDJCKLX), cklxStr);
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
    #endregion
}
