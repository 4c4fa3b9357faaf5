/*
 * Creates price adjustment bills from settlement records, one bill per record. Each record runs
 * acNew, has its header fields and detail rows copied in, and is then saved by acSave. Records
 * come from three places: a batch query by organisation (acAllNew), a selection editor (acNewJSD),
 * or a caller through the public OnNewJSTZD. OnBeforeSave blocks a bill whose TCRQ is earlier than
 * its JSRQ. OnBeforeLoadData limits loading to FilterCGJSDID when that value is positive.
 */
using System;
using Braletor.GSP.WinForm;
using Braletor.GEPS.Controls;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Core;


namespace Braletor.GEPS.Business.Modules.CLJGDCD
{
    [GEPSTypeRegister(Braletor.GEPS.ClientFramework.Core.GEPSType.Bill, Key = "TGEPSCLJGTCDFrame", DisplayName = "材料结算价格调整单")]
    public partial class GEPSCLJGTCDFrame : Braletor.GEPS.ClientFramework.Templates.GEPSBillFrame
    {
        /// <summary>
        /// Set in OnLoadConfig and passed to the selection editor, so acNewJSD depends on
        /// configuration having been loaded first.
        /// </summary>
        protected string EditorModuleCode { get; set; }

        public GEPSCLJGTCDFrame()
        {
            InitializeComponent();
        }

        private void acAllNew_Updating(object sender, EventArgs e)
        {
            // Uses the same CanNewBill rule as acNewJSD, so both creation actions are enabled or
            // disabled together.
            this.acAllNew.Enabled = CanNewBill();
        }

        private void acAllNew_Executing(object sender, EventArgs e)
        {
            // Runs the query at "<ConfigPath>.BatchInsert", filtered by the current OrgID, and
            // turns every row of Business.QueryResult into its own saved bill; a missing or empty
            // table creates nothing.
            Braletor.GEPS.Data.GEPSSubModel Model = new Braletor.GEPS.Data.GEPSSubModel();
            Model.Owner = this;
            Model.PersistentValue = string.Format("{0}.{1}", ConfigPath, "BatchInsert");
            GEPS.ClientFramework.Helpers.GEPSDBUtils.AddIntegerFilterParameter(Model, "OrgID", Module.ModuleContext.OrgID, true);
            Model.Active();
            Braletor.GSP.Core.IGSPTable ResultTable = Model.FindTable("Business", "QueryResult");
            if (ResultTable != null && ResultTable.RecordCount > 0)
            {
                for (int i = 0; i < ResultTable.RecordCount; i++)
                {
                    OnNewJSTZD(ResultTable.GetRecords(i), true);
                }
            }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // Later passed to the editor opened by acNewJSD_Executing.
            EditorModuleCode = GetConfigStrVal("EditorModuleCode");
        }

        private void InitNewData(Braletor.GSP.Core.IGSPRecord AJSDRecord)
        {
            // The header is filled before the detail rows, and LogCommand is called only after
            // both are in place.
            InitBillRecord(AJSDRecord);
            InitDetailData(AJSDRecord);
            LogCommand();
        }

        private void InitBillRecord(Braletor.GSP.Core.IGSPRecord AJSDRecord)
        {
            GEPS.ClientFramework.GEPSClientUtils.SyncModuleModel(BizModel, tblBillList.TableIntf, AJSDRecord, "CGJSDID", false);
            // CGJSDID links the new bill to its source record, and BZRID is written through the
            // "~DJID" master record rather than the bill row.
            CurrentBill.DataRecord.SetAsInteger("CGJSDID", AJSDRecord.GetAsInteger("CGJSDID"));
            CurrentBill.DataRecord.GetMasterRecord("~DJID").SetAsInteger("BZRID", AJSDRecord.GetAsInteger("BZRID"));
            CurrentBill.DataRecord.SetAsFloat("TCRQ", AJSDRecord.GetAsFloat("JSRQ"));//调差日期默认 = 结算单中的结算日期
        }

