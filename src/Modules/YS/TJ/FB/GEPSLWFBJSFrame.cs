/*
 * Registers a GEPSFBJSFrame variant as TGEPSLWFBJSFrame and keeps it out of the toolbox. Apart
 * from designer setup, its only override makes the JFD detail frame depend on the session option
 * XYJSLWFBJF. GEPSZYFBJSFrame follows the same pattern with XYJSZYFBJF.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 模块：预算统计-分包统计-结算
    /// </summary>
    [GEPSTypeRegister("TGEPSLWFBJSFrame", "劳务分包结算", GEPSType.非正式)]
    [ToolboxItem(false)]
    public class GEPSLWFBJSFrame : GEPSFBJSFrame
    {
        private IContainer components;

        #region Initializes

        public GEPSLWFBJSFrame()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        protected override bool NeedJFDDetailFrame()
        {
            // The option is fetched from the current session at each call, so a change to it is
            // seen the next time this runs.
            return FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("XYJSLWFBJF");
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container on explicit disposal, then hands off to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
