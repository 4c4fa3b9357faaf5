/*
 * Multi-select popup editor over the JX_JXZD table. At initialization it sets its module code and
 * detail table name, and registers JXBM, JXMC and GGXH filter parameters. Its edit button opens
 * the Module.JXZD popup and passes in the current category code when that popup shows. When the
 * popup closes, the editor remembers the category record matching the code the popup ended on.
 * OnAfterEdit then expands the category tree and reselects that record.
 */
using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Business.Modules.ZD;

namespace Braletor.GEPS.Business.Editors
{
    [GEPSTypeRegister("TGEPSZDJXSelectPopupFrame", GEPSType.EDITOR)]
    public class GEPSZDJXSelectPopupFrame : GEPSLBJXMultiSelectPopupFrame
    {

        #region 变量和语言资源

        private const string resEditJXZD = "编辑机械字典";
        /// <summary>
        /// Category record found when the dictionary popup closes. It stays null until then, and
        /// OnAfterEdit makes it current again only when it is set.
        /// </summary>
        private Braletor.GSP.Core.IGSPRecord FCurLBRecord;

        #endregion


        protected override void OnAfterEdit()
        {
            base.OnAfterEdit();
            //展开全部节点
            ggKind.ExpandAll(-1);
            if (FCurLBRecord != null)
            {
                dsKind.CurrentRecord = FCurLBRecord;
            }
        }
        protected override void OnEdit()
        {
            base.OnEdit();
            IGEPSPopupModule aPopupModule = GEPSModuleUtils.CreatePopupModule("Module.JXZD", this.Module.ModuleContext, resEditJXZD );
            //传递所选择的类型
            aPopupModule.OnShow += delegate(object sender, EventArgs e)
            {
                ((GEPSCLJXZDBaseFrame)sender).CurrentLBBM = dsKind.CurrentRecord.GetAsString("BM");
            };
            //传递选定的类别
            aPopupModule.OnClose += delegate(object sender, EventArgs e)
            {
                // Both handlers cast sender to GEPSCLJXZDBaseFrame. The Module.JXZD popup must
                // therefore raise OnShow and OnClose with that frame as sender.
                FCurLBRecord = tblKind.Locate("BM",
                                          ((GEPSCLJXZDBaseFrame)sender).CurrentLBBM);
            };
            aPopupModule.Show();
        }

        protected override string ParentTableKeyName
        {
            get
            {
                string aResult = "JX_JXZD";
                return aResult;
            }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // With a preset JXBM, the query tab is selected and a filter runs at once. This
            // happens before the filter parameters below are added.
            if (!string.IsNullOrEmpty(JXBM))
            {
                pcQuery.SelectedTabPage = tsQuery;
                OnFilter();
            }

            // Each parameter is bound by a path expression to the same-named field of the filter
            // frame's dsFilter, typed as string.
            GEPSDBUtils.AddFilterParameter(smModule, "JXBM", "@FilterFrame.dsFilter.JXBM", Braletor.GSP.Core.GEPDataType.String);
            GEPSDBUtils.AddFilterParameter(smModule, "JXMC", "@FilterFrame.dsFilter.JXMC", Braletor.GSP.Core.GEPDataType.String);
            GEPSDBUtils.AddFilterParameter(smModule, "GGXH", "@FilterFrame.dsFilter.GGXH", Braletor.GSP.Core.GEPDataType.String);
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.ModuleCode = "EDITOR.ZDJX.MULTI";
            // Same table name that ParentTableKeyName returns.
            this.PopupSelectDetailFrame.tblData.TableName = "JX_JXZD";
            btnEdit.Text = resEditJXZD;
        }
    }
}
