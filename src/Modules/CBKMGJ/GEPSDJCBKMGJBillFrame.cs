/*
 * Lists bills with detail tabs and keeps grid fields read-only, except CBKMID, which can become
 * editable when bill and module conditions allow it. Before each load it writes filter parameters
 * into smModule: a fixed flag, the RZBZ and KMGJBZ values and optional date bounds held in
 * properties (filled by SetFrameProperty), and the master table name, semicolon-separated detail
 * table names and master field name taken from config and the tab pages. After detail frames are
 * detected, every grid in the control tree gets DoHandleGridSetting attached to its setting's
 * AfterActive event, which adds the read-only rules. OnDone detaches the handler again.
 * DoBrowseBaseBill opens the system bill behind the current list row.
 */
#region
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Braletor.Common;
using Braletor.Common.Xml;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using Braletor.GEPS.ServiceAgent;
#endregion
namespace Braletor.GEPS.Business.Modules.CBKMGJ
{
    /// <summary>
    /// 单据CBKMGJ
    /// </summary>
    [GEPSTypeRegister("TGEPSDJCBKMGJBillFrame", "单据", GEPSType.GEPS_TYPE_FRAME_BILL)]
    public class GEPSDJCBKMGJBillFrame : GEPSBillFrame, IGEPSSetFrameProperty
    {
        #region 成员变量
        // 成本科目单据字段

        private const string conReadOnlyFieldExpr = "EditFieldName <> 'CBKMID'";

        private const string conCBKMNotReadOnlyFieldExpr = "EditFieldName = 'CBKMID'"; //加载胡科目字段可编辑，其它字段为单据只读
        /// <summary>
        /// 处理C1Grid右键菜单时，使表格中的CBKMID字段变为可编辑
        /// </summary>
        private const string conCBKMNotReadOnlyCondition = "NOT @dsBillList.~djid.JSDJZBZ and NOT @dsBillList.~djid.CBZJZBZ and @dsModule.CanModuleModify";

        /// <summary>
        /// Variant of the editability condition used only for the five subcontract bill types in
        /// DoHandleGridSetting; unlike the general one it also requires JSTZBZ to be false on the
        /// list row itself.
        /// </summary>
        private const string conCBKMFBNotReadOnlyCondition = "NOT @dsBillList.~djid.JSDJZBZ and NOT @dsBillList.JSTZBZ and NOT @dsBillList.~DJID.CBZJZBZ and @dsModule.CanModuleModify";
        #endregion
        /// <summary>
        /// Set in OnLoadConfig to the bill list table's name and sent as the MasterName filter
        /// parameter.
        /// </summary>
        public string MasterName { get; set; }
        /// <summary>
        /// Recomputed on every read, so each access rescans config or tab pages and hides the
        /// import action again.
        /// </summary>
        public string DetailNames
        {
            get
            {
                return GetDetailNames();
            }
        }

        /// <summary>
        /// Read from the MasterFieldName config value in OnLoadConfig.
        /// </summary>
        public string MasterFieldName { get; set; }

        /// <summary>
        /// Created in the constructor, so OnBeforeLoadData can read it even if SetFrameProperty was
        /// never called.
        /// </summary>
        public GEPSCommonProperty properties { get; set; }

        public GEPSDJCBKMGJBillFrame()
            : base()
        {
            //
            // Required for Windows Form Designer support.
            //
            InitializeComponent();
            //即成本调整日常中的单据：成本辅助处理单，成本暂估处理单，成本暂估冲回单，成本成本结转单
            properties = new GEPSCommonProperty();
            tbOrgFilter.Visible = true;
        }

