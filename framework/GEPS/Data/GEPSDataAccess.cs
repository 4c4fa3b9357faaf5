using System;
using System.Collections.Generic;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Data
{
    /// <summary>What the data components need from the server: load a model definition or named query with
    /// parameters, save a change list. The client runtime sets it (GEPSDataAccess.Instance.Service).</summary>
    public interface IGEPSDataService
    {
        /// <summary>Puts into AModel (cleared first) the tables of the definition AName of module AModuleCode.</summary>
        void LoadModel(string AModuleCode, string AName, IDictionary<string, object> AParams, IGEPSArguments AArguments, IGSPModel AModel);

        /// <summary>Saves the changes in one step; the answer holds what the server returns (may be null).</summary>
        IGEPSArguments Save(string AModuleCode, string AName, DataState AState, IList<GSPTableChange> AChanges, IGEPSArguments AArguments);
    }

    /// <summary>Loads and saves the models of model providers through the data service.</summary>
    public class GEPSDataAccess : IGSPModelLoader
    {
        private static readonly GEPSDataAccess FInstance = new GEPSDataAccess();

        public static GEPSDataAccess Instance
        {
            get { return FInstance; }
        }

        public IGEPSDataService Service { get; set; }

        private IGEPSDataService CheckedService
        {
            get
            {
                if (Service == null)
                    GEPSServiceAgent.Server.ToString();
                if (Service == null)
                    throw new InvalidOperationException("No data service is set (GEPSDataAccess.Instance.Service).");
                return Service;
            }
        }

        /// <summary>Loads the provider's definition (PersistentValue, else ModuleCode); the server gets the arguments and
        /// the parameter values (parameters win) as its parameters.</summary>
        public void Load(GSPModelProvider AProvider, IGSPModel AModel, IDictionary<string, object> AParams)
        {
            Dictionary<string, object> LParams = Merge(AProvider.Arguments, AParams);
            IGEPSModuleContext LContext = ContextOf(AProvider.Owner);
            if (LContext != null && !LParams.ContainsKey("ContextOrgID"))
                LParams["ContextOrgID"] = LContext.OrgID;
            string LName = string.IsNullOrEmpty(AProvider.PersistentValue) ? AProvider.ModuleCode : AProvider.PersistentValue;
            string LFile = SettingsFile(AProvider, LName);
            if (LFile != null)
            {
                LoadSettingsFile(LFile, AModel);
                return;
            }
            string LCaller = CallerModule(AProvider.Owner);
            if (string.IsNullOrEmpty(AProvider.ModuleCode) && LCaller != null && GEPSServiceAgent.Server.FindQuery(LCaller + "." + LName) != null)
                LName = LCaller + "." + LName; // a definition shared by several screens, as the caller's module has it
            CheckedService.LoadModel(AProvider.ModuleCode, LName, LParams, AProvider.Arguments, AModel);
        }

        /// <summary>The context of the module the owner works in (a frame, detail frame or editor popup of a module), which
        /// the server reads as the parameter ContextOrgID (the module's organisation); null when none.</summary>
        private static IGEPSModuleContext ContextOf(object AOwner)
        {
            ClientFramework.Editors.GEPSPopupFrame LPopup = AOwner as ClientFramework.Editors.GEPSPopupFrame;
            if (LPopup != null)
                return LPopup.Module == null ? null : LPopup.Module.ModuleContext;
            ClientFramework.Templates.GEPSDetailFrame LDetail = AOwner as ClientFramework.Templates.GEPSDetailFrame;
            ClientFramework.Templates.GEPSFrame LFrame = AOwner as ClientFramework.Templates.GEPSFrame;
            return LDetail != null ? LDetail.ModuleContext : LFrame != null ? LFrame.ModuleContext : null;
        }

        /// <summary>The module (its settings folder) of the frame or detail frame that owns a model; null when none.</summary>
        private static string CallerModule(object AOwner)
        {
            ClientFramework.Templates.GEPSDetailFrame LDetail = AOwner as ClientFramework.Templates.GEPSDetailFrame;
            ClientFramework.Templates.GEPSFrame LFrame = AOwner as ClientFramework.Templates.GEPSFrame;
            string LPath = LDetail != null ? LDetail.ConfigPath : LFrame != null ? LFrame.ConfigPath : null;
            return string.IsNullOrEmpty(LPath) ? null : LPath;
        }

        /// <summary>A definition named "X.GSP" that is a settings file: a full path, or a file in the module folder (ConfigPath
        /// of the model, else of its frame); null when it is not.</summary>
        private static string SettingsFile(GSPModelProvider AProvider, string AName)
        {
            if (string.IsNullOrEmpty(AName) || !AName.EndsWith(".GSP", StringComparison.OrdinalIgnoreCase))
                return null;
            string LFull = AName.Replace('\\', '/');  // a full path ("\" or "/" separate folders)
            if (System.IO.Path.IsPathRooted(LFull))
                return System.IO.File.Exists(LFull) ? LFull : null;
            ClientFramework.Templates.GEPSDetailFrame LDetail = AProvider.Owner as ClientFramework.Templates.GEPSDetailFrame;
            ClientFramework.Templates.GEPSFrame LFrame = AProvider.Owner as ClientFramework.Templates.GEPSFrame;
            foreach (string LPath in new[] { AProvider.ConfigPath, LDetail == null ? null : LDetail.ConfigPath, LFrame == null ? null : LFrame.ConfigPath })
            {
                string LFile = string.IsNullOrEmpty(LPath) ? null : System.IO.Path.Combine(GEPSServiceAgent.Server.ConfigFolder, "Module", LPath, AName);
                if (LFile != null && System.IO.File.Exists(LFile))
                    return LFile;
            }
            return null;
        }

        /// <summary>Puts the tables of a settings file (Schema.xml form) into AModel, one empty record each (options, filters).</summary>
        private static void LoadSettingsFile(string AFile, IGSPModel AModel)
        {
            foreach (Server.ServerTableSchema LSource in Server.ServerSchema.Load(AFile).Tables.Values)
            {
                if (AModel.FindTable(LSource.Name) != null)
                    continue;
                Server.ServerTable LRows = new Server.ServerTable(LSource.Name) { Key = LSource.Key };
                LRows.Fields.AddRange(LSource.Fields);
                IGSPTable LTable = GSPEngine.Instance().CreateTempTable(LSource.Name, AModel, GEPSServiceAgent.CreateTableSchema("", LRows));
                LTable.Mode = TGSPMode.Normal;
                LTable.Append(LTable.NewRecord());
            }
        }

        private static Dictionary<string, object> Merge(IGEPSArguments AArguments, IDictionary<string, object> AParams)
        {
            Dictionary<string, object> LResult = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (AArguments != null)
                foreach (string LName in AArguments.Names)
                    LResult[LName] = AArguments[LName];
            if (AParams != null)
                foreach (KeyValuePair<string, object> LPair in AParams)
                    LResult[LPair.Key] = LPair.Value;
            return LResult;
        }

        /// <summary>A new model loaded from the definition AFileName of module AModuleCode.</summary>
        public IGSPModel GetSubModel(string AModuleCode, string AFileName, IGEPSArguments AArguments, object ASubModelInfo,
            out IGEPSArguments AMessage, bool AFlag1, bool AFlag2)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            LModel.BeginPauseCommand();
            try
            {
                CheckedService.LoadModel(AModuleCode, AFileName, Merge(AArguments, null), AArguments ?? new GEPSArguments(), LModel);
            }
            finally
            {
                LModel.EndPauseCommand();
            }
            AMessage = null;
            return LModel;
        }

        /// <summary>Like the other GetSubModel (callers pass the message by ref).</summary>
        public IGSPModel GetSubModel(string AModuleCode, string AFileName, GEPSArguments AArguments, object ASubModelInfo,
            ref IGEPSArguments AMessage, bool AFlag1, bool AFlag2)
        {
            return GetSubModel(AModuleCode, AFileName, (IGEPSArguments)AArguments, ASubModelInfo, out AMessage, AFlag1, AFlag2);
        }

        /// <summary>Sends the changes since the last save of AProvider's model; on success they become the save point.</summary>
        public IGEPSArguments Save(GSPModelProvider AProvider, DataState AState, IGEPSArguments AArguments)
        {
            IGSPCommandLog LLog = AProvider.ModelIntf.CommandLog;
            // the server gets the parameters the model was loaded with (the rows its screen lists) under the save's own
            GEPSArguments LArguments = new GEPSArguments();
            foreach (KeyValuePair<string, object> LPair in Merge(AProvider.Arguments, null))
                LArguments.SetValue(LPair.Key, LPair.Value);
            foreach (KeyValuePair<string, object> LPair in Merge(AArguments, null))
                LArguments.SetValue(LPair.Key, LPair.Value);
            IGEPSArguments LResult = CheckedService.Save(AProvider.ModuleCode, AProvider.PersistentValue, AState, LLog.GetChanges(), LArguments);
            LLog.MakeSavePoint();
            GSPDataEvents.Notify(AProvider);
            return LResult ?? new GEPSArguments();
        }
    }
}
