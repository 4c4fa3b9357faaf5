/*
 * Shows a modal grid of category rows so the user can pick one, then writes the picked row's ID
 * into every selected record. The static Execute creates the concrete subclass, which supplies the
 * table name, key column and optional view filter through the virtual hooks. Confirm, a grid
 * double-click or cancel close the dialog through DialogResult, and only OK changes the records.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.C1Extension;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System;
using System.Windows.Forms;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.Common {
    public partial class GEPSEditCLJXLBForm : GEPSSubForm {
        public GEPSEditCLJXLBForm() {
            InitializeComponent();
        }

        private void acOk_Executing(object sender, EventArgs e) {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void ggDataResource_DoubleClick(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The base returns an empty name, so a subclass must supply the table that
        /// tblLocalTableCLJXLB loads.
        /// </summary>
        protected virtual string GetTableName() {
            return string.Empty;
        }

        protected virtual string GetPrimaryKeyName() {
            return string.Empty;
        }

        /// <summary>
        /// Hook for narrowing vwLocalTableCLJXLB by the caller's ALX value; the base adds no
        /// filter.
        /// </summary>
        protected virtual void SetViewFilter(int ALX) {

        }

        /// <summary>
        /// type must be this class or a subclass with a public parameterless constructor; ACLJXLBID
        /// stays -1 unless the user confirms.
        /// </summary>
        public static void Execute(Type type, IGEPSModule AModule, GEPSDataSource ADataMaster, IGSPRecordList ASelectedRecords, int ALevel, out int ACLJXLBID, int ALX) {
            Braletor.GEPS.ClientFramework.Core.IGEPSFrame module = (Braletor.GEPS.ClientFramework.Core.IGEPSFrame)AModule;
            ACLJXLBID = -1;
            using (GEPSEditCLJXLBForm form = Activator.CreateInstance(type, null) as GEPSEditCLJXLBForm) {
                form.ggDataResource.ConfigPath = module.ConfigPath;
                form.tblLocalTableCLJXLB.TableName = form.GetTableName();
                form.dbLocalCLJXLB.Model = module.BizModel;
                // The config path, table name, model and filter are all set before Active switches
                // the grid on.
                form.SetViewFilter(ALX);
                form.ggDataResource.Active = true;
                form.ggDataResource.ExpandAll(ALevel);
                if (form.ShowDialog() == DialogResult.OK) {
                    for (int i = 0; i < ASelectedRecords.Count; i++) {
                        // Each selected record gets the chosen ID under the subclass's key column
                        // and a BCBM of "未定义" plus its index, so the third record gets "未定义2".
                        ASelectedRecords[i].SetAsInteger(form.GetPrimaryKeyName(), form.dsDataLocalCLJXLB.ID);
                        ASelectedRecords[i].SetAsString("BCBM", "未定义" + i.ToString());
                    }
                    ACLJXLBID = form.dsDataLocalCLJXLB.ID;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }
    }
}
