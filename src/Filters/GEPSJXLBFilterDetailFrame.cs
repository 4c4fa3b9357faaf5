/*
 * Shows a filter's list of rows from the SelectJXLBs table of the filter database in the inherited
 * grid, bound through dsSelectJXLBs. Loading activates that data source before the base load. The
 * add action opens an editor built from an inline XML config, and that editor writes the chosen
 * rows into the same table's view. Rows are removed through the designer's grid delete action.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using C1.Win.C1Command;

using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>
    /// 选择机械类别内置设备数据明细框架
    /// </summary>
    [ToolboxItem(false)]
    public partial class GEPSJXLBFilterDetailFrame : GEPSFilterGridDetailFrame
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSJXLBFilterDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载
        /// </summary>
        protected override void OnLoadData()
        {
            // The data source is activated first so that the grid bound to it has rows when the
            // base load runs.
            this.dsSelectJXLBs.Active();

            base.OnLoadData();
        }

        /// <summary>
        /// 选择机械类别
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">事件参数</param>
        private void acAdd_Executing(object sender, EventArgs e)
        {
            // {0} becomes the add action's text, used as the editor caption. The editor fills
            // SelectJXLBs with JXLBID, BM and MC and marks picks through the Selected field.
            // Existing rows stay because ClearBeforeAppendRecords is False.
            string configXML = @"<Editor Code=""EDITOR.LBJX"">
                  <Caption>{0}</Caption>
                  <ModifyViewEditor>SelectJXLBs[]</ModifyViewEditor>
                  <MappingFields>!JXLBID; BM; MC</MappingFields>
                  <AutoCheckDetail>True</AutoCheckDetail>
                  <ClearBeforeAppendRecords>False</ClearBeforeAppendRecords>
                  <CheckFieldName>Selected</CheckFieldName>
                </Editor>";

            // The editor works on this frame's table view, so picks land in the grid's own rows.
            using (GEPSEditor lEditor = GEPSEditor.CreateEditor(
                this.Module,
                this,
                XMLUtils.XMLStringToNode(string.Format(configXML, this.acAdd.Text)),
                this.tblSelectJXLBs.ViewIntf))
            {
                // The using block disposes the editor once Activate returns.
                lEditor.Activate();
            }
        }
    }
}
