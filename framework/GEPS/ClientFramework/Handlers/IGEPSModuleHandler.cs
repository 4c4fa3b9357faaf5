using System;
using System.Collections.Generic;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Controls;
using Braletor.GEPS.Data;
using Braletor.GSP.WinForm.Grids.Settings;

namespace Braletor.GEPS.ClientFramework.Handlers
{
    /// <summary>
    /// A handler that a module picks up by registration (GEPSTypeRegister on the handler class): it is created with
    /// the module (constructor taking IGEPSModule), kept when Match says the module is one of its own, then set up by
    /// Init and told after the module loaded and saved its data.
    /// </summary>
    public interface IGEPSModuleHandler
    {
        bool Match(IGEPSModule AModule);
        void Init();
        void DoAfterLoadData();
        void DoAfterSave(IGEPSArguments AResponseArguments);
        void Done();
    }

    /// <summary>A module handler that also changes the labeled edits (.LEF) a frame builds for a grid setting.</summary>
    public interface IGEPSLabeledEditHandler
    {
        void DoHandleLabeledEdit(GSPDBCustomGridSetting AGridSetting, GEPSLabeledEditList ALabeledEdits);
    }

    /// <summary>
    /// Finds, creates and drives the module handlers of a module. A frame calls Create once its module code is set
    /// (before its grids load their settings), AfterLoadData after OnAfterLoadData, AfterSave after OnAfterSave and
    /// Done when it closes.
    /// </summary>
    public static class GEPSModuleHandlers
    {
        /// <summary>Every registered handler type that matches AModule, created and initialised, in registration Order.</summary>
        public static List<IGEPSModuleHandler> Create(IGEPSModule AModule)
        {
            List<IGEPSModuleHandler> LResult = new List<IGEPSModuleHandler>();
            if (AModule == null || string.IsNullOrEmpty(AModule.ModuleCode))
                return LResult;
            List<GEPSTypeInfo> LInfos = new List<GEPSTypeInfo>();
            HashSet<Type> LSeen = new HashSet<Type>();
            foreach (List<GEPSTypeInfo> LList in GEPSRegisterGroup.DetailFrameTemplateCenter.Values)
                foreach (GEPSTypeInfo LInfo in LList)
                    if (typeof(IGEPSModuleHandler).IsAssignableFrom(LInfo.Type) && LSeen.Add(LInfo.Type))
                        LInfos.Add(LInfo);
            LInfos.Sort((A, B) => A.Order != B.Order ? A.Order.CompareTo(B.Order) : string.CompareOrdinal(A.Type.FullName, B.Type.FullName));
            foreach (GEPSTypeInfo LInfo in LInfos)
            {
                if (LInfo.Type.GetConstructor(new[] { typeof(IGEPSModule) }) == null)
                    continue;
                IGEPSModuleHandler LHandler = (IGEPSModuleHandler)LInfo.CreateInstance(AModule);
                if (!LHandler.Match(AModule))
                    continue;
                LHandler.Init();
                LResult.Add(LHandler);
            }
            return LResult;
        }

        public static void AfterLoadData(List<IGEPSModuleHandler> AHandlers)
        {
            if (AHandlers != null)
                foreach (IGEPSModuleHandler LHandler in AHandlers)
                    LHandler.DoAfterLoadData();
        }

        public static void AfterSave(List<IGEPSModuleHandler> AHandlers, IGEPSArguments AResponseArguments)
        {
            if (AHandlers != null)
                foreach (IGEPSModuleHandler LHandler in AHandlers)
                    LHandler.DoAfterSave(AResponseArguments);
        }

        /// <summary>Lets the handlers change ALabeledEdits before the frame shows them.</summary>
        public static void HandleLabeledEdit(List<IGEPSModuleHandler> AHandlers, GSPDBCustomGridSetting AGridSetting, GEPSLabeledEditList ALabeledEdits)
        {
            if (AHandlers != null)
                foreach (IGEPSModuleHandler LHandler in AHandlers)
                    if (LHandler is IGEPSLabeledEditHandler)
                        ((IGEPSLabeledEditHandler)LHandler).DoHandleLabeledEdit(AGridSetting, ALabeledEdits);
        }

        public static void Done(List<IGEPSModuleHandler> AHandlers)
        {
            if (AHandlers == null)
                return;
            foreach (IGEPSModuleHandler LHandler in AHandlers)
                LHandler.Done();
            AHandlers.Clear();
        }
    }
}
