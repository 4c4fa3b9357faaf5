/*
 * Lets the user pick several construction-site parts from a tree grid. After loading, the grid is
 * expanded to two levels. The selection comes from tblData as a record list built with the
 * "_Selected" argument, and HasSelectedRecords reports whether that list has any entries.
 */
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Editors;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.Common;
using System.ComponentModel;
namespace Braletor.GEPS.Business.Editors
{
    /// <summary>
    /// 施工部位多选菜单
    /// </summary>
    [ToolboxItem(false)]
    public class GEPSSGBWMultiSelectDetailFrame : GEPSMultiSelectDetailFrame
    {
        private IContainer components;

        public GEPSSGBWMultiSelectDetailFrame()
            : base()
        {
        }

        protected override void OnLoadData()
        {
             // The base load runs first, so the grid already has its rows when it is expanded.
             base.OnLoadData();
             ggData.ExpandAll(2);//施工部位树表默认展开到2级
        }

        public override Braletor.GSP.Core.IGSPRecordList GetSelectedRecords()
        {
            // Builds a new list from tblData on each call, so callers see the current selection.
            return tblData.CreateRecordList("_Selected", null);
        }

        public override bool HasSelectedRecords()
        {
            // Rebuilds the whole selection list on every call just to check that it has at least
            // one record.
            return GetSelectedRecords().Count > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
