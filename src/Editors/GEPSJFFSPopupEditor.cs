/*
 * Popup editor that shows three checkboxes and writes their states into boolean fields of the
 * edited record. It creates a GEPSJFFSPopupFrame linked back to itself. On save it copies the
 * checked states into RZJF, YZJF and, when HasGCLJFFS is true, GCLJF.
 */
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Editors
{
    //计费方式
    [GEPSTypeRegister(GEPSType.PopupEditor, Key = "TGEPSJFFSPopupEditor",DisplayName="计费方式")]
    public class GEPSJFFSPopupEditor : GEPSModifyFieldEditor
    {
        public bool HasGCLJFFS { get; set; }
        protected override void DoSyncData()
        {
        }

        protected override void OnSaveData()
        {
            // With no ModifyViewEditor the base save does all the work. Otherwise GCLJF is skipped
            // when HasGCLJFFS is false, so the record keeps its old GCLJF value.
            if (this.ModifyViewEditor == null)
            {
                base.OnSaveData();
            }
            else
            {
                GEPSJFFSPopupFrame frame = this.Frame as GEPSJFFSPopupFrame;
                this.EditRecord.SetAsBoolean("RZJF", frame.cbRZJFFS.Checked);
                this.EditRecord.SetAsBoolean("YZJF",frame.cbYZJFFS.Checked);
                if (this.HasGCLJFFS)
                {
                    this.EditRecord.SetAsBoolean("GCLJF",frame.cbGCLJFFS.Checked);
                } 
            }
        }

        protected override GSPUserControl CreateFrame()
        {
            // Editor is set during construction because the frame's OnInit reads it to load the
            // boxes and to hide the third one.
            return new GEPSJFFSPopupFrame() { Editor = this };
        }

   }
}
