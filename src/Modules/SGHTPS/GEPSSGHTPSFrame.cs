/*
 * Provides a bill frame that fills in defaults on new bills and copies project attributes into a
 * bill when its XMID field changes. When a new bill is inserted, GCLBID is set from a ZY row and
 * CBRID from an HZDW row. The XMID trigger is attached in OnAfterLoadData and detached in OnDone.
 * OnInitialize must run first, because the trigger reads the two field-name arrays.
 */
using System;

using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Data;

namespace Braletor.GEPS.Business.Modules.SGHTPS
{
    [GEPSTypeRegister("GEPSSGHTPSFrame", "施工合同评审", GEPSType.GEPS_TPS)]
    public class GEPSSGHTPSFrame : GEPSBillFrame
    {
        /// <summary>
        /// Target fields on the bill, one for each entry at the same index in xmFields; the copy
        /// loop indexes both arrays by psFields.Length, so they must stay the same length.
        /// </summary>
        protected string[] psFields;

        /// <summary>
        /// Source fields on the project record, matched by index to psFields.
        /// </summary>
        protected string[] xmFields;

        protected override void OnBeforeInsertBill(int index, IGSPRecord record, ref bool canInsert)
        {
            base.OnBeforeInsertBill(index, record, ref canInsert);
            // Defaults apply only in new-record mode, so editing an existing bill keeps its stored
            // category.
            if (record == null || record.Table.Model.DoCommandMode != TGSPDoCommandMode.cmNew)
                return;
            // 默认给"建设工程类别"字段赋值
            IGSPRecord defRecord = BizModel.TableByName(ZYConsts.Table_Name, string.Empty).Locate(ZYConsts.MC, GCYT.房建);
            // If no ZY row matches, GCLBID is left unset.
            if (defRecord == null)
                return;
            record.SetAsInteger(SGHTPSConsts.GCLBID, defRecord.ID);
        }

        protected override void OnAfterInsertBill(IGSPRecord record)
        {
            base.OnAfterInsertBill(record);
            if (record == null || record.Table.Model.DoCommandMode != TGSPDoCommandMode.cmNew)
                return;

            IGSPRecord defRecord;
            // For an enterprise project, the code climbs the Org parent chain through "~OrgPID"
            // until it reaches a project-department org. It then uses the HZDW row linked to that
            // org through GLJGID.
            if (this.ModuleContext.EntProject)
            {
                // 设置默认的承包人
                defRecord = BizModel.TableByName("Org", string.Empty).Locate("OrgID", this.ModuleContext.OrgID);
                while (defRecord.GetAsInteger("Type") != GEPSModelTypes.Org_PROJDEPART)
                {
                    defRecord = defRecord.GetMasterRecord("~OrgPID");
                }
                defRecord = BizModel.TableByName("HZDW", String.Empty).Locate("GLJGID", defRecord.GetAsInteger("OrgID"));
            }
            else
                defRecord = BizModel.TableByName("HZDW", String.Empty).Locate("GLJGID", this.ModuleContext.OrgID);
            // If no HZDW row is linked, CBRID is left empty.
            if (defRecord == null)
                return;
            record.SetAsInteger("CBRID", defRecord.ID);
        }

        private void DoBeforeSyncBillWithXM(IGSPField AField, ref object ANewValue, bool AIsExprUpdate, ref bool ACanChange)
        {
            // Only runs while a new bill is being created and a project is actually chosen.
            if (AField.Owner.Table.Model.DoCommandMode != TGSPDoCommandMode.cmNew || ANewValue == null)
                return;
            int FXMJBXXID = Convert.ToInt32(ANewValue);
            IGSPModel FXMModel = GetXMJBXX(FXMJBXXID);
            IGSPRecord FXMRecord = FXMModel.TableByName("XM", string.Empty).FindByID(FXMJBXXID);
            if (FXMRecord != null)
            {
                // FXMORecord is the project linked before this change, or null if there was none.
                IGSPRecord FXMORecord = AField.MasterRecord == null ? null : (AField.MasterRecord.FindField("XMID").MasterRecord);
                GEPSClientUtils.SyncModel(FXMModel, this.BizModel.ModelIntf);
                for (int i = 0; i < psFields.Length; i++)
                {
                    // 若项目发生变更则不能同步信息
                    if (FXMORecord == null || (FXMORecord != null && string.Compare(AField.Owner.GetAsString(psFields[i]), FXMORecord.GetAsString(xmFields[i])) == 0))
                        AField.Owner.SetAsString(psFields[i], FXMRecord.GetAsString(xmFields[i]));
                }
            }
        }

        private IGSPModel GetXMJBXX(int xmid)
        {
            // Loads the project data through a sub-model filtered on XMID and the SyncXM module
            // code, then returns its model interface.
            using (GEPSSubModel model = new GEPSSubModel())
            {
                GEPSDBUtils.AddIntegerFilterParameter(model, "XMID", xmid.ToString());
                model.ModuleCode = "MODULE.SGHTPS.SyncXM";
                model.Active();
                return model.ModelIntf;
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The trigger is attached only after data is loaded, because it needs the bill table's
            // XMID field schema.
            TriggerInstaller.AttachBeforeUpdateFieldTrigger(this.tblBillList.TableIntf.TableSchema.FindFieldSchema("XMID"), new TGSPBeforeUpdateFieldHandler(DoBeforeSyncBillWithXM), true, true);
        }

        protected override void OnDone()
        {
            // Detaches the same handler attached in OnAfterLoadData, so it does not keep firing
            // after the frame is done.
            TriggerInstaller.DetachBeforeUpdateFieldTrigger(this.tblBillList.TableIntf.TableSchema.FindFieldSchema("XMID"), new TGSPBeforeUpdateFieldHandler(DoBeforeSyncBillWithXM), true);
            base.OnDone();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Order matters: GCLBID pairs with GCXZID, GCYTID with XMYTID, and CKD with KD.
            psFields = new string[] { "GCLBID", "JGLXID", "GCYTID",
            "JZMJ", "CS", "YG", "CKD", "BDQC", "DYID" };

            xmFields = new string[] { "GCXZID", "JGLXID", "XMYTID",
            "JZMJ", "CS", "YG", "KD", "BDQC", "DYID" };
        }
    }
}
