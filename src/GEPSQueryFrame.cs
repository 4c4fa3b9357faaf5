using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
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

        /// <summary>The result detail frames (the controls on pnlResult that can be rebuilt).</summary>
        public List<Control> ResultFrames
        {
            get
            {
                List<Control> LResult = new List<Control>();
                CollectResultFrames(pnlResult, LResult);
                return LResult;
            }
        }

        private static void CollectResultFrames(Control AParent, List<Control> AResult)
        {
            foreach (Control LControl in AParent.Controls)
            {
                if (LControl is GEPSFilterDetailFrame)
                    continue;
                if (FindMethod(LControl, "Rebuild") != null)
                    AResult.Add(LControl);
                else
                    CollectResultFrames(LControl, AResult);
            }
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
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.Init();
        }

        /// <summary>Loads the module model, the filters, then the results for the filters' first values.</summary>
        protected override void OnLoadData()
        {
            base.OnLoadData();
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.Active();
            foreach (Control LFrame in ResultFrames)
            {
                ShowByVisibleExpr(LFrame);
                Call(LFrame, "Active");
            }
        }

        protected override void OnDetachTriggers()
        {
            base.OnDetachTriggers();
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.Done();
        }

        /// <summary>Runs the query: takes the filters' pending edits, shows the result frames whose VisibleExpr holds
        /// and loads them again with the current filter values.</summary>
        public virtual void OnFilter()
        {
            foreach (GEPSFilterDetailFrame LFilter in FilterFrames)
                LFilter.EndEdit();
            foreach (Control LFrame in ResultFrames)
                if (ShowByVisibleExpr(LFrame))
                    Call(LFrame, "Rebuild");
        }

        protected override void DoRefresh()
        {
            OnFilter();
        }

        private bool ShowByVisibleExpr(Control AFrame)
        {
            PropertyInfo LProperty = AFrame.GetType().GetProperty("VisibleExpr");
            string LExpr = LProperty == null ? null : LProperty.GetValue(AFrame, null) as string;
            if (string.IsNullOrEmpty(LExpr))
                return true;
            bool LVisible = GSPExprEngine.EvaluateBool(LExpr, new GSPScopeContext(this, null, null));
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

        private static MethodInfo FindMethod(Control AControl, string AName)
        {
            return AControl.GetType().GetMethod(AName, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
        }

        /// <summary>Calls the detail frame's public AName() (the detail frame bases are not known here by type).</summary>
        private static void Call(Control AFrame, string AName)
        {
            MethodInfo LMethod = FindMethod(AFrame, AName);
            try
            {
                if (LMethod != null)
                    LMethod.Invoke(AFrame, null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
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
