/*
 * Specializes a detail frame by naming its FTMX table CB_HSTZ_MX and defining how an FTMX row is
 * found for an accounting-object record. It also fills the parameters of the MODULE.CKSJHSDJ popup
 * opened by the CKHSDJ command. Both the row lookup and the popup parameters read the current
 * dsCBKMZD record, so their results follow whichever CBKMZD row is selected.
 */
namespace Braletor.GEPS.Business.Modules.Common.CB
{
    using C1.Win.C1Command;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.GEPSTypeUnknown, Key="TGEPSMBCBMXBillDetailFrame")]
    public class GEPSMBCBMXBillDetailFrame : GEPSCBMXBillDetailFrame
    {
        private IContainer components;

        public GEPSMBCBMXBillDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Searches FTMXTable by the composite key CBKMID, JLDW and HSDXID. The first two values
        /// come from the current CBKMZD record and the third from the passed record's ID. With no
        /// current CBKMZD record, it returns null without searching.
        /// </summary>
        protected override Braletor.GSP.Core.IGSPRecord GetFTMXRowKeyRecord(Braletor.GSP.Core.IGSPRecord AHSDXRecord)
        {
            Braletor.GSP.Core.IGSPRecord currentRecord = this.dsCBKMZD.CurrentRecord;
            if (currentRecord != null)
                return this.FTMXTable.Locate("CBKMID;JLDW;HSDXID", new object[] { currentRecord.GetAsInteger("CBKMID"), currentRecord.GetAsString("JLDW"), AHSDXRecord.ID});
            return null;
        }

        protected override void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
            // This override never calls base.SetCKHSDJParameters, so none of the base class's
            // parameter settings run for this frame.
            webModuleFrame.SetModulePropStrValue("HideCBKMDW", "0");
            webModuleFrame.SetModulePropStrValue("CXFilterOrgID", base.ModuleContext.OrgID.ToString());
            webModuleFrame.SetModulePropStrValue("CXIncludeZXM", "false");
            webModuleFrame.SetModulePropStrValue("CXRQMSType", 0.ToString());
            // NF fills both start and end year, and YF fills both start and end month, which
            // limits the query to the bill's own month.
            webModuleFrame.SetModulePropStrValue("CXYDType_KSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webModuleFrame.SetModulePropStrValue("CXYDType_JSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webModuleFrame.SetModulePropStrValue("CXKSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webModuleFrame.SetModulePropStrValue("CXJSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMID", this.dsCBKMZD.GetAsInteger("CBKMID").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMMC", this.dsCBKMZD.GetAsString("MC"));
            if (this.Module.ModuleCode.ToUpper().Equals("MODULE.MBZRCBHS"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", 2.ToString());
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", 2.ToString());
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.JHCBHS"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", 1.ToString());
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", 1.ToString());
            }
            else if (this.Module.ModuleCode.ToUpper().Equals("MODULE.SRYSHSTZ"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", 0.ToString());
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", 0.ToString());
            }
            // This is set after the branch for every module code. For a code matched by none of
            // the three branches, CBLXs and DefaultCBLX are left unset.
            webModuleFrame.SetModulePropStrValue("HideCBLX", "true");
        }

        protected override IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            return GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", base.ModuleContext, "查看当前科目核算单据", false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the component container and sets font scaling; this frame adds no controls
        /// of its own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }

        protected override string FTMXTableName
        {
            get
            {
                return "CB_HSTZ_MX";
            }
        }
    }
}
