using System;
using Braletor.GEPS.ClientFramework.Editors;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Business
{
    /// <summary>A frame an editor shows for a module: the popup frame's model and life cycle plus the module's state
    /// (dsModule), activation while shown and trigger clean-up when it goes away.</summary>
    public class GEPSModuleSubFrame : GEPSPopupFrame
    {
        public GEPSDataSource dsModule;
        private bool FShown;

        public GEPSModuleSubFrame()
        {
            dsModule = new GEPSDataSource(components) { Name = "dsModule", Owner = this };
        }

        /// <summary>The frame's model (smModule).</summary>
        public GSPModelProvider BizModel
        {
            get { return smModule; }
        }

        /// <summary>The component that opened the frame.</summary>
        public new GSPComponent Owner { get; set; }

        protected override void OnInit()
        {
            base.OnInit();
            if (dsModule.ViewProviders.Count == 0 && Module != null && Module.ModuleState != null)
                dsModule.ViewProviders.Add(new GSPViewProviderItem { View = Module.ModuleState.CreateView("") });
        }

        /// <summary>Closes the current group of changes as one undo step.</summary>
        public void LogCommand()
        {
            smModule.LogCommand();
        }

        /// <summary>Loads the data again.</summary>
        protected virtual void OnRebuild()
        {
            Rebuild();
        }

        /// <summary>The frame is shown.</summary>
        protected virtual void OnActive()
        {
        }

        /// <summary>The frame was taken off its window.</summary>
        protected virtual void OnAfterDeactive()
        {
        }

        /// <summary>Detaches what OnAfterLoadData attached.</summary>
        protected virtual void OnDetachTriggers()
        {
        }

        protected override void OnParentChanged(EventArgs AArgs)
        {
            base.OnParentChanged(AArgs);
            if (Parent != null && !FShown)
            {
                FShown = true;
                OnActive();
            }
            else if (Parent == null && FShown)
            {
                FShown = false;
                OnAfterDeactive();
            }
        }

        protected override void OnDone()
        {
            OnDetachTriggers();
            base.OnDone();
        }
    }
}