        public override void DetectDetailFrames()
        {
            base.DetectDetailFrames();
            // Hooking runs after base detection so the detail frames' grids are already in the
            // control tree when RecurHook walks it.
            HookHandleGridRightEvent();
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            // 成本科目单据拓展字段加载的参数
            GEPSDBUtils.AddBooleanFilterParameter(smModule, "InCBKMGJ", true);//根据这个参数来判断是否只查出与成本科目关联的单据（成本科目构件界面专用）
            // RZBZ and KMGJBZ are sent as stored; SetFrameProperty must run before loading for
            // them to carry the caller's values.
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "RZBZ", properties.RZBZ);
            GEPSDBUtils.AddIntegerFilterParameter(smModule, "KMGJBZ", properties.KMGJBZ);
            // Unset date bounds are still sent, as typed NULL parameters, so FSKSRQ and FSJSRQ
            // always exist on each load.
            if (properties.BZKSRQ != null)
            {
                GEPSDBUtils.AddDateTimeFilterParameter(smModule, "FSKSRQ", properties.BZKSRQ.Value);
            }
            else
            {
                GEPSDBUtils.AddNULLFilterParameter(smModule, "FSKSRQ", GEPDataType.DateTime);
            }

            if (properties.BZJSRQ != null)
            {
                GEPSDBUtils.AddDateTimeFilterParameter(smModule, "FSJSRQ", properties.BZJSRQ.Value);
            }
            else
            {
                GEPSDBUtils.AddNULLFilterParameter(smModule, "FSJSRQ", GEPDataType.DateTime);
            }
            GEPSDBUtils.AddStringFilterParameter(smModule, "MasterName", MasterName, false, true);
            // Reading DetailNames here calls GetDetailNames on every load.
            GEPSDBUtils.AddStringFilterParameter(smModule, "DetailNames", DetailNames, false, true);
            GEPSDBUtils.AddStringFilterParameter(smModule, "MasterFieldName", MasterFieldName, false, true);
        }

        /// <summary>
        /// 成本科目构件界面调用，获取基础单据类型
        /// </summary>
        /// <param name="iXTDJRecord"></param>
        /// <returns></returns>
        private string GetModuleCode(IGSPRecord iXTDJRecord)
        {
            // "*" is returned when the bill type is not FBJFD or JFDLX is outside 1–4; for example
            // JFDLX 2 yields "MODULE." plus the labour subcontract module code.
            string ret = "*";
            if (string.Equals(iXTDJRecord.GetAsString("DJLX"), "FBJFD"))
            {
                // FB_JFD is searched by the same DJID as the system bill record to read its JFDLX
                // type.
                IGSPTable lXTable = BizModel.ModelIntf.TableByName("FB_JFD", "");
                if (lXTable != null)
                {
                    IGSPRecord record = lXTable.Locate("DJID", iXTDJRecord.GetAsInteger("DJID"));
                    switch (record.GetAsInteger("JFDLX"))
                    {
                        case 1: //专业
                            ret = "MODULE." + GEPSModelTypes.DJ_ZYFBJFD;
                            break;
                        case 2: //劳务
                            ret = "MODULE." + GEPSModelTypes.DJ_LWFBJFD;
                            break;
                        case 3: //安全
                            ret = "MODULE." + GEPSModelTypes.DJ_AQJFJL;
                            break;
                        case 4: //专利
                            ret = "MODULE." + GEPSModelTypes.DJ_ZLJFJL;
                            break;
                        default:
                            break;
                    }
                }
            }
            return ret;
        }

        public void DoBrowseBaseBill()
        {
            // Maps the current list row to its DJ_XTDJ record, then browses that single record by
            // its bill type and ID, using the module code chosen by GetModuleCode.
            IGSPRecord xtRecord = GetXTDJRecord(dsBillList.CurrentRecord);
            GEPSModuleUtils.BrowseBill(
                xtRecord.GetAsString("DJLX"),
                new int[] { xtRecord.ID },
                ModuleContext,
                null,
                GetModuleCode(xtRecord), false, true);
        }

