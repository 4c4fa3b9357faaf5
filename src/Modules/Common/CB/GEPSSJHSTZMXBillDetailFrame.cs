/*
 * Shows one bill type's detail tab inside a master ledger frame; the bill type DJLX comes from
 * module configuration. Before loading, the frame hides its tab page when DJLX has no deployed
 * module, may shorten the page text, and takes the CBZ model from a GEPSSJCBHSTZFrame master.
 * Before each mirror-model reload, it uses that model to set the BillID parameter. DJLX must be
 * loaded and InitParams called before UpdateBillIDParameter runs.
 */
namespace Braletor.GEPS.Business.Modules.Common.CB
{
    using C1.Win.C1Command;
    using DevExpress.XtraTab;
    using Braletor.GEPS.ClientFramework;
    using Braletor.GEPS.ClientFramework.Core;
    using Braletor.GEPS.ClientFramework.Helpers;
    using Braletor.GEPS.ClientFramework.Templates;
    using Braletor.GEPS.Common;
    using Braletor.GEPS.Controls;
    using Braletor.GEPS.Data;
    using Braletor.GEPS.Business.Modules.HSTZ;
    using Braletor.GSP.Core;
    using Braletor.GSP.WinForm;
    using Braletor.GSP.WinForm.Actions;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [GEPSTypeRegister(GEPSType.GEPSTypeUnknown, Key="TGEPSSJHSTZMXBillDetailFrame")]
    public class GEPSSJHSTZMXBillDetailFrame : GEPSCBBillDetailFrame
    {
        private IContainer components;
        private GSPModelProvider FSourceModel;

        public GEPSSJHSTZMXBillDetailFrame()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The ManualMode config value names an organisation option, which is then read as a
        /// boolean. An empty or missing config value gives false without reading any option.
        /// </summary>
        private bool IsManualMode()
        {
            bool retval = false;
            string caption = base.GetConfigStrVal("ManualMode", "");
            if (!String.IsNullOrEmpty(caption))
            {
                retval = base.BillFrame.OrgOption.GetAsBoolean(caption);
            }
            return retval;
        }

        /// <summary>
        /// Sets BillID to the ID of the CB_CBZ row whose DJID matches the DJ row with this frame's
        /// DJLX. When no DJ row matches, the parameter gets the text "Null".
        /// </summary>
        private void UpdateBillIDParameter()
        {
            IGSPRecord rDJ = null;
            IGSPRecord rCB = null;
            GSPDBParam billIDParam = ((GSPSubModel)base.smData).Parameters.Find("BillID");
            rDJ = FSourceModel.TableByName("DJ", "").Locate("DJLX", DJLX);
            if (rDJ == null)
            {
                billIDParam.Value = "Null";
            }
            else
            {
                rCB = FSourceModel.TableByName("CB_CBZ", "").Locate("DJID", rDJ.ID);
                billIDParam.Value = rCB.ID.ToString();
            }
        }

        /// <summary>
        /// Keeps the model for UpdateBillIDParameter and also sets it as smData's source model.
        /// </summary>
        public void InitParams(GSPModelProvider SourceModel)
        {
            FSourceModel = SourceModel;
            ((GSPSubModel)smData).SourceModel = SourceModel;
        }

        protected override IGEPSPopupModule CreateCKHSDJPopupModule()
        {
            return GEPSModuleUtils.CreatePopupModule("MODULE.CKSJHSDJ", base.ModuleContext, "查看当前科目核算单据", false);
        }

