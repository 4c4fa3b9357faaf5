/*
 * Selection editor whose only change is supplying a GEPSSHZDCLSelectFrame that carries the
 * editor's CLBM.
 */
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSSHZDCLSelectEditor", GEPSType.Editor)]
    public class GEPSSHZDCLSelectEditor : GEPSCLSelectEditor
    {
        /// <summary>
        /// Only CLBM is passed to the frame, with no bill-record values.
        /// </summary>
        protected override GSPUserControl CreateFrame()
        {
            return new GEPSSHZDCLSelectFrame
                       {
                           CLBM = CLBM
                       };
        }
    }
}
