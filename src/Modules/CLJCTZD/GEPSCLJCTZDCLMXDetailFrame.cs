/*
 * After its data loads, this grid detail frame attaches a default-cost-account trigger for detail
 * table CL_JCTZD_CLMX, bound to its bill frame's main table.
 */
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GSP.WinForm;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.ClientFramework.Templates;

namespace Braletor.GEPS.Business.Modules.CLJCTZD
{
    [GEPSTypeRegister(GEPSType.DetailFrame, Key = "GEPSCLJCTZDCLMXDetailFrame", DisplayName = "材料价差调整单材料明细")]
    public class GEPSCLJCTZDCLMXDetailFrame : GEPSBillGridDetailFrame
    {
        private System.ComponentModel.IContainer components;

        #region 构造和析构
        /// <summary>
        /// 构造函数
        /// </summary>
        public GEPSCLJCTZDCLMXDetailFrame()
        {
            InitializeComponent();
        }

       #endregion

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // This filter leaves out rows whose material's category LX is 4 or 8.
            string filter = "(~CLID.~CLLBID.LX <> 4) and (~CLID.~CLLBID.LX <> 8)";
            // BillFrame must be a GEPSModuleFrame, or this cast throws InvalidCastException before
            // any trigger is added.
            GEPSAssignDefaultCBKMTrigger cbkmTrigger =
                new GEPSAssignDefaultCBKMTrigger(((GEPSModuleFrame)(BillFrame)).MainTable.TableIntf, "", "");
            // Detail rows are tied to the main table through ~BillID, and the material is read
            // from ~CLID.
            cbkmTrigger.AddDetailTable(BizDB.TableByName("CL_JCTZD_CLMX"), "~BillID", "~CLID", filter, true);
            // The trigger is added only after base.OnAfterLoadData has finished.
            ModelTriggers.Add(cbkmTrigger);
        }


        #region 正确的Dispose写法
        /// <summary>
        /// 正确的Dispose写法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 为 Designer 支持而需的方法 - 不要使用代码编辑器修改此方法的内容
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
