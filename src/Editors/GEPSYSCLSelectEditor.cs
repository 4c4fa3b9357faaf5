/*
 * Registers an editor under the key "TGEPSYSCLSelectEditor" whose frame is a GEPSCKYSCLFrame that
 * holds a reference back to this editor.
 */
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Business.Editors.CLZJH;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;
using DevExpress.XtraTab;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Common;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister(GEPSType.Editor, Key = "TGEPSYSCLSelectEditor", DisplayName = "选择预算材料编辑器")]
    public class GEPSYSCLSelectEditor : GEPSEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            GEPSCKYSCLFrame lobjFrame = new GEPSCKYSCLFrame();
            // The frame is linked to this editor before being returned, so it can reach the editor
            // once shown.
            lobjFrame.Editor = this;
            return lobjFrame;
        }
    }
}
