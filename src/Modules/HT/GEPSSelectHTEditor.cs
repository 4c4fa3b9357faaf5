/*
 * Registers an editor that opens a GEPSSelectHTFrame, with its caption and three-D border set
 * during initialization; the private static Execute builds one instance from a module, host, edit
 * record and mapping-field string, then activates it.
 */
namespace Braletor.GEPS.Business.Modules.HT
{
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Editors;
    using Braletor.GSP.Core;

    [GEPSTypeRegister(GEPSType.TEditor, Key="TGEPSSelectHTEditor", DisplayName="选择合同Editor")]
    public class GEPSSelectHTEditor : GEPSModifyFieldEditor
    {
        protected override GSP.WinForm.GSPUserControl CreateFrame()
        {
            return new GEPSSelectHTFrame();
        }

        private static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, string AMappingFields, IGSPRecord AEditRecord)
        {
            // MappingFields is set whole through its AsString property, and Activate's bool
            // becomes Execute's result.
            return new GEPSSelectHTEditor { Module = AModule, EditorCode = "EDITOR.SELECTHT", EditorHost = AEditorHost, EditRecord = AEditRecord, MappingFields = { AsString = AMappingFields } }.Activate();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            base.Caption = "选择施工合同";
            base.BorderStyle = GEPSEditorBorderStyle.ThreeDBorder;
        }
    }
}
