using System.Collections.Generic;
using System.IO;
using Braletor.Common.Xml;
using Braletor.GEPS.Data;
using Braletor.GEPS.ServiceAgent;
using Braletor.GSP.Core;
using Braletor.GSP.WinForm;

namespace Braletor.GEPS.ClientFramework.Controls
{
    /// <summary>Record copying, model syncing, the wait cursor and module config files, for screens.</summary>
    public static class GEPSControlUtils
    {
        public static void BeginWait()
        {
            GEPSClientUtils.BeginWait();
        }

        public static void EndWait()
        {
            GEPSClientUtils.EndWait();
        }

        /// <summary>Copies ASource into ADest (a table or table component) by the field mapping AFields ("A=B;C", "*");
        /// AUpdateExisting: a record with the same key is updated instead of added.</summary>
        public static IGSPRecord CopyRecord(IGSPRecord ASource, object ADest, object AFields, bool AUpdateExisting, GEPSNewRecordFunc ANewRecord)
        {
            return GEPSClientUtils.CopyRecord(ASource, ADest, AFields, AUpdateExisting, ANewRecord);
        }

        public static void CopyRecords(IEnumerable<IGSPRecord> ASource, object ADest, object AFields, bool AUpdateExisting, GEPSNewRecordFunc ANewRecord)
        {
            GEPSClientUtils.CopyRecords(ASource, ADest, AFields, AUpdateExisting, ANewRecord);
        }

        /// <summary>Copies ASource into ADest, whose mapping may read the model AModel.</summary>
        public static void CopyRecords(GSPModelProvider AModel, IEnumerable<IGSPRecord> ASource, object ADest, object AFields, bool AUpdateExisting)
        {
            GEPSClientUtils.CopyRecords(AModel, ASource, ADest, AFields, AUpdateExisting);
        }

        /// <summary>Syncs the tables ATables ("A;B"; null or "*": every table both models have) of ASource into ADest,
        /// once per sync kind of ASyncTypes, so the kinds add up (one adds missing records, another updates...).</summary>
        public static void DoSyncModel(IGSPModel ASource, IGSPModel ADest, TSyncType[] ASyncTypes, string ATables)
        {
            foreach (TSyncType LType in ASyncTypes)
                GEPSClientUtils.DoSyncModel(ASource, ADest, LType, string.IsNullOrEmpty(ATables) ? "*" : ATables);
        }

        /// <summary>Syncs every table both models have, once per sync kind.</summary>
        public static void DoSyncModel(IGSPModel ASource, IGSPModel ADest, params TSyncType[] ASyncTypes)
        {
            DoSyncModel(ASource, ADest, ASyncTypes, null);
        }

        /// <summary>Root of the module config file AConfigFile (a deploy record's ConfigFile, relative to Config/Module or
        /// to Config); null when the name is empty or no such file exists.</summary>
        public static IXMLNode GetModuleConfigNode(string AConfigFile)
        {
            if (string.IsNullOrEmpty(AConfigFile))
                return null;
            string LFolder = GEPSServiceAgent.Server.ConfigFolder;
            foreach (string LFile in new[] { Path.Combine(LFolder, "Module", AConfigFile), Path.Combine(LFolder, AConfigFile) })
                if (File.Exists(LFile))
                    return XMLUtils.LoadFromFile(LFile).DocumentElement;
            return null;
        }
    }
}
