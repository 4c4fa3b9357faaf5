using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ServiceAgent;

namespace Braletor.GEPS.Business.Modules.HT
{
    /// <summary>Picks one contract (a row of HT) for GEPSSelectHTEditor: OK or a double click takes the current row.</summary>
    public class GEPSSelectHTFrame : GEPSModuleGridPopupFrame
    {
        public GEPSSelectHTFrame()
        {
            Caption = "选择合同";
            TblDataPopup.TableName = "HT";
            ggData.DoubleClickEvents += (s, e) => AcOKPopup.Execute();
        }

        protected override void OnLoadData()
        {
            GEPSServiceAgent.LoadTable(smModule.ModelIntf, "HT", null, null);
            ShowData();
        }
    }
}
