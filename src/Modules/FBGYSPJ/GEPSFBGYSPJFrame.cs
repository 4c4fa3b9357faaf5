/*
 * Extends the supplier evaluation frame. Outside enterprise projects, editing the partner unit or
 * evaluation date on HZDW_PJ pulls matching evaluations into the HZDW_PJHZ summary and sets the
 * master's ZZPDZT from them. OnAfterLoadData wires the triggers, DoHZDWChanged handles each field
 * update, and HZGYSPJ does the query and copy. AssignBillID stamps new HZDW_PJNR rows with the
 * current bill's keys.
 */
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Controls;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.GXJResource;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using System;
using System.Windows.Forms;

namespace Braletor.GEPS.Business.Modules.FBGYSPJ
{
    [GEPSTypeRegister(GEPSType.GEPSFrame, Key = "GEPSFBGYSPJFrame")]
    public class GEPSFBGYSPJFrame : Braletor.GEPS.Business.Modules.GYSPJ.GEPSGYSPJFrame
    {

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // When ModuleContext.EntProject is true, the HZDW_PJ trigger is not attached, so field
            // edits never rebuild the summary.
            if (!ModuleContext.EntProject)
            {
                TriggerInstaller.AttachAfterUpdateFieldTrigger(BizModel.TableByName("HZDW_PJ"), new string[]{
                    "HZDWID",
                    "PJRQ" },
                    new TGSPAfterUpdateFieldHandler(new GSPAfterUpdateFieldEvent(DoHZDWChanged)), true, true);
            }
            // This insert trigger is attached whether or not EntProject is set.
            TriggerInstaller.AttachBeforeInsertRecordTrigger(BizModel.TableByName("HZDW_PJNR"),
                new TGSPBeforeInsertRecordHandler(new GSPBeforeInsertRecordEvent(AssignBillID)), true, true);
        }
        /// <summary>
        /// Runs only once both PJRQ and HZDWID are set on the edited record. The copy into
        /// HZDW_PJHZ happens before the lookups below, so they see the newly copied rows.
        /// </summary>
        public void DoHZDWChanged(IGSPField AField, bool AIsExprUpdate)
        {
            if (!AField.Owner.GetIsNull("PJRQ") && !AField.Owner.GetIsNull("HZDWID"))
            {
                HZGYSPJ(AField.Owner.GetAsInteger("HZDWID"), AField.Owner.GetAsFloat("PJRQ"));
                //找到该合作单位的不合格评价
                IGSPRecord ChaoBiaoPiPing = BizModel.TableByName("HZDW_PJHZ").Locate("HZDWPJID;ZZPDZT",
                    new Object[] { CurrentBill.DataRecord.GetAsInteger("HZDWPJID"),
                         GEPSModelTypes.HZDW_PDZT_BHG });
                //找到该合作单位的合格评价
                IGSPRecord YouXiuPiPing = BizModel.TableByName("HZDW_PJHZ").Locate("HZDWPJID;ZZPDZT",
                      new Object[] { CurrentBill.DataRecord.GetAsInteger("HZDWPJID"),
                         GEPSModelTypes.HZDW_PDZT_HG });
                //找到该合作单位的所有评价
                IGSPRecord SuoYouPiPing = BizModel.TableByName("HZDW_PJHZ").Locate("HZDWPJID;ZZPDZT",
                      new Object[] { CurrentBill.DataRecord.GetAsInteger("HZDWPJID"),
                         GEPSModelTypes.HZDW_PDZT_SY });
                // BHG takes precedence over HG, and HG over SY. If the summary holds both a BHG
                // and an HG row for this HZDWPJID, the master gets BHG. If none of the three
                // exists, ZZPDZT is cleared to null.
                if (ChaoBiaoPiPing != null)
                {
                    IGSPRecord Master = CurrentBill.DataRecord.GetMasterRecord("~HZDWPJID");
                    Master.SetAsInteger("ZZPDZT", GEPSModelTypes.HZDW_PDZT_BHG);
                }
                else if (YouXiuPiPing != null)
                {
                    IGSPRecord Master = CurrentBill.DataRecord.GetMasterRecord("~HZDWPJID");
                    Master.SetAsInteger("ZZPDZT", GEPSModelTypes.HZDW_PDZT_HG);
                }
                else if (SuoYouPiPing != null)
                {
                    IGSPRecord AppMaster = CurrentBill.DataRecord.GetMasterRecord("~HZDWPJID");
                    AppMaster.SetAsInteger("ZZPDZT", GEPSModelTypes.HZDW_PDZT_SY);
                }
                else
                {
                    IGSPRecord AppMaster = CurrentBill.DataRecord.GetMasterRecord("~HZDWPJID");
                    AppMaster.SetValue("ZZPDZT", null);
                }
                LogCommand();
            }
        }

