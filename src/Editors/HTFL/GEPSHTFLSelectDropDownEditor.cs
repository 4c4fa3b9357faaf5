/*
 * Button-style field editor whose popup frame receives DJLXs and the edited record's current
 * HTFLID foreign-key value.
 */
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Editors.HTFL
{
    [GEPSTypeRegisterAttribute(GEPSType.GEPSEditor, Key = "TGEPSHTFLSelectDropDownEditor", DisplayName = "下拉选择合同分类")]
    public class GEPSHTFLSelectDropDownEditor : GEPSModifyFieldEditor
    {
        public string DJLXs { get; set; }
        protected override GSPUserControl CreateFrame()
        {
            // The frame gets this editor as Editor and no Owner. CurrentID lets it start from the
            // value already held in EditRecord.
            return new GEPSHTFLSelectDropDownFrame()
            {
                Owner = null,
                Editor = this,
                DJLXs = DJLXs,
                CurrentID = GEPSClientUtils.TryGetFKValue(EditRecord, "HTFLID")
            };
        }

        protected override GEPSEditorStyle GetEditorStyle()
        {
            // The editor is styled as a button.
            return GEPSEditorStyle.Button;
        }
    }
}
