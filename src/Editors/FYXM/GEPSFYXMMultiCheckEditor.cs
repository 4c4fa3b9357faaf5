using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using System.Windows.Forms;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Editors.FYXM
{
    /// <summary>
    /// 费用项目多选编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.GEPSEditor, Key = "TGEPSFYXMMultiCheckEditor")]
    class GEPSFYXMMultiCheckEditor : GEPSModuleGridMultiCheckBoxEditor
    {
    }
}