        private void DoHandleGridSetting(object xSender, EventArgs e)
        {
            // The sender is the grid setting whose AfterActive fired; its PersistentValue names
            // the table the grid shows, compared case-insensitively below.
            GSPDBCustomGridSetting lSetting = (GSPDBCustomGridSetting)xSender;
            // 处理FYMX明细表
            if (lSetting.PersistentValue.Equals("FYMX.GSF", StringComparison.OrdinalIgnoreCase))
            {
                //该表中都需只读
                GEPSClientUtils.AddReadOnlyRule(lSetting, "非CBKMID字段只读", conCBKMNotReadOnlyFieldExpr, "~BillID.~DJID.JZBZ", true);
            }

            // Base rule for every grid: all fields other than CBKMID are read-only, with no
            // condition.
            GEPSClientUtils.AddReadOnlyRule(lSetting, "非CBKMID字段只读", conReadOnlyFieldExpr, "", true);
            // CBKMID then gets a not-read-only rule chosen by BizType: the five subcontract types
            // use the JSTZBZ-aware condition, CLCKD, CLZRZCD and CLTKD get no such rule, and all
            // other types use the general condition. For example, BizType "CLTKD" skips both
            // branches.
            if (BizType == "FBJFD"
                || BizType == "LWFBJSGD"
                || BizType == "ZYFBJSGD"
                || BizType == "LWFBRWD"
                || BizType == "ZYFBRWD")
            {
                GEPSClientUtils.AddReadOnlyRule(lSetting, "未进成本账单据不只读", conCBKMNotReadOnlyFieldExpr,
                                                 conCBKMFBNotReadOnlyCondition, false);
            }
            else if (BizType != "CLCKD"
                && BizType != "CLZRZCD"
                && BizType != "CLTKD")
            {
                GEPSClientUtils.AddReadOnlyRule(lSetting, "未进成本账单据不只读", conCBKMNotReadOnlyFieldExpr, conCBKMNotReadOnlyCondition, false);
            }
        }

        protected override void OnDone()
        {
            // Detaching before base teardown stops grid settings from calling back into this
            // frame.
            UnHookHandleGridRightEvent();
            base.OnDone();
        }


        /// <summary>
        /// 获取明细表界面Name, 用“;”分割
        /// 排除未生成明细记录的表, 例如GZTZFY_View(费用归集)
        /// </summary>
        /// <returns></returns>
        private string GetDetailNames()
        {
            string ret = string.Empty;
            // A DetailNames config node replaces the tab scan and is returned verbatim.
            IXMLNode DetailNamesNode = GetConfigNode("DetailNames");
            if (DetailNamesNode != null)
            {
                ret = DetailNamesNode.AsString;
            }
            else
            {
                // Only tabs holding exactly one control that is a grid detail frame count, and
                // DJ_FJ is left out of the list. Every such frame, DJ_FJ included, has its Excel
                // import action hidden.
                for (int i = 0; i < pcBillDetail.TabPages.Count; i++)
                {
                    if (pcBillDetail.TabPages[i].Controls.Count == 1
                        && pcBillDetail.TabPages[i].Controls[0] is GEPSBillGridDetailFrame)
                    {
                        string sDetailName = ((GEPSBillGridDetailFrame)pcBillDetail.TabPages[i].Controls[0]).TblBillDetail.TableName;
                        if (sDetailName != "DJ_FJ")
                        {
                            ret += ";" + sDetailName;
                        }
                        ((GEPSBillGridDetailFrame)pcBillDetail.TabPages[i].Controls[0]).acImportExcel.Visible = false;
                    }
                }
                // Each name was added with a leading ";", so the first character is dropped:
                // tables A and B give ";A;B", then "A;B". With no tables the result stays empty.
                if (!string.IsNullOrEmpty(ret))
                {
                    ret = ret.Substring(1, ret.Length - 1);
                }
            }
            return ret;
        }

        /// <summary>
        /// 查询出系统单据表DJ_XTDJ中记录
        /// </summary>
        /// <param name="ADJRecord">DJ_ADJ中的记录</param>
        /// <returns>DJ_XTDJ中记录</returns>
        private IGSPRecord GetXTDJRecord(IGSPRecord ADJRecord)
        {
            // The list row's DJID is the ID of the matching DJ_XTDJ record.
            IGSPRecord record = tblXTDJ.FindByID(ADJRecord.GetAsInteger("DJID"));
            return record;
        }

