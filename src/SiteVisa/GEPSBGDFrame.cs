/*
 * Adds two boolean module-state fields to the bill frame and fills NeedCommit from the Option
 * table after data loads. Before a save it passes the current bill's HTID to the save arguments.
 * When config loads it adds a NeedFilterCommit filter and, unless the IsSRMK setting is on, hides
 * the tab titled "预算书".
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Data;

using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace SiteVisa
{
    public partial class GEPSBGDFrame : GEPSBillFrame
    {
        //是否为三人小组
        private bool FIsSRMK = false;
        protected override void BuildModuleState()
        {
            base.BuildModuleState();  
            // Both fields are registered with the default "False"; NeedCommit gets its real value
            // later, in OnAfterLoadData.
            AddModuleStateField("IsSRMK", "False", TGSPDataType.dtBoolean);
            AddModuleStateField("NeedCommit", "False", TGSPDataType.dtBoolean);
        }
        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // The explicit cast throws if the Option table is not an IGSPPropTable.
            IGSPPropTable _tblOption = (IGSPPropTable)this.BizDB.TableByName("Option");
            this.SetModuleStateValue("NeedCommit", _tblOption.GetAsBoolean("NeedCommit"));  

        }
        /// <summary>
        /// 保存时回写合同(甲提供)HTID值
        /// </summary>
        protected override void OnBeforeSave(GEPSArguments arguments, ref bool canSave)
        {
            base.OnBeforeSave(arguments, ref canSave);
            // An empty bill has no record to read, so HTID is left out of the arguments.
            if (!CurrentBill.IsEmpty)
            {
                arguments.SetValue<int>("HTID", CurrentBill.DataRecord.GetAsInteger("HTID"));
            }
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            //协作清单-变更单models中配置,加载model配置之后再判断模型是否是协作清单 
            FIsSRMK = GetConfigBoolVal("IsSRMK");

            // This filter parameter is added as Boolean true on every config load, whatever IsSRMK
            // is.
            GEPSDBUtils.AddFilterParameter(smModule, "NeedFilterCommit", "true", GEPDataType.Boolean, true);

            // When IsSRMK is false, the first tab with this caption is hidden. The return then
            // ends the method, so later tabs with the same caption stay visible. If no tab
            // matches, nothing changes.
            if (!FIsSRMK)
            {
                for (int i = 0; i < pcBillDetail.TabPages.Count; i++)
                {
                    if (pcBillDetail.TabPages[i].Text == "预算书")
                    {
                        pcBillDetail.TabPages[i].PageVisible = false;
                        return;
                    }
                }
            }
        }
    }
}
