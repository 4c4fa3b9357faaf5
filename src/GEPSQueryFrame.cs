using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Report;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business
{
    /// <summary>A query screen: a filter area (filter detail frames on tpFilter whose values the result queries read
    /// as @FilterFrame.dsFilter.X) and the result detail frames on pnlResult, which the query (btnFilter, the filter
    /// command, refresh) loads again with the current filter values.</summary>
    public partial class GEPSQueryFrame : GEPSModuleFrame
    {
        public GEPSQueryFrame()
        {
            InitializeComponent();
        }

        /// <summary>The filter frames of the filter area.</summary>
        public List<GEPSFilterDetailFrame> FilterFrames
        {
            get { return GEPSFilterDetailFrame.ChildFilters(pnlFilter); }
        }

        /// <summary>The result detail frames (on pnlResult).</summary>
        public List<GEPSDetailFrame> ResultFrames
        {
            get { return GEPSDetailFrame.FramesOf(pnlResult); }
        }

        /// <summary>Bills the query shows need auditing (module deploy flag CanAudit).</summary>
        public bool CanAudit()
        {
            return ModuleRecord != null && ModuleRecord.FindField("CanAudit") != null && ModuleRecord.GetAsString("CanAudit") == "1";
        }

        /// <summary>Auditing is strict (organisation option StrictAudit, off when missing).</summary>
        public bool StrictAudit()
        {
            IGSPRecord LOption = OrgOption;
            return LOption != null && LOption.FindField("StrictAudit") != null && !LOption.GetIsNull("StrictAudit") && LOption.GetAsBoolean("StrictAudit");
        }

        protected override void OnInit()
        {
            base.OnInit();
            tbFilter.Visible = tbFilter.CommandLinks.Count > 0;
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.Init();
            foreach (GEPSDetailFrame LFrame in ResultFrames)
                LFrame.Init();
        }

        /// <summary>Loads the module model, the filters, then the results for the filters' first values.</summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.Active();
            foreach (GEPSDetailFrame LFrame in ResultFrames)
                if (ShowByVisibleExpr(LFrame))
                    LFrame.Active();
        }

        protected override void OnDetachTriggers()
        {
            base.OnDetachTriggers();
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.Done();
            foreach (GEPSDetailFrame LFrame in ResultFrames)
                LFrame.Deactive();
        }

        /// <summary>The report of the query: its result frames' grids.</summary>
        public void DefineReport(GEPSReportDefine AReportDefine)
        {
            OnDefineReport(AReportDefine);
        }

        protected override void OnDone()
        {
            foreach (GEPSDetailFrame LFrame in ResultFrames)
                LFrame.Done();
            base.OnDone();
        }

        /// <summary>Runs the query: takes the filters' pending edits, shows the result frames whose VisibleExpr holds
        /// and loads them again with the current filter values.</summary>
        public virtual void OnFilter()
        {
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.EndEdit();
            foreach (GEPSDetailFrame LFrame in ResultFrames)
                if (ShowByVisibleExpr(LFrame))
                    LFrame.Rebuild();
        }

        protected override void DoRefresh()
        {
            OnFilter();
        }

        /// <summary>Shows the frame (and its tab page) while its VisibleExpr holds; true when shown.</summary>
        private bool ShowByVisibleExpr(GEPSDetailFrame AFrame)
        {
            if (string.IsNullOrEmpty(AFrame.VisibleExpr))
                return true;
            bool LVisible = GSPExprEngine.EvaluateBool(AFrame.VisibleExpr, new GSPScopeContext(this, null, null));
            AFrame.Visible = LVisible;
            XtraTabPageVisible(AFrame, LVisible);
            return LVisible;
        }

        private static void XtraTabPageVisible(Control AFrame, bool AVisible)
        {
            DevExpress.XtraTab.XtraTabPage LPage = AFrame.Parent as DevExpress.XtraTab.XtraTabPage;
            if (LPage != null)
                LPage.PageVisible = AVisible;
        }

        private void acFilter_Executing(object ASender, EventArgs AArgs)
        {
            OnFilter();
        }

        private void c1CommandFilter_Click(object ASender, C1.Win.C1Command.ClickEventArgs AArgs)
        {
            mbFilter.Visible = !mbFilter.Visible;
            gepsSpliter1.Visible = mbFilter.Visible;
        }
    }
}
