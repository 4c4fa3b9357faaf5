/*
 * Registers a module frame that shows table XM in a single record grid. The grid is switched on
 * only after the base class has loaded the module's data.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.AQMBSD
{
    [GEPSTypeRegister("TGEPSAQMBSDFrame", 
        "单据", 
        GEPSType.生产应用)]
    public partial class GEPSAQMBSDFrame : GEPSModuleFrame
    {
        public GEPSAQMBSDFrame()
        {
            InitializeComponent();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Activation follows base.OnLoadData, so the grid starts once loading is done.
            this.grgAQMBSD.Active = true;            
        }
    }
}