        private void RecurHook(Control AControl)
        {
            GSPDBCustomGrid lGrid = null;
            for (int i = 0; i < AControl.Controls.Count; i++)
            {
                if (AControl.Controls[i] != null)
                {
                    // Grids are hooked and not searched further; any other control is searched
                    // recursively for nested grids.
                    if (AControl.Controls[i] is GEPSGrid || AControl.Controls[i] is GEPSRecordGrid)
                    {
                        lGrid = (GSPDBCustomGrid)AControl.Controls[i];
                        // Removing before adding leaves one subscription per grid, even when
                        // hooking runs more than once.
                        lGrid.CustomGridSetting.AfterActive -= new EventHandler(DoHandleGridSetting);
                        lGrid.CustomGridSetting.AfterActive += new EventHandler(DoHandleGridSetting);
                    }
                    else
                    {
                        RecurHook(AControl.Controls[i]);
                    }
                }
            }
        }

        protected override void HookHandleGridRightEvent()
        {
            base.HookHandleGridRightEvent();
            // The walk starts at the frame itself, so grids in the master area and in every detail
            // tab are covered.
            RecurHook(this);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // SetTableInfo is an empty virtual here for subclasses. It runs after base
            // initialisation and before the attachments frame is locked.
            SetTableInfo();
            SetFJDetailFrameReadOnly();
            // The switch action is disabled by a constant false expression.
            acSwitch.EnableExpr = "False";
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            MasterName = tblBillList.TableName;
            MasterFieldName = GetConfigStrVal("MasterFieldName");
        }

        protected override bool NeedFJDetailFrame()
        {
            // A NeedFJ config node, when present, overrides the base decision on showing the
            // attachments frame.
            IXMLNode lPropertyNode = GetConfigNode("NeedFJ");
            if (lPropertyNode != null)
            {
                return lPropertyNode.AsBoolean;
            }
            return base.NeedFJDetailFrame();

        }

        /// <summary>
        /// 附件明细界面规则：成本科目构件中都需要
        /// </summary>
        private void SetFJDetailFrameReadOnly()
        {
            if (FJDetailFrame == null)
            {
                return;
            }
            GEPSDJFJDetailFrame lFjDetailFrame = FJDetailFrame as GEPSDJFJDetailFrame;
            // A constant "False" expression turns off the attachments frame's actions.
            lFjDetailFrame.UpdateActionEnableExpr("False");
        }

        /// <summary>
        /// 成本科目构件界面设置成本科目构件单据界面属性
        /// 划成本日期范围
        /// 从MODELLOGIC调用
        /// </summary>
        public void SetFrameProperty(int ARZBZ, int AKMGJBZ, DateTime? ABZKSRQ, DateTime? ABZJSRQ)
        {

            // Only stores the values; they take effect on the next OnBeforeLoadData.
            properties.SetProperties(ARZBZ, AKMGJBZ, ABZKSRQ, ABZJSRQ);
        }


        protected virtual void SetTableInfo() 
        {        
        }
        
        private void RecurUnHook(Control AControl)
        {
            for (int i = 0; i < AControl.Controls.Count; i++)
            {
                // Mirrors RecurHook: grids are detached, other controls are searched recursively.
                if (AControl.Controls[i] is GEPSGrid || AControl.Controls[i] is GEPSRecordGrid)
                {
                    ((GSPDBCustomGrid)AControl.Controls[i]).CustomGridSetting.AfterActive -= new EventHandler(DoHandleGridSetting);
                }
                else
                {
                    RecurUnHook(AControl.Controls[i]);
                }
            }
        }
        
        protected override void UnHookHandleGridRightEvent()
        {
            base.UnHookHandleGridRightEvent();
            RecurUnHook(this);
        }

        protected override void OnAfterLoadData()
        {
            // The splitter is reset to 250 after each load, overriding any position the user
            // dragged to.
            base.OnAfterLoadData();
             // 调整布局, 主表与明细表区域, 一般各占一半, 避免主明细表区域差距过大
            spStrech.SplitterPosition = 250;
        }

        
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    
        #endregion
        #endregion
    }
}
