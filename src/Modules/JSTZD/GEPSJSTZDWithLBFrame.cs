/*
 * Hosts a list of module records on the left of a split panel and shows the frame for the selected
 * module on the right. Loading data activates the list grid and orders its rows by each module
 * code's position in a fixed code string. Moving to another record closes the frame on display,
 * but only if it agrees to close, and then creates the next one. FModuleFrame holds that shown
 * frame between these calls. The batch-create action works through every listed module on its own,
 * using frames that are never shown, and then refreshes.
 */
namespace Braletor.GEPS.Business.Modules.JSTZD
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Security;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;

    [GEPSTypeRegister("TGEPSJSTZDWithLBFrame", "带单据类别的结算调整单", GEPSType.Frame)]
    public partial class GEPSJSTZDWithLBFrame : GEPSModuleFrame
    {

        /// <summary>
        /// The module frame now docked in the right panel, or null when none is shown; CloseModule
        /// and ShowModule both read and reset it.
        /// </summary>
        private object FModuleFrame = null;
        /// <summary>
        /// Holds a frame only while acAllNew_Executing is working on one module; it is set back to
        /// null after each one.
        /// </summary>
        private object FVirtualModuleFrame = null;

        public GEPSJSTZDWithLBFrame()
        {
            InitializeComponent();
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The host frame's own save and cancel actions are hidden, so saving is left to the
            // hosted module frame.
            acSave.VisibleExpr = "false";
            acCancel.VisibleExpr = "false";
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            ggModuleList.LoadGridSettingFromXML(GetConfigNode("ModuleListGridSetting", false));
        }

        protected override void OnLoadData()
        {
            base.OnLoadData();
            ggModuleList.Active = true;

            this.BuildIndex();
        }

        private void BuildIndex()
        {
            // Loads every ModuleList record so each one can be given a sort key.
            IGSPRecordList lRecordList = tblModuleList.CreateRecordList(" ", null);
            // Each _SeqNo is where the record's ModuleCode starts in the fixed string.
            // MODULE.CLCGJSTZD gives 0, and MODULE.CLDBJSTZD gives 17, because the first code and
            // its comma take 17 characters. A code that is not in the string gets -1 and sorts
            // ahead of all others.
            foreach (IGSPRecord lRecord in lRecordList)
            {
                //需要先排序
                lRecord.SetAsInteger("_SeqNo", "MODULE.CLCGJSTZD,MODULE.CLDBJSTZD,MODULE.SHJSTZD,MODULE.SHDBJSTZD,MODULE.ZLZZCLJSTZD,MODULE.CLWXJSTZD,MODULE.CLYZFJSTZD,MODULE.LSJXJSTZD,MODULE.JXZLJSTZD,MODULE.JXCZJSTZD,MODULE.LWFBYJSTZD,MODULE.LWFBJSTZD,MODULE.ZYFBYJSTZD,MODULE.ZYFBJSTZD,MODULE.QTZCHTJSTZD".IndexOf(lRecord.GetAsString("ModuleCode")));
            }

            this.tblModuleList.Sort("_SeqNo");
        }

        protected override void OnRebuild()
        {
            base.OnRebuild();
            // A rebuild reloads the list, so the sort keys are worked out again.
            this.BuildIndex();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Selecting the first row raises RecordChanged, which opens that module in the right
            // panel.
            dsModuleList.CurrentRecord = tblModuleList[0];
        }

        private void ShowModule(IGSPRecord AModuleRecord)
        {
            string lModuleCode = string.Empty;

            lModuleCode = AModuleRecord.GetAsString("ModuleCode");

            // The new frame is created before the old one is removed, so it exists while the panel
            // is cleared.
            FModuleFrame = GEPSModuleUtils.CreateModuleByModuleCode(this, lModuleCode, ModuleContext, true);

            this.splitContainer1.Panel2.SuspendLayout();
            // Removes and disposes each module frame already in the right panel, after clearing
            // its Owner.
            foreach (Control item in this.splitContainer1.Panel2.Controls)
            {
                GEPSModuleFrame lModuleFrame = item as GEPSModuleFrame;
                if (lModuleFrame != null)
                {
                    this.splitContainer1.Panel2.Controls.Remove(lModuleFrame);
                    lModuleFrame.Owner = null;
                    lModuleFrame.Dispose();
                    lModuleFrame = null;
                }
            }
            GEPSModuleFrame lFrame = FModuleFrame as GEPSModuleFrame;
            // If the created object is not a GEPSModuleFrame, the panel stays empty and nothing is
            // shown.
            if (lFrame == null)
            {
                FModuleFrame = null;
                this.splitContainer1.Panel2.ResumeLayout();
                return;
            }
            {
                lFrame.Owner = this;
                lFrame.Parent = this.splitContainer1.Panel2;
                lFrame.BringToFront();
                lFrame.Dock = DockStyle.Fill;
                this.splitContainer1.Panel2.Controls.Add(lFrame);

                this.splitContainer1.Panel2.ResumeLayout();

                // A frame that is already active is rebuilt; any other frame is activated for the
                // first time.
                if (lFrame.Actived)
                {
                    lFrame.Rebuild();
                }
                else
                {
                    lFrame.Active();
                }
            }
        }

        private void dsModuleList_RecordChanged(object sender, RecordChangeEventArgs e)
        {
            if (e.Record != null)
            {
                if (FModuleFrame == null)
                {
                    this.ShowModule(e.Record);
                }
                else
                {
                    // When the current frame refuses to close, it stays on display even though the
                    // list has moved to another record.
                    if (CloseModule())
                    {
                        ShowModule(e.Record);
                    }
                }
            }
        }

        private void dsModuleList_RecordChanging(object sender, RecordChangingEventArgs e)
        {
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private Boolean CloseModule()
        {
            Boolean lResult = false;
            // Returns false when there is no frame, which RecordChanged never reaches because it
            // checks for null first.
            if (FModuleFrame == null)
            {
                return lResult;
            }
            if (((GEPSModuleFrame)FModuleFrame).CanClose())
            {
                ((GEPSModuleFrame)FModuleFrame).Close();
                FModuleFrame = null;

                lResult = true;
            }

            return lResult;
        }

        #region 统一新增按钮的事件

        private void acAllNew_Executing(object sender, EventArgs e)
        {
            // Goes through the rows of the first view provider's view, in the order that view
            // holds them.
            int lCount = this.dsModuleList.ViewProviders[0].View.RecordCount;
            for (int i = 0; i < lCount;i++ )
            {
                IGSPRecord lRecord = this.dsModuleList.ViewProviders[0].View.GetRecords(i);
                String lModuleCode = lRecord.GetAsString("ModuleCode");

                // Only modules where the user has the Insert right get a new document; the others
                // are skipped without any message.
                bool lRight = GEPSRightCalculator.Instance.CanOperate(lModuleCode, GEPSOperateType.Insert, null, null, ModuleContext, false, false);
                //权限判断
                if (lRight)
                {
                    // A new frame is created for each module. The using block disposes it once it
                    // has been closed.
                    FVirtualModuleFrame = GEPSModuleUtils.CreateModuleByModuleCode(this, lModuleCode, ModuleContext, true);
                    using (GEPSModuleFrame lFrame = FVirtualModuleFrame as GEPSModuleFrame)
                    {
                        lFrame.Owner = this;

                        if (lFrame.Actived)
                        {
                            lFrame.Rebuild();
                        }
                        else
                        {
                            lFrame.Active();
                        }

                        (FVirtualModuleFrame as GEPSJSTZDFrame).AutoNewJSTZD(DateTime.Today.ToOADate(), this.Module.BizType);

                        //关闭窗体
                        lFrame.Close();
                        FVirtualModuleFrame = null;
                    }
                }

            }
            // Refreshes the host once, after all modules are done, so the new documents can
            // appear.
            this.DoRefresh();
        }
        #endregion
    }
}
