/*
 * Keeps a list of contracts chosen for a filter. The toolbar's select command opens a multi-select
 * contract editor and hands it the view over the SelectHTs table shown in the grid. The delete
 * command removes grid rows through the grid delete action. RootOrgID, DJLXs and IncludeBG are set
 * by the hosting frame to shape what the editor offers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Editors.HT;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>
    /// 合同明细界面
    /// </summary>
    [ToolboxItem(false)]
    public partial class GEPSHTFilterDetailFrame : GEPSFilterDetailFrame
    {
        /// <summary>
        /// Stays at -1 until RootOrgID is assigned, and any value of zero or below counts as unset.
        /// </summary>
        int rootOrgID = -1;

        /// <summary>
        /// 根组织ID，不赋值则与编制老界面上相同，即取当前登陆组织作为根组织；
        /// 在非工程类业务界面筛选条件选择<合同>筛选模块，应将该属性设为项目节点组；
        /// （电子政务中报研、评估、清标模块需要与编制中的老界面功能保持一致）
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int RootOrgID
        {
            // Example: after RootOrgID = 0 the getter still returns the module context's OrgID,
            // since only a positive value overrides it.
            get { if (rootOrgID > 0) { return rootOrgID; } return Module.ModuleContext.OrgID; }
            set { rootOrgID = value; }
        }

        /// <summary>
        /// 合同单据类型
        /// </summary>
        public string DJLXs { get; set; }

        /// <summary>
        /// 是否包含变更
        /// </summary>
        public bool IncludeBG { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSHTFilterDetailFrame()
        {
            InitializeComponent();
        }

        private void acSelectHT_Executing(object sender, EventArgs e)
        {
            // The as cast yields null when the table interface is not an IGSPView, and the editor
            // then receives that null.
            object projectRoot = tblFilter.TableIntf as IGSPView;

            // RootOrgID is read on every execution. An assignment made after load, as the
            // project-level frame does in its OnLoadData, therefore still applies.
            GEPSHTMultiSelectEditor.Execute(Module, this, projectRoot, DJLXs, "!HTID; MC; BM=HTBH", IncludeBG, GEPSOrgSelectScope.Org, "", RootOrgID//树中显示的范围为当前项目或一个项目目录下，RootOrgID可以设置为目录的 org_id
                , false, GEPSOrgSelectScope.Project
                , GEPSOrgSelectScope.Project, GEPSOrgSelectType.CompanySupplyContacter);
            


        }


        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggGrid.Active = true;
        }





    }
}
