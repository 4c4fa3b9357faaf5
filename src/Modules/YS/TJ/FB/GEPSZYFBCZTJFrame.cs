/*
 * Specializes GEPSFBCZTJFrame under the registered name TGEPSZYFBCZTJFrame and hides it from the
 * toolbox. The JFD detail frame is enabled only when the session option XYJSZYFBJF is true. That
 * key is the only difference from GEPSLWFBCZTJFrame, which reads XYJSLWFBJF.
 */
using Braletor.GEPS.Business;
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
using Braletor.GEPS.Business.Modules.YS.JS.FB;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 模块：预算统计-分包统计-产值编辑界面 按专业分包与劳务分包区分配置计价附件参数
    /// </summary>
    [GEPSTypeRegister("TGEPSZYFBCZTJFrame", "专业分包产值统计", GEPSType.非正式)]
    [ToolboxItem(false)]
    public class GEPSZYFBCZTJFrame : GEPSFBCZTJFrame
    {
        private IContainer components;

        #region Initialize
        
        public GEPSZYFBCZTJFrame()
        {
            InitializeComponent();
        }

        protected override bool NeedJFDDetailFrame()
        {
            // The current session is queried on every call, so the answer reflects the option's
            // value at that moment and is not a snapshot taken at construction.
            return FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("XYJSZYFBJF");
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Only an explicit dispose releases the designer container, and it does so before base
        /// disposal.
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