        /// <summary>
        /// ACanInsert is left unchanged, so every insert goes ahead carrying the current bill's
        /// HZDWPJID and ID.
        /// </summary>
        void AssignBillID(int AIndex, IGSPRecord ARecord, ref Boolean ACanInsert)
        {
            ARecord.SetAsInteger("HZDWPJID", CurrentBill.DataRecord.GetAsInteger("HZDWPJID"));
            ARecord.SetAsInteger("BillID", CurrentBill.ID);
        }

        private void HZGYSPJ(Int32 hzdwid, Double pjrq)
        {
            // The using block disposes the sub-model after its HZDW_PJ rows are copied. The
            // filters limit it to this date, partner unit, BizType, EntOrgID and current HZDWPJID.
            using (GEPSSubModel HZGYSPJModel = new GEPSSubModel())
            {
                GEPSDBUtils.AddDateTimeFilterParameter(HZGYSPJModel, "PJRQ", pjrq, true);
                GEPSDBUtils.AddIntegerFilterParameter(HZGYSPJModel, "HZDWID", hzdwid, true);
                GEPSDBUtils.AddStringFilterParameter(HZGYSPJModel, "BizType", BizType, false, true);
                GEPSDBUtils.AddIntegerFilterParameter(HZGYSPJModel, "OrgID", EntOrgID, true);
                GEPSDBUtils.AddIntegerFilterParameter(HZGYSPJModel, "CurrentHZDWPJID", CurrentBill.DataRecord.GetAsInteger("HZDWPJID"), true);
                HZGYSPJModel.ModuleCode = "MODULE.GYSPJ.HZ";
                HZGYSPJModel.Active();
                // The try/finally pairs the pause with its end, even if the sync throws.
                // InsertIfNotExists adds only rows of the listed tables that BizModel lacks.
                BizModel.ModelIntf.BeginPauseCommand();
                try
                {
                    GEPSControlUtils.DoSyncModel(HZGYSPJModel.ModelIntf, BizModel.ModelIntf, 
                        new TSyncType[] {GEPSSyncType.InsertIfNotExists}, 
                        "BizType;Org;User;DJ;HZDW;HZDW_PJ");
                }
                finally
                {
                    BizModel.ModelIntf.EndPauseCommand();
                }
                // The relations fix HZDWPJID and BillID to constants. With HZDWPJID 5 and bill ID
                // 12, the string ends in "HZDWPJID=5;BillID=12", so every copied row points at
                // this bill.
                string SyncRelations = string.Format("DJBH=~DJID.DJBH;BZ=~DJID.BZ" +
                    ";BZJGID;XJHZDWPJID=HZDWPJID;XJHZDWPJDJID=DJID;PJRQ;ZZPDZT;ZZPDDJ;ZZZHPD;DWMC;HZDWPJID={0};BillID={1}",
                    CurrentBill.DataRecord.GetAsInteger("HZDWPJID"), CurrentBill.ID);
                GEPSControlUtils.CopyRecords(BizModel,
                    HZGYSPJModel.TableByName("HZDW_PJ").CreateRecordList(),
                    BizModel.TableByName("HZDW_PJHZ"),SyncRelations,false);
            }
        }
    }
}
