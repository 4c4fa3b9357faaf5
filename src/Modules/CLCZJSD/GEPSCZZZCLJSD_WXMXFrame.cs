/*
 * Shows a bill's WXMX rows and supplies its WXXMX rows through vwWXXMX, a view provider of
 * dsBillDetail filtered by BillID. The designer leaves tblWXXMX unbound, so OnInit binds it to
 * BizDB before OnLoadData activates it.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using System.ComponentModel;

namespace Braletor.GEPS.Business.Modules.CLCZJSD
{
    [GEPSTypeRegister(GEPSType.GEPSFrame, Key = "TGEPSCZZZCLJSD_WXMXFrame", DisplayName = "WXMX单据细表")]
    [ToolboxItem(false)]
    public partial class GEPSCZZZCLJSD_WXMXFrame : GEPSBillGridDetailFrame
    {
        public GEPSCZZZCLJSD_WXMXFrame()
        {
            this.InitializeComponent();
        }


        #region 覆盖方法

        protected override void OnInit()
        {
            base.OnInit();

            this.tblWXXMX.Database = this.BizDB;
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            this.tblWXXMX.Active();
        }

        #endregion
    }
}
