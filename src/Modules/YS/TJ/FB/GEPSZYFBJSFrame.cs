/*
 * Registers a GEPSFBJSFrame variant as TGEPSZYFBJSFrame and keeps it out of the toolbox. Besides
 * designer setup, it only overrides NeedJFDDetailFrame so that the JFD detail frame follows the
 * session option XYJSZYFBJF. The LW counterpart reads XYJSLWFBJF instead.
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
    /// 模块：预算统计-分包统计-专业分包结算分包统计
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSZYFBJSFrame", "专业分包结算", GEPSType.非正式)]
    public class GEPSZYFBJSFrame : GEPSFBJSFrame
    {
        private IContainer components;

        #region Initializes

        public GEPSZYFBJSFrame()
            : base()
        {
            InitializeComponent();
            
        }

        protected override bool NeedJFDDetailFrame()
        {
            // The value is read from the current session at each call and is never cached in the
            // frame.
            return FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("XYJSZYFBJF");


        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Releases the designer container only when disposing explicitly, then defers to the base.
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
