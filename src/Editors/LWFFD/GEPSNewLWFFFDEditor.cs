/*
 * Opens a borderless form for adding a new LWFFFD record. Execute sets the module, the host, a
 * fixed editor code, the record to edit and the mapping fields, then returns the result of
 * Activate. The editor is disposed after Activate returns.
 */
using Braletor.GEPS.Business.Modules.LWFFFD;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework;

namespace Braletor.GEPS.Business.Editors.LWFFD
{
    /// <summary>
    /// 新增劳务发放编辑器
    /// </summary>
    [GEPSTypeRegister(GEPSType.EDITOR_FORM, Key = "TGEPSNewLWFFFDEditor", DisplayName = "新增劳务费发放单二级窗体")]
    class GEPSNewLWFFFDEditor : GEPSModifyFieldEditor
    {
        protected override GSPUserControl CreateFrame()
        {
            // The frame has no owner control and is linked back to this editor.
            return new GEPSLWFFFDNewFrame() { Owner = null, Editor = this };
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The caption is "新增" followed by the module name.
            this.Caption = "新增" + this.Module.ModuleName;
            this.BorderStyle = GEPSEditorBorderStyle.NONE;
        }

        public static bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPRecord AEditRecord, string AMappingFields)
        {
            using (GEPSNewLWFFFDEditor editor = new GEPSNewLWFFFDEditor())
            {
                editor.Module = AModule;
                editor.EditorHost = AEditorHost;
                editor.EditorCode = "Editor.LWFFFD.New";
                editor.EditRecord = AEditRecord;
                editor.MappingFields.AsString = AMappingFields;
                return editor.Activate();
            }
        }
    }
}
