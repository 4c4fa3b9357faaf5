/*
 * Places a record grid over the BasicFilter table above a contract selection frame. On load, it
 * points that frame's root organization at the record's OrgID, or at the module's organization
 * when OrgID is null.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Filters
{
    /// <summary>
    /// 项目层次
    /// </summary>
    [ToolboxItem(false)]
    public partial class GEPSCBXMCXWDFilterDetailFrame : GEPSFilterDetailFrame
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSCBXMCXWDFilterDetailFrame()
        {
            InitializeComponent();
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // Activated before the grid and before OrgID is read, so the read below comes from
            // loaded data.
            dsFilter.Active();
            grgFilter.Active = true;
            if (dsFilter.GetIsNull("OrgID"))
            {
                HTFilterFrame.RootOrgID = this.Module.ModuleContext.OrgID;
            }
            else
            {
                // A stored OrgID of zero or below still ends in the module's OrgID, because
                // RootOrgID only honours positive values.
                HTFilterFrame.RootOrgID = dsFilter.GetAsInteger("OrgID");

            }

        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Limits the child frame's contract choices to the SGHT document type.
            HTFilterFrame.DJLXs = "SGHT";
            HTFilterFrame.VisibleExpr = "not @dsModule.EntChildProject";
        }


    }
}
