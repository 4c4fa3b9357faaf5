using System;
using System.Collections.Generic;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.Data
{
    /// <summary>Loads and saves the models of model providers through the service agent.</summary>
    public class GEPSDataAccess : IGSPModelLoader
    {
        private static readonly GEPSDataAccess FInstance = new GEPSDataAccess();

        public static GEPSDataAccess Instance
        {
            get { return FInstance; }
        }

        /// <summary>Loads the provider's definition (PersistentValue, else ModuleCode) with its arguments and parameters.</summary>
        public void Load(GSPModelProvider AProvider, IGSPModel AModel, IDictionary<string, object> AParams)
        {
            Dictionary<string, object> LParams = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (string LName in AProvider.Arguments.Names)
                LParams[LName] = AProvider.Arguments[LName];
            foreach (KeyValuePair<string, object> LPair in AParams)
                LParams[LPair.Key] = LPair.Value;
            string LName2 = string.IsNullOrEmpty(AProvider.PersistentValue) ? AProvider.ModuleCode : AProvider.PersistentValue;
            GEPSServiceAgent.LoadModel(AModel, QueryName(LName2, AProvider.ModuleCode, AProvider.ConfigPath), LParams);
        }

        /// <summary>The server name of a definition: a module-relative file name ("X.sml", "X.smi", "X.GSP") is looked
        /// up under the module code and the config path first.</summary>
        public static string QueryName(string AName, string AModuleCode, string AConfigPath)
        {
            string LExt = System.IO.Path.GetExtension(AName ?? "").ToUpperInvariant();
            if (LExt != ".SML" && LExt != ".SMI" && LExt != ".GSP")
                return AName;
            string LFile = System.IO.Path.GetFileName(AName);
            foreach (string LPrefix in new[] { AModuleCode, AConfigPath })
                if (!string.IsNullOrEmpty(LPrefix) && GEPSServiceAgent.Server.FindQuery(LPrefix + "." + LFile) != null)
                    return LPrefix + "." + LFile;
            return LFile;
        }

        /// <summary>A new model loaded from the definition AFileName of module AModuleCode with the arguments.</summary>
        public IGSPModel GetSubModel(string AModuleCode, string AFileName, IGEPSArguments AArguments, object ASubModelInfo,
            out IGEPSArguments AMessage, bool AFlag1, bool AFlag2)
        {
            IGSPModel LModel = GSPEngine.Instance().CreateModel();
            Dictionary<string, object> LParams = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (AArguments != null)
                foreach (string LName in AArguments.Names)
                    LParams[LName] = AArguments[LName];
            GEPSServiceAgent.LoadModel(LModel, QueryName(AFileName, AModuleCode, null), LParams);
            AMessage = null;
            return LModel;
        }

        /// <summary>Sends the changes since the last save of AProvider's model in one step; they become the save point.</summary>
        public IGEPSArguments Save(GSPModelProvider AProvider, DataState AState, IGEPSArguments AArguments)
        {
            GEPSServiceAgent.Save(AProvider.ModelIntf);
            GSPDataEvents.Notify(AProvider);
            return new GEPSArguments();
        }
    }
}
