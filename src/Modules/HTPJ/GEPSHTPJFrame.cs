/*
 * Keeps a bill record's JSJE and ZFJE values in step with JSZF data whenever the record's HTID or
 * PJRQ changes. The constructor builds two field handlers once. OnAfterLoadData attaches them to
 * tblBillList, and OnDetachTriggers detaches the same instances. Each handler passes the edited
 * record to SYNCJSZF, which loads a sub-model filtered by CXLX, HTID and PJRQ and reconciles it
 * with that record.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.HTPJ
{
    [GEPSTypeRegister(GEPSType.grBillFrame, Key = "TGEPSHTPJFrame", DisplayName ="合同评价")]
    public partial class GEPSHTPJFrame : GEPSBillFrame
    {
        /// <summary>
        /// Kept as fields so attach and detach receive the same delegate instances.
        /// </summary>
        TGSPAfterUpdateFieldHandler FAfterUpdateHTIDHandler;
        TGSPAfterUpdateFieldHandler FAfterUpdatePJRQHandler;

        public GEPSHTPJFrame() : base()
        {
            InitializeComponent();
            FAfterUpdateHTIDHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdateHTID);
            FAfterUpdatePJRQHandler = new TGSPAfterUpdateFieldHandler(OnAfterUpdatePJRQ);
        }

        void OnAfterUpdatePJRQ(IGSPField AField, bool AIsExprUpdate)
        {
            // A trigger can fire without a usable record, and then nothing is synced.
            if (AField == null || AField.Record == null)
                return;
            //更新付款情况
            SYNCJSZF(AField.Record);
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The configured CXLX value becomes an integer filter on the main module, matching the
            // one GetJSZFModel puts on each sub-model.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "CXLX", GetConfigIntVal("CXLX"), true);
        }

        void OnAfterUpdateHTID(IGSPField AField, bool AIsExprUpdate)
        {
            if (AField == null || AField.Record == null)
                return;

            //增加或更新付款情况记录
            SYNCJSZF(AField.Record);
        }

        void SYNCJSZF(IGSPRecord ARecord)
        {
            if (ARecord == null)
                return;

            IGSPModel AModel = GetJSZFModel(ARecord);
            IGSPTable AJSZFTable = AModel.TableByName("JSZF", "");
            // With no JSZF row for this HTID and date, a zero-amount row is appended so
            // GetRecords(0) below always has a record. For example, HTID 7 with no matches gives
            // JSJE 0 and ZFJE 0.
            if (AJSZFTable.RecordCount == 0)
            {
                IGSPRecord ANewRecord = AJSZFTable.NewRecord();
                ANewRecord.SetAsInteger("HTID", ARecord.GetAsInteger("HTID"));
                ANewRecord.SetAsFloat("JSJE", 0);
                ANewRecord.SetAsFloat("ZFJE", 0);
                AJSZFTable.Append(ANewRecord);
            }

            // Hands the first JSZF record, the bill record and the field list JSJE;ZFJE to
            // UpdateRecord. Any further JSZF records are not used.
            GEPSClientUtils.UpdateRecord(AJSZFTable.GetRecords(0), ARecord, "JSJE;ZFJE");
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Both fields call the same sync, so editing either one recomputes from the record's
            // current HTID and PJRQ.
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "HTID", FAfterUpdateHTIDHandler, true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(tblBillList, "PJRQ", FAfterUpdatePJRQHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "HTID", FAfterUpdateHTIDHandler, true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, "PJRQ", FAfterUpdatePJRQHandler, true);
            base.OnDetachTriggers();
        }

        /// <summary>
        /// Builds a new sub-model on each call, owned by this frame and bound to MODULE.HTPJ.JSZF.
        /// The HTID filter is a one-element list, and Active() loads the model before its interface
        /// is returned.
        /// </summary>
        private IGSPModel GetJSZFModel(IGSPRecord ARecord)
        {
            GEPSSubModel AModel = new GEPSSubModel();
            AModel.Owner = this;
            AModel.PersistentValue = "MODULE.HTPJ.JSZF";

            GEPSDBUtils.AddIntegerFilterParameter(AModel, "CXLX", GetConfigIntVal("CXLX"), true);
            GEPSDBUtils.AddIntegerListFilterParameter(AModel, "HTIDs", new List<int>() { ARecord.GetAsInteger("HTID") }, true);
            GEPSDBUtils.AddDateTimeFilterParameter(AModel, "PJRQ", ARecord.GetAsFloat("PJRQ"), true);

            AModel.Active();
            return AModel.ModelIntf;
        }
    }
}
