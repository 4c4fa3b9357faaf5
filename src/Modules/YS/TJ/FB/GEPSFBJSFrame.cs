/*
 * Gives a subcontract statistics frame the fixed settings for settlement bills through overrides
 * of its GEPSFBYSTJFrame base. It names the bill list table "FB_JS" and supplies one detail-frame
 * factory for each detail kind. Two flags switch on the JSGD and QTFY detail frames. It also
 * supplies the statistic value taken from the current bill, the field mapping and the date
 * caption, and adds YS report content after the base report definition.
 */
using System.ComponentModel;
using Braletor.GEPS.Business.Modules.YS.JS.FB;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 结算统计
    /// </summary>
	[ToolboxItem(false)]
	public partial class GEPSFBJSFrame : GEPSFBYSTJFrame
	{
		public GEPSFBJSFrame()
		{
			InitializeComponent();
		}

		protected override string GetBillListTablename()
		{
			return "FB_JS";
		}

		protected override GEPSFBTJDJDetailFrame CreateRWDDetailFrame()
		{
			return new GEPSFBJSRWDDetailFrame();
		}

		protected override bool NeedJSGDDetailFrame()
		{
			return true;
		}

		protected override GEPSFBTJDJDetailFrame CreateJSGDDetailFrame()
		{
			return new GEPSFBJSJSGDDetailFrame();
		}

        protected override GEPSFBTJDJDetailFrame CreateJFDDetailFrame()
        {
            return new GEPSFBJSJFDDetailFrame();
        }

		protected override GEPSFBTJDJDetailFrame CreateCLHSDJDetailFrame()
		{
			return new GEPSFBJSCLHSDJDetailFrame();
		}

		protected override GEPSBillGridDetailFrame CreateCLHSMXDetailFrame()
		{
			return new GEPSFBJSCLHSMXDetailFrame();
		}

		protected override bool NeedQTFYDetailFrame()
		{
			return true;
		}

		protected override GEPSBillGridDetailFrame CreateQTFYDetailFrame()
		{
			return new GEPSFBJSQTFYDetailFrame();
		}

		/// <summary>
		/// Reads JSRQ from the current bill record as a float, and gives 0.0 while no record is
		/// loaded.
		/// </summary>
		protected override double GetTJZQ()
		{
			if (CurrentBill.DataRecord != null)
			{
				return CurrentBill.DataRecord.GetAsFloat("JSRQ");
			}
			else
			{
				return 0.0;
			}
		}

		protected override string GetNewYSTJMappingFields()
		{
            // Two name pairs, each joined by '=' and separated by ';': FBHTID with HTMasterID, and
            // JSRQ with TJRQ.
            return "FBHTID=HTMasterID;JSRQ=TJRQ";    
        }

		protected override string GetTJRQFieldName()
		{
			return "结算日期";
		}

		protected override void OnDefineReport(GEPSReportDefine reportDefine)
		{
			// The base definition runs first, so the YS additions are applied on top of it.
			base.OnDefineReport(reportDefine);
			OnDefineYSReport(reportDefine);
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer container only on an explicit dispose, and only if it was
			// created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
