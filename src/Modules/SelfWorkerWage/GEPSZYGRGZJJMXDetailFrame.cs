/*
 * A grid detail frame for a wage bill adds two toolbar actions wired up in the designer: picking
 * rows through an editor, and importing from Excel. Before an import, it copies the RY table from
 * a sub-model, keyed by the bill's module code plus "RYMX", into the business database, and then
 * runs the inherited Excel import action. Picking rows opens the "edtrSelectRY" editor over the
 * detail view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Controls;
using C1.Win.C1Command;
using Braletor.C1Extension;
using C1.C1Excel;
using Braletor.Common;

namespace Braletor.GEPS.Business.Modules.SelfWorkerWage
{
    [ToolboxItem(false), GEPSTypeRegister(GEPSType.Public, Key = "TGEPSZYGRGZJJMXDetailFrame", DisplayName = "自有工人工资--进出场明细")]
    public partial class GEPSZYGRGZJJMXDetailFrame : GEPSBillGridDetailFrame
    {
        public GEPSZYGRGZJJMXDetailFrame() : base()
        {
            InitializeComponent();
        }

        void SyncRYMX()
        {
            using(GEPSSubModel m = new GEPSSubModel())
            {
                m.PersistentValue = String.Format("{0}.{1}", BillFrame.ModuleCode, "RYMX");
                m.Active();
                // Model commands stay paused only for the sync; the finally block resumes them
                // even when SyncTable throws, so the model is never left paused.
                BizDB.Model.ModelIntf.BeginPauseCommand();
                try
                {
                    GEPSClientUtils.SyncTable(m.TableByName("RY", ""), BizDB.TableByName("RY"), TSyncType.Rewrite, "*");
                }
                finally
                {
                    BizDB.Model.ModelIntf.EndPauseCommand();
                }
            }
        }


        private void acImport_Executing(object sender, EventArgs e)
        {
            // The sync runs first, so the import works against the refreshed RY table.
            SyncRYMX();
            acImportExcel.ExecuteTarget(acImportExcel);
        }

        private void acSelect_Executing(object sender, EventArgs e)
        {
            // The using block disposes the editor once Activate returns.
            using (GEPSEditor editor = GEPSEditor.CreateEditor(BillFrame, this, "edtrSelectRY", vwBillDetail.ViewIntf))
            {
                editor.Activate();
            }
        }
    }
}
