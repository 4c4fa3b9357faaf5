/*
 * Adds a toolbar action to a bill's detail grid that opens the popup module "MODULE.CKCBZHSDJ" for
 * the selected row. The designer part sets the action's EnableExpr, so it is enabled only when
 * data is loaded and unchanged, and its VisibleExpr, so it is hidden in manual mode. The Updating
 * handler further requires exactly one selected record. After data loads, the detail toolbar is
 * hidden when none of its links is visible.
 */
using System;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using C1.Win.C1Command;
using Braletor.GSP.WinForm.Actions;
using Braletor.GEPS.ClientFramework;


namespace Braletor.GEPS.Business.Modules.CBZ
{
    /// <summary>
    /// CBZ细表灵活制入口
    /// </summary>
    [GEPSTypeRegister(GEPSType.TFrame, Key = "TGEPSCBZMirrorGridDetailFrame", DisplayName = "成本帐MirrorGrid细表")]
    public partial class GEPSCBZMirrorGridDetailFrame : GEPSBillMirrorGridDetailFrame
    {
        public GEPSCBZMirrorGridDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when there is no config node or its ShowExpr is empty; otherwise ShowExpr is
        /// evaluated against the bill database and its boolean result is returned.
        /// </summary>
        public virtual bool NeedShow
        {
            get
            {
                if (ConfigNode != null)
                {
                    var expr = GEPSClientUtils.ReadStrFromNode(this, ConfigNode, "ShowExpr", "");
                    if (!String.IsNullOrEmpty(expr))
                        return BizDB.Database.EvalExpr(expr).AsBoolean;
                }
                return true;
            }
        }

        public virtual bool NeedRebuildOnSelected
        {
            get
            {
                // False without a config node; otherwise the node's NeedRebuildOnSelected value,
                // which defaults to false.
                return (ConfigNode != null) && GEPSClientUtils.ReadBoolFromNode(this, ConfigNode, "NeedRebuildOnSelected", false);
            }
        }


        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            
            //隐藏表尾
            tbxDetail.Visible = ToolBarVisible();
        }

        /// <summary>
        /// Stops at the first visible command link; an empty toolbar yields false.
        /// </summary>
        private bool ToolBarVisible()
        {
            var visible = false;
            foreach (C1CommandLink link in tbxDetail.CommandLinks)
            {
                if (link.Visible)
                {
                    visible = true;
                    break;
                }
            }

            return visible;
        }

        private bool NeedShowCBKMDW()
        {
            return (BillFrame as GEPSCBZFrame).NeedShowCBKMDW();
        }

        private int GetCBZHSDJCKLX()
        {
            string InputCKLX = GetConfigStrVal("CBHSDJCKLX", "CKLX_QB");
            
            // The config string must name a CBHSDJCKLX member (default "CKLX_QB"), else Enum.Parse
            // throws; the member's numeric value is returned.
            return (int)Enum.Parse(typeof(CBHSDJCKLX), InputCKLX);
        }

        private void acCKCurKMHSDJ_Updating(object sender, EventArgs e)
        {
            // EnableState carries the EnableExpr result; requiring one selected record matches the
            // popup reading only the current record.
            acCKCurKMHSDJ.Enabled = acCKCurKMHSDJ.EnableState && (ggData.GetSelectedRecords().Count == 1);
        }

        private void acCKCurKMHSDJ_Executing(object sender, EventArgs e)
        {
            IGEPSPopupModule CurModule = GEPSModuleUtils.CreatePopupModule("MODULE.CKCBZHSDJ", ModuleContext, "查看当前科目核算单据", false);

            var module = (GEPSWebModuleFrame)CurModule.Module;
            // Every popup property is passed as a string.
            module.SetModulePropStrValue("CBZID", CurrentBill.DataRecord.ID.ToString()); //单据ID
            module.SetModulePropStrValue("NeedShowCBKMDW", NeedShowCBKMDW().ToString());
            module.SetModulePropStrValue("CBKMID", dsData.CurrentRecord.GetAsInteger("CBKMID").ToString()); //科目ID
            module.SetModulePropStrValue("CBKMMC", dsData.CurrentRecord.GetAsString("MC")); //科目名称
            module.SetModulePropStrValue("CKLX", GetCBZHSDJCKLX().ToString());
            module.Width = 1000;

            // Shown only after all properties and the width are set.
            CurModule.Show();
        }
    }
}
