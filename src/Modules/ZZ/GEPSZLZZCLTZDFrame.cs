/*
 * Drives a bill form whose 材料汇总 tab is rebuilt when its inputs may have changed. OnAfterLoadData
 * attaches an after-update trigger on FSRQ, JSRQ, ZLHTID and GYSMC. That trigger, tab switches and
 * bill changes all call RebuildHZ, which refreshes the summary frame only while that tab is
 * selected. OnDetachTriggers detaches with the same field list.
 */
using System;
using Braletor.GEPS.Business.Modules.CL;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.ClientFramework.Triggers;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.ZZ
{
    #region GEPSZLZZCLTZDFrame Class
    /// <summary>
    /// 周转材料出租停租单
    /// </summary>
    [GEPSTypeRegister("TGEPSZLZZCLTZDFrame", "周转材料出租停租单", GEPSType.Bill)]
    public class GEPSZLZZCLTZDFrame : GEPSBillFrame
    {
        #region 自动生成代码
        private TGSPAfterUpdateFieldHandler _GSPAfterUpdateFieldEventHandler;
        private System.ComponentModel.IContainer components;
        #endregion

        #region 构造函数
        /// <summary>
        /// 周转材料出租停租单(GEPSZLZZCLTZDFrame)的构造函数。
        /// </summary>
        public GEPSZLZZCLTZDFrame()
        {
            InitializeComponent();
            // 该调用是 Windows.Forms 设计器所必需的。

            _GSPAfterUpdateFieldEventHandler = new TGSPAfterUpdateFieldHandler(ReBuildHZAfterReLatedFieldsUpdate);
        }
        #endregion

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            string[] fieldNames = { "FSRQ", "JSRQ", "ZLHTID", "GYSMC" };
            // No rebuild runs here; the summary is refreshed by the trigger, by tab switches or by
            // OnBillChanged.
            TriggerInstaller.AttachAfterUpdateFieldTrigger((tblBillList.TableIntf), fieldNames, _GSPAfterUpdateFieldEventHandler, true, true);
        }

        protected override void OnDetachTriggers()
        {
            string[] fieldNames = { "FSRQ", "JSRQ", "ZLHTID", "GYSMC" };
            TriggerInstaller.DetachAfterUpdateFieldTrigger(tblBillList, fieldNames, _GSPAfterUpdateFieldEventHandler, true);
            base.OnDetachTriggers();
        }

        private void pcBillDetail_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            RebuildHZ();
        }

        private void ReBuildHZAfterReLatedFieldsUpdate(IGSPField aField, bool isExprUpdate)
        {
            RebuildHZ();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            pcBillDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(pcBillDetail_SelectedPageChanged);
        }

        private void RebuildHZ()
        {
            // Matches the caption exactly, so on any other tab the call does nothing. The page
            // frame must be a GEPSZLZZCL_CLHZDetailFrame for the cast to succeed.
            if (String.Equals(pcBillDetail.SelectedTabPage.Text, "材料汇总"))
            {
                ((GEPSZLZZCL_CLHZDetailFrame)(DetailFrameOfPage("材料汇总"))).ReBuildCLHZ();
            }
        }
        protected override void OnBillChanged(IGSPRecord record)
        {
            base.OnBillChanged(record);
            RebuildHZ();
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
