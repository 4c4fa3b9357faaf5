/*
 * Detail grid for HZDW_BLJL rows of the current parent. During Excel import it stamps each
 * inserted record with the HZDWID of the parent list row, matching the detail filter.
 */
using System.Windows.Forms;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business.Modules.GYSML
{
    [Braletor.GEPS.ClientFramework.Core.GEPSTypeRegisterAttribute("TGEPSHZDW_BLJLDetailFrame", Braletor.GEPS.ClientFramework.Core.GEPSType.Unknown)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class GEPSHZDW_BLJLDetailFrame : Braletor.GEPS.ClientFramework.Templates.GEPSModuleGridDetailFrame
    {
        public GEPSHZDW_BLJLDetailFrame()
        {
            InitializeComponent();
        }

        private void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
            // Skips records without an HZDWID field rather than writing to a missing column.
            if (e.Record.FindField("HZDWID") != null)
            {
                // The cast throws if the owning ModuleFrame is not a GEPSHZDWFrame.
                e.Record.SetAsInteger("HZDWID", ((GEPSHZDWFrame)this.ModuleFrame).ListDataSource.GetAsInteger("HZDWID"));
            }
        }
    }
}
