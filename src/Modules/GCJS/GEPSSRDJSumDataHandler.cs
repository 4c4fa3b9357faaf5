using System.Collections.Generic;
using Braletor.GEPS.ClientFramework;
using Braletor.GEPS.ClientFramework.Core;
using Braletor.GEPS.Data;
using Braletor.GSP.Core;

namespace Braletor.GEPS.Business.Modules.GCJS
{
    /// <summary>
    /// Fills a summary bill from the bills of this and the lower levels: the summary model (the server's sum query,
    /// given the organisation, the contract and the new bill's ID) is loaded and its rows are added, as new records,
    /// to the tables of the same name in the module's model; references between the added rows follow the new IDs.
    /// </summary>
    public class GEPSSRDJSumDataHandler
    {
        /// <summary>Fills the module's bill right away (as Execute).</summary>
        public GEPSSRDJSumDataHandler(IGEPSModule AModule, GEPSSubModel ASumData)
        {
            Execute(AModule, ASumData);
        }

        public static void Execute(IGEPSModule AModule, GEPSSubModel ASumData)
        {
            if (ASumData.Actived)
                ASumData.Rebuild();
            else
                ASumData.Active();
            IGSPModel LDestModel = AModule.BizModel.ModelIntf;
            Dictionary<string, Dictionary<int, IGSPRecord>> LCopied = new Dictionary<string, Dictionary<int, IGSPRecord>>(System.StringComparer.OrdinalIgnoreCase);
            foreach (IGSPDatabase LDatabase in ASumData.ModelIntf.Databases)
                foreach (IGSPTable LSource in LDatabase.Tables)
                {
                    IGSPTable LDest = LDestModel.FindTable(LSource.Name);
                    if (LDest == null || LCopied.ContainsKey(LSource.Name))
                        continue;
                    Dictionary<int, IGSPRecord> LMap = new Dictionary<int, IGSPRecord>();
                    for (int i = 0; i < LSource.RecordCount; i++)
                    {
                        IGSPRecord LRecord = LSource.GetRecords(i);
                        LMap[LRecord.ID] = GEPSClientUtils.CopyRecord(AModule.BizModel, LRecord, LDest, "*", false);
                    }
                    LCopied[LSource.Name] = LMap;
                }
            // A copied row that pointed to a copied row of another (or its own) table points to that row's copy.
            foreach (KeyValuePair<string, Dictionary<int, IGSPRecord>> LDetail in LCopied)
                foreach (KeyValuePair<string, Dictionary<int, IGSPRecord>> LMaster in LCopied)
                {
                    IGSPTable LDetailTable = LDestModel.FindTable(LDetail.Key);
                    IGSPForeignKeyFieldSchema LKey = LDetailTable.TableSchema.FindForeignKey(LMaster.Key);
                    if (LKey == null)
                        continue;
                    foreach (IGSPRecord LRecord in LDetail.Value.Values)
                    {
                        IGSPRecord LNewMaster;
                        if (!LRecord.GetIsNull(LKey.FieldName) && LMaster.Value.TryGetValue(LRecord.GetAsInteger(LKey.FieldName), out LNewMaster))
                            LRecord.SetAsInteger(LKey.FieldName, LNewMaster.ID);
                    }
                }
            AModule.LogCommand();
        }
    }
}
