/*
 * Concrete statistics frame built on GEPSFBYSTJFrame. It overrides the base hooks to give the bill
 * list table FB_CZTJ, to create one detail frame for each tab, to show the 计时工单明细 page, and to map
 * new-bill fields. Before a new bill is created, it checks for an existing FB_CZTJ row for the
 * same contract and period.
 */
namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using System.ComponentModel;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class GEPSFBCZTJFrame : GEPSFBYSTJFrame
    {
        private IContainer components;

        public GEPSFBCZTJFrame()
        {
            this.InitializeComponent();
        }

        protected override string GetBillListTablename()
        {
            return "FB_CZTJ";
        }

        protected override GEPSFBTJDJDetailFrame CreateRWDDetailFrame()
        {
            return new GEPSFBCZTJRWDDetailFrame();
        }

        #region 计时工单

        /// <summary>
        /// Returning true makes the base OnInitialize keep the 计时工单明细 tab page visible instead of
        /// hiding it.
        /// </summary>
        protected override bool NeedJSGDDetailFrame()
        {
            return true;
        }

        protected override GEPSFBTJDJDetailFrame CreateJSGDDetailFrame()
        {
            return new GEPSFBCZTJJSGDDetailFrame();
        }

        #endregion

        protected override GEPSFBTJDJDetailFrame CreateJFDDetailFrame()
        {
            return new GEPSFBCZTJJFDDetailFrame();
        }

        protected override GEPSFBTJDJDetailFrame CreateCLHSDJDetailFrame()
        {
            return new GEPSFBCZTJCLHSDJDetailFrame();
        }

        protected override GEPSBillGridDetailFrame CreateCLHSMXDetailFrame()
        {
            return new GEPSFBCZTJCLHSMXDetailFrame();
        }

        /// <summary>
        /// Holds three semicolon-separated entries: NF and YF by their own names, and FBHTID paired
        /// with HTMasterID. These are the same three fields ValidateNewBillParam compares.
        /// </summary>
        protected override string GetNewYSTJMappingFields()
        {
            return "NF;YF;FBHTID=HTMasterID";
        }

        protected override bool ValidateNewBillParam(IGSPRecord AParamRecord)
        {
            // Locate searches FB_CZTJ on the compound key FBHTID;NF;YF, using the parameter's
            // HTMasterID, NF and YF read as integers. A non-null result means a matching row
            // exists, and GEPSError is called with the message that each contract may be tallied
            // only once per month. The method has no path that returns false.
            if (base.BizDB.TableByName("FB_CZTJ").Locate("FBHTID;NF;YF", new object[] { AParamRecord.GetAsInteger("HTMasterID"), AParamRecord.GetAsInteger("NF"), AParamRecord.GetAsInteger("YF") }) != null)
            {
                GEPSException.GEPSError("每份合同每月只允许统计一次", new object[0]);
            }
            return true;
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
