/*
 * Clears a bill's ZLHTID and GYSID fields whenever its ZLJX field is updated in the bill list
 * table. The constructor builds one handler delegate and keeps it in a field. OnAfterLoadData
 * attaches that handler to ZLJX after the base data load. OnDetachTriggers removes that same
 * handler before the base class detaches its own triggers.
 */
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Triggers;

namespace Braletor.GEPS.Business.Modules.JXCCD
{
    [GEPSTypeRegister(GEPSType.Bill, Key="TGEPSJXCCDFrame", DisplayName="机械出场单")]
    public class GEPSJXCCDFrame : GEPSBillFrame
    {
        private TGSPAfterUpdateFieldHandler _OnAfterUpdateZLJX;
        private System.ComponentModel.IContainer components;


        public GEPSJXCCDFrame()
        {
            InitializeComponent();
            // Keeping the delegate in a field lets attach and detach receive the same instance.
            this._OnAfterUpdateZLJX = new TGSPAfterUpdateFieldHandler(this.OnAfterUpdateZLJX);
        }

        /// <summary>
        /// Both fields are nulled while model events are paused. The finally block ends the pause
        /// even if setting a field throws.
        /// </summary>
        private void OnAfterUpdateZLJX(IGSPField AField, bool AIsExprUpdate)  
        {
            ((GSPModelProvider)smModule).ModelIntf.BeginPauseEvents();
            try
            {
                AField.Record.SetIsNull("ZLHTID", true);	
                AField.Record.SetIsNull("GYSID", true);	
            }
            finally
            {
                ((GSPModelProvider)smModule).ModelIntf.EndPauseEvents();
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Attached only after the base load has run, so the trigger is not in place during
            // that load.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "ZLJX", this._OnAfterUpdateZLJX, true, true);	
        }

        protected override void OnDetachTriggers()
        {
            // Detached before the base call, mirroring the attach order in OnAfterLoadData.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "ZLJX", this._OnAfterUpdateZLJX, true);	
            base.OnDetachTriggers();
        }


        protected override void Dispose( bool disposing )
        {
            if( disposing ) 
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        	this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
