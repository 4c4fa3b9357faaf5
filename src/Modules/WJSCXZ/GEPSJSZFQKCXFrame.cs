/*
 * Exposes COM-visible methods that a hosted page calls to open related views: a read-only popup
 * for one supplier record, a single bill, and a settlement/payment detail form. BrowseJSZFMX turns
 * the page's date strings into DateTime values with GetDateTime and maps its type text to an
 * integer category with GetCXLX before calling GEPSJSZFMXForm.Execute.
 */
using System;
using System.Runtime.InteropServices;

using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Business.Modules.GYSML;
using System.Windows.Forms;
using Braletor.GEPS.Business.Common;

namespace Braletor.GEPS.Business.Modules.WJSCXZ
{
    #region GEPSZCCX
    [ComVisible(true)]
    [GEPSTypeRegister(GEPSType.GEPSFrame, Key = "GEPSJSZFQKCXFrame", DisplayName = "结算支付情况查询模板")]
    public class GEPSJSZFQKCXFrame : GEPSWebModuleFrame
    {
        /// <summary>
        /// Any exception from creating the popup, parsing the id, casting or showing is caught, so
        /// the caller only gets true or false.
        /// </summary>
        public bool BrowseFGF(String moduleCode, int orgID, string gysID)
        {
            bool rtnValue = true;
            try
            {
                IGEPSPopupModule popupModule = GEPSModuleUtils.CreatePopupModule(moduleCode, new GEPSModuleContext(orgID), "查看供方", false);

                // A null or non-numeric gysID makes int.Parse throw, which ends in a false return.
                int id = int.Parse(gysID);

                // If the module is not a GEPSHZDWFrame, the cast yields null and the next
                // assignment throws, which the catch also turns into false.
                GEPSHZDWFrame fgfFrame = popupModule.Module as GEPSHZDWFrame;
                fgfFrame.HZDWID = id;
                fgfFrame.ReadOnly = true;


                (fgfFrame.ToolbarControl as Control).Visible = false;
                (fgfFrame.OrgFilterToolbar as Control).Visible = false;
                popupModule.Show();
            }
            catch (Exception)
            {
                rtnValue = false;
            }
            return rtnValue;
        }

        public void BrowseHT(String djlx, int djid, int bzjgid)
        {
            // Opens one bill, djid of type djlx, in a context built from bzjgid; every other
            // argument is a fixed literal.
            GEPSModuleUtils.BrowseBill(djlx, new int[] { djid }, new GEPSModuleContext(bzjgid), null, "MODULE*", false, true, "", false, true, GEPS.ClientFramework.Core.ViewMode.Edit, false, "", false, null);
        }

        public void BrowseJSZFMX(string KSRQ, string JSRQ, int filterType, int HTID, int GYSID, int OrgID, String LX)
        {            
            // A filterType of 1 filters by contract and passes -1 as the supplier; any other value
            // filters by supplier and passes -1 as the contract.
            if (filterType == 1)
            {
                GEPSJSZFMXForm.Execute(this, HTID, -1, OrgID, GetDateTime(KSRQ), GetDateTime(JSRQ), -1, GetCXLX(LX));
            }
            else
            {
                GEPSJSZFMXForm.Execute(this, -1, GYSID, OrgID, GetDateTime(KSRQ), GetDateTime(JSRQ), -1, GetCXLX(LX));
            }
            
        }
        public DateTime GetDateTime(string time)
        {
            if (string.IsNullOrEmpty(time))
            {
                // Null or empty input gives the OLE Automation base date instead of throwing.
                return DateTime.FromOADate(0);
            }
            // Matches "/Date(n)/" case-insensitively, where n is milliseconds since 1970-01-01.
            // For example, 86400000 ms times 10000 is 864000000000 ticks, one day after the epoch.
            // The result is then treated as UTC and converted to local time.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"/date\(([0-9\.]+)\)/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match m = reg.Match(time);
            if (m.Success)
            {
                return new DateTime(
                   new DateTime(1970, 01, 01).Ticks
                   + long.Parse(m.Groups[1].Value.ToString()) * 10000).ToLocalTime();
            }
            // Any other text goes to DateTime.Parse, which throws on an unrecognized format.
            return DateTime.Parse(time);
        }
        #region PrivateMethod

        private void SetModulePropStrValue(string propName, string value)
        {
            bool rtn = GEPSUtils.SetObjectPropStrValue(this, propName, value);
            if (!rtn)
            {
                // Raises an error naming the property whenever GEPSUtils reports that the
                // assignment failed.
                throw new ApplicationException(string.Format("属性[{0}]设置失败", propName));
            }

        }

        /// <summary>
        /// 结算信息查询类型
        /// </summary>
        private int GetCXLX(string LX)
        {
            CXLX cxlx = CXLX.CXLX_QT;
            // The first match wins, so "材料设备" yields CXLX_CL. "劳务分包" is tested before the bare
            // "分包", so only other subcontract text falls to CXLX_ZYFB. A null LX throws here.
            if (LX.IndexOf("材料") > -1 || LX.IndexOf("商品") > -1)
            {
                cxlx = CXLX.CXLX_CL;
            }
            else if (LX.IndexOf("设备") > -1 || LX.IndexOf("机械") > -1)
            {
                cxlx = CXLX.CXLX_JX;
            }
            else if (LX.IndexOf("劳务分包") > -1)
            {
                cxlx = CXLX.CXLX_LWFB;
            }
            else if (LX.IndexOf("专业分包") > -1)
            {
                cxlx = CXLX.CXLX_ZYFB;
            }
            else if (LX.IndexOf("分包") > -1)
            {
                cxlx = CXLX.CXLX_ZYFB;
            }
            else
            {
                cxlx = CXLX.CXLX_QT;
            }
            return (int)cxlx;
        }
        #endregion
    }
    #endregion
}
