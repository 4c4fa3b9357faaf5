/*
 * Registers a query frame whose designer-built detail frame reads its query parameters from the
 * filter frame's dataset fields, wired during initialization.
 */
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.ZYGRFBQK
{
    /// <summary>
    /// 资源各日分包情况
    /// </summary>
    [GEPSTypeRegister(GEPSType.TGEPSRecordGridFrame, Key = "TGEPSZYGRFBQKFrame")]
    public partial class GEPSZYGRFBQKFrame : GEPSQueryFrame
    {
        public GEPSZYGRFBQKFrame()
        {
            // Creates DetailFrame and FilterFrame, which OnInitialize dereferences; without this
            // they stay null.
            InitializeComponent();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each parameter's source string points at a field of FilterFrame.dsFilter, two
            // integers and one date.
            GEPSDBUtils.AddIntegerFilterParameter(DetailFrame.smData, "SelectOrgID", "@FilterFrame.dsFilter.SelectOrgID");
            GEPSDBUtils.AddIntegerFilterParameter(DetailFrame.smData, "SelectXMID", "@FilterFrame.dsFilter.SelectXMID");
            GEPSDBUtils.AddDateTimeFilterParameter(DetailFrame.smData, "CXRQ", "@FilterFrame.dsFilter.CXRQ", true);
        }
    }
}
