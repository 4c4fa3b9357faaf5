/*
 * Shows a bill's CL_ZLJSD_ZLMX_TB detail rows with LX 1 or 3, and through a second view provider
 * the CL_ZLJSD_WXXMX_TB rows of the same bill, in one grid. The acSelectWXX action opens the
 * edtrSelectWXX editor on vwWXMX, and SelectWXXMX copies picked records into tblWXMX under the
 * current row's ZLJSDZLMXTBID. OnInit binds tblWXMX to the bill database.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Command;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using System.ComponentModel;
using Braletor.GEPS.ClientFramework.Core;

namespace Braletor.GEPS.Business.Modules.CLZLJSDTB
{
    [ToolboxItem(false), Braletor.GEPS.ClientFramework.Core.GEPSTypeRegisterAttribute(Braletor.GEPS.ClientFramework.Core.GEPSType.Module, Key = "TGEPSZLZZCLJSDTB_WXMXFrame", DisplayName = "维修明细")]
    public partial class GEPSZLZZCLJSDTB_WXMXFrame : GEPSBillGridDetailFrame
    {
        public GEPSZLZZCLJSDTB_WXMXFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Delete stays enabled only while the current record comes from tblWXMX's table, so rows
        /// from the main detail table cannot be removed through this action.
        /// </summary>
        private void acDelete_Updating(object sender,EventArgs e)
        {
            acDelete.Enabled = acDelete.Enabled && dsBillDetail.CurrentRecord != null
                && string.Equals(dsBillDetail.CurrentRecord.Table.TableSchema.Name, tblWXMX.TableName);
        }
        protected override void OnInit()
        {
            base.OnInit();

            tblWXMX.Database = BillFrame.BizDB;
        }

        private void acSelectWXX_Executing(object sender, EventArgs e)
        {
            using (GEPSEditor editor = CreateEditor("edtrSelectWXX", vwWXMX.ViewIntf))
            {
                editor.Activate();
            }    
        }

        /// <summary>
        /// Reads ZLJSDZLMXTBID from the current detail record and puts it into the field
        /// specification that CopyRecords uses when copying ARecords into tblWXMX.
        /// </summary>
        private void SelectWXXMX(IGSPRecordList ARecords, object AParam)
        {
            int ZLJSDZLMXTBID = dsBillDetail.GetAsInteger("ZLJSDZLMXTBID");

            ClientFramework.GEPSClientUtils.CopyRecords(ARecords, tblWXMX.TableIntf,
                string.Format("!ZLJSDZLMXTBID={0}; !ZLHTWXXMXID; DJ", ZLJSDZLMXTBID), null);            
        }
    }
}
