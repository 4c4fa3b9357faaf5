/*
 * Drives a bill form whose summary tabs are rebuilt whenever their inputs may have changed. After
 * data loads, an after-update trigger is attached to the bill list fields CCRQ, ZLHTID and GYSMC.
 * That trigger, tab switches, bill changes and the load itself all call ReBuildCLHZ, which
 * refreshes only the summary frame on the visible tab. Inserting a bill also appends one detail
 * row of a fixed type to CL_ZLCCD_MX.
 */
using System;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GEPS.Common;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business.Modules.CLZZCCD
{
    #region GEPSZLZZCLCCDFrame Class
    /// <summary>
    /// 周转材料出租出场单
    /// </summary>
    [GEPSTypeRegister("TGEPSZLZZCLCCDFrame", "周转材料出租出场单", GEPSType.Bill)]
    public class GEPSZLZZCLCCDFrame : GEPSBillFrame
    {
        #region 自动生成代码
        private System.ComponentModel.IContainer components;
        private TGSPAfterUpdateFieldHandler _GEPSRecordEventHandler;
        #endregion

        #region 构造函数
        /// <summary>
        /// 周转材料出租出场单(GEPSZLZZCLCCDFrame)的构造函数。
        /// </summary>
        public GEPSZLZZCLCCDFrame()
        {
            InitializeComponent();
            // 该调用是 Windows.Forms 设计器所必需的。
            _GEPSRecordEventHandler = new TGSPAfterUpdateFieldHandler(ReBuildMXHZAfterUpdateFSRQorHTIDorGYSMC);
        }
        #endregion

        protected override void OnAfterInsertBill(IGSPRecord ARecord)
        {
            base.OnAfterInsertBill(ARecord);

            // The new row is keyed to the bill just inserted through ZLCCDID, and gets its LX from
            // GEPSModelTypes.CL_ZLCCD_MX_LX_WXQT.
            var mxRecord = this.BizModel.TableByName("CL_ZLCCD_MX").NewRecord("ZLCCDID; LX", new object[] { CurrentBill.ID, GEPSModelTypes.CL_ZLCCD_MX_LX_WXQT });
            this.BizModel.TableByName("CL_ZLCCD_MX").Append(mxRecord);
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            string[] fieldNames = { "CCRQ", "ZLHTID", "GYSMC" };
            TriggerInstaller.AttachAfterUpdateFieldTrigger(((tblBillList.TableIntf)), fieldNames, _GEPSRecordEventHandler, false, true);
            ReBuildCLHZ();
        }

        protected override void OnDetachTriggers()
        {
            string[] fieldNames = { "CCRQ", "ZLHTID", "GYSMC" };
            // Lists the same three fields as the attach call, and runs before the base teardown.
            TriggerInstaller.DetachAfterUpdateFieldTrigger(((tblBillList.TableIntf)), fieldNames, _GEPSRecordEventHandler, true);
            base.OnDetachTriggers();
        }
        protected override void OnInitialize()
        {
            base.OnInitialize();
            pcBillDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(pcBillDetail_SelectedPageChanged);
        }

        private void pcBillDetail_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            ReBuildCLHZ();
        }

        private void ReBuildCLHZ()
        {
            // Matches the tab caption exactly, so on any other tab nothing is rebuilt. The page's
            // detail frame must be a GEPSZLZZCL_CLHZDetailFrame or the cast throws.
            if (String.Equals(pcBillDetail.SelectedTabPage.Text, "报损汇总"))
            {
                ((GEPSZLZZCL_CLHZDetailFrame)(DetailFrameOfPage("报损汇总"))).ReBuildCLHZ();
            }
            else if (String.Equals(pcBillDetail.SelectedTabPage.Text, "出场汇总"))
            {
                ((GEPSZLZZCL_CLHZDetailFrame)(DetailFrameOfPage("出场汇总"))).ReBuildCLHZ();
            }
        }

        /// <summary>
        /// Which watched field changed is ignored; any update rebuilds the visible summary.
        /// </summary>
        private void ReBuildMXHZAfterUpdateFSRQorHTIDorGYSMC(IGSPField AField, bool AIsExprUpdate)
        {
            ReBuildCLHZ();
        }

        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            ReBuildCLHZ();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        }
    }
    #endregion
}
