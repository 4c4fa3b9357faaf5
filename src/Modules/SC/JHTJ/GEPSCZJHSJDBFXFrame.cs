/*
 * Registers a web module frame for comparing planned and actual output value; ComVisible(true)
 * exposes the type and its public methods to COM callers.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Templates;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
  [GEPSTypeRegister(GEPSType.GEPSModuleFrame, Key = "GEPSCZJHSJDBFXFrame", DisplayName = "产值计划实际对比分析查询模板")]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class GEPSCZJHSJDBFXFrame : GEPSWebModuleFrame
  {
    public void BrowseSelf(int orgID, int year)
    {
    }

    public void BrowseCZWCQKFX(int orgID, int year)
    {
    }
  }
}
