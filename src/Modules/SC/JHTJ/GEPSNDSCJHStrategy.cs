/*
 * Supplies the yearly production-plan settings to the shared plan strategy: the detail field lists
 * for status, part-project and amount columns, the master table and config path, a year period
 * code and a year-selection dialog. The company subclass hooks after-update triggers on the
 * OrgShow table. Edits to JZMJ or JE1–JE4 there are copied to the current bill's detail JG row for
 * that organization, with amounts multiplied by 10000. The group subclass also rewrites the parent
 * organization's row with a sum over its children. AttachTriggers and DetachTriggers must register
 * and remove the same handler pairs.
 */
using Braletor.GEPS.Business.Modules.Common;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GEPS.Data;
using Braletor.GEPS.Controls;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    /// <summary>
    /// 年度生产计划策略基类
    /// </summary>
    public class GEPSNDSCJHStrategy : GEPSSCJHStrategy
    {
        protected override void GetMXPrevFields(ref string ABWFieldName, ref string AZTFieldName, ref string AGCFieldName)
        {
            // These prior-period names also lead the lists in GetGCZTFields, GetBWGCFields and
            // GetMXUpdateFields, so renaming one means changing them there too.
            ABWFieldName = "SNMJHBW";
            AZTFieldName = "SNMGCZT";
            AGCFieldName = "SNMBWGCID";
        }

        protected override string GetGCZTFields()
        {
            // Semicolon-separated list: the prior status first, then one status per sub-period,
            // matching JHBW1–JHBW4 in GetMXUpdateFields.
            return "SNMGCZT;GCZT1;GCZT2;GCZT3;GCZT4";
        }

        protected override string GetBWGCFields()
        {
            return "SNMBWGCID;BNMBWGCID";
        }

        protected override string  GetTJZQFieldName()
        {
            // Empty because a yearly plan has no sub-year period column; SelectCycle likewise sets
            // the period to 0.
            return string.Empty;
        }

        protected override bool GetCZQFZYMode()
        {
            // The system option NDSCJHCZQFZY switches the inherited value mode for yearly plans.
            return GEPSClientRuntime.Session.SystemOption.GetAsBoolean("NDSCJHCZQFZY");
        }

        public override string GetConfigPath()
        {
            return "MODULE.NDSCJH";
        }

        public override string GetHZCZMXJEFields()
        {
            return "JE1;JE2;JE3;JE4";
        }

        public override string GetMasterTableName()
        {
            return "SC_NDSCJH";
        }

        public override string GetMXUpdateFields()
        {
            // The SRJE fields are appended from GetMXSRJEFields, so overriding that method also
            // changes this list.
            return "SNMJHBW;SNMGCZT;SNMBWGCID;JHJGSJ;JHBW1;GCZT1;JHBW2;GCZT2;JHBW3;GCZT3;JHBW4;GCZT4;BNMBWGCID;" + GetMXSRJEFields();
        }

        public override string GetMXSRJEFields()
        {
            return "SRJE1;SRJE2;SRJE3;SRJE4";
        }

        public override string GetJGMXJEFields()
        {
            return "JE1;JE2;JE3;JE4";
        }

        public override GEPSTJZQFS GetTJFS()
        {
            return GEPSTJZQFS.zqN;
        }

        public override System.DateTime GetTJRQ()
        {
            // Encodes the plan year as 1 December of that year in year mode zqN.
            return GEPSSCJHTJUtils.EncodeJHTJZQ(new System.DateTime(GetNF(), 12, 1), GEPSTJZQFS.zqN);
        }

        public override bool SelectCycle(ref int ANF, ref int ATJZQ, IGEPSModule AModule)
        {
            using (GEPSSelectYearForm LForm = new GEPSSelectYearForm(null, AModule))
            {
                // Proposes the year after today's as the default.
                LForm.Year = System.DateTime.Today.AddYears(1).Year;
                if (LForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ANF = LForm.Year;
                    // Period is always 0 for a yearly plan.
                    ATJZQ = 0;
                    return true;
                }
                else
                    return false;
            }
        }
    }

    /// <summary>
    /// 公司-年度生产计划策略基类
    /// </summary>
    public class GEPSGSNDSCJHStrategy : GEPSNDSCJHStrategy
    {
        /// <summary>
        /// Skips null values. Otherwise it finds the JG detail row keyed by the current bill ID and
        /// the edited row's OrgID, and stores the value times ACiefficient under the same field
        /// name.
        /// </summary>
        protected virtual void DoAfterUpdateSumFields(IGSPField AField, bool AIsExprUpdate, double ACiefficient)
        {
            if (AField.IsNull)
                return;
            IGSPTable LJGTable = Model.TableByName(GetDetailJGTableName());
            IGSPRecord LJGRecord = LJGTable.Locate(
                "BillID;JGID", new object[] { CurrentBill.ID, AField.Record.GetAsInteger("OrgID") });
            LJGRecord.SetAsFloat(AField.FieldName, AField.AsFloat * ACiefficient);
        }

        protected virtual void DoAfterUpdateSumJEFields(IGSPField AField, bool AIsExprUpdate)
        {
            // Amounts are scaled by 10000 on the way in, so JE1 = 2.5 in OrgShow becomes 25000 in
            // the JG row.
            DoAfterUpdateSumFields(AField, AIsExprUpdate, 10000);
        }

        protected virtual void DoAfterUpdateSumMJFields(IGSPField AField, bool AIsExprUpdate)
        {
            // JZMJ is copied without scaling.
            DoAfterUpdateSumFields(AField, AIsExprUpdate, 1);
        }
        
        public override void AttachTriggers()
        {
            base.AttachTriggers();
            // Same four names as GetHZCZMXJEFields returns.
            string[] LSumFields = new string[] { "JE1", "JE2", "JE3", "JE4" };
            TriggerInstaller.AttachAfterUpdateFieldTrigger(Model.TableByName("OrgShow"), "JZMJ",
                new TGSPAfterUpdateFieldHandler(DoAfterUpdateSumMJFields), true, true);
            TriggerInstaller.AttachAfterUpdateFieldTrigger(Model.TableByName("OrgShow"), LSumFields,
                new TGSPAfterUpdateFieldHandler(DoAfterUpdateSumJEFields), true, true);
        }

        public override void DetachTriggers()
        {
            // Detach mirrors AttachTriggers field for field and handler for handler; the new
            // delegates wrap the same methods on this instance.
            base.DetachTriggers();
            string[] LSumFields = new string[] { "JE1", "JE2", "JE3", "JE4" };
            TriggerInstaller.DetachAfterUpdateFieldTrigger(Model.TableByName("OrgShow"), "JZMJ",
                new TGSPAfterUpdateFieldHandler(DoAfterUpdateSumMJFields), true);
            TriggerInstaller.DetachAfterUpdateFieldTrigger(Model.TableByName("OrgShow"), LSumFields,
                new TGSPAfterUpdateFieldHandler(DoAfterUpdateSumJEFields), true);
        }
    }

    /// <summary>
    /// 集团-年度生产计划策略基类
    /// </summary>
    public class GEPSJTNDSCJHStrategy : GEPSGSNDSCJHStrategy
    {
        private string GetNDSCJHIDFieldName()
        {
            return "NDSCJHID";
        }

        /// <summary>
        /// Runs the company copy first, then recomputes the parent organization's row from the
        /// already-scaled child values. For example, children with JE1 stored as 30000 and 40000
        /// give the parent 70000.
        /// </summary>
        protected override void DoAfterUpdateSumFields(IGSPField AField, bool AIsExprUpdate, double ACiefficient)
        {
            base.DoAfterUpdateSumFields(AField, AIsExprUpdate, ACiefficient);
            IGSPRecord LJGRecord;
            IGSPTable LJGTable = Model.TableByName(GetDetailJGTableName());
            object[] LLocateParams = new object[] { CurrentBill.ID, AField.Record.GetAsInteger("OrgPID") };
            // Organizations without a parent (null OrgPID) get only the company copy.
            if (!AField.Record.GetIsNull("OrgPID"))
            {
                LJGRecord = LJGTable.Locate("BillID;JGID", LLocateParams);
                // The sum covers JG rows whose JGID points to an organization with this parent and
                // whose NDSCJHID equals the current bill's ID.
                LJGRecord.SetValue(AField.FieldName, LJGTable.EvalExpr(string.Format("{0}.{1}[(~JGID.OrgPID = {2}) and ({3} = {4})].Sum",
                    GetDetailJGTableName(), AField.FieldName, AField.Record.GetAsInteger("OrgPID"), GetNDSCJHIDFieldName(), CurrentBill.DataRecord.GetAsInteger("ID"))).AsVariant);
            }
        }
    }
}