        private void InitDetailData(Braletor.GSP.Core.IGSPRecord AJSDRecord)
        {
            Braletor.GEPS.Data.GEPSSubModel Model = new Braletor.GEPS.Data.GEPSSubModel();
            Model.Owner = this;
            // Fetches the rows of Business.JZDJ for this CGJSDID; if that table is missing, the
            // bill is saved with no detail rows.
            Model.PersistentValue = string.Format("{0}.{1}", ConfigPath, "InitNewData");
            GEPS.ClientFramework.Helpers.GEPSDBUtils.AddIntegerFilterParameter(Model, "CGJSDID", AJSDRecord.GetAsInteger("CGJSDID"), true);
            Model.Active();
            Braletor.GSP.Core.IGSPTable ResultTable = Model.FindTable("Business", "JZDJ");
            if (ResultTable != null)
            {
                // The field list copies the listed columns and sets CLJGTCDID to the current
                // bill's DJID, which ties every copied row to this bill.
                GEPS.ClientFramework.GEPSClientUtils.CopyRecords(BizModel, //复制到模块数据源中
                    ResultTable.CreateRecordList("", null),
                    BizModel.TableByName("CL_JGTCD_MX", ""),
                    string.Format("RKDMXID;ZRZCDMXID;SJDJ;CLID;CLJGTCDID={0};BZ", CurrentBill.DJID), true, null);
            }
        }

        private void OnNewJSTZD(Braletor.GSP.Core.IGSPRecord AJSDRecord, bool autoSave)
        {
            // acNew must run first so that CurrentBill is the new bill that InitNewData fills.
            // Saving here finishes each bill before a loop starts the next one.
            acNew.Execute();
            InitNewData(AJSDRecord);
            if (autoSave)
            {
                acSave.Execute();
            }
        }

        private void DoHandleSelectJSD(Braletor.GSP.Core.IGSPRecordList records, object para)
        {
            // Each selected record becomes a separate saved bill, and an empty selection does
            // nothing.
            for (int i = 0; i < records.Count; i++)
            {
                OnNewJSTZD(records[i], true);
            }
        }

        private void acNewJSD_Executing(object sender, EventArgs e)
        {
            // The editor receives the bill list view and calls DoHandleSelectJSD with the records
            // the user picks.
            GEPS.Business.Editors.CLJGTCD.GEPSCLCGJSDJSingleSelectEditor.Execute(Module, this,
                    tblBillList.ViewIntf,new GEPS.ClientFramework.Editors.GEPSHandleSelectedRecordsProc(DoHandleSelectJSD),this.EditorModuleCode);
        }

        private void acNewJSD_Updating(object sender, EventArgs e)
        {
            this.acNewJSD.Enabled = CanNewBill();
        }

        protected override void OnBeforeSave(Braletor.GEPS.Data.GEPSArguments arguments, ref bool canSave)
        {
            // Both dates are compared as floats. A TCRQ equal to JSRQ passes; an earlier TCRQ sets
            // canSave to false, shows a prompt and skips the base check.
            if (this.CurrentBill != null && this.CurrentBill.DataRecord != null &&
                this.CurrentBill.DataRecord.GetAsFloat("TCRQ") < this.CurrentBill.DataRecord.GetAsFloat("JSRQ"))
            {
                canSave = false;
                Braletor.GSP.WinForm.MsgBox.PromptDlg("调差日期不能小于结算日期");
                return;
            }
            base.OnBeforeSave(arguments, ref canSave);
        }

        private void acBrowseJSD_Updating(object sender, EventArgs e)
        {
            // Enabled only when the base state allows it, a row is current and there are no
            // unsaved changes.
            this.acBrowseJSD.Enabled = ((acBrowseJSD.EnableState && this.dsBillList.CurrentRecord != null) && !this.HasDataChanged());
        }

        private void acBrowseJSD_Executing(object sender, EventArgs e)
        {
            // Follows the "~CGJSDID" master link to get the settlement bill's DJID and opens that
            // bill.
            Braletor.GEPS.ClientFramework.Helpers.GEPSModuleUtils.BrowseBill(this.dsBillList.CurrentRecord.GetMasterRecord("~CGJSDID").GetAsInteger("DJID"), null, "MODULE*", false, true, "", false, ViewMode.Normal);
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // Zero, the default, or any negative value adds no filter.
            if (this.FilterCGJSDID > 0)
            {
                Braletor.GEPS.ClientFramework.Helpers.GEPSDBUtils.AddIntegerFilterParameter(this.smModule, "CGJSDID", this.FilterCGJSDID, true);
            }
        }

        public void OnNewJSTZD(Braletor.GSP.Core.IGSPRecord AJSDRecord)
        {
            // If a bill is already current, it is deleted and the list refreshed before the new
            // bill is created from the record.
            if (this.CurrentBill != null && this.CurrentBill.DataRecord != null)
            {
                this.Delete();
                this.acRefresh.Execute();
            }
            OnNewJSTZD(AJSDRecord, true);
        }

        /// <summary>
        /// Read by OnBeforeLoadData to limit the loaded bills to one CGJSDID.
        /// </summary>
        public int FilterCGJSDID { get; set; }
    }
}
