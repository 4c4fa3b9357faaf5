/*
 * Appends records into a modify view, with an optional FYBM that first lets the popup frame try an
 * automatic move-in before any dialog is shown. Execute creates and configures a separate
 * instance, activates it, and disposes it afterwards.
 */
using Braletor.GEPS.Business.Common;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSFYSelectEditor", GEPSType.Editor)]
    public class GEPSFYSelectEditor : GEPSAppendRecordsEditor
    {
        public string FYBM { get; set; }

        /// <summary>
        /// Null when the module is not a bill module.
        /// </summary>
        public IGSPRecord BillRecord
        {
            get
            {
                var module = Module as IGEPSBillModule;
                return module == null ? null : module.CurrentBill.DataRecord;
            }
        }

        protected override bool OnShowEditorForm(GEPSEditorStyle style)
        {
            var result = false;
            // Auto move-in is tried only when FYBM is set. If FYBM is empty, or AutoMoveIn returns
            // false, the normal base form is shown instead.
            if (!string.IsNullOrEmpty(FYBM))
            {
                result = ((GEPSSelectPopupFrame)Frame).PopupSelectDetailFrame.AutoMoveIn();
            }
            if (!result)
            {
                result = base.OnShowEditorForm(style);
            }
            return result;
        }

        /// <summary>
        /// Configures a new editor rather than this one. FYBM, the modify view and the mapping
        /// fields are set before Activate, and Activate's result is returned after disposal.
        /// </summary>
        public bool Execute(IGEPSModule AModule, IGEPSEditorHost AEditorHost, IGSPView AModifyView, string AFYBM, string AMappingFields)
        {
            using (var editor = CreateEditor<GEPSFYSelectEditor>(AModule, AEditorHost, ""))
            {
                editor.FYBM = AFYBM;
                editor.ModifyViewEditor = AModifyView;
                editor.MappingFields.AsString = AMappingFields;
                return editor.Activate();
            }
        }

    }
}
