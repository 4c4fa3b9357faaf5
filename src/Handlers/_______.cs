/*
 * Makes the CBKMID cost field editable in the grids of a fixed set of bill modules. Once Init has
 * built the module-to-grid map, each matching grid or record grid gets a rule with Readonly false
 * for that field. The rule is inserted just before a named anchor rule and is guarded by a record
 * condition. It also rearranges layouts: it moves the cost columns to the end, or, when a
 * CKCBZHSDJ or CKSJHSDJ frame is open, forces them visible and moves the edit items to the front.
 * The subclass reuses this flow with its own module list, grid map, anchor rule and condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Braletor.GEPS.Business;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.WinForm;
using Braletor.GSP.Core;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using System.Windows.Forms;
using Braletor.GEPS.ServiceAgent;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Business.Handlers
{
    /// <summary>
    /// 成本科目非只读
    /// </summary>
    [GEPSTypeRegisterAttribute(GEPSType.BillHandler, Order = 0)]
    public class GEPSCBKMGJReadOnlyRuleHandler : GEPSBillHandler
    {
        /// <summary>
        /// Maps an uppercased module code to the uppercased PersistentValue names of the grids that
        /// may be changed. Both DoHandle methods do nothing for grids that are not listed here. The
        /// map is created in Init, so those methods depend on Init having run.
        /// </summary>
        private Dictionary<string, List<string>> GridSettingMap;
        /// <summary>
        /// Computed once in Init and reused by every grid and labeled-edit call that follows.
        /// </summary>
        private bool isFromCKHSDJ = false;
        private static string CRuleName = "成本科目非只读规则";
        private static string CFieldCondition = "EditFieldName = 'CBKMID'";
        /// <summary>
        /// Record condition of the inserted rule, unless a subclass overrides GetRecordCondition.
        /// </summary>
        private static string CRecordCondiftion = "NOT @dsBillList.~DJID.CBZJZBZ and @dsMODULE.CanMODULEModify";
        public GEPSCBKMGJReadOnlyRuleHandler(IGEPSModule AModule)
            : base(AModule)
        {
        }

        /// <summary>
        /// A module may list several grids; for example, ZLZZCLYTD registers both TZMX.GSF and
        /// ZLMX.GSF. Overrides replace this list entirely.
        /// </summary>
        protected virtual void InitMatchMap()
        {
            AddMatchMap("MODULE.CLKFBSD", "CLMX.GSF");
            AddMatchMap("MODULE.CLKFDBD", "CLMX.GSF");
            AddMatchMap("MODULE.CLTHD", "CLMX.GSF");
            AddMatchMap("MODULE.CLJCTZD", "CLMX.GSF");
            AddMatchMap("MODULE.CLWXD", "Detail.GSF");

            AddMatchMap("MODULE.ZYZZCLTXD", "Detail.GSF");

            AddMatchMap("MODULE.CLZLJCD", "FYMX.GSF");
            AddMatchMap("MODULE.CLZLCCD", "FYMX.GSF");
            AddMatchMap("MODULE.ZLZZCLYTD", "TZMX.GSF");
            AddMatchMap("MODULE.ZLZZCLYTD", "ZLMX.GSF");
            AddMatchMap("MODULE.SHXP", "BillInfo.LEF");
            AddMatchMap("MODULE.CLYZFJLD", "Detail.GSF");

            AddMatchMap("MODULE.ZYJXZJD", "Detail.GSF");
            AddMatchMap("MODULE.LSJXSYD", "Detail.GSF");
            AddMatchMap("MODULE.LSJXSYD", "FYXMX.GSF");
            AddMatchMap("MODULE.JXJCD", "FYMX.GSF");
            AddMatchMap("MODULE.JXJCD", "JXMX.GSF");
            AddMatchMap("MODULE.JXZLYTD", "ZLMX.GSF");
            AddMatchMap("MODULE.JXZLYTD", "TZMX.GSF");
            AddMatchMap("MODULE.JXWXD", "Detail.GSF");

            AddMatchMap("MODULE.LWFBCZTJ", "CLHSMX.GSF");
            AddMatchMap("MODULE.ZYGRGZ", "BillInfo.LEF");
            AddMatchMap("MODULE.ZYFBCZTJ", "CLHSMX.GSF");
            AddMatchMap("MODULE.FYJZD", "Detail.GSF");
        }
        /// <summary>
        /// Walks Application.OpenForms from the newest form to the oldest and skips
        /// IFontIgnoreWindow forms. It returns true as soon as any form hosts one of the two module
        /// frames, so an open form anywhere in the application affects this handler.
        /// </summary>
        private bool CheckIsFromCKHSDJ()
        {
            IWin32Window lwin = null;
            for (int i = Application.OpenForms.Count; i > 0; i--)
            {
                lwin = Application.OpenForms[i - 1];
                if (lwin != null && !(lwin is IFontIgnoreWindow))
                {
                    if (WindowIsFromCKHSDJ(lwin))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only direct child controls of the form are examined. A GEPSFrame nested deeper is not
        /// found, and the module code is compared after uppercasing.
        /// </summary>
        private bool WindowIsFromCKHSDJ(IWin32Window AWindow)
        {
            if ((AWindow is IGEPSModuleHost) && (AWindow is GSPForm))
            {
                string lmoduleCode;
                foreach (Control ctrl in (AWindow as GSPForm).Controls)
                {
                    if (ctrl is GEPSFrame)
                    {
                        lmoduleCode = (ctrl as GEPSFrame).ModuleCode.ToUpper();
                        if (lmoduleCode.Equals("MODULE.CKCBZHSDJ") || lmoduleCode.Equals("MODULE.CKSJHSDJ"))
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The map must exist before InitMatchMap fills it, which is why it is created in this
        /// order.
        /// </summary>
        public override void Init()
        {
            base.Init();
            GridSettingMap = new Dictionary<string, List<string>>();
            InitMatchMap();
            isFromCKHSDJ = CheckIsFromCKHSDJ();
        }

        /// <summary>
        /// Returns the position of the anchor rule, so that an insert there places the new rule
        /// just before it. For example, the rules [A, 成本科目编辑规则, B] give 1, which yields [A, new,
        /// anchor, B]. When the anchor is absent the result is 0, and the new rule goes first.
        /// </summary>
        protected virtual int GetRuelIndex(GSPDBCustomGridRules ARuels)
        {
            int lIndex = 0;
            foreach (GSPDBGridRule aRule in ARuels)
            {
                if (aRule.RuleName.Equals("成本科目编辑规则"))
                {
                    lIndex = ARuels.IndexOf(aRule);
                    break;
                }
            }
            return lIndex;
        }

        protected virtual string GetRecordCondition()
        {
            return CRecordCondiftion;
        }

        private string GetFieldCondition()
        {
            return CFieldCondition;
        }

        /// <summary>
        /// Builds a fresh rule on every call, so each table or record setting gets its own
        /// instance.
        /// </summary>
        private void InnerAddReadOnlyRule(GSPDBCustomGridRules ARuels)
        {
            GSPDBReadonlyRule lruler = new GSPDBReadonlyRule();
            lruler.Readonly = false;
            lruler.RuleName = CRuleName;
            lruler.RecordCondition = GetRecordCondition();
            lruler.FieldCondition = GetFieldCondition();
            ARuels.Insert(GetRuelIndex(ARuels), lruler);
        }

        /// <summary>
        /// Entries are stored uppercased, so lookups made with ToUpper values match regardless of
        /// how a code was written.
        /// </summary>
        protected void AddMatchMap(string AMODULECode, string AGridSetting)
        {
            if (GridSettingMap.ContainsKey(AMODULECode))
                GridSettingMap[AMODULECode].Add(AGridSetting.ToUpper());
            else
                GridSettingMap.Add(AMODULECode.ToUpper(), new List<string>() { AGridSetting.ToUpper() });
        }

        /// <summary>
        /// Decides whether this handler is used for a module, by comparing the uppercased code
        /// against a fixed list.
        /// </summary>
        public override bool Match(IGEPSModule AModule)
        {
            return AModule.ModuleCode.ToUpper().Equals("MODULE.CLKFBSD")
                || AModule.ModuleCode.ToUpper().Equals("MODULE.CLKFDBD")
                || AModule.ModuleCode.ToUpper().Equals("MODULE.CLTHD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLJCTZD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLWXD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.ZYZZCLTXD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLZLJCD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLZLCCD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.ZLZZCLYTD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.SHXP")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLYZFJLD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.ZYJXZJD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.LSJXSYD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.JXJCD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.JXZLYTD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.JXWXD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.LWFBCZTJ")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.ZYGRGZ")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.ZYFBCZTJ")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.FYJZD");
        }

        /// <summary>
        /// Moves the column with that title to the last position. A missing column is skipped
        /// silently.
        /// </summary>
        private void MoveColToLast(GEPSGridSetting AGridSetting, string AColTitle)
        {
            GSPDBColSetting lCBKMIDColSet = AGridSetting.ColSettings.FindColSetting(AColTitle.Trim());
            if (lCBKMIDColSet != null)
                AGridSetting.ColSettings.MoveItemTo(lCBKMIDColSet, AGridSetting.ColSettings.Count - 1);
        }

        /// <summary>
        /// The condition becomes the text "True" or "False" from bool.ToString.
        /// </summary>
        private void SetColVisible(GSPDBColSetting AColSetting, bool AVisible)
        {
            if (AColSetting != null)
            {
                AColSetting.VisibleCondition = AVisible.ToString();
            }
        }

        /// <summary>
        /// The rule is added only when the grid has a column titled 成本科目. It is skipped when the
        /// module's ReadonlyExpr is "true", compared case-insensitively, so a fully read-only bill
        /// stays read-only.
        /// </summary>
        public override void DoHandleGridSetting(GEPSGridSetting AGridSetting)
        {
            String moduleCode = this.BillModule.ModuleCode.ToUpper();
            if (!GridSettingMap.ContainsKey(moduleCode))
                return;
            List<string> matchSettings = GridSettingMap[moduleCode];
            if (matchSettings.IndexOf(AGridSetting.PersistentValue.ToUpper()) < 0)
                return;
            GSPDBColSetting fje = AGridSetting.ColSettings.FindColSetting("成本科目");
            if (fje != null)
            {
                foreach (GSPDBTableSetting ATableSetting in AGridSetting.TableSettings)
                {
                    if (string.IsNullOrEmpty(BillModule.ReadonlyExpr) || !BillModule.ReadonlyExpr.ToLower().Equals("true"))
                    {
                        InnerAddReadOnlyRule(ATableSetting.Rules);
                    }
                }
            }
            // The columns are moved in sequence, each to the end, so the grid finishes with 成本科目,
            // 科目单位, 备注 as its last three columns. This is skipped when a CKHSDJ form is open, for
            // module codes containing CBKMGJ, and for grids whose PersistentValue contains
            // BillInfo, which is checked case-sensitively.
            if (!isFromCKHSDJ && moduleCode.IndexOf("CBKMGJ", 0) < 0 && AGridSetting.PersistentValue.IndexOf("BillInfo") < 0)
            {
                MoveColToLast(AGridSetting, "成本科目");
                MoveColToLast(AGridSetting, "科目单位");
                MoveColToLast(AGridSetting, "备注");
            }
            if (isFromCKHSDJ)
            {
                SetColVisible(fje, true);
                SetColVisible(AGridSetting.ColSettings.FindColSetting("科目单位"), true);
            }
        }

        /// <summary>
        /// Unlike the column grid, this adds the rule to every record setting once, as soon as the
        /// first field edits CBKMID. It adds nothing when ReadonlyExpr is "true".
        /// </summary>
        public override void DoHandleRecordGridSetting(GEPSRecordGridSetting AGridSetting)
        {
            String moduleCode = this.BillModule.ModuleCode.ToUpper();
            if (!GridSettingMap.ContainsKey(moduleCode))
                return;
            List<string> matchSettings = GridSettingMap[moduleCode];
            if (matchSettings.IndexOf(AGridSetting.PersistentValue.ToUpper()) < 0)
                return;
            foreach (GSPDBRecordFieldSetting AFieldSet in AGridSetting.FieldSettings)
            {
                String aFieldName = AFieldSet.EditFieldName;
                if (!String.IsNullOrEmpty(aFieldName) && aFieldName.ToUpper().Equals("CBKMID"))
                {
                    if (!string.IsNullOrEmpty(BillModule.ReadonlyExpr) && BillModule.ReadonlyExpr.ToLower().Equals("true"))
                    {
                        break;
                    }
                    foreach (GSPDBRecordSetting ARecordSetting in AGridSetting.RecordSettings)
                    {
                        InnerAddReadOnlyRule(ARecordSetting.Rules);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Enables and shows the item, then moves it to the front. Because the later call ends up
        /// first, the calls below leave 成本科目 at index 0 and 科目单位 at index 1.
        /// </summary>
        private void SetEditItemEnable(GEPSLabeledEditList AEdits, string AIdentity, bool AEnable)
        {
            GSPLabeledEditItem lcbkmEdit = AEdits.FindByIdentity(AIdentity);
            if (lcbkmEdit != null)
            {
                lcbkmEdit.EnableCondition = AEnable.ToString();
                lcbkmEdit.VisibleCondition = AEnable.ToString();
                AEdits.Move(AEdits.IndexOf(lcbkmEdit), 0);
            }
        }

        /// <summary>
        /// 处理工料编辑单元
        /// </summary>
        /// <param name="AGridSetting"></param>
        public override void DoHandleLabeledEdit(GSPDBCustomGridSetting AGridSetting, GEPSLabeledEditList ALabeledEdits)
        {
            // Base handling runs first, so these adjustments act on its result.
            base.DoHandleLabeledEdit(AGridSetting, ALabeledEdits);
            if (isFromCKHSDJ)
            {
                SetEditItemEnable(ALabeledEdits, "科目单位", true);
                SetEditItemEnable(ALabeledEdits, "成本科目", true);
            }
        }

    }

    /// <summary>
    /// Applies the same editable-CBKMID behaviour to a different module family. Its CBKMGJ variants
    /// reach the column-move check in DoHandleGridSetting and therefore keep their column order.
    /// </summary>
    [GEPSTypeRegisterAttribute(GEPSType.BillHandler, Order = 0)]
    public class GEPSCLCKCBKMGJReadOnlyRuleHandler : GEPSCBKMGJReadOnlyRuleHandler
    {
        /// <summary>
        /// This condition replaces the base record condition through GetRecordCondition.
        /// </summary>
        private static string CCLCKBillCBKMReadOnlyCondition = "(NOT @dsBillList.~djid.CBZJZBZ) and not (~CLID.~CLLBID.LX in [4, 8]) and @dsModule.CanModuleModify";

        public GEPSCLCKCBKMGJReadOnlyRuleHandler(IGEPSModule AModule)
            : base(AModule)
        {
        }
        /// <summary>
        /// Same search as the base, but the anchor is this family's own rule name. The result falls
        /// back to 0 when that rule is missing.
        /// </summary>
        protected override int GetRuelIndex(GSPDBCustomGridRules ARuels)
        {
            int lIndex = 0;
            foreach (GSPDBGridRule aRule in ARuels)
            {
                if (aRule.RuleName.Equals("周转材料和低消耗品的时成本科目只读"))
                {
                    lIndex = ARuels.IndexOf(aRule);
                    break;
                }
            }
            return lIndex;
        }
        public override bool Match(IGEPSModule AModule)
        {
            return AModule.ModuleCode.ToUpper().Equals("MODULE.CLZRZCD")
                  || AModule.ModuleCode.ToUpper().Equals("MODULE.CLCKD")
                || AModule.ModuleCode.ToUpper().Equals("MODULE.CLTKD")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLZRZCDCBKMGJ")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLCKDCBKMGJ")
        || AModule.ModuleCode.ToUpper().Equals("MODULE.CLTKDCBKMGJ");
        }
        /// <summary>
        /// CLCKD and its CBKMGJ variant each register two grids, CLMX.GSF and CLMX_GS.GSF.
        /// </summary>
        protected override void InitMatchMap()
        {
            AddMatchMap("MODULE.CLZRZCD", "Detail.GSF");
            AddMatchMap("MODULE.CLCKD", "CLMX.GSF");
            AddMatchMap("MODULE.CLCKD", "CLMX_GS.GSF");
            AddMatchMap("MODULE.CLTKD", "TKMX.GSF");
            AddMatchMap("MODULE.CLZRZCDCBKMGJ", "Detail.GSF");
            AddMatchMap("MODULE.CLCKDCBKMGJ", "CLMX.GSF");
            AddMatchMap("MODULE.CLCKDCBKMGJ", "CLMX_GS.GSF");
            AddMatchMap("MODULE.CLTKDCBKMGJ", "TKMX.GSF");
        }

        protected override string GetRecordCondition()
        {
            return CCLCKBillCBKMReadOnlyCondition;
        }
    }
}
