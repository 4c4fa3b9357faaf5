/*
 * Backs the daily, monthly and quantity detail pane of a machinery lease contract. Before a save
 * it deletes stored detail rows for each billing mode the contract has switched off. When the
 * record's Type is 2, those mode flags are read from the parent contract instead. The detail kind
 * comes from configuration at load and is stamped on rows imported from Excel when it is 0 or 1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;

using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.Business.Modules.Common;

using C1.Win.C1Command;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.JXZLHT
{
    [GEPSTypeRegister(GEPSType.gptBillDetail, Key = "TGEPSJXZLHT_MXDetailFrame", DisplayName = "机械租赁合同--日租月租工程量明细")]
    public partial class GEPSJXZLHT_MXDetailFrame : GEPSBillJXDetailFrame
    {
        /// <summary>
        /// Detail kind for this pane. 0 and 1 are the values the import handler writes and the
        /// JX_ZLHT_MX deletes match.
        /// </summary>
        private int FZLLX;

        public GEPSJXZLHT_MXDetailFrame()
        {
            InitializeComponent();
        }

        protected override void OnBeforeSave(IGEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // Deletes run only if the base checks still allow the save. For example, ZLHTID 57
            // with RZJF false runs "Delete from JX_ZLHT_MX where (ZLHTID = 57) and (ZLLX = 0)".
            if (canSave && BillFrame.CurrentBill.DataRecord != null)
            {
                if (!GetJFFS("RZJF"))
                {
                    Module.BizModel.ExecuteSQL(String.Format("Delete from JX_ZLHT_MX where (ZLHTID = {0}) and (ZLLX = {1})",
                    BillFrame.CurrentBill.DataRecord.GetAsInteger("ZLHTID"), 0));
                }
                if (!GetJFFS("YZJF"))
                {
                    Module.BizModel.ExecuteSQL(String.Format("Delete from JX_ZLHT_MX where (ZLHTID = {0}) and (ZLLX = {1})",
                    BillFrame.CurrentBill.DataRecord.GetAsInteger("ZLHTID"), 1));
                }
                // Quantity rows are kept in JX_ZLHT_GCLMX, so every row of the contract there is
                // removed, with no ZLLX filter.
                if (!GetJFFS("GCLJF"))
                {
                    Module.BizModel.ExecuteSQL(String.Format("Delete from JX_ZLHT_GCLMX where (ZLHTID = {0})",
                    BillFrame.CurrentBill.DataRecord.GetAsInteger("ZLHTID")));
                }
            }
            // Runs whether or not the save was allowed.
            LogCommand();
        }
        private Boolean GetJFFS(string AFieldName)
        {
            // Type 2 records take their billing flags from the master record reached through the
            // ~ZLHTPID relation, not from their own fields.
            if (CurrentBill.DataRecord.GetAsInteger("Type") == 2)
            {
                return CurrentBill.DataRecord.GetMasterRecord("~ZLHTPID").GetAsBoolean(AFieldName);
            }
            else
            {
                return CurrentBill.DataRecord.GetAsBoolean(AFieldName);
            }
        }
        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            FZLLX = GetConfigEnumVal("ZLLX", GEPSModelTypes.JX_ZLHT_ZLLX_RZ);
        }

        protected override void acImportExcel_ExecuteInsertRecord(object sender, GSPExecuteInsertExcelRecordEventArgs e)
        {
            base.acImportExcel_ExecuteInsertRecord(sender, e);

            // Any other kind leaves the field as the base import set it.
            if (FZLLX == 0)
            {
                e.Record.SetAsInteger("ZLLX", 0);
            }
            else if (FZLLX == 1)
            {
                e.Record.SetAsInteger("ZLLX", 1);
            }
        }

        public int ZLLX
        {
            get
            {
                return FZLLX;
            }
            set
            {
                FZLLX = value;
            }
        }

    }
}
