/*
 * Filter detail frame whose constructor runs the designer setup, which wires a toolbar, a grid
 * over the SelectXMs table, and project-select and delete actions.
 */
#pragma warning disable 1591

using System.Windows.Forms;
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.Business.Editors.DW;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>
    /// 项目查询缺省UI
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public partial class GEPSXMFilterDetailFrame : GEPSFilterDetailFrame
    {
        public GEPSXMFilterDetailFrame()
        {
            // Must run first: OnLoadData later activates ggGrid, which is null until this builds
            // it.
            this.InitializeComponent();
        }
    }
}
