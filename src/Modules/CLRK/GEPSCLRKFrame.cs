/*
 * Bill frame that, when the organization option SYCGCLBYXWHTRK is on, marks each newly inserted
 * bill as requiring a CGHTID and blocks saving such a bill while CGHTID is empty. OnBeforeSave
 * reads back the R_IsCGHTIDRequired flag set at insert, and skips the check in the Pream data
 * state and for GYLX values 4 and 5.
 */
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLRK
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GSP.Core;
    using Braletor.GEPS.Data;
    using Braletor.GSP.WinForm.Actions;
    using Braletor.GSP.WinForm.Grids;

    /// <summary>
    /// 材料入库单
    /// </summary>
    [GEPSTypeRegister("TGEPSCLRKFrame", "材料入库类单据模板", GEPSType.RegCustomFolder)]
    public partial class GEPSCLRKFrame : GEPSBillFrame
    {
        /// <summary>
        /// 构造
        /// </summary>
        public GEPSCLRKFrame()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 工料类型
        /// </summary>
        private const int GYLX_JG = 4, GYLX_DR = 5;

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);

            // The flag is set only when the record has an R_IsCGHTIDRequired field, so bills
            // without that column are left untouched.
            if (OrgOption.GetAsBoolean("SYCGCLBYXWHTRK") && CurrentBill.DataRecord.FindField("R_IsCGHTIDRequired") != null)
            {
                CurrentBill.DataRecord.SetAsBoolean("R_IsCGHTIDRequired", true);
            }
        }
        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);

            if (DataStateModulePream != DataState.Pream)
            {
                // Leaves early when a CGHTID is present or the option is off.
                if (!CurrentBill.DataRecord.GetIsNull("CGHTID") || !(OrgOption.GetAsBoolean("SYCGCLBYXWHTRK")))
                {
                    return;
                }
                if (OrgOption.GetAsBoolean("SYCGCLBYXWHTRK") && CurrentBill.DataRecord.GetIsNull("CGHTID")
                    && (CurrentBill.DataRecord.GetAsBoolean("R_IsCGHTIDRequired") && (CurrentBill.DataRecord.GetAsInteger("GYLX") != GYLX_JG) && (CurrentBill.DataRecord.GetAsInteger("GYLX") != GYLX_DR)))
                {
                    MsgBox.WarningDlg(Resources.GetString("GEPSCLRK_CGCLBYXWHTRK"));
                    // Set after base.OnBeforeSave has run, so this veto overrides the base result.
                    canSave = false;
                }
            }
        }

    }
}
