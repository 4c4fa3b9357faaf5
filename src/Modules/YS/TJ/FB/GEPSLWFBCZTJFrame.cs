/*
 * Specializes GEPSFBCZTJFrame as a frame registered under TGEPSLWFBCZTJFrame and hidden from the
 * toolbox. Its one change in behavior is that the JFD detail frame is enabled only while the
 * session option XYJSLWFBJF is true. GEPSZYFBCZTJFrame is built the same way but reads XYJSZYFBJF.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.Business;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 模块：预算统计-分包统计-产值编辑界面 按专业分包与劳务分包区分配置计价附件参数
    /// </summary>
    [GEPSTypeRegister("TGEPSLWFBCZTJFrame", "劳务分包产值统计", GEPSType.非正式)]
    [ToolboxItem(false)]
    public class GEPSLWFBCZTJFrame : GEPSFBCZTJFrame
    {
        private IContainer components;

        #region Initialize

        public GEPSLWFBCZTJFrame()
        {
            InitializeComponent();
        }

        protected override bool NeedJFDDetailFrame()
        {
            // The option is read from the current session on each call and is not cached, so the
            // result follows the option as it stands at call time.
            return FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("XYJSLWFBJF");
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The container is freed only on explicit disposal, before the base frame disposes.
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
