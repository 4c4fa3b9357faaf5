using Braletor.GEPS.Common;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.ClientFramework.GEPSClientRuntime
{
    /// <summary>Puts the user's rights into grid layouts: rows of bills the user may not change become read-only.</summary>
    public class GEPSRightApplier
    {
        public const string CRuleName = "无修改权限只读";

        public static readonly GEPSRightApplier Instance = new GEPSRightApplier();

        /// <summary>When the user may not modify the bill ADJRecord in module AModuleCode (its organisation read through
        /// AKeyField), the rows of that bill (DJID) in the bill list layout ASetting become read-only.</summary>
        public void ApplyToBillListGridSetting(string AModuleCode, GSPDBCustomGridSetting ASetting, string AKeyField, IGSPRecord ADJRecord, IGEPSModuleContext AContext)
        {
            if (ASetting == null || ADJRecord == null
                || GEPSRightCalculator.Instance.CanOperate(AModuleCode, GEPSOperateType.Modify, ADJRecord, AKeyField, AContext, true, false))
                return;
            string LCondition = "DJID = " + ADJRecord.ID;
            foreach (GSPDBTableSetting LTable in ASetting.TableSettings)
                foreach (GSPDBGridRule LRule in LTable.Rules)
                    if (LRule.RuleName == CRuleName && LRule.RecordCondition == LCondition)
                        return;
            GEPSClientUtils.AddReadOnlyRule(ASetting, CRuleName, "", LCondition, true, 0);
        }
    }

    /// <summary>Grids that show bills going through the audit flow.</summary>
    public static class GEPSFlowGridHandler
    {
        public const string CRuleName = "审批通过只读";

        /// <summary>When module AModuleCode audits its bills (deploy record CanAudit), rows of AGrid whose bill (reached
        /// through APrefix, e.g. "~JGZLZJID.", then ~DJID) has passed the audit become read-only.</summary>
        public static void HandleFlowGrid(string AModuleCode, IGEPSModuleContext AContext, Braletor.GSP.WinForm.Grids.GSPDBGrid AGrid, string APrefix)
        {
            IGSPTable LDeploy = Session.ModuleDeployTable;
            IGSPRecord LModule = LDeploy == null ? null : LDeploy.Locate("Code", AModuleCode);
            if (AGrid == null || LModule == null || LModule.FindField("CanAudit") == null || !LModule.GetAsBoolean("CanAudit"))
                return;
            GSPDBCustomGridSetting LSetting = AGrid.GridSetting;
            foreach (GSPDBTableSetting LTable in LSetting.TableSettings)
                foreach (GSPDBGridRule LRule in LTable.Rules)
                    if (LRule.RuleName == CRuleName)
                        return;
            GEPSClientUtils.AddReadOnlyRule(LSetting, CRuleName, "", string.Format("{0}~DJID.SHBZ = {1}", APrefix ?? "", GEPSModelTypes.SHBZ_SPTG), true, 0);
        }
    }
}
