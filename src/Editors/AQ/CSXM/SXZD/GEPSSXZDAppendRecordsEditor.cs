/*
 * Registers an append-records editor whose popup is a GEPSSXZDMutltiSelectPopupFrame. CreateFrame
 * builds the frame, points it back at this editor and copies LBMCs and RefCaption onto it, so both
 * must be set before the frame is created.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Editors.AQ.CSXM.SXZD
{
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSSXZDMultiSelectEditor", DisplayName = "选择属性字典二级窗体")]
    public class GEPSSXZDAppendRecordsEditor : GEPSAppendRecordsEditor
    {

        public string LBMCs { get; set; }
        public string RefCaption { get; set; }
        #region GEPSAppendRecordsEditor 重载方法
        protected override GSPUserControl CreateFrame()
        {
            GEPSSXZDMutltiSelectPopupFrame frame = new GEPSSXZDMutltiSelectPopupFrame();
            frame.Editor = this;
            // These values are copied at creation, so assigning LBMCs or RefCaption on the editor
            // afterwards does not change an already built frame.
            frame.LBMCs = LBMCs;
            frame.RefCaption = RefCaption;
            return frame;
        }
        #endregion


    }

}
