/*
 * Derives from GEPSFBYJSFrame, so it keeps that frame's FB_YJS table, JSRQ period and detail-frame
 * factories. It is registered as TGEPSLWFBYJSFrame and hidden from the toolbox. Its only override
 * makes the JFD detail frame depend on the session option XYJSLWFBJF, which is the same key the LW
 * CZTJ and JS frames use.
 */
using Braletor.GEPS.Business;
using Braletor.GEPS.Business.Modules.YS.TJ.FB;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 模块：预算统计-分包统计-预结算编辑界面
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSLWFBYJSFrame", "劳务分包预结算", GEPSType.非正式)]
    public class GEPSLWFBYJSFrame : GEPSFBYJSFrame
    {
        private IContainer components;

        public GEPSLWFBYJSFrame()
            : base()
        {
            InitializeComponent();
        }

        protected override bool NeedJFDDetailFrame()
        {
            // The session option is looked up anew on each call and is not stored in the frame.
            return FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("XYJSLWFBJF");
        }

        #region Component Designer generated code

        /// <summary>
        /// Frees the container created in InitializeComponent on explicit disposal, then disposes
        /// the base.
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
