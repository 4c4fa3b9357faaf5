using Braletor.GEPS.Business.Editors;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Utilities.Controls.GridClasses;
using Braletor.GEPS.BusinessEntities.Sysmanage;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Utilities.Controls.TreeViewClasses.EBSTreeView;
using Braletor.GEPS.Common;
using Braletor.GEPS.BusinessEntities.Sysmanage.Core;
using Braletor.GEPS.Business.Core.Data;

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
