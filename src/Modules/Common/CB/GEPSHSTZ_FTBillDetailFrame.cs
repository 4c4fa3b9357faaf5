/*
 * Configures a bill-detail frame for accounting adjustments on top of the base non-ledger detail
 * frame. It points the base logic at the CB_HSTZ_MX detail table and the R_CB_HSTZ_DTMX linked-row
 * table, joined through R_DTMXID, and supplies the query that finds linked rows whose allocated
 * total differs from their own amount. A view command opens a popup module for accounting
 * documents, filtered to the current bill's month and the selected cost subject. Deleting cost
 * subjects removes their linked rows and then reloads the mirror model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Common;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;
using Braletor.GSP.WinForm.Actions;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;
using C1.Win.C1Command;

namespace Braletor.GEPS.Business.Modules.Common.CB
{
    /// <summary>
    /// 核算调整_非台单据明细界面
    /// </summary>
    [GEPSTypeRegister(GEPSType.Template, Key = "TGEPSHSTZ_FTBillDetailFrame")]
    public class GEPSHSTZ_FTBillDetailFrame : GEPSCBFTBillDetailFrame
    {
        /// <summary>
        /// 表明核算回导来源是非台还调整
        /// </summary>
        private const int CKLX_FT = 1;

        /// <summary>
        /// Designer component container; it stays null unless components are added to it, which is
        /// why Dispose checks it before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构造函数，初始化控件
        /// </summary>
        public GEPSHSTZ_FTBillDetailFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 非台并核算调整用来校验非台在核算确认时是否是有被调整的金额
        /// </summary>
        protected override string CheckFTBalanceSQL
        {
            get
            {
                // For each R_CB_HSTZ_DTMX row, DTJE is its own JE and YTJE sums CB_HSTZ_MX.JE over
                // rows whose R_DTMXID matches the ?DTMXID parameter. HAVING returns only rows
                // where the two differ after float conversion, so DTJE 100 with allocations of 60
                // and 30 (YTJE 90) is returned, while 60 plus 40 is not.
                return " select JE as DTJE, CB_HSTZ_MX.JE[R_DTMXID=?DTMXID].SUM as YTJE" +
                    " from R_CB_HSTZ_DTMX having AsFloat(YTJE) <> AsFloat(DTJE) ";
            }
        }

        /// <summary>
        /// 设置成本科目明细表对于的表名称
        /// </summary>
        protected override string FTMXTableName { get { return "CB_HSTZ_MX"; } }

        /// <summary>
        /// 设置成本科目明细表对于的表名称
        /// </summary>
        protected override string DTMXTableName { get { return "R_CB_HSTZ_DTMX"; } }

        /// <summary>
        /// 设置成本科目映射字段,对于台账：R_CBKMID，对于非台帐：R_DTMXID
        /// </summary>
        protected override string CBKMZDToDTMXFieldName { get { return "R_DTMXID"; } }

        /// <summary>
        /// 创建查看核算单据模块
        /// </summary>
        /// <returns>IGEPSPopupModule</returns>
        protected override IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            // Opens the MODULE.CKSJHSDJ popup within this frame's ModuleContext and gives it the
            // caption shown here.
            return GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", ModuleContext, "查看当前科目核算单据", false);
        }

        /// <summary>
        /// 传送查看数据核算单据模块需要的参数
        /// </summary>
        /// <param name="webModuleFrame">GEPSWebModuleFrame</param>
        protected override void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
            // The base parameters are applied first, and the module-specific query parameters
            // below are added to the same frame.
            base.SetCKHSDJParameters(webModuleFrame);
            //屏蔽显示单位树选择
            webModuleFrame.SetModulePropStrValue("HideCBKMDW", "0");
            //查询参数组织ID
            webModuleFrame.SetModulePropStrValue("CXFilterOrgID", this.ModuleContext.OrgID.ToString());
            webModuleFrame.SetModulePropStrValue("CXIncludeZXM", "false");
            //查询参数开始期间、结束期间类型
            webModuleFrame.SetModulePropStrValue("CXRQMSType", 0.ToString());
            //查询参数开始期间年度
            webModuleFrame.SetModulePropStrValue("CXYDType_KSNF",
                this.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            //查询参数结束期间年度
            webModuleFrame.SetModulePropStrValue("CXYDType_JSNF",
                this.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            //查询参数开始期间月份
            webModuleFrame.SetModulePropStrValue("CXKSYF",
                this.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            //查询参数结束期间月份
            webModuleFrame.SetModulePropStrValue("CXJSYF",
                this.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            //需要查询的成本科目
            webModuleFrame.SetModulePropStrValue("CBKMID",
                this.dsCBKMZD.GetAsInteger("CBKMID").ToString());
            // The cost subject ID and its name MC come from the current record of dsCBKMZD, the
            // selected cost-subject row.
            webModuleFrame.SetModulePropStrValue("CBKMMC",
                this.dsCBKMZD.GetAsString("MC"));
            // Module codes are compared after ToUpper, so case does not matter. MBZRCBHS maps to
            // cost type 2, JHCBHS to 1 and SRYSHSTZ to 0, and both the allowed list and the
            // default receive that same value.
            if (Module.ModuleCode.ToUpper().Equals("MODULE.MBZRCBHS"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", "2");
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", "2");
            }
            else if (Module.ModuleCode.ToUpper().Equals("MODULE.JHCBHS"))//计划费用返回非台分摊是返回计划非台分摊不屏蔽
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", "1");
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", "1");
            }
            else if (Module.ModuleCode.ToUpper().Equals("MODULE.SRYSHSTZ"))
            {
                webModuleFrame.SetModulePropStrValue("CBLXs", "0");
                webModuleFrame.SetModulePropStrValue("DefaultCBLX", "0");
            }
            else//不应该会有，防止以后有其他模块时候的
            {
                // For any other module code the method stops here, so HideCBLX, CKLX and the width
                // are not set and only the period and cost-subject parameters reach the popup.
                return;
            }
            //成本类型屏蔽
            webModuleFrame.SetModulePropStrValue("HideCBLX", "true");
            //查询参数台账类型
            webModuleFrame.SetModulePropStrValue("CKLX", CKLX_FT.ToString());
            // CKLX is sent as CKLX_FT (1), and the popup is widened to 1000 pixels.
            webModuleFrame.Width = 1000;
        }

        /// <summary>
        /// 删除成本科目OnDeleteCBKM
        /// </summary>
        protected override void OnDeleteCBKM()
        {
            // Each selected cost-subject row whose R_DTMXID is not null has its linked
            // R_CB_HSTZ_DTMX row found by ID and deleted. Rows with a null link are skipped. The
            // command is logged and the mirror model reloaded once, after all deletions.
            IGSPRecordList arl = ggCBKMZD.GetSelectedRecords();
            for (int i = 0; i < arl.Count; i++)
            {
                if (!arl[i].GetIsNull(CBKMZDToDTMXFieldName))
                {
                    IGSPRecord cbZYSJ = BizModel.TableByName(DTMXTableName).FindByID(arl[i].GetAsInteger(CBKMZDToDTMXFieldName));
                    cbZYSJ.Delete();
                }
            }
            LogCommand();
            ReloadMirrorModel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Links the inherited commands to their actions and resource images, and fills the toolbar
        /// with the select, delete and view links. Both grids share the pmCBKMZD context menu, and
        /// smData persists to HZMirror.smi under Module.CBZ.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GEPSHSTZ_FTBillDetailFrame));
            this.pnlDetailFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).BeginInit();
            this.spStrech.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandSelectCBKM
            // 
            this.alModuleDetail.SetAction(this.c1CommandSelectCBKM, this.acSelectCBKM);
            this.c1CommandSelectCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandSelectCBKM.Image")));
            // 
            // c1CommandDeleteCBKM
            // 
            this.alModuleDetail.SetAction(this.c1CommandDeleteCBKM, this.acDeleteCBKM);
            this.c1CommandDeleteCBKM.Image = ((System.Drawing.Image)(resources.GetObject("c1CommandDeleteCBKM.Image")));
            // 
            // tbxDetail
            // 
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.c1CommandLinkSelectCBKM,
                this.c1CommandLinkDeleteCBKM,
                this.c1CommandLinkCKHSDJ});
            // 
            // ggCBKMZD
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMZD, this.pmCBKMZD);
            // 
            // ggHSDX
            // 
            this.c1chModuleDetail.SetC1ContextMenu(this.ggHSDX, this.pmCBKMZD);
            // 
            // pmCBKMZD
            // 
            this.pmCBKMZD.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.c1CommandLinkExportCBKMZD});
            // 
            // c1CommandCKHSDJ
            // 
            this.alModuleDetail.SetAction(this.c1CommandCKHSDJ, this.acCKHSDJ);
            // 
            // smData
            // 
            this.smData.ConfigPath = "Module.CBZ";
            this.smData.PersistentValue = "HZMirror.smi";
            // 
            // c1chModuleDetail
            // 
            this.c1chModuleDetail.Commands.Add(this.pmCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKHSDJ);
            this.c1chModuleDetail.Commands.Add(this.c1CommandSelectCBKM);
            this.c1chModuleDetail.Commands.Add(this.c1CommandDeleteCBKM);
            // 
            // GEPSHSTZ_FTBillDetailFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GEPSHSTZ_FTBillDetailFrame";
            this.PersistentValue = "HZMirror.smi";
            this.pnlDetailFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spStrech)).EndInit();
            this.spStrech.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alModuleDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1chModuleDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
