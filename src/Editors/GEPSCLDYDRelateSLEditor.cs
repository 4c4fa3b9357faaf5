/*
 * Keeps the base editor's way of getting the plan record and the selected records, but shows
 * GEPSCLDYDRelateSLPopupFrame and passes both to it.
 */
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Editors
{
    // [材料计划对应定额材料(相关数量)编辑器]
    [GEPSTypeRegister("TGEPSCLDYDRelateSLEditor", GEPSType.Select)]
    class GEPSCLDYDRelateSLEditor : GEPSCLJHRelateSLEditor
    {
        // [创建窗体]
        protected override GSPUserControl CreateFrame()
        {
            GEPSCLDYDRelateSLPopupFrame cldydSSLFrame = new GEPSCLDYDRelateSLPopupFrame();
            cldydSSLFrame.Editor = this;
            // These fields hold whatever the base OnInit or Execute stored when the frame is
            // built.
            cldydSSLFrame.EditRecord = this.editRecordCLJH;
            cldydSSLFrame.SelectRecords = this.selectRecordsCLJH;
            return cldydSSLFrame;
        } 
    }
}
