/*
 * Registers a bill frame under key TGEPSKBQKFrame with its display name. It adds two public
 * status-text constants to the GEPSBillFrame base class and otherwise only sets up the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.C1Extension;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.KBQK
{
    [GEPSTypeRegister("TGEPSKBQKFrame", "项目开标情况", GEPSType.BillTemplate)]
    public class GEPSKBQKFrame : GEPSBillFrame
    {
        /// <summary>
        /// Public so that other code can compare against this exact text.
        /// </summary>
        public const string conYZB = "已中标";
        public const string conWZB = "未中标";
        private IContainer components;

        public GEPSKBQKFrame()
        {
            InitializeComponent();
        }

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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "GEPSKBQKFrame";
        }
    }
}
