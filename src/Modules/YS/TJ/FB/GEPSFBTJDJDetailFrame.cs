/*
 * Builds the shared grid for subcontract statistic bill lists, which subclasses adapt through
 * virtual hooks for the table name, the caption suffix and the mapping fields. OnInitialize binds
 * the grid to the hooked table and appends the suffix to the select, delete and view captions.
 * Select opens the picker editor. View opens the current row's bill through
 * GEPSModuleUtils.BrowseBill, using a module code picked from its DJLX and, for FBJFD rows, from
 * the JFDLX of the matching FB_JFD record.
 */
using System;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.YS.TJ.FB
{
    /// <summary>
    /// 分包统计单据列表--如果有选择功能，则需要继承这个类
    /// </summary>
    [ToolboxItem(false)]
    [GEPSTypeRegister("TGEPSFBTJDJDetailFrame", "分包统计单据列表",
                     GEPSType.C_C_BCNR_XZ)]
    public partial class GEPSFBTJDJDetailFrame : GEPSBillGridDetailFrame
    {
        public GEPSFBTJDJDetailFrame()
        {
            InitializeComponent();
        }

        protected virtual string GetBillDetailTableName()
        {
            return "FB_CZTJ_DJMX";
        }

        protected virtual string GetBillModuleTitle()
        {
            return "";
        }

        protected virtual string GetBillMappingFields()
        {
            // The default is three field names separated by ';'.
            return "DJID;JE;DJLX";
        }

        #region 

		protected IGSPRecordList GetCurrentBillList()
		{
			return null;
        }

        /// <summary>
        /// The DJLX match is case-insensitive through ToUpper, so "fbjfd" counts as FBJFD. For
        /// example, a row whose FB_JFD record has JFDLX equal to JFD_LX_LWFBJFD yields "MODULE." +
        /// DJ_LWFBJFD. Any other bill type gives "*".
        /// </summary>
        private string GetModuleCode(IGSPRecord currentRecord)
        {
            string MODULE_PREFIX = "MODULE.";
            if (currentRecord.GetAsString("DJLX").ToUpper().Equals("FBJFD"))
            {
               IGSPTable FB_JFDTable =  BizModel.ModelIntf.TableByName("FB_JFD", "");
                // When the FB_JFD table is not in the model, the method falls through to "*".
                if (FB_JFDTable != null)
                {
                    object value = currentRecord.GetAsInteger("DJID");
                    IGSPRecord jfdRecord = FB_JFDTable.Locate("DJID", value);
                    int jfdlx = jfdRecord.GetAsInteger("JFDLX");
                    if (jfdlx == GEPSModelTypes.JFD_LX_ZYFBJFD)
                        return MODULE_PREFIX + GEPSModelTypes.DJ_ZYFBJFD;
                    if (jfdlx == GEPSModelTypes.JFD_LX_LWFBJFD)
                        return MODULE_PREFIX + GEPSModelTypes.DJ_LWFBJFD;
                    if(jfdlx == GEPSModelTypes.JFD_LX_AQJFJL)
                        return MODULE_PREFIX + GEPSModelTypes.DJ_AQJFJL;
                    if (jfdlx == GEPSModelTypes.JFD_LX_ZLJFJL)
                        return MODULE_PREFIX + GEPSModelTypes.DJ_ZLJFJL;
                }
            }
            // Also reached for FBJFD rows whose JFDLX matches none of the four known kinds.
            return "*";
        }

        /// <summary>
        /// Passes the row's DJID as a one-element array with DJLX as the bill type, in a context
        /// built from the row's OrgID.
        /// </summary>
        protected void DoViewBill(IGSPRecord ACurrentRecord)
        {
           IGEPSModuleContext AContext = null;
           AContext = new GEPSModuleContext(ACurrentRecord.GetAsInteger("OrgID"));
           GEPSModuleUtils.BrowseBill(ACurrentRecord.GetAsString("DJLX"), new int[] { ACurrentRecord.GetAsInteger("DJID") }, AContext, null, this.GetModuleCode(ACurrentRecord));
        }

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Set after base initialization, so a subclass's table choice from
			// GetBillDetailTableName takes effect.
			BillDetail.TableName = GetBillDetailTableName();
			

			// With the default empty title, the captions stay as designed; a title "X" turns "选择"
			// into "选择X".
			acSelect.Text = string.Format("{0}{1}", acSelect.Text, GetBillModuleTitle());
			acDelete.Text = string.Format("{0}{1}", acDelete.Text, GetBillModuleTitle());
			acViewBill.Text = string.Format("{0}{1}", acViewBill.Text, GetBillModuleTitle());
        }

		#endregion

		#region 操作列表

		public void acSelectExecuting(object sender, EventArgs e)
		{
            // 选择 opens the page's picker edtrSelect (Module.xml), whose HandleSelectedRecords names the page's
            // handler (DoAddDJ, DoAddHSDJ); a page without one has none
            using (Braletor.GEPS.ClientFramework.Editors.GEPSEditor LEditor = CreateEditor("edtrSelect"))
                if (LEditor != null)
                    LEditor.Activate();
		}

        public void acViewBillExecuting(object sender, EventArgs e)
        {
            // acViewBill's enable expression requires dsBillDetail to be non-null before this can
            // run.
            DoViewBill(dsBillDetail.CurrentRecord);
        }

        #endregion
    }
}
