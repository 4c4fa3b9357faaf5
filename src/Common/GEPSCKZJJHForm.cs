/*
 * Shows the CKZJJH table in a modal dialog, filtered by year, month, organisation, HZDWID and
 * ZJZFLXID. Execute stores those five values on a new form and shows it. OnInitialize turns them
 * into integer filter parameters on smModule, then activates the grid and the data source.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Common;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Common
{
    public partial class GEPSCKZJJHForm : GEPSSubForm
    {
        /// <summary>
        /// Filter values read by AddFilerParameter. They stay 0 unless Execute sets them.
        /// </summary>
        private Int32 Year;
        private Int32 Month;
        private Int32 OrgID;
        private Int32 HZDWZD;
        private Int32 ZJZFLXID;

        public GEPSCKZJJHForm()
        {
            InitializeComponent();
        }

        public GEPSCKZJJHForm(IGSPComponent owner, IGEPSModule module)
            : base(owner, module)
        {
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The parameters are added to smModule before dsCKZJJH is activated on the last line.
            AddFilerParameter();
            ggCKZJJH.PersistentValue = "CKZJJH.RGF";
            ggCKZJJH.Active = true;
            dsCKZJJH.Active();
        }

        public static void Execute(IGEPSModule AModule, Int32 AYear, Int32 AMonth, Int32 AOrgID, Int32 AHZDWID, Int32 AZJZFLXID)
        {
            // The using block disposes the form once the modal dialog returns.
            using (GEPSCKZJJHForm form = new GEPSCKZJJHForm(null, AModule))
            {
                form.Year = AYear;
                form.Month = AMonth;
                form.OrgID = AOrgID;
                form.HZDWZD = AHZDWID;
                form.ZJZFLXID = AZJZFLXID;
                form.ShowDialog();
            }
        }

        private void AddFilerParameter()
        {
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "Year", Year, true);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "Month", Month, true);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "OrgID", OrgID, true);
            // The HZDWZD field is passed under the parameter name HZDWID.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "HZDWID", HZDWZD, true);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "ZJZFLXID", ZJZFLXID, true);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GEPSCKZJJHForm_Activated(object sender, EventArgs e)
        {
            // Moves focus to the close button each time the form is activated.
            btnClose.Focus();
        }

    }
}
