/*
 * Shows a modal dialog for one HZDWID. OnInitialize loads organizations for that ID, reshapes them
 * with SQL and copies them into the PJJG table of the filter model, which the left grid displays.
 * The right grid's sub-model is then filtered by the ID, by the filter frame's KSRQ and JSRQ
 * dates, and by the OrgIDs of ticked PJJG rows. Execute assigns the module and ID before
 * ShowDialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Editors
{
    public partial class GEPSHZDWLSXXSubForm : GEPSSubForm
    {
        int _HZDWID;
        public GEPSHZDWLSXXSubForm()
        {
            InitializeComponent();
        }
        GEPSGridCheckBoxHandler _GridCheckBoxHandler;

        /// <summary>
        /// The checkbox handler's triggered checking runs only while cbAutoSelect is ticked.
        /// </summary>
        private bool CanAutoCheck(Object sender, GridCheckBoxCanTriggerArgs e)
        {
            return cbAutoSelect.Checked;
        }

        public static void Execute(IGEPSModule AModule, int AHZDWID)
        {
            using (GEPSHZDWLSXXSubForm subForm = new GEPSHZDWLSXXSubForm())
            {
                subForm.Module = AModule;
                subForm._HZDWID = AHZDWID;
                subForm.FilterFrame.Active();
                // Defaults the end date to today at midnight, stored as an OLE Automation date
                // number.
                subForm.FilterFrame.FilterDataSource.SetAsFloat("JSRQ", DateTime.Now.Date.ToOADate());
                subForm.ShowDialog();
            }
        }

        private void acFilter_Executing(object sender, EventArgs e)
        {
            // Commits pending filter edits so the KSRQ and JSRQ parameters read current values.
            this.FilterFrame.EndEdit();
            // The first query activates the sub-model; later queries rebuild it with the new
            // parameters.
            if (smData.Actived)
            {
                smData.Rebuild();
            }
            else
            {
                smData.Active();
            }
        }

        private void acClose_Executing(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _GridCheckBoxHandler = new GEPSGridCheckBoxHandler(ggPJJG, "Selected", false);
            _GridCheckBoxHandler.CanTrigger += CanAutoCheck;

            GEPSDBUtils.AddIntegerFilterParameter(smPJJG, "HZDWID", _HZDWID.ToString());
            smPJJG.Active();
            mdlFilter.Active();
            // Runs before the copy below, so PJJG receives the reshaped rows.
            smPJJG.ModelIntf.ExecuteSQL("update org set orgpid =~OrgPID.OrgPID where type = Org.PROJECT;delete from org where type = Org.PROJDEPART", false);
            mdlFilter.TableByName("PJJG", "").AppendFrom(smPJJG.TableByName("Org", ""));
            ggPJJG.Active = true;
            GEPSDBUtils.AddIntegerFilterParameter(smData, "HZDWID", _HZDWID.ToString());
            GEPSDBUtils.AddFilterParameter(smData, "KSRQ", "@FilterFrame.dsFilter.KSRQ", GEPDataType.Date, true);
            GEPSDBUtils.AddFilterParameter(smData, "JSRQ", "@FilterFrame.dsFilter.JSRQ", GEPDataType.Date, true);
            // Only rows whose Selected column is ticked contribute their OrgID.
            GEPSDBUtils.AddFilterParameter(smData, "JGIDs", "@dsPJJG.PJJG.OrgID[Selected]", GEPDataType.XMLExpression, true);

            ggData.Active = true; ;
        }
    }
}
