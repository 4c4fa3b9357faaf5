using System;
using System.Windows.Forms;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.ClientFramework.Handlers;
using Braletor.GEPS.ClientFramework.Templates;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Grids;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.Business.Handlers
{
    /// <summary>
    /// Base of the module handlers: created for a module (GEPSModuleHandlers.Create), kept when Match accepts the
    /// module, told after the module loaded and saved its data.
    /// </summary>
    public abstract class GEPSModuleHandler : IGEPSModuleHandler
    {
        protected GEPSModuleHandler(IGEPSModule AModule)
        {
            Module = AModule;
        }

        /// <summary>The module the handler works for.</summary>
        public IGEPSModule Module { get; private set; }

        /// <summary>True when the handler works for AModule.</summary>
        public abstract bool Match(IGEPSModule AModule);

        public virtual void Init()
        {
        }

        public virtual void DoAfterLoadData()
        {
        }

        public virtual void DoAfterSave(IGEPSArguments AResponseArguments)
        {
        }

        public virtual void Done()
        {
        }
    }

    /// <summary>
    /// Base of the bill handlers: changes the layouts of the bill module's grids when they load their settings
    /// (GEPSGrid: DoHandleGridSetting, GEPSRecordGrid: DoHandleRecordGridSetting), also of grids that detail frames
    /// add later, and the labeled edits a frame hands to DoHandleLabeledEdit.
    /// </summary>
    public abstract class GEPSBillHandler : GEPSModuleHandler, IGEPSLabeledEditHandler
    {
        private Control FRoot;

        protected GEPSBillHandler(IGEPSModule AModule)
            : base(AModule)
        {
        }

        /// <summary>The module as a bill frame (null when the module is no bill frame).</summary>
        public GEPSBillFrame BillModule
        {
            get { return Module as GEPSBillFrame; }
        }

        public override void Init()
        {
            base.Init();
            FRoot = Module as Control;
            if (FRoot != null)
                HookControl(FRoot, true);
        }

        public override void Done()
        {
            if (FRoot != null)
                HookControl(FRoot, false);
            FRoot = null;
            base.Done();
        }

        public virtual void DoHandleGridSetting(GEPSGridSetting AGridSetting)
        {
        }

        public virtual void DoHandleRecordGridSetting(GEPSRecordGridSetting AGridSetting)
        {
        }

        public virtual void DoHandleLabeledEdit(GSPDBCustomGridSetting AGridSetting, GEPSLabeledEditList ALabeledEdits)
        {
        }

        private void HookControl(Control AControl, bool AHook)
        {
            AControl.ControlAdded -= DoControlAdded;
            if (AHook)
                AControl.ControlAdded += DoControlAdded;
            GSPDBCustomGrid LGrid = AControl as GSPDBCustomGrid;
            if (LGrid is GEPSGrid || LGrid is GEPSRecordGrid)
            {
                LGrid.CustomGridSetting.AfterActive -= DoGridSettingActive;
                if (AHook)
                {
                    LGrid.CustomGridSetting.AfterActive += DoGridSettingActive;
                    // A grid that loaded its settings before the handler came gets them handled now.
                    if (LGrid.Actived)
                    {
                        HandleSetting(LGrid.CustomGridSetting);
                        LGrid.ReBind(false, false);
                    }
                }
            }
            foreach (Control LChild in AControl.Controls)
                HookControl(LChild, AHook);
        }

        private void DoControlAdded(object ASender, ControlEventArgs AArgs)
        {
            HookControl(AArgs.Control, true);
        }

        private void DoGridSettingActive(object ASender, EventArgs AArgs)
        {
            HandleSetting((GSPDBGridSetting)ASender);
        }

        private void HandleSetting(GSPDBGridSetting ASetting)
        {
            if (ASetting is GEPSGridSetting)
                DoHandleGridSetting((GEPSGridSetting)ASetting);
            else if (ASetting is GEPSRecordGridSetting)
                DoHandleRecordGridSetting((GEPSRecordGridSetting)ASetting);
        }
    }
}
