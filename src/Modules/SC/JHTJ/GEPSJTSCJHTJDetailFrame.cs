/*
 * Adds no members of its own. It therefore behaves exactly like GEPSGSSCJHTJDetailFrame, including
 * its report generation and its CanHZCurrentReport check.
 */
using Braletor.GEPS.ClientFramework.Templates;
using SCJHTJ = Braletor.GEPS.Business.Modules.SC.JHTJ;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GEPS.Business.Modules.SC;
using Braletor.GEPS.Business.Modules.SC.JHTJ;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    public class GEPSJTSCJHTJDetailFrame : GEPSGSSCJHTJDetailFrame
    {
    }
}
