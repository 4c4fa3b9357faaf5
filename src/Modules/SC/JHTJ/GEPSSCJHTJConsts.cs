/*
 * Holds string constants for the planning and statistics helpers: three query and filter templates
 * in the platform's expression syntax, error-message templates and confirmation prompts. The error
 * templates are filled with string.Format by the status checks. In those calls, {0} is the
 * unit-project name taken from the record's ~DWGCID master, and {1} and {2} are the display names
 * of the two fields being compared. The confirmation prompts have no placeholders.
 */
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.SC.JHTJ
{
    class GEPSSCJHTJConsts
    {
        /// <summary>
        /// Placeholders: {0} year, {1} month and {2} org id, all tested on the master row reached
        /// through ~YDSCJHID.
        /// </summary>
        public const string CSQL_DWGCFilter = " Select * from SC_YDSCJH_MX  where (~YDSCJHID.NF = {0}) and (~YDSCJHID.YF = {1}) and (~YDSCJHID.BZJGID = {2}) ";
        /// <summary>
        /// ?OrgID is the OrgShow row being tested. A row qualifies when it is Visible and its XMID
        /// is in {0}, or a row under it has such an XMID, and no row of table {1} has BillID {2}
        /// with JGID equal to this OrgID.
        /// </summary>
        public const string CSQL_GetOrgList = " Visible and ((XMID in {0}.XMID[]) or OrgShow.OrgID[IsChildRecord(OrgPID, ?OrgID) and (XMID in {0}.XMID[])].Exist)\n   and not {1}.ID[(BillID = {2}) and (JGID = ?OrgID)].Exist ";
        /// <summary>
        /// The new Visible value is computed per row from org id {0}, using the platform's
        /// IsChildRecord and IsParentRecord predicates and the HasChildren flag.
        /// </summary>
        public const string CSQL_UpdateOrgShowVisible = " Update OrgShow Set Visible =   \n        ((IsChildRecord(OrgPID, {0}) or (OrgID = {0})) and OrgShow.OrgID[(IsChildRecord(OrgPID, ?OrgID) or (OrgID = ?OrgID)) and HasChildren].Exist) \n        or IsParentRecord(OrgPID, {0}) \n";
        public const string CZTYJGError = "单位工程'{0}'已竣工,{1}不能新开！";
        public const string CZTTGError = "单位工程'{0}'中:{1}为停工,{2}应为复工/停工/竣工！";
        public const string CZTZSError = "单位工程'{0}'中:{1}为在施,{2}应为在施/停工/竣工！";
        public const string CZTXKError = "单位工程'{0}'中:{1}为新开,{2}应为在施/停工/竣工！";
        public const string CZTFGError = "单位工程'{0}'中:{1}为复工,{2}应为在施/停工/竣工！";
        public const string CZTJGError = "单位工程'{0}'中:{1}为竣工,{2}应为空！";
        public const string CZTEmptyError = "单位工程'{0}'中:{1}为空,{2}应为新开/空！";
        public const string CSYGCEmptyError = "单位工程'{0}'中:{1}为空,{2}应为空！";
        public const string CBYGCEmptyError = "单位工程'{0}'中:{1}为竣工,{2}应为空！";
        public const string CGCNotEmptyError = "单位工程'{0}'中:{1}不为空,{2}应不为空！";
        public const string CGCNotEmptyJGError = "单位工程'{0}'中:{1}不为竣工/空,{2}应不为空！";
        public const string CZSRQError = "单位工程'{0}'中:{1}为在施,{2}应为空！";
        public const string COtherRQError = "单位工程'{0}'中:{1}为新开/复工/停工/竣工,{2}应不为空！";
        public const string rsConfirmReGenHZData = "此操作将重新生成汇总的产值数据，确认继续吗？";
        public const string rsConfirmReGenSelectedHZData = "此操作将重新生成当前选中节点的汇总产值数据，确认继续吗？";
        public const string rsConfirmReGenSBData = "此操作将重新生成上报数据，确认继续吗？";
        public const string rsConfirmDeleteXMSBData = "此操作将删除当前项目的上报数据，确认继续吗？";
        public const string rsConfirmDeleteGSSBData = "此操作将删除当前二级公司的上报数据，确认继续吗？";
    }
}
