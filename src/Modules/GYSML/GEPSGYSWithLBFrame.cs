/*
 * Extends the partner-unit frame with a left-hand category tree (dsGYSLB over table ZY_HZDWLBZD)
 * whose current record narrows the partner list, plus an evaluation-status check combo that feeds
 * the PDZTs filter parameter. OnInit creates the insert trigger and pushes the first PDZTs value,
 * OnLoadData adds the status filter and activates the tree grid, and OnAfterLoadData hides the
 * tree when a partner ID is set and attaches the trigger. The tree search clears ISNew in the
 * database and rebuilds with a filter that also keeps ISNew rows. AddGYS runs a temporary instance
 * without user input to add and save one partner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Actions.Operators;
using Braletor.GSP.WinForm.Grids;
using DevExpress.XtraEditors;

namespace Braletor.GEPS.Business.Modules.GYSML
{
    /// <summary>
    /// 往来单位模块
    /// </summary>
    [GEPSTypeRegister(GEPSType.实体卡片框架, Key = "TGEPSGYSWithLBFrame", DisplayName = "客户字典的左侧模块")]
    public partial class GEPSGYSWithLBFrame : GEPSHZDWFrame
    {
        #region 变量
        /// <summary>
        /// Created in InitTriggers (from OnInit) and attached in AttachBeforeInsertHZDWLBTrigger
        /// (from OnAfterLoadData), so InitTriggers must run first for this field to be set.
        /// </summary>
        private TGSPBeforeInsertRecordHandler _beforeInsertHZDWLBTrigger;
        #endregion

        /// <summary>
        /// 主体界面构造函数
        /// </summary>
        public GEPSGYSWithLBFrame()
            : base()
        {
            InitializeComponent();
        }

        #region Press记录
        private void acDeleteLB_Executing(object sender, EventArgs e)
        {
            try
            {
                // acDeleteLB has AutoExecuteTarget set to false, so this handler performs the
                // delete itself and can translate its failure messages.
                acDeleteLB.ExecuteTarget(acDeleteLB);
            }
            catch (System.Exception ex)
            {
                string err = ex.Message;
                // A message containing the child-record text is replaced by a message saying the
                // category is referenced by partner units; any other message is shown unchanged.
                if (err.Contains("记录有子表记录"))
                {
                    GEPSException.GEPSError("记录被表[合作单位]引用，无法删除!");
                }
                else
                {
                    GEPSException.GEPSError(err);
                }
            }
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 加入供应商，供外面调用
        /// </summary>
        /// <param name="ACPRecord">选中的单位记录</param>
        /// <param name="AModuleCode">打开供应商名录的模块代码</param>
        /// <param name="AMappingFields">映射字段名称，多个字段用逗号隔开</param>
        /// <param name="AModuleContext">模块上下文</param>
        /// <returns>true or false</returns>
        public static bool AddGYS(IGSPRecord ACPRecord, String AModuleCode, String AMappingFields, IGEPSModuleContext AModuleContext)
        {
            // The frame is disposed when the using block ends, after the save and the checks.
            using (GEPSGYSWithLBFrame frame = new GEPSGYSWithLBFrame())
            {
                Boolean success = false;
                frame.ModuleCode = AModuleCode;
                // The deploy record is looked up from the session using the module code and the
                // context's EntDeploy.
                frame.ModuleDeployID = GEPSClientRuntime.Session._GetModuleDeployRecord(AModuleCode, AModuleContext.EntDeploy).ID;
                frame.SetModuleContext(AModuleContext);
                frame.Active();
                // The category is selected from the record's HZDWLBID before acNew_Executing
                // creates the new record.
                frame.SetGYSLBCurrentRecord(ACPRecord.GetAsInteger("HZDWLBID"));
                frame.acNew_Executing(frame, EventArgs.Empty);
                // ZCDID is optional and is synced only when it is not null.
                if (!ACPRecord.GetIsNull("ZCDID"))
                {
                    frame.SyncZCD(ACPRecord.GetAsInteger("ZCDID"));
                }
                // Mapped fields are copied onto the master record reached through ~HZDWID of the
                // new list row.
                GEPSClientUtils.UpdateRecord(ACPRecord, frame.dsList.CurrentRecord.GetMasterRecord("~HZDWID"), AMappingFields);
                frame.LogCommand();
                // The ID is captured before Save so the saved row can be found afterwards.
                Int32 addedID = frame.dsList.CurrentRecord.ID;
                frame.Save((GEPSArguments)null);
                // Success requires both that the ID is found in tblList and that no unsaved
                // changes remain.
                success = frame.tblList.FindByID(addedID) != null;
                success = success && !frame.HasDataChanged();
                return success;
            }
        }
        #endregion

        #region 事名覆盖
        /// <summary>
        /// 界面初始化
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            InitTriggers();
            cboGYSPJZT.Ready();
            // Items are 合格, 不合格 and 试用 at indices 0 to 2, so checking 0 and 2 makes GetPDZTs
            // return "[1,3,]".
            cboGYSPJZT.CheckedListBox.SetItemCheckState(0, CheckState.Checked);
            cboGYSPJZT.CheckedListBox.SetItemCheckState(2, CheckState.Checked);
            // Added here so that the first load is already filtered by the default statuses.
            GEPSDBUtils.AddFilterParameter(smModule, "PDZTs", GetPDZTs(), GEPDataType.ftString, true);
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            // CanAddPJZT returns false for two module codes and hides the combo; otherwise the
            // status link and the filter button are appended to tbOrgFilter.
            if (CanAddPJZT(ModuleCode))
            {
                tbOrgFilter.CommandLinks.Add(tbnGYSPJZT);
                this.AddFilterButton();
                tbOrgFilter.CommandLinks.Add(btnFilter);
            }
            ggGYSLB.Active = true;
        }

        protected override void OnAfterActive()
        {
            base.OnAfterActive();
            // The split container follows the tree panel: both panels when it is visible, only the
            // right panel otherwise.
            if (ggGYSLB.Visible)
            {
                this.sccGYSWithLB.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            }
            else
            {
                this.sccGYSWithLB.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel2;
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // A positive HZDWID hides the tree; zero or negative shows it.
            this.pnlGYSLB.Visible = HZDWID <= 0; //新建或者编辑的时候不显示客户字典
            AttachBeforeInsertHZDWLBTrigger();
            ggGYSLB.ExpandAll(1);
        }
        #endregion

        #region 事件
        private void AttachBeforeInsertHZDWLBTrigger()
        {
            TriggerInstaller.AttachBeforeInsertRecordTrigger(tblGYSLB, _beforeInsertHZDWLBTrigger, false, true);
        }

        private void InitTriggers()
        {
            _beforeInsertHZDWLBTrigger = new TGSPBeforeInsertRecordHandler(OnBeforeInsertHZDWLB);
        }

        protected virtual void OnBeforeInsertHZDWLB(int index, IGSPRecord record, ref bool canInsert)
        {
            // ISNew is what the search filter's "or ISNew" clause matches, so rows inserted after
            // a search still appear in the tree.
            record.SetAsBoolean("ISNew", true);
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            // The config key ShowLBToolbar falls back to the current visibility, which the
            // designer sets to false.
            tbxDockLB.Visible = GetConfigBoolVal("ShowLBToolbar", tbxDockLB.Visible);
        }

        private void dsGYSLB_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            // When the list has no current record after a category change, the workspace returns
            // to tab index 0.
            if (dsList.CurrentRecord == null)
                wpWorkSpace.SelectedIndex = 0;
        }

        protected override void FocusHZDWRecord(int AHZDWID)
        {
            // Zero or negative IDs leave the focus unchanged.
            if (AHZDWID <= 0)
            {
                return;
            }
            Boolean FocusExists = false;

            //最终定位的记录必须是中心的当前记录
            FocusExists = smModule.TableByName("HZDW_LB").Locate("HZDWID;HZDWLBID", new Object[] { AHZDWID, dsGYSLB.ID }) != null;
            if (FocusExists)
            {
                base.FocusHZDWRecord(AHZDWID);
                return;
            }
            // Otherwise the first link row for the partner moves the tree to that row's category
            // (via ~HZDWLBID) before focusing; with no link row the focus is still tried under the
            // current category.
            IGSPRecord rec = smModule.TableByName("HZDW_LB").Locate("HZDWID", AHZDWID);
            if (rec != null)
            {
                rec = rec.GetMasterRecord("~HZDWLBID");
                dsGYSLB.CurrentRecord = rec;
            }
            base.FocusHZDWRecord(AHZDWID);
        }
        protected override Int32 GetHZDWLBID()
        {
            // The category ID comes from the tree's current record.
            return dsGYSLB.GetAsInteger("HZDWLBID");
        }

        private void SetGYSLBCurrentRecord(int HZDWLBID)
        {
            dsGYSLB.CurrentRecord = tblGYSLB.Locate("HZDWLBID", HZDWLBID);
        }

        /// <summary>
        /// 同级新增的时候，设置单位类型，默认为企业单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acInsert_AfterInsert(object sender, TGSPDataSourceAfterOperateEventArgs e)
        {
            // Sibling and child inserts both stamp LX with GYSLX.
            e.Record.SetAsInteger("LX", GYSLX);
        }

        /// <summary>
        /// 下级新增的时候，设置单位类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void acInsertChild_AfterInsert(object sender, TGSPDataSourceAfterOperateEventArgs e)
        {
            e.Record.SetAsInteger("LX", GYSLX);
        }

        //单击省市以后从新绑定数据
        protected override void OnRebuild()
        {
            // Refreshed before the base rebuild so it reads the current check states.
            GEPSDBUtils.AddFilterParameter(smModule, "PDZTs", GetPDZTs(), GEPDataType.ftString, true);
            base.OnRebuild();
        }

        /// <summary>
        /// 获取当前的GSP格式的供应商评价状态sql
        /// 供过滤数据使用
        /// </summary>
        /// <returns></returns>
        private string GetPDZTs()
        {
            string ls_ProTypeFilter = "[";
            // The filter uses 1-based codes: checked indices 0 and 2 become "[1,3,]". The trailing
            // comma is kept, and no checks give "[]".
            foreach (int idx in this.cboGYSPJZT.CheckedListBox.CheckedIndices)
            {
                ls_ProTypeFilter += (idx + 1).ToString() + ',';
            }
            ls_ProTypeFilter += ']';
            return ls_ProTypeFilter;
        }

        /// <summary>
        ///  供应商评价状态仅在合作单位中、服务单位名录、客户名录显示，
        ///  其他单位的名录没有，此处控制出现该筛选条件
        /// </summary>
        /// <param name="moduleCode"></param>
        /// <returns></returns>
        private bool CanAddPJZT(string moduleCode)
        {
            bool retValue = true;

            // The comparison is exact and case-sensitive against the two codes.
            if (moduleCode.Equals("MODULE.QTHZDWZD") || moduleCode.Equals("MODULE.KHZD"))
            {
                tbOrgFilter.CommandLinks.Remove(tbnGYSPJZT);
                cboGYSPJZT.Visible = false;
                retValue = false;
            }
            return retValue;
        }

        private void gepsSearchControlGYSLB_SearchControlBtnClicked(object sender, SearchEventArgs e)
        {
            //建立一个临时状态位,需要回滚
            this.BizDB.Model.ExecuteSQL("update ZY_HZDWLBZD set ISNew=false");
            // The search text is matched on MC over the tree, which is keyed by HZDWLBID with
            // HZDWLBPID as parent. The result is wrapped in parentheses and ORed with ISNew, and
            // Rebuild then reloads the tree with the new filter.
            string strFilter = e.Filter;
            bool HasFilter = false;
            this.gspViewProviderItem1.Filter = "(" + GEPSSearchFunction.SearchWhere(strFilter, "MC", tblGYSLB, "HZDWLBID", "HZDWLBPID", ref HasFilter) + ")" + " or ISNew";
            Rebuild();
        }
        #endregion


    }
}
