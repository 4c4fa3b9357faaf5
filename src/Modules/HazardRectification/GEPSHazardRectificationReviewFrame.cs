/*
 * Bill module frame for hazard rectification and review. It differs from the base bill frame in
 * two ways: it uses the generic attachment frame, and it turns off syncing FSRQ with BZRQ.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework;
using DevExpress.XtraTab;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.Controls;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.HazardRectification
{
    [GEPSTypeRegister(GEPSType.gtModule, Key = "TGEPSYHZGJFCFrame", DisplayName = "隐患整改及复查模块")]
    public class GEPSHazardRectificationReviewFrame : GEPSBillFrame
    {        
        private System.ComponentModel.IContainer components = null;

        public GEPSHazardRectificationReviewFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the generic GEPSDJFJDetailFrame rather than GEPSHazardRectificationDetailFrame.
        /// As a result, that frame's insert trigger and enable overrides do not apply to this
        /// module.
        /// </summary>
        protected override GEPSModuleDetailFrame CreateFJDetailFrame()
        {
            GEPSDJFJDetailFrame frame = new GEPSDJFJDetailFrame();
            return frame;
        }

        /// <summary>
        /// Returning false tells the base bill frame not to keep FSRQ in step with BZRQ.
        /// </summary>
        protected override bool NeedSyncFSRQWithBZRQ()
        {
            return false;
        }
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
