/*
 * Popup frame that edits the record held by its GEPSJFFSPopupEditor. OnInit loads RZJF, YZJF and,
 * when the editor allows it, GCLJF into the checkboxes. The OK action stays enabled only while at
 * least one visible box is checked. Executing it calls Editor.Ok, which leads to the editor's
 * save; Cancel calls Editor.Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Editors
{
    public partial class GEPSJFFSPopupFrame : GEPSSubFrame
    {
        public GEPSJFFSPopupFrame()
        {
            InitializeComponent();
            // The action list is created in InitializeComponent, so it can only be activated after
            // that call. Its acOK Updating and Executing handlers drive the OK button.
            this.alJFFS.Active();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.Caption = "选择计费方式";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }
        

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Editor.Cancel();
        }

        protected override void OnInit()
        {

            base.OnInit();
            GEPSJFFSPopupEditor ed = (this.Editor as GEPSJFFSPopupEditor);
            // When the editor has no GCLJFFS, the box is hidden and its Checked state is never
            // loaded. Visibility stands in for the flag in acOK_Updating.
            if (!ed.HasGCLJFFS)
            {
                this.cbGCLJFFS.Visible = false;
            }
            else
            {
                this.cbGCLJFFS.Checked = ed.EditRecord.GetAsBoolean("GCLJF");
            }
            this.cbRZJFFS.Checked = ed.EditRecord.GetAsBoolean("RZJF");
            this.cbYZJFFS.Checked = ed.EditRecord.GetAsBoolean("YZJF");

        }

        private void alJFFS_Update(object sender, ActionEventArgs e)
        {
        }

        private void acOK_Updating(object sender, EventArgs e)
        {
            // Example: with the third box hidden, RZJF unchecked and YZJF checked, OK is enabled;
            // with both unchecked it is disabled.
            if (!this.cbGCLJFFS.Visible)
            {
                btnOk.Enabled = this.cbRZJFFS.Checked || this.cbYZJFFS.Checked;
            }
            else
            {
                btnOk.Enabled = this.cbRZJFFS.Checked || this.cbYZJFFS.Checked || this.cbGCLJFFS.Checked;
            }
            
        }

        private void acOK_Executing(object sender, EventArgs e)
        {
            base.Editor.Ok();
        }
    }
}
