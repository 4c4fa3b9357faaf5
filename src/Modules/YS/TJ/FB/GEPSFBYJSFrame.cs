/*
 * Sets up the GEPSFBYSTJFrame base for the FB_YJS bill list by overriding its hooks with fixed
 * values and with factories that each return a new detail frame. GetTJZQ takes its period from the
 * current bill's JSRQ field. GEPSLWFBYJSFrame and GEPSZYFBYJSFrame derive from this class and
 * differ only in the session option that turns on the JFD detail frame.
 */
using Braletor.GEPS.Business;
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
    public class GEPSFBYJSFrame : GEPSFBYSTJFrame
    {
        private IContainer components;

        #region Initialize

        public GEPSFBYJSFrame()
        {
            InitializeComponent();
        }

        protected override string GetBillListTablename()
        {
            return "FB_YJS";
        }

        /// <summary>
        /// The string holds two name pairs separated by ';', each written as left=right: JSRQ with
        /// TJRQ, and FBHTID with HTMasterID.
        /// </summary>
        protected override string GetNewYSTJMappingFields()
        {
            return "JSRQ=TJRQ;FBHTID=HTMasterID";
        }

        /// <summary>
        /// The QTFY detail frame (and JSGD below) is turned on unconditionally; its instance comes
        /// from CreateQTFYDetailFrame.
        /// </summary>
        protected override bool NeedQTFYDetailFrame()
        {
            return true;
        }

        protected override bool NeedJSGDDetailFrame()
        {
            return true;
        }

        /// <summary>
        /// This returns a Chinese caption, not the JSRQ column code that GetTJZQ reads.
        /// </summary>
        protected override string GetTJRQFieldName()
        {
            return "预结算日期";
        }


        #endregion

        #region 产生具体统计单据


        protected override GEPSFBTJDJDetailFrame CreateRWDDetailFrame()
        {
            return new GEPSFBYJSRWDDetailFrame();
        }



        protected override GEPSFBTJDJDetailFrame CreateJSGDDetailFrame()
        {
            return new GEPSFBYJSJSGDDetailFrame();
        }

        protected override GEPSFBTJDJDetailFrame CreateJFDDetailFrame()
        {
            return new GEPSFBYJSJFDDetailFrame();
        }

        protected override GEPSFBTJDJDetailFrame CreateCLHSDJDetailFrame()
        {
            return new GEPSFBYJSCLHSDJDetailFrame();
        }

        protected override GEPSBillGridDetailFrame CreateCLHSMXDetailFrame()
        {
            return new GEPSFBYJSCLHSMXDetailFrame();
        }

        /// <summary>
        /// Unlike the other factories, this one builds a frame from the Modules.YS.JS.FB namespace
        /// rather than a YJS-specific class.
        /// </summary>
        protected override GEPSBillGridDetailFrame CreateQTFYDetailFrame()
        {
            return new Modules.YS.JS.FB.GEPSFBJSQTFYDetailFrame();
        }
        #endregion
        #region 统计与拉取数据
        /// <summary>
        /// Returns the current bill's JSRQ as a float, or 0 when the bill has no data record yet,
        /// so nothing is read through a null record.
        /// </summary>
        protected override double GetTJZQ()
        {
            if (this.CurrentBill.DataRecord != null)
            {
                return CurrentBill.DataRecord.GetAsFloat("JSRQ");
            }

            return 0;
        }

        #endregion

        /// <summary>
        /// The base definitions are applied first, and OnDefineYSReport then works on the same
        /// reportDefine.
        /// </summary>
        protected override void OnDefineReport(GEPSReportDefine reportDefine)
        {
            base.OnDefineReport(reportDefine);
            OnDefineYSReport(reportDefine);
        }

        #region Component Designer generated code

        /// <summary>
        /// Frees the designer container only on explicit disposal and only if InitializeComponent
        /// created it, then disposes the base.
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
