/*
 * Hosts several modules as tab pages of one frame. OnInit turns the semicolon-separated
 * SubModuleCodes setting into one page per code that resolves to a module record, and tags each
 * page with its trimmed code. ActiveSubModule builds a page's module lazily, both when the
 * selected page changes and after the frame's own data loads. FSubModules keeps each built module,
 * so a page gets its module at most once. Change detection and saving walk only the sub-modules
 * built so far, then defer to the base frame, so pages never opened take no part.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Helpers;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;
using DevExpress.XtraTab;

namespace Braletor.GEPS.ClientFramework.Templates.Module.Bill
{
    /// <summary>A module made of other modules (setting SubModuleCodes, "A;B"), one page each; a page's module is
    /// created when the page is first shown, told to its owner (BeforeActiveSubModuleEventHandler, e.g. to give it
    /// filter arguments) and loaded.</summary>
    [GEPSTypeRegister(GEPSType.ModuleFrame, Key = "TGEPSCombineModuleFrame")]
    public class GEPSCombineModuleFrame : GEPSModuleFrame
    {
        /// <summary>Called with a sub-module before it loads.</summary>
        public delegate void HandleSubModule(IGEPSModule AModule);

        private readonly GEPSTabControl pcSubModules = new GEPSTabControl { Name = "pcSubModules", Dock = DockStyle.Fill };
        /// <summary>
        /// Maps each page to the module built for it. A page's presence as a key is what marks it
        /// as built, so ActiveSubModule never creates a second module for it.
        /// </summary>
        private readonly Dictionary<XtraTabPage, GEPSFrame> FSubModules = new Dictionary<XtraTabPage, GEPSFrame>();

        public GEPSCombineModuleFrame()
        {
            Controls.Add(pcSubModules);
            // Bringing the tab control to the front of the z-order makes it dock last, so its Fill
            // docking takes only the space other docked controls leave.
            pcSubModules.BringToFront();
            // Selecting a page leads to its lazy creation. ActiveSubModule ignores this event
            // while the frame is not yet active, as when OnInit fills the pages.
            pcSubModules.SelectedPageChanged += (s, e) => ActiveSubModule(pcSubModules.SelectedTabPage);
        }

        public event HandleSubModule BeforeActiveSubModuleEventHandler;

        /// <summary>The sub-modules created so far.</summary>
        public List<GEPSFrame> SubModules
        {
            get { return new List<GEPSFrame>(FSubModules.Values); }
        }

        protected override void OnInit()
        {
            base.OnInit();
            // The pages come only from the setting; any pages present before are dropped.
            pcSubModules.TabPages.Clear();
            // Empty entries are dropped and codes without a module record get no page. For
            // example, "A;; B;" yields two pages, tagged "A" and "B".
            foreach (string LCode in GetConfigStrVal("SubModuleCodes").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                IGSPRecord LRecord = GEPSModuleUtils.FindModuleRecord(LCode.Trim());
                if (LRecord != null)
                    pcSubModules.TabPages.Add(new XtraTabPage { Text = LRecord.GetAsString("Name"), Tag = LCode.Trim() });
            }
        }

        protected override void OnAfterLoadData()
        {
            base.OnAfterLoadData();
            // Page changes seen before the frame was active were skipped, so the page selected at
            // that point is built here once the frame's data is loaded.
            ActiveSubModule(pcSubModules.SelectedTabPage);
        }

        /// <summary>Creates (once) and loads the module of APage.</summary>
        private void ActiveSubModule(XtraTabPage APage)
        {
            // Returns without work when there is no page, when the frame is not yet active, or
            // when the page is already built. The last case means that re-selecting a page keeps
            // its existing module and its edits.
            if (APage == null || !Actived || FSubModules.ContainsKey(APage))
                return;
            GEPSFrame LFrame = (GEPSFrame)GEPSModuleUtils.CreateModuleByModuleCode(this, (string)APage.Tag, ModuleContext, true);
            // The module is registered before Active loads it, so a page change raised during
            // loading finds the page already built and stops at the guard above.
            FSubModules[APage] = LFrame;
            LFrame.Dock = DockStyle.Fill;
            APage.Controls.Add(LFrame);
            // Subscribers get the module after it sits on its page but before Active loads it, so
            // arguments they set take effect on its first load.
            BeforeActiveSubModuleEventHandler?.Invoke(LFrame);
            LFrame.Active();
        }

        /// <summary>Unsaved changes of a sub-module count as the frame's.</summary>
        public override bool HasDataChanged()
        {
            // The first created module with unsaved changes is enough to return true, without
            // asking the rest or the base frame.
            foreach (GEPSFrame LFrame in FSubModules.Values)
                if (LFrame.HasDataChanged())
                    return true;
            return base.HasDataChanged();
        }

        protected override IGEPSArguments OnSave(GEPSArguments AArguments)
        {
            // Changed sub-modules are saved before the frame's own data. The first failure aborts
            // with an exception naming that module, so the base save does not run, while modules
            // saved earlier stay saved.
            foreach (GEPSFrame LFrame in FSubModules.Values)
                if (LFrame.HasDataChanged() && !LFrame.Save(null))
                    throw new ServiceAgent.GEPSServerException(LFrame.ModuleName + ": 保存失败");
            return base.OnSave(AArguments);
        }
    }
}