        protected override void SetCKHSDJParameters(GEPSWebModuleFrame webModuleFrame)
        {
            // HideCBKMDW is "1" here. CBLX is fixed to 3, the bill type DJLX is passed as YWCBZ,
            // and the width is 1000.
            webModuleFrame.SetModulePropStrValue("HideCBKMDW", "1");
            webModuleFrame.SetModulePropStrValue("CXFilterOrgID", base.ModuleContext.OrgID.ToString());
            webModuleFrame.SetModulePropStrValue("CXIncludeZXM", "false");
            webModuleFrame.SetModulePropStrValue("CXRQMSType", 0.ToString());
            webModuleFrame.SetModulePropStrValue("CXYDType_KSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webModuleFrame.SetModulePropStrValue("CXYDType_JSNF", base.CurrentBill.DataRecord.GetAsInteger("NF").ToString());
            webModuleFrame.SetModulePropStrValue("CXKSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webModuleFrame.SetModulePropStrValue("CXJSYF", base.CurrentBill.DataRecord.GetAsInteger("YF").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMID", this.dsCBKMZD.GetAsInteger("CBKMID").ToString());
            webModuleFrame.SetModulePropStrValue("CBKMMC", this.dsCBKMZD.GetAsString("MC"));
            webModuleFrame.SetModulePropStrValue("CBLXs", "3");
            webModuleFrame.SetModulePropStrValue("HideCBLX", "true");
            webModuleFrame.SetModulePropStrValue("DefaultCBLX", "3");
            webModuleFrame.SetModulePropStrValue("YWCBZ", this.DJLX);
            webModuleFrame.Width = 0x3e8;
        }

        protected override void OnBeforeLoadData()
        {
            base.OnBeforeLoadData();
            XtraTabPage parent = this.FindParentTabPage();
            if (parent != null)
            {
                // The tab stays visible only when the session's ModuleDeployTable has a row whose
                // BizTypeCode equals DJLX.
                parent.PageVisible = (Braletor.GEPS.ClientFramework.GEPSClientRuntime.Session.ModuleDeployTable.
                    Locate("BizTypeCode", this.DJLX) != null);
            }
            // 隐藏“专业分包成本支出单”的“专业”二字
            if (parent != null && string.Equals(DJLX, GEPSModelTypes.DJ_ZYFBCBZ) && FrameworkAuthorization.GetCurrentSession().SystemOption.GetAsBoolean("FBHBMS"))
            {
                // Applies only when DJLX equals GEPSModelTypes.DJ_ZYFBCBZ and the system option
                // FBHBMS is true. Replace removes every occurrence in the tab text.
                parent.Text = parent.Text.Replace("专业", "");
            }
            // With any other master frame type, or none, InitParams is skipped and FSourceModel
            // keeps its earlier value.
            GEPSSJCBHSTZFrame _frame1 = this.MasterFrame as GEPSSJCBHSTZFrame;
            if (_frame1 != null)
            {
                this.InitParams(_frame1.CBZModel);
            }
        }

        protected override void OnBeforeReloadMirrorModel()
        {
            base.OnBeforeReloadMirrorModel();
            // Called after the base step, so the BillID parameter is recomputed each time the
            // mirror model reloads.
            this.UpdateBillIDParameter();
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // While manual mode is on, the detail toolbar is hidden, and the CKHSDJ command link
            // on it goes with it.
            tbxDetail.Visible = !IsManualMode();
        }

        protected override void OnLoadConfig()
        {
            base.OnLoadConfig();
            DJLX = GetConfigStrVal("DJLX");
        }

        protected XtraTabPage FindParentTabPage()
        {
            if (this.Parent == null)
            {
                return null;
            }
            // Walks up the parent chain and returns the nearest XtraTabPage ancestor, or null when
            // there is none.
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is XtraTabPage)
                {
                    return (parent as XtraTabPage);
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the two grids and the mirror sub-model their own persisted layouts and binds the
        /// CBKMZD and HSDX tables to CB_CBKMZD and CB_HSDX. It also loads smData configuration from
        /// Module.CBZ and puts only the CKHSDJ link on the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDetailFrame.SuspendLayout();
            this.spStrech.BeginInit();
            this.spStrech.SuspendLayout();
            this.alModuleDetail.BeginInit();
            this.c1chModuleDetail.BeginInit();
            base.SuspendLayout();
            this.tbxDetail.Border.BottomEdge = false;
            this.tbxDetail.Border.LeftEdge = false;
            this.tbxDetail.Border.RightEdge = false;
            this.tbxDetail.Border.TopEdge = false;
            this.tbxDetail.Border.Width = 0;
            this.tbxDetail.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkCKHSDJ });
            this.c1chModuleDetail.SetC1ContextMenu(this.ggCBKMZD, this.pmCBKMZD);
            this.ggCBKMZD.PersistentValue = "CBKMZD_HZ.GSF";
            this.c1chModuleDetail.SetC1ContextMenu(this.ggHSDX, this.pmCBKMZD);
            this.ggHSDX.PersistentValue = "HSDX_HZ.GSF";
            this.pmCBKMZD.CommandLinks.AddRange(new C1CommandLink[] { this.c1CommandLinkExportCBKMZD });
            this.tblCBKMZD.TableName = "CB_CBKMZD";
            this.tblHSDX.TableName = "CB_HSDX";
            this.alModuleDetail.SetAction(this.c1CommandCKHSDJ, this.acCKHSDJ);
            base.smData.ConfigPath = "Module.CBZ";
            base.PersistentValue = "HZMirror.smi";
            base.smData.PersistentValue = "HZMirror.smi";
            this.c1chModuleDetail.Commands.Add(this.pmCBKMZD);
            this.c1chModuleDetail.Commands.Add(this.c1CommandCKHSDJ);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "GEPSSJHSTZMXBillDetailFrame";
            this.pnlDetailFrame.ResumeLayout(false);
            this.spStrech.EndInit();
            this.spStrech.ResumeLayout(false);
            this.alModuleDetail.EndInit();
            this.c1chModuleDetail.EndInit();
            base.ResumeLayout(false);
        }

        public string DJLX { get;set;}
    }
}
