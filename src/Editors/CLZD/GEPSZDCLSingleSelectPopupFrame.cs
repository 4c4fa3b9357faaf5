/*
 * Single-selection variant of the dictionary material popup. Its only change is to supply a
 * single-select detail frame through the factory override. Filters, editing and configuration are
 * inherited unchanged.
 */
using System.Windows.Forms;

using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Helpers;

namespace Braletor.GEPS.Business.Editors.CLZD
{
    [GEPSTypeRegister(GEPSType.Popup, Key = "TGEPSZDCLSingleSelectPopupFrame", DisplayName = "选择材料类弹出窗体")]
    public class GEPSZDCLSingleSelectPopupFrame : GEPSZDCLSelectPopupFrame
    {
        public GEPSZDCLSingleSelectPopupFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Factory override that the base frame calls to build its detail frame. Returning the
        /// single-select frame here is what limits the user to one material.
        /// </summary>
        protected override GEPSSelectDetailFrame CreateSelectDetailFrame()
        {
            return new GEPSSingleSelectDetailFrame();
        }

        #region Auto generated code

        private System.ComponentModel.IContainer components;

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
